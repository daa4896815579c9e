using System;
using System.Windows.Forms;

namespace QuaveZa
{
    /// <summary>
    /// 通信モニター: shows what the serial port sends and receives while the window is open.
    /// </summary>
    public class Form_CommMonitor : Form
    {
        private static Form_CommMonitor Monitor = null;

        private readonly TextBox textBox_Log = new TextBox
        {
            Dock = DockStyle.Fill,
            Multiline = true,
            ReadOnly = true,
            ScrollBars = ScrollBars.Both,
            WordWrap = false,
        };

        private Form_CommMonitor()
        {
            Text = "通信モニター";
            Icon = Class_AppStatus.AppIcon;
            ClientSize = new System.Drawing.Size(480, 320);
            Controls.Add(textBox_Log);
            FormClosed += (sender, e) => Monitor = null;
        }

        public static void ShowCommMonitor()
        {
            if (Monitor == null)
            {
                Monitor = new Form_CommMonitor { MdiParent = Form_Main.LoadedMainForm };
            }
            Monitor.Show();
            Monitor.BringToFront();
        }

        /// <summary>Adds text to the open monitor; nothing is done while it is closed.</summary>
        public static void Write(string text)
        {
            Form_CommMonitor monitor = Monitor;
            if (monitor == null) return;
            monitor.BeginInvoke((Action)(() => monitor.textBox_Log.AppendText(text)));
        }
    }
}
