/*
 * Holds the intercept and slope offsets that Class_DataDispRange applies to shift and scale ranges
 * and points.
 */
namespace QuaveZa
{
    public class Class_OffSet
    {
        public void Reset() { DataDispRange.Reset(); DataDispRangeSize.Reset(); }
        public Class_OffSet_Intercept DataDispRange = new Class_OffSet_Intercept();
        public Class_Offset_Slope DataDispRangeSize = new Class_Offset_Slope();
    }
}
