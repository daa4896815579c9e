/*
 * Holds linear correction settings. Each Class_CV_One maps a raw reading to value times slope plus
 * intercept, clamps the result to upper and lower limits, and can undo that mapping.
 * Class_CorrectionValue groups seven such settings: five ACM channels, TEMP and HUMI.
 * Class_CorrectionValue8ch keeps eight of those groups plus eight integer zero-offset records,
 * both looked up by channel index, and its TEMP and HUMI shortcuts always read channel 0.
 * Class_ACMCount is a plain holder of three integer properties that start at zero.
 */
using System.Collections.Generic;

namespace QuaveZa
{
    public class Class_ACMCount
    {
        public int Rainfall
        {
            get;
            set;
        }

        public int Wet
        {
            get;
            set;
        }

        public int Drying
        {
            get;
            set;
        }

        public Class_ACMCount()
        {
            Rainfall = 0;
            Wet = 0;
            Drying = 0;
        }
    }

    public class Class_CorrectionValue8ch 
    {
        /// <summary>
        /// These two lists run in parallel: index ch in each refers to the same channel, and the
        /// constructor fills both with eight entries.
        /// </summary>
        private List<Class_CorrectionValue> __CorrectionValue = new List<Class_CorrectionValue>();
        private List<Class_ZeroCorrectionValue> __ZeroCorrectionValue = new List<Class_ZeroCorrectionValue>();

        public Class_CorrectionValue8ch()
        {
            // ACM and ACM_Zero accept only indexes 0 to 7; any other index throws
            // ArgumentOutOfRangeException from the list indexer.
            int table_count = 8;

            for (int i = 0; i < table_count; i++)
            {
                __CorrectionValue.Add(GetNewACMCorrectionValue());
                __ZeroCorrectionValue.Add(new Class_ZeroCorrectionValue());
            }
        }

        /// <summary>
        /// The five ACM entries start with slope 1 and intercept 1, whereas Class_CV_One's own
        /// default intercept is 0; TEMP and HUMI keep the defaults set by Class_CorrectionValue.
        /// With these values, ACM1.GetConvValue(10) gives 10 * 1 + 1 = 11.
        /// </summary>
        public static Class_CorrectionValue GetNewACMCorrectionValue()
        {
            var CV = new Class_CorrectionValue();

            // This is a chained assignment: the intercept is set to 1, and that value is then
            // assigned to the slope.
            CV.ACM1.CV_Slope = CV.ACM1.CV_Intercept = 1;
            CV.ACM2.CV_Slope = CV.ACM2.CV_Intercept = 1;
            CV.ACM3.CV_Slope = CV.ACM3.CV_Intercept = 1;
            CV.ACM4.CV_Slope = CV.ACM4.CV_Intercept = 1;
            CV.ACM5.CV_Slope = CV.ACM5.CV_Intercept = 1;

            return CV;
        }
        /// <summary>
        /// Returns the stored object itself, so changes made through the result change that
        /// channel's settings.
        /// </summary>
        public Class_CorrectionValue ACM(int ch)
        {
            return __CorrectionValue[ch];
        }
        public Class_ZeroCorrectionValue ACM_Zero(int ch)
        {
            return __ZeroCorrectionValue[ch];
        }

        /// <summary>
        /// Shortcut to channel 0's temperature setting; TEMP and HUMI of channels 1 to 7 are
        /// reachable only through ACM(ch).
        /// </summary>
        public Class_CV_One CV_TEMP
        {
            get
            {
                return __CorrectionValue[0].TEMP;
            }
        }
        public Class_CV_One CV_HUMI
        {
            get
            {
                return __CorrectionValue[0].HUMI;
            }
        }
    }
    /// <summary>
    /// Four integer offsets per channel, all starting at 0 by default initialisation; unlike
    /// Class_CorrectionValue, there is no ACM5 entry.
    /// </summary>
    public class Class_ZeroCorrectionValue
    {
        public int ACM1
        {
            get;
            set;
        }

        public int ACM2
        {
            get;
            set;
        }

        public int ACM3
        {
            get;
            set;
        }

        public int ACM4
        {
            get;
            set;
        }

        public Class_ZeroCorrectionValue()
        {
        }
    }

    /// <summary>
    /// The seven settings are created once in the constructor. The properties are get-only, so
    /// callers can change the objects but cannot replace them.
    /// </summary>
    public class Class_CorrectionValue
    { 
        private Class_CV_One __ACM1;
        private Class_CV_One __ACM2;
        private Class_CV_One __ACM3;
        private Class_CV_One __ACM4;
        private Class_CV_One __ACM5;
        private Class_CV_One __TEMP;
        private Class_CV_One __HUMI;

        public Class_CV_One ACM1
        {
            get
            {
                return __ACM1;
            }
        }

        public Class_CV_One ACM2
        {
            get
            {
                return __ACM2;
            }
        }

        public Class_CV_One ACM3
        {
            get
            {
                return __ACM3;
            }
        }

        public Class_CV_One ACM4
        {
            get
            {
                return __ACM4;
            }
        }

        public Class_CV_One ACM5
        {
            get
            {
                return __ACM5;
            }
        }

        public Class_CV_One TEMP
        {
            get
            {
                return __TEMP;
            }
        }
        public Class_CV_One HUMI
        {
            get
            {
                return __HUMI;
            }
        }

        public Class_CorrectionValue()
        {
            __ACM1 = new Class_CV_One();
            __ACM2 = new Class_CV_One();
            __ACM3 = new Class_CV_One();
            __ACM4 = new Class_CV_One();
            __ACM5 = new Class_CV_One();

            __TEMP = new Class_CV_One();
            __HUMI = new Class_CV_One();

            // Temperature and humidity intercepts show 2 decimal places instead of the default 3.
            __TEMP.CV_Intercept_DecimalPlace = 2;

            __HUMI.CV_Intercept_DecimalPlace = 2;
            // Humidity results are clamped to 0..100 by GetConvValue. For example, a raw 98 with
            // slope 1 and intercept 5 gives 103, which is returned as 100. All other settings keep
            // the full double range.
            __HUMI.CV_UpperLimit = 100;
            __HUMI.CV_LowerLimit = 0;
        }

    }

    /// <summary>
    /// One correction of the form y = x * CV_Slope + CV_Intercept, with a clamp range and display
    /// precision for each coefficient.
    /// </summary>
    public class Class_CV_One
    {
        /// <summary>
        /// 上限
        /// </summary>
        public double CV_UpperLimit
        {
            get;
            set;
        }

        /// <summary>
        /// 下限
        /// </summary>
        public double CV_LowerLimit
        {
            get;
            set;
        }

        /// <summary>
        /// 傾き
        /// </summary>
        public double CV_Slope
        {
            get;
            set;
        }

        /// <summary>
        /// 切片
        /// </summary>
        public double CV_Intercept
        {
            get;
            set;
        }

        /// <summary>
        /// 傾き小数点以下表示桁数
        /// </summary>
        public int CV_Slope_DecimalPlace
        {
            get;
            set;
        }

        /// <summary>
        /// 切片小数点以下表示桁数
        /// </summary>
        public int CV_Intercept_DecimalPlace
        {
            get;
            set;
        }

        public Class_CV_One()
        {
            CV_Slope = 1;
            CV_Intercept = 0;
            CV_Slope_DecimalPlace = 3;
            CV_Intercept_DecimalPlace = 3;
            // Double.MinValue is the most negative double, so by default no finite result is
            // clamped.
            CV_UpperLimit = System.Double.MaxValue;
            CV_LowerLimit = System.Double.MinValue;
        }

        /// <summary>
        /// Copies the slope, the intercept and both decimal-place counts but not the limits, so the
        /// target keeps its own clamp range (0..100 for HUMI).
        /// </summary>
        public void SetValue(Class_CV_One Value)
        {
            CV_Slope = Value.CV_Slope;
            CV_Intercept = Value.CV_Intercept;
            CV_Slope_DecimalPlace = Value.CV_Slope_DecimalPlace;
            CV_Intercept_DecimalPlace = Value.CV_Intercept_DecimalPlace;
        }

        /// <summary>
        /// 補正値を考慮した値
        /// </summary>
        public double GetConvValue(double baseval)
        {
            // Example: slope 1.02, intercept -0.5 and baseval 20 give 20.4 - 0.5 = 19.9.
            var cv_val = baseval * CV_Slope + CV_Intercept;

            // The lower limit is checked first, so if the lower limit is set above the upper one,
            // the upper-limit check decides the result.
            if (cv_val < CV_LowerLimit)
            {
                cv_val = CV_LowerLimit;
            }
            if (cv_val > CV_UpperLimit)
            {
                cv_val = CV_UpperLimit;
            }

            return cv_val;
        }

        /// <summary>
        /// 補正値考慮した値から　補正前の値を逆算する
        /// </summary>
        public double GetReConvValue(double cv_val)
        {
            // Inverse of GetConvValue without the clamp: 19.9 with slope 1.02 and intercept -0.5
            // gives 20.4 / 1.02 = 20. A value that was clamped does not map back to its input, and
            // slope 0 yields infinity or NaN under double division.
            return (cv_val - CV_Intercept) / CV_Slope;
        }
    }
}
