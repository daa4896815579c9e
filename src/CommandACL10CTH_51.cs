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
    /// Sends command 51 with the count of internal battery measurements. A normal reply copies the
    /// count into the base parameter.
    /// </summary>
    class CommandACL10CTH_51 : Class_OneCommunicationParameter
    {
        //N 送信データ : 内蔵電池測定動作回数変更指示
        // 引数は基となるパラメータ、変更先となるパラメータ
        public static Class_OneCommunicationParameter GetCommand_(
            Class_LogStickParameter baseParameter, Class_LogStickParameter setParameter)
        {
            try
            {
                return new CommandACL10CTH_51( baseParameter, setParameter );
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

        public CommandACL10CTH_51( Class_LogStickParameter baseParameter,
            Class_LogStickParameter setParameter ) : base( baseParameter, setParameter )
        {
        }


        protected override Class_MyByteArray OutCommand
            // 送信データ : 内蔵電池測定動作回数変更指示
        {
            get
            {
                // 電池測定動作回数(4桁)
                string BatMeasCount = SetParameter.CountOfInternalBattery.ToString( "X" ).PadLeft( 4, '0' );
                // The count is sent as uppercase hex, zero-padded to four digits. Example: 100
                // gives "0064", so the command is "51 0064\r". PadLeft never shortens, so values
                // above 0xFFFF send more than four digits.
                return("51 " + BatMeasCount + "\r") ;
            }
        }


        protected override Class_ListMyByteArray Res_Header
            // 受信データ : 内蔵電池測定動作回数変更指示
        {
            get
            {
                // This header is "51" with no trailing "\r", unlike the replies to 43 and 46.
                return new Class_ListMyByteArray() + (Class_MyByteArray)"51" ;
            }
        }


        protected override void Execution()
            // 受信データ実行 : 内蔵電池測定動作回数変更指示
        {
            try
            {
                // Any reply other than Normal keeps the old count locally. CompletedFlag is still
                // set in finally.
                if( ReceivedDataType != ENUM_ReceivedDataType.Normal )
                {
                    return;
                }

                // ■ 結果
                BaseParameter.CountOfInternalBattery = SetParameter.CountOfInternalBattery;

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
