/*
 * Modal dialog that sets whether temperatures are shown in Fahrenheit or Celsius. The two radio
 * buttons start from the stored FahrenheitEnabled flag. Only OK writes the choice back and calls
 * Save. The constructor is private, so ShowForm is the only way in, and it disposes the form after
 * use.
 */
using System.Windows.Forms;

namespace QuaveZa
{
    /// <summary>
    /// 温度単位設定: ℃ or °F, kept in Class_LogStickSetting.FahrenheitEnabled.
    /// </summary>
    public class Form_TempModeSetting : Form
    {
        private readonly RadioButton radioButton_C = new RadioButton { Text = "摂氏 (℃)", Location = new System.Drawing.Point(20, 15), AutoSize = true };
        private readonly RadioButton radioButton_F = new RadioButton { Text = "華氏 (°F)", Location = new System.Drawing.Point(20, 40), AutoSize = true };

        private Form_TempModeSetting()
        {
            Text = "設定";
            Icon = Class_AppStatus.AppIcon;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(220, 110);
            radioButton_F.Checked = Class_LogStickSetting.FahrenheitEnabled;
            // Exactly one button is checked at the start. Since both share one parent, WinForms
            // keeps them mutually exclusive after that.
            radioButton_C.Checked = !radioButton_F.Checked;
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new System.Drawing.Point(52, 75) };
            Button cancel = new Button { Text = "キャンセル", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(133, 75) };
            Controls.AddRange(new Control[] { radioButton_C, radioButton_F, ok, cancel });
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public static void ShowForm()
        {
            using (Form_TempModeSetting form = new Form_TempModeSetting())
            {
                // Cancel, Esc (through CancelButton) and closing the window all return something
                // other than OK, so the stored flag is left unchanged.
                if (form.ShowDialog() != DialogResult.OK) return;
                Class_LogStickSetting.FahrenheitEnabled = form.radioButton_F.Checked;
                // Save runs after the assignment, so it sees the new value.
                Class_LogStickSetting.Save();
            }
        }
    }
}
