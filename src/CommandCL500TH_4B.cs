/*
 * Builds the "4B" command that sets the upload mode, then applies it once the device answers.
 * OutCommand turns SetParameter.CloudUploadMode into a two-digit code and sends it. Res_Header
 * gives "4B" as the header of a normal reply. Execution copies the mode into BaseParameter only
 * when the reply type is Normal, and marks the command completed whatever the outcome.
 */
using System;

namespace QuaveZa
    {
    class CommandCL500TH_4B : Class_OneCommunicationParameter
        {
        //---------------------------------------------------------------------
        //クラス生成
        //---------------------------------------------------------------------
        public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter, Class_LogStickParameter setParameter)
            {
            // Any exception thrown while constructing is swallowed, so callers get null rather
            // than an exception and must check for it.
            try
                {
                return new CommandCL500TH_4B(baseParameter, setParameter);
                }
            catch (Exception)
                {
                }
            return null;
            }

        //---------------------------------------------------------------------
        //CL500-THのコマンド"4b"を取得する
        //---------------------------------------------------------------------
        public CommandCL500TH_4B(Class_LogStickParameter baseParameter, Class_LogStickParameter setParameter) : base(baseParameter, setParameter)
            {
            }

        //---------------------------------------------------------------------
        //送信内容   
        //---------------------------------------------------------------------
        protected override Class_MyByteArray OutCommand
            {
            get
                {
                string Mode = "";

                // Maps each known mode to its wire code: Every24H is 00, Every32points is 01,
                // Every1H is 02.
                switch (SetParameter.CloudUploadMode)
                    {
                    case Enum_CloudUploadMode.Every24H:
                        Mode = "00";
                        break;
                    case Enum_CloudUploadMode.Every32points:
                        Mode = "01";
                        break;
                    case Enum_CloudUploadMode.Every1H:
                        Mode = "02";
                        break;
                    // Any other mode value falls through to code 80.
                    default:
                        Mode = "80";
                        break;
                    }
                // For example, Every1H gives the text "4B 02" followed by a carriage return.
                return "4B " + Mode + "\r";
                }
            }

        //---------------------------------------------------------------------
        //応答(正常時の応答ヘッダーのみ)
        //---------------------------------------------------------------------  
        protected override Class_ListMyByteArray Res_Header { get { return new Class_ListMyByteArray() + "4B"; } }

        //---------------------------------------------------------------------
        //実行：戻りデータを取得する
        //---------------------------------------------------------------------    
        protected override void Execution()
            {
            try
                {
                //コマンド発行、応答がないとき
                if(ReceivedDataType != ENUM_ReceivedDataType.Normal )
                    {
                    // With no reply or a non-normal reply, BaseParameter keeps its previous mode.
                    return;
                    }
                //指定値を設定する
                BaseParameter.CloudUploadMode = SetParameter.CloudUploadMode;

                //次のコマンドへ
                return;
                }
            catch (Exception)
                {
                }
            finally
                {
                // Runs on every path, including the early return and a caught exception, so
                // completion is flagged even when nothing was applied.
                CompletedFlag = true;
                }

            return;
            }
        //---------------------------------------------------------------------
        }
    }
