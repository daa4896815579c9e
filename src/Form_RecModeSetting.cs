/*
 * Lets the user choose one-time or loop recording and sends the choice to the logger module as a
 * queued command. The constructor locks the control panel, FormClosed unlocks it, and a main-form
 * state change closes the dialog. Load shows the module's current mode. The set button disables
 * the controls and queues a new parameter with a completion callback. That callback closes the
 * dialog on a normal finish or re-enables the controls otherwise.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace QuaveZa
{
	public class Form_RecModeSetting : Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBox_RecMode;
		private System.Windows.Forms.RadioButton radioButton_RecModelLoop;
		private System.Windows.Forms.RadioButton radioButton_RecModeOneTime;
		private System.Windows.Forms.Button button_set;
		private System.Windows.Forms.Button button_cancel;
		#region "フォーム関連"
		public Form_RecModeSetting()
		{
			//This call is required by the Forms designer. Do not remove.
			InitializeComponent();
			Form_LogStickControlPanel_.OperationEnabled = false;
		}

		
        public static void ShowForm()
        {
			var form = new Form_RecModeSetting();
			form.MdiParent = Form_Main.LoadedMainForm;
			form.TopMost = true;
			form.Show();
		}
		void Form_RecModeSetting_Load(object sender, System.EventArgs e)
		{
			this.Icon = Class_AppStatus.AppIcon;
			this.Text = "記録モード設定";

			this.InitSet();
			Form_Main.StateActiveChange += Form_LogStickControlPanel__StateActiveChange;
		}

		
        void Form_LogStickControlPanel__StateActiveChange(object sender, System.EventArgs e)
		{
			this.Close();
		}
		#endregion
		
		
		
		private void InitSet()
		{
			Class_LogStickParameter parameter = Form_LogStickControlPanel_.LogStickModule.LogStickParameter;
			// If the current mode is neither value, both buttons stay unchecked.
			this.radioButton_RecModeOneTime.Checked = (parameter.RecMode == Enum_RecMode.OneTime);
			this.radioButton_RecModelLoop.Checked = (parameter.RecMode == Enum_RecMode.Loop);
		}
		void Form_RecModeSetting_FormClosing(object sender, FormClosingEventArgs e)
		{
		}
		void button_cancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		void button_set_Click(object sender, EventArgs e)
		{
			Class_LogStickParameter parameter = Form_LogStickControlPanel_.LogStickModule.GetNewParameter();
			// Any state other than one-time checked sends Loop, including the case where neither
			// button is checked.
			parameter.RecMode = (this.radioButton_RecModeOneTime.Checked)? Enum_RecMode.OneTime: Enum_RecMode.Loop;
			
			// Controls stay disabled under a wait cursor until the callback runs, so a second
			// command cannot be queued from this dialog in the meantime.
			this.MyControls = false;
			Form_LogStickControlPanel_.LogStickModule.AddQueue_SetRecMode(parameter, RecStartEventHandler);
		}

		
		private void RecStartEventHandler(object sender,ComminicationCompletedEventArgs e)
		{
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
				// Only direct children are toggled; the radio buttons inside the group box follow
				// the group box's Enabled state.
				foreach(Control cnt in this.Controls){
					cnt.Enabled = value;
				}
			}
		}
		void Form_RecModeSetting_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Unsubscribing here stops later state changes from calling Close on a dialog that has
			// already closed.
			Form_Main.StateActiveChange -= Form_LogStickControlPanel__StateActiveChange;
			Form_LogStickControlPanel_.OperationEnabled = true;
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
			this.groupBox_RecMode = new System.Windows.Forms.GroupBox();
			this.radioButton_RecModeOneTime = new System.Windows.Forms.RadioButton();
			this.radioButton_RecModelLoop = new System.Windows.Forms.RadioButton();
			this.button_set = new System.Windows.Forms.Button();
			this.button_cancel = new System.Windows.Forms.Button();
			this.groupBox_RecMode.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox_RecMode
			// 
			this.groupBox_RecMode.Controls.Add(this.radioButton_RecModeOneTime);
			this.groupBox_RecMode.Controls.Add(this.radioButton_RecModelLoop);
			this.groupBox_RecMode.Location = new System.Drawing.Point(12, 12);
			this.groupBox_RecMode.Name = "groupBox_RecMode";
			this.groupBox_RecMode.Size = new System.Drawing.Size(212, 46);
			this.groupBox_RecMode.TabIndex = 2;
			this.groupBox_RecMode.TabStop = false;
			this.groupBox_RecMode.Text = "記録モード";
			// 
			// radioButton_RecModeOneTime
			// 
			this.radioButton_RecModeOneTime.AutoSize = true;
			this.radioButton_RecModeOneTime.Location = new System.Drawing.Point(21, 18);
			this.radioButton_RecModeOneTime.Name = "radioButton_RecModeOneTime";
			this.radioButton_RecModeOneTime.Size = new System.Drawing.Size(68, 16);
			this.radioButton_RecModeOneTime.TabIndex = 3;
			this.radioButton_RecModeOneTime.TabStop = true;
			this.radioButton_RecModeOneTime.Text = "ワンタイム";
			this.radioButton_RecModeOneTime.UseVisualStyleBackColor = true;
			// 
			// radioButton_RecModelLoop
			// 
			this.radioButton_RecModelLoop.AutoSize = true;
			this.radioButton_RecModelLoop.Location = new System.Drawing.Point(114, 18);
			this.radioButton_RecModelLoop.Name = "radioButton_RecModelLoop";
			this.radioButton_RecModelLoop.Size = new System.Drawing.Size(52, 16);
			this.radioButton_RecModelLoop.TabIndex = 3;
			this.radioButton_RecModelLoop.TabStop = true;
			this.radioButton_RecModelLoop.Text = "ループ";
			this.radioButton_RecModelLoop.UseVisualStyleBackColor = true;
			// 
			// button_set
			// 
			this.button_set.Location = new System.Drawing.Point(12, 64);
			this.button_set.Name = "button_set";
			this.button_set.Size = new System.Drawing.Size(106, 29);
			this.button_set.TabIndex = 3;
			this.button_set.Text = "設定";
			this.button_set.UseVisualStyleBackColor = true;
			this.button_set.Click += new System.EventHandler(this.button_set_Click);
			// 
			// button_cancel
			// 
			this.button_cancel.Location = new System.Drawing.Point(124, 64);
			this.button_cancel.Name = "button_cancel";
			this.button_cancel.Size = new System.Drawing.Size(106, 29);
			this.button_cancel.TabIndex = 3;
			this.button_cancel.Text = "キャンセル";
			this.button_cancel.UseVisualStyleBackColor = true;
			this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
			// 
			// Form_RecModeSetting
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(241, 104);
			this.Controls.Add(this.button_cancel);
			this.Controls.Add(this.button_set);
			this.Controls.Add(this.groupBox_RecMode);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "Form_RecModeSetting";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Form_RecModeSetting";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_RecModeSetting_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_RecModeSetting_FormClosed);
			this.Load += new System.EventHandler(this.Form_RecModeSetting_Load);
			this.groupBox_RecMode.ResumeLayout(false);
			this.groupBox_RecMode.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
