/*
 * Lets the user pick an upload mode for the connected module and send it. The constructor builds
 * the list of selectable modes, shows their names and selects the module's current mode. The Set
 * button writes the chosen mode into a parameter from GetNewParameter and queues it, and the
 * completion callback reports the result.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace QuaveZa
{
    /// <summary>
    /// クラウドアップロードモード設定: the connected logger's upload mode, sent with
    /// AddQueue_SetCloudMode. Only CL500-TH can turn the upload off.
    /// </summary>
    public class Form_CloudUploadSetting : Form
    {
        /// <summary>表示名 (in the order of Enum_CloudUploadMode)</summary>
        private static readonly string[] ModeNames = { "24時間毎", "32点毎", "1時間毎", "OFF" };

        /// <summary>
        /// The combo box item at index i shows Modes[i], so the Set button maps SelectedIndex back
        /// through this list.
        /// </summary>
        private readonly List<Enum_CloudUploadMode> Modes = new List<Enum_CloudUploadMode> { Enum_CloudUploadMode.Every24H, Enum_CloudUploadMode.Every32points, Enum_CloudUploadMode.Every1H };
        private readonly ComboBox comboBox_Mode = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new System.Drawing.Point(20, 20), Width = 180 };
        private readonly Button button_set = new Button { Text = "設定", Location = new System.Drawing.Point(40, 60) };

        public Form_CloudUploadSetting()
        {
            Text = "クラウドアップロードモード設定";
            Icon = Class_AppStatus.AppIcon;
            ClientSize = new System.Drawing.Size(220, 100);
            Interface_ControlModule module = Form_LogStickControlPanel_.LogStickModule;
            if (module is Class_CL500THModule) Modes.Add(Enum_CloudUploadMode.Off);
            // ModeNames is indexed by the enum's numeric value, not by list position.
            foreach (Enum_CloudUploadMode mode in Modes) comboBox_Mode.Items.Add(ModeNames[(int)mode]);
            // If the current mode isn't in the list, IndexOf gives -1 and the first mode is
            // selected.
            comboBox_Mode.SelectedIndex = Math.Max(0, Modes.IndexOf(module.LogStickParameter.CloudUploadMode));
            Button close = new Button { Text = "閉じる", Location = new System.Drawing.Point(125, 60) };
            close.Click += (sender, e) => Close();
            button_set.Click += button_set_Click;
            Controls.AddRange(new Control[] { comboBox_Mode, button_set, close });
        }

        private void button_set_Click(object sender, EventArgs e)
        {
            Class_LogStickParameter p = Form_LogStickControlPanel_.LogStickModule.GetNewParameter();
            p.CloudUploadMode = Modes[comboBox_Mode.SelectedIndex];
            // Disabled until the callback runs, so a second click can't queue another request.
            button_set.Enabled = false;
            Form_LogStickControlPanel_.LogStickModule.AddQueue_SetCloudMode(p, SetCloudMode_Completed);
        }

        private void SetCloudMode_Completed(object sender, ComminicationCompletedEventArgs e)
        {
            button_set.Enabled = true;
            if (!e.AllCommunicationParameter.CompletedNormally)
            {
                MessageBox.Show("設定出来ませんでした", "設定", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            MessageBox.Show("設定しました", "設定", MessageBoxButtons.OK);
            Close();
        }
    }
}
