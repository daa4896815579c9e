using System;
using System.Windows.Forms;

namespace QuaveZa
{
    /// <summary>
    /// データ表示: information, list and graphs of one data set (every logger but ACL100-CTH).
    /// </summary>
    public partial class Form_DataNormal : From_Data
    {
        /// <summary>画面を閉じる前の処理</summary>
        public override event FormClosingEventHandler BeforeFormClosing;

        /// <summary>画面表示中のデータ</summary>
        public override Class_AllData AllData { get; set; }

        public Form_DataNormal(Class_AllData all_data)
        {
            InitializeComponent();
            Icon = Class_AppStatus.AppIcon;
            Text = all_data.DataInfomation.Title;
            AllData = all_data;
            control_DataGridView_Data1.SetAllData(AllData, Enum_AllDataGraphMode.Separately);
            control_AllDataGraph1.SetAllData(AllData, Enum_AllDataGraphMode.Separately);
            control_DataGridView_Data1.DataIndexSelect += (sender, e) => control_AllDataGraph1.DataCenter(e.Index);
            Form_LogStickControlPanel_.OperationEnabledChanged += OperationEnabledChanged;
            DispRefresh();
        }

        private void Form_DataNormal_Load(object sender, EventArgs e)
        {
            try
            {
                WindowState = Class_LogStickSetting.DataFormWindowState;
                Size = Class_LogStickSetting.DataFormSize;
            }
            catch { }
            SizeChanged += Form_DataNormal_SizeChanged;
            OperationEnabledChanged(null, EventArgs.Empty);
            RefreshTimer.Enabled = true;
        }

        private void Form_DataNormal_SizeChanged(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized) return;
            Class_LogStickSetting.DataFormWindowState = WindowState;
            Class_LogStickSetting.DataFormSize = Size;
            Class_LogStickSetting.Save();
        }

        private void OperationEnabledChanged(object sender, EventArgs e)
        {
            if (IsDisposed) return;
            panel_Buttons.Enabled = Form_LogStickControlPanel_.OperationEnabled || Class_RealTime.RealNow;
        }

        /// <summary>画面更新 (new records of a live measurement included)</summary>
        private void DispRefresh()
        {
            controls_Infomation1.InfomationSet(Class_DataInfoTools.GetInfomation(AllData), 70);
            control_DataGridView_Data1.DispCheck();
            control_AllDataGraph1.PosiSizeRefresh();
        }

        private void RefreshTimer_Tick(object sender, EventArgs e)
        {
            DispRefresh();
        }

        private void button_FileSave_Click(object sender, EventArgs e)
        {
            FileSaveEventExecution();
        }

        /// <returns>true:成功 false:失敗 または キャンセル</returns>
        private bool FileSaveEventExecution()
        {
            switch (AllData.DataInfomation.FileSaveMode)
            {
                case Enum_FileSaveMode.CSV:
                    return Class_FileCSV.CsvFileSave(AllData);
                case Enum_FileSaveMode.PDF:
                    string file_path = Class_PrintPDF.DialogFilePath_PDFSave(Class_PrintPDF.GetInitFileName(AllData[0], ""));
                    if (file_path == "") return false;
                    string title = AllData[0].DateTimeMax.DateTime_.ToString("yyyyMMddHHmmss") + AllData[0].DateTimeMax.DataValue;
                    if (!Class_PrintPDF.PDFSave(file_path, title, AllData))
                    {
                        MessageBox.Show("ＰＤＦを保存できませんでした", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    return true;
                default:
                    return true;
            }
        }

        private void button_print_list_Click(object sender, EventArgs e)
        {
            Form_PrintList.DispAlarmOnly = checkBox_Alarm.Checked;
            new Form_PrintList(AllData, Enum_AllDataGraphMode.Separately, control_DataGridView_Data1).ShowDialog();
        }

        private void button_print_graph_Click(object sender, EventArgs e)
        {
            Class_PerBlockAllData blocks = new Class_PerBlockAllData(AllData.DataInfomation) { AllData };
            new Form_PrintPerBlockDataGraph(blocks).ShowDialog();
        }

        private void checkBox_Alarm_CheckedChanged(object sender, EventArgs e)
        {
            control_DataGridView_Data1.DispAlarmOnly = checkBox_Alarm.Checked;
        }

        private void Form_DataNormal_FormClosing(object sender, FormClosingEventArgs e)
        {
            BeforeFormClosing?.Invoke(sender, e);
            if (e.Cancel) return;
            if (!AllData.CsvSaved && AllData.DataCount > 0)
            {
                switch (MessageBox.Show("データを保存しますか？", AllData.DataInfomation.Title, MessageBoxButtons.YesNoCancel))
                {
                    case DialogResult.Yes:
                        if (!FileSaveEventExecution()) e.Cancel = true;
                        break;
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                }
            }
            if (e.Cancel) return;
            RefreshTimer.Enabled = false;
            Form_LogStickControlPanel_.OperationEnabledChanged -= OperationEnabledChanged;
        }

        public override bool ButtonEnabled
        {
            set { button_FileSave.Enabled = button_print_list.Enabled = button_print_graph.Enabled = value; }
        }

        public override bool ZoomEnabled
        {
            set { control_AllDataGraph1.ZoomEnabled = value; }
        }

        public override void GraphRangeLatestDraw(long WidthTicks)
        {
            control_AllDataGraph1.RangeLatestDraw(WidthTicks);
        }

        public override void RangeLatestOff()
        {
            control_AllDataGraph1.RangeLatestOff();
        }
    }
}
