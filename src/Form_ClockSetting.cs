/*
 * Shows a live clock and, on request, queues a command that sets the logger module's clock to the
 * PC time. The control panel's operations stay locked while the dialog exists: the constructor
 * disables them and FormClosed turns them back on. A state change raised by the main form closes
 * the dialog. A 100 ms timer, wired in Load and unwired in FormClosing, keeps the label current.
 * The set button passes the queued command a callback that closes the dialog once the transfer
 * ends normally.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace QuaveZa
{
	public class Form_ClockSetting : Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBox_clock;
		private System.Windows.Forms.Label label_clock;
		private System.Windows.Forms.Button button_set;
		private System.Windows.Forms.Button button_cancel;
		private System.Windows.Forms.Timer timer_clock;
		public Form_ClockSetting()
		{
			//This call is required by the Forms designer. Do not remove.
			InitializeComponent();
			// The panel is locked in the constructor rather than in Load, so it is blocked even
			// before the form is shown; FormClosed is the only place here that unlocks it.
			Form_LogStickControlPanel_.OperationEnabled = false;
		}

		
		public static void ShowForm()
		{
            var form = new Form_ClockSetting();
            form.MdiParent = Form_Main.LoadedMainForm;
            form.TopMost = true;
			form.Show();
		}
		void Form_ClockSetting_Load(object sender, System.EventArgs e)
		{
			this.Icon = Class_AppStatus.AppIcon;
			this.Text = "時計設定";

			this.InitSet();
			Form_Main.StateActiveChange += Form_LogStickControlPanel__StateActiveChange;
		}

		
		void Form_LogStickControlPanel__StateActiveChange(object sender, System.EventArgs e)
		{
			this.Close();
		}


		private void InitSet()
		{
			timer_clock.Tick += timer_clock_Tick;
			timer_clock.Interval = 100;
			timer_clock.Enabled = true;
		}
		
		
		void Form_ClockSetting_FormClosing(object sender, FormClosingEventArgs e)
		{
			timer_clock.Enabled = false;
			timer_clock.Tick -= timer_clock_Tick;
		}
		
		
		void timer_clock_Tick(object sender, EventArgs e)
		{
			label_clock.Text = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
		}
		
		void button_cancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		
		void button_set_Click(object sender, EventArgs e)
		{
			Class_LogStickParameter parameter = Form_LogStickControlPanel_.LogStickModule.GetNewParameter();
			// The time is fixed at the click, before the command enters the queue, so any delay
			// before it is sent is not reflected in the value.
			parameter.ClockDateTime = DateTime.Now;
			
			this.MyControls = false;
			// Controls stay disabled under a wait cursor until the callback runs, so a second
			// command cannot be queued from this dialog in the meantime.
			Form_LogStickControlPanel_.LogStickModule.AddQueue_SetClock(parameter, RecStartEventHandler);
		}
		
		
		private void RecStartEventHandler(object sender,ComminicationCompletedEventArgs e)
		{
			// On failure the dialog stays open and the controls are re-enabled so the user can
			// retry; on success the dialog closes first.
			if(e.AllCommunicationParameter.CompletedNormally){
				MessageBox.Show("設定しました", "設定", MessageBoxButtons.OK);
				this.Close();
			}
			this.MyControls = true;
		}
		
		protected bool MyControls
		{
			set
			{
				if(value == true){
					this.Cursor = Cursors.Default;
				}
				else{
					this.Cursor = Cursors.WaitCursor;
				}
				// Only direct children are toggled; the clock label inside the group box follows
				// its parent's Enabled state.
				foreach(Control cnt in this.Controls){
					cnt.Enabled = value;
				}
			}
		}



		void Form_ClockSetting_FormClosed(object sender, FormClosedEventArgs e)
		{
			Form_LogStickControlPanel_.OperationEnabled = true;
			Form_Main.StateActiveChange -= Form_LogStickControlPanel__StateActiveChange;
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
			this.components = new System.ComponentModel.Container();
			this.groupBox_clock = new System.Windows.Forms.GroupBox();
			this.label_clock = new System.Windows.Forms.Label();
			this.button_set = new System.Windows.Forms.Button();
			this.button_cancel = new System.Windows.Forms.Button();
			this.timer_clock = new System.Windows.Forms.Timer(this.components);
			this.groupBox_clock.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox_clock
			// 
			this.groupBox_clock.Controls.Add(this.label_clock);
			this.groupBox_clock.Location = new System.Drawing.Point(48, 12);
			this.groupBox_clock.Name = "groupBox_clock";
			this.groupBox_clock.Size = new System.Drawing.Size(134, 45);
			this.groupBox_clock.TabIndex = 0;
			this.groupBox_clock.TabStop = false;
			this.groupBox_clock.Text = "時計";
			// 
			// label_clock
			// 
			this.label_clock.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
						| System.Windows.Forms.AnchorStyles.Left) 
						| System.Windows.Forms.AnchorStyles.Right)));
			this.label_clock.Location = new System.Drawing.Point(6, 15);
			this.label_clock.Name = "label_clock";
			this.label_clock.Size = new System.Drawing.Size(122, 27);
			this.label_clock.TabIndex = 0;
			this.label_clock.Text = "2000/01/01 00:00:00";
			this.label_clock.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// button_set
			// 
			this.button_set.Location = new System.Drawing.Point(12, 63);
			this.button_set.Name = "button_set";
			this.button_set.Size = new System.Drawing.Size(106, 29);
			this.button_set.TabIndex = 3;
			this.button_set.Text = "設定";
			this.button_set.UseVisualStyleBackColor = true;
			this.button_set.Click += new System.EventHandler(this.button_set_Click);
			// 
			// button_cancel
			// 
			this.button_cancel.Location = new System.Drawing.Point(124, 63);
			this.button_cancel.Name = "button_cancel";
			this.button_cancel.Size = new System.Drawing.Size(106, 29);
			this.button_cancel.TabIndex = 3;
			this.button_cancel.Text = "キャンセル";
			this.button_cancel.UseVisualStyleBackColor = true;
			this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
			// 
			// Form_ClockSetting
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(245, 103);
			this.Controls.Add(this.button_cancel);
			this.Controls.Add(this.button_set);
			this.Controls.Add(this.groupBox_clock);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "Form_ClockSetting";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Form_ClockSetting";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_ClockSetting_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_ClockSetting_FormClosed);
			this.Load += new System.EventHandler(this.Form_ClockSetting_Load);
			this.groupBox_clock.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
