/*
 * Adds a menu entry that opens a sensor temperature window, enabled only while the connected
 * device's firmware version passes IsEqualToOrNewerThan(1, 43). AppEventHandler sets its enabled
 * state, tooltip and icon on connect or a settings change, and disables it before a disconnect.
 * ClickEventHandler then opens the window over the main form.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace SFC5xxx_GuiComponents
{
    public class SensorTemperatureMenuItem : SFC5xxxMenuItem
    {
        public SensorTemperatureMenuItem(AppEventNotifier aAppEventNotifier, DeviceConnector aConnector, MainForm aMainForm)
            : base(aAppEventNotifier         : aAppEventNotifier,
                   aDeviceConnector          : aConnector,
                   aItemName                 : "Sensor Temperature",
                   aToolTipText              : "Displays the sensor chip temperature.",
                   aIcon                     : null,
                   aMainForm                 : aMainForm)
        {
        }

        /// <summary>
        /// Any event type other than the three handled throws, and the catch shows the message in a
        /// message box.
        /// </summary>
        public override void AppEventHandler(AppEventNotifier.AppEventType aEventReason)
        {
            try
            {
                switch (aEventReason)
                {
                    case AppEventNotifier.AppEventType.DeviceConnected:
                    case AppEventNotifier.AppEventType.DeviceSettingsChanged:
                        if (_Connector.Device.FirmwareVersion.IsEqualToOrNewerThan(1, 43))
                        {
                            // The tooltip and icon are reset here, which removes the warning set
                            // by an earlier failed firmware check.
                            Enabled = true;
                            ToolTipText = "Displays the sensor chip temperature.";
                            Image = null;
                        }
                        else
                        {
                            // The ErrorProvider is created only to borrow its icon as a warning
                            // bitmap, and it is disposed right after.
                            ErrorProvider iErrorProvider = new ErrorProvider();
                            Enabled = false;
                            ToolTipText = "Displays the sensor chip temperature (requires firmware version >= v1.43).";
                            Image = iErrorProvider.Icon.ToBitmap();
                            iErrorProvider.Dispose();
                        }
                        break;

                    case AppEventNotifier.AppEventType.DeviceWillDisconnect:
                        Enabled = false;
                        break;

                    default:
                        throw new Exception(this.GetType().Name + ".AppEventHandler: there is not case for the enum '" + aEventReason.ToString() + "'.");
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
                // Each click opens a new modeless window owned by the main form; nothing here
                // keeps track of or reuses an earlier window.
                SensorTemperatureForm iSensorTemperatureForm = new SensorTemperatureForm(_AppEventNotifier, _Connector);
                iSensorTemperatureForm.Show(_MainForm);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK);
            }
        }
    }
}
