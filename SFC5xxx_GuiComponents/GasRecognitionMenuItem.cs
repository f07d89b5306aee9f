/*
 * A "Gas Recognition Tool" menu entry whose availability needs a firmware version that passes a
 * 1.47 check. That threshold is higher than the 1.42 used by the gain and gas parameter items. The
 * main form is handed to the base class, and this is the only item shown here that does so.
 * Clicking the item opens the recognition form without a modal dialog, owned by that main form, so
 * the user can keep using the rest of the application while it is open.
 */
using System;
using System.Windows.Forms;

namespace SFC5xxx_GuiComponents
{
    public class GasRecognitionMenuItem : SFC5xxxMenuItem
    {
        //###################################################################################
        //##### public definitions and methods
        //###################################################################################
        #region ########## public definitions and methods ##############################################################

        public GasRecognitionMenuItem(AppEventNotifier aAppEventNotifier, DeviceConnector aConnector, MainForm aMainForm)
            : base(aAppEventNotifier, aConnector, "Gas Recognition Tool", "Recognizes the gas in the Mass Flow Controller based on the heat conductivity.", null, aMainForm)
        {
        }

        /// <summary>
        /// Runs the version check on connect and on settings changes and disables the item before a
        /// disconnect. Errors and unknown event types are shown in a message box.
        /// </summary>
        public override void AppEventHandler(AppEventNotifier.AppEventType aEventReason)
        {
            try
            {
                switch (aEventReason)
                {
                    case AppEventNotifier.AppEventType.DeviceConnected:
                    case AppEventNotifier.AppEventType.DeviceSettingsChanged:
                        // Matches the "requires firmware version >= v1.47" tooltip. For example,
                        // firmware 1.45 would pass the 1.42 gate of the other items but still
                        // disables this one.
                        if (_Connector.Device.FirmwareVersion.IsEqualToOrNewerThan(1, 47))
                        {
                            this.Enabled = true;
                            this.ToolTipText = "Recognizes the gas in the Mass Flow Controller based on the heat conductivity.";
                            // Clears any warning icon left by a failed check against older
                            // firmware.
                            this.Image = null;
                        }
                        else
                        {
                            // Only the standard error icon of this provider is needed, so it is
                            // disposed once the bitmap copy has been made.
                            ErrorProvider ep = new System.Windows.Forms.ErrorProvider();
                            this.Enabled = false;
                            this.ToolTipText = "Recognizes the gas in the Mass Flow Controller based on the heat conductivity (requires firmware version >= v1.47).";
                            this.Image = ep.Icon.ToBitmap();
                            ep.Dispose();
                        }
                        break;

                    // Only the enabled state changes here. The tooltip and icon are set again on
                    // the next connect.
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
                // The form is not wrapped in using, because it stays open after this method
                // returns.
                GasRecognitionForm sgr = new GasRecognitionForm(_AppEventNotifier, _Connector);
                // Show with an owner returns at once and keeps the form above the main form. A
                // form shown this way disposes itself when it is closed.
                sgr.Show(_MainForm);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK);
            }
        }

        #endregion ########## protected methods ###########################################################################
    }
}
