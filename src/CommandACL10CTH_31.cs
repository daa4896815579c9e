/*
 * Reads one temperature sensor value with the "31" command and writes it into a caller-supplied
 * Class_OneACL10CTHReadData. GetCommand_ builds the command with a null base parameter and keeps
 * only that data object, so the result is visible only through the shared object once the command
 * completes. ResHeaderFooterCheck rejects any reply whose payload is not hexadecimal, and
 * Execution then stores the parsed value in SenTemp.
 */
using System;

namespace QuaveZa
{
    /// <summary>
    /// ACL-10CTH 通信コマンド
    /// </summary>
    class CommandACL10CTH_31 : Class_OneCommunicationParameter
    {
        /// <summary>
        /// Target object owned by the caller; Execution updates its SenTemp in place rather than
        /// returning a value.
        /// </summary>
        Class_OneACL10CTHReadData SenData_;
        /// <summary>
        /// コマンドを要求する 
        /// </summary>
        public static Class_OneCommunicationParameter GetCommand_(Class_OneACL10CTHReadData SenData)
        {
            // Returns null if construction throws; the data object is attached through the
            // initializer after the constructor.
            Class_OneCommunicationParameter com = null;
            try
            {
                com = new CommandACL10CTH_31(null)
                {
                    SenData_ = SenData,
                };
            }
            catch (Exception ex)
            {

            }
            return com;
        }

        public CommandACL10CTH_31(Class_LogStickParameter baseParameter)
            : base(baseParameter)
        {
        }

        /// <summary>
        /// 受信データのチェック
        /// </summary>
        /// <returns>True:正常 False:異常</returns>
        protected override bool ResHeaderFooterCheck(Interface_CommunicationPort CommunicationPort)
        {
            if (!base.ResHeaderFooterCheck(CommunicationPort))
            {
                return false;
            }
            // データを解析
            string Interpret_str = InCommand.String_;
            // Drops the three-character "31 " header and carriage returns before a trial parse.
            // The parsed value is discarded here and parsed again in Execution.
            Interpret_str = Interpret_str.Substring(3);
            Interpret_str = Interpret_str.Replace("\r", "");
            try
            {
                int dummy = Convert.ToInt32(Interpret_str, 16);
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 時間切れ回数上限
        /// </summary>
        protected override int TimeOutCountLimit { get { return 10; } }

        /// <summary>
        /// 送信コマンド
        /// </summary>
        protected override Class_MyByteArray OutCommand
        {
            get
            {
                return "31 " + "\r";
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
                header += "31 ";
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
                
                // Example: payload "0ABC" stores 2748. Any exception here, such as one from a null
                // SenData_, is caught without changing ReceivedDataType, and CompletedFlag is
                // still set in finally.
                this.SenData_.SenTemp = Convert.ToInt32(Interpret_str, 16);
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
