/*
 * Abstract base for the wireless master's commands. It holds a base parameter, and optionally a
 * set parameter, both given to a constructor and exposed read-only. It also supplies a reply
 * footer (a carriage return) and an error reply text (ERR plus a carriage return), which
 * subclasses inherit unless they override them.
 */
namespace QuaveZa
{
    abstract class Class_MasterCommunicationParameter : Class_abstract_OneCommunicationUnit_ResHeaderFooter
    {
        #region パラメータ
        /// <summary>
        /// Leaves both BaseParameter and SetParameter null.
        /// </summary>
        public Class_MasterCommunicationParameter() { }

        #region セッター
        /// <summary>
        /// Only the two-argument constructor assigns this, so it stays null otherwise.
        /// </summary>
        private Class_WirelessMasterParameter __SetParameter = null;
        public Class_WirelessMasterParameter SetParameter
        {
            get
            {
                return __SetParameter;
            }
        }

        public Class_MasterCommunicationParameter(Class_WirelessMasterParameter baseParameter)
        {
            __BaseParameter = baseParameter;
        }

        public Class_MasterCommunicationParameter(Class_WirelessMasterParameter baseParameter, Class_WirelessMasterParameter setParameter)
        {
            __BaseParameter = baseParameter;
            __SetParameter = setParameter;
        }

        #endregion

        #region ゲッター
        private Class_WirelessMasterParameter __BaseParameter = null;
        public Class_WirelessMasterParameter BaseParameter
        {
            get
            {
                return __BaseParameter;
            }
        }
        #endregion
        #endregion

        protected override Class_ListMyByteArray Res_Footer
        {
            get
            {
                return new Class_ListMyByteArray() +
                    "\r";
            }
        }

        /// <summary>
        /// A reply equal to the text ERR followed by a carriage return is the error form for every
        /// subclass that does not override this.
        /// </summary>
        protected override Class_ListMyByteArray Res_Error
        {
            get
            {
                return new Class_ListMyByteArray() +
                    "ERR\r";
            }
        }
    }
}
