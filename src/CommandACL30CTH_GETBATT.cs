/*
 * Asks the master for its battery reading and stores the converted level in BatteryLevel on the
 * shared master parameter. The reply carries a hexadecimal count. Execution strips the header and
 * line breaks, checks that the text is hex, and passes the parsed integer to
 * Class_ACL30CTHModule.GetMasterBatteryVoltage. Bad text sets DataError, and CompletedFlag is set
 * on every exit.
 */
using System;

namespace QuaveZa
{
    internal class CommandACL30CTH_GETBATT : Class_MasterCommunicationParameter
    {
        /// <summary>
        /// Any exception thrown while constructing is swallowed and null is returned, so callers
        /// must check for null.
        /// </summary>
        public static new Class_MasterCommunicationParameter GetCommand_(Class_WirelessMasterParameter baseParameter)
        {
            try
            {
                return (new CommandACL30CTH_GETBATT(baseParameter));
            }
            catch (System.Exception)
            {
            }
            return null;
        }

        public CommandACL30CTH_GETBATT(Class_WirelessMasterParameter baseParameter) : base(baseParameter)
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
            get { return "GETBATT\r"; }
        }

        protected override Class_ListMyByteArray Res_Header
        {
            get { return new Class_ListMyByteArray() + "GETBATT "; }
        }

        public static string pdf_model_name { get; private set; }

        protected override void Execution()
        {
            try
            {
                #region Error Case

                // Parsing runs only when the reply status is still Normal at this point.
                if (this.ReceivedDataType != ENUM_ReceivedDataType.Normal) return;

                #endregion

                #region Real Process : Response Message Length Check

                #endregion

                #region Real Process : Get Content

                //--------------------------------------------------------------Set Value
                //InCommand :1A26
                //--------------------------------------------------------------Set Value
                //--------------------------------------------------------------Get Value
                string inCommand = this.InCommand.String_;

                // Removes the "GETBATT " prefix wherever it appears and leaves only the value
                // text.
                for (int count = 0; count < this.Res_Header.Count; count++)
                {
                    inCommand = inCommand.Replace((string)this.Res_Header[count], "");
                }

                inCommand = inCommand.Replace("\n", "");
                inCommand = inCommand.Replace("\r", "");

                // Non-hex text such as "1G26" is rejected as a data error, and BatteryLevel keeps
                // its previous value.
                if (!Tools.IsHex(inCommand))
                {
                    this.ReceivedDataType = ENUM_ReceivedDataType.DataError;
                    return;
                }

                // Base 16: "1A26" gives 6694, which is the raw count passed on for conversion.
                int value = System.Convert.ToInt32(inCommand, 16);

                this.BaseParameter.BatteryLevel = Class_ACL30CTHModule.GetMasterBatteryVoltage(value);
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
                // Set in finally so completion is flagged after success, rejection or a swallowed
                // exception alike.
                this.CompletedFlag = true;
            }
            #endregion
        }
    }
}
