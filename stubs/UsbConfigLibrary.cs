// Stand-in for the host program's library (CALNERO.UsbConfig.Library), which is not on these
// machines: only the members that the DEMO plug-in and the example host use.
using System;
using System.Collections.Generic;

namespace CALNERO.UsbConfig.Library
{
    /// <summary>
    /// One device on a board, found by its location.
    /// </summary>
    public class UsbDevice
    {
        public Int32 DeviceLocID;
    }

    /// <summary>
    /// A USB board and the devices on it.
    /// </summary>
    public class UsbBoard
    {
        public List<UsbDevice> Devices = new List<UsbDevice>();
    }

    /// <summary>
    /// The panel an app hands the host for a board.
    /// </summary>
    public class apAppPanel : System.Windows.Forms.UserControl
    {
        protected UsbBoard ppBoard;
    }

    /// <summary>
    /// An app the host lists by name and description and asks for panels.
    /// </summary>
    public abstract class DefApp
    {
        public string ppName;
        public string ppDescription;

        public abstract apAppPanel GetNewAppPanel(UsbBoard board);

        public abstract apAppPanel GetFuncAppPanel(string name, UsbBoard board, object boardif);
    }
}
