/*
 * Grid control that lists all graph data, one row per group returned by GetSplit_ID on the drawing
 * object's data, with columns laid out by Class_ColumnSetting. Its Refresh override has every row
 * compare its cells with their data, and only when something changed does it repaint the grid and
 * ask the graph drawing unit to redraw, keeping the list and the picture in step. Double-clicking
 * the top-left header cell calls SetAllDataDispEnabledReversing, which sums the counts over all
 * rows and then sets every graph to shown or hidden.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuaveZa
{
    //****************************************************************
    // グラフデータ一覧 DataGridView
    //****************************************************************
    public class Control_DataGridView_AllGraphList : System.Windows.Forms.DataGridView
    {
        private Class_GraphPictureDraw GraphPictureDraw;

        //========================================================
        // コンストラクタ
        //========================================================
        public Control_DataGridView_AllGraphList(Class_GraphPictureDraw all_draw_data)
        {
            // Kept so that ListInit can read the graph data and Refresh can start the graph
            // redraw.
            GraphPictureDraw = all_draw_data;

            // 初期化
            this.Font = new Font("Lucida Sans Unicode", 9);
            this.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.ScrollBars = ScrollBars.Both;

            this.AllowUserToAddRows = false;

            this.ReadOnly = false;
            this.AllowUserToDeleteRows = false;

            this.MultiSelect = false;
            this.SelectionMode = DataGridViewSelectionMode.CellSelect; // セルを選択及びマウスドラッグOFF
            // Rows and columns are built here, before the columns are auto-sized to their content.
            ListInit();     // リストの初期化

            this.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);   // カラムの幅をセルに合わせる
        }

        //========================================================
        // リストの初期化
        //========================================================
        private void ListInit()
        {
            // The template must be set before Rows.Add so that each added row is a
            // Class_OneDataRow carrying the graph-data header cell.
            this.RowTemplate = new Class_OneDataRow();  // 行のテンプレートを設定

            this.RowHeadersWidth = 125;

            Rows.Clear();

            Class_ListAllGraphData _all_graph_data = GraphPictureDraw.GraphDrawUnit.AllGraphData.GetSplit_ID();

            // Columns are created before any row is added, so each new row already has the cells
            // its Data setter looks up by column name.
            Class_ColumnSetting.Init(this, _all_graph_data);	// 列の初期設定

            for (int i = 0; i < _all_graph_data.Count; i++)
            {
                // Rows are added one at a time and filled straight away, so Rows[i] is the row
                // just added for group i.
                Rows.Add();
                (Rows[i] as Class_OneDataRow).Data = _all_graph_data[i];
            }

            // Calls this class's override, which refreshes the new rows and redraws the graph if
            // anything changed.
            Refresh();
        }

        public override void Refresh()
        {
            // Any exception during the update is swallowed, so callers never see a failure; rows
            // updated before it keep their new values.
            try
            {
                bool Refreshed = false;

                foreach (Class_OneDataRow ods in Rows)
                {
                    // 値を更新する
                    if (ods.Refresh())
                    {
                        Refreshed = true;
                    }
                }

                // Repainting and the graph redraw are skipped when nothing changed, so frequent
                // Refresh calls cost only the comparisons.
                if (Refreshed)
                {
                    // 何か値を変えながら更新した
                    base.Refresh();

                    // PictureBoxにも描画要求を出す
                    GraphPictureDraw.GraphDrawUnit.GraphDrawExe();
                }
            }
            catch (Exception)
            {
                // なにかの問題で失敗したとき
            }
        }

        //=======================================================
        // プロパティ
        //=======================================================
        //-------------------------------------------------------
        // 全データ表示有効の反転
        //-------------------------------------------------------
        public void SetAllDataDispEnabledReversing()
        {
            if (DataCount == 0) return;

            // Counts are summed over all rows: rows holding 3 and 2 graphs with 4 shown give 4 of
            // 5, so all are shown, and only 5 of 5 hides them all.
            if (NowDispEnabledCount == DataCount)
            {
                AllDataDispEnabled = false;
                return;
            }

            AllDataDispEnabled = true;
        }

        //-------------------------------------------------------
        // 全データ表示有効
        //-------------------------------------------------------
        private bool AllDataDispEnabled
        {
            set
            {
                // Each row sets the flag on its own graph cells.
                for (int i = Rows.Count - 1; i >= 0; i--)
                {
                    (Rows[i] as Class_OneDataRow).AllDataDispEnabled = value;
                }
            }
        }

        //-------------------------------------------------------
        // 全データ数
        //-------------------------------------------------------
        private int DataCount
        {
            get
            {
                int Count = 0;

                foreach (Class_OneDataRow cs in Rows)
                {
                    Count += cs.DataCount;
                }

                return Count;
            }
        }

        //-------------------------------------------------------
        // 現在表示項目数
        //-------------------------------------------------------
        private int NowDispEnabledCount
        {
            get
            {
                int Count = 0;

                foreach (Class_OneDataRow cs in Rows)
                {
                    Count += cs.NowDispEnabledCount;
                }

                return Count;
            }
        }

    }
}
