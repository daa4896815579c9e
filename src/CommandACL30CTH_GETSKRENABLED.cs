/*
 * Reads whether the master's SKR function is enabled and stores the answer as the SKREnabled flag
 * on the shared master parameter. Execution strips the header and line breaks and requires the
 * remaining text to pass the numeric check. It then parses that text as hexadecimal, and any
 * nonzero value means enabled. Bad text sets DataError, and CompletedFlag is set on every exit.
 */
using System;
namespace QuaveZa
{
    internal class CommandACL30CTH_GETSKRENABLED : Class_MasterCommunicationParameter
    {
        /// <summary>
        /// Any exception thrown while constructing is swallowed and null is returned, so callers
        /// must check for null.
        /// </summary>
        public static new Class_MasterCommunicationParameter GetCommand_(Class_WirelessMasterParameter baseParameter)
        {
            try
            {
                return (new CommandACL30CTH_GETSKRENABLED(baseParameter));
            }
            catch (System.Exception)
            {
            }
            return null;
        }

        public CommandACL30CTH_GETSKRENABLED(Class_WirelessMasterParameter baseParameter) : base(baseParameter)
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
            get { return "GETSKRENABLED\r"; }
        }

        protected override Class_ListMyByteArray Res_Header
        {
            get { return new Class_ListMyByteArray() + "GETSKRENABLED "; }
        }

        public static string pdf_model_name { get; private set; }

        protected override void Execution()
        {
            try
            {
                #region Error Case

                // Parsing runs only while the reply status is still Normal.
                if (this.ReceivedDataType != ENUM_ReceivedDataType.Normal) return;

                #endregion

                #region Real Process : Response Message Length Check

                #endregion

                #region Real Process : Get Content

                //--------------------------------------------------------------Set Value
                //InCommand : 01
                //--------------------------------------------------------------Set Value
                //--------------------------------------------------------------Get Value
                string inCommand = this.InCommand.String_;

                // Removes the "GETSKRENABLED " prefix, leaving text such as "01".
                for (int count = 0; count < this.Res_Header.Count; count++)
                {
                    inCommand = inCommand.Replace((string)this.Res_Header[count], "");
                }

                inCommand = inCommand.Replace("\n", "");
                inCommand = inCommand.Replace("\r", "");

                // Text failing the numeric check is a data error and leaves SKREnabled unchanged.
                if (!Tools.IsNumeric(inCommand))
                {
                    this.ReceivedDataType = ENUM_ReceivedDataType.DataError;
                    return;
                }
                
                // The check above is numeric but the parse is base 16: "01" gives 1 and true, "00"
                // gives 0 and false, and "10" gives 16 and true.
                this.BaseParameter.SKREnabled = (Convert.ToInt32(inCommand, 16) == 0) ? false : true;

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
                // Completion is flagged in finally on every path.
                this.CompletedFlag = true;
            }
            #endregion
        }
    }
}
