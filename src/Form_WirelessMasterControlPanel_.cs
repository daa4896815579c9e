/*
 * Control panel for one wireless master. ConectCheck keeps the first module that answers in the
 * static LogStickModule, marks the application active and queues a high-priority information read.
 * Its completion calls Disp, which fills the grid with the master's rows followed by a block for
 * each registered slave and then updates the buttons. DetachCheck drops the module when it reports
 * a detach or the port is closed. The permission flag lives in the logger panel, so that panel's
 * change event drives this one too: enabling re-reads the master, and disabling only greys out the
 * buttons.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace QuaveZa
{
    /// <summary>
    /// 無線親機操作パネル: finds an ACL30-CTH wireless master on a serial port and shows its
    /// information.
    /// </summary>
    public partial class Form_WirelessMasterControlPanel_ : Form_ControlPanelBase
    {
        /// <summary>接続中の親機のモジュール (null while waiting)</summary>
        public static Class_ACL30CTHModule LogStickModule { get; private set; }

        /// <summary>
        /// 操作許可. One flag with the logger panel's, which Form_Progress turns off during a
        /// master's download too.
        /// </summary>
        public static bool OperationEnabled
        {
            get { return Form_LogStickControlPanel_.OperationEnabled; }
            set { Form_LogStickControlPanel_.OperationEnabled = value; }
        }

        public Form_WirelessMasterControlPanel_()
        {
            InitializeComponent();
            // The event is taken from the logger panel because that class owns the shared flag.
            Form_LogStickControlPanel_.OperationEnabledChanged += Form_WirelessMasterControlPanel__OperationEnabledChanged;
            Disp();
        }

        /// <summary>When a dialog or a download ends, the master is read again.</summary>
        private void Form_WirelessMasterControlPanel__OperationEnabledChanged(object sender, EventArgs e)
        {
            // A re-read ends in Disp, which also sets the buttons, so only the disabling branch
            // calls ButtonsEnabled directly.
            if (OperationEnabled) RefreshInfomation(null, null);
            else ButtonsEnabled();
        }

        /// <summary>接続中の親機の情報を読み直す</summary>
        private void RefreshInfomation(object sender, ComminicationCompletedEventArgs e)
        {
            // Nothing is queued without a module or after the form is disposed, so no completion
            // can redraw disposed controls.
            if (LogStickModule == null || IsDisposed) return;
            LogStickModule.AddQueue_GetInfomation(Infomation_Completed, Enum_Priority.High);
        }

        private void ButtonsEnabled()
        {
            // The whole button row needs a module, permission and the main state Active_ at the
            // same time.
            flowLayoutPanel_Buttons.Enabled = LogStickModule != null && OperationEnabled && Form_Main.StateActive == EnumStateActive.Active_;
            // This nested button also needs downloadable data. When the row is disabled it is
            // disabled anyway.
            button_Slave.Enabled = LogStickModule != null && LogStickModule.LogStickParameter.DawnloadDataExist;
        }

        private void Form_WirelessMasterControlPanel__Load(object sender, EventArgs e)
        {
            Icon = Class_AppStatus.AppIcon;
        }

        /// <summary>接続中の親機の情報を表示</summary>
        public void Disp()
        {
            Class_Infomation info = LogStickModule?.Infomation;
            // Shows 接続待ち while no module is kept, otherwise the hardware model name.
            label_State.Text = LogStickModule == null ? "接続待ち" : LogStickModule.LogStickParameter.HardInfomation.ModelName;
            if (info == null)
            {
                // Covers both no module and a module whose information has not been read yet.
                controls_Infomation.Init();
            }
            else
            {
                // Each registered slave follows the master's own rows.
                for (int ch = 0; ch < LogStickModule.LogStickParameter.Slave.Count; ch++)
                {
                    if (!LogStickModule.LogStickParameter.SlaveRegistration[ch]) continue;
                    info += Class_InfomationRow.Empty;
                    info += new Class_InfomationRow(
                        new Class_InfomationCell("子機", System.Drawing.Color.Empty, System.Drawing.Color.Black, DataGridViewContentAlignment.MiddleRight),
                        new Class_InfomationCell("CH" + (ch + 1).ToString("00"), System.Drawing.Color.Empty, System.Drawing.Color.Black, DataGridViewContentAlignment.MiddleLeft));
                    info += LogStickModule.SlaveInfomation(ch);
                }
                controls_Infomation.InfomationSet(info, 70);
            }
            // Runs on every redraw, so connecting, detaching and each read all refresh the
            // buttons.
            ButtonsEnabled();
        }

        private void button_Slave_Click(object sender, EventArgs e)
        {
            // Every click opens another non-modal MDI child of the main form.
            new Form_ACL30CTHSlaveUnitControlPanel { MdiParent = Form_Main.LoadedMainForm }.Show();
        }

        private void button_RegClear_Click(object sender, EventArgs e)
        {
            Form_ACL30CTHSlaveRegClear.ShowForm();
        }

        private void button_Clock_Click(object sender, EventArgs e)
        {
            Form_ClockSetting_WLM.ShowForm();
        }

        private void button_MasterName_Click(object sender, EventArgs e)
        {
            Form_RecoNameSetting_WLM.ShowForm();
        }

        private void button_PANID_Click(object sender, EventArgs e)
        {
            Form_PANID_WLM.ShowForm();
        }

        private void button_Cloud_Click(object sender, EventArgs e)
        {
            Form_CloudUploadSetting_WLM.ShowForm();
        }

        private void button_InitAll_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("親機の設定を初期化します。よろしいですか？", "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK) return;
            // The button row is enabled only while LogStickModule is set, so this dereference has
            // a module when the button is clicked.
            LogStickModule.AddQueue_InitAll(InitAll_Completed);
        }

        private void InitAll_Completed(object sender, ComminicationCompletedEventArgs e)
        {
            // On failure the error is shown, but the master is read again in both cases.
            if (!e.AllCommunicationParameter.CompletedNormally)
            {
                MessageBox.Show("初期化できませんでした", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            RefreshInfomation(sender, e);
        }

        private void Infomation_Completed(object sender, ComminicationCompletedEventArgs e)
        {
            Disp();
        }

        /// <summary>
        /// Searches the serial ports for a master while nothing is connected, once each time the
        /// list of ports changes.
        /// </summary>
        public override bool ConectCheck()
        {
            // Each port gets a fresh module. The first one whose ConectCheck passes is kept and
            // the loop stops, so later ports are not tried.
            foreach (Class_FT232R_Status fs in PortsToSearch())
            {
                Class_ACL30CTHModule module = new Class_ACL30CTHModule();
                if (!module.ConectCheck(fs, false)) continue;
                LogStickModule = module;
                // The state is set before Disp, so ButtonsEnabled already sees Active_.
                Form_Main.SetStateActive(EnumStateActive.Active_);
                module.AddQueue_GetInfomation(Infomation_Completed, Enum_Priority.High);
                // Draws the model name at once; the grid fills in when the queued read completes.
                Disp();
                return true;
            }
            // false when no port held a master.
            return false;
        }

        public override void DetachCheck()
        {
            if (LogStickModule == null) return;
            // The module is kept only while it reports no detach and the port is still open;
            // either condition alone drops it.
            if (!LogStickModule.DetachCheck() && Class_CommunicationUnit.PortIsOpen) return;
            // Cleared before Disp so the panel shows 接続待ち and disables its buttons.
            LogStickModule = null;
            Disconnected();
            Disp();
        }

        public override void BeforeClose()
        {
            CommunicationQueue.Reset();
        }

        public override void MoveToForeground()
        {
            Disp();
            base.MoveToForeground();
        }

        public override bool FileOpen(string file_path, List<string> open_data)
        {
            Class_PerBlockAllData data = Class_FileCSV.CsvFileOpen_PerBlockAllData(open_data, Form_Main.PathToFileName(file_path));
            // Returns false, leaving the file unhandled here, when the CSV cannot be read or
            // ModelNameCheck rejects its model name.
            if (data == null || !Class_ACL30CTHModule.ModelNameCheck(data.DataInfomation.ModelNeme)) return false;
            // A new module, not the connected one, builds the data form, so files open without a
            // master attached.
            Form_PerUnitData form = new Class_ACL30CTHModule().GetDataForm(data);
            if (form == null) return false;
            form.Show();
            return true;
        }
    }
}
