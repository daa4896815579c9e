/*
 * Edits the recognition name held in the logger module's parameter and sends it as a queued
 * command. The control panel is locked from construction until FormClosed, and a main-form state
 * change closes the dialog. Load copies the current name into the text box. The set button casts
 * the text to Class_ParameterIdentificationName, disables the controls and queues the change. The
 * completion callback closes the dialog on a normal finish or re-enables the controls so the user
 * can retry.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace QuaveZa
{
	public class Form_RecoNameSetting : Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.GroupBox groupBox_RecoName;
		private System.Windows.Forms.Button button_set;
		private System.Windows.Forms.Button button_cancel;
		private control_RecoNameTextBox textBox_RecoName;
		public Form_RecoNameSetting()
		{
			//This call is required by the Forms designer. Do not remove.
			InitializeComponent();
			Form_LogStickControlPanel_.OperationEnabled = false;
		}

		
        public static void ShowForm()
        {
			var form = new Form_RecoNameSetting();
			form.MdiParent = Form_Main.LoadedMainForm;
			form.TopMost = true;
			form.Show();
		}
		void Form_IdentificationNameSetting_Load(object sender, System.EventArgs e)
        {
			this.Icon = Class_AppStatus.AppIcon;
			this.Text = "認識名称設定";

			this.InitSet();
			Form_Main.StateActiveChange += Form_LogStickControlPanel__StateActiveChange;
		}

		
        void Form_LogStickControlPanel__StateActiveChange(object sender, System.EventArgs e)
		{
			this.Close();
		}


		private void InitSet()
		{
			Class_LogStickParameter parameter = Form_LogStickControlPanel_.LogStickModule.LogStickParameter;
			// The text box is filled from LogStickParameter, while button_set writes into a
			// separate object obtained from GetNewParameter.
			this.textBox_RecoName.Text = (string)parameter.RecognitionName;
		}
		void Form_IdentificationNameSetting_FormClosing(object sender, FormClosingEventArgs e)
		{
		}
		void button_cancel_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		void button_set_Click(object sender, EventArgs e)
		{
			Class_LogStickParameter parameter = Form_LogStickControlPanel_.LogStickModule.GetNewParameter();
			// The text goes through the explicit cast with no check in this dialog.
			parameter.RecognitionName = (Class_ParameterIdentificationName)this.textBox_RecoName.Text;
			
			this.MyControls = false;
			Form_LogStickControlPanel_.LogStickModule.AddQueue_SetIdentificationName(parameter, RecStartEventHandler);
		}

		
		private void RecStartEventHandler(object sender,ComminicationCompletedEventArgs e)
		{
			// On success a message is shown and the dialog closes; the MyControls call after this
			// block runs in either case.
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
				// Only direct children are switched; the text box follows its group box.
				foreach(Control cnt in this.Controls){
					cnt.Enabled = value;
				}
			}
		}
		void Form_IdentificationNameSetting_FormClosed(object sender, FormClosedEventArgs e)
		{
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
			this.groupBox_RecoName = new System.Windows.Forms.GroupBox();
			this.textBox_RecoName = new QuaveZa.control_RecoNameTextBox();
			this.button_set = new System.Windows.Forms.Button();
			this.button_cancel = new System.Windows.Forms.Button();
			this.groupBox_RecoName.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox_RecoName
			// 
			this.groupBox_RecoName.Controls.Add(this.textBox_RecoName);
			this.groupBox_RecoName.Location = new System.Drawing.Point(89, 12);
			this.groupBox_RecoName.Name = "groupBox_RecoName";
			this.groupBox_RecoName.Size = new System.Drawing.Size(72, 45);
			this.groupBox_RecoName.TabIndex = 1;
			this.groupBox_RecoName.TabStop = false;
			this.groupBox_RecoName.Text = "認識名称";
			// 
			// textBox_RecoName
			// 
			this.textBox_RecoName.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.textBox_RecoName.Location = new System.Drawing.Point(6, 18);
			this.textBox_RecoName.Name = "textBox_RecoName";
			this.textBox_RecoName.Size = new System.Drawing.Size(60, 19);
			this.textBox_RecoName.TabIndex = 0;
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
			// Form_IdentificationNameSetting
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(243, 102);
			this.Controls.Add(this.button_cancel);
			this.Controls.Add(this.button_set);
			this.Controls.Add(this.groupBox_RecoName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "Form_IdentificationNameSetting";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Form_IdentificationNameSetting";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_IdentificationNameSetting_FormClosing);
			this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_IdentificationNameSetting_FormClosed);
			this.Load += new System.EventHandler(this.Form_IdentificationNameSetting_Load);
			this.groupBox_RecoName.ResumeLayout(false);
			this.groupBox_RecoName.PerformLayout();
			this.ResumeLayout(false);

		}
	}
}
