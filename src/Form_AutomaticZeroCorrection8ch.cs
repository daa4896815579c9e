/*
 * Shows the zero-level correction values of eight channels, four ranges each, held in the
 * parameter object of the shared LogStick module, and lets the user request changes to them. On
 * load the form builds an ordered list of the eight channel labels and fills them from that
 * object. Each action button disables every control and then queues a request on the module:
 * either an automatic correction for one channel index (or -1 for all channels), or a write of the
 * current parameters. A single completion handler reports success or failure, re-enables the
 * controls and redraws the values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace QuaveZa
{
    public partial class Form_AutomaticZeroCorrection8ch : Form
    {
        /// <summary>
        /// The eight value labels in channel order, so index i shows channel i+1; it is null until
        /// Load runs, and Disp depends on it.
        /// </summary>
        List<Label> LabelCHList;

        public Form_AutomaticZeroCorrection8ch()
        {
            InitializeComponent();
        }

        private void Form_AutomaticZeroCorrection8ch_Load(object sender, EventArgs e)
        {
            this.Icon = Class_AppStatus.AppIcon;
            // Replaces the title set in the designer.
            this.Text = "補正値設定";

            LabelCHList = new List<Label>();
            LabelCHList.Add(label_ch_1);
            LabelCHList.Add(label_ch_2);
            LabelCHList.Add(label_ch_3);
            LabelCHList.Add(label_ch_4);
            LabelCHList.Add(label_ch_5);
            LabelCHList.Add(label_ch_6);
            LabelCHList.Add(label_ch_7);
            LabelCHList.Add(label_ch_8);

            // Runs only after the list is filled, because Disp indexes it.
            Disp();
        }

        private void Disp()
        {
            Class_CorrectionValue8ch CorrectionValue8ch = Form_LogStickControlPanel_.LogStickModule.LogStickParameter.CorrectionValue8ch;

            string format = "#,0";

            // The loop bound of 8 must match the eight labels in LabelCHList, or the indexing
            // fails.
            for (int i = 0; i < 8; i++)
            {
                string s;
                // "#,0" rounds to a whole number and adds group separators, so 12345.6 shows as
                // 12,346 under a culture that uses commas; the four ranges are joined by blank
                // lines to line up with the range captions.
                s = CorrectionValue8ch.ACM_Zero(i).ACM1.ToString(format);
                s = s + "\r\n\r\n" + CorrectionValue8ch.ACM_Zero(i).ACM2.ToString(format);
                s = s + "\r\n\r\n" + CorrectionValue8ch.ACM_Zero(i).ACM3.ToString(format);
                s = s + "\r\n\r\n" + CorrectionValue8ch.ACM_Zero(i).ACM4.ToString(format);

                LabelCHList[i].Text = s;
            }
        }


        private void Form_AutomaticZeroCorrection8ch_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void button_cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void button_set_Click(object sender, EventArgs e)
        {
            // Sends the module's current parameter object as it stands; this form edits none of
            // its values itself.
            Class_LogStickParameter LogStickParameter = Form_LogStickControlPanel_.LogStickModule.LogStickParameter;

            MyControls = false;
            Form_LogStickControlPanel_.LogStickModule.AddQueue_SetCorrectionValue(LogStickParameter, new ComminicationCompletedEventHandler(RecStartEventHandler));
        }

        /// <summary>
        /// Shared completion callback for every request queued from this form, including the write
        /// and all nine auto-correction buttons.
        /// </summary>
        private void RecStartEventHandler(object sender, ComminicationCompletedEventArgs e)
        {
            if (e.AllCommunicationParameter.CompletedNormally)
            {
                MessageBox.Show("設定しました", "設定", MessageBoxButtons.OK);
            }
            else
            {
                MessageBox.Show("設定出来ませんでした", "設定", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Re-enables the form before redrawing, so the new values appear on usable controls.
            MyControls = true;
            this.Disp();
        }

        /// <summary>
        /// Write-only switch. False shows the wait cursor and disables every top-level control,
        /// including the close button; true restores both.
        /// </summary>
        protected bool MyControls
        {
            set
            {
                if (value)
                {
                    this.Cursor = Cursors.Default;
                }
                else
                {
                    this.Cursor = Cursors.WaitCursor;
                }

                // Only direct children are touched, which covers every control this form's
                // designer creates.
                foreach (Control control in this.Controls)
                {
                    control.Enabled = value;
                }
            }
        }

        private void Form_AutomaticZeroCorrection8ch_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void button1_Click(object sender, EventArgs e)
        {
             MyControls = false;
             // Buttons 1 to 8 pass zero-based channel indexes 0 to 7.
             Form_LogStickControlPanel_.LogStickModule.AddQueue_AutomaticZeroCorrection(0, new ComminicationCompletedEventHandler(RecStartEventHandler));
        }

        private void button2_Click(object sender, EventArgs e)
        {
             MyControls = false;
             Form_LogStickControlPanel_.LogStickModule.AddQueue_AutomaticZeroCorrection(1, new ComminicationCompletedEventHandler(RecStartEventHandler));
        }

        private void button3_Click(object sender, EventArgs e)
        {
            MyControls = false;
            Form_LogStickControlPanel_.LogStickModule.AddQueue_AutomaticZeroCorrection(2, new ComminicationCompletedEventHandler(RecStartEventHandler));
        }

        private void button4_Click(object sender, EventArgs e)
        {
            MyControls = false;
            Form_LogStickControlPanel_.LogStickModule.AddQueue_AutomaticZeroCorrection(3, new ComminicationCompletedEventHandler(RecStartEventHandler));
        }

        private void button5_Click(object sender, EventArgs e)
        {
            MyControls = false;
            Form_LogStickControlPanel_.LogStickModule.AddQueue_AutomaticZeroCorrection(4, new ComminicationCompletedEventHandler(RecStartEventHandler));
        }

        private void button6_Click(object sender, EventArgs e)
        {
            MyControls = false;
            Form_LogStickControlPanel_.LogStickModule.AddQueue_AutomaticZeroCorrection(5, new ComminicationCompletedEventHandler(RecStartEventHandler));
        }

        private void button7_Click(object sender, EventArgs e)
        {
            MyControls = false;
            Form_LogStickControlPanel_.LogStickModule.AddQueue_AutomaticZeroCorrection(6, new ComminicationCompletedEventHandler(RecStartEventHandler));
        }

        private void button8_Click(object sender, EventArgs e)
        {
            MyControls = false;
            Form_LogStickControlPanel_.LogStickModule.AddQueue_AutomaticZeroCorrection(7, new ComminicationCompletedEventHandler(RecStartEventHandler));
        }

        private void buttonALL_Click(object sender, EventArgs e)
        {
            MyControls = false;
            // -1 is the index sent by the button captioned for all channels.
            Form_LogStickControlPanel_.LogStickModule.AddQueue_AutomaticZeroCorrection(-1, new ComminicationCompletedEventHandler(RecStartEventHandler));
        }
    }
}
