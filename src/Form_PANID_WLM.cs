/*
 * A small tool window edits the PAN-ID of the module held by Form_WirelessMasterControlPanel_,
 * shown and typed as hex. While it is open it keeps that panel's OperationEnabled false and sets
 * it back to true when closed. It closes itself when the main form's active state changes.
 * Pressing set validates the text, writes the new value into a parameter copy and queues it to the
 * module. The controls stay disabled until the completion callback runs, which closes the window
 * on success.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QuaveZa
{
	/// <summary>
	/// ワイヤレスモジュールのPAN-ID設定フォーム
	/// </summary>
	public class  Form_PANID_WLM : Form
    {
        /// <summary>
        /// 必要なデザイナ変数。
        /// </summary>
        private System.Windows.Forms.Button button_set;
        private System.Windows.Forms.Button button_cancel;
        private System.Windows.Forms.TextBox textBox_panid;
        private System.ComponentModel.IContainer components;

		public Form_PANID_WLM()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();

            // Paired with the reset in Form_PANID_FormClosed, so the panel stays locked only while
            // this window exists.
            Form_WirelessMasterControlPanel_.OperationEnabled = false;
		}
        public static void ShowForm()
        {
            Form_PANID_WLM Form_PANID = new Form_PANID_WLM();
            Form_PANID.MdiParent = Form_Main.LoadedMainForm;
            Form_PANID.TopMost = true;
            Form_PANID.Show();
        }

        private void Form_PANID_Load(object sender, EventArgs e)
        {
            this.Icon = Class_AppStatus.AppIcon;
            this.Text = "PAN-ID設定";
            SetValue();
            // Added on load and removed in Form_PANID_FormClosed, so the static event stops
            // reaching this window once it is gone.
            Form_Main.StateActiveChange += new EventHandler(Form_WirelessMasterControlPanel__StateActiveChange);
        }

        private void Form_WirelessMasterControlPanel__StateActiveChange(object sender, EventArgs e)
        {
            // Any main-form state change closes the editor, which runs Form_PANID_FormClosed and
            // unlocks the panel.
            this.Close();
        }

        private bool ValueCheck()
        {
            // Because && short-circuits, Convert.ToInt32 runs only on text that IsHex accepted and
            // that is at most 8 digits long. For example, "FFFE" parses to 65534 and fails, while
            // "1A" parses to 26 and passes.
            if (Tools.IsHex(textBox_panid.Text) && textBox_panid.Text.Length <= 8 &&
                    Convert.ToInt32(textBox_panid.Text, 16) <= 0xFFFD)
            {
                return true;
            }
            else
            {
                MessageBox.Show("PAN-IDは 0000 ～ FFFD の範囲内で設定してください",
                    "PAN-ID",MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);
                // A rejected entry is replaced by the module's current PAN-ID rather than left in
                // the box.
                SetValue();
                return false;
            }
        }

        private void SetValue()
        {
            // X4 pads to at least four upper-case hex digits, so 26 shows as 001A.
            textBox_panid.Text = string.Format("{0:X4}", Form_WirelessMasterControlPanel_.LogStickModule.LogStickParameter.PAN_ID);
        }
        //閉じるとき
        private void Form_PANID_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
        //ボタンの操作
        private void button_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void button_set_Click(object sender, EventArgs e)
        {
            if (!ValueCheck())
            {
                return;
            }
            Class_WirelessMasterParameter NewMasterParameter = Form_WirelessMasterControlPanel_.LogStickModule.GetNewParameter();
            // Only the PAN-ID is changed on the object returned by GetNewParameter.
            NewMasterParameter.PAN_ID = Convert.ToInt32(textBox_panid.Text, 16);

            // Disabled until RecStartEventHandler runs, so set cannot be pressed again while the
            // request is queued.
            MyControls = false;

            Form_WirelessMasterControlPanel_.LogStickModule.AddQueue_SetPANID(NewMasterParameter, new ComminicationCompletedEventHandler(RecStartEventHandler));
        }

        private void RecStartEventHandler(object sender, ComminicationCompletedEventArgs e)
        {
            // On failure no message appears and the window stays open with the entered text.
            if (e.AllCommunicationParameter.CompletedNormally )
            {
                MessageBox.Show("設定しました", "設定", MessageBoxButtons.OK);
                this.Close();
            }
            // Re-enabled on both outcomes so a failed request can be retried.
            MyControls = true;
        }
        /// <summary>
        /// すべてのコントロールを操作不能にします
        /// </summary>
        protected bool MyControls
        {
            set
            {
                if (value)
                {
                    Cursor = Cursors.Default;
                }
                else
                {
                    Cursor = Cursors.WaitCursor;
                }
                // Only the form's direct children are toggled, which here are the two buttons and
                // the text box.
                foreach (object childControl in Controls)
                {
                    Control childCon = (Control)childControl;
                    childCon.Enabled = value;
                }
            }
        }
        //---------------------------------------------------------------------
        //  使用しているリソースをすべてクリーンアップします。
        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		//---------------------------------------------------------------------
		#region Windows フォーム デザイナ生成のコード
		//  デザイナ サポートに必要なメソッドです。
		private void InitializeComponent()
        {
            this.button_set = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.textBox_panid = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // button_set
            // 
            this.button_set.Location = new System.Drawing.Point(12, 37);
            this.button_set.Name = "button_set";
            this.button_set.Size = new System.Drawing.Size(106, 29);
            this.button_set.TabIndex = 3;
            this.button_set.Text = "設定";
            this.button_set.UseVisualStyleBackColor = true;
            this.button_set.Click += new System.EventHandler(this.button_set_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.Location = new System.Drawing.Point(124, 37);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(106, 29);
            this.button_cancel.TabIndex = 3;
            this.button_cancel.Text = "キャンセル";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // textBox_panid
            // 
            this.textBox_panid.Location = new System.Drawing.Point(71, 12);
            this.textBox_panid.Name = "textBox_panid";
            this.textBox_panid.Size = new System.Drawing.Size(100, 19);
            this.textBox_panid.TabIndex = 4;
            this.textBox_panid.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.textBox_panid.Leave += new System.EventHandler(this.textBox_panid_Leave);
            // 
            // Form_PANID_WLM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(245, 76);
            this.Controls.Add(this.button_set);
            this.Controls.Add(this.textBox_panid);
            this.Controls.Add(this.button_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Form_PANID_WLM";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form_PANID";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_PANID_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_PANID_FormClosed);
            this.Load += new System.EventHandler(this.Form_PANID_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private void Form_PANID_FormClosed(object sender, FormClosedEventArgs e)
        {
            // A new delegate with the same target and method still removes the one added in
            // Form_PANID_Load.
            Form_Main.StateActiveChange -= new EventHandler(Form_WirelessMasterControlPanel__StateActiveChange);
            Form_WirelessMasterControlPanel_.OperationEnabled = true;
        }

        private void textBox_panid_Leave(object sender, EventArgs e)
        {
 
        }
    }
}
