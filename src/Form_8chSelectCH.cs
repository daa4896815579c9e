/*
 * Shows a modal picker of eight channels and returns the chosen zero-based index, or -1 when the
 * dialog closes without the start button. The choice travels out through a static field because
 * the form is already disposed when ShowForm returns.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QuaveZa
{
  public class Form_8chSelectCH : Form
  {
    private static int Select_CH = -1;
    private IContainer components;
    private ComboBox comboBox_ch;
    private Button button_Start;
    private Button button2;

    public Form_8chSelectCH()
    {
      InitializeComponent();
    }

    public static int ShowForm()
    {
      // Reset first so that cancelling or closing the window returns -1 rather than an earlier
      // choice.
      Select_CH = -1;
      Form_8chSelectCH formCh = new Form_8chSelectCH();
      formCh.ShowDialog();
      formCh.Dispose();
      return Select_CH;
    }

    private void Form_8chSelectCH_Load(object sender, EventArgs e)
    {
      this.comboBox_ch.Items.Clear();
      for (int index = 0; index < 8; ++index)
        this.comboBox_ch.Items.Add((object) ("CH" + (index + 1).ToString()));
      this.comboBox_ch.SelectedIndex = 0;
    }

    private void button_Start_Click(object sender, EventArgs e)
    {
      // Zero-based: the item "CH3" gives 2.
      Form_8chSelectCH.Select_CH = this.comboBox_ch.SelectedIndex;
      this.Close();
    }

    private void button2_Click(object sender, EventArgs e)
    {
      this.Close();
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.comboBox_ch = new ComboBox();
      this.button_Start = new Button();
      this.button2 = new Button();
      this.SuspendLayout();
      this.comboBox_ch.FormattingEnabled = true;
      this.comboBox_ch.Location = new Point(30, 12);
      this.comboBox_ch.Name = nameof (comboBox_ch);
      this.comboBox_ch.Size = new Size(121, 20);
      this.comboBox_ch.TabIndex = 0;
      this.button_Start.Location = new Point(12, 38);
      this.button_Start.Name = nameof (button_Start);
      this.button_Start.Size = new Size(75, 23);
      this.button_Start.TabIndex = 1;
      this.button_Start.Text = "記録開始";
      this.button_Start.UseVisualStyleBackColor = true;
      this.button_Start.Click += new EventHandler(this.button_Start_Click);
      this.button2.Location = new Point(93, 38);
      this.button2.Name = nameof (button2);
      this.button2.Size = new Size(75, 23);
      this.button2.TabIndex = 1;
      this.button2.Text = "キャンセル";
      this.button2.UseVisualStyleBackColor = true;
      this.button2.Click += new EventHandler(this.button2_Click);
      this.AutoScaleDimensions = new SizeF(6f, 12f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(179, 72);
      this.Controls.Add((Control) this.button2);
      this.Controls.Add((Control) this.button_Start);
      this.Controls.Add((Control) this.comboBox_ch);
      this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = nameof (Form_8chSelectCH);
      this.StartPosition = FormStartPosition.CenterParent;
      this.Text = "CH 選択";
      this.Load += new EventHandler(this.Form_8chSelectCH_Load);
      this.ResumeLayout(false);
    }
  }
}
