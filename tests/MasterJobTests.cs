/*
 * Drives the wireless master panel's module through its queued jobs against a StandIn device that
 * reports three slaves of 150 records each. It then checks what the module's parameter object
 * holds. Each test queues one job through StandIn.Run, and most follow it with Reread so the
 * parameter shows what the device reports back rather than what the test set. The constructor
 * connects the panel and reads the master once. Dispose unplugs, detaches and ends the progress
 * form, so the panel's static module does not carry over into the next test.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace QuaveZa.Tests
{
    /// <summary>The wireless master panel's jobs, through its module and the stand-in.</summary>
    public class MasterJobTests : IDisposable
    {
        readonly Form_WirelessMasterControlPanel_ panel = new Form_WirelessMasterControlPanel_();
        /// <summary>
        /// The option string sets three slaves of 150 records each, and the counts asserted below
        /// rely on it.
        /// </summary>
        readonly StandIn device = new StandIn(7, "ACL30-CTH", "--slaves 3 --records 150");

        public MasterJobTests()
        {
            Assert.True(panel.ConectCheck());
            Reread();
        }

        /// <summary>
        /// The module is held statically on the panel type, so it is read through the class rather
        /// than the panel instance.
        /// </summary>
        static Class_ACL30CTHModule Module { get { return Form_WirelessMasterControlPanel_.LogStickModule; } }

        static void Reread()
        {
            // Queues a high-priority information read and waits for it, so later assertions see
            // values read back from the device.
            StandIn.Run(h => Module.AddQueue_GetInfomation(h, Enum_Priority.High));
        }

        public void Dispose()
        {
            // The device is unplugged before DetachCheck so the panel finds it gone and lets its
            // module go.
            device.Unplug();
            panel.DetachCheck();
            panel.Dispose();
            Form_Progress.EndProgress();
        }

        [Fact]
        public void The_slaves_are_listed_and_one_or_all_download_with_their_dates()
        {
            // Index 1 is the second slave, which the device names S002.
            var slave = Module.LogStickParameter.Slave[1];
            Assert.Equal("S002", (string)slave.RecognitionName);
            Assert.Equal(150, slave.RecCondition.RecPoint);
            Assert.True(Module.LogStickParameter.DawnloadDataExist);

            // Downloads slave 1 only, and DownLoadData is read after the job so it holds the
            // records.
            StandIn.Run(h => Module.AddQueue_DownLoad(1, h));
            var data = slave.DownLoadData;
            Assert.Equal(150, data[1].DataCount);
            // Records are one minute apart, so record 149 is 149 minutes after the start time.
            Assert.Equal(slave.RecCondition.RecStartDateTime.AddMinutes(149), data[1][149].DateTime_);
            // Record n reads 25.0 + (n % 20) x 0.1 degC.
            Assert.Equal(25.5m, Math.Round(data[1][5].DataValue, 1));

            // With cloud upload off the master names itself without LTE; its data window opens all the same.
            var off = Module.GetNewParameter();
            off.SKREnabled = false;
            StandIn.Run(h => Module.AddQueue_SetCloudMode(off, h));
            Reread();
            // The all-channel download runs after the reread, so it runs with cloud mode already
            // off.
            StandIn.Run(h => Module.AddQueue_AllCHDownLoad(h));
            Module.Form_AllDownloadData_Show("ダウンロードデータ");
            // Single fails if the window did not open or opened twice.
            var window = Application.OpenForms.OfType<Form_PerUnitData>().Single();
            window.Dispose();
            var all = Module.LogStickParameter.GetPerBlockAllDownLoadDataData("ダウンロードデータ", "");
            Assert.Equal(150, all[0][1].DataCount);
            Assert.Equal(150, all[2][1].DataCount);
            // Blocks 0 to 2 are the three slaves, so block 3 holds no records.
            Assert.Equal(0, all[3].DataCount);
        }

        [Fact]
        public void Deleting_one_registration_then_all()
        {
            // Clears registration 0 only, so two of the three stay registered.
            StandIn.Run(h => Module.AddQueue_RegClear(0, h));
            Reread();
            Assert.Equal(2, Module.LogStickParameter.GetNumberRegisteredSlaveCount());
            Assert.False(Module.LogStickParameter.SlaveRegistration[0]);
            StandIn.Run(h => Module.AddQueue_RegAllClear(h));
            Reread();
            Assert.Equal(0, Module.LogStickParameter.GetNumberRegisteredSlaveCount());
        }

        [Fact]
        public void Clock_name_PAN_ID_and_cloud_time_are_set_and_initialise_resets_them()
        {
            DateTime sent = DateTime.Now;
            StandIn.Run(h => Module.AddQueue_SetClock(h));
            // The clock text follows the eight characters of the SETTIME prefix in yyMMddHHmmss
            // form, and the range allows a minute either way for test delay.
            string clock = device.Requests.Single(r => r.StartsWith("SETTIME ")).Substring(8);
            Assert.InRange((DateTime.ParseExact(clock, "yyMMddHHmmss", CultureInfo.InvariantCulture) - sent).TotalSeconds, -60, 60);

            var p = Module.GetNewParameter();
            p.RecognitionName = "OFFICE";
            p.PAN_ID = 0xABCD;
            p.SKREnabled = false;
            p.SKRUpHour = 13;
            p.SKRUpMinute = 45;
            // Each setting goes out as its own job, and all three are taken from the same
            // parameter copy.
            StandIn.Run(h => Module.AddQueue_SetMASTERNAME(p, h));
            StandIn.Run(h => Module.AddQueue_SetPANID(p, h));
            StandIn.Run(h => Module.AddQueue_SetCloudMode(p, h));
            Reread();
            var m = Module.LogStickParameter;
            Assert.Equal("OFFICE", m.RecognitionName);
            Assert.Equal(0xABCD, m.PAN_ID);
            Assert.False(m.SKREnabled);
            Assert.Equal(13, m.SKRUpHour);
            Assert.Equal(45, m.SKRUpMinute);

            // The checks below reuse m, so they rely on the reread updating that same object with
            // the values InitAll restores.
            StandIn.Run(h => Module.AddQueue_InitAll(h));
            Reread();
            Assert.Equal("MASTER", m.RecognitionName);
            Assert.Equal(0x1234, m.PAN_ID);
        }
    }
}
