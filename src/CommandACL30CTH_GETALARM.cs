/*
 * Asks the master for an hour:minute pair and stores it on the shared master parameter as
 * SKRUpHour and SKRUpMinute. GetCommand_ builds the command, and OutCommand and Res_Header give
 * the request text and the reply prefix. Execution parses InCommand only while ReceivedDataType is
 * still Normal, marks malformed replies as DataError, and sets CompletedFlag on every exit path.
 */
using System;

namespace QuaveZa
{
    internal class CommandACL30CTH_GETALARM : Class_MasterCommunicationParameter
    {
        /// <summary>
        /// Any exception thrown while constructing is swallowed and null is returned, so callers
        /// must check the result for null.
        /// </summary>
        public static new Class_MasterCommunicationParameter GetCommand_(Class_WirelessMasterParameter baseParameter)
        {
            try
            {
                return (new CommandACL30CTH_GETALARM(baseParameter));
            }
            catch (System.Exception)
            {
            }
            return null;
        }

        public CommandACL30CTH_GETALARM(Class_WirelessMasterParameter baseParameter) : base(baseParameter)
        {
        }

        /// <summary>
        /// Overrides the base timeout count for this command; the base class decides how the value
        /// is applied.
        /// </summary>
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
            get { return "GETALARM\r"; }
        }

        protected override Class_ListMyByteArray Res_Header
        {
            get { return new Class_ListMyByteArray() + "GETALARM "; }
        }

        public static string pdf_model_name { get; private set; }

        protected override void Execution()
        {
            try
            {
                #region Error Case

                // A status other than Normal, set before Execution runs, skips all parsing; the
                // finally block still marks the command complete.
                if (this.ReceivedDataType != ENUM_ReceivedDataType.Normal) return;

                #endregion

                #region Real Process : Response Message Length Check

                #endregion

                #region Real Process : Get Content

                //--------------------------------------------------------------Set Value
                //InCommand : 12:34
                //--------------------------------------------------------------Set Value
                //--------------------------------------------------------------Get Value
                string inCommand = this.InCommand.String_;

                // Each header string is removed wherever it occurs, not only at the start, so
                // "GETALARM 12:34\r\n" becomes "12:34\r\n".
                for (int count = 0; count < this.Res_Header.Count; count++)
                {
                    inCommand = inCommand.Replace((string)this.Res_Header[count], "");
                }

                inCommand = inCommand.Replace("\n", "");
                inCommand = inCommand.Replace("\r", "");

                // RemoveEmptyEntries drops empty pieces, so "12::34" still gives two parts, while
                // "12:34:56" gives three and is rejected below.
                string[] res = inCommand.Split(new string[] { ":" }, StringSplitOptions.RemoveEmptyEntries);

                if (res.Length != 2)
                {
                    this.ReceivedDataType = ENUM_ReceivedDataType.DataError;
                    return;
                }
                
                // Both parts must pass the numeric check before conversion; the hour and minute
                // ranges are not checked here.
                for (int c = 0; c < res.Length; c++)
                {
                    if (!Tools.IsNumeric(res[c]))
                    {
                        this.ReceivedDataType = ENUM_ReceivedDataType.DataError;
                        return;
                    }
                }

                // Example: "12:34" stores hour 12 and minute 34.
                this.BaseParameter.SKRUpHour = Convert.ToInt32(res[0]);
                this.BaseParameter.SKRUpMinute = Convert.ToInt32(res[1]);
                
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
                // Runs on every path, including the early returns and a swallowed exception, so
                // completion is always flagged.
                this.CompletedFlag = true;
            }
            #endregion
        }
    }
}
