/*
 * Sets the recording interval. OutCommand encodes SetParameter's interval unit and value after
 * code "11". On a normal reply, Execution copies that interval into BaseParameter and marks it as
 * reserved or test. GetCommand_ returns null if construction throws.
 */
using System;

namespace QuaveZa
{
	
	class CommandACL10CTH_11 : Class_OneCommunicationParameter
	{
		
		public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter, Class_LogStickParameter setParameter)
		{
			try
			{
				return new CommandACL10CTH_11(baseParameter, setParameter);
			}
			catch (Exception)
			{
			}
			return null;
		}
		
		
		public CommandACL10CTH_11(Class_LogStickParameter baseParameter, Class_LogStickParameter setParameter) : base(baseParameter, setParameter)
		{
		}

		protected override Class_MyByteArray OutCommand
		{
			get
			{
				// Any unit other than Second is sent as "01".
				var unitStr = SetParameter.RecCondition.Interval.Unit_ == Class_DateTimeUnit.Second ? "00" : "01";
				var valueStr = Tools.GetTwoByteHexString(SetParameter.RecCondition.Interval.Value_);
				// Example: a unit of Second with value v produces "11 00", then the encoded v,
				// then CR.
				var outStr = "11 " + unitStr + valueStr + CR;

				return outStr;
			}
		}
		
		protected override Class_ListMyByteArray Res_Header
		{
			get
			{
				return new Class_ListMyByteArray() + (Class_MyByteArray)("11" + CR);
			}
		}
		

		protected override void Execution()
		{
			try
			{
				if (ReceivedDataType != ENUM_ReceivedDataType.Normal)
					return;

				// Along with the new interval, RecCondition.EndPoint is reset to 0 below.
				BaseParameter.Status_ = Class_ParameterStat.Data_ReservationOrTest;
				BaseParameter.RecCondition.Interval.Unit_ = SetParameter.RecCondition.Interval.Unit_;
				BaseParameter.RecCondition.Interval.Value_ = SetParameter.RecCondition.Interval.Value_;
				BaseParameter.RecCondition.EndPoint = 0;
			}
			catch (Exception)
			{
			}
			finally
			{
				// This is set in finally, so the command counts as complete even after an early
				// return or a swallowed exception.
				CompletedFlag = true;
			}
		}
	}
}
