/*
 * Event data holding the new index that Class_AllGraphData's SelectedIndex setter raises.
 */
using System;

namespace QuaveZa
{
    public class SelectedIndexChangeEventArgs : EventArgs
    {
        public int Index;
    }
}
