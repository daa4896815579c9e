/*
 * Hosts a graph-list grid built from the shared Class_GraphPictureDraw inside panel1 and lets the
 * user choose the display-range change mode or reset the offset. Both the radio buttons and the
 * reset button act directly on GraphPictureDraw.GraphDrawUnit, so this control and the grid share
 * that one drawing object.
 */
using System;
using System.Windows.Forms;

namespace QuaveZa
{
    /// <summary>
    /// グラフ詳細設定UserControl
    /// </summary>
    public partial class Control_GraphDetailsSetting : UserControl
    {

        /// <summary>
        /// Control_DataGridView_AllGraphList
        /// </summary>
        private Control_DataGridView_AllGraphList DataGridView_AllDataInfomation;

        /// <summary>
        /// Class_GraphPictureDraw　Class_GraphPictureDrawオブジェクトへの参照
        /// </summary>
        private Class_GraphPictureDraw GraphPictureDraw = null;
        
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="graph_draw">GraphDrawUnit　Class_GraphDrawのオブジェクトの参照</param>
        public Control_GraphDetailsSetting(Class_GraphPictureDraw graph_draw)
        {
            // Must run first: panel1 and the radio buttons used below are created here, and their
            // event handlers are wired here too.
            InitializeComponent();

            //テキスト設定
            this.Text = "グラフ詳細設定";

            //GraphDrawUnit設定
            GraphPictureDraw = graph_draw;

            //表示データ情報のDataGridViewを作る
            DataGridView_AllDataInfomation = new Control_DataGridView_AllGraphList(GraphPictureDraw);
            //作ったDataGridViewを追加
            panel1.Controls.Add(DataGridView_AllDataInfomation);
            //位置設定
            DataGridView_AllDataInfomation.Location = new System.Drawing.Point(0, 0);
            //大きさ設定
            DataGridView_AllDataInfomation.Size = panel1.ClientSize;
            //アンカー設定。四辺にベタ張り
            DataGridView_AllDataInfomation.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            //可視化
            DataGridView_AllDataInfomation.Visible = true;

            //表示範囲変更コントロールのチェック設定
            switch (GraphPictureDraw.GraphDrawUnit.DispChangeMode)
            {
                case Enum_DispChangeMode.AllCH:
                    // Setting Checked raises CheckedChanged, already wired above, which writes the
                    // same AllCH mode back to GraphDrawUnit.
                    radioButton_AllCH.Checked = true;
                    break;

                case Enum_DispChangeMode.OneCH:
                    // Likewise raises radioButtonOneCH_CheckedChanged, storing OneCH again.
                    radioButtonOneCH.Checked = true;
                    break;

                // Any other mode leaves both radio buttons unchecked and writes nothing back.
                default:
                    break;
            }
        }

        /// <summary>
        /// 再描画
        /// </summary>
        public override void Refresh()
        {

            // Only the hosted grid is refreshed; base.Refresh is not called, so the control's own
            // surface is not redrawn here.
            DataGridView_AllDataInfomation.Refresh();

        }

        /// <summary>
        /// 全CH表示モードのラジオボタンチェック時は全CH表示
        /// </summary>
        private void radioButton_AllCH_CheckedChanged(object sender, EventArgs e)
        {
            // Runs on every CheckedChanged without reading Checked, so it also runs when this
            // button becomes unchecked.
            GraphPictureDraw.GraphDrawUnit.DispChangeMode = Enum_DispChangeMode.AllCH;
        }

        /// <summary>
        /// 1CH表示モードのラジオボタンチェック時は1CH表示
        /// </summary>
        private void radioButtonOneCH_CheckedChanged(object sender, EventArgs e)
        {
            GraphPictureDraw.GraphDrawUnit.DispChangeMode = Enum_DispChangeMode.OneCH;
        }

        /// <summary>
        /// 表示オフセットリセットボタンを押すと表示オフセットリセット
        /// </summary>
        private void button_DispRangeReset_Click(object sender, EventArgs e)
        {
            // Only resets the offset stored in GraphDrawUnit; the selected change mode is left as
            // it is.
            GraphPictureDraw.GraphDrawUnit.Offset_Reset();
        }

    }
}
