/*
 * Reads one sensor value with the "33" command and stores it in the SenACM field of a
 * caller-supplied Class_OneACL10CTHReadData. Like the "31" and "32" commands, it is built with a
 * null base parameter and reports only through that shared object. There is no payload check
 * beyond the base class, so a non-hex payload is caught in Execution.
 */
using System;

namespace QuaveZa
{
    /// <summary>
    /// ACL-10CTH 通信コマンド
    /// </summary>
    class CommandACL10CTH_33 : Class_OneCommunicationParameter
    {
        /// <summary>
        /// Caller-owned target whose SenACM is overwritten in place.
        /// </summary>
        Class_OneACL10CTHReadData SenData_;
        /// <summary>
        /// コマンドを要求する 
        /// </summary>
        public static Class_OneCommunicationParameter GetCommand_(Class_OneACL10CTHReadData SenData)
        {
            Class_OneCommunicationParameter com = null;
            try
            {
                com = new CommandACL10CTH_33(null)
                {
                    SenData_ = SenData,
                };
            }
            catch (Exception ex)
            {

            }
            return com;
        }

        public CommandACL10CTH_33(Class_LogStickParameter baseParameter)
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
                return "33 " + "\r";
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
                header += "33 ";
                return header;
            }
        }

        protected override void Execution()
        {
            try
            {
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal)
                {
                    return;
                }

                string Interpret_str = InCommand.String_;
                Interpret_str = Interpret_str.Substring(3);
                Interpret_str = Interpret_str.Replace("\r", "");
                
                // Example: payload "00FF" stores 255. A non-hex payload throws, the exception is
                // caught, SenACM keeps its old value and CompletedFlag is still set.
                this.SenData_.SenACM = Convert.ToInt32(Interpret_str, 16);
                return;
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
