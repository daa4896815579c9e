using System;
using System.Linq;
using System.Text;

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
    /// Sends command 46 carrying the recall name, encoded as hex text. A normal reply copies the
    /// name into the base parameter.
    /// </summary>
    class CommandACL10CTH_46 : Class_OneCommunicationParameter
    {
        //N 送信データ : データ呼出名称変更指示
        // 引数は基となるパラメータ、変更先となるパラメータ
        public static Class_OneCommunicationParameter GetCommand_(
            Class_LogStickParameter baseParameter, Class_LogStickParameter setParameter)
        {
            try
            {
                return new CommandACL10CTH_46( baseParameter, setParameter );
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

        public CommandACL10CTH_46( Class_LogStickParameter baseParameter,
            Class_LogStickParameter setParameter ) : base( baseParameter, setParameter )
        {
        }


        protected override Class_MyByteArray OutCommand
            // 送信データ : データ呼出名称変更指示
        {
            get
            {
                // Padding with four spaces and then taking four characters always yields exactly
                // four characters. "AB" becomes "AB  " and longer names are cut to their first
                // four. A null string concatenates as empty, which sends four spaces.
                string rn = ((string)SetParameter.RecognitionName + "    ").Substring( 0, 4 );
                string sjisstr = "";
                // Code page 932 is Shift_JIS. The cut counts characters, not bytes: a double-byte
                // character encodes to two bytes, so the four characters give four to eight bytes
                // and the payload length varies.
                foreach (byte b in Encoding.GetEncoding( 932 ).GetBytes( rn ))
                {
                    sjisstr += Tools.GetTwoByteHexString( b );
                }
                return("46 " + sjisstr + "\r") ;
            }
        }


        protected override Class_ListMyByteArray Res_Header
            // 受信データ : データ呼出名称変更指示
        {
            get
            {
                // The expected reply header is "46\r", including the carriage return.
                return new Class_ListMyByteArray() + (Class_MyByteArray)"46\r" ;
            }
        }


        protected override void Execution()
            // 受信データ実行 : データ呼出名称変更指示
        {
            try
            {
                // Any reply other than Normal leaves the stored name unchanged. CompletedFlag is
                // still set in finally.
                if( ReceivedDataType != ENUM_ReceivedDataType.Normal )
                {
                    return;
                }

                // 結果
                BaseParameter.RecognitionName = SetParameter.RecognitionName;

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
