/*
 * Reads the record mode with the "50" command and stores it in BaseParameter.RecMode. That is a
 * different member from the RecCondition.RecMode set by CommandACL10CTH_44. Non-Normal or
 * unparsable replies leave RecMode unchanged.
 */
using System;

namespace QuaveZa
{
    /// <summary>
    /// ACL-10CTH 通信コマンド
    /// </summary>
    class CommandACL10CTH_50 : Class_OneCommunicationParameter
    {
        /// <summary>
        /// コマンドを要求する 
        /// </summary>
        public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter)
        {
            Class_OneCommunicationParameter com = null;
            try
            {
                com = new CommandACL10CTH_50(baseParameter);
            }
            catch (Exception ex)
            {

            }
            return com;
        }

        public CommandACL10CTH_50(Class_LogStickParameter baseParameter)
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
                return "50 " + "\r";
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
                header += "50 ";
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

                // Only an exact 0 maps to Loop. Every other value, not only 1, maps to OneTime.
                Int32 resData_U32 = Convert.ToInt32(Interpret_str, 16);
                // val == 0で連続モード 1でフリップモード
                BaseParameter.RecMode = (resData_U32 == 0 ? Enum_RecMode.Loop : Enum_RecMode.OneTime);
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
