/*
 * Lists every non-empty block of a per-block data set as a checked item, and on 印刷 builds one
 * graph unit per checked block, asks for a save path and writes all the units into one
 * password-protected PDF. The first checked block supplies the default file name, the password and
 * the printed information lines, while the model name comes from the whole data set. The form
 * closes only after a successful save. With nothing checked, an empty path or a failed write, it
 * stays open.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace QuaveZa
{
    /// <summary>
    /// グラフ印刷: writes the chosen blocks' graphs to an encrypted PDF, one graph per block.
    /// </summary>
    public class Form_PrintPerBlockDataGraph : Form
    {
        /// <summary>
        /// Used only for the model name passed to PDFGraphPrint.
        /// </summary>
        private readonly Class_PerBlockAllData PerBlockAllData;
        private readonly CheckedListBox checkedListBox_Graph = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };

        public Form_PrintPerBlockDataGraph(Class_PerBlockAllData per_block_all_data)
        {
            PerBlockAllData = per_block_all_data;
            Text = "グラフ印刷";
            Icon = Class_AppStatus.AppIcon;
            ClientSize = new System.Drawing.Size(320, 280);
            StartPosition = FormStartPosition.CenterParent;
            foreach (Class_AllData block in per_block_all_data)
            {
                // Null and empty blocks are left out because BlockItem.ToString reads Block[0],
                // which needs at least one element.
                if (block == null || block.Count == 0) continue;
                // The second argument checks every item at the start, so printing at once prints
                // all blocks.
                checkedListBox_Graph.Items.Add(new BlockItem(block), true);
            }
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 32, FlowDirection = FlowDirection.RightToLeft };
            Button close = new Button { Text = "閉じる", DialogResult = DialogResult.Cancel };
            Button print = new Button { Text = "印刷" };
            print.Click += Print_Click;
            // With RightToLeft flow the first control added, close, sits at the right edge and
            // print sits to its left.
            buttons.Controls.AddRange(new Control[] { close, print });
            Controls.Add(checkedListBox_Graph);
            Controls.Add(buttons);
            CancelButton = close;
        }

        private class BlockItem
        {
            public readonly Class_AllData Block;
            public BlockItem(Class_AllData block) { Block = block; }
            public override string ToString()
            {
                // Safe to index 0 because the constructor only adds blocks with Count above zero.
                return Block[0].DataInfomation.ValueUnitTitle;
            }
        }

        private void Print_Click(object sender, EventArgs e)
        {
            List<Class_GraphDrawUnit> units = new List<Class_GraphDrawUnit>();
            Class_AllData first = null;
            foreach (BlockItem item in checkedListBox_Graph.CheckedItems)
            {
                Class_GraphDrawUnit unit = new Class_GraphDrawUnit(item.Block);
                unit.RangeMaxSet();
                units.Add(unit);
                // Items are visited in list order, so first is the topmost checked block.
                if (first == null) first = item.Block;
            }
            // With no checked item no unit was built, and the method returns before any dialog is
            // shown.
            if (first == null) return;
            string file_path = Class_PrintPDF.DialogFilePath_PDFSave(Class_PrintPDF.GetInitFileName(first[0], "graph"));
            if (file_path == "") return;
            // The password is the first element's DateTimeMax time written as 14 digits
            // (yyyyMMddHHmmss), with its DataValue text appended directly after it.
            string password = first[0].DateTimeMax.DateTime_.ToString("yyyyMMddHHmmss") + first[0].DateTimeMax.DataValue;
            if (!Class_PrintPDF.PDFGraphPrint(file_path, password, PerBlockAllData.DataInfomation.ModelNeme,
                    Class_DataInfoTools.GetPrintInfo_StringList(first, false), units))
            {
                MessageBox.Show("ＰＤＦを保存できませんでした", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Reached only when PDFGraphPrint returned true; on false the error box is shown and
            // the form stays open.
            Close();
        }
    }
}
