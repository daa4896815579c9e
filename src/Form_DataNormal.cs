/*
 * Shows one data set in an information header, a list and a graph, kept current by a 100 ms
 * refresh timer so a live measurement's new readings appear. Selecting a list row centres the
 * graph on it. The first conversion fills BaseData from the series as they were, and saving then
 * asks which version to write. Closing first raises BeforeFormClosing, then asks to save unsaved
 * data. The overrides at the end let a live measurement disable buttons and zoom and steer the
 * graph's range.
 */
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

        /// <summary>変換前のデータ (null until a series is converted)</summary>
        private Class_AllData BaseData = null;

        public Form_DataNormal(Class_AllData all_data)
        {
            InitializeComponent();
            Icon = Class_AppStatus.AppIcon;
            Text = all_data.DataInfomation.Title;
            AllData = all_data;
            control_DataGridView_Data1.SetAllData(AllData, Enum_AllDataGraphMode.Separately);
            control_AllDataGraph1.SetAllData(AllData, Enum_AllDataGraphMode.Separately);
            control_DataGridView_Data1.DataIndexSelect += (sender, e) => control_AllDataGraph1.DataCenter(e.Index);
            // One combo item per series, shown as name(unit); its index is the series index used
            // by Convert.
            foreach (Class_Data data in AllData) comboBox_Series.Items.Add(data.DataInfomation.ValueName + "(" + data.DataInfomation.ValueUnit + ")");
            if (comboBox_Series.Items.Count > 0) comboBox_Series.SelectedIndex = 0;
            Form_LogStickControlPanel_.OperationEnabledChanged += OperationEnabledChanged;
            DispRefresh();
        }

        private void Form_DataNormal_Load(object sender, EventArgs e)
        {
            // Data opened from a file (FileSaveMode Invalid) is not saved again.
            button_FileSave.Text = AllData.DataInfomation.FileSaveMode == Enum_FileSaveMode.PDF ? "保存(pdf)" : "保存(csv)";
            button_FileSave.Enabled = AllData.DataInfomation.FileSaveMode != Enum_FileSaveMode.Invalid;
            // If restoring the saved window state or size fails, the form keeps its designer size.
            try
            {
                WindowState = Class_LogStickSetting.DataFormWindowState;
                Size = Class_LogStickSetting.DataFormSize;
            }
            catch { }
            // Attached only after the restore, so restoring doesn't save the same values back.
            SizeChanged += Form_DataNormal_SizeChanged;
            // Applies the current operation lock once, since the event only reports later changes.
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
            // The handler is on a static event, so it is guarded against running on a disposed
            // form.
            if (IsDisposed) return;
            // Kept enabled during a live measurement, when other operations are locked, so the
            // alarm filter, alarm navigation and series choice stay usable while ButtonEnabled
            // turns off the rest.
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
                    // Unconverted data is saved directly; once a series is converted the user
                    // picks the version to save.
                    if (BaseData == null) return Class_FileCSV.CsvFileSave(AllData);
                    switch (Form_ConvertSelect.GetConvertSelect())
                    {
                        case Enum_ConvertSelect.Before:
                            if (!Class_FileCSV.CsvFileSave(BaseData)) return false;
                            // Marks the shown data saved so the close prompt doesn't ask again.
                            AllData.CsvSaved = true;
                            return true;
                        case Enum_ConvertSelect.After: return Class_FileCSV.CsvFileSave(AllData);
                        default: return false;
                    }
                case Enum_FileSaveMode.PDF:
                    string file_path = Class_PrintPDF.DialogFilePath_PDFSave(Class_PrintPDF.GetInitFileName(AllData[0], ""));
                    if (file_path == "") return false;
                    // The PDF title joins the DateTimeMax entry's time, as yyyyMMddHHmmss, with
                    // its value.
                    string title = AllData[0].DateTimeMax.DateTime_.ToString("yyyyMMddHHmmss") + AllData[0].DateTimeMax.DataValue;
                    if (!Class_PrintPDF.PDFSave(file_path, title, AllData))
                    {
                        MessageBox.Show("ＰＤＦを保存できませんでした", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return false;
                    }
                    return true;
                default:
                    // Other modes have nothing to save and count as success, so closing proceeds.
                    return true;
            }
        }

        private void button_print_list_Click(object sender, EventArgs e)
        {
            // Set before the dialog opens so the printed list follows the alarm-only checkbox.
            Form_PrintList.DispAlarmOnly = checkBox_Alarm.Checked;
            new Form_PrintList(AllData, Enum_AllDataGraphMode.Separately, control_DataGridView_Data1).ShowDialog();
        }

        private void button_print_graph_Click(object sender, EventArgs e)
        {
            // One graph for each series.
            Class_PerBlockAllData blocks = new Class_PerBlockAllData(AllData.DataInfomation);
            foreach (Class_Data data in AllData) blocks.Add(data);
            new Form_PrintPerBlockDataGraph(blocks).ShowDialog();
        }

        private void checkBox_Alarm_CheckedChanged(object sender, EventArgs e)
        {
            control_DataGridView_Data1.DispAlarmOnly = checkBox_Alarm.Checked;
        }

        private void button_alarm_next_Click(object sender, EventArgs e)
        {
            SelectAlarm(1);
        }

        private void button_alarm_previous_Click(object sender, EventArgs e)
        {
            SelectAlarm(-1);
        }

        /// <summary>Selects the next alarm row in the direction of step, wrapping round the list, and brings it into view.</summary>
        private void SelectAlarm(int step)
        {
            Control_DataGridView_Data list = control_DataGridView_Data1;
            int i = list.SelectedIndex;
            // Visits every row once, the starting row last, so an empty list or one without alarms
            // ends at the message.
            for (int count = 0; count < list.Rows.Count; count++)
            {
                // Adding Rows.Count keeps the index non-negative when step is -1, e.g. with 5
                // rows, row 0 and step -1 give (0 - 1 + 5) % 5 = 4.
                i = (i + step + list.Rows.Count) % list.Rows.Count;
                string reference = list.GetReferenceValue(i);
                // Alarm rows are found by the alarm word, in half-width or full-width katakana, in
                // the row's reference text.
                if (!reference.Contains("ｱﾗｰﾑ") && !reference.Contains("アラーム")) continue;
                // Moving the current cell scrolls the row into view.
                list.CurrentCell = list.Rows[i].Cells[0];
                list.SelectedIndex = i;
                return;
            }
            MessageBox.Show("アラームはありません", "アラーム", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Converts the chosen series with the model's conversion setting (kept in the settings),
        /// always from the series as it was before any conversion.
        /// </summary>
        private void button_Convert_Click(object sender, EventArgs e)
        {
            int index = comboBox_Series.SelectedIndex;
            if (index < 0) return;
            // Name and unit come from the unconverted series once one exists.
            Class_DataInfomation info = (BaseData ?? AllData)[index].DataInfomation;
            string model = AllData.DataInfomation.ModelNeme;
            // Without a stored setting for the model, a new one starts from the series' minimum
            // digit.
            Class_ConvertSetValue setting = Class_LogStickSetting.GetConvertSetValue(model)?.GetDeepCopy()
                ?? new Class_ConvertSetValue { ModelName = model, MinimumDigit = info.MinimumDigit };
            // The model's setting, shown and applied with the chosen series' own name and unit.
            setting.BaseSetValue.Name = info.ValueName;
            setting.BaseSetValue.Unit = info.ValueUnit;
            Form_ConvertData.DataConvert(setting);
            if (!Form_ConvertData.Accepted) return;
            Class_LogStickSetting.SetConvertSetValue(setting);
            Class_LogStickSetting.Save();
            // BaseData is filled only before the first conversion, from every series, so it keeps
            // their state from before any conversion.
            if (BaseData == null)
            {
                BaseData = new Class_AllData(AllData.DataInfomation);
                foreach (Class_Data data in AllData) BaseData.Add(data.GetDeepCopy());
            }
            setting.DataConvert(AllData[index], BaseData[index]);
            // Cleared so closing asks to save the converted data.
            AllData.DataInfomation.CsvSaved = false;
            // The conversion can change the series' name and unit, so the combo item, grid columns
            // and graph range are rebuilt.
            comboBox_Series.Items[index] = AllData[index].DataInfomation.ValueName + "(" + AllData[index].DataInfomation.ValueUnit + ")";
            control_DataGridView_Data1.SetDataTableColumns();
            control_AllDataGraph1.RangeMax();
            DispRefresh();
        }

        private void Form_DataNormal_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Raised first, so a live measurement ends before the save prompt, even when the
            // prompt then cancels the close.
            BeforeFormClosing?.Invoke(sender, e);
            if (e.Cancel) return;
            // Only unsaved data with at least one record prompts; choosing No closes without
            // saving.
            if (!AllData.CsvSaved && AllData.DataCount > 0)
            {
                switch (MessageBox.Show("データを保存しますか？", AllData.DataInfomation.Title, MessageBoxButtons.YesNoCancel))
                {
                    case DialogResult.Yes:
                        // A failed or cancelled save keeps the form open.
                        if (!FileSaveEventExecution()) e.Cancel = true;
                        break;
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                }
            }
            if (e.Cancel) return;
            // The timer and handler are released only when the close goes ahead.
            RefreshTimer.Enabled = false;
            Form_LogStickControlPanel_.OperationEnabledChanged -= OperationEnabledChanged;
        }

        public override bool ButtonEnabled
        {
            set
            {
                button_print_list.Enabled = button_print_graph.Enabled = button_Convert.Enabled = value;
                // Save stays off for data that can't be saved, whatever value is set.
                button_FileSave.Enabled = value && AllData.DataInfomation.FileSaveMode != Enum_FileSaveMode.Invalid;
            }
        }

        public override bool ZoomEnabled
        {
            set { control_AllDataGraph1.ZoomEnabled = value; }
        }

        /// <summary>
        /// Used by the live measurement's auto-scroll to show the newest WidthTicks of data.
        /// </summary>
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
