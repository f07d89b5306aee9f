/*
 * Edits the gas parameters stored in the device's calibration field 0 and saves them to flash. The
 * constructor reads the thermal conductivity reference and, on firmware 1.56 or newer, also the
 * reference temperature and compensation coefficients; on older firmware it disables those two
 * boxes. OK parses every entry, writes the values, saves field 0 to its linked flash location and
 * sends DeviceSettingsChanged so that windows following the app events read the device again.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace SFC5xxx_GuiComponents
{
    /// <summary>
    /// Dialog to configure the gas parameters of the working calibration: the thermal conductivity
    /// reference and, since firmware 1.56, its reference temperature and temperature compensation
    /// coefficients. OK writes them and saves the calibration to the flash location it is linked
    /// to; Cancel leaves the device as it was.
    /// </summary>
    public class GasParameterConfigForm : Form
    {
        private AppEventNotifier _AppEventNotifier;
        private DeviceConnector _Connector;
        /// <summary>
        /// Set once in the constructor from the firmware version; it decides both which boxes are
        /// filled and which values OK parses and writes.
        /// </summary>
        private bool _HasTemperatureCompensation;

        private TextBox _TbxThermalConductReference;
        private TextBox _TbxReferenceTemperature;
        private TextBox _TbxTempCompCoefficients;
        private Button _BtnOk;
        private Button _BtnCancel;

        public GasParameterConfigForm(AppEventNotifier aAppEventNotifier, DeviceConnector aConnector)
        {
            InitializeComponent();

            _AppEventNotifier = aAppEventNotifier;
            _Connector = aConnector;

            _TbxThermalConductReference.Text = _Connector.Device.McbThermalConductReference.ToString();
            // Since device firmware version 1.56
            _HasTemperatureCompensation = _Connector.Device.FirmwareVersion.IsEqualToOrNewerThan(1, 56);
            if (_HasTemperatureCompensation)
            {
                _TbxReferenceTemperature.Text = _Connector.Device.McbThermalConductReferenceTemperature.ToString();
                // The coefficients are shown joined by "; ", the same separator that OK splits on.
                _TbxTempCompCoefficients.Text = String.Join("; ", _Connector.Device.McbThermalConductTempCompCoefficients.Select(c => c.ToString()));
            }
            else
            {
                _TbxReferenceTemperature.Enabled = false;
                _TbxTempCompCoefficients.Enabled = false;
            }
        }

        private void _BtnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Every entry is parsed before the first write, so a bad entry writes nothing.
                float reference = float.Parse(_TbxThermalConductReference.Text);
                float temperature = 0;
                float[] coefficients = null;
                if (_HasTemperatureCompensation)
                {
                    temperature = float.Parse(_TbxReferenceTemperature.Text);
                    // Splitting on ';' and dropping empty entries turns "1.5; 2;" into two
                    // coefficients, and float.Parse accepts the spaces around each one; an empty
                    // box gives an empty array.
                    coefficients = _TbxTempCompCoefficients.Text.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(c => float.Parse(c)).ToArray();
                }

                _Connector.Device.McbThermalConductReference = reference;
                if (_HasTemperatureCompensation)
                {
                    _Connector.Device.McbThermalConductReferenceTemperature = temperature;
                    _Connector.Device.McbThermalConductTempCompCoefficients = coefficients;
                }
                // If the linked location does not fit a UInt32, checked throws an
                // OverflowException into the catch below instead of saving to a wrapped location.
                _Connector.Device.SaveCalibration(0, checked((UInt32)_Connector.Device.GetLinkedFlashLocationOfSensorCalibField(0)));
                // Sent only after the save, so listeners such as ControllerConfigForm read
                // settings that are already stored.
                _AppEventNotifier.SendEvent(AppEventNotifier.AppEventType.DeviceSettingsChanged);
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                // Any failure keeps the dialog open with the entries as typed.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK);
            }
        }

        private void _BtnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Each row steps row by 28 from 12, so after three rows the buttons land at y 104 and the
        /// client height is 140.
        /// </summary>
        private void InitializeComponent()
        {
            _TbxThermalConductReference = new TextBox();
            _TbxReferenceTemperature = new TextBox();
            _TbxTempCompCoefficients = new TextBox();
            _BtnOk = new Button();
            _BtnCancel = new Button();
            SuspendLayout();
            int row = 12;
            foreach (Control[] line in new[]
            {
                new Control[] { new Label { Text = "Thermal conductivity reference [mW/(m*K)]:" }, _TbxThermalConductReference },
                new Control[] { new Label { Text = "Reference temperature [°C]:" }, _TbxReferenceTemperature },
                new Control[] { new Label { Text = "Temperature compensation coefficients (';' separated):" }, _TbxTempCompCoefficients },
            })
            {
                line[0].SetBounds(12, row + 3, 330, 17);
                line[1].SetBounds(348, row, 120, 20);
                Controls.AddRange(line);
                row += 28;
            }
            _BtnOk.Text = "OK";
            _BtnOk.SetBounds(312, row + 8, 75, 23);
            _BtnOk.Click += _BtnOk_Click;
            _BtnCancel.Text = "Cancel";
            _BtnCancel.SetBounds(393, row + 8, 75, 23);
            _BtnCancel.Click += _BtnCancel_Click;
            Controls.Add(_BtnOk);
            Controls.Add(_BtnCancel);
            AcceptButton = _BtnOk;
            CancelButton = _BtnCancel;
            ClientSize = new System.Drawing.Size(480, row + 44);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Gas Parameter Config";
            ResumeLayout(false);
        }
    }
}
