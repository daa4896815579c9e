/*
 * Models a display window on a time/value plane as a center point plus a width, and derives its
 * edges, zooms and shifts from those two objects. The CenterPoint and RangeSize objects clamp
 * every assignment themselves, so the methods here compute raw results and leave the bounds to
 * those setters. Time changes in either object are relayed as DatetimeChanged, while value changes
 * are not. A Class_OffSet can be applied forward, to get a shifted and scaled range, or inversely
 * around the current center, to map a single point.
 */
using System;

namespace QuaveZa
{
    public class Class_DataDispRange
    {
        public event EventHandler DatetimeChanged;
        /// <summary>
        /// 基本クラス、表示範囲
        /// </summary>
        /// <remarks></remarks>
        public Class_DataDispRange()
        {
            RangeDefault();
            // The handlers are attached after RangeDefault, so the first reset never reaches
            // ExeDatetimeChanged.
            CenterPoint.DateTimeChanged += CenterPoint_DateTimeChanged;
            RangeSize.DateTimeTicksChanged += RangeSize_DateTimeTicksChanged;
        }

        void RangeSize_DateTimeTicksChanged(object sender, EventArgs e)
        {
            ExeDatetimeChanged();
        }

        void CenterPoint_DateTimeChanged(object sender, Class_DataDispRangePointChangeEventArgs e)
        {
            ExeDatetimeChanged();
        }

        /// <summary>
        /// 時間変更時のイベント送出
        /// </summary>
        private void ExeDatetimeChanged()
        {
            if (DatetimeChanged == null) { return; }
            DatetimeChanged(this, EventArgs.Empty);
        }

        //「日付時刻」の限界
        private static bool InitLimitFlag;
        private static DateTime __DateTimeLimitMin;
        private static DateTime __DateTimeLimitMax;
        /// <summary>
        /// Computes both limits once, on the first read of either property, as January 1 of the
        /// current year minus 200 and plus 200. They then stay fixed for the life of the process.
        /// Class_DataDispRangePoint's DateTime_Min and DateTime_Max return these same values.
        /// </summary>
        private static void InitLimitCheck()
        {
            if (InitLimitFlag) { return; }
            InitLimitFlag = true;
            __DateTimeLimitMin = new DateTime(DateTime.Now.Year - 200, 1, 1);
            __DateTimeLimitMax = new DateTime(DateTime.Now.Year + 200, 1, 1);
        }
        /// <summary>
        /// 「日付時刻」の限界値、小
        /// </summary>
        public static DateTime DateTimeLimitMin
        {
            get
            {
                InitLimitCheck();
                return __DateTimeLimitMin;
            }
        }
        /// <summary>
        /// 「日付時刻」の限界値、大
        /// </summary>
        public static DateTime DateTimeLimitMax
        {
            get
            {
                InitLimitCheck();
                return __DateTimeLimitMax;
            }
        }

        /// <summary>
        /// 初期化
        /// </summary>
        private void RangeDefault()
        {
            CenterPoint.Reset_();
            RangeSize.Reset_();
        }

        /// <summary>
        /// 中心点
        /// </summary>
        public Class_DataDispRangePoint CenterPoint = new Class_DataDispRangePoint();

        /// <summary>
        /// 範囲の広さ
        /// </summary>
        public Class_DataDispRangeSize RangeSize = new Class_DataDispRangeSize();

        /// <summary>
        /// ベースと基線範囲からオフセット値を加味したデータに変換して取得します。
        /// </summary>
        /// <param name="offset_"></param>
        /// <param name="base_data"></param>
        /// <returns></returns>
        public Class_DataDispRangePoint GetCorrectionDataDispRangePoint(Class_OffSet offset_, Class_DataDispRangePoint base_data)
        {
            // A null base gives null. Any exception while correcting falls through to the end, for
            // example a null offset_ dereferenced inside the helpers.
            try
            {
                if (base_data == null) { return null; }


                // Assigning through the new point's setters clamps the time to the global limits
                // and the value to the point's default ±100000 bounds.
                Class_DataDispRangePoint data = new Class_DataDispRangePoint();
                data.DateTime_ = GetCorrectionDateTime(offset_, base_data.DateTime_);
                data.Value_ = GetCorrectionValue(offset_, base_data.Value_);
                return data;
            }
            catch { }
            // Reached only through the catch, so the caller gets back the very object it passed in
            // rather than a corrected copy.
            return base_data;
        }
        /// <summary>
        /// ベースと基線範囲からオフセット値を加味した日付時刻に変換して取得します。
        /// </summary>
        /// <param name="offset_"></param>
        /// <param name="base_"></param>
        /// <returns></returns>
        private DateTime GetCorrectionDateTime(Class_OffSet offset_, DateTime base_)
        {


            // Inverts the offset around the current center: subtract the intercept from the
            // distance to the center, divide by the slope, then add the center back. Example:
            // center 1000 ticks, base 1600, intercept 200 and slope 2 give 1000 + (1600 − 1000 −
            // 200) / 2 = 1200. The result is then clamped to the same limits the point setters
            // use.
            long ret = CenterPoint.DateTime_.Ticks + (long)((base_.Ticks - CenterPoint.DateTime_.Ticks - offset_.DataDispRange.DateTime_) / offset_.DataDispRangeSize.DateTimeTicks);
            if (ret < DateTimeLimitMin.Ticks) { ret = DateTimeLimitMin.Ticks; }
            if (ret > DateTimeLimitMax.Ticks) { ret = DateTimeLimitMax.Ticks; }
            return new DateTime(ret);
        }

        /// <summary>
        /// ベースと基線範囲からオフセット値を加味した値に変換して取得します。
        /// </summary>
        /// <param name="offset_"></param>
        /// <param name="base_"></param>
        /// <returns></returns>
        private decimal GetCorrectionValue(Class_OffSet offset_, decimal base_)
        {


            // With zero intercept and unit slope the value is returned as is, without converting
            // the slope to decimal.
            if (offset_.DataDispRange.DateTime_ == 0
                          && offset_.DataDispRange.Value_ == 0
                          && offset_.DataDispRangeSize.DateTimeTicks == 1
                          && offset_.DataDispRangeSize.Value == 1)
            { return base_; }

            // Same inverse mapping as for time: center 10, base 50, intercept 4 and slope 2 give
            // 10 + (50 − 10 − 4) / 2 = 28. A slope of 0 throws DivideByZeroException, and the
            // caller's catch turns that into returning base_data.
            decimal ret = (base_ - CenterPoint.Value_ - offset_.DataDispRange.Value_) / (decimal)offset_.DataDispRangeSize.Value;
            return CenterPoint.Value_ + ret;
        }

        /// <summary>
        /// ベースと基線範囲からオフセット値を加味した範囲を取得します。
        /// </summary>
        /// <param name="offset_"></param>
        /// <returns></returns>
        public Class_DataDispRange GetCorrectionDataDispRange(Class_OffSet offset_)
        {
            // Both shortcuts return this range itself and not a copy, so a caller that changes the
            // result changes this object.
            if (offset_ == null) { return this; }

            if (offset_.DataDispRange.DateTime_ == 0
                          && offset_.DataDispRange.Value_ == 0
                          && offset_.DataDispRangeSize.DateTimeTicks == 1
                          && offset_.DataDispRangeSize.Value == 1)
            { return this; }

            // Unlike the point mapping, this applies the offset forward: the center is shifted by
            // the intercept and the widths are multiplied by the slope. A helper that meets its
            // own identity case returns its existing object, so ret then shares that CenterPoint
            // or RangeSize with this range.
            Class_DataDispRange ret = new Class_DataDispRange();
            ret.CenterPoint = CenterPoint.GetCorrectionValue(offset_.DataDispRange);
            ret.RangeSize = RangeSize.GetCorrectionValue(offset_.DataDispRangeSize);
            return ret;
        }


        /// <summary>
        /// 表示左端のデータ
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public DateTime DateTime_Left
        {
            get
            {
                long left = 0;

                try
                {
                    // Center minus half the tick width, where integer division drops an odd tick.
                    // Example: a width of 50,000,000 puts the edge 25,000,000 ticks before the
                    // center. A result below tick 0 is pinned there so the DateTime constructor
                    // accepts it, and it is then raised to DateTimeLimitMin.
                    left = CenterPoint.DateTime_.Ticks - (RangeSize.DateTimeTicks_ / 2);
                    if (left < DateTime.MinValue.Ticks)
                    {
                        left = DateTime.MinValue.Ticks;
                    }
                    var ret = new DateTime(left);

                    if (ret.Ticks < DateTimeLimitMin.Ticks) { return DateTimeLimitMin; } else { return ret; }
                }
                catch (Exception)
                {

                }

                return DateTimeLimitMin;
            }
        }

        /// <summary>
        /// 表示右端のデータ
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        /// <remarks></remarks>
        public DateTime DateTime_Right
        {
            get
            {
                long right = 0;
                try
                {
                    // Mirror of DateTime_Left: center plus half the width, capped at
                    // DateTime.MaxValue, then lowered to DateTimeLimitMax, with the same fallback
                    // if anything throws.
                    right = CenterPoint.DateTime_.Ticks + (RangeSize.DateTimeTicks_ / 2);


                    if (right > DateTime.MaxValue.Ticks)
                    {
                        right = DateTime.MaxValue.Ticks;
                    }
                    var ret = new DateTime(right);


                    if (ret.Ticks > DateTimeLimitMax.Ticks) { return DateTimeLimitMax; } else { return ret; }
                }
                catch (Exception)
                {
                }

                return DateTimeLimitMax;
            }
        }

        /// <summary>
        /// Half the width is computed through double, so decimal digits beyond double precision are
        /// lost. Example: center 10 and width 20 give 20 for the top and 0 for the bottom.
        /// </summary>
        public decimal Value_Top
        {
            get { return CenterPoint.Value_ + (decimal)((double)RangeSize.Value_ / 2); }
        }
        public decimal Value_Bottom
        {
            get { return CenterPoint.Value_ - (decimal)((double)RangeSize.Value_ / 2); }
        }
        /// <summary>
        /// Each assignment goes through its own clamping setter and raises its own time event, so
        /// one call can raise DatetimeChanged twice.
        /// </summary>
        public void Set_DateTime(DateTime center_datetime, long width_datetime)
        {
            CenterPoint.DateTime_ = center_datetime;
            RangeSize.DateTimeTicks_ = width_datetime;
        }
        /// <summary>
        /// 最大値と最小値から表示範囲を調整します。
        /// </summary>
        /// <param name="max_"></param>
        /// <param name="min_"></param>
        /// <remarks></remarks>
        public void Set_DateTime_FromMaxMin(DateTime max_, DateTime min_)
        {
            // If max_ is earlier than min_, the negative width is clamped up to RangeSize's
            // minimum.
            CenterPoint.Set_DateTime_FromMaxMin(max_, min_);
            RangeSize.Set_DateTimeTicks_FromMaxMin(max_, min_);
        }
        public void Set_Value(decimal center_value, decimal width_datetime)
        {
            CenterPoint.Value_ = center_value;
            RangeSize.Value_ = width_datetime;
        }

        /// <summary>
        /// 最大値と最小値から表示範囲を調整します。調整時に余白分の幅を加えます。
        /// </summary>
        /// <param name="max_"></param>
        /// <param name="min_"></param>
        /// <remarks></remarks>
        public void Set_Value_FromMaxMin_AddBlankValue(decimal max_, decimal min_)
        {
            // Example: max 100 and min 40 give center 70 and width (100 − 40) × 1.1 = 66.
            CenterPoint.Set_Value_FromMaxMin(max_, min_);
            RangeSize.Set_Value_FromMaxMin_AddBlankValue(max_, min_);
        }
        /// <summary>
        /// 日付時刻の拡大縮小
        /// </summary>
        /// <param name="rate_">倍率</param>
        /// <remarks></remarks>
        public void DateTime_Zoom(double rate_)
        {
            // The product is truncated to long and then clamped by the setter. Example:
            // 100,000,000 ticks at rate 0.5 gives 50,000,000, and a negative rate ends at the
            // minimum width.
            double ret = RangeSize.DateTimeTicks_ * rate_;
            RangeSize.DateTimeTicks_ = (long)ret;
        }
        /// <summary>
        /// 値の拡大縮小
        /// </summary>
        /// <param name="rate_">倍率</param>
        /// <remarks></remarks>
        public void Value_Zoom(double rate_)
        {
            RangeSize.Value_ = (decimal)((double)RangeSize.Value_ * rate_);
        }
        /// <summary>
        /// 日付時刻をシフトする
        /// </summary>
        /// <param name="rate_"></param>
        /// <remarks></remarks>
        public void DateTime_Shift(double rate_)
        {
            try
            {
                long ret = 0;
                // Moves the center by rate times the width; width 50,000,000 at rate 0.5 moves it
                // 25,000,000 ticks later. Only the upper end is capped here. A negative tick count
                // makes the DateTime constructor throw, and the catch then leaves the center
                // unchanged.
                ret = (long)(RangeSize.DateTimeTicks_ * rate_);
                ret = CenterPoint.DateTime_.Ticks + ret;
                if (ret > DateTime.MaxValue.Ticks) { ret = DateTime.MaxValue.Ticks; }
                CenterPoint.DateTime_ = new DateTime(ret);
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// 値をシフトする
        /// </summary>
        /// <param name="rate_"></param>
        /// <remarks></remarks>
        public void Value_Shift(double rate_)
        {
            decimal ret = 0;
            // Goes through double, and the point setter clamps the new center to its Value_Min and
            // Value_Max.
            ret = (decimal)((double)RangeSize.Value_ * rate_);
            CenterPoint.Value_ = CenterPoint.Value_ + ret;
        }
    }
}
