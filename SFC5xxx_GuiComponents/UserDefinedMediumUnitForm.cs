/*
 * Lets the user pick the prefix, unit and timebase of the device's user defined medium unit. Each
 * complete selection is written to the device as soon as it changes, and the unit string and
 * fullscale are then read back from the device. The unit found on opening is kept in
 * _OriginalUnit, and any close other than through OK writes it back, whether by Cancel, the Escape
 * key or the close box. OK leaves the device as it is and sends DeviceSettingsChanged to the other
 * subscribers.
 */
using System;
using System.Windows.Forms;
using Melmevan.SHDLC.SFC5xxx;

namespace SFC5xxx_GuiComponents
{
    /// <summary>
    /// Dialog to choose the prefix, unit and timebase of the "User Defined Medium Unit". Each choice
    /// is written to the device at once, so the device converts the fullscale into it; Cancel
    /// restores the unit the dialog was opened with, OK keeps the new one and tells the other parts.
    /// </summary>
    public class UserDefinedMediumUnitForm : Form
    {
        private AppEventNotifier _AppEventNotifier;
        private DeviceConnector _Connector;
        private SignalConfigHelper _SignalConfigHelper;
        private MediumUnit _OriginalUnit;
        private ErrorProvider _ErrorProvider;

        private ComboBox _CbxUnitPrefix;
        private ComboBox _CbxUnit;
        private ComboBox _CbxUnitTimebase;
        private Label _LblCalibrationRange;
        private Label _LblUnitString;
        private Label _LblFullscale;
        private Button _BtnOk;
        private Button _BtnCancel;

        public UserDefinedMediumUnitForm(AppEventNotifier aAppEventNotifier, DeviceConnector aConnector, SignalConfigHelper aSignalConfigHelper)
        {
            InitializeComponent();

            _AppEventNotifier = aAppEventNotifier;
            _Connector = aConnector;
            _SignalConfigHelper = aSignalConfigHelper;
            _ErrorProvider = new ErrorProvider();
            _ErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;

            // This range label is set only here, in physical scaling through the helper. For
            // example, a fullscale of 200 is shown with G5 as "0 ... 200 [unit]".
            _LblCalibrationRange.Text = "0 ... " + _SignalConfigHelper.GetFlowFullscale(DataScaling.Physical).ToString("G5") + " [" + _SignalConfigHelper.GetFlowUnitString(DataScaling.Physical) + "]";

            // The selection is set before the change handlers are attached, so opening the dialog
            // writes nothing.
            _OriginalUnit = _Connector.Device.UserDefinedMediumUnit;
            // Each box lists every value of its enum, and the Format handler shows each value
            // through GetDescription.
            _CbxUnitPrefix.DataSource = Enum.GetValues(typeof(UnitPrefix));
            _CbxUnit.DataSource = Enum.GetValues(typeof(Unit));
            _CbxUnitTimebase.DataSource = Enum.GetValues(typeof(UnitTimebase));
            _CbxUnitPrefix.SelectedItem = _OriginalUnit.Prefix;
            _CbxUnit.SelectedItem = _OriginalUnit.Unit;
            _CbxUnitTimebase.SelectedItem = _OriginalUnit.Timebase;
            _CbxUnitPrefix.SelectedIndexChanged += ComboBoxUnitEncoding_SelectedIndexChanged;
            _CbxUnit.SelectedIndexChanged += ComboBoxUnitEncoding_SelectedIndexChanged;
            _CbxUnitTimebase.SelectedIndexChanged += ComboBoxUnitEncoding_SelectedIndexChanged;

            // ShowUnit reads the unit back from the device, not from the boxes, so the labels show
            // what the device holds.
            ShowUnit();
        }

        /// <summary>
        /// Shows the unit stored on the device and its fullscale; a unit the device cannot convert
        /// the calibration into shows "-" with the reason.
        /// </summary>
        private void ShowUnit()
        {
            // This read is outside the try. An exception from it escapes the constructor, but
            // during a change it is caught by the handler's message box.
            _LblUnitString.Text = _Connector.Device.UserDefinedMediumUnit.UnitStringShort;
            try
            {
                _LblFullscale.Text = "0 ... " + _Connector.Device.UserDefinedMediumFullscale.ToString("G5");
                _ErrorProvider.SetError(_LblFullscale, String.Empty);
            }
            catch (Exception ex)
            {
                _LblFullscale.Text = "-";
                _ErrorProvider.SetError(_LblFullscale, ex.Message);
            }
        }

        private void ComboBoxUnitEncoding_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // A box without a selection has index -1 and a null SelectedItem, which the enum
                // casts below cannot unbox. Such a change is skipped until all three boxes hold a
                // value.
                if (_CbxUnitPrefix.SelectedIndex == -1 || _CbxUnit.SelectedIndex == -1 || _CbxUnitTimebase.SelectedIndex == -1)
                {
                    return;
                }
                // A change in any one box writes a whole unit built from all three. For example, a
                // new prefix is sent together with the current unit and timebase.
                _Connector.Device.UserDefinedMediumUnit = new MediumUnit((UnitPrefix)_CbxUnitPrefix.SelectedItem, (Unit)_CbxUnit.SelectedItem, (UnitTimebase)_CbxUnitTimebase.SelectedItem);
                ShowUnit();
            }
            catch (Exception ex)
            {
                // When the device rejects a unit, only this message is shown. ShowUnit is skipped,
                // so the labels keep their previous text while the boxes show the new choice.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK);
            }
        }

        private void ComboboxUnitEncoding_Format(object sender, ListControlConvertEventArgs e)
        {
            e.Value = ((Enum)e.ListItem).GetDescription();
        }

        private void _BtnOk_Click(object sender, EventArgs e)
        {
            // The event is sent while the new unit is already on the device. Because DialogResult
            // is OK, the closing handler then skips the restore.
            _AppEventNotifier.SendEvent(AppEventNotifier.AppEventType.DeviceSettingsChanged);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void _BtnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void UserDefinedMediumUnitForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK)
            {
                return;
            }
            try
            {
                // The opening unit is written back even if nothing was changed. If this write
                // fails, the trial unit stays on the device and only the message is shown.
                _Connector.Device.UserDefinedMediumUnit = _OriginalUnit;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Lays out six label/control rows 28 pixels apart, starting at y = 12. The buttons then
        /// sit at 12 + 6 × 28 + 8 = 188, and the client height is 12 + 168 + 44 = 224.
        /// </summary>
        private void InitializeComponent()
        {
            _CbxUnitPrefix = new ComboBox();
            _CbxUnit = new ComboBox();
            _CbxUnitTimebase = new ComboBox();
            _LblCalibrationRange = new Label();
            _LblUnitString = new Label();
            _LblFullscale = new Label();
            _BtnOk = new Button();
            _BtnCancel = new Button();
            SuspendLayout();
            int row = 12;
            foreach (Control[] line in new[]
            {
                new Control[] { new Label { Text = "Calibration:" }, _LblCalibrationRange },
                new Control[] { new Label { Text = "Prefix:" }, _CbxUnitPrefix },
                new Control[] { new Label { Text = "Unit:" }, _CbxUnit },
                new Control[] { new Label { Text = "Timebase:" }, _CbxUnitTimebase },
                new Control[] { new Label { Text = "Resulting unit:" }, _LblUnitString },
                new Control[] { new Label { Text = "Fullscale:" }, _LblFullscale },
            })
            {
                line[0].SetBounds(12, row + 3, 90, 17);
                line[1].SetBounds(108, row, 180, 21);
                Controls.AddRange(line);
                row += 28;
            }
            foreach (ComboBox box in new[] { _CbxUnitPrefix, _CbxUnit, _CbxUnitTimebase })
            {
                box.DropDownStyle = ComboBoxStyle.DropDownList;
                box.FormattingEnabled = true;
                box.Format += ComboboxUnitEncoding_Format;
            }
            _BtnOk.Text = "OK";
            _BtnOk.SetBounds(132, row + 8, 75, 23);
            _BtnOk.Click += _BtnOk_Click;
            _BtnCancel.Text = "Cancel";
            _BtnCancel.SetBounds(213, row + 8, 75, 23);
            _BtnCancel.Click += _BtnCancel_Click;
            Controls.Add(_BtnOk);
            Controls.Add(_BtnCancel);
            AcceptButton = _BtnOk;
            CancelButton = _BtnCancel;
            ClientSize = new System.Drawing.Size(310, row + 44);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "User Defined Medium Unit";
            FormClosing += UserDefinedMediumUnitForm_FormClosing;
            ResumeLayout(false);
        }
    }
}
