/*
 * Shows the PC's current time, refreshed every 100 ms, and on the set button queues a set-clock
 * request on the shared LogStickModule, closing with a message once it completes normally.
 * Form_WirelessMasterControlPanel_.OperationEnabled stays false from construction until
 * FormClosed. Load hooks the static Form_Main.StateActiveChange event to close this window, and
 * FormClosing unhooks it, since the static event would otherwise keep the closed form reachable.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QuaveZa
{
  public class Form_ClockSetting_WLM : Form
  {
    private IContainer components;
    private GroupBox groupBox_clock;
    private Label label_clock;
    private Button button_set;
    private Button button_cancel;
    private Timer timer_clock;

    public Form_ClockSetting_WLM()
    {
      this.InitializeComponent();
      Form_WirelessMasterControlPanel_.OperationEnabled = false;
    }

    /// <summary>
    /// Opens modeless as an MDI child of the main form; the caller gets no result and keeps no
    /// reference.
    /// </summary>
    public static void ShowForm()
    {
      new Form_ClockSetting_WLM()
      {
        MdiParent = ((Form) Form_Main.LoadedMainForm),
        TopMost = true
      }.Show();
    }

    private void Form_ClockSetting_WLM_Load(object sender, EventArgs e)
    {
      this.Icon = Class_AppStatus.AppIcon;
      this.Text = "時計設定";
      this.InitSet();
      Form_Main.StateActiveChange += new EventHandler(this.Form_WirelessMasterControlPanel__StateActiveChange);
    }

    private void Form_WirelessMasterControlPanel__StateActiveChange(
      object sender,
      EventArgs e)
    {
      this.Close();
    }

    private void InitSet()
    {
      this.timer_clock.Tick += new EventHandler(this.timer_clock_Tick);
      this.timer_clock.Interval = 100;
      this.timer_clock.Enabled = true;
    }

    private void Form_ClockSetting_WLM_FormClosing(
      object sender,
      FormClosingEventArgs e)
    {
      this.timer_clock.Enabled = false;
      this.timer_clock.Tick -= new EventHandler(this.timer_clock_Tick);
      Form_Main.StateActiveChange -= new EventHandler(this.Form_WirelessMasterControlPanel__StateActiveChange);
    }

    private void timer_clock_Tick(object sender, EventArgs e)
    {
      this.label_clock.Text = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
    }

    private void button_cancel_Click(object sender, EventArgs e)
    {
      this.Close();
    }

    private void button_set_Click(object sender, EventArgs e)
    {
      // Disables the controls and shows the wait cursor until the completion handler runs, so a
      // second request can't be queued meanwhile.
      this.MyControls = false;
      Form_WirelessMasterControlPanel_.LogStickModule.AddQueue_SetClock(new ComminicationCompletedEventHandler(this.RecStartEventHandler));
    }

    private void RecStartEventHandler(
      object sender,
      ComminicationCompletedEventArgs e)
    {
      // On failure the form stays open with its controls re-enabled so the user can retry or
      // cancel; on success Close runs first and the controls are still re-enabled on the closing
      // form.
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
        // Only the form's direct children are toggled; the label inside the group box follows its
        // container's Enabled state.
        foreach (object control in this.Controls)
          ((Control) control).Enabled = value;
      }
    }

    private void Form_ClockSetting_WLM_FormClosed(object sender, FormClosedEventArgs e)
    {
      Form_WirelessMasterControlPanel_.OperationEnabled = true;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.components = (IContainer) new Container();
      this.groupBox_clock = new GroupBox();
      this.label_clock = new Label();
      this.button_set = new Button();
      this.button_cancel = new Button();
      this.timer_clock = new Timer(this.components);
      this.groupBox_clock.SuspendLayout();
      this.SuspendLayout();
      this.groupBox_clock.Controls.Add((Control) this.label_clock);
      this.groupBox_clock.Location = new Point(48, 12);
      this.groupBox_clock.Name = nameof (groupBox_clock);
      this.groupBox_clock.Size = new Size(134, 45);
      this.groupBox_clock.TabIndex = 0;
      this.groupBox_clock.TabStop = false;
      this.groupBox_clock.Text = "時計";
      this.label_clock.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      this.label_clock.Location = new Point(6, 15);
      this.label_clock.Name = nameof (label_clock);
      this.label_clock.Size = new Size(122, 27);
      this.label_clock.TabIndex = 0;
      this.label_clock.Text = "2000/01/01 00:00:00";
      this.label_clock.TextAlign = ContentAlignment.MiddleCenter;
      this.button_set.Location = new Point(12, 63);
      this.button_set.Name = nameof (button_set);
      this.button_set.Size = new Size(106, 29);
      this.button_set.TabIndex = 3;
      this.button_set.Text = "設定";
      this.button_set.UseVisualStyleBackColor = true;
      this.button_set.Click += new EventHandler(this.button_set_Click);
      this.button_cancel.Location = new Point(124, 63);
      this.button_cancel.Name = nameof (button_cancel);
      this.button_cancel.Size = new Size(106, 29);
      this.button_cancel.TabIndex = 3;
      this.button_cancel.Text = "キャンセル";
      this.button_cancel.UseVisualStyleBackColor = true;
      this.button_cancel.Click += new EventHandler(this.button_cancel_Click);
      this.AutoScaleDimensions = new SizeF(6f, 12f);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.ClientSize = new Size(245, 103);
      this.Controls.Add((Control) this.button_cancel);
      this.Controls.Add((Control) this.button_set);
      this.Controls.Add((Control) this.groupBox_clock);
      this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
      this.Name = nameof (Form_ClockSetting_WLM);
      this.StartPosition = FormStartPosition.CenterScreen;
      this.Text = nameof (Form_ClockSetting_WLM);
      this.FormClosing += new FormClosingEventHandler(this.Form_ClockSetting_WLM_FormClosing);
      this.FormClosed += new FormClosedEventHandler(this.Form_ClockSetting_WLM_FormClosed);
      this.Load += new EventHandler(this.Form_ClockSetting_WLM_Load);
      this.groupBox_clock.ResumeLayout(false);
      this.ResumeLayout(false);
    }
  }
}
