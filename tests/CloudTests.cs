using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using Xunit;

namespace QuaveZa.Tests
{
    /// <summary>The cloud stand-in serving stubs/CloudStandIn/sample.tsv on a free port.</summary>
    public sealed class CloudServer : IDisposable
    {
        readonly Process server;

        public CloudServer()
        {
            var probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            probe.Start();
            int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string dir = Path.GetDirectoryName(typeof(CloudServer).Assembly.Location);
            while (!File.Exists(Path.Combine(dir, "QuaveZa.csproj"))) dir = Path.GetDirectoryName(dir);
            string stubs = Path.Combine(dir, "stubs/CloudStandIn");
            server = Process.Start(new ProcessStartInfo("mono", string.Format("{0}/bin/Debug/net48/CloudStandIn.exe {1} {0}/sample.tsv", stubs, port))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            });
            var started = new System.Threading.ManualResetEvent(false);
            server.OutputDataReceived += (sender, e) => { if (e.Data != null && e.Data.Contains("messages on")) started.Set(); };
            server.BeginOutputReadLine();
            Assert.True(started.WaitOne(10000), "the cloud stand-in did not start");
            Environment.SetEnvironmentVariable("QUAVEZA_SAKURA_URL", "http://127.0.0.1:" + port);
        }

        public void Dispose()
        {
            server.Kill();
            Environment.SetEnvironmentVariable("QUAVEZA_SAKURA_URL", null);
        }
    }

    /// <summary>The cloud modules against the cloud stand-in.</summary>
    public class CloudTests : IClassFixture<CloudServer>
    {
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
        public void The_store_pages_newest_first_across_the_cursor_and_refuses_a_wrong_token()
        {
            var values = new List<string>();
            var times = new List<DateTime>();
            string cursor = "";
            int pages = 0;
            do
            {
                string body = Class_sakura_io.GetDataStoreV1Channels(CL500.Token, CL500.Module, 100, cursor, 0);
                List<string> blocks = Tools.GetRegex(body, "{", "}");
                cursor = Class_sakura_io.ExtractCursorFromBlock(blocks[0]);
                values.AddRange(blocks.Skip(1).Select(Class_sakura_io.ExtractValueFromBlock));
                times.AddRange(blocks.Skip(1).Select(Class_sakura_io.ExtractUploadDatetimeFromBlock));
                pages++;
            } while (cursor != "");
            Assert.Equal(4, pages);
            Assert.Equal(305, times.Distinct().Count());
            Assert.Equal(times.OrderByDescending(t => t), times);
            Assert.StartsWith("012B", values[0]);

            Assert.Equal("", Class_sakura_io.GetDataStoreV1Channels("WRONG", CL500.Module, 10, "", 64, 80));
            var module = new Class_CL500THCloudModule();
            module.InfomationUpdate(new Class_CloudSettingOneParameter { Token = "WRONG", Module = CL500.Module });
            Assert.False(module.ParameterReaded);
        }

        [Fact]
        public void The_terminal_list_is_kept_in_the_settings_file()
        {
            Class_LogStickSetting.CloudAllInfo.Add(new Class_CloudSettingOneParameter { Name = "Office", Token = "T1", Module = "M1", Remarks = "2F" });
            Class_LogStickSetting.Save();
            typeof(Class_LogStickSetting).GetField("__SaveData", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            var saved = Class_LogStickSetting.CloudAllInfo.Last();
            Assert.Equal("Office", saved.Name);
            Assert.Equal("T1", saved.Token);
            Assert.Equal("M1", saved.Module);
            Assert.Equal("2F", saved.Remarks);
        }
    }
}
