/*
 * Reads the upper temperature alarm with the "1A " command. Bit 15 of the hex reply is the on/off
 * flag. The low 15 bits are a raw sensor value that Class_SHT1x.SHT1x_GetTempC turns into Celsius.
 * That value is converted to Fahrenheit when the setting asks for it, then rounded to a whole
 * number.
 */
using System;
namespace QuaveZa
{
    class CommandACL10CTH_1A : Class_OneCommunicationParameter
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
                return new CommandACL10CTH_1A(baseParameter);
            }
            catch (Exception)
            {
            }
            return null;

        }
        #endregion
        #region ★★★★★★★★★ Instance ★★★★★★★★★
        public CommandACL10CTH_1A(Class_LogStickParameter baseParameter) : base(baseParameter) { }
        #endregion
        #region ★★★★★★★★★ プロパティ ★★★★★★★★★

        #endregion
        #region ★★★★★★★★★ オーバーライド ★★★★★★★★★
        protected override Class_MyByteArray OutCommand
        {
            get
            {
                return "1A \r";
            }
        }
        protected override Class_ListMyByteArray Res_Header
        {
            get
            {
                return new Class_ListMyByteArray() + ("1A ");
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
                // A body that isn't hex throws, and the catch leaves both the flag and the value
                // unchanged.
                int i_tempAlarm = Convert.ToInt32(s, 16);
                // The flag is stored before the zero check, so a reply of zero sets the alarm Off.
                BaseParameter.Alarm.Upper.OnOff = (Enum_OnOff)((i_tempAlarm & 0x8000) == 0 ? 0 : 1);
                // A zero reply returns here and leaves the previous alarm value in place. A reply
                // of 0x8000 passes the check and converts a raw value of 0.
                if (i_tempAlarm == 0) return;
                double userSetTemp = Class_SHT1x.SHT1x_GetTempC(i_tempAlarm & 0x7FFF);
                if (Class_LogStickSetting.FahrenheitEnabled)
                {
                    userSetTemp = Tools.ToFahrenheit(userSetTemp);
                }
                // Convert.ToInt32 on a double rounds halves to the nearest even integer, so 24.5
                // becomes 24 and 25.5 becomes 26.
                int i_UpperTemp = Convert.ToInt32(userSetTemp);
                BaseParameter.Alarm.Upper.Value = (decimal)i_UpperTemp;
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
