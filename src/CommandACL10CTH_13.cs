/*
 * Reads the recording start time with the "13 " command and decodes the reply body through
 * CommandACL10CTH_02.ToDateTime into RecCondition.RecStartDateTime. The body uses the same six
 * two-digit hex fields as the clock reply.
 */
using System;
namespace QuaveZa
{
    class CommandACL10CTH_13 : Class_OneCommunicationParameter
    {
        #region ★★★★★★★★★ static ★★★★★★★★★
        /// <summary>
        /// コマンド取得
        /// </summary>
        public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter)
        {
            // Construction failures become a null return.
            try
            {
                return new CommandACL10CTH_13(baseParameter);
            }
            catch (Exception)
            {
            }
            return null;

        }
        #endregion
        #region ★★★★★★★★★ Instance ★★★★★★★★★
        public CommandACL10CTH_13(Class_LogStickParameter baseParameter) : base(baseParameter) { }
        #endregion
        #region ★★★★★★★★★ プロパティ ★★★★★★★★★

        #endregion
        #region ★★★★★★★★★ オーバーライド ★★★★★★★★★
        protected override Class_MyByteArray OutCommand
        {
            get
            {
                return "13 \r";
            }
        }
        protected override Class_ListMyByteArray Res_Header
        {
            get
            {
                return new Class_ListMyByteArray() + ("13 ");
            }
        }

        protected override void Execution()
        {
            try
            {

                // Only a Normal reply changes RecStartDateTime.
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal) return;
                string s = InCommand.String_;
                s = s.Substring(3);
                s = s.Replace("\r", "");
                // A short or malformed body is not reported as an error. ToDateTime returns
                // default(DateTime), and that value overwrites the start time.
                BaseParameter.RecCondition.RecStartDateTime = CommandACL10CTH_02.ToDateTime(s);
            }
            catch (Exception) { }
            finally
            {
                CompletedFlag = true;
            }

        }

        #endregion

    }
}
