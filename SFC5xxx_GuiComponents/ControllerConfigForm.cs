/*
 * Shows which flow controller the connected device runs, the PID or the adaptive PID controller,
 * and lets the user switch it. The constructor subscribes to the AppEventNotifier and reads the
 * device's choice once. Later reads come from DeviceConnected and DeviceSettingsChanged events,
 * and DeviceWillDisconnect disables the choice. Clicking a radio button writes the checked type
 * straight to the device, and closing the form ends the event subscription.
 */
using System;
using System.Windows.Forms;
using Melmevan.SHDLC.SFC5xxx;

namespace SFC5xxx_GuiComponents
{
    /// <summary>
    /// Window to choose the flow controller of the device, the PID or the adaptive PID controller.
    /// A choice is written to the device at once; the window follows the app events, so it shows
    /// the device's choice again after a reconnect or a settings change.
    /// </summary>
    public class ControllerConfigForm : Form
    {
        #region Private Member

        private DeviceConnector _Connector;
        private AppEventNotifier _AppEventNotifier;
        /// <summary>
        /// Shows a read error as an icon left of the Close button; setting an empty text clears it.
        /// </summary>
        private ErrorProvider _ErrorProvider;

        private GroupBox _GbxControllerType;
        private RadioButton _RbtnPid;
        private RadioButton _RbtnAdaptivePid;
        private PictureBox _PbxPid;
        private PictureBox _PbxAdaptivePid;
        private Button _BtnClose;
        #endregion
        #region Constructor
        public ControllerConfigForm(AppEventNotifier aAppEventNotifier, DeviceConnector aConnector)
        {
            InitializeComponent();
            _AppEventNotifier = aAppEventNotifier;
            // Subscribed before the first read, so events raised from here on keep the form in
            // step; FormClosed removes this handler again.
            _AppEventNotifier.AppEvent += new AppEventNotifier.ApplicationEventHandler(AppEventHandler);
            _Connector = aConnector;

            _ErrorProvider = new ErrorProvider();
            _ErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            _ErrorProvider.SetIconAlignment(_BtnClose, ErrorIconAlignment.MiddleLeft);

            ReadFromDevice();
        }
        #endregion
        #region Methods for Reading and Writing the current Settings

        /// <summary>
        /// Checks the controller the device runs. Errors disable the choice rather than propagate.
        /// </summary>
        public void ReadFromDevice()
        {
            // While not connected nothing is changed, so the controls keep whatever state they
            // had.
            if (_Connector.Connected)
            {
                try
                {
                    ControllerType type = _Connector.Device.ControllerType;
                    // A type that is neither of the two leaves both buttons unchecked.
                    _RbtnPid.Checked = type == ControllerType.PidController;
                    _RbtnAdaptivePid.Checked = type == ControllerType.AdaptivePidController;
                    // A successful read re-enables the choice that a failed read or
                    // DeviceWillDisconnect turned off.
                    _GbxControllerType.Enabled = true;
                    _ErrorProvider.SetError(_BtnClose, String.Empty);
                }
                catch (Exception ex)
                {
                    _GbxControllerType.Enabled = false;
                    _ErrorProvider.SetError(_BtnClose, ex.Message);
                }
            }
        }

        private void WriteToDevice()
        {
            try
            {
                // Only two types can be written: unless the adaptive button is checked, the PID
                // controller is written.
                _Connector.Device.ControllerType = _RbtnAdaptivePid.Checked ? ControllerType.AdaptivePidController : ControllerType.PidController;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK);
            }
        }
        #endregion
        #region Event Handling

        public void AppEventHandler(AppEventNotifier.AppEventType aEventReason)
        {
            try
            {
                switch (aEventReason)
                {
                    case AppEventNotifier.AppEventType.DeviceConnected:
                    case AppEventNotifier.AppEventType.DeviceSettingsChanged:
                        ReadFromDevice();
                        break;
                    // The connector sends this before it closes the device, so the disabled group
                    // keeps clicks from writing while the connection ends; DeviceConnected enables
                    // it again through ReadFromDevice.
                    case AppEventNotifier.AppEventType.DeviceWillDisconnect:
                        _GbxControllerType.Enabled = false;
                        break;
                    default:
                        // Any other event type ends in the error box below rather than in an
                        // unhandled exception.
                        throw new Exception(this.GetType().Name + ".AppEventHandler: there is no case for the enum '" + aEventReason.ToString() + "'.");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// WinForms checks the clicked radio button before raising Click, so WriteToDevice sees the
        /// new choice; clicking the button that is already checked writes the same type again.
        /// </summary>
        private void _Rbtn_Click(object sender, EventArgs e)
        {
            WriteToDevice();
        }

        private void _BtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ControllerConfigForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // A closed form is disposed and no longer follows the device.
            _AppEventNotifier.AppEvent -= AppEventHandler;
        }
        #endregion

        /// <summary>
        /// Lays both choices side by side: column starts at 15 and steps by 175, so PID sits at x
        /// 15 and adaptive PID at x 190, each radio button above its 160 by 100 picture; only the
        /// radio buttons get the Click handler.
        /// </summary>
        private void InitializeComponent()
        {
            _GbxControllerType = new GroupBox();
            _RbtnPid = new RadioButton();
            _RbtnAdaptivePid = new RadioButton();
            _PbxPid = new PictureBox();
            _PbxAdaptivePid = new PictureBox();
            _BtnClose = new Button();
            SuspendLayout();
            int column = 15;
            foreach (Control[] choice in new[]
            {
                new Control[] { _RbtnPid, _PbxPid },
                new Control[] { _RbtnAdaptivePid, _PbxAdaptivePid },
            })
            {
                choice[0].SetBounds(column, 22, 160, 17);
                choice[0].Click += _Rbtn_Click;
                choice[1].SetBounds(column, 45, 160, 100);
                ((PictureBox)choice[1]).BorderStyle = BorderStyle.FixedSingle;
                ((PictureBox)choice[1]).SizeMode = PictureBoxSizeMode.Zoom;
                _GbxControllerType.Controls.AddRange(choice);
                column += 175;
            }
            _RbtnPid.Text = ControllerType.PidController.GetDescription();
            _RbtnAdaptivePid.Text = ControllerType.AdaptivePidController.GetDescription();
            _PbxPid.Image = Properties.Resources.PID_Controller;
            _PbxAdaptivePid.Image = Properties.Resources.Adaptive_PID_Controller;
            _GbxControllerType.Text = "Flow Controller:";
            _GbxControllerType.SetBounds(12, 12, 365, 160);
            _BtnClose.Text = "Close";
            _BtnClose.SetBounds(292, 180, 85, 23);
            _BtnClose.Click += _BtnClose_Click;
            Controls.Add(_GbxControllerType);
            Controls.Add(_BtnClose);
            ClientSize = new System.Drawing.Size(389, 215);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Controller Configuration";
            FormClosed += ControllerConfigForm_FormClosed;
            ResumeLayout(false);
        }
    }
}
