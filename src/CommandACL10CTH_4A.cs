/*
 * Reads the internal battery voltage with the "4A" command. The hex payload is scaled by 1.225 /
 * 1023 * 3.2, rounded to one decimal place and stored in BaseParameter.BatteryLevel_Internal. This
 * is separate from the BatteryLevel written by CommandACL10CTH_45.
 */
using System;

namespace QuaveZa
{
    /// <summary>
    /// ACL-10CTH 通信コマンド
    /// </summary>
    class CommandACL10CTH_4A : Class_OneCommunicationParameter
    {
        /// <summary>
        /// コマンドを要求する 
        /// </summary>
        public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter)
        {
            Class_OneCommunicationParameter com = null;
            try
            {
                com = new CommandACL10CTH_4A(baseParameter);
            }
            catch (Exception ex)
            {
            }
            return com;
        }

        public CommandACL10CTH_4A(Class_LogStickParameter baseParameter)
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
                return "4A " + "\r";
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
                header += "4A ";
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

                decimal data_D = Convert.ToDecimal(Convert.ToInt32(Interpret_str, 16));
                decimal battery_v = 0;
                // Example: payload "0200" (512) gives about 1.9619.
                battery_v = ((decimal)data_D * 1.225M / 1023.0M) * 3.2M;

                // 小数点２位以下は無視
                battery_v *= 10.0M;
                // Convert.ToInt32 rounds to the nearest integer with ties to even, so 19.619
                // becomes 20 and 2.0 is stored. On any exception the previous value stays.
                battery_v = (decimal)Convert.ToInt32(battery_v);
                battery_v /= 10.0M;

                BaseParameter.BatteryLevel_Internal = battery_v;
            }
            catch (Exception ex)
            {
            }
            finally
            {
                CompletedFlag = true;
            }
        }
    }
}
