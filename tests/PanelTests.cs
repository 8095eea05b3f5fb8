/*
 * Builds the DEMO panel for a board whose one device sits at the simulated chip's location, then
 * checks what the chip prints. Check sets a radio button found by name anywhere in the panel, and
 * Written captures console output during an action. The chip's Pins is static and shared by every
 * test, so a test that asserts on it sets it first.
 */
using System;
using System.IO;

using CALNERO.UsbConfig.Library;
using CALNERO.UsbConfig.AppDEMO;
using Xunit;

namespace CALNERO.UsbConfig.Tests
{
    /// <summary>
    /// The panel as the host builds it, against the FTDI stand-in's chip; each check of a button
    /// must print exactly one "pins" line.
    /// </summary>
    public class PanelTests
    {
        private static apAppPanel NewPanel()
        {
            UsbBoard board = new UsbBoard();
            UsbDevice dev = new UsbDevice();
            dev.DeviceLocID = (Int32)FTD2XX_NET.FTDI.Location;
            board.Devices.Add(dev);
            return (new DefApp_DEMO().GetNewAppPanel(board));
        }

        private static void Check(apAppPanel panel, string name)
        {
            ((System.Windows.Forms.RadioButton)panel.Controls.Find(name, true)[0]).Checked = true;
        }

        // What the chip printed while the action ran, one line per write.
        private static string Written(Action action)
        {
            TextWriter console = Console.Out;
            StringWriter written = new StringWriter();
            Console.SetOut(written);
            try
            {
                action();
            }
            finally
            {
                Console.SetOut(console);
            }
            // Line endings are normalized so the expected strings hold on any platform.
            return (written.ToString().Replace(Environment.NewLine, "\n"));
        }

        [Fact]
        public void LoadDrivesBothLinesLow()
        {
            FTD2XX_NET.FTDI.Pins = 0xFF;
            apAppPanel panel = NewPanel();
            Assert.Equal("pins 0x00\n", Written(() => panel.CreateControl()));
            Assert.Equal(0x00, FTD2XX_NET.FTDI.Pins);
        }

        [Theory]
        [InlineData("3", "7", "pins 0x88\npins 0x80\n")]
        [InlineData("7", "3", "pins 0x88\npins 0x08\n")]
        public void HighSetsAndLowClearsOneLineKeepingTheOther(string line, string other, string expected)
        {
            apAppPanel panel = NewPanel();
            panel.CreateControl();
            Check(panel, "rbHIGH" + other);
            Assert.Equal(expected, Written(() =>
            {
                Check(panel, "rbHIGH" + line);
                Check(panel, "rbLOW" + line);
            }));
        }
    }
}
