/*
 * Clears the registration of one slave channel on the master and then clears that channel's flag
 * in SlaveRegistration. The channel is held zero-based in ClearCH and sent one-based in the
 * command text. ClearCH is filled by the object initializer in GetCommand_. CompletedFlag is set
 * whatever the outcome.
 */
namespace QuaveZa
{
    internal class CommandACL30CTH_REGCLEAR : Class_MasterCommunicationParameter
    {
        /// <summary>
        /// The object initializer assigns ClearCH after the constructor has run.
        /// </summary>
        public static new Class_MasterCommunicationParameter GetCommand_(Class_WirelessMasterParameter baseParameter, int c_ch)
        {
            try
            {
                return (new CommandACL30CTH_REGCLEAR(baseParameter, c_ch) { ClearCH = c_ch });
            }
            catch (System.Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Zero-based channel index; it stays -1 unless set, as GetCommand_ does.
        /// </summary>
        private int ClearCH = -1;
        
        public CommandACL30CTH_REGCLEAR(Class_WirelessMasterParameter baseParameter, int c_ch) : base(baseParameter)
        {
        }

        protected override Class_MyByteArray OutCommand
        {
            // One-based on the wire: ClearCH 2 sends "REGCLEAR 3\r".
            get { return "REGCLEAR " + (this.ClearCH + 1).ToString() + "\r"; }
        }

        protected override Class_ListMyByteArray Res_Header
        {
            get { return new Class_ListMyByteArray() + "Cleared "; }
        }

        protected override void Execution()
        {
            try
            {
                #region Error Case

                // The local flag is cleared only after a Normal reply.
                if (this.ReceivedDataType != ENUM_ReceivedDataType.Normal) return;

                #endregion

                #region Real Process : Response Message Length Check

                #endregion

                #region Real Process : Get Content

                //--------------------------------------------------------------Set Value
                this.BaseParameter.SlaveRegistration[this.ClearCH] = false;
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
                // Completion is flagged on every path, including an out-of-range index exception
                // that the catch swallows.
                this.CompletedFlag = true;
            }
            #endregion
        }


    }
}
