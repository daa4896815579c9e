/*
 * Shows a single reusable window for setting a logger's recording start conditions and sending
 * commands to it through Form_LogStickControlPanel_.LogStickModule. On first load, InitSet copies
 * a default Class_LogStickParameter into the controls and only then wires the change handlers, so
 * filling the controls fires none of them. The start buttons check the connection, build a fresh
 * parameter from the controls, and check the reservation time when one is set. They then disable
 * the form through MyControls, queue the command, and re-enable the form in the completion
 * callback. Other buttons open child setting forms, set the battery count, reset all settings, or
 * download all stored data.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuaveZa
{
	/// <summary />
	public partial class Form_RecStartInspection : System.Windows.Forms.Form
	{
		/// <summary>
		/// </summary>
		static System.Windows.Forms.Form loadform;

		/// <summary>ロガースティック共通記録開始設定</summary>
		private Class_LogStickParameter LogStickParameter;

		/// <summary />
		private System.Windows.Forms.Form SettingForm;

		/// <summary>
		/// Holds the module's RecCondition.EndPoint while a full download runs.
		/// button_all_download_Click saves it and DownLoadEventHandler restores it in its finally
		/// block.
		/// </summary>
		private int mem_endpont;

		/// <summary />
		public Form_RecStartInspection()
		{
			InitializeComponent();

			// This parameter object only supplies the values shown at load. The start buttons
			// build a new one in GetRecStartSetParameter instead of writing back here.
			this.LogStickParameter = new Class_LogStickParameter();
			
			//記録間隔初期値
            this.LogStickParameter.RecCondition.Interval.Unit_ = Class_DateTimeUnit.Minute;
			// The default interval is 1 minute. DispInterval then selects the list item "1分",
			// because 1 lies within the 1–240 minute range.
			this.LogStickParameter.RecCondition.Interval.Value_ = 1;
		}

		/// <summary />
		public static void ShowForm()
		{
			// The instance is created once and reused. FormClosing hides the window instead of
			// closing it, so the controls keep their last values between calls.
			if (loadform == null) loadform = new Form_RecStartInspection();
			loadform.Show();
			loadform.BringToFront();
		}


        private void CH_Combo_init()
        {
            this.comboBox_ch.Items.Clear();
            this.comboBox_ch.DropDownStyle = ComboBoxStyle.DropDownList;

            //CH選択肢
            for (int i = 0; i < 8; i++)
            {
                // Adds CH1 to CH8. The zero-based SelectedIndex (0–7) is the channel number that
                // button_ch_start_Click passes on.
                this.comboBox_ch.Items.Add("CH" + (i + 1).ToString());
            }

            this.comboBox_ch.SelectedIndex = 0;
        }

		/// <summary />
		private void Form_RecSetting_Load(object sender, System.EventArgs e)
		{
			this.Icon = Class_AppStatus.AppIcon;
			this.Text = "記録開始";

			// Load runs only on the first Show, so InitSet wires its handlers exactly once for
			// this instance.
			this.InitSet();
            this.CH_Combo_init();
			// The subscribed handler is empty, so a change in connection state has no effect on
			// this form.
			Form_Main.StateActiveChange += new System.EventHandler(Form_LogStickControlPanel__StateActiveChange);
		}

		/// <summary />
		private void Form_LogStickControlPanel__StateActiveChange(object sender, System.EventArgs e)
		{
		}

		/// <summary />
		private void InitSet()
		{
			this.textBox_RecoName.Text = (string)this.LogStickParameter.RecognitionName;
			this.radioButton_RecModeOneTime.Checked = (this.LogStickParameter.RecMode == Enum_RecMode.OneTime);
			this.radioButton_RecModelLoop.Checked = (this.LogStickParameter.RecMode == Enum_RecMode.Loop);

			// The seconds and minutes buttons are shown only in inspection mode. Outside that mode
			// the unit is forced to minutes, so the list always offers minute values.
			this.radioButton_IntervalUnitSec.Visible = Class_AppStatus.InspectionMode;
			this.radioButton_IntervalUnitMin.Visible = Class_AppStatus.InspectionMode;
			if (!Class_AppStatus.InspectionMode)
                this.LogStickParameter.RecCondition.Interval.Unit_ = Class_DateTimeUnit.Minute;

            this.radioButton_IntervalUnitSec.Checked = (this.LogStickParameter.RecCondition.Interval.Unit_ == Class_DateTimeUnit.Second);
            this.radioButton_IntervalUnitMin.Checked = (this.LogStickParameter.RecCondition.Interval.Unit_ == Class_DateTimeUnit.Minute);
			// With DropDownList, the text can only match an existing item. DispInterval therefore
			// selects items by setting Text.
			this.comboBox_Interval.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.DispInterval(this.LogStickParameter.RecCondition.Interval.Value_);

			// These handlers are attached after the initial Checked values are set, so loading
			// does not re-list the interval or move the reservation date.
			this.checkBox_Reserve.CheckedChanged += new System.EventHandler(this.checkBox_Reserve_CheckedChanged);

			this.radioButton_IntervalUnitSec.CheckedChanged += new System.EventHandler(this.radioButton_IntervalUnit_CheckedChanged);
			this.radioButton_IntervalUnitMin.CheckedChanged += new System.EventHandler(this.radioButton_IntervalUnit_CheckedChanged);

			// The alarm group is disabled when the parameter has no Alarm object. In that case the
			// range setup and alarm handlers below are skipped.
			this.groupBox_Alarm.Enabled = (this.LogStickParameter.Alarm != null);//NV100の場合、アラームを表示しない
			if (this.LogStickParameter.Alarm != null)
			{
				this.radioButton_AlarmUpperOff.Checked = (this.LogStickParameter.Alarm.Upper.OnOff == Enum_OnOff.OFF);
				this.radioButton_AlarmUpperOn.Checked = (this.LogStickParameter.Alarm.Upper.OnOff == Enum_OnOff.ON);

				// The upper limit range is −19 to 70, or −2 to 158 in Fahrenheit. The lower limit
				// range sits one step lower at both ends. This keeps the ±1 gap enforced by the
				// ValueChanged handlers reachable at every value.
				this.numericUpDown_AlarmUpper.Maximum = Class_LogStickSetting.FahrenheitEnabled ? (158) : (+70);
				this.numericUpDown_AlarmUpper.Minimum = Class_LogStickSetting.FahrenheitEnabled ? (-2) : (-19);
				decimal numericUpDown_AlarmUpper_Maximum;
				numericUpDown_AlarmUpper_Maximum = this.LogStickParameter.Alarm.Upper.Value;
				// The stored value is clamped before assignment, because NumericUpDown.Value
				// rejects values outside Minimum and Maximum. For example, a stored 80 °C becomes
				// 70.
				if (numericUpDown_AlarmUpper_Maximum > this.numericUpDown_AlarmUpper.Maximum) numericUpDown_AlarmUpper_Maximum = this.numericUpDown_AlarmUpper.Maximum;
				if (numericUpDown_AlarmUpper_Maximum < this.numericUpDown_AlarmUpper.Minimum) numericUpDown_AlarmUpper_Maximum = this.numericUpDown_AlarmUpper.Minimum;
				this.numericUpDown_AlarmUpper.Value = numericUpDown_AlarmUpper_Maximum;
				this.DispAlarmUpper();


				this.radioButton_AlarmLowerOff.Checked = (this.LogStickParameter.Alarm.Lower.OnOff == Enum_OnOff.OFF);
				this.radioButton_AlarmLowerOn.Checked = (this.LogStickParameter.Alarm.Lower.OnOff == Enum_OnOff.ON);

				this.numericUpDown_AlarmLower.Maximum = Class_LogStickSetting.FahrenheitEnabled ? (157) : (+69);
				this.numericUpDown_AlarmLower.Minimum = Class_LogStickSetting.FahrenheitEnabled ? (-3) : (-20);
				decimal numericUpDown_AlarmLower_Minimum;
				numericUpDown_AlarmLower_Minimum = this.LogStickParameter.Alarm.Lower.Value;
				if (numericUpDown_AlarmLower_Minimum > this.numericUpDown_AlarmLower.Maximum) numericUpDown_AlarmLower_Minimum = this.numericUpDown_AlarmLower.Maximum;
				if (numericUpDown_AlarmLower_Minimum < this.numericUpDown_AlarmLower.Minimum) numericUpDown_AlarmLower_Minimum = this.numericUpDown_AlarmLower.Minimum;
				this.numericUpDown_AlarmLower.Value = numericUpDown_AlarmLower_Minimum;
				this.DispAlarmLower();

				// The alarm handlers are attached only after both values are in place, so the
				// initial assignments do not push one limit against the other.
				this.radioButton_AlarmUpperOff.CheckedChanged += new System.EventHandler(this.radioButton_AlarmUpper_CheckedChanged);
				this.radioButton_AlarmUpperOn.CheckedChanged += new System.EventHandler(this.radioButton_AlarmUpper_CheckedChanged);
				this.numericUpDown_AlarmUpper.ValueChanged += new System.EventHandler(this.numericUpDown_AlarmUpper_ValueChanged);

				this.radioButton_AlarmLowerOff.CheckedChanged += new System.EventHandler(this.radioButton_AlarmLower_CheckedChanged);
				this.radioButton_AlarmLowerOn.CheckedChanged += new System.EventHandler(this.radioButton_AlarmLower_CheckedChanged);
				this.numericUpDown_AlarmLower.ValueChanged += new System.EventHandler(this.numericUpDown_AlarmLower_ValueChanged);
			}
			int EndPoint = this.LogStickParameter.RecCondition.RecMaxPoint;
		}

		private void radioButton_IntervalUnit_CheckedChanged(object sender, System.EventArgs e)
		{
			// GetDispIntervalValue still reads the old text, so the number carries over to the new
			// unit. For example, "30分" becomes "30秒". A value with no match, such as 120 when
			// switching to seconds, falls back to "10秒". The handler runs once for each radio
			// button that changes.
			this.DispInterval(this.GetDispIntervalValue());
		}

		private void checkBox_Reserve_CheckedChanged(object sender, System.EventArgs e)
		{
			// The date control is enabled only while reservation is checked. Unchecking it just
			// disables the control and keeps its value.
			this.control_DateTimeUpDown_ReserveDate.Enabled = this.checkBox_Reserve.Checked;

			if (!this.checkBox_Reserve.Checked) return;

			DateTime noeDateTime = DateTime.Now;
			// The date is only moved when it lies before the earliest allowed time. In that case
			// whole minutes are added until the minute is a multiple of 10, and the seconds are
			// kept. For example, now at 10:03:20 gives 10:10:20.
			if (this.control_DateTimeUpDown_ReserveDate.Value.Ticks < this.GetReserveMinDateTime(noeDateTime).Ticks)
			{
				DateTime dt;
				dt = new DateTime();
				int i = 1;
				do
				{
					dt = noeDateTime.AddMinutes((double)(i++));
				} while (dt.Minute % 10 != 0);

				this.control_DateTimeUpDown_ReserveDate.Value = dt;
			}
		}

		/// <summary>
		/// Returns the first time whose seconds part is zero, at least 30 s after the input. For
		/// example, 10:03:20 → 10:04:00 and 10:03:40 → 10:05:00.
		/// </summary>
		private DateTime GetReserveMinDateTime(DateTime nowDateTime)
		{
			DateTime dt;
			dt = new DateTime();
			int i = 30;
			do
			{
				dt = nowDateTime.AddSeconds((i++));
			} while (dt.Second != 0);

			return dt;
		}

		private DateTime GetReserveMaxDateTime(DateTime nowDateTime)
		{
			DateTime dt;
			dt = new DateTime();
			int i = 27;
			do
			{
				dt = nowDateTime.AddDays(i++);
			} while (dt.Day != nowDateTime.Day);

			DateTime maxDateTime;
			maxDateTime = dt;

			i = -60;
			do
			{
				maxDateTime = maxDateTime.AddSeconds(i--);
			} while (maxDateTime.Second != 0);

			return maxDateTime;
		}

		private void radioButton_AlarmLower_CheckedChanged(object sender, System.EventArgs e)
		{
			this.DispAlarmLower();
		}

		private void radioButton_AlarmUpper_CheckedChanged(object sender, System.EventArgs e)
		{
			this.DispAlarmUpper();
		}
		
		private void numericUpDown_AlarmLower_ValueChanged(object sender, System.EventArgs e)
		{
			// Keeps the upper limit at least one step above the lower limit. For example, raising
			// the lower limit to 25 while the upper limit is 20 sets the upper limit to 26. The
			// upper handler that then fires finds 25 ≤ 25 and stops.
			decimal n = this.numericUpDown_AlarmLower.Value + 1;
			if (this.numericUpDown_AlarmUpper.Value < n) this.numericUpDown_AlarmUpper.Value = n;
		}

		private void numericUpDown_AlarmUpper_ValueChanged(object sender, System.EventArgs e)
		{
			// This mirrors the lower-limit rule. Dropping the upper limit to 20 pushes a lower
			// limit above 19 down to 19.
			decimal n = this.numericUpDown_AlarmUpper.Value - 1;
			if (this.numericUpDown_AlarmLower.Value > n) this.numericUpDown_AlarmLower.Value = n;
		}

		private void DispAlarmUpper()
		{
			// The limit value can be edited only while its alarm is switched ON.
			this.numericUpDown_AlarmUpper.Enabled = this.radioButton_AlarmUpperOn.Checked;
		}
		private void DispAlarmLower()
		{
			this.numericUpDown_AlarmLower.Enabled = this.radioButton_AlarmLowerOn.Checked;
		}

		private void DispInterval(int value)
		{
			// Rebuilds the list as 1–59 seconds or 1–240 minutes and selects the item equal to
			// value. If no item matched, it falls back to 10 of the current unit.
			this.comboBox_Interval.Items.Clear();

			bool Sec = this.radioButton_IntervalUnitSec.Checked;

			int start = 1;
			int end = Sec ? 59 : 240;
			string str_s = Sec ? "秒" : "分";
			for (int i = start; i <= end; i++)
			{
				string dispValue = i.ToString() + str_s;
				this.comboBox_Interval.Items.Add(dispValue);
				if (i == value) this.comboBox_Interval.Text = dispValue;
			}
			if (this.comboBox_Interval.Text == "") this.comboBox_Interval.Text = "10" + str_s;	//記録間隔初期値
		}

		private Class_DateTimeUnit GetDispIntervalUnit()
		{
			// The unit is taken from the list text, not from the radio buttons. A freshly listed
			// combo text is therefore needed for a correct result.
			return this.comboBox_Interval.Text.Contains("秒") ? Class_DateTimeUnit.Second : Class_DateTimeUnit.Minute;
		}

		private int GetDispIntervalValue()
		{
			Class_DateTimeUnit unit = this.GetDispIntervalUnit();
			// Strips the unit's String_J text and parses the remaining number, so "30分" gives 30.
			// Text that does not reduce to a number makes Convert.ToInt32 throw.
			return Convert.ToInt32(this.comboBox_Interval.Text.Replace(unit.String_J, ""));
		}

		private DateTime GetRecEndDateTime()
		{
			bool reserveChecked = checkBox_Reserve.Checked;
            DateTime reservedDateTime = reserveChecked ? control_DateTimeUpDown_ReserveDate.Value : DateTime.Now;
			int maxPoint = this.LogStickParameter.RecCondition.RecMaxPoint;
			int i = reserveChecked ? (maxPoint - 1) : maxPoint;
			int interval = this.GetDispIntervalValue();
            if (this.GetDispIntervalUnit() == Class_DateTimeUnit.Minute) interval *= 60;

			return reservedDateTime.AddSeconds(i * interval);
		}

		private void Form_RecSetting_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Cancelling the close and hiding the window keeps the instance alive for ShowForm.
			// button_cancel_Click's Close goes through this path as well.
			e.Cancel = true;
			this.Hide();
		}

		private void button_cancel_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		private Class_LogStickParameter GetRecStartSetParameter()
		{
            Class_LogStickParameter logStickParameter = new Class_LogStickParameter();

			logStickParameter.RecognitionName = (Class_ParameterIdentificationName)this.textBox_RecoName.Text;
			logStickParameter.RecMode = this.radioButton_RecModeOneTime.Checked ? Enum_RecMode.OneTime : Enum_RecMode.Loop;

			//NV100の記録開始で一時的にnull
			if (logStickParameter.Alarm != null)
			{
				logStickParameter.Alarm.Upper.OnOff = this.radioButton_AlarmUpperOn.Checked ? Enum_OnOff.ON : Enum_OnOff.OFF;
				logStickParameter.Alarm.Upper.Value = this.numericUpDown_AlarmUpper.Value;

				logStickParameter.Alarm.Lower.OnOff = this.radioButton_AlarmLowerOn.Checked ? Enum_OnOff.ON : Enum_OnOff.OFF;
				logStickParameter.Alarm.Lower.Value = this.numericUpDown_AlarmLower.Value;
			}

            // The unit comes from the radio buttons and the number from the list. Both are written
            // to ReservedInterval and RecCondition.Interval alike.
            logStickParameter.ReservedInterval.Unit_ = logStickParameter.RecCondition.Interval.Unit_ = this.radioButton_IntervalUnitSec.Checked ? Class_DateTimeUnit.Second : Class_DateTimeUnit.Minute;
            logStickParameter.ReservedInterval.Value_ = logStickParameter.RecCondition.Interval.Value_ = this.GetDispIntervalValue();

			// The reservation date is copied even when not reserving. Status_ alone tells the
			// device whether to reserve or start recording now.
			logStickParameter.ReservedDateTime = this.control_DateTimeUpDown_ReserveDate.Value;

			logStickParameter.ClockDateTime = DateTime.Now;
			logStickParameter.Status_ = checkBox_Reserve.Checked ? Class_ParameterStat.Reservation_ : Class_ParameterStat.Recording_;

			return logStickParameter;
		}

		private bool ReservedDateTimeCheck(Class_LogStickParameter set_para)
		{
			// Rejects any time that is not more than one minute after now. With now at 10:00:30,
			// 10:01:00 is refused and 10:02:00 is accepted.
			if ((set_para.ReservedDateTime.AddMinutes(-1).Ticks) < System.DateTime.Now.Ticks)
			{
				System.Windows.Forms.MessageBox.Show("予約開始は2分後以降の時刻を設定してください", "予約", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
				return false;
			}

			return true;
		}

		private void button_set_Click(object sender, System.EventArgs e)
		{
			// The checks run before MyControls is set to false. A refused request therefore leaves
			// the form usable, and a queued one waits for RecStartEventHandler to re-enable it.
			if (!ActiveCheck()) return;

			Class_LogStickParameter logStickParameter = this.GetRecStartSetParameter();

			if (this.checkBox_Reserve.Checked)
			{
				if (!ReservedDateTimeCheck(logStickParameter)) return;

				this.MyControls = false;
				Form_LogStickControlPanel_.LogStickModule.AddQueue_ReserveStart(logStickParameter, new ComminicationCompletedEventHandler(this.RecStartEventHandler));

			}
			else
			{
				this.MyControls = false;
				Form_LogStickControlPanel_.LogStickModule.AddQueue_RecStart(logStickParameter, new ComminicationCompletedEventHandler(this.RecStartEventHandler));
			}
		}
		private void RecStartEventHandler(object sender, ComminicationCompletedEventArgs e)
		{
			bool result = e.AllCommunicationParameter.CompletedNormally;

			// The panel is refreshed and the form re-enabled whether the command succeeded or not.
			Form_LogStickControlPanel_.LoadedPanel.Disp();

			this.MyControls = true;
		}

		/// <summary>
		/// このフォームのコントロール
		/// </summary>
		protected bool MyControls
		{
			set
			{
				if (value)
					this.Cursor = Cursors.Default;
				else
					this.Cursor = Cursors.WaitCursor;


				// Only the form's direct children are toggled. Nested controls follow the Enabled
				// state of their group box.
				foreach (Control control in this.Controls)
				{
					control.Enabled = value;
				}
			}
		}







		private void Form_RecStartInspection_FormClosed(object sender, FormClosedEventArgs e)
		{
		}

		private void button_battery_count_Click(object sender, System.EventArgs e)
		{
			if (!ActiveCheck()) return;

			Class_LogStickParameter logStickParameter = new Class_LogStickParameter();
			// The new parameter carries only the battery count, which the designer limits to
			// 0–65535.
			logStickParameter.CountOfInternalBattery = (int)this.numericUpDown_battery_count.Value;

			Form_LogStickControlPanel_.LogStickModule.AddQueue_SetBatteryCount(logStickParameter, new ComminicationCompletedEventHandler(this.SetBatteryCountEventHandler));

		}
		private void SetBatteryCountEventHandler(object sender, ComminicationCompletedEventArgs e)
		{
			// Reports the outcome, then refreshes the panel and re-enables the form.
			if (e.AllCommunicationParameter.CompletedNormally)
			{
				System.Windows.Forms.MessageBox.Show("設定しました", "設定", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.None);
			}
			else
			{
				System.Windows.Forms.MessageBox.Show("設定できませんでした", "設定", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
			}

			Form_LogStickControlPanel_.LoadedPanel.Disp();
			this.MyControls = true;
		}
		private bool ActiveCheck()
		{
			// Every device command except the full download first requires Form_Main.StateActive
			// to be Active_.
			if (Form_Main.StateActive != EnumStateActive.Active_)
			{
				System.Windows.Forms.MessageBox.Show("接続されていません", "設定", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				return false;
			}
			return true;
		}


		/// <summary>
		/// 子画面を表示
		/// </summary>
		/// <param name="setting_form">表示する子画面</param>
		private void ShowSettingForm(Form setting_form)
		{
			//表示
			this.SettingForm = setting_form;
			this.SettingForm.FormClosed += new FormClosedEventHandler(this.SettingForm_FormClosed);
			// The child opens as an MDI child of the main form and stays on top.
			// SettingForm_FormClosed detaches and disposes it when it closes.
			this.SettingForm.MdiParent = Form_Main.LoadedMainForm;
			this.SettingForm.TopMost = true;
			this.SettingForm.Show();
		}
		/// <summary>
		/// 子画面を閉じた
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SettingForm_FormClosed(object sender, FormClosedEventArgs e)
		{
			// The handler is removed before Dispose, and the reference is cleared when it points
			// at the closed form, so the next child form starts fresh.
			Form closed_form = (Form)sender;
			closed_form.FormClosed -= this.SettingForm_FormClosed;
			closed_form.Dispose();
			if (this.SettingForm == closed_form) this.SettingForm = null;

			// Returns focus to this window after the child form closes.
			this.BringToFront();
		}


		private void button_CorrectionValueSetting_Click(object sender, System.EventArgs e)
		{
			if (!ActiveCheck()) return;
            // The 8-channel correction form is used when the module is a Class_ACL100CTHModule,
            // and the single correction form otherwise.
            if (this.ConnectACL100CTH)
                this.ShowSettingForm(new Form_CorrectionValue8chSetting());
            else
                this.ShowSettingForm(new Form_CorrectionValueSetting());
		}

		private void button_CloudUploadSetting_Click(object sender, System.EventArgs e)
		{
			if (!ActiveCheck()) return;

			// Modules without CloudFunction get an error message instead of the settings form.
			if (!Form_LogStickControlPanel_.LogStickModule.CloudFunction)
			{
				MessageBox.Show("クラウド非対応機種です", "設定", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			this.ShowSettingForm(new Form_CloudUploadSetting());
		}

		private void button_InitAll_Click(object sender, System.EventArgs e)
		{
			if (!ActiveCheck()) return;

            // No is the default button, so only an explicit Yes queues the reset. No callback is
            // passed, and the form stays enabled.
            if (MessageBox.Show("全設定初期化を実行しますか？", "BELRILIX･MS Controller", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) != DialogResult.Yes) return;

			Form_LogStickControlPanel_.LogStickModule.AddQueue_InitAll();
		}

		private void button_all_download_Click(object sender, System.EventArgs e)
		{
			this.MyControls = false;

			//終了ポイントを最大ポイントまで取得する
			mem_endpont = Form_LogStickControlPanel_.LogStickModule.LogStickParameter.RecCondition.EndPoint;
			// Raises EndPoint to RecMaxPoint while fewer points than the maximum are recorded, so
			// the download reads the whole memory. For example, with RecPoint 100 and RecMaxPoint
			// 8000, EndPoint is 8000 during the download.
			if (Form_LogStickControlPanel_.LogStickModule.LogStickParameter.RecCondition.RecPoint < Form_LogStickControlPanel_.LogStickModule.LogStickParameter.RecCondition.RecMaxPoint)
			{
				Form_LogStickControlPanel_.LogStickModule.LogStickParameter.RecCondition.EndPoint = Form_LogStickControlPanel_.LogStickModule.LogStickParameter.RecCondition.RecMaxPoint;
			}

			Form_LogStickControlPanel_.LogStickModule.AddQueue_DownLoad(new ComminicationCompletedEventHandler(this.DownLoadEventHandler));
		}
		private void DownLoadEventHandler(object sender, ComminicationCompletedEventArgs e)
		{
			try
			{
				//キャンセルされたり、エラーがある場合は終了
				if (!e.AllCommunicationParameter.CompletedNormally) return;

				//ファイルダイアログを開く
				Form_LogStickControlPanel_.LogStickModule.Form_DownloadData_Show();

				//ダウンロード済みコマンドを投げる
				Form_LogStickControlPanel_.LogStickModule.AddQueue_SetDownloadedFlag(null);
			}
			catch
			{
				//例外発生時
			}
			finally
			{
				// This finally block runs on success, cancel, error and exception alike. It
				// restores the saved EndPoint, closes the progress display, refreshes the panel
				// and re-enables the form.
				Form_LogStickControlPanel_.LogStickModule.LogStickParameter.RecCondition.EndPoint = mem_endpont;
				Form_Progress.EndProgress();
				Form_LogStickControlPanel_.LoadedPanel.Disp();
	
				this.MyControls = true;
			}
		}

        private bool ConnectACL100CTH
        {
            get
            {
                // A type test on the current module decides which features are available in the
                // correction, zero-correction and channel-start handlers.
                return Form_LogStickControlPanel_.LogStickModule is Class_ACL100CTHModule;
            }
        }

        private void button_ZeroCorrection_Click(object sender, EventArgs e)
        {
            if (!ActiveCheck()) return;
            if (!this.ConnectACL100CTH)
            {
                System.Windows.Forms.MessageBox.Show("非対応機種です", "設定", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }
            // Only Class_ACL100CTHModule connections can open the automatic zero-correction form.
            this.ShowSettingForm(new Form_AutomaticZeroCorrection8ch());
        }

        private void button_ch_start_Click(object sender, EventArgs e)
        {
            if (!ActiveCheck()) return;

            if (!this.ConnectACL100CTH)
            {
                System.Windows.Forms.MessageBox.Show("非対応機種です", "設定", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                return;
            }

            // This follows button_set_Click, but passes the zero-based channel (CH1 → 0) to the
            // channel overloads of the queue methods.
            int ch = this.comboBox_ch.SelectedIndex;

            Class_LogStickParameter logStickParameter = this.GetRecStartSetParameter();

            if (this.checkBox_Reserve.Checked)
            {
                if (!ReservedDateTimeCheck(logStickParameter)) return;

                this.MyControls = false;
                Form_LogStickControlPanel_.LogStickModule.AddQueue_ReserveStart(logStickParameter, new ComminicationCompletedEventHandler(this.RecStartEventHandler),ch);

            }
            else
            {
                this.MyControls = false;
                Form_LogStickControlPanel_.LogStickModule.AddQueue_RecStart(logStickParameter, new ComminicationCompletedEventHandler(this.RecStartEventHandler),ch);
            }
        }

    }
}
