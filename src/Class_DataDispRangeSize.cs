/*
 * Holds the width of a display range on both axes: a tick width that raises DateTimeTicksChanged
 * when it changes, and a value width that changes silently. Each width is clamped to its own
 * adjustable minimum and maximum. The constructor sets those bounds before resetting both widths
 * to their minimums. The helpers derive widths from a max/min pair or scale them by a slope
 * offset.
 */
using System;

namespace QuaveZa
{
    public class Class_DataDispRangeSize
    {
        public event EventHandler DateTimeTicksChanged;

        /// <summary>
        /// 日時の最小幅
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public long DateTimeTicks_Min { get; set; }

        /// <summary>
        /// 日時の最大幅
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public long DateTimeTicks_Max { get; set; }

        /// <summary>
        /// データの最小幅
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public decimal Value_Min { get; set; }

        /// <summary>
        /// データの最大幅
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public decimal Value_Max { get; set; }

        /// <summary>
        /// 基本クラスw範囲の広さ
        /// </summary>
        public Class_DataDispRangeSize()
        {
            Value_Min = (decimal)0.5;
            Value_Max = (decimal)200000;
            // 50,000,000 ticks is 5 seconds; this is the smallest time width and the width after
            // Reset_.
            DateTimeTicks_Min = 50000000;
            DateTimeTicks_Max = 63244800000000000L;
            // Must follow the bound assignments, because Reset_ copies the minimums into the
            // widths.
            Reset_();

        }
        /// <summary>
        /// 範囲の広さ倍率からオフセット値を加味した値に変換して取得します。
        /// </summary>
        /// <param name="offset_"></param>
        /// <returns></returns>
        public Class_DataDispRangeSize GetCorrectionValue(Class_Offset_Slope offset_)
        {
            // A null offset or unit slopes return this object itself, not a copy.
            if (offset_ == null) { return this; }
            if (offset_.DateTimeTicks == 1 && offset_.Value == 1) { return this; }

            // Example: 100,000,000 ticks with slope 0.5 gives 50,000,000, and value 10 with slope
            // 3 gives 30. The copy has default bounds rather than this object's, and its setters
            // clamp the scaled widths.
            Class_DataDispRangeSize ret = new Class_DataDispRangeSize();
            ret.DateTimeTicks_ = (long)(DateTimeTicks_ * offset_.DateTimeTicks);
            ret.Value_ = (decimal)((double)Value_ * offset_.Value);
            return ret;
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Reset_()
        { DateTimeTicks_ = DateTimeTicks_Min; Value_ = Value_Min; }


        private long __DateTimeTicks__;
        /// <summary>
        /// 日付時刻の範囲の値
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public long DateTimeTicks_
        {
            get { return __DateTimeTicks__; }
            set
            {
                long ret = 0;
                // The clamped result is what gets compared with the stored width, so an
                // out-of-range value that lands on the current bound raises no event.
                if (value < DateTimeTicks_Min)
                {
                    ret = DateTimeTicks_Min;
                }
                else if (value > DateTimeTicks_Max)
                {
                    ret = DateTimeTicks_Max;
                }
                else
                {
                    ret = value;
                }
                if (__DateTimeTicks__ == ret) { return; }
                __DateTimeTicks__ = ret;
                if (DateTimeTicksChanged != null) { DateTimeTicksChanged(this, EventArgs.Empty); }
            }
        }

        private decimal __Value__;
        /// <summary>
        /// データの値の範囲の値
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public decimal Value_
        {
            get { return __Value__; }
            set
            {
                // There is no equality check and no event, so value width changes are not reported
                // to anyone.
                if (value < Value_Min)
                {
                    __Value__ = Value_Min;
                }
                else if (value > Value_Max)
                {
                    __Value__ = Value_Max;
                }
                else
                {
                    __Value__ = value;
                }
            }
        }

        /// <summary>
        /// 最大値と最小値の差に余白を加えた幅を設定します。ただし、最小幅の10倍未満になる場合は最小幅の10倍にします。
        /// </summary>
        /// <param name="max_"></param>
        /// <param name="min_"></param>
        /// <remarks></remarks>
        public void Set_Value_FromMaxMin_AddBlankValue(decimal max_, decimal min_)
        {
            //データの最大値と最小値の差から求めた幅を調整する
            decimal d = ((max_ - min_) * (decimal)1.1);
            //データ幅が規定値以下になった場合は規定値にする
            if (d < Value_Min * 10) { d = Value_Min * 10; }
            // Example: max 100 and min 40 give 66, while max 1 and min 0 give 1.1, which is raised
            // to 5 with the default minimum. A max_ below min_ gives a negative width, which is
            // also raised. The setter then caps the result at Value_Max.
            Value_ = d;
        }
        /// <summary>
        /// 上限値と下限値から幅の広さを設定します。
        /// </summary>
        /// <param name="max_"></param>
        /// <param name="min_"></param>
        /// <remarks></remarks>
        public void Set_Value_FromMaxMin(decimal max_, decimal min_)
        { Value_ = max_ - min_; }

        /// <summary>
        /// 日付時刻の上端と下端から幅の広さを設定します。
        /// </summary>
        /// <param name="max_"></param>
        /// <param name="min_"></param>
        /// <remarks></remarks>
        public void Set_DateTimeTicks_FromMaxMin(DateTime max_, DateTime min_)
        { Set_DateTimeTicks_FromMaxMin(max_.Ticks, min_.Ticks); }
        /// <summary>
        /// 日付時刻の上端と下端から幅の広さを設定します。
        /// </summary>
        /// <param name="max_"></param>
        /// <param name="min_"></param>
        public void Set_DateTimeTicks_FromMaxMin(long max_, long min_)
        {
            // Negative spans, where max_ is earlier than min_, and spans under the minimum both
            // become DateTimeTicks_Min.
            DateTimeTicks_ = max_ - min_;
        }
    }
}
