/*
 * Reads the lower temperature alarm with the "1B " command and decodes it the same way as the
 * upper alarm. Bit 15 carries on/off. The remaining 15 bits are a raw sensor reading, converted to
 * Celsius and optionally to Fahrenheit, then rounded to an integer before being stored.
 */
using System;
namespace QuaveZa
{
    class CommandACL10CTH_1B : Class_OneCommunicationParameter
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
                return new CommandACL10CTH_1B(baseParameter);
            }
            catch (Exception)
            {
            }
            return null;

        }
        #endregion
        #region ★★★★★★★★★ Instance ★★★★★★★★★
        public CommandACL10CTH_1B(Class_LogStickParameter baseParameter) : base(baseParameter) { }
        #endregion
        #region ★★★★★★★★★ プロパティ ★★★★★★★★★

        #endregion
        #region ★★★★★★★★★ オーバーライド ★★★★★★★★★
        protected override Class_MyByteArray OutCommand
        {
            get
            {
                return "1B \r";
            }
        }
        protected override Class_ListMyByteArray Res_Header
        {
            get
            {
                return new Class_ListMyByteArray() + ("1B ");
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
                // If the body isn't hex, the parse throws and neither the flag nor the value is
                // written.
                int i_tempAlarm = Convert.ToInt32(s, 16);
                // The flag is written before the zero test, so an all-zero reply turns the lower
                // alarm Off.
                BaseParameter.Alarm.Lower.OnOff = (Enum_OnOff)((i_tempAlarm & 0x8000) == 0 ? 0 : 1);
                // A value of exactly zero returns without touching the stored value. With the top
                // bit set, the raw part can still be zero and is converted.
                if (i_tempAlarm == 0) return;
                // Masking with 0x7FFF strips the on/off bit, so 0x8123 is converted as 0x0123.
                double userSetTemp = Class_SHT1x.SHT1x_GetTempC(i_tempAlarm & 0x7FFF);
                if (Class_LogStickSetting.FahrenheitEnabled)
                {
                    userSetTemp = Tools.ToFahrenheit(userSetTemp);
                }
                // The rounding is round-half-to-even, so 10.5 stores 10 and 11.5 stores 12.
                int i_LowerTemp = Convert.ToInt32(userSetTemp);
                BaseParameter.Alarm.Lower.Value = (decimal)i_LowerTemp;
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
