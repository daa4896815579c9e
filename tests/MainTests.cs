/*
 * Drives the main window: how it finds a logger or a master on port 5, opens files, shows the
 * communication monitor, and exits. The constructor shows a new Form_Main, and each StandIn's
 * using block decides when a device is plugged in and unplugged. Dispose closes any data window
 * and the main window, clears the static __LoadedMainForm and sets the state back to standby, so
 * the next test's window starts as if none had been made.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace QuaveZa.Tests
{
    /// <summary>The program's main window: its panels, File > Open, the monitor and exit.</summary>
    public class MainTests : IDisposable
    {
        readonly Form_Main main = new Form_Main();

        public MainTests()
        {
            main.Show();
        }

        public void Dispose()
        {
            foreach (var form in Application.OpenForms.OfType<From_Data>().ToList()) form.Dispose();
            if (!main.IsDisposed) main.Close();
            main.Dispose();
            // Clearing the static field lets the next Form_Main register itself as the loaded main
            // window.
            typeof(Form_Main).GetField("__LoadedMainForm", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            Form_Main.SetStateActive(EnumStateActive.Standby_);
        }

        [Fact]
        public void The_start_finds_a_logger_then_a_master_and_File_Open_reaches_the_panel_that_takes_the_file()
        {
            using (var logger = new StandIn(5, "CL500-TH", "--records 5"))
            {
                Assert.True(StandIn.Wait(() => Form_LogStickControlPanel_.LogStickModule is Class_CL500THModule, 20000));
                // The panel the main window holds is the same object the logger panel class
                // records as loaded.
                Assert.Same(Form_LogStickControlPanel_.LoadedPanel, main.ControlPanel);
                // The close box hides the panel and the menu shows it again.
                main.ControlPanel.Close();
                // Close hides the panel but does not dispose it, so the menu item can show it
                // again.
                Assert.False(main.ControlPanel.IsDisposed || main.ControlPanel.Visible);
                StandIn.Field<ToolStripMenuItem>(main, "ToolStripMenuItem_DispControlPanel").PerformClick();
                Assert.True(main.ControlPanel.Visible);
            }
            // Once the logger is unplugged the state has to return to standby before the master is
            // plugged in.
            Assert.True(StandIn.Wait(() => Form_Main.StateActive == EnumStateActive.Standby_, 10000));
            using (var master = new StandIn(5, "ACL30-CTH", "--slaves 1"))
            {
                // The master on the same port makes the main window swap in the wireless master
                // panel and connect its module, within 30 seconds.
                Assert.True(StandIn.Wait(() => main.ControlPanel is Form_WirelessMasterControlPanel_ && Form_WirelessMasterControlPanel_.LogStickModule != null, 30000));
            }

            string path = Path.GetTempFileName();
            File.WriteAllLines(path, new[]
            {
                "ダウンロードデータ", "認識名称,FILE", "記録開始日時,2024/03/05 14:00:00", "最終記録日時,2024/03/05 14:00:00", "記録間隔,10分",
                "記録点数,1点", "機種名,CL500-TH", "ﾌｧｰﾑｳｪｱﾊﾞｰｼﾞｮﾝ,2.00", "", "番号,日時,温度(℃),湿度(%RH)", "1,2024/03/05 14:00:00,25.00,50.00",
            }, System.Text.Encoding.GetEncoding("shift_jis"));
            // Answering handles any dialog File > Open raises, and the file reaches whichever
            // panel takes its model.
            StandIn.Answering(() => main.FileOpen(path));
            File.Delete(path);
            Assert.Equal(25.00m, Application.OpenForms.OfType<Form_DataNormal>().Single().AllData[0][0].DataValue);
        }

        [Fact]
        public void The_communication_monitor_shows_what_is_sent_and_received()
        {
            Form_CommMonitor.ShowCommMonitor();
            var log = StandIn.Field<TextBox>(Application.OpenForms.OfType<Form_CommMonitor>().Single(), "textBox_Log");
            using (var logger = new StandIn(5, "CL500-TH"))
            {
                // The monitor logs each read and each write with an arrow. The device's answer
                // naming CL500-TH must show within 20 seconds.
                Assert.True(StandIn.Wait(() => log.Text.Contains("Read→00 CL500-TH"), 20000));
                Assert.Contains("Write→00", log.Text);
            }
        }

        [Fact]
        public void Exit_ends_a_running_measurement_and_closes_the_port()
        {
            using (var logger = new StandIn(5, "CL500-TH"))
            {
                Assert.True(StandIn.Wait(() => Form_LogStickControlPanel_.LogStickModule?.LogStickParameter.ReadFlag == true, 20000));
                // A one-second real-time measurement runs while the program exits.
                Class_RealTime.RealStart(new Class_Interval(1, Class_DateTimeUnit.Second));
                // Its data is marked saved before the exit menu item is used.
                Form_LogStickControlPanel_.LogStickModule.LogStickParameter.RealTimeData.CsvSaved = true;
                StandIn.Field<ToolStripMenuItem>(main, "ToolStripMenuItem_End").PerformClick();
                // The main window may end up either disposed or hidden, so both count.
                Assert.True(main.IsDisposed || !main.Visible);
                Assert.False(Class_RealTime.RealNow);
                Assert.False(Class_CommunicationUnit.PortIsOpen);
                Assert.Equal(EnumStateActive.End_, Form_Main.StateActive);
            }
        }
    }
}
