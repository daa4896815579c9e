/*
 * Wraps an int code for a recording-interval unit and converts implicitly to and from int.
 * String_J maps codes to Japanese unit characters and back. Sec, msec and Ticks give the length of
 * one unit, with a month counted as 30.5 days and a year as 366 days.
 */
using System;

namespace QuaveZa
{
    /// <summary>記録時間間隔単位クラス</summary>
    [Serializable]
    public class Class_DateTimeUnit
    {
        /// <summary>値</summary>
        private int value_=0;
        #region//初期化
        /// <summary>
        /// No is the fallback when the String_J setter finds no known character.
        /// </summary>
        public const int No = 0;
        public const int Second = 1;
        public const int Minute = 2;
        public const int Hour = 3;
        public const int Day = 4;
        public const int Month = 5;
        public const int Year = 6;
        public const int Millisecond = 7;

        /// <summary>インスタンス</summary>
        /// <param name="unit_"></param>
        public Class_DateTimeUnit(int unit_)
        {
            // Any int is accepted. Unknown codes display "--" and have length 0.
            value_ = unit_;
        }
        #endregion

        /// <summary>ディープコピー</summary>
        /// <returns>複写</returns>
        public Class_DateTimeUnit GetDeepCopy()
        {
            return new Class_DateTimeUnit(value_);
        }

        /// <summary>値の上書き</summary>
        /// <param name="value">代入値</param>
        public void SetValue(Class_DateTimeUnit value)
        {
            value_ = value.value_;
        }

        /// <summary>
        /// Each conversion creates a new instance. This is what lets `Class_DateTimeUnit.No`
        /// initialise a Class_DateTimeUnit field.
        /// </summary>
        public static implicit operator Class_DateTimeUnit(int unit_)
        {
            return new Class_DateTimeUnit(unit_);
        }

        public static implicit  operator int(Class_DateTimeUnit unit_)
        {
            // A null unit_ throws here.
            return unit_.value_;
        }

        /// <summary>識別文字表示</summary>
        public string String_J
        {
            get
            {
                // Millisecond also shows "--", so text round trips turn it into No.
                switch (value_)
                {
                    case Second: return "秒";
                    case Minute: return "分";
                    case Hour: return "時";
                    case Day: return "日";
                    case Month: return "月";
                    case Year: return "年";
                    default: return "--";
                }
            }
            set
            {
                // The four leading spaces make a match at the very start return index 4 instead of
                // 0, so the "> 0" test still finds it while a miss returns -1. Checks run in this
                // order and the first hit wins, so "日時" becomes Hour.
                string val_ = "    " + value;
                
                #region 改行不発防止
                if (val_.IndexOf("秒") > 0)
                {
                    value_ = Second; return;
                }
                if (val_.IndexOf("分") > 0)
                {
                    value_ = Minute; return;
                }
                if (val_.IndexOf("時") > 0)
                {
                    value_ = Hour;return;
                }
                if (val_.IndexOf("日") > 0)
                {
                    value_ = Day;return;
                }
                if (val_.IndexOf("月") > 0)
                {
                    value_ = Month;return;
                }
                if (val_.IndexOf("年") > 0)
                {
                    value_ = Year;return;
                }
                value_ = No;
                #endregion
            }
        }

        /// <summary>秒</summary>
        public long Sec
        {
            get
            {
                switch (value_)
                {
                    case Second:
                        return 1;
                    case Minute:
                        return 60;
                    case Hour:
                        return 60 * 60;
                    case Day:
                        return 60 * 60 * 24;
                    case Month:
                        // 30 days plus 12 hours is 2,635,200 seconds, and 366 days is 31,622,400.
                        return 60 * 60 * 24 * 30 + 60 * 60 * 12;
                    case Year:
                        return 60 * 60 * 24 * 366;
                    default:
                        return 0;
                }
            }
        }

        /// <summary>ミリ秒</summary>
        public long msec
        {
            get
            {
                // Millisecond is 1 ms. Every other code is Sec × 1000, so No gives 0.
                return value_ == Millisecond ? 1 : Sec * 1000;
            }
        }

        /// <summary>ティック</summary>
        public long Ticks
        {
            get
            {
                // DateTime ticks are 100 ns, so a millisecond is 10,000 ticks and a second is
                // 10,000,000.
                return value_ == Millisecond ? 10000 : Sec * 10000000;
            }
        }
    }
}
