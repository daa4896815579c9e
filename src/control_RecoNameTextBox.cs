using System.Windows.Forms;

namespace QuaveZa
{
    /// <summary>
    /// 認識名称入力欄: the device holds four characters of the name (command 46).
    /// </summary>
    public class control_RecoNameTextBox : TextBox
    {
        public control_RecoNameTextBox()
        {
            MaxLength = 4;
        }
    }
}
