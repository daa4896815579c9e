/*
 * Builds the request and parses the reply for a family of per-channel device commands, each a
 * subclass of Class_OneCommunicationParameter that sends a two-digit code plus a one-based hex
 * channel number and reads back a value for that channel. The inherited machinery uses OutCommand
 * as the text to send and Res_Header to recognise the reply, then calls Execution, which reads
 * InCommand and ReceivedDataType. Commands 75 and 77 pass the reply payload to
 * CommandACL100CTH_71.InCommand_GetCV_One, which stores it in slot ACM3 or ACM4 of
 * BaseParameter.CorrectionValue8ch.ACM(CH). Commands 82 to 88 parse the payload as hexadecimal
 * into ACM1 to ACM4 of ACM_Zero(CH). Command 80 stores nothing and only waits longer for its
 * reply.
 */
using System;
using System.Windows.Forms;

namespace QuaveZa
{
    /// <summary>
    /// Reads a value for one channel and hands it to the shared parser, which writes it into that
    /// channel's ACM3 slot.
    /// </summary>
    class CommandACL100CTH_75 : Class_OneCommunicationParameter
    {
        #region Privateメンバ
        /// <summary> チャンネル番号 </summary>
        private int CH;
        #endregion

        /// <summary>
        /// Sets CH through an object initializer after the constructor runs; returns null instead
        /// of throwing if construction fails, so callers must check for null.
        /// </summary>
        public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter, int ch)
        {
            try
            {
                return new CommandACL100CTH_75(baseParameter) { CH = ch };
            }
            catch (Exception) { }
            return null;
        }

        #region Constructor
        public CommandACL100CTH_75(Class_LogStickParameter baseParameter) : base(baseParameter) { }
        #endregion

        /// <summary>
        /// CH is zero-based while the wire number is one-based and two hex digits, so CH 0 sends
        /// "75 01\r" and CH 10 sends "75 0B\r".
        /// </summary>
        protected override Class_MyByteArray OutCommand
        { get { return "75 " + (CH + 1).ToString("X2") + "\r"; } }
        protected override Class_ListMyByteArray Res_Header
        {
            get
            {
                // The trailing space is part of the expected prefix, and its three characters are
                // the ones Execution later strips with Substring(3).
                Class_ListMyByteArray l = new Class_ListMyByteArray() { "75 " };
                return l;
            }
        }

        protected override void Execution()
        {
            try
            {
                // Any reply that is not Normal leaves the stored values untouched, but the finally
                // block still marks the command complete.
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal) { return; }

                // For a reply "75 1234\r", the first three characters and the carriage return are
                // removed and "1234" goes to the shared parser together with the target ACM3 slot.
                CommandACL100CTH_71.InCommand_GetCV_One(InCommand.String_.Substring(3).Replace("\r", ""), BaseParameter.CorrectionValue8ch.ACM(CH).ACM3);
            }
            catch (Exception)
            {
            }
            finally
            {
                // Set in finally, so the command reports completion on success, on an abnormal
                // reply and on a swallowed parse exception alike.
                CompletedFlag = true;
            }
        }
    }

    /// <summary>
    /// Same exchange as command 75, but the parsed value goes to the channel's ACM4 slot.
    /// </summary>
    class CommandACL100CTH_77 : Class_OneCommunicationParameter
    {
        #region Privateメンバ
        /// <summary> チャンネル番号 </summary>
        private int CH;
        #endregion

        public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter, int ch)
        {
            try
            {
                return new CommandACL100CTH_77(baseParameter) { CH = ch };
            }
            catch (Exception) { }
            return null;
        }

        #region Constructor
        public CommandACL100CTH_77(Class_LogStickParameter baseParameter) : base(baseParameter) { }
        #endregion

        protected override Class_MyByteArray OutCommand
        { get { return "77 " + (CH + 1).ToString("X2") + "\r"; } }
        protected override Class_ListMyByteArray Res_Header
        {
            get
            {
                Class_ListMyByteArray l = new Class_ListMyByteArray() { "77 " };
                return l;
            }
        }

        protected override void Execution()
        {
            try
            {
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal) { return; }

                // Identical to command 75 except for the destination slot ACM4.
                CommandACL100CTH_71.InCommand_GetCV_One(InCommand.String_.Substring(3).Replace("\r", ""), BaseParameter.CorrectionValue8ch.ACM(CH).ACM4);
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

    /// <summary>
    /// Sends code 80 for a channel and waits for its reply without storing any data from it.
    /// </summary>
    class CommandACL100CTH_80 : Class_OneCommunicationParameter
    {
        #region Privateメンバ
        /// <summary> チャンネル番号 </summary>
        private int CH;
        #endregion

        public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter, int ch)
        {
            try
            {
                return new CommandACL100CTH_80(baseParameter) { CH = ch };
            }
            catch (Exception) { }
            return null;
        }

        #region Constructor
        public CommandACL100CTH_80(Class_LogStickParameter baseParameter) : base(baseParameter) { }
        #endregion

        /// <summary>
        /// Returns 60000 instead of the inherited timeout interval, so this command is given far
        /// longer to answer than the other commands here.
        /// </summary>
        protected override int TimeOutInterval
        {
            get
            {
                return 60000;
            }
        }
        /// <summary>
        /// Returns 0 for the timeout count limit in place of the inherited value.
        /// </summary>
        protected override int TimeOutCountLimit
        {
            get
            {
                return 0;
            }
        }
        protected override Class_MyByteArray OutCommand
        { get { return "80 " + (CH + 1).ToString("X2") + "\r"; } }
        protected override Class_ListMyByteArray Res_Header
        {
            get
            {
                // Unlike the other headers here, this prefix is "80" with no trailing space.
                Class_ListMyByteArray l = new Class_ListMyByteArray() { "80" };
                return l;
            }
        }

        protected override void Execution()
        {
            try
            {
                // No payload is read; a Normal reply only matters because it reaches the
                // completion flag in finally.
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal) { return; }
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

    /// <summary>
    /// Reads a hexadecimal value for one channel into ACM1 of ACM_Zero(CH), the table that commands
    /// 84, 86 and 88 also fill.
    /// </summary>
    class CommandACL100CTH_82 : Class_OneCommunicationParameter
    {
        #region Privateメンバ
        /// <summary> チャンネル番号 </summary>
        private int CH;
        #endregion

        public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter, int ch)
        {
            try
            {
                return new CommandACL100CTH_82(baseParameter) { CH = ch };
            }
            catch (Exception) { }
            return null;
        }

        #region Constructor
        public CommandACL100CTH_82(Class_LogStickParameter baseParameter) : base(baseParameter) { }
        #endregion

        protected override Class_MyByteArray OutCommand
        { get { return "82 " + (CH + 1).ToString("X2") + "\r"; } }
        protected override Class_ListMyByteArray Res_Header
        {
            get
            {
                Class_ListMyByteArray l = new Class_ListMyByteArray() { "82 " };
                return l;
            }
        }

        protected override void Execution()
        {
            try
            {            
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal) { return; }
                // For the reply "82 1A2B\r", Substring(3) gives "1A2B\r", removing the carriage
                // return leaves "1A2B", and base-16 conversion stores 6699.
                string s = InCommand.String_;
                s = s.Substring(3);
                s = s.Replace("\r", "");
                // Convert.ToInt32 with base 16 returns a negative number for eight hex digits
                // above 7FFFFFFF; on a short or non-hex payload the exception is caught and ACM1
                // keeps its previous value.
                BaseParameter.CorrectionValue8ch.ACM_Zero(CH).ACM1 = Convert.ToInt32(s, 16);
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

    /// <summary>
    /// Same hex read as command 82, but into ACM2 of ACM_Zero(CH).
    /// </summary>
    class CommandACL100CTH_84 : Class_OneCommunicationParameter
    {
        #region Privateメンバ
        /// <summary> チャンネル番号 </summary>
        private int CH;
        #endregion

        public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter, int ch)
        {
            try
            {
                return new CommandACL100CTH_84(baseParameter) { CH = ch };
            }
            catch (Exception) { }
            return null;
        }

        #region Constructor
        public CommandACL100CTH_84(Class_LogStickParameter baseParameter) : base(baseParameter) { }
        #endregion

        protected override Class_MyByteArray OutCommand
        { get { return "84 " + (CH + 1).ToString("X2") + "\r"; } }
        protected override Class_ListMyByteArray Res_Header
        {
            get
            {
                Class_ListMyByteArray l = new Class_ListMyByteArray() { "84 " };
                return l;
            }
        }

        protected override void Execution()
        {
            try
            {
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal) { return; }
                string s = InCommand.String_;
                s = s.Substring(3);
                s = s.Replace("\r", "");
                // Only the destination slot differs from command 82, so a failed parse likewise
                // leaves ACM2 unchanged.
                BaseParameter.CorrectionValue8ch.ACM_Zero(CH).ACM2 = Convert.ToInt32(s, 16);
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

    /// <summary>
    /// Same hex read as command 82, but into ACM3 of ACM_Zero(CH).
    /// </summary>
    class CommandACL100CTH_86 : Class_OneCommunicationParameter
    {
        #region Privateメンバ
        /// <summary> チャンネル番号 </summary>
        private int CH;
        #endregion

        public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter, int ch)
        {
            try
            {
                return new CommandACL100CTH_86(baseParameter) { CH = ch };
            }
            catch (Exception) { }
            return null;
        }

        #region Constructor
        public CommandACL100CTH_86(Class_LogStickParameter baseParameter) : base(baseParameter) { }
        #endregion

        protected override Class_MyByteArray OutCommand
        { get { return "86 " + (CH + 1).ToString("X2") + "\r"; } }
        protected override Class_ListMyByteArray Res_Header
        {
            get
            {
                Class_ListMyByteArray l = new Class_ListMyByteArray() { "86 " };
                return l;
            }
        }

        protected override void Execution()
        {
            try
            {
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal) { return; }
                string s = InCommand.String_;
                s = s.Substring(3);
                s = s.Replace("\r", "");
                // A payload "00FF" after stripping becomes 255 in ACM3.
                BaseParameter.CorrectionValue8ch.ACM_Zero(CH).ACM3 = Convert.ToInt32(s, 16);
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

    /// <summary>
    /// Same hex read as command 82, but into ACM4 of ACM_Zero(CH), the last of the four slots that
    /// commands 82 to 88 fill.
    /// </summary>
    class CommandACL100CTH_88 : Class_OneCommunicationParameter
    {
        #region Privateメンバ
        /// <summary> チャンネル番号 </summary>
        private int CH;
        #endregion

        public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter, int ch)
        {
            try
            {
                return new CommandACL100CTH_88(baseParameter) { CH = ch };
            }
            catch (Exception) { }
            return null;
        }

        #region Constructor
        public CommandACL100CTH_88(Class_LogStickParameter baseParameter) : base(baseParameter) { }
        #endregion

        protected override Class_MyByteArray OutCommand
        { get { return "88 " + (CH + 1).ToString("X2") + "\r"; } }
        protected override Class_ListMyByteArray Res_Header
        {
            get
            {
                Class_ListMyByteArray l = new Class_ListMyByteArray() { "88 " };
                return l;
            }
        }

        protected override void Execution()
        {
            try
            {
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal) { return; }
                string s = InCommand.String_;
                s = s.Substring(3);
                s = s.Replace("\r", "");
                // Reads ACM_Zero(CH) afresh on every call, so each command writes into whatever
                // object that method returns for the channel at that moment.
                BaseParameter.CorrectionValue8ch.ACM_Zero(CH).ACM4 = Convert.ToInt32(s, 16);
            }
            catch (Exception)
            {
            }
            finally
            {
                // Completion is flagged whatever the outcome, so a caller cannot tell from this
                // flag alone whether ACM4 was updated.
                CompletedFlag = true;
            }
        }
    }
}
