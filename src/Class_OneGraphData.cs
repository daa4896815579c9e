/*
 * Presents one data series for drawing. It holds the raw Class_Data, the shared base display range
 * and a private offset that shifts and scales this series' range against the base. The effective
 * range, GraphRange_, is rebuilt from base plus offset on every read, and all index searches and
 * in-range statistics use it. Zoom and shift methods edit the offset, and the centre-change
 * handlers adjust it when the shared base centre moves. Visibility and selection go through the
 * owning Class_AllGraphData via GraphNumber. The index searches test the first and last rows as
 * the earliest and latest, so they treat rows as sorted by ascending DateTime_.
 */
using System;

namespace QuaveZa
{
    public class Class_OneGraphData
    {
        private Class_AllGraphData AllGraphData;
        public int GraphNumber;

        private Class_Data __OneData;
        /// <summary>
        /// Returned by the value getters when no row qualifies; callers must compare against it
        /// rather than use it as data.
        /// </summary>
        public const decimal INVALID_NUMBER = decimal.MinValue;

        private Class_DataDispRange BaseRange;
        private Class_OffSet OffSet;

        public Class_OneGraphData(Class_AllGraphData all_graph_data ,Class_Data data, Class_DataDispRange data_disp_range)
        {
            this.AllGraphData = all_graph_data;
            __OneData = data;
            BaseRange = data_disp_range;

            // The base range is shared by every series of the collection, so each series receives
            // every centre change.
            this.BaseRange.CenterPoint.DateTimeChanged += new DataDispRangePointDateTimeChangeEventHandler(CenterPoint_DateTimeChange);
            this.BaseRange.CenterPoint.ValueChange += new DataDispRangePointValueChangeEventHandler(CenterPoint_ValueChange);

            OffSet = new Class_OffSet();
        }

        public Class_Data Data
        {
            get
            {
                return __OneData;
            }
        }

        /// <summary>
        /// The flag lives in the series' DataInfomation. The setter acts only on a real change and
        /// then has the owner re-pick the selection, so a hidden series does not stay selected.
        /// </summary>
        public bool DispEnabled
        {
            get
            {
                return __OneData.DataInfomation.Disp;
            }
            set 
            {
                if (__OneData.DataInfomation.Disp == value)
                {
                    return;
                }

                __OneData.DataInfomation.Disp = value;

                AllGraphData.SetNextSelextIndex();
            }
        }
        /// <summary>
        /// A hidden series cannot be selected; assigning through SelectedIndex raises the change
        /// event.
        /// </summary>
        public void Select()
        {
            if (!this.DispEnabled)
            {
                return;
            }
            this.AllGraphData.SelectedIndex = GraphNumber;
        }
        /// <summary>
        /// Reading SelectedIndex can itself move the selection when the selected series is hidden.
        /// </summary>
        public bool Selected
        {
            get
            {
                if (this.GraphNumber == AllGraphData.SelectedIndex)
                {
                    return true;
                }

                return false;
            }
        }
        /// <summary>
        /// Each read builds a new range from the current base and offset, so it always reflects the
        /// latest shift or zoom.
        /// </summary>
        private Class_DataDispRange GraphRange_
        {
            get
            {
                return this.BaseRange.GetCorrectionDataDispRange(this.OffSet);
            }
        }

        public void Offset_Reset()
        {
            OffSet.Reset();
        }
        /// <summary>
        /// Sets the offset so this series' full value and time extent fills the view. The centre
        /// offset is the data centre minus the base centre, and the size factor is the data size
        /// divided by the base size. Example: a data value centre of 20 against a base centre of 50
        /// gives an offset of -30, and a data range size of 40 against a base of 100 gives a factor
        /// of 0.4.
        /// </summary>
        public void Offset_Value_Max()
        {
            // With no ValueMax row the offset stays unchanged.
            if (__OneData.ValueMax == null)
            {
                return;
            }
            
            Class_DataDispRange DataRange_ = new Class_DataDispRange();
            DataRange_.CenterPoint.Set_Value_FromMaxMin(__OneData.ValueMax.DataValue, __OneData.ValueMin.DataValue);
            DataRange_.CenterPoint.Set_DateTime_FromMaxMin(__OneData.DateTimeMax.DateTime_, __OneData.DateTimeMin.DateTime_);

            DataRange_.RangeSize.Set_Value_FromMaxMin_AddBlankValue(__OneData.ValueMax.DataValue, __OneData.ValueMin.DataValue);
            DataRange_.RangeSize.Set_DateTimeTicks_FromMaxMin(__OneData.DateTimeMax.DateTime_, __OneData.DateTimeMin.DateTime_);
            

            OffSet.DataDispRange.Value_ = DataRange_.CenterPoint.Value_ - this.BaseRange.CenterPoint.Value_;
            OffSet.DataDispRange.DateTime_ = DataRange_.CenterPoint.DateTime_.Ticks - this.BaseRange.CenterPoint.DateTime_.Ticks;
            // Computed in double, so a zero base size gives Infinity or NaN rather than an
            // exception.
            OffSet.DataDispRangeSize.Value = (double) ((double)DataRange_.RangeSize.Value_ / (double)(this.BaseRange.RangeSize.Value_));
            OffSet.DataDispRangeSize.DateTimeTicks = (double)DataRange_.RangeSize.DateTimeTicks_ / (double)this.BaseRange.RangeSize.DateTimeTicks_;

        }

        /// <summary>
        /// Multiplies the current factor, so calls compound: rate 2 applied twice to factor 1 gives
        /// 4.
        /// </summary>
        public void Offset_DateTime_Zoom(double rate_)
        {
            OffSet.DataDispRangeSize.DateTimeTicks *=rate_;
        }
        
        public void Offset_Value_Zoom(double rate_)
        {
            OffSet.DataDispRangeSize.Value *= rate_;
        }
        
        /// <summary>
        /// Shifts by a fraction of the current effective width: a width of 1000 ticks and a rate of
        /// 0.1 add 100 ticks. The cast truncates toward zero.
        /// </summary>
        public void Offset_DateTime_Shift(double rate_)
        {
            OffSet.DataDispRange.DateTime_ += (Int64)((this.GraphRange_.RangeSize.DateTimeTicks_ * rate_));
        }
        /// <summary>
        /// Same as the date-time shift but on values; the step goes through double, so it has
        /// double precision, not decimal.
        /// </summary>
        public void Offset_Value_Shift(double rate_)
        {
            OffSet.DataDispRange.Value_ += (decimal) ((double)GraphRange_.RangeSize.Value_ * rate_);
        }

        /// <summary>
        /// When the base centre moves by a width w, the offset gains (factor - 1) × w. Example:
        /// factor 2 and w = 10 add 10. At factor 1 the change would be zero, so the method returns
        /// early.
        /// </summary>
        private void CenterPoint_ValueChange(object sender, Class_DataDispRangePointChangeEventArgs e)
        {
            if (this.OffSet.DataDispRangeSize.Value == 1)
            {
                return;
            }

            double ChangeWidth_ = (this.OffSet.DataDispRangeSize.Value -1) * (double)e.ValueShiftWidth;
            OffSet.DataDispRange.Value_ += (decimal)ChangeWidth_;
        }

        /// <summary>
        /// Tick version of the value handler; the long cast truncates the fraction.
        /// </summary>
        private void CenterPoint_DateTimeChange(object sender, Class_DataDispRangePointChangeEventArgs e)
        {
            if (this.OffSet.DataDispRangeSize.DateTimeTicks == 1)
            {
                return;
            }

            double ChangeWidth_ = (this.OffSet.DataDispRangeSize.DateTimeTicks - 1) * (double)e.DateTimeShiftWidth;
            OffSet.DataDispRange.DateTime_ += (long)ChangeWidth_ ;
        }

        public Class_DataInfomation DataInfomation
        {
            get {
                return __OneData.DataInfomation;
            }
        }
        public int DataCount
        {
            get 
            {
                return __OneData.DataCount;
            }
        }
        public Class_DataRow ValueMax
        {
            get
            {
                return this.__OneData.ValueMax;
            }
        }
        public Class_DataRow ValueMin
        {
            get
            {
                return this.__OneData.ValueMin;
            }
        }
        /// <summary>
        /// Raw row without any range correction.
        /// </summary>
        public Class_DataRow Get_Data(int index_)
        {
            return __OneData[index_];
        }
        /// <summary>
        /// Maps a raw row into display coordinates through the base range and this series' offset.
        /// </summary>
        public Class_DataDispRangePoint GetCorrection_Data(int index_)
        {
            return this.BaseRange.GetCorrectionDataDispRangePoint(this.OffSet, (Class_DataDispRangePoint)(this.__OneData[index_]));
        }
        public Class_DataDispRangePoint GetCorrection_DateTimeMax()
        {
            return this.BaseRange.GetCorrectionDataDispRangePoint(this.OffSet, (Class_DataDispRangePoint)this.__OneData.DateTimeMax);
        }
        public Class_DataDispRangePoint GetCorrection_DateTimeMin()
        {
            return this.BaseRange.GetCorrectionDataDispRangePoint(this.OffSet, (Class_DataDispRangePoint)this.__OneData.DateTimeMin);
        }
        /// <summary>
        /// Scans the index window from the two search methods. It keeps Value-type rows whose time
        /// lies inside the left and right edges, inclusive, and returns the largest. The strict
        /// comparison keeps the earliest of equal maxima. It returns null when the series is
        /// hidden, the window is empty or no row qualifies.
        /// </summary>
        public Class_DataRow GetDataRow_ValueMax_in_GraphRangeDateTime()
        {
            if (!DispEnabled)
            {
                return null;
            }

            int StartIndex_ = this.DrawDataLine_StartIndex();
            if (StartIndex_ < 0)
            {
                return null;
            }

            int End_Index_ = this.DrawDataLine_EndIndex();
            if (End_Index_ < 0)
            {
                return null;
            }

            Class_DataRow ValueMaxData = null;

            // The window can include one row just before the left edge and one at or past the
            // right edge, so the tick checks below are still needed.
            for (int Count_ = StartIndex_; Count_ <= End_Index_; Count_++)
            {
                Class_DataRow OneData = this.__OneData[Count_];

                if (OneData.DateTime_.Ticks < GraphRange_.DateTime_Left.Ticks)
                {
                    continue;
                }
                if (OneData.DateTime_.Ticks > GraphRange_.DateTime_Right.Ticks)
                {
                    continue;
                }
                if (OneData.DataType != ENUM_DataListRowType.Value)
                {
                    continue;
                }

                if (ValueMaxData == null)
                {
                    ValueMaxData = OneData;
                    continue;
                }
                if (ValueMaxData.DataValue < OneData.DataValue)
                {
                    ValueMaxData = OneData;
                    continue;
                }
            }

            return ValueMaxData;
        }
        /// <summary>
        /// Mirror of the maximum search; the strict comparison keeps the earliest of equal minima.
        /// </summary>
        public Class_DataRow GetDataRow_ValueMin_in_GraphRangeDateTime()
        {
            if (!DispEnabled)
            {
                return null;
            }

            int StartIndex_ = this.DrawDataLine_StartIndex();
            if (StartIndex_ < 0)
            {
                return null;
            }

            int End_Index_ = this.DrawDataLine_EndIndex();
            if (End_Index_ < 0)
            {
                return null;
            }

            Class_DataRow ValueMinData = null;
            
            for (int Count_ = StartIndex_; Count_ <= End_Index_; Count_++)
            {
                Class_DataRow OneData = this.__OneData[Count_];

                if (OneData.DateTime_.Ticks < GraphRange_.DateTime_Left.Ticks)
                {
                    continue;
                }
                if (OneData.DateTime_.Ticks > GraphRange_.DateTime_Right.Ticks)
                {
                    continue;
                }
                if (OneData.DataType != ENUM_DataListRowType.Value)
                {
                    continue;
                }

                if (ValueMinData == null)
                {
                    ValueMinData = OneData;
                    continue;
                }
                if (ValueMinData.DataValue > OneData.DataValue)
                {
                    ValueMinData = OneData;
                    continue;
                }
            }

            return ValueMinData;

        }
        public Class_DataDispRangePoint GetCorrection_ValueMax_in_GraphRangeDateTime()
        {
            Class_DataRow ValueMaxData = this.GetDataRow_ValueMax_in_GraphRangeDateTime();
            if (ValueMaxData == null)
            {
                return null;
            }

            return this.BaseRange.GetCorrectionDataDispRangePoint(this.OffSet, (Class_DataDispRangePoint)ValueMaxData);
        }
        public Class_DataDispRangePoint GetCorrection_ValueMin_in_GraphRangeDateTime()
        {
            Class_DataRow ValueMinData = this.GetDataRow_ValueMin_in_GraphRangeDateTime();
            if (ValueMinData == null)
            {
                return null;
            }
            return this.BaseRange.GetCorrectionDataDispRangePoint(this.OffSet, (Class_DataDispRangePoint)ValueMinData);


        }
        /// <summary>
        /// INVALID_NUMBER stands in for "no qualifying row".
        /// </summary>
        public decimal GetValueMax_in_GraphRangeDateTime()
        {
            Class_DataRow ValueMaxData = this.GetDataRow_ValueMax_in_GraphRangeDateTime();
            if (ValueMaxData == null)
            {
                return INVALID_NUMBER;
            }
            return ValueMaxData.DataValue;
        }
        public decimal GetValueMin_in_GraphRangeDateTime()
        {
            Class_DataRow ValueMinData = this.GetDataRow_ValueMin_in_GraphRangeDateTime();
            if (ValueMinData == null)
            {
                return INVALID_NUMBER;
            }
            return ValueMinData.DataValue;
        }
        /// <summary>
        /// Arithmetic mean over the same filter as the max and min searches. Example: values 2, 4
        /// and 9 give 15 / 3 = 5.
        /// </summary>
        public decimal GetValueAverage_in_GraphRangeDateTime()
        {
            if (!DispEnabled)
            {
                return INVALID_NUMBER;
            }

            int StartIndex_ = this.DrawDataLine_StartIndex();
            if (StartIndex_ < 0)
            {
                return INVALID_NUMBER;
            }

            int End_Index_ = this.DrawDataLine_EndIndex();
            if (End_Index_ < 0)
            {
                return INVALID_NUMBER;
            }

            int DataCounter_ = 0;

            decimal Total_ = 0;
            for (int Count_ = StartIndex_; Count_ <= End_Index_; Count_++)
            {
                Class_DataRow OneData = this.__OneData[Count_];

                if (OneData.DateTime_.Ticks < GraphRange_.DateTime_Left.Ticks)
                {
                    continue;
                }
                if (OneData.DateTime_.Ticks > GraphRange_.DateTime_Right.Ticks)
                {
                    continue;
                }
                if (OneData.DataType != ENUM_DataListRowType.Value)
                {
                    continue;
                }

                DataCounter_++;
                Total_ += OneData.DataValue;
            }

            // Guards the division when the window held no qualifying row.
            if (DataCounter_ == 0)
            {
                return INVALID_NUMBER;
            }

            return (Total_ / (decimal)DataCounter_);
        }

        /// <summary>
        /// Returns -1 when there are no rows, when the last row is at or before the left edge, or
        /// when the first row is at or after the right edge. It returns 0 when the first row is
        /// already at or past the left edge. Otherwise it returns the last row before the left
        /// edge. A coarse pass in steps of 200 is followed by a linear pass. Example: the edge lies
        /// between rows 450 and 451: the coarse pass stops at 600 with index 400, and the linear
        /// pass advances to 450.
        /// </summary>
        public int DrawDataLine_StartIndex()
        {
            int DataCount_ = this.__OneData.DataCount;
            long StartTick_ = GraphRange_.DateTime_Left.Ticks;
            long EndTicks_ = GraphRange_.DateTime_Right.Ticks;

            if (DataCount_ <= 0)
            {
                return -1;
            }

            if (this.__OneData[DataCount_ - 1].DateTime_.Ticks <= StartTick_)
            {
                return -1;
            }

            if (this.__OneData[0].DateTime_.Ticks >= EndTicks_)
            {
                return -1;
            }
            if (this.__OneData[0].DateTime_.Ticks >= StartTick_)
            {
                return 0;
            }

            int index_ = 0;
            for (int Count_ = 0; Count_ < DataCount_ ; Count_ += 200)
            {
                if (StartTick_ <= this.__OneData[Count_].DateTime_.Ticks)
                {
                    break;
                }
                index_ = Count_;
            }

            for (int Count_ = index_; Count_ < DataCount_; Count_++)
            {

                if (StartTick_ <= this.__OneData[Count_].DateTime_.Ticks)
                {
                    break;
                }
                index_ = Count_;
            }

            if (index_ < 0)
            {
                index_ = 0;

            }
            return index_;
        }
        /// <summary>
        /// Uses the same -1 conditions as the start search, so both return -1 together. If the last
        /// row is at or before the right edge, it returns the last index. Otherwise it returns the
        /// first row at or past that edge. Example: the edge lies between rows 450 and 451: the
        /// coarse pass leaves 400, and the linear pass, setting index_ before each test, stops at
        /// 451.
        /// </summary>
        public int DrawDataLine_EndIndex()
        {
            int DataCount_ = this.__OneData.DataCount;
            long StartTick_ = GraphRange_.DateTime_Left.Ticks;
            long EndTicks_ = GraphRange_.DateTime_Right.Ticks;

            if (DataCount_ <= 0)
            {
                return -1;
            }

            if (this.__OneData[DataCount_ - 1].DateTime_.Ticks <= StartTick_)
            {
                return -1;
            }

            if (this.__OneData[0].DateTime_.Ticks >= EndTicks_)
            {
                return -1;
            }

            if (this.__OneData[DataCount_ - 1].DateTime_.Ticks <= EndTicks_)
            {
                return DataCount_ - 1;
            }

            int index_ = 0;
            for (int Count_ = 0; Count_ < DataCount_; Count_ += 200)
            {
                if (EndTicks_ <= this.__OneData[Count_].DateTime_.Ticks)
                {
                    break;
                }
                index_ = Count_;
            }
            
            for (int Count_ = index_; Count_ < DataCount_; Count_++)
            {
                index_ = Count_;

                if (EndTicks_ <= this.__OneData[Count_].DateTime_.Ticks)
                {
                    break;
                }
            }
            return index_;
        }


    }
}
