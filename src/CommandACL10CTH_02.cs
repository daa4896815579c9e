/*
 * Reads the logger's clock with the "02 " command and stores it in ClockDateTime. The shared
 * ToDateTime decoder turns six two-digit hex fields into year, month, day, hour, minute and
 * second, and the commands in this document that read dates reuse it.
 */
using System;
namespace QuaveZa
{
    class CommandACL10CTH_02 : Class_OneCommunicationParameter
    {
        #region ★★★★★★★★★ static ★★★★★★★★★
        /// <summary>
        /// コマンド取得
        /// </summary>
        public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter)
        {
            // Construction failures are swallowed and null is returned instead.
            try
            {
                return new CommandACL10CTH_02(baseParameter);
            }
            catch (Exception)
            {
            }
            return null;

        }
        #endregion
        #region ★★★★★★★★★ Instance ★★★★★★★★★
        public CommandACL10CTH_02(Class_LogStickParameter baseParameter) : base(baseParameter) { }
        #endregion
        #region ★★★★★★★★★ プロパティ ★★★★★★★★★

        #endregion
        #region ★★★★★★★★★ オーバーライド ★★★★★★★★★
        protected override Class_MyByteArray OutCommand
        {
            get
            {
                return "02 \r";
            }
        }
        protected override Class_ListMyByteArray Res_Header
        {
            get
            {
                return new Class_ListMyByteArray() + ("02 ");
            }
        }

        protected override void Execution()
        {
            try
            {

                // A reply that isn't Normal leaves ClockDateTime unchanged.
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal) return;
                string s = InCommand.String_;
                s = s.Substring(3);
                s = s.Replace("\r", "");
                // A malformed body doesn't throw here, because ToDateTime returns
                // default(DateTime) and that value is stored.
                BaseParameter.ClockDateTime = ToDateTime(s);
            }
            catch (Exception) { }
            finally
            {
                CompletedFlag = true;
            }

        }

        /// <summary>
        /// The input needs at least 12 characters, and anything past the twelfth is ignored.
        /// Shorter input returns default(DateTime).
        /// </summary>
        public static DateTime ToDateTime(string para_)
        {
            DateTime retv = default(DateTime);
            if (para_.Length >= 12)
            {
                try
                {
                    // The year is two hex digits counted from 2000, so "0A" gives 10 + 2000 =
                    // 2010.
                    int year = Convert.ToInt32(para_.Substring(0, 2), 16) + 2000;
                    int month = Convert.ToInt32(para_.Substring(2, 2), 16);
                    int day = Convert.ToInt32(para_.Substring(4, 2), 16);
                    int hour = Convert.ToInt32(para_.Substring(6, 2), 16);
                    int min = Convert.ToInt32(para_.Substring(8, 2), 16);
                    int sec = Convert.ToInt32(para_.Substring(10, 2), 16);
                    // Non-hex digits, or an impossible value such as month 0 or hour 0x18, throw
                    // here. The empty catch then leaves retv at default(DateTime).
                    retv = new DateTime(year, month, day, hour, min, sec);
                }
                catch
                { }
            }
            return retv;
        }
        #endregion
    }
}
