using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Gardalor;
using InputControllers.Dahua;
using Xunit;

namespace InputControllers.Tests
{
    public class InputControllersTests
    {
        /// <summary>A machine's raw HID devices as the services find them: each a device file and its report descriptor.</summary>
        private static string Devices(params byte[][] descriptors)
        {
            string folder = Path.Combine(Path.GetTempPath(), "hid-" + Guid.NewGuid().ToString("N"));
            for (int i = 0; i < descriptors.Length; i++)
            {
                Directory.CreateDirectory(Path.Combine(folder, "class", "hidraw" + i, "device"));
                File.WriteAllBytes(Path.Combine(folder, "class", "hidraw" + i, "device", "report_descriptor"), descriptors[i]);
                File.WriteAllBytes(Path.Combine(folder, "hidraw" + i), new byte[0]);
            }
            return folder;
        }

        [Fact]
        public void ThePluginRegistersItsServicesAndEachFindsItsKindOfController()
        {
            var host = new PluginHost(new McLogManager(null), new NewtonsoftJsonConverter());
            host.LoadPlugins(new[] { typeof(InputControllersPlugin).Assembly });
            Assert.Equal(new[] { typeof(PrimaryInputControllerService), typeof(SecondaryInputControllerService), typeof(TertiaryInputControllerService), typeof(QuaternaryInputControllerService) },
                host.InputControllerServices);
            Assert.NotNull(PluginLog.Logger);

            // A joystick (generic desktop, usage 4) and a keyboard (usage 6).
            string folder = Devices(new byte[] { 0x05, 0x01, 0x09, 0x04, 0xA1, 0x01 }, new byte[] { 0x05, 0x01, 0x09, 0x06, 0xA1, 0x01 });
            var joysticks = new PrimaryInputControllerService { DevicesFolder = folder, DescriptionsFolder = Path.Combine(folder, "class") };
            var gamepads = new SecondaryInputControllerService { DevicesFolder = folder, DescriptionsFolder = Path.Combine(folder, "class") };
            var joystick = (NativeJoystickController)joysticks.FindControllers().Single();
            Assert.Equal("hidraw0", joystick.Name);
            joystick.Dispose();
            Assert.Empty(gamepads.FindControllers());
            Assert.Empty(new PrimaryInputControllerService { DescriptionsFolder = Path.Combine(folder, "none") }.FindControllers());

            // A PTZ keyboard behind a serial-to-network converter; one that can't be reached is left out.
            var keyboard = new TcpListener(IPAddress.Loopback, 0);
            keyboard.Start();
            int port = ((IPEndPoint)keyboard.LocalEndpoint).Port;
            var keyboards = new QuaternaryInputControllerService { Addresses = { "127.0.0.1:" + port, "127.0.0.1:1", "no port" } };
            var controller = (PtzKeyboardController)keyboards.FindControllers().Single();
            Assert.Equal("127.0.0.1:" + port, controller.Name);
            controller.Dispose();
            keyboard.Stop();
        }
    }
}
