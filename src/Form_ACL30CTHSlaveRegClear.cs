/*
 * Lists every slave slot held by the shared module's parameters and lets the user delete one
 * slave's registration or all of them. Each deletion is queued on the module with a completion
 * callback. Controls stay disabled until that callback re-enables them and rebuilds the list.
 * While the form is open it blocks the wireless master control panel through OperationEnabled, and
 * it closes itself whenever Form_Main raises StateActiveChange.
 */
using System;
using System.Windows.Forms;

namespace QuaveZa
{
    public partial class Form_ACL30CTHSlaveRegClear : Form
    {
        /// <summary>
        /// Taken from Form_WirelessMasterControlPanel_.LogStickModule in the constructor; the list
        /// and the registration checks read its LogStickParameter.
        /// </summary>
        private Class_ACL30CTHModule ACL30CTHModule;

        public Form_ACL30CTHSlaveRegClear()
        {
            InitializeComponent();

            // Turned back on only in the FormClosed handler, so the control panel stays locked for
            // as long as this form exists.
            Form_WirelessMasterControlPanel_.OperationEnabled = false;

            ACL30CTHModule = Form_WirelessMasterControlPanel_.LogStickModule;

            CloudListRefresh();
        }
        /// <summary>
        /// チャンネルリスト再表示
        /// </summary>
        private void CloudListRefresh()
        {
            listBox_CloudList.Items.Clear();
            // One row per Slave entry, with SlaveRegistration read at the same index. For example,
            // a registered slot at index 2 named "A" shows as "03  A", and an unregistered one
            // shows as "03  -".
            for (int i = 0; i < ACL30CTHModule.LogStickParameter.Slave.Count; i++)
            {
                string s = (i + 1).ToString("00") + "  ";

                if (ACL30CTHModule.LogStickParameter.SlaveRegistration[i])
                {
                    s += ACL30CTHModule.LogStickParameter.Slave[i].RecognitionName;
                }
                else
                {
                    s += "-";
                }

                listBox_CloudList.Items.Add(s);
            }

            // With nothing registered, the first row is selected instead, so SelectedCH still has
            // a row to point at.
            if (ACL30CTHModule.LogStickParameter.GetNumberRegisteredSlaveCount() == 0)
            {
                listBox_CloudList.SelectedIndex = 0;
                return;
            }

            // Otherwise the first registered row is selected, so the Delete key or button acts on
            // a real registration by default.
            for (int i = 0; i < ACL30CTHModule.LogStickParameter.SlaveRegistration.Count; i++)
            {
                if (ACL30CTHModule.LogStickParameter.SlaveRegistration[i])
                {
                    listBox_CloudList.SelectedIndex = i;
                    break;
                }
            }

        }
        public static void ShowForm()
        {
            //クラスのstaticメソッド
            Form f = new Form_ACL30CTHSlaveRegClear() 
            { 
                MdiParent = Form_Main.LoadedMainForm,
                TopMost = true 
            };

            f.Show();
        }

        private void Form_CloudControlPanel_Load(object sender, EventArgs e)
        {
            this.Icon = Class_AppStatus.AppIcon;

            //LogStickControlパネルで何か操作があったら閉じる
            Form_Main.StateActiveChange += new EventHandler(Form_LogStickControlPanel__StateActiveChange);
        }

        /// <summary>
        /// 自身を閉じる
        /// </summary>
        private void Form_LogStickControlPanel__StateActiveChange(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// リストで現在選択されているチャンネル番号を返す
        /// </summary>
        private int SelectedCH
        {
            get
            {
                // Reading this property can change the selection: an empty selection is forced to
                // row 0. Any exception falls through and yields channel 0.
                try
                {
                    if (listBox_CloudList.SelectedIndex < 0)
                    {
                        listBox_CloudList.SelectedIndex = 0;
                    }
                    return listBox_CloudList.SelectedIndex;
                }
                catch { }
                return 0;
            }
        }

        /// <summary>
        /// 最前面に表示
        /// </summary>
        private void MoveToForeground()
        {
            // Setting TopMost on and then off raises the window to the front without leaving it
            // pinned above other windows.
            this.TopMost = true;
            this.TopMost = false;
        }

        /// <summary>
        /// サイズを自動で変更したときイベント
        /// </summary>
        private void Form_CloudControlPanel_SizeChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 1CH登録クリア
        /// </summary>
        private void RegClear()
        {
            // Unregistered slots are ignored without a prompt, since there is nothing to delete.
            if (!ACL30CTHModule.LogStickParameter.SlaveRegistration[SelectedCH])
            {
                return;
            }

            if (MessageBox.Show(
                "子機 " + (SelectedCH + 1).ToString("00") + " の登録を削除します\r\n" +
                "登録を削除すると記録データは失われます\r\n" +
                "削除しますか？", "登録削除", MessageBoxButtons.YesNo)
                == System.Windows.Forms.DialogResult.Yes)
            {
                //OK
                MyControls = false;

                // Controls were disabled just before this call and are re-enabled only by
                // RegClearEventHandler, so the form stays locked until the module reports
                // completion.
                Form_WirelessMasterControlPanel_.LogStickModule.AddQueue_RegClear(SelectedCH, 
                    new ComminicationCompletedEventHandler(RegClearEventHandler));
            }
        }
        private void RegClearEventHandler(object sender, ComminicationCompletedEventArgs e)
        {
            // Re-enabling and refreshing happen whether or not the request completed normally;
            // only the success message depends on the result.
            if (e.AllCommunicationParameter.CompletedNormally)
            {
                MessageBox.Show("登録を削除しました", "登録削除", MessageBoxButtons.OK);
            }

            MyControls = true;

            CloudListRefresh();
        }

        private void RegAllClear()
        {
            if (MessageBox.Show("全ての子機の登録を削除します\r\n" +
                "登録を削除すると記録データは失われます\r\n" +
                "削除しますか？", "登録削除", MessageBoxButtons.YesNo)
                == System.Windows.Forms.DialogResult.Yes)
            {
                //OK
                MyControls = false;

                // Uses the same lock, queue and callback pattern as the single-slot delete, but
                // asks the module to clear every registration.
                Form_WirelessMasterControlPanel_.LogStickModule.AddQueue_RegAllClear(
                    new ComminicationCompletedEventHandler(RegAllClearEventHandler));
            }
        }
        private void RegAllClearEventHandler(object sender, ComminicationCompletedEventArgs e)
        {
            if (e.AllCommunicationParameter.CompletedNormally)
            {
                MessageBox.Show("登録を削除しました", "登録削除", MessageBoxButtons.OK);
            }

            MyControls = true;

            CloudListRefresh();
        }

        /// <summary>
        /// 「書き込み」や「読み込み」などの処理中はカーソルを砂時計にして、
        /// コントロール類は使えないように設定する
        /// </summary>
        protected bool MyControls
        {
            // The property has only a setter. It switches the cursor and the Enabled state of each
            // direct child of the form; nested controls follow their parent's Enabled state.
            set
            {
                if (value)
                {
                    this.Cursor = Cursors.Default;
                }
                else
                {
                    this.Cursor = Cursors.WaitCursor;
                }

                foreach (Control c in this.Controls)
                {
                    c.Enabled = value;
                }
            }
        }

        private void listBox_CloudList_KeyDown(object sender, KeyEventArgs e)
        {
            // The Delete key runs the same confirmation and queue path as the delete button.
            if (e.KeyData == Keys.Delete) //Deleteで削除する
            {
                RegClear();
                return;
            }
        }

        private void button_CloudDel_Click(object sender, EventArgs e)
        {
            RegClear();
        }

        private void Form_ACL30CTHSlaveRegClear_FormClosed(object sender, FormClosedEventArgs e)
        {
            // A new delegate instance still unsubscribes, because delegates compare equal when
            // they have the same target and method. Removing it stops a closed form from reacting
            // to later state changes.
            Form_Main.StateActiveChange -= new EventHandler(Form_LogStickControlPanel__StateActiveChange);
            Form_WirelessMasterControlPanel_.OperationEnabled = true;
        }

        private void button_RegAllDel_Click(object sender, EventArgs e)
        {
            RegAllClear();
        }

        private void button_close_Click(object sender, EventArgs e)
        {
            Close();
        }

    }
}
