/*
 * Asks the master for its recognition name and copies the reply text into RecognitionName on the
 * shared master parameter. Execution removes the "GETMASTERNAME " header and every CR and LF and
 * stores whatever remains, without further checks, but only when the reply status is Normal.
 * CompletedFlag is set whatever the outcome.
 */
using System;

namespace QuaveZa
{
    internal class CommandACL30CTH_GETMASTERNAME : Class_MasterCommunicationParameter
    {
        /// <summary>
        /// Any exception thrown while constructing is swallowed and null is returned, so callers
        /// must check the result for null.
        /// </summary>
        public static new Class_MasterCommunicationParameter GetCommand_(Class_WirelessMasterParameter baseParameter)
        {
            try
            {
                return (new CommandACL30CTH_GETMASTERNAME(baseParameter));
            }
            catch (System.Exception)
            {
            }
            return null;
        }

        public CommandACL30CTH_GETMASTERNAME(Class_WirelessMasterParameter baseParameter)
            : base(baseParameter)
        {
        }

        protected override int TimeOutCountLimit
        {
            get { return 2; }
        }

        protected override int TimeOutInterval
        {
            get { return 500; }
        }

        protected override Class_MyByteArray OutCommand
        {
            get { return "GETMASTERNAME\r"; }
        }

        protected override Class_ListMyByteArray Res_Header
        {
            get { return new Class_ListMyByteArray() + "GETMASTERNAME "; }
        }

        public static string pdf_model_name { get; private set; }

        protected override void Execution()
        {
            try
            {
                #region Error Case

                // A reply whose status is not Normal leaves RecognitionName unchanged.
                if (this.ReceivedDataType != ENUM_ReceivedDataType.Normal) return;

                #endregion

                #region Real Process : Response Message Length Check

                #endregion

                #region Real Process : Get Content

                //--------------------------------------------------------------Set Value
                //InCommand : SKRNAME
                //--------------------------------------------------------------Set Value
                //--------------------------------------------------------------Get Value
                string inCommand = this.InCommand.String_;

                // The header is removed wherever it occurs, so a name that itself contains
                // "GETMASTERNAME " would lose that text too.
                for (int count = 0; count < this.Res_Header.Count; count++)
                {
                    inCommand = inCommand.Replace((string)this.Res_Header[count], "");
                }

                // Both CR and LF are removed anywhere in the text, not just at the end, so
                // "SKRNAME\r\n" becomes "SKRNAME".
                inCommand = inCommand.Replace("\n", "");
                inCommand = inCommand.Replace("\r", "");

                // The name is stored as received; an empty reply body stores an empty string.
                this.BaseParameter.RecognitionName = inCommand;

                //--------------------------------------------------------------Get Value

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
                // Completion is flagged on every path, including the early return.
                this.CompletedFlag = true;
            }
            #endregion
        }
    }
}
