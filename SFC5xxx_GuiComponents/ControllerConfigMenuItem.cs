/*
 * Adds a menu entry that opens the flow controller configuration window, gated on device firmware
 * version 1.52 or newer. DeviceConnected and DeviceSettingsChanged re-evaluate the firmware gate,
 * DeviceWillDisconnect disables the entry, and any other event becomes an error dialog. On click
 * the entry also requires an active calibration. Only then does it show a single, reused, modeless
 * window owned by the main form.
 */
using Melmevan.SHDLC;
using Melmevan.SHDLC.SFC5xxx;
using System;
using System.Windows.Forms;

namespace SFC5xxx_GuiComponents
{
    public class ControllerConfigMenuItem : SFC5xxxMenuItem
    {
        private ControllerConfigForm _ControllerConfigForm = null;


        public ControllerConfigMenuItem(AppEventNotifier aAppEventNotifier, DeviceConnector aConnector, MainForm aMainForm) :
            base(aAppEventNotifier, aConnector, "Controller Configuration", "Configure various parameters of the flow controller.", null, aMainForm) { }


        public override void AppEventHandler(AppEventNotifier.AppEventType aEventReason)
        {
            try
            {
                switch (aEventReason)
                {
                    case AppEventNotifier.AppEventType.DeviceConnected:
                    case AppEventNotifier.AppEventType.DeviceSettingsChanged:
                        // Since device firmware version 1.52
                        if (_Connector.Device.FirmwareVersion.IsEqualToOrNewerThan(1, 52))
                        {
                            this.Enabled = true;
                            this.ToolTipText = "Configure various parameters of the flow controller.";
                            this.Image = null;
                        }
                        else
                        {
                            // Firmware 1.51, for example, ends up here: the entry is disabled, and
                            // the tooltip and the error icon show the required version.
                            this.Enabled = false;
                            this.ToolTipText = "Configure various parameters of the flow controller (requires firmware version >= v1.52).";
                            ErrorProvider errorProvider = new ErrorProvider();
                            // The default icon of a new ErrorProvider serves as the warning image
                            // beside the entry text.
                            this.Image = errorProvider.Icon.ToBitmap();
                        }
                        break;
                    case AppEventNotifier.AppEventType.DeviceWillDisconnect:
                        this.Enabled = false;
                        break;
                    default:
                        throw new Exception(GetType().Name + ".AppEventHandler: there is not case for the enum '" + aEventReason.ToString() + "'.");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK);
            }
        }

        protected override void ClickEventHandler(object sender, EventArgs e)
        {
            try
            {
                // A negative ActiveCalibration is taken to mean that no calibration is loaded. The
                // thrown message is shown by the catch below, and no window is opened.
                if (_Connector.Device.ActiveCalibration < 0)
                {
                    throw new Exception("The flow controller is not running. Please load a calibration to run the flow controller.");
                }
                else
                {
                    // Reuses an existing window; one that has been closed and disposed is replaced
                    // with a new instance.
                    if (_ControllerConfigForm == null || _ControllerConfigForm.IsDisposed)
                    {
                        _ControllerConfigForm = new ControllerConfigForm(_AppEventNotifier, _Connector);
                    }
                    if (!_ControllerConfigForm.Visible)
                    {
                        // Passing the main form as owner ties the window to it rather than leaving
                        // it free-standing.
                        _ControllerConfigForm.Show(_MainForm);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK);
            }
        }
    }
}
