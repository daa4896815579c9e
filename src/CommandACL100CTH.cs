/*
 * Two commands of the same shape send one channel's correction value and, after the reply, record
 * it as applied. GetCommand_ stores the channel. OutCommand builds the outgoing text from
 * SetParameter, Res_Header gives the reply prefix, and Execution copies the value into
 * BaseParameter only on a Normal reply. Command 74 carries ACM3 and command 76 carries ACM4.
 */
using System;

namespace QuaveZa
{
    class CommandACL100CTH_74 : Class_OneCommunicationParameter
    {
        /// <summary>
        /// Zero-based channel index. It selects the CorrectionValue8ch entry and is sent one-based.
        /// </summary>
        private int CH;
        /// <summary>
        /// Returns null instead of throwing if construction fails, so callers must check the
        /// result.
        /// </summary>
        public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter, Class_LogStickParameter setParameter, int ch)
        {
            try
            {
                CommandACL100CTH_74 command = new CommandACL100CTH_74(baseParameter, setParameter)
                {
                    CH = ch,
                };
                return command;
            }
            catch (Exception) { }
            return null;
        }
        public CommandACL100CTH_74(Class_LogStickParameter baseParameter, Class_LogStickParameter setParameter) : base(baseParameter, setParameter) { }

        protected override Class_MyByteArray OutCommand
        {
            get
            {
                String correctionValue = CommandACL100CTH_70.ConvCVCommand(SetParameter.CorrectionValue8ch.ACM(CH).ACM3);
                // The channel is sent one-based as two uppercase hex digits, followed by the
                // converted value and a carriage return. For example, CH 0 gives "74 01…" and CH 9
                // gives "74 0A…".
                return "74 " + (CH + 1).ToString("X2") + correctionValue + "\r";
            }
        }

        protected override Class_ListMyByteArray Res_Header
        {
            get { return new Class_ListMyByteArray() + "74"; }
        }

        protected override void Execution()
        {
            try
            {
                // A non-Normal reply leaves BaseParameter unchanged, but the finally block still
                // marks the command complete.
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal)
                    return;
                BaseParameter.CorrectionValue8ch.ACM(CH).ACM3.SetValue(SetParameter.CorrectionValue8ch.ACM(CH).ACM3);
            }
            catch (Exception) { }
            finally
            {
                // Set on every path, including caught exceptions, so completion does not mean the
                // value was applied.
                CompletedFlag = true;
            }
        }
    }
    class CommandACL100CTH_76 : Class_OneCommunicationParameter
    {
        private int CH;
        public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter, Class_LogStickParameter setParameter, int ch)
        {
            try
            {
                CommandACL100CTH_76 command = new CommandACL100CTH_76(baseParameter, setParameter)
                {
                    CH = ch,
                };
                return command;
            }
            catch (Exception) { }
            return null;
        }
        public CommandACL100CTH_76(Class_LogStickParameter baseParameter, Class_LogStickParameter setParameter) : base(baseParameter, setParameter) { }

        protected override Class_MyByteArray OutCommand
        {
            get
            {
                String correctionValue = CommandACL100CTH_70.ConvCVCommand(SetParameter.CorrectionValue8ch.ACM(CH).ACM4);
                // Same layout as command 74, but it sends ACM4.
                return "76 " + (CH + 1).ToString("X2") + correctionValue + "\r";
            }
        }

        protected override Class_ListMyByteArray Res_Header
        {
            get { return new Class_ListMyByteArray() + "76"; }
        }

        protected override void Execution()
        {
            try
            {
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal)
                    return;
                BaseParameter.CorrectionValue8ch.ACM(CH).ACM4.SetValue(SetParameter.CorrectionValue8ch.ACM(CH).ACM4);
            }
            catch (Exception) { }
            finally
            {
                CompletedFlag = true;
            }
        }
    }
}
