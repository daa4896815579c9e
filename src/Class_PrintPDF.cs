/*
 * Writes a PDF with the HPdf library through one of three entry points: saving a full dataset,
 * printing prepared graphs, or printing DataGridView rows. Each entry point stores its inputs in
 * static fields (mode, owner password, model name, info lines, graph units, grid columns and rows,
 * dataset) and then calls PDF_Creation. PDF_Creation builds the document, writes the info lines,
 * draws graph images and/or tables as the mode selects, applies the password and encryption
 * settings, and saves the file. Every page comes from EditPDF_AddPage, which also stamps the
 * footer page number, and the Area* bounds read whichever page is current. Because all state is
 * static, one document is built at a time, and each call overwrites what the previous one left.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Text;
using System.IO;
using HPdf;

using System.Drawing.Imaging;


namespace QuaveZa
{
    //------------------------------------ class Class_PrintPDF ------------------------------------//
    //----------------------------------------------------------------------------------------------//
    public class Class_PrintPDF
    {
        /// <summary>
        /// Filter for the save dialog that offers only *.pdf files.
        /// </summary>
        public const string DialogFilter_CSV = "pdf File(*.pdf)|*.pdf";

        #region 定数。
        /// <summary>
        /// Page margins in PDF points. The Area* properties subtract them from the current page
        /// size, so on A4 portrait (about 595 by 842 points) the drawable box runs roughly from x
        /// 60 to 535 and from y 60 to 782.
        /// </summary>
        private const float TOP_BLANK = 60;
        private const float BOTTOM_BLANK = 60;
        private const float LEFT_BLANK = 60;
        private const float RIGHT_BLANK = 60;
        #endregion


        #region メソッド。

        #region PDF保存用ダイアログ。
        /// <summary>
        /// Shows a modal save dialog and returns the chosen path, or "" on cancel. The PDF* entry
        /// points return false for "", so a cancelled dialog passed straight through produces no
        /// file.
        /// </summary>
        public static string DialogFilePath_PDFSave(string init_filename)
        {
            SaveFileDialog pdf_SaveFileDialog = new SaveFileDialog();
            pdf_SaveFileDialog.FileName = init_filename;
            pdf_SaveFileDialog.Filter = DialogFilter_CSV;
            pdf_SaveFileDialog.FilterIndex = 1;
            pdf_SaveFileDialog.Title = "Save";
            pdf_SaveFileDialog.RestoreDirectory = true;
            pdf_SaveFileDialog.OverwritePrompt = true;  // 上書き確認を行う
            pdf_SaveFileDialog.CheckPathExists = true;  // 存在しないパスが指定されたとき警告する

            if (pdf_SaveFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Handles pending window messages before returning to the caller.
                Application.DoEvents();
                string file_path = pdf_SaveFileDialog.FileName;

                pdf_SaveFileDialog.Dispose();

                // The check is case-sensitive, so "report.PDF" becomes "report.PDF.pdf", while
                // "report.pdf" is kept as is.
                if (file_path.Substring(file_path.Length - 4, 4) != ".pdf") file_path += ".pdf";

                return file_path;
            }
            else
            {
                Application.DoEvents();
                return "";
            }
        }
        #endregion


        #region 初期ファイル名取得
        /// <summary>
        /// Builds a default name from the recognition name, the optional option, and the first
        /// record's timestamp in yyMMdd_HHmmss form. For example, with name "A" and option "X" the
        /// result is "A_X_" plus the 13-character stamp plus ".pdf". With no records it is just
        /// "A_X_.pdf", and with option "" it is "A_.pdf".
        /// </summary>
        public static string GetInitFileName(Class_Data data_, string option)
        {
            string init_filename = data_.DataInfomation.RecognitionName + "_";            //識別名称。

            if (option != "") init_filename += option + "_";    //オプション指定時は「オプション_」を付加。

            if (data_.Count > 0)
            {
                init_filename += data_[0].DateTime_.ToString("yyMMdd_HHmmss");
            }

            init_filename += ".pdf";          //拡張子。

            return init_filename;
        }

        #endregion



        #region PDFの作成。

        /// <summary>
        /// These bounds read EditPDFPage, so they are usable only after EditPDF_AddPage has created
        /// a page. The PDF y axis grows upward, which is why the top is the page height minus the
        /// margin.
        /// </summary>
        private static float AreaTop { get { return EditPDFPage.GetHeight() - TOP_BLANK; } }
        private static float AreaBottom { get { return BOTTOM_BLANK; } }
        private static float AreaLeft { get { return LEFT_BLANK; } }
        private static float AreaRight { get { return EditPDFPage.GetWidth() - RIGHT_BLANK; } }
        private static float AreaWidth { get { return AreaRight - AreaLeft; } }

        #region PDF のメンバ。

        /// <summary>
        /// Title of the root outline entry, set by every entry point.
        /// </summary>
        private static string ModelName = "";

        /// <summary>
        /// Only OwnerPasswd is set by the entry points; UserPasswd keeps its initial value when
        /// SetPassword is called.
        /// </summary>
        private static string OwnerPasswd = "";
        private static string UserPasswd = "";

        /// <summary>
        /// Dataset used in Save mode for graphs and the full table; set to null by the other two
        /// modes.
        /// </summary>
        private static Class_AllData PDF_AllData_ = null;

        /// <summary>
        /// Column widths of the table currently being drawn, rebuilt by whichever list builder
        /// runs. Its last entry is the remarks column, which the row text code aligns differently.
        /// </summary>
        private static List<float> CellWidth = null;

        //リスト形式で印刷する時に使います。
        private static int NumberWritten = 0;
        #endregion

        #region PDF_Mode。
        /// <summary>
        /// Selects what PDF_Creation draws: Save draws graphs plus the full dataset table,
        /// GraphPrint draws only graphs, and ListPrint draws only the grid table.
        /// </summary>
        public enum Enum_PDF_Mode { Save, GraphPrint, ListPrint }
        private static Enum_PDF_Mode PDF_Mode = Enum_PDF_Mode.Save;
        #endregion


        #region 引数で指定されたパスにPDFを新規作成します。
        //セーブ用です。
        public static bool PDFSave(string file_path, string oPasswd, Class_AllData block_data_)
        {
            // The grid references are cleared before the empty-path check, so grid data left by an
            // earlier ListPrint is dropped even when this call returns false.
            PDF_AllData_ = block_data_;
            PDF_DataList_Print.PrintListColumns = null;
            PDF_DataList_Print.PrintListRows = null;

            if (file_path == "")
            {
                return false;
            }

            OwnerPasswd = oPasswd;
            ModelName = PDF_AllData_.DataInfomation.ModelNeme;
            PDF_Mode = Enum_PDF_Mode.Save;

            // In this mode the info lines come from the dataset; the other two modes take them
            // from the caller.
            PDFInfo = Class_DataInfoTools.GetPrintInfo_StringList(PDF_AllData_, true);

            // Builds one graph unit per element of the dataset, each with its range set by
            // RangeMaxSet before drawing. The cast runs outside PDF_Creation's try, so an element
            // of another type throws to the caller.
            PDFGraphDrawUnit = new List<Class_GraphDrawUnit>();
            for (int i = 0; i < PDF_AllData_.Count; i++)
            {
                Class_GraphDrawUnit gd_unit = new Class_GraphDrawUnit((Class_AllData)PDF_AllData_[i]);
                gd_unit.RangeMaxSet();
                PDFGraphDrawUnit.Add(gd_unit);
            }

            return PDF_Creation(file_path);
        }


        //グラフ印刷用です。
        public static bool PDFGraphPrint(string file_path, string oPasswd, string model_name, string[] pdf_info, List<Class_GraphDrawUnit> gd_unit)
        {
            // Graph mode receives ready-made units and info lines. The dataset is cleared because
            // only Save reads it.
            PDF_AllData_ = null;

            if (file_path == "")
            {
                return false;
            }

            OwnerPasswd = oPasswd;
            ModelName = model_name;
            PDF_Mode = Enum_PDF_Mode.GraphPrint;

            PDFInfo = pdf_info;

            PDFGraphDrawUnit = gd_unit;  //リスト。

            return PDF_Creation(file_path);
        }


        //リスト印刷用です。
        public static bool PDFListPrint(string file_path, string oPasswd, string model_name, string[] pdf_info, DataGridViewColumnCollection c_collection, List<DataGridViewRow> s_list)
        {
            // The grid column and row references must be set before PDF_Creation, because the list
            // printer reads them directly.
            PDF_AllData_ = null;
            PDF_DataList_Print.PrintListColumns = c_collection;
            PDF_DataList_Print.PrintListRows = s_list;

            if (file_path == "")
            {
                return false;
            }

            OwnerPasswd = oPasswd;
            ModelName = model_name;
            PDF_Mode = Enum_PDF_Mode.ListPrint;

            PDFInfo = pdf_info;

            return PDF_Creation(file_path);
        }



        /// <summary>
        /// The order of steps matters. The Japanese encodings and fonts must be enabled before
        /// GetFont, the root outline must exist before any Outline_SetDestination, and the first
        /// page must exist before PDF_WriteInfo because the Area* bounds read it. Encryption is set
        /// after all content and before SaveToFile.
        /// </summary>
        public static bool PDF_Creation(string file_path)
        {
            try
            {
                // Resets the footer numbering so each document starts at page 1.
                PageCount = 0;
                EditPDF = new HPdfDoc();

                //初期化。PDFドキュメントに日本語を利用できるようにする為に必要なようです。
                EditPDF.UseJPEncodings();
                EditPDF.UseJPFonts();

                #region PDFドキュメントの作成。
                //全ての圧縮を有効にします。
                EditPDF.SetCompressionMode(15);

                //ページ情報の設定 最初に、ページをクリックすると、アウトラインを表示するように開きます。
                EditPDF.SetPageMode(HPdfPageMode.HPDF_PAGE_MODE_USE_OUTLINE);

                //アウトライン(しおり)を作成。作成したアウトラインオブジェクトはオープン状態です。
                OutlineRoot = EditPDF.CreateOutline(null, ModelName, null);
                OutlineRoot.SetOpened(true);

                //フォント「MS-Gothic」、エンコード「90ms-RKSJ-H」でフォントオブジェクト取得。
                EditPDFFont = EditPDF.GetFont("MS-Gothic", "90ms-RKSJ-H");

                //最初ページ作成。
                EditPDF_AddPage();
                #endregion

                #region グラフ(おそらく)のデータの作成
                // The info lines start on the first page. The returned y is the next free line
                // position, where graphs or the grid table begin.
                float writingStart_y = PDF_WriteInfo();

                // In Save mode the full table that follows always begins on fresh pages, so the y
                // returned by the graph drawing is not passed on.
                if (PDF_Mode == Enum_PDF_Mode.GraphPrint || PDF_Mode == Enum_PDF_Mode.Save) PDF_DrawGraph(writingStart_y);
                #endregion

                #region リストのデータの作成。
                // Grid printing starts its first table directly under the info lines on the same
                // page.
                if (PDF_Mode == Enum_PDF_Mode.ListPrint) PDF_DataList_Print.PDF_Creation_DataList(writingStart_y);
                if (PDF_Mode == Enum_PDF_Mode.Save) PDF_DataList_AllData.PDF_Creation_DataList();

                #endregion

                #region パスワードのセッティング
                // オーナー・パスワードを使用して、暗号化コードを設定し続いて、PDFを、書くことができます。
                EditPDF.SetPassword(OwnerPasswd, UserPasswd);
                EditPDF.SetPermission(4);     // 印刷のみ許可。
                EditPDF.SetEncryptionMode(HPdfEncryptMode.HPDF_ENCRYPT_R3, 16);     // 暗号化キー長(Default=5[byte],R3用最大=16 [byte])
                #endregion

                //PDFファイルを保管する。
                EditPDF.SaveToFile(file_path);
            }
            catch (Exception)
            {
                // Any library, data or file error becomes a false result, with no exception detail
                // passed on.
                return false;
            }
            return true;
        }

        #endregion

        #region Editテキストの設定。
        /// <summary>
        /// Opens a text block with black fill and a 10-point font. Every caller closes it with
        /// EndText before drawing lines or images or adding a page.
        /// </summary>
        private static void EditPDFPage_BeginText()
        {
            float defalut_text_size = 10;

            EditPDFPage.BeginText();

            //テキストの色の設定。

            EditPDFPage.SetRGBFill(0, 0, 0);

            //テキストの描画モードの設定。

            EditPDFPage.SetTextRenderingMode(HPdfTextRenderingMode.HPDF_FILL);

            //フォントの大きさの設定

            EditPDFPage.SetFontAndSize(EditPDFFont, defalut_text_size);            
        }
        #endregion





        /// <summary>
        /// Row pitch used for both info lines and table rows. Text baselines sit 3 points above
        /// each band's lower edge: top - 14 + 3.
        /// </summary>
        private static float ONE_LINE_HEIGHT = 14;

        //絵(データ)を描く用。
        private static HPdfDoc EditPDF = null;
        /// <summary>
        /// Current page. It is replaced by each EditPDF_AddPage call, so all later drawing goes to
        /// the newest page.
        /// </summary>
        private static HPdfPage EditPDFPage = null;
        private static HPdfOutline OutlineRoot = null;
        private static HPdfFont EditPDFFont = null;
        private static int PageCount = 0;

        private static float PDF_WriteInfo()
        {
            //始まり。
            float y = AreaTop - ONE_LINE_HEIGHT + 3;

            //テキスト。
            if (PDFInfo == null) return y;
            EditPDFPage_BeginText();
            float x = AreaLeft + 3;

            for (int i = 0; i < PDFInfo.Length; i++)
            {
                //テキストがエリアを外れれば次ページ作る。
                if (y < AreaBottom + ONE_LINE_HEIGHT)
                {
                    EditPDFPage.EndText();
                    EditPDF_AddPage();
                    EditPDFPage_BeginText();

                    y = AreaTop - ONE_LINE_HEIGHT + 3;
                }

                EditPDFPage.TextOut(x, y, PDFInfo[i]);
                y -= ONE_LINE_HEIGHT;

            }

            EditPDFPage.EndText();

            return y;
        }



        /// <summary>
        /// Adds a "Graph" outline entry pointing at the current page. Each unit is then rendered to
        /// a bitmap AreaWidth wide and 27% as tall, saved as a PNG in the user app data folder,
        /// reloaded into the document and drawn downward from start_y. On A4 AreaWidth is about
        /// 475, giving a height of 128, so a new page starts once y drops below 188. An exception
        /// stops the loop but keeps the graphs already drawn.
        /// </summary>
        private static float PDF_DrawGraph(float start_y)
        {
            Outline_SetDestination(OutlineRoot, "Graph", null);

            // The same temporary path is reused for every graph. Each image is loaded into the
            // document before the next Save overwrites the file.
            string graph_img_file_path = Application.UserAppDataPath + "\\g_image.png";

            float x = AreaLeft;
            float y = start_y;

            int gXMax = (int)AreaWidth;
            int gYMax = (int)(AreaWidth * 0.27);
            for (int i = 0; i < PDFGraphDrawUnit.Count; i++)
            {
                try
                {
                    //グラフがエリアを外れれば次ページ作る。
                    if (y < AreaBottom + gYMax)
                    {
                        // Graphs on a new page start right at AreaTop, with no offset for info
                        // lines.
                        EditPDF_AddPage();
                        y = AreaTop;
                    }

                    Bitmap gp_bitmap = PDFGraphDrawUnit[i].GetGraphBitmap(gXMax, gYMax);
                    gp_bitmap.Save(graph_img_file_path, ImageFormat.Png);
                    gp_bitmap.Dispose();

                    HPdfImage img = EditPDF.LoadPngImageFromFile(graph_img_file_path);
                    // DrawImage places the image by its lower-left corner, so the bottom edge is
                    // set to y - gYMax to keep the top at y.
                    EditPDFPage.DrawImage(img, x, (y - gYMax), gXMax, gYMax);
                    //現在のスタート点の下に移動。
                    y -= gYMax;
                }
                catch
                {
                    break;
                }
            }

            try
            {
                // Removes the temporary PNG; a failed delete is ignored.
                File.Delete(graph_img_file_path);
            }
            catch
            {
            }

            return y;
        }


        /// <summary>
        /// Creates the next page and makes it current. Its A4 portrait size is set before the
        /// footer is placed, because the Area* bounds depend on it. The page number is centered
        /// between the side margins, 3 points below AreaBottom.
        /// </summary>
        private static void EditPDF_AddPage()
        {
            //現在、内部ページオブジェクトに新しいページオブジェクトを追加して、新しいページを作成します。
            EditPDFPage = EditPDF.AddPage();

            //設定用紙と向き。
            EditPDFPage.SetSize(HPdfPageSizes.HPDF_PAGE_SIZE_A4, HPdfPageDirection.HPDF_PAGE_PORTRAIT);

            //フッター出力。

            //PDFページ番号。
            string number_str;
            PageCount++;
            number_str = PageCount.ToString();

            EditPDFPage_BeginText();

            //PageNumberの位置。
            float x = (AreaLeft + AreaRight - (int)GetPDFTextWidth(number_str)) / 2;
            float y = AreaBottom - 3;

            EditPDFPage.TextOut(x, y, number_str);
            EditPDFPage.EndText();

        }

        //PDFのアウトライン部。現在のページを指すアウトラインを作成します。
        private static void Outline_SetDestination(HPdfOutline parent, string title, HPdfEncoder encoder)
        {
            //現在のアウトライン項目の下にアウトライン（しおり） を作成。
            HPdfOutline new_outline = EditPDF.CreateOutline(parent, title, null);

            //現在のページの宛先のオブジェクトを得る。
            HPdfDestination stemp = EditPDFPage.CreateDestination();

            //アウトラインに目的地の情報を設定する。
            new_outline.SetDestination(stemp);
        }

        /// <summary>
        /// Returns the text width at the 10-point font size. TextWidth reports glyph units of
        /// 1/1000 em, and 10/1000 equals dividing by 100. The byte count is taken in Shift_JIS to
        /// match the 90ms-RKSJ-H encoding chosen for the font.
        /// </summary>
        private static uint GetPDFTextWidth(string text)
        {
            // 幅を取得。Shift-JIS 前提。
            int byteCount = Encoding.GetEncoding("Shift_JIS").GetByteCount(text);

            return EditPDFFont.TextWidth(text, (uint)byteCount).width / 100;


        }


        #region リスト印刷
        /// <summary>
        /// Draws the DataGridView rows passed to PDFListPrint as ruled tables, filling each page to
        /// its row capacity.
        /// </summary>
        private static class PDF_DataList_Print
        {
            public static DataGridViewColumnCollection PrintListColumns { get; set; }
            public static List<DataGridViewRow> PrintListRows { get; set; }

            private const int I_NUM = 0;
            private const int I_DateTime = 1;
            private const int I_DataStart = 2;

            /// <summary>
            /// Column widths are 40 for column 0, 120 for column 1, 60 for each visible column from
            /// 2 to the second-to-last, and 120 for the last column, which is always printed. For
            /// example, five columns with all visible give 40, 120, 60, 60, 120 = 400 points.
            /// </summary>
            public static void PDF_Creation_DataList(float start_y)
            {
                if (PDF_Mode == Enum_PDF_Mode.GraphPrint) return;


                CellWidth = new List<float>();
                CellWidth.Add(40);               //NUM.
                CellWidth.Add(120);              //DateTime_.

                for (int i = 2; i < PrintListColumns.Count - 1; i++)    //データ部。
                {
                    if (PrintListColumns[i].Visible == true) CellWidth.Add(60);
                }

                CellWidth.Add(120);              //REMARKS.

                //アウトラインに「List」項目を作成。
                HPdfOutline OutlineRoot_List = EditPDF.CreateOutline(OutlineRoot, "List", null);
                NumberWritten = 0;

                // On the first pass no page is added, so the table shares the page that holds the
                // info lines and starts at start_y. Later passes add a page and start at AreaTop.
                bool is_first = false;
                while (NumberWritten < PrintListRows.Count)
                {
                    if (is_first)
                    {
                        EditPDF_AddPage();
                    }

                    //アウトラインに「何.ページ」項目をぶら下げ。
                    Outline_SetDestination(OutlineRoot_List, string.Format("{0, 5}", PrintListRows[NumberWritten].Cells[0].Value.ToString()) + " - " + PrintListRows[NumberWritten].Cells[1].Value.ToString(), null);

                    is_first = true;


                    // The lines are drawn before the text. Both steps recompute the page's row
                    // count from the same start_y while NumberWritten is unchanged, so the rules
                    // and the rows match. NumberWritten advances only after both are done.
                    PDF_Creation_OnePageDataList_DrawLine(start_y);
                    PDF_Creation_OnePageDataList_Text(start_y);


                    NumberWritten += NumberOfTheThisPageData_AllData(start_y);
                    start_y = AreaTop;
                }
            }


            public static void PDF_Creation_OnePageDataList_Text(float start_y)
            {
                PDF_Creation_OnePageDataList_Text_Title(start_y);
                // The count is recomputed on every pass but stays constant, because NumberWritten
                // does not change inside this loop.
                for (int i = 0; i < NumberOfTheThisPageData_AllData(start_y); i++)
                {
                    PDF_Creation_OnePageDataList_Text_OneData(i, start_y);
                }
            }

            /// <summary>
            /// Centers each header in its cell. x is advanced to the cell's right edge, then the
            /// text starts at right - (cell + width) / 2, which equals left + (cell - width) / 2.
            /// For example, a 40-wide header in a 120 cell starts 40 points in.
            /// </summary>
            public static void PDF_Creation_OnePageDataList_Text_Title(float start_y)
            {
                List<string>printList=new List<string>();
                printList.Add(PrintListColumns[I_NUM].HeaderText);
                printList.Add(PrintListColumns[I_DateTime].HeaderText);

                for (int i = 2; i < PrintListColumns.Count - 1; i++)    //データ部。
                {
                    if (PrintListColumns[i].Visible == true) printList.Add(PrintListColumns[i].HeaderText);
                }

                printList.Add(PrintListColumns[PrintListColumns.Count - 1].HeaderText);

                EditPDFPage_BeginText();

                float x = AreaLeft;
                float y = start_y - ONE_LINE_HEIGHT + 3;
                for (int i = 0; i < printList.Count; i++)
                {
                    float textX = 0;
                    string str = printList[i];
                    x += CellWidth[i];
                    textX = x - (CellWidth[i] + (int)GetPDFTextWidth(str)) / 2;
                    EditPDFPage.TextOut(textX, y, printList[i]);
                }

                EditPDFPage.EndText();
            }

            /// <summary>
            /// Draws one row, where page_index counts rows on this page. The baseline is start_y -
            /// 11 - 14 * (page_index + 1), so row 0 sits in the band under the header. Visible data
            /// cells are formatted through Convert.ToDecimal with the column's Format, and a null
            /// cell becomes "". The first two cells and the last cell call ToString on their Value,
            /// so a null there throws and PDF_Creation returns false.
            /// </summary>
            public static void PDF_Creation_OnePageDataList_Text_OneData(int page_index, float start_y)
            {
                //NumberWrittenは、現時点で印刷したデータの個数。
                //pageIndexが0だったら次に印刷するデータそのもの。
                int readI = NumberWritten + page_index;

                List<string> printList = new List<string>();

                printList.Add(PrintListRows[readI].Cells[0].Value.ToString());
                printList.Add(PrintListRows[readI].Cells[1].Value.ToString());

                for (int i = 2; i < PrintListColumns.Count - 1; i++)    //データ部。
                {
                    if (PrintListColumns[i].Visible == true)
                    {
                        string str = "";
                        if (PrintListRows[readI].Cells[i].Value != null)
                        {
                            string format = PrintListColumns[i].DefaultCellStyle.Format;
                            str = Convert.ToDecimal(PrintListRows[readI].Cells[i].Value).ToString(format);
                        }
                        printList.Add(str);
                    }
                }

                printList.Add(PrintListRows[readI].Cells[PrintListColumns.Count - 1].Value.ToString());

                EditPDFPage_BeginText();

                float x = AreaLeft;
                float y = start_y - ONE_LINE_HEIGHT + 3 - ONE_LINE_HEIGHT * (page_index + 1);
                for (int i = 0; i < printList.Count; i++)
                {
                    float textX = 0;
                    string str = printList[i];
                    // All columns except the last are right-aligned 3 points inside their right
                    // edge. For example, "12" (10 wide) in the first cell ends at 100 and starts
                    // at 87. The last column is left-aligned 3 points after its left edge, since x
                    // is not advanced for it. This lines up because the text list and CellWidth
                    // skip the same hidden columns.
                    if (i < CellWidth.Count - 1)
                    {
                        x += CellWidth[i];
                        textX = x - (int)GetPDFTextWidth(str) - 3;
                    }
                    else
                    {
                        textX = x + 3;
                    }

                    EditPDFPage.TextOut(textX, y, str);
                }

                EditPDFPage.EndText();
            }


            public static void PDF_Creation_OnePageDataList_DrawLine(float start_y)
            {
                PDF_Creation_OnePageDataList_DrawLine_H(start_y);
                PDF_Creation_OnePageDataList_DrawLine_V(start_y);
            }

            /// <summary>
            /// Draws row count + 2 horizontal rules: the top of the header, the line under the
            /// header, and the bottom of each row. With 3 rows, that is lines at start_y, -14, -28,
            /// -42 and -56. Each rule spans the sum of the widths. Errors are written to stderr and
            /// the text is still drawn.
            /// </summary>
            public static void PDF_Creation_OnePageDataList_DrawLine_H(float start_y)
            {
                try
                {
                    EditPDFPage.SetLineWidth(0.5f);
                    float y = start_y;


                    //横線をひく。
                    for (int i = 0; i < NumberOfTheThisPageData_AllData(start_y) + 2; i++)
                    {
                        //これ以降下にさがらない。
                        if (y < AreaBottom) break;
                        EditPDFPage.MoveTo(AreaLeft, y);
                        EditPDFPage.LineTo(AreaLeft + CellWidth.Sum(), y);
                        EditPDFPage.Stroke();

                        y -= ONE_LINE_HEIGHT;
                    }
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e.Message);
                }
            }


            /// <summary>
            /// Draws a vertical rule at each cell boundary, CellWidth.Count + 1 in all, from
            /// start_y down to the bottom of the last row. It stops at the first boundary beyond
            /// AreaRight, so table columns past the margin are not ruled.
            /// </summary>
            public static void PDF_Creation_OnePageDataList_DrawLine_V(float start_y)
            {
                try
                {
                    EditPDFPage.SetLineWidth(0.5f);
                    float x = AreaLeft;
                    float line_y = start_y - ONE_LINE_HEIGHT * (NumberOfTheThisPageData_AllData(start_y) + 1);

                    //縦線をひく。
                    for (int i = 0; i < CellWidth.Count + 1; i++)
                    {
                        //これ以降右にさがらない。
                        if (x > AreaRight) break;
                        EditPDFPage.MoveTo(x, start_y);
                        EditPDFPage.LineTo(x, line_y);
                        EditPDFPage.Stroke();

                        if (i < CellWidth.Count) x += CellWidth[i];
                    }
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e.Message);
                }
            }



            private static int NumbersNotYetWritten_AllData { get { return PrintListRows.Count - NumberWritten; } }

            /// <summary>
            /// The row capacity is floor((start_y - AreaBottom) / 14) minus 1 band for the header,
            /// capped at the rows still unwritten. On A4 from AreaTop: floor(721.9 / 14) - 1 = 50
            /// rows.
            /// </summary>
            private static int NumberOfTheThisPageData_AllData(float start_y)
            {
                int number_of_this_page = (int)((start_y - AreaBottom) / ONE_LINE_HEIGHT) - 1;

                if (NumbersNotYetWritten_AllData < number_of_this_page)
                {
                    return NumbersNotYetWritten_AllData;
                }
                else
                {
                    return number_of_this_page;
                }
            }
        }
        #endregion


        #region AllDataSaveとリスト形式印刷の二つの方法
        /// <summary>
        /// Draws the Save-mode table from the dataset. There is one 60-wide column per element, and
        /// the number, time and reference columns are taken per record. Every page of this table is
        /// newly added and starts at AreaTop.
        /// </summary>
        private static class PDF_DataList_AllData
        {
            public static void PDF_Creation_DataList()
            {
                if (PDF_Mode == Enum_PDF_Mode.GraphPrint) return;

                CellWidth = new List<float>();
                CellWidth.Add(40);               //NUM.
                CellWidth.Add(120);              //DateTime_.

                for (int i = 0; i < PDF_AllData_.Count; i++)    //データ部。
                {
                    CellWidth.Add(60);
                }

                CellWidth.Add(120);              //REMARKS.

                //アウトラインに「List」項目を作成。
                HPdfOutline OutlineRoot_List = EditPDF.CreateOutline(OutlineRoot, "List", null);
                NumberWritten = 0;

                while (NumberWritten < PDF_AllData_.DataCount)
                {
                    float start_y = AreaTop;
                    // A page is added even on the first pass, so the table never shares a page
                    // with the graphs.
                    EditPDF_AddPage();

                    //アウトラインに「何.ページ」項目をぶら下げ。
                    string outlineTitle = String.Format("{0, 5}", PDF_AllData_[0][NumberWritten].DataNum) + " - " + PDF_AllData_[0][NumberWritten].DateTime_.ToString("yyyy/MM/dd HH:mm:ss");

                    // Each page's outline entry is titled with the first record on that page: its
                    // number padded to 5, then its time.
                    Outline_SetDestination(OutlineRoot_List, outlineTitle, null);


                    PDF_Creation_OnePageDataList_DrawLine(start_y);
                    PDF_Creation_OnePageDataList_Text(start_y);


                    NumberWritten += NumberOfTheThisPageData_AllData(start_y);
                }
            }

            public static void PDF_Creation_OnePageDataList_Text(float start_y)
            {
                PDF_Creation_OnePageDataList_Text_Title(start_y);
                for (int i = 0; i < NumberOfTheThisPageData_AllData(start_y); i++)
                {
                    PDF_Creation_OnePageDataList_Text_OneData(i, start_y);
                }
            }


            public static void PDF_Creation_OnePageDataList_Text_Title(float start_y)
            {
                List<string> printList = new List<string>();
                // Header text comes from the dataset's information. The value columns get each
                // element's value/unit title.
                printList.Add(PDF_AllData_.DataInfomation.NumberTitle);
                printList.Add(PDF_AllData_.DataInfomation.DateAndTimeTitle);

                for (int i = 0; i < PDF_AllData_.Count; i++)    //データ部。
                {
                    printList.Add(PDF_AllData_[i].DataInfomation.ValueUnitTitle);
                }

                printList.Add(PDF_AllData_.DataInfomation.ReferenceTitle);

                EditPDFPage_BeginText();

                float x = AreaLeft;
                float y = start_y - ONE_LINE_HEIGHT + 3;
                for (int i = 0; i < printList.Count; i++)
                {
                    float textX = 0;
                    string str = printList[i];
                    x += CellWidth[i];
                    textX = x - (CellWidth[i] + (int)GetPDFTextWidth(str)) / 2;
                    EditPDFPage.TextOut(textX, y, printList[i]);
                }

                EditPDFPage.EndText();
            }

            public static void PDF_Creation_OnePageDataList_Text_OneData(int page_index, float start_y)
            {
                //NumberWrittenは、現時点で印刷したデータの個数。
                //pageIndexが0だったら次に印刷するデータそのもの。
                int readI = NumberWritten + page_index;

                List<string> printList = new List<string>();

                // The number and time come from element 0. The values are read at the same record
                // index from every element.
                printList.Add(PDF_AllData_[0][readI].DataNum.ToString());
                printList.Add(PDF_AllData_[0][readI].DateTime_.ToString("yyyy/MM/dd HH:mm:ss"));

                for (int i = 0; i < PDF_AllData_.Count; i++)    //データ部。
                {
                    // Each value is formatted with its own element's DigitFormat.
                    printList.Add(PDF_AllData_[i][readI].DataValue.ToString(PDF_AllData_[i].DataInfomation.DigitFormat));
                }

                printList.Add(Class_DataInfoTools.GetReferenceString(PDF_AllData_, readI));

                EditPDFPage_BeginText();

                float x = AreaLeft;
                float y = start_y - ONE_LINE_HEIGHT + 3 - ONE_LINE_HEIGHT * (page_index + 1);
                for (int i = 0; i < printList.Count; i++)
                {
                    float textX = 0;
                    string str = printList[i];
                    if (i < CellWidth.Count - 1)
                    {
                        x += CellWidth[i];
                        textX = x - (int)GetPDFTextWidth(str) - 3;
                    }
                    else
                    {
                        textX = x + 3;
                    }

                    EditPDFPage.TextOut(textX, y, str);
                }

                EditPDFPage.EndText();
            }

            public static void PDF_Creation_OnePageDataList_DrawLine(float start_y)
            {
                PDF_Creation_OnePageDataList_DrawLine_H(start_y);
                PDF_Creation_OnePageDataList_DrawLine_V(start_y);
            }

            public static void PDF_Creation_OnePageDataList_DrawLine_H(float start_y)
            {
                try
                {
                    EditPDFPage.SetLineWidth(0.5f);
                    float y = start_y;


                    //横線をひく。
                    for (int i = 0; i < NumberOfTheThisPageData_AllData(start_y) + 2; i++)
                    {
                        //これ以降下にさがらない。
                        if (y < AreaBottom) break;
                        EditPDFPage.MoveTo(AreaLeft, y);
                        EditPDFPage.LineTo(AreaLeft + CellWidth.Sum(), y);
                        EditPDFPage.Stroke();

                        y -= ONE_LINE_HEIGHT;
                    }
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e.Message);
                }
            }


            public static void PDF_Creation_OnePageDataList_DrawLine_V(float start_y)
            {
                try
                {
                    EditPDFPage.SetLineWidth(0.5f);
                    float x = AreaLeft;
                    float line_y = start_y - ONE_LINE_HEIGHT * (NumberOfTheThisPageData_AllData(start_y) + 1);

                    //縦線をひく。
                    for (int i = 0; i < CellWidth.Count + 1; i++)
                    {
                        //これ以降右にさがらない。
                        if (x > AreaRight) break;
                        EditPDFPage.MoveTo(x, start_y);
                        EditPDFPage.LineTo(x, line_y);
                        EditPDFPage.Stroke();

                        if (i < CellWidth.Count) x += CellWidth[i];
                    }
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine(e.Message);
                }
            }



            #region PDF_DataList_AllData 専用のメソッド。
            /// <summary>
            /// Records still to place, counted against the dataset's DataCount.
            /// </summary>
            private static int NumbersNotYetWritten_AllData { get { return PDF_AllData_.DataCount - NumberWritten; } }

            /// <summary>
            /// Same capacity rule as the grid table: floor((start_y - 60) / 14) - 1 for the header,
            /// capped at the remaining records.
            /// </summary>
            private static int NumberOfTheThisPageData_AllData(float start_y)
            {
                int number_of_this_page = (int)((start_y - AreaBottom) / ONE_LINE_HEIGHT) - 1;

                if (NumbersNotYetWritten_AllData < number_of_this_page)
                {
                    return NumbersNotYetWritten_AllData;
                }
                else
                {
                    return number_of_this_page;
                }
            }
            #endregion
        }
        #endregion





        #region 情報せや識別名称・ファームバージョンを足し込む
        /// <summary>
        /// Lines written at the top of the first page by PDF_WriteInfo; when null, nothing is
        /// written.
        /// </summary>
        private static string[] PDFInfo = null;
        #endregion


        #region グラフ印刷に使うメンバ

        /// <summary>
        /// Graph units drawn in Save and GraphPrint modes.
        /// </summary>
        private static List<Class_GraphDrawUnit > PDFGraphDrawUnit = null;

        #endregion


        #endregion

        #endregion
    }
}
