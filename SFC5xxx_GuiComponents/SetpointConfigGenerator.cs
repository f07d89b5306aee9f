/*
 * Shows a panel with one button that opens a modal dialog for configuring the device's waveform
 * generator, passing it the connected device and the shared SignalConfigHelper. Its ReadFromDevice
 * reads nothing from the device; when a device is connected it only enables the panel. That method
 * runs on DeviceConnected and, unlike the digital panel, also on DeviceSettingsChanged. Errors
 * from the event handler and from the button are shown in a message box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Melmevan.SHDLC;
using Melmevan.SHDLC.SFC5xxx;
using ZedGraph;

namespace SFC5xxx_GuiComponents
{
    /// <summary>
    /// The SetpointConfigGenerator shows the groupbox to configure the setpoint generator. Furthermore it
    /// reads the current setpoint configuration if it gets a DeviceConnected event from the 
    /// AppEventNotifier.
    /// </summary>
    public class SetpointConfigGenerator : SetpointConfig
    {
        /// <summary>
        /// Kept only to hand to the configuration dialog; unlike the digital panel, this one does
        /// not subscribe to its ConfigChanged event.
        /// </summary>
        SignalConfigHelper _SignalBufferConfiguration;
        private IContainer components;
        private Button _BtnConfigWaveform;

        //_____ M E T H O D S ______________________________________________________________

        /// <summary>
        /// The constructor of the class.
        /// </summary>
        /// <param name="aAppEventNotifier">A reference to the main applications event notifier.</param>
        /// <param name="aConnector">A reference to the connector object.</param>
        public SetpointConfigGenerator(AppEventNotifier aAppEventNotifier, DeviceConnector aConnector, SignalConfigHelper aSignalBufferConfiguration)
            : base(aAppEventNotifier, aConnector)
        {
            InitializeComponent();

            _SignalBufferConfiguration = aSignalBufferConfiguration;

            SFC5xxxToolTip tt = new SFC5xxxToolTip();
            tt.SetToolTip(_BtnConfigWaveform, "Configure the MFC's waveform generator.");
        }

        public override void ResizeHandler(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// DeviceConnected and DeviceSettingsChanged both go through ReadFromDevice to enable the
        /// panel; DeviceWillDisconnect does nothing, and an unknown value throws and is reported by
        /// the catch below.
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
                        ReadFromDevice();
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
        /// With no device connected, the Enabled state is left as it was; if the assignment throws,
        /// the panel is disabled and the exception rethrown, in the same shape as the digital
        /// panel.
        /// </summary>
        public override void ReadFromDevice()
        {
            if (_Connector.Connected)
            {
                try
                {
                    Enabled = true;
                }
                catch (Exception ex)
                {
                    Enabled = false;
                    throw ex;
                }
            }
        }

        private void _BtnConfigWaveform_Click(object sender, EventArgs e)
        {
            try
            {
                // The using block disposes the dialog after ShowDialog returns; _Connector.Device
                // is passed as it is at click time, and any exception from building or showing the
                // dialog ends in the message box below.
                using (SetpointGeneartorConfigForm f = new SetpointGeneartorConfigForm(_Connector.Device, _SignalBufferConfiguration))
                {
                    f.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK);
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
            _BtnConfigWaveform = new Button();
            SuspendLayout();
            // 
            // _BtnConfigWaveform
            // 
            _BtnConfigWaveform.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            _BtnConfigWaveform.Location = new Point(345, 27);
            _BtnConfigWaveform.Name = "_BtnConfigWaveform";
            _BtnConfigWaveform.Size = new Size(74, 23);
            _BtnConfigWaveform.TabIndex = 26;
            _BtnConfigWaveform.Text = "Configure";
            _BtnConfigWaveform.UseVisualStyleBackColor = true;
            _BtnConfigWaveform.Click += _BtnConfigWaveform_Click;
            // 
            // SetpointConfigGenerator
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(_BtnConfigWaveform);
            MinimumSize = new Size(0, 57);
            Name = "SetpointConfigGenerator";
            Size = new Size(428, 57);
            ResumeLayout(false);

        }
        #endregion

        #endregion
    }
}
