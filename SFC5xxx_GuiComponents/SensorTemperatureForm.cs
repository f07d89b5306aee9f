/*
 * Shows the sensor chip temperature of the connected device in a small fixed dialog. It is read
 * once on construction and then on each tick of a one-second WinForms timer. Every read goes
 * through ReadTemperature, so a failure shows "-" together with the message on the error provider.
 * The timer is disposed when the form closes, which ends the reads.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SFC5xxx_GuiComponents
{
    /// <summary>
    /// Window that displays the sensor chip temperature, read from the device once a second while
    /// the window is open.
    /// </summary>
    public class SensorTemperatureForm : Form
    {
        private DeviceConnector _Connector;
        private ErrorProvider _ErrorProvider;
        private Timer _UpdateTimer;

        private Label _LblTemperature;

        public SensorTemperatureForm(AppEventNotifier aAppEventNotifier, DeviceConnector aConnector)
        {
            InitializeComponent();

            _Connector = aConnector;
            _ErrorProvider = new ErrorProvider();
            _ErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            // Reading once before the timer starts fills the label at once, not after the first
            // one-second wait.
            ReadTemperature();
            _UpdateTimer.Start();
        }

        /// <summary>
        /// Shows the temperature read from the device; without a device, or when the read fails,
        /// it shows "-" (with the reason of a failure).
        /// </summary>
        private void ReadTemperature()
        {
            if (!_Connector.Connected)
            {
                _LblTemperature.Text = "-";
                return;
            }
            try
            {
                // F2 rounds to two decimals, e.g. 23.456 is shown as "23.46 °C".
                _LblTemperature.Text = _Connector.Device.SensorTemperature.ToString("F2") + " °C";
                // Clears the error mark that an earlier failed read left on the label.
                _ErrorProvider.SetError(_LblTemperature, String.Empty);
            }
            catch (Exception ex)
            {
                _LblTemperature.Text = "-";
                _ErrorProvider.SetError(_LblTemperature, ex.Message);
            }
        }

        private void _UpdateTimer_Tick(object sender, EventArgs e)
        {
            ReadTemperature();
        }

        private void SensorTemperatureForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Disposing the WinForms timer stops it, so no tick reads from the device after the
            // window is gone.
            _UpdateTimer.Dispose();
        }

        private void InitializeComponent()
        {
            _LblTemperature = new Label();
            _UpdateTimer = new Timer();
            SuspendLayout();
            Label label = new Label { Text = "Sensor chip temperature:" };
            label.SetBounds(12, 12, 200, 17);
            _LblTemperature.SetBounds(12, 30, 200, 30);
            _LblTemperature.Font = new Font(Font.FontFamily, 16F, FontStyle.Bold);
            _UpdateTimer.Interval = 1000;
            _UpdateTimer.Tick += _UpdateTimer_Tick;
            Controls.Add(label);
            Controls.Add(_LblTemperature);
            ClientSize = new Size(240, 72);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Sensor Temperature";
            FormClosed += SensorTemperatureForm_FormClosed;
            ResumeLayout(false);
        }
    }
}
