/*
 * Holds readings from the device, each with a number, a time, and sensor temperature, humidity and
 * ACM values. It also defines a list type whose + operator appends records.
 */
using System;

namespace QuaveZa
{
    public class Class_OneACL10CTHReadData
    {
        public int Number { get; set; }
        public DateTime ReadDateTime { get; set; }
        public int SenTemp { get; set; }
        public int SenHumi { get; set; }
        public int SenACM { get; set; }
        public ENUM_DataListRowType DataType { get; set; }

        public Class_OneACL10CTHReadData()
        {
            // New records start as Invalid with number 0.
            DataType = ENUM_DataListRowType.Invalid;
            Number = 0;
        }
    }

    public class Class_ACL10CTHReadDataList : System.Collections.Generic.List<Class_OneACL10CTHReadData>
    {
        public static Class_ACL10CTHReadDataList operator +(Class_ACL10CTHReadDataList data_, Class_OneACL10CTHReadData add_data)
        {
            // Adds the record to the left-hand list itself and returns that list, so list +=
            // record grows the same instance rather than a copy. A null list throws here.
            data_.Add(add_data);

            return data_;
        }
    }
}
