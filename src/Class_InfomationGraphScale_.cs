/*
 * Scale rows pair a value or a date-time with an int position (Point_). Class_ValueScale picks a
 * number format whose decimal places match the step between its first two rows. Date-time rows
 * format themselves as separate date and time strings. They return an empty string if formatting
 * throws.
 */
using System;
using System.Collections.Generic;

namespace QuaveZa
{
    public class Class_ValueScaleRow
    {
        public decimal __Value___;
        public int __Point___;

        public Class_ValueScaleRow(decimal val_, int point_)
        {
            __Value___ = val_;
            __Point___ = point_;
        }

        public decimal Value_
        {
            get { return __Value___; }
        }
        public int Point_
        {
            get { return __Point___; }
        }
        public string ToString(string format_)
        {
            return this.Value_.ToString(format_);
        }
    }
    public class Class_ValueScale:List<Class_ValueScaleRow>
    {
        /// <summary>
        /// Only the first two rows set the step. Example: rows 0 and 0.25 give Diff 0.25, the
        /// string "0.25" has two digits after the point, and the result is "0.00". With fewer than
        /// two rows, or a step of 1 or more, the default format is kept. Any exception also leaves
        /// the format as it stood.
        /// </summary>
        public string GetValueFormat()
        {
            string Fomat_ = "0.##########";
            try
            {
                if (this.Count > 1)
                {
                    decimal Diff_ = this[1].Value_ - this[0].Value_;

                    if (Diff_ < 1)
                    {
                        Fomat_ = "0.";
                        string ShortDoubleString_ = Diff_.ToString("0.##########");

                        for (int Count_ = ShortDoubleString_.IndexOf('.') + 1; Count_ < ShortDoubleString_.Length; Count_++)
                        {
                            Fomat_ += "0";
                        }
                    }
                }
            }
            catch (Exception)
            {

            }
            // Falls back to the default if no zero was added after "0.".
            if (Fomat_.Length < 3)
            {
                Fomat_ = "0.##########";
            }
            return Fomat_;
        }
    }
    public class Class_DateTimeScaleRow
    {
        private DateTime __DateTime___;
        private int __Point___;

        public Class_DateTimeScaleRow(DateTime date_time, int point_)
        {
            __DateTime___ = date_time;
            __Point___ = point_;
        }

        public DateTime DateTime_
        {
            get { return __DateTime___; }
        }
        public int Point_
        {
            get { return __Point___; }
        }
        public string DateString()
        {
            try
            {
                // In a .NET custom format, "/" and ":" become the current culture's date and time
                // separators, so the text can differ between cultures.
                return this.DateTime_.ToString("yyyy/MM/dd");
            }
            catch (Exception)
            {

            }
            return "";
        }
        public string TimeString()
        {
            try
            {
                return this.DateTime_.ToString("HH:mm:ss");
            }
            catch (Exception)
            {

            }
            return "";
        }
    }
    public class Class_DateTimeScale : List<Class_DateTimeScaleRow>
    {

    }
}
