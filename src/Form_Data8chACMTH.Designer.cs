namespace QuaveZa
{
	partial class Form_Data8chACMTH
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナーで生成されたコード

		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			this.button_FileSave = new System.Windows.Forms.Button();
			this.groupBox_disp_data = new System.Windows.Forms.GroupBox();
			this.controls_Infomation1 = new QuaveZa.Controls_Infomation();
			this.label_dataName = new System.Windows.Forms.Label();
			this.button_print_graph = new System.Windows.Forms.Button();
			this.button_print_list = new System.Windows.Forms.Button();
			this.button_tab_size_change = new System.Windows.Forms.Button();
			this.groupBox_button = new System.Windows.Forms.GroupBox();
			this.tabPage_List = new System.Windows.Forms.TabPage();
			this.panel_alarm = new System.Windows.Forms.Panel();
			this.label_alarm = new System.Windows.Forms.Label();
			this.checkBox_Alarm = new System.Windows.Forms.CheckBox();
			this.button_alarm_previous = new System.Windows.Forms.Button();
			this.button_alarm_next = new System.Windows.Forms.Button();
			this.control_DataGridView_Data1 = new QuaveZa.Control_DataGridView_Data();
			this.tabPage_Graph = new System.Windows.Forms.TabPage();
			this.control_PerBlockDataGraph1 = new QuaveZa.Control_PerBlockDataGraph();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.groupBox_disp_ch = new System.Windows.Forms.GroupBox();
			((System.ComponentModel.ISupportInitialize)(this.controls_Infomation1)).BeginInit();
			this.groupBox_button.SuspendLayout();
			this.tabPage_List.SuspendLayout();
			this.panel_alarm.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.control_DataGridView_Data1)).BeginInit();
			this.tabPage_Graph.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// button_FileSave
			// 
			this.button_FileSave.Location = new System.Drawing.Point(168, 10);
			this.button_FileSave.Name = "button_FileSave";
			this.button_FileSave.Size = new System.Drawing.Size(75, 30);
			this.button_FileSave.TabIndex = 2;
			this.button_FileSave.Text = "ﾌｧｲﾙ保存";
			this.button_FileSave.UseVisualStyleBackColor = true;
			this.button_FileSave.Click += new System.EventHandler(this.button_FileSave_Click);
			// 
			// groupBox_disp_data
			// 
			this.groupBox_disp_data.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox_disp_data.Location = new System.Drawing.Point(12, 607);
			this.groupBox_disp_data.Name = "groupBox_disp_data";
			this.groupBox_disp_data.Size = new System.Drawing.Size(700, 38);
			this.groupBox_disp_data.TabIndex = 5;
			this.groupBox_disp_data.TabStop = false;
			this.groupBox_disp_data.Text = "表示";
			// 
			// controls_Infomation1
			// 
			this.controls_Infomation1.AllowUserToAddRows = false;
			this.controls_Infomation1.AllowUserToDeleteRows = false;
			this.controls_Infomation1.AllowUserToResizeColumns = false;
			this.controls_Infomation1.AllowUserToResizeRows = false;
			this.controls_Infomation1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			this.controls_Infomation1.BackgroundColor = System.Drawing.SystemColors.Control;
			this.controls_Infomation1.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.controls_Infomation1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Lucida Sans Unicode", 9F);
			dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.controls_Infomation1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.controls_Infomation1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.controls_Infomation1.ColumnHeadersVisible = false;
			this.controls_Infomation1.DefaultCellStyle = dataGridViewCellStyle1;
			this.controls_Infomation1.EnableHeadersVisualStyles = false;
			this.controls_Infomation1.Font = new System.Drawing.Font("Lucida Sans Unicode", 9F);
			this.controls_Infomation1.GridColor = System.Drawing.SystemColors.Control;
			this.controls_Infomation1.Location = new System.Drawing.Point(12, 26);
			this.controls_Infomation1.MultiSelect = false;
			this.controls_Infomation1.Name = "controls_Infomation1";
			this.controls_Infomation1.ReadOnly = true;
			this.controls_Infomation1.RowHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.controls_Infomation1.RowHeadersVisible = false;
			this.controls_Infomation1.RowsDefaultCellStyle = dataGridViewCellStyle1;
			this.controls_Infomation1.RowTemplate.Height = 21;
			this.controls_Infomation1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.controls_Infomation1.Size = new System.Drawing.Size(324, 183);
			this.controls_Infomation1.TabIndex = 6;
			// 
			// label_dataName
			// 
			this.label_dataName.AutoSize = true;
			this.label_dataName.Font = new System.Drawing.Font("MS UI Gothic", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.label_dataName.Location = new System.Drawing.Point(68, 9);
			this.label_dataName.Name = "label_dataName";
			this.label_dataName.Size = new System.Drawing.Size(47, 14);
			this.label_dataName.TabIndex = 7;
			this.label_dataName.Text = "label1";
			this.label_dataName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// button_print_graph
			// 
			this.button_print_graph.Location = new System.Drawing.Point(6, 10);
			this.button_print_graph.Name = "button_print_graph";
			this.button_print_graph.Size = new System.Drawing.Size(75, 30);
			this.button_print_graph.TabIndex = 8;
			this.button_print_graph.Text = "グラフ印刷";
			this.button_print_graph.UseVisualStyleBackColor = true;
			this.button_print_graph.Click += new System.EventHandler(this.button_print_graph_Click);
			// 
			// button_print_list
			// 
			this.button_print_list.Location = new System.Drawing.Point(87, 10);
			this.button_print_list.Name = "button_print_list";
			this.button_print_list.Size = new System.Drawing.Size(75, 30);
			this.button_print_list.TabIndex = 9;
			this.button_print_list.Text = "一覧印刷";
			this.button_print_list.UseVisualStyleBackColor = true;
			this.button_print_list.Click += new System.EventHandler(this.button_print_list_Click);
			// 
			// button_tab_size_change
			// 
			this.button_tab_size_change.Font = new System.Drawing.Font("MS UI Gothic", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.button_tab_size_change.Location = new System.Drawing.Point(201, 227);
			this.button_tab_size_change.Name = "button_tab_size_change";
			this.button_tab_size_change.Size = new System.Drawing.Size(194, 16);
			this.button_tab_size_change.TabIndex = 10;
			this.button_tab_size_change.Text = "▲▲";
			this.button_tab_size_change.UseVisualStyleBackColor = true;
			this.button_tab_size_change.Click += new System.EventHandler(this.button_tab_size_change_Click);
			// 
			// groupBox_button
			// 
			this.groupBox_button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox_button.Controls.Add(this.button_print_graph);
			this.groupBox_button.Controls.Add(this.button_FileSave);
			this.groupBox_button.Controls.Add(this.button_print_list);
			this.groupBox_button.Location = new System.Drawing.Point(465, 164);
			this.groupBox_button.Name = "groupBox_button";
			this.groupBox_button.Size = new System.Drawing.Size(247, 45);
			this.groupBox_button.TabIndex = 11;
			this.groupBox_button.TabStop = false;
			// 
			// tabPage_List
			// 
			this.tabPage_List.Controls.Add(this.panel_alarm);
			this.tabPage_List.Controls.Add(this.control_DataGridView_Data1);
			this.tabPage_List.Location = new System.Drawing.Point(4, 22);
			this.tabPage_List.Name = "tabPage_List";
			this.tabPage_List.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage_List.Size = new System.Drawing.Size(692, 348);
			this.tabPage_List.TabIndex = 1;
			this.tabPage_List.Text = "一覧";
			this.tabPage_List.UseVisualStyleBackColor = true;
			// 
			// panel_alarm
			// 
			this.panel_alarm.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panel_alarm.Controls.Add(this.label_alarm);
			this.panel_alarm.Controls.Add(this.checkBox_Alarm);
			this.panel_alarm.Controls.Add(this.button_alarm_previous);
			this.panel_alarm.Controls.Add(this.button_alarm_next);
			this.panel_alarm.Location = new System.Drawing.Point(6, 500);
			this.panel_alarm.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
			this.panel_alarm.Name = "panel_alarm";
			this.panel_alarm.Size = new System.Drawing.Size(680, 28);
			this.panel_alarm.TabIndex = 13;
			this.panel_alarm.Visible = false;
			// 
			// label_alarm
			// 
			this.label_alarm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label_alarm.AutoSize = true;
			this.label_alarm.Location = new System.Drawing.Point(5, 7);
			this.label_alarm.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
			this.label_alarm.Name = "label_alarm";
			this.label_alarm.Size = new System.Drawing.Size(66, 12);
			this.label_alarm.TabIndex = 0;
			this.label_alarm.Text = "アラーム検索";
			// 
			// checkBox_Alarm
			// 
			this.checkBox_Alarm.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.checkBox_Alarm.AutoSize = true;
			this.checkBox_Alarm.Location = new System.Drawing.Point(134, 6);
			this.checkBox_Alarm.Name = "checkBox_Alarm";
			this.checkBox_Alarm.Size = new System.Drawing.Size(106, 16);
			this.checkBox_Alarm.TabIndex = 1;
			this.checkBox_Alarm.Text = "アラームのみ表示";
			this.checkBox_Alarm.UseVisualStyleBackColor = true;
			this.checkBox_Alarm.CheckedChanged += new System.EventHandler(this.checkBox_Alarm_CheckedChanged);
			// 
			// button_alarm_previous
			// 
			this.button_alarm_previous.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button_alarm_previous.Location = new System.Drawing.Point(71, 2);
			this.button_alarm_previous.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.button_alarm_previous.Name = "button_alarm_previous";
			this.button_alarm_previous.Size = new System.Drawing.Size(23, 23);
			this.button_alarm_previous.TabIndex = 12;
			this.button_alarm_previous.Text = "▲";
			this.button_alarm_previous.UseVisualStyleBackColor = true;
			this.button_alarm_previous.Click += new System.EventHandler(this.button_alarm_previous_Click);
			// 
			// button_alarm_next
			// 
			this.button_alarm_next.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button_alarm_next.Location = new System.Drawing.Point(94, 2);
			this.button_alarm_next.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.button_alarm_next.Name = "button_alarm_next";
			this.button_alarm_next.Size = new System.Drawing.Size(23, 23);
			this.button_alarm_next.TabIndex = 11;
			this.button_alarm_next.Text = "▼";
			this.button_alarm_next.UseVisualStyleBackColor = true;
			this.button_alarm_next.Click += new System.EventHandler(this.button_alarm_next_Click);
			// 
			// control_DataGridView_Data1
			// 
			this.control_DataGridView_Data1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.control_DataGridView_Data1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.control_DataGridView_Data1.DispAlarmOnly = false;
			this.control_DataGridView_Data1.Location = new System.Drawing.Point(6, 6);
			this.control_DataGridView_Data1.Name = "control_DataGridView_Data1";
			this.control_DataGridView_Data1.Range_End = 0;
			this.control_DataGridView_Data1.Range_Start = 0;
			this.control_DataGridView_Data1.RangeMarkEnabled = false;
			this.control_DataGridView_Data1.RowTemplate.Height = 21;
			this.control_DataGridView_Data1.SelectedIndex = -1;
			this.control_DataGridView_Data1.Size = new System.Drawing.Size(680, 336);
			this.control_DataGridView_Data1.TabIndex = 0;
			// 
			// tabPage_Graph
			// 
			this.tabPage_Graph.Controls.Add(this.control_PerBlockDataGraph1);
			this.tabPage_Graph.Location = new System.Drawing.Point(4, 22);
			this.tabPage_Graph.Name = "tabPage_Graph";
			this.tabPage_Graph.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage_Graph.Size = new System.Drawing.Size(692, 348);
			this.tabPage_Graph.TabIndex = 0;
			this.tabPage_Graph.Text = "グラフ";
			this.tabPage_Graph.UseVisualStyleBackColor = true;
			// 
			// control_PerBlockDataGraph1
			// 
			this.control_PerBlockDataGraph1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.control_PerBlockDataGraph1.AutoScroll = true;
			this.control_PerBlockDataGraph1.BackColor = System.Drawing.SystemColors.Control;
			this.control_PerBlockDataGraph1.Location = new System.Drawing.Point(6, 6);
			this.control_PerBlockDataGraph1.Name = "control_PerBlockDataGraph1";
			this.control_PerBlockDataGraph1.Size = new System.Drawing.Size(680, 336);
			this.control_PerBlockDataGraph1.TabIndex = 1;
			// 
			// tabControl1
			// 
			this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.tabControl1.Controls.Add(this.tabPage_Graph);
			this.tabControl1.Controls.Add(this.tabPage_List);
			this.tabControl1.Location = new System.Drawing.Point(12, 227);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Size = new System.Drawing.Size(700, 374);
			this.tabControl1.TabIndex = 3;
			this.tabControl1.SizeChanged += new System.EventHandler(this.tabControl1_SizeChanged);
			// 
			// groupBox_disp_ch
			// 
			this.groupBox_disp_ch.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox_disp_ch.Location = new System.Drawing.Point(12, 651);
			this.groupBox_disp_ch.Name = "groupBox_disp_ch";
			this.groupBox_disp_ch.Size = new System.Drawing.Size(700, 38);
			this.groupBox_disp_ch.TabIndex = 12;
			this.groupBox_disp_ch.TabStop = false;
			this.groupBox_disp_ch.Text = "電流 表示CH";
			// 
			// Form_Data8chACMTH
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(724, 701);
			this.Controls.Add(this.groupBox_disp_ch);
			this.Controls.Add(this.groupBox_button);
			this.Controls.Add(this.button_tab_size_change);
			this.Controls.Add(this.label_dataName);
			this.Controls.Add(this.controls_Infomation1);
			this.Controls.Add(this.groupBox_disp_data);
			this.Controls.Add(this.tabControl1);
			this.Cursor = System.Windows.Forms.Cursors.Default;
			this.MinimumSize = new System.Drawing.Size(640, 640);
			this.Name = "Form_Data8chACMTH";
			this.Text = "--";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_Data8chACMTH_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_Data8chACMTH_FormClosed);
			this.Load += new System.EventHandler(this.Form_Data8chACMTH_Load);
			this.SizeChanged += new System.EventHandler(this.Form_Data8chACMTH_SizeChanged_1);
			((System.ComponentModel.ISupportInitialize)(this.controls_Infomation1)).EndInit();
			this.groupBox_button.ResumeLayout(false);
			this.tabPage_List.ResumeLayout(false);
			this.panel_alarm.ResumeLayout(false);
			this.panel_alarm.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.control_DataGridView_Data1)).EndInit();
			this.tabPage_Graph.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		public System.Windows.Forms.Button button_FileSave;
		private System.Windows.Forms.GroupBox groupBox_disp_data;
		private Controls_Infomation controls_Infomation1;
		private System.Windows.Forms.Label label_dataName;
		private System.Windows.Forms.Button button_tab_size_change;
		public System.Windows.Forms.Button button_print_graph;
		public System.Windows.Forms.Button button_print_list;
		private System.Windows.Forms.GroupBox groupBox_button;
		private System.Windows.Forms.TabPage tabPage_List;
		private System.Windows.Forms.Panel panel_alarm;
		private System.Windows.Forms.Label label_alarm;
		private System.Windows.Forms.CheckBox checkBox_Alarm;
		private System.Windows.Forms.Button button_alarm_previous;
		private System.Windows.Forms.Button button_alarm_next;
		private Control_DataGridView_Data control_DataGridView_Data1;
		private System.Windows.Forms.TabPage tabPage_Graph;
		private Control_PerBlockDataGraph control_PerBlockDataGraph1;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.GroupBox groupBox_disp_ch;
	}
}
