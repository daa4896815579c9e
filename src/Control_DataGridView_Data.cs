/*
 * Shows the records of a Class_AllData collection in a read-only grid with a number column, a
 * date/time column, one decimal column per data series and a reference column. SetAllData builds
 * the columns and hooks the event handlers. DispCheck is then called again and again: it appends
 * rows only for records added since the last call, and it clears the grid when the data shrinks or
 * its first timestamp changes. DispAlarmOnly limits the rows to records where some series reaches
 * an enabled alarm limit. Row headers are painted with row numbers and an optional highlighted
 * band, and a double-click raises DataIndexSelect with a zero-based data index.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;


namespace QuaveZa
{
    /// <summary>
    /// The grid's column order is number, date/time, the series columns, then reference, so column
    /// index 0 is always the number column that the painting and double-click handlers read.
    /// </summary>
    public class Control_DataGridView_Data : DataGridView
    {
        /// <summary>
        /// Source of all rows and column titles; SetAllData must set it before SetDataTableColumns
        /// or DispCheck run.
        /// </summary>
        private Class_AllData AllData;
        private Enum_AllDataGraphMode AllDataGraphMode;

        public event DataIndexSelectEventHandler DataIndexSelect;

        /// <summary>
        /// A new Font object is created on each call.
        /// </summary>
        public static Font GetFont()
        {
            return new Font("Lucida Sans Unicode", 9);
        }

        private bool __RangeMarkEnabled { get; set; }
        private int __Range_Start { get; set; }
        private int __Range_End { get; set; }

        /// <summary>
        /// Read only by the row-header painter; the band covers displayed row indices Range_Start
        /// through Range_End inclusive.
        /// </summary>
        public bool RangeMarkEnabled
        {
            set { __RangeMarkEnabled = value; }
            get { return __RangeMarkEnabled; }
        }
        public int Range_Start
        {
            set { __Range_Start = value; }
            get { return __Range_Start; }
        }
        public int Range_End
        {
            set { __Range_End = value; }
            get { return __Range_End; }
        }

        /// <summary>
        /// Year-first, zero-padded text, so the string-typed date column still sorts in
        /// chronological order.
        /// </summary>
        const string DateTimeFormat = "yyyy/MM/dd HH:mm:ss";

        /// <summary>
        /// Count of source records already examined, including those skipped by the alarm filter;
        /// DispCheck resumes from this index.
        /// </summary>
        int CheckedDataCount;
        string Column_Number = "";
        string Column_DateAndTime = "";
        string Column_Reference = "";
        /// <summary>
        /// One column name per series, in the same order as AllData, so Column_Data[i] is the
        /// column for AllData[i].
        /// </summary>
        System.Collections.Generic.List<string> Column_Data = new System.Collections.Generic.List<string>();
        /// <summary>
        /// Next grid row to fill; it falls behind CheckedDataCount when DispAlarmOnly skips
        /// records.
        /// </summary>
        int WriteIndex;
        /// <summary>
        /// Timestamp of record 0 at the last fill; DispCheck treats a change as the data being
        /// replaced and rebuilds.
        /// </summary>
        DateTime DispFirstDateTime = DateTime.MinValue;
        /// <summary>
        /// False means the next DispCheck fills from scratch without its shrink and replace checks.
        /// </summary>
        bool InitFlag;

        public Control_DataGridView_Data()
        {
        }
        public Control_DataGridView_Data(Class_AllData _AllData_, Enum_AllDataGraphMode mode_)
        {
            SetAllData(_AllData_, mode_);
        }
        /// <summary>
        /// Columns are rebuilt before styling, and the counters are zeroed inside
        /// SetDataTableColumns, so the next DispCheck adds every record again.
        /// </summary>
        public void SetAllData(Class_AllData _AllData_, Enum_AllDataGraphMode mode_)
        {
            AllData = _AllData_;
            AllDataGraphMode = mode_;

            SetDataTableColumns();

            this.Font = GetFont();
            this.ScrollBars = ScrollBars.Both;
            this.AllowUserToAddRows = false;
            this.ReadOnly = true;
            this.EnableHeadersVisualStyles = false;
            this.AllowUserToDeleteRows = false;
            this.MultiSelect = false;
            this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.BorderStyle = BorderStyle.Fixed3D;
            this.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.CellPainting += Control_DataGridView_Data_CellPainting;
            this.CellDoubleClick += Control_DataGridView_Data_CellDoubleClick;
            this.ColumnHeaderMouseClick += Control_DataGridView_Data_ColumnHeaderMouseClick;

            this.RowHeadersWidth = 80;
            this.DoubleBuffered = true;

            RangeMarkEnabled=false;
            Range_Start = Range_End = 0;
        }

        /// <summary>
        /// Sorting is done here because every column has SortMode Programmatic. Clicking the column
        /// that is already ascending sorts it descending; any other click sorts ascending and
        /// clears the glyph on the previously sorted column.
        /// </summary>
        private void Control_DataGridView_Data_ColumnHeaderMouseClick(
            object sender, DataGridViewCellMouseEventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;

            DataGridViewColumn newColumn = this.Columns[e.ColumnIndex];
            DataGridViewColumn oldColumn = this.SortedColumn;

            ListSortDirection direction;
            if ( oldColumn != null )
            {
                if ( oldColumn == newColumn && this.SortOrder == SortOrder.Ascending )
                {
                    direction = ListSortDirection.Descending;
                }
                else
                {
                    direction = ListSortDirection.Ascending;
                    oldColumn.HeaderCell.SortGlyphDirection = SortOrder.None;
                }
            }
            else
            {
                direction = ListSortDirection.Ascending;
            }

            if ( newColumn == null )
            {
                MessageBox.Show("Select a single column and try again.",
                    "Error: Invalid Selection", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            else
            {
                Sort(newColumn, direction);
                newColumn.HeaderCell.SortGlyphDirection =
                    direction == ListSortDirection.Ascending ?
                    SortOrder.Ascending : SortOrder.Descending;

                // After sorting, the selected row may have moved off screen, so the view scrolls
                // back to it.
                int selectedIndex = this.SelectedIndex;
                if ( selectedIndex >= 0 && this.Rows[selectedIndex].Displayed == false )
                {
                    this.FirstDisplayedScrollingRowIndex = selectedIndex;
                }
            }

            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// The getter returns the first selected row in display order, or -1 when none is selected;
        /// the setter ignores out-of-range values and leaves the selection as it was.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                for ( int i = 0;i < this.RowCount;i++ )
                {
                    if ( this.Rows[i].Selected )
                    {
                        return i;
                    }
                }
                return -1;
            }
            set
            {
                if ( value < 0 )
                { return; }
                if ( value >= this.RowCount )
                { return; }

                this.ClearSelection();
                this.Rows[value].Selected = true;
            }
        }

        /// <summary>
        /// Returns null for a row index outside the grid.
        /// </summary>
        public string GetReferenceValue(int row_index)
        {
            if ( row_index < 0 )
            { return null; }
            if ( row_index >= this.RowCount )
            { return null; }
            return this.Rows[row_index].Cells[Column_Reference].Value.ToString();
        }
        public string GetDatetimeValue(int row_index)
        {
            if ( row_index < 0 )
            { return null; }
            if ( row_index >= this.RowCount )
            { return null; }
            return this.Rows[row_index].Cells[Column_DateAndTime].Value.ToString();
        }
        /// <summary>
        /// data_index is a series index into Column_Data, not a record number. The result is true
        /// only when the cell holds a value, which DataTableAddOneLine writes only for Value-type
        /// records.
        /// </summary>
        public bool GetDataValueExist(int data_index, int row_index)
        {
            if ( row_index < 0 )
            { return false; }
            if ( row_index >= this.RowCount )
            { return false; }
            if ( data_index < 0 )
            { return false; }
            if ( data_index >= this.Column_Data.Count )
            { return false; }

            try
            {
                return this.Rows[row_index].Cells[Column_Data[data_index]].Value != null;
            }
            catch
            { }
            return false;
        }
        /// <summary>
        /// Returns zero for bad indices, empty cells and conversion failures alike, so check
        /// GetDataValueExist to tell a real zero from a missing value.
        /// </summary>
        public decimal GetDataValue(int data_index, int row_index)
        {
            if ( row_index < 0 )
            { return decimal.Zero; }
            if ( row_index >= this.RowCount )
            { return decimal.Zero; }
            if ( data_index < 0 )
            { return decimal.Zero; }
            if ( data_index >= this.Column_Data.Count )
            { return decimal.Zero; }

            try
            {
                return Convert.ToDecimal(this.Rows[row_index].Cells[Column_Data[data_index]].Value);
            }
            catch
            { }
            return decimal.Zero;
        }

        /// <summary>
        /// Resets the fill counters and rebuilds all columns from the titles in AllData.
        /// </summary>
        public void SetDataTableColumns()
        {
            this.WriteIndex = this.CheckedDataCount = 0;
            this.Column_Data.Clear();
            this.Columns.Clear();

            this.Column_Number = AllData.DataInfomation.NumberTitle;
            this.Column_DateAndTime = AllData.DataInfomation.DateAndTimeTitle;
            this.Column_Reference = AllData.DataInfomation.ReferenceTitle;

            for ( int i = 0;i < AllData.Count;i++ )
            {
                string str = "";

                str = AllData[i].DataInfomation.ValueUnitTitle;

                // Each matching title gets one more trailing space, so the column names stay
                // unique: titles "V", "V", "V" become "V", "V " and "V  ".
                foreach ( string b in this.Column_Data )
                {
                    if ( b == str )
                    {
                        str += " ";
                    }
                }
                try
                {
                    this.Column_Data.Add(str);
                }
                catch ( Exception )
                { }
            }

            this.Columns.Add(Column_Number, Column_Number);
            this.Columns[Column_Number].ValueType = typeof(int);

            this.Columns.Add(Column_DateAndTime, Column_DateAndTime);
            this.Columns[Column_DateAndTime].ValueType = typeof(string);

            foreach ( string item in Column_Data )
            {
                this.Columns.Add(item, item);
                this.Columns[item].ValueType = typeof(decimal);
            }

            this.Columns.Add(Column_Reference, Column_Reference);
            this.Columns[Column_Reference].ValueType = typeof(string);

            foreach ( DataGridViewColumn item in this.Columns )
            {
                item.HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                // Programmatic mode stops the grid sorting on its own, so the header click handler
                // controls the direction.
                item.SortMode = DataGridViewColumnSortMode.Programmatic;
            }

            this.Columns[Column_Number].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.Columns[Column_DateAndTime].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            this.Columns[Column_DateAndTime].Width = 200;

            // Relies on Column_Data having exactly AllData.Count entries, which the loop above
            // ensures.
            for ( int i = 0;i < AllData.Count;i++ )
            {
                this.Columns[Column_Data[i]].DefaultCellStyle.Format = AllData[i].DataInfomation.DigitFormat;
                this.Columns[Column_Data[i]].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
            this.Columns[Column_Reference].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.Columns[Column_Reference].Width = 200;
        }

        /// <summary>
        /// Writes source record list_num into grid row WriteIndex, which DispCheck must have
        /// already added. Number and date come from series 0. A record rejected by the alarm filter
        /// returns before WriteIndex advances, so the written rows line up with the count from
        /// GetAddCount.
        /// </summary>
        private void DataTableAddOneLine(int list_num)
        {
            try
            {
                if ( DispAlarmOnly && !CheckAlarm(list_num) )
                {
                    return;
                }

                this[Column_Number, WriteIndex].Value = AllData[0][list_num].DataNum;
                this[Column_DateAndTime, WriteIndex].Value = AllData[0][list_num].DateTime_.ToString(DateTimeFormat);
                this[Column_Reference, WriteIndex].Value = Class_DataInfoTools.GetReferenceString(AllData, list_num);

                for ( int i = 0;i < AllData.Count;i++ )
                {
                    try
                    {
                        // Only Value-type entries are written, and other entries leave the cell
                        // null.
                        if ( AllData[i][list_num].DataType == ENUM_DataListRowType.Value )
                        {
                            this[Column_Data[i], this.WriteIndex].Value = AllData[i][list_num].DataValue;
                        }
                    }
                    catch
                    { }
                }

                this.WriteIndex++;
            }
            catch
            { }
        }

        /// <summary>
        /// After this, the next DispCheck rebuilds every row from record 0. DoEvents lets the UI
        /// process pending messages after the clear.
        /// </summary>
        private void RowsReset()
        {
            this.InitFlag = false;
            this.DispFirstDateTime = DateTime.MinValue;
            this.Rows.Clear();
            this.WriteIndex = this.CheckedDataCount = 0;

            System.Windows.Forms.Application.DoEvents();
        }

        /// <summary>
        /// Must match the number of rows DataTableAddOneLine will actually write. Example: with
        /// CheckedDataCount 10 and DataCount 15 and no filter it returns 5; with the filter on it
        /// counts only those five records that pass CheckAlarm.
        /// </summary>
        private int GetAddCount()
        {
            if ( DispAlarmOnly == false )
            {
                return AllData.DataCount - CheckedDataCount;
            }

            int cnt = 0;

            for ( int i = CheckedDataCount;i < AllData.DataCount;i++ )
            {
                if ( CheckAlarm(i) )
                {
                    cnt++;
                }
            }

            return cnt;
        }

        /// <summary>
        /// Meant to be called repeatedly. It syncs column visibility with each series' Disp flag,
        /// then appends new records. Example: after 10 records are shown and DataCount becomes 15,
        /// rows for records 10 to 14 are added, and the grid is re-sorted if needed.
        /// </summary>
        public void DispCheck()
        {
            try
            {
                for ( int i = 0;i < Column_Data.Count;i++ )
                {
                    if ( Columns[Column_Data[i]].Visible != AllData[i].DataInfomation.Disp )
                    {
                        Columns[Column_Data[i]].Visible = AllData[i].DataInfomation.Disp;
                    }
                }

                if ( this.InitFlag )
                {
                    // Fewer records than already shown means the data was cleared. The grid is
                    // emptied here and refilled on the following call.
                    if ( this.CheckedDataCount > AllData.DataCount )
                    {
                        RowsReset();
                        return;
                    }

                    if ( AllData.DataCount <= 0 )
                    {
                        return;
                    }

                    if ( this.CheckedDataCount > 0 )
                    {
                        // The same count but a different first timestamp means a different data
                        // set, so the grid is rebuilt as for a shrink.
                        if ( this.DispFirstDateTime.Ticks != AllData[0][0].DateTime_.Ticks )
                        {
                            RowsReset();
                            return;
                        }
                    }

                    if ( this.CheckedDataCount >= AllData.DataCount )
                    {
                        return;
                    }
                }

                this.InitFlag = true;
                if ( AllData.DataCount > 0 )
                {
                    this.DispFirstDateTime = AllData[0][0].DateTime_;
                }

                // Saved so the user's scroll position survives the row additions and re-sort.
                int firstIndex = this.FirstDisplayedScrollingRowIndex;

                // Rows are added in one batch before filling, because DataTableAddOneLine writes
                // by index into existing rows.
                this.Rows.Add(GetAddCount());

                for ( int i = CheckedDataCount;i < AllData.DataCount;i++ )
                {
                    DataTableAddOneLine(i);
                }
                this.CheckedDataCount = AllData.DataCount;

                // New rows are appended at the bottom, so the current sort column and direction
                // are applied again to put them in order.
                if ( SortedColumn != null )
                {
                    DataGridViewColumn SortedColumn_ = SortedColumn;
                    ListSortDirection SortDirection_ = SortOrder == SortOrder.Ascending ? ListSortDirection.Ascending : ListSortDirection.Descending;
                    this.Sort(SortedColumn_, SortDirection_);
                }

                if ( firstIndex >= 0 )
                {
                    this.FirstDisplayedScrollingRowIndex = firstIndex;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Handles row headers only (ColumnIndex &lt; 0). The painted number is the display
        /// position plus one, not the record's DataNum, so after sorting it no longer matches the
        /// number column.
        /// </summary>
        private void Control_DataGridView_Data_CellPainting(
            object sender, DataGridViewCellPaintingEventArgs e)
        {
            if ( e.ColumnIndex < 0 && e.RowIndex >= 0 )
            {
                // Uses the selection state of column 0 in this row, which with full-row select
                // follows the row's selection.
                Color fontColor
                    = this[0, e.RowIndex].Selected
                    ? SystemColors.HighlightText
                    : e.CellStyle.ForeColor
                    ;
                // Paints the default header first so the band and the text are drawn on top of it.
                e.Paint(e.ClipBounds, DataGridViewPaintParts.All);

                // 指定ページをマーキングする
                if ( RangeMarkEnabled
                    && Range_Start <= e.RowIndex
                    && Range_End >= e.RowIndex )
                {
                    fontColor = SystemColors.HighlightText;
                    e.Graphics.FillRectangle(SystemBrushes.Highlight, e.CellBounds.X + 1, e.CellBounds.Y + 1, e.CellBounds.Width - 2, e.CellBounds.Height - 2);
                }

                Rectangle newRect = e.CellBounds;
                newRect.Inflate(-2, -2);
                TextRenderer.DrawText(e.Graphics, (e.RowIndex + 1).ToString(), e.CellStyle.Font,
                    newRect, fontColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
                // Stops the grid drawing its own header content over the custom text.
                e.Handled = true;
            }
        }

        /// <summary>
        /// The record index is the number column value minus one, taken from the clicked row
        /// itself, so it stays correct after sorting: DataNum 5 gives index 4. The event is raised
        /// with a new object as sender, and conversion failures are ignored.
        /// </summary>
        private void Control_DataGridView_Data_CellDoubleClick(
            object sender, DataGridViewCellEventArgs e)
        {
            if ( e.RowIndex < 0 )
            { return; }

            try
            {
                DataIndexSelectEventArgs args
                    = new DataIndexSelectEventArgs(Convert.ToInt32(this[0, e.RowIndex].Value) - 1);
                if ( this.DataIndexSelect != null )
                {
                    this.DataIndexSelect(new object(), args);
                }
            }
            catch ( Exception )
            {
            }
        }

        private bool __DispAlarmOnly;
        /// <summary>
        /// A changed value clears the grid and refills it at once with the new filter; setting the
        /// same value does nothing.
        /// </summary>
        public bool DispAlarmOnly
        {
            get
            {
                return __DispAlarmOnly;
            }
            set
            {
                if ( __DispAlarmOnly == value )
                {
                    return;
                }

                __DispAlarmOnly = value;

                this.RowsReset();
                this.DispCheck();
            }
        }

        /// <summary>
        /// True when any series with alarm settings has an enabled upper limit at or below its
        /// value, or an enabled lower limit at or above it. The limits are inclusive: an upper
        /// limit of 100 matches a value of exactly 100.
        /// </summary>
        bool CheckAlarm(int data_index)
        {
            foreach ( Class_Data d in AllData )
            {
                if ( d.DataInfomation.Alarm != null )
                {
                    if ( ( d.DataInfomation.Alarm.Upper.OnOff == Enum_OnOff.ON ) && ( d.DataInfomation.Alarm.Upper.Value <= d[data_index].DataValue ) )
                    {
                        return true;
                    }
                    if ( ( d.DataInfomation.Alarm.Lower.OnOff == Enum_OnOff.ON ) && ( d.DataInfomation.Alarm.Lower.Value >= d[data_index].DataValue ) )
                    {
                        return true;
                    }
                }
            }
            return false;
        }
    }
}
