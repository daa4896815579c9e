using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace QuaveZa.Tests
{
    /// <summary>The inspection build's settings and the temperature unit, through the modules and the stand-in.</summary>
    public class InspectionTests : IDisposable
    {
        StandIn device;
        readonly Form_LogStickControlPanel_ panel = new Form_LogStickControlPanel_();

        T Connect<T>(string model, string options = "") where T : Interface_ControlModule, new()
        {
            device = device ?? new StandIn(9, model, options);
            var module = new T();
            Assert.True(module.ConectCheck(Class_FT232R_Status.GetPortList().Find(p => (string)p.PortNumber == device.Port), false));
            StandIn.Run(h => module.AddQueue_GetInfomation(h, Enum_Priority.High));
            return module;
        }

        /// <summary>Connects through the logger panel, as the inspection dialogs take the panel's module.</summary>
        Interface_ControlModule ConnectPanel(string model, string options = "")
        {
            device = new StandIn(9, model, options);
            Assert.True(panel.ConectCheck());
            // ReadFlag turns true once the panel's module has read the device. The wait gives up
            // after 20 seconds.
            Assert.True(StandIn.Wait(() => Form_LogStickControlPanel_.LogStickModule.LogStickParameter.ReadFlag, 20000));
            return Form_LogStickControlPanel_.LogStickModule;
        }

        public void Dispose()
        {
            device?.Unplug();
            panel.DetachCheck();
            panel.Dispose();
            Class_CommunicationUnit.PortClose();
            // Setting the unit back and saving it keeps the Fahrenheit choice from leaking into
            // later tests.
            Class_LogStickSetting.FahrenheitEnabled = false;
            Class_LogStickSetting.Save();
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
        public void The_8ch_logger_takes_its_zero_levels_and_the_zero_correction_Set_keeps_its_corrections()
        {
            var module = ConnectPanel("ACL100-CTH");
            var p = module.GetNewParameter();
            p.CorrectionValue8ch.ACM(2).ACM3.CV_Slope = 0.9;
            StandIn.Run(h => module.AddQueue_SetCorrectionValue(p, h));
            StandIn.Run(h => module.AddQueue_GetInfomation(h, Enum_Priority.High));
            device.Send("acm 33000");
            StandIn.Run(h => module.AddQueue_AutomaticZeroCorrection(4, h));
            // The zero level the device measured is read back for that channel.
            Assert.Equal(33004, module.LogStickParameter.CorrectionValue8ch.ACM_Zero(4).ACM1);
            StandIn.Run(h => module.AddQueue_AutomaticZeroCorrection(-1, h));
            Assert.Equal(2, device.Count("80 05"));
            Assert.Equal(1, device.Count("80 08"));

            using (var form = new Form_AutomaticZeroCorrection8ch())
            {
                form.Show();
                var set = StandIn.Field<Button>(form, "button_set");
                StandIn.Answering(() =>
                {
                    set.PerformClick();
                    // Set runs in the background. The button enables again when the job ends,
                    // after up to 30 seconds.
                    Assert.True(StandIn.Wait(() => set.Enabled, 30000));
                });
            }
            StandIn.Run(h => module.AddQueue_GetInfomation(h, Enum_Priority.High));
            // The slope of 0.9 set before the zero correction is still there after the form's Set.
            Assert.Equal(0.9, module.LogStickParameter.CorrectionValue8ch.ACM(2).ACM3.CV_Slope, 3);
        }

        [Fact]
        public void Initialise_from_the_inspection_dialog_clears_the_settings_and_records()
        {
            var module = ConnectPanel("CL500-TH", "--records 20");
            Form_RecStartInspection.ShowForm();
            // ShowForm keeps its form in the non-public static loadform field, read here through
            // reflection.
            var form = (Form)typeof(Form_RecStartInspection).GetField("loadform", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            StandIn.Answering(() => StandIn.Field<Button>(form, "button_InitAll").PerformClick());
            form.Hide();
            StandIn.Run(h => module.AddQueue_GetInfomation(h, Enum_Priority.High));
            Assert.Equal(1, device.Count("INITALL"));
            Assert.Equal(0, module.LogStickParameter.RecCondition.RecPoint);
            Assert.Equal("", (string)module.LogStickParameter.RecognitionName);
        }

        [Fact]
        public void The_Fahrenheit_setting_is_kept_and_downloads_and_their_file_are_in_Fahrenheit()
        {
            StandIn.Answering(Form_TempModeSetting.ShowForm, form =>
            {
                StandIn.Field<RadioButton>(form, "radioButton_F").Checked = true;
                form.DialogResult = DialogResult.OK;
            });
            // With the static __SaveData cleared, FahrenheitEnabled still reads true. That is what
            // shows the choice was kept.
            typeof(Class_LogStickSetting).GetField("__SaveData", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            Assert.True(Class_LogStickSetting.FahrenheitEnabled);
            var module = Connect<Class_CL500THModule>("CL500-TH", "--records 3");
            StandIn.Run(h => module.AddQueue_DownLoad(h));
            Form_Progress.EndProgress();
            var data = module.LogStickParameter.DownLoadData;
            Assert.Equal("°F", data[0].DataInfomation.ValueUnit);
            // The first record reads 25.0 ℃, and 25 × 9 / 5 + 32 = 77.0 °F.
            Assert.Equal(77.0m, data[0][0].DataValue);
            string path = System.IO.Path.GetTempFileName();
            var save = typeof(Class_FileCSV).GetMethod("CsvFileSaveExecution", BindingFlags.NonPublic | BindingFlags.Static, null, new[] { typeof(string), typeof(Class_AllData) }, null);
            Assert.True((bool)save.Invoke(null, new object[] { path, data }));
            var lines = Class_FileCSV.GetFileData(path);
            System.IO.File.Delete(path);
            // The saved file's header at index 9 names the unit as °F, and its first record at
            // index 10 carries 77.0.
            Assert.Equal("番号,日時,温度(°F),湿度(%RH)", lines[9]);
            Assert.StartsWith("1,", lines[10]);
            Assert.Contains(",77.0", lines[10]);
        }
    }
}
