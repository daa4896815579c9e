/*
 * A static, single-instance progress window. ShowProgress locks the control panel, creates and
 * shows the form, and listens for main-form state changes. SetProgress updates the bar and the
 * caption. EndProgress raises the end flag, closes and disposes the form, stops listening and
 * unlocks the panel. The form cancels every close attempt until that flag is set, so closing goes
 * through EndProgress, either directly or through a state change.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace QuaveZa
{
	public class Form_Progress : Form
	{
		//Fieldフィールドメンバ変数
		private string __Title = "";		//このFormのタイトル変数


		//フラグフィールド変数
		//とじるフラグ
		private static bool __EndFlag = false;
		/// <summary>
		/// Holds the one shown instance, or null when none is open; SetProgress does nothing while
		/// it is null.
		/// </summary>
		private static Form_Progress loadedProgress = null;



		//構築要素
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Timer timer1;

		
		//コンストラクタ
		public Form_Progress(string Title)
		{
			//This call is required by the Forms designer. Do not remove.
			InitializeComponent();
			__Title = Title;
			progressBar1.Minimum = 0;
			progressBar1.Maximum = 100;
			progressBar1.Value = 0;
		}
		private void __SetProgress(int __Progress)
		{
			progressBar1.Value = __Progress;
			// Example: a Title of "Saving" with 40 gives the caption "Saving  40%".
			this.Text = __Title + "  " + __Progress.ToString() + "%";
		}
		private static void Form_LogStickControlPanel__StateActiveChange(object sender, EventArgs e)
		{
			EndProgress();
		}
		
		public static void ShowProgress(string Title)
		{
			Form_LogStickControlPanel_.OperationEnabled = false;
			Form_Progress.__EndFlag = false;
			loadedProgress = new Form_Progress(Title);
			loadedProgress.MdiParent = Form_Main.LoadedMainForm;
			loadedProgress.TopMost = true;
			loadedProgress.Show();
			// Each ShowProgress adds one subscription of this static handler, and each EndProgress
			// removes one.
			Form_Main.StateActiveChange += Form_LogStickControlPanel__StateActiveChange;
		}
		
		
		public static void EndProgress()
		{
			Form_Progress.__EndFlag = true;
			if(loadedProgress != null){
				loadedProgress.__SetProgress(100);
				loadedProgress.Close();
				loadedProgress.Dispose();
				loadedProgress = null;
			}
			Form_Main.StateActiveChange -= Form_LogStickControlPanel__StateActiveChange;
			Form_LogStickControlPanel_.OperationEnabled = true;
		}
		
		
		public static void SetProgress(int Progress)
		{
			// Negative values become 0, but values above 100 are not limited here, and ProgressBar
			// throws for a Value above Maximum, so callers must keep Progress at or below 100.
			if(Progress < 0){
				Progress = 0;
			}
			if(Form_Progress.loadedProgress == null){
				return;
			}
			loadedProgress.__SetProgress(Progress);
		}

		void Form_Progress_FormClosing(object sender, FormClosingEventArgs e)
		{
			e.Cancel = ! Form_Progress.__EndFlag;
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Progress));
			this.progressBar1 = new System.Windows.Forms.ProgressBar();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// progressBar1
			// 
			resources.ApplyResources(this.progressBar1, "progressBar1");
			this.progressBar1.Name = "progressBar1";
			// 
			// Form_Progress
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ControlBox = false;
			this.Controls.Add(this.progressBar1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form_Progress";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_Progress_FormClosing);
			this.ResumeLayout(false);
		}
	}
}
