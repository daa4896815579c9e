/*
 * Checks that each control panel connects only the device type it handles and lets it go on
 * unplug. The logger panel accepts an ACL20 logger, and the master panel takes an ACL30 master
 * that the logger panel refuses. A second ConectCheck while connected must send no new probe,
 * which is counted from the device's requests. Dispose closes the port and returns to standby, so
 * the shared static state is reset even when an assertion fails partway through.
 */
using System;
using Xunit;

namespace QuaveZa.Tests
{
    /// <summary>The control panels find a device, read it, and drop it when it is unplugged.</summary>
    public class PanelTests : IDisposable
    {
        public void Dispose()
        {
            Class_CommunicationUnit.PortClose();
            Form_Main.SetStateActive(EnumStateActive.Standby_);
        }

        [Fact]
        public void The_logger_panel_connects_a_logger_and_drops_it_on_unplug()
        {
            using (var panel = new Form_LogStickControlPanel_())
            using (var device = new StandIn(5, "ACL20-CTH", "--version 20 --records 10"))
            {
                Assert.True(panel.ConectCheck());
                Assert.IsType<Class_ACL20CTHModule>(Form_LogStickControlPanel_.LogStickModule);
                Assert.Equal(EnumStateActive.Active_, Form_Main.StateActive);
                // ReadFlag is polled for up to 20 seconds because the first read finishes after
                // ConectCheck returns.
                Assert.True(StandIn.Wait(() => Form_LogStickControlPanel_.LogStickModule.LogStickParameter.ReadFlag, 20000));
                Assert.Equal("停止中", StandIn.InfoValue(Form_LogStickControlPanel_.LogStickModule.Infomation, "動作状態"));

                // Counts probes before a second connect, and equal counts afterwards show that a
                // connected panel sends none.
                int probes = device.Count("00 ");
                Assert.False(panel.ConectCheck());
                Assert.Equal(probes, device.Count("00 "));

                // Unplugging first lets DetachCheck see the device gone, and it must then clear
                // the module, return to standby and close the port.
                device.Unplug();
                panel.DetachCheck();
                Assert.Null(Form_LogStickControlPanel_.LogStickModule);
                Assert.Equal(EnumStateActive.Standby_, Form_Main.StateActive);
                Assert.False(Class_CommunicationUnit.PortIsOpen);
            }
        }

        [Fact]
        public void The_master_panel_takes_the_master_that_no_logger_module_answers_for()
        {
            using (var logger_panel = new Form_LogStickControlPanel_())
            using (var master_panel = new Form_WirelessMasterControlPanel_())
            using (var device = new StandIn(5, "ACL30-CTH", "--slaves 2"))
            {
                // The message carries the module, so a wrong match shows which module claimed the
                // master.
                Assert.False(logger_panel.ConectCheck(), "logger: " + Form_LogStickControlPanel_.LogStickModule);
                Assert.True(master_panel.ConectCheck());
                Assert.Equal(EnumStateActive.Active_, Form_Main.StateActive);
                var master = Form_WirelessMasterControlPanel_.LogStickModule;
                // Waits until both slaves from the option string are registered.
                Assert.True(StandIn.Wait(() => master.LogStickParameter.GetNumberRegisteredSlaveCount() == 2, 20000));

                int probes = device.Count("00");
                Assert.False(logger_panel.ConectCheck());
                Assert.False(master_panel.ConectCheck());
                Assert.Equal(probes, device.Count("00"));

                device.Unplug();
                master_panel.DetachCheck();
                Assert.Null(Form_WirelessMasterControlPanel_.LogStickModule);
                Assert.Equal(EnumStateActive.Standby_, Form_Main.StateActive);
            }
        }
    }
}
