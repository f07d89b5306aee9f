/*
 * A "Controller Gain" menu entry that is enabled only while a device is connected and its firmware
 * passes the 1.42 version check. On connect and on every settings change, the firmware version is
 * read again from the connector's device. The item is then either enabled with the plain tooltip
 * and no image, or disabled with a warning icon and a tooltip that names the required version. A
 * click opens the gain configuration form as a modal dialog, and the form shares the same notifier
 * and connector.
 */
using System;
using System.Windows.Forms;

namespace SFC5xxx_GuiComponents
{
    public class ControllerUserGainMenuItem : SFC5xxxMenuItem
    {
        //###################################################################################
        //##### public definitions and methods
        //###################################################################################
        #region ########## public definitions and methods ##############################################################

        public ControllerUserGainMenuItem(AppEventNotifier aAppEventNotifier, DeviceConnector aConnector)
            : base(aAppEventNotifier, aConnector, "Controller Gain", "Configure the gain of the flow controller.", null, null)
        {
        }

        /// <summary>
        /// Errors from reading the firmware version or from an unknown event type are caught below
        /// and shown in a message box.
        /// </summary>
        public override void AppEventHandler(AppEventNotifier.AppEventType aEventReason)
        {
            try
            {
                switch (aEventReason)
                {
                    case AppEventNotifier.AppEventType.DeviceConnected:
                    // Settings changes are handled like a new connection, so the version gate is
                    // checked again whenever the device reports new settings.
                    case AppEventNotifier.AppEventType.DeviceSettingsChanged:
                        // The version gate matches the "requires firmware version >= v1.42"
                        // tooltip below. For example, firmware 1.41 takes the else branch, and
                        // 1.42 or 1.50 enables the item.
                        if (_Connector.Device.FirmwareVersion.IsEqualToOrNewerThan(1, 42))
                        {
                            this.Enabled = true;
                            this.ToolTipText = "Configure the gain of the flow controller.";
                            // Clears any warning icon left by an earlier check against older
                            // firmware.
                            this.Image = null;
                        }
                        else
                        {
                            // The ErrorProvider is created only to borrow its standard error icon.
                            ErrorProvider ep = new System.Windows.Forms.ErrorProvider();
                            this.Enabled = false;
                            this.ToolTipText = "Configure the gain of the flow controller (requires firmware version >= v1.42).";
                            // ToBitmap makes a separate Bitmap, so the ErrorProvider can be
                            // disposed on the next line while the menu keeps the image.
                            this.Image = ep.Icon.ToBitmap();
                            ep.Dispose();
                        }
                        break;

                    // Before a disconnect the item is disabled, but the tooltip and warning icon
                    // stay until the next connect sets them again.
                    case AppEventNotifier.AppEventType.DeviceWillDisconnect:
                        this.Enabled = false;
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

        #endregion ########## public definitions and methods ##############################################################

        //###################################################################################
        //##### protected methods
        //###################################################################################
        #region ########## protected methods ###########################################################################

        protected override void ClickEventHandler(object sender, EventArgs e)
        {
            try
            {
                // The using block disposes the form once ShowDialog returns, so each click builds
                // a new form.
                using (ControllerUserGainConfigForm ctrlUsrGainCfgFm = new ControllerUserGainConfigForm(_AppEventNotifier, _Connector))
                {
                    ctrlUsrGainCfgFm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK);
            }
        }

        #endregion ########## protected methods ###########################################################################
    }
}
