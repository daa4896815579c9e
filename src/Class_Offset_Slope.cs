/*
 * Stores a double ticks value and a double value in public fields, both starting at 1.
 */
namespace QuaveZa
{
    /// <summary>
    /// 계측값 보정 정보를 제공하는 클래스 
    /// </summary>
    public class Class_Offset_Slope
    {
        public const double DefaultDateTimeTicks = 1;
        public double DateTimeTicks;

        public const double DefaultValue = 1 ;
        public double Value;

        /// <summary>
        /// 생성자
        /// </summary>
        public Class_Offset_Slope()
        {
            Reset();
        }


        /// <summary>
        /// The defaults here are 1 rather than the 0 used by Class_OffSet_Intercept; the
        /// constructor calls this to set them.
        /// </summary>
        public void Reset()
        {
            DateTimeTicks = DefaultDateTimeTicks;
            Value = DefaultValue;
        }
    }
}
