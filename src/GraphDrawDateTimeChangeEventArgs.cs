/*
 * Event data giving a centre date-time and a width in ticks, both set by the constructor and
 * exposed as public fields.
 */
using System;

namespace QuaveZa
{
    public class GraphDrawDateTimeChangeEventArgs : EventArgs
    {
        public DateTime CenterDatetime;
        public Int64 WidthDatetimeTicks;

        public GraphDrawDateTimeChangeEventArgs(DateTime Center_date_time_,Int64 width_datetime_ticks_)
        {
            this.CenterDatetime = Center_date_time_;
            this.WidthDatetimeTicks = width_datetime_ticks_;

        }
    }
}
