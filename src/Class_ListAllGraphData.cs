/*
 * A list of graph collections, such as GetSplit_ID returns; MaxCount gives the size of the largest
 * collection, or 0 when the list is empty.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuaveZa
{
    public class Class_ListAllGraphData : List<Class_AllGraphData>
    {
        public int MaxCount
        {
            get
            {
                int MaxCount_ = 0;

                foreach (Class_AllGraphData OneData_ in this)
                {
                    if (MaxCount_ < OneData_.Count)
                    {
                        MaxCount_ = OneData_.Count;
                    }
                }

                return MaxCount_;
            }
        }

        public Class_ListAllGraphData()
        {

        }
    }
}
