/*
 * Maps a serial port number to the platform's device name and back, and builds a port object
 * configured for that number. The number lives in num_, and the implicit conversions from string,
 * byte and UInt32 fill it. The conversion to string adds the prefix again, which is how
 * GetCommunicationSerialPort can assign PortName from this.
 */
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Xml.Serialization;


namespace QuaveZa
{
    public class Class_SerialPortSettings
    {
        protected int num_;

        // ポート名の接頭辞: Windows は COM、Unix は /dev/ttyUSB
        private static string PortPrefix
        {
            get { return Environment.OSVersion.Platform == PlatformID.Unix ? "/dev/ttyUSB" : "COM"; }
        }

        // 便宜的に自動でCOM文字列に展開する
        public static implicit operator string(Class_SerialPortSettings name_)
        {
            // Example: num_ 3 gives COM3 on Windows and /dev/ttyUSB3 under Unix.
            return PortPrefix + name_.num_.ToString();
        }
        /// <summary>
        /// "COM5" (under Unix "/dev/ttyUSB5") and "5" both give port 5. Text that is not numeric
        /// after removing the prefix leaves num_ at 0, which converts back to port 0.
        /// </summary>
        public static implicit operator Class_SerialPortSettings(string name_)
        {
            Class_SerialPortSettings ret_ = new Class_SerialPortSettings();
            // Replace removes every occurrence of the prefix, not only a leading one.
            string strNum = name_.Replace(PortPrefix, "");
            if (Tools.IsNumeric(strNum))
                ret_.num_ = Convert.ToInt32(strNum);
            return ret_;
        }
        public static implicit operator Class_SerialPortSettings(byte name_)
        {
            Class_SerialPortSettings ret_ = new Class_SerialPortSettings();
            ret_.num_ = name_;
            return ret_;
        }
        public static implicit operator Class_SerialPortSettings(UInt32 name_)
        {
            Class_SerialPortSettings ret_ = new Class_SerialPortSettings();
            // The cast keeps only the low 8 bits, so 300 becomes port 44 and 256 becomes port 0.
            ret_.num_ = (Byte)name_;
            return ret_;
        }

        // 使用するポートのUARTインスタンスを取得
        public virtual Control_CommunicationSerialPort GetCommunicationSerialPort(int BaudRate)
        {
            // Line settings are fixed at 8 data bits, no parity, one stop bit and no handshake,
            // with a 65536-byte read buffer; only the baud rate varies per call.
            return new Control_CommunicationSerialPort()
            {
                PortName = this,
                BaudRate = BaudRate,
                DataBits = 8,
                Parity = Parity.None,
                StopBits = StopBits.One,
                Handshake = Handshake.None,
                ReadBufferSize = 65536
            };
        }
    }
}
