/*
 * A menu entry labelled "Advanced Settings/Tools" with its own icon that follows the device
 * connection state sent by the app event notifier. AppEventHandler enables the item when a device
 * connects and disables it before the device disconnects. A change of device settings leaves it as
 * it is. Clicking the item does nothing in this class.
 */
using System;
using System.Windows.Forms;

namespace SFC5xxx_GuiComponents
{
    public class AdvancedSettingsAndToolsMenuItem : SFC5xxxMenuItem
    {
        //###################################################################################
        //##### public definitions and methods
        //###################################################################################
        #region ########## public definitions and methods ##############################################################

        public AdvancedSettingsAndToolsMenuItem(AppEventNotifier aAppEventNotifier, DeviceConnector aConnector)
            : base(aAppEventNotifier, aConnector, "Advanced Settings/Tools", "", Properties.Resources.AdvancedSettings, null)
        {
        }

        /// <summary>
        /// Runs for each application event. Any error, including an event type it does not know, is
        /// caught here and shown in a message box, so the method never throws back to the notifier.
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

                    // A change of settings does not affect this item, so it keeps the enabled
                    // state set by the last connect or disconnect event.
                    case AppEventNotifier.AppEventType.DeviceSettingsChanged:
                        break;

                    case AppEventNotifier.AppEventType.DeviceWillDisconnect:
                        this.Enabled = false;
                        break;

                    // Any event type not listed above lands here. The catch below turns it into an
                    // error dialog rather than an exception for the sender.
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
        }

        #endregion ########## protected methods ###########################################################################



    }
}
