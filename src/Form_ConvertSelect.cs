/*
 * Shows a modal dialog with three choices and reports which button was pressed. The choice is
 * passed back through a static field, so each call resets it before showing the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuaveZa
{
	public partial class Form_ConvertSelect : Form
	{
		private static Enum_ConvertSelect ConvertSelect;
		
		public Form_ConvertSelect()
		{
			this.InitializeComponent();

			this.Icon = QuaveZa.Class_AppStatus.AppIcon;
		}

		public static Enum_ConvertSelect GetConvertSelect()
		{
			// Closing the window without pressing a button leaves this default in place.
			ConvertSelect = Enum_ConvertSelect.Cancel;

			Form_ConvertSelect form = new Form_ConvertSelect();
			form.ShowDialog();

			return ConvertSelect;
		}
		private void button_Before_Click(object sender, EventArgs e)
		{
			ConvertSelect = Enum_ConvertSelect.Before;
			// Closes the form through the same path as cancel, after the choice has been stored.
			this.button_cancel_Click(sender, e);
		}

		private void button_After_Click(object sender, EventArgs e)
		{
			ConvertSelect = Enum_ConvertSelect.After;
			this.button_cancel_Click(sender, e);
		}

		private void button_cancel_Click(object sender, EventArgs e)
		{
			this.Close();
			base.Dispose();
		}
	}
}
