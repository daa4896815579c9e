/*
 * Sends the "17 " command and, when the reply is classified as Normal, sets the logger's status to
 * Rec. Nothing after the reply header is read, so only the reply's classification decides whether
 * the status changes.
 */
using System;
namespace QuaveZa
{
    class CommandACL10CTH_17 : Class_OneCommunicationParameter
    {
        #region ★★★★★★★★★ static ★★★★★★★★★
        /// <summary>
        /// コマンド取得
        /// </summary>
        public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter)
        {
            // Returns null instead of throwing if construction fails.
            try
            {
                return new CommandACL10CTH_17(baseParameter);
            }
            catch (Exception)
            {
            }
            return null;

        }
        #endregion
        #region ★★★★★★★★★ Instance ★★★★★★★★★
        public CommandACL10CTH_17(Class_LogStickParameter baseParameter) : base(baseParameter) { }
        #endregion
        #region ★★★★★★★★★ プロパティ ★★★★★★★★★

        #endregion
        #region ★★★★★★★★★ オーバーライド ★★★★★★★★★
        protected override Class_MyByteArray OutCommand
        {
            get
            {
                return "17 \r";
            }
        }
        protected override Class_ListMyByteArray Res_Header
        {
            get
            {
                return new Class_ListMyByteArray() + ("17 ");
            }
        }

        protected override void Execution()
        {
            try
            {

                if (ReceivedDataType != ENUM_ReceivedDataType.Normal) return;
                // The status changes only here. A reply of any other type leaves it as it was, and
                // CompletedFlag is still set.
                BaseParameter.Status_ = Class_ParameterStat.Rec;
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
