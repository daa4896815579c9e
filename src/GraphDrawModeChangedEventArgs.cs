/*
 * Event data carrying one ENUM_GRAPH_DRAW_MODE, set by the constructor or the public setter.
 */
using System;

namespace QuaveZa
{
    public class GraphDrawModeChangedEventArgs : EventArgs
    {
        public ENUM_GRAPH_DRAW_MODE GraphDrawMode { get; set; }
        public GraphDrawModeChangedEventArgs(ENUM_GRAPH_DRAW_MODE graph_draw_mode)
        {
            GraphDrawMode = graph_draw_mode;
        }
    }
}
