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
    /// Sends command 72 with the ACM2 slope and offset calibration. A normal reply copies it into
    /// the base parameter's ACM2.
    /// </summary>
    class CommandACL10CTH_72 : Class_OneCommunicationParameter
    {
        //N 送信データ : ACM2補正値設定指示
        // Arguments are parameters as the base and parameters as the destination for change.
        public static Class_OneCommunicationParameter GetCommand_(
            Class_LogStickParameter baseParameter, Class_LogStickParameter setParameter)
        {
            try
            {
                return new CommandACL10CTH_72( baseParameter, setParameter );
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

        public CommandACL10CTH_72( Class_LogStickParameter baseParameter,
            Class_LogStickParameter setParameter ) : base( baseParameter, setParameter )
        {
        }


        protected override Class_MyByteArray OutCommand
            // 送信データ : ACM2補正値設定指示
        {
            get
            {
                // Reuses the ACM1 encoder, so ACM2 values follow the same 16-bit two's-complement
                // fixed-point format and ranges.
                string cmdstr = CommandACL10CTH_70.ConvCVCommand( SetParameter.CorrectionValue.ACM2 );
                return("72 " + cmdstr + "\r") ;
            }
        }


        protected override Class_ListMyByteArray Res_Header
            // 受信データ : ACM2補正値設定指示
        {
            get
            {
                // This header is "72" with no trailing "\r", matching command 70.
                return new Class_ListMyByteArray() + (Class_MyByteArray)"72" ;
            }
        }


        protected override void Execution()
            // 受信データ実行 : ACM2補正値設定指示
        {
            try
            {
                // Any reply other than Normal leaves ACM2 unchanged. On success, SetValue updates
                // the existing ACM2 object rather than replacing it.
                if( ReceivedDataType != ENUM_ReceivedDataType.Normal )
                {
                    return;
                }

                // ■ 結果
                BaseParameter.CorrectionValue.ACM2.SetValue( SetParameter.CorrectionValue.ACM2 );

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
