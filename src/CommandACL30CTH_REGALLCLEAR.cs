/*
 * Clears every slave registration on the master and, once the master confirms, clears each flag in
 * the local SlaveRegistration list. The reply is identified by the "All Cleared" header. The
 * timeout interval is far longer than the other commands' 500, and the timeout count is left at
 * the base default. CompletedFlag is set whatever the outcome.
 */
namespace QuaveZa
{
    internal class CommandACL30CTH_REGALLCLEAR : Class_MasterCommunicationParameter
    {
        /// <summary>
        /// Any exception thrown while constructing is swallowed and null is returned, so callers
        /// must check for null.
        /// </summary>
        public static new Class_MasterCommunicationParameter GetCommand_(Class_WirelessMasterParameter baseParameter)
        {
            try
            {
                return (new CommandACL30CTH_REGALLCLEAR(baseParameter));
            }
            catch (System.Exception)
            {
            }
            return null;
        }
        
        public CommandACL30CTH_REGALLCLEAR(Class_WirelessMasterParameter baseParameter) : base(baseParameter)
        {
        }

        /// <summary>
        /// 30000 against 500 for the read commands gives the master much longer to answer this
        /// command.
        /// </summary>
        protected override int TimeOutInterval
        {
            get { return 30000; }
        }

        protected override Class_MyByteArray OutCommand
        {
            get { return "REGALLCLEAR\r"; }
        }

        protected override Class_ListMyByteArray Res_Header
        {
            // The header has no trailing space and no value follows it; the text is only matched,
            // never parsed.
            get { return new Class_ListMyByteArray() + "All Cleared"; }
        }

        protected override void Execution()
        {
            try
            {
                #region Error Case

                // Local flags are cleared only after a Normal reply, so a failed command leaves
                // the registration list as it was.
                if (this.ReceivedDataType != ENUM_ReceivedDataType.Normal) return;

                #endregion

                #region Real Process : Response Message Length Check

                #endregion

                #region Real Process : Get Content

                //--------------------------------------------------------------Set Value
                for (int i = 0; i < this.BaseParameter.SlaveRegistration.Count; i++)
                {
                    // Every entry is cleared, whatever the list's length.
                    this.BaseParameter.SlaveRegistration[i] = false;
                }
                //--------------------------------------------------------------Set Value

                #endregion

                #region Real Process : Response Message Filter Check 

                #endregion
            }
            #region Exception
            catch (System.Exception)
            {
            }
            finally
            {
                // Completion is flagged on every path.
                this.CompletedFlag = true;
            }
            #endregion
        }


    }
}
