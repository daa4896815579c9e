/*
 * Displays the local date and time to the second in a fixed-size, centered label, refreshed by a
 * 100 ms timer started in the constructor.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuaveZa
{
    class Control_ClockLabel : Label
    {
        Timer timer_ = new Timer();
        //-----------------------------------------------------------
        public Control_ClockLabel()
        {
            this.AutoSize = false;
            this.TextAlign = ContentAlignment.MiddleCenter;

            timer_.Interval = 100;
            timer_.Tick += timer__Tick;
            timer_.Enabled = true;

        }

        //-----------------------------------------------------------
        private void timer__Tick(object sender, EventArgs e)
        {
            string text = DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss");
            // Ticks come ten times a second, so Text is only reassigned when the displayed second
            // changes.
            if (this.Text == text) return;

            this.Text = text;
        }
    }
}
