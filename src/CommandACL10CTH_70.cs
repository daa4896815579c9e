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
    /// Sends command 70 with the ACM1 slope and offset calibration. A normal reply copies it into
    /// the base parameter's ACM1.
    /// </summary>
    class CommandACL10CTH_70 : Class_OneCommunicationParameter
    {
        //N 送信データ : ACM1補正値設定指示
        // 引数は基となるパラメータ、変更先となるパラメータ
        public static Class_OneCommunicationParameter GetCommand_(
            Class_LogStickParameter baseParameter, Class_LogStickParameter setParameter)
        {
            try
            {
                return new CommandACL10CTH_70( baseParameter, setParameter );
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

        public CommandACL10CTH_70( Class_LogStickParameter baseParameter,
            Class_LogStickParameter setParameter ) : base( baseParameter, setParameter )
        {
        }


        protected override Class_MyByteArray OutCommand
            // 送信データ : ACM1補正値設定指示
        {
            get
            {
                string cmdstr = ConvCVCommand( SetParameter.CorrectionValue.ACM1 );
                return("70 " + cmdstr + "\r") ;
            }
        }


        protected override Class_ListMyByteArray Res_Header
            // 受信データ : ACM1補正値設定指示
        {
            get
            {
                // This header is "70" with no trailing "\r".
                return new Class_ListMyByteArray() + (Class_MyByteArray)"70" ;
            }
        }


        protected override void Execution()
            // 受信データ実行 : ACM1補正値設定指示
        {
            try
            {
                // Any reply other than Normal leaves ACM1 unchanged. CompletedFlag is still set in
                // finally.
                if( ReceivedDataType != ENUM_ReceivedDataType.Normal )
                {
                    return;
                }

                // ■ 結果
                BaseParameter.CorrectionValue.ACM1.SetValue( SetParameter.CorrectionValue.ACM1 );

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

        /// <summary>
        /// Slope comes first, then intercept, each four hex digits for in-range values, so eight
        /// digits in total. Command 72 uses the same method, so any change here affects both
        /// channels.
        /// </summary>
        public static String ConvCVCommand(Class_CV_One cv)
        {
            return "" + GetCVOneCommandPara(cv.CV_Slope, cv.CV_Slope_DecimalPlace)
                + GetCVOneCommandPara(cv.CV_Intercept, cv.CV_Intercept_DecimalPlace);

        }
        /// <summary>
        /// Encodes Value as a 16-bit two's-complement fixed-point number scaled by
        /// 10^decimal_place. Example with 2 places: 1.5 gives 150, which is "0096". -1.5 gives
        /// 65536 - 150 = 65386, which is "FF6A".
        /// </summary>
        private static string GetCVOneCommandPara(double Value, int decimal_place)
        {
            double decimal_pow = Math.Pow(10, decimal_place);
            double range = 0x10000;
            double base_v = range / decimal_pow;
            double v = Value;
            // Adding 0x10000 / 10^decimal_place before scaling makes a negative value land at
            // 0x10000 minus its scaled magnitude.
            if (v < 0) v = base_v + v;
            // Convert.ToInt32 rounds to nearest with ties to even. It throws OverflowException
            // outside the Int32 range, and that exception escapes this method.
            int v_int = Convert.ToInt32(v * decimal_pow);
            // PadLeft only widens. Scaled values above 0xFFFF give more than four digits and shift
            // the intercept's position in the command.
            return v_int.ToString("X").PadLeft(4, '0');
        }

    }
}
