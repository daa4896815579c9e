/*
 * Edits whether the wireless master uploads to the cloud and at what hour and minute. InitSet
 * fills the controls from the module's current LogStickParameter. The set button copies them into
 * the object from GetNewParameter and queues it with AddQueue_SetCloudMode. The form closes once
 * the completion callback reports normal completion.
 * Form_WirelessMasterControlPanel_.OperationEnabled is false from construction until FormClosed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QuaveZa
{
  public class Form_CloudUploadSetting_WLM : Form
  {
    private IContainer components;
    private Button button_set;
    private Button button_cancel;
    private RadioButton radioButton_yes;
    private RadioButton radioButton_no;
    private NumericUpDown numericUpDown_hour;
    private NumericUpDown numericUpDown_min;
    private Label label1;
    private Label label2;
    private Label label;

    public Form_CloudUploadSetting_WLM()
    {
      this.InitializeComponent();
      Form_WirelessMasterControlPanel_.OperationEnabled = false;
    }

    public static void ShowForm()
    {
      new Form_CloudUploadSetting_WLM()
      {
        MdiParent = ((Form) Form_Main.LoadedMainForm),
        TopMost = true
      }.Show();
    }

    private void Form_CloudUploadSetting_WLM_Load(object sender, EventArgs e)
    {
      this.Icon = Class_AppStatus.AppIcon;
      this.Text = "クラウドアップロードモード設定";
      this.InitSet();
    }

    private void InitSet()
    {
      Class_WirelessMasterParameter wirelessMasterParameter = Form_WirelessMasterControlPanel_.LogStickModule.LogStickParameter;
      // Both radio buttons are set to opposite values, so exactly one starts checked.
      this.radioButton_yes.Checked = wirelessMasterParameter.SKREnabled;
      this.radioButton_no.Checked = !wirelessMasterParameter.SKREnabled;
      // Assigning Value raises ValueChanged, so a stored hour outside 0..23 gets wrapped by the
      // handler below. A stored value below -100 or above 100 would throw instead, because those
      // are the control's Minimum and its default Maximum.
      this.numericUpDown_hour.Value = (Decimal) wirelessMasterParameter.SKRUpHour;
      this.numericUpDown_min.Value = (Decimal) wirelessMasterParameter.SKRUpMinute;
    }

    private void Form_CloudUploadSetting_WLM_FormClosing(
      object sender,
      FormClosingEventArgs e)
    {
    }

    private void button_cancel_Click(object sender, EventArgs e)
    {
      this.Close();
    }

    private void button_set_Click(object sender, EventArgs e)
    {
      Class_WirelessMasterParameter newParameter = Form_WirelessMasterControlPanel_.LogStickModule.GetNewParameter();
      newParameter.SKREnabled = this.radioButton_yes.Checked;
      // The wrapping handlers keep these in 0..23 and 0..59 by the time the button is pressed.
      newParameter.SKRUpHour = (int) this.numericUpDown_hour.Value;
      newParameter.SKRUpMinute = (int) this.numericUpDown_min.Value;
      this.MyControls = false;
      Form_WirelessMasterControlPanel_.LogStickModule.AddQueue_SetCloudMode(newParameter, new ComminicationCompletedEventHandler(this.RecStartEventHandler));
    }

    private void RecStartEventHandler(
      object sender,
      ComminicationCompletedEventArgs e)
    {
      // Only a normal completion shows the message and closes; otherwise the controls are
      // re-enabled for another try.
      if (e.AllCommunicationParameter.CompletedNormally)
      {
        MessageBox.Show("設定しました", "設定", MessageBoxButtons.OK);
        this.Close();
      }
      this.MyControls = true;
    }

    protected bool MyControls
    {
      set
      {
        if (value)
          this.Cursor = Cursors.Default;
        else
          this.Cursor = Cursors.WaitCursor;
        foreach (object control in this.Controls)
          ((Control) control).Enabled = value;
      }
    }

    private void Form_CloudUploadSetting_WLM_FormClosed(
      object sender,
      FormClosedEventArgs e)
    {
      Form_WirelessMasterControlPanel_.OperationEnabled = true;
    }

    private void groupBox_RecMode_Enter(object sender, EventArgs e)
    {
    }

    private void numericUpDown_hour_ValueChanged(object sender, EventArgs e)
    {
      // Wraps like a clock: stepping up from 23 gives 24, which becomes 0, and stepping down from
      // 0 gives -1, which becomes 23. The designer's Minimum of -100 is what lets the control step
      // below zero. Setting Value here raises ValueChanged once more, and that call finds the
      // value in range and stops.
      if (this.numericUpDown_hour.Value > 23M)
        this.numericUpDown_hour.Value = 0M;
      else if (this.numericUpDown_hour.Value < 0M)
        this.numericUpDown_hour.Value = 23M;
    }

    private void numericUpDown_min_ValueChanged(object sender, EventArgs e)
    {
      // Same wrap for minutes: 60 becomes 0 and -1 becomes 59.
      if (this.numericUpDown_min.Value > 59M)
        this.numericUpDown_min.Value = 0M;
      else if (this.numericUpDown_min.Value < 0M)
        this.numericUpDown_min.Value = 59M;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.button_set = new Button();
      this.button_cancel = new Button();
      this.radioButton_yes = new RadioButton();
      this.radioButton_no = new RadioButton();
      this.numericUpDown_hour = new NumericUpDown();
      this.numericUpDown_min = new NumericUpDown();
      this.label1 = new Label();
      this.label2 = new Label();
      this.label = new Label();
      this.numericUpDown_hour.BeginInit();
      this.numericUpDown_min.BeginInit();
      this.SuspendLayout();
      this.button_set.Location = new Point(31, 103);
      this.button_set.Name = nameof (button_set);
      this.button_set.Size = new Size(76, 29);
      this.button_set.TabIndex = 3;
      this.button_set.Text = "設定";
      this.button_set.UseVisualStyleBackColor = true;
      this.button_set.Click += new EventHandler(this.button_set_Click);
      this.button_cancel.Location = new Point(127, 103);
      this.button_cancel.Name = nameof (button_cancel);
      this.button_cancel.Size = new Size(76, 29);
      this.button_cancel.TabIndex = 3;
      this.button_cancel.Text = "キャンセル";
      this.button_cancel.UseVisualStyleBackColor = true;
      this.button_cancel.Click += new EventHandler(this.button_cancel_Click);
      this.radioButton_yes.AutoSize = true;
      this.radioButton_yes.Location = new Point(12, 12);
      this.radioButton_yes.Name = nameof (radioButton_yes);
      this.radioButton_yes.Size = new Size(95, 16);
      this.radioButton_yes.TabIndex = 4;
      this.radioButton_yes.TabStop = true;
      this.radioButton_yes.Text = "アップロードする";
      this.radioButton_yes.UseVisualStyleBackColor = true;
      this.radioButton_no.AutoSize = true;
      this.radioButton_no.Location = new Point(113, 12);
      this.radioButton_no.Name = nameof (radioButton_no);
      this.radioButton_no.Size = new Size(105, 16);
      this.radioButton_no.TabIndex = 5;
      this.radioButton_no.TabStop = true;
      this.radioButton_no.Text = "アップロードしない";
      this.radioButton_no.UseVisualStyleBackColor = true;
      this.numericUpDown_hour.Location = new Point(31, 61);
      this.numericUpDown_hour.Minimum = -100M;
      this.numericUpDown_hour.Name = nameof (numericUpDown_hour);
      this.numericUpDown_hour.Size = new Size(51, 19);
      this.numericUpDown_hour.TabIndex = 6;
      this.numericUpDown_hour.ValueChanged += new EventHandler(this.numericUpDown_hour_ValueChanged);
      this.numericUpDown_min.Location = new Point(120, 61);
      this.numericUpDown_min.Minimum = -100M;
      this.numericUpDown_min.Name = nameof (numericUpDown_min);
      this.numericUpDown_min.Size = new Size(51, 19);
      this.numericUpDown_min.TabIndex = 6;
      this.numericUpDown_min.ValueChanged += new EventHandler(this.numericUpDown_min_ValueChanged);
      this.label1.AutoSize = true;
      this.label1.Location = new Point(88, 68);
      this.label1.Name = nameof (label1);
      this.label1.Size = new Size(17, 12);
      this.label1.TabIndex = 7;
      this.label1.Text = "時";
      this.label2.AutoSize = true;
      this.label2.Location = new Point(177, 68);
      this.label2.Name = nameof (label2);
      this.label2.Size = new Size(17, 12);
      this.label2.TabIndex = 7;
      this.label2.Text = "分";
      this.label.AutoSize = true;
      this.label.Location = new Point(29, 46);
      this.label.Name = nameof (label);
      this.label.Size = new Size(82, 12);
      this.label.TabIndex = 8;
      this.label.Text = "アップロード時間";
      this.AutoScaleDimensions = new SizeF(6f, 12f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(233, 146);
      this.Controls.Add((Control) this.label);
      this.Controls.Add((Control) this.label2);
      this.Controls.Add((Control) this.label1);
      this.Controls.Add((Control) this.numericUpDown_min);
      this.Controls.Add((Control) this.numericUpDown_hour);
      this.Controls.Add((Control) this.radioButton_yes);
      this.Controls.Add((Control) this.radioButton_no);
      this.Controls.Add((Control) this.button_cancel);
      this.Controls.Add((Control) this.button_set);
      this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
      this.Name = nameof (Form_CloudUploadSetting_WLM);
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = nameof (Form_CloudUploadSetting_WLM);
      this.FormClosing += new FormClosingEventHandler(this.Form_CloudUploadSetting_WLM_FormClosing);
      this.FormClosed += new FormClosedEventHandler(this.Form_CloudUploadSetting_WLM_FormClosed);
      this.Load += new EventHandler(this.Form_CloudUploadSetting_WLM_Load);
      this.numericUpDown_hour.EndInit();
      this.numericUpDown_min.EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
