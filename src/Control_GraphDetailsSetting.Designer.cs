namespace QuaveZa
{
    partial class Control_GraphDetailsSetting
    {
        /// <summary>
        /// 必要なデザイナー変数です。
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

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox_DispRangeChangeMode = new System.Windows.Forms.GroupBox();
            this.button_DispRangeReset = new System.Windows.Forms.Button();
            this.radioButtonOneCH = new System.Windows.Forms.RadioButton();
            this.radioButton_AllCH = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox_DispRangeChangeMode.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_DispRangeChangeMode
            // 
            this.groupBox_DispRangeChangeMode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_DispRangeChangeMode.Controls.Add(this.button_DispRangeReset);
            this.groupBox_DispRangeChangeMode.Controls.Add(this.radioButtonOneCH);
            this.groupBox_DispRangeChangeMode.Controls.Add(this.radioButton_AllCH);
            this.groupBox_DispRangeChangeMode.Location = new System.Drawing.Point(416, 414);
            this.groupBox_DispRangeChangeMode.Name = "groupBox_DispRangeChangeMode";
            this.groupBox_DispRangeChangeMode.Size = new System.Drawing.Size(198, 42);
            this.groupBox_DispRangeChangeMode.TabIndex = 3;
            this.groupBox_DispRangeChangeMode.TabStop = false;
            this.groupBox_DispRangeChangeMode.Text = "表示範囲変更";
            // 
            // button_DispRangeReset
            // 
            this.button_DispRangeReset.Location = new System.Drawing.Point(114, 14);
            this.button_DispRangeReset.Name = "button_DispRangeReset";
            this.button_DispRangeReset.Size = new System.Drawing.Size(72, 20);
            this.button_DispRangeReset.TabIndex = 1;
            this.button_DispRangeReset.Text = "リセット";
            this.button_DispRangeReset.UseVisualStyleBackColor = true;
            this.button_DispRangeReset.Click += new System.EventHandler(this.button_DispRangeReset_Click);
            // 
            // radioButtonOneCH
            // 
            this.radioButtonOneCH.AutoSize = true;
            this.radioButtonOneCH.Location = new System.Drawing.Point(63, 18);
            this.radioButtonOneCH.Name = "radioButtonOneCH";
            this.radioButtonOneCH.Size = new System.Drawing.Size(45, 16);
            this.radioButtonOneCH.TabIndex = 0;
            this.radioButtonOneCH.TabStop = true;
            this.radioButtonOneCH.Text = "1CH";
            this.radioButtonOneCH.UseVisualStyleBackColor = true;
            this.radioButtonOneCH.CheckedChanged += new System.EventHandler(this.radioButtonOneCH_CheckedChanged);
            // 
            // radioButton_AllCH
            // 
            this.radioButton_AllCH.AutoSize = true;
            this.radioButton_AllCH.Location = new System.Drawing.Point(6, 18);
            this.radioButton_AllCH.Name = "radioButton_AllCH";
            this.radioButton_AllCH.Size = new System.Drawing.Size(51, 16);
            this.radioButton_AllCH.TabIndex = 0;
            this.radioButton_AllCH.TabStop = true;
            this.radioButton_AllCH.Text = "全CH";
            this.radioButton_AllCH.UseVisualStyleBackColor = true;
            this.radioButton_AllCH.CheckedChanged += new System.EventHandler(this.radioButton_AllCH_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(611, 405);
            this.panel1.TabIndex = 2;
            // 
            // Control_GraphDetailsSetting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox_DispRangeChangeMode);
            this.Controls.Add(this.panel1);
            this.Name = "Control_GraphDetailsSetting";
            this.Size = new System.Drawing.Size(617, 459);
            this.groupBox_DispRangeChangeMode.ResumeLayout(false);
            this.groupBox_DispRangeChangeMode.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox_DispRangeChangeMode;
        private System.Windows.Forms.Button button_DispRangeReset;
        private System.Windows.Forms.RadioButton radioButtonOneCH;
        private System.Windows.Forms.RadioButton radioButton_AllCH;
        private System.Windows.Forms.Panel panel1;
    }
}
