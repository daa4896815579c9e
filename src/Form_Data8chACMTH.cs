using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Threading;

namespace QuaveZa
{
	public partial class Form_Data8chACMTH : QuaveZa.From_Data
	{
		#region フィールド

		/// <summary>
		/// One hover flag per channel label, indexed by the label's Tag. It holds ten channels.
		/// </summary>
		private bool[] DispCHLabelListMouseOn = new bool[10];
		/// <summary>
		/// Index of the block whose graph the channel selectors drive.
		/// </summary>
		private const int ConvDataIndex = 0;

		/// <summary>画面表示中のデータ EN:data displayed on screen</summary>
		private Class_PerBlockAllData __PerDispBlockAllData = null;
		private System.Windows.Forms.Timer RefreshTimer;
		/// <summary>ブロック毎表示チェックボックスリスト EN:display checkbox list for each block</summary>
		private List<CheckBox> DispCheckBoxList;
		/// <summary>チャンネル毎表示チェックボックスリスト EN:display checkbox list per channel</summary>
		private List<CheckBox> DispCHCheckBoxList;
		/// <summary>チャンネル毎表示ラベルリスト EN:display label list per channel</summary>
		private List<Label> DispCHLabelList;

		private bool TabMaxNowFlag;

		#endregion
		#region イベント定義

		/// <summary>グラフ表示モード変更時の処理 EN:processing when the graph display mode is changed</summary>
		public event GraphDrawModeChangedEventHandler GraphDrawModeChanged;

		/// <summary>画面を閉じる前の処理 EN:processing before closing the screen</summary>
		public override event FormClosingEventHandler BeforeFormClosing;

		#endregion
		#region プロパティ

		/// <summary>画面表示中のデータ EN:data displayed on screen</summary>
		public override Class_AllData AllData { get; set; }

		#endregion
		#region コンストラクタ

		/// <summary>コンストラクタ EN:constructor</summary>
		public Form_Data8chACMTH(Class_AllData all_data)
		{
			InitializeComponent();

			this.Icon = Class_AppStatus.AppIcon;

			this.Text = this.label_dataName.Text = all_data.DataInfomation.Title;

			this.AllData = all_data;

			this.control_DataGridView_Data1.SetAllData(this.AllData, Enum_AllDataGraphMode.Separately);

			// Reading PerDispBlockAllData here builds the blocks, so AllData must already be set.
			this.control_PerBlockDataGraph1.SetAllData(this.PerDispBlockAllData);

			this.DispRefesh();
		}

		/// <summary>画面表示中のデータ EN:data displayed on screen</summary>
		private Class_PerBlockAllData PerDispBlockAllData
		{
			get
			{
				if (this.__PerDispBlockAllData != null)
				{
					return this.__PerDispBlockAllData;
				}

				// The field is set before the loop so that AddDataCheck, which reads this
				// property, gets the object being built here instead of starting a second build.
				this.__PerDispBlockAllData = new Class_PerBlockAllData(this.AllData.DataInfomation);

				// This start value only makes the first channel open a block.
				var unit = "init";

				Class_AllData all_data = null;

				// Channels 0 to 9 are grouped by runs of the same ValueUnit. A new block starts
				// whenever the unit differs from the previous channel's, so units A,A,B,B,A give
				// three blocks. AllData needs at least ten entries.
				for (int ch = 0; ch < 10; ch++)
				{
					if (unit != this.AllData[ch].DataInfomation.ValueUnit)
					{
						unit = this.AllData[ch].DataInfomation.ValueUnit;

						var data_infomation = new Class_DataInfomation();
						data_infomation.SetValue(this.AllData[ch].DataInfomation);

						all_data = new Class_AllData(data_infomation);
						this.__PerDispBlockAllData.Add(all_data);

						// A value name containing 電流 is cut down to just 電流, so one block label
						// covers all such channels.
						if (all_data.DataInfomation.ValueName.Contains("電流"))
						{
							all_data.DataInfomation.ValueName = "電流";
						}
					}

					// Each channel gets its own copy of the information. Its records are copied in
					// later by AddDataCheck.
					var data = new Class_Data(this.AllData[ch].DataInfomation.GetDeepCopy());

					//同じ配列で動かすためには、ここで行わないとダメ EN:It is necessary to do this in order to operate with the same array
					all_data += data;
				}

				this.AddDataCheck();

				return this.__PerDispBlockAllData;
			}
		}

		/// <summary>グラフ表示モード変更時の処理 EN:processing when the graph display mode is changed</summary>
		private void AllDataGraph_GraphDrawModeChanged(object sender, GraphDrawModeChangedEventArgs e)
		{
			//グラフ表示モード変更時の処理 EN: processing when the graph display mode changes
			if (this.GraphDrawModeChanged != null)
			{
				this.GraphDrawModeChanged(this, e);
			}

		}

		/// <summary>画面更新 EN:screen update</summary>
		private void RefreshTimer_Tick(object sender, EventArgs e)
		{
			this.DispRefesh();
		}

		#endregion
		#region メソッド

		/// <summary>画面を表示 EN:display screen</summary>
		public new void Show()
		{
			Application.DoEvents();

			base.Show();

			Application.DoEvents();

			//最前面に表示 EN: Show in front
			this.BringToFront();
		}

		/// <summary>ブロック毎の個数の確認 EN: check the number of blocks</summary>
		private void AddDataCheck()
		{
			var i = 0;

			for (int block = 0; block < this.PerDispBlockAllData.Count; block++)
			{
				for (int ch = 0; ch < this.PerDispBlockAllData[block].Count; ch++)
				{
					// i walks AllData in flat order, so the blocks must hold channels in the same
					// order they were built from AllData.
					var all_data = this.AllData[i++];

					// Only records past the copy's current count are copied. The 100 ms refresh
					// therefore appends new readings without duplicating old ones, and it never
					// removes records.
					for (int j = this.PerDispBlockAllData[block][ch].DataCount;
						j < all_data.DataCount; j++)
					{
						this.PerDispBlockAllData[block][ch].Add(all_data[j].GetDeepCopy());
					}
				}
			}
		}

		/// <summary>画面更新 EN:screen update</summary>
		public void DispRefesh()
		{
			// New records are copied first so the information panel and the graph below see them.
			this.AddDataCheck();

			this.controls_Infomation1.InfomationSet(Class_DataInfoTools.GetInfomation(this.AllData), 70);

			this.control_DataGridView_Data1.DispCheck();

			this.control_PerBlockDataGraph1.PosiSizeRefresh();

			this.DispDispCheckBox();
		}

		/// <summary>アラーム表示あり EN:Alarm display exists</summary>
		private bool GetAlarmExist()
		{
			for (int i = 0; i < this.AllData.Count; i++)
			{
				if (this.AllData[i].DataInfomation.Alarm != null)
				{
					return true;
				}
			}

			return false;
		}

		#endregion
		#region 画面

		private void Form_Data8chACMTH_Load(object sender, EventArgs e)
		{
			this.Icon = Class_AppStatus.AppIcon;

			switch (this.AllData.DataInfomation.FileSaveMode)
			{
				case Enum_FileSaveMode.CSV:
					this.button_FileSave.Text = "保存(csv)";
					this.button_FileSave.Enabled = true;
					break;
				case Enum_FileSaveMode.PDF:
					this.button_FileSave.Text = "保存(pdf)";
					this.button_FileSave.Enabled = true;
					break;
				default:
					//バイナリは保存CSVが出来ない EN: Binary save CSV cannot be done
					this.button_FileSave.Text = "保存";
					this.button_FileSave.Enabled = false;
					break;
			}

			//画面の位置と大きさを復元 EN: Restores the screen position and size
			try
			{
				// Any failure restoring the stored size or state is ignored, and the designer size
				// is kept.
				this.Size = Class_LogStickSetting.DataFormSize;
				this.WindowState = Class_LogStickSetting.DataFormWindowState;
			}
			catch { }

			//アラームの有無によってアラーム検索しない EN: Do not search for an alarm depending on the presence or absence of the alarm
			this.panel_alarm.Enabled = this.GetAlarmExist();

			//高さ最小にする EN: Minimize the height
			this.TabSizeChange(false);

			// DispCheckBoxList is still null here, so DispDispCheckBox returns early. The
			// checkboxes are synced once they are built.
			this.DispRefesh();

			this.DispCheckBoxList = new List<CheckBox>();

			{
				var xx = 6;

				for (int block = 0; block < this.PerDispBlockAllData.Count; block++)
				{
					var t_checkBox = new CheckBox();
					this.groupBox_disp_data.Controls.Add(t_checkBox);
					//表示対象チェックボックスリスト EN: Display object checkbox list
					this.DispCheckBoxList.Add(t_checkBox);
					t_checkBox.Size = new Size(16, 20);
					t_checkBox.Location = new Point(xx, 15);
					// Checked is set before the handler is attached, so building does not run
					// DispCheckBox_CheckedChanged while DispCHCheckBoxList is still null.
					t_checkBox.Checked = this.PerDispBlockAllData[block].DataInfomation.Disp;
					t_checkBox.CheckedChanged += DispCheckBox_CheckedChanged;

					Label t_label = new Label();
					t_label.Font = new Font("Arial Unicode MS", 9, FontStyle.Regular, GraphicsUnit.Point, 128);
					this.groupBox_disp_data.Controls.Add(t_label);
					t_label.Text = this.PerDispBlockAllData[block].DataInfomation.ValueUnitTitle;
					t_label.Location = new Point(xx + 16, 15);
					t_label.AutoSize = true;
					t_label.Tag = block;
					t_label.Click += T_label_Click;

					//x位置をずらす EN: Shift x position
					xx += 16 + t_label.Width + 20;
				}

				this.DispDispCheckBox();
			}

			//チャンネル表示選択コントロールを生成 EN: Generate a channel display selection control
			{
				this.DispCHCheckBoxList = new List<CheckBox>();

				this.DispCHLabelList = new List<Label>();

				var xx = 6;

				// Channel selectors are built from block 0 only. Tag holds the channel index used
				// by the click, hover and check handlers.
				for (int i = 0; i < this.PerDispBlockAllData[0].Count; i++)
				{
					//表示色 EN: Display color
					var t_checkBox = new CheckBox();
					t_checkBox.BackColor = QuaveZaColor.Currently.DataColor[i];
					t_checkBox.CheckAlign = ContentAlignment.MiddleCenter;
					this.DispCHCheckBoxList.Add(t_checkBox);
					this.groupBox_disp_ch.Controls.Add(t_checkBox);
					t_checkBox.Size = new Size(20, 20);
					t_checkBox.Location = new Point(xx, 15);
					t_checkBox.Tag = i;
					// As above, this is set before subscribing, so the handler does not run during
					// building.
					t_checkBox.Checked = true;
					t_checkBox.CheckedChanged += new EventHandler(ch_disp_CheckedChanged);

					//ラベル EN: label
					var t_label = new Label();
					t_label.Font = new Font("Arial Unicode MS", 9, FontStyle.Regular, GraphicsUnit.Point, 128);
					this.DispCHLabelList.Add(t_label);
					this.groupBox_disp_ch.Controls.Add(t_label);
					t_label.Text = "CH" + (i + 1);
					t_label.Location = new Point(xx + 18, 15);
					t_label.AutoSize = true;
					t_label.Tag = i;
					t_label.Click += new EventHandler(ch_disp_label_Click1);
					t_label.MouseMove += new MouseEventHandler(T_label_MouseMove);
					t_label.MouseLeave += new EventHandler(T_label_MouseLeave);

					//x位置をずらす EN: Shift x position
					xx += 16 + t_label.Width + 20;
				}

				this.DispCHCheckBoxAndLabel();
			}

			//グラフ表示モード変更時の処理(グラフ画面と一覧画面の同期) EN: Processing when graph display mode is changed (synchronization between graph screen and list screen)
			this.control_PerBlockDataGraph1.GraphDrawModeChanged += AllDataGraph_GraphDrawModeChanged;


			//ログスティック操作部の操作有無の変化 EN: Change of operation part of logstick operation part
			Form_LogStickControlPanel_.OperationEnabledChanged += new EventHandler(Form_LogStickControlPanel__OperationEnabledChanged);

			this.SizeChanged += new EventHandler(Form_Data8chACMTH_SizeChanged);

			// The timer starts last, after every list it touches exists.
			this.RefreshTimerEnabled = true;
		}

		private void T_label_MouseMove(object sender, MouseEventArgs e)
		{
			if (sender is Label == false)
			{
				return;
			}

			var t_ch = (int)(((Label)sender).Tag);

			this.DispCHLabelListMouseOn[t_ch] = true;

			this.DispCHLabelBold(t_ch);
		}

		private void T_label_MouseLeave(object sender, EventArgs e)
		{
			if (sender is Label == false)
			{
				return;
			}

			var t_ch = (int)(((Label)sender).Tag);

			this.DispCHLabelListMouseOn[t_ch] = false;

			this.DispCHLabelBold(t_ch);
		}

		private void ch_disp_label_Click1(object sender, EventArgs e)
		{
			//クリックは、CHのみ。別のところでチェック EN: Click is CH only. Check elsewhere
			if (sender is Label == false)
			{
				return;
			}

			var index = (int)(((Label)sender).Tag);

			// Clicking the label of a visible channel selects it in the graph. Clicking a hidden
			// one checks it instead, and ch_disp_CheckedChanged then selects it.
			if (this.DispCHCheckBoxList[index].Checked)
			{
				this.control_PerBlockDataGraph1.DataGraphList[ConvDataIndex].SelectedIndex = index;

				this.control_PerBlockDataGraph1.GraphDraw();
			}
			else
			{
				this.DispCHCheckBoxList[index].Checked = true;
			}
		}


		private void ch_disp_CheckedChanged(object sender, EventArgs e)
		{
			var check_box = sender as CheckBox;

			var ch = (int)check_box.Tag;

			//ここのindexは、(Class_Dataでの)chと同じはず EN:The index here should be the same as ch (in Class_Data)
			this.PerDispBlockAllData[ConvDataIndex][ch].DataInfomation.Disp = check_box.Checked;

			for (int i = 0; i < this.AllData.Count; i++)
			{
				// Matches every AllData entry whose ValueUnitTitle contains the channel number as
				// text.
				if (this.AllData[i].DataInfomation.ValueUnitTitle.Contains((ch + 1).ToString()) == true)
				{
					this.AllData[i].DataInfomation.Disp = check_box.Checked;
				}
			}

			if (check_box.Checked)
			{
				this.control_PerBlockDataGraph1.DataGraphList[ConvDataIndex].SelectedIndex = ch;
			}

			//再描画 EN: Redraw
			this.control_PerBlockDataGraph1.GraphDraw();

			//表示の設定に合わせてチェックとラベルを更新 EN: Update check and label according to display settings
			this.DispCHCheckBoxAndLabel();
		}

		private void DispCHLabelBold(int index)
		{
			// A label is bold when its channel is the graph's selected one or the pointer is over
			// it.
			var isBold = this.control_PerBlockDataGraph1.DataGraphList[ConvDataIndex].SelectedIndex == index ||  this.DispCHLabelListMouseOn[index];

			// This runs on every refresh tick. Returning when the style already matches avoids
			// creating a new Font each time.
			if (this.DispCHLabelList[index].Font.Bold == isBold)
			{
				return;
			}

			var style = isBold ? FontStyle.Bold : FontStyle.Regular;

			this.DispCHLabelList[index].Font = new Font(this.DispCHLabelList[index].Font, style);
		}

		/// <summary>表示の設定に合わせてチェックとラベルを更新 EN:Update check and label according to display settings</summary>
		private void DispCHCheckBoxAndLabel()
		{
			if (this.DispCHCheckBoxList == null)
			{
				return;
			}

			// Channel selectors follow block 0. While that block is hidden they are disabled and
			// left unsynced.
			this.groupBox_disp_ch.Enabled = this.PerDispBlockAllData[ConvDataIndex].DataInfomation.Disp;

			if (this.groupBox_disp_ch.Enabled == false)
			{
				return;
			}

			//DispCHCheckBoxListをPerDispBlockAllData[0]の情報に合わせる EN: DispCHCheckBoxList to match information of PerDispBlockAllData [0]
			for (int i = 0; i < this.DispCHCheckBoxList.Count; i++)
			{
				if (this.DispCHCheckBoxList[i] == null)
				{
					continue;
				}

				// Assigning only when the values differ avoids raising CheckedChanged and
				// redrawing the graph when nothing changed.
				if (this.DispCHCheckBoxList[i].Checked != this.PerDispBlockAllData[ConvDataIndex][i].DataInfomation.Disp)
				{
					this.DispCHCheckBoxList[i].Checked = this.PerDispBlockAllData[ConvDataIndex][i].DataInfomation.Disp;
				}
			}

			//DispCHLabelを表示リクエストに合わせる EN: DispCHLabel to request display
			for (int i = 0; i < this.DispCHLabelList.Count; i++)
			{
				this.DispCHLabelBold(i);
			}


			//表示対象CHが1つだけの場合は、ボタンを使用不可にする EN: If only one CH is to be displayed, disable the button
			int on_count = 0;
			for (int i = 0; i < this.DispCHCheckBoxList.Count; i++)
			{
				if (this.DispCHCheckBoxList[i] != null && this.DispCHCheckBoxList[i].Checked)
				{
					on_count++;
				}
			}

			//リリースビルドでのEnabledテストが上手くいかなかったので、回りくどく処理や。。。 EN:Since the Enabled test in the release build did not work well, the processing was difficult ...
			if (on_count == 1)
			{
				// With one channel left, only its box is disabled, so the last channel cannot be
				// hidden. Unchecked boxes stay enabled.
				for (int i = 0; i < this.DispCHCheckBoxList.Count; i++)
				{
					if (this.DispCHCheckBoxList[i] == null)
					{
						continue;
					}

					this.DispCHCheckBoxList[i].Enabled = !this.DispCHCheckBoxList[i].Checked;
				}
			}
			else
			{
				for (int i = 0; i < this.DispCHCheckBoxList.Count; i++)
				{
					if (this.DispCHCheckBoxList[i] == null)
					{
						continue;
					}

					this.DispCHCheckBoxList[i].Enabled = true;
				}
			}

		}

		/// <summary>ログスティック操作部の操作有無の変化 EN: Change of operation part of logstick operation part</summary>
		private void Form_LogStickControlPanel__OperationEnabledChanged(object sender, EventArgs e)
		{
			// Only the form's direct children are switched. Nested controls follow their parent's
			// Enabled.
			foreach (var control in this.Controls)
			{
				((Control)control).Enabled = Form_LogStickControlPanel_.OperationEnabled;
			}

			return;
		}

		#endregion
		#region グラフ

		/// <summary>グラフ部分 EN: Graph part</summary>
		public Control_PerBlockDataGraph AllDataGraph
		{
			get
			{
				return this.control_PerBlockDataGraph1;
			}
		}

		#endregion
		#region 表示対象チェックボックス

		private void T_label_Click(object sender, EventArgs e)
		{
			if (sender is Label == false)
			{
				return;
			}

			var t_label = (Label)sender;

			var block = (int)t_label.Tag;

			// Only enabled boxes are toggled, so clicking a label cannot hide the last displayed
			// block.
			if (this.DispCheckBoxList[block].Enabled)
			{
				this.DispCheckBoxList[block].Checked = !this.DispCheckBoxList[block].Checked;
			}
		}

		/// <summary>表示対象チェック変更 EN: Change display target check</summary>
		private void DispCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			//全チェックで、data切り替え EN: Switch data at all checks
			for (int i = 0; i < this.DispCheckBoxList.Count; i++)
			{
				var flag = this.DispCheckBoxList[i].Checked;

				this.PerDispBlockAllData[i].DataInfomation.Disp = flag;
			}

			for (int i = 0; i < this.PerDispBlockAllData[0].Count; i++)
			{
				var ch = i + 1;

				for (int j = 0; j < this.AllData.Count; j++)
				{
					if (this.AllData[j].DataInfomation.ValueUnitTitle.Contains(ch.ToString()))
					{
						// A channel entry shows only when block 0 is shown and its channel box is
						// checked. Hiding block 0 hides them all.
						this.AllData[j].DataInfomation.Disp = this.DispCheckBoxList[0].Checked ? this.DispCHCheckBoxList[i].Checked : false;
					}
				}
			}

			this.DispDispCheckBox();
		}

		/// <summary>表示チェックボックスの状態とデータの関係を見て、表示するよう設定する EN:Set to display by looking at the relationship between the state of the display check box and the data</summary>
		private void DispDispCheckBox()
		{
			if (this.DispCheckBoxList == null)
			{
				return;
			}

			for (int i = 0; i < this.DispCheckBoxList.Count; i++)
			{
				if (this.DispCheckBoxList[i].Checked != this.PerDispBlockAllData[i].DataInfomation.Disp)
				{
					this.DispCheckBoxList[i].Checked = this.PerDispBlockAllData[i].DataInfomation.Disp;
				}
			}

			//表示CHが1つ以下の場合、表示に関する処理を変更する EN: When the display CH is one or less, the processing regarding the display is changed
			int on_count = 0;
			for (int i = 0; i < this.DispCheckBoxList.Count; i++)
			{
				if (this.DispCheckBoxList[i].Checked)
				{
					on_count++;
				}
			}

			//リリースビルドでのEnabledテストが上手くいかなかったので、回りくどく処理や。。。 EN:Since the Enabled test in the release build did not work well, the processing was difficult ...
			if (on_count == 1)
			{
				// Same rule for blocks: the last displayed block cannot be unchecked.
				for (int i = 0; i < this.DispCheckBoxList.Count; i++)
				{
					this.DispCheckBoxList[i].Enabled = !this.DispCheckBoxList[i].Checked;
				}
			}
			else
			{
				for (int i = 0; i < this.DispCheckBoxList.Count; i++)
				{
					this.DispCheckBoxList[i].Enabled = true;
				}
			}

			//表示の設定に合わせてチェックとラベルを更新 EN: Update check and label according to display settings
			this.DispCHCheckBoxAndLabel();
		}

		private void button_FileSave_Click(object sender, EventArgs e)
		{
			this.FileSaveEventExecution();
		}

		/// <returns>true:成功 false:失敗 または キャンセル</returns>
		private bool FileSaveEventExecution()
		{
			switch (this.AllData.DataInfomation.FileSaveMode)
			{
				case Enum_FileSaveMode.Invalid:
					// Nothing to save counts as success, so a close goes ahead.
					return true;

				case Enum_FileSaveMode.CSV:
					{
						var all_data = this.AllData;

						if (Class_FileCSV.CsvFileSave(all_data) == false)
						{
							return false;
						}
					}
					break;
				case Enum_FileSaveMode.PDF:
					{
						var all_data = this.AllData;

						var file_path = Class_PrintPDF.DialogFilePath_PDFSave(Class_PrintPDF.GetInitFileName(all_data[0], ""));

						// An empty path returns false, which keeps the form open when this runs
						// from FormClosing.
						if (file_path == "")
						{
							return false;
						}

						// The title is the DateTimeMax record's time as 14 digits (yyyyMMddHHmmss)
						// followed by its value.
						var title = all_data[0].DateTimeMax.DateTime_.ToString("yyyyMMddHHmmss") + all_data[0].DateTimeMax.DataValue;

						if (Class_PrintPDF.PDFSave(file_path, title, all_data) == false)
						{
							System.Windows.Forms.MessageBox.Show(
								"ＰＤＦを保存できませんでした",
								"エラー",
								MessageBoxButtons.OK,
								MessageBoxIcon.Error);
							return false;
						}
					}
					break;
			}

			return true;
		}

		/// <summary>指定記録付近のグラフ範囲表示 EN: Graph range display near specified record</summary>
		public override void GraphRangeLatestDraw(long WidthTicks)
		{
			this.control_PerBlockDataGraph1.RangeLatestDraw(WidthTicks);
		}

		/// <summary>画面更新用タイマのEnabledを設定する EN:Set Enabled for screen update timer</summary>
		protected bool RefreshTimerEnabled
		{
			set
			{
				if (value)
				{
					// Turning the timer on first tears down any existing one, so enabling it twice
					// never leaves two timers ticking.
					this.RefreshTimerEnabled = false;

					this.RefreshTimer = new System.Windows.Forms.Timer();

					this.RefreshTimer.Interval = 100;
					this.RefreshTimer.Tick += RefreshTimer_Tick;

					this.RefreshTimer.Enabled = true;
				}
				else
				{
					if (this.RefreshTimer != null)
					{
						this.RefreshTimer.Enabled = false;

						this.RefreshTimer.Tick -= RefreshTimer_Tick;
						this.RefreshTimer.Dispose();
						this.RefreshTimer = null;
					}
				}
			}
		}

		private void Form_Data8chACMTH_FormClosing(object sender, FormClosingEventArgs e)
		{
			//自画面以外での画面終了 EN: Screen end other than own screen
			try
			{
				// Another window can cancel the close through this event. An exception from its
				// handlers is swallowed and the close continues.
				if (this.BeforeFormClosing != null)
				{
					this.BeforeFormClosing(sender, e);

					if (e.Cancel)
					{
						return;
					}
				}
			}
			catch
			{
			}

			//保存していない、データがある場合は保存確認 EN: If you have not saved, if you have data, check if you want to save it
			if (this.AllData.CsvSaved == false && this.AllData.DataCount > 0)
			{
				// The prompt appears only when there are records and CsvSaved is false. Yes with a
				// failed or cancelled save keeps the form open. No closes without saving.
				switch (System.Windows.Forms.MessageBox.Show("データを保存しますか？", this.AllData.DataInfomation.Title, MessageBoxButtons.YesNoCancel))
				{
					case DialogResult.Yes:
						if (this.FileSaveEventExecution() == false)
						{
							e.Cancel = true;
							return;
						}
						break;
					case DialogResult.Cancel:
						e.Cancel = true;
						return;
				}
			}
		}

		private void Form_Data8chACMTH_FormClosed(object sender, FormClosedEventArgs e)
		{
			// Stops the refresh ticks once the form is closed.
			this.RefreshTimerEnabled = false;
			Form_LogStickControlPanel_.OperationEnabledChanged -= new EventHandler(Form_LogStickControlPanel__OperationEnabledChanged);
		}

		#endregion
		#region リサイズ

		/// <summary>サイズ変更 EN:Resize</summary>
		void Form_Data8chACMTH_SizeChanged(object sender, EventArgs e)
		{
			// Skipped while minimized, so the stored size and state stay restorable.
			if (this.WindowState == FormWindowState.Minimized)
			{
				return;
			}

			//位置と大きさを保存 EN:Save position and size
			Class_LogStickSetting.DataFormWindowState = this.WindowState;
			Class_LogStickSetting.DataFormSize = this.Size;

			// Settings are written on every size change.
			Class_LogStickSetting.Save();
		}

		#endregion

		/// <summary>一覧を印刷 印刷ダイアログを出すまでの時間がかかるので、待機カーソルを表示する EN:Print a list; since it takes time to issue the print dialog, show the wait cursor</summary>
		private void button_print_list_Click(object sender, EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;

			Form_PrintList.DispAlarmOnly = this.checkBox_Alarm.Checked;

			var form = new Form_PrintList(this.AllData, Enum_AllDataGraphMode.Separately, this.control_DataGridView_Data1);

			form.ShowDialog();

			this.Cursor = Cursors.Default;
		}

		/// <summary>グラフを印刷 EN:Print graphs</summary>
		private void button_print_graph_Click(object sender, EventArgs e)
		{
			var form = new Form_PrintPerBlockDataGraph(this.PerDispBlockAllData);

			//ダイアログ表示 EN:Dialog display
			form.ShowDialog();
		}

		/// <summary>グラフと一覧の間に配置 EN:Place between graph and list</summary>
		private void tabControl1_SizeChanged(object sender, EventArgs e)
		{
			//ボタン位置変更 EN:Change button position
			var x = (this.ClientSize.Width - this.button_tab_size_change.Size.Width) / 2;

			// Centres the button on the tab's top edge. At the designer width, x = (724 - 194) / 2
			// = 265.
			this.button_tab_size_change.Location = new Point(x, this.tabControl1.Location.Y);
		}

		private void Form_Data8chACMTH_SizeChanged_1(object sender, EventArgs e)
		{
		}

		/// <summary>タブの大きさ変更 EN:Change tab size</summary>
		private void TabSizeChange(bool max_flag)
		{
			this.TabMaxNowFlag = max_flag;

			this.label_dataName.Visible = !this.TabMaxNowFlag;
			this.controls_Infomation1.Visible = !this.TabMaxNowFlag;
			this.button_print_graph.Visible = !this.TabMaxNowFlag;
			this.button_print_list.Visible = !this.TabMaxNowFlag;
			this.button_FileSave.Visible = !this.TabMaxNowFlag;
			this.groupBox_button.Visible = !this.TabMaxNowFlag;

			if (this.TabMaxNowFlag)
			{
				//タブ最大にしたときの処理 EN:Processing when maximizing tab
				this.button_tab_size_change.Text = "▼▼";

				this.tabControl1.Location = new Point(12, 12);
				// With the designer's 724 x 701 client area, the tab is 700 x 574.
				this.tabControl1.Size = new Size(this.ClientSize.Width - 12 - 12, this.ClientSize.Height - 12 - 115);
			}
			else
			{
				//タブ最小にしたときの処理 EN:Processing when tab is minimized
				this.button_tab_size_change.Text = "▲▲";

				this.tabControl1.Location = new Point(12, 230);
				// With a 724 x 701 client area, the tab is 700 x 366 and sits below the
				// information panel.
				this.tabControl1.Size = new Size(this.ClientSize.Width - 12 - 12, this.ClientSize.Height - 230 - 105);
			}
		}

		private void button_tab_size_change_Click(object sender, EventArgs e)
		{
			this.TabSizeChange(!this.TabMaxNowFlag);
		}

		private async void checkBox_Alarm_CheckedChanged(object sender, EventArgs e)
		{
			// This also catches the reset when no alarm is found: the grid is still unfiltered, so
			// setting the box back to false ends here.
			if (this.control_DataGridView_Data1.DispAlarmOnly == this.checkBox_Alarm.Checked)
			{
				return;
			}

			if (this.checkBox_Alarm.Checked)
			{
				var has_alarm = false;

				//タブレット端末の日本語環境用 EN:For Japanese environment of tablet terminal
				for (int i = 0; i < this.control_DataGridView_Data1.Rows.Count; i++)
				{
					// Alarm text may appear in half-width or full-width katakana, so both
					// spellings are matched.
					if (this.control_DataGridView_Data1.GetReferenceValue(i).Contains("ｱﾗｰﾑ")
						|| this.control_DataGridView_Data1.GetReferenceValue(i).Contains("アラーム"))
					{
						has_alarm = true;
						break;
					}
				}

				if (has_alarm == false)
				{
					System.Windows.Forms.MessageBox.Show("アラームはありません", "アラーム",
						MessageBoxButtons.OK, MessageBoxIcon.Information);

					this.checkBox_Alarm.Checked = false;
					return;
				}
			}

			this.Cursor = Cursors.WaitCursor;

			await System.Threading.Tasks.Task.Run(() =>
			{
				// Invoke runs the filter change on the UI thread, because the grid is a control.
				// The worker thread only waits for it.
				this.Invoke(new MethodInvoker(() =>
				{
					this.control_DataGridView_Data1.DispAlarmOnly = this.checkBox_Alarm.Checked;
				}));
			});

			this.Cursor = Cursors.Default;
		}

		/// <summary>次のアラームへ移動 EN: Move to next alarm</summary>
		private void button_alarm_next_Click(object sender, EventArgs e)
		{
			var i = this.control_DataGridView_Data1.SelectedIndex;

			// Wraps past the last row to row 0 and stops after Rows.Count steps, so each row is
			// checked once. With nothing selected (-1) the search starts at row 0. With no rows
			// the loop is skipped and the message is shown.
			for (int count = 0; count < this.control_DataGridView_Data1.Rows.Count; count++)
			{
				i++;

				if (i >= this.control_DataGridView_Data1.Rows.Count)
				{
					i = 0;
				}

				//タブレット端末の日本語環境用 EN:For Japanese environment of tablet terminal
				if (this.control_DataGridView_Data1.GetReferenceValue(i).Contains("ｱﾗｰﾑ")
					|| this.control_DataGridView_Data1.GetReferenceValue(i).Contains("アラーム"))
				{
					//行選択 EN:Row selection
					this.control_DataGridView_Data1.SelectedIndex = i;

					// Scrolls only when the row is off screen, so the view does not jump for a
					// visible row.
					if(this.control_DataGridView_Data1.Rows[i].Displayed == false)
					{
						this.control_DataGridView_Data1.FirstDisplayedScrollingRowIndex = i;
					}
					return;
				}
			}

			//見つからない場合は、メッセージ EN:If not found, a message
			System.Windows.Forms.MessageBox.Show("アラームはありません", "アラーム",
				MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>１つ前のアラームへ移動 EN: Move to the previous alarm</summary>
		private void button_alarm_previous_Click(object sender, EventArgs e)
		{
			var i = this.control_DataGridView_Data1.SelectedIndex;

			for (int count = 0; count < this.control_DataGridView_Data1.Rows.Count; count++)
			{

				// Steps back, wrapping from row 0 to the last row. With nothing selected (-1) the
				// search starts at the last row.
				i--;

				if (i < 0)
				{
					i = this.control_DataGridView_Data1.Rows.Count - 1;
				}

				//タブレット端末の日本語環境用 EN:For Japanese environment of tablet terminal
				if (this.control_DataGridView_Data1.GetReferenceValue(i).Contains("ｱﾗｰﾑ")
					|| this.control_DataGridView_Data1.GetReferenceValue(i).Contains("アラーム"))
				{
					this.control_DataGridView_Data1.SelectedIndex = i;

					if (this.control_DataGridView_Data1.Rows[i].Displayed == false)
					{
						this.control_DataGridView_Data1.FirstDisplayedScrollingRowIndex = i;
					}

					return;
				}
			}

			//見つからない場合は、メッセージ EN:If not found, a message
			System.Windows.Forms.MessageBox.Show("アラームはありません", "アラーム",
				MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>ボタンの使用可不可 EN:Button availability</summary>
		public override bool ButtonEnabled
		{
			set
			{
				this.button_FileSave.Enabled =
				this.button_print_graph.Enabled =
				this.button_print_list.Enabled =
				value;
			}
		}

		/// <summary>ズームボタンの使用可不可 EN:Whether zoom button can be used</summary>
		public override bool ZoomEnabled
		{
			set
			{
				this.control_PerBlockDataGraph1.ZoomEnabled = value;
			}
		}

		/// <summary>グラフ最新表示をＯＦＦにする EN:Turn off graph latest display</summary>
		public override void RangeLatestOff()
		{
			this.control_PerBlockDataGraph1.RangeLatestOff();
		}
	}
}
