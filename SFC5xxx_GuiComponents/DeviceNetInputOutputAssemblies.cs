/*
 * Shows and edits which DeviceNet polled I/O consume and produce assembly numbers a connected
 * device uses. ReadFromDevice turns the device's two assembly numbers into combo box indexes, and
 * WriteToDevice turns the selected indexes back into numbers. Consume uses 7, 8, 19 and 20;
 * produce uses 2, 6, 14 and 18; index 0 to 3 follows the item order set in the designer. Each
 * index change swaps in a matching diagram image. Application events and the two buttons decide
 * when reads and writes happen, and a successful read is what enables writing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Melmevan.SHDLC.SFC5xxx;

namespace SFC5xxx_GuiComponents
{
    public partial class DeviceNetInputOutputAssemblies : SFC5xxxPanel
    {
        #region Construction & Destruction
        public DeviceNetInputOutputAssemblies(AppEventNotifier aAppEventNotifier, DeviceConnector aConnector) :
            base(aAppEventNotifier, aConnector)
        {
            // The designer creates the write button disabled, so nothing can be written before a
            // read has succeeded.
            InitializeComponent();
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Layout comes from the docked outer group box and the anchors set in the designer, so
        /// this override leaves resizing to them.
        /// </summary>
        public override void ResizeHandler(object sender, EventArgs e)
        {
        }
        #endregion

        #region Private methods
        private void ReadFromDevice()
        {
            if (_Connector.Connected)
            {
                try
                {
                    // Both boxes are cleared first, so a device value outside the four listed
                    // numbers leaves that box with no selection and, through the change handlers,
                    // no image.
                    _CbxConsume.SelectedIndex = -1;
                    _CbxProduce.SelectedIndex = -1;

                    // For example, a device value of 19 matches the third case and selects index
                    // 2, "Output Assembly 19".
                    switch (((SFC5xxxDeviceBase)_Connector.Device).DeviceNetPolledIoConsAssembly)
                    {
                        case 7:
                            _CbxConsume.SelectedIndex = 0;
                            break;
                        case 8:
                            _CbxConsume.SelectedIndex = 1;
                            break;
                        case 19:
                            _CbxConsume.SelectedIndex = 2;
                            break;
                        case 20:
                            _CbxConsume.SelectedIndex = 3;
                            break;
                    }

                    switch (((SFC5xxxDeviceBase)_Connector.Device).DeviceNetPolledIoProdAssembly)
                    {
                        case 2:
                            _CbxProduce.SelectedIndex = 0;
                            break;
                        case 6:
                            _CbxProduce.SelectedIndex = 1;
                            break;
                        case 14:
                            _CbxProduce.SelectedIndex = 2;
                            break;
                        case 18:
                            _CbxProduce.SelectedIndex = 3;
                            break;
                    }

                    // These are reached only when both reads succeed, so the editing controls open
                    // up only after the current device values are known.
                    _BtnWriteToDevice.Enabled = true;
                    _CbxConsume.Enabled = true;
                    _CbxProduce.Enabled = true;
                    _ErrorProvider.Clear();
                }
                catch (Exception e)
                {
                    // Failures are not rethrown. The controls are locked and the message is shown
                    // as an error mark beside the read button, so callers see no exception.
                    _BtnWriteToDevice.Enabled = false;
                    _CbxConsume.Enabled = false;
                    _CbxProduce.Enabled = false;
                    _ErrorProvider.SetError(_BtnReadFromDevice, e.Message);
                }
            }
        }

        private void WriteToDevice()
        {
            if (_Connector.Connected)
            {
                try
                {
                    // An index of -1 matches no case, so that assembly is not written and the
                    // device keeps its value.
                    switch (_CbxConsume.SelectedIndex)
                    {
                        case 0:
                            ((SFC5xxxDeviceBase)_Connector.Device).DeviceNetPolledIoConsAssembly = 7;
                            break;
                        case 1:
                            ((SFC5xxxDeviceBase)_Connector.Device).DeviceNetPolledIoConsAssembly = 8;
                            break;
                        case 2:
                            ((SFC5xxxDeviceBase)_Connector.Device).DeviceNetPolledIoConsAssembly = 19;
                            break;
                        case 3:
                            ((SFC5xxxDeviceBase)_Connector.Device).DeviceNetPolledIoConsAssembly = 20;
                            break;
                    }

                    // Produce is written after consume, so if the consume write throws, the
                    // produce write never happens.
                    switch (_CbxProduce.SelectedIndex)
                    {
                        case 0:
                            ((SFC5xxxDeviceBase)_Connector.Device).DeviceNetPolledIoProdAssembly = 2;
                            break;
                        case 1:
                            ((SFC5xxxDeviceBase)_Connector.Device).DeviceNetPolledIoProdAssembly = 6;
                            break;
                        case 2:
                            ((SFC5xxxDeviceBase)_Connector.Device).DeviceNetPolledIoProdAssembly = 14;
                            break;
                        case 3:
                            ((SFC5xxxDeviceBase)_Connector.Device).DeviceNetPolledIoProdAssembly = 18;
                            break;
                    }
                }
                catch (Exception e)
                {
                    // Writing stays blocked after a failure until a later successful read enables
                    // it again; the exception then goes to the click handler, which shows it.
                    _BtnWriteToDevice.Enabled = false;
                    throw e;
                }
            }
        }

        private void _CbxBaudrate_Format(object sender, ListControlConvertEventArgs e)
        {
            try
            {
                // Each list item must be the enum itself, since the cast below needs that exact
                // type.
                if (e.ListItem.GetType() != typeof(DeviceNetBaudRates))
                {
                    throw new Exception("DeviceNetConfigPanel._CbxBaudrate_Format: combobox items are not of type DeviceNetBaudRates.");
                }

                // The item is shown by its enum description rather than its raw member name.
                e.Value = EnumHelper.GetDescription((DeviceNetBaudRates)e.ListItem);
            }
            catch (Exception ex)
            {
                // A formatting failure only shows a message box and leaves e.Value unchanged.
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK);
            }
        }

        #endregion

        #region IAppEventHandler Members

        /// <summary>
        /// Only three event types are handled; any other one throws, and the catch below turns that
        /// into a message box.
        /// </summary>
        public override void AppEventHandler(AppEventNotifier.AppEventType aEventReason)
        {
            try
            {
                switch (aEventReason)
                {
                    case AppEventNotifier.AppEventType.DeviceWillDisconnect:
                        // The panel locks before the connection goes away, so no read or write
                        // starts against a device that is leaving.
                        Enabled = false;
                        break;
                    case AppEventNotifier.AppEventType.DeviceSettingsChanged:
                    case AppEventNotifier.AppEventType.DeviceConnected:
                        if (_Connector.Connected)
                        {
                            try
                            {
                                ReadFromDevice();
                                // ReadFromDevice handles its own failures, so the panel is enabled
                                // after this call even when the read failed; the failure shows
                                // through the disabled controls and the error mark.
                                Enabled = true;
                            }
                            catch
                            {
                                Enabled = false;
                            }
                        }
                        break;
                    default:
                        throw new Exception(GetType().Name + ".AppEventHandler: there is not case for the enum '" + aEventReason.ToString() + "'.");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK);
            }
        }

        #endregion

        private void _BtnReadFromDevice_Click(object sender, EventArgs e)
        {
            try
            {
                ReadFromDevice();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK);
            }
        }

        private void _BtnWriteToDevice_Click(object sender, EventArgs e)
        {
            try
            {
                // Exceptions from the write, including the one rethrown after a failed device
                // write, end up in a message box here.
                WriteToDevice();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK);
            }
        }

        private void _CbxConsume_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This runs both for user picks and for indexes set by ReadFromDevice, so the diagram
            // always follows the current selection.
            switch (_CbxConsume.SelectedIndex)
            {
                case 0:
                    _PbxConsume.Image = SFC5xxx_GuiComponents.Properties.Resources.DeviceNetAssembly7;
                    break;
                case 1:
                    _PbxConsume.Image = SFC5xxx_GuiComponents.Properties.Resources.DeviceNetAssembly8;
                    break;
                case 2:
                    _PbxConsume.Image = SFC5xxx_GuiComponents.Properties.Resources.DeviceNetAssembly19;
                    break;
                case 3:
                    _PbxConsume.Image = SFC5xxx_GuiComponents.Properties.Resources.DeviceNetAssembly20;
                    break;
                default:
                    // Index -1, set when a read clears the box or the device value is not listed,
                    // removes the image.
                    _PbxConsume.Image = null;
                    break;
            }
        }

        private void _CbxProduce_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (_CbxProduce.SelectedIndex)
            {
                case 0:
                    // Index 0 to 3 matches produce assemblies 2, 6, 14 and 18, the same order
                    // WriteToDevice uses.
                    _PbxProduce.Image = SFC5xxx_GuiComponents.Properties.Resources.DeviceNetAssembly2;
                    break;
                case 1:
                    _PbxProduce.Image = SFC5xxx_GuiComponents.Properties.Resources.DeviceNetAssembly6;
                    break;
                case 2:
                    _PbxProduce.Image = SFC5xxx_GuiComponents.Properties.Resources.DeviceNetAssembly14;
                    break;
                case 3:
                    _PbxProduce.Image = SFC5xxx_GuiComponents.Properties.Resources.DeviceNetAssembly18;
                    break;
                default:
                    _PbxProduce.Image = null;
                    break;
            }
        }
    }
}
