// Stand-in for the device maker's SHDLC driver library (namespace Melmevan.SHDLC) and the device
// behind it: an in-memory simulated controller, no serial port and no wire protocol.
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using Melmevan.SHDLC.SFC5xxx;

namespace Melmevan.SHDLC
{
    public enum AddressType { Fixed, Hard, Soft }

    public enum Microcontroller { App }

    /// <summary>
    /// Reports the progress of a firmware update (0..100); a result other than 0 aborts it.
    /// </summary>
    public delegate uint FwUpdateCallback(uint progressPercent);

    public class DeviceVersion
    {
        public int FwMajor;
        public int FwMinor;
        public bool FwDebugState;
        public int HwMajor;
        public int HwMinor;
        public int ShdlcMajor;
        public int ShdlcMinor;
    }

    /// <summary>
    /// An open connection to the simulated device on one port.
    /// </summary>
    public class ShdlcDevice
    {
        private readonly SimulatedController _Controller;
        private bool _Closed;

        internal ShdlcDevice(string portName)
        {
            _Controller = SimulatedController.OnPort(portName);
        }

        /// <summary>
        /// The simulated device; after Close every access fails as on a closed port.
        /// </summary>
        internal SimulatedController Controller
        {
            get
            {
                if (_Closed) { throw new InvalidOperationException("The port of the device is closed."); }
                return _Controller;
            }
        }

        public void Close() { _Closed = true; }

        public string ProductName { get { return Controller.ProductName; } }

        public string SerialNumber { get { return Controller.SerialNumber; } }

        public DeviceVersion Version
        {
            get
            {
                FirmwareVersion fw = Controller.Firmware;
                return new DeviceVersion { FwMajor = fw.Major, FwMinor = fw.Minor, HwMajor = 1, HwMinor = 0, ShdlcMajor = 1, ShdlcMinor = 0 };
            }
        }

        /// <summary>
        /// Hard is the address the switches are set to (all off: 0; the device does not use them), the others the soft address in force.
        /// </summary>
        public int GetDeviceAddress(AddressType aType)
        {
            return Controller.Read(s => aType == AddressType.Hard ? 0 : s.Stored.Address);
        }

        public bool IsFirmwareOnDeviceNewerThan(int aMajor, int aMinor)
        {
            FirmwareVersion fw = Controller.Firmware;
            return fw.Major > aMajor || (fw.Major == aMajor && fw.Minor > aMinor);
        }

        public void UpdateFirmware(string aHexFilePath, Microcontroller aController, FwUpdateCallback aCallback)
        {
            int records = CheckIntelHexFile(aHexFilePath);
            for (int done = 0; done <= records; done += Math.Max(1, records / 20))
            {
                if (aCallback((uint)(done * 100 / records)) != 0) { throw new Exception("The firmware update was aborted."); }
                Thread.Sleep(50);
            }
            aCallback(100);
            Controller.Reset(false);
        }

        public void UpdateFirmwareEmergency(string aHexFilePath, Microcontroller aController, FwUpdateCallback aCallback)
        {
            UpdateFirmware(aHexFilePath, aController, aCallback);
        }

        /// <summary>
        /// Checks every record of an Intel HEX file (format and checksum) and returns their number.
        /// </summary>
        private static int CheckIntelHexFile(string aPath)
        {
            if (!File.Exists(aPath)) { throw new FileNotFoundException("The firmware file '" + aPath + "' does not exist."); }
            string[] lines = File.ReadAllLines(aPath);
            int records = 0;
            bool end = false;
            for (int i = 0; i < lines.Length && !end; i++)
            {
                string line = lines[i].Trim();
                if (line.Length == 0) { continue; }
                string error = "line " + (i + 1) + " of the firmware file is not a valid Intel HEX record";
                if (line[0] != ':' || line.Length < 11 || line.Length % 2 == 0) { throw new FormatException(error + "."); }
                byte[] bytes = new byte[(line.Length - 1) / 2];
                for (int b = 0; b < bytes.Length; b++)
                {
                    if (!byte.TryParse(line.Substring(1 + 2 * b, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out bytes[b]))
                    {
                        throw new FormatException(error + " (no hex digits).");
                    }
                }
                if (bytes[0] + 5 != bytes.Length) { throw new FormatException(error + " (wrong length)."); }
                int sum = 0;
                foreach (byte b in bytes) { sum += b; }
                if ((sum & 0xFF) != 0) { throw new FormatException(error + " (wrong checksum)."); }
                if (bytes[3] > 5) { throw new FormatException(error + " (unknown record type)."); }
                end = bytes[3] == 1;
                records++;
            }
            if (!end) { throw new FormatException("The firmware file has no end-of-file record."); }
            return records;
        }
    }
}
