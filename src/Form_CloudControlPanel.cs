/*
 * Lets the user manage cloud connection settings and view the information fetched for the selected
 * one. ShowForm opens the panel as a modal dialog, and the Shown event calls CloudListRefresh,
 * which fills the list from Class_LogStickSetting.CloudAllInfo and runs the first fetch. Each
 * selection change probes the data store through GetCloudModule, keeps the resulting module in the
 * static CloudModule and refills the information grid. Add, edit and delete change the list box
 * and CloudAllInfo at the same positions and then save the settings. The static OperationEnabled
 * flag and its event let other code lock the panel's controls while the dialog is open.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace QuaveZa
{
    /// <summary>
    /// クラウド操作パネル
    /// </summary>
    public partial class Form_CloudControlPanel : Form
    {
        /// <summary>クラウドモジュール</summary>
        public static Interface_CloudModule CloudModule { get; set; } = null;
        /// <summary>現在選んでいるクラウド接続設定のインデックス</summary>
        private int SelectedCloudSettingIndex = -1;

        /// <summary>操作が可能かどうかの変更イベント発生</summary>
        public static event EventHandler OperationEnabledChanged;
        /// <summary>操作が可能かどうか</summary>
        private static bool __OperationEnabled = true;
        /// <summary>操作が可能かどうか</summary>
        public static bool OperationEnabled
        {
            get
            {
                return __OperationEnabled;
            }
            set
            {
                // Setting the same value returns here, so the event is raised only on a real
                // change.
                if (__OperationEnabled == value)
                    return;
                __OperationEnabled = value;
                // The sender is a fresh object rather than the form, so handlers cannot rely on
                // the sender.
                OperationEnabledChanged?.Invoke(new object(), EventArgs.Empty);
            }
        }


        #region --- 初期化関連 ---

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Form_CloudControlPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// CloudListを更新
        /// </summary>
        private void CloudListRefresh()
        {
            // The list holds the setting objects themselves, so CloudDel and CloudEdit can remove
            // the same references from both the list box and CloudAllInfo.
            listBox_CloudList.Items.Clear();

            for (int i = 0; i < Class_LogStickSetting.CloudAllInfo.Count; i++)
            {
                listBox_CloudList.Items.Add(Class_LogStickSetting.CloudAllInfo[i]);
            }
            // The first item is selected before the selection handler is attached, so this
            // selection does not probe a module; InfoUpdate probes instead, because CloudModule is
            // still null at that point.
            if (listBox_CloudList.Items.Count > 0)
                listBox_CloudList.SelectedIndex = 0;

            // Each call adds another subscription; in the shown code this method runs only from
            // the Shown event, so the handler is attached once.
            listBox_CloudList.SelectedIndexChanged += ListBox_CloudList_SelectedIndexChanged;

            // CloudSettingDisp reads SelectedCloudSetting, which records
            // SelectedCloudSettingIndex, before InfoUpdate starts the fetch.
            CloudSettingDisp();
            InfoUpdate();
        }

        /// <summary>
        /// 情報欄の表示をクリアする
        /// </summary>
        private void InfoDispClear()
        {
            groupBox_m_info.Text = "情報";
            controls_Infomation1.Clear();
            // Forces a repaint so the empty grid is visible before the blocking fetch that
            // follows.
            Refresh();
        }

        /// <summary>
        /// 新しい端末が選択された時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListBox_CloudList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedCloudSettingIndex holds the index last read through SelectedCloudSetting; if
            // index 2 is shown and index 2 is selected again, nothing is reloaded.
            if (SelectedCloudSettingIndex == listBox_CloudList.SelectedIndex)
                return;

            InfoDispClear();
            // The module is probed again for the new entry and replaces the shared one; if the
            // probe returns null, InfoUpdate probes once more before fetching.
            CloudModule = GetCloudModule();
            CloudSettingDisp();
            InfoUpdate();
        }


        #endregion



        #region --- 表示と前景移動 ---

        /// <summary>
        /// クラウド操作パネルを開く
        /// </summary>
        public static void ShowForm()
        {
            Form_CloudControlPanel f = new Form_CloudControlPanel();
            // ShowDialog blocks until the panel closes, and the form is disposed afterwards.
            f.ShowDialog();
            f.Dispose();
        }

        /// <summary>
        /// ロード
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form_CloudControlPanel_Load(object sender, EventArgs e)
        {
            Icon = Class_AppStatus.AppIcon;
            // The event is static, so the form subscribes here and unsubscribes in FormClosed;
            // this stops a closed form from being called when the flag changes.
            OperationEnabledChanged += Class_AppStatus_OperationEnabledChanged;
        }

        /// <summary>
        /// 閉じた時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form_CloudControlPanel_FormClosed(object sender, FormClosedEventArgs e)
        {
            OperationEnabledChanged -= Class_AppStatus_OperationEnabledChanged;
        }

        /// <summary>
        /// 操作が可能かどうかのプロパティが変更された時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Class_AppStatus_OperationEnabledChanged(object sender, EventArgs e)
        {
            // Any change to OperationEnabled, from any caller, refreshes both the button states
            // and the information grid.
            Disp();
        }

        /// <summary>
        /// 画面を表示
        /// </summary>
        public void Disp()
        {
            Disp_Controls();
            InfoDisp();
        }

        /// <summary>
        /// クラウド操作パネルが非表示だったら表示して前景へ移動
        /// </summary>
        public void MoveToForeground()
        {
            if (!Class_LogStickSetting.CloudEnabled)
            {
                // The default button is the second one, No. Yes turns the cloud feature on and
                // saves it, and No leaves without showing the panel.
                if (MessageBox.Show("クラウド機能は対応機器でのみ使用できます。\r\nクラウド機能を有効にしますか？",
                                    "クラウド",
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.None,
                                    MessageBoxDefaultButton.Button2)
                   == DialogResult.Yes)
                {
                    Class_LogStickSetting.CloudEnabled = true;
                    Class_LogStickSetting.Save();
                }
                else
                {
                    return;
                }
            }
            // Pending window messages are processed before and after the form is shown and raised,
            // and then the module is asked to come forward as well.
            Application.DoEvents();
            Show();
            BringToFront();
            Application.DoEvents();

            if (CloudModule != null)
                CloudModule.MoveToForeground();
        }

        /// <summary>
        /// 操作系コントローラの表示を更新
        /// </summary>
        private void Disp_Controls()
        {
            // Updating needs a module that has read its parameters and an unlocked panel.
            // Downloading needs only the module, so it stays available while operations are
            // locked.
            button_infoupdate.Enabled = (CloudModule != null && CloudModule.ParameterReaded && OperationEnabled);
            button_download.Enabled = (CloudModule != null && CloudModule.ParameterReaded);
            listBox_CloudList.Enabled = OperationEnabled;
            button_CloudAdd.Enabled = OperationEnabled;
            button_edit.Enabled = OperationEnabled;
            button_CloudDel.Enabled = OperationEnabled;
        }

        /// <summary>
        /// ネットワーク接続状況を確認する
        /// </summary>
        /// <returns></returns>
        public static bool NetworkAvailableCheck()
        {
            // Returns true without a message when online; otherwise shows an error box and returns
            // false.
            if (Class_Network.IsNetworkAvailable)
                return true;

            MessageBox.Show("ネットワークに接続されていません。",
                                "クラウド",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1);
            return false;
        }


        #endregion

        #region --- 情報欄の更新 ---

        /// <summary>
        /// 情報欄を全て更新する
        /// </summary>
        private void button_infoupdate_Click(object sender, EventArgs e)
        {
            InfoUpdate();
            // The check runs after the update and its result is not used; it only tells the user
            // when the network is down.
            NetworkAvailableCheck();
        }


        /// <summary>
        /// 情報欄を全て更新する
        /// </summary>
        private void InfoUpdate()
        {
            // Disabling the list stops the selection from changing during the fetch; Disp_Controls
            // sets it back from OperationEnabled.
            listBox_CloudList.Enabled = false;
            // The display is refreshed and the wait message closed in finally, so the list is
            // enabled again and the wait message disappears also when the fetch throws.
            Form_WaitMessage.CommunicationStart("情報更新", "情報更新中\r\n\r\nしばらくお待ち下さい");
            // Lets the wait message paint before the synchronous fetch starts.
            Application.DoEvents();
            try
            {

                //更新が始まった事をユーザーに広報する
                controls_Infomation1.Clear();

                //クラウドモジュールの作成または取得
                if (CloudModule == null)
                {
                    // A module is probed only when none is held yet, which happens on the first
                    // load or after a failed probe.
                    CloudModule = GetCloudModule();
                }

                //情報取得処理
                if (CloudModule != null)
                {
                    // Reading SelectedCloudSetting may select index 0 if nothing is selected, so
                    // the fetch always uses a listed setting when one exists.
                    CloudModule.InfomationUpdate(SelectedCloudSetting);
                }
            }
            catch
            {
            }
            finally
            {
                //表示を更新
                Disp();
                Form_WaitMessage.CommunicationEnd();
            }
        }

        /// <summary>
        /// 情報欄を更新
        /// </summary>
        private void InfoDisp()
        {
            try
            {
                // Any error while filling the grid is ignored and leaves the grid as it was.
                // Infomation is built again on each call.
                controls_Infomation1.InfomationSet(Infomation, 70);
            }
            catch { }
        }

        /// <summary>
        /// クラウド設定の値を表示する
        /// </summary>
        private void CloudSettingDisp()
        {
            try
            {
                // Null means the list is empty; the red hint label then replaces the settings
                // panel.
                Class_CloudSettingOneParameter s = SelectedCloudSetting;
                if (s == null)
                {
                    label_no_setting.Visible = true;
                    panel_cloud_setting.Visible = false;
                    return;
                }
                label_no_setting.Visible = false;
                panel_cloud_setting.Visible = true;

                label_m_name.Text = s.Name;
                label_m_Remarks.Text = s.Remarks;
                // The group title becomes 情報 followed by the setting name in full-width
                // parentheses, and InfoDispClear sets it back to 情報.
                groupBox_m_info.Text = "情報" + "　（" + s.Name + "）";
            }
            catch
            {
                // Any exception leaves the labels as they were.
                return;
            }
        }

        #endregion
        #region --- プロパティ ---

        /// <summary>データを読み込んだ設定</summary>
        public Class_CloudSettingOneParameter SelectedCloudSetting
        {
            // The getter has side effects. It selects index 0 when nothing is selected, which
            // raises SelectionIndexChanged once the handler is attached, and it records the index
            // that the selection guard compares against. An empty list gives null and an index of
            // -1.
            get
            {
                
                //クラウド端末の有無によって処理を分ける
                if (listBox_CloudList.Items.Count <= 0)
                {
                    SelectedCloudSettingIndex = -1;
                    return null;
                }

                //アイテムが選択されていない場合は、最初のアイテムを選択する
                if (listBox_CloudList.SelectedItem == null)
                    listBox_CloudList.SelectedIndex = 0;

                //カーソルの位置を更新
                SelectedCloudSettingIndex = listBox_CloudList.SelectedIndex;

                //選択されたアイテムを返す
                return listBox_CloudList.SelectedItem as Class_CloudSettingOneParameter;
            }
        }

        /// <summary>
        /// 全てのコントロールの表示を設定する
        /// </summary>
        private bool AllControlsEnabled
        {
            set
            {
                // Only the form's direct children are set; controls inside the group boxes follow
                // their parent's state and are not touched one by one.
                foreach (Control c in Controls)
                {
                    c.Enabled = value;
                }
            }
        }


        /// <summary>
        /// 最新データを1件ダウンロードして保存する
        /// </summary>
        private async void button_download_Click(object sender, EventArgs e)
        {
            // Invoke sends the download back to the UI thread, so Download runs there while the
            // worker thread waits. Disp_Controls enables this button only when CloudModule is not
            // null.
            await System.Threading.Tasks.Task.Run(()=>
            {
                this.Invoke((Action)(() =>
                {
                    CloudModule.Download(SelectedCloudSetting);
                }));
            });
        }

        #endregion



        #region --- エディタ操作 ---

        /// <summary>
        /// 画面サイズが変更された時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form_CloudControlPanel_SizeChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// 端末追加ボタンが押された時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_CloudAdd_Click(object sender, EventArgs e)
        {
            // Null passed in opens the editor for a new entry, and a null result adds nothing.
            Class_CloudSettingOneParameter newp = Form_OneCloudEdit.EditInfo(null);
            if (newp == null)
                return;

            // The new entry is appended to the list box and to CloudAllInfo, so positions stay
            // aligned. Selecting it afterwards raises the selection change that loads its module.
            listBox_CloudList.Items.Add(newp);
            Class_LogStickSetting.CloudAllInfo.Add(newp);
            Class_LogStickSetting.Save();

            listBox_CloudList.SelectedItem = newp;
        }

        /// <summary>
        /// 端末編集ボタンが押された時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_edit_Click(object sender, EventArgs e)
        {
            CloudEdit();
        }

        /// <summary>
        /// 端末削除
        /// </summary>
        private void CloudDel()
        {
            Class_CloudSettingOneParameter p = SelectedCloudSetting;
            if (p == null)
                return;


            //意思を確認するメッセージを表示
            if (MessageBox.Show("削除しますか?", "クラウド編集", MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
            {
                return;
            }

            // The index is kept so the nearest entry can be selected afterwards. With three items,
            // deleting index 2 leaves two, and the index is clamped to 1; deleting index 0 keeps
            // 0, which is now the next entry.
            int str_index = listBox_CloudList.SelectedIndex;
            listBox_CloudList.Items.Remove(p);
            Class_LogStickSetting.CloudAllInfo.Remove(p);
            Class_LogStickSetting.Save();

            if (listBox_CloudList.Items.Count <= 0)
                return;

            //アイテムが存在する場合は選択する
            if (str_index >= listBox_CloudList.Items.Count)
                str_index = listBox_CloudList.Items.Count - 1;
            listBox_CloudList.SelectedIndex = str_index;
        }

        /// <summary>
        /// 端末編集
        /// </summary>
        private void CloudEdit()
        {
            Class_CloudSettingOneParameter p = SelectedCloudSetting;
            if (p == null)
                return;

            // The editor returns a separate object that replaces the old one, and null leaves
            // everything unchanged.
            Class_CloudSettingOneParameter newp = Form_OneCloudEdit.EditInfo(p);
            if (newp == null)
                return;

            // The old entry is replaced at the same index in both the list box and CloudAllInfo,
            // so both keep the same order.
            int n = listBox_CloudList.SelectedIndex;
            listBox_CloudList.Items.Remove(p);
            Class_LogStickSetting.CloudAllInfo.Remove(p);
            listBox_CloudList.Items.Insert(n, newp);
            Class_LogStickSetting.CloudAllInfo.Insert(n, newp);

            // The new selection is made before saving. The guard is reset so the edited entry
            // loads, and where the list raises no change for the same index it is loaded here.
            SelectedCloudSettingIndex = -1;
            listBox_CloudList.SelectedIndex = n;
            Class_LogStickSetting.Save();
            if (SelectedCloudSettingIndex == -1) ListBox_CloudList_SelectedIndexChanged(listBox_CloudList, EventArgs.Empty);
        }

        /// <summary>
        /// 端末一覧ボックス　ダブルクリックされた時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listBox_CloudList_DoubleClick(Object sender, EventArgs e)
        {
            CloudEdit();
        }

        /// <summary>
        /// 端末一覧ボックス　キーダウンした時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listBox_CloudList_KeyDown(object sender, KeyEventArgs e)
        {
            //del
            if (e.KeyData == Keys.Delete)
            {
                CloudDel();
                return;
            }
            //Enter
            if (e.KeyData == Keys.Return)
            {
                CloudEdit();
                return;
            }

        }

        /// <summary>
        /// 端末一覧ボックス　キー入力された時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listBox_CloudList_KeyPress(Object sender, KeyPressEventArgs e)
        {
        }

        /// <summary>
        /// 削除ボタンが押された時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_CloudDel_Click(object sender, EventArgs e)
        {
            CloudDel();
        }


        #endregion


        #region --- 名称と情報 ---

        /// <summary>CLに表示する情報</summary>
        public Class_Infomation Infomation
        {
            get
            {
                // Built fresh on each read, with exactly one branch: the offline row, the module's
                // own information, or the no-data row when no module was found.
                Class_Infomation info = new Class_Infomation();
                if(!Class_Network.IsNetworkAvailable)
                {
                    info += OneInfomationRow_NoNetworkAvailable;
                }
                else if(CloudModule != null)
                {
                    info += CloudModule.Infomation;
                }
                else
                {
                    info += OneInfomationRow_NoRead;
                }
                return info;
            }
        }
        
        /// <summary>ネットワークが無い旨の情報を返す</summary>
        private Class_InfomationRow OneInfomationRow_NoNetworkAvailable
        {
            get
            {
                // Returns null while the network is available; in the shown code it is read only
                // when the network is down.
                if (Class_Network.IsNetworkAvailable)
                {
                    return null;
                }
                else
                {
                    // Two cells: an empty right-aligned first cell and the red message in the
                    // second, matching the grid's two-cell row layout.
                    Class_InfomationCell info_none_1 = new Class_InfomationCell(
                                        "",
                                        Color.Empty,
                                        Color.Black,
                                        DataGridViewContentAlignment.MiddleRight);
                    Class_InfomationCell info_none_2 = new Class_InfomationCell(
                                        "ネットワークに接続されていません。",
                                        Color.Empty,
                                        Color.Red,
                                        DataGridViewContentAlignment.MiddleLeft);

                    return new Class_InfomationRow(new[] { info_none_1, info_none_2 });
                }
            }
        }
        /// <summary>読み込んだ情報がない事表す情報を返す</summary>
        private Class_InfomationRow OneInfomationRow_NoRead
        {
            get
            {
                // Same two-cell layout as the offline row, shown when no module could be found.
                Class_InfomationCell info_none_1 = new Class_InfomationCell(
                                    "",
                                    Color.Empty,
                                    Color.Black,
                                    DataGridViewContentAlignment.MiddleRight);
                Class_InfomationCell info_none_2 = new Class_InfomationCell(
                                    "情報を取得出来ませんでした。",
                                    Color.Empty,
                                    Color.Red,
                                    DataGridViewContentAlignment.MiddleLeft);

                return new Class_InfomationRow(new[] { info_none_1, info_none_2 });
            }
        }

        /// <summary>
        /// クラウドモジュールを取得する
        /// </summary>
        private Interface_CloudModule GetCloudModule()
        {
            try
            {
                //DataStoreからチャンネル64と80の最新データを取得
                string res = Class_sakura_io.GetDataStoreV1Channels(
                    SelectedCloudSetting.Token,
                    SelectedCloudSetting.Module,
                    10,
                    "",
                    new[] { 64, 80 }
                    );

                //取得できなかったらnull
                if (res == "")
                    return null;

                //一行ずつ判別
                List<string> rows = Tools.GetRegex(res, "{", "}");
                // Each block between braces is one data row; its value and channel are read
                // separately, and the loop returns at the first qualifying row.
                for (int i = 0; i < rows.Count; i++)
                {
                    //値を取得
                    string data_hex = Class_sakura_io.ExtractValueFromBlock(rows[i]);

                    //16文字＝8バイト以上ある＝CL500-THか無線親機の可能性がある
                    if (data_hex != "" && data_hex.Length >= 16)
                    {
                        //チャンネルを取得
                        int ch = Class_sakura_io.ExtractChannelFromBlock(rows[i]);

                        // A channel 64 row with at least 16 hex characters selects the CL500TH
                        // module and a channel 80 row the ACL30CTH wireless master; shorter values
                        // are passed over, and the first match wins.
                        if (ch >= 0 && ch == 64)
                        {
                            //CL500THモジュールを生成する
                            return new Class_CL500THCloudModule();
                        }
                        if (ch == 80)
                        {
                            return new Class_ACL30CTHCloudModule();
                        }
                    }
                }

            }
            catch (Exception)
            {
            }
            // Reached when no row qualifies or when anything throws, including an empty list,
            // where SelectedCloudSetting is null. A null module makes Infomation show the no-data
            // row.
            return null;
        }




        #endregion

        private void Form_CloudControlPanel_Shown(object sender, EventArgs e)
        {
            // Filling the list on Shown rather than Load puts the panel on screen before the wait
            // message and the first fetch.
            CloudListRefresh();
        }
    }
}
