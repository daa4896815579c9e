/*
 * Sets the lower alarm the same way the "18" command sets the upper one, using code "19". The
 * threshold is converted to centigrade when Fahrenheit is enabled, encoded by Class_SHT1x, tagged
 * with an on/off bit, and sent as hex. A normal reply copies the lower alarm's state and threshold
 * into BaseParameter.
 */
using System;

namespace QuaveZa
{
	
	class CommandACL10CTH_19 : Class_OneCommunicationParameter
	{
		
		public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter, Class_LogStickParameter setParameter)
		{
			try
			{
				return new CommandACL10CTH_19(baseParameter, setParameter);
			}
			catch (Exception)
			{
			}
			return null;
		}
		
		
		public CommandACL10CTH_19(Class_LogStickParameter baseParameter, Class_LogStickParameter setParameter) : base(baseParameter, setParameter)
		{
		}

		protected override Class_MyByteArray OutCommand
		{
			get
			{
				double temp = (double)SetParameter.Alarm.Lower.Value;
				if (Class_LogStickSetting.FahrenheitEnabled)
					temp = Tools.ToCentigrade(temp);
				var valueToData = Class_SHT1x.SHT1x_GetDataSenT(temp);
				// Bit 15 is the on/off flag. Example: sensor data 0x0400 with ON is sent as "19
				// 8400"; with OFF it is sent as "19 0400".
				var onOffStr = SetParameter.Alarm.Lower.OnOff == Enum_OnOff.ON ? 0x8000u : 0x0000u;  // OFF:0x0000 、ON:0x8000
				valueToData |= onOffStr;
				var keisuuzitaStr = valueToData.ToString("X4");
				var outStr = "19 " + keisuuzitaStr + CR;
				
				return outStr;
			}
		}
		
		protected override Class_ListMyByteArray Res_Header
		{
			get
			{
				return new Class_ListMyByteArray() + (Class_MyByteArray)("19" + CR);
			}
		}
		

		protected override void Execution()
		{
			try
			{
				if (ReceivedDataType != ENUM_ReceivedDataType.Normal)
					return;

				BaseParameter.Alarm.Lower.OnOff = SetParameter.Alarm.Lower.OnOff;
				// The stored value is SetParameter's threshold as entered, not the converted
				// sensor data.
				BaseParameter.Alarm.Lower.Value = SetParameter.Alarm.Lower.Value;
			}
			catch (Exception)
			{
			}
			finally
			{
				CompletedFlag = true;
			}
		}
	}
}
