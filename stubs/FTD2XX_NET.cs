// Stand-in for FTDI's D2XX .NET wrapper (FTD2XX_NET), which needs FTDI's native driver and a real
// chip: one simulated chip attached at Location, with only the members that the DEMO panel calls.
using System;

namespace FTD2XX_NET
{
    /// <summary>
    /// A handle on the simulated chip. The chip's state is static, so it outlives a handle as a real
    /// chip's does.
    /// </summary>
    public class FTDI
    {
        public enum FT_STATUS
        {
            FT_OK,
            FT_INVALID_HANDLE,
            FT_DEVICE_NOT_FOUND
        }

        // Where the chip is attached; the example and the tests build their board with it.
        public static UInt32 Location = 0x211;
        // Levels of the chip's pins, bit n for ADn.
        public static byte Pins = 0;
        private static byte ppMask = 0;
        private static byte ppMode = 0;

        private Boolean ppOpen = false;

        public FT_STATUS OpenByLocation(UInt32 location)
        {
            if (location != Location)
            {
                return (FT_STATUS.FT_DEVICE_NOT_FOUND);
            }
            ppOpen = true;
            return (FT_STATUS.FT_OK);
        }

        public FT_STATUS SetBitMode(byte mask, byte mode)
        {
            if (!ppOpen)
            {
                return (FT_STATUS.FT_INVALID_HANDLE);
            }
            ppMask = mask;
            ppMode = mode;
            return (FT_STATUS.FT_OK);
        }

        public FT_STATUS Write(byte[] data, Int32 count, ref UInt32 written)
        {
            if (!ppOpen)
            {
                return (FT_STATUS.FT_INVALID_HANDLE);
            }
            // In asynchronous bit-bang each byte sets the output pins, so the last one stays.
            if (ppMode == 0x01 && count > 0)
            {
                Pins = (byte)(data[count - 1] & ppMask);
            }
            written = (UInt32)count;
            Console.WriteLine("pins 0x" + Pins.ToString("X2"));
            return (FT_STATUS.FT_OK);
        }

        public FT_STATUS Close()
        {
            ppOpen = false;
            return (FT_STATUS.FT_OK);
        }
    }
}
