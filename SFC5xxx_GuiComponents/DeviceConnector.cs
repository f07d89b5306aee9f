using Melmevan.SHDLC.SFC5xxx;

namespace SFC5xxx_GuiComponents
{
    /// <summary>
    /// The port, baudrate and address a connector talks to the device on.
    /// </summary>
    public class ConnectionSettings
    {
        public ConnectionSettings(string aComPort, int aBaudrate, int aAddress)
        {
            ComPort = aComPort;
            Baudrate = aBaudrate;
            Address = aAddress;
        }

        public string ComPort { get; private set; }
        public int Baudrate { get; private set; }
        public int Address { get; private set; }
    }

    /// <summary>
    /// Holds the connection to the device and tells the other parts of the GUI when it is made or
    /// about to end.
    /// </summary>
    public class DeviceConnector
    {
        private readonly AppEventNotifier _AppEventNotifier;
        private readonly ConnectionSettings _Settings;
        private SFC5xxxDevice _Device;

        public DeviceConnector(AppEventNotifier aAppEventNotifier, ConnectionSettings aSettings)
        {
            _AppEventNotifier = aAppEventNotifier;
            _Settings = aSettings;
        }

        /// <summary>
        /// The connected device; null while not connected.
        /// </summary>
        public SFC5xxxDevice Device
        {
            get { return _Device; }
        }

        public bool Connected
        {
            get { return _Device != null; }
        }

        /// <summary>
        /// The baudrates the port offers.
        /// </summary>
        public int[] PortBaudrates
        {
            get { return new[] { 9600, 19200, 38400, 57600, 115200 }; }
        }

        public ConnectionSettings GetCurrentConnectionSettings()
        {
            return _Settings;
        }

        /// <summary>
        /// Opens the device, checks that it answers and sends DeviceConnected; does nothing while
        /// connected.
        /// </summary>
        public void Connect()
        {
            if (Connected)
            {
                return;
            }
            SFC5xxxDevice device = new SFC5xxxDevice(_Settings.ComPort, _Settings.Baudrate, _Settings.Address);
            string serialNumber = device.SerialNumber;
            _Device = device;
            _AppEventNotifier.SendEvent(AppEventNotifier.AppEventType.DeviceConnected);
        }

        /// <summary>
        /// Sends DeviceWillDisconnect while the device still answers, unless the caller has sent
        /// it already, then closes the connection.
        /// </summary>
        public void Disconnect(bool aSendWillDisconnect = true)
        {
            if (!Connected)
            {
                return;
            }
            if (aSendWillDisconnect)
            {
                _AppEventNotifier.SendEvent(AppEventNotifier.AppEventType.DeviceWillDisconnect);
            }
            _Device.Close();
            _Device = null;
        }
    }
}
