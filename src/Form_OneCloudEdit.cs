/*
 * Builds a fixed-size dialog in code with four labelled text boxes for a cloud terminal's name,
 * token, module and remarks, filled from an existing setting or left empty for a new one. EditInfo
 * shows it modally and copies the four texts into a new settings object only when OK closes it, so
 * the object passed in is never changed.
 */
using System.Windows.Forms;

namespace QuaveZa
{
    /// <summary>
    /// クラウド端末の登録・編集: name, token, module and remarks of one terminal.
    /// </summary>
    public class Form_OneCloudEdit : Form
    {
        /// <summary>
        /// Index 0 is the name, 1 the token, 2 the module and 3 the remarks; EditInfo reads them
        /// back by these indexes.
        /// </summary>
        private readonly TextBox[] textBoxes = new TextBox[4];

        private Form_OneCloudEdit(Class_CloudSettingOneParameter current)
        {
            Text = current == null ? "端末登録" : "端末編集";
            Icon = Class_AppStatus.AppIcon;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(360, 170);
            string[] titles = { "名称", "トークン", "モジュール", "備考" };
            string[] values = current == null ? new[] { "", "", "", "" }
                                              : new[] { current.Name, current.Token, current.Module, current.Remarks };
            for (int i = 0; i < titles.Length; i++)
            {
                // Rows sit 28 pixels apart, each label 3 pixels lower than its box so the texts
                // line up.
                Controls.Add(new Label { Text = titles[i], Location = new System.Drawing.Point(12, 15 + 28 * i), AutoSize = true });
                textBoxes[i] = new TextBox { Text = values[i], Location = new System.Drawing.Point(100, 12 + 28 * i), Width = 248 };
                Controls.Add(textBoxes[i]);
            }
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new System.Drawing.Point(192, 132) };
            Button cancel = new Button { Text = "キャンセル", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(273, 132) };
            Controls.Add(ok);
            Controls.Add(cancel);
            // Enter acts as OK and Esc as Cancel; the buttons' DialogResult closes the dialog.
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>
        /// Asks for a terminal's settings, starting from current (null adds a new one). Returns a
        /// new object, or null when cancelled.
        /// </summary>
        public static Class_CloudSettingOneParameter EditInfo(Class_CloudSettingOneParameter current)
        {
            using (Form_OneCloudEdit form = new Form_OneCloudEdit(current))
            {
                // The texts are read inside the using block, before the form is disposed.
                if (form.ShowDialog() != DialogResult.OK) return null;
                return new Class_CloudSettingOneParameter
                {
                    Name = form.textBoxes[0].Text,
                    Token = form.textBoxes[1].Text,
                    Module = form.textBoxes[2].Text,
                    Remarks = form.textBoxes[3].Text,
                };
            }
        }
    }
}
