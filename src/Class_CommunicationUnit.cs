/*
 * Drives the single shared serial link from a WinForms timer. Every 10 ms the tick either drains
 * CommunicationQueue, running each command's Start against the open port, or, when nothing is
 * queued, polls the port for unsolicited data. PortOpen installs a port after closing any previous
 * one, and PortClose resets the queue and disposes the port. Commands pump messages with
 * Application.DoEvents while waiting, so ticks can arrive mid-exchange; TimerBusy keeps such a
 * tick from starting another exchange, and Start_Compulsion uses the same flag while running a
 * given command set outside the queue.
 */
using System;
using System.Windows.Forms;

namespace QuaveZa
{
    public static class Class_CommunicationUnit
    {
        public static event EventHandler CommunicationChange;

        private static Enum_CommunicationStatus communication_status = Enum_CommunicationStatus.Stanby_;
        public static Enum_CommunicationStatus CommunicationStatus
        {
            get { return communication_status; }
            set
            {
                // Raises CommunicationChange only on an actual change and swallows handler
                // exceptions; DoEvents lets the UI process the new status before the caller
                // continues.
                if (communication_status == value) { return; }
                communication_status = value;
                try
                {
                    if (CommunicationChange != null) { CommunicationChange(new object(), new EventArgs()); }
                }
                catch (Exception)
                {
                }
                Application.DoEvents();
            }
        }


        static Timer ComOutCheckTimer;
        static Control_CommunicationSerialPort SerialPort_ = null;
        static Class_CommunicationUnit()
        {
            ComOutCheckTimer = new Timer();
            ComOutCheckTimer.Tick += new EventHandler(ComOutCheckTimer_Tick);
            ComOutCheckTimer.Interval = 10;
            ComOutCheckTimer.Enabled = true;
        }

        static bool __TemporarilyDisabledFlag = false;
        /// <summary>
        /// Setting true turns the port's Enabled off, which makes running commands stop at their
        /// next check; the finally blocks of Start_Queue and Start_Compulsion set it back to false.
        /// </summary>
        static bool TemporarilyDisabledFlag
        {
            set
            {
                if (__TemporarilyDisabledFlag == value) { return; }
                __TemporarilyDisabledFlag = value; 
                if (SerialPort_ != null) { SerialPort_.Enabled = !value; }
            }
        }
        public static void TemporarilyDisabled()
        {
            TemporarilyDisabledFlag = true;
        }


        static bool TimerBusy = false;
        private static void ComOutCheckTimer_Tick(object sender, EventArgs e)
        {
            if (TimerBusy) { return; }
            try
            {
                TimerBusy = true;
                // PortIsOpen also closes and clears a port that has dropped, so ticks skip all
                // work until PortOpen is called again.
                if (PortIsOpen == false) { return; }
                try
                {
                    if (CommunicationQueue.Count > 0) { Start_Queue(); }
                    else { SerialPort_.ReceivedDataCheck(); }
                }
                catch (Exception)
                {
                    // Any exception while talking to the port closes it and empties the queue.
                    PortClose();
                }
            }
            catch (Exception)
            {

            }
            finally
            {
                TimerBusy = false;
            }
        }

        public static void PortOpen(Control_CommunicationSerialPort comm_port)
        {
            try
            {
                PortClose();
                SerialPort_ = comm_port;
                SerialPort_.Open();
            }
            catch (Exception)
            {
                PortClose();
            }
        }

        public static Class_AllCommunicationParameter NotifiedCommand
        {
            set
            {
                if (SerialPort_ != null) { SerialPort_.NotifiedCommand = value; }
            }
        }

        /// <summary>
        /// The queue is reset first so pending commands are marked complete, then the port is
        /// disabled so a running Start loop exits, then it is closed and disposed; SerialPort_ is
        /// cleared even if a step throws.
        /// </summary>
        public static void PortClose()
        {
            try
            {
                try
                {
                    CommunicationQueue.Reset();
                }
                catch
                {

                }

                if (SerialPort_ == null) { return; }
                SerialPort_.Enabled = false;
                if (SerialPort_.IsOpen) { SerialPort_.Close(); }
                SerialPort_.Dispose();
            }
            catch (Exception)
            {

            }
            finally
            {
                SerialPort_ = null;
                GC.Collect();
            }
        }

        public static bool PortIsOpen
        {
            get
            {
                if (SerialPort_ == null) { return false; }
                if (!SerialPort_.IsOpen)
                {
                    PortClose();
                    return false;
                }
                return true;
            }
        }

        #region 通信

        /// <summary>
        /// キューの送受信
        /// </summary>
        private static void Start_Queue()
        {
            CommunicationStatus = Enum_CommunicationStatus.Communicating_;

            try
            {
                while (true)
                {
                    // Takes commands until the queue returns null, which also happens once the
                    // port has closed.
                    Class_abstract_OneCommunicationUnit_ResHeaderFooter target_comm_param_ = CommunicationQueue.GetNextCommand();
                    if (target_comm_param_ == null) { return; }

                    target_comm_param_.Start(SerialPort_);
                }
            }
            catch (Exception)
            {

            }
            finally
            {
                CommunicationStatus = Enum_CommunicationStatus.Stanby_;
                TemporarilyDisabledFlag = false;
            }
        }

        public static void Start_Compulsion(Class_AllCommunicationParameter AllCommand)
        {
            // Restores the caller's previous value instead of forcing false, so a call made during
            // a tick does not release that tick's guard.
            bool wasTimerBusy = TimerBusy;
            TimerBusy = true;
            CommunicationStatus = Enum_CommunicationStatus.Communicating_;
            try
            {
                foreach (Class_abstract_OneCommunicationUnit_ResHeaderFooter cmpr in AllCommand) 
                { 
                    cmpr.Start(SerialPort_);
                }
            }
            catch (Exception)
            {
            }
            finally
            {
                CommunicationStatus = Enum_CommunicationStatus.Stanby_;
                TimerBusy = wasTimerBusy;
                TemporarilyDisabledFlag = false;
            }
        }

        #endregion

    }
}
