/*
 * Turns a recording held in a Class_AllData, whose elements are read as AllData[i], into display
 * and print text. It builds a line list for printing, space-joined alarm hits for one record
 * index, summaries of the alarm thresholds, and a two-column info table of label and value cells.
 * GetPrintInfo joins the lines from GetPrintInfo_StringList, GetReferenceString calls
 * GetReferenceString_Alarm once per element, and GetInfomation stacks the OneInfomationRow_
 * helpers in a fixed order. The print heading and the start and end time rows read AllData[0], so
 * they need at least one element, and every date uses DateTimeFormat.
 */
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;

namespace QuaveZa
{
    /// <summary>
    /// 記録データから情報を抽出するクラス
    /// </summary>
    public static class Class_DataInfoTools
    {
        //--------------------------------------------- クラスデータ
        public const string DateTimeFormat = "yyyy/MM/dd HH:mm:ss";

        /// <summary>印刷するデータ文字列を取得する</summary>
        public static string GetPrintInfo(Class_AllData AllData, bool ForceAll)
        {
            string str = "";
            string[] syousai = GetPrintInfo_StringList(AllData, ForceAll);
            for (int i = 0; i < syousai.Length; i++)
            {
                // A CRLF separator is added only once str holds text. Empty entries after the
                // heading therefore still become blank lines, but any leading empty entries would
                // add nothing.
                if (str != "") { str += "\r\n"; } 
                str += syousai[i];
            }

            return str;
        }

        /// <summary>印刷するデータ文字列を取得する</summary>
        public static string[] GetPrintInfo_StringList(Class_AllData AllData, bool ForceAll)
        {
            List<string> str = new List<string>();

            string tmp = "";

            // The first line is the heading, and its date is AllData[0].DateTimeMin, so AllData
            // must hold at least one element here.
            tmp = AllData.DataInfomation.Title +
                " - 認識名称：" + AllData.DataInfomation.RecognitionName +
                " 先頭記録日時：" + AllData[0].DateTimeMin.DateTime_.ToString(Class_DataInfoTools.DateTimeFormat);
            str.Add(tmp);

            tmp = "";
            str.Add(tmp);

            tmp = "認識名称 " + AllData.DataInfomation.RecognitionName;
            str.Add(tmp);

            tmp = "";
            str.Add(tmp);

            tmp = "機種名 " + AllData.DataInfomation.ModelNeme;
            str.Add(tmp);

            tmp = "ﾌｧｰﾑｳｪｱﾊﾞｰｼﾞｮﾝ " + AllData.DataInfomation.Version;
            str.Add(tmp);

            // Elements whose Disp is set are listed, and ForceAll lists every element regardless.
            // Each listed element gets a blank line, its unit title, the maximum and minimum with
            // their timestamps, and the average.
            for (int i = 0; i < AllData.Count; i++)
            {
                if (AllData[i].DataInfomation.Disp || ForceAll)
                {
                    tmp = "";
                    str.Add(tmp);

                    tmp = AllData[i].DataInfomation.ValueUnitTitle;
                    str.Add(tmp);

                    // The element's DigitFormat string is passed to ToString for all three values;
                    // a format of "0.0" would print 23.46 as "23.5".
                    string format = AllData[i].DataInfomation.DigitFormat;
                    Class_DataRow dr = null;

                    dr = AllData[i].ValueMax;
                    tmp = " 最高 " + dr.DataValue.ToString(format) + " - " + dr.DateTime_.ToString(Class_DataInfoTools.DateTimeFormat);
                    str.Add(tmp);

                    dr = AllData[i].ValueMin;
                    tmp = " 最低 " + dr.DataValue.ToString(format) + " - " + dr.DateTime_.ToString(Class_DataInfoTools.DateTimeFormat);
                    str.Add(tmp);

                    tmp = " 平均 " + AllData[i].ValueAverage.ToString(format);
                    str.Add(tmp);
                }
            }

            return str.ToArray();
        }

        /// <summary>アラーム文字列を取得する</summary>
        public static string GetReferenceString(Class_AllData AllData, int list_num)
        {
            string str = "";

            // Any exception in the loop, for example from reading row list_num, ends the loop. The
            // text gathered so far is returned instead of the exception propagating.
            try
            {
                bool sensor_error = false;

                for (int i = 0; i < AllData.Count; i++)
                {
                    // Each element's alarm text is appended after a space once str is non-empty.
                    // An element with no alarm contributes an empty string.
                    if (str != "") { str += " "; }
                    str += GetReferenceString_Alarm(AllData[i], list_num);

                    if (AllData[i][list_num].DataType == ENUM_DataListRowType.Invalid)
                    {
                        sensor_error = true;
                    }
                }
            }
            catch { }

            return str;
        }
        /// <summary>
        /// Returns the alarm text for one element's row at list_num. It is empty for an Invalid row
        /// or when no alarm is configured; otherwise it names a crossed threshold whose switch is
        /// ON. Upper and lower are tested in turn, so when a value meets both, the lower message
        /// replaces the upper one. Limits print with format "0", so a limit of 29.6 shows as 30.
        /// </summary>
        private static string GetReferenceString_Alarm(Class_Data data, int list_num)
        {
            Class_Parameter_Alarm alarm = data.DataInfomation.Alarm;

            Class_DataRow dr = data[list_num];

            if (dr.DataType == ENUM_DataListRowType.Invalid)
            {
                return "";
            }

            if (alarm == null) { return ""; }

            string unit = data.DataInfomation.ValueUnit;
            string tmp = "";

            // The comparison is inclusive and runs whatever the OnOff state is; OnOff only decides
            // whether text is produced. With Upper.Value 30, a reading of exactly 30 triggers.
            if (dr.DataValue >= alarm.Upper.Value)
            {
                if (alarm.Upper.OnOff == Enum_OnOff.ON)
                {
                    tmp = "アラーム　上限 " + alarm.Upper.Value.ToString("0") + unit;
                }
            }

            if (dr.DataValue <= alarm.Lower.Value)
            {
                if (alarm.Lower.OnOff == Enum_OnOff.ON)
                {
                    tmp = "アラーム　下限 " + alarm.Lower.Value.ToString("0") + unit;
                }
            }

            return tmp;
        }

        /// <summary>情報文字列を取得する</summary>
        public static string GetAlarmString(Class_Data data)
        {
            // Describes the configured thresholds, not any reading, listing the limits that are ON
            // with upper before lower. With upper 30 and lower 5 both ON and unit "℃", the result
            // is "ｱﾗｰﾑ 上限 30℃ 下限 5℃". With neither limit ON, or with no alarm, "" is returned.
            Class_Parameter_Alarm alarm = data.DataInfomation.Alarm;
            if (alarm == null) { return ""; }

            string unit = data.DataInfomation.ValueUnit;
            string tmp = "";

            if (alarm.Upper.OnOff == Enum_OnOff.ON)
            {
                tmp = "ｱﾗｰﾑ 上限 " + alarm.Upper.Value.ToString("0") + unit;
            }
            if (alarm.Lower.OnOff == Enum_OnOff.ON)
            {
                // When the upper limit is off, tmp is still empty, so the "ｱﾗｰﾑ" prefix is
                // supplied here to keep the lower text labelled.
                if (tmp == "") { tmp = "ｱﾗｰﾑ"; }
                tmp = tmp + " 下限 " + alarm.Lower.Value.ToString("0") + unit;
            }

            return tmp;
        }

        /// <summary>情報を取得する</summary>
        public static Class_Infomation GetInfomation(Class_AllData AllData)
        {
            // Rows are stacked with += in display order: model, firmware, blank, name, blank,
            // start time, blank, loop count, first-record time, end time, interval, record count.
            // A helper returns null when its row does not apply (no data, no looping, or real-time
            // mode). It returns a row with no cells when building the row throws.
            Class_Infomation data = new Class_Infomation();

            data += OneInfomationRow_ModelName(AllData);

            data += OneInfomationRow_FirmwareVersion(AllData);

            data += Class_InfomationRow.Empty;//空ライン

            data += OneInfomationRow_IdentificationName(AllData);

            data += Class_InfomationRow.Empty;//空ライン

            data += OneInfomationRow_RecStartDateTime(AllData);

            data += Class_InfomationRow.Empty;//空ライン

            data += OneInfomationRow_LoopCount(AllData);

            data += OneInfomationRow_RecdataFirstDateTime(AllData);

            data += OneInfomationRow_RecEndDateTime(AllData);

            data += OneInfomationRow_RecData_Interval(AllData);

            data += OneInfomationRow_RecData_RecPoint(AllData);

            return data;
        }

        /// <summary>モデル名情報行を取得する</summary>
        private static Class_InfomationRow OneInfomationRow_ModelName(Class_AllData AllData)
        {
            // The label cell is right-aligned and the value cell left-aligned, the same layout as
            // the other row helpers. If reading the model name throws, a row with zero cells is
            // returned instead of the exception.
            try
            {
                Class_InfomationCell cell_L = new Class_InfomationCell("機種名", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                Class_InfomationCell cell_R = new Class_InfomationCell(AllData.DataInfomation.ModelNeme, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);

                return new Class_InfomationRow(cell_L, cell_R);
            }
            catch
            { }

            return new Class_InfomationRow(new Class_InfomationCell[0]);
        }
        /// <summary>ファームウェアバージョン情報行を取得する</summary>
        private static Class_InfomationRow OneInfomationRow_FirmwareVersion(Class_AllData AllData)
        {
            try
            {
                Class_InfomationCell cell_L = new Class_InfomationCell("ﾌｧｰﾑｳｪｱﾊﾞｰｼﾞｮﾝ", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                Class_InfomationCell cell_R = new Class_InfomationCell(AllData.DataInfomation.Version, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);

                return new Class_InfomationRow(cell_L, cell_R);
            }
            catch
            { }

            return new Class_InfomationRow(new Class_InfomationCell[0]);
        }
        /// <summary>記録開始日時情報行を取得する</summary>
        private static Class_InfomationRow OneInfomationRow_RecStartDateTime(Class_AllData AllData)
        {
            try
            {
                // With no records there is no start time, so null is returned rather than an
                // empty-cell row.
                if (AllData.DataCount <= 0) { return null; }

                Class_InfomationCell cell_L = new Class_InfomationCell("記録開始日時", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                string time = "";

                // With LoopCount above zero the stored RecStartDateTime is shown; otherwise the
                // start is the earliest time of AllData[0]. The first-record row likewise appears
                // only when LoopCount is above zero, so both times are shown separately only for
                // looped recordings.
                if (AllData.DataInfomation.LoopCount > 0)
                {
                    time = AllData.DataInfomation.RecStartDateTime.ToString(Class_DataInfoTools.DateTimeFormat);
                }
                else
                {
                    time = AllData[0].DateTimeMin.DateTime_.ToString(Class_DataInfoTools.DateTimeFormat);
                }

                Class_InfomationCell cell_R = new Class_InfomationCell(
                    time,
                    Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);

                return new Class_InfomationRow(cell_L, cell_R);
            }
            catch
            { }

            return new Class_InfomationRow(new Class_InfomationCell[0]);
        }
        /// <summary>ループ回数情報行を取得する</summary>
        private static Class_InfomationRow OneInfomationRow_LoopCount(Class_AllData AllData)
        {
            try
            {
                // The row is omitted in real-time mode and when LoopCount is zero or negative. A
                // LoopCount of 3 shows as "3回".
                if (Class_RealTime.RealNow) { return null; }
                if (AllData.DataInfomation.LoopCount <= 0) { return null; }

                Class_InfomationCell cell_L = new Class_InfomationCell("ループ回数", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                Class_InfomationCell cell_R = new Class_InfomationCell(AllData.DataInfomation.LoopCount.ToString() + "回", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);

                return new Class_InfomationRow(cell_L, cell_R);
            }
            catch
            { }

            return new Class_InfomationRow(new Class_InfomationCell[0]);
        }

        /// <summary>記録データ時間情報行を取得する</summary>
        private static Class_InfomationRow OneInfomationRow_RecdataFirstDateTime(Class_AllData AllData)
        {
            try
            {
                // Both conditions must hold: records exist and LoopCount is above zero.
                if (AllData.DataCount <= 0) { return null; }
                if (AllData.DataInfomation.LoopCount <= 0) { return null; }

                Class_InfomationCell cell_L = new Class_InfomationCell("先頭記録日時", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                Class_InfomationCell cell_R = new Class_InfomationCell(AllData[0].DateTimeMin.DateTime_.ToString(Class_DataInfoTools.DateTimeFormat), Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);

                return new Class_InfomationRow(cell_L, cell_R);
            }
            catch
            { }

            return new Class_InfomationRow(new Class_InfomationCell[0]);
        }


        /// <summary>記録終了日時情報行を取得する</summary>
        private static Class_InfomationRow OneInfomationRow_RecEndDateTime(Class_AllData AllData)
        {
            try
            {
                if (AllData.DataCount <= 0) { return null; }

                Class_InfomationCell cell_L = new Class_InfomationCell("最終記録日時", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                // The end time is the latest time of AllData[0] only; other elements are not
                // consulted.
                Class_InfomationCell cell_R = new Class_InfomationCell(AllData[0].DateTimeMax.DateTime_.ToString(Class_DataInfoTools.DateTimeFormat), Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);

                return new Class_InfomationRow(cell_L, cell_R);
            }
            catch
            { }

            return new Class_InfomationRow(new Class_InfomationCell[0]);
        }


        /// <summary>認識名称情報行を取得する</summary>
        private static Class_InfomationRow OneInfomationRow_IdentificationName(Class_AllData AllData)
        {
            try
            {
                Class_InfomationCell cell_L = new Class_InfomationCell("認識名称", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
                Class_InfomationCell cell_R = new Class_InfomationCell(AllData.DataInfomation.RecognitionName, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);

                return new Class_InfomationRow(cell_L, cell_R);
            }
            catch
            { }

            return new Class_InfomationRow(new Class_InfomationCell[0]);
        }
        /// <summary>記録間隔情報行を取得する</summary>
        private static Class_InfomationRow OneInfomationRow_RecData_Interval(Class_AllData AllData)
        {
            // Unlike the earlier helpers, this helper and the record-count helper have no
            // try/catch, so a failure here propagates out of GetInfomation.
            Class_InfomationCell cell_L = new Class_InfomationCell("記録間隔", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
            Class_InfomationCell cell_R = new Class_InfomationCell(AllData.DataInfomation.Interval.String_J, Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);

            return new Class_InfomationRow(cell_L, cell_R);
        }
        /// <summary>記録点数情報行を取得する</summary>
        private static Class_InfomationRow OneInfomationRow_RecData_RecPoint(Class_AllData AllData)
        {
            Class_InfomationCell cell_L = new Class_InfomationCell("記録点数", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleRight);
            // The record count is AllData.DataCount with a 点 suffix, so 1200 becomes "1200点".
            Class_InfomationCell cell_R = new Class_InfomationCell(AllData.DataCount.ToString() + "点", Color.Empty, Color.Black, DataGridViewContentAlignment.MiddleLeft);

            return new Class_InfomationRow(cell_L, cell_R);
        }
    }
}
