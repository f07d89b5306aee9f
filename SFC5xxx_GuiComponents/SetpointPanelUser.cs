using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SFC5xxx_GuiComponents
{
    /// <summary>
    /// Flow setpoint source selection panel
    /// </summary>
    public class SetpointPanelUser : SFC5xxxPanel
    {
        #region Member variables

        /// <summary>
        /// indicates whether the setpoint input source can be temporarily selected
        /// </summary>
        public enum SelectionMode { VolatileSelect, PermanentSelect };


        /// <summary>
        /// Requested and actual selection mode
        /// </summary>
        private SelectionMode _RequestedSelectionMode;
        private SelectionMode _SelectionMode;


        /// <summary>
        /// Available setpoint configuration panels
        /// </summary>
        private Dictionary<Melmevan.SHDLC.SFC5xxx.SetpointSource, SetpointConfig> _SetpointConfigPanels;

        /// <summary>
        /// The source's tooltip, set again on each read from the device
        /// </summary>
        private SFC5xxxToolTip _ToolTipSource = new SFC5xxxToolTip();


        /// <summary>
        /// Designer components and controls
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox _CbxSetpointSource;
        private System.Windows.Forms.Label _LblSetpointSource;
        private System.Windows.Forms.Panel _PanelSetpointConfig;


        #endregion


        #region Initialization and GUI handling


        /// <summary>
        /// Constructor
        /// </summary>
        public SetpointPanelUser(AppEventNotifier aAppEventNotifier, DeviceConnector aConnector,
                                       SignalConfigHelper aSignalBufferConfiguration,
                                       Melmevan.SHDLC.SFC5xxx.SetpointSource[] aAvailableSetpoints,
                                       SelectionMode aSelectionMode) : base(aAppEventNotifier, aConnector)
        {
            // The designer controls have to exist before the constructor assigns the data source
            // and selection below.
            InitializeComponent();


            // This is only a request. ReadFromDevice turns it into the active mode, and device
            // firmware not newer than 1.1 always gets PermanentSelect.
            _RequestedSelectionMode = aSelectionMode;


            _CbxSetpointSource.DataSource = aAvailableSetpoints;
            // Clearing the selection leaves no source chosen until ReadFromDevice picks the one
            // the device reports. The SelectedIndexChanged handler returns early on a null item,
            // so nothing is written to the device here.
            _CbxSetpointSource.SelectedIndex = -1;


            // Every source that can reach the lookup in ReadFromDevice needs a key here, or the
            // indexer throws KeyNotFoundException. A null value means that source has no
            // configuration sub-panel and the area stays empty. The digital (SHDLC) source is
            // served by the SetpointConfigDigital panel.
            _SetpointConfigPanels = new Dictionary<Melmevan.SHDLC.SFC5xxx.SetpointSource, SetpointConfig>();
            _SetpointConfigPanels.Add(Melmevan.SHDLC.SFC5xxx.SetpointSource.Shdlc, new SetpointConfigDigital(aAppEventNotifier, aConnector, aSignalBufferConfiguration));
            _SetpointConfigPanels.Add(Melmevan.SHDLC.SFC5xxx.SetpointSource.FunctionGenerator, new SetpointConfigGenerator(aAppEventNotifier, aConnector, aSignalBufferConfiguration));
            _SetpointConfigPanels.Add(Melmevan.SHDLC.SFC5xxx.SetpointSource.AnalogInput, null);
            _SetpointConfigPanels.Add(Melmevan.SHDLC.SFC5xxx.SetpointSource.PWM, null);
            _SetpointConfigPanels.Add(Melmevan.SHDLC.SFC5xxx.SetpointSource.PWMFilt, null);
        }


        /// <summary>
        /// Resize is handled internally
        /// </summary>
        public override void ResizeHandler(object sender, EventArgs e)
        {
            // Do nothing
        }


        #endregion


        #region Connection and GUI update handling


        /// <summary>
        /// Enables or disables GUI components and reads the actual device status
        /// </summary>
        private void ReadFromDevice()
        {
            // When no connection exists this does nothing and the panel keeps its current enabled
            // state.
            if (_Connector.Connected)
            {
                // If no exception occurs, we assume that the device is connected, so enable the panel
                try
                {
                    this.Enabled = true; // Enable the panel in case there was and error before


                    // Determine whether the setpoint selection is allowed to be changed
                    if (_Connector.Device.IsFirmwareOnDeviceNewerThan(1, 1))
                    {
                        // The volatile option is granted only for firmware newer than 1.1.
                        _SelectionMode = _RequestedSelectionMode;
                    }
                    // In case of an older version than V1.1
                    // it is allowed to chang hte source only permanently
                    else
                    {
                        _SelectionMode = SelectionMode.PermanentSelect;
                    }

                    // Show/hide temporary selection
                    // The label and tooltip change with the mode, so the user can see whether a
                    // change survives a device reset.
                    switch (_SelectionMode)
                    {
                        case (SelectionMode.VolatileSelect):
                            _LblSetpointSource.Text = "Setpoint Source (volatile setting)";
                            _ToolTipSource.SetToolTip(_CbxSetpointSource,
                                "Select the setpoint input source here. This setting is\n" +
                                "volatile and will be revertet after the next reset. \n" +
                                "Note: modification of the setpoint configuration of the\n" +
                                "selected setpoint source will persist.");
                            break;

                        case (SelectionMode.PermanentSelect):
                        default:
                            _LblSetpointSource.Text = "Setpoint Source";
                            _ToolTipSource.SetToolTip(_CbxSetpointSource,
                                "Select the setpoint input source here. This setting\n" +
                                "persists after a device reset.");
                            break;
                    }


                    // Refreh actual setpoint source
                    _PanelSetpointConfig.Controls.Clear();
                    
                    // If the MFC source is not supported
                    if (!_CbxSetpointSource.Items.Contains(_Connector.Device.SetpointInputSource))
                    {
                        // The combo box is cleared before throwing, so it never shows a source the
                        // device is not using. The catch below then disables the panel.
                        _CbxSetpointSource.SelectedIndex = -1;
                        throw new Exception("The setpoint input source of the connected MFC is not supported by this software. Contact Melmevan for further advise.\n\n" +
                                    "Source = " + _Connector.Device.SetpointInputSource.ToString());
                    }

                    // Else: setpoint source is supported
                    _CbxSetpointSource.SelectedItem = _Connector.Device.SetpointInputSource;
                    // The device source is known to be in the list at this point, but the lookup
                    // still throws if the dictionary has no entry for it.
                    if (_SetpointConfigPanels[(Melmevan.SHDLC.SFC5xxx.SetpointSource)_CbxSetpointSource.SelectedItem] != null)
                    {
                        _PanelSetpointConfig.Controls.Add(_SetpointConfigPanels[(Melmevan.SHDLC.SFC5xxx.SetpointSource)_CbxSetpointSource.SelectedItem]);
                        _SetpointConfigPanels[(Melmevan.SHDLC.SFC5xxx.SetpointSource)_CbxSetpointSource.SelectedItem].Dock = DockStyle.Fill;
                        _SetpointConfigPanels[(Melmevan.SHDLC.SFC5xxx.SetpointSource)_CbxSetpointSource.SelectedItem].ReadFromDevice();
                    }
                }
                // If an exception occurs, we assume that we cannot communicate with the device, so disable the panel
                catch (Exception aEx)
                {
                    // The exception is rethrown for the caller to report. When the call comes from
                    // AppEventHandler or the selection handler, it ends in a message box.
                    this.Enabled = false;

                    // Don't show the exception message here, because it would be shown every time the application tries to communitace with the device                
                    throw aEx;
                }
            }
        }


        /// <summary>
        /// Enables or disables GUI components and reads the actual device status
        /// </summary>
        public override void AppEventHandler(AppEventNotifier.AppEventType aEventReason)
        {
            try
            {
                switch (aEventReason)
                {
                    case AppEventNotifier.AppEventType.DeviceWillDisconnect:
                        this.Enabled = false;
                        break;

                    case AppEventNotifier.AppEventType.DeviceConnected:
                        // A DeviceConnected event can arrive after the link is already gone. In
                        // that case the panel is left as it is.
                        if (!_Connector.Connected)
                            break;
                        // else: execute common function

                        this.Enabled = true;
                        ReadFromDevice();

                        break;

                    // This is ignored on purpose, since a settings change does not alter the
                    // setpoint source. Any new event type lands in the default branch and shows an
                    // error.
                    case AppEventNotifier.AppEventType.DeviceSettingsChanged:
                        break;

                    default:
                        throw new Exception(GetType().Name + ".AppEventHandler: there is not case for the enum '" + aEventReason.ToString() + "'.");
                }
            }

            catch (Exception aEx)
            {
                MessageBox.Show(aEx.Message, "Error", MessageBoxButtons.OK);
            }
        }


        #endregion


        #region Setpoint source


        /// <summary>
        /// Event handler for new setpoint source selection
        /// </summary>
        private void _CbxSetpointSource_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Assigning SelectedItem inside ReadFromDevice also raises this event. The check
            // against the device's current source stops that from writing the device again and
            // looping back into ReadFromDevice.
            if (_Connector.Connected)
            {
                try
                {
                    // No source selected: nothing to write to the device
                    if (_CbxSetpointSource.SelectedItem == null)
                        return;

                    // If the selected source is equal to the actual source, no action is required
                    if ((Melmevan.SHDLC.SFC5xxx.SetpointSource)_CbxSetpointSource.SelectedItem == (_Connector.Device).SetpointInputSource)
                        return;
                    // else: continue

                    // Update the device and the panel
                    switch (_SelectionMode)
                    {
                        // A volatile write returns to the stored source after a device reset,
                        // while the permanent write below survives it.
                        case (SelectionMode.VolatileSelect):
                            // Update the device
                            _Connector.Device.SetpointInputSourceVolatile = (Melmevan.SHDLC.SFC5xxx.SetpointSource) _CbxSetpointSource.SelectedItem;
                            break;

                        case (SelectionMode.PermanentSelect):
                            // Update the device
                            _Connector.Device.SetpointInputSource = (Melmevan.SHDLC.SFC5xxx.SetpointSource)_CbxSetpointSource.SelectedItem;                            
                            break;

                        default:
                            throw new Exception("SetpointPanelUser._CbxSetpointSource_SelectedIndexChanged: unknown selection mode enum value.");
                    }


                    // read new configuration
                    ReadFromDevice();
                }
                catch (Exception aEx)
                {
                    MessageBox.Show(aEx.Message, "Error", MessageBoxButtons.OK);
                }
            }
        }


        /// <summary>
        /// Shows the descriptions
        /// </summary>
        private void _CbxSetpointSource_Format(object sender, ListControlConvertEventArgs e)
        {
            // Each list item is a SetpointSource enum value, and the box shows its description
            // text instead of the enum name.
            Melmevan.SHDLC.SFC5xxx.SetpointSource actualSetpoint = (Melmevan.SHDLC.SFC5xxx.SetpointSource)e.ListItem;
            e.Value = actualSetpoint.GetDescription();
        }


        #endregion


        #region Component Designer generated code


        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            this._PanelSetpointConfig = new System.Windows.Forms.Panel();
            this._CbxSetpointSource = new System.Windows.Forms.ComboBox();
            this._LblSetpointSource = new System.Windows.Forms.Label();
            System.Windows.Forms.GroupBox groupBoxSetpoint = new System.Windows.Forms.GroupBox();
            groupBoxSetpoint.SuspendLayout();
            this.SuspendLayout();
            // 
            // _GbxSetpoint
            // 
            groupBoxSetpoint.BackColor = System.Drawing.SystemColors.ControlLightLight;
            groupBoxSetpoint.Controls.Add(this._PanelSetpointConfig);
            groupBoxSetpoint.Controls.Add(this._CbxSetpointSource);
            groupBoxSetpoint.Controls.Add(this._LblSetpointSource);
            groupBoxSetpoint.Cursor = System.Windows.Forms.Cursors.Default;
            groupBoxSetpoint.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBoxSetpoint.Location = new System.Drawing.Point(0, 0);
            groupBoxSetpoint.Name = "_GbxSetpoint";
            groupBoxSetpoint.Size = new System.Drawing.Size(676, 70);
            groupBoxSetpoint.TabIndex = 0;
            groupBoxSetpoint.TabStop = false;
            groupBoxSetpoint.Text = "Flow Setpoint";
            // 
            // _PanelSetpointConfig
            // 
            this._PanelSetpointConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this._PanelSetpointConfig.Location = new System.Drawing.Point(172, 11);
            this._PanelSetpointConfig.Name = "_PanelSetpointConfig";
            this._PanelSetpointConfig.Size = new System.Drawing.Size(501, 54);
            this._PanelSetpointConfig.TabIndex = 38;
            // 
            // _CbxSetpointSource
            // 
            this._CbxSetpointSource.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._CbxSetpointSource.FormattingEnabled = true;
            this._CbxSetpointSource.Location = new System.Drawing.Point(10, 38);
            this._CbxSetpointSource.Name = "_CbxSetpointSource";
            this._CbxSetpointSource.Size = new System.Drawing.Size(156, 21);
            this._CbxSetpointSource.TabIndex = 37;
            this._CbxSetpointSource.SelectedIndexChanged += new System.EventHandler(this._CbxSetpointSource_SelectedIndexChanged);
            this._CbxSetpointSource.Format += new System.Windows.Forms.ListControlConvertEventHandler(this._CbxSetpointSource_Format);
            // 
            // _LblSetpointSource
            // 
            this._LblSetpointSource.AutoSize = true;
            this._LblSetpointSource.Location = new System.Drawing.Point(7, 20);
            this._LblSetpointSource.Name = "_LblSetpointSource";
            this._LblSetpointSource.Size = new System.Drawing.Size(159, 13);
            this._LblSetpointSource.TabIndex = 36;
            this._LblSetpointSource.Text = "Setpoint Source (volatile setting)";
            // 
            // SetpointPanelUser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(groupBoxSetpoint);
            this.MinimumSize = new System.Drawing.Size(0, 70);
            this.Name = "SetpointPanelUser";
            this.Size = new System.Drawing.Size(676, 70);
            groupBoxSetpoint.ResumeLayout(false);
            groupBoxSetpoint.PerformLayout();
            this.ResumeLayout(false);
        }


        #endregion
    }
}
