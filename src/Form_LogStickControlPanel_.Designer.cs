namespace QuaveZa
{
    partial class Form_LogStickControlPanel_
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        private void InitializeComponent()
        {
            this.label_State = new System.Windows.Forms.Label();
            this.control_ClockLabel = new QuaveZa.Control_ClockLabel();
            this.controls_Infomation = new QuaveZa.Controls_Infomation();
            this.panel_Top = new System.Windows.Forms.Panel();
            this.panel_Top.SuspendLayout();
            this.SuspendLayout();
            // 
            // label_State
            // 
            this.label_State.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_State.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold);
            this.label_State.Name = "label_State";
            this.label_State.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // control_ClockLabel
            // 
            this.control_ClockLabel.Dock = System.Windows.Forms.DockStyle.Right;
            this.control_ClockLabel.Name = "control_ClockLabel";
            this.control_ClockLabel.Size = new System.Drawing.Size(150, 30);
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.label_State);
            this.panel_Top.Controls.Add(this.control_ClockLabel);
            this.panel_Top.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel_Top.Name = "panel_Top";
            this.panel_Top.Size = new System.Drawing.Size(384, 30);
            // 
            // controls_Infomation
            // 
            this.controls_Infomation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.controls_Infomation.Name = "controls_Infomation";
            this.controls_Infomation.TabIndex = 0;
            // 
            // Form_LogStickControlPanel_
            // 
            this.ClientSize = new System.Drawing.Size(384, 461);
            this.Controls.Add(this.controls_Infomation);
            this.Controls.Add(this.panel_Top);
            this.Name = "Form_LogStickControlPanel_";
            this.Text = "ロガー操作パネル";
            this.Load += new System.EventHandler(this.Form_LogStickControlPanel__Load);
            this.panel_Top.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Label label_State;
        private Control_ClockLabel control_ClockLabel;
        private Controls_Infomation controls_Infomation;
        private System.Windows.Forms.Panel panel_Top;
    }
}
