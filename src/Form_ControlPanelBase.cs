using System.Collections.Generic;
using System.Windows.Forms;

namespace QuaveZa
{
    public class Form_ControlPanelBase : Form
    {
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
    }
}
