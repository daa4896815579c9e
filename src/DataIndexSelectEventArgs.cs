using System;

namespace QuaveZa
{
    /// <summary>
    /// データインデックス選択イベント引数
    /// </summary>
    public class DataIndexSelectEventArgs : EventArgs
    {
        /// <summary>
        /// 選択されたインデックス
        /// </summary>
        public int Index;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="index_">選択されたインデックス</param>
        public DataIndexSelectEventArgs(int index_)
        {
            // Stored as given with no range check, so handlers must validate it against their own
            // data.
            Index = index_;
        }
    }
}
