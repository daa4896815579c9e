/*
 * Shows the data in a grid, lets the user mark a start and end row by double-clicking, and writes
 * the rows of that inclusive range to a password-protected PDF. StartIndex and EndIndex are the
 * shared state: the constructor covers the whole list, the double-click handler moves one end and
 * drags the other along so start never passes end, and DispRange pushes both to the grid's range
 * marks and label.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace QuaveZa
{
    /// <summary>
    /// 一覧印刷: writes the chosen rows of the data list to an encrypted PDF.
    /// </summary>
    public class Form_PrintList : Form
    {
        /// <summary>アラーム行のみ表示</summary>
        public static bool DispAlarmOnly { get; set; }

        private readonly Class_AllData AllData;
        private readonly Control_DataGridView_Data List = new Control_DataGridView_Data { Dock = DockStyle.Fill };
        private readonly Label label_Range = new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
        private int StartIndex;
        private int EndIndex;

        public Form_PrintList(Class_AllData all_data, Enum_AllDataGraphMode mode, Control_DataGridView_Data source)
        {
            AllData = all_data;
            Text = "一覧印刷";
            Icon = Class_AppStatus.AppIcon;
            ClientSize = new System.Drawing.Size(640, 480);
            StartPosition = FormStartPosition.CenterParent;

            List.SetAllData(all_data, mode);
            // The alarm-only filter is copied once here; later changes to the static do not reach
            // an open form.
            List.DispAlarmOnly = DispAlarmOnly;
            List.DispCheck();
            List.CellDoubleClick += List_CellDoubleClick;
            StartIndex = 0;
            // An empty list leaves EndIndex at -1, which Print_Click guards by returning on zero
            // rows.
            EndIndex = List.Rows.Count - 1;

            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Right, Width = 190, FlowDirection = FlowDirection.LeftToRight };
            Button print = new Button { Text = "印刷", Width = 85 };
            Button close = new Button { Text = "閉じる", Width = 85, DialogResult = DialogResult.Cancel };
            print.Click += Print_Click;
            buttons.Controls.AddRange(new Control[] { print, close });
            Panel bottom = new Panel { Dock = DockStyle.Bottom, Height = 32 };
            bottom.Controls.Add(label_Range);
            bottom.Controls.Add(buttons);
            Controls.Add(List);
            Controls.Add(bottom);
            CancelButton = close;
            DispRange();
        }

        private void DispRange()
        {
            List.RangeMarkEnabled = true;
            List.Range_Start = StartIndex;
            List.Range_End = EndIndex;
            List.Invalidate();
            // Shown 1-based: indexes 0 to 99 read as 1 ～ 100.
            label_Range.Text = string.Format("印刷範囲: {0} ～ {1} 行 (行をダブルクリックで開始・終了を指定)", StartIndex + 1, EndIndex + 1);
        }

        private void List_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative row index is the header, which has no row to mark.
            if (e.RowIndex < 0) return;
            // Passes the 1-based row number; any answer other than start or end returns without
            // redrawing.
            switch (Form_PrintOutIndexSelect.GetPrintOutIndexSelect(e.RowIndex + 1))
            {
                case Enum_PrintOutIndexSelect.Start:
                    StartIndex = e.RowIndex;
                    // Start 5 with end 2 moves the end to 5, keeping the range non-empty.
                    if (EndIndex < StartIndex) EndIndex = StartIndex;
                    break;
                case Enum_PrintOutIndexSelect.End:
                    EndIndex = e.RowIndex;
                    if (StartIndex > EndIndex) StartIndex = EndIndex;
                    break;
                default:
                    return;
            }
            DispRange();
        }

        private void Print_Click(object sender, EventArgs e)
        {
            if (List.Rows.Count == 0) return;
            string file_path = Class_PrintPDF.DialogFilePath_PDFSave(Class_PrintPDF.GetInitFileName(AllData[0], "list"));
            // An empty path means the save dialog was cancelled.
            if (file_path == "") return;
            List<DataGridViewRow> rows = new List<DataGridViewRow>();
            for (int i = StartIndex; i <= EndIndex; i++) rows.Add(List.Rows[i]);
            // The password is the first data set's maximum time written as yyyyMMddHHmmss followed
            // by that maximum's data value.
            string password = AllData[0].DateTimeMax.DateTime_.ToString("yyyyMMddHHmmss") + AllData[0].DateTimeMax.DataValue;
            if (!Class_PrintPDF.PDFListPrint(file_path, password, AllData.DataInfomation.ModelNeme,
                    Class_DataInfoTools.GetPrintInfo_StringList(AllData, false), List.Columns, rows))
            {
                MessageBox.Show("ＰＤＦを保存できませんでした", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The form closes only after a successful save; on failure it stays open for another
            // try.
            Close();
        }
    }
}
