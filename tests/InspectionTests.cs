using System;
using Xunit;

namespace QuaveZa.Tests
{
    /// <summary>The inspection build's settings and the temperature unit, through the modules and the stand-in.</summary>
    public class InspectionTests : IDisposable
    {
        StandIn device;

        T Connect<T>(string model, string options = "") where T : Interface_ControlModule, new()
        {
            device = device ?? new StandIn(9, model, options);
            var module = new T();
            Assert.True(module.ConectCheck(Class_FT232R_Status.GetPortList().Find(p => (string)p.PortNumber == device.Port), false));
            StandIn.Run(h => module.AddQueue_GetInfomation(h, Enum_Priority.High));
            return module;
        }

        public void Dispose()
        {
            Class_CommunicationUnit.PortClose();
            device?.Unplug();
            Class_LogStickSetting.FahrenheitEnabled = false;
        }

        [Fact]
        public void Correction_values_cloud_mode_and_battery_count_read_back_as_set()
        {
            var module = Connect<Class_CL500THModule>("CL500-TH");
            var p = module.GetNewParameter();
            p.CorrectionValue.TEMP.CV_Slope = 1.1;
            p.CorrectionValue.TEMP.CV_Intercept = -0.5;
            p.CloudUploadMode = Enum_CloudUploadMode.Off;
            p.CountOfInternalBattery = 1234;
            StandIn.Run(h => module.AddQueue_SetCorrectionValue(p, h));
            StandIn.Run(h => module.AddQueue_SetCloudMode(p, h));
            StandIn.Run(h => module.AddQueue_SetBatteryCount(p, h));
            module = Connect<Class_CL500THModule>("CL500-TH");
            Assert.Equal(1.1, module.LogStickParameter.CorrectionValue.TEMP.CV_Slope, 3);
            Assert.Equal(-0.5, module.LogStickParameter.CorrectionValue.TEMP.CV_Intercept, 3);
            Assert.Equal(Enum_CloudUploadMode.Off, module.LogStickParameter.CloudUploadMode);
            Assert.Equal(1234, module.LogStickParameter.CountOfInternalBattery);
        }

        [Fact]
        public void The_8ch_logger_takes_its_channel_corrections_and_zero_levels()
        {
            var module = Connect<Class_ACL100CTHModule>("ACL100-CTH");
            var p = module.GetNewParameter();
            p.CorrectionValue8ch.ACM(2).ACM3.CV_Slope = 0.9;
            StandIn.Run(h => module.AddQueue_SetCorrectionValue(p, h));
            device.Send("acm 33000");
            StandIn.Run(h => module.AddQueue_AutomaticZeroCorrection(4, h));
            // The zero level the device measured is read back for that channel.
            Assert.Equal(33004, module.LogStickParameter.CorrectionValue8ch.ACM_Zero(4).ACM1);
            StandIn.Run(h => module.AddQueue_AutomaticZeroCorrection(-1, h));
            Assert.Equal(2, device.Count("80 05"));
            Assert.Equal(1, device.Count("80 08"));
            module = Connect<Class_ACL100CTHModule>("ACL100-CTH");
            Assert.Equal(0.9, module.LogStickParameter.CorrectionValue8ch.ACM(2).ACM3.CV_Slope, 3);
        }

        [Fact]
        public void With_Fahrenheit_on_downloaded_temperatures_and_their_file_are_in_Fahrenheit()
        {
            Class_LogStickSetting.FahrenheitEnabled = true;
            var module = Connect<Class_CL500THModule>("CL500-TH", "--records 3");
            StandIn.Run(h => module.AddQueue_DownLoad(h));
            Form_Progress.EndProgress();
            var data = module.LogStickParameter.DownLoadData;
            Assert.Equal("°F", data[0].DataInfomation.ValueUnit);
            Assert.Equal(77.0m, data[0][0].DataValue);
            string path = System.IO.Path.GetTempFileName();
            var save = typeof(Class_FileCSV).GetMethod("CsvFileSaveExecution", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static, null, new[] { typeof(string), typeof(Class_AllData) }, null);
            Assert.True((bool)save.Invoke(null, new object[] { path, data }));
            var lines = Class_FileCSV.GetFileData(path);
            System.IO.File.Delete(path);
            Assert.Equal("番号,日時,温度(°F),湿度(%RH)", lines[9]);
            Assert.StartsWith("1,", lines[10]);
            Assert.Contains(",77.0", lines[10]);
        }
    }
}
