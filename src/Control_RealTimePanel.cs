/*
 * Shows a real-time group box with an end button and an auto-scroll check box, both public so a
 * host can handle them.
 */
using System.Windows.Forms;

namespace QuaveZa
{
    public partial class Control_RealTimePanel : UserControl
    {
        /// <summary>
        /// 自動スクロールにチェックを入れるか
        /// </summary>
        public CheckBox checkBox_AutoScroll;

        /// <summary>
        /// リアルタイムの終了ボタン
        /// </summary>
        public Button button_RealEnd;

        /// <summary>
        /// 初期化
        /// </summary>
        public Control_RealTimePanel()
        {
            InitializeComponent();
            
            // The designer puts the box at (0, 1) in a 327x128 control. These lines move it to the
            // origin and shrink the control to the box's 188x43.
            groupBox_real.Location = new System.Drawing.Point(0, 0);
            this.Size = groupBox_real.Size;
        }
    }
}
