/*
 * Defines three Windows Forms controls plus the data classes that feed the last one. The blinking
 * label hides Label.Visible behind a timer switch, and the oval redraws its own bitmap whenever
 * its size or appearance properties change. The information grid is driven by a Class_Infomation,
 * which is a list of rows, each a list of cells. InfomationSet first matches the grid's column and
 * row counts to that data, then copies every cell. The data classes' indexers return blank rows
 * and cells past the end, so shorter rows are padded with blanks rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace QuaveZa
{
    #region Blinking Label
    internal class Control_BlinkingLabel : Label
    {
        /// <summary>
        /// Windows Forms timer, so Tick runs on the UI thread and may touch the label directly.
        /// </summary>
        private Timer BlinkingTimer = new Timer();

        public Control_BlinkingLabel()
        {
            // Each tick flips visibility, so 500 ms gives one full on-off cycle per second; the
            // timer starts disabled so nothing blinks until Visible is set to true.
            BlinkingTimer.Interval = 500;
            BlinkingTimer.Enabled = false;
            BlinkingTimer.Tick += new EventHandler(BlinkingTimer_Tick);
        }

        private void BlinkingTimer_Tick(object sender, EventArgs e)
        {
            // Toggles the base property, not the hiding Visible below, so the timer keeps running
            // and blinking continues.
            base.Visible = !base.Visible;
        }

        /// <summary>
        /// The timer is stopped and disposed only on the managed dispose path; the finalizer path
        /// leaves it alone.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                BlinkingTimer.Stop();
                BlinkingTimer.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Hides Label.Visible: get reports whether blinking is on, not the current visibility. Set
        /// true shows the label and starts blinking, set false hides it and stops. Code that
        /// reaches the label through a Label or Control reference gets the base property and
        /// bypasses the timer.
        /// </summary>
        public new bool Visible
        {
            get
            {
                return BlinkingTimer.Enabled;
            }

            set
            {
                base.Visible = BlinkingTimer.Enabled = value;
            }
        }

        /// <summary>
        /// Milliseconds per toggle; the Windows Forms timer rejects values below 1.
        /// </summary>
        public int BlinkingInterval
        {
            get
            {
                return BlinkingTimer.Interval;
            }

            set
            {
                BlinkingTimer.Interval = value;
            }
        }
    }
    #endregion

    #region Oval Control
    public class Control_Oval : PictureBox
    {
        private bool __Frame__ = true;
        /// <summary>
        /// Fill passed to FillEllipse; starts as black.
        /// </summary>
        private OneColor __BackColor__ = Color.Black;

        public Control_Oval()
        {
            // Redraws on every resize so the bitmap always matches ClientSize.
            this.SizeChanged += new EventHandler(Control_Oval_SizeChanged);
        }

        private void Control_Oval_SizeChanged(object sender, EventArgs e)
        {
            Draw();
        }

        public new OneColor BackColor
        {
            get { return __BackColor__; }

            set
            {
                __BackColor__ = value;
                Draw();
            }
        }

        public bool Frame
        {
            get
            {
                return __Frame__;
            }

            set
            {
                __Frame__ = value;
                Draw();
            }
        }

        /// <summary>
        /// Builds a fresh client-sized bitmap, paints the system control colour, fills the ellipse,
        /// optionally outlines it, and then assigns it to Image. Bounds use size minus 1 so the
        /// outline stays inside: a 40x20 client gives an ellipse from 0,0 spanning 39x19. A
        /// zero-sized client makes the Bitmap constructor throw, and the empty catch then keeps the
        /// previous Image.
        /// </summary>
        private void Draw()
        {
            Bitmap bitmap = null;
            Graphics graphics = null;

            try
            {
                bitmap = new Bitmap(this.ClientSize.Width, this.ClientSize.Height);
                graphics = Graphics.FromImage(bitmap);
                graphics.ResetTransform();
                graphics.FillRectangle(System.Drawing.SystemBrushes.Control, 1, 1, bitmap.Width, bitmap.Height);
                graphics.FillEllipse(__BackColor__, 0, 0, bitmap.Width - 1, bitmap.Height - 1);

                if (__Frame__)
                {
                    graphics.DrawEllipse(Pens.Black, 0, 0, bitmap.Width - 1, bitmap.Height - 1);
                }

                // The bitmap stays undisposed because Image now references it; only the Graphics
                // is released in finally.
                this.Image = bitmap;
            }
            catch
            {
            }
            finally
            {
                if (graphics != null)
                    graphics.Dispose();
            }
        }
    }
    #endregion

    #region Infomation Control
    public class Controls_Infomation : DataGridView
    {
        public Controls_Infomation()
        {
            Init();
        }

        /// <summary>
        /// Resets the grid to a flat, read-only, header-less table with single full-row selection,
        /// and can be called again to wipe both rows and columns.
        /// </summary>
        public void Init()
        {
            try
            {
                this.Rows.Clear();
                this.Columns.Clear();
                this.BorderStyle = BorderStyle.None;
                this.BackgroundColor = SystemColors.Control;
                this.GridColor = SystemColors.Control;
                this.RowHeadersVisible = false;
                this.ColumnHeadersVisible = false;
                this.CellBorderStyle = DataGridViewCellBorderStyle.Single;

                this.EnableHeadersVisualStyles = false;
                this.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
                this.ColumnHeadersDefaultCellStyle.BackColor = SystemColors.Control;
                this.ColumnHeadersDefaultCellStyle.SelectionBackColor = this.ColumnHeadersDefaultCellStyle.BackColor;
                this.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;
                this.ColumnHeadersDefaultCellStyle.SelectionForeColor = this.ColumnHeadersDefaultCellStyle.ForeColor;

                // Rows reuse the header colours, whose selection colours equal the normal ones, so
                // selecting a row shows no highlight.
                this.RowsDefaultCellStyle = this.ColumnHeadersDefaultCellStyle;
                this.DefaultCellStyle = this.ColumnHeadersDefaultCellStyle;
                this.RowHeadersDefaultCellStyle = this.ColumnHeadersDefaultCellStyle;

                this.AllowUserToResizeColumns = false;
                this.AllowUserToResizeRows = false;
                this.Font = new Font("Lucida Sans Unicode", 9.0f);
                this.ScrollBars = ScrollBars.Both;

                this.AllowUserToAddRows = false;
                this.ReadOnly = true;
                this.AllowUserToDeleteRows = false;
                this.MultiSelect = false;
                this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                this.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                this.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Columns are matched before rows so each new row is created with the final cell count.
        /// split_posi_x sets the first column's minimum width. If the data has no cells at all,
        /// Columns[0] throws, the empty catch swallows it, and no cells are written.
        /// </summary>
        public void InfomationSet(Class_Infomation infomation_, int split_posi_x)
        {
            try
            {
                ColumnCountAdjust(infomation_);
                RowCountAdjust(infomation_);

                // Auto row sizing is switched off so the fixed heights set below are kept.
                this.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;

                this.Columns[0].MinimumWidth = split_posi_x;

                // rows 설정
                for (int i = 0; i < this.Rows.Count; i++)
                {
                    // Every grid row has ColumnCount cells, so short data rows are padded with
                    // Class_InfomationCell.Empty: for rows of 3 and 1 cells, the second row's
                    // cells 1 and 2 come out blank. An empty data row becomes a 5-pixel spacer.
                    SetRow(this.Rows[i], infomation_[i]);

                    if (infomation_[i].Count == 0)
                    {
                        this.Rows[i].Height = 5;
                    }
                    else
                    {
                        this.Rows[i].Height = 20;
                    }
                }

                this.AutoResizeColumns();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Adds or removes columns only at the end, one at a time, keeping the existing ones. New
        /// columns are named by their index ("0", "1", …), so names stay unique.
        /// </summary>
        private void ColumnCountAdjust(Class_Infomation infomation_)
        {
            while (this.Columns.Count != infomation_.ColumnCount)
            {
                if (this.Columns.Count < infomation_.ColumnCount)
                {
                    this.Columns.Add(this.Columns.Count.ToString(), this.Columns.Count.ToString());
                }
                else
                {
                    this.Columns.Remove(this.Columns[this.Columns.Count - 1]);
                }
            }
        }

        /// <summary>
        /// Same tail-only approach for rows, so rows already shown keep their cells and only
        /// changed values are rewritten.
        /// </summary>
        private void RowCountAdjust(Class_Infomation infomation_)
        {
            while (this.Rows.Count != infomation_.Count)
            {
                if (this.Rows.Count < infomation_.Count)
                {
                    this.Rows.Add();
                }
                else
                {
                    this.Rows.Remove(this.Rows[this.Rows.Count - 1]);
                }
            }
        }

        private void SetRow(DataGridViewRow base_, Class_InfomationRow set_)
        {
            for (int i = 0; i < base_.Cells.Count; i++)
            {
                SetCell(base_.Cells[i], set_[i]);
            }
        }

        /// <summary>
        /// Writes each property only when it differs, to avoid needless updates on every refresh.
        /// Selection colours are forced to the cell's own colours so a selected row looks
        /// unchanged.
        /// </summary>
        private void SetCell(DataGridViewCell base_, Class_InfomationCell set_)
        {
            if ((string)base_.Value != set_.Value)
            {
                base_.Value = set_.Value;
            }

            if (base_.Style.Alignment != set_.Alignment)
            {
                base_.Style.Alignment = set_.Alignment;
            }

            if (base_.Style.BackColor != set_.BackColor)
            {
                base_.Style.BackColor = set_.BackColor;
            }

            if (base_.Style.ForeColor != set_.ForeColor)
            {
                base_.Style.ForeColor = set_.ForeColor;
            }

            if (base_.Style.SelectionBackColor != set_.BackColor)
            {
                base_.Style.SelectionBackColor = set_.BackColor;
            }
            if (base_.Style.SelectionForeColor != set_.ForeColor)
            {
                base_.Style.SelectionForeColor = set_.ForeColor;
            }
        }

        /// <summary>
        /// Removes rows only; the columns stay until the next InfomationSet or Init.
        /// </summary>
        public void Clear()
        {
            this.Rows.Clear();
        }
    }

    public class Class_Infomation : List<Class_InfomationRow>
    {
        /// <summary>
        /// Get-only; an index past the end yields a new empty row instead of throwing, but a
        /// negative index still reaches the base indexer.
        /// </summary>
        public new Class_InfomationRow this[int index]
        {
            get
            {
                if (this.Count <= index)
                {
                    return new Class_InfomationRow();
                }
                else
                {
                    return base[index];
                }
            }
        }

        /// <summary>
        /// Drops null rows. An empty row is a spacer and is kept only after a non-empty row, so the
        /// list never starts with one and never holds two in a row. For example, Add(A),
        /// Add(empty), Add(empty) gives [A, empty].
        /// </summary>
        public new void Add(Class_InfomationRow add_info)
        {
            if (add_info == null)
            {
                return;
            }

            if (add_info.Count <= 0)
            {
                if (this.Count <= 0)
                {
                    return;
                }

                if (this[this.Count - 1].Count <= 0)
                {
                    return;
                }
            }

            base.Add(add_info);
        }

        /// <summary>
        /// Each row goes through the single-row Add, so the spacer rules also apply across the
        /// joint.
        /// </summary>
        public void Add(Class_Infomation add_info)
        {
            if (add_info == null)
            {
                return;
            }

            foreach (Class_InfomationRow info_row in add_info)
            {
                this.Add(info_row);
            }
        }

        /// <summary>
        /// Mutates and returns the left operand, so a + b changes a itself; a null left operand
        /// throws.
        /// </summary>
        public static Class_Infomation operator +(Class_Infomation base_, Class_InfomationRow add_)
        {
            base_.Add(add_);

            return base_;
        }

        public static Class_Infomation operator +(Class_Infomation base_, Class_Infomation add_)
        {
            base_.Add(add_);

            return base_;
        }

        /// <summary>
        /// Length of the longest row; 0 for an empty list.
        /// </summary>
        public Int32 ColumnCount
        {
            get
            {
                Int32 count_ = 0;

                foreach (Class_InfomationRow info_row in this)
                {
                    if (count_ < info_row.Count)
                    {
                        count_ = info_row.Count;
                    }
                }

                return count_;
            }
        }
    }

    public class Class_InfomationRow : List<Class_InfomationCell>
    {
        public bool Visible;

        public new Class_InfomationCell this[int index]
        {
            get
            {
                if (this.Count <= index)
                {
                    return Class_InfomationCell.Empty;
                }
                else
                {
                    return base[index];
                }
            }
        }

        /// <summary>
        /// Called with no cells, this gives the empty spacer row; Visible defaults to true.
        /// </summary>
        public Class_InfomationRow(params Class_InfomationCell[] cells_)
        {
            Visible = true;

            foreach (Class_InfomationCell cell_ in cells_)
            {
                this.Add(cell_);
            }
        }

        /// <summary>
        /// Returns a new instance on each call, so callers can change it without affecting others.
        /// </summary>
        public static Class_InfomationRow Empty
        {
            get
            {
                return new Class_InfomationRow();
            }
        }
    }

    public class Class_InfomationCell
    {
        public DataGridViewContentAlignment Alignment;
        public Color BackColor;
        public Color ForeColor;
        public string Value;

        /// <summary>
        /// Leaves Value null, both colours Color.Empty, and Alignment at NotSet.
        /// </summary>
        public Class_InfomationCell()
        {

        }

        public Class_InfomationCell(string text_, Color back_color, Color fore_color, DataGridViewContentAlignment alignmment_)
        {
            this.Alignment = alignmment_;
            this.BackColor = back_color;
            this.ForeColor = fore_color;
            this.Value = text_;
        }

        /// <summary>
        /// Blank text, unset colours and middle-left alignment, built anew on each call so a
        /// padding cell is never shared.
        /// </summary>
        public static Class_InfomationCell Empty
        {
            get
            {
                return new Class_InfomationCell("", Color.Empty, Color.Empty, DataGridViewContentAlignment.MiddleLeft);
            }
        }
    }
    #endregion
}
