/*
 * Describes one measurement channel or block. It holds titles, device model and version, recording
 * interval, value name and unit, CSV column headings, display and digit rules, alarm and
 * conversion settings, value limits, and the saved-to-CSV flag. The constructor sets defaults.
 * SetValue copies every field from another instance: it copies Interval into the existing object
 * and deep-copies Alarm and ConvertSetValue. GetDeepCopy builds a fresh instance through SetValue.
 * ValueUnitTitle, ValueWidth and DigitFormat derive display text and the limit width.
 */
using System;

namespace QuaveZa
{
    /// <summary>計測内容の情報クラス</summary>
    [Serializable]
    public class Class_DataInfomation
    {
        /// <summary>計測内容のタイトル</summary>
        public string Title { get; set; }
        /// <summary>機器の型番</summary>
        public string ModelNeme { get; set; }
        /// <summary>機器のファームウェアバージョン</summary>
        public string Version { get; set; }
        /// <summary>記録時間の間隔</summary>
        public Class_Interval Interval { get; set; }
        /// <summary>計測値の単位</summary>
        public string ValueUnit { get; set; }
        /// <summary>計測値のタイトル</summary>
        public string ValueName { get; set; }
        /// <summary>記録数</summary>
        public int DataNumber { get; set; }
        /// <summary>系・チャンネル</summary>
        public int ClassificationNumber { get; set; }
        /// <summary>機器認識名</summary>
        public string RecognitionName { get; set; }
        /// <summary>CSVのナンバータイトル</summary>
        public string NumberTitle { get; set; }
        /// <summary>CSVの時間タイトル</summary>
        public string DateAndTimeTitle { get; set; }
        /// <summary>CSVの単一時間が存在した際の相対タイトル</summary>
        public string ReferenceTitle { get; set; }
        /// <summary>ファイルの保存形式</summary>
        public Enum_FileSaveMode FileSaveMode { get; set; }
        /// <summary>計測値の名称と単位のデータ表表示並び規則 true:計測値-名称(単位) false:名称(単位)-計測値</summary>
        public bool Disp { get; set; }
        /// <summary>警告値・警報値の設定値</summary>
        public Class_Parameter_Alarm Alarm { get; set; }
        /// <summary>有効小数点位置 正の数:下桁数 負の数:小数点数</summary>
        public int MinimumDigit{get;set;}
        /// <summary>ロガースティックセレクション数オーバー抑制 0:OFF 正:有効/LogPointSelectionのサイズ</summary>
        public int LoopCount { get; set; }

        /// <summary>CL-500記録開始時刻</summary>
        public DateTime RecStartDateTime { get; set; }

        /// <summary>変換後の計測値の上限値</summary>
        public decimal MaxValue { get; set; }

        /// <summary>変換後の計測値の下限値</summary>
        public decimal MinValue { get; set; }

        /// <summary>CSVファイルに保存済みであることを示す true:保存済み</summary>
        public bool CsvSaved { get; set; }

        /// <summary>データ変換設定値</summary>
        public Class_ConvertSetValue ConvertSetValue { get; set; }

        /// <summary>ファイルセーブ時の保存情報</summary>
        public string ConvertMessage{get;set;}

        /// <summary>インスタンス</summary>
        public Class_DataInfomation()
        {
            Title = "";
            ModelNeme = "";
            Version = "";
            ValueUnit = "";
            ValueName = "";
            DataNumber = 0;
            ClassificationNumber = 0;
            RecognitionName = "";
            // SetValue copies into this object instead of replacing it, so Interval must not be
            // null when SetValue runs.
            Interval = new Class_Interval();
            // Default CSV column headings.
            NumberTitle = "Number";
            DateAndTimeTitle = "Date And Time";
            ReferenceTitle = "Reference";
            FileSaveMode = Enum_FileSaveMode.CSV;
            Disp = true;
            // -2 gives DigitFormat "0.00".
            MinimumDigit = -2;
            LoopCount = 0;
            // These defaults make ValueWidth 200000.
            MaxValue = 100000;
            MinValue = -100000;
            CsvSaved = false;
            // Stays null unless set from outside or copied by SetValue.
            ConvertSetValue = null;
            ConvertMessage = "";
        }

        /// <summary>値の上書き</summary>
        /// <param name="value">代入値</param>
        public void SetValue(Class_DataInfomation value)
        {
            Title = value.Title;
            ModelNeme = value.ModelNeme;
            Version = value.Version;
            // The interval's fields are copied, so the two instances do not share one Interval.
            Interval.SetValue(value.Interval);
            ValueUnit = value.ValueUnit;
            ValueName = value.ValueName;
            // Copied as is, though Class_AllData.Add later overwrites it with the channel's index.
            DataNumber = value.DataNumber;
            ClassificationNumber = value.ClassificationNumber;
            RecognitionName = value.RecognitionName;
            NumberTitle = value.NumberTitle;
            DateAndTimeTitle = value.DateAndTimeTitle;
            ReferenceTitle = value.ReferenceTitle;
            FileSaveMode = value.FileSaveMode;
            Disp = value.Disp;
            // A fresh Alarm copy, or null when the source has none.
            if (value.Alarm != null)
            {
                Alarm = value.Alarm.GetDeepCopy();
            }
            else
            {
                Alarm = null;
            }
            MinimumDigit = value.MinimumDigit;
            LoopCount = value.LoopCount;
            // The constructor leaves this at default(DateTime), so copies of unset instances keep
            // that value.
            RecStartDateTime = value.RecStartDateTime;
            MaxValue = value.MaxValue;
            MinValue = value.MinValue;
            // The saved flag is copied too, so a copy of a saved info reports itself saved.
            CsvSaved=value.CsvSaved;
            // Deep-copied like Alarm, so GetDeepCopy keeps the conversion settings.
            ConvertSetValue = value.ConvertSetValue?.GetDeepCopy();
            ConvertMessage = value.ConvertMessage;
        }

        /// <summary>計測値の名称と単位</summary>
        public string ValueUnitTitle
        {
            get
            {
                string value_ = ValueName;
                // ValueName "Temp" with unit "℃" gives "Temp(℃)". An empty unit gives just "Temp".
                if (ValueUnit != "")
                {
                    value_ += "(" + ValueUnit + ")";
                }
                return value_;
            }
        }

        /// <summary>変換後の計測値の幅</summary>
        public decimal ValueWidth
        {
            get
            {
                // With the defaults this is 100000 - (-100000) = 200000.
                return MaxValue - MinValue;
            }
        }

        /// <summary>数値表示小数点以下の桁数を指定する文字列</summary>
        public string DigitFormat
        {
            get
            {
                string digitformat_ = "0";
                // Same rule as Class_ConvertSetValue.DigitFormat: -2 gives "0.00", 0 gives "0", 3
                // gives "000".
                if (MinimumDigit < 0)
                {
                    digitformat_ =  "0." + string.Format("{0:D" + (-MinimumDigit).ToString() + "}", 0);
                }
                else
                {
                    digitformat_ = string.Format("{0:D" + MinimumDigit.ToString() + "}", 0);
                }
                return digitformat_;
            }
        }

        /// <summary>デエープコピー</summary>
        /// <returns>複写</returns>
        public Class_DataInfomation GetDeepCopy()
        {
            // Starts from constructor defaults, which SetValue then overwrites field by field.
            Class_DataInfomation ret_ = new Class_DataInfomation();
            ret_.SetValue(this);
            return ret_;
        }
    }
}
