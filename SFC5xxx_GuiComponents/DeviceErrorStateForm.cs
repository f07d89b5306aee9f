/*
 * Reads the device's error state once, while the dialog is built, and lists it; the OK button
 * closes the dialog through its DialogResult.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Melmevan.SHDLC.SFC5xxx;

namespace SFC5xxx_GuiComponents
{
    /// <summary>
    /// Dialog that reads the current error state of the device and shows it: "No error", or the
    /// description of each error that is set.
    /// </summary>
    public class DeviceErrorStateForm : Form
    {
        private DeviceConnector _Connector;

        private ListBox _LbxErrors;
        private Button _BtnOk;

        public DeviceErrorStateForm(AppEventNotifier aAppEventNotifier, DeviceConnector aConnector)
        {
            InitializeComponent();

            _Connector = aConnector;
            // The device is read in the constructor, so the connector must be connected before the
            // form is created.
            DeviceErrorState state = _Connector.Device.ErrorState;
            if (state == DeviceErrorState.None)
            {
                _LbxErrors.Items.Add(DeviceErrorState.None.GetDescription());
            }
            else
            {
                // The state is treated as flags: each enum value other than None whose bits are
                // all set in it gets one line, in enum order.
                foreach (DeviceErrorState error in Enum.GetValues(typeof(DeviceErrorState)).Cast<DeviceErrorState>().Where(s => s != DeviceErrorState.None && state.HasFlag(s)))
                {
                    _LbxErrors.Items.Add(error.GetDescription());
                }
            }
        }

        private void InitializeComponent()
        {
            _LbxErrors = new ListBox();
            _BtnOk = new Button();
            SuspendLayout();
            Label label = new Label { Text = "Current error state of the device:" };
            label.SetBounds(12, 12, 300, 17);
            _LbxErrors.SetBounds(12, 30, 300, 80);
            _BtnOk.Text = "OK";
            _BtnOk.DialogResult = DialogResult.OK;
            _BtnOk.SetBounds(237, 118, 75, 23);
            Controls.AddRange(new Control[] { label, _LbxErrors, _BtnOk });
            AcceptButton = _BtnOk;
            CancelButton = _BtnOk;
            ClientSize = new System.Drawing.Size(324, 153);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Device Error State";
            ResumeLayout(false);
        }
    }
}
