/*
 * Represents one time/value point that keeps its time inside the global limits from
 * Class_DataDispRange and its value inside its own Value_Min and Value_Max. Both setters clamp
 * first and raise their change event only when the stored value actually moved, carrying the
 * signed shift in the event args. A Class_DataRow converts into a point implicitly, and
 * GetCorrectionValue yields a shifted copy for an intercept offset.
 */
using System;

namespace QuaveZa
{
    public class Class_DataDispRangePoint
    {
        public event DataDispRangePointValueChangeEventHandler ValueChange;
        public event DataDispRangePointDateTimeChangeEventHandler DateTimeChanged;

        /// <summary>
        /// 基本クラス;中心点
        /// </summary>
        public Class_DataDispRangePoint()
        {
            // The bounds are set before Reset_, so its value assignment is clamped against them.
            // Reset_ then assigns DateTime.Now through the time setter, and that first read of the
            // limits is what computes them.
            Value_Max = 100000;
            Value_Min = -100000;
            Reset_();
        }

        public static implicit operator Class_DataDispRangePoint(Class_DataRow base_data)
        {
            // A null row converts to null; otherwise both fields go through the clamping setters.
            if (base_data == null) { return null; }

            Class_DataDispRangePoint ret = new Class_DataDispRangePoint();
            ret.DateTime_ = base_data.DateTime_;
            ret.Value_ = base_data.DataValue;
            return ret;
        }

        private DateTime __DateTime___;
        /// <summary>
        /// 日付時刻
        /// </summary>
        /// <value></value>
        /// <remarks></remarks>
        public DateTime DateTime_
        {
            get { return __DateTime___; }
            set
            {
                // Equal ticks return before the try, so the finally block does not run and no
                // event is raised.
                if (__DateTime___.Ticks == value.Ticks) { return; }

                long old = __DateTime___.Ticks;
                try
                {
                    // Out-of-range values are pinned to the nearest limit, and these early returns
                    // still run the finally block.
                    if (value.Ticks > DateTime_Max.Ticks) { __DateTime___ = DateTime_Max; return; }
                    if (value.Ticks < DateTime_Min.Ticks) { __DateTime___ = DateTime_Min; return; }
                    __DateTime___ = value;
                    return;
                }
                catch { return; }
                finally
                {
                    // Raised only when the stored ticks really changed, with a shift of new minus
                    // old that is negative for a move earlier. Example: a point already at the
                    // maximum, set far beyond it, raises nothing.
                    if (DateTimeChanged != null && __DateTime___.Ticks != old)
                    {
                        Class_DataDispRangePointChangeEventArgs e = new Class_DataDispRangePointChangeEventArgs();
                        e.DateTimeShiftWidth = __DateTime___.Ticks - old;
                        DateTimeChanged(this, e);
                    }

                }
            }
        }

        /// <summary>
        /// データの最小値
        /// </summary>
        /// <value></value>
        /// <remarks></remarks>
        public decimal Value_Min { get; set; }

        /// <summary>
        /// データの最大値
        /// </summary>
        /// <value></value>
        /// <remarks></remarks>
        public decimal Value_Max { get; set; }

        private decimal __Value__;
        /// <summary>
        /// データの値
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public decimal Value_
        {

            get { return __Value__; }

            set
            {
                // This compares the unclamped input, so a repeated out-of-range value still passes
                // here and is filtered after clamping.
                if (__Value__ == value) { return; }

                Class_DataDispRangePointChangeEventArgs e = new Class_DataDispRangePointChangeEventArgs();
                // The shift width is computed from the clamped value, so it matches the real
                // movement.
                decimal old = __Value__;

                // Example: old 99,990 and value 150,000 store 100,000 with a shift width of 10.
                // Changing Value_Min or Value_Max later does not reclamp the stored value.
                if (value < Value_Min) { __Value__ = Value_Min; }
                else if (value > Value_Max) { __Value__ = Value_Max; }
                else { __Value__ = value; }
                e.ValueShiftWidth = __Value__ - old;
                // ValueChange fires only when the clamped result differs from the old value.
                if (ValueChange == null || __Value__ == old) { return; }
                ValueChange(this, e);
            }
        }

        /// <summary>
        /// 「日付時刻」の最大値
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public static DateTime DateTime_Max { get { return Class_DataDispRange.DateTimeLimitMax; } }
        /// <summary>
        /// 「日付時刻」の最小値
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public static DateTime DateTime_Min { get { return Class_DataDispRange.DateTimeLimitMin; } }

        /// <summary>
        /// ベースオフセット値から、オフセットを加味した値に変換して取得します。
        /// </summary>
        /// <param name="offset_"></param>
        /// <returns></returns>
        public Class_DataDispRangePoint GetCorrectionValue(Class_OffSet_Intercept offset_)
        {
            // Both shortcuts return this point itself, not a copy.
            if (offset_ == null) { return this; }
            if (offset_.DateTime_ == 0 && offset_.Value_ == 0) { return this; }
            // The new point starts with default bounds of ±100000, not this point's own bounds,
            // and its setters clamp the shifted time and value. Example: value 5 with intercept 3
            // gives 8.
            Class_DataDispRangePoint ret = new Class_DataDispRangePoint();
            ret.DateTime_ = new DateTime(DateTime_.Ticks + offset_.DateTime_);
            ret.Value_ = Value_ + offset_.Value_;
            return ret;
        }

        /// <summary>
        /// 初期化
        /// </summary>
        public void Reset_()
        {
            // Raises DateTimeChanged and ValueChange to any subscribers whenever the stored values
            // actually change.
            DateTime_ = DateTime.Now;
            Value_ = 0;
        }

        /// <summary>
        /// データの最大値と最小値から設定します。
        /// </summary>
        /// <param name="max_"></param>
        /// <param name="min_"></param>
        /// <remarks></remarks>
        public void Set_Value_FromMaxMin(decimal max_, decimal min_)
        {
            // Equal inputs are taken as is; otherwise the midpoint is used, so 30 and 10 give 20.
            if (max_ == min_)
            {
                Value_ = max_;
            }
            else
            {
                Value_ = (max_ + min_) / (decimal)2.0;
            }
        }
        /// <summary>
        /// 最大値と最小値から設定します。
        /// </summary>
        /// <param name="max_"></param>
        /// <param name="min_"></param>
        /// <remarks></remarks>
        public void Set_DateTime_FromMaxMin(DateTime max_, DateTime min_)
        {
            // Integer midpoint of the ticks, rounded toward zero; adding two ticks from DateTime's
            // range cannot overflow a long.
            if (max_.Ticks == min_.Ticks)
            {
                DateTime_ = max_;
            }
            else
            {
                DateTime_ = new DateTime((max_.Ticks + min_.Ticks) / 2);
            }
        }
    }
}
