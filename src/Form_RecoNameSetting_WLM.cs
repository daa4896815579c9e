/*
 * Edits one name value of the module behind Form_WirelessMasterControlPanel_: on load the text box
 * is filled from LogStickParameter.RecognitionName, and the set button copies the text into the
 * object from GetNewParameter and queues it with AddQueue_SetMASTERNAME plus a completion
 * callback. The form holds Form_WirelessMasterControlPanel_.OperationEnabled at false from
 * construction until FormClosed. It also closes itself whenever Form_Main raises
 * StateActiveChange, and FormClosed removes that handler again.
 */
namespace QuaveZa
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// 認識名称設定フォーム
    /// </summary>
    public partial class Form_RecoNameSetting_WLM : Form
    {
        #region Constructor

        /// <summary>
        /// 認識名称設定フォーム
        /// </summary>
        public Form_RecoNameSetting_WLM()
        {
            this.InitializeComponent();
            // This stays false for the form's lifetime; FormClosed sets it back to true, so every
            // way of closing the form restores it.
            Form_WirelessMasterControlPanel_.OperationEnabled = false;
        }

        /// <summary>
        /// フォーム表示プロシージャ
        /// </summary>
        public static void ShowForm()
        {
            Form_RecoNameSetting_WLM frm;

            frm = new Form_RecoNameSetting_WLM();
            // The form is shown non-modally as an MDI child of the main form, so ShowForm returns
            // right after Show.
            frm.MdiParent = Form_Main.LoadedMainForm;               // Mdi設定
            frm.TopMost = true;                                     // 表示

            frm.Show();
        }

        #endregion //Constructor

        #region initialize

        /// <summary>
        /// フォームロード
        /// </summary>
        /// <param name="sender">イベント生成者</param>
        /// <param name="e">イベントオブジェクト</param>
        private void Form_IdentificationNameSetting_Load(object sender, EventArgs e)
        {
            Icon = Class_AppStatus.AppIcon; //アプリケーションアイコン
            this.Text = "認識名称設定";

            this.InitSet();
            // This is a static event, so the form stays referenced by it until FormClosed removes
            // the handler.
            Form_Main.StateActiveChange += this.Form_WirelessMasterControlPanel__StateActiveChange;
        }

        /// <summary>
        /// フォームのStateが変更された時
        /// </summary>
        /// <param name="sender">イベント生成者</param>
        /// <param name="e">イベントオブジェクト</param>
        private void Form_WirelessMasterControlPanel__StateActiveChange(object sender, EventArgs e)
        {
            // Any state change of the main form closes this dialog, even while a queued request is
            // still pending.
            this.Close();
        }

        #endregion //initialize

        #region コントロールイベント

        /// <summary>
        /// 内容を表示する
        /// </summary>
        private void InitSet()
        {
            Class_WirelessMasterParameter par = Form_WirelessMasterControlPanel_.LogStickModule.LogStickParameter;

            this.textBox_RecoName.Text = par.RecognitionName;
        }

        /// <summary>
        /// フォームクローズ時
        /// </summary>
        /// <param name="sender">イベント生成者</param>
        /// <param name="e">イベントオブジェクト</param>
        private void Form_IdentificationNameSetting_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// キャンセルボタンのクリック
        /// </summary>
        /// <param name="sender">イベント生成者</param>
        /// <param name="e">イベントオブジェクト</param>
        private void button_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 設定ボタンクリック
        /// </summary>
        /// <param name="sender">イベント生成者</param>
        /// <param name="e">イベントオブジェクト</param>
        private void button_set_Click(object sender, EventArgs e)
        {
            // The new name goes into the object from GetNewParameter, not into the
            // LogStickParameter object that InitSet read from.
            Class_WirelessMasterParameter par = Form_WirelessMasterControlPanel_.LogStickModule.GetNewParameter();
            par.RecognitionName = textBox_RecoName.Text;
            // Controls stay disabled with a wait cursor until RecStartEventHandler runs, so a
            // second request cannot be queued meanwhile.
            this.MyControls = false;
            Form_WirelessMasterControlPanel_.LogStickModule.AddQueue_SetMASTERNAME(par, RecStartEventHandler);
        }

        /// <summary>
        /// 認識名称設定終了後のイベントハンドラ
        /// </summary>
        /// <param name="sender">イベント生成者</param>
        /// <param name="e">イベントオブジェクト</param>
        private void RecStartEventHandler(object sender, ComminicationCompletedEventArgs e)
        {
            // On a failed result no message is shown and the form stays open with its controls
            // enabled again, so the user can retry.
            if (e.AllCommunicationParameter.CompletedNormally)
            {
                System.Windows.Forms.MessageBox.Show("設定しました", "設定", System.Windows.Forms.MessageBoxButtons.OK);
                this.Close();
            }
            this.MyControls = true;
        }

        #endregion //コントロールイベント

        /// <summary>
        /// コントロールの有効/無効 + カーソルを[砂時計]にする
        /// </summary>
        protected bool MyControls
        {
            set
            {
                if (value == true)
                {
                    this.Cursor = Cursors.Default;
                }
                else
                {
                    this.Cursor = Cursors.WaitCursor;
                }
                // Only the form's direct children are visited; the text box is covered because its
                // group box is disabled.
                foreach (Control cntrl in this.Controls)
                {
                    cntrl.Enabled = value;
                }
            }
        }

        /// <summary>
        /// フォームクローズ後
        /// </summary>
        /// <param name="sender">イベント生成者</param>
        /// <param name="e">イベントオブジェクト</param>
        private void Form_IdentificationNameSetting_FormClosed(object sender, FormClosedEventArgs e)
        {
            Form_Main.StateActiveChange -= this.Form_WirelessMasterControlPanel__StateActiveChange;
            // This pairs with the constructor's reset and runs however the form was closed.
            Form_WirelessMasterControlPanel_.OperationEnabled = true;
        }
    }
}
