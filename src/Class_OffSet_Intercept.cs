/*
 * Stores a 64-bit time value and a decimal value in public fields, both starting at zero.
 */
using System;

namespace QuaveZa
{
    /// <summary>
    /// 계측값 보정 정보를 제공하는 클래스 
    /// </summary>
    public class Class_OffSet_Intercept
    {
        public const Int64 DefaultDateTime_ = 0;
        public Int64 DateTime_;

        public const Decimal DefaultValue_ = 0;
        public Decimal Value_;

        /// <summary>
        /// 생성자
        /// </summary>
        public Class_OffSet_Intercept()
        {
            Reset();
        }


        /// <summary>
        /// The constructor calls this, and it can also return both fields to their const defaults
        /// at any later point.
        /// </summary>
        public void Reset()
        {
            DateTime_ = DefaultDateTime_;
            Value_ = DefaultValue_;
        }
    }
}
