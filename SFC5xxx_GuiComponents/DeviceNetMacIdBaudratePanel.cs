/*
 * Shows and edits a device's DeviceNet MAC ID and baud rate in a WinForms panel. ReadFromDevice
 * copies values from the connected device into the numeric box and combobox, and WriteToDevice
 * sends them back when the write button is clicked. The write button stays disabled until a read
 * succeeds. App events drive the panel: a pending disconnect disables it, and a connect or
 * settings change re-reads the values. If that read fails, a full-width notice is shown and the
 * panel is disabled. Errors from events and buttons appear in message boxes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Melmevan.SHDLC.SFC5xxx;

namespace SFC5xxx_GuiComponents
{
    public class DeviceNetMacIdBaudratePanel : SFC5xxxPanel
    {
        public DeviceNetMacIdBaudratePanel(AppEventNotifier aAppEventNotifier, DeviceConnector aConnector) : base(aAppEventNotifier, aConnector)
        {
            InitializeComponent();
            // This runs after InitializeComponent, so the Format handler is already attached; each
            // enum value becomes an item whose text comes from _CbxBaudrate_Format.
            _CbxBaudrate.DataSource = Enum.GetValues(typeof(DeviceNetBaudRates));     
        }

        public override void ResizeHandler(object sender, EventArgs e)
        {  
        }

        private void ReadFromDevice()
        {
            if (_Connector.Connected)
            {
                try
                {
                    // The box only allows 0 to 63, so a device value outside that range makes this
                    // assignment throw and lands in the catch below.
                    _NumUpDownMacId.Value       = ((SFC5xxxDeviceBase)_Connector.Device).DeviceNetMacId;
                    _CbxBaudrate.SelectedItem   = ((SFC5xxxDeviceBase)_Connector.Device).DeviceNetBaudRate;
                    _BtnWriteToDevice.Enabled   = true;
                }
                catch (Exception ex)
                {
                    // A failed read blocks writing, and the exception still goes to the caller,
                    // which decides how to report it.
                    _BtnWriteToDevice.Enabled = false;
                    throw ex;
                }
            }    
        }

        private void WriteToDevice()
        {
            // The numeric value fits in a byte because its range is 0 to 63, and the selected item
            // is a DeviceNetBaudRates value because the list is built from that enum.
            if (_Connector.Connected)
            {
                ((SFC5xxxDeviceBase)_Connector.Device).DeviceNetMacId    = (byte)_NumUpDownMacId.Value;
                ((SFC5xxxDeviceBase)_Connector.Device).DeviceNetBaudRate = (DeviceNetBaudRates)_CbxBaudrate.SelectedItem;
            }
        }

        private void _CbxBaudrate_Format(object sender, ListControlConvertEventArgs e)
        {
            try
            {
                // Any other item type is reported in a message box, and the item keeps its default
                // text.
                if (e.ListItem.GetType() != typeof(DeviceNetBaudRates))
                {
                    throw new Exception("DeviceNetConfigPanel._CbxBaudrate_Format: combobox items are not of type DeviceNetBaudRates.");
                }
                e.Value = EnumHelper.GetDescription((DeviceNetBaudRates)e.ListItem);

            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK);
            }
        }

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
                    case AppEventNotifier.AppEventType.DeviceSettingsChanged:
                        if (_Connector.Connected)
                        {
                            try
                            {
                                // A read that throws is treated as a device without DeviceNet: the
                                // notice covers the controls and the panel is disabled. When not
                                // connected, nothing changes.
                                ReadFromDevice();
                                _LabNoDeviceNet.Visible = false;
                                this.Enabled = true;
                            }
                            catch
                            {
                                _LabNoDeviceNet.Visible = true;
                                // The label was added to the group box last, so it sits behind the
                                // other controls until it is brought to the front.
                                _LabNoDeviceNet.BringToFront();
                                this.Enabled = false;
                            }
                        }
                        break;

                    default:
                        // Unhandled event types end up in the message box below.
                        throw new Exception(this.GetType().Name + ".AppEventHandler: there is not case for the enum '" + aEventReason.ToString() + "'.");
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message, "Error", System.Windows.Forms.MessageBoxButtons.OK);
            }   
        }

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
                WriteToDevice();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK);
            }
        }
        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this._CbxBaudrate = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this._NumUpDownMacId = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this._BtnWriteToDevice = new System.Windows.Forms.Button();
            this._BtnReadFromDevice = new System.Windows.Forms.Button();
            this._LabNoDeviceNet = new System.Windows.Forms.Label();
            System.Windows.Forms.GroupBox loGbxMain = new System.Windows.Forms.GroupBox();
            loGbxMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._NumUpDownMacId)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            loGbxMain.BackColor = System.Drawing.SystemColors.ControlLightLight;
            loGbxMain.Controls.Add(this._CbxBaudrate);
            loGbxMain.Controls.Add(this.label2);
            loGbxMain.Controls.Add(this._NumUpDownMacId);
            loGbxMain.Controls.Add(this.label1);
            loGbxMain.Controls.Add(this._BtnWriteToDevice);
            loGbxMain.Controls.Add(this._BtnReadFromDevice);  
            loGbxMain.Controls.Add(this._LabNoDeviceNet);
            loGbxMain.Dock = System.Windows.Forms.DockStyle.Fill;
            loGbxMain.Location = new System.Drawing.Point(0, 0);
            loGbxMain.Name = "groupBox1";
            loGbxMain.Size = new System.Drawing.Size(972, 54);
            loGbxMain.TabIndex = 0;
            loGbxMain.TabStop = false;
            loGbxMain.Text = "DeviceNet MAC ID && Baudrate Settings";
            // 
            // _CbxBaudrate
            // 
            this._CbxBaudrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._CbxBaudrate.FormattingEnabled = true;
            this._CbxBaudrate.Location = new System.Drawing.Point(209, 23);
            this._CbxBaudrate.Name = "_CbxBaudrate";
            this._CbxBaudrate.Size = new System.Drawing.Size(95, 21);
            this._CbxBaudrate.TabIndex = 24;
            this._CbxBaudrate.Format += new System.Windows.Forms.ListControlConvertEventHandler(this._CbxBaudrate_Format);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(150, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 13);
            this.label2.TabIndex = 23;
            this.label2.Text = "Baudrate:";
            // 
            // _NumUpDownMacId
            // 
            this._NumUpDownMacId.Location = new System.Drawing.Point(59, 24);
            this._NumUpDownMacId.Maximum = new decimal(new int[] {
            63,
            0,
            0,
            0});
            this._NumUpDownMacId.Name = "_NumUpDownMacId";
            this._NumUpDownMacId.Size = new System.Drawing.Size(64, 20);
            this._NumUpDownMacId.TabIndex = 22;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 26);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 13);
            this.label1.TabIndex = 21;
            this.label1.Text = "MAC ID:";
            // 
            // _BtnWriteToDevice
            // 
            this._BtnWriteToDevice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._BtnWriteToDevice.Enabled = false;
            this._BtnWriteToDevice.Location = new System.Drawing.Point(834, 21);
            this._BtnWriteToDevice.Name = "_BtnWriteToDevice";
            this._BtnWriteToDevice.Size = new System.Drawing.Size(119, 23);
            this._BtnWriteToDevice.TabIndex = 20;
            this._BtnWriteToDevice.Text = "Write to Device";
            this._BtnWriteToDevice.UseVisualStyleBackColor = true;
            this._BtnWriteToDevice.Click += new System.EventHandler(this._BtnWriteToDevice_Click);
            // 
            // _BtnReadFromDevice
            // 
            this._BtnReadFromDevice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._BtnReadFromDevice.Location = new System.Drawing.Point(697, 21);
            this._BtnReadFromDevice.Name = "_BtnReadFromDevice";
            this._BtnReadFromDevice.Size = new System.Drawing.Size(119, 23);
            this._BtnReadFromDevice.TabIndex = 19;
            this._BtnReadFromDevice.Text = "Read from Device";
            this._BtnReadFromDevice.UseVisualStyleBackColor = true;
            this._BtnReadFromDevice.Click += new System.EventHandler(this._BtnReadFromDevice_Click);
            //
            // _LabNoDeviceNet
            // 
            this._LabNoDeviceNet.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this._LabNoDeviceNet.Enabled = false;
            this._LabNoDeviceNet.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold,
                System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._LabNoDeviceNet.Location = new System.Drawing.Point(3, 16);
            this._LabNoDeviceNet.Name = "_LabNoDeviceNet";
            this._LabNoDeviceNet.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this._LabNoDeviceNet.Size = new System.Drawing.Size(963, 31);
            this._LabNoDeviceNet.TabIndex = 25;
            this._LabNoDeviceNet.Text = "No DeviceNet device connected!";
            this._LabNoDeviceNet.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this._LabNoDeviceNet.Visible = false;
            // 
            // DeviceNetMacIdBaudratePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(loGbxMain);
            this.MinimumSize = new System.Drawing.Size(0, 54);
            this.Name = "DeviceNetMacIdBaudratePanel";
            this.Size = new System.Drawing.Size(972, 54);
            loGbxMain.ResumeLayout(false);
            loGbxMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._NumUpDownMacId)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        private System.ComponentModel.IContainer components;
        private Button _BtnWriteToDevice;
        private Button _BtnReadFromDevice;
        private NumericUpDown _NumUpDownMacId;
        private Label label1;
        private ComboBox _CbxBaudrate;
        private Label label2;
        private System.Windows.Forms.Label _LabNoDeviceNet;
    }
}
