/*
 * Linearly scales raw 16-bit readings (0 to 65535) to humidity 0 to 100 and temperature -45 to
 * 130.
 */
using System;

namespace QuaveZa
{
    class Class_SHT3x
    {
        public static double GetRelativeHumidity(int sen_rh)
        {
            return 100.0 * sen_rh / (Math.Pow(2, 16) - 1);
        }

        public static double GetTemperature(int sen_t)
        {
            return -45.0 + 175.0 * sen_t / (Math.Pow(2, 16) - 1);
        }
    }
}
