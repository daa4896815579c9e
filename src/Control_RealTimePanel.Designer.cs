namespace QuaveZa
{
    partial class Control_RealTimePanel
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

        private void InitializeComponent()
        {
            this.groupBox_real = new System.Windows.Forms.GroupBox();
            this.checkBox_AutoScroll = new System.Windows.Forms.CheckBox();
            this.button_RealEnd = new System.Windows.Forms.Button();
            this.groupBox_real.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox_real
            // 
            this.groupBox_real.Controls.Add(this.checkBox_AutoScroll);
            this.groupBox_real.Controls.Add(this.button_RealEnd);
            this.groupBox_real.Location = new System.Drawing.Point(0, 1);
            this.groupBox_real.Margin = new System.Windows.Forms.Padding(3, 1, 3, 3);
            this.groupBox_real.Name = "groupBox_real";
            this.groupBox_real.Size = new System.Drawing.Size(188, 43);
            this.groupBox_real.TabIndex = 4;
            this.groupBox_real.TabStop = false;
            this.groupBox_real.Text = "リアルタイム";
            // 
            // checkBox_AutoScroll
            // 
            this.checkBox_AutoScroll.AutoSize = true;
            this.checkBox_AutoScroll.Location = new System.Drawing.Point(87, 20);
            this.checkBox_AutoScroll.Name = "checkBox_AutoScroll";
            this.checkBox_AutoScroll.Size = new System.Drawing.Size(94, 16);
            this.checkBox_AutoScroll.TabIndex = 1;
            this.checkBox_AutoScroll.Text = "自動スクロール";
            this.checkBox_AutoScroll.UseVisualStyleBackColor = true;
            // 
            // button_RealEnd
            // 
            this.button_RealEnd.Location = new System.Drawing.Point(6, 16);
            this.button_RealEnd.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.button_RealEnd.Name = "button_RealEnd";
            this.button_RealEnd.Size = new System.Drawing.Size(75, 23);
            this.button_RealEnd.TabIndex = 0;
            this.button_RealEnd.Text = "終了";
            this.button_RealEnd.UseVisualStyleBackColor = true;
            // 
            // Control_RealTimePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox_real);
            this.Name = "Control_RealTimePanel";
            this.Size = new System.Drawing.Size(327, 128);
            this.groupBox_real.ResumeLayout(false);
            this.groupBox_real.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox groupBox_real;
    }
}
