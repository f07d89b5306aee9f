/*
 * An "Open" menu entry that starts a session to a device through the connector, and whose enabled
 * state is the reverse of the device items. It starts enabled, is disabled once a device connects
 * and is enabled again just before a disconnect. That way it is available only when no session is
 * open. A failed connect is reported in a message box, and the menu state stays as it was.
 */
using System;
using System.Windows.Forms;

namespace SFC5xxx_GuiComponents
{
    public class OpenSessionMenuItem : SFC5xxxMenuItem
    {
        //###################################################################################
        //##### public definitions and methods
        //###################################################################################
        #region ########## public definitions and methods ##############################################################

        public OpenSessionMenuItem(AppEventNotifier aAppEventNotifier, DeviceConnector aConnector):
            base(aAppEventNotifier, aConnector, "Open", "Opens a session to \r\nan MFC device which\r\nis connected on a COM\r\nport.", Properties.Resources.IconConnect , null)
        {
            // Enabled from the start, because opening a session is how the application reaches a
            // connected state.
            this.Enabled = true;
        }

        /// <summary>
        /// Uses the same events as the device items with the opposite effect, so Open and the
        /// device items are never enabled at the same time once events flow.
        /// </summary>
        public override void AppEventHandler(AppEventNotifier.AppEventType aEventReason)
        {
            try
            {
                switch (aEventReason)
                {
                    case AppEventNotifier.AppEventType.DeviceConnected:
                        // An open session makes this item unavailable until the next disconnect.
                        this.Enabled = false;
                        break;

                    case AppEventNotifier.AppEventType.DeviceSettingsChanged:
                        break;

                    case AppEventNotifier.AppEventType.DeviceWillDisconnect:
                        // Enabled again before the disconnect completes, so a new session can be
                        // opened afterwards.
                        this.Enabled = true;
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
                // This item only asks the connector to connect. The DeviceConnected event that
                // disables it is not sent from here.
                _Connector.Connect();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK);
            }
        }

        #endregion ########## protected methods ###########################################################################
    }
}
