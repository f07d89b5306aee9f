/*
 * Adds a menu entry that opens a dialog for configuring the user defined medium unit, available
 * from device firmware 1.40 on. Unlike the other entries, it passes no main form to the base
 * class, and it carries a SignalConfigHelper that is handed to every dialog it creates. Connect
 * and settings-change events re-check the firmware, an imminent disconnect disables the item, and
 * unknown events show an error box. Each click creates a new modal dialog and disposes it once the
 * dialog is closed.
 */
using System;
using System.Windows.Forms;

namespace SFC5xxx_GuiComponents
{
    public class UserDefinedMediumUnitMenuItem : SFC5xxxMenuItem
    {
        /// <summary>
        /// Supplied by the caller and only forwarded to the dialog.
        /// </summary>
        private SignalConfigHelper _SignalConfigHelper;

        public UserDefinedMediumUnitMenuItem(AppEventNotifier aAppEventNotifier, DeviceConnector aConnector,
            SignalConfigHelper aSignalConfigHelper) :
            base(aAppEventNotifier, aConnector, "User Defined Medium Unit",
                "Configure the \"User Defined Medium Unit\".", null)
        {
            _SignalConfigHelper = aSignalConfigHelper;
        }

        public override void AppEventHandler(AppEventNotifier.AppEventType aEventReason)
        {
            try
            {
                switch (aEventReason)
                {
                    case AppEventNotifier.AppEventType.DeviceConnected:
                    case AppEventNotifier.AppEventType.DeviceSettingsChanged:
                        // Since device firmware version 1.40
                        if (_Connector.Device.FirmwareVersion.IsEqualToOrNewerThan(1, 40))
                        {
                            this.Enabled = true;
                            this.ToolTipText = "Configure the \"User Defined Medium Unit\".";
                            // Drops the warning icon set by an earlier check against older
                            // firmware.
                            this.Image = null;
                        }
                        else
                        {
                            this.Enabled = false;
                            this.ToolTipText = "Configure the \"User Defined Medium Unit\". (requires firmware version >= v1.40).";
                            ErrorProvider errorProvider = new ErrorProvider();
                            this.Image = errorProvider.Icon.ToBitmap();
                            // The bitmap has already been taken from the icon, so the provider is
                            // released here.
                            errorProvider.Dispose();
                        }
                        break;
                    case AppEventNotifier.AppEventType.DeviceWillDisconnect:
                        // Only the enabled state changes; the tooltip and icon keep their last
                        // values until the next connect or settings change.
                        this.Enabled = false;
                        break;
                    default:
                        throw new Exception(GetType().Name + ".AppEventHandler: there is no case for the enum '" + aEventReason.ToString() + "'.");
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK);
            }
        }

        protected override void ClickEventHandler(object sender, EventArgs e)
        {
            try
            {
                // A new form is built on each click, so the dialog carries no state over from its
                // previous opening.
                using (UserDefinedMediumUnitForm uForm = new UserDefinedMediumUnitForm(_AppEventNotifier, _Connector, _SignalConfigHelper))
                {
                    // Modal without an owner, so it blocks the UI until closed. The form is
                    // disposed after closing.
                    uForm.ShowDialog();
                }
            }
            catch (Exception err)
            {
                // Errors from building or running the dialog are shown here instead of propagating
                // out of the click event.
                MessageBox.Show(err.Message, "Error", MessageBoxButtons.OK);
            }
        }
    }
}
