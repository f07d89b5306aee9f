/*
 * A "Gas Parameter Config" menu entry that is gated on device firmware that passes the 1.42
 * version check. The check runs on connect and again on each settings change. If it passes, the
 * item is enabled with the plain tooltip. If it fails, the item is disabled and shows the standard
 * error icon and a tooltip that names the required version. A click opens the gas parameter form
 * modally on the shared notifier and connector.
 */
using System;
using System.Windows.Forms;

namespace SFC5xxx_GuiComponents
{
    public class GasParameterConfigMenuItem : SFC5xxxMenuItem
    {
        //###################################################################################
        //##### public definitions and methods
        //###################################################################################
        #region ########## public definitions and methods ##############################################################

        public GasParameterConfigMenuItem(AppEventNotifier aAppEventNotifier, DeviceConnector aConnector)
            : base(aAppEventNotifier, aConnector, "Gas Parameter Config", "Configure some parameters of the gas.", null, null)
        {
        }

        /// <summary>
        /// Errors from reading the firmware version or from an unknown event type end in a message
        /// box here.
        /// </summary>
        public override void AppEventHandler(AppEventNotifier.AppEventType aEventReason)
        {
            try
            {
                switch (aEventReason)
                {
                    case AppEventNotifier.AppEventType.DeviceConnected:
                    // Falls through so that a settings change checks the firmware again, just as a
                    // new connection does.
                    case AppEventNotifier.AppEventType.DeviceSettingsChanged:
                        // The threshold agrees with the ">= v1.42" tooltip. For example, version
                        // 1.40 disables the item with the warning icon, and 1.42 enables it.
                        if (_Connector.Device.FirmwareVersion.IsEqualToOrNewerThan(1, 42))
                        {
                            this.Enabled = true;
                            this.ToolTipText = "Configure some parameters of the gas.";
                            // Removes a warning icon that an earlier failed check may have left.
                            this.Image = null;
                        }
                        else
                        {
                            // Used only as a source of the standard error icon, and disposed right
                            // after its bitmap is taken.
                            ErrorProvider ep = new System.Windows.Forms.ErrorProvider();
                            this.Enabled = false;
                            this.ToolTipText = "Configure some parameters of the gas (requires firmware version >= v1.42).";
                            // ToBitmap gives an independent image, so disposing the provider on
                            // the next line does not clear the menu image.
                            this.Image = ep.Icon.ToBitmap();
                            ep.Dispose();
                        }
                        break;

                    // The item is only disabled before a disconnect. The tooltip and image are
                    // reset on the next connect.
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
                // The using block disposes the config form once the modal dialog returns.
                using (GasParameterConfigForm gasParamCfgFm = new GasParameterConfigForm(_AppEventNotifier, _Connector))
                {
                    gasParamCfgFm.ShowDialog();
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
