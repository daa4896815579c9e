namespace QuaveZa
{
    partial class Form_ACL30CTHSlaveRegClear
    {
        /// <summary>
        /// 必要なデザイナ変数です。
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

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.listBox_CloudList = new System.Windows.Forms.ListBox();
            this.label_CloudList = new System.Windows.Forms.Label();
            this.label_m_name_t = new System.Windows.Forms.Label();
            this.label_m_Remarks_t = new System.Windows.Forms.Label();
            this.label_m_Remarks = new System.Windows.Forms.Label();
            this.label_m_name = new System.Windows.Forms.Label();
            this.groupBox_CloudInfo = new System.Windows.Forms.GroupBox();
            this.panel_cloud_setting = new System.Windows.Forms.Panel();
            this.label_no_setting = new System.Windows.Forms.Label();
            this.button_RegDel = new System.Windows.Forms.Button();
            this.button_RegAllDel = new System.Windows.Forms.Button();
            this.button_close = new System.Windows.Forms.Button();
            this.groupBox_CloudInfo.SuspendLayout();
            this.panel_cloud_setting.SuspendLayout();
            this.SuspendLayout();
            // 
            // listBox_CloudList
            // 
            this.listBox_CloudList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.listBox_CloudList.FormattingEnabled = true;
            this.listBox_CloudList.Location = new System.Drawing.Point(12, 26);
            this.listBox_CloudList.Name = "listBox_CloudList";
            this.listBox_CloudList.Size = new System.Drawing.Size(192, 329);
            this.listBox_CloudList.TabIndex = 0;
            this.listBox_CloudList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listBox_CloudList_KeyDown);
            // 
            // label_CloudList
            // 
            this.label_CloudList.AutoSize = true;
            this.label_CloudList.Location = new System.Drawing.Point(14, 10);
            this.label_CloudList.Name = "label_CloudList";
            this.label_CloudList.Size = new System.Drawing.Size(59, 13);
            this.label_CloudList.TabIndex = 1;
            this.label_CloudList.Text = "子機一覧";
            // 
            // label_m_name_t
            // 
            this.label_m_name_t.AutoSize = true;
            this.label_m_name_t.Location = new System.Drawing.Point(26, 3);
            this.label_m_name_t.Name = "label_m_name_t";
            this.label_m_name_t.Size = new System.Drawing.Size(33, 13);
            this.label_m_name_t.TabIndex = 6;
            this.label_m_name_t.Text = "名称";
            // 
            // label_m_Remarks_t
            // 
            this.label_m_Remarks_t.AutoSize = true;
            this.label_m_Remarks_t.Location = new System.Drawing.Point(26, 22);
            this.label_m_Remarks_t.Name = "label_m_Remarks_t";
            this.label_m_Remarks_t.Size = new System.Drawing.Size(33, 13);
            this.label_m_Remarks_t.TabIndex = 3;
            this.label_m_Remarks_t.Text = "備考";
            // 
            // label_m_Remarks
            // 
            this.label_m_Remarks.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label_m_Remarks.Location = new System.Drawing.Point(65, 22);
            this.label_m_Remarks.Margin = new System.Windows.Forms.Padding(3);
            this.label_m_Remarks.Name = "label_m_Remarks";
            this.label_m_Remarks.Size = new System.Drawing.Size(0, 31);
            this.label_m_Remarks.TabIndex = 7;
            this.label_m_Remarks.Text = "-";
            // 
            // label_m_name
            // 
            this.label_m_name.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label_m_name.Location = new System.Drawing.Point(65, 3);
            this.label_m_name.Margin = new System.Windows.Forms.Padding(3);
            this.label_m_name.Name = "label_m_name";
            this.label_m_name.Size = new System.Drawing.Size(0, 13);
            this.label_m_name.TabIndex = 10;
            this.label_m_name.Text = "-";
            // 
            // groupBox_CloudInfo
            // 
            this.groupBox_CloudInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_CloudInfo.Controls.Add(this.panel_cloud_setting);
            this.groupBox_CloudInfo.Controls.Add(this.label_no_setting);
            this.groupBox_CloudInfo.Location = new System.Drawing.Point(210, 600);
            this.groupBox_CloudInfo.Name = "groupBox_CloudInfo";
            this.groupBox_CloudInfo.Size = new System.Drawing.Size(71, 81);
            this.groupBox_CloudInfo.TabIndex = 12;
            this.groupBox_CloudInfo.TabStop = false;
            // 
            // panel_cloud_setting
            // 
            this.panel_cloud_setting.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_cloud_setting.Controls.Add(this.label_m_name);
            this.panel_cloud_setting.Controls.Add(this.label_m_name_t);
            this.panel_cloud_setting.Controls.Add(this.label_m_Remarks);
            this.panel_cloud_setting.Controls.Add(this.label_m_Remarks_t);
            this.panel_cloud_setting.Location = new System.Drawing.Point(6, 19);
            this.panel_cloud_setting.Name = "panel_cloud_setting";
            this.panel_cloud_setting.Size = new System.Drawing.Size(59, 56);
            this.panel_cloud_setting.TabIndex = 16;
            // 
            // label_no_setting
            // 
            this.label_no_setting.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label_no_setting.ForeColor = System.Drawing.Color.Red;
            this.label_no_setting.Location = new System.Drawing.Point(6, 16);
            this.label_no_setting.Name = "label_no_setting";
            this.label_no_setting.Size = new System.Drawing.Size(59, 62);
            this.label_no_setting.TabIndex = 17;
            this.label_no_setting.Text = "クラウド設定を追加してください";
            this.label_no_setting.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // button_RegDel
            // 
            this.button_RegDel.Location = new System.Drawing.Point(210, 26);
            this.button_RegDel.Name = "button_RegDel";
            this.button_RegDel.Size = new System.Drawing.Size(90, 23);
            this.button_RegDel.TabIndex = 18;
            this.button_RegDel.Text = "登録削除";
            this.button_RegDel.UseVisualStyleBackColor = true;
            this.button_RegDel.Click += new System.EventHandler(this.button_CloudDel_Click);
            // 
            // button_RegAllDel
            // 
            this.button_RegAllDel.Location = new System.Drawing.Point(210, 55);
            this.button_RegAllDel.Name = "button_RegAllDel";
            this.button_RegAllDel.Size = new System.Drawing.Size(90, 23);
            this.button_RegAllDel.TabIndex = 19;
            this.button_RegAllDel.Text = "全登録削除";
            this.button_RegAllDel.UseVisualStyleBackColor = true;
            this.button_RegAllDel.Click += new System.EventHandler(this.button_RegAllDel_Click);
            // 
            // button_close
            // 
            this.button_close.Location = new System.Drawing.Point(210, 327);
            this.button_close.Name = "button_close";
            this.button_close.Size = new System.Drawing.Size(90, 23);
            this.button_close.TabIndex = 20;
            this.button_close.Text = "閉じる";
            this.button_close.UseVisualStyleBackColor = true;
            this.button_close.Click += new System.EventHandler(this.button_close_Click);
            // 
            // Form_ACL30CTHSlaveRegClear
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(312, 362);
            this.Controls.Add(this.button_close);
            this.Controls.Add(this.button_RegAllDel);
            this.Controls.Add(this.button_RegDel);
            this.Controls.Add(this.groupBox_CloudInfo);
            this.Controls.Add(this.label_CloudList);
            this.Controls.Add(this.listBox_CloudList);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_ACL30CTHSlaveRegClear";
            this.Text = "子機登録削除";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_ACL30CTHSlaveRegClear_FormClosed);
            this.Load += new System.EventHandler(this.Form_CloudControlPanel_Load);
            this.SizeChanged += new System.EventHandler(this.Form_CloudControlPanel_SizeChanged);
            this.groupBox_CloudInfo.ResumeLayout(false);
            this.panel_cloud_setting.ResumeLayout(false);
            this.panel_cloud_setting.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ListBox listBox_CloudList;
        private System.Windows.Forms.Label label_CloudList;
        private System.Windows.Forms.Label label_m_name_t;
        private System.Windows.Forms.Label label_m_Remarks_t;
        private System.Windows.Forms.Label label_m_Remarks;
        private System.Windows.Forms.Label label_m_name;
        private System.Windows.Forms.GroupBox groupBox_CloudInfo;
        private System.Windows.Forms.Panel panel_cloud_setting;
        private System.Windows.Forms.Label label_no_setting;
        private System.Windows.Forms.Button button_RegDel;
        private System.Windows.Forms.Button button_RegAllDel;
        private System.Windows.Forms.Button button_close;
    }
}
