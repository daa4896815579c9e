using System;

namespace QuaveZa
{
    partial class Form_ConvertData
    {
        private int MinimumDigit = -2;
        private string ModelName = "";
        private decimal Increment { get => (decimal)(Math.Pow(10, MinimumDigit)); }
        private Class_ConvertSetValue DispValue
        {
            get
            {
                return new Class_ConvertSetValue
                {
                    ModelName = this.ModelName,
                    ConvertEnabled = this.checkBox_Enabled.Checked,
                    BaseSetValue =
                    {
                        Name = this.label_Name_B.Text,
                        Unit = this.label_Unit_B.Text,
                        Upper = this.numericUpDown_Upper_B.Value,
                        Lower = this.numericUpDown_Lower_B.Value,
                    },
                    ConvertedSetValue =
                    {
                        Name = this.textBox_Name_A.Text,
                        Unit = this.textBox_Unit_A.Text,
                        Upper = this.numericUpDown_Upper_A.Value,
                        Lower = this.numericUpDown_Lower_A.Value,
                    }
                };
            }
            set
            {
                this.checkBox_Enabled.Checked = value.ConvertEnabled;
                this.ModelName = value.ModelName;
                this.MinimumDigit = value.MinimumDigit;

                int digit = this.MinimumDigit < 0 ? -value.MinimumDigit : 0;

                this.numericUpDown_Upper_B.Increment = this.Increment;
                this.numericUpDown_Upper_B.Maximum = new decimal(10000);
                this.numericUpDown_Upper_B.Minimum = new decimal(-10000);
                this.numericUpDown_Upper_B.DecimalPlaces = digit;

                this.numericUpDown_Lower_B.Increment = this.Increment;
                this.numericUpDown_Lower_B.Maximum = new decimal(10000);
                this.numericUpDown_Lower_B.Minimum = new decimal(-10000);
                this.numericUpDown_Lower_B.DecimalPlaces = digit;

                this.numericUpDown_Upper_A.Increment = this.Increment;
                this.numericUpDown_Upper_A.Maximum = new decimal(10000);
                this.numericUpDown_Upper_A.Minimum = new decimal(-10000);
                this.numericUpDown_Upper_A.DecimalPlaces = digit;

                this.numericUpDown_Lower_A.Increment = this.Increment;
                this.numericUpDown_Lower_A.Maximum = new decimal(10000);
                this.numericUpDown_Lower_A.Minimum = new decimal(-10000);
                this.numericUpDown_Lower_A.DecimalPlaces = digit;
                
                this.label_Name_B.Text = value.BaseSetValue.Name;
                this.label_Unit_B.Text = value.BaseSetValue.Unit;
                this.numericUpDown_Upper_B.Value = value.BaseSetValue.Upper;
                this.numericUpDown_Lower_B.Value = value.BaseSetValue.Lower;

                this.textBox_Name_A.Text = value.ConvertedSetValue.Name;
                this.textBox_Unit_A.Text = value.ConvertedSetValue.Unit;
                this.numericUpDown_Upper_A.Value = value.ConvertedSetValue.Upper;
                this.numericUpDown_Lower_A.Value = value.ConvertedSetValue.Lower;

                this.Disp();
            }
        }
        private static Class_ConvertSetValue ConvertSetValue;

        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public Form_ConvertData()
		{
			this.InitializeComponent();
			
			this.Icon = QuaveZa.Class_AppStatus.AppIcon;
			
			this.numericUpDown_Upper_B.Enabled = true;
			this.numericUpDown_Lower_B.Enabled = true;

			this.numericUpDown_Upper_B.ValueChanged += new System.EventHandler(this.numericUpDown_Upper_B_ValueChanged);
			this.numericUpDown_Lower_B.ValueChanged += new System.EventHandler(this.numericUpDown_Lower_B_ValueChanged);

			this.numericUpDown_Upper_A.Enabled = true;
			this.numericUpDown_Lower_A.Enabled = true;

			this.numericUpDown_Upper_A.ValueChanged += new System.EventHandler(this.numericUpDown_Upper_A_ValueChanged);
			this.numericUpDown_Lower_A.ValueChanged += new System.EventHandler(this.numericUpDown_Lower_A_ValueChanged);
		}
		#region エラー処理
		private void numericUpDown_Lower_B_ValueChanged(object sender, EventArgs e)
		{
            if (this.numericUpDown_Upper_B.Value < this.numericUpDown_Lower_B.Value + Increment)
			{
                this.numericUpDown_Upper_B.Value = Math.Min(this.numericUpDown_Upper_B.Maximum, this.numericUpDown_Lower_B.Value + Increment);
			}
		}

		private void numericUpDown_Upper_B_ValueChanged(object sender, EventArgs e)
		{
            if (this.numericUpDown_Lower_B.Value > this.numericUpDown_Upper_B.Value - Increment)
			{
                this.numericUpDown_Lower_B.Value = Math.Max(this.numericUpDown_Lower_B.Minimum, this.numericUpDown_Upper_B.Value - Increment);
			}
		}
        private void numericUpDown_Lower_A_ValueChanged(object sender, EventArgs e)
        {
            if (this.numericUpDown_Upper_A.Value < this.numericUpDown_Lower_A.Value + Increment)
            {
                this.numericUpDown_Upper_A.Value = Math.Min(this.numericUpDown_Upper_A.Maximum, this.numericUpDown_Lower_A.Value + Increment);
            }
        }

        private void numericUpDown_Upper_A_ValueChanged(object sender, EventArgs e)
        {
            if (this.numericUpDown_Lower_A.Value > this.numericUpDown_Upper_A.Value - Increment)
            {
                this.numericUpDown_Lower_A.Value = Math.Max(this.numericUpDown_Lower_A.Minimum, this.numericUpDown_Upper_A.Value - Increment);
            }
        }
		#endregion
		#region
		private void checkBox_Enabled_CheckedChanged(object sender, EventArgs e)
		{
			Disp();
		}
		#endregion

	    private void Disp()
		{
			this.groupBox_before.Enabled = this.checkBox_Enabled.Checked;
			this.groupBox_after.Enabled = this.checkBox_Enabled.Checked;
			this.label_to.Enabled = this.checkBox_Enabled.Checked;
		}
		
		private void button_cancel_Click(object sender, EventArgs e)
		{
			this.Close();
			base.Dispose();
		}

		private void button_OK_Click(object sender, EventArgs e)
		{
			ConvertSetValue = this.DispValue;
			this.Close();
			base.Dispose();
		}

		public static bool DataConvert(Class_ConvertSetValue target)
		{
			if (target == null)
			{
				return false;
			}

			ConvertSetValue = null;
			Form_ConvertData form = new Form_ConvertData();
			form.DispValue = target;
			form.ShowDialog();

			if (ConvertSetValue == null)
			{
				return false;	// 未更新
			}

			if (target.SameCheck(ConvertSetValue))	// 変更がある場合のみ保存して終了
			{
				return false;	// 未更新
			}

			target.SetValue(ConvertSetValue);
			return true;	// 更新
		}

		private void Form_DataConvert_Load(object sender, EventArgs e)
		{

		}

		private void label_T_Unit_Click(object sender, EventArgs e)
		{

		}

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
            this.checkBox_Enabled = new System.Windows.Forms.CheckBox();
            this.button_cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.groupBox_before = new System.Windows.Forms.GroupBox();
            this.label_Name_B = new System.Windows.Forms.Label();
            this.label_Unit_B = new System.Windows.Forms.Label();
            this.label_T_Lower_B = new System.Windows.Forms.Label();
            this.label_T_Name_B = new System.Windows.Forms.Label();
            this.label_T_Upper_B = new System.Windows.Forms.Label();
            this.label_T_Unit_B = new System.Windows.Forms.Label();
            this.groupBox_after = new System.Windows.Forms.GroupBox();
            this.textBox_Name_A = new System.Windows.Forms.TextBox();
            this.textBox_Unit_A = new System.Windows.Forms.TextBox();
            this.label_T_Lower_A = new System.Windows.Forms.Label();
            this.label_T_Name_A = new System.Windows.Forms.Label();
            this.label_T_Upper_A = new System.Windows.Forms.Label();
            this.label_T_Unit_A = new System.Windows.Forms.Label();
            this.label_to = new System.Windows.Forms.Label();
            this.numericUpDown_Upper_B = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_Lower_B = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_Upper_A = new System.Windows.Forms.NumericUpDown();
            this.numericUpDown_Lower_A = new System.Windows.Forms.NumericUpDown();
            this.groupBox_before.SuspendLayout();
            this.groupBox_after.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Upper_B)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Lower_B)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Upper_A)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Lower_A)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBox_Enabled
            // 
            this.checkBox_Enabled.AutoSize = true;
            this.checkBox_Enabled.Location = new System.Drawing.Point(12, 12);
            this.checkBox_Enabled.Name = "checkBox_Enabled";
            this.checkBox_Enabled.Size = new System.Drawing.Size(67, 16);
            this.checkBox_Enabled.TabIndex = 1;
            this.checkBox_Enabled.Text = "変換する";
            this.checkBox_Enabled.UseVisualStyleBackColor = true;
            this.checkBox_Enabled.CheckedChanged += new System.EventHandler(this.checkBox_Enabled_CheckedChanged);
            // 
            // button_cancel
            // 
            this.button_cancel.Location = new System.Drawing.Point(314, 169);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(52, 22);
            this.button_cancel.TabIndex = 2;
            this.button_cancel.Text = "ｷｬﾝｾﾙ";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(256, 169);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(52, 22);
            this.button_OK.TabIndex = 2;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // groupBox_before
            // 
            this.groupBox_before.Controls.Add(this.numericUpDown_Lower_B);
            this.groupBox_before.Controls.Add(this.numericUpDown_Upper_B);
            this.groupBox_before.Controls.Add(this.label_Name_B);
            this.groupBox_before.Controls.Add(this.label_Unit_B);
            this.groupBox_before.Controls.Add(this.label_T_Lower_B);
            this.groupBox_before.Controls.Add(this.label_T_Name_B);
            this.groupBox_before.Controls.Add(this.label_T_Upper_B);
            this.groupBox_before.Controls.Add(this.label_T_Unit_B);
            this.groupBox_before.Location = new System.Drawing.Point(12, 34);
            this.groupBox_before.Name = "groupBox_before";
            this.groupBox_before.Size = new System.Drawing.Size(143, 129);
            this.groupBox_before.TabIndex = 3;
            this.groupBox_before.TabStop = false;
            this.groupBox_before.Text = "変換前";
            // 
            // label_Name_B
            // 
            this.label_Name_B.AutoSize = true;
            this.label_Name_B.Location = new System.Drawing.Point(44, 18);
            this.label_Name_B.Name = "label_Name_B";
            this.label_Name_B.Size = new System.Drawing.Size(35, 12);
            this.label_Name_B.TabIndex = 12;
            this.label_Name_B.Text = "label1";
            // 
            // label_Unit_B
            // 
            this.label_Unit_B.AutoSize = true;
            this.label_Unit_B.Location = new System.Drawing.Point(44, 43);
            this.label_Unit_B.Name = "label_Unit_B";
            this.label_Unit_B.Size = new System.Drawing.Size(35, 12);
            this.label_Unit_B.TabIndex = 13;
            this.label_Unit_B.Text = "label1";
            // 
            // label_T_Lower_B
            // 
            this.label_T_Lower_B.AutoSize = true;
            this.label_T_Lower_B.Location = new System.Drawing.Point(9, 98);
            this.label_T_Lower_B.Name = "label_T_Lower_B";
            this.label_T_Lower_B.Size = new System.Drawing.Size(29, 12);
            this.label_T_Lower_B.TabIndex = 6;
            this.label_T_Lower_B.Text = "下限";
            // 
            // label_T_Name_B
            // 
            this.label_T_Name_B.AutoSize = true;
            this.label_T_Name_B.Location = new System.Drawing.Point(9, 18);
            this.label_T_Name_B.Name = "label_T_Name_B";
            this.label_T_Name_B.Size = new System.Drawing.Size(29, 12);
            this.label_T_Name_B.TabIndex = 7;
            this.label_T_Name_B.Text = "名称";
            // 
            // label_T_Upper_B
            // 
            this.label_T_Upper_B.AutoSize = true;
            this.label_T_Upper_B.Location = new System.Drawing.Point(9, 69);
            this.label_T_Upper_B.Name = "label_T_Upper_B";
            this.label_T_Upper_B.Size = new System.Drawing.Size(29, 12);
            this.label_T_Upper_B.TabIndex = 8;
            this.label_T_Upper_B.Text = "上限";
            // 
            // label_T_Unit_B
            // 
            this.label_T_Unit_B.AutoSize = true;
            this.label_T_Unit_B.Location = new System.Drawing.Point(9, 43);
            this.label_T_Unit_B.Name = "label_T_Unit_B";
            this.label_T_Unit_B.Size = new System.Drawing.Size(29, 12);
            this.label_T_Unit_B.TabIndex = 9;
            this.label_T_Unit_B.Text = "単位";
            this.label_T_Unit_B.Click += new System.EventHandler(this.label_T_Unit_Click);
            // 
            // groupBox_after
            // 
            this.groupBox_after.Controls.Add(this.numericUpDown_Lower_A);
            this.groupBox_after.Controls.Add(this.numericUpDown_Upper_A);
            this.groupBox_after.Controls.Add(this.textBox_Name_A);
            this.groupBox_after.Controls.Add(this.textBox_Unit_A);
            this.groupBox_after.Controls.Add(this.label_T_Lower_A);
            this.groupBox_after.Controls.Add(this.label_T_Name_A);
            this.groupBox_after.Controls.Add(this.label_T_Upper_A);
            this.groupBox_after.Controls.Add(this.label_T_Unit_A);
            this.groupBox_after.Location = new System.Drawing.Point(223, 34);
            this.groupBox_after.Name = "groupBox_after";
            this.groupBox_after.Size = new System.Drawing.Size(143, 129);
            this.groupBox_after.TabIndex = 4;
            this.groupBox_after.TabStop = false;
            this.groupBox_after.Text = "変換後";
            // 
            // textBox_Name_A
            // 
            this.textBox_Name_A.Location = new System.Drawing.Point(44, 15);
            this.textBox_Name_A.Name = "textBox_Name_A";
            this.textBox_Name_A.Size = new System.Drawing.Size(89, 19);
            this.textBox_Name_A.TabIndex = 10;
            // 
            // textBox_Unit_A
            // 
            this.textBox_Unit_A.Location = new System.Drawing.Point(44, 40);
            this.textBox_Unit_A.Name = "textBox_Unit_A";
            this.textBox_Unit_A.Size = new System.Drawing.Size(89, 19);
            this.textBox_Unit_A.TabIndex = 11;
            // 
            // label_T_Lower_A
            // 
            this.label_T_Lower_A.AutoSize = true;
            this.label_T_Lower_A.Location = new System.Drawing.Point(9, 98);
            this.label_T_Lower_A.Name = "label_T_Lower_A";
            this.label_T_Lower_A.Size = new System.Drawing.Size(29, 12);
            this.label_T_Lower_A.TabIndex = 6;
            this.label_T_Lower_A.Text = "下限";
            // 
            // label_T_Name_A
            // 
            this.label_T_Name_A.AutoSize = true;
            this.label_T_Name_A.Location = new System.Drawing.Point(9, 18);
            this.label_T_Name_A.Name = "label_T_Name_A";
            this.label_T_Name_A.Size = new System.Drawing.Size(29, 12);
            this.label_T_Name_A.TabIndex = 7;
            this.label_T_Name_A.Text = "名称";
            // 
            // label_T_Upper_A
            // 
            this.label_T_Upper_A.AutoSize = true;
            this.label_T_Upper_A.Location = new System.Drawing.Point(9, 69);
            this.label_T_Upper_A.Name = "label_T_Upper_A";
            this.label_T_Upper_A.Size = new System.Drawing.Size(29, 12);
            this.label_T_Upper_A.TabIndex = 8;
            this.label_T_Upper_A.Text = "上限";
            // 
            // label_T_Unit_A
            // 
            this.label_T_Unit_A.AutoSize = true;
            this.label_T_Unit_A.Location = new System.Drawing.Point(9, 43);
            this.label_T_Unit_A.Name = "label_T_Unit_A";
            this.label_T_Unit_A.Size = new System.Drawing.Size(29, 12);
            this.label_T_Unit_A.TabIndex = 9;
            this.label_T_Unit_A.Text = "単位";
            // 
            // label_to
            // 
            this.label_to.AutoSize = true;
            this.label_to.Font = new System.Drawing.Font("ＭＳ ゴシック", 27.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.label_to.Location = new System.Drawing.Point(161, 78);
            this.label_to.Name = "label_to";
            this.label_to.Size = new System.Drawing.Size(56, 37);
            this.label_to.TabIndex = 5;
            this.label_to.Text = "→";
            // 
            // numericUpDown_Upper_B
            // 
            this.numericUpDown_Upper_B.Increment = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.numericUpDown_Upper_B.Location = new System.Drawing.Point(44, 67);
            this.numericUpDown_Upper_B.Name = "numericUpDown_Upper_B";
            this.numericUpDown_Upper_B.Size = new System.Drawing.Size(91, 19);
            this.numericUpDown_Upper_B.TabIndex = 14;
            // 
            // numericUpDown_Lower_B
            // 
            this.numericUpDown_Lower_B.Location = new System.Drawing.Point(44, 96);
            this.numericUpDown_Lower_B.Name = "numericUpDown_Lower_B";
            this.numericUpDown_Lower_B.Size = new System.Drawing.Size(91, 19);
            this.numericUpDown_Lower_B.TabIndex = 14;
            // 
            // numericUpDown_Upper_A
            // 
            this.numericUpDown_Upper_A.Location = new System.Drawing.Point(42, 67);
            this.numericUpDown_Upper_A.Name = "numericUpDown_Upper_A";
            this.numericUpDown_Upper_A.Size = new System.Drawing.Size(91, 19);
            this.numericUpDown_Upper_A.TabIndex = 14;
            // 
            // numericUpDown_Lower_A
            // 
            this.numericUpDown_Lower_A.Location = new System.Drawing.Point(42, 96);
            this.numericUpDown_Lower_A.Name = "numericUpDown_Lower_A";
            this.numericUpDown_Lower_A.Size = new System.Drawing.Size(91, 19);
            this.numericUpDown_Lower_A.TabIndex = 14;
            // 
            // Form_ConvertData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(377, 198);
            this.Controls.Add(this.label_to);
            this.Controls.Add(this.groupBox_after);
            this.Controls.Add(this.groupBox_before);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.checkBox_Enabled);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_DataConvert";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "データ変換";
            this.Load += new System.EventHandler(this.Form_DataConvert_Load);
            this.groupBox_before.ResumeLayout(false);
            this.groupBox_before.PerformLayout();
            this.groupBox_after.ResumeLayout(false);
            this.groupBox_after.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Upper_B)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Lower_B)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Upper_A)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Lower_A)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox checkBox_Enabled;
        private System.Windows.Forms.Button button_cancel;
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.GroupBox groupBox_before;
		private System.Windows.Forms.GroupBox groupBox_after;
		private System.Windows.Forms.Label label_to;
        private System.Windows.Forms.Label label_Name_B;
        private System.Windows.Forms.Label label_Unit_B;
        private System.Windows.Forms.Label label_T_Lower_B;
		private System.Windows.Forms.Label label_T_Name_B;
		private System.Windows.Forms.Label label_T_Upper_B;
		private System.Windows.Forms.Label label_T_Unit_B;
		private System.Windows.Forms.TextBox textBox_Name_A;
        private System.Windows.Forms.TextBox textBox_Unit_A;
		private System.Windows.Forms.Label label_T_Lower_A;
		private System.Windows.Forms.Label label_T_Name_A;
		private System.Windows.Forms.Label label_T_Upper_A;
		private System.Windows.Forms.Label label_T_Unit_A;
        private System.Windows.Forms.NumericUpDown numericUpDown_Lower_B;
        private System.Windows.Forms.NumericUpDown numericUpDown_Upper_B;
        private System.Windows.Forms.NumericUpDown numericUpDown_Lower_A;
        private System.Windows.Forms.NumericUpDown numericUpDown_Upper_A;


    }
}
