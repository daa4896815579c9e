/*
 * Reads the reserved recording start and its interval with the "15 " command. The leading
 * characters of the body are decoded as a time with a fixed year and month. The last four hex
 * digits are split like the "12 " reply into an interval value and a unit.
 */
using System;
namespace QuaveZa
{
    class CommandACL10CTH_15 : Class_OneCommunicationParameter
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
                return new CommandACL10CTH_15(baseParameter);
            }
            catch (Exception)
            {
            }
            return null;

        }
        #endregion
        #region ★★★★★★★★★ Instance ★★★★★★★★★
        public CommandACL10CTH_15(Class_LogStickParameter baseParameter) : base(baseParameter) { }
        #endregion
        #region ★★★★★★★★★ プロパティ ★★★★★★★★★

        #endregion
        #region ★★★★★★★★★ オーバーライド ★★★★★★★★★
        protected override Class_MyByteArray OutCommand
        {
            get
            {
                return "15 \r";
            }
        }
        protected override Class_ListMyByteArray Res_Header
        {
            get
            {
                return new Class_ListMyByteArray() + ("15 ");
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

                // ToDateTime reads only the first 12 characters. The fixed "0001" supplies year
                // 2000 and month 1, and the body's first eight characters fill day, hour, minute
                // and second. The appended "00" only reaches the decoder when the body has fewer
                // than eight characters.
                BaseParameter.ReservedDateTime = CommandACL10CTH_02.ToDateTime("0001" + s + "00");

                // For example, the last four characters "0105" give Value_ 5 with unit 2. A body
                // shorter than four characters throws, and the catch leaves the interval
                // unchanged, though the reserved time above has already been written.
                int i_RecInterval = Convert.ToInt32(s.Substring(s.Length - 4, 4), 16);
                i_RecInterval &= 0xFFFF;
                BaseParameter.ReservedInterval.Value_ = i_RecInterval & 0xFF;
                BaseParameter.ReservedInterval.Unit_ = (Class_DateTimeUnit)((i_RecInterval >> 8) == 0 ? 1 : 2);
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
