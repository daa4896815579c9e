/*
 * Collects screen points for one line, dropping a point equal to the last one added. It hands the
 * points out as an array and empties itself, so the same instance can gather the next line.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace QuaveZa
{
    public class Class_OneLinePoints : List<Point>
    {
        public Class_OneLinePoints()
        {
        }
        /// <summary>
        /// Copies the points, then clears the list, so later adds do not touch the returned array.
        /// </summary>
        public Point[] GetOneLinePointsArray()
        {
            Point[] Array = new Point[this.Count];
            for (int i = 0; i < Array.Length; i++)
            {
                Array[i] = this[i];
            }
            this.Clear();

            return Array;
        }
        public void AddPoint(Point add_point)
        {
            //同一地点をグラフ表示しても意味がないので、座標だけで比較して追加してる。
            if (this.Count > 0)
            {
                // Only consecutive repeats are dropped: (3,5),(3,5),(4,5),(3,5) keeps
                // (3,5),(4,5),(3,5).
                if (this[this.Count - 1].X == add_point.X)
                {
                    if (this[this.Count - 1].Y == add_point.Y)
                    {
                        //最終追加点と追加したい点の座標が同じなら捨てる
                        return;
                    }
                }
            }
            this.Add(add_point);
        }
    }
}
