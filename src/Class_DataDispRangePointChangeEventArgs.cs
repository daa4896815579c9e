/*
 * Carries how far a display centre moved, as a value and a tick width.
 */
using System;

namespace QuaveZa
{
    public class Class_DataDispRangePointChangeEventArgs : EventArgs
    {
        public decimal ValueShiftWidth;
        public Int64 DateTimeShiftWidth;
    }
}
