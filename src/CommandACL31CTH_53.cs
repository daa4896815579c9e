/*
 * Sends a "53" command carrying the set parameter's PAN_ID as four uppercase hex digits, and once
 * a normal reply headed "53" arrives, copies that PAN_ID into the base parameter and marks the
 * command complete.
 */
using System;

namespace QuaveZa {
    class CommandACL31CTH_53 : Class_OneCommunicationParameter {
        public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter, Class_LogStickParameter setParameter) {
            try {
                return new CommandACL31CTH_53(baseParameter, setParameter);
            }
            catch (Exception) {
            }
            // Returns null when the constructor throws, so callers must check the result.
            return null;
        }


        public CommandACL31CTH_53(Class_LogStickParameter baseParameter, Class_LogStickParameter setParameter) : base(baseParameter, setParameter) { }

        protected override int TimeOutInterval {
            get { return 2000; }
        }

        protected override Class_MyByteArray OutCommand {
            get {
                // For example, a PAN_ID of 4660 formats as "1234".
                string str = String.Format("{0:X4}", SetParameter.PAN_ID);
                return "53 " + str + "\r";
            }
        }

        protected override Class_ListMyByteArray Res_Header {
            get { return new Class_ListMyByteArray() + "53"; }
        }

        protected override void Execution() {
            try {
                // Abnormal replies leave BaseParameter unchanged, but the finally block still
                // marks the command complete.
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal) return;
                BaseParameter.PAN_ID = SetParameter.PAN_ID;
            }
            catch (Exception) {
            }
            finally {
                CompletedFlag = true;
            }
        }
    }
}
