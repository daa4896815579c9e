/*
 * Event data pairing an index with an Enum_DispChangeMode value.
 */
using System;

namespace QuaveZa
{
    public class GraphDrawDispChangeModeChangeEventArgs : EventArgs 
    {
        public int Index;
        public Enum_DispChangeMode DispChangeMode;
    }
}
