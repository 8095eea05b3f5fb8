// Example host: does the host program's part for the DEMO plug-in and no more.
using System;

using CALNERO.UsbConfig.Library;
using CALNERO.UsbConfig.AppDEMO;

namespace CALNERO.UsbConfig.Example
{
    /// <summary>
    /// Builds a board whose first device is at the FTDI stand-in's location, or at the location
    /// given in hex as the first argument, loads DefApp_DEMO and shows its panel in a window.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            UsbBoard board = new UsbBoard();
            UsbDevice dev = new UsbDevice();
            dev.DeviceLocID = (args.Length > 0) ? Convert.ToInt32(args[0], 16) : (Int32)FTD2XX_NET.FTDI.Location;
            board.Devices.Add(dev);

            DefApp app = new DefApp_DEMO();
            apAppPanel panel = app.GetNewAppPanel(board);
            panel.Dock = System.Windows.Forms.DockStyle.Fill;

            System.Windows.Forms.Form form = new System.Windows.Forms.Form();
            form.Text = app.ppName + " - " + app.ppDescription;
            form.ClientSize = panel.Size;
            form.Controls.Add(panel);
            System.Windows.Forms.Application.Run(form);
        }
    }
}
