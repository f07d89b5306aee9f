/*
 * Shows a panel where the user enters a digital flow setpoint and chooses whether it persists
 * after a power reset, and writes both to the connected device. Values come in through
 * ReadFromDevice, which runs on the DeviceConnected event and on ConfigChanged of the shared
 * SignalConfigHelper. It fills the checkbox, the setpoint text in the helper's current scaling and
 * the range label, and it disables the panel if a read fails. The Set button and the Enter key
 * both write through WriteToDevice with that same scaling. Toggling the checkbox sends a new
 * SetpointDigitalConfig at once, and errors raised in the event handlers are shown in a message
 * box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Melmevan.SHDLC;
using Melmevan.SHDLC.SFC5xxx;
using ZedGraph;
using Label = System.Windows.Forms.Label;

namespace SFC5xxx_GuiComponents
{
    /// <summary>
    /// The SetpointConfigDigital shows the setpoint box to configure the requested digital setpoint and 
    /// whether it should be persist or not. Furthermore it reads the current setpoint configuration if 
    /// it gets a DeviceConnected event from the AppEventNotifier.
    /// </summary>
    public class SetpointConfigDigital : SetpointConfig
    {
        /// <summary>
        /// Shared signal configuration that supplies the scaling for both reading and writing the
        /// setpoint, plus the full-scale value and unit text shown in the range label.
        /// </summary>
        SignalConfigHelper _SignalBufferConfiguration;
        private IContainer components;
        private Button _BtnSet;
        private CheckBox _CbxSetpointPersist;
        private TextBox _TbxDigitalSetpoint;
        private Label _LblRangeAndUnit;

        //_____ M E T H O D S ______________________________________________________________

        /// <summary>
        /// The constructor of the class.
        /// </summary>
        /// <param name="aAppEventNotifier">A reference to the main applications event notifier.</param>
        /// <param name="aConnector">A reference to the connector object.</param>
        public SetpointConfigDigital(AppEventNotifier aAppEventNotifier, DeviceConnector aConnector, SignalConfigHelper aSignalBufferConfiguration)
            : base(aAppEventNotifier, aConnector)
        {
            InitializeComponent();

            // Stored before subscribing, so a ConfigChanged raised right after subscription finds
            // the helper already set when ReadFromDevice uses it.
            _SignalBufferConfiguration = aSignalBufferConfiguration;
            // subscribe to the ConfigChanged event of the buffer configuration
            _SignalBufferConfiguration.ConfigChanged += _SignalBufferConfiguration_ConfigChanged;

            SFC5xxxToolTip tt = new SFC5xxxToolTip();
            tt.SetToolTip(_TbxDigitalSetpoint, "Digital setpoint to set. The allowed range depends\non the selected scaling:\n");
            tt.SetToolTip(_BtnSet, "Write the setpoint to the MFC.");
            tt.SetToolTip(_CbxSetpointPersist, "If checked, the setpoint persists after\na power-reset. If unchecked, the setpoint\nwill be 0 after a reset.");

        }

        public override void ResizeHandler(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Only DeviceConnected triggers a read; DeviceWillDisconnect and DeviceSettingsChanged are
        /// accepted without action, and any other value throws, which the catch below reports the
        /// same way as a failed read.
        /// </summary>
        public override void AppEventHandler(AppEventNotifier.AppEventType aEventReason)
        {
            try
            {
                switch (aEventReason)
                {
                    case AppEventNotifier.AppEventType.DeviceConnected:
                        ReadFromDevice();
                        break;
                    case AppEventNotifier.AppEventType.DeviceWillDisconnect:
                        break;
                    case AppEventNotifier.AppEventType.DeviceSettingsChanged:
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
        /// Does nothing when no device is connected, so the controls keep their previous values.
        /// Otherwise it reads the persistence flag, the setpoint and the range; if any read throws,
        /// the panel is disabled and the exception is rethrown for the caller to show.
        /// </summary>
        public override void ReadFromDevice()
        {
            if (_Connector.Connected)
            {
                try
                {
                    // Assigning Checked raises CheckedChanged when the value differs, which sends
                    // the same persistence flag back to the device through
                    // _CbxSetpointPersist_CheckedChanged.
                    _CbxSetpointPersist.Checked = _Connector.Device.SetpointDigitalConfiguration.SetpointPersist;

                    // G6 keeps six significant digits, e.g. 12.3456789 shows as 12.3457; the value
                    // is in the scaling that WriteToDevice later uses, so a read followed by Set
                    // writes back an equal value up to that rounding.
                    _TbxDigitalSetpoint.Text = _Connector.Device.GetSetpoint(_SignalBufferConfiguration.Scaling).ToString("G6");

                    // G5 keeps five significant digits, so a full scale of 1.23456789 gives a
                    // label like '0 ... 1.2346 [unit]'.
                    _LblRangeAndUnit.Text = "0 ... " + _SignalBufferConfiguration.CurrentFlowFullscale.ToString("G5") + " [" + _SignalBufferConfiguration.CurrentFlowUnitString + "]";

                    // Re-enables the panel after an earlier failed read disabled it.
                    Enabled = true;
                }
                catch (Exception ex)
                {
                    Enabled = false;
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Re-reads when the shared helper's configuration changes, so the text box and range label
        /// follow the new scaling and unit.
        /// </summary>
        private void _SignalBufferConfiguration_ConfigChanged(object sender, EventArgs e)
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

        private void WriteToDevice()
        {
            // float.Parse uses the current culture and throws on text it cannot read; both callers
            // catch that and show it. The value is passed on as typed, with no range check in this
            // panel.
            _Connector.Device.SetSetpoint(float.Parse(_TbxDigitalSetpoint.Text), _SignalBufferConfiguration.Scaling);
        }

        private void _BtnSet_Click(object sender, EventArgs e)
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

        /// <summary>
        /// Setting Cancel to true keeps focus in the text box until it holds a parsable float; only
        /// the format is checked, not the range.
        /// </summary>
        private void _TbxDigitalSetpoint_Validating(object sender, CancelEventArgs e)
        {
            try
            {
                float newSetpoint;
                if (!float.TryParse(_TbxDigitalSetpoint.Text, out newSetpoint))
                {
                    throw new Exception("The entered setpoint has an illegal format. Please\nenter a valid float value.");
                }
                e.Cancel = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK);
                e.Cancel = true;
            }
        }

        /// <summary>
        /// Sends the new persistence flag to the device as soon as the box is toggled, independent
        /// of the Set button.
        /// </summary>
        private void _CbxSetpointPersist_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                SetpointDigitalConfig digitalConfig = new SetpointDigitalConfig(_CbxSetpointPersist.Checked);
                _Connector.Device.SetpointDigitalConfiguration = digitalConfig;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK);
            }
        }

        private void _TbxDigitalSetpoint_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {
                // Enter writes the setpoint just like the Set button, after the same format check
                // as Validating; the parsed value is discarded and WriteToDevice parses the text
                // again.
                if (e.KeyChar == (char)Keys.Enter)
                {
                    float newSetpoint;
                    if (!float.TryParse(_TbxDigitalSetpoint.Text, out newSetpoint))
                    {
                        throw new Exception("The entered setpoint has an illegal format. Please\nenter a valid float value.");
                    }
                    WriteToDevice();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK);
                // Selecting all the text lets the user overwrite the rejected entry directly.
                _TbxDigitalSetpoint.SelectAll();
            }
        }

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            _BtnSet = new Button();
            _CbxSetpointPersist = new CheckBox();
            _TbxDigitalSetpoint = new TextBox();
            _LblRangeAndUnit = new Label();
            Label label4 = new Label();
            SuspendLayout();
            // 
            // label4
            // 
            label4.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            label4.AutoSize = true;
            label4.Location = new Point(3, 32);
            label4.Name = "label4";
            label4.Size = new Size(49, 13);
            label4.TabIndex = 38;
            label4.Text = "Setpoint:";
            // 
            // _BtnSet
            // 
            _BtnSet.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            _BtnSet.Location = new Point(230, 27);
            _BtnSet.Name = "_BtnSet";
            _BtnSet.Size = new Size(62, 23);
            _BtnSet.TabIndex = 36;
            _BtnSet.Text = "Set";
            _BtnSet.UseVisualStyleBackColor = true;
            _BtnSet.Click += _BtnSet_Click;
            // 
            // _CbxSetpointPersist
            // 
            _CbxSetpointPersist.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            _CbxSetpointPersist.AutoSize = true;
            _CbxSetpointPersist.Location = new Point(6, 7);
            _CbxSetpointPersist.Name = "_CbxSetpointPersist";
            _CbxSetpointPersist.Size = new Size(158, 17);
            _CbxSetpointPersist.TabIndex = 39;
            _CbxSetpointPersist.Text = "Setpoint persists after Reset";
            _CbxSetpointPersist.UseVisualStyleBackColor = true;
            _CbxSetpointPersist.CheckedChanged += _CbxSetpointPersist_CheckedChanged;
            // 
            // _TbxDigitalSetpoint
            // 
            _TbxDigitalSetpoint.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            _TbxDigitalSetpoint.Location = new Point(51, 29);
            _TbxDigitalSetpoint.Name = "_TbxDigitalSetpoint";
            _TbxDigitalSetpoint.Size = new Size(75, 20);
            _TbxDigitalSetpoint.TabIndex = 35;
            _TbxDigitalSetpoint.KeyPress += _TbxDigitalSetpoint_KeyPress;
            _TbxDigitalSetpoint.Validating += _TbxDigitalSetpoint_Validating;
            // 
            // _LblRangeAndUnit
            // 
            _LblRangeAndUnit.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            _LblRangeAndUnit.AutoSize = true;
            _LblRangeAndUnit.Location = new Point(131, 32);
            _LblRangeAndUnit.Name = "_LblRangeAndUnit";
            _LblRangeAndUnit.Size = new Size(13, 13);
            _LblRangeAndUnit.TabIndex = 37;
            _LblRangeAndUnit.Text = "[]";
            // 
            // SetpointConfigDigital
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_BtnSet);
            Controls.Add(_CbxSetpointPersist);
            Controls.Add(_TbxDigitalSetpoint);
            Controls.Add(label4);
            Controls.Add(_LblRangeAndUnit);
            MinimumSize = new Size(0, 57);
            Name = "SetpointConfigDigital";
            Size = new Size(301, 57);
            ResumeLayout(false);
            PerformLayout();

        }
        #endregion

        #endregion
    }
}
