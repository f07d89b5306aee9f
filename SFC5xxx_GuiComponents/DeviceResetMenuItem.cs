/*
 * A "Reset" menu entry that restarts the connected device and then lets the application carry on
 * with the same connection. The item is enabled on connect and disabled before a disconnect. A
 * click takes the application through the disconnect state, resets the device, waits, reads it
 * again and then announces the reconnect. If any step fails, the user is told and the connector
 * closes the connection.
 */
using System;
using System.Threading;
using System.Windows.Forms;

namespace SFC5xxx_GuiComponents
{
    public class DeviceResetMenuItem: SFC5xxxMenuItem
    {
        //###################################################################################
        //##### public definitions and methods
        //###################################################################################
        #region ########## public definitions and methods ##############################################################

        public DeviceResetMenuItem(AppEventNotifier aAppEventNotifier, DeviceConnector aConnector)
            : base(aAppEventNotifier, aConnector, "Reset", "Reset the connected MFC device\n(same behaviour as power-reset).", Properties.Resources.IconDeviceReset, null)
        {
        }

        /// <summary>
        /// Reacts only to connect and pre-disconnect events. An unknown event type raises an error
        /// that is shown in a message box instead of being thrown.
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
                // Announcing the disconnect first makes every listening item disable itself, this
                // one included, before the device goes through reset.
                _AppEventNotifier.SendEvent(AppEventNotifier.AppEventType.DeviceWillDisconnect);
                // Processes the pending window messages so the disabled menu state can paint
                // before the thread blocks in Reset and Sleep.
                Application.DoEvents();
                _Connector.Device.Reset();
                // Gives the device 300 ms after the reset before it is addressed again.
                Thread.Sleep(300);
                // The serial number is read and not used. If this read throws, DeviceConnected is
                // never sent and the catch below closes the connection.
                string snr = _Connector.Device.SerialNumber;
                // Re-enables the items that were disabled above and reuses the existing connection
                // rather than calling Connect.
                _AppEventNotifier.SendEvent(AppEventNotifier.AppEventType.DeviceConnected);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Reset failed:\n" + ex.Message + "\n\nConnection to device will be closed!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Any failure ends with the connection closed, because the items were already
                // disabled and the device may not have come back.
                _Connector.Disconnect(false);
            }
        }

        #endregion ########## protected methods ###########################################################################
    }
}
