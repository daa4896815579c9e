/*
 * Builds command 62, which sends the temperature correction value as slope and intercept hex
 * produced by CommandACL100CTH_70.ConvCVCommand. On a Normal reply with header 62, it copies that
 * value from SetParameter into BaseParameter's CV_TEMP.
 */
using System;
using System.Xml.Serialization;

namespace QuaveZa
{
	internal class CommandACL100CTH_62 : Class_OneCommunicationParameter
	{
		/// <summary>
		/// Returns null instead of throwing when construction fails.
		/// </summary>
		public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter, Class_LogStickParameter setParameter) {
			try {
				return new CommandACL100CTH_62(baseParameter, setParameter);
			} catch (Exception) {
			}
			return null; 
		}

		public CommandACL100CTH_62(Class_LogStickParameter baseParameter, Class_LogStickParameter setParameter)
			: base(baseParameter, setParameter) {
		}


		protected override Class_MyByteArray OutCommand {
			get {
				string a = CommandACL100CTH_70.ConvCVCommand(SetParameter.CorrectionValue.TEMP);
				return "62 " + a + "\r";
			}
		}

		protected override Class_ListMyByteArray Res_Header {
			get {
				return new Class_ListMyByteArray() + "62";
			}
		}

		protected override void Execution() {
			try {
				// Only a Normal reply updates BaseParameter; the finally block still marks the
				// command completed on every path.
				if (ReceivedDataType != ENUM_ReceivedDataType.Normal) { return; }
				BaseParameter.CorrectionValue8ch.CV_TEMP.SetValue(SetParameter.CorrectionValue.TEMP);
				return;
			} catch (Exception) {
			} finally {
				CompletedFlag = true;
			}
		}

	}
}
