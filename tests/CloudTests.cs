/*
 * Starts the CloudStandIn HTTP server as a child mono process and points QUAVEZA_SAKURA_URL at it,
 * so the program's cloud modules and the cloud control panel fetch from it instead of the network.
 * CloudServer is an xUnit class fixture: one server process serves every test in CloudTests and is
 * killed when they finish. The expected names, counts, dates and values are those of the messages
 * in stubs/CloudStandIn/sample.tsv. The panel test also rewrites the saved settings through
 * Class_LogStickSetting.Save.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace QuaveZa.Tests
{
    /// <summary>The cloud stand-in serving stubs/CloudStandIn/sample.tsv on a free port.</summary>
    public sealed class CloudServer : IDisposable
    {
        readonly Process server;

        public CloudServer()
        {
            // Binding port 0 lets the system choose a free loopback port; the probe is stopped at
            // once so the server can bind that same port.
            var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string dir = Path.GetDirectoryName(typeof(CloudServer).Assembly.Location);
            while (!File.Exists(Path.Combine(dir, "QuaveZa.csproj"))) dir = Path.GetDirectoryName(dir);
            // Walking up from the test assembly to the folder holding QuaveZa.csproj finds the
            // repository root however deep the build output lies.
            string stubs = Path.Combine(dir, "stubs/CloudStandIn");
            // The arguments follow the server's usage line: the port first, then the messages
            // file.
            server = Process.Start(new ProcessStartInfo("mono", string.Format("{0}/bin/Debug/net48/CloudStandIn.exe {1} {0}/sample.tsv", stubs, port))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            // The server prints its "messages on" line only after its listener has started, so
            // waiting for it keeps the first request from reaching a closed port; the wait gives
            // up after 10 seconds.
            var started = new System.Threading.ManualResetEvent(false);
            server.OutputDataReceived += (sender, e) => { if (e.Data != null && e.Data.Contains("messages on")) started.Set(); };
            server.BeginOutputReadLine();
            Assert.True(started.WaitOne(10000), "the cloud stand-in did not start");
            // The URL is set only after the server is ready, because the modules read it when they
            // make a request.
            Environment.SetEnvironmentVariable("QUAVEZA_SAKURA_URL", "http://127.0.0.1:" + port);
        }

        public void Dispose()
        {
            // The server loops forever and never exits by itself, so it is killed; clearing the
            // variable stops later tests from reaching a dead port.
            server.Kill();
            Environment.SetEnvironmentVariable("QUAVEZA_SAKURA_URL", null);
        }
    }

    /// <summary>The cloud modules against the cloud stand-in.</summary>
    public class CloudTests : IClassFixture<CloudServer>
    {
        /// <summary>
        /// The tests expect sample.tsv to hold messages under these token and module pairs; the
        /// Name is what the panel test types into the terminal's name box.
        /// </summary>
        static readonly Class_CloudSettingOneParameter CL500 = new Class_CloudSettingOneParameter { Name = "CL500", Token = "TOKEN-CL500", Module = "MODULE-CL500" };
        static readonly Class_CloudSettingOneParameter ACL30 = new Class_CloudSettingOneParameter { Name = "ACL30", Token = "TOKEN-ACL30", Module = "MODULE-ACL30" };

        [Fact]
        public void A_CL500_terminal_shows_its_information_and_downloads_its_records()
        {
            var module = new Class_CL500THCloudModule();
            module.InfomationUpdate(CL500);
            Assert.True(module.ParameterReaded);
            Assert.Equal("CL500-TH", StandIn.InfoValue(module.Infomation, "機種名"));
            Assert.Equal("300点", StandIn.InfoValue(module.Infomation, "記録点数"));
            Assert.Equal("CL50", StandIn.InfoValue(module.Infomation, "認識名称"));

            Assert.True(module.DataDownload(CL500));
            var data = module.DownLoadData;
            Assert.Equal(300, data[0].DataCount);
            Assert.Equal(new DateTime(2026, 12, 1, 9, 0, 0), data[0][0].DateTime_);
            // Record 299 falls 2990 minutes after record 0, so the records lie 10 minutes apart.
            Assert.Equal(new DateTime(2026, 12, 1, 9, 0, 0).AddMinutes(2990), data[0][299].DateTime_);
            // Record n reads 25.0 + (n % 20) x 0.1 degC.
            Assert.Equal(26.9m, data[0][299].DataValue);
        }

        [Fact]
        public void A_wireless_master_lists_its_slaves_and_downloads_one()
        {
            var module = new Class_ACL30CTHCloudModule();
            module.InfomationUpdate(ACL30);
            Assert.True(module.ParameterReaded);
            var master = module.LogStickParameter;
            Assert.Equal(new[] { true, true, false }, master.SlaveRegistration.Take(3));
            Assert.Equal("S002", (string)master.Slave[1].RecognitionName);
            Assert.Equal(100, master.Slave[1].RecCondition.RecPoint);

            Assert.True(module.DataDownload(ACL30, 1));
            var data = master.Slave[1].DownLoadData;
            Assert.Equal(100, data[1].DataCount);
            Assert.Equal(new DateTime(2026, 12, 2, 9, 39, 0), data[1][99].DateTime_);
            Assert.Equal(26.0m, Math.Round(data[1][0].DataValue, 1));
        }

        [Fact]
        public void A_wrong_token_is_refused()
        {
            // The server answers a token that matches no message with 401, and the client turns
            // that into an empty string.
            Assert.Equal("", Class_sakura_io.GetDataStoreV1Channels("WRONG", CL500.Module, 10, "", 64, 80));
            var module = new Class_CL500THCloudModule();
            module.InfomationUpdate(new Class_CloudSettingOneParameter { Token = "WRONG", Module = CL500.Module });
            Assert.False(module.ParameterReaded);
        }

        /// <summary>
        /// Fills the terminal dialog's private text boxes in the order name, token, module. Setting
        /// DialogResult to OK then closes the modal dialog as if OK had been pressed.
        /// </summary>
        static void Fill(Form form, Class_CloudSettingOneParameter terminal)
        {
            var boxes = StandIn.Field<TextBox[]>(form, "textBoxes");
            boxes[0].Text = terminal.Name;
            boxes[1].Text = terminal.Token;
            boxes[2].Text = terminal.Module;
            form.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The private static cache is cleared through reflection before CloudAllInfo is read, so
        /// the assertion sees the list built again rather than the object the panel edited.
        /// </summary>
        static List<Class_CloudSettingOneParameter> Reloaded()
        {
            typeof(Class_LogStickSetting).GetField("__SaveData", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            return Class_LogStickSetting.CloudAllInfo;
        }

        static Form_CloudControlPanel Open()
        {
            var panel = new Form_CloudControlPanel();
            panel.Show();
            // The condition is never true, so this pumps the message loop for a full second while
            // the panel finishes loading.
            StandIn.Wait(() => false, 1000);
            return panel;
        }

        [Fact]
        public void The_cloud_panel_adds_edits_and_deletes_terminals_in_the_settings_file()
        {
            // The test starts from an empty saved terminal list, so the counts it checks later
            // depend only on its own steps.
            Class_LogStickSetting.CloudAllInfo.Clear();
            Class_LogStickSetting.Save();
            using (var panel = Open())
            {
                // With no terminal, the notice to add one lies inside the panel.
                Assert.True(panel.ClientRectangle.Contains(StandIn.Field<GroupBox>(panel, "groupBox_CloudInfo").Bounds));
                // The add dialog is answered with CL500's values; any message box that opens on
                // the way is answered with OK or Yes.
                StandIn.Answering(() => StandIn.Field<Button>(panel, "button_CloudAdd").PerformClick(), form => Fill(form, CL500));
                Assert.IsType<Class_CL500THCloudModule>(Form_CloudControlPanel.CloudModule);
                StandIn.Answering(() => StandIn.Field<Button>(panel, "button_edit").PerformClick(), form => Fill(form, ACL30));
                // The panel loads the edited terminal.
                Assert.IsType<Class_ACL30CTHCloudModule>(Form_CloudControlPanel.CloudModule);
                // A closed panel no longer listens to the static operation flag.
                panel.Close();
                // The event's backing field is null once it has no listeners, so a null here
                // counts as an empty list.
                var listeners = (EventHandler)typeof(Form_CloudControlPanel).GetField("OperationEnabledChanged", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                Assert.DoesNotContain(panel, listeners?.GetInvocationList().Select(d => d.Target) ?? new object[0]);
            }
            // Only ACL30's token is left, which shows that the edit replaced the CL500 entry
            // rather than adding a second one.
            Assert.Equal(new[] { "TOKEN-ACL30" }, Reloaded().Select(t => t.Token));
            using (var panel = Open())
            {
                // No answer is given, so the delete step may open only message boxes; any other
                // window would be passed to a null answer.
                StandIn.Answering(() => StandIn.Field<Button>(panel, "button_CloudDel").PerformClick());
            }
            Assert.Empty(Reloaded());
        }
    }
}
