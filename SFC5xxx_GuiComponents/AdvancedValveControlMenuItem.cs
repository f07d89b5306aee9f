/*
 * Adds a menu entry that opens the advanced valve control window, and enables it only while the
 * connected device passes the firmware check for version 1.40. Application events reach
 * AppEventHandler through the subscription made in the base constructor. Connecting or changing
 * settings re-runs the firmware check, and an imminent disconnect greys the entry out. Clicking
 * the entry shows a single modeless window owned by the main form, and builds a new one only after
 * the old one has been closed and disposed.
 */
using Melmevan.SHDLC;
using Melmevan.SHDLC.SFC5xxx;
using System;
using System.Windows.Forms;

namespace SFC5xxx_GuiComponents
{
    public class AdvancedValveControlMenuItem : SFC5xxxMenuItem
    {
        /// <summary>
        /// The one modeless window instance, kept across clicks; it stays null until the first
        /// click.
        /// </summary>
        private AdvancedValveControlForm _AdvancedValveControlForm = null;


        public AdvancedValveControlMenuItem(AppEventNotifier aAppEventNotifier, DeviceConnector aConnector, MainForm aMainForm) :
            base(aAppEventNotifier, aConnector, "Advanced Valve Control", "Switch between different valve control modes.", null, aMainForm) { }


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
                            this.ToolTipText = "Switch between different valve control modes.";
                            // Clears a warning icon left by an earlier check against older
                            // firmware.
                            this.Image = null;
                        }
                        else
                        {
                            this.Enabled = false;
                            this.ToolTipText = "Switch between different valve control modes (requires firmware version >= v1.40).";
                            ErrorProvider errorProvider = new ErrorProvider();
                            this.Image = errorProvider.Icon.ToBitmap();
                        }
                        break;
                    case AppEventNotifier.AppEventType.DeviceWillDisconnect:
                        this.Enabled = false;
                        break;
                    default:
                        // Any other event type ends up here and is reported through the message
                        // box below instead of propagating into the notifier.
                        throw new Exception(GetType().Name + ".AppEventHandler: there is no case for the enum '" + aEventReason.ToString() + "'.");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK);
            }
        }


        protected override void ClickEventHandler(object sender, EventArgs e)
        {
            try
            {
                // A modeless form that the user has closed is disposed, so a fresh one must be
                // built before it can be shown again.
                if (_AdvancedValveControlForm == null || _AdvancedValveControlForm.IsDisposed)
                {
                    _AdvancedValveControlForm = new AdvancedValveControlForm(_AppEventNotifier, _Connector);
                }
                // If the window is already open, the click does nothing further.
                if (!_AdvancedValveControlForm.Visible)
                {
                    _AdvancedValveControlForm.Show(_MainForm);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK);
            }
        }
    }
}
