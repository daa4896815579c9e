using System;
using System.Windows.Forms;
using System.Drawing;
using System.Threading;

namespace QuaveZa
{
    //受信機接続状態ランプを作成する場合はこちらのライブラリを使ってください

    //標準受信機接続状態ランプの元。
    public class Control_MusenParentCommuStatLamp : Control_Oval
    {
        /// <summary>
        /// The handler is attached to a static event and never removed, so each lamp stays
        /// referenced after disposal.
        /// </summary>
        public Control_MusenParentCommuStatLamp() 
        {
            Class_CommunicationUnit.CommunicationChange += new EventHandler(CommunicationModule_CommunicationStatusChange);
            _Draw_(Enum_CommunicationStatus.Stanby_);
        }
        private void CommunicationModule_CommunicationStatusChange(object sender, EventArgs e)
        {
            // The status is read when the change is seen and passed along, so each redraw uses the
            // value current at queue time.
            ThreadPool.QueueUserWorkItem(new WaitCallback(_Draw_), Class_CommunicationUnit.CommunicationStatus);
        }
        private void _Draw_(object state)
        {
            // Only Communicating_ lights green; every other status, including standby, shows
            // black.
            if ((Enum_CommunicationStatus)state == Enum_CommunicationStatus.Communicating_)
            {
                this.BackColor = Color.LightGreen;
            }
            else
            {
                this.BackColor = Color.Black;
            }
            // The wait runs on a pool thread after the colour is set.
            Tools.Wait_ms(100);
        }
    }
}
