/*
 * Sends a reservation time with code "14", taken from the day, hour and minute of
 * SetParameter.ReservedDateTime. After a normal reply it sets BaseParameter's status to
 * reservation or test. GetCommand_ returns null if construction fails.
 */
using System;

namespace QuaveZa
{
	
	class CommandACL10CTH_14 : Class_OneCommunicationParameter
	{
		
		public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter, Class_LogStickParameter setParameter)
		{
			try
			{
				return new CommandACL10CTH_14(baseParameter, setParameter);
			}
			catch (Exception)
			{
			}
			return null;
		}
		
		
		public CommandACL10CTH_14(Class_LogStickParameter baseParameter, Class_LogStickParameter setParameter) : base(baseParameter, setParameter)
		{
		}

		protected override Class_MyByteArray OutCommand
		{
			get
			{
				var setDate = SetParameter.ReservedDateTime;
				// Only day, hour and minute are sent. The year, month and seconds of
				// ReservedDateTime are not part of the command.
				var dateStr = Tools.GetTwoByteHexString(setDate.Day)
					+ Tools.GetTwoByteHexString(setDate.Hour)
					+ Tools.GetTwoByteHexString(setDate.Minute);
				var outStr = "14 " + dateStr + CR;

				return outStr;
			}
		}
		
		protected override Class_ListMyByteArray Res_Header
		{
			get
			{
				return new Class_ListMyByteArray() + (Class_MyByteArray)("14" + CR);
			}
		}
		

		protected override void Execution()
		{
			try
			{
				if (ReceivedDataType != ENUM_ReceivedDataType.Normal)
					return;

				// ReservedDateTime itself is not copied into BaseParameter; only the status
				// changes.
				BaseParameter.Status_ = Class_ParameterStat.Data_ReservationOrTest;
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
