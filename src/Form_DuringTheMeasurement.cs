/*
 * Shows a notice window without a control box whose label blinks while a measurement runs.
 * ShowMessage creates the single shared instance on first use and shows it as an MDI child of the
 * main form. CloseMessage closes, disposes and clears it, so the next ShowMessage builds a fresh
 * one. The blink timer exists only between Load and FormClosing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QuaveZa
{
  public class Form_DuringTheMeasurement : Form
  {
    private Timer Timer_Brink;
    /// <summary>
    /// Null when no notice is open; repeated ShowMessage calls reuse this instance instead of
    /// opening a second window.
    /// </summary>
    private static Form_DuringTheMeasurement LoadedDuringTheMeasurement;
    private IContainer components;
    private Label label_DuringTheMeasurement;

    public Form_DuringTheMeasurement()
    {
      InitializeComponent();
    }

    public static void ShowMessage()
    {
      if (LoadedDuringTheMeasurement == null)
      {
        LoadedDuringTheMeasurement = new Form_DuringTheMeasurement();
      }
      LoadedDuringTheMeasurement.MdiParent = (Form) Form_Main.LoadedMainForm;
      LoadedDuringTheMeasurement.TopMost = true;
      LoadedDuringTheMeasurement.Show();
    }

    public static void CloseMessage()
    {
      if (LoadedDuringTheMeasurement == null)
        return;
      LoadedDuringTheMeasurement.Close();
      LoadedDuringTheMeasurement.Dispose();
      LoadedDuringTheMeasurement = (Form_DuringTheMeasurement) null;
    }

    private void Form_DuringTheMeasurement_Load(object sender, EventArgs e)
    {
      this.Timer_Brink = new Timer();
      this.Timer_Brink.Interval = 500;
      this.Timer_Brink.Tick += new EventHandler(this.Timer_Brink_Tick);
      this.Timer_Brink.Enabled = true;
    }

    private void Timer_Brink_Tick(object sender, EventArgs e)
    {
      // Toggling every 500 ms gives one on-off cycle per second.
      this.label_DuringTheMeasurement.Visible = !this.label_DuringTheMeasurement.Visible;
    }

    private void Form_DuringTheMeasurement_FormClosing(
      object sender,
      FormClosingEventArgs e)
    {
      this.Timer_Brink.Enabled = false;
      this.Timer_Brink.Tick -= new EventHandler(this.Timer_Brink_Tick);
      this.Timer_Brink.Dispose();
      // Cleared so that a new timer is created on the next Load.
      this.Timer_Brink = (Timer) null;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.label_DuringTheMeasurement = new Label();
      this.SuspendLayout();
      this.label_DuringTheMeasurement.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.label_DuringTheMeasurement.Font = new Font("MS UI Gothic", 20f, FontStyle.Regular, GraphicsUnit.Point, (byte) 128);
      this.label_DuringTheMeasurement.ForeColor = Color.DarkRed;
      this.label_DuringTheMeasurement.Location = new Point(12, 9);
      this.label_DuringTheMeasurement.Name = nameof (label_DuringTheMeasurement);
      this.label_DuringTheMeasurement.Size = new Size(120, 31);
      this.label_DuringTheMeasurement.TabIndex = 0;
      this.label_DuringTheMeasurement.Text = "測定中";
      this.label_DuringTheMeasurement.TextAlign = ContentAlignment.MiddleCenter;
      this.AutoScaleDimensions = new SizeF(6f, 12f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.BackColor = Color.White;
      this.ClientSize = new Size(144, 49);
      this.ControlBox = false;
      this.Controls.Add((Control) this.label_DuringTheMeasurement);
      this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
      this.Name = nameof (Form_DuringTheMeasurement);
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = "リアルタイム測定";
      this.FormClosing += new FormClosingEventHandler(this.Form_DuringTheMeasurement_FormClosing);
      this.Load += new EventHandler(this.Form_DuringTheMeasurement_Load);
      this.ResumeLayout(false);
    }
  }
}
