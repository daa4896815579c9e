using System;
using System.Collections.Generic;
using System.Linq;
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

        /// <summary>The serial ports seen at the last search; null searches again.</summary>
        private string PortNames = null;

        public Form_WirelessMasterControlPanel_()
        {
            InitializeComponent();
            Disp();
        }

        private void Form_WirelessMasterControlPanel__Load(object sender, EventArgs e)
        {
            Icon = Class_AppStatus.AppIcon;
        }

        /// <summary>接続中の親機の情報を表示</summary>
        public void Disp()
        {
            Class_Infomation info = LogStickModule?.Infomation;
            label_State.Text = LogStickModule == null ? "接続待ち" : LogStickModule.LogStickParameter.HardInfomation.ModelName;
            if (info == null) controls_Infomation.Init();
            else controls_Infomation.InfomationSet(info, 70);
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
            if (Form_Main.StateActive != EnumStateActive.Standby_ || Class_CommunicationUnit.PortIsOpen) return false;
            List<Class_FT232R_Status> ports = Class_FT232R_Status.GetPortList();
            string names = string.Join(",", ports.Select(p => (string)p.PortNumber));
            if (names == PortNames) return false;
            PortNames = names;
            foreach (Class_FT232R_Status fs in ports)
            {
                Class_ACL30CTHModule module = new Class_ACL30CTHModule();
                if (!module.ConectCheck(fs, false)) continue;
                LogStickModule = module;
                Form_Main.SetStateActive(EnumStateActive.Active_);
                module.AddQueue_GetInfomation(Infomation_Completed, Enum_Priority.High);
                Disp();
                return true;
            }
            return false;
        }

        public override void DetachCheck()
        {
            if (LogStickModule == null) return;
            if (!LogStickModule.DetachCheck() && Class_CommunicationUnit.PortIsOpen) return;
            Class_CommunicationUnit.PortClose();
            LogStickModule = null;
            PortNames = null;
            Form_Main.SetStateActive(EnumStateActive.Standby_);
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
            if (data == null || !Class_ACL30CTHModule.ModelNameCheck(data.DataInfomation.ModelNeme)) return false;
            Form_PerUnitData form = new Class_ACL30CTHModule().GetDataForm(data);
            if (form == null) return false;
            form.Show();
            return true;
        }
    }
}
