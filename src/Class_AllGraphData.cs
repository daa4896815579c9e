/*
 * Wraps each loaded data series in a Class_OneGraphData that shares one base display range, and
 * tracks which series is selected. The constructor adds the series in order and stamps each with
 * its list position as GraphNumber, and the selection code treats that number as the index.
 * Reading the selection falls back to a displayed series when the chosen one is hidden. Writing it
 * raises SelectedIndexChange only when the value really changes. GetSplit_ID regroups the same
 * graph objects by classification number, and the remaining properties total visibility and row
 * counts over all series.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuaveZa
{
    public class Class_AllGraphData : List<Class_OneGraphData>
    {
        /// <summary>
        /// Backing index for SelectedIndex; writing this field directly skips both the change event
        /// and the hidden-series fallback.
        /// </summary>
        public int __SelectedIndex__ = 0;
        public event SelectedIndexChangeEventHandler SelectedIndexChange;
        
        public Class_DataInfomation DataInfomation { get; set; }
        private Class_DataDispRange BaseGraphRange;

        public Class_AllGraphData(Class_AllData AllData_,
                                Class_DataDispRange data_disp_range)
        {
            this.DataInfomation = AllData_.DataInfomation;
            this.BaseGraphRange = data_disp_range;

            foreach (Class_Data OneData_ in AllData_)
            {//表示範囲格納
                Class_OneGraphData OneGraphData_ = new Class_OneGraphData(this ,OneData_, BaseGraphRange);
                // Count is read before Add, so GraphNumber always equals the index the object ends
                // up at; Select and Selected depend on that match.
                OneGraphData_.GraphNumber = this.Count;
                Add(OneGraphData_);
            }
        }
        /// <summary>
        /// Looks downward from the current index, including itself, for a displayed series, then
        /// upward; with 0 or 1 series it just resets to 0. Example: 4 series, selected 2, only
        /// series 3 shown: the first loop checks 2, 1, 0 and finds none, the second finds 3. It
        /// writes the field, so no SelectedIndexChange is raised.
        /// </summary>
        public void SetNextSelextIndex()
        {
            if( this.Count <= 1)
            {
                __SelectedIndex__ = 0;
                return;
            }

            for (int Index_ = __SelectedIndex__; Index_ >=0; Index_--)
            {
                if (this[Index_].DispEnabled)
                {
                    __SelectedIndex__ = Index_;
                    return;
                }
            }
            
            for (int Index_ = __SelectedIndex__+1; Index_ < this.Count; Index_++)
            {
                if(this[Index_].DispEnabled)
                {
                    __SelectedIndex__ = Index_;
                    return;                    
                }
            }
            
            // No series is displayed, so the selected one is switched back on; that setter calls
            // this method again, which stops at once because the current index is now visible.
            this[__SelectedIndex__].DispEnabled = true;

        }
        /// <summary>
        /// Used only by Spilt_ID_Base: an empty collection sharing this base range, with
        /// DataInfomation left unset.
        /// </summary>
        private Class_AllGraphData(
                                Class_DataDispRange data_disp_range)
        {
            this.BaseGraphRange = data_disp_range;

        }



        /// <summary>
        /// Reading can move the selection when the selected series is hidden. On an empty
        /// collection the list indexer throws.
        /// </summary>
        public int SelectedIndex
        {
            get
            {
                if (!this[__SelectedIndex__].DispEnabled)
                {
                    SetNextSelextIndex();
                }

                return __SelectedIndex__;
            }
            set
            {
                // Assigning the current value returns without raising the event.
                if (__SelectedIndex__ == value)
                {
                    return;
                }


                __SelectedIndex__ = value;

                if (SelectedIndexChange != null)
                {
                    SelectedIndexChangeEventArgs Args = new SelectedIndexChangeEventArgs();
                    Args.Index = __SelectedIndex__;
                    SelectedIndexChange(this, Args);
                }
            }
        }
        /// <summary>
        /// Goes through SelectedIndex, so it may first move the selection to a displayed series.
        /// </summary>
        public Class_OneGraphData Currently
        {
            get 
            {
                return this[this.SelectedIndex];
            }
        }
        
        public void Offset_Reset()
        {
            foreach (Class_OneGraphData OneGraphData_ in this)
            {
                OneGraphData_.Offset_Reset();
            }
        }
        /// <summary>
        /// A new group starts whenever a classification number is larger than any seen so far;
        /// smaller or equal numbers join the current group. Example: numbers 0,0,1,1,2 give
        /// [0,0],[1,1],[2], while 0,1,0 gives [0],[1,0]. The groups hold the same graph objects,
        /// whose GraphNumber and owner still refer to this collection.
        /// </summary>
        public Class_ListAllGraphData GetSplit_ID()
        {
            Class_ListAllGraphData ListAllGraphData_ = new Class_ListAllGraphData();

            int CurrentClassificationNumber_ = -1;
            Class_AllGraphData SplitAllGraphData_ = Spilt_ID_Base();

            foreach (Class_OneGraphData OneGraphData_ in this)
            {
                if (CurrentClassificationNumber_ < OneGraphData_.DataInfomation.ClassificationNumber)
                {
                    //新規作成
                    CurrentClassificationNumber_ = OneGraphData_.DataInfomation.ClassificationNumber;
                    SplitAllGraphData_ = Spilt_ID_Base();
                    ListAllGraphData_.Add(SplitAllGraphData_);
                }
                SplitAllGraphData_.Add(OneGraphData_);
            }
            return ListAllGraphData_;
        }
        private Class_AllGraphData Spilt_ID_Base()
        {
            return new Class_AllGraphData(this.BaseGraphRange);
        }
        public int DispEnabledCount
        {
            get
            {
                int Count_ = 0;
                foreach (Class_OneGraphData OneGraphData_ in this)
                {
                    if (OneGraphData_.DispEnabled)
                    {
                        Count_++;
                    }
                }

                return Count_;
            }
        }
        /// <summary>
        /// Summed in Int64 so that many int row counts together cannot overflow.
        /// </summary>
        public Int64 TotalDataCount
        {
            get
            {
                Int64 Count_ = 0;

                foreach (Class_OneGraphData OneGraphData_ in this)
                {
                    Count_ += OneGraphData_.DataCount;
                }

                return Count_;
            }
        }
    }
}
