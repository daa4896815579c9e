/*
 * Identifies the connected logger: it sends the "00 " query and splits the reply into a model
 * string and a two-digit hex version. The model string must equal the expected command model name,
 * which gets the "(S)" suffix when the device reports one. On a match it fills the hardware model
 * name and version and sets RegisteredFlag. On a mismatch it marks the reply as a data error.
 * CompletedFlag is set in the finally block on every path through Execution, including early
 * returns and swallowed exceptions.
 */
using System;
namespace QuaveZa
{
    class CommandACL10CTH_00 : Class_OneCommunicationParameter
    {
        #region ★★★★★★★★★ static ★★★★★★★★★
        /// <summary>
        /// コマンド取得
        /// </summary>
        public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter, string model_name, string pdf_model_name, string command_model_name)
        {
            // Any exception thrown while constructing is swallowed and null is returned, so
            // callers must check for null.
            try
            {
                return new CommandACL10CTH_00(baseParameter, model_name, pdf_model_name, command_model_name);
            }
            catch (Exception)
            {
            }
            return null;

        }
        #endregion
        #region ★★★★★★★★★ Instance ★★★★★★★★★
        /// <summary>
        /// These three names are set once by the constructor. COMMAND_MODEL_NAME is also changed in
        /// place by Execution when the reply carries "(S)".
        /// </summary>
        private string MODEL_NAME = "";
        private string PDF_MODEL_NAME = "";
        private string COMMAND_MODEL_NAME = "";
        public CommandACL10CTH_00(Class_LogStickParameter baseParameter, string model_name, string pdf_model_name, string command_model_name) : base(baseParameter) {
            MODEL_NAME = model_name;
            PDF_MODEL_NAME = pdf_model_name;
            COMMAND_MODEL_NAME = command_model_name;
        }
        #endregion
        #region ★★★★★★★★★ プロパティ ★★★★★★★★★


        protected override int TimeOutCountLimit
        {
            get
            {
                return 0;
            }
        }

        protected override int TimeOutInterval
        {
            get
            {
                return 500;
            }
        }

        #endregion
        #region ★★★★★★★★★ オーバーライド ★★★★★★★★★
        protected override Class_MyByteArray OutCommand
        {
            get
            {
                // The request is the two-character command code, a space and a carriage return.
                // Res_Header repeats the code and space as the prefix the reply must start with,
                // and Execution drops those three characters with Substring(3).
                return "00 \r";
            }
        }
        protected override Class_ListMyByteArray Res_Header
        {
            get
            {
                return new Class_ListMyByteArray() + ("00 ");
            }
        }

        protected override void Execution()
        {
            try
            {

                // Only a reply classified as Normal is parsed. The finally block still marks the
                // command complete.
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal) return;
                string s = InCommand.String_;
                s = s.Substring(3);
                s = s.Replace("\r", "");

                // The last two characters are the version and everything before them is the model.
                // If the reply is shorter than two characters, Substring throws, the catch
                // swallows it and nothing is stored.
                string Version_ary = s.Substring(s.Length - 2, 2);
                string _ModelName = s.Substring(0, s.Length - 2);

                string ver_1 = Version_ary.Substring(0, 1);
                string ver_2 = Version_ary.Substring(1, 1);

                // Each hex digit is read separately: the first is the whole part and the second is
                // hundredths. For example, "2F" gives 2 + 15/100 = 2.15.
                decimal ver = (decimal)Convert.ToInt32(ver_1, 16) + ((decimal)Convert.ToInt32(ver_2, 16) / 100);



                // A non-empty debug setting replaces whatever model name the device reported.
                if (Class_AppStatus.DebugResCommandModelName != "")
                {
                    _ModelName = Class_AppStatus.DebugResCommandModelName;
                }
                // Appending "(S)" to the expected name means the comparison below succeeds only if
                // the reported name carries the same suffix. It also sets PDF_Save, which then
                // selects PDF_MODEL_NAME.
                if (_ModelName.Contains("(S)"))
                {
                    COMMAND_MODEL_NAME += "(S)";
                    BaseParameter.HardInfomation.PDF_Save = true;
                }
                if (_ModelName == COMMAND_MODEL_NAME)
                {
                    // PDF_Save may also already be true from before this call, in which case the
                    // PDF model name is chosen even without "(S)".
                    BaseParameter.HardInfomation.ModelName = BaseParameter.HardInfomation.PDF_Save ? PDF_MODEL_NAME : MODEL_NAME;
                    BaseParameter.HardInfomation.Version_ = ver;
                    // A logger that names its model is connected, so its status is read as its own.
                    BaseParameter.RegisteredFlag = true;
                }
                else
                {
                    // A name that doesn't match leaves the hardware info and RegisteredFlag
                    // untouched.
                    ReceivedDataType = ENUM_ReceivedDataType.DataError;
                }
            }
            catch (Exception) { }
            finally
            {
                CompletedFlag = true;
            }

        }



        #endregion

    }
}
