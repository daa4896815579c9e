using System;
using System.Linq;

// -----------------
// S  : 説明英語(English Description)
// S+ : 説明英語追加行(English Description added lines)
// H  : ヘルプ日本語(Japanese Help)
// H+ : ヘルプ日本語追加行(Japanese Help added lines)
// P  : プログラム日本語コメント＆エラーメッセージ(Japanese program comment & error message)
// P+ : プログラム日本語コメント＆エラーメッセージ追加行(Japanese program comment & error message added lines)
// D  : ドキュメント日本文(Japanese WORD/EXCEL Document)
// D+ : ドキュメント日本文追加行(Japanese WORD/EXCEL Document added linse)
// F  : フォーム日本語上書き文章(Japanese Text to be rewiritten on form)
// F+ : フォーム日本語上書き文章追加行(Japanese Text to be rewiritten on form added lines)
// N  : フォーム日本語新規文章(Japanese Text written newly on form)
// N+ : フォーム日本語新規文章(Japanese Text written newly on form added lines)
// -----------------
namespace QuaveZa
{
    /// <summary>
    /// Sends command 43 carrying the recording mode. Only after a normal reply does it copy that
    /// mode into the base parameter, so the local settings follow the logger.
    /// </summary>
    class CommandACL10CTH_43 : Class_OneCommunicationParameter
    {
        //N 送信データ : データ測定動作変更指示
        // 引数は基となるパラメータ、変更先となるパラメータ
        public static Class_OneCommunicationParameter GetCommand_(
            Class_LogStickParameter baseParameter, Class_LogStickParameter setParameter)
        {
            try
            {
                return new CommandACL10CTH_43( baseParameter, setParameter );
            }
            // Set the channel parameter fails.
            //チャンネルパラメータの設定に失敗しました。
            catch (Exception)
            {
            }

            // The constructor failed, so this returns null instead of throwing. Callers must check
            // for null before sending.
            return null;
        }

        public CommandACL10CTH_43( Class_LogStickParameter baseParameter,
            Class_LogStickParameter setParameter ) : base( baseParameter, setParameter )
        {
        }


        protected override Class_MyByteArray OutCommand
            // 送信データ : データ測定動作変更指示
        {
            get
            {
                // Only Loop maps to "00". Every other RecMode value sends "01".
                string mode = ( SetParameter.RecMode == Enum_RecMode.Loop ) ? "00" : "01";
                // Example: cyclic recording gives "43 00\r".
                return("43 " + mode + "\r") ;
            }
        }


        protected override Class_ListMyByteArray Res_Header
            // 受信データ : データ測定動作変更指示
        {
            get
            {
                // The expected reply header is "43\r", including the carriage return.
                return new Class_ListMyByteArray() + (Class_MyByteArray)"43\r" ;
            }
        }


        protected override void Execution()
            // 受信データ実行 : データ測定動作変更指示
        {
            // The finally block sets CompletedFlag on every path: early return, exception or
            // success. The exchange therefore always ends.
            try
            {
                // Any reply other than Normal leaves the base parameter unchanged, so the local
                // copy keeps the old mode.
                if( ReceivedDataType != ENUM_ReceivedDataType.Normal )
                {
                    return;
                }

                // 結果
                BaseParameter.RecMode = SetParameter.RecMode;

            }
            // Failed to pull the parameters obtained from the received data.
            //受信したデータから取り出したパラメータの設定に失敗しました。
            catch( Exception )
            {
            }
            finally
            {
                // The communication processing for only once has completed.
                //１回分の送受信処理が完了したことを示します。
                CompletedFlag = true;
            }
        }
    }
}
