using System.Collections.Generic;
using System.IO.Ports;

namespace QuaveZa
{
    /// <summary>
    /// FT232R文字列付きポート番号クラス: one serial port of the machine that a logger may be
    /// plugged into.
    /// </summary>
    public class Class_FT232R_Status
    {
        public Class_SerialPortSettings PortNumber { get; private set; }

        /// <summary>
        /// The machine's serial ports that Class_SerialPortSettings can name (COM&lt;n&gt;, under
        /// Unix /dev/ttyUSB&lt;n&gt;), one object per port.
        /// </summary>
        public static List<Class_FT232R_Status> GetPortList()
        {
            var list = new List<Class_FT232R_Status>();
            foreach (string name in SerialPort.GetPortNames())
            {
                Class_SerialPortSettings port = name;
                if ((string)port == name)
                {
                    list.Add(new Class_FT232R_Status { PortNumber = port });
                }
            }
            return list;
        }
    }
}
