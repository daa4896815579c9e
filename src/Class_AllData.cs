/*
 * Groups several Class_Data channels under one shared info object and numbers each channel by its
 * position as it is added. The implicit conversion wraps a single channel, and both + operators
 * change the left operand in place and return it. DataCount reports the longest channel. CsvSaved
 * combines the group's own flag with every channel's flag.
 */
using System.Collections.Generic;

namespace QuaveZa
{
    public class Class_AllData : List<Class_Data>
    {
        /// <summary>情報クラス</summary>
        public Class_DataInfomation DataInfomation { get; set; }

        /// <summary>インスタンス</summary>
        /// <param name="info_">情報クラス</param>
        public Class_AllData(Class_DataInfomation info_)
        {
            DataInfomation = info_;
        }

        /// <summary>
        /// The new group reuses the channel's DataInfomation object rather than a copy, and the
        /// channel gets DataNumber 0.
        /// </summary>
        public static implicit operator Class_AllData(Class_Data _data_)
        {
            Class_AllData openData_ = new Class_AllData(_data_.DataInfomation);
            openData_.Add(_data_);
            return openData_;
        }

        /// <summary>Class_Dataの追加(演算子)</summary>
        /// <param name="AllData_">データ情報格納先クラス</param>
        /// <param name="add_data">追加するデータ</param>
        /// <returns>データ情報格納先クラス</returns>
        public static Class_AllData operator +(Class_AllData AllData_, Class_Data add_data)
        {
            // `a + d` adds d to a itself, so `a` is changed even if the result is assigned
            // elsewhere.
            AllData_.Add(add_data);
            return AllData_;
        }

        /// <summary>Class_Dataの追加(演算子)</summary>
        /// <param name="AllData_">データ情報格納先クラス</param>
        /// <param name="add_data">追加するデータ</param>
        /// <returns>データ情報格納先クラス</returns>
        public static Class_AllData operator +(Class_AllData AllData_, Class_AllData add_data)
        {
            // Channels are renumbered from the left group's count. If the left holds 2 channels
            // and the right holds 3, they get 2, 3 and 4, and the same objects then sit in both
            // lists.
            foreach (Class_Data d_ in add_data){ AllData_.Add(d_); }
            return AllData_;
        }


        /// <summary>Class_Dataの追加</summary>
        /// <param name="add_data">追加するデータ</param>
        public new void Add(Class_Data add_data)
        {
            // The number is set before insertion, so it equals the channel's index. Because `new`
            // hides List.Add, calls made through a List<Class_Data> reference skip this numbering.
            add_data.DataInfomation.DataNumber = this.Count;
            base.Add(add_data);
        }

        /// <summary>
        /// 最大データ数
        /// </summary>
        public int DataCount
        {
            get
            {
                // Returns 0 for an empty group. For channels of 10 and 7 rows it returns 10.
                int num_ = 0;
                foreach (Class_Data ad in this)
                {
                    if (num_ < ad.DataCount) num_ = ad.DataCount;

                }
                return num_;
            }

        }

        /// <summary>
        /// CSV保存済み
        /// </summary>
        public bool CsvSaved
        {
            get
            {
                // The getter is true only when the group and every channel are saved. The setter
                // pushes one value to all of them.
                if (!DataInfomation.CsvSaved) return false;
                foreach (Class_Data ad in this)
                {
                    if (!ad.DataInfomation.CsvSaved) return false;
                }                
                return true;
            }
            set
            {
                DataInfomation.CsvSaved = value;
                foreach (Class_Data ad in this)
                {
                    ad.DataInfomation.CsvSaved = value;
                }
            }
        }
    }
}
