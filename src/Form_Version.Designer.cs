namespace QuaveZa
{
    partial class Form_Version
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.label_Company = new System.Windows.Forms.Label();
            this.button_OK = new System.Windows.Forms.Button();
            this.label_AppVersion = new System.Windows.Forms.Label();
            this.pictureBox_LOGO = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_LOGO)).BeginInit();
            this.SuspendLayout();
            // 
            // label_Company
            // 
            this.label_Company.AutoSize = true;
            this.label_Company.Location = new System.Drawing.Point(12, 68);
            this.label_Company.Name = "label_Company";
            this.label_Company.Size = new System.Drawing.Size(150, 12);
            this.label_Company.TabIndex = 0;
            this.label_Company.Text = "ｻﾝﾌﾟﾙ電子";
            // 
            // button_OK
            // 
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_OK.Location = new System.Drawing.Point(291, 53);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(103, 25);
            this.button_OK.TabIndex = 1;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // label_AppVersion
            // 
            this.label_AppVersion.AutoSize = true;
            this.label_AppVersion.Location = new System.Drawing.Point(192, 26);
            this.label_AppVersion.Name = "label_AppVersion";
            this.label_AppVersion.Size = new System.Drawing.Size(127, 12);
            this.label_AppVersion.TabIndex = 0;
            this.label_AppVersion.Text = "ｱﾌﾟﾘｹｰｼｮﾝｿﾌﾄ ﾊﾞｰｼﾞｮﾝ";
            // 
            // pictureBox_LOGO
            // 
            this.pictureBox_LOGO.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.pictureBox_LOGO.Location = new System.Drawing.Point(12, 12);
            this.pictureBox_LOGO.Name = "pictureBox_LOGO";
            this.pictureBox_LOGO.Size = new System.Drawing.Size(174, 50);
            this.pictureBox_LOGO.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox_LOGO.TabIndex = 2;
            this.pictureBox_LOGO.TabStop = false;
            // 
            // Form_Version
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_OK;
            this.ClientSize = new System.Drawing.Size(406, 89);
            this.Controls.Add(this.pictureBox_LOGO);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.label_AppVersion);
            this.Controls.Add(this.label_Company);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Version";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ﾊﾞｰｼﾞｮﾝ";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_LOGO)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_Company;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Label label_AppVersion;
        private System.Windows.Forms.PictureBox pictureBox_LOGO;
    }
}
