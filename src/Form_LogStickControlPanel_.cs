/*
 * Runs the logger control panel. ConectCheck tries every port against a fresh set of candidate
 * modules, keeps the first module that accepts a device in the static LogStickModule, and queues a
 * high-priority information read whose completion calls Disp. Disp refreshes the model label, the
 * information view, the recording mark and the PAN ID, then ButtonsEnabled gates the commands on
 * the module, OperationEnabled and the main form's active state. Buttons either open a setting
 * dialog or queue a command on the module, and completions report failure and then queue another
 * read, so the display keeps following the device. DetachCheck drops the module, and FileOpen and
 * GetNewAllData hand file data to the first module that recognises it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace QuaveZa
{
    /// <summary>
    /// ロガー操作パネル: finds a USB logger on a serial port, holds its module and shows its
    /// information.
    /// </summary>
    public partial class Form_LogStickControlPanel_ : Form_ControlPanelBase
    {
        /// <summary>接続中のロガーのモジュール (null while waiting)</summary>
        public static Interface_ControlModule LogStickModule { get; private set; }

        /// <summary>アプリケーションが作ったパネル</summary>
        public static Form_LogStickControlPanel_ LoadedPanel { get; private set; }

        /// <summary>
        /// Raised only when OperationEnabled really changes; the sender is null because the
        /// property is static, and every constructed panel subscribes.
        /// </summary>
        public static event EventHandler OperationEnabledChanged;

        private static bool operation_enabled_ = true;
        /// <summary>操作許可: dialogs and downloads turn it off while they run.</summary>
        public static bool OperationEnabled
        {
            get { return operation_enabled_; }
            set
            {
                // A repeated assignment returns early, so setting false twice raises the event
                // once and subscribers never see a change that did not happen.
                if (operation_enabled_ == value) return;
                operation_enabled_ = value;
                OperationEnabledChanged?.Invoke(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The candidate modules, in the order a device and a file's model are tried.
        /// </summary>
        private static Interface_ControlModule[] NewModules()
        {
            // Builds new instances on every call, so ConectCheck can keep the matching one as
            // LogStickModule without sharing state with earlier attempts or with FileModules. The
            // first module that accepts wins, so moving an entry changes which module claims a
            // device or file that several would accept.
            return new Interface_ControlModule[]
            {
                new Class_ACL10CTHModule(), new Class_ACL10CModule(), new Class_ACL20CTHModule(),
                new Class_ACL20CTH_Less200_Module(), new Class_ACL21CTH_Module(), new Class_ACL22C_Module(),
                new Class_ACL31CTHModule(), new Class_ACL31CTH_Less102_Module(), new Class_ACL100CTHModule(),
                new Class_ACL100CTH_Slow_Module(), new Class_CL500THModule(), new Class_LS3000THModule(),
            };
        }

        /// <summary>
        /// Built once for the class and used only for file data, apart from the connected module.
        /// </summary>
        private static readonly Interface_ControlModule[] FileModules = NewModules();

        public Form_LogStickControlPanel_()
        {
            InitializeComponent();
            // Points at the most recently constructed panel.
            LoadedPanel = this;
            OperationEnabledChanged += Form_LogStickControlPanel__OperationEnabledChanged;
            // Run before any device is found, this shows the waiting state and hides or disables
            // the device commands.
            Disp();
        }

        /// <summary>When a dialog or a download ends, the device is read again.</summary>
        private void Form_LogStickControlPanel__OperationEnabledChanged(object sender, EventArgs e)
        {
            // Turning operations back on re-reads the device, and the read's completion calls
            // Disp; turning them off only greys out the buttons while a dialog or download runs.
            if (OperationEnabled) RefreshInfomation(null, null);
            else ButtonsEnabled();
        }

        /// <summary>接続中の機器の情報を読み直す</summary>
        private void RefreshInfomation(object sender, ComminicationCompletedEventArgs e)
        {
            // Skips the read when nothing is connected or the form is gone, because the completion
            // would update disposed controls. The signature matches a completion callback so it
            // can be chained after other queued commands.
            if (LogStickModule == null || IsDisposed) return;
            LogStickModule.AddQueue_GetInfomation(Infomation_Completed, Enum_Priority.High);
        }

        private void ButtonsEnabled()
        {
            Interface_ControlModule module = LogStickModule;
            // Commands are usable only when a module exists, no dialog or download holds
            // operations, and the main form is active.
            bool ready = module != null && OperationEnabled && Form_Main.StateActive == EnumStateActive.Active_;
            flowLayoutPanel_Buttons.Enabled = groupBox_Wireless.Enabled = ready;
            // Visibility is set before the null check, so with no device the channel start, upload
            // and wireless controls are all hidden.
            button_CHRecStart.Visible = module is Class_ACL100CTHModule;
            // Only the CL500-TH module queues an upload (command 4D).
            button_Upload.Visible = module is Class_CL500THModule;
            groupBox_Wireless.Visible = module != null && module.WirelessFunction;
            // Without a module the per-button flags keep their last values, but both containers
            // are already disabled.
            if (module == null) return;
            button_RecStart.Enabled = module.RecStartOK;
            // Download needs at least one recorded point.
            button_DownLoad.Enabled = module.LogStickParameter.RecCondition.RecPoint > 0;
            button_RecMode.Enabled = module.RecModeEnabled;
            button_PANID.Enabled = module.LogStickParameter.PAN_ID_ChangeEnabled;
            button_WLClear.Enabled = module.LogStickParameter.WLRegistered;
        }

        private void Form_LogStickControlPanel__Load(object sender, EventArgs e)
        {
            Icon = Class_AppStatus.AppIcon;
        }

        /// <summary>接続中の機器の情報を表示</summary>
        public void Disp()
        {
            Class_Infomation info = LogStickModule?.Infomation;
            label_State.Text = LogStickModule == null ? "接続待ち" : LogStickModule.LogStickParameter.HardInfomation.ModelName;
            if (info == null) controls_Infomation.Init();
            else controls_Infomation.InfomationSet(info, 70);
            label_Recording.Visible = LogStickModule != null && LogStickModule.LogStickParameter.Status_ == Class_ParameterStat.Recording_;
            // Keeps the value within the spin box Maximum: a device PAN ID of 0xFFFF is shown as
            // 0xFFFD.
            if (LogStickModule != null) numericUpDown_PANID.Value = Math.Min(LogStickModule.LogStickParameter.PAN_ID, (int)numericUpDown_PANID.Maximum);
            ButtonsEnabled();
        }

        /// <summary>A new recording erases the device's data: data not yet downloaded is given up only when the user agrees.</summary>
        private static bool EraseConfirmed()
        {
            // Short-circuits: no question is asked when DownloadOK is true.
            return LogStickModule.DownloadOK || Confirm("ダウンロードしていないデータがあります。\r\n記録を開始するとデータは消去されます。よろしいですか？");
        }

        private void button_RecStart_Click(object sender, EventArgs e)
        {
            if (!EraseConfirmed()) return;
            // Inspection mode opens its own start dialog instead of the normal one.
            if (Class_AppStatus.InspectionMode) Form_RecStartInspection.ShowForm();
            else Form_RecStart.ShowForm();
        }

        /// <summary>ACL100-CTH: one channel starts with the device's name and interval.</summary>
        private void button_CHRecStart_Click(object sender, EventArgs e)
        {
            if (!EraseConfirmed()) return;
            int ch = Form_8chSelectCH.ShowForm();
            // A negative result means no channel was chosen.
            if (ch < 0) return;
            // The new parameter copies name, mode and interval from the device's current settings,
            // takes the PC's clock and is marked as recording before it is queued for the chosen
            // channel.
            Class_LogStickParameter p = LogStickModule.GetNewParameter();
            p.RecognitionName = LogStickModule.LogStickParameter.RecognitionName;
            p.RecMode = LogStickModule.LogStickParameter.RecMode;
            p.RecCondition.Interval.SetValue(LogStickModule.LogStickParameter.RecCondition.Interval);
            p.ClockDateTime = DateTime.Now;
            p.Status_ = Class_ParameterStat.Recording_;
            LogStickModule.AddQueue_RecStart(p, Request_Completed, ch);
        }

        private void button_RecStop_Click(object sender, EventArgs e)
        {
            if (!Confirm("記録を停止します。よろしいですか？")) return;
            // Stopping needs the user's OK; the completion reports errors and re-reads.
            LogStickModule.AddQueue_RecStop(Request_Completed);
        }

        private void button_DownLoad_Click(object sender, EventArgs e)
        {
            LogStickModule.AddQueue_DownLoad(DownLoad_Completed);
        }

        private void DownLoad_Completed(object sender, ComminicationCompletedEventArgs e)
        {
            // Ends the progress display whatever the outcome.
            Form_Progress.EndProgress();
            if (!e.AllCommunicationParameter.CompletedNormally)
            {
                MessageBox.Show("ダウンロードできませんでした", "ダウンロード", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Only after a successful download is the data shown and the downloaded flag written;
            // that write's completion re-reads the device.
            LogStickModule.Form_DownloadData_Show();
            LogStickModule.AddQueue_SetDownloadedFlag(RefreshInfomation);
        }

        private void button_Clock_Click(object sender, EventArgs e)
        {
            Form_ClockSetting.ShowForm();
        }

        private void button_RecoName_Click(object sender, EventArgs e)
        {
            Form_RecoNameSetting.ShowForm();
        }

        private void button_RecMode_Click(object sender, EventArgs e)
        {
            Form_RecModeSetting.ShowForm();
        }

        private void button_RealTime_Click(object sender, EventArgs e)
        {
            Form_RealStart.ShowForm();
        }

        private void button_Upload_Click(object sender, EventArgs e)
        {
            LogStickModule.AddQueue_RightAwayUpload(Upload_Completed);
        }

        private void Upload_Completed(object sender, ComminicationCompletedEventArgs e)
        {
            // Success and failure both lead to a fresh read.
            MessageBox.Show(e.AllCommunicationParameter.CompletedNormally ? "アップロードしました" : "アップロードできませんでした", "即時アップロード");
            RefreshInfomation(sender, e);
        }

        private void button_PANID_Click(object sender, EventArgs e)
        {
            // A fresh parameter carries only the spin box value, which the Maximum keeps at 0xFFFD
            // or below.
            Class_LogStickParameter p = LogStickModule.GetNewParameter();
            p.PAN_ID = (int)numericUpDown_PANID.Value;
            LogStickModule.AddQueue_SetPANID(p, Request_Completed);
        }

        private void button_WLClear_Click(object sender, EventArgs e)
        {
            if (!Confirm("親機への登録を解除します。よろしいですか？")) return;
            LogStickModule.AddQueue_WLClearRegistration(Request_Completed);
        }

        private void Request_Completed(object sender, ComminicationCompletedEventArgs e)
        {
            if (!e.AllCommunicationParameter.CompletedNormally)
            {
                MessageBox.Show("設定できませんでした", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Re-reads even after an error so the display shows what the device really holds.
            RefreshInfomation(sender, e);
        }

        private static bool Confirm(string message)
        {
            // True only for OK; Cancel or closing the box counts as no.
            return MessageBox.Show(message, "確認", MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK;
        }

        private void Infomation_Completed(object sender, ComminicationCompletedEventArgs e)
        {
            Disp();
        }

        /// <summary>
        /// Searches the serial ports for a logger while nothing is connected, once each time the
        /// list of ports changes.
        /// </summary>
        public override bool ConectCheck()
        {
            // For each port every candidate is tried, with a new set of modules built for each
            // port.
            foreach (Class_FT232R_Status fs in PortsToSearch())
            {
                foreach (Interface_ControlModule module in NewModules())
                {
                    if (!module.ConectCheck(fs, false)) continue;
                    // The state is set active and the read queued before Disp, so the model name
                    // appears at once and the rest fills in when the read completes.
                    LogStickModule = module;
                    Form_Main.SetStateActive(EnumStateActive.Active_);
                    module.AddQueue_GetInfomation(Infomation_Completed, Enum_Priority.High);
                    Disp();
                    return true;
                }
            }
            // False when no port or no module matched.
            return false;
        }

        public override void DetachCheck()
        {
            if (LogStickModule == null) return;
            // The module is kept only while it reports still attached and the port is open; either
            // failing drops it.
            if (!LogStickModule.DetachCheck() && Class_CommunicationUnit.PortIsOpen) return;
            LogStickModule = null;
            Disconnected();
            Disp();
        }

        public override void BeforeClose()
        {
            // Ends real-time mode and clears pending commands so nothing queued runs after the
            // panel closes.
            Class_RealTime.RealEnd();
            CommunicationQueue.Reset();
        }

        public override void MoveToForeground()
        {
            // Refreshes before the base class brings the panel forward.
            Disp();
            base.MoveToForeground();
        }

        public override bool FileOpen(string file_path, List<string> open_data)
        {
            Class_AllData all_data = Class_FileCSV.CsvFileOpen(open_data, Form_Main.PathToFileName(file_path));
            // A null result means the CSV could not be read.
            if (all_data == null) return false;
            foreach (Interface_ControlModule module in FileModules)
            {
                // The first module that returns a data form claims the file.
                From_Data form = module.GetDataForm(all_data);
                if (form == null) continue;
                form.Show();
                return true;
            }
            return false;
        }

        /// <summary>ファイルの機種のデータ入れ物</summary>
        public static Class_AllData GetNewAllData(Class_DataInfomation d_info, string[] value_unit_titile)
        {
            // Same order as FileOpen; null when no module recognises the file.
            foreach (Interface_ControlModule module in FileModules)
            {
                Class_AllData all_data = module.GetNewAllData(d_info, value_unit_titile);
                if (all_data != null) return all_data;
            }
            return null;
        }
    }
}
