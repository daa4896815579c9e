/*
 * Dialog that lists the slave channels of the module it takes from
 * Form_WirelessMasterControlPanel_, shows details for the selected channel, and queues a download
 * for one channel or for all channels. Opening it clears OperationEnabled on that panel and
 * closing it sets OperationEnabled back to true. It also closes itself when Form_Main raises
 * StateActiveChange. A download click disables the form's controls and queues the request on the
 * module. The completion handler shows the data if the run ended normally, then re-enables the
 * controls, ends the progress display and raises the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuaveZa
{
	/// <summary>
	/// Form_LogStickControlPanel の概要の説明です。
	/// </summary>
	/// 
	public class Form_ACL30CTHSlaveUnitControlPanel : System.Windows.Forms.Form
	{
		private Class_ACL30CTHModule ACL30CTHModule;

		private System.ComponentModel.IContainer components;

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
		private System.Windows.Forms.Panel panel_cloud_setting;
		private System.Windows.Forms.Label label_no_setting;
		private System.Windows.Forms.Button button_all_download;


		public Form_ACL30CTHSlaveUnitControlPanel()
		{
			InitializeComponent();
			Form_WirelessMasterControlPanel_.OperationEnabled = false;
			ACL30CTHModule = Form_WirelessMasterControlPanel_.LogStickModule;

			//CH一覧
			CloudListRefresh();

		}

		//一覧初期化
		private void CloudListRefresh()
		{
			//CH一覧
			//CH一覧項目

			listBox_CloudList.Items.Clear();

			//子機登録をCH一覧へ反映
			for (int i = 0; i <ACL30CTHModule.LogStickParameter.Slave.Count; i++)
			{
				// The label is the one-based index padded to two digits plus two spaces, so index
				// 4 gives "05  " followed by the name or "-".
				string CH = (i + 1).ToString("00") + "  ";
				if (ACL30CTHModule.LogStickParameter.SlaveRegistration[i] == true)
				{
					CH += (string)ACL30CTHModule.LogStickParameter.Slave[i].RecognitionName;
				}
				else
				{
					CH += "-";
				}
				listBox_CloudList.Items.Add((object)CH);

			}
			// The handler is attached after the items are filled, so setting the selection below
			// raises SelectedIndexChanged and runs InfoDisp before the explicit call at the end.
			listBox_CloudList.SelectedIndexChanged +=new EventHandler(ListBox_CloudList_SelectedIndexChanged);

			// With no registered slave the first row is selected. Otherwise the first registered
			// channel is selected.
			if (ACL30CTHModule.LogStickParameter.GetNumberRegisteredSlaveCount() == 0)
			{
				listBox_CloudList.SelectedIndex = 0;
			}
			else
			{
				for (int i = 0; i <ACL30CTHModule.LogStickParameter.SlaveRegistration.Count; i++)
				{
					if (ACL30CTHModule.LogStickParameter.SlaveRegistration[i] == true)
					{
						this.listBox_CloudList.SelectedIndex = i;
						break;
					}
				}
			}

			InfoDisp();
		}

		private void ListBox_CloudList_SelectedIndexChanged(object sender, EventArgs e)
		{
			InfoDisp();
		}

		private void Form_CloudControlPanel_Load(object sender, System.EventArgs e)
		{
            //フォームアイコン,タイトル
            this.Icon = Class_AppStatus.AppIcon;

            
			Form_Main.StateActiveChange +=new EventHandler(Form_LogStickControlPanel__StateActiveChange);
		}

		//アクティブ状態が変化した
		private void Form_LogStickControlPanel__StateActiveChange(object sender, EventArgs e)
		{
			this.Close();
		}

		//情報表示
		private void InfoDisp()
		{
			//選択しているパラメータを読み込む
			{

				//クラウド情報記録
				try
				{
					//情報選択
					controls_Infomation1.Enabled = true;
					button_download.Enabled = true;
					// If this call or the next one throws, the empty catch leaves both controls in
					// the enabled state set just above.
					controls_Infomation1.InfomationSet(ACL30CTHModule.SlaveInfomation(SelectedCH), 70);
					//ダウンロードボタン
					button_download.Enabled = GetDownloadEnabled(SelectedCH);			
				}
				catch {}
			}

		}

		//ダウンロードボタン
		private bool GetDownloadEnabled(int ch)
		{
			//登録しているか
			if (ACL30CTHModule.LogStickParameter.SlaveRegistration[SelectedCH] == false)
			{
				return false;
			}
			// A registered channel allows a download only when RecCondition.RecPoint is above
			// zero.
			return ACL30CTHModule.LogStickParameter.Slave[SelectedCH].RecCondition.RecPoint>0;
		}


		/// <summary>
		/// カテゴリー選択
		/// </summary>
		private int SelectedCH
		{
			get
			{
				//選択なしのとき
				try
				{
					// When nothing is selected, the getter selects row 0 itself, which fires
					// SelectedIndexChanged and so runs InfoDisp. On any exception it returns 0.
					if(this.listBox_CloudList.SelectedIndex<0)
					{
						this.listBox_CloudList.SelectedIndex = 0;
					}
					return this.listBox_CloudList.SelectedIndex;
				}
				catch{}
				return 0;
			}
		}

		//データダウンロード
		private void button_download_Click(object sender, System.EventArgs e)
		{
			//操作不可能に
			MyControls = false;
			try
			{
				// Controls stay disabled until DownLoadEventHandler runs. Only a failure to queue
				// the request restores them here.
				ACL30CTHModule.AddQueue_DownLoad(SelectedCH, new ComminicationCompletedEventHandler(DownLoadEventHandler));

			}
			catch(Exception ex)
			{
				MyControls = true;
				InfoDisp();
				MessageBox.Show(ex.Message);
			}
		}

		//送信完了へイベント
		private void DownLoadEventHandler(object sender, ComminicationCompletedEventArgs e)
		{

			try
			{
				
				// A null argument means there is nothing to download. The early return still
				// passes through the finally block.
				if(e == null)
					{//データがないとき
						MessageBox.Show("ダウンロードデータはありません");
						return;
					}

				// An abnormal completion returns without a message, and only the cleanup in
				// finally runs.
				if(!e.AllCommunicationParameter.CompletedNormally)
				{//正常終了でない
					return;
				}

				ACL30CTHModule.Form_DownloadData_Show(this.SelectedCH);
			}
			catch{}
			finally
			{
				// This runs on every path, including the early returns, so the controls are
				// re-enabled and the progress display ends no matter how the download finished.
				MyControls = true;
				this.Cursor = Cursors.Default;
				InfoDisp();
				Form_Progress.EndProgress();
				MoveToForeground();
			}
		}



		//ページを表示し、すべてのページの先頭に有る
		public void MoveToForeground()
		{
			// DoEvents before and after lets pending messages be processed, so the form is
			// repainted around being shown and raised.
			Application.DoEvents();
			this.Show();
			//この部分を追加し表示、ロックを強化
			this.BringToFront();
			Application.DoEvents();

		}


		private void Form_CloudControlPanel_SizeChanged(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// This property can only be set. False shows the wait cursor and disables each direct
		/// child control; true reverses both, and nested controls follow their parent's Enabled
		/// state.
		/// </summary>
		protected bool MyControls
		{
			set
			{
				//Form
				if(value)this.Cursor = Cursors.Default;
				else this.Cursor = Cursors.WaitCursor;

				//その他
				foreach(Control F in this.Controls)
				{
					F.Enabled = value;
				}        
			}
		}

		private void Form_ACL30CTHSlaveUnitControlPanel_FormClosed(object sender, FormClosedEventArgs e)
		{
			// This pairs with the subscription in Load, so a closed form is no longer called on
			// state changes.
			Form_Main.StateActiveChange -= new EventHandler(Form_LogStickControlPanel__StateActiveChange);
			Form_WirelessMasterControlPanel_.OperationEnabled = true;
		}

		private void button_all_download_Click(object sender, EventArgs e)
		{


			//操作不可能に
			MyControls = false;
			try
			{
				// Same flow as the single-channel download, but completion goes to
				// AllDownLoadEventHandler.
				ACL30CTHModule.AddQueue_AllCHDownLoad(new ComminicationCompletedEventHandler(AllDownLoadEventHandler));

			}
			catch(Exception ex)
			{
				MyControls = true;
				InfoDisp();
				MessageBox.Show(ex.Message);
			}
		}


		//送信完了へイベント
		private void AllDownLoadEventHandler(object sender, ComminicationCompletedEventArgs e)
		{

			try
			{
				if(e == null)
				{//データがないとき
					MessageBox.Show("ダウンロードデータはありません");
					return;
				}


				// On abnormal completion the combined data is not shown, and the same cleanup as
				// the single-channel handler runs in finally.
				if(!e.AllCommunicationParameter.CompletedNormally)
				{//正常終了でない
					return;
				}
                //ファイル名
                ACL30CTHModule.Form_AllDownloadData_Show("ダウンロードデータ");

                
			}
			catch{}
			finally
			{
				MyControls = true;
				this.Cursor = Cursors.Default;
				InfoDisp();
				Form_Progress.EndProgress();
				MoveToForeground();
			}
		
		}

		#region Windows フォーム デザイナで生成されたコード

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Components created by the designer are released only on an explicit dispose, not
				// during finalization.
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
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
            this.button_all_download = new System.Windows.Forms.Button();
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
            this.listBox_CloudList.Size = new System.Drawing.Size(192, 329);
            this.listBox_CloudList.TabIndex = 0;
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
            // button_download
            // 
            this.button_download.Location = new System.Drawing.Point(448, 361);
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
            this.label_m_Remarks.Size = new System.Drawing.Size(320, 31);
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
            this.label_m_name.Size = new System.Drawing.Size(320, 13);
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
            this.groupBox_CloudInfo.Size = new System.Drawing.Size(400, 81);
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
            this.panel_cloud_setting.Size = new System.Drawing.Size(388, 56);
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
            this.label_no_setting.Size = new System.Drawing.Size(388, 62);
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
            this.controls_Infomation1.Anchor = ((System.Windows.Forms.AnchorStyles)(((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right) 
            | System.Windows.Forms.AnchorStyles.None)));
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
            this.controls_Infomation1.Size = new System.Drawing.Size(386, 307);
            this.controls_Infomation1.TabIndex = 1;
            // 
            // groupBox_m_info
            // 
            this.groupBox_m_info.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_m_info.Controls.Add(this.controls_Infomation1);
            this.groupBox_m_info.Location = new System.Drawing.Point(210, 26);
            this.groupBox_m_info.Name = "groupBox_m_info";
            this.groupBox_m_info.Size = new System.Drawing.Size(400, 329);
            this.groupBox_m_info.TabIndex = 14;
            this.groupBox_m_info.TabStop = false;
            this.groupBox_m_info.Text = "情報";
            // 
            // button_all_download
            // 
            this.button_all_download.Location = new System.Drawing.Point(210, 361);
            this.button_all_download.Name = "button_all_download";
            this.button_all_download.Size = new System.Drawing.Size(163, 39);
            this.button_all_download.TabIndex = 15;
            this.button_all_download.Text = "全データダウンロード";
            this.button_all_download.UseVisualStyleBackColor = true;
            this.button_all_download.Click += new System.EventHandler(this.button_all_download_Click);
            // 
            // Form_ACL30CTHSlaveUnitControlPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(641, 408);
            this.Controls.Add(this.button_all_download);
            this.Controls.Add(this.groupBox_m_info);
            this.Controls.Add(this.groupBox_CloudInfo);
            this.Controls.Add(this.button_download);
            this.Controls.Add(this.label_CloudList);
            this.Controls.Add(this.listBox_CloudList);
            this.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_ACL30CTHSlaveUnitControlPanel";
            this.Text = "ダウンロード";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_ACL30CTHSlaveUnitControlPanel_FormClosed);
            this.Load += new System.EventHandler(this.Form_CloudControlPanel_Load);
            this.SizeChanged += new System.EventHandler(this.Form_CloudControlPanel_SizeChanged);
            this.groupBox_CloudInfo.ResumeLayout(false);
            this.panel_cloud_setting.ResumeLayout(false);
            this.panel_cloud_setting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.controls_Infomation1)).EndInit();
            this.groupBox_m_info.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
