/*
 * Reads the recording interval with the "12 " command. The whole reply body is parsed as one hex
 * number: its low byte becomes the interval value and its high byte picks the unit, which is 1
 * when the high byte is zero and 2 otherwise. Unparsable replies are swallowed and leave the
 * interval unchanged.
 */
using System;
namespace QuaveZa
{
    class CommandACL10CTH_12 : Class_OneCommunicationParameter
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
                return new CommandACL10CTH_12(baseParameter);
            }
            catch (Exception)
            {
            }
            return null;

        }
        #endregion
        #region ★★★★★★★★★ Instance ★★★★★★★★★
        public CommandACL10CTH_12(Class_LogStickParameter baseParameter) : base(baseParameter) { }
        #endregion
        #region ★★★★★★★★★ プロパティ ★★★★★★★★★

        #endregion
        #region ★★★★★★★★★ オーバーライド ★★★★★★★★★
        protected override Class_MyByteArray OutCommand
        {
            get
            {
                return "12 \r";
            }
        }
        protected override Class_ListMyByteArray Res_Header
        {
            get
            {
                return new Class_ListMyByteArray() + ("12 ");
            }
        }

        protected override void Execution()
        {
            try
            {

                if (ReceivedDataType != ENUM_ReceivedDataType.Normal) return;
                string s = InCommand.String_;
                s = s.Substring(3);
                s = s.Replace("\r", "");
                // The whole body must be hex, or the parse throws and the catch skips both
                // assignments.
                int i_RecInterval = Convert.ToInt32(s, 16);

                // Only the low 16 bits are used. For example, "010A" gives Value_ 10 with unit 2,
                // and "000A" gives Value_ 10 with unit 1.
                i_RecInterval &= 0xFFFF;
                BaseParameter.RecCondition.Interval.Value_ = i_RecInterval & 0xFF;
                BaseParameter.RecCondition.Interval.Unit_ = (Class_DateTimeUnit)((i_RecInterval >> 8) == 0 ? 1 : 2);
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
