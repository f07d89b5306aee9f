/*
 * Reads the controller user gain from the connected device into a text box and, on OK, parses the
 * entry and writes it back before closing. Cancel closes without writing.
 */
using System;
using System.Windows.Forms;

namespace SFC5xxx_GuiComponents
{
    /// <summary>
    /// Dialog to configure the user gain of the flow controller: it shows the gain read from the
    /// device, OK writes the entered gain, Cancel leaves the device as it was.
    /// </summary>
    public class ControllerUserGainConfigForm : Form
    {
        private DeviceConnector _Connector;

        private TextBox _TbxGain;
        private Button _BtnOk;
        private Button _BtnCancel;

        public ControllerUserGainConfigForm(AppEventNotifier aAppEventNotifier, DeviceConnector aConnector)
        {
            InitializeComponent();

            _Connector = aConnector;
            // The device is read in the constructor, so the connector must be connected before the
            // form is created.
            _TbxGain.Text = _Connector.Device.ControllerUserGain.ToString();
        }

        private void _BtnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // float.Parse uses the current culture; a parse or write failure shows the message
                // and keeps the dialog open with the entry as typed.
                _Connector.Device.ControllerUserGain = float.Parse(_TbxGain.Text);
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK);
            }
        }

        private void _BtnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void InitializeComponent()
        {
            _TbxGain = new TextBox();
            _BtnOk = new Button();
            _BtnCancel = new Button();
            SuspendLayout();
            Label label = new Label { Text = "Controller gain:" };
            label.SetBounds(12, 15, 90, 17);
            _TbxGain.SetBounds(108, 12, 100, 20);
            _BtnOk.Text = "OK";
            _BtnOk.SetBounds(52, 48, 75, 23);
            _BtnOk.Click += _BtnOk_Click;
            _BtnCancel.Text = "Cancel";
            _BtnCancel.SetBounds(133, 48, 75, 23);
            _BtnCancel.Click += _BtnCancel_Click;
            Controls.AddRange(new Control[] { label, _TbxGain, _BtnOk, _BtnCancel });
            AcceptButton = _BtnOk;
            CancelButton = _BtnCancel;
            ClientSize = new System.Drawing.Size(220, 83);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Controller Gain";
            ResumeLayout(false);
        }
    }
}
