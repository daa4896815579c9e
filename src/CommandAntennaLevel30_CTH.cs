/*
 * Defines four commands for a wireless master: they set the PAN ID, the master name, the
 * search-response flag and the re-search alarm time. Each class turns a value from SetParameter
 * into a carriage-return-terminated ASCII command and gives the reply prefix for that command.
 * When the reply is a normal one, it copies the same value into BaseParameter. All four have the
 * same shape: a static factory, a constructor that passes both parameter objects to the base
 * class, OutCommand, Res_Header and Execution, which always sets CompletedFlag. SetParameter holds
 * the requested values, and BaseParameter only takes them once the device has accepted the
 * command.
 */
using System;

namespace QuaveZa
{
    // Ｐ　Ａ　Ｎ　Ｉ　Ｄ：SETPANID
    class CommandACL30CTH_SETPANID : Class_MasterCommunicationParameter
    {
        public static Class_MasterCommunicationParameter GetCommand_(
                Class_WirelessMasterParameter baseParameter, 
                Class_WirelessMasterParameter setParameter)
        {
            // Any exception from the constructor is swallowed and the method returns null, so
            // callers must check the result for null before using it.
            try
            {
                return new CommandACL30CTH_SETPANID(baseParameter, setParameter);
            }
            catch (Exception ex)
            {
            }
            return null;
        }

        public CommandACL30CTH_SETPANID(
            Class_WirelessMasterParameter baseParameter, 
            Class_WirelessMasterParameter setParameter) : base(baseParameter, setParameter)
        {
        }

        protected override Class_MyByteArray OutCommand
        {
            get
            {
                // "X4" writes PAN_ID as uppercase hex padded to at least four digits, so a PAN_ID
                // of 0x1A2 gives "SETPANID 01A2\r". A value above 0xFFFF prints more digits and is
                // not cut down to four.
                return
                    (Class_MyByteArray)("SETPANID " + string.Format("{0:X4}", SetParameter.PAN_ID) + "\r");
            }
        }

        protected override Class_ListMyByteArray Res_Header
        {
            get
            {
                // The header text, including its trailing space, matches the start of OutCommand
                // for this command.
                return new Class_ListMyByteArray() + (Class_MyByteArray)"SETPANID ";
            }
        }

        protected override void Execution()
        {
            try
            {
                // Any reply type other than Normal returns here, so BaseParameter keeps its old
                // PAN_ID and only the finally block runs.
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal)
                    return;

                BaseParameter.PAN_ID = SetParameter.PAN_ID;
                return;
            }
            catch (Exception ex)
            {
            }
            finally
            {
				// This runs on the early return, on success and after a swallowed exception, so
				// the command is marked complete whether or not the value was applied.
				CompletedFlag = true;
			}
            return;
        }
    }

    // マ　ス　タ　名：SETMASTERNAME
    class CommandACL30CTH_SETMASTERNAME : Class_MasterCommunicationParameter
    {
        public static Class_MasterCommunicationParameter GetCommand_(
                Class_WirelessMasterParameter baseParameter,
                Class_WirelessMasterParameter setParameter)
        {
            try
            {
                // As with the other factories, a failed construction returns null instead of
                // throwing.
                return new CommandACL30CTH_SETMASTERNAME(baseParameter, setParameter);
            }
            catch (Exception ex)
            {
            }
            return null;
        }

        public CommandACL30CTH_SETMASTERNAME(
            Class_WirelessMasterParameter baseParameter,
            Class_WirelessMasterParameter setParameter) : base(baseParameter, setParameter)
        {
        }

        protected override Class_MyByteArray OutCommand
        {
            get
            {
                // RecognitionName is added as it stands between the keyword and the
                // carriage-return terminator.
                return
                    (Class_MyByteArray)("SETMASTERNAME " + SetParameter.RecognitionName + "\r");
            }
        }

        protected override Class_ListMyByteArray Res_Header
        {
            get
            {
                return new Class_ListMyByteArray() + (Class_MyByteArray)"SETMASTERNAME ";
            }
        }

        protected override void Execution()
        {
            try
            {
                // A reply that is not Normal leaves BaseParameter's name unchanged.
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal)
                    return;

                BaseParameter.RecognitionName = SetParameter.RecognitionName;
                return;
            }
            catch (Exception ex)
            {
            }
            finally
            {
                // The command is marked complete on every path out of Execution.
                CompletedFlag = true;
            }
            return;
        }
    }

    // 探　索　応　答　許　可：SETSKRENABLED
    class CommandACL30CTH_SETSKRENABLED : Class_MasterCommunicationParameter
    {
        public static Class_MasterCommunicationParameter GetCommand_(
                Class_WirelessMasterParameter baseParameter,
                Class_WirelessMasterParameter setParameter)
        {
            try
            {
                return new CommandACL30CTH_SETSKRENABLED(baseParameter, setParameter);
            }
            catch (Exception ex)
            {
            }
            return null;
        }

        public CommandACL30CTH_SETSKRENABLED(
            Class_WirelessMasterParameter baseParameter,
            Class_WirelessMasterParameter setParameter) : base(baseParameter, setParameter)
        {
        }

        protected override Class_MyByteArray OutCommand
        {
            get
            {
                // The boolean becomes the digit "1" or "0", so an enabled flag sends
                // "SETSKRENABLED 1\r".
                string SKR_Enabled = (SetParameter.SKREnabled ? 1 : 0).ToString();
                return
                    (Class_MyByteArray)("SETSKRENABLED " + SKR_Enabled + "\r");
            }
        }

        protected override Class_ListMyByteArray Res_Header
        {
            get
            {
                return new Class_ListMyByteArray() + (Class_MyByteArray)"SETSKRENABLED ";
            }
        }

        protected override void Execution()
        {
            try
            {
                // BaseParameter's flag is updated only when the reply is Normal.
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal)
                    return;

                BaseParameter.SKREnabled = SetParameter.SKREnabled;
                return;
            }
            catch (Exception ex)
            {
            }
            finally
            {
                // CompletedFlag is set whether or not the flag was copied.
                CompletedFlag = true;
            }
            return;
        }
    }

    // 再　探　索　ア　ラ　ー　ム：SETALARM
    class CommandACL30CTH_SETALARM : Class_MasterCommunicationParameter
    {
        public static Class_MasterCommunicationParameter GetCommand_(
                Class_WirelessMasterParameter baseParameter,
                Class_WirelessMasterParameter setParameter)
        {
            try
            {
                return new CommandACL30CTH_SETALARM(baseParameter, setParameter);
            }
            catch (Exception ex)
            {
            }
            return null;
        }

        public CommandACL30CTH_SETALARM(
            Class_WirelessMasterParameter baseParameter,
            Class_WirelessMasterParameter setParameter) : base(baseParameter, setParameter)
        {
        }

        protected override Class_MyByteArray OutCommand
        {
            get
            {
                // "D2" pads each part to two digits, so 7 hours and 5 minutes give "0705" and the
                // command "SETALARM 0705\r". A part of 100 or more prints three digits, which
                // shifts the fixed-width time field.
                string Hour = string.Format("{0:D2}", SetParameter.SKRUpHour);
                string Minute = string.Format("{0:D2}", SetParameter.SKRUpMinute);
                return
                    (Class_MyByteArray)("SETALARM " + Hour + Minute + "\r");
            }
        }

        protected override Class_ListMyByteArray Res_Header
        {
            get
            {
                return new Class_ListMyByteArray() + (Class_MyByteArray)"SETALARM ";
            }
        }

        protected override void Execution()
        {
            try
            {
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal)
                    return;

                // Hour and minute are copied together only after a Normal reply, so BaseParameter
                // never holds half of an alarm time.
                BaseParameter.SKRUpHour = SetParameter.SKRUpHour;
                BaseParameter.SKRUpMinute = SetParameter.SKRUpMinute;
                return;
            }
            catch (Exception ex)
            {
            }
            finally
            {
                // Completion is signalled even when the reply was not Normal or an exception was
                // caught.
                CompletedFlag = true;
            }
            return;
        }
    }
}
