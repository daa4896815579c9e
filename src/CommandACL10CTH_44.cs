/*
 * Reads the logger's loop setting with the "44" command and writes the repeat count and record
 * mode into BaseParameter.RecCondition. CommandACL10CTH_24.Get_Communication_Parameter tests the
 * LoopCount stored here to choose between a straight read and a read split around EndPoint.
 */
using System;

namespace QuaveZa
{
    /// <summary>
    /// ACL-10CTH 通信コマンド
    /// </summary>
    class CommandACL10CTH_44 : Class_OneCommunicationParameter
    {
        /// <summary>
        /// コマンドを要求する 
        /// </summary>
        public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter)
        {
            Class_OneCommunicationParameter com = null;
            try
            {
                com = new CommandACL10CTH_44(baseParameter);
            }
            catch (Exception ex)
            {

            }
            return com;
        }

        public CommandACL10CTH_44(Class_LogStickParameter baseParameter)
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
                return "44 " + "\r";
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
                header += "44 ";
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

                // Bits 0-7 hold the repeat count and bits 8-15 the mode. Example: payload "0103"
                // gives LoopCount 3 and mode 1, so RecMode is OneTime.
                Int32 resData_U32 = Convert.ToInt32(Interpret_str, 16);
                // 繰り返し回数
                Int32 repeatCount = resData_U32 & 0xFF;
                // それ以上はない
                if (repeatCount > 4)
                {
                    // A count above 4 is stored as 0, which makes the download take the non-loop
                    // path.
                    repeatCount = 0;
                }

                BaseParameter.RecCondition.LoopCount = repeatCount;

                // 記録モード
                UInt32 mode = (UInt32)(resData_U32 >> 8 & 0xFF);
                // Shift binds tighter than &, so the mode is (value >> 8) & 0xFF. A mode of 0 maps
                // to Loop; any other value maps to OneTime.
                BaseParameter.RecCondition.RecMode = mode == 0 ? Enum_RecMode.Loop : Enum_RecMode.OneTime;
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
