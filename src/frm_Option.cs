/*
 * Options window that only builds its controls through InitializeComponent.
 */
using System.Windows.Forms;

namespace QuaveZa
{
    public partial class frm_Option : Form
    {
        public frm_Option()
        {
            InitializeComponent();
        }
    }
}
