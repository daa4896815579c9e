namespace QuaveZa
{
    partial class Form_CloudControlPanel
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.listBox_CloudList = new System.Windows.Forms.ListBox();
            this.label_CloudList = new System.Windows.Forms.Label();
            this.button_download = new System.Windows.Forms.Button();
            this.label_m_name_t = new System.Windows.Forms.Label();
            this.label_m_Remarks_t = new System.Windows.Forms.Label();
            this.label_m_Remarks = new System.Windows.Forms.Label();
            this.label_m_name = new System.Windows.Forms.Label();
            this.groupBox_CloudInfo = new System.Windows.Forms.GroupBox();
            this.panel_cloud_setting = new System.Windows.Forms.Panel();
            this.label_no_setting = new System.Windows.Forms.Label();
            this.controls_Infomation1 = new QuaveZa.Controls_Infomation();
            this.groupBox_m_info = new System.Windows.Forms.GroupBox();
            this.button_infoupdate = new System.Windows.Forms.Button();
            this.button_CloudAdd = new System.Windows.Forms.Button();
            this.button_edit = new System.Windows.Forms.Button();
            this.button_CloudDel = new System.Windows.Forms.Button();
            this.groupBox_CloudInfo.SuspendLayout();
            this.panel_cloud_setting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.controls_Infomation1)).BeginInit();
            this.groupBox_m_info.SuspendLayout();
            this.SuspendLayout();
            // 
            // listBox_CloudList
            // 
            this.listBox_CloudList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.listBox_CloudList.FormattingEnabled = true;
            this.listBox_CloudList.Location = new System.Drawing.Point(12, 26);
            this.listBox_CloudList.Name = "listBox_CloudList";
            this.listBox_CloudList.Size = new System.Drawing.Size(192, 420);
            this.listBox_CloudList.TabIndex = 0;
            this.listBox_CloudList.DoubleClick += new System.EventHandler(this.listBox_CloudList_DoubleClick);
            this.listBox_CloudList.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listBox_CloudList_KeyDown);
            this.listBox_CloudList.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.listBox_CloudList_KeyPress);
            // 
            // label_CloudList
            // 
            this.label_CloudList.AutoSize = true;
            this.label_CloudList.Location = new System.Drawing.Point(14, 10);
            this.label_CloudList.Name = "label_CloudList";
            this.label_CloudList.Size = new System.Drawing.Size(59, 13);
            this.label_CloudList.TabIndex = 1;
            this.label_CloudList.Text = "端末一覧";
            // 
            // button_download
            // 
            this.button_download.Location = new System.Drawing.Point(448, 413);
            this.button_download.Name = "button_download";
            this.button_download.Size = new System.Drawing.Size(163, 39);
            this.button_download.TabIndex = 14;
            this.button_download.Text = "データダウンロード";
            this.button_download.UseVisualStyleBackColor = true;
            this.button_download.Click += new System.EventHandler(this.button_download_Click);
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
            this.label_m_Remarks.Size = new System.Drawing.Size(321, 31);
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
            this.label_m_name.Size = new System.Drawing.Size(321, 13);
            this.label_m_name.TabIndex = 10;
            this.label_m_name.Text = "-";
            // 
            // groupBox_CloudInfo
            // 
            this.groupBox_CloudInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_CloudInfo.Controls.Add(this.panel_cloud_setting);
            this.groupBox_CloudInfo.Controls.Add(this.label_no_setting);
            this.groupBox_CloudInfo.Location = new System.Drawing.Point(210, 458);
            this.groupBox_CloudInfo.Name = "groupBox_CloudInfo";
            this.groupBox_CloudInfo.Size = new System.Drawing.Size(401, 81);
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
            this.panel_cloud_setting.Size = new System.Drawing.Size(389, 56);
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
            this.label_no_setting.Size = new System.Drawing.Size(389, 62);
            this.label_no_setting.TabIndex = 17;
            this.label_no_setting.Text = "クラウド設定を追加してください";
            this.label_no_setting.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // controls_Infomation1
            // 
            this.controls_Infomation1.AllowUserToAddRows = false;
            this.controls_Infomation1.AllowUserToDeleteRows = false;
            this.controls_Infomation1.AllowUserToResizeColumns = false;
            this.controls_Infomation1.AllowUserToResizeRows = false;
            this.controls_Infomation1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.controls_Infomation1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.controls_Infomation1.BackgroundColor = System.Drawing.SystemColors.Control;
            this.controls_Infomation1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.controls_Infomation1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Lucida Sans Unicode", 9F);
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.controls_Infomation1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.controls_Infomation1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.controls_Infomation1.ColumnHeadersVisible = false;
            this.controls_Infomation1.DefaultCellStyle = dataGridViewCellStyle1;
            this.controls_Infomation1.EnableHeadersVisualStyles = false;
            this.controls_Infomation1.Font = new System.Drawing.Font("Lucida Sans Unicode", 9F);
            this.controls_Infomation1.GridColor = System.Drawing.SystemColors.Control;
            this.controls_Infomation1.Location = new System.Drawing.Point(7, 16);
            this.controls_Infomation1.MultiSelect = false;
            this.controls_Infomation1.Name = "controls_Infomation1";
            this.controls_Infomation1.ReadOnly = true;
            this.controls_Infomation1.RowHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.controls_Infomation1.RowHeadersVisible = false;
            this.controls_Infomation1.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.controls_Infomation1.RowTemplate.Height = 21;
            this.controls_Infomation1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.controls_Infomation1.Size = new System.Drawing.Size(387, 327);
            this.controls_Infomation1.TabIndex = 1;
            // 
            // groupBox_m_info
            // 
            this.groupBox_m_info.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_m_info.Controls.Add(this.controls_Infomation1);
            this.groupBox_m_info.Controls.Add(this.button_infoupdate);
            this.groupBox_m_info.Location = new System.Drawing.Point(210, 26);
            this.groupBox_m_info.Name = "groupBox_m_info";
            this.groupBox_m_info.Size = new System.Drawing.Size(401, 381);
            this.groupBox_m_info.TabIndex = 14;
            this.groupBox_m_info.TabStop = false;
            this.groupBox_m_info.Text = "情報";
            // 
            // button_infoupdate
            // 
            this.button_infoupdate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.button_infoupdate.Location = new System.Drawing.Point(7, 349);
            this.button_infoupdate.Name = "button_infoupdate";
            this.button_infoupdate.Size = new System.Drawing.Size(387, 25);
            this.button_infoupdate.TabIndex = 0;
            this.button_infoupdate.Text = "更新";
            this.button_infoupdate.UseVisualStyleBackColor = true;
            this.button_infoupdate.Click += new System.EventHandler(this.button_infoupdate_Click);
            // 
            // button_CloudAdd
            // 
            this.button_CloudAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_CloudAdd.Location = new System.Drawing.Point(12, 446);
            this.button_CloudAdd.Name = "button_CloudAdd";
            this.button_CloudAdd.Size = new System.Drawing.Size(60, 23);
            this.button_CloudAdd.TabIndex = 16;
            this.button_CloudAdd.Text = "登録";
            this.button_CloudAdd.UseVisualStyleBackColor = true;
            this.button_CloudAdd.Click += new System.EventHandler(this.button_CloudAdd_Click);
            // 
            // button_edit
            // 
            this.button_edit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_edit.Location = new System.Drawing.Point(78, 446);
            this.button_edit.Name = "button_edit";
            this.button_edit.Size = new System.Drawing.Size(60, 23);
            this.button_edit.TabIndex = 17;
            this.button_edit.Text = "編集";
            this.button_edit.UseVisualStyleBackColor = true;
            this.button_edit.Click += new System.EventHandler(this.button_edit_Click);
            // 
            // button_CloudDel
            // 
            this.button_CloudDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_CloudDel.Location = new System.Drawing.Point(144, 446);
            this.button_CloudDel.Name = "button_CloudDel";
            this.button_CloudDel.Size = new System.Drawing.Size(60, 23);
            this.button_CloudDel.TabIndex = 18;
            this.button_CloudDel.Text = "削除";
            this.button_CloudDel.UseVisualStyleBackColor = true;
            this.button_CloudDel.Click += new System.EventHandler(this.button_CloudDel_Click);
            // 
            // Form_CloudControlPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(642, 548);
            this.Controls.Add(this.button_CloudDel);
            this.Controls.Add(this.button_edit);
            this.Controls.Add(this.button_CloudAdd);
            this.Controls.Add(this.groupBox_m_info);
            this.Controls.Add(this.groupBox_CloudInfo);
            this.Controls.Add(this.button_download);
            this.Controls.Add(this.label_CloudList);
            this.Controls.Add(this.listBox_CloudList);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_CloudControlPanel";
            this.Text = "クラウド操作パネル";
            this.Load += new System.EventHandler(this.Form_CloudControlPanel_Load);
            this.Shown += new System.EventHandler(this.Form_CloudControlPanel_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_CloudControlPanel_FormClosed);
            this.SizeChanged += new System.EventHandler(this.Form_CloudControlPanel_SizeChanged);
            this.groupBox_CloudInfo.ResumeLayout(false);
            this.panel_cloud_setting.ResumeLayout(false);
            this.panel_cloud_setting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.controls_Infomation1)).EndInit();
            this.groupBox_m_info.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.ListBox listBox_CloudList;
        private System.Windows.Forms.Label label_CloudList;
        private System.Windows.Forms.Button button_download;
        private System.Windows.Forms.Label label_m_name_t;
        private System.Windows.Forms.Label label_m_Remarks_t;
        private System.Windows.Forms.Label label_m_Remarks;
        private System.Windows.Forms.Label label_m_name;
        private System.Windows.Forms.GroupBox groupBox_CloudInfo;
        private Controls_Infomation controls_Infomation1;
        private System.Windows.Forms.GroupBox groupBox_m_info;
        private System.Windows.Forms.Button button_infoupdate;
        private System.Windows.Forms.Panel panel_cloud_setting;
        private System.Windows.Forms.Label label_no_setting;
        private System.Windows.Forms.Button button_CloudAdd;
        private System.Windows.Forms.Button button_edit;
        private System.Windows.Forms.Button button_CloudDel;
    }
}
