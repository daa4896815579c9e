/*
 * Asks the master for its PAN ID and stores the value, parsed from hexadecimal, in PAN_ID on the
 * shared master parameter. Execution strips the "GETPANID " header and line breaks, checks that
 * the text is hex, and converts it. Bad text sets DataError, and CompletedFlag is set on every
 * exit path.
 */
using System;

namespace QuaveZa
{
    internal class CommandACL30CTH_GETPANID : Class_MasterCommunicationParameter
    {
        /// <summary>
        /// Any exception thrown while constructing is swallowed and null is returned, so callers
        /// must check for null.
        /// </summary>
        public static new Class_MasterCommunicationParameter GetCommand_(Class_WirelessMasterParameter baseParameter)
        {
            try
            {
                return (new CommandACL30CTH_GETPANID(baseParameter));
            }
            catch (System.Exception)
            {
            }
            return null;
        }

        public CommandACL30CTH_GETPANID(Class_WirelessMasterParameter baseParameter)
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
            get { return "GETPANID\r"; }
        }

        protected override Class_ListMyByteArray Res_Header
        {
            get { return new Class_ListMyByteArray() + "GETPANID "; }
        }

        public static string pdf_model_name { get; private set; }

        protected override void Execution()
        {
            try
            {
                #region Error Case

                // Parsing happens only while the reply status is Normal.
                if (this.ReceivedDataType != ENUM_ReceivedDataType.Normal) return;

                #endregion

                #region Real Process : Response Message Length Check

                #endregion

                #region Real Process : Get Content

                //--------------------------------------------------------------Set Value
                //InCommand : 103721
                //--------------------------------------------------------------Set Value
                //--------------------------------------------------------------Get Value
                string inCommand = this.InCommand.String_;

                // Removes the header wherever it occurs, leaving text such as "103721".
                for (int count = 0; count < this.Res_Header.Count; count++)
                {
                    inCommand = inCommand.Replace((string)this.Res_Header[count], "");
                }

                inCommand = inCommand.Replace("\n", "");
                inCommand = inCommand.Replace("\r", "");

                // Non-hex text is rejected as a data error, and PAN_ID keeps its previous value.
                if (!Tools.IsHex(inCommand))
                {
                    this.ReceivedDataType = ENUM_ReceivedDataType.DataError;
                    return;
                }
                
                // The reply is hexadecimal: "103721" is 0x103721, which is 1062689. A value beyond
                // the int range throws, and the catch below swallows it.
                this.BaseParameter.PAN_ID = Convert.ToInt32(inCommand, 16);
                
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
                // Set in finally so completion is flagged on every path.
                this.CompletedFlag = true;
            }
            #endregion
        }
    }
}
