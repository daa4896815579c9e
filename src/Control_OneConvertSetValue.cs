 /*
  * A user control for editing one value set: a name, a unit, and an upper and lower bound. The
  * constructor makes the unit read-only by default and wires handlers that keep the upper bound at
  * least 0.01 above the lower. Value moves whole Class_OneConvertSetValue objects in and out of
  * the fields.
  */
 using System;
using System.Windows.Forms;

namespace QuaveZa
{
	public partial class Control_OneConvertSetValue : UserControl
	{
		/// <summary>
		/// Minimum gap kept between the upper and lower bounds.
		/// </summary>
		private decimal U_L_Wid = new decimal(0.01);


        public Control_OneConvertSetValue()
		{
			this.InitializeComponent();

			this.control_ValueUpDown_Upper.Enabled = true;
			this.control_ValueUpDown_Lower.Enabled = true;

            this.control_ValueUpDown_Upper.DispDigit = -2;
            this.control_ValueUpDown_Lower.DispDigit = -2;

            this.UnitInputEnabled = false;

			this.control_ValueUpDown_Upper.ValueChanged += new System.EventHandler(this.control_ValueUpDown_Upper_ValueChanged);
			this.control_ValueUpDown_Lower.ValueChanged += new System.EventHandler(this.control_ValueUpDown_Lower_ValueChanged);
			
		}
		#region エラー処理
		private void control_ValueUpDown_Lower_ValueChanged(object sender, EventArgs e)
		{
			// Pushes the upper bound up instead of rejecting the new lower; for example, lower
			// 5.00 with upper 5.00 gives upper 5.01.
			if (this.control_ValueUpDown_Upper.Value < this.control_ValueUpDown_Lower.Value + U_L_Wid)
			{
				this.control_ValueUpDown_Upper.Value = this.control_ValueUpDown_Lower.Value + U_L_Wid;
			}
		}

		private void control_ValueUpDown_Upper_ValueChanged(object sender, EventArgs e)
		{
			if (this.control_ValueUpDown_Lower.Value > this.control_ValueUpDown_Upper.Value - U_L_Wid)
			{
				this.control_ValueUpDown_Lower.Value = this.control_ValueUpDown_Upper.Value - U_L_Wid;
			}
		}
		#endregion
		#region publicなフィールド
		public Class_OneConvertSetValue Value
		{
			get
			{
				return new Class_OneConvertSetValue(this.textBox_Name.Text, this.textBox_Unit.Text, this.control_ValueUpDown_Upper.Value, this.control_ValueUpDown_Lower.Value);
			}
			set
			{
                // Name and unit go into both the label and the text box, so either one shows the
                // same text when visible. The getter reads the text boxes, so a hidden unit passes
                // through unchanged.
                this.label_Name.Text = this.textBox_Name.Text = value.Name;
                this.label_Unit.Text = this.textBox_Unit.Text =  value.Unit;

				this.control_ValueUpDown_Upper.Value = value.Upper;
				this.control_ValueUpDown_Lower.Value = value.Lower;
			}
		}
		public bool UnitInputEnabled
		{
			set
			{
			    // True shows the editable unit box and hides its read-only label.
			    this.textBox_Unit.Visible = value;
			    this.label_Unit.Visible = !value;
			}
		}

        #endregion
	}
}
