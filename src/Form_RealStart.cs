/*
 * Offers the interval as a drop-down list that is rebuilt for the chosen unit, then hands a
 * Class_Interval to Class_RealTime.RealStart. Seconds and minutes can be switched only in
 * inspection mode; otherwise the unit radio buttons stay hidden with minutes checked. A state
 * change raised by the main form closes the dialog.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace QuaveZa
{
	/// <summary>
	/// Dialog that picks the recording interval and starts real-time measurement; the main panel
	/// stays locked from construction until FormClosed, or until the measurement it started ends.
	/// </summary>
	public class Form_RealStart : Form
	{
		#region Vars
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBox_Interval;
		private System.Windows.Forms.ComboBox comboBox_Interval;
		private System.Windows.Forms.RadioButton radioButton_IntervalUnitMin;
		private System.Windows.Forms.RadioButton radioButton_IntervalUnitSec;
		private System.Windows.Forms.Button button_start;
		private System.Windows.Forms.Button button_cancel;
		private System.Windows.Forms.Label label1;
		#endregion
		public Form_RealStart()
		{
			//This call is required by the Forms designer. Do not remove.
			InitializeComponent();
			Form_LogStickControlPanel_.OperationEnabled = false;
		}
		
		
		
		void Form_RealStart_Load(object sender, System.EventArgs e)
		{
			this.Icon = Class_AppStatus.AppIcon;

			this.InitSet();
			Form_Main.StateActiveChange += Form_LogStickControlPanel__StateActiveChange;
		}
		
		
		void Form_LogStickControlPanel__StateActiveChange(object sender, System.EventArgs e)
		{
			this.Close();
		}
		
		public static void ShowForm()
		{
			var form = new Form_RealStart();
			form.MdiParent = Form_Main.LoadedMainForm;
			form.TopMost = true;
			form.Show();
		}
		private void InitSet()
		{
			this.radioButton_IntervalUnitSec.Checked = false;
			this.radioButton_IntervalUnitMin.Checked = true;
			this.radioButton_IntervalUnitSec.Visible = Class_AppStatus.InspectionMode;
			this.radioButton_IntervalUnitMin.Visible = Class_AppStatus.InspectionMode;
			
			this.comboBox_Interval.DropDownStyle = ComboBoxStyle.DropDownList;
			this.DispInterval(10);
			
			// The handlers are attached only after the initial checks and list are set, so that
			// setup does not trigger a rebuild.
			this.radioButton_IntervalUnitSec.CheckedChanged += radioButton_IntervalUnit_CheckedChanged;
			this.radioButton_IntervalUnitMin.CheckedChanged += radioButton_IntervalUnit_CheckedChanged;
			
		}
		
		
		/// <summary>
		/// Rebuilds the list from MinVal to MaxVal with the unit suffix and selects the entry equal
		/// to value. Outside inspection mode the minimum comes from the module's parameter; in
		/// inspection mode it is 1. Example: switching from 120 minutes to seconds finds no 120 in
		/// 1..59, so the fallback branch sets 10 with the seconds suffix.
		/// </summary>
		private void DispInterval(int value)
		{
			this.comboBox_Interval.Items.Clear();


			bool isUnitSec = this.radioButton_IntervalUnitSec.Checked;
			int MinVal = 1;
			if(! Class_AppStatus.InspectionMode){
				MinVal = (isUnitSec)? Form_LogStickControlPanel_.LogStickModule.LogStickParameter.MinIntervalSec: Form_LogStickControlPanel_.LogStickModule.LogStickParameter.MinIntervalMin;
			}
			int MaxVal = (isUnitSec)? 59:240;
			string Str = (isUnitSec)? "秒":"分";

			for(int i = MinVal; i <= MaxVal; i ++){
				string addStr = i.ToString() + Str;
				this.comboBox_Interval.Items.Add(addStr);
				if(i == value){
					this.comboBox_Interval.Text = addStr;
				}
			}
			if(this.comboBox_Interval.Text == ""){
				this.comboBox_Interval.Text = "10" + Str;
			}
		}
		void radioButton_IntervalUnit_CheckedChanged(object sender, System.EventArgs e)
		{
			this.DispInterval(this.GetDispIntervalValue());
		}
		

		private int GetDispIntervalValue()
		{
			Class_DateTimeUnit unit = this.GetDispIntervalUnit();
			// Removes the unit's String_J from the text and parses the rest. This depends on
			// String_J matching the suffix DispInterval appended; otherwise Convert.ToInt32 throws
			// FormatException.
			return Convert.ToInt32(this.comboBox_Interval.Text.Replace(unit.String_J, ""));
		}
		
		private Class_DateTimeUnit GetDispIntervalUnit()
		{
			return (comboBox_Interval.Text.Contains("秒"))? Class_DateTimeUnit.Second: Class_DateTimeUnit.Minute;
		}
		

		void button_start_Click(object sender, EventArgs e)
		{
			Class_Interval interval = new Class_Interval();
			// The unit comes from the radio button and the value from the list text; DispInterval
			// keeps the two in step whenever the unit changes.
			interval.Unit_ = (radioButton_IntervalUnitSec.Checked)? Class_DateTimeUnit.Second: Class_DateTimeUnit.Minute;
			interval.Value_ = this.GetDispIntervalValue();

			Class_RealTime.RealStart(interval);
			
			this.Close();
		}
		
		void button_cancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		

		void Form_RealStart_FormClosed(object sender, FormClosedEventArgs e)
		{
			Form_Main.StateActiveChange -= Form_LogStickControlPanel__StateActiveChange;
			// The panel stays locked while Class_RealTime.RealNow is true, for example after a
			// successful start from this dialog.
			Form_LogStickControlPanel_.OperationEnabled = !Class_RealTime.RealNow;
		}
		
		//This method is called by the Forms designer. Do not modify.
		protected override void Dispose(bool disposing)
		{
			if (disposing){
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}
		


		//This method is called by the Forms designer. Do not modify.
		private void InitializeComponent()
		{
			this.groupBox_Interval = new System.Windows.Forms.GroupBox();
			this.comboBox_Interval = new System.Windows.Forms.ComboBox();
			this.radioButton_IntervalUnitMin = new System.Windows.Forms.RadioButton();
			this.radioButton_IntervalUnitSec = new System.Windows.Forms.RadioButton();
			this.button_start = new System.Windows.Forms.Button();
			this.button_cancel = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.groupBox_Interval.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox_Interval
			// 
			this.groupBox_Interval.Controls.Add(this.comboBox_Interval);
			this.groupBox_Interval.Location = new System.Drawing.Point(12, 12);
			this.groupBox_Interval.Name = "groupBox_Interval";
			this.groupBox_Interval.Size = new System.Drawing.Size(125, 48);
			this.groupBox_Interval.TabIndex = 3;
			this.groupBox_Interval.TabStop = false;
			this.groupBox_Interval.Text = "記録間隔";
			// 
			// comboBox_Interval
			// 
			this.comboBox_Interval.FormattingEnabled = true;
			this.comboBox_Interval.Location = new System.Drawing.Point(6, 18);
			this.comboBox_Interval.Name = "comboBox_Interval";
			this.comboBox_Interval.Size = new System.Drawing.Size(113, 20);
			this.comboBox_Interval.TabIndex = 3;
			// 
			// radioButton_IntervalUnitMin
			// 
			this.radioButton_IntervalUnitMin.AutoSize = true;
			this.radioButton_IntervalUnitMin.Location = new System.Drawing.Point(184, 31);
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
			this.radioButton_IntervalUnitSec.Location = new System.Drawing.Point(143, 31);
			this.radioButton_IntervalUnitSec.Name = "radioButton_IntervalUnitSec";
			this.radioButton_IntervalUnitSec.Size = new System.Drawing.Size(35, 16);
			this.radioButton_IntervalUnitSec.TabIndex = 3;
			this.radioButton_IntervalUnitSec.TabStop = true;
			this.radioButton_IntervalUnitSec.Text = "秒";
			this.radioButton_IntervalUnitSec.UseVisualStyleBackColor = true;
			// 
			// button_start
			// 
			this.button_start.Location = new System.Drawing.Point(26, 89);
			this.button_start.Name = "button_start";
			this.button_start.Size = new System.Drawing.Size(100, 30);
			this.button_start.TabIndex = 4;
			this.button_start.Text = "測定開始";
			this.button_start.UseVisualStyleBackColor = true;
			this.button_start.Click += new System.EventHandler(this.button_start_Click);
			// 
			// button_cancel
			// 
			this.button_cancel.Location = new System.Drawing.Point(143, 89);
			this.button_cancel.Name = "button_cancel";
			this.button_cancel.Size = new System.Drawing.Size(100, 30);
			this.button_cancel.TabIndex = 4;
			this.button_cancel.Text = "キャンセル";
			this.button_cancel.UseVisualStyleBackColor = true;
			this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 63);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(234, 12);
			this.label1.TabIndex = 6;
			this.label1.Text = "※リアルタイム測定は50万点で記録停止します。";
			// 
			// Form_RealStart
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(267, 131);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.radioButton_IntervalUnitSec);
			this.Controls.Add(this.radioButton_IntervalUnitMin);
			this.Controls.Add(this.button_cancel);
			this.Controls.Add(this.button_start);
			this.Controls.Add(this.groupBox_Interval);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form_RealStart";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "リアルタイム測定";
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_RealStart_FormClosed);
			this.Load += new System.EventHandler(this.Form_RealStart_Load);
			this.groupBox_Interval.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
	}
}
