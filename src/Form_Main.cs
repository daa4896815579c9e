/*
 * Runs the application's MDI main window. It creates the control panels as MDI children, polls
 * them on a 100 ms timer to pick the one whose device is connected, and routes opened or dropped
 * CSV files to them. The constructor builds the panel list, makes the first panel current and
 * starts the timer. Load restores the saved window size and shows the current panel. Closing the
 * form calls CheckEnd, which stops the timer, lets the panel prepare to close, sets the shared
 * state to End_ and closes the port. The activity state is static and announced through a static
 * event.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace QuaveZa
{
    public partial class Form_Main : Form
    {
        /// <summary>
        /// State is static and shared by every instance; it starts in Standby_, so the first timer
        /// ticks look for a connected device.
        /// </summary>
        private static EnumStateActive state_active_ = EnumStateActive.Standby_;

        /// <summary>
        /// Raised by the StateActive setter only when the value actually changes; the sender is a
        /// fresh object, not a form, so handlers should not rely on it.
        /// </summary>
        public static event System.EventHandler StateActiveChange = null;

        public static EnumStateActive StateActive
        {
            get
            {
                return state_active_;
            }
            set
            {
                // Assigning the state it already has is ignored, so subscribers see one
                // notification per real transition, for example from Standby_ to End_.
                if (state_active_ == value) return;

                state_active_ = value;

                StateActiveChange?.Invoke(new object(), EventArgs.Empty);
            }
        }

        //アプリケーション起動したときのコントロールパネルのフォーム情報
        private static Form_Main __LoadedMainForm = null;
        /// <summary>
        /// Points at the most recently constructed main form; it is set in the constructor and
        /// stays null before that.
        /// </summary>
        public static Form_Main LoadedMainForm
        {
            get { return __LoadedMainForm; }
        }

        /// <summary>
        /// Panels are tried in list order, both when opening files and when checking connections,
        /// so the order set in the constructor decides which panel wins when more than one accepts.
        /// </summary>
        List<Form_ControlPanelBase> ControlPanelList = new List<Form_ControlPanelBase>();
        Form_LogStickControlPanel_ LogStickControlPanel = null;
        public Form_Main()
        {
            InitializeComponent();
            // The communication monitor menu is only offered in inspection mode, and the version
            // menu is hidden outright.
            this.CommMonitorToolStripMenuItem.Visible = Class_AppStatus.InspectionMode;
            this.ToolStripMenuItem_Version.Visible = false;
            __LoadedMainForm = this;
            this.Text = Class_AppStatus.AppName;

            LogStickControlPanel = new Form_LogStickControlPanel_();
            ControlPanelList.Add(LogStickControlPanel);
            ControlPanelList.Add(new Form_WirelessMasterControlPanel_());
            for (int i = 0; i < ControlPanelList.Count; i++)
                ControlPanelList[i].MdiParent = this;

            // The first panel in the list is current until a connection check picks another;
            // ControlPanel and Load rely on this being set before the form is shown.
            __ControlPanel = ControlPanelList[0];

            // The check timer starts here, before the form is shown, so polling begins as soon as
            // the message loop runs.
            CheckStart();
        }

        public void CloseCloudControlPanel()
        {
            if (__CloudControlPanel != null)
            {
                __CloudControlPanel.Close();
            }
        }

        //クラウドコントロールパネル　操作ボタン用
        private Form_CloudControlPanel __CloudControlPanel = null;

        /// <summary>
        /// Creates the cloud panel on first use and reuses it afterwards; the FormClosed handler
        /// clears the field, so a call after the user closes it builds a new instance instead of
        /// touching a closed form.
        /// </summary>
        public void ShowCloudControlPanel()
        {
            if (__CloudControlPanel == null)
            {
                __CloudControlPanel = new Form_CloudControlPanel();
                __CloudControlPanel.MdiParent = this;
                __CloudControlPanel.FormClosed += __CloudControlPanel_FormClosed;
            }
            __CloudControlPanel.MoveToForeground();
        }

        private void __CloudControlPanel_FormClosed(object sender, FormClosedEventArgs e)
        {
            __CloudControlPanel = null;
        }

        /// <summary>
        /// コントロールパネルを選択
        /// </summary>
        private Form_ControlPanelBase __ControlPanel = null;
        public Form_ControlPanelBase ControlPanel { get { return __ControlPanel; } }

        public static void SetStateActive(EnumStateActive state_active)
        {
            StateActive = state_active;
        }


        //-----------------------------------------------------------
        /// <summary>
        /// メインフォーム　ウィンドウサイズ変更イベント
        /// </summary>
        //-----------------------------------------------------------
        private void Form_Main_SizeChanged(object sender, EventArgs e)
        {
            // Minimized states are not saved, so the stored state and size are always ones the
            // window can be restored to.
            if (WindowState == FormWindowState.Minimized) return;

            Class_LogStickSetting.MainFormWindowState = WindowState;
            Class_LogStickSetting.MainFormSize = Size;

            // Settings are written to storage on every size change, not only at exit.
            Class_LogStickSetting.Save();
        }

        //-----------------------------------------------------------
        /// <summary>
        /// メニューバー　終了イベント
        /// </summary>
        //-----------------------------------------------------------
        private void ToolStripMenuItem_End_Click(object sender, EventArgs e)
        {
            Close();
        }

        //-----------------------------------------------------------
        /// <summary>
        /// メニューバー　操作パネル表示イベント
        /// </summary>
        //-----------------------------------------------------------
        private void ToolStripMenuItem_DispControlPanel_Click(object sender, EventArgs e)
        {
            ControlPanel.MoveToForeground();
        }

        //-----------------------------------------------------------
        /// <summary>
        /// メニューバー　アプリケーションバージョン表示イベント
        /// </summary>
        //-----------------------------------------------------------
        private void ToolStripMenuItem_AppVersion_Click(object sender, EventArgs e)
        {
            Form_Version form_version = new Form_Version();
            form_version.ShowDialog();
        }

        //-----------------------------------------------------------
        /// <summary>
        /// メニューバー　ファイルを開くイベント
        /// </summary>
        //-----------------------------------------------------------
        private void ToolStripMenuItem_FileOpen_Click(object sender, EventArgs e)
        {
            FileOpen();
        }


        //-----------------------------------------------------------
        /// <summary>
        /// パスのシンプルなファイル名だけ取得
        /// </summary>
        //-----------------------------------------------------------
        public static string PathToFileName(string path_)
        {
            // The path is split on backslashes and slashes. A path without one comes back whole,
            // and a trailing separator gives an empty name.
            string[] a = path_.Split('\\', '/');
            // For example, C:\data\log.csv gives log.csv.
            return a[a.Length - 1];
        }

        //-----------------------------------------------------------
        /// <summary>
        /// Webページ開く
        /// </summary>
        //-----------------------------------------------------------
        [DllImport("shell32.dll", EntryPoint = "ShellExecute")]
        public static extern uint ShellExecute(
        IntPtr hwnd, string lpOperation, string lpFile, string lpParameters, string lpDirectory, uint nShowCmd);

        private void ToolStripMenuItem_TORVERELWebPage_Click(object sender, EventArgs e)
        {
            const string strPath = "http://www.vendor.example/";
            const uint SW_SHOW = 1;
            // The link is opened with the shell's default handler; the return value is not
            // checked, so a failure to open shows nothing.
            ShellExecute(this.Handle, "open", strPath, "", "", SW_SHOW);
        }

        //-----------------------------------------------------------
        /// <summary>
        /// メニューバー　ウィンドウ重ねて表示イベント
        /// </summary>
        //-----------------------------------------------------------
        private void ToolStripMenuItem_Cascade_Click(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.Cascade);
        }

        //-----------------------------------------------------------
        /// <summary>
        /// アプリケーション起動
        /// </summary>
        //-----------------------------------------------------------
        private void Form_Main_Load(object sender, EventArgs e)
        {
            //-----------------------------------------------------------
            //初期化
            //-----------------------------------------------------------
            Icon = Class_AppStatus.AppIcon;

            // If the saved state or size cannot be applied, the exception is swallowed and the
            // form keeps its designer size.
            try
            {
                WindowState = Class_LogStickSetting.MainFormWindowState;
                Size = Class_LogStickSetting.MainFormSize;
            }
            catch { }

            // The handler is attached only after the saved values are applied, so restoring them
            // does not immediately write them back.
            SizeChanged += Form_Main_SizeChanged;

            //-----------------------------------------------------------
            //ドラッグドロップファイル対応
            AllowDrop = true;
            DragEnter += Form_Main_DragEnter;
            DragDrop += Form_Main_DragDrop;

            //-----------------------------------------------------------
            // コントロールパネル表示デフォルト
            ControlPanel.Show();

            // Vertical tiling arranges the visible MDI children, here the panel just shown.
            LayoutMdi(MdiLayout.TileVertical);
            
        }

        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        public event System.EventHandler ConnectionStatusChange = null;
        //-----------------------------------------------------------
        /// <summary>
        /// ファイルを開く
        /// </summary>
        //-----------------------------------------------------------
        public void FileOpen()
        {
            // The path comes from the CSV open dialog helper; the overload below treats an empty
            // string as nothing to open.
            string filepath = Class_FileCSV.DialogFilePath_CsvOpen;

            FileOpen(filepath);
        }
        //-----------------------------------------------------------
        /// <summary>
        /// ファイルを開く
        /// </summary>
        //-----------------------------------------------------------
        public void FileOpen(string file_path)
        {
            // 指定ファイルなし
            if (file_path == "") return;
            // ファイルデータが空　ファイル開けず
            List<string> list = Class_FileCSV.GetFileData(file_path);
            // A null list means the file could not be read, and the method returns without showing
            // the error message below.
            if (list == null) return;

            // ファイルデータ読込　処理中カーソル変更
            try
            {
                Cursor = Cursors.WaitCursor;

                // Each panel is offered the path and lines in turn; the first one that returns
                // true has taken the file, and the return skips the error message while finally
                // still restores the cursor.
                for (int i = 0; i < ControlPanelList.Count; i++)
                    if (ControlPanelList[i].FileOpen(file_path, list))
                        return;
            }
            catch { }
            finally
            {

                Cursor = Cursors.Default;
            }

            // Reached when no panel accepted the file or a panel threw, since the catch above
            // swallows the exception.
            System.Windows.Forms.MessageBox.Show("ファイルを開けませんでした", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
        }


        /// <summary>
        /// チェックスタート
        /// </summary>
        public void CheckStart()
        {
            // The handler disables the timer while a check runs, so no new tick starts until the
            // previous check has finished and re-enabled it.
            CheckTimer.Interval = 100;
            CheckTimer.Enabled = true;
            CheckTimer.Tick += CheckTimer_Tick;
        }
        //-----------------------------------------------------------
        /// <summary>
        /// 接続確認タイマーを終了し、ポートを閉じます
        /// </summary>
        //-----------------------------------------------------------
        public void CheckEnd()
        {
            // チェック中でもタイマーを止める
            if (CheckTimer != null)
            {
                // The timer is disabled, disposed and nulled; the tick handler and its finally
                // block test for null, so a tick already in progress does not restart it.
                CheckTimer.Enabled = false;
                CheckTimer.Dispose();
                CheckTimer = null;
            }

            // The timer is stopped first so no connection check runs while the current panel
            // prepares to close; the state is then set to End_ before the port is closed.
            __ControlPanel.BeforeClose();

            SetStateActive(EnumStateActive.End_);

            Class_CommunicationUnit.PortClose();
        }

        System.Windows.Forms.Timer CheckTimer = new System.Windows.Forms.Timer();
        private void CheckTimer_Tick(object sender, EventArgs e)
        {
            if (CheckTimer == null) return;
            // Disabling the timer for the length of the check stops further ticks until the
            // finally block re-enables it, unless CheckEnd has set the field to null meanwhile.
            CheckTimer.Enabled = false;
            try
            {
                if (StateActive == EnumStateActive.Standby_)//接続待ち
                {
                    for (int i = 0; i < ControlPanelList.Count; i++)
                    {
                        // A panel that reports a connection becomes current, compared by Name; if
                        // it already is current the tick ends at once. The loop does not break
                        // after a switch, so a later panel that also reports a connection takes
                        // over in the same tick.
                        if (ControlPanelList[i].ConectCheck())
                        {
                            if (__ControlPanel.Name == ControlPanelList[i].Name) return;
                            // The previous panel is hidden, not closed, so it stays in the list
                            // and can be selected again later.
                            __ControlPanel.Hide();
                            __ControlPanel = ControlPanelList[i];
                            ControlPanel.MoveToForeground();
                        }
                    }
                }
                else//接続待ち以外は切断チェック
                {
                    // Outside Standby_, only the current panel is checked, for disconnection.
                    __ControlPanel.DetachCheck();
                }
                return;
            }
            catch (Exception)
            {
                // Any exception from a check is swallowed; the finally block still re-enables the
                // timer, so polling continues on the next tick.
                return;
            }
            finally
            {
                if (CheckTimer != null)
                    CheckTimer.Enabled = true;
            }
        }

        //-----------------------------------------------------------
        /// <summary>
        /// フォーム読み込み時にアプリケーションアイコンを設定
        /// </summary>
        //-----------------------------------------------------------
        private void Form_QuaveZaControlPanel_Load(object sender, EventArgs e)
        {
            Icon = Class_AppStatus.AppIcon;
        }


        private void toolStripMenuItem_Setting_Click(object sender, EventArgs e)
        {
            Form_TempModeSetting.ShowForm();
        }


        //-----------------------------------------------------------
        /// <summary>
        /// メニューバー　整列表示イベント
        /// </summary>
        //-----------------------------------------------------------
        private void ToolStripMenuItem_TileVertical_Click_1(object sender, EventArgs e)
        {
            LayoutMdi(MdiLayout.TileVertical);
        }


        //-----------------------------------------------------------
        // クラウド操作パネルを開く
        private void ToolStripMenuItem_DispCloudControlPanel_Click(object sender, EventArgs e)
        {
            ShowCloudControlPanel();
        }

        //-----------------------------------------------------------
        //　ツールメニューバー　通信モニター表示クリック
        private void CommMonitorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Form_CommMonitor.ShowCommMonitor();
        }

        private void Form_Main_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing the main window always ends the check loop and closes the communication
            // port.
            CheckEnd();
        }

        //***********************************************************
        // ドラッグアンドドロップ対応
        //***********************************************************
        //-----------------------------------------------------------
        // csvファイルドロップ　受付
        private void Form_Main_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                // Any file drop is accepted here; filtering to CSV files happens only when the
                // files are dropped.
                e.Effect = DragDropEffects.Copy;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }
        //-----------------------------------------------------------
        // csvファイルドロップ　開く
        private void Form_Main_DragDrop(object sender, DragEventArgs e)
        {
            // The drop data is the array of dropped paths; each one is handed to FileOpen, which
            // shows its own error message for a file no panel accepts.
            string[] files = (string[])e.Data.GetData(DataFormats.FileDrop, false);

            Cursor = Cursors.WaitCursor;
            try
            {
                for (int i = 0; i < files.Length; i++)
                {
                    if (files[i] == "") continue;
                    // ファイルデータ読込　処理中カーソル変更
                    if (files[i].Contains(".csv") || files[i].Contains(".CSV"))
					{
                        // The extension test is a case-sensitive substring match on .csv or .CSV,
                        // so a name like data.Csv is skipped while any path containing either text
                        // anywhere is tried. Each file is opened on its own, and an exception from
                        // one does not stop the rest.
                        try
                        {
                            FileOpen(files[i]);   
                        }
                        catch { }
                    }
                }
                return;
            }
            catch { return; }
            finally
            {
                Cursor = Cursors.Default;
            }

          }

        private void toolStripMenuItem_Tool_Click(object sender, EventArgs e)
        {

        }

    }


}
