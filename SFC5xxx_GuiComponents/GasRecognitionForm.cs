/*
 * Measures the gas's thermal conductivity on request and names the gas of the valid flash
 * calibration whose stored reference lies closest to it. Each Recognize click runs one measurement
 * and one scan over all flash locations. The results go into two labels and errors into a message
 * box.
 */
using System;
using System.Windows.Forms;
using Melmevan.SHDLC.SFC5xxx;

namespace SFC5xxx_GuiComponents
{
    /// <summary>
    /// Window that recognizes the gas in the device by its heat conductivity: it measures the heat
    /// conductivity and names the valid calibration on the flash whose thermal conductivity
    /// reference is nearest to it.
    /// </summary>
    public class GasRecognitionForm : Form
    {
        private DeviceConnector _Connector;

        private Label _LblMeasured;
        private Label _LblRecognizedGas;
        private Button _BtnRecognize;
        private Button _BtnClose;

        public GasRecognitionForm(AppEventNotifier aAppEventNotifier, DeviceConnector aConnector)
        {
            InitializeComponent();

            _Connector = aConnector;
        }

        private void _BtnRecognize_Click(object sender, EventArgs e)
        {
            try
            {
                // Measured first, so the label shows the value even when no calibration matches.
                float measured = _Connector.Device.MeasureThermalConductivity();
                _LblMeasured.Text = measured.ToString("F2") + " mW/(m*K)";

                // nearest doubles as the found flag, so nearestReference is compared only after a
                // first match has set it.
                CalibInfo nearest = null;
                uint nearestLocation = 0;
                float nearestReference = 0;
                // If the device reports no flash locations, nearest stays null and the "not found"
                // text is shown.
                for (uint location = 0; location < _Connector.Device.NumberOfFlashLocations; location++)
                {
                    CalibInfo info = _Connector.Device.GetFlashCalibInfo(location);
                    float reference = _Connector.Device.GetFlashThermalConductReference(location);
                    // A reference of 0 means the calibration has none, so its gas cannot be
                    // recognized.
                    if (info.CalibValid && reference != 0 && (nearest == null || Math.Abs(reference - measured) < Math.Abs(nearestReference - measured)))
                    {
                        // The strict less-than keeps the lower location on a tie: with a measured
                        // 26.0, references 25.5 and 26.5 both differ by 0.5, so the first one
                        // found stays.
                        nearest = info;
                        nearestLocation = location;
                        nearestReference = reference;
                    }
                }

                if (nearest == null)
                {
                    _LblRecognizedGas.Text = "No valid calibration with a thermal conductivity reference found.";
                }
                else
                {
                    _LblRecognizedGas.Text = nearest.MediumDescription + " (flash location " + nearestLocation + ", reference " + nearestReference.ToString("F2") + " mW/(m*K))";
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK);
            }
        }

        private void _BtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Both value labels show "-" until the first recognition, and Enter runs Recognize through
        /// AcceptButton.
        /// </summary>
        private void InitializeComponent()
        {
            _LblMeasured = new Label();
            _LblRecognizedGas = new Label();
            _BtnRecognize = new Button();
            _BtnClose = new Button();
            SuspendLayout();
            int row = 12;
            foreach (Control[] line in new[]
            {
                new Control[] { new Label { Text = "Heat conductivity:" }, _LblMeasured },
                new Control[] { new Label { Text = "Recognized gas:" }, _LblRecognizedGas },
            })
            {
                line[0].SetBounds(12, row, 100, 17);
                line[1].SetBounds(118, row, 340, 17);
                line[1].Text = "-";
                Controls.AddRange(line);
                row += 24;
            }
            _BtnRecognize.Text = "Recognize";
            _BtnRecognize.SetBounds(292, row + 8, 85, 23);
            _BtnRecognize.Click += _BtnRecognize_Click;
            _BtnClose.Text = "Close";
            _BtnClose.SetBounds(383, row + 8, 75, 23);
            _BtnClose.Click += _BtnClose_Click;
            Controls.Add(_BtnRecognize);
            Controls.Add(_BtnClose);
            AcceptButton = _BtnRecognize;
            ClientSize = new System.Drawing.Size(470, row + 44);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Gas Recognition Tool";
            ResumeLayout(false);
        }
    }
}
