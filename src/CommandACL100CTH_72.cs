/*
 * Builds command 72, the ACM2 counterpart of command 70, with the same frame layout: the channel
 * number plus one, then the slope and intercept hex from CommandACL100CTH_70.ConvCVCommand. On a
 * Normal reply with header 72, it copies that channel's ACM2 value from SetParameter into
 * BaseParameter, and it marks the command completed on every path.
 */
using System;
using System.Xml.Serialization;

namespace QuaveZa
{
	internal class CommandACL100CTH_72 : Class_OneCommunicationParameter
	{
		public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter, Class_LogStickParameter setParameter, int ch) {
			try {
				return new CommandACL100CTH_72(baseParameter, setParameter) { CH = ch };
			} catch (Exception) {
			}
			return null;
		}

		public CommandACL100CTH_72(Class_LogStickParameter baseParameter, Class_LogStickParameter setParameter)
			: base(baseParameter, setParameter) {
		}
		/// <summary>
		/// Set only by GetCommand_; an instance built with the public constructor alone keeps CH at
		/// 0 and addresses channel "01".
		/// </summary>
		int CH;

		protected override Class_MyByteArray OutCommand {
			get {
				string a = CommandACL100CTH_70.ConvCVCommand(SetParameter.CorrectionValue8ch.ACM(CH).ACM2);
				return "72 " + (CH + 1).ToString("X2") + a + "\r";
			}
		}

		protected override Class_ListMyByteArray Res_Header {
			get {
				return new Class_ListMyByteArray() + "72";
			}
		}

		protected override void Execution() {
			try {
				if (ReceivedDataType != ENUM_ReceivedDataType.Normal) { return; }
				BaseParameter.CorrectionValue8ch.ACM(CH).ACM2.SetValue(SetParameter.CorrectionValue8ch.ACM(CH).ACM2);
				return;
			} catch (Exception) {
			} finally {
				CompletedFlag = true;
			}
		}

	}
}
