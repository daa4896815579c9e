/*
 * Runs live measurement through Class_RealTime against a CL500-TH StandIn connected through the
 * logger panel. The constructor waits for the first read so that RealTimeData exists. Dispose ends
 * any measurement before unplugging, then closes the data windows that measurement left open. The
 * tests check sampling, the effect of a new device reading, that the panel stays disabled while
 * measuring, and that unplugging ends a measurement.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace QuaveZa.Tests
{
    /// <summary>Live measurement against the stand-in.</summary>
    public class RealTimeTests : IDisposable
    {
        readonly Form_LogStickControlPanel_ panel = new Form_LogStickControlPanel_();
        readonly StandIn device = new StandIn(8, "CL500-TH");

        public RealTimeTests()
        {
            Assert.True(panel.ConectCheck());
            Assert.True(StandIn.Wait(() => Form_LogStickControlPanel_.LogStickModule.LogStickParameter.ReadFlag, 20000));
        }

        public void Dispose()
        {
            Class_RealTime.RealEnd();
            device.Unplug();
            panel.DetachCheck();
            foreach (var form in Application.OpenForms.OfType<Form_DataNormal>().ToList()) form.Dispose();
            panel.Dispose();
        }

        /// <summary>
        /// The first real-time series, read through whichever module is current.
        /// </summary>
        static Class_Data Temperature { get { return Form_LogStickControlPanel_.LogStickModule.LogStickParameter.RealTimeData[0]; } }

        [Fact]
        public void Each_interval_adds_the_device_reading_until_End()
        {
            Class_RealTime.RealStart(new Class_Interval(1, Class_DateTimeUnit.Second));
            Assert.True(Class_RealTime.RealNow);
            Assert.False(Form_LogStickControlPanel_.OperationEnabled);
            // At a 1-second interval two samples arrive well within 10 seconds, and the first is
            // the device's starting 25.0.
            Assert.True(StandIn.Wait(() => Temperature.DataCount >= 2, 10000));
            Assert.Equal(25.0m, Temperature[0].DataValue);

            device.Send("temp 30.5");
            int before = Temperature.DataCount;
            // Waiting for two more samples makes sure the newest one was taken after the reading
            // changed.
            Assert.True(StandIn.Wait(() => Temperature.DataCount >= before + 2, 10000));
            Assert.Equal(30.5m, Temperature.LatestData.DataValue);

            Class_RealTime.RealEnd();
            Assert.True(Form_LogStickControlPanel_.OperationEnabled);
            int ended = Temperature.DataCount;
            // Waits 2.5 seconds, more than two intervals, so any sample taken after RealEnd would
            // show in the count.
            StandIn.Wait(() => false, 2500);
            Assert.Equal(ended, Temperature.DataCount);
        }

        [Fact]
        public void The_panel_stays_off_while_a_measurement_started_from_its_dialog_runs()
        {
            Form_RealStart.ShowForm();
            var form = Application.OpenForms.OfType<Form_RealStart>().Single();
            // The start button is reached by its field name and clicked, which must close the
            // dialog and start measuring.
            StandIn.Field<Button>(form, "button_start").PerformClick();
            Assert.True(form.IsDisposed && Class_RealTime.RealNow);
            Assert.False(Form_LogStickControlPanel_.OperationEnabled);
            Class_RealTime.RealEnd();
            Assert.True(Form_LogStickControlPanel_.OperationEnabled);
        }

        [Fact]
        public void Unplugging_the_device_ends_the_measurement_before_its_next_interval()
        {
            // With a 2-minute interval, no further sample falls inside the 5-second wait, so the
            // end must come from the unplug.
            Class_RealTime.RealStart(new Class_Interval(2, Class_DateTimeUnit.Minute));
            Assert.True(StandIn.Wait(() => Temperature.DataCount >= 1, 10000));
            device.Unplug();
            panel.DetachCheck();
            Assert.True(StandIn.Wait(() => !Class_RealTime.RealNow, 5000));
            Assert.True(Form_LogStickControlPanel_.OperationEnabled);
        }
    }
}
