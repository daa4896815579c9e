namespace QuaveZa
{
    partial class Form_RecoNameSetting_WLM
    {
        private System.ComponentModel.IContainer components = null;
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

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
            // Form_RecoNameSetting_WLM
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

        #endregion

        private System.Windows.Forms.GroupBox groupBox_RecoName;
        private System.Windows.Forms.Button button_set;
        private System.Windows.Forms.Button button_cancel;
        private control_RecoNameTextBox textBox_RecoName;
    }
}
