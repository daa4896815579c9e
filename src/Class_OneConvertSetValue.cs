/*
 * One side of a conversion: a name, a unit and an upper/lower bound pair. Class_ConvertSetValue
 * takes one for the base range and one for the converted range, and divides their WidthUpperLower
 * values to get its slope.
 */
using System;

namespace QuaveZa
{
    /// <summary>データ変換設定値</summary>
    [Serializable]
    public class Class_OneConvertSetValue
    {
        /// <summary>単位</summary>
        public string Unit { get; set; }
        /// <summary>名称</summary>
        public string Name { get; set; }
        /// <summary>上限値</summary>
        public decimal Upper { get; set; }
        /// <summary>下限値</summary>
        public decimal Lower { get; set; }
        /// <summary>インスタンス</summary>
        public Class_OneConvertSetValue()
        {
            // The default range 0..100 has width 100.
            Name = "";
            Unit = "";
            Upper = 100;
            Lower = 0;
        }


        /// <summary>インスタンス</summary>
        /// <param name="nam_">名称</param>
        /// <param name="uni_">単位</param>
        /// <param name="up_">上限値</param>
        /// <param name="lo_">下限値</param>
        public Class_OneConvertSetValue(string nam_, string uni_, decimal up_, decimal lo_)
        {
            Name = nam_;
            Unit = uni_;
            Upper = up_;
            Lower = lo_;

        }

        /// <summary>上限と下限の幅</summary>
        public decimal WidthUpperLower
        {
            get
            {
                // 100 and 0 give 100. Equal bounds give 0, which makes the slope division fail,
                // and a Lower above Upper gives a negative width.
                return Upper - Lower;
            }
        }

        /// <summary>ディープコピー</summary>
        /// <returns>複写</returns>
        public Class_OneConvertSetValue GetDeepCopy()
        {
            // A new instance with the same four values.
            return new Class_OneConvertSetValue(Name, Unit, Upper, Lower);
        }

        /// <summary>値の上書き</summary>
        /// <param name="value">代入値</param>
        public void SetValue(Class_OneConvertSetValue value)
        {
            // With a null value every read throws and is swallowed, leaving this instance
            // unchanged.
            try { Name = value.Name; } catch { }
            try { Unit = value.Unit; } catch { }
            try { Upper = value.Upper; } catch { }
            try { Lower = value.Lower; } catch { }
        }

        /// <summary>等値比較</summary>
        /// <param name="value">比較値</param>
        /// <returns>比較結果</returns>
        public bool SameCheck(Class_OneConvertSetValue value)
        {
            // Strings compare by content. Decimals compare numerically, so 1.0 equals 1.00.
            if (Name != value.Name) return false;
            if (Unit != value.Unit) return false;
            if (Upper != value.Upper) return false;
            if (Lower != value.Lower) return false;
            return true;
        }
    }
}
