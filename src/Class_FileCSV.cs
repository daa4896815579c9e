/*
 * Reads and writes logger data as Shift_JIS CSV text, using Windows Forms file dialogs to choose
 * the paths. Saving builds a list of lines for each data set: header lines, a column-title line,
 * and one numbered line per record. The lines are written with CRLF endings, and the multi-block
 * form writes a master header first and ends every block with a line holding only a tab. Loading
 * reads all lines and then either parses a single block by fixed line positions or splits a
 * multi-block file at its tab lines, parsing each block after the first with the single-block
 * parser. Most failures are swallowed and reported as null, false or an empty string.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace QuaveZa
{
    internal static class Class_FileCSV
    {
        #region Public( Static ) PropParameters

        #region Public( Static ) PropParameters_CSVファイル読み込み関連

        /// <summary>
        /// Patterns tried by ParseExact with the invariant culture. The first one matches what
        /// DateTimeFormat writes; the looser ones accept one-digit fields and short year fields,
        /// with or without a time.
        /// </summary>
        private static readonly string[] FileOpenExpectedFormats =
        {
        "yyyy/MM/dd HH:mm:ss"
        ,"y/M/d H:m:s"
        ,"yy/M/d H:m:s"
        ,"yyyy/M/d H:m:s"
        ,"y/M/d"
        ,"yy/M/d"
        ,"yyyy/M/d"
        ,"yyyy/M/d H:m"
        ,"yy/M/d H:m"
        ,"y/M/d H:m"
        };

        #endregion

        #region Public( Static ) PropParameters_CSVファイル保存関連

        private const string DateTimeFormat = "yyyy/MM/dd HH:mm:ss";

        public static Encoding CsvEncoding
        {
            // Reading and writing share this encoding, so the Japanese labels the loader searches
            // for match the ones the saver wrote.
            get { return Encoding.GetEncoding("Shift_JIS"); }
        }

        #endregion
        #region DialogFilter

        public const string DialogFilter_CSV = "csv File(*.csv)|*.csv";

        #endregion
        #endregion

        #region Public( Static ) Methodss

        #region Public( Static ) Methods_CSVファイル保存関連

        /// <summary>
        /// Shows a save dialog and returns the chosen path, or an empty string on cancel; the save
        /// methods treat the empty string as "do not write".
        /// </summary>
        public static string DialogFilePath_CsvSave(string init_filename)
        {
            // After OK, a path whose last four characters are not exactly .csv (a case-sensitive
            // check) gets .csv appended, so data.txt becomes data.txt.csv.
            var saveFileDialog1 =
            new SaveFileDialog
            {
                FileName = init_filename, //初期ファイル名指定
                //[ファイルの種類] ボックスに表示される選択肢を指定する
                Filter = DialogFilter_CSV
                ,
                FilterIndex = 1, //[ファイルの種類] ボックスの初期値を指定
                Title = "Save", //ダイアログボックスのタイトルを指定する 

                //ダイアログボックスを閉じる前に現在のディレクトリを復元する
                RestoreDirectory = true,

                //既に存在するファイル名を指定したとき警告する
                OverwritePrompt = true,
                //存在しないパスが指定されたとき警告を表示する
                CheckPathExists = true
            };

            //[保存]ボタンがクリックされたときの処理
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                //[閉じる]ボタンのコントロールがFocusを持って
                //いると正しく動作しないため
                Application.DoEvents();

                //保存場所を取得
                string save_path = saveFileDialog1.FileName;

                //拡張子を強制的にCSVファイル形式にする
                //もし、指定された拡張子が「.CSV」でなければ
                if (save_path.Substring(save_path.Length - 4, 4) != ".csv")
                {
                    //拡張子を加える
                    save_path += ".csv";
                }

                //リソースを解放する
                saveFileDialog1.Dispose();

                //保存場所
                return save_path;
            }
            else
            {
                Application.DoEvents();
                // The empty string signals cancel; CsvFileSaveExecution returns false for it
                // without touching any file.
                return "";
            }
        }

        #endregion
        #region Public( Static ) Methods_CSVファイル読み込み関連

        /// <summary>
        /// Each read of this property opens a new modal dialog and yields the selected path, or an
        /// empty string on cancel, which GetFileData then turns into null.
        /// </summary>
        public static string DialogFilePath_CsvOpen
        {
            get
            {
                //OpenFileDialogクラスのインスタンスを作成
                OpenFileDialog of = new OpenFileDialog();

                //はじめのファイル名を指定する
                of.FileName = "";
                //[ファイルの種類]に表示される選択肢を指定する
                of.Filter = DialogFilter_CSV;
                //　[ファイルの種類]ではじめに選択されるものを指定する
                of.FilterIndex = 2;
                //タイトルを設定する
                of.Title = "Open";
                //ダイアログボックスを閉じる前に現在のディレクトリを復元するようにする
                of.RestoreDirectory = true;
                //存在しないファイルの名前が指定されたとき警告を表示する
                //デフォルトでTrueなので指定する必要はない
                of.CheckFileExists = true;
                //存在しないパスが指定されたとき警告を表示する
                //デフォルトでTrueなので指定する必要はない
                of.CheckPathExists = true;

                //ダイアログを表示する
                if (of.ShowDialog() == DialogResult.OK)
                {
                    //[閉じる]ボタンのコントロールがFocusを持って
                    //いると正しく動作しないため
                    Application.DoEvents();

                    return of.FileName;
                }
                else
                {
                    Application.DoEvents();
                    return "";
                }
            }
        }

        #endregion
        #region Public( Static ) Methods_CSVファイル読み込み関連

        #region Public(Static) Methods_共通

        /// <summary>
        /// Reads every line of the file into a list using CsvEncoding. Returns null for an empty
        /// path or when opening or reading throws, so a cancelled dialog and a failed read look the
        /// same to callers; an empty file gives an empty list, not null.
        /// </summary>
        public static List<string> GetFileData(string file_path)
        {
            if (file_path == "")
            {
                return null;
            }
            
            List<string> strings = new List<string>();

            StreamReader sr = null;
            try
            {
                sr = new StreamReader(file_path, CsvEncoding);
                // Peek returns -1 at the end of the stream, so the loop stops after the last line.
                while (sr.Peek() > -1)
                {
                    strings.Add(sr.ReadLine());
                }
                sr.Close();
                return strings;
            }
            catch
            {
                return null;
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                }
            }
        }

        #endregion

        #region ブロックデータ

        public static Class_PerBlockAllData CsvFileOpen_PerBlockAllData(List<string> open_data, string FileName_)
        {
            if (open_data == null)
            {
                return null;
            }

            //認識名称表がない場合もアウト
            if(!open_data[1].Contains("認識名称"))
            {
                return null;
            }

            //ﾌｧｰﾑｳｪｱﾊﾞｰｼﾞｮﾝ項目がない場合もアウト
            if (!open_data[3].Contains("ﾌｧｰﾑｳｪｱﾊﾞｰｼﾞｮﾝ"))
            {
                return null;
            }

            List<List<string>> blocks = new List<List<string>>();
            List<string> one_block = null;
            //区切り行を見て個別ブロックを判定する
            for (int i = 0; i < open_data.Count; i++)
            {
                // A new block list is started whenever none is open, so two tab lines in a row
                // produce an empty block between them.
                if (one_block == null)
                {
                    one_block = new List<string>();
                }

                //タブが含まれていたら分割とみなす
                if (open_data[i].Contains("\t"))
                {
                    //保存
                    blocks.Add(one_block);
                    //リセットして、次の行へ
                    one_block = null;

                    // The tab line itself is dropped and belongs to no block.
                    continue;
                }

                //記録データ
                one_block.Add(open_data[i]);
            }

            //最後
            if (one_block != null)
            {
                // Lines after the last tab line form a final block; a file that ends with a tab
                // line adds nothing here.
                blocks.Add(one_block);
            }

            //いよいよ実行
            var AllData = new Class_PerBlockAllData(new Class_DataInfomation
                {
                    Title = "ファイルデータ　　" + FileName_,
                    FileSaveMode = Enum_FileSaveMode.Invalid,
                    RecognitionName = FileOpenGetInfoString(open_data[1]),
                    ModelNeme = FileOpenGetInfoString(open_data[2]),
                    Version = FileOpenGetInfoString(open_data[3])
                });

            // Starts at 1 to skip the master header block.
            for (int i = 1; i < blocks.Count; i++)
            {
                var add_AllData = CsvFileOpen(blocks[i], FileName_);
                AllData.Add(add_AllData);
            }

            Class_PerBlockAllData new_D = AllData;
            return new_D;
        }



        #endregion

        #region CSVファイルを開くとき Class_AllDataを取得する　時系列
        /// <summary>
        /// Fixed single-block layout: line 1 recognition name, line 2 start time and loop count,
        /// line 4 interval, line 6 model, line 7 version and alarms, line 8 conversion messages,
        /// line 9 column titles, and data from line 10 on. A file of fewer lines gives null.
        /// </summary>
        public static Class_AllData CsvFileOpen(List<string> open_data, string FileName_)
        {
            if (open_data == null || open_data.Count < 10)
            {
                return null;
            }

            // Each required label must appear on its fixed line; otherwise the data is treated as
            // not being this format.
            if (!open_data[1].Contains("認識名称"))
            {
                return null;
            }

            if (!open_data[4].Contains("記録間隔"))
            {
                return null;
            }

            // The column-title line must name both the number and date-time columns, because data
            // parsing takes cell 1 as the time and values from cell 2 on.
            if (!open_data[9].Contains("番号"))
            {
                return null;
            }

            if (!open_data[9].Contains("日時"))
            {
                return null;
            }

            // Any exception while building the result is swallowed and null is returned.
            try
            {
                //DataInfomationの設定

                Class_DataInfomation DataInfomation = new Class_DataInfomation();

                DataInfomation.Title =              "ファイルデータ　　" + FileName_;
                DataInfomation.RecognitionName =    FileOpenGetInfoString(open_data[1]);
                // The loop count and start time come from the same line; the start time is in cell
                // 1 and the loop count in cell 3.
                DataInfomation.LoopCount =          FileOpenGetLoopCount(open_data[2]);
                DataInfomation.RecStartDateTime =   FileOpenGetRecStartDateTime(open_data[2]);
                DataInfomation.Interval =           FileOpenGetInfoInterval(open_data[4]);
                DataInfomation.ModelNeme =          FileOpenGetInfoString(open_data[6]);
                DataInfomation.Version =            FileOpenGetInfoString(open_data[7]);

                // Unit titles come from cell 2 on. From here on, the returned Class_AllData's
                // Count sets how many alarm cells and value cells are read from each line.
                string[] units = FileOpenGetUnitString(open_data[9]);

                Class_AllData b_data ;
                b_data = Form_LogStickControlPanel_.GetNewAllData(DataInfomation, units);

                // Alarms sit on the version line from cell 2 on, where
                // FileSaveGetCSVInfo_StringList appends them.
                FileOpenSetAlarm(b_data, open_data[7]);

                // A non-empty message found on the conversion-message line clears the first
                // series' conversion setting; an empty line keeps it.
                if (b_data[0].DataInfomation.ConvertSetValue != null &&
                GetOpenConvertMessage(open_data[8]) != "")
                {
                    b_data[0].DataInfomation.ConvertSetValue = null;
                }

                for (int i = 10; i < open_data.Count; i++)
                {
                    FileOpenSetOneLine(b_data, open_data[i]);
                }

                // Data read from a file counts as already saved.
                b_data.CsvSaved = true;

                b_data.DataInfomation.FileSaveMode = Enum_FileSaveMode.Invalid;

                return b_data;
            }
            catch
            {
            }

            return null;
        }
        private static string FileOpenGetInfoString(string one_line)
        {
            // Returns the second comma-separated cell; a line without a comma throws
            // IndexOutOfRangeException.
            return one_line.Split(',')[1];
        }

        #region 単位文字列取得
        /// <summary>
        /// Drops the number and date-time cells, so "A,B,C,D" gives {C, D}; a line with no comma
        /// makes the array size negative and throws.
        /// </summary>
        private static string[] FileOpenGetUnitString(string one_line)
        {
            string[] cells = one_line.Split(',');

            string[] units = new string[cells.Length - 2];

            for (int i = 0; i < units.Length; i++)
            {
                units[i] = cells[i + 2];
            }
            return units;
        }
        #endregion

        #region 記録開始時刻の取得
        /// <summary>
        /// Parses cell 1 with the expected patterns; if parsing fails, DateTime.MinValue is
        /// returned instead of an exception.
        /// </summary>
        private static System.DateTime FileOpenGetRecStartDateTime(string one_line)
        {
            string[] sp_data = one_line.Split(',');

            System.DateTime new_value = new System.DateTime();

            try
            {
                new_value = System.DateTime.ParseExact(sp_data[1],
                    FileOpenExpectedFormats,
                    System.Globalization.DateTimeFormatInfo.InvariantInfo,
                    System.Globalization.DateTimeStyles.None);
            }
            catch
            { }
            return new_value;

        }
        #endregion

        #region ループ回数の取得

        /// <summary>
        /// Only a line containing 回 carries a loop count. It is read from cell 3 with every
        /// non-digit removed, so "12回" becomes 12. If cell 3 has no digits, ToInt32 throws and
        /// CsvFileOpen returns null.
        /// </summary>
        private static int FileOpenGetLoopCount(string one_line)
        {
            if (one_line.Contains("回") == false)
            {
                return 0;
            }
            var sp_data = one_line.Split(',');

            var reg = new System.Text.RegularExpressions.Regex("[^0-9]");
            return System.Convert.ToInt32(reg.Replace(sp_data[3],""));
        }

        #endregion

        #region 記録時隔

        /// <summary>
        /// Assigns cell 1 to String_J; a missing cell leaves a default Class_Interval.
        /// </summary>
        private static Class_Interval FileOpenGetInfoInterval(string one_line)
        {
            var new_value = new Class_Interval();
            var sp_data = one_line.Split(',');

            try
            {
                new_value.String_J = sp_data[1];
            }
            catch
            { }
            return new_value;
        }
        #endregion

        #region アラーム

        /// <summary>
        /// Reads one alarm cell per series, starting at cell 2. If the line has fewer cells,
        /// IndexOutOfRangeException ends the loop and the remaining series keep their current
        /// alarm.
        /// </summary>
        private static void FileOpenSetAlarm(Class_AllData b_data, string one_line)
        {
            var interval = new Class_Interval();
            var sp_data = one_line.Split(',');

            try
            {
                for (int i = 0; i < b_data.Count; i++)
                {
                    var alarm = GetOpenAlarm(sp_data[i + 2]);
                    b_data[i].DataInfomation.Alarm = alarm;

                }
            }
            catch
            { }
        }
        /// <summary>
        /// Returns the first non-empty cell or an empty string; RemoveEmptyEntries skips the
        /// leading empty cells of a saved message line, so ",,msg" yields "msg".
        /// </summary>
        private static string GetOpenConvertMessage(string one_line)
        {
            var cells = one_line.Split(new char[] { ',' }, System.StringSplitOptions.RemoveEmptyEntries); ;
            if (cells.Length == 0)
            {
                return "";
            }

            return cells[0];
        }
        /// <summary>
        /// Returns null unless the cell contains ｱﾗｰﾑ. Otherwise it splits on spaces, and for each
        /// word containing 上限 or 下限 reads the next word as that limit's setting; ++i also skips the
        /// value word in the loop. A label as the last word makes sp_data[++i] throw, and the inner
        /// catch ignores it.
        /// </summary>
        private static Class_Parameter_Alarm GetOpenAlarm(string one_cell)
        {
            if (!one_cell.Contains("ｱﾗｰﾑ"))
            {
                return null;
            }

            var alarm = new Class_Parameter_Alarm();

            var sp_data = one_cell.Split(' ');

            for (int i = 0; i < sp_data.Length; i++)
            {
                try
                {
                    if (sp_data[i].Contains("上限"))
                    {
                        SetAlarmSetting(alarm.Upper, sp_data[++i]);
                    }
                    else if (sp_data[i].Contains("下限"))
                    {
                        SetAlarmSetting(alarm.Lower, sp_data[++i]);
                    }

                }
                catch 
                {
                }
            }

            return alarm;
       }
        /// <summary>
        /// A value word with no valid number turns the limit off; otherwise the limit is turned on
        /// with the parsed decimal.
        /// </summary>
        private static void SetAlarmSetting(Class_Parameter_AlarmSetting a_setting, string para)
        {
            string value_str = ExtractionAlarmValueStr(para);
            if (value_str == "")
            {
                a_setting.OnOff = Enum_OnOff.OFF;
            }
            else
            {
                a_setting.OnOff = Enum_OnOff.ON;
                a_setting.Value = System.Convert.ToDecimal(value_str);
            }
        }
        /// <summary>
        /// Keeps only digits and the characters from + to . (the bracket range covers +, comma, -
        /// and .), so "上限30.5℃" becomes "30.5". The result must then pass Tools.IsNumeric, or an
        /// empty string is returned.
        /// </summary>
        private static string ExtractionAlarmValueStr(string para)
        {
            var reg = new System.Text.RegularExpressions.Regex("[^0-9+-.]");

            string new_value = reg.Replace(para, "");

            if (Tools.IsNumeric(new_value) == false)
            {
                return "";
            }

            return new_value;
        }

        #endregion

        #region 記録データの部分　設定
        /// <summary>
        /// ファイルから、記録データを読み込む
        /// </summary>
        /// <param name="b_data"></param>
        /// <param name="one_line"></param>
        private static void FileOpenSetOneLine(Class_AllData b_data, string one_line)
        {
            var interval = new Class_Interval();
            var sp_data = one_line.Split(',');

            // A bad date in cell 1, or fewer value cells than series, drops the whole row. Values
            // are gathered in rows first and appended only after all of them parse, so every
            // series keeps the same length.
            try
            {
                //日時設定
                var date_time = System.DateTime.ParseExact(sp_data[1],
                    FileOpenExpectedFormats,
                    System.Globalization.DateTimeFormatInfo.InvariantInfo,
                    System.Globalization.DateTimeStyles.None);

                //記録データ
                var rows = new List<Class_DataRow>();
                for (int i = 0; i < b_data.Count; i++)
                {
                    var data_row = new Class_DataRow();

                    data_row.DateTime_ = date_time;

                    int access_number = i + 2;

                    // A non-numeric cell, such as the ERROR written by FileSaveGetCsvOneLine, is
                    // read back as an Invalid row with value 0.
                    if (Tools.IsNumeric(sp_data[access_number]))
                    {
                        data_row.DataValue = decimal.Parse(sp_data[access_number]);
                        data_row.DataType = ENUM_DataListRowType.Value;
                    }
                    else
                    {
                        data_row.DataValue = 0;
                        data_row.DataType = ENUM_DataListRowType.Invalid; 
                    }
                    rows.Add(data_row);
                }
                for (int i = 0; i < b_data.Count; i++)
                {
                    b_data[i].Add(rows[i]);
                }

            }
            catch
            { }
        }
        #endregion

        #endregion
        #endregion
        #endregion

        #region Public(Static) Methods

        #region ブロックデータ
        /// <summary>
        /// Saves all blocks to one file chosen in a dialog. The suggested name comes from the first
        /// block that has records, with _etc inserted before .csv, so Room_yyMMdd_HHmmss.csv
        /// becomes Room_yyMMdd_HHmmss_etc.csv. Returns false without opening the dialog when no
        /// block has records.
        /// </summary>
        public static bool CsvFileSave(Class_PerBlockAllData PerBlockAllData)
        {
            string initial_file_name = "";
            for (int i = 0; i < PerBlockAllData.Count; i++)
            {
                if (PerBlockAllData[i].DataCount > 0)
                {
                    initial_file_name = FileSaveGetInitFileName(PerBlockAllData[i][0]).Replace(".csv", "_etc.csv");
                    break;
                }
            }

            if (initial_file_name == "")
            {
                return false;
            }

            // Cancelling the dialog passes an empty path, so the save returns false and CsvSaved
            // is left unchanged.
            var ret = CsvFileSaveExecution(DialogFilePath_CsvSave(initial_file_name), PerBlockAllData);

            if (ret == true)
            {
                PerBlockAllData.CsvSaved = true;
            }
            return ret;
        }
        #region Private( Static ) Methods_CSVファイル保存関連

        /// <summary>
        /// Writes the master header, then each data block, each followed by a line holding only a
        /// tab, which is what CsvFileOpen_PerBlockAllData splits on. Returns false for an empty
        /// path or any write error.
        /// </summary>
        private static bool CsvFileSaveExecution(string file_path, Class_PerBlockAllData PerBlockAllData)
        {
            if (file_path == "")
            {
                return false;
            }

            List<List<string>> data = new List<List<string>>();

            data.Add(FileSaveGetCSVMasterInfo_StringList(PerBlockAllData));

            for (int i = 0; i < PerBlockAllData.Count; i++)
            {
                data.Add(GetOneSaveData(PerBlockAllData[i]));
            }
       
            StreamWriter sw = null;
            try
            {
                // Passing false means an existing file is overwritten rather than appended to.
                sw = new StreamWriter(file_path, false, CsvEncoding);

                for (int j = 0; j < data.Count; j++)
                {
                    foreach (string dat in data[j])
                    {
                        sw.Write(dat + "\r\n");
                    }

                    sw.Write("\t\r\n");
                }

                sw.Close();
                return true;
            }
            catch
            {

            }
            finally
            {
                if (sw != null)
                {
                    sw.Close();
                }
            }
            return false;
        }

        /// <summary>
        /// Four lines whose indexes 1 and 3 carry the labels that CsvFileOpen_PerBlockAllData
        /// checks for.
        /// </summary>
        private static List<string> FileSaveGetCSVMasterInfo_StringList(Class_PerBlockAllData block_data_)
        {
            var strs = new List<string>();

            string str = "";

            str = block_data_.DataInfomation.Title;
            strs.Add(str);

            str = "認識名称," + block_data_.DataInfomation.RecognitionName;
            strs.Add(str);

            str = "機種名," + block_data_.DataInfomation.ModelNeme;
            strs.Add(str);

            str = "ﾌｧｰﾑｳｪｱﾊﾞｰｼﾞｮﾝ," + block_data_.DataInfomation.Version;
            strs.Add(str);
            
            return strs;
        }


        #endregion

        #endregion
        #region WithData

        #region CSVファイルを保存 block_data_[0]のインスタンスのfile_path_に保存する
        /// <summary>
        /// Single-block save; the suggested file name comes from the first series, so block_data_
        /// must hold at least one series.
        /// </summary>
        public static bool CsvFileSave(Class_AllData block_data_)
        {
            var ret = CsvFileSaveExecution(DialogFilePath_CsvSave(FileSaveGetInitFileName(block_data_[0])), block_data_);

            if (ret == true)
            {
                block_data_.CsvSaved = true;
            }
            return ret;
        }
        #endregion
        #region Private( Static ) Methods_CSVファイル保存関連

        /// <summary>
        /// Writes the lines with CRLF endings and no tab line, which gives the single-block layout
        /// that CsvFileOpen reads.
        /// </summary>
        private static bool CsvFileSaveExecution(string file_path, Class_AllData block_data_)
        {
            if (file_path == "")
            {
                return false;
            }

            List<string> data = GetOneSaveData(block_data_);

            StreamWriter sw = null;
            try
            {
                sw = new StreamWriter(file_path, false, CsvEncoding);

                foreach (string dat in data)
                {
                    sw.Write(dat + "\r\n");
                }

                sw.Close();
                return true;
            }
            catch
            {

            }
            finally
            {
                if (sw != null)
                {
                    sw.Close();
                }
            }
            return false;
        }

        private static List<string> GetOneSaveData(Class_AllData block_data_)
        {
            var strs = FileSaveGetCSVInfo_StringList(block_data_);

            strs.Add(FileSaveGetCSVTitleLine(block_data_));

            for (int i = 0; i < block_data_.DataCount; i++)
            {
                strs.Add(FileSaveGetCsvOneLine(block_data_, i));
            }

            return strs;
        }

        #endregion

        #region ファイル保存用　初期ファイル名取得
        /// <summary>
        /// The suggested name is the recognition name, an underscore, the first record's time as
        /// yyMMdd_HHmmss, and .csv; with no records it is just name_.csv.
        /// </summary>
        private static string FileSaveGetInitFileName(Class_Data data_)
        {
            string file_name = data_.DataInfomation.RecognitionName + "_";

            if (data_.Count > 0)
            {
                file_name += data_[0].DateTime_.ToString("yyMMdd_HHmmss");
            }

            file_name += ".csv";

            return file_name;
        }

        #endregion

        #region 情報部

        private static List<string> FileSaveGetCSVInfo_StringList(Class_AllData block_data_)
        {
            var strs = new List<string>();
            string column1 = "";

            column1 = block_data_.DataInfomation.Title;
            strs.Add(column1);

            column1 = "認識名称," + block_data_.DataInfomation.RecognitionName;
            strs.Add(column1);

            // With no records, placeholder lines are written so the header still has the same
            // number of lines.
            if (block_data_.DataCount > 0)
            {
                // With a loop count, the line holds the configured start time in cell 1, the count
                // with 回 in cell 3 and the first record's time after that, matching what
                // FileOpenGetLoopCount and FileOpenGetRecStartDateTime read.
                if (block_data_.DataInfomation.LoopCount > 0)
                {
                    column1 = "記録開始日時," + block_data_.DataInfomation.RecStartDateTime.ToString(DateTimeFormat);
                    column1 += ",ループ回数," + block_data_.DataInfomation.LoopCount + "回";
                    column1 += ",先頭記録日時," + block_data_[0].DateTimeMin.DateTime_.ToString(DateTimeFormat);
                }
                else
                {
                    // Without a loop count, cell 1 holds the first record's time, so reloading
                    // sets RecStartDateTime to that time.
                    column1 = "記録開始日時," + block_data_[0].DateTimeMin.DateTime_.ToString(DateTimeFormat);
                }
                strs.Add(column1);

                column1 = "最終記録日時," + block_data_[0].DateTimeMax.DateTime_.ToString(DateTimeFormat);
                strs.Add(column1);

                column1 = "記録間隔," + block_data_.DataInfomation.Interval.String_J;
                strs.Add(column1);


                column1 = "記録点数," + block_data_.DataCount.ToString() + "点";
                strs.Add(column1);
            }
            else
            {
                column1 = "記録開始日時,";
                strs.Add(column1);

                column1 = "最終記録日時,-";
                strs.Add(column1);

                column1 = "記録間隔,-";
                strs.Add(column1);

                column1 = "記録点数,0点";
                strs.Add(column1);
            }

            column1 = "機種名," + block_data_.DataInfomation.ModelNeme;
            strs.Add(column1);


            // Each series' alarm text is appended after the version, one cell per series from cell
            // 2 on, where FileOpenSetAlarm expects it.
            column1 = "ﾌｧｰﾑｳｪｱﾊﾞｰｼﾞｮﾝ," + block_data_.DataInfomation.Version;
            //スレーブのアラームをを表示する
            for (int i = 0; i < block_data_.Count; i++)
            {
                column1 += "," + Class_DataInfoTools.GetAlarmString(block_data_[i]);
            }
            strs.Add(column1);

            // The message line stays empty unless some series has a message; in that case it
            // starts with two empty cells, so messages line up with the value columns from cell 2.
            bool exist_message = false;
            for (int i = 0; i < block_data_.Count; i++)
            {
                if (block_data_[i].DataInfomation.ConvertMessage != "")
                {
                    exist_message = true;
                    break;
                }
            }
            column1 = "";
            if (exist_message == true)
            {
                column1 = ",";
                for (int i = 0; i < block_data_.Count; i++)
                {
                    column1 += "," + block_data_[i].DataInfomation.ConvertMessage;
                }
            }
            strs.Add(column1);

            return strs;

        }
        #endregion
        #region 識別見出し

        /// <summary>
        /// Number title, date-time title, then one value-unit title per series; the loader checks
        /// this line for 番号 and 日時 and takes units from cell 2 on.
        /// </summary>
        private static string FileSaveGetCSVTitleLine(Class_AllData block_data_)
        {
            string one_line = "";
            one_line += block_data_.DataInfomation.NumberTitle;
            one_line += "," + block_data_.DataInfomation.DateAndTimeTitle;
            for (int i = 0; i < block_data_.Count; i++)
            {
                one_line += "," + block_data_[i].DataInfomation.ValueUnitTitle;
            }

            return one_line;
        }
        #endregion
        #region 記録データ

        /// <summary>
        /// Builds one record line: a 1-based row number, the time of that row in the first series,
        /// then each series' value in its DigitFormat, or ERROR when the row is not a Value. Every
        /// series must have a row at index.
        /// </summary>
        private static string FileSaveGetCsvOneLine(Class_AllData block_data_, int index)
        {
            string one_line = (index + 1).ToString();

            one_line += "," + block_data_[0][index].DateTime_.ToString(DateTimeFormat);

            foreach (Class_Data data in block_data_)
            {
                string digit_fmt = data.DataInfomation.DigitFormat;
                if (data[index].DataType == ENUM_DataListRowType.Value)
                {
                    one_line += "," + data[index].DataValue.ToString(digit_fmt);
                }
                else
                {
                    one_line += ",ERROR";
                }
            }

            return one_line;
        }

        #endregion

        #endregion
        #endregion

    }
}
