/*
 * A recording interval stored as a count times a unit, such as 5 minutes. String_J formats and
 * parses text like "5分". msec, Sec and Ticks multiply the unit's length by the count.
 */
using System;

namespace QuaveZa
{
    /// <summary>記録時間間隔クラス</summary>
    [Serializable]
    public class Class_Interval
    {
        /// <summary>値</summary>
        public int Value_ = 0;
        /// <summary>単位</summary>
        public Class_DateTimeUnit Unit_ = Class_DateTimeUnit.No;
        #region//初期化

        /// <summary>インスタンス</summary>
        public Class_Interval()
        {

        }

        /// <summary>インスタンス</summary>
        /// <param name="val_">値</param>
        /// <param name="uni_">単位</param>
        public Class_Interval(int val_, Class_DateTimeUnit uni_)
        {
            Value_ = val_;
            Unit_ = uni_;
        }
        #endregion

        /// <summary>ディープコピー</summary>
        /// <returns>複写</returns>
        public Class_Interval GetDeepCopy()
        {
            // The unit is copied as well, so the copy is independent.
            return new Class_Interval(Value_, Unit_.GetDeepCopy());
        }

        /// <summary>値の上書き</summary>
        /// <param name="value">代入値</param>
        public void SetValue(Class_Interval value)
        {
            Value_ = value.Value_;
            // Copies the unit code into the existing Unit_ rather than sharing the source's
            // object.
            Unit_.SetValue(value.Unit_);
        }

        /// <summary>表示用文字</summary>
        public string String_J
        {
            get
            {
                return Value_.ToString() + Unit_.String_J;
            }
            set
            {
                string val_ = value;
                // The unit is read first, and then its display character is removed before
                // parsing. "10分" gives Minute and then 10. Text with no known character sets No,
                // and int.Parse throws FormatException on leftovers such as "10s".
                Unit_.String_J = val_;
                val_ = val_.Replace(Unit_.String_J, "");
                Value_ = int.Parse(val_);
            }
        }

        /// <summary>ミリ秒</summary>
        public int msec
        {
            get
            {
                // The cast to int wraps in an unchecked context once the value exceeds
                // int.MaxValue. One month is 2,635,200,000 ms, which is already past it.
                return (int)(Unit_.msec * Value_);
            }
        }

        /// <summary>ティック</summary>
        public long Ticks
        {
            get
            {
                return Unit_.Ticks * Value_;
            }
        }

        /// <summary>秒</summary>
        public int Sec
        {
            get
            {
                return (int)(Unit_.Sec * Value_);
            }
        }
    }
}
