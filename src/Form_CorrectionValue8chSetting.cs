/*
 * Supplies the eight-channel correction values to the base form, which builds one row per pair and
 * writes them back on Set.
 */
using System.Collections.Generic;

namespace QuaveZa
{
    /// <summary>
    /// 補正値設定 (ACL100-CTH): ACM1 to ACM4 of each of the eight channels, and the temperature and
    /// humidity corrections.
    /// </summary>
    public class Form_CorrectionValue8chSetting : Form_CorrectionValueSetting
    {
        /// <summary>
        /// Yields 34 rows: CH1 ACM1 to CH8 ACM4 in channel order, then temperature and humidity.
        /// The base form relies on this order being the same on every call.
        /// </summary>
        protected override IEnumerable<KeyValuePair<string, Class_CV_One>> Values(Class_LogStickParameter p)
        {
            Class_CorrectionValue8ch cv = p.CorrectionValue8ch;
            for (int ch = 0; ch < 8; ch++)
            {
                string name = "CH" + (ch + 1) + " ACM";
                yield return new KeyValuePair<string, Class_CV_One>(name + "1", cv.ACM(ch).ACM1);
                yield return new KeyValuePair<string, Class_CV_One>(name + "2", cv.ACM(ch).ACM2);
                yield return new KeyValuePair<string, Class_CV_One>(name + "3", cv.ACM(ch).ACM3);
                yield return new KeyValuePair<string, Class_CV_One>(name + "4", cv.ACM(ch).ACM4);
            }
            yield return new KeyValuePair<string, Class_CV_One>("温度", cv.CV_TEMP);
            yield return new KeyValuePair<string, Class_CV_One>("湿度", cv.CV_HUMI);
        }
    }
}
