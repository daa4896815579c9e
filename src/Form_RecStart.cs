/*
 * Dialog that gathers recording-start settings for the module held by Form_LogStickControlPanel_
 * and queues either an immediate or a reserved start. Load fills the controls from the module's
 * current parameter through InitSet, attaching change handlers only after the initial values are
 * in place. A 100 ms timer then keeps the clock and the computed end-of-recording time current.
 * button_set_Click copies the controls into a fresh parameter from GetNewParameter, disables the
 * form through MyControls and queues the request, and RecStartEventHandler closes the form on
 * success. The control panel's OperationEnabled stays false from construction until FormClosed,
 * and FormClosing detaches the handlers and the StateActiveChange subscription added in Load.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace QuaveZa
{
    public partial class Form_RecStart : Form
    {
        // 記録間隔単位 (Class_DateTimeUnit の値)
        private const int UnitSec = 1;
        /// <summary>
        /// These integers are cast to and from Class_DateTimeUnit, so they must stay equal to that
        /// type's seconds and minutes values; GetDispIntervalUnit, GetRecEndDateTime and
        /// button_set_Click all compare or cast with them.
        /// </summary>
        private const int UnitMin = 2;

        // 記録状態 (Class_ParameterStat の値)
        private const int ParameterStatRecStart = 3;
        /// <summary>
        /// Cast to Class_ParameterStat in button_set_Click: 4 marks a reserved start and 3 an
        /// immediate one.
        /// </summary>
        private const int ParameterStatReserved = 4;

        public Form_RecStart()
        {
            InitializeComponent();

            // Blocks the control panel while this dialog is open; only Form_RecStart_FormClosed
            // sets it back to true.
            Form_LogStickControlPanel_.OperationEnabled = false;
        }

        /// <summary>
        /// 常時表示で表示
        /// </summary>
        public static void ShowForm()
        {
            Form form = new Form_RecStart();
            ((Form)form).MdiParent = Form_Main.LoadedMainForm;
            // The form is shown modeless as an MDI child of the main form, and TopMost keeps it
            // above other windows.
            form.TopMost = true;
            ((Form)form).Show();
        }

        private void Form_RecSetting_Load(object sender, EventArgs e)
        {
            Icon = Class_AppStatus.AppIcon;
            Text = "記録開始";
            InitSet();

            // Subscribed after InitSet; the matching unsubscribe in Form_RecSetting_FormClosing is
            // needed because this static event would otherwise keep referring to a closed form.
            Form_Main.StateActiveChange += new EventHandler(Form_LogStickControlPanel__StateActiveChange);
        }

        /// <summary>
        /// MDI移動で閉じる
        /// </summary>
        private void Form_LogStickControlPanel__StateActiveChange(object sender, EventArgs e)
        {
            // Any change of the active MDI child closes this dialog, which also runs FormClosing
            // and FormClosed and so re-enables the control panel.
            Close();
        }

        private void InitSet()
        {
            // 記録モード
            groupBox_RecMode.Visible = Form_LogStickControlPanel_.LogStickModule.RecModeEnabled;
            // The taller size leaves room for the record-mode group, which is visible only when
            // the module reports RecModeEnabled.
            Size = Form_LogStickControlPanel_.LogStickModule.RecModeEnabled
                        ? new Size(531, 233)
                        : new Size(531, 191);

            Class_LogStickParameter lp = Form_LogStickControlPanel_.LogStickModule.LogStickParameter;

            // 認識名称
            textBox_RecoName.Text = (string)lp.RecognitionName; // control_RecoNameTextBox

            // 記録モード
            radioButton_RecModeOneTime.Checked = lp.RecMode == Enum_RecMode.OneTime;
            radioButton_RecModelLoop.Checked = lp.RecMode == Enum_RecMode.Loop;

            // 記録間隔單位
            radioButton_IntervalUnitSec.Visible = Class_AppStatus.InspectionMode;
            radioButton_IntervalUnitMin.Visible = Class_AppStatus.InspectionMode;
            if (Class_AppStatus.InspectionMode == false)
            {
                // Outside inspection mode the unit radios are hidden and the unit is forced to
                // minutes before the radios are set, so only the minutes button ends up checked.
                lp.RecCondition.Interval.Unit_ = (Class_DateTimeUnit)UnitMin;
            }
            radioButton_IntervalUnitSec.Checked = (int)lp.RecCondition.Interval.Unit_ == UnitSec;
            radioButton_IntervalUnitMin.Checked = (int)lp.RecCondition.Interval.Unit_ == UnitMin;

            // 記録間隔
            comboBox_Interval.DropDownStyle = ComboBoxStyle.DropDownList;
            // Must follow the radio assignments, because DispInterval chooses seconds or minutes
            // from radioButton_IntervalUnitSec.Checked.
            DispInterval(lp.RecCondition.Interval.Value_);

            // 予約
            checkBox_Reserve.CheckedChanged += new EventHandler(checkBox_Reserve_CheckedChanged);

            // 記録間隔單位
            radioButton_IntervalUnitSec.CheckedChanged += new EventHandler(radioButton_IntervalUnit_CheckedChanged);
            // Handlers are attached only after the initial Checked and combo values are set, so
            // InitSet's own assignments do not trigger a list rebuild or the reserve-date default.
            radioButton_IntervalUnitMin.CheckedChanged += new EventHandler(radioButton_IntervalUnit_CheckedChanged);

            // アラーム温度
            groupBox_Alarm.Enabled = lp.Alarm != null;
            if (lp.Alarm != null)
            {
                // 上限温度
                radioButton_AlarmUpperOff.Checked = lp.Alarm.Upper.OnOff == Enum_OnOff.OFF;
                radioButton_AlarmUpperOn.Checked = lp.Alarm.Upper.OnOff == Enum_OnOff.ON;
                // Each upper range sits exactly one above the matching lower range, so the
                // one-degree gap kept by the ValueChanged handlers always fits: lower at its
                // maximum 69 pushes upper to 70, which is upper's maximum.
                numericUpDown_AlarmUpper.Maximum = Class_LogStickSetting.FahrenheitEnabled ? 158 : 70;
                numericUpDown_AlarmUpper.Minimum = Class_LogStickSetting.FahrenheitEnabled ? -2 : -19;
                decimal upperAlarm = lp.Alarm.Upper.Value;
                // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum..Maximum,
                // so the stored value is clamped first; for example 85 with the non-Fahrenheit
                // range becomes 70.
                if (upperAlarm > numericUpDown_AlarmUpper.Maximum)
                {
                    upperAlarm = numericUpDown_AlarmUpper.Maximum;
                }
                if (upperAlarm < numericUpDown_AlarmUpper.Minimum)
                {
                    upperAlarm = numericUpDown_AlarmUpper.Minimum;
                }
                numericUpDown_AlarmUpper.Value = upperAlarm;
                DispAlarmUpper();

                // 下限温度
                radioButton_AlarmLowerOff.Checked = lp.Alarm.Lower.OnOff == Enum_OnOff.OFF;
                radioButton_AlarmLowerOn.Checked = lp.Alarm.Lower.OnOff == Enum_OnOff.ON;
                numericUpDown_AlarmLower.Maximum = Class_LogStickSetting.FahrenheitEnabled ? 157 : 69;
                numericUpDown_AlarmLower.Minimum = Class_LogStickSetting.FahrenheitEnabled ? -3 : -20;
                decimal lowerAlarm = lp.Alarm.Lower.Value;
                if (lowerAlarm > numericUpDown_AlarmLower.Maximum)
                {
                    lowerAlarm = numericUpDown_AlarmLower.Maximum;
                }
                if (lowerAlarm < numericUpDown_AlarmLower.Minimum)
                {
                    lowerAlarm = numericUpDown_AlarmLower.Minimum;
                }
                numericUpDown_AlarmLower.Value = lowerAlarm;
                DispAlarmLower();

                // 上限温度
                radioButton_AlarmUpperOff.CheckedChanged += new EventHandler(radioButton_AlarmUpper_CheckedChanged);
                radioButton_AlarmUpperOn.CheckedChanged += new EventHandler(radioButton_AlarmUpper_CheckedChanged);
                // Attached after both values are set, so the clamped assignments above do not fire
                // the push handlers while the other box still holds its designer default.
                numericUpDown_AlarmUpper.ValueChanged += new EventHandler(numericUpDown_AlarmUpper_ValueChanged);

                // 下限温度
                radioButton_AlarmLowerOff.CheckedChanged += new EventHandler(radioButton_AlarmLower_CheckedChanged);
                radioButton_AlarmLowerOn.CheckedChanged += new EventHandler(radioButton_AlarmLower_CheckedChanged);
                numericUpDown_AlarmLower.ValueChanged += new EventHandler(numericUpDown_AlarmLower_ValueChanged);
            }

            // 最大記録点数から記録終了日時求める
            int maxPoint = Form_LogStickControlPanel_.LogStickModule.LogStickParameter.RecCondition.RecMaxPoint;
            groupBox_RecEndDate.Text = string.Format("({0:#,0}点日時)", maxPoint);

            // 時計 & 記録終了日時
            timer_clock.Tick += new EventHandler(timer_clock_Tick);
            // Ticks every 100 ms so the displayed seconds follow the real clock closely; each
            // label is rewritten only when its formatted text actually changes.
            timer_clock.Interval = 100;
            timer_clock.Enabled = true;
        }

        /// <summary>
        /// Reads the number from the combo text, which still carries the old unit, then rebuilds
        /// the list for the newly checked unit so the same number stays selected when it is in
        /// range.
        /// </summary>
        private void radioButton_IntervalUnit_CheckedChanged(object sender, EventArgs e)
        {
            // 記録間隔
            DispInterval(GetDispIntervalValue());
        }

        private void timer_clock_Tick(object sender, EventArgs e)
        {
            // 時計
            string clock = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
            if (label_clock.Text != clock)
            {
                label_clock.Text = clock;
            }

            // 記録終了日時
            string endTime = GetRecEndDateTime().ToString("yyyy/MM/dd HH:mm:ss");
            // Recomputed on every tick because it depends on the current time when no reservation
            // is set, and on the reserve control, interval combo and checkbox, none of which
            // updates this label itself.
            if (label_RecEndDate.Text != endTime)
            {
                label_RecEndDate.Text = endTime;
            }
        }

        private void checkBox_Reserve_CheckedChanged(object sender, EventArgs e)
        {
            // 予約
            control_DateTimeUpDown_ReserveDate.Enabled = checkBox_Reserve.Checked;

            if (checkBox_Reserve.Checked == false)
            {
                return;
            }

            DateTime now = DateTime.Now;
            // A reservation already at or after the earliest allowed time is kept, so toggling the
            // checkbox off and on does not move it. The designer starts the control at DateTime
            // tick 0, so the first check always falls through to the default below.
            if(control_DateTimeUpDown_ReserveDate.Value.Ticks >= GetReserveMinDateTime(now).Ticks)
            {
                return;
            }

            DateTime datetime = new DateTime();
            int dd = 1;
            // Picks the first minute divisible by ten that is at least one minute away, keeping
            // the seconds of now: from 14:23:40 it tries 14:24:40 through 14:30:40 and stops
            // there, while from 14:29:10 the first try, 14:30:10, already qualifies.
            do
            {
                datetime = now.AddMinutes(dd++);
            }while(datetime.Minute % 10 != 0);
            control_DateTimeUpDown_ReserveDate.Value = datetime;
        }

        /// <summary>
        /// 予約日時の最小値を作成する。
        /// </summary>
        /// <param name="nowDateTime"></param>
        /// <returns></returns>
        private DateTime GetReserveMinDateTime(DateTime nowDateTime)
        {
            DateTime now2 = new DateTime();
            int ss = 30;
            // Steps forward one second at a time, starting 30 seconds ahead, until the seconds
            // field is zero, giving the first whole minute at least 30 seconds away: 10:00:45
            // yields 10:02:00, and 10:00:10 yields 10:01:00.
            do
            {
                now2 = nowDateTime.AddSeconds(ss++);
            } while (now2.Second != 0);

            return now2;
        }

        /// <summary>
        /// 予約日時の最大値を作成する。
        /// </summary>
        /// <param name="nowDateTime"></param>
        /// <returns></returns>
        private DateTime GetReserveMaxDateTime(DateTime nowDateTime)
        {
            DateTime max = new DateTime();
            int dd = 27;
            do
            {
                max = nowDateTime.AddDays(dd++);
            } while (max.Day != nowDateTime.Day);

            DateTime min = max;
            int ss = -60;
            do
            {
                min = min.AddSeconds(ss--);
            } while (min.Second != 0);

            return min;
        }

        private void radioButton_AlarmLower_CheckedChanged(object sender, EventArgs e)
        {
            // アラーム温度
            DispAlarmLower();
        }

        private void radioButton_AlarmUpper_CheckedChanged(object sender, EventArgs e)
        {
            // アラーム温度
            DispAlarmUpper();
        }

        private void numericUpDown_AlarmLower_ValueChanged(object sender, EventArgs e)
        {
            // アラーム温度 上限温度 & 下限温度押上げ
            decimal upperLimit = numericUpDown_AlarmLower.Value + Decimal.One;
            // Keeps upper at least one above lower; raising upper fires
            // numericUpDown_AlarmUpper_ValueChanged, whose check then fails, so the two handlers
            // do not loop. For example, setting lower to 30 while upper is 25 makes upper 31.
            if(numericUpDown_AlarmUpper.Value < upperLimit)
            {
                numericUpDown_AlarmUpper.Value = upperLimit;
            }
        }

        private void numericUpDown_AlarmUpper_ValueChanged(object sender, EventArgs e)
        {
            // アラーム温度 上限温度 & 下限温度押下げ
            decimal lowerLimit = numericUpDown_AlarmUpper.Value - Decimal.One;
            // Mirror of the lower handler: setting upper to 20 while lower is 25 pulls lower down
            // to 19.
            if (numericUpDown_AlarmLower.Value > lowerLimit)
            {
                numericUpDown_AlarmLower.Value = lowerLimit;
            }
        }

        /// <summary>
        /// A disabled box keeps its value, and button_set_Click sends that value even when the
        /// alarm is OFF.
        /// </summary>
        private void DispAlarmUpper()
        {
            // アラーム温度 上限温度
            numericUpDown_AlarmUpper.Enabled = radioButton_AlarmUpperOn.Checked;
        }

        private void DispAlarmLower()
        {
            // アラーム温度 下限温度
            numericUpDown_AlarmLower.Enabled = radioButton_AlarmLowerOn.Checked;
        }

        /// <summary>
        /// Rebuilds the whole list for the currently checked unit and selects the entry whose
        /// number equals value.
        /// </summary>
        private void DispInterval(int value)
        {
            // 記録間隔
            comboBox_Interval.Items.Clear();
            bool isSec = radioButton_IntervalUnitSec.Checked;

            int min;
            // Inspection mode allows intervals down to 1; otherwise the lower bound is the
            // parameter's minimum for the chosen unit.
            if (Class_AppStatus.InspectionMode)
            {
                min = 1;
            }
            else
            {
                min = isSec
                    ? Form_LogStickControlPanel_.LogStickModule.LogStickParameter.MinIntervalSec
                    : Form_LogStickControlPanel_.LogStickModule.LogStickParameter.MinIntervalMin;
            }

            // Seconds run up to 59 and minutes up to 240, giving for example 1分 to 240分 when the
            // minimum is 1.
            int max = isSec ? 59 : 240;
            string s = isSec ? "秒" : "分";
            for (int ii = min; ii <= max; ii++)
            {
                string s2 = ii.ToString() + s;
                comboBox_Interval.Items.Add(s2);
                if (ii == value)
                {
                    comboBox_Interval.Text = s2;
                }
            }
            // The text is still empty here when no listed number matched value, so 10 of the
            // current unit is chosen instead; for example, 120分 switched to seconds exceeds 59 and
            // falls back to 10秒.
            if (comboBox_Interval.Text == "")
            {
                comboBox_Interval.Text = "10" + s;
            }
        }

        /// <summary>
        /// 記録終了日時を計算して返す。
        /// </summary>
        private DateTime GetRecEndDateTime()
        {
            bool isReserved = checkBox_Reserve.Checked;

            // 開始日時
            DateTime start = isReserved ? control_DateTimeUpDown_ReserveDate.Value : DateTime.Now;

            // 最大記録点数
            int point = Form_LogStickControlPanel_.LogStickModule.LogStickParameter.RecCondition.RecMaxPoint;

            // 点数計算に、予約時間も含めると、
            // LogStick記録開始設定液晶画面にある「記録終了日時」が、
            // LogStick記録開始設定応答OK後の時刻から計算される「記録終了」時刻に合わなくなるので
            // 予約时间分の点数（時間）を減らす。
            int pointx = isReserved ? point - 1 : point;

            int sec = GetDispIntervalValue();
            // The unit comes from the combo text, not the radios. Example: 100 points at 10分 with
            // no reservation gives 100 × 600 = 60000 seconds, 16 h 40 min after now; with a
            // reservation it is 99 × 600 seconds after the reserve time.
            if ((int)GetDispIntervalUnit() == UnitMin)
            {
                sec *= 60;
            }

            return start.AddSeconds(pointx * sec);
        }

        private Class_DateTimeUnit GetDispIntervalUnit()
        {
            // Any text containing 秒 counts as seconds; everything else, including empty text,
            // counts as minutes.
            return (Class_DateTimeUnit)(comboBox_Interval.Text.Contains("秒") ? UnitSec : UnitMin);
        }

        private int GetDispIntervalValue()
        {
            Class_DateTimeUnit unit = GetDispIntervalUnit();
            // Strips the unit's String_J text, which must be the same suffix DispInterval
            // appended, and parses what remains; Convert.ToInt32 throws FormatException if
            // anything non-numeric is left.
            return Convert.ToInt32(comboBox_Interval.Text.Replace(unit.String_J, ""));
        }

        private void Form_RecSetting_FormClosing(object sender, FormClosingEventArgs e)
        {
            // アラーム温度 上限温度
            radioButton_AlarmUpperOff.CheckedChanged -= new EventHandler(radioButton_AlarmUpper_CheckedChanged);
            // Removing with a new delegate works because delegates compare equal by target and
            // method, so these handlers no longer run once closing has begun.
            radioButton_AlarmUpperOn.CheckedChanged -= new EventHandler(radioButton_AlarmUpper_CheckedChanged);
            numericUpDown_AlarmUpper.ValueChanged -= new EventHandler(numericUpDown_AlarmUpper_ValueChanged);
            // 下限温度
            radioButton_AlarmLowerOff.CheckedChanged -= new EventHandler(radioButton_AlarmLower_CheckedChanged);
            radioButton_AlarmLowerOn.CheckedChanged -= new EventHandler(radioButton_AlarmLower_CheckedChanged);
            numericUpDown_AlarmLower.ValueChanged -= new EventHandler(numericUpDown_AlarmLower_ValueChanged);

            // 予約
            checkBox_Reserve.CheckedChanged -= new EventHandler(checkBox_Reserve_CheckedChanged);

            // 記録間隔單位
            radioButton_IntervalUnitSec.CheckedChanged -= new EventHandler(radioButton_IntervalUnit_CheckedChanged);
            radioButton_IntervalUnitMin.CheckedChanged -= new EventHandler(radioButton_IntervalUnit_CheckedChanged);

            // 記録時刻
            timer_clock.Enabled = false;
            // The timer is stopped before its handler is detached, so no further tick updates the
            // labels of a closing form.
            timer_clock.Tick -= new EventHandler(timer_clock_Tick);

            // MDI移動
            Form_Main.StateActiveChange -= new EventHandler(Form_LogStickControlPanel__StateActiveChange);
        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void button_set_Click(object sender, EventArgs e)
        {
            // 内部のパラメータユニットを生成する。
            Class_LogStickParameter lp = Form_LogStickControlPanel_.LogStickModule.GetNewParameter();

            // 認識名称
            lp.RecognitionName = (Class_ParameterIdentificationName)textBox_RecoName.Text; // control_RecoNameTextBox

            // 記録モード
            lp.RecMode = radioButton_RecModeOneTime.Checked ? Enum_RecMode.OneTime : Enum_RecMode.Loop;

            // lp is a new object from GetNewParameter, so the null check is repeated on it rather
            // than relying on the one made in InitSet.
            if (lp.Alarm != null)
            {
                // 上側アラーム設定を行う。
                lp.Alarm.Upper.OnOff = radioButton_AlarmUpperOn.Checked ? Enum_OnOff.ON : Enum_OnOff.OFF;
                lp.Alarm.Upper.Value = numericUpDown_AlarmUpper.Value;
                // 下側アラーム設定を行う。
                lp.Alarm.Lower.OnOff = radioButton_AlarmLowerOn.Checked ? Enum_OnOff.ON : Enum_OnOff.OFF;
                lp.Alarm.Lower.Value = numericUpDown_AlarmLower.Value;
            }

            // 記録間隔
            lp.ReservedInterval.Unit_ = lp.RecCondition.Interval.Unit_ = (Class_DateTimeUnit)(radioButton_IntervalUnitSec.Checked ? UnitSec : UnitMin);
            // The unit comes from the radio buttons and the number from the combo text, which
            // DispInterval keeps in step; the reserved and immediate intervals receive the same
            // values.
            lp.ReservedInterval.Value_ = lp.RecCondition.Interval.Value_ = GetDispIntervalValue();

            // 予約日時
            lp.ReservedDateTime = control_DateTimeUpDown_ReserveDate.Value;
            // 取得のタイミングを合わせるように、ここで、時刻取得
            lp.ClockDateTime = DateTime.Now;
            // 記録状態
            lp.Status_ = (Class_ParameterStat)(checkBox_Reserve.Checked ? ParameterStatReserved : ParameterStatRecStart);

            // Rejects a reservation less than one minute ahead of now. The check runs before
            // MyControls disables the form, so a rejection leaves it editable; for example, at
            // 10:00:30 a reservation of 10:01:20 gives 10:00:20, which is earlier than now, and is
            // refused.
            if (checkBox_Reserve.Checked == true)
            {
                // 記録予約開始時刻 - 1分 < 今
                if (lp.ReservedDateTime.AddMinutes(-1).Ticks
                    < DateTime.Now.Ticks)
                {
                    MessageBox.Show("予約開始は2分後以降の時刻を設定してください", "予約",
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    return;
                }
            }

            // Disables the form while the request is queued; RecStartEventHandler re-enables it
            // when the communication completes.
            MyControls = false;
            if (checkBox_Reserve.Checked == true)
            {
                Form_LogStickControlPanel_.LogStickModule.AddQueue_ReserveStart(lp, new ComminicationCompletedEventHandler(RecStartEventHandler));
            }
            else
            {
                Form_LogStickControlPanel_.LogStickModule.AddQueue_RecStart(lp, new ComminicationCompletedEventHandler(RecStartEventHandler));
            }
        }

        /// <summary>
        /// 記録開始等の通信結果から記録開始が成功した場合に本画面を閉じる。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"> 処理結果の正常または通信エラー </param>
        private void RecStartEventHandler(object sender, ComminicationCompletedEventArgs e)
        {
            // Closes only on normal completion; on an error the form stays open with its settings,
            // and MyControls is set back to true so the user can retry.
            if(e.AllCommunicationParameter.CompletedNormally)
            {
                Close();
            }
            MyControls = true;
        }

        /// <summary>
        /// MyControls
        /// 通信処理中はFalse、通信終了後はTrue
        /// </summary>
        protected bool MyControls
        {
            set
            {
                if (value == true)
                {
                    // 通信終了
                    Cursor = Cursors.Default;
                }
                else
                {
                    // 通信開始
                    Cursor = Cursors.WaitCursor;
                }
                // Only top-level controls are toggled, because WinForms child controls follow
                // their container's Enabled state; the timer is not a control and keeps running.
                foreach (Control ba in Controls)
                {
                    ba.Enabled = value;
                }
            }
        }

        private void Form_RecStart_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Releases the block set in the constructor; this runs on every close path, including
            // cancel, successful start and an MDI switch.
            Form_LogStickControlPanel_.OperationEnabled = true;
        }
    }
}
