using System.Windows.Forms;

namespace QuaveZa
{
    public partial class Form_ConvertData : Form
    {
        /// <summary>false when the last dialog was closed without OK (キャンセル)</summary>
        public static bool Accepted { get { return ConvertSetValue != null; } }
    }
}
