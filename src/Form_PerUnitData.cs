/*
 * A Windows Forms window that shows one block-structured data set as a graph, with an information
 * grid, per-data and per-channel visibility checkboxes, CSV saving and graph printing. The
 * constructor stores the raw block data and hands the graph a merged view of it, built once and
 * cached. The Load handler builds the checkbox rows, hooks the events and starts a 100 ms timer
 * that calls DispRefesh. DispRefesh rebuilds the grid and brings the checkboxes back in line with
 * the Disp flags held in the data. Closing can be vetoed by BeforeFormClosing subscribers or by
 * the unsaved-data prompt; once the form is closed, the timer stops and the static event
 * subscription is removed.
 */
namespace QuaveZa
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class Form_PerUnitData : Form
    {
        private const int ConvDataIndex = 0;
        /// <summary>
        /// Cache behind PerDispBlockAllData. It is built on first access and never cleared, so
        /// later changes to PerBlockAllData are not reflected in it.
        /// </summary>
        private Class_PerBlockAllData __DispData;
        private Timer RefreshTimer;
        private List<CheckBox> DispCheckBoxList;
        /// <summary>
        /// One slot per channel index. A slot is null for a channel with no data, which keeps list
        /// positions equal to channel numbers.
        /// </summary>
        private List<CheckBox> DispCHCheckBoxList;
        private List<Label> DispCHLabelList;
        /// <summary>
        /// Hover flags per channel label, indexed by channel and sized in Load. DispCHLabelBold
        /// reads them.
        /// </summary>
        private bool[] DispCHLabelListMouseOn;
        /// <summary>
        /// True while the graph is expanded and the header controls are hidden.
        /// </summary>
        private bool TabMaxNowFlag;
        private IContainer components;
        public Button button_FileSave;
        private GroupBox groupBox_disp_data;
        private Controls_Infomation controls_Infomation1;
        private Label label_dataName;
        private Button button_graph_size_change;
        private GroupBox groupBox_button;
        private GroupBox groupBox_disp_ch;
        private Control_PerBlockDataGraph control_PerBlockDataGraph1;
        public Button button_print_graph;

        public event GraphDrawModeChangedEventHandler GraphDrawModeChanged;

        public event FormClosingEventHandler BeforeFormClosing;

        public Class_PerBlockAllData PerBlockAllData { get; set; }

        public Form_PerUnitData(Class_PerBlockAllData all_data)
        {
            this.InitializeComponent();
            this.Icon = Class_AppStatus.AppIcon;
            base.Text = this.label_dataName.Text = all_data.DataInfomation.Title;
            // This must be set before PerDispBlockAllData is read on the next line, because that
            // getter builds its view from this property.
            this.PerBlockAllData = all_data;
            this.control_PerBlockDataGraph1.SetAllData(this.PerDispBlockAllData);
            this.DispRefesh();
        }

        /// <summary>
        /// Merged view used for display. For each entry index i of block 0, it copies that entry's
        /// DataInfomation into a new Class_AllData and folds in entry i of every block with the +=
        /// operator. For example, 3 blocks of 2 entries give 2 merged items, each built from blocks
        /// 0, 1 and 2. At least one block is needed, and every block must hold as many entries as
        /// block 0.
        /// </summary>
        private Class_PerBlockAllData PerDispBlockAllData
        {
            get
            {
                if (this.__DispData != null)
                {
                    return this.__DispData;
                }
                Class_PerBlockAllData perBlockAllData = this.PerBlockAllData;
                this.__DispData = new Class_PerBlockAllData(perBlockAllData.DataInfomation);
                for (int i = 0; i < perBlockAllData[0].Count; i++)
                {
                    Class_DataInfomation dataInfomation = new Class_DataInfomation();
                    // The header is copied into a new Class_DataInfomation through SetValue rather
                    // than being referenced directly.
                    dataInfomation.SetValue(perBlockAllData[0][i].DataInfomation);
                    Class_AllData item = new Class_AllData(dataInfomation);
                    for (int j = 0; j < perBlockAllData.Count; j++)
                    {
                        item += perBlockAllData[j][i];
                    }

                    this.__DispData.Add(item);
                }

                return this.__DispData;
            }
        }

        private void AllDataGraph_GraphDrawModeChanged(object sender, GraphDrawModeChangedEventArgs e)
        {
            // The form itself is passed on as the sender in place of the graph control, with the
            // same event args.
            if (this.GraphDrawModeChanged != null)
            {
                this.GraphDrawModeChanged(this, e);
            }
        }

        private void RefreshTimer_Tick(object sender, EventArgs e)
        {
            this.DispRefesh();
        }

        /// <summary>
        /// Messages are pumped before and after the base Show so pending paint and layout work runs
        /// around the form's first appearance. The form is then raised above other windows.
        /// </summary>
        public new void Show()
        {
            Application.DoEvents();
            base.Show();
            Application.DoEvents();
            this.BringToFront();
        }

        /// <summary>
        /// Runs from the constructor, from Load and on every timer tick. Until Load has built the
        /// checkbox lists, those lists are null and the two sync calls do nothing.
        /// </summary>
        public void DispRefesh()
        {
            this.controls_Infomation1.InfomationSet(this.GetInfomation(), 70);
            this.control_PerBlockDataGraph1.PosiSizeRefresh();
            this.DispDispCheckBox();
            this.DispCHCheckBoxAndLabel();
        }

        private void Form_AllData_Load(object sender, EventArgs e)
        {
            this.Icon = Class_AppStatus.AppIcon;
            this.button_FileSave.Text = "保存(csv)";
            this.button_FileSave.Enabled = this.PerBlockAllData.DataInfomation.FileSaveMode != 0;
            // A failure while restoring the saved size or window state is ignored, and the
            // designer size stays in effect.
            try
            {
                this.Size = Class_LogStickSetting.DataFormSize;
                this.WindowState = Class_LogStickSetting.DataFormWindowState;
            }
            catch
            {
            }

            // This applies the normal (not expanded) layout before the checkbox rows are added.
            this.TabSizeChange(false);
            this.DispRefesh();
            this.DispCheckBoxList = new List<CheckBox>();
            // Checkboxes are placed left to right. Each pair takes 16 px for the box, then the
            // label width, then a 20 px gap. For example, a 40 px label moves x from 6 to 82.
            int x = 6;
            for (int i = 0; i < this.PerDispBlockAllData.Count; i++)
            {
                CheckBox item = new CheckBox();
                this.groupBox_disp_data.Controls.Add(item);
                this.DispCheckBoxList.Add(item);
                item.Size = new Size(16, 20);
                item.Location = new Point(x, 15);
                item.Checked = this.PerDispBlockAllData[i].DataInfomation.Disp;
                item.CheckedChanged += this.DispCheckBox_CheckedChanged;
                Label label = new Label();
                label.Font = new Font("Arial Unicode MS", 9f, FontStyle.Regular, GraphicsUnit.Point, 128);
                this.groupBox_disp_data.Controls.Add(label);
                label.Text = this.PerDispBlockAllData[i].DataInfomation.ValueUnitTitle;
                label.Location = new Point(x + 16, 15);
                label.AutoSize = true;
                // The tag holds the data index so that T_label_Click can find the matching
                // checkbox.
                label.Tag = i;
                label.Click += this.T_label_Click;
                x += 16 + label.Width + 20;
            }

            this.DispDispCheckBox();
            // The channel count is the largest entry count found in any merged item.
            int num = 0;
            for (int j = 0; j < this.PerDispBlockAllData.Count; j++)
            {
                if (num < this.PerDispBlockAllData[j].Count)
                {
                    num = this.PerDispBlockAllData[j].Count;
                }
            }

            this.DispCHCheckBoxList = new List<CheckBox>();
            this.DispCHLabelList = new List<Label>();
            this.DispCHLabelListMouseOn = new bool[num];
            x = 6;
            for (int k = 0; k < num; k++)
            {
                CheckBox item = new CheckBox();
                item.BackColor = QuaveZaColor.Currently.DataColor[k];
                item.CheckAlign = ContentAlignment.MiddleCenter;
                // A channel whose first entry in PerBlockAllData has no data points gets null
                // placeholders instead of controls. It takes no horizontal space.
                if (this.PerBlockAllData[k][0].DataCount <= 0)
                {
                    this.DispCHCheckBoxList.Add(null);
                    this.DispCHLabelList.Add(null);
                }
                else
                {
                    this.DispCHCheckBoxList.Add(item);
                    this.groupBox_disp_ch.Controls.Add(item);
                    item.Size = new Size(20, 20);
                    item.Location = new Point(x, 15);
                    item.Tag = k;
                    // Setting Checked here, before the handler is attached, does not raise
                    // ch_disp_CheckedChanged.
                    item.Checked = true;
                    item.CheckedChanged += this.ch_disp_CheckedChanged;
                    Label label = new Label();
                    label.Font = new Font("Arial Unicode MS", 9f, FontStyle.Regular, GraphicsUnit.Point, 128);
                    this.DispCHLabelList.Add(label);
                    this.groupBox_disp_ch.Controls.Add(label);
                    // Channel labels are numbered from one.
                    label.Text = (k + 1).ToString();
                    label.Location = new Point(x + 18, 15);
                    label.AutoSize = true;
                    label.Tag = k;
                    label.Click += this.ch_disp_label_Click1;
                    label.MouseMove += this.T_label_MouseMove;
                    label.MouseLeave += this.T_label_MouseLeave;
                    x += 16 + label.Width + 20;
                }
            }

            this.DispCHCheckBoxAndLabel();
            // Handlers are attached only after every control exists. The timer starts last, so
            // ticks never run against half-built lists.
            this.control_PerBlockDataGraph1.GraphDrawModeChanged += this.AllDataGraph_GraphDrawModeChanged;
            // This static event outlives the form. FormClosed removes the subscription.
            Form_LogStickControlPanel_.OperationEnabledChanged += this.Form_LogStickControlPanel__OperationEnabledChanged;
            this.SizeChanged += this.Form_AllData_SizeChanged;
            this.RefreshTimerEnabled = true;
        }

        private void T_label_MouseMove(object sender, MouseEventArgs e)
        {
            Label label = sender as Label;
            if (label != null)
            {
                // The channel index comes from the tag set in Load.
                int num = (int) label.Tag;
                this.DispCHLabelListMouseOn[num] = true;
                this.DispCHLabelBold(num);
            }
        }

        private void T_label_MouseLeave(object sender, EventArgs e)
        {
            Label label = sender as Label;
            if (label != null)
            {
                int num = (int) label.Tag;
                this.DispCHLabelListMouseOn[num] = false;
                this.DispCHLabelBold(num);
            }
        }

        /// <summary>
        /// Clicking the label of a visible channel makes it the selected channel in the first graph
        /// and redraws. Clicking the label of a hidden channel checks its box instead, which runs
        /// ch_disp_CheckedChanged.
        /// </summary>
        private void ch_disp_label_Click1(object sender, EventArgs e)
        {
            Label label = sender as Label;
            if (label != null)
            {
                int num = (int) label.Tag;
                if (this.DispCHCheckBoxList[num].Checked)
                {
                    this.control_PerBlockDataGraph1.DataGraphList[0].SelectedIndex = num;
                    this.control_PerBlockDataGraph1.GraphDraw();
                }
                else
                {
                    this.DispCHCheckBoxList[num].Checked = true;
                }
            }
        }

        /// <summary>
        /// The new visibility is written into entry num of every merged item that has that many
        /// entries. The graph is then redrawn, and the checkboxes and bold labels are resynced.
        /// </summary>
        private void ch_disp_CheckedChanged(object sender, EventArgs e)
        {
            CheckBox checkBox = sender as CheckBox;
            int num = (int) checkBox.Tag;
            for (int i = 0; i < this.PerDispBlockAllData.Count; i++)
            {
                if (num < this.PerDispBlockAllData[i].Count)
                {
                    this.PerDispBlockAllData[i][num].DataInfomation.Disp = checkBox.Checked;
                }
            }

            this.control_PerBlockDataGraph1.GraphDraw();
            this.DispCHCheckBoxAndLabel();
        }

        /// <summary>
        /// Only top-level controls are switched. Controls nested inside the group boxes follow
        /// their parent's Enabled state.
        /// </summary>
        private void Form_LogStickControlPanel__OperationEnabledChanged(object sender, EventArgs e)
        {
            foreach (object obj in this.Controls)
            {
                Control control = (Control) obj;
                control.Enabled = Form_LogStickControlPanel_.OperationEnabled;
            }
        }

        private void T_label_Click(object sender, EventArgs e)
        {
            Label label = sender as Label;
            if (label != null)
            {
                int index = (int) label.Tag;
                // A disabled box (the last one still checked) is not toggled, so a label click
                // cannot hide every data set.
                if (this.DispCheckBoxList[index].Enabled)
                {
                    this.DispCheckBoxList[index].Checked = !this.DispCheckBoxList[index].Checked;
                }
            }
        }

        /// <summary>
        /// The state of every box is copied into the Disp flags, not just the one that changed.
        /// DispDispCheckBox then applies the lock rule.
        /// </summary>
        private void DispCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < this.DispCheckBoxList.Count; i++)
            {
                this.PerDispBlockAllData[i].DataInfomation.Disp = this.DispCheckBoxList[i].Checked;
            }

            this.DispDispCheckBox();
        }

        /// <summary>
        /// Brings each data checkbox in line with its Disp flag. Checked is set only when it
        /// differs, which avoids raising CheckedChanged again. If exactly one box is checked, that
        /// box is disabled so it cannot be unchecked. For example, with three boxes and only the
        /// second checked, the second is disabled and the other two stay enabled. With zero checked
        /// or with two or more checked, all boxes are enabled.
        /// </summary>
        private void DispDispCheckBox()
        {
            if (this.DispCheckBoxList != null)
            {
                for (int i = 0; i < this.DispCheckBoxList.Count; i++)
                {
                    if (this.DispCheckBoxList[i].Checked != this.PerDispBlockAllData[i].DataInfomation.Disp)
                    {
                        this.DispCheckBoxList[i].Checked = this.PerDispBlockAllData[i].DataInfomation.Disp;
                    }
                }

                int num = 0;
                for (int j = 0; j < this.DispCheckBoxList.Count; j++)
                {
                    if (this.DispCheckBoxList[j].Checked)
                    {
                        num++;
                    }
                }

                if (num == 1)
                {
                    for (int k = 0; k < this.DispCheckBoxList.Count; k++)
                    {
                        this.DispCheckBoxList[k].Enabled = !this.DispCheckBoxList[k].Checked;
                    }
                }
                else
                {
                    for (int l = 0; l < this.DispCheckBoxList.Count; l++)
                    {
                        this.DispCheckBoxList[l].Enabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// A label is bold when its channel is the one selected in the first graph or the mouse is
        /// over it. A new Font is created only when the style actually changes, so the 100 ms
        /// refresh does not replace fonts on every tick.
        /// </summary>
        private void DispCHLabelBold(int index)
        {
            bool isBold = this.control_PerBlockDataGraph1.DataGraphList[0].SelectedIndex == index ||
                        this.DispCHLabelListMouseOn[index];
            if (this.DispCHLabelList[index].Font.Bold != isBold)
            {
                FontStyle fs = isBold ? FontStyle.Bold : FontStyle.Regular;
                this.DispCHLabelList[index].Font = new Font(this.DispCHLabelList[index].Font, fs);
            }
        }

        /// <summary>
        /// The same sync and last-box lock as DispDispCheckBox, applied to channel boxes and
        /// skipping null slots. Each box's state is read from the Disp flag of the first entry of
        /// block i in PerBlockAllData.
        /// </summary>
        private void DispCHCheckBoxAndLabel()
        {
            if (this.DispCHCheckBoxList != null)
            {
                for (int i = 0; i < this.DispCHCheckBoxList.Count; i++)
                {
                    if (this.DispCHCheckBoxList[i] != null)
                    {
                        if (this.DispCHCheckBoxList[i].Checked != this.PerBlockAllData[i][0].DataInfomation.Disp)
                        {
                            this.DispCHCheckBoxList[i].Checked = this.PerBlockAllData[i][0].DataInfomation.Disp;
                        }
                    }
                }

                for (int j = 0; j < this.DispCHLabelList.Count; j++)
                {
                    if (this.DispCHLabelList[j] != null)
                    {
                        this.DispCHLabelBold(j);
                    }
                }

                int num = 0;
                for (int k = 0; k < this.DispCHCheckBoxList.Count; k++)
                {
                    if (this.DispCHCheckBoxList[k] != null && this.DispCHCheckBoxList[k].Checked)
                    {
                        num++;
                    }
                }

                if (num == 1)
                {
                    for (int l = 0; l < this.DispCHCheckBoxList.Count; l++)
                    {
                        if (this.DispCHCheckBoxList[l] != null)
                        {
                            this.DispCHCheckBoxList[l].Enabled = !this.DispCHCheckBoxList[l].Checked;
                        }
                    }
                }
                else
                {
                    for (int m = 0; m < this.DispCHCheckBoxList.Count; m++)
                    {
                        if (this.DispCHCheckBoxList[m] != null)
                        {
                            this.DispCHCheckBoxList[m].Enabled = true;
                        }
                    }
                }
            }
        }

        private void button_FileSave_Click(object sender, EventArgs e)
        {
            this.FileSaveEventExecution();
        }

        /// <summary>
        /// The result is returned so that the closing prompt can cancel the close when saving
        /// fails.
        /// </summary>
        private bool FileSaveEventExecution()
        {
            bool result = Class_FileCSV.CsvFileSave(this.PerBlockAllData);
            return result;
        }

        public void GraphRangeLatestDraw(long WidthTicks)
        {
            this.control_PerBlockDataGraph1.RangeLatestDraw(WidthTicks);
        }

        private void Form_AllData_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Subscribers to BeforeFormClosing can cancel the close. An exception thrown by a
            // subscriber is swallowed, and closing goes on to the save prompt.
            try
            {
                if (this.BeforeFormClosing != null)
                {
                    this.BeforeFormClosing(sender, e);
                    bool cancel = e.Cancel;
                    if (cancel)
                    {
                        return;
                    }
                }
            }
            catch
            {
            }

            // The prompt appears only when the data has not yet been saved to CSV and holds at
            // least one data point.
            if (!this.PerBlockAllData.CsvSaved && this.PerBlockAllData.DataCount > 0)
            {
                DialogResult dialogResult = MessageBox.Show("データを保存しますか？", this.PerBlockAllData.DataInfomation.Title,
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.None, MessageBoxDefaultButton.Button1);
                switch (dialogResult)
                {
                    case DialogResult.Yes:
                        // If saving was chosen but did not succeed, the form stays open so the
                        // data is not lost.
                        if (!this.FileSaveEventExecution())
                        {
                            e.Cancel = true;
                        }

                        break;
                    case DialogResult.No:
                        break;
                    case DialogResult.Cancel:
                        e.Cancel = true;
                        break;
                }
            }
        }

        private void Form_AllData_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Stopping the timer here prevents ticks from refreshing a form that is being torn
            // down.
            this.RefreshTimerEnabled = false;
            Form_LogStickControlPanel_.OperationEnabledChanged -= this.Form_LogStickControlPanel__OperationEnabledChanged;
        }

        /// <summary>
        /// Setting true first goes through the false branch, which disposes any existing timer.
        /// Repeated enabling therefore never leaves two timers running. Setting false when no timer
        /// exists does nothing.
        /// </summary>
        protected bool RefreshTimerEnabled
        {
            set
            {
                if (value)
                {
                    this.RefreshTimerEnabled = false;
                    this.RefreshTimer = new Timer();
                    this.RefreshTimer.Interval = 100;
                    this.RefreshTimer.Tick += this.RefreshTimer_Tick;
                    this.RefreshTimer.Enabled = true;
                }
                else
                {
                    if (this.RefreshTimer != null)
                    {
                        this.RefreshTimer.Enabled = false;
                        this.RefreshTimer.Tick -= this.RefreshTimer_Tick;
                        this.RefreshTimer.Dispose();
                        this.RefreshTimer = null;
                    }
                }
            }
        }

        private void Form_AllData_SizeChanged(object sender, EventArgs e)
        {
            // A minimized state is not persisted, so the next window opens at its last usable
            // size. The setting is saved on every size change.
            if (this.WindowState != FormWindowState.Minimized)
            {
                Class_LogStickSetting.DataFormWindowState = this.WindowState;
                Class_LogStickSetting.DataFormSize = this.Size;
                Class_LogStickSetting.Save();
            }
        }

        private void Form_AllData_SizeChanged_1(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Expanded mode hides the header controls and moves the graph top from 120 to 22. The
        /// graph grows by the same 98 px, so its bottom edge stays in place. In normal mode with
        /// the designer client size of 724x701, the graph sits at (12,120) and measures 700x476.
        /// </summary>
        private void TabSizeChange(bool max_flag)
        {
            this.TabMaxNowFlag = max_flag;
            this.label_dataName.Visible = !this.TabMaxNowFlag;
            this.controls_Infomation1.Visible = !this.TabMaxNowFlag;
            this.button_FileSave.Visible = !this.TabMaxNowFlag;
            this.groupBox_button.Visible = !this.TabMaxNowFlag;
            bool tabMaxNowFlag = this.TabMaxNowFlag;
            if (tabMaxNowFlag)
            {
                this.button_graph_size_change.Text = "▼▼";
                this.control_PerBlockDataGraph1.Location = new Point(12, 22);
                this.control_PerBlockDataGraph1.Size = new Size(this.ClientSize.Width - 12 - 12, this.ClientSize.Height - 127);
            }
            else
            {
                this.button_graph_size_change.Text = "▲▲";
                this.control_PerBlockDataGraph1.Location = new Point(12, 120);
                this.control_PerBlockDataGraph1.Size = new Size(this.ClientSize.Width - 12 - 12, this.ClientSize.Height - 225);
            }

            // The toggle button is centred horizontally and placed 2 px above the graph. With a
            // 724 px client width and the 194x16 button in normal mode, that gives (265, 102).
            int num = (this.ClientSize.Width - this.button_graph_size_change.Size.Width) / 2;
            this.button_graph_size_change.Location = new Point(num,
                this.control_PerBlockDataGraph1.Location.Y - this.button_graph_size_change.Size.Height - 2);
        }

        private void button_tab_size_change_Click(object sender, EventArgs e)
        {
            this.TabSizeChange(!this.TabMaxNowFlag);
        }

        /// <summary>
        /// The grid shows four rows in this order: model name, firmware version, a blank spacer
        /// row, and identification name.
        /// </summary>
        private Class_Infomation GetInfomation()
        {
            return new Class_Infomation() + this.OneInfomationRow_ModelName() + this.OneInfomationRow_FirmwareVersion() +
                   Class_InfomationRow.Empty + this.OneInfomationRow_IdentificationName();
        }

        /// <summary>
        /// Each row builder returns a row with no cells if reading the data header throws, so one
        /// bad field does not stop the grid from being built. The two builders that follow work the
        /// same way.
        /// </summary>
        private Class_InfomationRow OneInfomationRow_ModelName()
        {
            try
            {
                Class_InfomationCell class_InfomationCell = new Class_InfomationCell("機種名", Color.Empty, Color.Black,
                    DataGridViewContentAlignment.MiddleRight);
                string modelNeme = this.PerBlockAllData.DataInfomation.ModelNeme;
                Color black = Color.Black;
                Class_InfomationCell class_InfomationCell2 = new Class_InfomationCell(modelNeme, Color.Empty, black,
                    DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(new[] {class_InfomationCell, class_InfomationCell2});
            }
            catch (Exception)
            {
            }

            return new Class_InfomationRow(new Class_InfomationCell[0]);
        }

        private Class_InfomationRow OneInfomationRow_FirmwareVersion()
        {
            try
            {
                Class_InfomationCell class_InfomationCell = new Class_InfomationCell("ﾌｧｰﾑｳｪｱﾊﾞｰｼﾞｮﾝ", Color.Empty,
                    Color.Black, DataGridViewContentAlignment.MiddleRight);
                string version = this.PerBlockAllData.DataInfomation.Version;
                Color black = Color.Black;
                Class_InfomationCell class_InfomationCell2 = new Class_InfomationCell(version, Color.Empty, black,
                    DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(new[] {class_InfomationCell, class_InfomationCell2});
            }
            catch (Exception)
            {
            }

            return new Class_InfomationRow(new Class_InfomationCell[0]);
        }

        private Class_InfomationRow OneInfomationRow_IdentificationName()
        {
            try
            {
                Class_InfomationCell class_InfomationCell = new Class_InfomationCell("認識名称", Color.Empty,
                    Color.Black, DataGridViewContentAlignment.MiddleRight);
                string recognitionName = this.PerBlockAllData.DataInfomation.RecognitionName;
                Color black = Color.Black;
                Class_InfomationCell class_InfomationCell2 = new Class_InfomationCell(recognitionName, Color.Empty,
                    black, DataGridViewContentAlignment.MiddleLeft);
                return new Class_InfomationRow(new[] {class_InfomationCell, class_InfomationCell2});
            }
            catch (Exception)
            {
            }

            return new Class_InfomationRow(new Class_InfomationCell[0]);
        }

        private void control_PerBlockDataGraph1_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Layout is recomputed only when a drag-resize ends, keeping the current expanded or
        /// normal mode.
        /// </summary>
        private void Form_PerUnitData_ResizeEnd(object sender, EventArgs e)
        {
            this.TabSizeChange(this.TabMaxNowFlag);
        }

        public bool ButtonEnabled
        {
            set { this.button_FileSave.Enabled = value; }
        }

        public bool ZoomEnabled
        {
            set { this.control_PerBlockDataGraph1.ZoomEnabled = value; }
        }

        public void RangeLatestOff()
        {
            this.control_PerBlockDataGraph1.RangeLatestOff();
        }

        /// <summary>
        /// The print dialog gets the merged display view, so the Disp flags in it match what is
        /// shown on screen. It is shown modally.
        /// </summary>
        private void button_print_graph_Click(object sender, EventArgs e)
        {
            Form_PrintPerBlockDataGraph form_PrintPerBlockDataGraph =
                new Form_PrintPerBlockDataGraph(this.PerDispBlockAllData);
            form_PrintPerBlockDataGraph.ShowDialog();
        }

        private void controls_Infomation1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The graph position, graph size and toggle button position set here are
        /// overwritten by TabSizeChange when the form loads. A single cell style object is shared
        /// by the grid's headers, rows and default cells.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle = new DataGridViewCellStyle();
            this.button_FileSave = new Button();
            this.control_PerBlockDataGraph1 = new Control_PerBlockDataGraph();
            this.groupBox_disp_data = new GroupBox();
            this.controls_Infomation1 = new Controls_Infomation();
            this.label_dataName = new Label();
            this.button_graph_size_change = new Button();
            this.groupBox_button = new GroupBox();
            this.button_print_graph = new Button();
            this.groupBox_disp_ch = new GroupBox();
            ((ISupportInitialize) this.controls_Infomation1).BeginInit();
            this.groupBox_button.SuspendLayout();
            base.SuspendLayout();
            this.button_FileSave.Location = new Point(87, 9);
            this.button_FileSave.Name = "button_FileSave";
            this.button_FileSave.Size = new Size(75, 30);
            this.button_FileSave.TabIndex = 2;
            this.button_FileSave.Text = "ﾌｧｲﾙ保存";
            this.button_FileSave.UseVisualStyleBackColor = true;
            this.button_FileSave.Click += this.button_FileSave_Click;
            this.control_PerBlockDataGraph1.Anchor =
                ((AnchorStyles) (((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right));
            this.control_PerBlockDataGraph1.AutoScroll = true;
            this.control_PerBlockDataGraph1.Location = new Point(12, 249);
            this.control_PerBlockDataGraph1.Name = "control_PerBlockDataGraph1";
            this.control_PerBlockDataGraph1.Size = new Size(700, 352);
            this.control_PerBlockDataGraph1.TabIndex = 0;
            this.control_PerBlockDataGraph1.Load += this.control_PerBlockDataGraph1_Load;
            this.groupBox_disp_data.Anchor = ((AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right));
            this.groupBox_disp_data.Location = new Point(12, 607);
            this.groupBox_disp_data.Name = "groupBox_disp_data";
            this.groupBox_disp_data.Size = new Size(700, 38);
            this.groupBox_disp_data.TabIndex = 5;
            this.groupBox_disp_data.TabStop = false;
            this.groupBox_disp_data.Text = "表示";
            this.controls_Infomation1.AllowUserToAddRows = false;
            this.controls_Infomation1.AllowUserToDeleteRows = false;
            this.controls_Infomation1.AllowUserToResizeColumns = false;
            this.controls_Infomation1.AllowUserToResizeRows = false;
            this.controls_Infomation1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.controls_Infomation1.BackgroundColor = SystemColors.Control;
            this.controls_Infomation1.BorderStyle = BorderStyle.None;
            this.controls_Infomation1.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle.BackColor = SystemColors.Control;
            dataGridViewCellStyle.Font = new Font("Lucida Sans Unicode", 9f);
            dataGridViewCellStyle.ForeColor = Color.Black;
            dataGridViewCellStyle.SelectionBackColor = SystemColors.Control;
            dataGridViewCellStyle.SelectionForeColor = Color.Black;
            dataGridViewCellStyle.WrapMode = DataGridViewTriState.True;
            this.controls_Infomation1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle;
            this.controls_Infomation1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.controls_Infomation1.ColumnHeadersVisible = false;
            this.controls_Infomation1.DefaultCellStyle = dataGridViewCellStyle;
            this.controls_Infomation1.EnableHeadersVisualStyles = false;
            this.controls_Infomation1.Font = new Font("Lucida Sans Unicode", 9f);
            this.controls_Infomation1.GridColor = SystemColors.Control;
            this.controls_Infomation1.Location = new Point(12, 26);
            this.controls_Infomation1.MultiSelect = false;
            this.controls_Infomation1.Name = "controls_Infomation1";
            this.controls_Infomation1.ReadOnly = true;
            this.controls_Infomation1.RowHeadersDefaultCellStyle = dataGridViewCellStyle;
            this.controls_Infomation1.RowHeadersVisible = false;
            this.controls_Infomation1.RowsDefaultCellStyle = dataGridViewCellStyle;
            this.controls_Infomation1.RowTemplate.Height = 21;
            this.controls_Infomation1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.controls_Infomation1.Size = new Size(324, 80);
            this.controls_Infomation1.TabIndex = 6;
            this.controls_Infomation1.CellContentClick += this.controls_Infomation1_CellContentClick;
            this.label_dataName.AutoSize = true;
            this.label_dataName.Font = new Font("MS UI Gothic", 10f, FontStyle.Bold, GraphicsUnit.Point, 128);
            this.label_dataName.Location = new Point(68, 9);
            this.label_dataName.Name = "label_dataName";
            this.label_dataName.Size = new Size(47, 14);
            this.label_dataName.TabIndex = 7;
            this.label_dataName.Text = "label1";
            this.label_dataName.TextAlign = ContentAlignment.MiddleLeft;
            this.button_graph_size_change.Anchor = AnchorStyles.Top;
            this.button_graph_size_change.Font = new Font("MS UI Gothic", 6f, FontStyle.Regular, GraphicsUnit.Point, 128);
            this.button_graph_size_change.Location = new Point(201, 227);
            this.button_graph_size_change.Name = "button_graph_size_change";
            this.button_graph_size_change.Size = new Size(194, 16);
            this.button_graph_size_change.TabIndex = 10;
            this.button_graph_size_change.Text = "▲▲";
            this.button_graph_size_change.UseVisualStyleBackColor = true;
            this.button_graph_size_change.Click += this.button_tab_size_change_Click;
            this.groupBox_button.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            this.groupBox_button.Controls.Add(this.button_print_graph);
            this.groupBox_button.Controls.Add(this.button_FileSave);
            this.groupBox_button.Location = new Point(543, 61);
            this.groupBox_button.Name = "groupBox_button";
            this.groupBox_button.Size = new Size(169, 45);
            this.groupBox_button.TabIndex = 11;
            this.groupBox_button.TabStop = false;
            this.button_print_graph.Location = new Point(6, 9);
            this.button_print_graph.Name = "button_print_graph";
            this.button_print_graph.Size = new Size(75, 30);
            this.button_print_graph.TabIndex = 9;
            this.button_print_graph.Text = "グラフ印刷";
            this.button_print_graph.UseVisualStyleBackColor = true;
            this.button_print_graph.Click += this.button_print_graph_Click;
            this.groupBox_disp_ch.Anchor =
                ((AnchorStyles) ((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right));
            this.groupBox_disp_ch.Location = new Point(12, 651);
            this.groupBox_disp_ch.Name = "groupBox_disp_ch";
            this.groupBox_disp_ch.Size = new Size(700, 38);
            this.groupBox_disp_ch.TabIndex = 5;
            this.groupBox_disp_ch.TabStop = false;
            this.groupBox_disp_ch.Text = "表示CH";
            base.AutoScaleDimensions = new SizeF(6f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            base.ClientSize = new Size(724, 701);
            base.Controls.Add(this.control_PerBlockDataGraph1);
            base.Controls.Add(this.groupBox_button);
            base.Controls.Add(this.button_graph_size_change);
            base.Controls.Add(this.label_dataName);
            base.Controls.Add(this.controls_Infomation1);
            base.Controls.Add(this.groupBox_disp_ch);
            base.Controls.Add(this.groupBox_disp_data);
            base.Cursor = Cursors.Default;
            this.MinimumSize = new Size(640, 640);
            base.Name = "Form_PerUnitData";
            this.Text = "--";
            base.FormClosing += this.Form_AllData_FormClosing;
            base.FormClosed += this.Form_AllData_FormClosed;
            base.Load += this.Form_AllData_Load;
            base.ResizeEnd += this.Form_PerUnitData_ResizeEnd;
            base.SizeChanged += this.Form_AllData_SizeChanged_1;
            ((ISupportInitialize) this.controls_Infomation1).EndInit();
            this.groupBox_button.ResumeLayout(false);
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
