/*
 * Reads the battery voltage with the "45" command. The hex payload is scaled by 1.17 / 65535 * 23
 * / 3, rounded to one decimal place and stored in BaseParameter.BatteryLevel. A non-hex payload or
 * any other exception leaves BatteryLevel unchanged, and CompletedFlag is set either way.
 */
using System;

namespace QuaveZa
{
    /// <summary>
    /// ACL-10CTH 通信コマンド
    /// </summary>
    class CommandACL10CTH_45 : Class_OneCommunicationParameter
    {
        /// <summary>
        /// コマンドを要求する 
        /// </summary>
        public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter)
        {
            Class_OneCommunicationParameter com = null;
            try
            {
                com = new CommandACL10CTH_45(baseParameter);
            }
            catch (Exception ex)
            {

            }
            return com;
        }

        public CommandACL10CTH_45(Class_LogStickParameter baseParameter)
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
                return "45 " + "\r";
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
                header += "45 ";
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
                // Example: payload "8000" (32768) gives about 4.4851.
                battery_v = data_D * 1.17M / 65535.0M * 23.0M / 3.0M;

                // 小数点２位以下は無視
                battery_v *= 10.0M;
                // Convert.ToInt32 on a decimal rounds to the nearest integer with ties to even,
                // not by truncation. So 44.851 becomes 45, and 4.5 is stored.
                battery_v = (decimal)Convert.ToInt32(battery_v);
                battery_v /= 10.0M;

                BaseParameter.BatteryLevel = battery_v;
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
