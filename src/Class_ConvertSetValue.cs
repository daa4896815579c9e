/*
 * Holds a linear mapping from a base Upper/Lower range to a converted range, used to rescale
 * measurement values. ValueConvert maps base Upper to converted Upper and base Lower to converted
 * Lower through Slope and Intercept. DataConvert applies that mapping to every row of a base
 * Class_Data, writes the results into a target channel, and stamps the name, unit and a message
 * into the target's info. DigitFormat decides how the bounds appear in the messages. SetValue,
 * SameCheck and GetDeepCopy cover all five settings.
 */
using System;

namespace QuaveZa
{
    /// <summary>他機器との互換設定用の変換設定値</summary>
    [Serializable]
    public class Class_ConvertSetValue
    {
        /// <summary>型式</summary>
        public string ModelName{get;set;}
        /// <summary>データ変換の有効化 true:有効</summary>
        public bool ConvertEnabled { get; set; }
        /// <summary>ベース値</summary>
        public Class_OneConvertSetValue BaseSetValue { get; set; }
        /// <summary>変換値</summary>
        public Class_OneConvertSetValue ConvertedSetValue { get; set; }
        /// <summary>有効小数点位置 正の数:下桁数 負の数:小数点数</summary>
        public int MinimumDigit { get; set; }
        /// <summary>インスタンス</summary>
        public Class_ConvertSetValue()
        {
            // -2 gives DigitFormat "0.00".
            MinimumDigit = -2;
            ModelName = "";
            ConvertEnabled = false;
            BaseSetValue = new Class_OneConvertSetValue();
            ConvertedSetValue = new Class_OneConvertSetValue();
        }


        /// <summary>インスタンス</summary>
        /// <param name="base_">ベース値</param>
        /// <param name="converted_">変換値</param>
        /// <param name="enabled_">trueで変換有効</param>
        public Class_ConvertSetValue(string mname, Class_OneConvertSetValue base_, Class_OneConvertSetValue converted_, bool enabled_, int min_digit)
        {
            // The arguments are copied into fresh objects, so later edits to base_ or converted_
            // do not reach this instance. A null argument leaves the defaults 100/0, because
            // Class_OneConvertSetValue.SetValue swallows each failed read.
            MinimumDigit = min_digit;
            BaseSetValue = new Class_OneConvertSetValue();
            ConvertedSetValue = new Class_OneConvertSetValue();
            ModelName = mname;
            BaseSetValue.SetValue(base_);
            ConvertedSetValue.SetValue(converted_);
            ConvertEnabled = enabled_;

        }


        /// <summary>データ変換</summary>
        /// <param name="base_value">ベース値</param>
        /// <returns>変換値</returns>
        public decimal ValueConvert(decimal base_value)
        {
            // When disabled, values pass through unchanged.
            if (!ConvertEnabled) return base_value;
            try
            {
                //計算式 変換後 = base_value * Slope + Intercept;
                return base_value * Slope + Intercept;
            }
            catch 
            {}
            // Reached when the calculation throws, for instance when the base Upper equals Lower
            // (division by zero) or on overflow. decimal.MaxValue then marks the failure.
            return decimal.MaxValue;
        }

        /// <summary>共通データInfomationを変換後の値に更新</summary>
        private void SetDataInfo(Class_DataInfomation targetinfo)
        {
            // Name and unit come from the converted side only while conversion is enabled.
            targetinfo.ValueName = ConvertEnabled ? ConvertedSetValue.Name : BaseSetValue.Name;
            targetinfo.ValueUnit = ConvertEnabled ? ConvertedSetValue.Unit : BaseSetValue.Unit;
        }

        /// <summary>共通データ変換</summary>
        /// <param name="targetdata">変換後共通データ</param>
        /// <param name="basedata">ベース共通データ</param>
        public void DataConvert(Class_Data targetdata, Class_Data basedata)
        {
            SetDataInfo(targetdata.DataInfomation);
            // When the target is shorter, it is extended with copies of base rows whose values are
            // then overwritten. Target rows past the base count are left as they are.
            // Class_Data.Add renumbers the copies and clears the target's CsvSaved.
            for (int i = 0; i < basedata.DataCount; i++)
            {
                if (targetdata.DataCount <= i )
                {
                    targetdata.Add(basedata[i].GetDeepCopy());
                }
                targetdata[ i ].DataValue = ValueConvert( basedata[i].DataValue );
            }
            // Empty when conversion is disabled.
            targetdata.DataInfomation.ConvertMessage = FileSaveMessage;
        }

        /// <summary>ファイルセーブ時の表示文字列</summary>
        public string FileSaveMessage
        {
            get
            {
                if (!ConvertEnabled) return "";
                // With DigitFormat "0.00" this reads like "変更済み U 100.00 → 10.00 L 0.00 → 0.00".
                return "変更済み "
                            + "U " + BaseSetValue.Upper.ToString(DigitFormat) + " → " + ConvertedSetValue.Upper.ToString(DigitFormat) + " "
                            + "L " + BaseSetValue.Lower.ToString(DigitFormat) + " → " + ConvertedSetValue.Lower.ToString(DigitFormat);
            }
        }

        /// <summary>ファイルオープン時の確認メッセージ</summary>
        public string FileOpenConfirmationMessage
        {
            get
            {
                if (!ConvertEnabled) return "";
                // Lists name, unit, upper and lower bound, each as "base → converted", with a tab
                // after the label and CRLF between lines.
                string retstr_ = "現在の設定でデータ変換しますか？\r\n\r\n";
                retstr_ += "名称\t" + BaseSetValue.Name + " → " + ConvertedSetValue.Name + "\r\n";
                retstr_ += "単位\t" + BaseSetValue.Unit + " → " + ConvertedSetValue.Unit + "\r\n";
                retstr_ += "上限値\t" + BaseSetValue.Upper.ToString(DigitFormat) + " → " + ConvertedSetValue.Upper.ToString(DigitFormat) + "\r\n";
                retstr_ += "下限値\t" + BaseSetValue.Lower.ToString(DigitFormat) + " → " + ConvertedSetValue.Lower.ToString(DigitFormat);
                return retstr_;
            }
        }

        /// <summary>数値変換後の小数点以下の桁数を指定する文字列</summary>
        public string DigitFormat
        {
            get
            {
                string digitformat_ = "0";
                // -2 produces "{0:D2}" of 0, giving "00" and so "0.00". 0 gives "0". 3 gives
                // "000", which pads whole numbers, so 5 prints as "005".
                if (MinimumDigit < 0)
                {
                    digitformat_ = "0." + string.Format("{0:D" + (-MinimumDigit).ToString() + "}", 0);
                }
                else
                {
                    digitformat_ = string.Format("{0:D" + MinimumDigit.ToString() + "}", 0);
                }
                return digitformat_;
            }
        }

        /// <summary>Slope値を返す</summary>
        private decimal Slope
        {
            get
            {
                // Ratio of the two range widths. A base width of zero throws here, which
                // ValueConvert catches.
                return ConvertedSetValue.WidthUpperLower / BaseSetValue.WidthUpperLower;
            }
        }

        /// <summary>Intercept値を返す</summary>
        private decimal Intercept
        {
            get
            {
                // Chosen so that base Upper lands exactly on converted Upper.
                return ConvertedSetValue.Upper - Slope * BaseSetValue.Upper;
            }
        }

        #region ディープコピー
        /// <summary>ディープコピー</summary>
        /// <returns>複写</returns>
        public Class_ConvertSetValue GetDeepCopy()
        {
            // The constructor copies the already-copied ranges again, so the result shares nothing
            // with this instance.
            return new Class_ConvertSetValue(ModelName, BaseSetValue.GetDeepCopy(), ConvertedSetValue.GetDeepCopy(), ConvertEnabled, MinimumDigit);
        }
        #endregion

        /// <summary>値の上書き</summary>
        /// <param name="value">代入値</param>
        public void SetValue(Class_ConvertSetValue value)
        {
            // A null value has its failed reads swallowed on these three lines, but the next two
            // lines dereference it without protection and throw.
            try { ConvertEnabled = value.ConvertEnabled; } catch { }
            try { ModelName = value.ModelName; } catch { }
            try { MinimumDigit = value.MinimumDigit; } catch { }
            this.BaseSetValue.SetValue(value.BaseSetValue);
            this.ConvertedSetValue.SetValue(value.ConvertedSetValue);
        }

        /// <summary>等値比較</summary>
        /// <param name="value">比較値</param>
        /// <returns>比較結果</returns>
        public bool SameCheck(Class_ConvertSetValue value)
        {
            // Compares all five settings. Decimal bounds compare numerically, so 1.0 equals 1.00.
            if (ModelName != value.ModelName) return false;
            if (ConvertEnabled != value.ConvertEnabled) return false;
            if (!BaseSetValue.SameCheck(value.BaseSetValue)) return false;
            if (!ConvertedSetValue.SameCheck(value.ConvertedSetValue)) return false;
            if (MinimumDigit != value.MinimumDigit) return false;
            return true;
        }
    }
}
