/*
 * Defines one request/response exchange over a communication port. A subclass supplies the bytes
 * to send, the header, footer and error patterns of the reply, and Execution to act on the result.
 * Start retries OneTry until it gets a normal reply or a port error, or until too many timeouts or
 * error replies; OneTry sends, then polls the port's receive buffer and hands it to ResponseCheck
 * each time new bytes arrive. A matched reply is cut out of the shared buffer into InCommand, so
 * later exchanges see only what is left.
 */
using System;
using System.Windows.Forms;

namespace QuaveZa
{
    public abstract class Class_abstract_OneCommunicationUnit_ResHeaderFooter
    {
        public event EventHandler Completed;

        protected Class_MyByteArray InCommand;

        public ENUM_ReceivedDataType ReceivedDataType;

        /// <summary>コマンドの終端文字</summary>
        protected const string CR = "\r";

        #region コマンドの取得
        protected abstract Class_MyByteArray OutCommand{get;}
        protected abstract Class_ListMyByteArray Res_Header { get; }
        protected abstract Class_ListMyByteArray Res_Footer { get; }
        protected abstract Class_ListMyByteArray Res_Error { get; }
        #endregion

        #region 実際の処理内容
        protected abstract void Execution();

        #endregion

        #region パラメータ : 必要に応じてオーバーライドして下さい。
        /// <summary>
        /// These defaults put no limit on reply size; a subclass overrides them to reject replies
        /// of unexpected length.
        /// </summary>
        protected virtual int ResMinimumSize { get { return int.MinValue; } }
        protected virtual int ResMaximumSize { get { return int.MaxValue; } }

        protected virtual int TimeOutInterval { get { return 1000; } }

        protected virtual int TimeOutCountLimit { get { return 2; } }

        protected virtual int ErrorResCountLimit { get { return 2; } }
        #endregion


        private bool __CompletedFlag__ = false;
        /// <summary>
        /// Completed is raised only when the flag changes from false to true; setting false, or
        /// true twice, raises nothing.
        /// </summary>
        public bool CompletedFlag
        {
            get { return __CompletedFlag__; }
            set
            {
                if (__CompletedFlag__ == value) { return; }
                __CompletedFlag__ = value;
                if (!__CompletedFlag__) { return; }
                if (Completed == null) { return; }
                Completed(this, new EventArgs());
            }
        }

        /// <summary>
        /// Recomputed on every read, so OneTry's deadline moves forward each time data arrives and
        /// a timeout measures silence, not total time.
        /// </summary>
        public DateTime NextTimeOutDateTime
        {
            get
            {
                return DateTime.Now.AddMilliseconds(TimeOutInterval);
            }
        }

        public virtual void Start(Interface_CommunicationPort CommunicationPort)
        {
            ENUM_ReceivedDataType result_ = ENUM_ReceivedDataType.Stanby;
            try
            {
                if (CommunicationPort == null) { result_ = ENUM_ReceivedDataType.PortError; return; }
                int data_error_counter = 0;
                int timeout_counter = 0;
                // Each counter allows its limit plus one failures: with the default of 2, the
                // third timeout or third error reply ends the loop, and ReceivedDataType keeps
                // that last result. If the port becomes disabled, the previous try's result is
                // kept, or Stanby before any try.
                while (timeout_counter <= TimeOutCountLimit && data_error_counter <= ErrorResCountLimit)
                {
                    if (CommunicationPort.Enabled == false) { return; }
                    result_ = OneTry(CommunicationPort);
                    switch (result_)
                    {
                        case ENUM_ReceivedDataType.Normal: 
                        case ENUM_ReceivedDataType.PortError: return;
                        case ENUM_ReceivedDataType.TimeOut: ++timeout_counter; break;
                        case ENUM_ReceivedDataType.DataError:  ++data_error_counter; break;
                    }
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                // Runs whatever the outcome, even after an exception, so Execution must check
                // ReceivedDataType before using InCommand; CompletedFlag is set last so Completed
                // handlers see the stored result.
                ReceivedDataType = result_;
                this.Execution();
                CompletedFlag = true;
            }
        }


        protected virtual ENUM_ReceivedDataType OneTry(Interface_CommunicationPort CommunicationPort)
        {
            if (CommunicationPort == null) { return ENUM_ReceivedDataType.PortError; }
            try
            {
                // 送信する 
                CommunicationPort.Transmission(OutCommand);

                // 受信チェック
                DateTime TimeOutCheck = this.NextTimeOutDateTime;
                while (DateTime.Now.Ticks < TimeOutCheck.Ticks)
                {
                    if (CommunicationPort.Enabled == false) { return ENUM_ReceivedDataType.PortError; }
                    Application.DoEvents();
                    if (!CommunicationPort.ReceivedDataCheck()) { continue; }
                    TimeOutCheck = this.NextTimeOutDateTime;                // timeout用時刻の更新

                    // エラーの受信を確認する
                    ENUM_ReceivedDataType ret_ = ResponseCheck(CommunicationPort);
                    // Stanby means the reply is not complete yet, so waiting continues with the
                    // extended deadline.
                    if (ret_ != ENUM_ReceivedDataType.Stanby) { return ret_; }
                }

                return ENUM_ReceivedDataType.TimeOut;
            }
            catch (Exception)
            {
                return ENUM_ReceivedDataType.PortError;
            }
        }


        protected virtual ENUM_ReceivedDataType ResponseCheck(Interface_CommunicationPort CommunicationPort)
        {
            bool arisen_error_code = false;

            // Each error pattern is searched repeatedly, and each hit is removed together with all
            // bytes before it, so the same error is not counted again on the next check.
            foreach (Class_MyByteArray res_err_ in Res_Error)
            {
                int index_;
                while (true)
                {
                    index_ = CommunicationPort.ReadedData.FindFromLeft(res_err_);
                    if (index_ >= 0)
                    {
                        arisen_error_code = true;
                        CommunicationPort.ReadedData.LeftExtraction(index_ + res_err_.ByteArray_.Length);
                    }
                    else
                    {
                        break;
                    }
                }
            }
            if (arisen_error_code) { return ENUM_ReceivedDataType.DataError; }

            if (this.ResHeaderFooterCheck(CommunicationPort))
            {
                return ENUM_ReceivedDataType.Normal;
            }
            return ENUM_ReceivedDataType.Stanby;

        }


        protected virtual bool ResHeaderFooterCheck(Interface_CommunicationPort CommunicationPort)
        {
            // Cleared first so that a failed match never leaves an earlier reply in InCommand.
            this.InCommand = null;
            // Headerの開始位置検索（data_start_index）
            int data_start_index = -1;
            if (Res_Header.Count > 0)
            {
                data_start_index = this.BufferFindStartIndex(CommunicationPort.ReadedData, Res_Header, 0);
            }
            else
            {
                data_start_index = 0;
            }
            if (data_start_index < 0) { return false; }

            // footerの終了位置の検索（data_end_index）
            int data_end_index = -1;
            if (Res_Footer.Count > 0)
            {
                // The footer search starts at the header position, so a footer lying before the
                // header is ignored.
                data_end_index = this.BufferFindEndIndex(CommunicationPort.ReadedData, Res_Footer, data_start_index);
            }
            else
            {
                data_end_index = CommunicationPort.ReadedData.ByteArray_.Length;
            }
            if (data_end_index < 0) { return false; }

            // レスポンスコマンドサイズの取得
            int response_command_size = data_end_index - data_start_index;
            Class_MyByteArray cp_check_buffer = CommunicationPort.ReadedData.Middle(data_start_index, response_command_size);

            // Sizes are checked on a copy before extraction, so a reply out of range stays in the
            // buffer.
            if (cp_check_buffer.Length > this.ResMaximumSize) { return false; }
            if (cp_check_buffer.Length < this.ResMinimumSize) { return false; }

            // The header and footer are part of InCommand, and bytes before the header stay
            // buffered. Example: buffer "xx@AB\r" with header "@" and footer "\r" gives start 2,
            // end 6, InCommand "@AB\r", and "xx" left over.
            this.InCommand = CommunicationPort.ReadedData.MiddleExtraction(data_start_index, response_command_size);

            return true;
        }

        /// <summary>
        /// Returns the smallest position at which any of the patterns occurs, or -1 if none does.
        /// </summary>
        protected virtual int BufferFindStartIndex(Class_MyByteArray buffer, Class_ListMyByteArray target, int start_index)
        {
            int Start_index = -1;
            int End_index = Int32.MaxValue;
            foreach (Class_MyByteArray cc in target)
            {
                int index_ = buffer.FindFromLeft(cc, start_index);
                {
                    if (index_ >= 0 && End_index > index_)
                    {
                        Start_index = End_index = index_;
                    }
                }
            }
            return Start_index;
        }

        /// <summary>
        /// Picks the pattern that starts earliest and returns the index just past it; on a tie, the
        /// one listed first wins because the comparison is strict.
        /// </summary>
        protected virtual int BufferFindEndIndex(Class_MyByteArray buffer, Class_ListMyByteArray target, int start_index)
        {
            int End_index = -1;
            int Start_index = Int32.MaxValue;
            foreach (Class_MyByteArray cc in target)
            {
                int index_ = buffer.FindFromLeft(cc, start_index);
                {
                    if (index_ >= 0 && Start_index > index_)
                    {
                        Start_index = index_;
                        End_index = Start_index + cc.Length;
                    }
                }
            }
            return End_index;
        }

        /// <summary>
        /// Applies the replacements in list order to a copy, so a later pattern can match bytes
        /// produced by an earlier one.
        /// </summary>
        protected virtual Class_MyByteArray BufferReplace(Class_MyByteArray buffer, Class_ListMyByteArray OldList_, Class_MyByteArray new_)
        {
            Class_MyByteArray ret_ = buffer.GetDeepCopy();
            foreach (Class_MyByteArray cc in OldList_)
            {
                ret_ = ret_.Replace(cc, new_);
            }
            return ret_;
        }

        /// <summary>
        /// Used for unsolicited data: on a match, the result is stored and Execution runs as in
        /// Start, then OutCommand is sent as the reply; CompletedFlag is set to false, so no
        /// Completed event is raised.
        /// </summary>
        public virtual bool Notification_ResHeaderFooterCheck(Interface_CommunicationPort CommunicationPort)
        {
            // Responseを解析して問題なければtrueを返す
            if (!this.ResHeaderFooterCheck(CommunicationPort)) { return false; }

            // 結果の格納
            ReceivedDataType = ENUM_ReceivedDataType.Normal;
            this.Execution();

            // 解析が済んだら応答を送る
            CompletedFlag = false;
            CommunicationPort.Transmission(this.OutCommand);

            return true;
        }
    }
}
