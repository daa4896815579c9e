/*
 * Reads the ACM1 correction pair with the "71" command. The payload is eight hex digits.
 * InCommand_GetCV_One splits it into a slope and an intercept, and ConvCVValue turns each 16-bit
 * field into a signed value scaled by the decimal places configured on the target Class_CV_One.
 * Both results are written straight into BaseParameter.CorrectionValue.ACM1.
 */
using System;

namespace QuaveZa
{
    /// <summary>
    /// ACL-10CTH 通信コマンド
    /// </summary>
    class CommandACL10CTH_71 : Class_OneCommunicationParameter
    {
        /// <summary>
        /// コマンドを要求する 
        /// </summary>
        public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter)
        {
            Class_OneCommunicationParameter com = null;
            try
            {
                com = new CommandACL10CTH_71(baseParameter);
            }
            catch (Exception ex)
            {

            }
            return com;
        }

        public CommandACL10CTH_71(Class_LogStickParameter baseParameter)
            : base(baseParameter)
        {
        }

        /// <summary>
        /// 送信コマンド
        /// </summary>
        protected override Class_MyByteArray OutCommand
        {
            get
            {
                return "71 " + "\r";
            }
        }

        /// <summary>
        /// 応答ヘッダー
        /// </summary>
        protected override Class_ListMyByteArray Res_Header
        {
            get
            {
                Class_ListMyByteArray header = new Class_ListMyByteArray();
                header += "71 ";
                return header;
            }
        }

        protected override void Execution()
        {
            // 受信データの処理
            try
            {
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal)
                {
                    return;
                }
                string Interpret_str = InCommand.String_;
                Interpret_str = Interpret_str.Substring(3);
                Interpret_str = Interpret_str.Replace("\r", "");

                // The bool result is not checked, so a payload of the wrong length silently leaves
                // ACM1 as it was.
                InCommand_GetCV_One(Interpret_str, BaseParameter.CorrectionValue.ACM1);
            }
            catch (Exception ex)
            {
            }
            finally
            {
                CompletedFlag = true;
            }
        }

        /// <summary>
        /// コマンドから補正値を取得する 
        /// </summary>
        public static bool InCommand_GetCV_One(string Comm, Class_CV_One cv_)
        {
            string enableData_s = Comm;
            // \rと空白を削除
            enableData_s = enableData_s.Replace("\r", "");
            enableData_s = enableData_s.Replace(" ", "");
            // Returns false without touching cv_ unless exactly eight characters remain after
            // removing carriage returns and spaces.
            if (enableData_s.Length != 8)
            {   // 4 * 2 = 8
                return false;
            }

            string data_str = "";

            double[] cv_s = new double[2];
            // The first pass takes characters 0-3 as the slope using CV_Slope_DecimalPlace. The
            // second pass takes the next four as the intercept using CV_Intercept_DecimalPlace.
            for (int x = 0; x <= 1; x++)
            {
                data_str = enableData_s.Substring(0, 4);
                enableData_s = enableData_s.Substring(4, enableData_s.Length - 4);

                // Slopeのときと、Interceptのときで小数点の位置を変える
                if (x == 0)
                {
                    cv_s[x] = ConvCVValue(data_str, cv_.CV_Slope_DecimalPlace);
                }
                else
                {
                    cv_s[x] = ConvCVValue(data_str, cv_.CV_Intercept_DecimalPlace);
                }
            }
            // Both values are assigned only after both parses succeed. A non-hex field throws out
            // of the loop, leaving the old slope and intercept in place.
            cv_.CV_Slope = cv_s[0];
            cv_.CV_Intercept = cv_s[1];

            return true;
        }

        /// <summary>
        /// Treats the 16-bit field as two's complement and divides it by 10^decimal_place. Example
        /// with 2 places: "0064" gives 1.00. "FFFF" is 655.35, which is above 327.67, so it becomes
        /// -(655.36 - 655.35) = -0.01.
        /// </summary>
        private static double ConvCVValue(string valstr, int decimal_place)
        {
            double decimal_pl_D = Math.Pow(10, decimal_place);
            double plus_Half = 32767 / decimal_pl_D;
            double over_10 = 65536 / decimal_pl_D;
            double z = (double)Convert.ToInt64(valstr.Replace("\r", "").Replace(" ", ""), 16) / decimal_pl_D;
            if (z > plus_Half)
            {
                z = -(over_10 - z);
            }
            return z;
        }

    }
}
