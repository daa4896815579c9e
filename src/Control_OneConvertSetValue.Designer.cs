namespace QuaveZa
{
    partial class Control_OneConvertSetValue
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
        /// このメソッドの内容をコード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.label_T_Unit = new System.Windows.Forms.Label();
            this.label_T_Upper = new System.Windows.Forms.Label();
            this.label_T_Lower = new System.Windows.Forms.Label();
            this.textBox_Unit = new System.Windows.Forms.TextBox();
            this.label_Unit = new System.Windows.Forms.Label();
            this.control_ValueUpDown_Lower = new QuaveZa.Control_ValueUpDown();
            this.control_ValueUpDown_Upper = new QuaveZa.Control_ValueUpDown();
            this.label_T_Name = new System.Windows.Forms.Label();
            this.textBox_Name = new System.Windows.Forms.TextBox();
            this.label_Name = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label_T_Unit
            // 
            this.label_T_Unit.AutoSize = true;
            this.label_T_Unit.Location = new System.Drawing.Point(3, 31);
            this.label_T_Unit.Name = "label_T_Unit";
            this.label_T_Unit.Size = new System.Drawing.Size(29, 12);
            this.label_T_Unit.TabIndex = 1;
            this.label_T_Unit.Text = "単位";
            // 
            // label_T_Upper
            // 
            this.label_T_Upper.AutoSize = true;
            this.label_T_Upper.Location = new System.Drawing.Point(3, 57);
            this.label_T_Upper.Name = "label_T_Upper";
            this.label_T_Upper.Size = new System.Drawing.Size(29, 12);
            this.label_T_Upper.TabIndex = 1;
            this.label_T_Upper.Text = "上限";
            // 
            // label_T_Lower
            // 
            this.label_T_Lower.AutoSize = true;
            this.label_T_Lower.Location = new System.Drawing.Point(3, 86);
            this.label_T_Lower.Name = "label_T_Lower";
            this.label_T_Lower.Size = new System.Drawing.Size(29, 12);
            this.label_T_Lower.TabIndex = 1;
            this.label_T_Lower.Text = "下限";
            // 
            // textBox_Unit
            // 
            this.textBox_Unit.Location = new System.Drawing.Point(38, 28);
            this.textBox_Unit.Name = "textBox_Unit";
            this.textBox_Unit.Size = new System.Drawing.Size(89, 19);
            this.textBox_Unit.TabIndex = 2;
            // 
            // label_Unit
            // 
            this.label_Unit.AutoSize = true;
            this.label_Unit.Location = new System.Drawing.Point(38, 31);
            this.label_Unit.Name = "label_Unit";
            this.label_Unit.Size = new System.Drawing.Size(35, 12);
            this.label_Unit.TabIndex = 3;
            this.label_Unit.Text = "label1";
            // 
            // control_ValueUpDown_Lower
            // 
            this.control_ValueUpDown_Lower.Enabled = false;
            this.control_ValueUpDown_Lower.Location = new System.Drawing.Point(38, 82);
            this.control_ValueUpDown_Lower.MaxValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.control_ValueUpDown_Lower.MinValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.control_ValueUpDown_Lower.Name = "control_ValueUpDown_Lower";
            this.control_ValueUpDown_Lower.Size = new System.Drawing.Size(89, 20);
            this.control_ValueUpDown_Lower.TabIndex = 0;
            this.control_ValueUpDown_Lower.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // control_ValueUpDown_Upper
            // 
            this.control_ValueUpDown_Upper.Enabled = false;
            this.control_ValueUpDown_Upper.Location = new System.Drawing.Point(38, 53);
            this.control_ValueUpDown_Upper.MaxValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            0});
            this.control_ValueUpDown_Upper.MinValue = new decimal(new int[] {
            -1,
            -1,
            -1,
            -2147483648});
            this.control_ValueUpDown_Upper.Name = "control_ValueUpDown_Upper";
            this.control_ValueUpDown_Upper.Size = new System.Drawing.Size(89, 20);
            this.control_ValueUpDown_Upper.TabIndex = 0;
            this.control_ValueUpDown_Upper.Value = new decimal(new int[] {
            0,
            0,
            0,
            0});
            // 
            // label_T_Name
            // 
            this.label_T_Name.AutoSize = true;
            this.label_T_Name.Location = new System.Drawing.Point(3, 6);
            this.label_T_Name.Name = "label_T_Name";
            this.label_T_Name.Size = new System.Drawing.Size(29, 12);
            this.label_T_Name.TabIndex = 1;
            this.label_T_Name.Text = "名称";
            // 
            // textBox_Name
            // 
            this.textBox_Name.Location = new System.Drawing.Point(38, 3);
            this.textBox_Name.Name = "textBox_Name";
            this.textBox_Name.Size = new System.Drawing.Size(89, 19);
            this.textBox_Name.TabIndex = 2;
            // 
            // label_Name
            // 
            this.label_Name.AutoSize = true;
            this.label_Name.Location = new System.Drawing.Point(38, 6);
            this.label_Name.Name = "label_Name";
            this.label_Name.Size = new System.Drawing.Size(35, 12);
            this.label_Name.TabIndex = 3;
            this.label_Name.Text = "label1";
            // 
            // Control_OneConvertSetValue
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label_Name);
            this.Controls.Add(this.label_Unit);
            this.Controls.Add(this.textBox_Name);
            this.Controls.Add(this.textBox_Unit);
            this.Controls.Add(this.label_T_Lower);
            this.Controls.Add(this.label_T_Name);
            this.Controls.Add(this.label_T_Upper);
            this.Controls.Add(this.label_T_Unit);
            this.Controls.Add(this.control_ValueUpDown_Lower);
            this.Controls.Add(this.control_ValueUpDown_Upper);
            this.Name = "Control_OneConvertSetValue";
            this.Size = new System.Drawing.Size(144, 112);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

		private QuaveZa.Control_ValueUpDown control_ValueUpDown_Upper;
		private System.Windows.Forms.Label label_T_Unit;
		private System.Windows.Forms.Label label_T_Upper;
		private System.Windows.Forms.Label label_T_Lower;
		private QuaveZa.Control_ValueUpDown control_ValueUpDown_Lower;
        private System.Windows.Forms.TextBox textBox_Unit;
        private System.Windows.Forms.Label label_Unit;
        private System.Windows.Forms.Label label_T_Name;
        private System.Windows.Forms.TextBox textBox_Name;
        private System.Windows.Forms.Label label_Name;

	}
}
