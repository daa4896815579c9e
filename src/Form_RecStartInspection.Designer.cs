namespace QuaveZa
{
	partial class Form_RecStartInspection
	{
		/// <summary>
		/// 必要なデザイナー変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナーで生成されたコード

		/// <summary>
		/// デザイナー サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBox_clock = new System.Windows.Forms.GroupBox();
			this.label_clock = new System.Windows.Forms.Label();
			this.groupBox_RecoName = new System.Windows.Forms.GroupBox();
			this.textBox_RecoName = new QuaveZa.control_RecoNameTextBox();
			this.groupBox_RecMode = new System.Windows.Forms.GroupBox();
			this.radioButton_RecModeOneTime = new System.Windows.Forms.RadioButton();
			this.radioButton_RecModelLoop = new System.Windows.Forms.RadioButton();
			this.groupBox_Alarm = new System.Windows.Forms.GroupBox();
			this.groupBox_AlarmLower = new System.Windows.Forms.GroupBox();
			this.numericUpDown_AlarmLower = new System.Windows.Forms.NumericUpDown();
			this.radioButton_AlarmLowerOn = new System.Windows.Forms.RadioButton();
			this.radioButton_AlarmLowerOff = new System.Windows.Forms.RadioButton();
			this.groupBox_AlarmUpper = new System.Windows.Forms.GroupBox();
			this.numericUpDown_AlarmUpper = new System.Windows.Forms.NumericUpDown();
			this.radioButton_AlarmUpperOn = new System.Windows.Forms.RadioButton();
			this.radioButton_AlarmUpperOff = new System.Windows.Forms.RadioButton();
			this.groupBox_Reserve = new System.Windows.Forms.GroupBox();
			this.control_DateTimeUpDown_ReserveDate = new QuaveZa.Control_DateTimeUpDown();
			this.checkBox_Reserve = new System.Windows.Forms.CheckBox();
			this.groupBox_Interval = new System.Windows.Forms.GroupBox();
			this.comboBox_Interval = new System.Windows.Forms.ComboBox();
			this.radioButton_IntervalUnitMin = new System.Windows.Forms.RadioButton();
			this.radioButton_IntervalUnitSec = new System.Windows.Forms.RadioButton();
			this.button_set = new System.Windows.Forms.Button();
			this.button_cancel = new System.Windows.Forms.Button();
			this.groupBox_battery_count = new System.Windows.Forms.GroupBox();
			this.button_battery_count = new System.Windows.Forms.Button();
			this.numericUpDown_battery_count = new System.Windows.Forms.NumericUpDown();
			this.button_CloudUploadSetting = new System.Windows.Forms.Button();
			this.button_CorrectionValueSetting = new System.Windows.Forms.Button();
			this.button_InitAll = new System.Windows.Forms.Button();
			this.button_all_download = new System.Windows.Forms.Button();
			this.button_ZeroCorrection = new System.Windows.Forms.Button();
			this.button_ch_start = new System.Windows.Forms.Button();
			this.comboBox_ch = new System.Windows.Forms.ComboBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox_clock.SuspendLayout();
			this.groupBox_RecoName.SuspendLayout();
			this.groupBox_RecMode.SuspendLayout();
			this.groupBox_Alarm.SuspendLayout();
			this.groupBox_AlarmLower.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_AlarmLower)).BeginInit();
			this.groupBox_AlarmUpper.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_AlarmUpper)).BeginInit();
			this.groupBox_Reserve.SuspendLayout();
			this.groupBox_Interval.SuspendLayout();
			this.groupBox_battery_count.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_battery_count)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox_clock
			// 
			this.groupBox_clock.Controls.Add(this.label_clock);
			this.groupBox_clock.Location = new System.Drawing.Point(12, 12);
			this.groupBox_clock.Name = "groupBox_clock";
			this.groupBox_clock.Size = new System.Drawing.Size(165, 45);
			this.groupBox_clock.TabIndex = 0;
			this.groupBox_clock.TabStop = false;
			this.groupBox_clock.Text = "時計";
			// 
			// label_clock
			// 
			this.label_clock.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label_clock.Location = new System.Drawing.Point(6, 15);
			this.label_clock.Name = "label_clock";
			this.label_clock.Size = new System.Drawing.Size(153, 27);
			this.label_clock.TabIndex = 0;
			this.label_clock.Text = "2000/01/01 00:00:00";
			this.label_clock.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// groupBox_RecoName
			// 
			this.groupBox_RecoName.Controls.Add(this.textBox_RecoName);
			this.groupBox_RecoName.Location = new System.Drawing.Point(183, 12);
			this.groupBox_RecoName.Name = "groupBox_RecoName";
			this.groupBox_RecoName.Size = new System.Drawing.Size(72, 45);
			this.groupBox_RecoName.TabIndex = 1;
			this.groupBox_RecoName.TabStop = false;
			this.groupBox_RecoName.Text = "認識名称";
			// 
			// textBox_RecoName
			// 
			this.textBox_RecoName.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.textBox_RecoName.Location = new System.Drawing.Point(6, 18);
			this.textBox_RecoName.Name = "textBox_RecoName";
			this.textBox_RecoName.Size = new System.Drawing.Size(60, 19);
			this.textBox_RecoName.TabIndex = 0;
			// 
			// groupBox_RecMode
			// 
			this.groupBox_RecMode.Controls.Add(this.radioButton_RecModeOneTime);
			this.groupBox_RecMode.Controls.Add(this.radioButton_RecModelLoop);
			this.groupBox_RecMode.Location = new System.Drawing.Point(12, 63);
			this.groupBox_RecMode.Name = "groupBox_RecMode";
			this.groupBox_RecMode.Size = new System.Drawing.Size(243, 46);
			this.groupBox_RecMode.TabIndex = 2;
			this.groupBox_RecMode.TabStop = false;
			this.groupBox_RecMode.Text = "記録モード";
			// 
			// radioButton_RecModeOneTime
			// 
			this.radioButton_RecModeOneTime.AutoSize = true;
			this.radioButton_RecModeOneTime.Location = new System.Drawing.Point(21, 18);
			this.radioButton_RecModeOneTime.Name = "radioButton_RecModeOneTime";
			this.radioButton_RecModeOneTime.Size = new System.Drawing.Size(68, 16);
			this.radioButton_RecModeOneTime.TabIndex = 3;
			this.radioButton_RecModeOneTime.TabStop = true;
			this.radioButton_RecModeOneTime.Text = "ワンタイム";
			this.radioButton_RecModeOneTime.UseVisualStyleBackColor = true;
			// 
			// radioButton_RecModelLoop
			// 
			this.radioButton_RecModelLoop.AutoSize = true;
			this.radioButton_RecModelLoop.Location = new System.Drawing.Point(114, 18);
			this.radioButton_RecModelLoop.Name = "radioButton_RecModelLoop";
			this.radioButton_RecModelLoop.Size = new System.Drawing.Size(52, 16);
			this.radioButton_RecModelLoop.TabIndex = 3;
			this.radioButton_RecModelLoop.TabStop = true;
			this.radioButton_RecModelLoop.Text = "ループ";
			this.radioButton_RecModelLoop.UseVisualStyleBackColor = true;
			// 
			// groupBox_Alarm
			// 
			this.groupBox_Alarm.Controls.Add(this.groupBox_AlarmLower);
			this.groupBox_Alarm.Controls.Add(this.groupBox_AlarmUpper);
			this.groupBox_Alarm.Location = new System.Drawing.Point(508, 363);
			this.groupBox_Alarm.Name = "groupBox_Alarm";
			this.groupBox_Alarm.Size = new System.Drawing.Size(212, 129);
			this.groupBox_Alarm.TabIndex = 2;
			this.groupBox_Alarm.TabStop = false;
			this.groupBox_Alarm.Text = "アラーム";
			// 
			// groupBox_AlarmLower
			// 
			this.groupBox_AlarmLower.Controls.Add(this.numericUpDown_AlarmLower);
			this.groupBox_AlarmLower.Controls.Add(this.radioButton_AlarmLowerOn);
			this.groupBox_AlarmLower.Controls.Add(this.radioButton_AlarmLowerOff);
			this.groupBox_AlarmLower.Location = new System.Drawing.Point(6, 72);
			this.groupBox_AlarmLower.Name = "groupBox_AlarmLower";
			this.groupBox_AlarmLower.Size = new System.Drawing.Size(200, 48);
			this.groupBox_AlarmLower.TabIndex = 2;
			this.groupBox_AlarmLower.TabStop = false;
			this.groupBox_AlarmLower.Text = "下限温度";
			// 
			// numericUpDown_AlarmLower
			// 
			this.numericUpDown_AlarmLower.Location = new System.Drawing.Point(120, 18);
			this.numericUpDown_AlarmLower.Name = "numericUpDown_AlarmLower";
			this.numericUpDown_AlarmLower.Size = new System.Drawing.Size(74, 19);
			this.numericUpDown_AlarmLower.TabIndex = 4;
			// 
			// radioButton_AlarmLowerOn
			// 
			this.radioButton_AlarmLowerOn.AutoSize = true;
			this.radioButton_AlarmLowerOn.Location = new System.Drawing.Point(57, 18);
			this.radioButton_AlarmLowerOn.Name = "radioButton_AlarmLowerOn";
			this.radioButton_AlarmLowerOn.Size = new System.Drawing.Size(39, 16);
			this.radioButton_AlarmLowerOn.TabIndex = 3;
			this.radioButton_AlarmLowerOn.TabStop = true;
			this.radioButton_AlarmLowerOn.Text = "ON";
			this.radioButton_AlarmLowerOn.UseVisualStyleBackColor = true;
			// 
			// radioButton_AlarmLowerOff
			// 
			this.radioButton_AlarmLowerOff.AutoSize = true;
			this.radioButton_AlarmLowerOff.Location = new System.Drawing.Point(6, 18);
			this.radioButton_AlarmLowerOff.Name = "radioButton_AlarmLowerOff";
			this.radioButton_AlarmLowerOff.Size = new System.Drawing.Size(45, 16);
			this.radioButton_AlarmLowerOff.TabIndex = 3;
			this.radioButton_AlarmLowerOff.TabStop = true;
			this.radioButton_AlarmLowerOff.Text = "OFF";
			this.radioButton_AlarmLowerOff.UseVisualStyleBackColor = true;
			// 
			// groupBox_AlarmUpper
			// 
			this.groupBox_AlarmUpper.Controls.Add(this.numericUpDown_AlarmUpper);
			this.groupBox_AlarmUpper.Controls.Add(this.radioButton_AlarmUpperOn);
			this.groupBox_AlarmUpper.Controls.Add(this.radioButton_AlarmUpperOff);
			this.groupBox_AlarmUpper.Location = new System.Drawing.Point(6, 18);
			this.groupBox_AlarmUpper.Name = "groupBox_AlarmUpper";
			this.groupBox_AlarmUpper.Size = new System.Drawing.Size(200, 48);
			this.groupBox_AlarmUpper.TabIndex = 2;
			this.groupBox_AlarmUpper.TabStop = false;
			this.groupBox_AlarmUpper.Text = "上限温度";
			// 
			// numericUpDown_AlarmUpper
			// 
			this.numericUpDown_AlarmUpper.Location = new System.Drawing.Point(120, 18);
			this.numericUpDown_AlarmUpper.Name = "numericUpDown_AlarmUpper";
			this.numericUpDown_AlarmUpper.Size = new System.Drawing.Size(74, 19);
			this.numericUpDown_AlarmUpper.TabIndex = 4;
			// 
			// radioButton_AlarmUpperOn
			// 
			this.radioButton_AlarmUpperOn.AutoSize = true;
			this.radioButton_AlarmUpperOn.Location = new System.Drawing.Point(57, 18);
			this.radioButton_AlarmUpperOn.Name = "radioButton_AlarmUpperOn";
			this.radioButton_AlarmUpperOn.Size = new System.Drawing.Size(39, 16);
			this.radioButton_AlarmUpperOn.TabIndex = 3;
			this.radioButton_AlarmUpperOn.TabStop = true;
			this.radioButton_AlarmUpperOn.Text = "ON";
			this.radioButton_AlarmUpperOn.UseVisualStyleBackColor = true;
			// 
			// radioButton_AlarmUpperOff
			// 
			this.radioButton_AlarmUpperOff.AutoSize = true;
			this.radioButton_AlarmUpperOff.Location = new System.Drawing.Point(6, 18);
			this.radioButton_AlarmUpperOff.Name = "radioButton_AlarmUpperOff";
			this.radioButton_AlarmUpperOff.Size = new System.Drawing.Size(45, 16);
			this.radioButton_AlarmUpperOff.TabIndex = 3;
			this.radioButton_AlarmUpperOff.TabStop = true;
			this.radioButton_AlarmUpperOff.Text = "OFF";
			this.radioButton_AlarmUpperOff.UseVisualStyleBackColor = true;
			// 
			// groupBox_Reserve
			// 
			this.groupBox_Reserve.Controls.Add(this.control_DateTimeUpDown_ReserveDate);
			this.groupBox_Reserve.Controls.Add(this.checkBox_Reserve);
			this.groupBox_Reserve.Location = new System.Drawing.Point(12, 115);
			this.groupBox_Reserve.Name = "groupBox_Reserve";
			this.groupBox_Reserve.Size = new System.Drawing.Size(243, 71);
			this.groupBox_Reserve.TabIndex = 2;
			this.groupBox_Reserve.TabStop = false;
			this.groupBox_Reserve.Text = "予約";
			// 
			// control_DateTimeUpDown_ReserveDate
			// 
			this.control_DateTimeUpDown_ReserveDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.control_DateTimeUpDown_ReserveDate.Enabled = false;
			this.control_DateTimeUpDown_ReserveDate.Location = new System.Drawing.Point(6, 40);
			this.control_DateTimeUpDown_ReserveDate.MaximumSize = new System.Drawing.Size(231, 24);
			this.control_DateTimeUpDown_ReserveDate.MinimumSize = new System.Drawing.Size(231, 24);
			this.control_DateTimeUpDown_ReserveDate.Name = "control_DateTimeUpDown_ReserveDate";
			this.control_DateTimeUpDown_ReserveDate.Size = new System.Drawing.Size(231, 24);
			this.control_DateTimeUpDown_ReserveDate.TabIndex = 1;
			this.control_DateTimeUpDown_ReserveDate.Value = new System.DateTime(((long)(0)));
			// 
			// checkBox_Reserve
			// 
			this.checkBox_Reserve.AutoSize = true;
			this.checkBox_Reserve.Location = new System.Drawing.Point(6, 18);
			this.checkBox_Reserve.Name = "checkBox_Reserve";
			this.checkBox_Reserve.Size = new System.Drawing.Size(148, 16);
			this.checkBox_Reserve.TabIndex = 0;
			this.checkBox_Reserve.Text = "記録開始日時を予約する";
			this.checkBox_Reserve.UseVisualStyleBackColor = true;
			// 
			// groupBox_Interval
			// 
			this.groupBox_Interval.Controls.Add(this.comboBox_Interval);
			this.groupBox_Interval.Controls.Add(this.radioButton_IntervalUnitMin);
			this.groupBox_Interval.Controls.Add(this.radioButton_IntervalUnitSec);
			this.groupBox_Interval.Location = new System.Drawing.Point(261, 12);
			this.groupBox_Interval.Name = "groupBox_Interval";
			this.groupBox_Interval.Size = new System.Drawing.Size(243, 45);
			this.groupBox_Interval.TabIndex = 2;
			this.groupBox_Interval.TabStop = false;
			this.groupBox_Interval.Text = "記録間隔";
			// 
			// comboBox_Interval
			// 
			this.comboBox_Interval.FormattingEnabled = true;
			this.comboBox_Interval.Location = new System.Drawing.Point(6, 18);
			this.comboBox_Interval.Name = "comboBox_Interval";
			this.comboBox_Interval.Size = new System.Drawing.Size(141, 20);
			this.comboBox_Interval.TabIndex = 3;
			// 
			// radioButton_IntervalUnitMin
			// 
			this.radioButton_IntervalUnitMin.AutoSize = true;
			this.radioButton_IntervalUnitMin.Location = new System.Drawing.Point(194, 19);
			this.radioButton_IntervalUnitMin.Name = "radioButton_IntervalUnitMin";
			this.radioButton_IntervalUnitMin.Size = new System.Drawing.Size(35, 16);
			this.radioButton_IntervalUnitMin.TabIndex = 3;
			this.radioButton_IntervalUnitMin.TabStop = true;
			this.radioButton_IntervalUnitMin.Text = "分";
			this.radioButton_IntervalUnitMin.UseVisualStyleBackColor = true;
			// 
			// radioButton_IntervalUnitSec
			// 
			this.radioButton_IntervalUnitSec.AutoSize = true;
			this.radioButton_IntervalUnitSec.Location = new System.Drawing.Point(153, 19);
			this.radioButton_IntervalUnitSec.Name = "radioButton_IntervalUnitSec";
			this.radioButton_IntervalUnitSec.Size = new System.Drawing.Size(35, 16);
			this.radioButton_IntervalUnitSec.TabIndex = 3;
			this.radioButton_IntervalUnitSec.TabStop = true;
			this.radioButton_IntervalUnitSec.Text = "秒";
			this.radioButton_IntervalUnitSec.UseVisualStyleBackColor = true;
			// 
			// button_set
			// 
			this.button_set.Location = new System.Drawing.Point(272, 115);
			this.button_set.Name = "button_set";
			this.button_set.Size = new System.Drawing.Size(106, 29);
			this.button_set.TabIndex = 3;
			this.button_set.Text = "記録開始";
			this.button_set.UseVisualStyleBackColor = true;
			this.button_set.Click += new System.EventHandler(this.button_set_Click);
			// 
			// button_cancel
			// 
			this.button_cancel.Location = new System.Drawing.Point(384, 115);
			this.button_cancel.Name = "button_cancel";
			this.button_cancel.Size = new System.Drawing.Size(106, 29);
			this.button_cancel.TabIndex = 3;
			this.button_cancel.Text = "キャンセル";
			this.button_cancel.UseVisualStyleBackColor = true;
			this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
			// 
			// groupBox_battery_count
			// 
			this.groupBox_battery_count.Controls.Add(this.button_battery_count);
			this.groupBox_battery_count.Controls.Add(this.numericUpDown_battery_count);
			this.groupBox_battery_count.Location = new System.Drawing.Point(286, 207);
			this.groupBox_battery_count.Name = "groupBox_battery_count";
			this.groupBox_battery_count.Size = new System.Drawing.Size(166, 48);
			this.groupBox_battery_count.TabIndex = 4;
			this.groupBox_battery_count.TabStop = false;
			this.groupBox_battery_count.Text = "電池使用回数";
			// 
			// button_battery_count
			// 
			this.button_battery_count.Location = new System.Drawing.Point(105, 15);
			this.button_battery_count.Name = "button_battery_count";
			this.button_battery_count.Size = new System.Drawing.Size(49, 23);
			this.button_battery_count.TabIndex = 1;
			this.button_battery_count.Text = "設定";
			this.button_battery_count.UseVisualStyleBackColor = true;
			this.button_battery_count.Click += new System.EventHandler(this.button_battery_count_Click);
			// 
			// numericUpDown_battery_count
			// 
			this.numericUpDown_battery_count.Location = new System.Drawing.Point(6, 18);
			this.numericUpDown_battery_count.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
			this.numericUpDown_battery_count.Name = "numericUpDown_battery_count";
			this.numericUpDown_battery_count.Size = new System.Drawing.Size(93, 19);
			this.numericUpDown_battery_count.TabIndex = 0;
			// 
			// button_CloudUploadSetting
			// 
			this.button_CloudUploadSetting.Location = new System.Drawing.Point(149, 214);
			this.button_CloudUploadSetting.Name = "button_CloudUploadSetting";
			this.button_CloudUploadSetting.Size = new System.Drawing.Size(131, 38);
			this.button_CloudUploadSetting.TabIndex = 5;
			this.button_CloudUploadSetting.Text = "クラウドアップロードモード設定";
			this.button_CloudUploadSetting.UseVisualStyleBackColor = true;
			this.button_CloudUploadSetting.Click += new System.EventHandler(this.button_CloudUploadSetting_Click);
			// 
			// button_CorrectionValueSetting
			// 
			this.button_CorrectionValueSetting.Location = new System.Drawing.Point(12, 215);
			this.button_CorrectionValueSetting.Name = "button_CorrectionValueSetting";
			this.button_CorrectionValueSetting.Size = new System.Drawing.Size(131, 37);
			this.button_CorrectionValueSetting.TabIndex = 5;
			this.button_CorrectionValueSetting.Text = "補正値設定";
			this.button_CorrectionValueSetting.UseVisualStyleBackColor = true;
			this.button_CorrectionValueSetting.Click += new System.EventHandler(this.button_CorrectionValueSetting_Click);
			// 
			// button_InitAll
			// 
			this.button_InitAll.Location = new System.Drawing.Point(318, 266);
			this.button_InitAll.Name = "button_InitAll";
			this.button_InitAll.Size = new System.Drawing.Size(131, 38);
			this.button_InitAll.TabIndex = 5;
			this.button_InitAll.Text = "全設定初期化";
			this.button_InitAll.UseVisualStyleBackColor = true;
			this.button_InitAll.Click += new System.EventHandler(this.button_InitAll_Click);
			// 
			// button_all_download
			// 
			this.button_all_download.Location = new System.Drawing.Point(12, 267);
			this.button_all_download.Name = "button_all_download";
			this.button_all_download.Size = new System.Drawing.Size(131, 37);
			this.button_all_download.TabIndex = 6;
			this.button_all_download.Text = "全データダウンロード";
			this.button_all_download.UseVisualStyleBackColor = true;
			this.button_all_download.Click += new System.EventHandler(this.button_all_download_Click);
			// 
			// button_ZeroCorrection
			// 
			this.button_ZeroCorrection.Location = new System.Drawing.Point(149, 267);
			this.button_ZeroCorrection.Name = "button_ZeroCorrection";
			this.button_ZeroCorrection.Size = new System.Drawing.Size(131, 37);
			this.button_ZeroCorrection.TabIndex = 7;
			this.button_ZeroCorrection.Text = "ゼロレベル補正値設定";
			this.button_ZeroCorrection.UseVisualStyleBackColor = true;
			this.button_ZeroCorrection.Click += new System.EventHandler(this.button_ZeroCorrection_Click);
			// 
			// button_ch_start
			// 
			this.button_ch_start.Location = new System.Drawing.Point(118, 15);
			this.button_ch_start.Name = "button_ch_start";
			this.button_ch_start.Size = new System.Drawing.Size(93, 23);
			this.button_ch_start.TabIndex = 8;
			this.button_ch_start.Text = "記録開始";
			this.button_ch_start.UseVisualStyleBackColor = true;
			this.button_ch_start.Click += new System.EventHandler(this.button_ch_start_Click);
			// 
			// comboBox_ch
			// 
			this.comboBox_ch.FormattingEnabled = true;
			this.comboBox_ch.Location = new System.Drawing.Point(6, 18);
			this.comboBox_ch.Name = "comboBox_ch";
			this.comboBox_ch.Size = new System.Drawing.Size(106, 20);
			this.comboBox_ch.TabIndex = 9;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.comboBox_ch);
			this.groupBox1.Controls.Add(this.button_ch_start);
			this.groupBox1.Location = new System.Drawing.Point(272, 150);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(217, 46);
			this.groupBox1.TabIndex = 10;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "CH指定記録開始";
			// 
			// Form_RecStartInspection
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(515, 312);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.button_ZeroCorrection);
			this.Controls.Add(this.button_all_download);
			this.Controls.Add(this.button_InitAll);
			this.Controls.Add(this.button_CorrectionValueSetting);
			this.Controls.Add(this.button_CloudUploadSetting);
			this.Controls.Add(this.groupBox_battery_count);
			this.Controls.Add(this.button_cancel);
			this.Controls.Add(this.button_set);
			this.Controls.Add(this.groupBox_Alarm);
			this.Controls.Add(this.groupBox_Interval);
			this.Controls.Add(this.groupBox_Reserve);
			this.Controls.Add(this.groupBox_RecMode);
			this.Controls.Add(this.groupBox_RecoName);
			this.Controls.Add(this.groupBox_clock);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "Form_RecStartInspection";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Form_RecSetting";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_RecSetting_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_RecStartInspection_FormClosed);
			this.Load += new System.EventHandler(this.Form_RecSetting_Load);
			this.groupBox_clock.ResumeLayout(false);
			this.groupBox_RecoName.ResumeLayout(false);
			this.groupBox_RecoName.PerformLayout();
			this.groupBox_RecMode.ResumeLayout(false);
			this.groupBox_RecMode.PerformLayout();
			this.groupBox_Alarm.ResumeLayout(false);
			this.groupBox_AlarmLower.ResumeLayout(false);
			this.groupBox_AlarmLower.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_AlarmLower)).EndInit();
			this.groupBox_AlarmUpper.ResumeLayout(false);
			this.groupBox_AlarmUpper.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_AlarmUpper)).EndInit();
			this.groupBox_Reserve.ResumeLayout(false);
			this.groupBox_Reserve.PerformLayout();
			this.groupBox_Interval.ResumeLayout(false);
			this.groupBox_Interval.PerformLayout();
			this.groupBox_battery_count.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_battery_count)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.GroupBox groupBox_clock;
		private System.Windows.Forms.Label label_clock;
		private System.Windows.Forms.GroupBox groupBox_RecoName;
		private System.Windows.Forms.GroupBox groupBox_RecMode;
		private System.Windows.Forms.GroupBox groupBox_Alarm;
		private System.Windows.Forms.GroupBox groupBox_AlarmLower;
		private System.Windows.Forms.GroupBox groupBox_AlarmUpper;
		private System.Windows.Forms.GroupBox groupBox_Reserve;
		private System.Windows.Forms.GroupBox groupBox_Interval;
		private System.Windows.Forms.RadioButton radioButton_RecModelLoop;
		private System.Windows.Forms.RadioButton radioButton_RecModeOneTime;
		private System.Windows.Forms.RadioButton radioButton_AlarmLowerOn;
		private System.Windows.Forms.RadioButton radioButton_AlarmLowerOff;
		private System.Windows.Forms.RadioButton radioButton_AlarmUpperOn;
		private System.Windows.Forms.RadioButton radioButton_AlarmUpperOff;
		private System.Windows.Forms.CheckBox checkBox_Reserve;
		private System.Windows.Forms.ComboBox comboBox_Interval;
		private System.Windows.Forms.RadioButton radioButton_IntervalUnitMin;
		private System.Windows.Forms.RadioButton radioButton_IntervalUnitSec;
		private System.Windows.Forms.NumericUpDown numericUpDown_AlarmLower;
		private System.Windows.Forms.NumericUpDown numericUpDown_AlarmUpper;
		private System.Windows.Forms.Button button_set;
		private System.Windows.Forms.Button button_cancel;
		private Control_DateTimeUpDown control_DateTimeUpDown_ReserveDate;
		private control_RecoNameTextBox textBox_RecoName;
		private System.Windows.Forms.GroupBox groupBox_battery_count;
		private System.Windows.Forms.Button button_battery_count;
		private System.Windows.Forms.NumericUpDown numericUpDown_battery_count;
		private System.Windows.Forms.Button button_CloudUploadSetting;
		private System.Windows.Forms.Button button_CorrectionValueSetting;
		private System.Windows.Forms.Button button_InitAll;
		private System.Windows.Forms.Button button_all_download;
		private System.Windows.Forms.Button button_ZeroCorrection;
		private System.Windows.Forms.Button button_ch_start;
		private System.Windows.Forms.ComboBox comboBox_ch;
		private System.Windows.Forms.GroupBox groupBox1;
	}
}
