/*
 * Sends the "54 \r" query and, when a Normal reply starting with "54 " arrives, reads the rest of
 * that reply as hexadecimal and stores it in BaseParameter.PAN_ID. Execution runs after the reply
 * status has been set and marks the command complete on every path.
 */
using System;

namespace QuaveZa
{
    // ★WLQ22 部品の OK が通信正常かつレスポンス正常(=結果OK)であること
    //
    // wlSET #0100
    //
    // A[1]: 000a\r
    // B[1]: 54 \r
    //
    // A[2]: 000a\r
    // B[2]: 54 0010\r
    // (PAN ID 16 進数 2 桁)


    internal class CommandACL31CTH_54 : Class_OneCommunicationParameter
    {
        public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter)
        {
            try
            {
                // Any exception from the base constructor is swallowed, so callers must handle a
                // null command.
                return new CommandACL31CTH_54(baseParameter);
            }
            catch (Exception)
            { }
            return null;
        }

        public CommandACL31CTH_54(Class_LogStickParameter baseParameter) : base(baseParameter) { }



        protected override Class_MyByteArray OutCommand
        {
            get { return "54 \r"; }
        }


        protected override Class_ListMyByteArray Res_Header
        {
            get { return new Class_ListMyByteArray() + "54 "; }
        }

        protected override void Execution()
        {
            try
            {
                // For "54 0010\r", Substring(3) gives "0010\r", Replace gives "0010", and Convert
                // yields 16.
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal) return;

                // 受信データを解析する

                // B[2]: 54 0010\r
                string ret = this.InCommand.String_;

                // 先頭から「"54 "」のみを取り除きます。
                ret = ret.Substring(3);

                // \r を取り除きます
                ret = ret.Replace("\r", "");

                // 16 進数以外の文字列を含む場合、不明なデータを受信したとして処理します
                if (!Tools.IsHex(ret))
                {
                    // PAN_ID keeps its previous value when the payload is rejected.
                    this.ReceivedDataType = ENUM_ReceivedDataType.DataError;
                    return;
                }

                // PAN ID 16 進数 2 桁 として処理、10 進数へ変換
                int panID = Convert.ToInt32(ret, 16);

                // 読み取った値をパラメータに保存
                this.BaseParameter.PAN_ID = panID;
            }
            catch (Exception)
            { }
            finally
            {
                // Completion is flagged even after an early return or a swallowed exception.
                this.CompletedFlag = true;
            }
        }
    }
}
