/*
 * Sends a clock-setting command built from SetParameter.ClockDateTime and, after a normal reply,
 * copies that time into BaseParameter. GetCommand_ builds the command, OutCommand gives the text
 * to send, Res_Header gives the expected start of the reply, and Execution applies the result.
 */
using System;

namespace QuaveZa
{
	
	class CommandACL10CTH_01 : Class_OneCommunicationParameter
	{
		
		/// <summary>
		/// Returns null instead of throwing if construction fails, so callers must check for null.
		/// </summary>
		public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter, Class_LogStickParameter setParameter)
		{
			try
			{
				return new CommandACL10CTH_01(baseParameter, setParameter);
			}
			catch (Exception)
			{
			}
			return null;
		}
		
		
		public CommandACL10CTH_01(Class_LogStickParameter baseParameter, Class_LogStickParameter setParameter) : base(baseParameter, setParameter)
		{
		}
		
		protected override Class_MyByteArray OutCommand
		{
			get
			{
				var setDate = SetParameter.ClockDateTime;
				// The year is offset by 2000 before encoding. Fields are sent in the order year,
				// month, day, hour, minute, second.
				var dateStr = Tools.GetTwoByteHexString(setDate.Year-2000)
					+ Tools.GetTwoByteHexString(setDate.Month)
					+ Tools.GetTwoByteHexString(setDate.Day);
				var timeStr = Tools.GetTwoByteHexString(setDate.Hour)
					+ Tools.GetTwoByteHexString(setDate.Minute)
					+ Tools.GetTwoByteHexString(setDate.Second);
				var outStr = "01 " + dateStr + timeStr + CR;

				return outStr;
			}
		}
		
		protected override Class_ListMyByteArray Res_Header
		{
			get
			{
				return new Class_ListMyByteArray() + (Class_MyByteArray)("01" + CR);
			}
		}
		

		protected override void Execution()
		{
			try
			{
				// A reply that is not normal leaves BaseParameter unchanged, but the finally block
				// still marks the command complete.
				if (ReceivedDataType != ENUM_ReceivedDataType.Normal)
					return;

				BaseParameter.ClockDateTime = SetParameter.ClockDateTime;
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
