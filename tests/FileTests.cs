/*
 * Opens CSV data files through the logger and wireless-master panels, then checks the resulting
 * data windows, the saved copies and the series conversion. Each test builds its file with Block
 * and Write in a temporary folder that belongs to this instance; Block gives the fixed header
 * layout: column header at line index 9, first record at index 10. A panel's FileOpen takes the
 * lines read by Class_FileCSV.GetFileData and opens a data window. Dispose closes every data
 * window left open, the two panels and the folder, so no window or file carries over into the next
 * test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace QuaveZa.Tests
{
    /// <summary>Data files: File > Open through the panels, saving and conversion.</summary>
    public class FileTests : IDisposable
    {
        static readonly Encoding SJIS = Encoding.GetEncoding("shift_jis");
        /// <summary>
        /// A new GUID per instance keeps each test's files in a folder of their own, which Dispose
        /// deletes with everything in it.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "quaveza-files-" + Guid.NewGuid().ToString("N"));
        readonly Form_LogStickControlPanel_ logger_panel = new Form_LogStickControlPanel_();
        readonly Form_WirelessMasterControlPanel_ master_panel = new Form_WirelessMasterControlPanel_();

        public FileTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            // ToList takes a snapshot first, because disposing a form removes it from
            // Application.OpenForms while the loop would still be walking it.
            foreach (Form form in Application.OpenForms.OfType<From_Data>().Cast<Form>().Concat(Application.OpenForms.OfType<Form_PerUnitData>()).ToList())
            {
                form.Dispose();
            }
            logger_panel.Dispose();
            master_panel.Dispose();
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// The header holds nine lines: marker, name, start and last times, interval, point count,
        /// model, firmware with the alarm limits, and a blank line. The column header comes next
        /// and the rows follow. The point count is rows.Length, so a file of three rows says "3点".
        /// </summary>
        static List<string> Block(string model, string name, string units, params string[] rows)
        {
            var lines = new List<string>
            {
                "ダウンロードデータ", "認識名称," + name, "記録開始日時,2024/03/05 14:00:00", "最終記録日時,2024/03/05 14:20:00",
                "記録間隔,10分", "記録点数," + rows.Length + "点", "機種名," + model, "ﾌｧｰﾑｳｪｱﾊﾞｰｼﾞｮﾝ,1.00,ｱﾗｰﾑ 上限 30℃ 下限 5℃,", "",
                "番号,日時," + units,
            };
            lines.AddRange(rows);
            return lines;
        }

        string Write(string file, IEnumerable<string> lines)
        {
            string path = Path.Combine(dir, file);
            // Lines are joined with CRLF, the file ends with one, and the text is written in
            // Shift_JIS so the Japanese headers reach GetFileData as the reader expects them.
            File.WriteAllText(path, string.Join("\r\n", lines) + "\r\n", SJIS);
            return path;
        }

        static bool Save(string path, object data)
        {
            // The non-public static overload is picked by the runtime type of data, so a
            // Class_AllData argument reaches the Class_AllData overload.
            var save = typeof(Class_FileCSV).GetMethod("CsvFileSaveExecution", BindingFlags.NonPublic | BindingFlags.Static, null, new[] { typeof(string), data.GetType() }, null);
            return (bool)save.Invoke(null, new[] { path, data });
        }

        [Fact]
        public void A_logger_file_opens_in_its_data_window_and_saves_to_the_same_data()
        {
            string path = Write("cl500.csv", Block("CL500-TH", "TEST01", "温度(℃),湿度(%RH)",
                "1,2024/03/05 14:00:00,25.00,50.00", "2,2024/03/05 14:10:00,31.50,55.00", "3,2024/03/05 14:20:00,ERROR,ERROR", "4,2024/03/05 14:30:00,26.00"));
            Assert.True(logger_panel.FileOpen(path, Class_FileCSV.GetFileData(path)));
            var form = Application.OpenForms.OfType<Form_DataNormal>().Single();
            Class_AllData data = form.AllData;
            // A line short of a value is left out of every series alike.
            Assert.Equal(3, data[0].DataCount);
            Assert.Equal(3, data[1].DataCount);
            // The gap between the words is two full-width spaces, not ASCII ones.
            Assert.Equal("ファイルデータ　　cl500.csv", data.DataInfomation.Title);
            Assert.Equal(31.50m, data[0][1].DataValue);
            // Row index 2 is the ERROR row. It stays in the series but is marked Invalid instead
            // of holding a value.
            Assert.Equal(ENUM_DataListRowType.Invalid, data[1][2].DataType);
            Assert.Equal(Enum_OnOff.ON, data[0].DataInfomation.Alarm.Upper.OnOff);
            // Both alarm values come from the firmware line of the header: "上限 30℃" gives ON and
            // 30.
            Assert.Equal(30m, data[0].DataInfomation.Alarm.Upper.Value);
            // A graph whose plot area has no height is drawn without a runaway scale.
            var graph = System.Threading.Tasks.Task.Run(() => new Class_GraphDrawUnit(data).GetGraphBitmap(400, Class_GraphDrawUnit.BLANK_PIX_TOP + Class_GraphDrawUnit.BLANK_PIX_BOTTOM));
            Assert.True(graph.Wait(10000));

            string copy = Path.Combine(dir, "copy.csv");
            Assert.True(Save(copy, data));
            // Reading the saved copy back shows the save keeps times, values, the Invalid row and
            // the alarm limit.
            Class_AllData again = Class_FileCSV.CsvFileOpen(Class_FileCSV.GetFileData(copy), "copy.csv");
            Assert.Equal(new DateTime(2024, 3, 5, 14, 10, 0), again[1][1].DateTime_);
            Assert.Equal(55.00m, again[1][1].DataValue);
            Assert.Equal(ENUM_DataListRowType.Invalid, again[0][2].DataType);
            Assert.Equal(30m, again[0].DataInfomation.Alarm.Upper.Value);
        }

        [Fact]
        public void Next_and_previous_alarm_walk_through_the_alarm_rows_and_bring_each_into_view()
        {
            string path = Write("alarms.csv", Block("CL500-TH", "ALARM", "温度(℃),湿度(%RH)", Enumerable.Range(1, 100)
                .Select(i => i + ",2024/03/05 14:00:00," + (i == 2 || i == 4 || i == 61 ? "31.50" : "25.00") + ",50.00").ToArray()));
            Assert.True(logger_panel.FileOpen(path, Class_FileCSV.GetFileData(path)));
            var form = Application.OpenForms.OfType<Form_DataNormal>().Single();
            var list = StandIn.Field<Control_DataGridView_Data>(form, "control_DataGridView_Data1");
            // Next walks 1, 3 and then 60, which lies far enough down to need scrolling; previous
            // walks back through 3 and 1.
            foreach (var step in new[] { Tuple.Create("button_alarm_next", 1), Tuple.Create("button_alarm_next", 3), Tuple.Create("button_alarm_next", 60),
                Tuple.Create("button_alarm_previous", 3), Tuple.Create("button_alarm_previous", 1) })
            {
                StandIn.Field<Button>(form, step.Item1).PerformClick();
                Assert.Equal(step.Item2, list.SelectedIndex);
                Assert.Single(list.SelectedRows);
                // DoEvents lets the grid finish scrolling before Displayed is checked.
                Application.DoEvents();
                Assert.True(list.Rows[step.Item2].Displayed, step.Item2.ToString());
            }
        }

        [Fact]
        public void A_second_series_converts_under_its_own_name_and_unit_and_Cancel_leaves_it()
        {
            // The model's setting was last made for its temperature series.
            Class_LogStickSetting.SetConvertSetValue(new Class_ConvertSetValue("CL500-TH", new Class_OneConvertSetValue("温度", "℃", 100, 0), new Class_OneConvertSetValue("指数", "pt", 10, 0), true, -2));
            string path = Write("two.csv", Block("CL500-TH", "CONV", "温度(℃),湿度(%RH)", "1,2024/03/05 14:00:00,25.00,50.00"));
            Assert.True(logger_panel.FileOpen(path, Class_FileCSV.GetFileData(path)));
            var form = Application.OpenForms.OfType<Form_DataNormal>().Single();
            // Series 1 is the humidity column, so the dialog opens for a series other than the one
            // the setting was made for.
            StandIn.Field<ComboBox>(form, "comboBox_Series").SelectedIndex = 1;
            var convert = StandIn.Field<Button>(form, "button_Convert");
            Class_Data humidity = form.AllData[1];
            string before = null;
            Exception spin = null;
            StandIn.Answering(convert.PerformClick, dialog =>
            {
                // The B labels show the chosen series' own name and unit, 湿度 and %RH, not the 温度
                // and ℃ stored in the setting.
                before = StandIn.Field<Label>(dialog, "label_Name_B").Text + StandIn.Field<Label>(dialog, "label_Unit_B").Text;
                // A lower limit spun up to its maximum pushes the upper one only as far as its own.
                var lower = StandIn.Field<NumericUpDown>(dialog, "numericUpDown_Lower_B");
                spin = Record.Exception(() => lower.Value = lower.Maximum);
                // Cancel must leave the name and the value as they were, which the next asserts
                // check.
                dialog.DialogResult = DialogResult.Cancel;
            });
            Assert.Equal("湿度%RH", before);
            Assert.Null(spin);
            Assert.Equal("湿度", humidity.DataInfomation.ValueName);
            Assert.Equal(50.00m, humidity[0].DataValue);

            StandIn.Answering(convert.PerformClick, dialog => StandIn.Field<Button>(dialog, "button_OK").PerformClick());
            Assert.Equal("指数", humidity.DataInfomation.ValueName);
            // With the setting's ranges, 50 out of 0 to 100 becomes 50 / 100 × 10 = 5 on the 0 to
            // 10 scale.
            Assert.Equal(5m, humidity[0].DataValue);

            StandIn.Answering(convert.PerformClick, dialog =>
            {
                // Turning conversion off and pressing OK puts back the original name, unit and
                // value.
                StandIn.Field<CheckBox>(dialog, "checkBox_Enabled").Checked = false;
                StandIn.Field<Button>(dialog, "button_OK").PerformClick();
            });
            Assert.Equal("湿度(%RH)", humidity.DataInfomation.ValueName + "(" + humidity.DataInfomation.ValueUnit + ")");
            Assert.Equal(50.00m, humidity[0].DataValue);
            // The window's data is marked saved before Dispose closes it.
            form.AllData.CsvSaved = true;
        }

        [Fact]
        public void An_8ch_logger_file_opens_in_the_8ch_data_window()
        {
            // Eight current channels are followed by temperature and humidity, so the file has ten
            // series.
            string units = string.Join(",", Enumerable.Range(1, 8).Select(ch => "CH" + ch + " 電流(uA)")) + ",温度(℃),湿度(%RH)";
            string path = Write("acl100.csv", Block("BELRILIX･MS 8ch ACM 温湿度ﾛｶﾞｰ", "EIGHT", units,
                "1,2024/03/05 14:00:00,1.0,2.0,3.0,4.0,5.0,6.0,7.0,8.0,25.00,50.00"));
            Assert.True(logger_panel.FileOpen(path, Class_FileCSV.GetFileData(path)));
            var form = Application.OpenForms.OfType<Form_Data8chACMTH>().Single();
            Assert.Equal(10, form.AllData.Count);
            // Index 7 is CH8, and index 9 is the humidity column.
            Assert.Equal(8.0m, form.AllData[7][0].DataValue);
            Assert.Equal(50.00m, form.AllData[9][0].DataValue);
        }

        [Fact]
        public void A_master_file_opens_its_slave_blocks_in_the_per_unit_window()
        {
            const string slave = "BELRILIX･MS ﾛｶﾞｰ 無線 子機 (ACM 温湿度)";
            // The master's own header has no records. A line holding a single tab separates it
            // from each slave block, and each block ends with another.
            var lines = new List<string> { "ダウンロードデータ", "認識名称,MASTER", "機種名,BELRILIX･MS ﾛｶﾞｰ 無線 親機 (+ｸﾗｳﾄﾞ)", "ﾌｧｰﾑｳｪｱﾊﾞｰｼﾞｮﾝ,1.10", "\t" };
            lines.AddRange(Block(slave, "S001", "電流(uA),温度(℃),湿度(%RH)", "1,2024/03/05 14:00:00,1.00,25.00,50.00"));
            lines.Add("\t");
            lines.AddRange(Block(slave, "S002", "電流(uA),温度(℃),湿度(%RH)", "1,2024/03/05 14:00:00,2.00,26.00,51.00", "2,2024/03/05 14:10:00,3.00,27.00,52.00"));
            lines.Add("\t");
            string path = Write("master.csv", lines);

            // The logger panel refuses the master's file, and the master panel opens it in one
            // per-unit window.
            Assert.False(logger_panel.FileOpen(path, Class_FileCSV.GetFileData(path)));
            Assert.True(master_panel.FileOpen(path, Class_FileCSV.GetFileData(path)));
            Assert.Single(Application.OpenForms.OfType<Form_PerUnitData>());
            var blocks = Class_FileCSV.CsvFileOpen_PerBlockAllData(Class_FileCSV.GetFileData(path), "master.csv");
            Assert.Equal(2, blocks.Count);
            // Block 1 is S002. Its series 1 is temperature and record 1 reads 27.00.
            Assert.Equal(27.00m, blocks[1][1][1].DataValue);
        }

        [Fact]
        public void A_file_of_no_known_model_is_refused_by_both_panels()
        {
            string path = Write("unknown.csv", Block("NO-SUCH-MODEL", "X", "温度(℃)", "1,2024/03/05 14:00:00,25.00"));
            var lines = Class_FileCSV.GetFileData(path);
            Assert.False(logger_panel.FileOpen(path, lines));
            Assert.False(master_panel.FileOpen(path, lines));
        }

        [Fact]
        public void A_converted_series_is_kept_in_the_settings_and_saved_with_its_new_values_and_unit()
        {
            string path = Write("acl10c.csv", Block("BELRILIX･MS ACMﾛｶﾞｰ", "AC01", "電流(uA)",
                "1,2024/03/05 14:00:00,4.00000", "2,2024/03/05 14:10:00,20.00000"));
            Class_AllData data = Class_FileCSV.CsvFileOpen(Class_FileCSV.GetFileData(path), "acl10c.csv");
            // The deep copy keeps the unconverted current values, which DataConvert reads as its
            // source while it rewrites data[0].
            Class_Data base_data = data[0].GetDeepCopy();
            var setting = new Class_ConvertSetValue
            {
                ModelName = data.DataInfomation.ModelNeme,
                ConvertEnabled = true,
                MinimumDigit = -2,
                BaseSetValue = new Class_OneConvertSetValue("電流", "uA", 20, 4),
                ConvertedSetValue = new Class_OneConvertSetValue("水位", "m", 10, 0),
            };
            Class_LogStickSetting.SetConvertSetValue(setting);
            // SameCheck shows the setting stored for the model reads back equal to the one given.
            Assert.True(setting.SameCheck(Class_LogStickSetting.GetConvertSetValue(data.DataInfomation.ModelNeme)));

            setting.DataConvert(data[0], base_data);
            string saved = Path.Combine(dir, "converted.csv");
            Assert.True(Save(saved, data));
            var lines = Class_FileCSV.GetFileData(saved);
            // Line index 8, blank in Block's header, now carries the conversion note with the base
            // limits and their converted values.
            Assert.Equal(",,変更済み U 20.00 → 10.00 L 4.00 → 0.00", lines[8]);
            Assert.Equal("番号,日時,水位(m)", lines[9]);
            Class_AllData again = Class_FileCSV.CsvFileOpen(lines, "converted.csv");
            Assert.Equal(0m, again[0][0].DataValue);
            // The 4 to 20 uA range maps onto 0 to 10 m, so 4.00 reads back as 0 and 20.00 as 10.
            Assert.Equal(10m, again[0][1].DataValue);
        }
    }
}
