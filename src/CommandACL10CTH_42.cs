/*
 * Reads the logger's status byte with the "42" command and maps its bits onto
 * BaseParameter.Status_, then sets InfoReadFlag. The recording/standby choice is made first, and a
 * halt bit overrides it. The low-voltage and battery-error flags are then set on whichever status
 * object was assigned last.
 */
using System;

namespace QuaveZa
{
    /// <summary>
    /// ACL-10CTH 通信コマンド
    /// </summary>
    class CommandACL10CTH_42 : Class_OneCommunicationParameter
    {
        /// <summary>
        /// コマンドを要求する 
        /// </summary>
        public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter)
        {
            Class_OneCommunicationParameter com = null;
            try
            {
                com = new CommandACL10CTH_42(baseParameter);
            }
            catch (Exception ex)
            {

            }
            return com;
        }

        public CommandACL10CTH_42(Class_LogStickParameter baseParameter)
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
                return "42 " + "\r";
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
                header += "42 ";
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
                // 下２バイトを取得
                Interpret_str = Interpret_str.Substring(0, 2);

                //--ここから応答データ解析--//
                byte resData_U8 = (byte)Convert.ToInt32(Interpret_str, 16);

                // Example: first two characters "15" give 0x15. Bit 0 is set, so Recording_ is
                // chosen, and bit 2 is set, so Halt replaces it. Bit 3 is clear, giving LowVoltage
                // false, and bit 4 is set, giving BatteryErrorStopFlag true.
                if ((resData_U8 & 0x01) != 0)
                { // RECビットが１の場合
                    BaseParameter.Status_ = Class_ParameterStat.Recording_;
                }
                else
                {  //RECビットが0の場合
                    BaseParameter.Status_ = Class_ParameterStat.StandBy;
                }

                // HALTビットが１のときにここを避けていない
                if ((resData_U8 & 0x04) != 0)
                {
                    // RECビットが１なら、Halt時に上書きが実行された可能性がある
                    BaseParameter.Status_= Class_ParameterStat.Halt;
                }

                // These flags are written after Status_ is assigned, so they land on the final
                // status object. Setting them earlier would apply them to an object that is then
                // replaced.
                BaseParameter.Status_.LowVoltage = ((resData_U8 & 0x08) != 0);
                BaseParameter.Status_.BatteryErrorStopFlag = ((resData_U8 & 0x10) != 0);

                // Reached only when every step above succeeded, so InfoReadFlag stays unchanged
                // after a parse failure or a non-Normal reply.
                BaseParameter.InfoReadFlag = true;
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
