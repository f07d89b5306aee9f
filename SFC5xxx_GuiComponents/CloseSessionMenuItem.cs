/*
 * A menu item that closes the device session. It passes the notifier, the connector, two texts and
 * an icon to its base. It enables itself when a device connects and disables itself when a
 * disconnect is announced. A click asks the shared connector to disconnect. Exceptions from both
 * handlers are shown in an error dialog instead of being passed on.
 */
namespace SFC5xxx_GuiComponents
{
	using System;
    using System.Windows.Forms;


    public class CloseSessionMenuItem : SFC5xxxMenuItem
    {
        public CloseSessionMenuItem ( AppEventNotifier aAppEventNotifier, DeviceConnector aConnector ) :
        base ( aAppEventNotifier,
               aConnector,
               "Close",
               "Close the current session\n(COM port will be released)",
               Properties.Resources.IconDisconnect,
               null )
        {
            // nothing to do.
        }


        
        /// <summary>
        /// DeviceSettingsChanged leaves Enabled as it is. Any other unlisted event type throws, and
        /// the catch below turns that into a dialog, so an unhandled enum value is reported rather
        /// than ignored.
        /// </summary>
        public override void AppEventHandler ( AppEventNotifier.AppEventType aEventReason )
        {
            try
            {
                switch ( aEventReason )
                {
                    case AppEventNotifier.AppEventType.DeviceConnected:
                        Enabled = true;
                        break;

                    case AppEventNotifier.AppEventType.DeviceWillDisconnect:
                        Enabled = false;
                        break;

                    case AppEventNotifier.AppEventType.DeviceSettingsChanged:
                        break;

                    default:
                        throw new Exception ( GetType().Name + ".AppEventHandler: " + "there is not case for the enum '" + aEventReason.ToString() + "'." );
                }
            }
            catch ( Exception vException )
            {
				MessageBox.Show ( vException.Message, "Error", MessageBoxButtons.OK );
            }
        }



        /// <summary>
        /// Responds to the user's Click on the current menu item
        /// </summary>
        protected override void ClickEventHandler ( object sender, EventArgs e )
        {
			try
			{
				// A failure here is caught and shown to the user, so it does not escape the click
				// handler.
				_Connector.Disconnect();
			}
			catch ( Exception vException )
			{
				MessageBox.Show ( vException.Message, "Error", MessageBoxButtons.OK );
			}
        }
    }
}
