/*
 * Defines one command class per request sent to the device. Each class pairs the text it writes
 * with the header the reply must start with, and with a handler that stores the parsed reply into
 * the shared parameter object. Requests 73 through 7D send their code plus a space and a carriage
 * return. Their handlers strip the three-character header from the reply and pass the rest to
 * CommandACL10CTH_71.InCommand_GetCV_One, together with one correction value slot (ACM2 to ACM5,
 * HUMI, TEMP). 7F decodes a mode number instead, and INITALL sends a bare command with no header
 * text. Every handler ignores replies whose received type is not Normal, and every handler sets
 * CompletedFlag when it finishes, including after an exception.
 */
using System;
using System.Windows.Forms;

namespace QuaveZa
{
    class CommandACL10CTH_73 : Class_OneCommunicationParameter
    {
        /// <summary>
        /// Factory used in place of the constructor. Any exception during construction is swallowed
        /// and null is returned, so callers must check for null.
        /// </summary>
        static public Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter) { try { return new CommandACL10CTH_73(baseParameter); } catch (Exception) { } return null; }
        public CommandACL10CTH_73(Class_LogStickParameter baseParameter)
              : base(baseParameter)
        {
        }

        /// <summary>
        /// The sent text is the two-character code, a space and a carriage return, and the reply
        /// must start with the same code and space.
        /// </summary>
        protected override Class_MyByteArray OutCommand { get { return "73 \r"; } }
        protected override Class_ListMyByteArray Res_Header { get { return new Class_ListMyByteArray() + "73 "; } }

        protected override void Execution()
        {
            try
            {
                // Timeouts, error replies and other non-Normal results leave the correction value
                // untouched, and the finally block still marks the command completed.
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal) return;
                // Substring(3) drops the header, such as "73 ", and the footer carriage return is
                // removed, so a reply "73 xyz\r" passes "xyz". A reply shorter than three
                // characters throws, and the catch swallows it.
                CommandACL10CTH_71.InCommand_GetCV_One(InCommand.String_.Substring(3).Replace("\r", ""), BaseParameter.CorrectionValue.ACM2);
            }
            catch (Exception)
            { }
            finally
            {
                // Set in finally so that anything waiting on the command sees it completed, even
                // when parsing throws or the reply type was not Normal.
                CompletedFlag = true;
            }
        }
    }
    class CommandACL10CTH_75 : Class_OneCommunicationParameter
    {
        static public Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter) { try { return new CommandACL10CTH_75(baseParameter); } catch (Exception) { } return null; }
        public CommandACL10CTH_75(Class_LogStickParameter baseParameter)
              : base(baseParameter)
        {
        }

        protected override Class_MyByteArray OutCommand { get { return "75 \r"; } }
        protected override Class_ListMyByteArray Res_Header { get { return new Class_ListMyByteArray() + "75 "; } }

        protected override void Execution()
        {
            try
            {
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal) return;
                // Same steps as request 73, but the value is stored in ACM3.
                CommandACL10CTH_71.InCommand_GetCV_One(InCommand.String_.Substring(3).Replace("\r", ""), BaseParameter.CorrectionValue.ACM3);
            }
            catch (Exception)
            { }
            finally
            {
                CompletedFlag = true;
            }
        }
    }
    class CommandACL10CTH_77 : Class_OneCommunicationParameter
    {
        static public Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter) { try { return new CommandACL10CTH_77(baseParameter); } catch (Exception) { } return null; }
        public CommandACL10CTH_77(Class_LogStickParameter baseParameter)
              : base(baseParameter)
        {
        }

        protected override Class_MyByteArray OutCommand { get { return "77 \r"; } }
        protected override Class_ListMyByteArray Res_Header { get { return new Class_ListMyByteArray() + "77 "; } }

        protected override void Execution()
        {
            try
            {
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal) return;
                // Same steps as request 73, with ACM4 as the target slot.
                CommandACL10CTH_71.InCommand_GetCV_One(InCommand.String_.Substring(3).Replace("\r", ""), BaseParameter.CorrectionValue.ACM4);
            }
            catch (Exception)
            { }
            finally
            {
                CompletedFlag = true;
            }
        }
    }
    class CommandACL10CTH_79 : Class_OneCommunicationParameter
    {
        static public Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter) { try { return new CommandACL10CTH_79(baseParameter); } catch (Exception) { } return null; }
        public CommandACL10CTH_79(Class_LogStickParameter baseParameter)
              : base(baseParameter)
        {
        }

        protected override Class_MyByteArray OutCommand { get { return "79 \r"; } }
        protected override Class_ListMyByteArray Res_Header { get { return new Class_ListMyByteArray() + "79 "; } }

        protected override void Execution()
        {
            try
            {
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal) return;
                // Same steps as request 73, with ACM5 as the target slot.
                CommandACL10CTH_71.InCommand_GetCV_One(InCommand.String_.Substring(3).Replace("\r", ""), BaseParameter.CorrectionValue.ACM5);
            }
            catch (Exception)
            { }
            finally
            {
                CompletedFlag = true;
            }
        }
    }
    class CommandACL10CTH_7B : Class_OneCommunicationParameter
    {
        static public Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter) { try { return new CommandACL10CTH_7B(baseParameter); } catch (Exception) { } return null; }
        public CommandACL10CTH_7B(Class_LogStickParameter baseParameter)
              : base(baseParameter)
        {
        }

        protected override Class_MyByteArray OutCommand { get { return "7B \r"; } }
        protected override Class_ListMyByteArray Res_Header { get { return new Class_ListMyByteArray() + "7B "; } }

        protected override void Execution()
        {
            try
            {
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal) return;
                // Same steps as request 73, with HUMI as the target slot.
                CommandACL10CTH_71.InCommand_GetCV_One(InCommand.String_.Substring(3).Replace("\r", ""), BaseParameter.CorrectionValue.HUMI);
            }
            catch (Exception)
            { }
            finally
            {
                CompletedFlag = true;
            }
        }
    }
    class CommandACL10CTH_7D : Class_OneCommunicationParameter
    {
        static public Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter) { try { return new CommandACL10CTH_7D(baseParameter); } catch (Exception) { } return null; }
        public CommandACL10CTH_7D(Class_LogStickParameter baseParameter)
              : base(baseParameter)
        {
        }

        protected override Class_MyByteArray OutCommand { get { return "7D \r"; } }
        protected override Class_ListMyByteArray Res_Header { get { return new Class_ListMyByteArray() + "7D "; } }

        protected override void Execution()
        {
            try
            {
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal) return;
                // Same steps as request 73, with TEMP as the target slot.
                CommandACL10CTH_71.InCommand_GetCV_One(InCommand.String_.Substring(3).Replace("\r", ""), BaseParameter.CorrectionValue.TEMP);
            }
            catch (Exception)
            { }
            finally
            {
                CompletedFlag = true;
            }
        }
    }
    class CommandACL10CTH_7F : Class_OneCommunicationParameter
    {
        static public Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter) { try { return new CommandACL10CTH_7F(baseParameter); } catch (Exception) { } return null; }
        public CommandACL10CTH_7F(Class_LogStickParameter baseParameter)
              : base(baseParameter)
        {
        }

        protected override Class_MyByteArray OutCommand { get { return "7F \r"; } }
        protected override Class_ListMyByteArray Res_Header { get { return new Class_ListMyByteArray() + "7F "; } }

        protected override void Execution()
        {
            try
            {
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal) return;
                // The reply body is read as hexadecimal, so "7F 02\r" becomes "02", which is 2 and
                // selects emmTypeB.
                switch (Convert.ToInt32(InCommand.String_.Substring(3).Replace("\r", ""), 16))
                {
                    // Values other than 0, 1 and 2 match no case, so MeasureMode keeps its
                    // previous value. Text that is not valid hexadecimal throws, and the catch
                    // swallows it.
                    case 0:
                        BaseParameter.MeasureMode = Enum_MeasureMode.emmAUTO;
                        break;
                    case 1:
                        BaseParameter.MeasureMode = Enum_MeasureMode.emmTypeA;
                        break;
                    case 2:
                        BaseParameter.MeasureMode = Enum_MeasureMode.emmTypeB;
                        break;
                }
            }
            catch (Exception)
            { }
            finally
            {
                CompletedFlag = true;
            }
        }
    }
    class CommandACL10CTH_INITALL : Class_OneCommunicationParameter
    {
        static public Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter) { try { return new CommandACL10CTH_INITALL(baseParameter); } catch (Exception) { } return null; }
        public CommandACL10CTH_INITALL(Class_LogStickParameter baseParameter)
              : base(baseParameter)
        {
        }

        /// <summary>
        /// Returns 0, where the other commands in this file keep the base class's limit.
        /// </summary>
        protected override int TimeOutCountLimit { get { return 0; } }

        protected override Class_MyByteArray OutCommand { get { return "INITALL\r"; } }
        /// <summary>
        /// No header text is given here, unlike the other commands, which expect their code
        /// followed by a space.
        /// </summary>
        protected override Class_ListMyByteArray Res_Header { get { return new Class_ListMyByteArray(); } }

        protected override void Execution()
        {
            try
            {
                // Nothing is parsed from the reply; the command only has to reach completion.
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal) return;
            }
            catch (Exception)
            { }
            finally
            {
                CompletedFlag = true;
            }
        }
    }

}
