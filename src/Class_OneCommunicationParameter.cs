/*
 * Shared base for device commands that keep the logger parameter object or objects they read from
 * or write into. Every reply these commands expect ends in a carriage return, and an error reply
 * is the text ERR followed by a carriage return.
 */
namespace QuaveZa
{
    public abstract class Class_OneCommunicationParameter : Class_abstract_OneCommunicationUnit_ResHeaderFooter
    {
        public Class_OneCommunicationParameter(Class_LogStickParameter baseParameter)
        {
            __BaseParameter = baseParameter;
        }
        public Class_OneCommunicationParameter(Class_LogStickParameter baseParameter, Class_LogStickParameter setParameter)
        {
            __BaseParameter = baseParameter;
            __SetParameter = setParameter;
        }

        /// <summary>
        /// Stays null when the one-argument constructor is used; only the two-argument constructor
        /// sets it.
        /// </summary>
        Class_LogStickParameter __SetParameter;
        public Class_LogStickParameter SetParameter { get { return __SetParameter; } }
        Class_LogStickParameter __BaseParameter;
        public Class_LogStickParameter BaseParameter { get { return __BaseParameter; } }

        protected override Class_ListMyByteArray Res_Footer
        {
            get
            {
                return new Class_ListMyByteArray() + "\r";
            }
        }

        protected override Class_ListMyByteArray Res_Error
        {
            get
            {
                return new Class_ListMyByteArray() + "ERR\r";
            }
        }
    }
}
