extern alias shim;
using System.Collections.Generic;
using System.IO;
using Daldevel.NativeHelper;
using Daldevel.UIGrid;
using AppKit;
using CoreGraphics;
using Xunit;

namespace Daldevel.Tests
{
    public class NativeHelperTests
    {
        [Fact]
        public void SerialPortsMapEachDeviceNameToItsPath()
        {
            var ports = new Dictionary<string, string>();
            foreach (var pair in NativeHelper.NativeHelper.SerialPorts) ports.Add(pair.Key.ToString(), pair.Value.ToString());

            foreach (var device in Directory.GetFiles("/dev", "ttyS*"))
            {
                Assert.Equal(device, ports[Path.GetFileName(device)]);
            }
            Assert.All(ports, p => Assert.Equal("/dev/" + p.Key, p.Value));
        }

        [Fact]
        public void AnImageButtonCellIsASquareBorderlessButton()
        {
            var image = new NSImage(new CGSize(32, 32));

            var cell = new UIImageButtonCell(image, 24) { LeftPadding = 3 };

            Assert.Same(image, cell.NativeButton.Image);
            Assert.Same(cell.NativeButton, cell.NativeView);
            Assert.Same(cell.NativeButton, cell.NativeControl);
            Assert.False(cell.NativeButton.Bordered);
            Assert.False(cell.NativeButton.TranslatesAutoresizingMaskIntoConstraints);
            Assert.Equal(new CGRect(0, 0, 24, 24), cell.NativeButton.Frame);
            Assert.Equal(new[] { 24f, 8f, 7f, 3f, 8f }, new[] { cell.Height, cell.TopPadding, cell.BottomPadding, cell.LeftPadding, cell.RightPadding });
        }

        [Fact]
        public void ThePlatformShimNamesThisMachine()
        {
            Assert.Equal(System.Net.Dns.GetHostName(), shim::System.Environment.MachineName);
        }
    }
}
