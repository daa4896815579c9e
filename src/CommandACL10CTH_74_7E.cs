/*
 * Six device commands are defined here: five send one correction value each (ACM3, ACM4, ACM5,
 * HUMI, TEMP), and the sixth sends a measurement mode. Each command's text is a two-character
 * code, a space, a value and a carriage return. The correction values are formatted by
 * CommandACL10CTH_70.ConvCVCommand. SetParameter holds the value to send and BaseParameter holds
 * the current value. Execution copies the sent value into BaseParameter only when the response
 * type is Normal, and it sets CompletedFlag on every path.
 */
using System;

namespace QuaveZa
{
    // 補正値設定
    internal class CommandACL10CTH_74 : Class_OneCommunicationParameter
    {
        /// <summary>
        /// Factory for code 74; any exception from the base constructor is swallowed and null is
        /// returned, so callers must check for null before using the command.
        /// </summary>
        public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter,
            Class_LogStickParameter setParameter)
        {
            try
            {
                return new CommandACL10CTH_74(baseParameter, setParameter);
            }
            catch (Exception) { }
            // Reached only when construction threw.
            return null;
        }


        public CommandACL10CTH_74(Class_LogStickParameter baseParameter,
            Class_LogStickParameter setParameter) : base(baseParameter, setParameter)
        {
        }


        // 送信するコマンドの作成
        protected override Class_MyByteArray OutCommand
        {
            get
            {
                // ConvCVCommand is shared with CommandACL10CTH_70, so every correction command
                // formats its value the same way; only the code and the field read differ between
                // these classes.
                string strValue = CommandACL10CTH_70.ConvCVCommand(SetParameter.CorrectionValue.ACM3);
                // The result is a string returned where a Class_MyByteArray is expected, so it
                // relies on a conversion from string to that type; the frame is "74", a space, the
                // converted value, then CR.
                return "74 " + strValue + "\r";
            }
        }

        // レスポンスのヘッダ
        protected override Class_ListMyByteArray Res_Header
        {
            get
            {
                // The response header is the bare code with no carriage return, unlike the
                // measurement-mode command below.
                return new Class_ListMyByteArray() + "74";
            }
        }

        // レスポンスを受けたときに行う実行処理
        protected override void Execution()
        {
            try
            {
                // Any response type other than Normal leaves BaseParameter unchanged, but the
                // finally block still marks the command complete.
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal)
                {
                    return;
                }

                // 現在値に値を入れる
                BaseParameter.CorrectionValue.ACM3.SetValue(SetParameter.CorrectionValue.ACM3);

            }
            catch (Exception) { }
            finally
            {
                // Runs after the early return and after a swallowed exception too, so the command
                // is marked complete whether the value was accepted, refused or failed to copy.
                CompletedFlag = true;
            }
        }
    }

    // 補正値設定
    internal class CommandACL10CTH_76 : Class_OneCommunicationParameter
    {
        /// <summary>
        /// Same factory pattern for code 76; returns null if construction throws.
        /// </summary>
        public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter,
            Class_LogStickParameter setParameter)
        {
            try
            {
                return new CommandACL10CTH_76(baseParameter, setParameter);
            }
            catch (Exception) { }
            return null;
        }


        public CommandACL10CTH_76(Class_LogStickParameter baseParameter,
            Class_LogStickParameter setParameter) : base(baseParameter, setParameter)
        {
        }


        // 送信するコマンドの作成
        protected override Class_MyByteArray OutCommand
        {
            get
            {
                // Same as code 74 but reads ACM4, so the frame is "76", a space, the converted
                // ACM4 value, then CR.
                string strValue = CommandACL10CTH_70.ConvCVCommand(SetParameter.CorrectionValue.ACM4);
                return "76 " + strValue + "\r";
            }
        }

        // レスポンスのヘッダ
        protected override Class_ListMyByteArray Res_Header
        {
            get
            {
                // Header without terminator, matching the other correction commands.
                return new Class_ListMyByteArray() + "76";
            }
        }

        // レスポンスを受けたときに行う実行処理
        protected override void Execution()
        {
            try
            {
                // ACM4 in BaseParameter is updated only on a Normal response.
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal)
                {
                    return;
                }

                // 現在値に値を入れる
                BaseParameter.CorrectionValue.ACM4.SetValue(SetParameter.CorrectionValue.ACM4);

            }
            catch (Exception) { }
            finally
            {
                // Completion is flagged on every path, as in the other commands.
                CompletedFlag = true;
            }
        }
    }

    // 補正値設定
    internal class CommandACL10CTH_78 : Class_OneCommunicationParameter
    {
        /// <summary>
        /// Factory for code 78; null on a constructor exception.
        /// </summary>
        public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter,
            Class_LogStickParameter setParameter)
        {
            try
            {
                return new CommandACL10CTH_78(baseParameter, setParameter);
            }
            catch (Exception) { }
            return null;
        }


        public CommandACL10CTH_78(Class_LogStickParameter baseParameter,
            Class_LogStickParameter setParameter) : base(baseParameter, setParameter)
        {
        }


        // 送信するコマンドの作成
        protected override Class_MyByteArray OutCommand
        {
            get
            {
                // Sends ACM5 in the shared correction-value format.
                string strValue = CommandACL10CTH_70.ConvCVCommand(SetParameter.CorrectionValue.ACM5);
                return "78 " + strValue + "\r";
            }
        }

        // レスポンスのヘッダ
        protected override Class_ListMyByteArray Res_Header
        {
            get
            {
                return new Class_ListMyByteArray() + "78";
            }
        }

        // レスポンスを受けたときに行う実行処理
        protected override void Execution()
        {
            try
            {
                // On a non-Normal response ACM5 keeps its previous current value.
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal)
                {
                    return;
                }

                // 現在値に値を入れる
                BaseParameter.CorrectionValue.ACM5.SetValue(SetParameter.CorrectionValue.ACM5);

            }
            catch (Exception) { }
            finally
            {
                // Always marks completion.
                CompletedFlag = true;
            }
        }
    }

    // 補正値設定
    internal class CommandACL10CTH_7A : Class_OneCommunicationParameter
    {
        /// <summary>
        /// Factory for code 7A; null on a constructor exception.
        /// </summary>
        public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter,
            Class_LogStickParameter setParameter)
        {
            try
            {
                return new CommandACL10CTH_7A(baseParameter, setParameter);
            }
            catch (Exception) { }
            return null;
        }
        public CommandACL10CTH_7A(Class_LogStickParameter baseParameter,
            Class_LogStickParameter setParameter) : base(baseParameter, setParameter)
        {
        }


        // 送信するコマンドの作成
        protected override Class_MyByteArray OutCommand
        {
            get
            {
                // Sends the HUMI correction value in the shared format.
                string strValue = CommandACL10CTH_70.ConvCVCommand(SetParameter.CorrectionValue.HUMI);
                return "7A " + strValue + "\r";
            }
        }

        // レスポンスのヘッダ
        protected override Class_ListMyByteArray Res_Header
        {
            get
            {
                return new Class_ListMyByteArray() + "7A";
            }
        }

        // レスポンスを受けたときに行う実行処理
        protected override void Execution()
        {
            try
            {
                // HUMI in BaseParameter changes only after a Normal response.
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal)
                {
                    return;
                }

                // 現在値に値を入れる
                BaseParameter.CorrectionValue.HUMI.SetValue(SetParameter.CorrectionValue.HUMI);

            }
            catch (Exception) { }
            finally
            {
                // Always marks completion.
                CompletedFlag = true;
            }
        }
    }

    // 補正値設定
    internal class CommandACL10CTH_7C : Class_OneCommunicationParameter
    {
        /// <summary>
        /// Factory for code 7C; null on a constructor exception.
        /// </summary>
        public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter,
            Class_LogStickParameter setParameter)
        {
            try
            {
                return new CommandACL10CTH_7C(baseParameter, setParameter);
            }
            catch (Exception) { }
            return null;
        }
        public CommandACL10CTH_7C(Class_LogStickParameter baseParameter,
            Class_LogStickParameter setParameter) : base(baseParameter, setParameter)
        {
        }


        // 送信するコマンドの作成
        protected override Class_MyByteArray OutCommand
        {
            get
            {
                // Sends the TEMP correction value in the shared format.
                string strValue = CommandACL10CTH_70.ConvCVCommand(SetParameter.CorrectionValue.TEMP);
                return "7C " + strValue + "\r";
            }
        }

        // レスポンスのヘッダ
        protected override Class_ListMyByteArray Res_Header
        {
            get
            {
                return new Class_ListMyByteArray() + "7C";
            }
        }

        // レスポンスを受けたときに行う実行処理
        protected override void Execution()
        {
            try
            {
                // TEMP in BaseParameter changes only after a Normal response.
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal)
                {
                    return;
                }

                // 現在値に値を入れる
                BaseParameter.CorrectionValue.TEMP.SetValue(SetParameter.CorrectionValue.TEMP);

            }
            catch (Exception) { }
            finally
            {
                // Always marks completion.
                CompletedFlag = true;
            }
        }
    }
    
    // 測定モード
    internal class CommandACL10CTH_7E : Class_OneCommunicationParameter
    {
        /// <summary>
        /// Factory for the measurement-mode command 7E; null on a constructor exception.
        /// </summary>
        public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter,
            Class_LogStickParameter setParameter)
        {
            try
            {
                return new CommandACL10CTH_7E(baseParameter, setParameter);
            }
            catch (Exception) { }
            return null;
        }
        public CommandACL10CTH_7E(Class_LogStickParameter baseParameter,
            Class_LogStickParameter setParameter) : base(baseParameter, setParameter)
        {
        }


        // 送信するコマンドの作成
        protected override Class_MyByteArray OutCommand
        {
            get
            {
                // The empty initial value is always overwritten, because the default branch covers
                // every mode not listed.
                string strValue = "";
                // Maps the mode to a two-digit code: emmTypeA gives "01", emmTypeB gives "02", and
                // any other value gives "00". For example, emmTypeB produces the frame "7E 02"
                // followed by CR.
                switch(SetParameter.MeasureMode)
                {
                    case Enum_MeasureMode.emmTypeA:
                        strValue = "01";
                        break;
                    case Enum_MeasureMode.emmTypeB:
                        strValue = "02";
                        break;
                    default:
                        strValue = "00";
                        break;
                }
                return "7E " + strValue + "\r";
            }
        }

        // レスポンスのヘッダ
        protected override Class_ListMyByteArray Res_Header
        {
            get
            {
                // Unlike the correction commands, this header includes the trailing carriage
                // return.
                return new Class_ListMyByteArray() + "7E\r";
            }
        }

        // レスポンスを受けたときに行う実行処理
        protected override void Execution()
        {
            try
            {
                // On a Normal response the mode is copied by plain assignment rather than through
                // SetValue, so BaseParameter then holds the same enum value that was sent.
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal)
                {
                    return;
                }

                // 現在値に値を入れる
                BaseParameter.MeasureMode = SetParameter.MeasureMode;


            }
            catch (Exception) { }
            finally
            {
                // Completion is flagged even when the response was not Normal or an exception was
                // swallowed.
                CompletedFlag = true;
            }
        }
    }
}
