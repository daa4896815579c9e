/*
 * Builds the "4B" command that sets the cloud upload mode, and applies the requested mode to the
 * base parameter when a normal reply is received. The outgoing text is "4B ", a two-character mode
 * code and a carriage return, such as "4B 01\r" for Every32points.
 */
using System;

namespace QuaveZa
{
    class CommandACL20CTH_4B : Class_OneCommunicationParameter
    {
        /// <summary>
        /// Any exception from the constructor is swallowed, so callers get null instead.
        /// </summary>
        public static new Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter, Class_LogStickParameter setParameter)
        {
            try
            {
                return new CommandACL20CTH_4B(baseParameter, setParameter);
            }
            catch (Exception)
            {
            }

            return null;
        }

        public CommandACL20CTH_4B(Class_LogStickParameter baseParameter, Class_LogStickParameter setParameter)
            : base(baseParameter, setParameter)
        {
        }

        protected override Class_MyByteArray OutCommand
        {
            get
            {
                string temp = "";

                // Any mode other than Every24H or Every32points is sent as "FF".
                switch (SetParameter.CloudUploadMode)
                {
                    case Enum_CloudUploadMode.Every24H:
                        temp = "00";
                        break;
                    case Enum_CloudUploadMode.Every32points:
                        temp = "01";
                        break;
                    default:
                        temp = "FF";
                        break;
                }

                return (Class_MyByteArray)("4B " + temp + "\r");
            }
        }

        protected override Class_ListMyByteArray Res_Header
        {
            // Supplies "4B" as the single expected reply header.
            get { return new Class_ListMyByteArray() + (Class_MyByteArray)"4B"; }
        }
        protected override void Execution()
        {
            try
            {
                // A reply that is not Normal leaves BaseParameter unchanged.
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal)
                {
                    return;
                }
                BaseParameter.CloudUploadMode = SetParameter.CloudUploadMode;
            }
            catch (Exception)
            {
            }
            finally
            {
                // Runs on every path, including the early return and swallowed exceptions, so the
                // command is always marked complete.
                this.CompletedFlag = true;
            }
        }
    }
}
