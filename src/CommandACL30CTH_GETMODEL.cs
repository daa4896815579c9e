/*
 * Sends "00" to read the master's model and firmware version, and accepts the master only if the
 * reported model matches the expected command model name. The caller supplies three names through
 * GetCommand_. The command name is compared with the reply, and either the PDF name or the plain
 * model name is written to HardInfomation depending on PDF_Save. A matching reply also sets the
 * version and Readed. A mismatch or any parse exception becomes DataError.
 */
using System;

namespace QuaveZa
{
    internal class CommandACL30CTH_GETMODEL : Class_MasterCommunicationParameter
    {
        /// <summary>
        /// Passes the three expected names through to the constructor; any exception thrown while
        /// constructing is swallowed and null is returned.
        /// </summary>
        public static new Class_MasterCommunicationParameter GetCommand_(Class_WirelessMasterParameter baseParameter, string model_name, string pdf_model_name, string command_model_name)
        {
            try
            {
                return (new CommandACL30CTH_GETMODEL(baseParameter, model_name, pdf_model_name, command_model_name));
            }
            catch (System.Exception)
            {
            }
            return null;
        }

        /// <summary>
        /// Name stored as ModelName when PDF_Save is false.
        /// </summary>
        private string MODEL_NAME = "";
        /// <summary>
        /// Name stored as ModelName when PDF_Save is true.
        /// </summary>
        private string PDF_MODEL_NAME = "";
        /// <summary>
        /// Model text that the reply must match exactly, including case, for the master to be
        /// accepted.
        /// </summary>
        private string COMMAND_MODEL_NAME = "";

        public CommandACL30CTH_GETMODEL(Class_WirelessMasterParameter baseParameter, string model_name, string pdf_model_name, string command_model_name) : base(baseParameter)
        {
            this.MODEL_NAME = model_name;
            this.PDF_MODEL_NAME = pdf_model_name;
            this.COMMAND_MODEL_NAME = command_model_name;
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
            get { return "00\r"; }
        }

        protected override Class_ListMyByteArray Res_Header
        {
            get { return new Class_ListMyByteArray() + "00 "; }
        }

        protected override void Execution()
        {
            try
            {
                #region Error Case

                // Any status other than Normal skips parsing and leaves HardInfomation and Readed
                // untouched.
                if (this.ReceivedDataType != ENUM_ReceivedDataType.Normal) return;

                #endregion

                #region Real Process : Response Message Length Check

                #endregion

                #region Real Process : Get Content
                
                //--------------------------------------------------------------Set Value
                string[] tempString = this.InCommand.String_.Substring(3).Replace("\n", "").Replace("\r", "").Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                // The reply after "00 " is expected to be "<model> v<version>" separated by
                // spaces; fewer than two fields throws and is reported as a data error.
                string resModelName = tempString[0];
                // Only the letter v is stripped, so "v1.05" becomes 1.05; Convert.ToDecimal uses
                // the invariant culture's decimal separator.
                tempString[1] = tempString[1].Replace("v", "");
                decimal resVersion = System.Convert.ToDecimal(tempString[1], System.Globalization.CultureInfo.InvariantCulture);

                // Example: with COMMAND_MODEL_NAME "X", the reply "00 X v1.05" stores version
                // 1.05.
                if (resModelName == this.COMMAND_MODEL_NAME)
                {
                    // PDF_Save chooses which of the two caller-given names is recorded for this
                    // master.
                    this.BaseParameter.HardInfomation.ModelName = (this.BaseParameter.HardInfomation.PDF_Save) ? this.PDF_MODEL_NAME : this.MODEL_NAME;
                    this.BaseParameter.HardInfomation.Version_ = resVersion;
                    // A master that names its model is connected, so its information is shown.
                    this.BaseParameter.Readed = true;
                }
                else
                {
                    // A different model name sets DataError, and ModelName, Version_ and Readed
                    // are left as they were.
                    this.ReceivedDataType = ENUM_ReceivedDataType.DataError;
                }
                //--------------------------------------------------------------Set Value

                #endregion

                #region Real Process : Response Message Filter Check 

                #endregion
            }
            #region Exception
            catch (System.Exception)
            {
                // Unlike the other commands, a parse exception here is reported as DataError and
                // not just swallowed.
                this.ReceivedDataType = ENUM_ReceivedDataType.DataError;
            }
            finally
            {
                // Completion is flagged after success, mismatch or exception.
                this.CompletedFlag = true;
            }
            #endregion
        }


    }
}
