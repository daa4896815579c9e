/*
 * A further level of grouping: a list of Class_AllData groups with its own info object. CsvSaved
 * and DataCount follow the same pattern as Class_AllData, one level up. Insertion uses plain
 * List.Add, so no DataNumber is assigned here.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace QuaveZa
{
    public class Class_PerBlockAllData : List<Class_AllData>
    {
        /// <summary>情報クラス</summary>
        public Class_DataInfomation DataInfomation { get; set; }

        /// <summary>インスタンス</summary>
        /// <param name="info_">情報クラス</param>
        public Class_PerBlockAllData(Class_DataInfomation info_)
        {
            DataInfomation = info_;
        }

        /// <summary>
        /// CSV保存済み
        /// </summary>
        public bool CsvSaved
        {
            get
            {
                // Checks only each group's own info flag, not the channels inside it. The setter
                // likewise leaves channel flags untouched.
                if (!DataInfomation.CsvSaved) return false;
                foreach (Class_AllData ad in this)
                {
                    if (!ad.DataInfomation.CsvSaved) return false;
                }                
                return true;
            }
            set
            {
                DataInfomation.CsvSaved = value;
                foreach (Class_AllData ad in this)
                {
                    ad.DataInfomation.CsvSaved = value;
                }
            }
        }

        /// <summary>
        /// 最大データ数
        /// </summary>
        public int DataCount
        {
            get
            {
                // The longest channel across all groups, or 0 when the list is empty.
                int num_ = 0;
                foreach (Class_AllData ad in this)
                {
                    if (num_ < ad.DataCount) num_ = ad.DataCount;

                }
                return num_;
            }

        }
    }
}
