/*
 * Sends the "56 \r" query and, when a Normal reply starting with "56 " arrives, parses the rest as
 * hexadecimal and stores whether it is nonzero in BaseParameter.WLRegistered. Execution runs after
 * the reply status has been set and marks the command complete on every exit path.
 */
using System;

namespace QuaveZa
{
    // ★WLQ22 部品の OK が通信正常かつレスポンス正常(=結果OK)であること
    //
    // wlSET #0100
    //
    // A[1]: 000a\r
    // B[1]: 56 \r
    //
    // A[2]: 000a\r
    // B[2]: 56 0001\r
    // (登録状態 0:未登録/1:登録済み)

    internal class CommandACL31CTH_56 : Class_OneCommunicationParameter
    {
        public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter)
        {
            try
            {
                // Construction failures are swallowed and reported as null.
                return new CommandACL31CTH_56(baseParameter);
            }
            catch (Exception)
            { }
            return null;
        }

        public CommandACL31CTH_56(Class_LogStickParameter baseParameter) : base(baseParameter) { }



        protected override Class_MyByteArray OutCommand
        {
            get { return "56 \r"; }
        }


        protected override Class_ListMyByteArray Res_Header
        {
            get { return new Class_ListMyByteArray() + "56 "; }
        }

        protected override void Execution()
        {
            try
            {
                // For "56 0001\r", the steps below give "0001" and the value 1, so WLRegistered
                // becomes true, while "0000" gives false. Any nonzero value counts as registered.
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal) return;

                // 受信データを解析する

                // B[2]: 56 0001\r
                string ret = this.InCommand.String_;

                // 先頭から「"56 "」のみを取り除きます。
                ret = ret.Substring(3);

                // \r を取り除きます
                ret = ret.Replace("\r", "");

                // 16 進数以外の文字列を含む場合、不明なデータを受信したとして処理します
                if (!Tools.IsHex(ret))
                {
                    // A payload that fails the hex check is reported as a data error, and
                    // WLRegistered is left unchanged.
                    this.ReceivedDataType = ENUM_ReceivedDataType.DataError;
                    return;
                }

                // 登録状態 0:未登録/1:登録済み として処理、10 進数へ変換
                UInt64 WLRegistered = Convert.ToUInt64(ret, 16);

                // 読み取った値をパラメータに保存
                // "登録状態 0:未登録/1:登録済み" なので 0 ならば false
                this.BaseParameter.WLRegistered = WLRegistered != 0;
            }
            catch (Exception)
            { }
            finally
            {
                // If Substring throws on a reply shorter than three characters, the exception is
                // swallowed, so completion is still flagged.
                this.CompletedFlag = true;
            }
        }
    }
}
