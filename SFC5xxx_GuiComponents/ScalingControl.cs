/*
 * A WinForms panel that lets the user choose how flow values are scaled (normalized, physical or
 * user-defined unit) and shows the full-scale range for each choice. Every radio-button change is
 * written straight into the SignalConfigHelper it shares with the rest of the GUI. The panel is
 * enabled on device connect or when data capturing stops, and disabled when capturing starts or
 * the device is about to disconnect. Ranges are re-read from the helper on connect and on settings
 * changes while connected, and Configure opens a modal dialog that gets the same notifier,
 * connector and helper.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Melmevan.SHDLC.SFC5xxx;

namespace SFC5xxx_GuiComponents
{
    public class ScalingControl : SFC5xxxPanel
    {
        /// <summary>
        /// Shared with other components and passed on to the configuration dialog, so a scaling set
        /// here is seen wherever the same helper instance is used.
        /// </summary>
        private SignalConfigHelper _SignalConfigHelper;

        /// <summary>
        /// required designer variable.
        /// </summary>
        private IContainer components;
        private GroupBox _GbxFlowScaling;
        private RadioButton _RbtnPhysical;
        private RadioButton _RbtnNormalized;
        private RadioButton _RbtnUserDefinedUnit;
        private Button _BtnConfig;
        private Label _LblRangeUserDefinedUnit;
        private Label _LblRangeNormalized;
        private Label _LblRangePhysical;

        public ScalingControl(AppEventNotifier aAppEventNotifier, DeviceConnector aConnector, SignalConfigHelper aSignalConfigHelper) : base(aAppEventNotifier, aConnector)
        {
            InitializeComponent();

            _SignalConfigHelper = aSignalConfigHelper;

            aAppEventNotifier.DataCapturingStarted += aAppEventNotifier_DataCapturingStarted;
            aAppEventNotifier.DataCapturingStoped  += aAppEventNotifier_DataCapturingStoped;

            // Stays disabled until a DeviceConnected or DataCapturingStoped event switches it on.
            Enabled = false;
        }

        void aAppEventNotifier_DataCapturingStarted()
        {
            Enabled = false;
        }

        void aAppEventNotifier_DataCapturingStoped()
        {
            Enabled = true;
        }

        public override void ResizeHandler(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Only the physical and user-defined labels are refreshed; the normalized label keeps its
        /// fixed designer text. With a full scale of 12.3456, "G5" keeps five significant digits,
        /// so the label reads "0 ... 12.346 [" followed by the unit string and "]".
        /// </summary>
        private void ReadFromDevice()
        {
            try
            {
                // A failure here skips the user-defined update as well, so that label keeps its
                // old text.
                _LblRangePhysical.Text = "0 ... " + _SignalConfigHelper.GetFlowFullscale(DataScaling.Physical).ToString("G5") + " [" + _SignalConfigHelper.GetFlowUnitString(DataScaling.Physical) + "]";

                _LblRangeUserDefinedUnit.Text = "0 ... " + _SignalConfigHelper.GetFlowFullscale(DataScaling.UserDefinedUnit).ToString("G5") + " [" + _SignalConfigHelper.GetFlowUnitString(DataScaling.UserDefinedUnit) + "]";

                _RbtnUserDefinedUnit.Enabled = true;

                // Success removes every error that _ErrorProvider has set, not just the one set in
                // the catch below.
                _ErrorProvider.Clear();
            }
            catch(Exception ex)
            {
                // Any failure from either helper call disables the user-defined option and shows
                // the message beside its range label.
                _RbtnUserDefinedUnit.Enabled = false;
                _ErrorProvider.SetError(_LblRangeUserDefinedUnit, ex.Message);
            }
        }

        public override void AppEventHandler(AppEventNotifier.AppEventType aEventReason)
        {
            try
            {
                switch (aEventReason)
                {
                    case AppEventNotifier.AppEventType.DeviceWillDisconnect:
                        Enabled = false;
                        break;
                    case AppEventNotifier.AppEventType.DeviceSettingsChanged:
                        // Settings changes that arrive while no device is connected do not refresh
                        // the ranges.
                        if (_Connector.Connected == true)
                        {
                            ReadFromDevice();
                        }
                        break;
                    case AppEventNotifier.AppEventType.DeviceConnected:
                        Enabled = true;

                        ReadFromDevice();
                        break;
                    default:
                        // Any event type without a case ends up here and is shown by the catch
                        // below, so a new AppEventType value needs its own case.
                        throw new Exception(GetType().Name + ".AppEventHandler: there is not case for the enum '" + aEventReason.ToString() + "'.");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// The CheckedChanged event of all three buttons leads here. The sender is ignored, and the
        /// scaling is set from whichever button is checked at that moment.
        /// </summary>
        private void _RbtnSignalRepresentation_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (_RbtnNormalized.Checked == true)
                {
                    _SignalConfigHelper.Scaling = DataScaling.Normalized;
                }
                if (_RbtnPhysical.Checked == true)
                {
                    _SignalConfigHelper.Scaling = DataScaling.Physical;
                }
                if (_RbtnUserDefinedUnit.Checked == true)
                {
                    _SignalConfigHelper.Scaling = DataScaling.UserDefinedUnit;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK);
            }
        }

        private void _BtnConfig_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog once ShowDialog returns.
            using(UserDefinedMediumUnitForm lUserDefinedMediumUnitForm = new UserDefinedMediumUnitForm(_AppEventNotifier, _Connector, _SignalConfigHelper))
            {
                lUserDefinedMediumUnitForm.ShowDialog();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._GbxFlowScaling = new System.Windows.Forms.GroupBox();
            this._BtnConfig = new System.Windows.Forms.Button();
            this._LblRangeUserDefinedUnit = new System.Windows.Forms.Label();
            this._LblRangePhysical = new System.Windows.Forms.Label();
            this._LblRangeNormalized = new System.Windows.Forms.Label();
            this._RbtnUserDefinedUnit = new System.Windows.Forms.RadioButton();
            this._RbtnNormalized = new System.Windows.Forms.RadioButton();
            this._RbtnPhysical = new System.Windows.Forms.RadioButton();
            this._GbxFlowScaling.SuspendLayout();
            this.SuspendLayout();
            // 
            // _GbxFlowScaling
            // 
            this._GbxFlowScaling.Controls.Add(this._BtnConfig);
            this._GbxFlowScaling.Controls.Add(this._LblRangeUserDefinedUnit);
            this._GbxFlowScaling.Controls.Add(this._LblRangePhysical);
            this._GbxFlowScaling.Controls.Add(this._LblRangeNormalized);
            this._GbxFlowScaling.Controls.Add(this._RbtnUserDefinedUnit);
            this._GbxFlowScaling.Controls.Add(this._RbtnNormalized);
            this._GbxFlowScaling.Controls.Add(this._RbtnPhysical);
            this._GbxFlowScaling.Dock = System.Windows.Forms.DockStyle.Fill;
            this._GbxFlowScaling.Location = new System.Drawing.Point(0, 0);
            this._GbxFlowScaling.Name = "_GbxFlowScaling";
            this._GbxFlowScaling.Size = new System.Drawing.Size(300, 70);
            this._GbxFlowScaling.TabIndex = 5;
            this._GbxFlowScaling.TabStop = false;
            this._GbxFlowScaling.Text = "Flow Scaling";
            // 
            // _BtnConfig
            // 
            this._BtnConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._BtnConfig.Location = new System.Drawing.Point(220, 40);
            this._BtnConfig.Name = "_BtnConfig";
            this._BtnConfig.Size = new System.Drawing.Size(74, 24);
            this._BtnConfig.TabIndex = 27;
            this._BtnConfig.Text = "Configure";
            this._BtnConfig.UseVisualStyleBackColor = true;
            this._BtnConfig.Click += new System.EventHandler(this._BtnConfig_Click);
            // 
            // _LblRangeUserDefinedUnit
            // 
            this._LblRangeUserDefinedUnit.AutoSize = true;
            this._LblRangeUserDefinedUnit.Location = new System.Drawing.Point(150, 50);
            this._LblRangeUserDefinedUnit.Name = "_LblRangeUserDefinedUnit";
            this._LblRangeUserDefinedUnit.Size = new System.Drawing.Size(13, 13);
            this._LblRangeUserDefinedUnit.TabIndex = 28;
            this._LblRangeUserDefinedUnit.Text = "[]";
            // 
            // _LblRangePhysical
            // 
            this._LblRangePhysical.AutoSize = true;
            this._LblRangePhysical.Location = new System.Drawing.Point(150, 33);
            this._LblRangePhysical.Name = "_LblRangePhysical";
            this._LblRangePhysical.Size = new System.Drawing.Size(13, 13);
            this._LblRangePhysical.TabIndex = 29;
            this._LblRangePhysical.Text = "[]";
            // 
            // _LblRangeNormalized
            // 
            this._LblRangeNormalized.AutoSize = true;
            this._LblRangeNormalized.Location = new System.Drawing.Point(150, 16);
            this._LblRangeNormalized.Name = "_LblRangeNormalized";
            this._LblRangeNormalized.Size = new System.Drawing.Size(49, 13);
            this._LblRangeNormalized.TabIndex = 30;
            this._LblRangeNormalized.Text = "0 ... 1 [1]";
            // 
            // _RbtnUserDefinedUnit
            // 
            this._RbtnUserDefinedUnit.AutoSize = true;
            this._RbtnUserDefinedUnit.Location = new System.Drawing.Point(6, 48);
            this._RbtnUserDefinedUnit.Name = "_RbtnUserDefinedUnit";
            this._RbtnUserDefinedUnit.Size = new System.Drawing.Size(149, 17);
            this._RbtnUserDefinedUnit.TabIndex = 14;
            this._RbtnUserDefinedUnit.Text = "User Defined Medium Unit";
            this._RbtnUserDefinedUnit.UseVisualStyleBackColor = true;
            this._RbtnUserDefinedUnit.CheckedChanged += new System.EventHandler(this._RbtnSignalRepresentation_CheckedChanged);
            // 
            // _RbtnNormalized
            // 
            this._RbtnNormalized.AutoSize = true;
            this._RbtnNormalized.Checked = true;
            this._RbtnNormalized.Location = new System.Drawing.Point(6, 14);
            this._RbtnNormalized.Name = "_RbtnNormalized";
            this._RbtnNormalized.Size = new System.Drawing.Size(77, 17);
            this._RbtnNormalized.TabIndex = 12;
            this._RbtnNormalized.TabStop = true;
            this._RbtnNormalized.Text = "Normalized";
            this._RbtnNormalized.UseVisualStyleBackColor = true;
            this._RbtnNormalized.CheckedChanged += new System.EventHandler(this._RbtnSignalRepresentation_CheckedChanged);
            // 
            // _RbtnPhysical
            // 
            this._RbtnPhysical.AutoSize = true;
            this._RbtnPhysical.Location = new System.Drawing.Point(6, 31);
            this._RbtnPhysical.Name = "_RbtnPhysical";
            this._RbtnPhysical.Size = new System.Drawing.Size(144, 17);
            this._RbtnPhysical.TabIndex = 13;
            this._RbtnPhysical.Text = "Physical (Calibration Unit)";
            this._RbtnPhysical.UseVisualStyleBackColor = true;
            this._RbtnPhysical.CheckedChanged += new System.EventHandler(this._RbtnSignalRepresentation_CheckedChanged);
            // 
            // ScalingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._GbxFlowScaling);
            this.MinimumSize = new System.Drawing.Size(0, 70);
            this.Name = "ScalingControl";
            this.Size = new System.Drawing.Size(300, 70);
            this._GbxFlowScaling.ResumeLayout(false);
            this._GbxFlowScaling.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
