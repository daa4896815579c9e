using System;

namespace QuaveZa
{
    // wlREG
    //
    // A[1]: 000a\r
    // B[1]: 57 \r
    //
    // A[2]: 0003\r
    // B[2]: 57\r
    //
    // ★コマンドを送っただけで結果とくに OK も OK でもない、なのでコマンド送信結果から失敗したか戻り値やExceptionから
    //   正しくコマンドを処理できたかで、判断できない。つまり処理することを諦めよう。

    internal class CommandACL31CTH_57 : Class_OneCommunicationParameter
    {
        public static Class_OneCommunicationParameter GetCommand_(Class_LogStickParameter baseParameter)
        {
            try
            {
                return new CommandACL31CTH_57(baseParameter);
            }
            catch (Exception)
            { }
            return null;
        }

        public CommandACL31CTH_57(Class_LogStickParameter baseParameter) : base(baseParameter) { }



        protected override Class_MyByteArray OutCommand
        {
            // Unlike the others, the reply header is "57" with no trailing space, matching the
            // bare "57\r" reply.
            get { return "57 \r"; }
        }


        protected override Class_ListMyByteArray Res_Header
        {
            get { return new Class_ListMyByteArray() + "57"; }
        }

        protected override void Execution()
        {
            try
            {
                // The reply body is never read; WLRegistered becomes false as soon as a normal
                // reply arrives, with nothing in the reply confirming it.
                if (ReceivedDataType != ENUM_ReceivedDataType.Normal) return;

                // 処理することを諦めよう・・・。コマンドを送っただけで結果とくに OK も OK でもないので、
                // 受け取ったデータを読まない。。。
                // データをよませずに、WLRegistered = false 登録解除したことにしておく
                // ★wlREG 処理後は wlGET で情報を取得すると wlQry_Is_WLRegistered() OK になること、
                //   返り値 false なることを確認しました。
                this.BaseParameter.WLRegistered = false;
            }
            catch (Exception)
            { }
            finally
            {
                // Set on every path so the sequence can move on.
                this.CompletedFlag = true;
            }
        }
    }
}
