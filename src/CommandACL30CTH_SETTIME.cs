/*
 * Sets the master's clock to the PC's local time and expects a reply that starts with "SETTIME ".
 * OutCommand reads DateTime.Now each time it is evaluated. Execution parses nothing and only flags
 * completion.
 */
using System;

namespace QuaveZa
{
    internal class CommandACL30CTH_SETTIME : Class_MasterCommunicationParameter
    {
        /// <summary>
        /// Any exception thrown while constructing is swallowed and null is returned. No base
        /// parameter is passed, because this command reads and writes no master state.
        /// </summary>
        public static new Class_MasterCommunicationParameter GetCommand_()
        {
            try
            {
                return (new CommandACL30CTH_SETTIME());
            }
            catch (System.Exception)
            {
            }
            return null;
        }

        public CommandACL30CTH_SETTIME()
        {
        }

        protected override Class_MyByteArray OutCommand
        {
            // Twelve digits: a two-digit year, then month, day, 24-hour hour, minute and second,
            // from local time taken when the getter runs.
            get { return "SETTIME " + System.DateTime.Now.ToString("yyMMddHHmmss") + "\r"; }
        }

        protected override Class_ListMyByteArray Res_Header
        {
            get { return new Class_ListMyByteArray() + "SETTIME "; }
        }

        protected override void Execution()
        {
            try
            { 
                #region Error Case

                // A reply status other than Normal returns at once; the command has no reply data
                // to read in either case.
                if (this.ReceivedDataType != ENUM_ReceivedDataType.Normal) return;

                #endregion

                #region Real Process : Response Message Length Check

                #endregion

                #region Real Process : Get Content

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
