/*
 * Runs one live measurement at a time on the connected module. RealStart opens the module's data
 * form with an End panel, locks other operations and starts a timer. Each tick checks that the
 * same module is still active, adds one reading and updates the graph's range. RealEnd stops the
 * timer, detaches the handlers and restores the form and the lock.
 */
using System;
using System.Windows.Forms;

namespace QuaveZa
{
    /// <summary>
    /// リアルタイム計測: takes one reading from the connected logger each interval into its live
    /// data window, until End, closing the window, unplugging or 500,000 points.
    /// </summary>
    public static class Class_RealTime
    {
        /// <summary>
        /// Checked after each tick's Points++, so the 500,000th reading is the last.
        /// </summary>
        private const int MaxPoints = 500000;

        public static bool RealNow { get; private set; }

        private static Timer RealTimer = null;
        private static From_Data RealForm = null;
        private static Control_RealTimePanel RealPanel = null;
        private static Interface_ControlModule Module = null;
        private static Class_Interval Interval = null;
        private static int Points = 0;

        public static void RealStart(Class_Interval interval)
        {
            Interface_ControlModule module = Form_LogStickControlPanel_.LogStickModule;
            // A second start while one runs, or a start with no connected module, does nothing.
            if (RealNow || module == null) return;
            module.RefreshRealTimeData(interval, module.LogStickParameter.Alarm);
            From_Data form = module.GetDataForm(module.LogStickParameter.RealTimeData);
            if (form == null) return;

            Module = module;
            Interval = interval.GetDeepCopy();
            RealForm = form;
            Points = 0;
            RealNow = true;
            Form_LogStickControlPanel_.OperationEnabled = false;
            // Failures here are ignored so the measurement still starts; RealEnd makes the
            // matching cancellation call.
            try { Class_AppStatus.SystemRequiredSet(); } catch (Exception) { }

            RealPanel = new Control_RealTimePanel { Dock = DockStyle.Top };
            RealPanel.button_RealEnd.Click += (sender, e) => RealEnd();
            form.Controls.Add(RealPanel);
            form.BeforeFormClosing += RealForm_BeforeFormClosing;
            form.Show();
            form.ButtonEnabled = false;
            form.ZoomEnabled = false;

            Form_Main.StateActiveChange += Form_Main_StateActiveChange;
            // A Windows Forms timer rejects an interval below 1, so an msec of 0 becomes 1.
            RealTimer = new Timer { Interval = Math.Max(1, interval.msec) };
            RealTimer.Tick += RealTimer_Tick;
            RealTimer.Start();
            // Takes the first reading at once instead of after one interval.
            RealTimer_Tick(null, EventArgs.Empty);
        }

        private static void RealForm_BeforeFormClosing(object sender, FormClosingEventArgs e)
        {
            RealEnd();
        }

        /// <summary>Ends the measurement once the device it reads is unplugged or replaced.</summary>
        private static void Form_Main_StateActiveChange(object sender, EventArgs e)
        {
            if (Form_LogStickControlPanel_.LogStickModule != Module || Form_Main.StateActive != EnumStateActive.Active_) RealEnd();
        }

        private static void RealTimer_Tick(object sender, EventArgs e)
        {
            // This check can call RealEnd, which is why RealNow is tested after it.
            Form_Main_StateActiveChange(sender, e);
            if (!RealNow) return;
            Module.Compulsion_AddRealData(DateTime.Now);
            Points++;
            if (RealPanel.checkBox_AutoScroll.Checked)
            {
                // Shows a span of 100 times Interval.Ticks ending at the newest point.
                RealForm.GraphRangeLatestDraw(Interval.Ticks * 100);
            }
            else
            {
                RealForm.RangeLatestOff();
            }
            if (Points >= MaxPoints) RealEnd();
        }

        /// <summary>計測終了</summary>
        public static void RealEnd()
        {
            // Makes repeated calls harmless, e.g. the End button followed by closing the form.
            if (!RealNow) return;
            RealNow = false;
            RealTimer.Stop();
            RealTimer.Dispose();
            RealTimer = null;
            // Detaching both handlers means the form and the main window no longer call back into
            // this class.
            Form_Main.StateActiveChange -= Form_Main_StateActiveChange;
            RealForm.BeforeFormClosing -= RealForm_BeforeFormClosing;
            RealPanel.Enabled = false;
            RealForm.ButtonEnabled = true;
            RealForm.ZoomEnabled = true;
            RealForm.RangeLatestOff();
            try { Class_AppStatus.SystemRequiredCancellation(); } catch (Exception) { }
            Form_LogStickControlPanel_.OperationEnabled = true;
        }
    }
}
