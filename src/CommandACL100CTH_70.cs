/*
 * Builds command 70 for one channel's ACM1 correction value and holds the encoder that commands
 * 60, 62 and 72 also use. The frame is "70 ", then the channel number plus one as two hex digits,
 * then slope and intercept as four hex digits each. A Normal reply copies the set value into
 * BaseParameter.
 */
using System;
using System.Xml.Serialization;

namespace QuaveZa
{
	internal class CommandACL100CTH_70 : Class_OneCommunicationParameter
	{
		public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter, Class_LogStickParameter setParameter, int ch) {
			try {
				return new CommandACL100CTH_70(baseParameter, setParameter) { CH = ch };
			} catch (Exception) {
			}
			return null;
		}

		public CommandACL100CTH_70(Class_LogStickParameter baseParameter, Class_LogStickParameter setParameter)
			: base(baseParameter, setParameter) {
		}
		int CH;

		protected override Class_MyByteArray OutCommand {
			get {
				string a = ConvCVCommand(SetParameter.CorrectionValue8ch.ACM(CH).ACM1);
				// CH is zero-based, so CH 0 sends "01" and CH 10 sends "0B", with no space before
				// the value digits.
				return "70 " + (CH + 1).ToString("X2") + a + "\r";
			}
		}

		protected override Class_ListMyByteArray Res_Header {
			get {
				return new Class_ListMyByteArray() + "70";
			}
		}

		protected override void Execution() {
			try {
				if (ReceivedDataType != ENUM_ReceivedDataType.Normal) { return; }
				BaseParameter.CorrectionValue8ch.ACM(CH).ACM1.SetValue(SetParameter.CorrectionValue8ch.ACM(CH).ACM1);
				return;
			} catch (Exception) {
			} finally {
				CompletedFlag = true;
			}
		}

		public static string ConvCVCommand(Class_CV_One cv) {
			string a = "";
			a += GetCVOneCommandPara(
					cv.CV_Slope, cv.CV_Slope_DecimalPlace);
			a += GetCVOneCommandPara(
					cv.CV_Intercept, cv.CV_Intercept_DecimalPlace);

			return a;
		}

		/// <summary>
		/// Scales by 10^decimal_place and turns a negative into 65536 plus the scaled value, a
		/// 16-bit two's complement. For example, -1.5 with 2 places gives 65386, "FF6A", and 1.25
		/// gives 125, "007D".
		/// </summary>
		static string GetCVOneCommandPara(double Value, int decimal_place) {
			double keisu = Math.Pow(10, decimal_place);
			double a2 = 65536 / keisu;

			double value2 = Value;
			if (value2 < 0) {
				value2 = a2 + value2;
			}
			return Convert.ToInt32(value2*keisu).ToString("X").PadLeft(4, '0');
		}

	}
}
