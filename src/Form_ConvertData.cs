using System.Windows.Forms;

namespace QuaveZa
{
    public partial class Form_ConvertData : Form
    {
    }
}
