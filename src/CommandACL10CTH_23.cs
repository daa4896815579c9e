/*
 * Reads the recording end point with the "23 " command. The reply body is parsed as one hex number
 * into RecCondition.EndPoint, and ReadFlag is then set. EndPoint is where CommandACL10CTH_21
 * splits an overwritten recording into two download ranges.
 */
using System;
namespace QuaveZa
{
    class CommandACL10CTH_23 : Class_OneCommunicationParameter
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
                return new CommandACL10CTH_23(baseParameter);
            }
            catch (Exception)
            {
            }
            return null;

        }
        #endregion
        #region ★★★★★★★★★ Instance ★★★★★★★★★
        public CommandACL10CTH_23(Class_LogStickParameter baseParameter) : base(baseParameter) { }
        #endregion
        #region ★★★★★★★★★ プロパティ ★★★★★★★★★

        #endregion
        #region ★★★★★★★★★ オーバーライド ★★★★★★★★★
        protected override Class_MyByteArray OutCommand
        {
            get
            {
                return "23 \r";
            }
        }
        protected override Class_ListMyByteArray Res_Header
        {
            get
            {
                return new Class_ListMyByteArray() + ("23 ");
            }
        }

        protected override void Execution()
        {
            try
            {

                // A reply that isn't Normal changes neither EndPoint nor ReadFlag.
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal) return;
                string s = InCommand.String_;
                s = s.Substring(3);
                s = s.Replace("\r", "");

                // For example, "012C" gives 300. A body that isn't hex throws here, so the next
                // line is skipped.
                BaseParameter.RecCondition.EndPoint = Convert.ToInt32(s, 16);

                // ReadFlag is set only after EndPoint has been parsed and stored.
                BaseParameter.RecCondition.ReadFlag = true;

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
