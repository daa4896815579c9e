namespace QuaveZa
{
    partial class Form_DataNormal
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.controls_Infomation1 = new QuaveZa.Controls_Infomation();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.control_DataGridView_Data1 = new QuaveZa.Control_DataGridView_Data();
            this.control_AllDataGraph1 = new QuaveZa.Control_AllDataGraph();
            this.panel_Buttons = new System.Windows.Forms.FlowLayoutPanel();
            this.button_FileSave = new System.Windows.Forms.Button();
            this.button_print_list = new System.Windows.Forms.Button();
            this.button_print_graph = new System.Windows.Forms.Button();
            this.checkBox_Alarm = new System.Windows.Forms.CheckBox();
            this.button_alarm_previous = new System.Windows.Forms.Button();
            this.button_alarm_next = new System.Windows.Forms.Button();
            this.comboBox_Series = new System.Windows.Forms.ComboBox();
            this.button_Convert = new System.Windows.Forms.Button();
            this.RefreshTimer = new System.Windows.Forms.Timer(this.components);
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel_Buttons.SuspendLayout();
            this.SuspendLayout();
            // 
            // controls_Infomation1
            // 
            this.controls_Infomation1.Dock = System.Windows.Forms.DockStyle.Top;
            this.controls_Infomation1.Name = "controls_Infomation1";
            this.controls_Infomation1.Size = new System.Drawing.Size(800, 150);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.control_DataGridView_Data1);
            this.splitContainer1.Panel2.Controls.Add(this.control_AllDataGraph1);
            this.splitContainer1.Size = new System.Drawing.Size(800, 380);
            this.splitContainer1.SplitterDistance = 300;
            // 
            // control_DataGridView_Data1
            // 
            this.control_DataGridView_Data1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.control_DataGridView_Data1.Name = "control_DataGridView_Data1";
            // 
            // control_AllDataGraph1
            // 
            this.control_AllDataGraph1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.control_AllDataGraph1.Name = "control_AllDataGraph1";
            // 
            // panel_Buttons
            // 
            this.panel_Buttons.Controls.Add(this.button_FileSave);
            this.panel_Buttons.Controls.Add(this.button_print_list);
            this.panel_Buttons.Controls.Add(this.button_print_graph);
            this.panel_Buttons.Controls.Add(this.checkBox_Alarm);
            this.panel_Buttons.Controls.Add(this.button_alarm_previous);
            this.panel_Buttons.Controls.Add(this.button_alarm_next);
            this.panel_Buttons.Controls.Add(this.comboBox_Series);
            this.panel_Buttons.Controls.Add(this.button_Convert);
            this.panel_Buttons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_Buttons.Name = "panel_Buttons";
            this.panel_Buttons.Size = new System.Drawing.Size(800, 64);
            // 
            // button_FileSave
            // 
            this.button_FileSave.Name = "button_FileSave";
            this.button_FileSave.Size = new System.Drawing.Size(90, 25);
            this.button_FileSave.Text = "保存";
            this.button_FileSave.Click += new System.EventHandler(this.button_FileSave_Click);
            // 
            // button_print_list
            // 
            this.button_print_list.Name = "button_print_list";
            this.button_print_list.Size = new System.Drawing.Size(90, 25);
            this.button_print_list.Text = "一覧印刷";
            this.button_print_list.Click += new System.EventHandler(this.button_print_list_Click);
            // 
            // button_print_graph
            // 
            this.button_print_graph.Name = "button_print_graph";
            this.button_print_graph.Size = new System.Drawing.Size(90, 25);
            this.button_print_graph.Text = "グラフ印刷";
            this.button_print_graph.Click += new System.EventHandler(this.button_print_graph_Click);
            // 
            // checkBox_Alarm
            // 
            this.checkBox_Alarm.AutoSize = true;
            this.checkBox_Alarm.Name = "checkBox_Alarm";
            this.checkBox_Alarm.Text = "アラームのみ表示";
            this.checkBox_Alarm.CheckedChanged += new System.EventHandler(this.checkBox_Alarm_CheckedChanged);
            // 
            // button_alarm_previous
            // 
            this.button_alarm_previous.Name = "button_alarm_previous";
            this.button_alarm_previous.Size = new System.Drawing.Size(90, 25);
            this.button_alarm_previous.Text = "前のアラーム";
            this.button_alarm_previous.Click += new System.EventHandler(this.button_alarm_previous_Click);
            // 
            // button_alarm_next
            // 
            this.button_alarm_next.Name = "button_alarm_next";
            this.button_alarm_next.Size = new System.Drawing.Size(90, 25);
            this.button_alarm_next.Text = "次のアラーム";
            this.button_alarm_next.Click += new System.EventHandler(this.button_alarm_next_Click);
            // 
            // comboBox_Series
            // 
            this.comboBox_Series.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Series.Name = "comboBox_Series";
            this.comboBox_Series.Size = new System.Drawing.Size(120, 21);
            // 
            // button_Convert
            // 
            this.button_Convert.Name = "button_Convert";
            this.button_Convert.Size = new System.Drawing.Size(90, 25);
            this.button_Convert.Text = "データ変換";
            this.button_Convert.Click += new System.EventHandler(this.button_Convert_Click);
            // 
            // RefreshTimer
            // 
            this.RefreshTimer.Interval = 100;
            this.RefreshTimer.Tick += new System.EventHandler(this.RefreshTimer_Tick);
            // 
            // Form_DataNormal
            // 
            this.ClientSize = new System.Drawing.Size(800, 562);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panel_Buttons);
            this.Controls.Add(this.controls_Infomation1);
            this.Name = "Form_DataNormal";
            this.Load += new System.EventHandler(this.Form_DataNormal_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_DataNormal_FormClosing);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.panel_Buttons.ResumeLayout(false);
            this.panel_Buttons.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private Controls_Infomation controls_Infomation1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private Control_DataGridView_Data control_DataGridView_Data1;
        private Control_AllDataGraph control_AllDataGraph1;
        private System.Windows.Forms.FlowLayoutPanel panel_Buttons;
        private System.Windows.Forms.Button button_FileSave;
        private System.Windows.Forms.Button button_print_list;
        private System.Windows.Forms.Button button_print_graph;
        private System.Windows.Forms.CheckBox checkBox_Alarm;
        private System.Windows.Forms.Button button_alarm_previous;
        private System.Windows.Forms.Button button_alarm_next;
        private System.Windows.Forms.ComboBox comboBox_Series;
        private System.Windows.Forms.Button button_Convert;
        private System.Windows.Forms.Timer RefreshTimer;
    }
}
