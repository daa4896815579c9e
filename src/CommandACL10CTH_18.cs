/*
 * Sets the upper alarm. The threshold is converted to centigrade when Fahrenheit is enabled,
 * turned into sensor data by Class_SHT1x, tagged with an on/off bit, and sent as hex after "18". A
 * normal reply copies the on/off state and threshold into BaseParameter.
 */
using System;

namespace QuaveZa
{
	
	class CommandACL10CTH_18 : Class_OneCommunicationParameter
	{
		
		public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter, Class_LogStickParameter setParameter)
		{
			try
			{
				return new CommandACL10CTH_18(baseParameter, setParameter);
			}
			catch (Exception)
			{
			}
			return null;
		}
		
		
		public CommandACL10CTH_18(Class_LogStickParameter baseParameter, Class_LogStickParameter setParameter) : base(baseParameter, setParameter)
		{
		}

		protected override Class_MyByteArray OutCommand
		{
			get
			{
				double temp = (double)SetParameter.Alarm.Upper.Value;
				if (Class_LogStickSetting.FahrenheitEnabled)
					temp = Tools.ToCentigrade(temp);
				//LS500データ変換処理
				var valueToData = Class_SHT1x.SHT1x_GetDataSenT(temp);
				// Bit 15 carries the on/off flag. Example: sensor data 0x1234 with ON becomes
				// 0x9234, which is sent as "18 9234" plus CR.
				var onOffStr = SetParameter.Alarm.Upper.OnOff == Enum_OnOff.ON ? 0x8000u : 0x0000u;  // OFF:0x0000 、ON:0x8000
				//LS500データにON/OFFの情報を付加する
				//北米はFのままデータ転送した方がアラームを発生するので機能上は問題ないが、格納値はCにしておく。
				valueToData |= onOffStr;
				// X4 gives uppercase hex padded to at least four digits.
				var keisuuzitaStr = valueToData.ToString("X4");
				var outStr = "18 " + keisuuzitaStr + CR;
				return outStr;
			}
		}
		
		protected override Class_ListMyByteArray Res_Header
		{
			get
			{
				return new Class_ListMyByteArray() + (Class_MyByteArray)("18" + CR);
			}
		}
		

		protected override void Execution()
		{
			try
			{
				if (ReceivedDataType != ENUM_ReceivedDataType.Normal)
					return;

				BaseParameter.Alarm.Upper.OnOff = SetParameter.Alarm.Upper.OnOff;
				// Copies SetParameter's threshold as entered; the centigrade conversion above
				// affects only the data that is sent.
				BaseParameter.Alarm.Upper.Value = SetParameter.Alarm.Upper.Value;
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
