/*
 * Groups arrays of screen points with one colour number given at construction.
 */
using System.Collections.Generic;
using System.Drawing;

namespace QuaveZa
{
    public class Class_DrawDataLinePoints : List<Point[]>
    {
        public int ColorNumber;
        public Class_DrawDataLinePoints(int color_)
        {
            ColorNumber = color_;
        }
    }
}
