using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Melmevan.SHDLC;
using Melmevan.SHDLC.SFC5xxx;


namespace SFC5xxx_GuiComponents
{
    /// <summary>
    /// SHDLC Configuration panel
    /// </summary>
    public class ShdlcAndAddressConfigPanel : SFC5xxxPanel
    {
        #region Member variables


        /// <summary>
        /// Indicates whether the baudrate setting on the device should be changed, when a new value is choosen in the combo box
        /// </summary>
        private Boolean _ChangeBaudrateOnComboboxChange;


        /// <summary>
        /// Designer components and controls
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The baudrate combo box is filled from the connector's port baudrates on each
        /// ReadFromDevice.
        /// </summary>
        private System.Windows.Forms.ComboBox _CbxDeviceBaudrate;
        private System.Windows.Forms.Button _BtnChangeAddress;
        private System.Windows.Forms.TextBox _TbxDeviceAddress;


        #endregion


        #region Initialization and GUI handling


        /// <summary>
        /// Constructor
        /// </summary>        
        public ShdlcAndAddressConfigPanel(AppEventNotifier aAppEventNotifier, DeviceConnector aConnector) : base(aAppEventNotifier, aConnector)
        {
            InitializeComponent();


            // Init tool tips
            SFC5xxxToolTip toolTip = new SFC5xxxToolTip();
            toolTip.SetToolTip(_CbxDeviceBaudrate, "Available baudrates on device.");
            toolTip.SetToolTip(_TbxDeviceAddress, "Device RS485 address.");
            toolTip.SetToolTip(_BtnChangeAddress, "Changes the SHDLC soft address (available\n" +
                                                  "if no address switches used).");
        }


        /// <summary>
        /// Resize is handled internally
        /// </summary>
        public override void ResizeHandler(Object sender, EventArgs e)
        {
            // Do nothing.
        }


        #endregion


        #region Connection and GUI update handling


        /// <summary>
        /// Enables or disables GUI components and reads the actual device status
        /// </summary>
        private void ReadFromDevice()
        {
            // When nothing is connected, the controls keep their current values and state.
            if (_Connector.Connected)
            {
                // If a device is connected, disable SHDLC controls during the update
                _CbxDeviceBaudrate.Enabled = false;
                // The address button is turned back on below, but only when the device does not
                // use address switches.
                _BtnChangeAddress.Enabled = false;


                // Temporarily disable the baudrate combo box event handler
                _ChangeBaudrateOnComboboxChange = false;


                // Set available baudrates and select actual baudrate
                _CbxDeviceBaudrate.DataSource = _Connector.PortBaudrates;
                // Rebinding DataSource and setting SelectedItem both fire SelectedIndexChanged.
                // The flag cleared just above keeps those events from being taken as user requests
                // to change the baudrate.
                _CbxDeviceBaudrate.SelectedItem = _Connector.Device.GetBaudrate();


                // Make sure that the combobox update is completed, before activating the baudrate update event handler again.
                Application.DoEvents();
                // Application.DoEvents is called first so that queued combo box events are
                // processed while the flag is still false. Re-enabling the flag before that would
                // let them through.
                _ChangeBaudrateOnComboboxChange = true;


                // Enable the baudrate combo box
                _CbxDeviceBaudrate.Enabled = true;


                // Device address: the switches' one when they are used, else the soft one that can be changed here
                _TbxDeviceAddress.Text = _Connector.Device.GetDeviceAddress(_Connector.Device.UseAddressSwitches ? AddressType.Hard : AddressType.Soft).ToString();


                // Address switch handling
                if (_Connector.Device.UseAddressSwitches)
                {
                    // When address switches are in use, the soft address cannot be changed from
                    // here.
                    _TbxDeviceAddress.ReadOnly = true;
                    _BtnChangeAddress.Enabled = false;
                }
                else
                {
                    _TbxDeviceAddress.ReadOnly = false;
                    _BtnChangeAddress.Enabled = true;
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
                    // A settings change, such as a new address, causes a fresh read of baudrate
                    // and address.
                    case AppEventNotifier.AppEventType.DeviceConnected:
                    case AppEventNotifier.AppEventType.DeviceSettingsChanged:
                        ReadFromDevice();
                        this.Enabled = true;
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


        #region SHDLC


        /// <summary>
        /// Event handler for new baudrate selection
        /// </summary>
        private void _CbxDeviceBaudrate_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Do not continue if the baudrate update event handler is not active
                if (!_ChangeBaudrateOnComboboxChange)
                    return;


                // Do not continue if the updated baudrate value equals the actual device baudrate
                if ((int)_CbxDeviceBaudrate.SelectedItem == _Connector.Device.GetBaudrate())
                    return;


                // The write is non-volatile and also changes the PC side, so the user has to
                // confirm before it happens.
                if (MessageBox.Show("Changing the baudrate will change SHDLC baudrate on\n" +
                                    "the device and on the PC. The setting on the device\n" +
                                    "is non-volatile.\n\n" +
                                    "Do you want to change the baudrate?", "Change Baudrate",
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                {
                    // If the updated value should not be written to the device, reset the combo box value.


                    // Temporarily disable the baudrate update handler
                    _ChangeBaudrateOnComboboxChange = false;


                    // Set combo box value
                    _CbxDeviceBaudrate.SelectedItem = _Connector.Device.GetBaudrate();


                    // Make sure that the combobox update is completed, before activating the baudrate update event handler again.
                    Application.DoEvents();
                    // The rollback to the device value is done with the handler suppressed.
                    // Otherwise the reset would trigger this handler again.
                    _ChangeBaudrateOnComboboxChange = true;


                    // Return
                    return;
                }
                // Else : continue and write new value to the device.

                
                // Write new value to device
                _Connector.Device.SetBaudrate((int)_CbxDeviceBaudrate.SelectedValue, true);
            }
            catch (Exception aEx)
            {
                MessageBox.Show(aEx.Message, "Error", MessageBoxButtons.OK);
            }
        }


        /// <summary>
        /// Event handler for device address change
        /// </summary>
        private void _BtnChangeAddress_Click(object sender, EventArgs e)
        {
            // The address text has already passed the 0 to 254 check in the Validating handler. A
            // parse failure here still ends in the message box.
            try
            {
                // Change device address
                _Connector.Device.SetDeviceAddress(AddressType.Soft, Int32.Parse(_TbxDeviceAddress.Text));

                // Notify other panels that the devices settings have been changed
                _AppEventNotifier.SendEvent(AppEventNotifier.AppEventType.DeviceSettingsChanged);
            }
            catch (Exception aEx)
            {
                MessageBox.Show(aEx.Message, "Error", MessageBoxButtons.OK);
            }
        }


        /// <summary>
        /// Event handler that checks if the entered device address is valid and displays a message if not
        /// </summary>
        private void _TbxDeviceAddress_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                // The accepted addresses are 0 to 254. For example, 255 or "abc" are refused, and
                // focus stays in the box.
                int address;


                // Check if the text is a valid integer
                if (!Int32.TryParse(_TbxDeviceAddress.Text, out address))
                    throw new Exception("The entered device address is not a valid integer.");


                // Check address range
                if ((address < 0) || (address > 254))
                    throw new Exception("The entered device address is outside of\n" +
                                        "allowed range [0...254].");


                // Everything fine: let the value be stored in this cell
                e.Cancel = false;
            }
            catch (Exception aEx)
            {
                MessageBox.Show(aEx.Message, "Illegal Device Address", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                // Setting Cancel keeps focus in the text box until a valid address is entered.
                e.Cancel = true;
            }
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
            this._TbxDeviceAddress = new System.Windows.Forms.TextBox();
            this._BtnChangeAddress = new System.Windows.Forms.Button();
            this._CbxDeviceBaudrate = new System.Windows.Forms.ComboBox();
            System.Windows.Forms.Label labelDeviceAddress = new System.Windows.Forms.Label();
            System.Windows.Forms.Label labelBaudrate = new System.Windows.Forms.Label();
            System.Windows.Forms.GroupBox groupBoxSystem = new System.Windows.Forms.GroupBox();
            groupBoxSystem.SuspendLayout();
            this.SuspendLayout();
            // 
            // label4
            // 
            labelDeviceAddress.AutoSize = true;
            labelDeviceAddress.Location = new System.Drawing.Point(6, 58);
            labelDeviceAddress.Name = "label4";
            labelDeviceAddress.Size = new System.Drawing.Size(85, 13);
            labelDeviceAddress.TabIndex = 8;
            labelDeviceAddress.Text = "Device Address:";
            // 
            // label6
            // 
            labelBaudrate.AutoSize = true;
            labelBaudrate.Location = new System.Drawing.Point(6, 23);
            labelBaudrate.Name = "label6";
            labelBaudrate.Size = new System.Drawing.Size(134, 13);
            labelBaudrate.TabIndex = 10;
            labelBaudrate.Text = "RS485 (SHDLC) Baudrate:";
            // 
            // _GbxSystem
            // 
            groupBoxSystem.BackColor = System.Drawing.SystemColors.ControlLightLight;
            groupBoxSystem.Controls.Add(this._TbxDeviceAddress);
            groupBoxSystem.Controls.Add(this._BtnChangeAddress);
            groupBoxSystem.Controls.Add(this._CbxDeviceBaudrate);
            groupBoxSystem.Controls.Add(labelBaudrate);
            groupBoxSystem.Controls.Add(labelDeviceAddress);
            groupBoxSystem.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBoxSystem.Location = new System.Drawing.Point(0, 0);
            groupBoxSystem.Name = "_GbxSystem";
            groupBoxSystem.Size = new System.Drawing.Size(410, 86);
            groupBoxSystem.TabIndex = 0;
            groupBoxSystem.TabStop = false;
            groupBoxSystem.Text = "Communication Interface (SHDLC)";
            // 
            // _TbxDeviceAddress
            // 
            this._TbxDeviceAddress.Location = new System.Drawing.Point(146, 55);
            this._TbxDeviceAddress.Name = "_TbxDeviceAddress";
            this._TbxDeviceAddress.Size = new System.Drawing.Size(33, 20);
            this._TbxDeviceAddress.TabIndex = 19;
            this._TbxDeviceAddress.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._TbxDeviceAddress.Validating += new System.ComponentModel.CancelEventHandler(this._TbxDeviceAddress_Validating);
            // 
            // _BtnChangeAddress
            // 
            this._BtnChangeAddress.Location = new System.Drawing.Point(185, 53);
            this._BtnChangeAddress.Name = "_BtnChangeAddress";
            this._BtnChangeAddress.Size = new System.Drawing.Size(94, 23);
            this._BtnChangeAddress.TabIndex = 18;
            this._BtnChangeAddress.Text = "Change Address";
            this._BtnChangeAddress.UseVisualStyleBackColor = true;
            this._BtnChangeAddress.Click += new System.EventHandler(this._BtnChangeAddress_Click);
            // 
            // _CbxDeviceBaudrate
            // 
            this._CbxDeviceBaudrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._CbxDeviceBaudrate.FormattingEnabled = true;
            this._CbxDeviceBaudrate.Location = new System.Drawing.Point(146, 20);
            this._CbxDeviceBaudrate.Name = "_CbxDeviceBaudrate";
            this._CbxDeviceBaudrate.Size = new System.Drawing.Size(133, 21);
            this._CbxDeviceBaudrate.TabIndex = 17;
            this._CbxDeviceBaudrate.SelectedIndexChanged += new System.EventHandler(this._CbxDeviceBaudrate_SelectedIndexChanged);
            // 
            // ShdlcAndAddressConfigPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(groupBoxSystem);
            this.MinimumSize = new System.Drawing.Size(0, 86);
            this.Name = "ShdlcAndAddressConfigPanel";
            this.Size = new System.Drawing.Size(410, 86);
            groupBoxSystem.ResumeLayout(false);
            groupBoxSystem.PerformLayout();
            this.ResumeLayout(false);
        }


        #endregion
    }
}
