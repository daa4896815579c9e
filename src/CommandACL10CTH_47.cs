/*
 * Reads the logger's identification name with the "47" command. The payload is hex text.
 * ConvRecognitionName turns each two-character pair into a byte, drops "00" pairs, decodes the
 * bytes with code page 932 and removes NUL and tab characters. The result is stored in
 * BaseParameter.RecognitionName.
 */
using System;
using System.Text;
using System.Collections.Generic;

namespace QuaveZa
{
    /// <summary>
    /// ACL-10CTH 通信コマンド
    /// </summary>
    class CommandACL10CTH_47 : Class_OneCommunicationParameter
    {
        /// <summary>
        /// コマンドを要求する 
        /// </summary>
        public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter)
        {
            Class_OneCommunicationParameter com = null;
            try
            {
                com = new CommandACL10CTH_47(baseParameter);
            }
            catch (Exception ex)
            {

            }
            return com;
        }

        public CommandACL10CTH_47(Class_LogStickParameter baseParameter)
            : base(baseParameter)
        {
        }

        /// <summary>
        /// 送信コマンド
        /// </summary>
        protected override Class_MyByteArray OutCommand
        {
            get
            {
                return "47 " + "\r";
            }
        }

        /// <summary>
        /// 応答ヘッダー
        /// </summary>
        protected override Class_ListMyByteArray Res_Header
        {
            get
            {
                Class_ListMyByteArray header = new Class_ListMyByteArray();
                header += "47 ";
                return header;
            }
        }

        /// <summary>
        /// コマンドの解釈 
        /// </summary>
        protected override void Execution()
        {
            // 受信データの処理
            try
            {
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal)
                {
                    return;
                }
                string Interpret_str = InCommand.String_;
                Interpret_str = Interpret_str.Substring(3);
                Interpret_str = Interpret_str.Replace("\r", "");

                BaseParameter.RecognitionName = ConvRecognitionName(Interpret_str);
            }
            catch (Exception ex)
            {
            }
            finally
            {
                CompletedFlag = true;
            }
        }

        /// <summary>
        /// 受信データから識別名を取得する
        /// </summary>
        public static string ConvRecognitionName(string res_data)
        {
            List<byte> bbb = new List<byte>();
            // Pairs are taken at even offsets. A pair that is not valid hex, or a lone final
            // character where Substring(x, 2) runs past the end, throws and is skipped by the
            // empty catch. Example: "41004243" keeps the bytes 0x41, 0x42 and 0x43.
            for (int x = 0; x < res_data.Length; x += 2)
            {
                try
                {
                    string tmp_str = res_data.Substring(x, 2);
                    if (tmp_str != "00")
                    {
                        bbb.Add(Convert.ToByte(tmp_str, 16));
                    }
                }
                catch { }
            }
            // Copies the collected bytes into an array for the decoder; an empty list decodes to
            // an empty name.
            byte[] array = new byte[bbb.Count];
            for (int x = 0; x < bbb.Count; x++)
            {
                array[x] = bbb[x];
            }
            // If Encoding.GetEncoding(932) throws during Execution, the exception reaches
            // Execution's catch and RecognitionName keeps its previous value.
            return Encoding.GetEncoding(932).GetString(array).Replace("\0", "").Replace("\t", "");
        }
    }
}
