using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace QuaveZa.Tests
{
    /// <summary>The logger panel's jobs, through its module and the stand-in.</summary>
    public class LoggerJobTests : IDisposable
    {
        readonly Form_LogStickControlPanel_ panel = new Form_LogStickControlPanel_();
        StandIn device;

        Interface_ControlModule Connect(string model, string options = "")
        {
            device = new StandIn(6, model, options);
            Assert.True(panel.ConectCheck());
            Assert.True(StandIn.Wait(() => Module.LogStickParameter.ReadFlag, 20000));
            return Module;
        }

        static Interface_ControlModule Module { get { return Form_LogStickControlPanel_.LogStickModule; } }

        static void Reread()
        {
            StandIn.Run(h => Module.AddQueue_GetInfomation(h, Enum_Priority.High));
        }

        public void Dispose()
        {
            device?.Unplug();
            panel.DetachCheck();
            panel.Dispose();
            Form_Progress.EndProgress();
            // OperationEnabled is static, so turning it back on keeps a test that ends mid-job
            // from blocking the next one.
            Form_LogStickControlPanel_.OperationEnabled = true;
        }

        [Fact]
        public void Record_start_reads_back_its_name_and_interval_then_stop()
        {
            Connect("ACL10-aCTH");
            var p = Module.GetNewParameter();
            p.RecognitionName = "ｱｲ12";
            p.RecCondition.Interval.Value_ = 10;
            p.RecCondition.Interval.Unit_ = Class_DateTimeUnit.Minute;
            StandIn.Run(h => Module.AddQueue_RecStart(p, h));
            // The name is cleared before rereading, so the assert passes only if the device
            // returns it.
            Module.LogStickParameter.RecognitionName = "";
            Reread();
            Assert.Equal("記録中", Module.LogStickParameter.Status_.StarInfo);
            Assert.Equal("ｱｲ12", (string)Module.LogStickParameter.RecognitionName);
            Assert.Equal(10, Module.LogStickParameter.RecCondition.Interval.Value_);
            Assert.Equal(Class_DateTimeUnit.Minute, (int)Module.LogStickParameter.RecCondition.Interval.Unit_);
            StandIn.Run(h => Module.AddQueue_RecStop(h));
            Reread();
            Assert.Equal("停止中", Module.LogStickParameter.Status_.StarInfo);
        }

        [Fact]
        public void A_reserved_start_sends_its_day_time_and_interval()
        {
            Connect("ACL20-CTH", "--version 20");
            var p = Module.GetNewParameter();
            p.ReservedDateTime = DateTime.Now.AddMinutes(10);
            p.ReservedInterval.Value_ = 2;
            p.ReservedInterval.Unit_ = Class_DateTimeUnit.Minute;
            // The recording interval is made equal to the reserved one before the reserved start
            // is queued.
            p.RecCondition.Interval.SetValue(p.ReservedInterval);
            StandIn.Run(h => Module.AddQueue_ReserveStart(p, h));
            Reread();
            DateTime reserved = Module.LogStickParameter.ReservedDateTime;
            Assert.Equal(p.ReservedDateTime.ToString("dd HH:mm"), reserved.ToString("dd HH:mm"));
            // Two minutes read back as 120 seconds.
            Assert.Equal(120, Module.LogStickParameter.ReservedInterval.Sec);
            // The request is "14 " followed by day, hour and minute as two-digit hex. For example,
            // the 5th at 14:30 gives "14 050E1E".
            Assert.Equal(1, device.Count("14 " + p.ReservedDateTime.Day.ToString("X2") + p.ReservedDateTime.Hour.ToString("X2") + p.ReservedDateTime.Minute.ToString("X2")));
        }

        [Fact]
        public void The_clock_and_the_recording_mode_read_back_as_set()
        {
            Connect("ACL10-aCTH");
            var p = Module.GetNewParameter();
            p.ClockDateTime = new DateTime(2025, 1, 2, 3, 4, 5);
            StandIn.Run(h => Module.AddQueue_SetClock(p, h));
            p.RecMode = Enum_RecMode.OneTime;
            StandIn.Run(h => Module.AddQueue_SetRecMode(p, h));
            // Loop is set locally first, so reading OneTime back can only come from the device.
            Module.LogStickParameter.RecMode = Enum_RecMode.Loop;
            Reread();
            // The device clock keeps running after it is set, so up to 10 seconds later is
            // accepted.
            Assert.InRange((Module.LogStickParameter.ClockDateTime - p.ClockDateTime).TotalSeconds, 0, 10);
            Assert.Equal(Enum_RecMode.OneTime, Module.LogStickParameter.RecMode);
        }

        [Fact]
        public void One_channel_of_the_8ch_logger_starts()
        {
            Connect("ACL100-CTH");
            var p = Module.GetNewParameter();
            p.RecCondition.Interval.Value_ = 1;
            p.RecCondition.Interval.Unit_ = Class_DateTimeUnit.Minute;
            // The third argument picks channel 2 of the 8ch logger. The asserts check the single
            // request sent and the recording state.
            StandIn.Run(h => Module.AddQueue_RecStart(p, h, 2));
            Assert.Equal(1, device.Count("11 010103"));
            Reread();
            Assert.Equal("記録中", Module.LogStickParameter.Status_.StarInfo);
        }

        [Fact]
        public void The_wireless_slave_takes_its_PAN_ID_while_stopped_and_leaves_its_master()
        {
            Connect("ACL31-CTH", "--version 12");
            Assert.True(Module.WirelessFunction);
            Assert.True(Module.LogStickParameter.PAN_ID_ChangeEnabled);
            var p = Module.GetNewParameter();
            p.PAN_ID = 0x0ABC;
            StandIn.Run(h => Module.AddQueue_SetPANID(p, h));
            // Clearing the registration is expected to leave WLRegistered false after the reread.
            StandIn.Run(h => Module.AddQueue_WLClearRegistration(h));
            Reread();
            Assert.Equal(0x0ABC, Module.LogStickParameter.PAN_ID);
            Assert.False(Module.LogStickParameter.WLRegistered);
            p.RecCondition.Interval.Value_ = 1;
            p.RecCondition.Interval.Unit_ = Class_DateTimeUnit.Minute;
            StandIn.Run(h => Module.AddQueue_RecStart(p, h));
            Reread();
            // Once recording, the PAN ID may no longer be changed.
            Assert.False(Module.LogStickParameter.PAN_ID_ChangeEnabled);
        }

        [Fact]
        public void The_recognition_name_is_set_from_its_dialog_and_reads_back()
        {
            Connect("CL500-TH");
            Form_RecoNameSetting.ShowForm();
            var form = Application.OpenForms.OfType<Form_RecoNameSetting>().Single();
            StandIn.Field<Control>(form, "textBox_RecoName").Text = "AB12";
            StandIn.Answering(() =>
            {
                StandIn.Field<Button>(form, "button_set").PerformClick();
                // Set runs in the background and closes the dialog when done. The wait ends once
                // the form is disposed.
                Assert.True(StandIn.Wait(() => form.IsDisposed, 20000));
            });
            // Clearing the name locally makes the reread the only way the assert can pass.
            Module.LogStickParameter.RecognitionName = "";
            Reread();
            Assert.Equal("AB12", (string)Module.LogStickParameter.RecognitionName);
        }

        [Fact]
        public void Upload_now_is_offered_for_the_CL500_TH_and_reaches_it()
        {
            Connect("CL500-TH");
            panel.Show();
            // Disp refreshes the panel, which shows the upload button for this model.
            panel.Disp();
            var upload = StandIn.Field<Button>(panel, "button_Upload");
            Assert.True(upload.Visible);
            StandIn.Answering(() =>
            {
                upload.PerformClick();
                // After the message the panel reads the device again.
                Assert.True(StandIn.Wait(() => device.Requests.SkipWhile(r => !r.StartsWith("4D")).Count() > 1, 20000));
            });
            device.Unplug();
            panel.DetachCheck();
            // After the device goes, DetachCheck hides the upload button again.
            Assert.False(upload.Visible);
        }

        [Fact]
        public void Download_opens_a_data_window_with_the_records()
        {
            Connect("CL500-TH", "--records 120 --garble");
            // A record garbled on the line fails the download instead of leaving out its block.
            bool done = false, normal = true;
            // The module's download alone reports that it did not complete normally. The callback
            // closes its progress window.
            Module.AddQueue_DownLoad((sender, e) => { done = true; normal = e.AllCommunicationParameter.CompletedNormally; Form_Progress.EndProgress(); });
            Assert.True(StandIn.Wait(() => done, 30000));
            Assert.False(normal);
            panel.Show();
            var button = (Button)typeof(Form_LogStickControlPanel_).GetField("button_DownLoad", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);
            button.PerformClick();
            Form_DataNormal form = null;
            Assert.True(StandIn.Wait(() => (form = Application.OpenForms.OfType<Form_DataNormal>().FirstOrDefault()) != null, 30000));
            Assert.Equal(120, form.AllData[0].DataCount);
            // Records are one minute apart, so record 119 is stamped 119 minutes after the start.
            Assert.Equal(Module.LogStickParameter.RecCondition.RecStartDateTime.AddMinutes(119), form.AllData[0][119].DateTime_);
            Assert.True(StandIn.Wait(() => Module.LogStickParameter.RecCondition.DownLoaded, 20000));
            form.AllData.DataInfomation.CsvSaved = true;
            // The whole data set and each series are marked saved before the window is closed.
            foreach (Class_Data data in form.AllData) data.DataInfomation.CsvSaved = true;
            form.Close();
        }

        [Fact]
        public void A_looped_recording_downloads_its_newest_records_oldest_first()
        {
            // Of 60100 records only 60000 are held, so the loop count is 1 and the end point is
            // 100.
            Connect("CL500-TH", "--records 60100");
            Assert.Equal(1, Module.LogStickParameter.RecCondition.LoopCount);
            Assert.Equal(100, Module.LogStickParameter.RecCondition.EndPoint);
            StandIn.Run(h => Module.AddQueue_DownLoad(h));
            var data = Module.LogStickParameter.DownLoadData[0];
            // The first 100 records, n = 0 to 99, are gone. The oldest held is n = 100, at start +
            // 100 minutes.
            Assert.Equal(60000, data.DataCount);
            DateTime start = Module.LogStickParameter.RecCondition.RecStartDateTime;
            Assert.Equal(start.AddMinutes(100), data[0].DateTime_);
            Assert.Equal(start.AddMinutes(60099), data[59999].DateTime_);
            // Record n reads 25.0 + (n % 20) x 0.1 degC: the first held is n = 100.
            Assert.Equal(25.0m, data[0].DataValue);
            // The last one is n = 60099: 60099 % 20 = 19, and 25.0 + 1.9 = 26.9.
            Assert.Equal(26.9m, data[59999].DataValue);
        }
    }
}
