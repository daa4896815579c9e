/*
 * Wraps SerialPort so that a port that disappears, or whose open state drifts from what the
 * program set, raises an exception instead of failing later in odd ways. Open, Close, Write, Read,
 * BytesToRead and several setters hide the SerialPort members with `new` and first check
 * ErrorStatus. ErrorStatus reports Error when the open state recorded by Open and Close differs
 * from IsOpen, or when the recorded port name is no longer in the system port list. Open saves the
 * BaseStream so that Dispose can still close it when the port is in error. Because the members are
 * hidden rather than overridden, calls made through a SerialPort-typed reference skip all of these
 * checks.
 */
using System;

using System.Text;
using System.IO.Ports;
using System.IO;

namespace QuaveZa
{
    /// <summary>
    /// SerialPortのポート消失に比較的強いようにさせる
    /// </summary>
    public abstract class Control_SafeSerialPort : SerialPort
    {
        /// <summary>
        /// Set only after base.Open or base.Close returns, so a failed open leaves it false;
        /// ErrorStatus compares it with IsOpen.
        /// </summary>
        bool UserOpen;

        /// <summary>
        /// Captured at Open so that Dispose can close the stream directly in the error state.
        /// </summary>
        private Stream SafeBaseStream;

        /// <summary>
        /// Stays empty until PortName is set through this class, and while it is empty the
        /// port-existence check is skipped.
        /// </summary>
        private string portname_ = "";
        #region コンストラクタ
        public Control_SafeSerialPort()
        {
        }
        #endregion
        #region 同文
        public new virtual void Open()
        {
            if (this.ErrorStatus == Enum_SafeSerialPortErrorStatus.Error)
            {
                // ExceptionError always throws, so the return below it is not reached; the same
                // holds in every guarded member.
                ExceptionError();
                return;
            }

            base.Open();
            UserOpen = true;
            // Taken after base.Open succeeds, so it is null if the port was never opened.
            this.SafeBaseStream = BaseStream;
        }
        public new virtual void Close()
        {
            if (this.ErrorStatus == Enum_SafeSerialPortErrorStatus.Error)
            {
                // In the error state base.Close is not called, so UserOpen stays true and later
                // checks keep reporting Error.
                ExceptionError();
                return;
            }
            base.Close();
            UserOpen = false;
        }
        /// <summary>
        /// Each read can enumerate the system ports through ComPortExistCheck, so every guarded
        /// call costs one lookup once a port name is set.
        /// </summary>
        protected virtual Enum_SafeSerialPortErrorStatus ErrorStatus
        {
            get
            {
                //設定and現在が不一致→エラー
                if (UserOpen != this.IsOpen) return Enum_SafeSerialPortErrorStatus.Error;

                //ポート名確認
                if (portname_ != "" && !Control_SafeSerialPort.ComPortExistCheck(portname_)) return Enum_SafeSerialPortErrorStatus.Error;

                return Enum_SafeSerialPortErrorStatus.Normal;
            }
        }
        /// <summary>
        /// 遅いので1バイト書く毎にSleepは入れていますよ
        /// </summary>
        /// <param name="buffer"></param>
        public void Write(byte[] buffer)
        {
            // A failure here, including the Error status exception, reaches the caller, which
            // ends the command as a port error.
            if (this.ErrorStatus == Enum_SafeSerialPortErrorStatus.Error)
            {
                ExceptionError();
                return;
            }

            // Sends one byte per call with a 1 ms sleep after each, so a 10-byte buffer takes at
            // least about 10 ms.
            foreach (byte element in buffer)
            {
                //1byte送信
                byte[] buf = new byte[1];
                buf[0] = element;
                base.Write(buf, 0, buf.Length);
                System.Threading.Thread.Sleep(1);
            }
            // The monitor text decodes the bytes as UTF-8, so binary data shows as text rather
            // than hex.
            Form_CommMonitor.Write("\r\nWrite→" + GetString(buffer));
            // Lets the UI process pending messages after a possibly long write.
            System.Windows.Forms.Application.DoEvents();
        }
        /// <summary>
        /// 入ってるbytesだけを読む
        /// </summary>
        /// <returns></returns>
        public virtual byte[] Read()
        {
            // This check sits outside the try, so, like Write, Read throws when the port is in
            // error.
            if (this.ErrorStatus == Enum_SafeSerialPortErrorStatus.Error)
            {
                ExceptionError();
                return new byte[0];
            }
            try
            {
                // BytesToRead resolves to the hidden property below, so it checks ErrorStatus
                // again; when nothing is waiting, this returns a zero-length array.
                byte[] result = new byte[BytesToRead];
                base.Read(result, 0, result.Length);
                Form_CommMonitor.Write("Read→" + GetString(result));
                return result;
            }
            catch
            {
            }
            return new byte[0];
        }
        #endregion
        #region プロパティパススルー
        public new int BaudRate
        {
            set
            {
                if (this.ErrorStatus == Enum_SafeSerialPortErrorStatus.Error)
                {
                    ExceptionError();
                    return;
                }
                base.BaudRate = value;
            }
        }
        public new int DataBits
        {
            set
            {
                if (this.ErrorStatus == Enum_SafeSerialPortErrorStatus.Error)
                {
                    ExceptionError();
                    return;
                }
                base.DataBits = value;
            }
        }
        public new Parity Parity
        {
            set
            {
                if (this.ErrorStatus == Enum_SafeSerialPortErrorStatus.Error)
                {
                    ExceptionError();
                    return;
                }
                base.Parity = value;
            }
        }
        public new StopBits StopBits
        {
            set
            {
                if (this.ErrorStatus == Enum_SafeSerialPortErrorStatus.Error)
                {
                    ExceptionError();
                    return;
                }
                base.StopBits = value;
            }
        }
        public new Handshake Handshake
        {
            set
            {
                if (this.ErrorStatus == Enum_SafeSerialPortErrorStatus.Error)
                {
                    ExceptionError();
                    return;
                }
                base.Handshake = value;
            }
        }
        /// <summary>
        /// ポート名（"COM1"）
        /// </summary>
        public new string PortName
        {
            set
            {
                if (this.ErrorStatus == Enum_SafeSerialPortErrorStatus.Error)
                {
                    ExceptionError();
                    return;
                }
                // Stored before base.PortName, so if the base setter throws, such as on an already
                // open port, portname_ still holds the new name.
                portname_ = value;
                base.PortName = value;
            }
        }

        public new int ReadBufferSize
        {
            set
            {
                if (this.ErrorStatus == Enum_SafeSerialPortErrorStatus.Error)
                {
                    ExceptionError();
                    return;
                }
                base.ReadBufferSize = value;
            }
        }
        public new int BytesToRead
        {
            get
            {
                if (this.ErrorStatus == Enum_SafeSerialPortErrorStatus.Error)
                {
                    ExceptionError();
                    return 0;
                }
                return base.BytesToRead;
            }
        }
        protected override void Dispose(bool disposing)
        {
            // With the port gone, a normal dispose can throw, so the saved stream is closed
            // directly before base.Dispose runs.
            if (this.ErrorStatus == Enum_SafeSerialPortErrorStatus.Error)
            {
                //UnauthorizedAccessExceptionが出るためパスする
                try
                {
                    if (disposing && SafeBaseStream != null)
                    {
                        // Skipped if the port was never opened, because the saved stream is
                        // still null.
                        SafeBaseStream.Close();
                    }
                }
                catch (UnauthorizedAccessException)
                {
                }
            }
            base.Dispose(disposing);
        }
        #endregion



        private void ExceptionError()
        {
            throw new Exception("SafeSerialPort Error");
        }
        private string GetHexString(byte[] buffer)
        {
            string result = "";

            foreach (byte element in buffer)
            {
                string text = "00" + element.ToString("X");
                // Keeps the last two hex digits, for example 0x0A gives "00A" and then "0A"; a
                // byte never needs more than two.
                text = text.Substring(text.Length - 2, 2);

                result += "0x" + text + " ";
            }
            return result;

        }
        long last_ticks = 0;
        private string GetString(byte[] buffer)
        {
            //時間情報（使ってない）
            long now = DateTime.Now.Ticks;
            // One tick is 100 ns, so dividing by 10,000 gives milliseconds, for example 25,000,000
            // ticks gives 2500 ms.
            long delta_ms = (now - last_ticks) / (10 * 1000);
            // Updated on each call, so the interval is measured between consecutive logged writes
            // or reads.
            last_ticks = now;

            //string
            return Encoding.UTF8.GetString(buffer);
        }

        #region よく使う関数
        public static bool ComPortExistCheck(string name_)
        {
            try
            {

                string[] ports = SerialPort.GetPortNames();
                foreach (string port in ports)
                {
                    // Exact, case-sensitive match against the names the system reports.
                    if (port == name_)
                    {
                        return true;
                    }
                }
            }
            catch (Exception)
            {
            }
            return false;
        }
        #endregion



    }


}
