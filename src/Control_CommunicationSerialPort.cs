/*
 * Adds buffering and notification handling to a serial port. Received bytes accumulate in
 * ReadedData, from which exchange units cut their replies. After each read, every unit registered
 * through NotifiedCommand may take an unsolicited message out of the buffer. Enabled is a software
 * switch checked here and by the exchange loops, separate from whether the port is open.
 */
using System;
using System.Windows.Forms;

namespace QuaveZa
{
    public class Control_CommunicationSerialPort : Control_SafeSerialPort, Interface_CommunicationPort
    {
        public bool Enabled { get; set; }
        private Class_AllCommunicationParameter __NotifiedCommand__ = null;



        public Control_CommunicationSerialPort()
        {
            this.Enabled = true;
        }

        Class_MyByteArray __ReadedData__ = new Class_MyByteArray();
        public virtual Class_MyByteArray ReadedData
        {
            get { return __ReadedData__; }
            set { __ReadedData__ = value; }
        }

        int __ReceivedDataCrossCheckWait_ms__ = 10;
        public virtual bool ReceivedDataCheck()
        {
            if (!Enabled) { return false; }
            bool received_data = false;
            // After each read, waits at least ReceivedDataCrossCheckWait_ms while pumping
            // messages, so bytes arriving in quick succession are collected in one call.
            while (this.BytesToRead > 0)
            {
                Application.DoEvents();
                received_data = true;
                byte[] received_data_ = this.Read();
                this.ReadedData.Add(received_data_);
                DateTime wait_time = DateTime.Now.AddMilliseconds(this.ReceivedDataCrossCheckWait_ms);
                while (wait_time.Ticks > DateTime.Now.Ticks) { Application.DoEvents(); }
            }
            NotifiedCommandCheck();
            return received_data;
        }

        public virtual void Transmission(Class_MyByteArray OutCommand)
        {
            byte[] out_data = OutCommand.ByteArray_;
            this.Write(out_data);
        }

        public virtual Class_AllCommunicationParameter NotifiedCommand { set { __NotifiedCommand__ = value; } }

        private void NotifiedCommandCheck()
        {
            if (__NotifiedCommand__ == null) { return; }
            if (this.ReadedData.ByteArray_.Length == 0) { return; }
            bool notification_found = true;
            // Starts again from the first unit after each match, since that match removed bytes
            // and the buffer may hold another message; stops after a full pass finds nothing.
            while (notification_found)
            {
                notification_found = false;
                foreach (Class_abstract_OneCommunicationUnit_ResHeaderFooter cr in __NotifiedCommand__)
                {
                    if (cr.Notification_ResHeaderFooterCheck(this)) { notification_found = true; break; }
                }
            }
        }

        /// <summary>
        /// Values under 10 ms are raised to 10.
        /// </summary>
        public int ReceivedDataCrossCheckWait_ms { get { if (__ReceivedDataCrossCheckWait_ms__ < 10) { return 10; } return __ReceivedDataCrossCheckWait_ms__; } set { __ReceivedDataCrossCheckWait_ms__ = value; } }
    }

}
