namespace QuaveZa
{
    partial class Form_AutomaticZeroCorrection8ch
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false。</param>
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
            this.button_cancel = new System.Windows.Forms.Button();
            this.button_set = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.buttonALL = new System.Windows.Forms.Button();
            this.button8 = new System.Windows.Forms.Button();
            this.button7 = new System.Windows.Forms.Button();
            this.button6 = new System.Windows.Forms.Button();
            this.button5 = new System.Windows.Forms.Button();
            this.button4 = new System.Windows.Forms.Button();
            this.button3 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.label_t_ramge = new System.Windows.Forms.Label();
            this.label_t_1 = new System.Windows.Forms.Label();
            this.label_t_2 = new System.Windows.Forms.Label();
            this.label_t_3 = new System.Windows.Forms.Label();
            this.label_t_4 = new System.Windows.Forms.Label();
            this.label_ch_1 = new System.Windows.Forms.Label();
            this.label_ch_2 = new System.Windows.Forms.Label();
            this.label_ch_3 = new System.Windows.Forms.Label();
            this.label_ch_4 = new System.Windows.Forms.Label();
            this.label_ch_5 = new System.Windows.Forms.Label();
            this.label_ch_6 = new System.Windows.Forms.Label();
            this.label_ch_7 = new System.Windows.Forms.Label();
            this.label_ch_8 = new System.Windows.Forms.Label();
            this.label_t_5 = new System.Windows.Forms.Label();
            this.label_t_6 = new System.Windows.Forms.Label();
            this.label_t_7 = new System.Windows.Forms.Label();
            this.label_t_8 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // button_cancel
            // 
            this.button_cancel.Location = new System.Drawing.Point(635, 168);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(106, 29);
            this.button_cancel.TabIndex = 3;
            this.button_cancel.Text = "閉じる";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // button_set
            // 
            this.button_set.Location = new System.Drawing.Point(523, 168);
            this.button_set.Name = "button_set";
            this.button_set.Size = new System.Drawing.Size(106, 29);
            this.button_set.TabIndex = 2;
            this.button_set.Text = "設定";
            this.button_set.UseVisualStyleBackColor = true;
            this.button_set.Click += new System.EventHandler(this.button_set_Click);
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(61, 122);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(80, 20);
            this.button1.TabIndex = 4;
            this.button1.Text = "自動設定";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // buttonALL
            // 
            this.buttonALL.Location = new System.Drawing.Point(515, 258);
            this.buttonALL.Name = "buttonALL";
            this.buttonALL.Size = new System.Drawing.Size(86, 86);
            this.buttonALL.TabIndex = 4;
            this.buttonALL.Text = "全CH";
            this.buttonALL.UseVisualStyleBackColor = true;
            this.buttonALL.Click += new System.EventHandler(this.buttonALL_Click);
            // 
            // button8
            // 
            this.button8.Location = new System.Drawing.Point(661, 122);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(80, 20);
            this.button8.TabIndex = 4;
            this.button8.Text = "自動設定";
            this.button8.UseVisualStyleBackColor = true;
            this.button8.Click += new System.EventHandler(this.button8_Click);
            // 
            // button7
            // 
            this.button7.Location = new System.Drawing.Point(575, 122);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(80, 20);
            this.button7.TabIndex = 4;
            this.button7.Text = "自動設定";
            this.button7.UseVisualStyleBackColor = true;
            this.button7.Click += new System.EventHandler(this.button7_Click);
            // 
            // button6
            // 
            this.button6.Location = new System.Drawing.Point(489, 122);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(80, 20);
            this.button6.TabIndex = 4;
            this.button6.Text = "自動設定";
            this.button6.UseVisualStyleBackColor = true;
            this.button6.Click += new System.EventHandler(this.button6_Click);
            // 
            // button5
            // 
            this.button5.Location = new System.Drawing.Point(403, 122);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(80, 20);
            this.button5.TabIndex = 4;
            this.button5.Text = "自動設定";
            this.button5.UseVisualStyleBackColor = true;
            this.button5.Click += new System.EventHandler(this.button5_Click);
            // 
            // button4
            // 
            this.button4.Location = new System.Drawing.Point(317, 122);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(80, 20);
            this.button4.TabIndex = 4;
            this.button4.Text = "自動設定";
            this.button4.UseVisualStyleBackColor = true;
            this.button4.Click += new System.EventHandler(this.button4_Click);
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(233, 122);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(80, 20);
            this.button3.TabIndex = 4;
            this.button3.Text = "自動設定";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(147, 122);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(80, 20);
            this.button2.TabIndex = 4;
            this.button2.Text = "自動設定";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // label_t_ramge
            // 
            this.label_t_ramge.AutoSize = true;
            this.label_t_ramge.Location = new System.Drawing.Point(12, 35);
            this.label_t_ramge.Name = "label_t_ramge";
            this.label_t_ramge.Size = new System.Drawing.Size(41, 84);
            this.label_t_ramge.TabIndex = 6;
            this.label_t_ramge.Text = "レンジ１\r\n\r\nレンジ２\r\n\r\nレンジ３\r\n\r\nレンジ４";
            this.label_t_ramge.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_t_1
            // 
            this.label_t_1.Location = new System.Drawing.Point(59, 9);
            this.label_t_1.Name = "label_t_1";
            this.label_t_1.Size = new System.Drawing.Size(80, 20);
            this.label_t_1.TabIndex = 7;
            this.label_t_1.Text = "CH1";
            this.label_t_1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // label_t_2
            // 
            this.label_t_2.Location = new System.Drawing.Point(145, 9);
            this.label_t_2.Name = "label_t_2";
            this.label_t_2.Size = new System.Drawing.Size(80, 20);
            this.label_t_2.TabIndex = 7;
            this.label_t_2.Text = "CH2";
            this.label_t_2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // label_t_3
            // 
            this.label_t_3.Location = new System.Drawing.Point(231, 9);
            this.label_t_3.Name = "label_t_3";
            this.label_t_3.Size = new System.Drawing.Size(80, 20);
            this.label_t_3.TabIndex = 7;
            this.label_t_3.Text = "CH3";
            this.label_t_3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // label_t_4
            // 
            this.label_t_4.Location = new System.Drawing.Point(317, 9);
            this.label_t_4.Name = "label_t_4";
            this.label_t_4.Size = new System.Drawing.Size(80, 20);
            this.label_t_4.TabIndex = 7;
            this.label_t_4.Text = "CH4";
            this.label_t_4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // label_ch_1
            // 
            this.label_ch_1.Location = new System.Drawing.Point(59, 35);
            this.label_ch_1.Name = "label_ch_1";
            this.label_ch_1.Size = new System.Drawing.Size(80, 84);
            this.label_ch_1.TabIndex = 6;
            this.label_ch_1.Text = "レンジ１\r\n\r\nレンジ２\r\n\r\nレンジ３\r\n\r\nレンジ４";
            this.label_ch_1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_ch_2
            // 
            this.label_ch_2.Location = new System.Drawing.Point(145, 35);
            this.label_ch_2.Name = "label_ch_2";
            this.label_ch_2.Size = new System.Drawing.Size(80, 84);
            this.label_ch_2.TabIndex = 6;
            this.label_ch_2.Text = "レンジ１\r\n\r\nレンジ２\r\n\r\nレンジ３\r\n\r\nレンジ４";
            this.label_ch_2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_ch_3
            // 
            this.label_ch_3.Location = new System.Drawing.Point(231, 35);
            this.label_ch_3.Name = "label_ch_3";
            this.label_ch_3.Size = new System.Drawing.Size(80, 84);
            this.label_ch_3.TabIndex = 6;
            this.label_ch_3.Text = "レンジ１\r\n\r\nレンジ２\r\n\r\nレンジ３\r\n\r\nレンジ４";
            this.label_ch_3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_ch_4
            // 
            this.label_ch_4.Location = new System.Drawing.Point(317, 35);
            this.label_ch_4.Name = "label_ch_4";
            this.label_ch_4.Size = new System.Drawing.Size(80, 84);
            this.label_ch_4.TabIndex = 6;
            this.label_ch_4.Text = "レンジ１\r\n\r\nレンジ２\r\n\r\nレンジ３\r\n\r\nレンジ４";
            this.label_ch_4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_ch_5
            // 
            this.label_ch_5.Location = new System.Drawing.Point(403, 35);
            this.label_ch_5.Name = "label_ch_5";
            this.label_ch_5.Size = new System.Drawing.Size(80, 84);
            this.label_ch_5.TabIndex = 6;
            this.label_ch_5.Text = "レンジ１\r\n\r\nレンジ２\r\n\r\nレンジ３\r\n\r\nレンジ４";
            this.label_ch_5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_ch_6
            // 
            this.label_ch_6.Location = new System.Drawing.Point(489, 35);
            this.label_ch_6.Name = "label_ch_6";
            this.label_ch_6.Size = new System.Drawing.Size(80, 84);
            this.label_ch_6.TabIndex = 6;
            this.label_ch_6.Text = "レンジ１\r\n\r\nレンジ２\r\n\r\nレンジ３\r\n\r\nレンジ４";
            this.label_ch_6.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_ch_7
            // 
            this.label_ch_7.Location = new System.Drawing.Point(575, 35);
            this.label_ch_7.Name = "label_ch_7";
            this.label_ch_7.Size = new System.Drawing.Size(80, 84);
            this.label_ch_7.TabIndex = 6;
            this.label_ch_7.Text = "レンジ１\r\n\r\nレンジ２\r\n\r\nレンジ３\r\n\r\nレンジ４";
            this.label_ch_7.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_ch_8
            // 
            this.label_ch_8.Location = new System.Drawing.Point(661, 35);
            this.label_ch_8.Name = "label_ch_8";
            this.label_ch_8.Size = new System.Drawing.Size(80, 84);
            this.label_ch_8.TabIndex = 6;
            this.label_ch_8.Text = "レンジ１\r\n\r\nレンジ２\r\n\r\nレンジ３\r\n\r\nレンジ４";
            this.label_ch_8.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label_t_5
            // 
            this.label_t_5.Location = new System.Drawing.Point(403, 9);
            this.label_t_5.Name = "label_t_5";
            this.label_t_5.Size = new System.Drawing.Size(80, 20);
            this.label_t_5.TabIndex = 7;
            this.label_t_5.Text = "CH5";
            this.label_t_5.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // label_t_6
            // 
            this.label_t_6.Location = new System.Drawing.Point(489, 9);
            this.label_t_6.Name = "label_t_6";
            this.label_t_6.Size = new System.Drawing.Size(80, 20);
            this.label_t_6.TabIndex = 7;
            this.label_t_6.Text = "CH6";
            this.label_t_6.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // label_t_7
            // 
            this.label_t_7.Location = new System.Drawing.Point(575, 9);
            this.label_t_7.Name = "label_t_7";
            this.label_t_7.Size = new System.Drawing.Size(80, 20);
            this.label_t_7.TabIndex = 7;
            this.label_t_7.Text = "CH7";
            this.label_t_7.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // label_t_8
            // 
            this.label_t_8.Location = new System.Drawing.Point(661, 9);
            this.label_t_8.Name = "label_t_8";
            this.label_t_8.Size = new System.Drawing.Size(80, 20);
            this.label_t_8.TabIndex = 7;
            this.label_t_8.Text = "CH8";
            this.label_t_8.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // Form_AutomaticZeroCorrection8ch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(760, 209);
            this.Controls.Add(this.button8);
            this.Controls.Add(this.label_t_8);
            this.Controls.Add(this.button7);
            this.Controls.Add(this.label_t_4);
            this.Controls.Add(this.button6);
            this.Controls.Add(this.label_t_7);
            this.Controls.Add(this.button5);
            this.Controls.Add(this.label_t_3);
            this.Controls.Add(this.button4);
            this.Controls.Add(this.label_t_6);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.label_t_2);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.label_t_5);
            this.Controls.Add(this.label_t_1);
            this.Controls.Add(this.label_ch_8);
            this.Controls.Add(this.label_ch_4);
            this.Controls.Add(this.label_ch_7);
            this.Controls.Add(this.label_ch_3);
            this.Controls.Add(this.label_ch_6);
            this.Controls.Add(this.label_ch_2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.label_ch_5);
            this.Controls.Add(this.label_ch_1);
            this.Controls.Add(this.label_t_ramge);
            this.Controls.Add(this.buttonALL);
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.button_set);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Form_AutomaticZeroCorrection8ch";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "ゼロレベル補正値設定";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_AutomaticZeroCorrection8ch_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_AutomaticZeroCorrection8ch_FormClosed);
            this.Load += new System.EventHandler(this.Form_AutomaticZeroCorrection8ch_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button button_cancel;
        private System.Windows.Forms.Button button_set;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button buttonALL;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Button button6;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label label_t_ramge;
        private System.Windows.Forms.Label label_t_1;
        private System.Windows.Forms.Label label_t_2;
        private System.Windows.Forms.Label label_t_3;
        private System.Windows.Forms.Label label_t_4;
        private System.Windows.Forms.Label label_ch_1;
        private System.Windows.Forms.Label label_ch_2;
        private System.Windows.Forms.Label label_ch_3;
        private System.Windows.Forms.Label label_ch_4;
        private System.Windows.Forms.Label label_ch_5;
        private System.Windows.Forms.Label label_ch_6;
        private System.Windows.Forms.Label label_ch_7;
        private System.Windows.Forms.Label label_ch_8;
        private System.Windows.Forms.Label label_t_5;
        private System.Windows.Forms.Label label_t_6;
        private System.Windows.Forms.Label label_t_7;
        private System.Windows.Forms.Label label_t_8;
    }
}
