/*
 * One channel of time-stamped rows together with its info object. Add keeps timestamps
 * non-decreasing, numbers rows from 1, and updates the indices of the smallest and largest value
 * and of the earliest and latest row as each row arrives. Add also marks the info as not yet saved
 * to CSV. Clear resets those indices, and the row getters return null while an index is -1.
 */
using System;
using System.Collections.Generic;

namespace QuaveZa
{
    [Serializable]
    public class Class_Data : List<Class_DataRow>
    {
        #region//変数        
        /// <summary>計測値の最大値のインデックス情報</summary>
        private int ValueMaxIndex = -1;
        /// <summary>計測値の最小値のインデックス情報</summary>
        private int ValueMinIndex = -1;
        /// <summary>時間の最大値のインデックス情報</summary>
        private int DateTimeMaxIndex = -1;
        /// <summary>時間の最小値のインデックス情報</summary>
        private int DateTimeMinIndex = -1;
        /// <summary>Class_DataInfomationのインスタンス</summary>
        private Class_DataInfomation __DataInfomation__;

        #endregion

        #region//初期化

        /// <summary>
        /// The info object is kept by reference, so whoever passed it sees later changes such as
        /// CsvSaved.
        /// </summary>
        public Class_Data(Class_DataInfomation info_)
        {
            __DataInfomation__ = info_;
            // Calls the hiding Clear so all four indices start at -1.
            this.Clear();
        }

        #endregion

        #region//public

        /// <summary>情報クラス</summary>
        public Class_DataInfomation DataInfomation
        {
            get
            {
                return __DataInfomation__;
            }
        }


        /// <summary>
        /// この統合データのクリアー
        /// </summary>
        public new void Clear()
        {
            ValueMaxIndex = -1;
            ValueMinIndex = -1;
            DateTimeMaxIndex = -1;
            DateTimeMinIndex = -1;
            base.Clear();
        }

        /// <summary>
        /// この統合データの平均値
        /// </summary>
        public decimal ValueAverage
        {
            get
            {
                decimal total_=0;
                int count_=0;
                for (int i = 0; i < this.Count; i++)
                {
                    // Rows typed Invalid are skipped. For values 2 and 4 plus an Invalid 100, the
                    // result is 3. An empty or all-Invalid list returns 0.
                    if (this[i].DataType != ENUM_DataListRowType.Invalid)
                    {
                        total_ += this[i].DataValue;
                        count_++;
                    }
                }
                if (count_<=0) return 0;
                return total_/(decimal)count_;
            }
        }

        /// <summary>
        /// この統合データの最大値
        /// </summary>
        public Class_DataRow ValueMax
        {
            get
            {
                // Null until the first Value-type row is added.
                if (ValueMaxIndex < 0) return null;
                return this[this.ValueMaxIndex];
            }
        }

        /// <summary>
        /// この統合データの最小値
        /// </summary>
        public Class_DataRow ValueMin
        {
            get
            {
                if (ValueMinIndex < 0) return null;
                return this[this.ValueMinIndex];
            }
        }

        /// <summary>
        /// この統合データの発生時期の最大値
        /// </summary>
        public Class_DataRow DateTimeMax
        {
            get
            {
                if (DateTimeMaxIndex < 0) return null;
                return this[this.DateTimeMaxIndex];
            }
        }

        /// <summary>
        /// この統合データの発生時期の最小値
        /// </summary>
        public Class_DataRow DateTimeMin
        {
            get
            {
                if (DateTimeMinIndex < 0) return null;
                return this[this.DateTimeMinIndex];
            }
        }

        /// <summary>
        /// この時系列データの数
        /// </summary>
        public int DataCount
        {
            get
            {
                return this.Count;
            }
        }

        /// <summary>
        /// この統合データに、時系列データを追加
        /// </summary>
        /// <param name="add_data">追加したい時系列データ</param>
        public new void Add(Class_DataRow add_data)
        {
            try
            {
                if (Count > 0)
                {
                    // A row older than the last one takes the last row's timestamp. If the last
                    // row is at 10:00:05 and the new one at 10:00:03, the new one is stored at
                    // 10:00:05, which keeps the list in time order.
                    if (add_data.DateTime_.Ticks < this[Count - 1].DateTime_.Ticks)
                    {
                        add_data.DateTime_ = this[Count - 1].DateTime_;
                    }
                }
            }
            catch (Exception)
            {
            }

            // Only Value-type rows take part in min/max. The strict comparisons keep the earlier
            // index on ties.
            switch (add_data.DataType)
            {
                case ENUM_DataListRowType.Value:
                    if (this.ValueMax == null)
                    {
                        // The first value row becomes both maximum and minimum.
                        ValueMaxIndex = ValueMinIndex = this.Count;
                    }
                    else
                    {
                        if (ValueMax.DataValue < add_data.DataValue) ValueMaxIndex = this.Count;
                        if (ValueMin.DataValue > add_data.DataValue) ValueMinIndex = this.Count;
                    }
                    break;
            }

            // The first row of any type is the earliest and the newest is always the latest, which
            // holds because timestamps never decrease.
            if (DateTimeMin == null) DateTimeMinIndex = this.Count;
            DateTimeMaxIndex = this.Count;
            // DataNum becomes the 1-based position, replacing whatever the caller set.
            add_data.DataNum = Count + 1;
            // Any addition marks the channel as unsaved.
            __DataInfomation__.CsvSaved = false;
            base.Add(add_data);
        }


        /// <summary>Class_DataRowの追加(演算子)</summary>
        /// <param name="data_">データ統合情報格納先クラス</param>
        /// <param name="data_row">データ時系列情報格納先クラス</param>
        /// <returns>データ統合情報格納先クラス</returns>
        public static Class_Data operator +(Class_Data data_, Class_DataRow data_row)
        {
            // Changes and returns the left operand.
            data_.Add(data_row);
            return data_;
        }

        /// <summary>
        /// この統合格納先の計測値の幅
        /// </summary>
        public decimal ValueRange
        {
            get
            {
                // Returns -1 when there are no value rows, which keeps it apart from a single
                // value's range of 0. For a maximum of 7 and a minimum of 3 it returns 4.
                if (ValueMax == null) return -1;
                return ValueMax.DataValue - ValueMin.DataValue;
            }
        }

        /// <summary>
        /// この統合格納先のDeepCopy
        /// </summary>
        /// <returns>DeepCopyされた統合格納先</returns>
        public Class_Data GetDeepCopy()
        {
            // `as` yields null if the copy is not a Class_Data.
            return Tools.DeepCopy(this) as Class_Data;
        }

        /// <summary>
        /// 先頭のデータ
        /// </summary>
        public Class_DataRow FirstData
        {
            get
            {
                // Returns null on an empty list, and so does LatestData.
                if (DataCount <= 0) return null;
                return this[0];
            }
        }

        /// <summary>
        /// 最新のデータ
        /// </summary>
        public Class_DataRow LatestData
        {
            get
            {
                if (DataCount <= 0) return null;
                return this[DataCount - 1];
            }
        }

        #endregion
    }
}
