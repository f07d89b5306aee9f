/*
 * A "Firmware Update" menu entry that is available only while a device is connected.
 * AppEventHandler switches the item on and off on the connect and pre-disconnect events. A click
 * opens the firmware update form as a modal dialog and passes it the shared notifier and
 * connector, so the form can use the connection and send application events itself.
 */
using System;
using System.Windows.Forms;

namespace SFC5xxx_GuiComponents
{
    public class FirmwareUpdateMenuItem : SFC5xxxMenuItem
    {
        //###################################################################################
        //##### public definitions and methods
        //###################################################################################
        #region ########## public definitions and methods ##############################################################


        public FirmwareUpdateMenuItem(AppEventNotifier aAppEventNotifier, DeviceConnector aConnector)
            : base(aAppEventNotifier, aConnector, "Firmware Update", "Update device firmware (using\nSHDLC bootloader).", Properties.Resources.IconFirmwareUpdate, null)
        {
        }

        /// <summary>
        /// Any error, including an event type not handled here, is shown in a message box and not
        /// passed on.
        /// </summary>
        public override void AppEventHandler(AppEventNotifier.AppEventType aEventReason)
        {
            try
            {

                switch (aEventReason)
                {
                    case AppEventNotifier.AppEventType.DeviceConnected:
                        this.Enabled = true;
                        break;

                    // Settings changes leave the item as it is. There is no firmware version gate,
                    // unlike the gain and gas items.
                    case AppEventNotifier.AppEventType.DeviceSettingsChanged:
                        break;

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
                            
                // The form is disposed when the using block exits after the dialog closes, and a
                // new one is built for each click.
                using (FirmwareUpdateForm fwUpdateFm = new FirmwareUpdateForm(_AppEventNotifier, _Connector))
                {
                    // ShowDialog blocks until the user closes the form, so menu clicks elsewhere
                    // are held off during the update.
                    fwUpdateFm.ShowDialog();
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
