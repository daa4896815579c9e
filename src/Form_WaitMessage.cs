/*
 * Keeps at most one modeless, topmost wait window in a static field. A start closes any window
 * still shown before opening a new one. An end closes and clears it, and does nothing when none is
 * shown.
 */
using System.Windows.Forms;

namespace QuaveZa
{
    /// <summary>
    /// 通信中メッセージ: the modeless "please wait" window shown during a server call.
    /// </summary>
    public class Form_WaitMessage : Form
    {
        /// <summary>
        /// The window now shown, or null.
        /// </summary>
        private static Form_WaitMessage Message = null;

        private Form_WaitMessage(string title, string message)
        {
            Text = title;
            Icon = Class_AppStatus.AppIcon;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            // With no control box the user cannot close it, so only CommunicationEnd removes it.
            ControlBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            TopMost = true;
            ClientSize = new System.Drawing.Size(300, 120);
            Controls.Add(new Label { Dock = DockStyle.Fill, Text = message, TextAlign = System.Drawing.ContentAlignment.MiddleCenter });
        }

        public static void CommunicationStart(string title, string message)
        {
            CommunicationEnd();
            Message = new Form_WaitMessage(title, message);
            Message.Show();
            // DoEvents handles pending messages so the window is drawn before the caller goes on
            // to blocking work on the same thread.
            Application.DoEvents();
        }

        public static void CommunicationStart_DataDownload()
        {
            CommunicationStart("データダウンロード", "データダウンロード中\r\n\r\nしばらくお待ち下さい");
        }

        public static void CommunicationEnd()
        {
            if (Message == null) return;
            Message.Close();
            Message = null;
        }
    }
}
