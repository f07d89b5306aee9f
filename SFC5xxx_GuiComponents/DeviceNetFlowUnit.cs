/*
 * Lets the user view and change the flow unit of the connected device by mapping its user defined
 * medium unit (a prefix, unit and timebase triple) to and from a fixed list of choices in a
 * drop-down. ReadFromDevice reads the triple, stores the matching choice in _EngUnit and shows its
 * description. The drop-down's selection handler overwrites _EngUnit, and WriteToDevice turns
 * _EngUnit back into a triple and sends a settings-changed event. AppEventHandler reads on connect
 * and after a settings change, and disables the panel before a disconnect. The write button stays
 * disabled until a read has succeeded.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Melmevan.SHDLC;
using Melmevan.SHDLC.SFC5xxx;

namespace SFC5xxx_GuiComponents
{
    public class DeviceNetFlowUnit : SFC5xxxPanel
    {
        #region Private fields

        /// <summary>
        /// Only passed on to the user defined medium unit dialog that the link opens.
        /// </summary>
        private SignalConfigHelper _SignalConfigHelper;
        /// <summary>
        /// The current choice, shared by read, write and the drop-down: ReadFromDevice sets it from
        /// the device, the selection handler sets it from the user's pick, and WriteToDevice sends
        /// whatever it holds at that moment.
        /// </summary>
        private DeviceNetEngUnit   _EngUnit;

        #endregion

        #region Constructor

        public DeviceNetFlowUnit(AppEventNotifier aAppEventNotifier, DeviceConnector aConnector, SignalConfigHelper aSignalConfigHelper)
            : base(aAppEventNotifier, aConnector)
        {
            InitializeComponent();

            _SignalConfigHelper = aSignalConfigHelper;

            // Enum.GetValues lists the choices in the declaration order of DeviceNetEngUnit; the
            // Format handler then shows each value as its description text.
            _CbxDeviceNetEngUnit.DataSource = Enum.GetValues(typeof(DeviceNetEngUnit));
        }

        #endregion

        #region Information Panel Implementation

        /// <summary>
        /// Nothing to do on resize, since the group box is docked to fill the panel and both
        /// buttons are anchored top-right.
        /// </summary>
        public override void ResizeHandler(object sender, EventArgs e)
        {
        }

        #endregion

        /// <summary>
        /// When not connected this does nothing, so _EngUnit and the write button keep their
        /// previous state.
        /// </summary>
        private void ReadFromDevice()
        {
            if (_Connector.Connected == true)
            {
                try
                {
                    MediumUnit iUserDefinedMediumUnit = _Connector.Device.UserDefinedMediumUnit;

                    // Starts as Unkown, so a triple that matches none of the checks below ends as
                    // Unkown. The triples in the checks are all distinct, so at most one can
                    // match; for example milli, standardLiter and perMinute gives Sccm.
                    _EngUnit = DeviceNetEngUnit.Unkown;

                    if ((iUserDefinedMediumUnit.Prefix        == UnitPrefix.milli) &&
                        (iUserDefinedMediumUnit.Unit          == Unit.standardLiter) &&
                        (iUserDefinedMediumUnit.Timebase      == UnitTimebase.perMinute))
                    {
                        _EngUnit = DeviceNetEngUnit.Sccm;
                    }
                    if ((iUserDefinedMediumUnit.Prefix        == UnitPrefix.none) &&
                        (iUserDefinedMediumUnit.Unit          == Unit.standardLiter) &&
                        (iUserDefinedMediumUnit.Timebase      == UnitTimebase.perMinute))
                    {
                        _EngUnit = DeviceNetEngUnit.Slm;
                    }
                    if ((iUserDefinedMediumUnit.Prefix        == UnitPrefix.none) &&
                        (iUserDefinedMediumUnit.Unit          == Unit.liter) &&
                        (iUserDefinedMediumUnit.Timebase      == UnitTimebase.perSecond))
                    {
                        _EngUnit = DeviceNetEngUnit.Ls;
                    }
                    if ((iUserDefinedMediumUnit.Prefix        == UnitPrefix.milli) &&
                        (iUserDefinedMediumUnit.Unit          == Unit.liter) &&
                        (iUserDefinedMediumUnit.Timebase      == UnitTimebase.perSecond))
                    {
                        _EngUnit = DeviceNetEngUnit.mLs;
                    }
                    if ((iUserDefinedMediumUnit.Prefix        == UnitPrefix.milli) &&
                        (iUserDefinedMediumUnit.Unit          == Unit.liter) &&
                        (iUserDefinedMediumUnit.Timebase      == UnitTimebase.perMinute))
                    {
                        _EngUnit = DeviceNetEngUnit.mLm;
                    }
                    if ((iUserDefinedMediumUnit.Prefix        == UnitPrefix.milli) &&
                        (iUserDefinedMediumUnit.Unit          == Unit.liter) &&
                        (iUserDefinedMediumUnit.Timebase      == UnitTimebase.perHour))
                    {
                        _EngUnit = DeviceNetEngUnit.mLh;
                    }
                    if ((iUserDefinedMediumUnit.Prefix        == UnitPrefix.none) &&
                        (iUserDefinedMediumUnit.Unit          == Unit.liter) &&
                        (iUserDefinedMediumUnit.Timebase      == UnitTimebase.perMinute))
                    {
                        _EngUnit = DeviceNetEngUnit.Lm;
                    }
                    if ((iUserDefinedMediumUnit.Prefix        == UnitPrefix.none) &&
                        (iUserDefinedMediumUnit.Unit          == Unit.liter) &&
                        (iUserDefinedMediumUnit.Timebase      == UnitTimebase.perHour))
                    {
                        _EngUnit = DeviceNetEngUnit.Lh;
                    }
                    if ((iUserDefinedMediumUnit.Prefix        == UnitPrefix.none) &&
                        (iUserDefinedMediumUnit.Unit          == Unit.percent) &&
                        (iUserDefinedMediumUnit.Timebase      == UnitTimebase.none))
                    {
                        _EngUnit = DeviceNetEngUnit.Percent;
                    }
                    if ((iUserDefinedMediumUnit.Prefix        == UnitPrefix.none) &&
                        (iUserDefinedMediumUnit.Unit          == Unit.None) &&
                        (iUserDefinedMediumUnit.Timebase      == UnitTimebase.none))
                    {
                        _EngUnit = DeviceNetEngUnit.Counts;
                    }
                    if ((iUserDefinedMediumUnit.Prefix        == UnitPrefix.none_use_cal_unit) &&
                        (iUserDefinedMediumUnit.Unit          == Unit.none_use_cal_unit) &&
                        (iUserDefinedMediumUnit.Timebase      == UnitTimebase.none_use_cal_unit))
                    {
                        _EngUnit = DeviceNetEngUnit.UseCalibUnit;
                    }

                    // Only the displayed text is set here, because _EngUnit already holds the
                    // matched value; a write right after a read therefore sends back the same
                    // triple.
                    _CbxDeviceNetEngUnit.Text = EnumHelper.GetDescription(_EngUnit);

                    // Writing is allowed only once a read has succeeded. On failure the catch
                    // turns writing off again before passing the exception on, and the caller then
                    // shows it.
                    _BtnWriteToDevice.Enabled = true;
                }
                catch (Exception ex)
                {
                    _BtnWriteToDevice.Enabled = false;
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Each case builds the same triple that ReadFromDevice matches for that choice, so reading
        /// and writing map the units the same way in both directions.
        /// </summary>
        private void WriteToDevice()
        {
            if (_Connector.Connected == true)
            {
                switch (_EngUnit)
                {
                    // Unkown writes nothing to the device; after the prompt, control still reaches
                    // the settings-changed event below, as it does for the other cases.
                    case DeviceNetEngUnit.Unkown:
                        MessageBox.Show("Please select a valid DeviceNet unit!",
                                        EnumHelper.GetDescription(_EngUnit),
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Asterisk);
                        break;

                    case DeviceNetEngUnit.Sccm:
                        _Connector.Device.UserDefinedMediumUnit = new MediumUnit(prefix: UnitPrefix.milli, unit: Unit.standardLiter, timebase: UnitTimebase.perMinute);
                        break;
                        
                    case DeviceNetEngUnit.Slm:
                        _Connector.Device.UserDefinedMediumUnit = new MediumUnit(prefix: UnitPrefix.none, unit: Unit.standardLiter, timebase: UnitTimebase.perMinute);
                        break;
                        
                    case DeviceNetEngUnit.Ls:
                        _Connector.Device.UserDefinedMediumUnit = new MediumUnit(prefix: UnitPrefix.none, unit: Unit.liter, timebase: UnitTimebase.perSecond);
                        break;
                        
                    case DeviceNetEngUnit.mLs:
                        _Connector.Device.UserDefinedMediumUnit = new MediumUnit(prefix: UnitPrefix.milli, unit: Unit.liter, timebase: UnitTimebase.perSecond);
                        break;
                        
                    case DeviceNetEngUnit.mLm:
                        _Connector.Device.UserDefinedMediumUnit = new MediumUnit(prefix: UnitPrefix.milli, unit: Unit.liter, timebase: UnitTimebase.perMinute);
                        break;
                        
                    case DeviceNetEngUnit.mLh:
                        _Connector.Device.UserDefinedMediumUnit = new MediumUnit(prefix: UnitPrefix.milli, unit: Unit.liter, timebase: UnitTimebase.perHour);
                        break;
                        
                    case DeviceNetEngUnit.Lm:
                        _Connector.Device.UserDefinedMediumUnit = new MediumUnit(prefix: UnitPrefix.none, unit: Unit.liter, timebase: UnitTimebase.perMinute);
                        break;
                        
                    case DeviceNetEngUnit.Lh:
                        _Connector.Device.UserDefinedMediumUnit = new MediumUnit(prefix: UnitPrefix.none, unit: Unit.liter, timebase: UnitTimebase.perHour);
                        break;
                        
                    case DeviceNetEngUnit.Percent:
                        _Connector.Device.UserDefinedMediumUnit = new MediumUnit(prefix: UnitPrefix.none, unit: Unit.percent, timebase: UnitTimebase.none);
                        break;
                        
                    case DeviceNetEngUnit.Counts:
                        _Connector.Device.UserDefinedMediumUnit = new MediumUnit(prefix: UnitPrefix.none, unit: Unit.None, timebase: UnitTimebase.none);
                        break;
                        
                    case DeviceNetEngUnit.UseCalibUnit:
                        _Connector.Device.UserDefinedMediumUnit = new MediumUnit(prefix: UnitPrefix.none_use_cal_unit, unit: Unit.none_use_cal_unit, timebase: UnitTimebase.none_use_cal_unit);
                        break;
                        
                    // Reached only by a value outside the declared members; the exception goes up
                    // to the write button's click handler, which shows it.
                    default:
                        throw new ApplicationException("Unkown DevieNet Unit");
                }


                // Tells other listeners that the device settings changed; AppEventHandler handles
                // this event type by reading the unit back from the device.
                _AppEventNotifier.SendEvent(AppEventNotifier.AppEventType.DeviceSettingsChanged);
            }
        }

        #region Events

        /// <summary>
        /// Shows a DeviceNetBaudRates item by its description; an item of any other type raises an
        /// exception, which is caught here and shown in a message box.
        /// </summary>
        private void _CbxBaudrate_Format(object sender, ListControlConvertEventArgs e)
        {
            try
            {
                if (e.ListItem.GetType() != typeof(DeviceNetBaudRates))
                {
                    throw new Exception("DeviceNetConfigPanel._CbxBaudrate_Format: combobox items are not of type DeviceNetBaudRates.");
                }
                else
                {
                    e.Value = EnumHelper.GetDescription((DeviceNetBaudRates)e.ListItem);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Before a disconnect the panel is disabled. On connect or a settings change it re-reads
        /// the unit and enables itself; if the read fails, it puts the error on the read button and
        /// stays disabled. Any other event type throws, and the outer catch shows the message.
        /// </summary>
        public override void AppEventHandler(AppEventNotifier.AppEventType aEventReason)
        {
            try
            {
                switch (aEventReason)
                {
                    case AppEventNotifier.AppEventType.DeviceWillDisconnect:
                        Enabled = false;
                        break;

                    case AppEventNotifier.AppEventType.DeviceConnected:
                    case AppEventNotifier.AppEventType.DeviceSettingsChanged:
                        // When not connected, the panel's Enabled state is left as it was.
                        if (_Connector.Connected == true)
                        {
                            try
                            {
                                ReadFromDevice();
                                Enabled = true;
                                // Removes an error mark left on the read button by an earlier
                                // failed read.
                                _ErrorProvider.Clear();
                            }
                            catch (Exception ex)
                            {
                                _ErrorProvider.SetError(_BtnReadFromDevice, ex.Message);
                                Enabled = false;
                            }
                        }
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

        /// <summary>
        /// Read errors, including the one passed on by ReadFromDevice, are shown in a message box.
        /// </summary>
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

        /// <summary>
        /// Write errors, including the exception for an undeclared value, are shown in a message
        /// box.
        /// </summary>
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

        #endregion

        /// <summary>
        /// The choices offered in the drop-down. Each Description text is what the drop-down shows,
        /// and it is also the caption of the Unkown prompt. The declaration order sets the order of
        /// the list.
        /// </summary>
        private enum DeviceNetEngUnit
        {
            [System.ComponentModel.Description("Unknown Unit / No DeviceNet ENGUNIT")]
            Unkown,

            [System.ComponentModel.Description("1400h: SCCM - standard cubic centimeter per minute")]
            Sccm,

            [System.ComponentModel.Description("1401h: SLM - standard liter per minute")]
            Slm,

            [System.ComponentModel.Description("1406h: L/s - liter per second")]
            Ls,

            [System.ComponentModel.Description("1407h: mL/s - milliliter per second")]
            mLs,

            [System.ComponentModel.Description("1411h: mL/m - milliliter per minute")]
            mLm,

            [System.ComponentModel.Description("1412h: mL/h - milliliter per hour")]
            mLh,

            [System.ComponentModel.Description("1413h: L/m - liter per minute")]
            Lm,

            [System.ComponentModel.Description("1414h: L/h - liter per hour")]
            Lh,

            [System.ComponentModel.Description("1007h: % - percent")]
            Percent,

            [System.ComponentModel.Description("1001h: 0 .. 65535 - counts")]
            Counts,

            [System.ComponentModel.Description("1000h: unspecified / use the calibration unit")]
            UseCalibUnit,
        }

        /// <summary>
        /// Casts each list item directly, so the drop-down must hold only DeviceNetEngUnit values,
        /// as the constructor sets up.
        /// </summary>
        private void _CbxDeviceNetEngUnit_Format(object sender, ListControlConvertEventArgs e)
        {
            e.Value = EnumHelper.GetDescription((DeviceNetEngUnit)e.ListItem);
        }

        private void _CbxDeviceNetEngUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A pick only changes _EngUnit; nothing reaches the device until the write button is
            // clicked.
            _EngUnit = (DeviceNetEngUnit)_CbxDeviceNetEngUnit.SelectedItem;
        }

        /// <summary>
        /// Opens the user defined medium unit dialog modally, and the using block disposes it once
        /// the dialog closes.
        /// </summary>
        private void _LnkUserDefinedMediumUnit_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            using (UserDefinedMediumUnitForm iUserDefinedMediumUnitForm = new UserDefinedMediumUnitForm(_AppEventNotifier, _Connector, _SignalConfigHelper))
            {
                iUserDefinedMediumUnitForm.ShowDialog();
            }
        }

        #region Generated Code

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox _CbxDeviceNetEngUnit;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Button _BtnWriteToDevice;
        private System.Windows.Forms.Button _BtnReadFromDevice;
        private System.Windows.Forms.LinkLabel _LnkUserDefinedMediumUnit;

        /// <summary>
        /// Disposes the designer's component container, if one was created, and then the base
        /// panel.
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
        /// Designer layout. The write button starts disabled, and the drop-down is a DropDownList,
        /// so only listed choices can be picked; its Format and SelectedIndexChanged handlers are
        /// wired up here.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this._LnkUserDefinedMediumUnit = new System.Windows.Forms.LinkLabel();
            this._BtnWriteToDevice = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this._BtnReadFromDevice = new System.Windows.Forms.Button();
            this._CbxDeviceNetEngUnit = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this._LnkUserDefinedMediumUnit);
            this.groupBox5.Controls.Add(this._BtnWriteToDevice);
            this.groupBox5.Controls.Add(this.label5);
            this.groupBox5.Controls.Add(this._BtnReadFromDevice);
            this.groupBox5.Controls.Add(this._CbxDeviceNetEngUnit);
            this.groupBox5.Controls.Add(this.label4);
            this.groupBox5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox5.Location = new System.Drawing.Point(0, 0);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(972, 79);
            this.groupBox5.TabIndex = 39;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "DeviceNet Flow Unit";
            // 
            // _LnkUserDefinedMediumUnit
            // 
            this._LnkUserDefinedMediumUnit.AutoSize = true;
            this._LnkUserDefinedMediumUnit.BackColor = System.Drawing.Color.White;
            this._LnkUserDefinedMediumUnit.Location = new System.Drawing.Point(201, 52);
            this._LnkUserDefinedMediumUnit.Name = "_LnkUserDefinedMediumUnit";
            this._LnkUserDefinedMediumUnit.Size = new System.Drawing.Size(134, 13);
            this._LnkUserDefinedMediumUnit.TabIndex = 43;
            this._LnkUserDefinedMediumUnit.TabStop = true;
            this._LnkUserDefinedMediumUnit.Text = "User Defined Medium Unit.";
            this._LnkUserDefinedMediumUnit.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._LnkUserDefinedMediumUnit_LinkClicked);
            // 
            // _BtnWriteToDevice
            // 
            this._BtnWriteToDevice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._BtnWriteToDevice.Enabled = false;
            this._BtnWriteToDevice.Location = new System.Drawing.Point(831, 42);
            this._BtnWriteToDevice.Name = "_BtnWriteToDevice";
            this._BtnWriteToDevice.Size = new System.Drawing.Size(119, 23);
            this._BtnWriteToDevice.TabIndex = 42;
            this._BtnWriteToDevice.Text = "Write to Device";
            this._BtnWriteToDevice.UseVisualStyleBackColor = true;
            this._BtnWriteToDevice.Click += new System.EventHandler(this._BtnWriteToDevice_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 26);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(54, 13);
            this.label5.TabIndex = 41;
            this.label5.Text = "Flow Unit:";
            // 
            // _BtnReadFromDevice
            // 
            this._BtnReadFromDevice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._BtnReadFromDevice.Location = new System.Drawing.Point(694, 42);
            this._BtnReadFromDevice.Name = "_BtnReadFromDevice";
            this._BtnReadFromDevice.Size = new System.Drawing.Size(119, 23);
            this._BtnReadFromDevice.TabIndex = 41;
            this._BtnReadFromDevice.Text = "Read from Device";
            this._BtnReadFromDevice.UseVisualStyleBackColor = true;
            this._BtnReadFromDevice.Click += new System.EventHandler(this._BtnReadFromDevice_Click);
            // 
            // _CbxDeviceNetEngUnit
            // 
            this._CbxDeviceNetEngUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this._CbxDeviceNetEngUnit.FormattingEnabled = true;
            this._CbxDeviceNetEngUnit.Location = new System.Drawing.Point(66, 23);
            this._CbxDeviceNetEngUnit.Name = "_CbxDeviceNetEngUnit";
            this._CbxDeviceNetEngUnit.Size = new System.Drawing.Size(277, 21);
            this._CbxDeviceNetEngUnit.TabIndex = 40;
            this._CbxDeviceNetEngUnit.SelectedIndexChanged += new System.EventHandler(this._CbxDeviceNetEngUnit_SelectedIndexChanged);
            this._CbxDeviceNetEngUnit.Format += new System.Windows.Forms.ListControlConvertEventHandler(this._CbxDeviceNetEngUnit_Format);
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(6, 52);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(334, 16);
            this.label4.TabIndex = 39;
            this.label4.Text = "The DeviceNet Flow Unit is linked to the";
            // 
            // DeviceNetFlowUnit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(this.groupBox5);
            this.MinimumSize = new System.Drawing.Size(0, 79);
            this.Name = "DeviceNetFlowUnit";
            this.Size = new System.Drawing.Size(972, 79);
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
