/*
 * Accumulates Value-type rows for one pixel, tracking the first, latest, highest and lowest. It
 * reduces them to at most four display points in the order they occurred. Rows are fed one by one
 * to CheckMaxMin, then GetDataDispRangePoints emits the points and resets. The same instance can
 * then be reused for the next pixel.
 */
using System.Collections.Generic;

namespace QuaveZa
{
    public class Class_OnePixelData
    {
        private Class_DataRow max_; //最大値
        private Class_DataRow min_; //最小値
        private Class_DataRow latest_; //最新値
        private Class_DataRow oldest_;  //最古値

        public Class_OnePixelData()
        {

        }

        public void CheckMaxMin(Class_DataRow data_)
        {
            if (data_.DataType != ENUM_DataListRowType.Value)
            {
                return;
            }

            if (oldest_ == null)
            {
                oldest_ = data_;
            }
            latest_ = data_;

            if (this.max_ == null)
            {
                // The first row sets both extremes; the comparisons below then keep it.
                this.min_ = this.max_ = data_;
            }

            // The <= and >= comparisons let later rows win ties, so equal extremes resolve to the
            // latest occurrence.
            if (max_.DataValue <= data_.DataValue)
            {
                this.max_ = data_;
            }
            if (min_.DataValue >= data_.DataValue)
            {
                this.min_ = data_;
            }
        }

        private void Reset()
        {
            this.oldest_ = this.latest_ = this.max_ = this.min_ = null;
        }
        public bool Effective
        {
            get {
                if (latest_ == null)
                {
                    return false;
                }
                return true; 
            }
        }

        public List<Class_DataDispRangePoint> GetDataDispRangePoints()
        {
            if (latest_ == null)
            {
                return null;
            }

            List<Class_DataRow> DataList_ = new List<Class_DataRow>();
            
            DataList_.Add(oldest_);

            // Equal extremes collapse to one row; otherwise DataNum decides which came first, so
            // the points follow the data's order.
            if (max_.DataValue == min_.DataValue)
            {
                DataList_.Add(max_);
            }
            else if (max_.DataNum < min_.DataNum)
            {
                DataList_.Add(max_);
                DataList_.Add(min_);
            }
            else 
            {
                DataList_.Add(min_);
                DataList_.Add(max_);
            }

            DataList_.Add(latest_);

            // Drops a row whose value equals the next one's, and steps back to recheck. Example:
            // values 5, 5, 8, 8 shrink to 5, 8.
            for (int Count_ = 0; Count_ < DataList_.Count - 1; Count_++)
            {
                if (DataList_[Count_].DataValue == DataList_[Count_ + 1].DataValue)
                {
                    DataList_.Remove(DataList_[Count_]);
                    Count_--;
                }
            }

            List<Class_DataDispRangePoint> ReturnValue = new List<Class_DataDispRangePoint>();
            foreach (Class_DataRow OneData_ in DataList_)
            {
                ReturnValue.Add(this.GetDataDispRangePoint(OneData_));
            }

            // Clears the tracked rows so Effective is false until new rows arrive.
            Reset();
            return ReturnValue;
        }
        private Class_DataDispRangePoint GetDataDispRangePoint(Class_DataRow data_)
        {
            if (data_ == null)
            {
                return null;
            }

            Class_DataDispRangePoint ReturnValue = new Class_DataDispRangePoint()
            {
                DateTime_ = data_.DateTime_,
                Value_ = data_.DataValue
            };
            return ReturnValue;
        }
    }
}
