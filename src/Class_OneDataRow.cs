/*
 * Represents one grid row that holds a group of graphs: the row header shows the group, and each
 * graph-data cell holds one graph of it. Assigning Data fills the header and the cells, and
 * Refresh asks each of them to compare itself with its data and reports whether any changed. The
 * toggle members flip DispEnabled on every graph in the row. The indexer hands back a cell only
 * when it holds a graph, which is how the column code skips empty cells.
 */
using System.Windows.Forms;

namespace QuaveZa
{
    //****************************************************************
    // １行のデータ群
    //****************************************************************
    public class Class_OneDataRow : DataGridViewRow
    {
        //-------------------------------------
        // コンストラクタ
        //-------------------------------------
        public Class_OneDataRow()
        {
            this.MinimumHeight = 50;
            // base.HeaderCell is set here because this class hides HeaderCell with a read-only
            // typed view further down.
            base.HeaderCell = new Class_GraphDataRowHeaderCell();
        }

        //-------------------------------------
        // インデクサ
        //-------------------------------------
        public Class_GraphDataCell this[int Index]
        {
            get
            {
                // Negative or too-large indexes and cells without a graph all give null, so
                // callers need only one null check before using Data.
                if (Index < 0) return null;

                // カラムが多すぎる
                if (Index >= Cells.Count)
                {
                    return null;
                }

                Class_GraphDataCell ret = Cells[Index] as Class_GraphDataCell;
                if (ret.Data == null) return null;

                return ret;
            }
        }

        //-------------------------------------
        // ヘッダーセル
        //-------------------------------------
        private Class_GraphDataRowHeaderCell HeaderCell
        {
            get { return base.HeaderCell as Class_GraphDataRowHeaderCell; }
        }

        //-------------------------------------
        // データセット
        //-------------------------------------
        public Class_AllGraphData Data
        {
            set
            {
                // The header gets the whole group, and graph i goes to the cell in the column
                // named by Class_ColumnSetting.ColumnText_Data(i), so those columns must exist
                // before Data is set.
                HeaderCell.Data = value;

                for (int i = 0; i < value.Count; i++)
                {
                    (this.Cells[Class_ColumnSetting.ColumnText_Data(i)] as Class_GraphDataCell).Data = value[i];
                }

            }
        }

        //-------------------------------------
        // 更新・報告
        //     何かを更新した -> true
        //-------------------------------------
        public bool Refresh()
        {
            bool IsRefreshed = false;

            // ヘッダー側を更新する
            if (HeaderCell.Refresh())
            {
                IsRefreshed = true;
            }

            // データを更新する
            foreach (Class_GraphDataCell cs in this.Cells)
            {
                // Every cell is refreshed, with no stop at the first change, so all of them stay
                // in step with their data.
                if (cs.Refresh())
                {
                    IsRefreshed = true;
                }
            }

            return IsRefreshed;
        }

        //-----------------------------------------------------
        // 全データ表示有効の反転
        //-----------------------------------------------------
        public void SetAllDataDispEnabledReversing()
        {
            // Hides all graphs in the row only when every one is shown and otherwise shows all; a
            // row without graphs is left alone.
            if (DataCount == 0) return;

            if (NowDispEnabledCount == DataCount)
            {
                AllDataDispEnabled = false;
                return;
            }

            AllDataDispEnabled = true;
        }

        //-----------------------------------------------------
        // 全データ表示有効
        //-----------------------------------------------------
        public bool AllDataDispEnabled
        {
            set
            {
                // Public so the grid can set a whole row at once; cells without a graph are
                // skipped.
                for (int i = Cells.Count - 1; i >= 0; i--)
                {
                    Class_GraphDataCell GraphCell = Cells[i] as Class_GraphDataCell;
                    if (GraphCell.Data != null)
                    {
                        GraphCell.Data.DispEnabled = value;
                    }
                }
            }
        }

        //-----------------------------------------------------
        // データ数
        //-----------------------------------------------------
        public int DataCount
        {
            get
            {
                // データ数
                int Count = 0;

                foreach (Class_GraphDataCell cs in Cells)
                {
                    if (cs.Data != null)
                    {
                        Count++;
                    }
                }

                return Count;
            }
        }

        //--------------------------------------------
        // 表示歩されるデータの個数
        //--------------------------------------------
        public int NowDispEnabledCount
        {
            get
            {
                int Count = 0;

                foreach (Class_GraphDataCell cs in Cells)
                {
                    if (cs.Data != null && cs.Data.DispEnabled)
                    {
                        Count++;
                    }
                }

                return Count;
            }
        }

    }
}
