using System;
using System.Windows.Forms;
using System.Drawing;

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
            // The change is raised on the UI thread that owns the lamp (the port runs on its
            // timer), so the lamp redraws there at once.
            _Draw_(Class_CommunicationUnit.CommunicationStatus);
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
        }
    }
}
