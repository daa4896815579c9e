namespace QuaveZa
{
    partial class Form_ConvertSelect
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージアセットが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.button_Before = new System.Windows.Forms.Button();
            this.button_After = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button_Before
            // 
            this.button_Before.Location = new System.Drawing.Point(12, 12);
            this.button_Before.Name = "button_Before";
            this.button_Before.Size = new System.Drawing.Size(153, 26);
            this.button_Before.TabIndex = 1;
            this.button_Before.Text = "変換前のデータ";
            this.button_Before.UseVisualStyleBackColor = true;
            this.button_Before.Click += new System.EventHandler(this.button_Before_Click);
            // 
            // button_After
            // 
            this.button_After.Location = new System.Drawing.Point(12, 44);
            this.button_After.Name = "button_After";
            this.button_After.Size = new System.Drawing.Size(153, 26);
            this.button_After.TabIndex = 2;
            this.button_After.Text = "変換後のデータ";
            this.button_After.UseVisualStyleBackColor = true;
            this.button_After.Click += new System.EventHandler(this.button_After_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.Location = new System.Drawing.Point(100, 76);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(65, 26);
            this.button_cancel.TabIndex = 0;
            this.button_cancel.Text = "ｷｬﾝｾﾙ";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // Form_ConvertSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(177, 114);
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.button_After);
            this.Controls.Add(this.button_Before);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_ConvertSelect";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "保存データ選択";
            this.ResumeLayout(false);

        }

        #endregion

		private System.Windows.Forms.Button button_Before;
		private System.Windows.Forms.Button button_After;
		private System.Windows.Forms.Button button_cancel;
	}
}
