/*
 * Sends the INITALL command to the master and expects a reply headed "Initialization end". It uses
 * a longer timeout interval and reads no data from the reply, so Execution only marks the command
 * completed.
 */
using System;
using System.Windows;

namespace QuaveZa
{
    class CommandACL30CTH_INITALL : Class_MasterCommunicationParameter
    {
        /// <summary>
        /// Returns null instead of throwing if construction fails.
        /// </summary>
        public static Class_MasterCommunicationParameter GetCommand_(Class_WirelessMasterParameter baseParameter)
        {
            try
            {
                return new CommandACL30CTH_INITALL(baseParameter);
            }
            catch (Exception) { }
            return null;
        }

        public CommandACL30CTH_INITALL(Class_WirelessMasterParameter baseParameter) : base(baseParameter) { }

        /// <summary>
        /// Replaces the base timeout interval for this command with 30000.
        /// </summary>
        protected override int TimeOutInterval
        {
            get
            {
                return 30000;
            }
        }

        protected override Class_MyByteArray OutCommand
        {
            get
            {
                return "INITALL\r";
            }
        }
        protected override Class_ListMyByteArray Res_Header
        {
            get
            {
                return new Class_ListMyByteArray() +
                    "Initialization end";
            }
        }

        /// <summary>
        /// The reply carries nothing to parse, so whatever the ReceivedDataType, the finally block
        /// sets CompletedFlag.
        /// </summary>
        protected override void Execution()
        {
            try
            {
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal)
                    return;
            }
            catch (Exception) { }
            finally
            {
                CompletedFlag = true;
            }
        }
    }
}
