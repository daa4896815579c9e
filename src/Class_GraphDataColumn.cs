/*
 * Builds the grid pieces for a table of graph data: a column type, three header-cell types and a
 * data cell. Each data cell shows one graph's unit and any MAX and MIN values, together with a
 * display check box and a colour dot. A mouse-down inside a cell's check box flips that graph's
 * DispEnabled flag, and double-clicking a column header, a row header or the top-left corner flips
 * the display of every graph in that column, row or the whole grid. These toggles change only the
 * data objects; each cell's Refresh then compares its cached text, selection and display state
 * with the data and reports whether anything changed. The column members walk the owning grid's
 * rows, so they work only after the column has been added to a grid.
 */
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace QuaveZa
{
    //*******************************************************
    // グラフデータ列クラス
    //*******************************************************
    public class Class_GraphDataColumn : DataGridViewColumn
    {
        //------------------------------------
        // コンストラクタ
        //------------------------------------
        public Class_GraphDataColumn(string name_, string headertext_)
        {
            // Every row created for this column gets a copy of this template, so each cell in the
            // column is a graph-data cell that the row indexer and the row loops can cast to.
            this.CellTemplate = new Class_GraphDataCell();

            this.Name = name_;

            // Replacing the header cell gives double-click on the header the toggle of this whole
            // column. The header text is held by the header cell, so it is set after this.
            this.HeaderCell = new Class_GraphDataColumnHeaderCell();
            HeaderText = headertext_;

            this.MinimumWidth = 115;

            // 編集を禁止する
            this.ReadOnly = true;

            // ソートを禁止する
            this.SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        //-----------------------------------------------------
        // 全データ表示有効の反転
        //-----------------------------------------------------
        public void SetAllDataDispEnabledReversing()
        {
            // With no graph in the column there is nothing to flip, so the call does nothing.
            if (DataCount == 0) return;

            // Only a fully shown column is hidden; a column with none or only some shown is shown
            // in full. For example, 2 of 3 shown sets all 3 to shown, while 3 of 3 shown hides all
            // 3.
            if (NowDispEnabledCount == DataCount)
            {
                AllDataDispEnabled = false;
                return;
            }

            AllDataDispEnabled = true;
        }

        //-----------------------------------------------------
        // 現在のカラムの状態を返す
        //-----------------------------------------------------
        public ButtonState NowColumnState
        {
            // Gives the state a check box for the whole column would take: Inactive with no
            // graphs, Normal when none is shown, and Checked once at least one is shown, so a
            // partly shown column also reads Checked.
            get
            {
                if (DataCount == 0)
                {
                    return ButtonState.Inactive;
                }
                else if (NowDispEnabledCount == 0)
                {
                    return ButtonState.Normal;
                }

                return ButtonState.Checked;
            }
        }

        //-----------------------------------------------------
        // 全データ表示有効
        //-----------------------------------------------------
        private bool AllDataDispEnabled
        {
            set
            {
                // The header cell's ColumnIndex gives this column's position in each row, and the
                // row indexer returns null for cells without a graph, so only cells holding a
                // graph are changed. Only the data objects change here; the cells pick up the new
                // state on their next Refresh.
                for (int i = this.DataGridView.Rows.Count - 1; i >= 0; i--)
                {
                    Class_OneDataRow row = this.DataGridView.Rows[i] as Class_OneDataRow;

                    if (row[HeaderCell.ColumnIndex] != null && row[HeaderCell.ColumnIndex].Data != null)
                    {
                        row[HeaderCell.ColumnIndex].Data.DispEnabled = value;
                    }
                }
            }
        }

        //-----------------------------------------------------
        // データ数
        //-----------------------------------------------------
        private int DataCount
        {
            get
            {
                // データ数
                int Count = 0;

                // Counts rows whose cell in this column holds a graph; the foreach casts each row
                // to the row type, so every row in the grid has to be a Class_OneDataRow.
                foreach (Class_OneDataRow cs in this.DataGridView.Rows)
                {
                    if (cs[HeaderCell.ColumnIndex] != null)
                    {
                        Count++;
                    }
                }

                return Count;
            }
        }

        //--------------------------------------------
        // 現在表示されているデータの個数
        //--------------------------------------------
        private int NowDispEnabledCount
        {
            get
            {
                int Count = 0;

                foreach (Class_OneDataRow cs in this.DataGridView.Rows)
                {
                    // The indexer returns a cell only when its Data is set, so reading
                    // Data.DispEnabled after the null check always finds a graph.
                    if ((cs[HeaderCell.ColumnIndex] != null) && (cs[HeaderCell.ColumnIndex].Data.DispEnabled))
                    {
                        Count++;
                    }
                }

                return Count;
            }
        }
    }

    //****************************************************************
    // グラフデータの左上隅
    //****************************************************************
    public class Class_GraphDataTopLeftHeaderCell : DataGridViewHeaderCell
    {
        //------------------------------------
        // コンストラクタ
        //------------------------------------
        public Class_GraphDataTopLeftHeaderCell()
        {
        }

        //------------------------------------
        // マウスダブルクリック時
        //------------------------------------
        protected override void OnDoubleClick(DataGridViewCellEventArgs e)
        {
            // Double-clicking the top-left corner toggles every graph in the grid; the cast
            // expects this cell to belong to the graph-list grid.
            base.OnDoubleClick(e);
            (this.DataGridView as Control_DataGridView_AllGraphList).SetAllDataDispEnabledReversing();
        }
    }

    //********************************************************
    // グラフデータの列のヘッダー
    //********************************************************
    public class Class_GraphDataColumnHeaderCell : DataGridViewColumnHeaderCell
    {
        //------------------------------------
        // チェックボックスの領域
        //------------------------------------
        private Rectangle CheckBoxRectangle;

        //------------------------------------
        // コンストラクタ
        //------------------------------------
        public Class_GraphDataColumnHeaderCell()
        {
            CheckBoxRectangle = new Rectangle(2, 5, 15, 15);
            this.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
        }

        protected override void OnDoubleClick(DataGridViewCellEventArgs e)
        {
            // Base handling runs first, then the owning column applies its all-or-nothing toggle
            // to its graphs.
            base.OnDoubleClick(e);
            (this.OwningColumn as Class_GraphDataColumn).SetAllDataDispEnabledReversing();
        }

    }

    //********************************************************
    // グラフデータ群の左カラムのセル
    //********************************************************
    public class Class_GraphDataRowHeaderCell : DataGridViewRowHeaderCell
    {
        //------------------------------------
        // データ
        //------------------------------------
        private Class_AllGraphData __Data__;

        //------------------------------------
        // コンストラクタ
        //------------------------------------
        public Class_GraphDataRowHeaderCell()
        {
        }

        //------------------------------------
        // マウスダブルクリック時
        //------------------------------------
        protected override void OnDoubleClick(DataGridViewCellEventArgs e)
        {
            // Double-clicking a row header flips every graph in that row, using the same rule as
            // the column: hide all only when all are shown.
            base.OnDoubleClick(e);
            (this.OwningRow as Class_OneDataRow).SetAllDataDispEnabledReversing();
        }

        //------------------------------------
        // データ
        //------------------------------------
        public Class_AllGraphData Data
        {
            get { return __Data__; }
            // Setting a new group refreshes at once, so the header text follows the data without
            // waiting for the grid's next Refresh.
            set { __Data__ = value; Refresh(); }
        }

        //------------------------------------
        // このデータが何を示すか
        //------------------------------------
        protected string DataInfoText
        {
            get
            {
                if (Data == null) return "";

                // The header text comes from the first graph in the group only, laid out as two
                // lines: its title after the ID label and its recognition name after the name
                // label.
                return "ID  " +
                        Data[0].DataInfomation.Title +
                        "\r\n" +
                        "名称  " +
                        Data[0].DataInfomation.RecognitionName;
            }
        }

        //------------------------------------
        // 更新・報告
        //     更新していない -> false
        //------------------------------------
        public bool Refresh()
        {
            // With no data the header is cleared, and false is returned even when that cleared
            // earlier text.
            if (Data == null)
            {
                Value = "";
                return false;
            }

            bool IsRefreshed = false;

            // Value is written only when the text differs, so true is returned just when the
            // visible header text changed.
            if ((string)(Value) != DataInfoText)
            {
                this.Value = DataInfoText;
                IsRefreshed = true;
            }
            return IsRefreshed;

        }
    }

    //****************************************************************
    // グラフデータのセル
    //****************************************************************
    public class Class_GraphDataCell : DataGridViewTextBoxCell
    {
        private const string LeftBrank = "     ";

        //--------------------------------------------------------
        // グラフデータ
        //--------------------------------------------------------
        private Class_OneGraphData __Data__;

        //--------------------------------------------------------
        // 選択有効
        //--------------------------------------------------------
        private bool Selected;

        //--------------------------------------------------------
        // 表示有効
        //--------------------------------------------------------
        private bool DispEnabled;

        /// <summary>
        /// Cell-relative area of the display check box; Paint moves its Top to centre it
        /// vertically, and OnMouseDown hit-tests against the position set by the last paint.
        /// </summary>
        private Rectangle CheckBoxRectangle;

        //--------------------------------------------------------
        // コンストラクタ
        //--------------------------------------------------------
        public Class_GraphDataCell()
        {
            CheckBoxRectangle = new Rectangle(2, 5, 15, 15);
            this.Value = "";
            // Wrapping lets the unit, MAX and MIN parts each sit on their own line in the cell.
            this.Style.WrapMode = DataGridViewTriState.True;
        }

        //--------------------------------------------------------
        // データ
        //--------------------------------------------------------
        public Class_OneGraphData Data
        {
            get { return __Data__; }
            // Assigning a graph refreshes the cell at once, so its text and cached flags match the
            // new data straight away.
            set { __Data__ = value; Refresh(); }
        }

        //--------------------------------------------------------
        // クリック
        //--------------------------------------------------------
        protected override void OnClick(DataGridViewCellEventArgs e)
        {
            base.OnClick(e);
            // Clicking a cell without a graph does nothing; otherwise the graph is marked selected
            // through its own Select.
            if (Data == null) return;

            Data.Select();
        }

        //--------------------------------------------------------
        // マウスダウン
        //--------------------------------------------------------
        protected override void OnMouseDown(DataGridViewCellMouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (Data == null) return;

            // グラフデータの表示切替
            if (CheckBoxRectangle.Left > e.X) return;
            // e.X and e.Y are relative to the cell, as the rectangle is, and the bounds are
            // inclusive: with the centred box in a 50-pixel cell, Top is (50 - 15) / 2 = 17, so
            // presses at x 2 to 17 and y 17 to 32 count.
            if (CheckBoxRectangle.Right < e.X) return;
            if (CheckBoxRectangle.Top > e.Y) return;
            if (CheckBoxRectangle.Bottom < e.Y) return;

            // Flipping the flag changes only the graph; turning it on also selects that graph,
            // while turning it off leaves the selection as it was.
            Data.DispEnabled = !Data.DispEnabled;
            if (Data.DispEnabled)
            {
                Data.Select();
            }
        }

        //--------------------------------------------------------
        // このデータが何を示すか
        //--------------------------------------------------------
        protected string DataInfoText
        {
            get
            {
                if (Data == null) return "";

                // The leading spaces push each line to the right, away from the check box and
                // colour dot painted at the cell's left edge.
                string Ret =
                   "     単位  " +
                   Data.DataInfomation.ValueUnit;

                // MAX and MIN lines appear only when the graph has those values, so a cell shows
                // one, two or three lines.
                if (Data.ValueMax != null)
                {
                    Ret += "\r\n" +
                           "     MAX  " +
                            Data.ValueMax.DataValue.ToString();
                }

                if (Data.ValueMin != null)
                {
                    Ret += "\r\n" +
                           "     MIN  " +
                           Data.ValueMin.DataValue.ToString();
                }

                return Ret;
            }
        }

        //--------------------------------------------------------
        // 更新・報告
        //     更新していない -> false
        //--------------------------------------------------------
        public bool Refresh()
        {
            // A cell without a graph keeps whatever it last showed and reports no change.
            if (Data == null) return false;

            bool IsRefreshed = false;

            // テキストの更新
            if ((string)(Value) != DataInfoText)
            {
                this.Value = DataInfoText;
                IsRefreshed = true;
            }

            // 選択状態の更新
            if (Selected != Data.Selected)
            {
                // Selected and DispEnabled hold the last seen copies of the graph's flags; they
                // serve only to detect change, while Paint reads the graph directly.
                Selected = Data.Selected;
                IsRefreshed = true;
            }

            if (DispEnabled != Data.DispEnabled)
            {
                DispEnabled = Data.DispEnabled;
                IsRefreshed = true;
            }

            // True when any of text, selection or display state changed; the row and the grid use
            // this to decide whether to repaint.
            return IsRefreshed;
        }

        //--------------------------------------------------------
        // 表示歩の描画
        //--------------------------------------------------------
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, DataGridViewElementStates cellState, object value, object formattedValue, string errorText, DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // The base draws the background and text first, so the check box and dot land on top
            // of them.
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
            if (Data == null) return;

            try
            {
                // 表示有効チェックボックス
                CheckBoxRectangle.Location = new Point(CheckBoxRectangle.Left,
                    (cellBounds.Height - CheckBoxRectangle.Height) / 2);

                // The box's Top was just set to centre it in the cell's height, e.g. (50 - 15) / 2
                // = 17 for a 50-pixel row; adding cellBounds.X and Y turns these cell-relative
                // coordinates into the grid coordinates the Graphics draws in.
                Rectangle _Rect = new Rectangle(CheckBoxRectangle.Left + cellBounds.X,
                    CheckBoxRectangle.Top + cellBounds.Y,
                    CheckBoxRectangle.Width,
                    CheckBoxRectangle.Height);

                // The box is drawn checked when the graph is shown and unchecked otherwise.
                if (Data.DispEnabled)
                {
                    ControlPaint.DrawCheckBox(graphics, _Rect, ButtonState.Checked);
                }
                else
                {
                    ControlPaint.DrawCheckBox(graphics, _Rect, ButtonState.Normal);
                }

                // グラフの色
                if (Data.DispEnabled)
                {
                    // The colour dot is drawn only for shown graphs: a 10-pixel circle 3 pixels in
                    // from the cell's top-left corner, in the colour the graph's GraphNumber picks
                    // from the current colour set.
                    Rectangle _Rect2 = new Rectangle(cellBounds.X + 3,
                                                     cellBounds.Y + 3,
                                                     10,
                                                     10);

                    graphics.FillEllipse(QuaveZaColor.Currently.DataColor[Data.GraphNumber], _Rect2);
                    // A selected graph also gets a ring 2 pixels larger on each side, 14 by 14
                    // pixels starting 1 pixel in from the cell corner.
                    if (Data.Selected)
                    {
                        // 選択中
                        Rectangle _Rect3 = new Rectangle(_Rect2.X - 2,
                                                         _Rect2.Y - 2,
                                                         _Rect2.Width + 4,
                                                         _Rect2.Height + 4);
                        graphics.DrawEllipse(QuaveZaColor.Currently.DataColor[Data.GraphNumber], _Rect3);
                    }
                }
            }
            catch
            {
                // なんか、描画中に落ちることがある という報告をもらった
            }


        }
    }
}
