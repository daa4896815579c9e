/*
 * Reads which of the 20 slave channels are registered on the master and writes one flag per
 * channel into SlaveRegistration. The reply body must split into exactly 20 space-separated
 * tokens. Token c sets channel index c, true when the token contains the character 1. Any other
 * count is a DataError, and CompletedFlag is set whatever happens.
 */
namespace QuaveZa
{
    internal class CommandACL30CTH_GETREGSTAT : Class_MasterCommunicationParameter
    {
        /// <summary>
        /// Any exception thrown while constructing is swallowed and null is returned, so callers
        /// must check for null.
        /// </summary>
        public static new Class_MasterCommunicationParameter GetCommand_(Class_WirelessMasterParameter baseParameter)
        {
            try
            {
                return (new CommandACL30CTH_GETREGSTAT(baseParameter));
            }
            catch (System.Exception)
            {
            }
            return null;
        }

        public CommandACL30CTH_GETREGSTAT(Class_WirelessMasterParameter baseParameter)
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
            get { return "GETREGSTAT\r"; }
        }

        protected override Class_ListMyByteArray Res_Header
        {
            get { return new Class_ListMyByteArray() + "GETREGSTAT "; }
        }

        public static string pdf_model_name { get; private set; }

        protected override void Execution()
        {
            try
            {
                #region Error Case

                // A status other than Normal leaves every registration flag unchanged.
                if (this.ReceivedDataType != ENUM_ReceivedDataType.Normal) return;

                #endregion

                #region Real Process : Response Message Length Check

                #endregion

                #region Real Process : Get Content

                //--------------------------------------------------------------Get Value
                string inCommand = this.InCommand.String_;

                // Removes the "GETREGSTAT " header wherever it occurs, along with the line breaks
                // below, before splitting.
                for (int count = 0; count < this.Res_Header.Count; count++)
                {
                    inCommand = inCommand.Replace((string)this.Res_Header[count], "");
                }

                inCommand = inCommand.Replace("\n", "");
                inCommand = inCommand.Replace("\r", "");

                // Repeated spaces give no empty tokens because of RemoveEmptyEntries.
                string[] res = inCommand.Split(new string[] { " " }, System.StringSplitOptions.RemoveEmptyEntries);

                // Exactly 20 tokens are required, so a shorter or longer list changes no flags.
                if (res.Length != 20)
                {
                    this.ReceivedDataType = ENUM_ReceivedDataType.DataError;
                    return;
                }
                
                // Example: "0 1 0 ..." sets SlaveRegistration[1] to true and indexes 0 and 2 to
                // false. Any token containing "1", such as "10", also counts as registered.
                for (int c = 0; c < 20; c++)
                {
                    this.BaseParameter.SlaveRegistration[c] = res[c].Contains("1");
                }
                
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
                // Completion is flagged on every path, including the count rejection.
                this.CompletedFlag = true;
            }
            #endregion
        }
    }
}
