/*
 * Builds a fixed list of time spans, each a count of a Class_DateTimeUnit. The list runs from
 * milliseconds through seconds, minutes, hours and days to months, with counts rising within each
 * unit. Each row turns itself into ticks by multiplying its count by the unit's tick length. The
 * static constructor fills the table once, before the class is first used. Nothing here changes
 * the rows afterwards.
 */
using System;
using System.Collections.Generic;

namespace QuaveZa
{
    /// <summary>
    /// Read-only pair of a count and a unit; both are fixed by the constructor.
    /// </summary>
    public class Class_DateTimeScaleTableRow
    {
        Class_DateTimeUnit date_time_unit_;
        Int64 value_;

        public Class_DateTimeScaleTableRow(Int64 Value_, Class_DateTimeUnit DateTimeUnit_)
        {
            this.date_time_unit_ = DateTimeUnit_;
            this.value_ = Value_;

        }
        public Class_DateTimeUnit DateTimeUnit
        {
            get
            {
                return this.date_time_unit_;
            }
        }
        public Int64 Value_
        {
            get
            {
                return this.value_;
            }
        }
        /// <summary>
        /// Example: the row (15, Second) gives 15 times the Second unit's Ticks. The long
        /// multiplication is unchecked.
        /// </summary>
        public long Ticks
        {
            get
            {
                return this.value_ * this.date_time_unit_.Ticks;
            }
        }

    }

    static class Class_DateTimeScaleTable
    {
        /// <summary>
        /// Public and static, so every caller reads the same list and sees any change another
        /// caller makes to it.
        /// </summary>
        public static List<Class_DateTimeScaleTableRow> DateTimeScaleTable;
        /// <summary>
        /// Runs once, before the first access to DateTimeScaleTable.
        /// </summary>
        static Class_DateTimeScaleTable()
        {
            DateTimeScaleTable = new List<Class_DateTimeScaleTableRow>() ;

            DateTimeScaleTable.Clear();

            //ミリ秒単位
            DateTimeScaleTable.Add(new Class_DateTimeScaleTableRow(1, Class_DateTimeUnit.Millisecond ));
            DateTimeScaleTable.Add(new Class_DateTimeScaleTableRow(2, Class_DateTimeUnit.Millisecond));
            DateTimeScaleTable.Add(new Class_DateTimeScaleTableRow(5, Class_DateTimeUnit.Millisecond));
            DateTimeScaleTable.Add(new Class_DateTimeScaleTableRow(10, Class_DateTimeUnit.Millisecond));
            DateTimeScaleTable.Add(new Class_DateTimeScaleTableRow(15, Class_DateTimeUnit.Millisecond));
            DateTimeScaleTable.Add(new Class_DateTimeScaleTableRow(30, Class_DateTimeUnit.Millisecond));

            //秒
            DateTimeScaleTable.Add(new Class_DateTimeScaleTableRow(1, Class_DateTimeUnit.Second));
            DateTimeScaleTable.Add(new Class_DateTimeScaleTableRow(2, Class_DateTimeUnit.Second));
            DateTimeScaleTable.Add(new Class_DateTimeScaleTableRow(5, Class_DateTimeUnit.Second));
            DateTimeScaleTable.Add(new Class_DateTimeScaleTableRow(10, Class_DateTimeUnit.Second));
            DateTimeScaleTable.Add(new Class_DateTimeScaleTableRow(15, Class_DateTimeUnit.Second));
            DateTimeScaleTable.Add(new Class_DateTimeScaleTableRow(30, Class_DateTimeUnit.Second));

            //分単位
            DateTimeScaleTable.Add(new Class_DateTimeScaleTableRow(1, Class_DateTimeUnit.Minute));
            DateTimeScaleTable.Add(new Class_DateTimeScaleTableRow(2, Class_DateTimeUnit.Minute));
            DateTimeScaleTable.Add(new Class_DateTimeScaleTableRow(3, Class_DateTimeUnit.Minute));
            DateTimeScaleTable.Add(new Class_DateTimeScaleTableRow(4, Class_DateTimeUnit.Minute));
            DateTimeScaleTable.Add(new Class_DateTimeScaleTableRow(6, Class_DateTimeUnit.Minute));
            DateTimeScaleTable.Add(new Class_DateTimeScaleTableRow(12, Class_DateTimeUnit.Minute));

            //時間単位
            DateTimeScaleTable.Add(new Class_DateTimeScaleTableRow(1, Class_DateTimeUnit.Hour));
            DateTimeScaleTable.Add(new Class_DateTimeScaleTableRow(2, Class_DateTimeUnit.Hour));
            DateTimeScaleTable.Add(new Class_DateTimeScaleTableRow(4, Class_DateTimeUnit.Hour));
            DateTimeScaleTable.Add(new Class_DateTimeScaleTableRow(7, Class_DateTimeUnit.Hour));

            //日単位
            DateTimeScaleTable.Add(new Class_DateTimeScaleTableRow(1, Class_DateTimeUnit.Day));
            DateTimeScaleTable.Add(new Class_DateTimeScaleTableRow(2, Class_DateTimeUnit.Day));
            DateTimeScaleTable.Add(new Class_DateTimeScaleTableRow(3, Class_DateTimeUnit.Day));
            DateTimeScaleTable.Add(new Class_DateTimeScaleTableRow(4, Class_DateTimeUnit.Day));
            DateTimeScaleTable.Add(new Class_DateTimeScaleTableRow(6, Class_DateTimeUnit.Day));

            //月単位
            DateTimeScaleTable.Add(new Class_DateTimeScaleTableRow(1, Class_DateTimeUnit.Month));
            DateTimeScaleTable.Add(new Class_DateTimeScaleTableRow(2, Class_DateTimeUnit.Month));
            DateTimeScaleTable.Add(new Class_DateTimeScaleTableRow(5, Class_DateTimeUnit.Month));
            DateTimeScaleTable.Add(new Class_DateTimeScaleTableRow(10, Class_DateTimeUnit.Month));
            DateTimeScaleTable.Add(new Class_DateTimeScaleTableRow(20, Class_DateTimeUnit.Month));
            DateTimeScaleTable.Add(new Class_DateTimeScaleTableRow(50, Class_DateTimeUnit.Month));
            DateTimeScaleTable.Add(new Class_DateTimeScaleTableRow(100, Class_DateTimeUnit.Month));
            DateTimeScaleTable.Add(new Class_DateTimeScaleTableRow(200, Class_DateTimeUnit.Month));
            DateTimeScaleTable.Add(new Class_DateTimeScaleTableRow(300, Class_DateTimeUnit.Month));

            DateTimeScaleTable.Add(new Class_DateTimeScaleTableRow(1000, Class_DateTimeUnit.Month));
            DateTimeScaleTable.Add(new Class_DateTimeScaleTableRow(2000, Class_DateTimeUnit.Month));
            DateTimeScaleTable.Add(new Class_DateTimeScaleTableRow(5000, Class_DateTimeUnit.Month));
            // The count comes from DateTime.MaxValue.Year, which makes this the widest entry in
            // the table.
            DateTimeScaleTable.Add(new Class_DateTimeScaleTableRow(DateTime.MaxValue.Year, Class_DateTimeUnit.Month));
        }
    }
}
