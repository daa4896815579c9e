using System;
using System.Collections.Generic;

namespace QuaveZa
{
    /// <summary> 一行分パラメータ </summary>
    public class Class_OneACL100CTHReadData
    {
        /// <summary> 行番号 </summary>
        public int Number { get; set; }
        /// <summary> 取得時期 </summary>
        public DateTime ReadDateTime { get; set; }
        /// <summary> 内部温度 </summary>
        public int SenTemp { get; set; }
        /// <summary> 内部湿度 </summary>
        public int SenHumi { get; set; }
        /// <summary> 照度配列  </summary>
        public int[] SenACM { get; set; }
        /// <summary> データタイプ </summary>
        public ENUM_DataListRowType DataType { get; set; }

        /// <summary>
        /// A new row starts Invalid with number 0, so rows never filled in can be told apart from
        /// recorded ones.
        /// </summary>
        public Class_OneACL100CTHReadData()
        {
            // Always eight slots, one per sensor channel, indexed 0 to 7.
            SenACM = new int[8];
            DataType = ENUM_DataListRowType.Invalid;
            Number = 0;
        }
    }

    /// <summary> Class_OneACL100CTHReadData　リスト用 演算子定義有 </summary>
    public class Class_ACL100CTHReadDataList : List<Class_OneACL100CTHReadData>
    {
        /// <summary> リストに１行追加 </summary>
        public static Class_ACL100CTHReadDataList operator +(Class_ACL100CTHReadDataList data_, Class_OneACL100CTHReadData add_data)
        {
            // Adds to the list passed in and returns that same list, so "list = list + row"
            // changes the original list and does not copy it.
            data_.Add(add_data);
            return data_;
        }
    }
}
