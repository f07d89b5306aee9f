/*
 * A "Factory Reset" menu entry that, after the user confirms, returns the device settings to their
 * delivery state. Like the other device items, it is enabled on connect and disabled before a
 * disconnect. After the reset command and a 500 ms wait, the connector is closed and opened again.
 * A plain device reset does not do this. If anything fails, the connection is closed and left
 * closed.
 */
using System;
using System.Threading;
using System.Windows.Forms;


namespace SFC5xxx_GuiComponents
{
    public class FactoryResetMenuItem : SFC5xxxMenuItem
    {
        //###################################################################################
        //##### public definitions and methods
        //###################################################################################
        #region ########## public definitions and methods ##############################################################


        public FactoryResetMenuItem(AppEventNotifier aAppEventNotifier, DeviceConnector aConnector)
            : base(aAppEventNotifier, aConnector, "Factory Reset", "Resets all settings to factory\ndefaults (delivery state)", Properties.Resources.IconFactoryReset, null)
        {
        }

        /// <summary>
        /// Settings changes do not alter the enabled state. An unknown event type turns into an
        /// error dialog through the catch below.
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
                // Nothing is sent to the device unless the user presses OK. Cancel leaves the
                // click with no effect.
                if (MessageBox.Show("The factory reset will rollback all mofifications since delivery. Do you want to continue?", "Do Factory Reset...?", MessageBoxButtons.OKCancel , MessageBoxIcon.Question) == DialogResult.OK)
                {
                    // Disables the dependent items before the device settings change underneath
                    // them.
                    _AppEventNotifier.SendEvent(AppEventNotifier.AppEventType.DeviceWillDisconnect);
                    _Connector.Device.FactoryReset();
                    // Waits 500 ms for the device after the factory reset, which is longer than
                    // the 300 ms used after a plain reset.
                    Thread.Sleep(500);
                    // A full close and reopen through the connector replaces the direct
                    // DeviceConnected event that the plain reset sends, so the session starts
                    // fresh on the restored settings.
                    _Connector.Disconnect();
                    _Connector.Connect();
                }

            }
            catch (Exception ex)
            {
                // As after a failed device reset, the connection is closed.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK);
                // The failure may happen at any step, including inside Connect, so the connection
                // is closed to leave a known state.
                _Connector.Disconnect(false);
            }
        }

        #endregion ########## protected methods ###########################################################################
    }
}
