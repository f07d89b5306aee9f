/*
 * A "Get Device Error State" menu entry that is enabled while a device is connected and disabled
 * before a disconnect. A settings change leaves it as it is. A click opens a modal form for the
 * device error state on the shared notifier and connector. Errors in either handler are shown in a
 * message box rather than thrown.
 */
using System;
using System.Windows.Forms;

namespace SFC5xxx_GuiComponents
{
    public class GetErrorStateMenuItem : SFC5xxxMenuItem
    {
        //###################################################################################
        //##### public definitions and methods
        //###################################################################################
        #region ########## public definitions and methods ##############################################################

        public GetErrorStateMenuItem(AppEventNotifier aAppEventNotifier, DeviceConnector aConnector)
            : base(aAppEventNotifier, aConnector, "Get Device Error State", "Returns the current\nerror state of the device.", Properties.Resources.IconGetErrorState, null)
        {
        }

        /// <summary>
        /// An unknown event type is turned into an exception and then caught, so the user sees an
        /// error dialog naming the event.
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
                        // The error state item does not depend on settings, so nothing changes
                        // here.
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
                // A new form is created for each click with the same notifier and connector as the
                // menu.
                DeviceErrorStateForm errorStateFm = new DeviceErrorStateForm(_AppEventNotifier, _Connector);
                // ShowDialog blocks until the user closes the error state form.
                errorStateFm.ShowDialog();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK);
            }
        }

        #endregion ########## protected methods ###########################################################################
    }
}
