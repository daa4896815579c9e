using System;

namespace QuaveZa
{
    /// <summary>
    /// SHT1x温湿度センサーの変換 (datasheet formulas: 14-bit temperature, 12-bit humidity). The
    /// temperature offset d1 is the one for a 3.5 V supply.
    /// </summary>
    static class Class_SHT1x
    {
        private const double D1 = -39.7;
        private const double D2 = 0.01;

        public static double SHT1x_GetTempC(int sen_t)
        {
            return D1 + D2 * sen_t;
        }

        /// <summary>温度(℃)をセンサー値に戻す</summary>
        public static uint SHT1x_GetDataSenT(double temp_c)
        {
            return (uint)Math.Round((temp_c - D1) / D2);
        }

        public static void SHT1x_OneSensorData_To_DataValue(int sen_t, int sen_rh, ref double humi, ref double temp)
        {
            temp = SHT1x_GetTempC(sen_t);
            double rh_linear = -2.0468 + 0.0367 * sen_rh - 1.5955e-6 * sen_rh * sen_rh;
            humi = (temp - 25) * (0.01 + 0.00008 * sen_rh) + rh_linear;
        }
    }
}
