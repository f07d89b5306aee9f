using System;
using System.Windows.Forms;
using Melmevan.SHDLC;

namespace SFC5xxx_GuiComponents
{
    /// <summary>
    /// Dialog to update the firmware of the connected device.
    /// </summary>
    public partial class FirmwareUpdateForm : Form
    {
        /// <summary>
        /// Connector to the device with open connection
        /// </summary>
        private DeviceConnector _Connector = null;
        /// <summary>
        /// holds the instance of the public available event notifier
        /// </summary>
        private AppEventNotifier _AppEventNotifier = null;
        /// <summary>
        /// Background worker to interact async with the device and update the GUI
        /// </summary>
        private System.ComponentModel.BackgroundWorker _BackgroundWorkerUpdate = null;
        /// <summary>
        /// Holds the last reported progress percentage from the background worker
        /// </summary>
        private int _Progress = 0;
        /// <summary>
        /// Indicated if a reconnection to the device is required after reset
        /// </summary>
        private bool _ReconnectRequired = false;

        /// <summary>
        /// Initializes the update form.
        /// </summary>
        /// <param name="aAppEventNotifier">Public event notifier.</param>
        /// <param name="aConnector">Connector to device with open connection.</param>
        public FirmwareUpdateForm(AppEventNotifier aAppEventNotifier, DeviceConnector aConnector)
        {
            // A failure here is only shown in a message box. The form is still created, and the
            // version labels keep "-".
            try
            {
                InitializeComponent();

                _AppEventNotifier = aAppEventNotifier;
                _Connector = aConnector;
                // The button stays disabled until the path text names an existing file.
                _BtnUpdate.Enabled = false;

                // Initializes the form with information about the connected device
                ReadCurrentVersionFromDevice();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Disabled the DefaultConstructor
        /// </summary>
        private FirmwareUpdateForm()
        {
        }

        #region GuiUpdates

        /// <summary>
        /// Reads the device information from the device and displays the firmware, hardware and shdlc version on the form.
        /// </summary>
        private void ReadCurrentVersionFromDevice()
        {
            try
            {
                // Get current device's version from devic
                DeviceVersion lDevVersion = ((ShdlcDevice)_Connector.Device).Version;

                // The minor number is padded to two digits, so major 1 and minor 5 show as "1.05".
                _LblCurrentFwVersion.Text = (lDevVersion.FwMajor).ToString() + "." + (lDevVersion.FwMinor).ToString().PadLeft(2, '0');

                // If its a debug firmware version, remind the user on this with text on the GUI
                if (lDevVersion.FwDebugState)
                {
                    _LblCurrentFwVersion.Text += " (Debug State)";
                }

                _LblCurrentHwVersion.Text    = (lDevVersion.HwMajor).ToString() + "." + (lDevVersion.HwMinor).ToString().PadLeft(2, '0');
                _LblCurrentShdlcVersion.Text = (lDevVersion.ShdlcMajor).ToString() + "." + (lDevVersion.ShdlcMinor).ToString().PadLeft(2, '0');
            }
            catch (Exception ex)
            {
                _LblCurrentFwVersion.Text = "-";
                _LblCurrentHwVersion.Text = "-";
                _LblCurrentShdlcVersion.Text = "-";

                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Callback function to report update progress from the device driver.
        /// </summary>
        /// <param name="aProgress">Actual progress percentage.</param>
        /// <returns>Returns always 0 to continue the firmware update.</returns>
        private uint UpdateProgressBar(uint aProgress)
        {
            // The driver reports the update progress in the range [0-100]. This is mapped
            // to the range [35-100] of the progress bar, the range [0-34] stands for the
            // preparation and reset of the device. The background worker reports the
            // mapped value, the timer then updates the progress bar smoothly.
            _BackgroundWorkerUpdate.ReportProgress((int)(((float)aProgress) / 100.0f * 65.0f) + 35);
            // Example of the mapping: driver progress 0 gives 35, 50 gives (int)32.5 + 35 = 67,
            // and 100 gives 100. Returning 0 lets the driver continue.
            return 0;
        }

        /// <summary>
        /// Handles resizing of the form, nothing to do here.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FirmwareUpdateForm_Resize(object sender, EventArgs e)
        {
           
        }

        /// <summary>
        /// Disables the update button if file does not exist else enables the update button.
        /// </summary>
        /// <param name="sender">not used</param>
        /// <param name="e">not used</param>
        private void _TbxFilePath_TextChanged(object sender, EventArgs e)
        {
            // File.Exists returns false instead of throwing for a null, empty or malformed path,
            // so this handler needs no try block.
            if (System.IO.File.Exists(_TbxFilePath.Text))
            {
                _BtnUpdate.Enabled = true;
            }
            else
            {
                _BtnUpdate.Enabled = false;
            }
        }

        #endregion

        #region EventHandlerOfControls

        /// <summary>
        /// Event handler to reconnect to device if reset was send and close the dialog.
        /// </summary>
        /// <param name="sender">not used</param>
        /// <param name="e">not used</param>
        private void _BtnClose_Click(object sender, EventArgs e)
        {
            if (_ReconnectRequired == true)
            {
                try
                {
                    // The update resets the device, so one read checks the link before
                    // DeviceConnected is announced. If the read fails, the connection is closed
                    // instead.
                    var lReadSn = ((ShdlcDevice)_Connector.Device).SerialNumber; // test connection with read
                    _AppEventNotifier.SendEvent(AppEventNotifier.AppEventType.DeviceConnected);
                    Application.DoEvents();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Reset failed:\n" + ex.Message + "\n\n" + "Connection to device will be closed!", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    _Connector.Disconnect(false);
                }
            }

            Close(); 
        }

        /// <summary>
        /// Event handler to open the file dialog to select the hex file and the resulting file path in the GUI.
        /// </summary>
        /// <param name="sender">not used</param>
        /// <param name="e">not used</param>
        private void _BtnSelectFile_Click(object sender, EventArgs e)
        {
            try
            {
                using (OpenFileDialog lFileDialog = new OpenFileDialog())
                {
                    lFileDialog.Filter = "Intel HEX-Files (*.hex)|*.hex|All Files|*.*";
                    // Only OK takes the file name; a cancelled dialog leaves the chosen path.
                    if (lFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        // triggers _TbxFilePath_TextChanged(...) which enables the update button
                        _TbxFilePath.Text = lFileDialog.FileName; 
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Event handler to start the firmware update. The function will start the background worker who will do the task async. 
        /// </summary>
        /// <param name="sender">not used</param>
        /// <param name="e">not used</param>
        private void _BtnUpdate_Click(object sender, EventArgs e)
        {
            // Created new backgroundworker in case of user updates a second device without closing
            // the form (=> app domain stays)
            _BackgroundWorkerUpdate = new System.ComponentModel.BackgroundWorker();
            // Without this flag, ReportProgress throws an InvalidOperationException.
            _BackgroundWorkerUpdate.WorkerReportsProgress = true;
            _BackgroundWorkerUpdate.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this._BackgroundWorkerUpdate_ProgressChanged);
            _BackgroundWorkerUpdate.DoWork += new System.ComponentModel.DoWorkEventHandler(this._BackgroundWorkerUpdate_DoWork);
            // Asynchronous starting the update and provide a callback function for the driver to get the progress and update the progress bar
            _BackgroundWorkerUpdate.RunWorkerAsync(new FwUpdateCallback(this.UpdateProgressBar));
        }

        #endregion

        #region BackgroundWorker

        /// <summary>
        /// Just fills the variable _Progress needed for a smooth progress bar update.
        /// </summary>
        /// <param name="sender">not used</param>
        /// <param name="e">not used</param>
        private void _BackgroundWorkerUpdate_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            // ProgressChanged is raised on the UI thread. The timer runs on the same thread and
            // reads this value on each tick.
            _Progress = e.ProgressPercentage;
        }

        /// <summary>
        /// Firmware update is done by this method.
        /// If it fails, the error message will appear in modal dialog.
        /// </summary>
        /// <param name="sender">not used</param>
        /// <param name="e">not used</param>
        private void _BackgroundWorkerUpdate_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {            
            int lInd = 0;

            try
            {
                _BackgroundWorkerUpdate.ReportProgress(0);

                // The path is checked again because the file may have been removed or renamed
                // after the button was enabled.
                if (!System.IO.File.Exists(_TbxFilePath.Text))
                {
                    throw new Exception("HEX file not found, check file path.");
                }

                // DoWork runs on the worker thread, so controls are changed through Invoke. The
                // form has no control box, so disabling Close and the other controls keeps the
                // user from starting a second update or leaving mid-update.
                this.Invoke(new Action(() =>
                {
                    _ProgressBar.Value = 0;
                    _BtnSelectFile.Enabled = false;
                    _TbxFilePath.Enabled = false;
                    _BtnUpdate.Enabled = false;
                    _BtnClose.Enabled = false;
                    _CbxEmergencyUpdate.Enabled = false;

                    // This is announced before the update starts, so listeners such as the main
                    // form can show the device as disconnected.
                    _AppEventNotifier.SendEvent(AppEventNotifier.AppEventType.DeviceWillDisconnect);
                    Application.DoEvents();

                    // Reset required after update
                    _ReconnectRequired = true;
                }));


                // This marks the end of the preparation phase. From here the driver callback moves
                // the bar between 35 and 100.
                _BackgroundWorkerUpdate.ReportProgress(35);
                // Start update
                if (_CbxEmergencyUpdate.Checked)
                {
                    ((ShdlcDevice)_Connector.Device).UpdateFirmwareEmergency(_TbxFilePath.Text, Microcontroller.App, (FwUpdateCallback)e.Argument);
                }
                else
                {
                    ((ShdlcDevice)_Connector.Device).UpdateFirmware(_TbxFilePath.Text, Microcontroller.App, (FwUpdateCallback)e.Argument);
                }
                // forced in GUI function UpdateProgressBar(...) that 100 is updated when backgroundworker gets 100 => display it some ms
                System.Threading.Thread.Sleep(500);

                // After the update try to detect again the new device,
                // up to 10 read trys are executed to read the version
                for (lInd = 0; lInd < 10; lInd++)
                {
                    // Failed reads are swallowed. If all ten fail, the loop ends without an error,
                    // and the version read below shows "-" with a message.
                    try
                    {
                        DeviceVersion lDevVersion = ((ShdlcDevice)_Connector.Device).Version;
                        break;
                    }
                    catch
                    {
                        // nothing to do here, just increment counter and try again
                    }
                }

                this.Invoke(new Action(() =>
                {
                    // This updates labels, so it must run on the UI thread.
                    ReadCurrentVersionFromDevice();
                }));

                // Reaching 100 makes the timer jump the bar to its maximum.
                _BackgroundWorkerUpdate.ReportProgress(100);
            }
            catch (Exception ex)
            {
                // This sends the bar back to 0 through the timer.
                _BackgroundWorkerUpdate.ReportProgress(0);
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // This runs on both success and failure, so the controls come back either way. The
                // update button is enabled even if the path no longer names a file.
                this.Invoke(new Action(() =>
                {
                    _BtnSelectFile.Enabled = true;
                    _TbxFilePath.Enabled = true;
                    _BtnUpdate.Enabled = true;
                    _BtnClose.Enabled = true;
                    _CbxEmergencyUpdate.Enabled = true;
                }));
            }
        }


        /// <summary>
        /// This timer enables to handle progress bar updates smoothly.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timUpdateProgress_Tick(object sender, EventArgs e)
        {
            // Ensure the local GUI variable _ProgressBar does not exceed the local from background worker _Progress, set now to the value
            if (_ProgressBar.Value > (_Progress*100))
            {
                // This lets the bar drop at once when a lower value is reported, such as the 0
                // sent after a failure.
                _ProgressBar.Value =  _Progress*100;
            }
            // If _progressBar variable is smaller then the one from the background worker _Progress, update it smoothly
            if (_ProgressBar.Value < (_Progress*100))
            {
                // The bar runs from 0 to 10000, so the percentage is scaled by 100. Each tick
                // closes a twentieth of the gap, capped at 50, plus 1, so it never overshoots.
                // From 3500 towards 6700 the step is min(3200/20, 50) + 1 = 51; with a gap of 19
                // it is 1.
                _ProgressBar.Value += Math.Min((((_Progress*100)-_ProgressBar.Value)/20), 50) + 1;
            }
            // The maximum is 10000, so set the progress bar to it if _Progress == 100
            if (_Progress == 100)
            {
                // This snaps the bar to the maximum, because the gradual steps would otherwise
                // still be moving after the update has finished.
                _ProgressBar.Value = 10000;
            }
        }

        #endregion
    }
}
