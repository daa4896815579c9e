/*
 * Each test starts a StandIn device process on /dev/ttyUSB<n> with a model name and options, finds
 * that port through Class_FT232R_Status.GetPortList, and drives a module's connection check or its
 * queued commands against the device. xUnit makes a new instance for every test and disposes it
 * afterwards, so the shared port is closed and any progress window is ended before the next test.
 * Tests run one at a time, because the assembly attribute in StandIn.cs turns off parallel runs.
 */
using System;
using System.Linq;
using Xunit;

namespace QuaveZa.Tests
{
    /// <summary>The modules and their commands against the device stand-in.</summary>
    public class DeviceTests : IDisposable
    {
        public void Dispose()
        {
            Class_CommunicationUnit.PortClose();
            Form_Progress.EndProgress();
        }

        /// <summary>
        /// Single fails unless exactly one listed port has the device's name; the StandIn
        /// constructor has already waited for that device node to appear.
        /// </summary>
        static Class_FT232R_Status PortOf(StandIn device)
        {
            return Class_FT232R_Status.GetPortList().Single(p => (string)p.PortNumber == device.Port);
        }

        static T Connect<T>(StandIn device) where T : Interface_ControlModule, new()
        {
            var module = new T();
            Assert.True(module.ConectCheck(PortOf(device), false));
            return module;
        }

        [Fact]
        public void The_wrong_model_and_a_failed_version_gate_are_refused()
        {
            // The device reports itself as an ACL20-CTH with version 1A. The CL500 module refuses
            // the wrong model, the ACL20 module refuses the version, and only the Less200 variant
            // accepts the device.
            using (var device = new StandIn(3, "ACL20-CTH", "--version 1A"))
            {
                var fs = PortOf(device);
                Assert.False(new Class_CL500THModule().ConectCheck(fs, false));
                Assert.False(new Class_ACL20CTHModule().ConectCheck(fs, false));
                Assert.True(new Class_ACL20CTH_Less200_Module().ConectCheck(fs, false));
            }
        }

        [Fact]
        public void An_ERR_reply_is_tried_three_times_and_a_silent_port_once()
        {
            using (var master = new StandIn(3, "ACL30-CTH"))
            {
                // The master answers the ACL10 module's request with ERR, so the request "00 " is
                // sent three times before the check fails.
                Assert.False(new Class_ACL10CTHModule().ConectCheck(PortOf(master), false));
                Assert.Equal(3, master.Count("00 "));
            }
            using (var mute = new StandIn(4, "CL500-TH", "--mute"))
            {
                // A device that never replies gets the request only once, and the port is closed
                // after the check fails.
                Assert.False(new Class_CL500THModule().ConectCheck(PortOf(mute), false));
                Assert.Equal(1, mute.Count("00 "));
                Assert.False(Class_CommunicationUnit.PortIsOpen);
            }
            // A write to a port that has gone fails, so the command ends as a port error.
            var gone = new Control_CommunicationSerialPort { PortName = "/dev/ttyUSB9" };
            // The port name is never opened by a StandIn, so the write throws.
            Assert.ThrowsAny<Exception>(() => gone.Write(new byte[] { 0x30 }));
        }

        [Fact]
        public void The_status_bits_of_reply_42_give_each_family_its_status_text()
        {
            // The --recording option makes reply 42 report recording, which the CL500 family shows
            // as 記録中.
            using (var device = new StandIn(3, "CL500-TH", "--records 5 --recording"))
            {
                var module = Connect<Class_CL500THModule>(device);
                StandIn.Run(h => module.AddQueue_GetInfomation(h, Enum_Priority.High));
                Assert.Equal("記録中", StandIn.InfoValue(module.Infomation, "動作状態"));
            }
            using (var device = new StandIn(3, "ACL10-aCTH", "--records 5"))
            {
                var module = Connect<Class_ACL10CTHModule>(device);
                StandIn.Run(h => module.AddQueue_GetInfomation(h, Enum_Priority.High));
                Assert.Equal("停止中", StandIn.InfoValue(module.Infomation, "動作状態"));
                // A stopped logger still shows what it recorded.
                Assert.Equal("5点", StandIn.InfoValue(module.Infomation, "記録点数"));
            }
        }

        [Fact]
        public void Downloaded_records_of_the_SHT1x_logger_are_decoded_to_temperature_and_humidity()
        {
            // Reading the information first sets the record count that the download then fetches.
            using (var device = new StandIn(3, "ACL10-aCTH", "--records 3"))
            {
                var module = Connect<Class_ACL10CTHModule>(device);
                StandIn.Run(h => module.AddQueue_GetInfomation(h, Enum_Priority.High));
                StandIn.Run(h => module.AddQueue_DownLoad(h));
                var data = module.LogStickParameter.DownLoadData;
                Assert.Equal(3, data[1].DataCount);
                // Record 2 of channel 1 decodes to 25.2 degC through the SHT1x conversion; the
                // humidity on channel 2 is compared after rounding, because the SHT1x formula
                // gives a value with many decimals.
                Assert.Equal(25.2m, data[1][2].DataValue);
                Assert.Equal(51.0m, Math.Round(data[2][2].DataValue));
            }
        }
    }
}
