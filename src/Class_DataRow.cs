/*
 * One time-stamped sample with a value, a sequence number and a row type. Every constructor except
 * the four-argument one sets the timestamp to DateTime.Now. GetDeepCopy builds through the
 * parameterless constructor and SetValue. Class_Data.Add may later change DateTime_ and DataNum.
 */
using System;

namespace QuaveZa
{
    [Serializable]
    /// <summary>データクラスの時系列を記録したクラス</summary>
    public class Class_DataRow
    {
        #region//保有データ
        /// <summary>時間</summary>
        public DateTime DateTime_ { get; set; }
        /// <summary>計測値</summary>
        public decimal DataValue { get; set; }
        /// <summary>連番</summary>
        public int DataNum { get; set; }
        /// <summary>データ種別</summary>
        public ENUM_DataListRowType DataType { get; set; }
        #endregion

        /// <summary>インスタンス</summary>
        /// <param name="Datanum_">データ数</param>
        /// <param name="Date_Time_">時間</param>
        /// <param name="Value_">計測値</param>
        /// <param name="DataType_">計測値の範囲</param>
        public Class_DataRow(int Datanum_, DateTime Date_Time_, decimal Value_, ENUM_DataListRowType DataType_)
        {
            DataValue = Value_;
            DataNum = Datanum_;
            DateTime_ = Date_Time_;
            DataType = DataType_;
        }

        /// <summary>ディープコピー</summary>
        /// <returns>複写</returns>
        public Class_DataRow GetDeepCopy()
        {
            // The Now timestamp from the constructor is replaced by this row's own.
            Class_DataRow ret_ = new Class_DataRow();
            ret_.SetValue(this);
            return ret_;
        }

        /// <summary>値の上書き</summary>
        /// <param name="value">代入値</param>
        public void SetValue(Class_DataRow value)
        {
            DataValue = value.DataValue;
            DataNum = value.DataNum;
            DateTime_ = value.DateTime_;
            DataType = value.DataType;
        }

        /// <summary>データ生成の可否</summary>
        /// <returns>存在可</returns>
        public bool DataExistence
        {
            get
            {
                // Ticks 0 is DateTime.MinValue. Since most constructors use Now, this is false
                // only when the timestamp was set to MinValue explicitly.
                if (DateTime_.Ticks == 0) return false;
                return true;
            }
        }

        public Class_DataRow(ENUM_DataListRowType DataType_)
        {
            DataType = DataType_;
            DateTime_ = DateTime.Now;
        }

        /// <summary>インスタンス</summary>
        public Class_DataRow()
        {
            DateTime_ = DateTime.Now;
        }

        /// <summary>インスタンス</summary>
        /// <param name="ASCII_">ASCII形式データ</param>
        public Class_DataRow(string ASCII_,decimal Value_)
        {
            // The row is a Value row numbered 0 and stamped with the current time. The text
            // argument is not read.
            DataValue = Value_;
            DataNum = 0;
            DateTime_ = DateTime.Now;
            DataType = ENUM_DataListRowType.Value;
        }

        /// <summary>時間の表示文字列</summary>
        public string DateTime_Str
        {
            get
            {
                // Hours:minutes:seconds followed by month/day/year. The setter discards whatever
                // is assigned.
                return DateTime_.ToString("HH:mm:ss MM/dd/yyyy");
            }
            set
            {
            }
        }

        public string AutoSave_DateTime_Str
        {
            get
            {
                // Two-digit year, month and day, an underscore, then hours, minutes and seconds,
                // with no separators that would be invalid in file names.
                return DateTime_.ToString("yyMMdd_HHmmss");
            }
        }
    }
}
