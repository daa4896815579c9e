/*
 * Sends the reserved interval with code "16". After a normal reply it copies the interval into
 * BaseParameter.ReservedInterval and sets the status to alarm reservation. GetCommand_ returns
 * null if construction throws. CompletedFlag is set whatever the reply.
 */
using System;

namespace QuaveZa
{
	
	class CommandACL10CTH_16 : Class_OneCommunicationParameter
	{
		
		public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter, Class_LogStickParameter setParameter)
		{
			try
			{
				return new CommandACL10CTH_16(baseParameter, setParameter);
			}
			catch (Exception)
			{
			}
			return null;
		}
		
		
		public CommandACL10CTH_16(Class_LogStickParameter baseParameter, Class_LogStickParameter setParameter) : base(baseParameter, setParameter)
		{
		}

		protected override Class_MyByteArray OutCommand
		{
			get
			{
				// Any unit other than Second is sent as "01", the same coding as the recording
				// interval command "11".
				var unitStr = SetParameter.ReservedInterval.Unit_ == Class_DateTimeUnit.Second ? "00" : "01";
				var valueStr = Tools.GetTwoByteHexString(SetParameter.ReservedInterval.Value_);
				// Example: a minute-based interval produces "16 01", then the encoded value, then
				// CR.
				var outStr = "16 " + unitStr + valueStr + CR;

				return outStr;
			}
		}
		
		protected override Class_ListMyByteArray Res_Header
		{
			get
			{
				return new Class_ListMyByteArray() + (Class_MyByteArray)("16" + CR);
			}
		}
		

		protected override void Execution()
		{
			try
			{
				// Any reply other than Normal leaves both the status and the interval unchanged.
				if (ReceivedDataType != ENUM_ReceivedDataType.Normal)
					return;

				BaseParameter.Status_ = Class_ParameterStat.Data_AlarmReservation;
				BaseParameter.ReservedInterval.Unit_ = SetParameter.ReservedInterval.Unit_;
				BaseParameter.ReservedInterval.Value_ = SetParameter.ReservedInterval.Value_;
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
