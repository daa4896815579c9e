using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace QuaveZa
{
    public class Form_ControlPanelBase : Form
    {
        /// <summary>The panel is the program's one view of the device: its close box hides it.</summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }

        public virtual void BeforeClose()
        {
        }
        public virtual void MoveToForeground()
        {
            // Pumps pending messages before and after showing, so the window paints and comes to
            // the front at once.
            Application.DoEvents();
            Show();
            BringToFront();
            Application.DoEvents();
        }
        public virtual void DetachCheck()
        {

        }
        public virtual bool ConectCheck()
        {
            // Base returns false. Derived panels override it.
            return false;
        }
        public virtual bool FileOpen(string file_path, List<string> open_data)
        {
            return false;
        }

        /// <summary>The serial ports seen at the last search; null searches again.</summary>
        private string PortNames = null;

        /// <summary>
        /// The machine's serial ports to search for a device: none while a device is connected or
        /// when the list has not changed since the last search.
        /// </summary>
        protected List<Class_FT232R_Status> PortsToSearch()
        {
            if (Form_Main.StateActive != EnumStateActive.Standby_ || Class_CommunicationUnit.PortIsOpen) return new List<Class_FT232R_Status>();
            List<Class_FT232R_Status> ports = Class_FT232R_Status.GetPortList();
            string names = string.Join(",", ports.Select(p => (string)p.PortNumber));
            if (names == PortNames) return new List<Class_FT232R_Status>();
            PortNames = names;
            return ports;
        }

        /// <summary>The device is gone: the port closes and the search starts again.</summary>
        protected void Disconnected()
        {
            Class_CommunicationUnit.PortClose();
            PortNames = null;
            Form_Main.SetStateActive(EnumStateActive.Standby_);
        }
    }
}
