/*
 * Shows which valve control mode the connected device is in and lets the user switch it or send a
 * user-defined valve value. The constructor subscribes to application events, sets up tooltips and
 * the error icon, and reads the device once. ReadFromDevice maps the device mode onto one radio
 * button, and the mode group box is enabled only after a successful read. Clicking a radio button,
 * pressing Enter in the text box or clicking Apply each call WriteToDevice, which sends whichever
 * mode is checked. When the form closes while the group box is enabled, the user can restore the
 * flow controller mode, keep the current mode, or cancel closing.
 */
using System;
using System.Windows.Forms;
using Melmevan.SHDLC;
using SFC5xxx = Melmevan.SHDLC.SFC5xxx;

namespace SFC5xxx_GuiComponents
{
    public partial class AdvancedValveControlForm : Form
    {
        #region Private Member

        private DeviceConnector _Connector;
        private AppEventNotifier _AppEventNotifier;
        /// <summary>
        /// Read errors appear as an icon beside the Close button; setting an empty string removes
        /// the icon.
        /// </summary>
        private ErrorProvider _ErrorProvider;
        #endregion
        #region Constructor
        public AdvancedValveControlForm(AppEventNotifier aAppEventNotifier, DeviceConnector aConnector)
        {
            InitializeComponent();
            _AppEventNotifier = aAppEventNotifier;
            // Keeps the form in step with the device on connect, on settings changes and before a
            // disconnect.
            _AppEventNotifier.AppEvent += new AppEventNotifier.ApplicationEventHandler(AppEventHandler);
            _Connector = aConnector;

            _ErrorProvider = new ErrorProvider();
            _ErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            _ErrorProvider.SetIconAlignment(_BtnClose, ErrorIconAlignment.MiddleLeft);

            SFC5xxxToolTip tt = new SFC5xxxToolTip();
            tt.SetToolTip(_RbtnFlowController, "The valve is controlled by the flow controller. This is the default mode.");
            tt.SetToolTip(_RbtnForceClose, "The valve is completely closed.");
            tt.SetToolTip(_RbtnForceOpen, "The valve is completely open. This is useful for purging the gas system.");
            tt.SetToolTip(_RbtnHoldVoltage, "The valve voltage gets freezed at the moment this mode is entered.");
            tt.SetToolTip(_RbtnUserDefinedValue, "Set the valve voltage manually.");
            tt.SetToolTip(_TbxUserDefinedValue, "The normalized valve voltage (not linear to the mechanical valve position).");
            tt.SetToolTip(_BtnApplyUserDefinedValue, "Write the user defined valve voltage to the device.");

            // If no device is connected nothing is read, so the designer defaults remain: flow
            // controller checked and a value of "0".
            ReadFromDevice();
        }
        #endregion
        #region Methods for Reading and Writing the current Settings

        public void ReadFromDevice()
        {
            if(_Connector.Connected)
            {
                SFC5xxx.ValveSource vs;
                float valveUserDefinedValue;
                try
                {
                    // Both values are read before any control changes, so a failing read leaves
                    // the radio buttons untouched.
                    vs = _Connector.Device.ValveInputSource;
                    valveUserDefinedValue = _Connector.Device.ValveUserDefinedValue;
                    switch(vs)
                    {
                        case SFC5xxx.ValveSource.FlowController:
                            _RbtnFlowController.Checked = true;
                            break;
                        case SFC5xxx.ValveSource.ForceCloseValve:
                            _RbtnForceClose.Checked = true;
                            break;
                        case SFC5xxx.ValveSource.ForceOpenValve:
                            _RbtnForceOpen.Checked = true;
                            break;
                        case SFC5xxx.ValveSource.HoldValveVoltage:
                            _RbtnHoldVoltage.Checked = true;
                            break;
                        case SFC5xxx.ValveSource.UserDefinedValue:
                            _RbtnUserDefinedValue.Checked = true;
                            break;
                        default:
                            // Thrown into the catch below, so an unexpected mode disables the
                            // group box and shows the message at the Close button.
                            throw new Exception("Unknown Valve Control Mode: " + vs);
                    }

                    // Formatted with the current culture, which is also what float.Parse and
                    // float.TryParse use when reading it back.
                    _TbxUserDefinedValue.Text = valveUserDefinedValue.ToString();

                    _GbxValveControlMode.Enabled = true;
                    _ErrorProvider.SetError(_BtnClose, String.Empty);
                }
                catch (Exception ex)
                {
                    // A disabled group box also tells FormClosing to skip the restore prompt.
                    _GbxValveControlMode.Enabled = false;
                    _ErrorProvider.SetError(_BtnClose, ex.Message);
                }
            }
        }

        /// <summary>
        /// Failures are only shown in a message box; the radio buttons are not reverted, so the
        /// form can show a different mode from the device until the next read.
        /// </summary>
        private void WriteToDevice()
        {
            try
            {
                if (_RbtnFlowController.Checked)
                {
                    _Connector.Device.ValveInputSource = SFC5xxx.ValveSource.FlowController;
                }
                else if (_RbtnForceClose.Checked)
                {
                    _Connector.Device.ValveInputSource = SFC5xxx.ValveSource.ForceCloseValve;
                }
                else if (_RbtnForceOpen.Checked)
                {
                    _Connector.Device.ValveInputSource = SFC5xxx.ValveSource.ForceOpenValve;
                }
                else if (_RbtnHoldVoltage.Checked)
                {
                    _Connector.Device.ValveInputSource = SFC5xxx.ValveSource.HoldValveVoltage;
                }
                else if (_RbtnUserDefinedValue.Checked)
                {
                    // The value is written before the source, so the device enters user-defined
                    // mode with the new value; text that is not a float throws here and the mode
                    // is left unchanged.
                    _Connector.Device.ValveUserDefinedValue = float.Parse(_TbxUserDefinedValue.Text);
                    _Connector.Device.ValveInputSource = SFC5xxx.ValveSource.UserDefinedValue;
                }
                else
                {
                    throw new Exception("No valve control mode selected.");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion
        #region Event Handling

        public void AppEventHandler(AppEventNotifier.AppEventType aEventReason)
        {
            try
            {
                switch (aEventReason)
                {
                    case AppEventNotifier.AppEventType.DeviceConnected:
                    case AppEventNotifier.AppEventType.DeviceSettingsChanged:
                        // Re-enables the whole form; the group box itself is re-enabled by
                        // ReadFromDevice only if the read succeeds.
                        this.Enabled = true;
                        ReadFromDevice();
                        break;
                    case AppEventNotifier.AppEventType.DeviceWillDisconnect:
                        // Only the group box is disabled, so Close still works without prompting.
                        _GbxValveControlMode.Enabled = false;
                        break;
                    default:
                        throw new Exception(this.GetType().Name + ".AppEventHandler: there is no case for the enum '" + aEventReason.ToString() + "'.");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK);
            }
        }


        /// <summary>
        /// Shared by all five radio buttons; Click is raised even on an already checked button, so
        /// the same mode is sent again.
        /// </summary>
        private void _Rbtn_Click(object sender, EventArgs e)
        {
            WriteToDevice();
        }

        private void _TbxUserDefinedValue_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Only Enter triggers a write; every other key is typed into the box as usual.
                if (e.KeyChar == (char)Keys.Enter)
                {
                    float result;
                    // Checked before the radio button is changed, so an invalid value leaves the
                    // mode selection as it was.
                    if (!float.TryParse(_TbxUserDefinedValue.Text, out result))
                    {
                        throw new Exception("The entered value has an illegal format.\nPlease enter a valid float value.");
                    }
                    if (!_RbtnUserDefinedValue.Checked)
                    {
                        // Setting Checked from code does not raise Click, so the single
                        // WriteToDevice call below is the only write.
                        _RbtnUserDefinedValue.Checked = true;
                    }
                    WriteToDevice();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK);
                // Selecting the text lets the user overtype the rejected value directly.
                _TbxUserDefinedValue.SelectAll();
            }
        }

        /// <summary>
        /// Unlike Enter, Apply does not validate first; invalid text is reported by the exception
        /// from float.Parse in WriteToDevice.
        /// </summary>
        private void _BtnApplyUserDefinedValue_Click(object sender, EventArgs e)
        {
            if (!_RbtnUserDefinedValue.Checked)
            {
                _RbtnUserDefinedValue.Checked = true;
            }
            WriteToDevice();
        }



        private void _BtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void AdvancedValveControlForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When the device state could not be read, closing proceeds without touching the
            // device.
            if(!_GbxValveControlMode.Enabled)
            { return; }

            try
            {
                // Asks the device for its mode instead of trusting the radio buttons, which may
                // not match after a failed write.
                if(_Connector.Device.ValveInputSource != SFC5xxx.ValveSource.FlowController)
                {
                    DialogResult dr = MessageBox.Show("The current valve control mode is not set to the default value.\nDo you want to restore the default mode before closing the window?\n\nPlease note that the next device reset will restore the default mode anyway.", "Restore Default Valve Control Mode", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    switch(dr)
                    {
                        case DialogResult.Yes:
                            _Connector.Device.ValveInputSource = SFC5xxx.ValveSource.FlowController;
                            break;
                        case DialogResult.No: //do nothing
                            break;
                        case DialogResult.Cancel:
                            // Keeps the form open with the current mode unchanged.
                            e.Cancel = true;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK);
                // If reading or restoring the mode fails, the form stays open so the user can see
                // the error and try again.
                e.Cancel = true;
            }
        }
        #endregion

    }
}
