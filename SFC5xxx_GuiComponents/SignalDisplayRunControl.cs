/*
 * Drives data capture. The user sets the displayed time, single-shot or continuous mode and an
 * optional CSV log folder, and the Run button sends a run or stop request through the
 * AppEventNotifier. The button caption doubles as the run state. It is switched on click and by
 * the notifier's started, single-shot progress and stopped events, which also lock and unlock the
 * inputs. The upper limit of the displayed time follows the helper's slowdown factor, and the
 * control stays disabled until a device connects.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Melmevan.SHDLC.SFC5xxx;
using ZedGraph;

namespace SFC5xxx_GuiComponents
{
    public partial class SignalDisplayRunControl : SFC5xxxPanel
    {
        /// <summary>
        /// Used only to read SlowdownFactor, which sets the limit of the displayed time.
        /// </summary>
        private SignalConfigHelper _SignalConfiguration;
        
        //--------------------------------------------------------------------------------------------------
        public SignalDisplayRunControl(AppEventNotifier aAppEventNotifier, DeviceConnector aConnector, SignalConfigHelper aSignalConfiguration) : base(aAppEventNotifier, aConnector) 
        {
            InitializeComponent();
            _SignalConfiguration = aSignalConfiguration;

            // Set the tooltips:
            SFC5xxxToolTip lToolTip = new SFC5xxxToolTip();
            lToolTip.SetToolTip(_CbxLogToFile, "Enable logging to a CSV file.");
            lToolTip.SetToolTip(_TbxLogFolder, "The folder where the log file will be created.");
            lToolTip.SetToolTip(_BtnSelectLogFolder, "Select the folder where the log file will be created.");
            lToolTip.SetToolTip(_BtnRun, "Start/Stop capturing data from the device.");

            // Keeps the displayed-time limit in step with each new slowdown factor.
            _SignalConfiguration.SlowdownFactorChanged += _SignalConfiguration_SlowdownFactorChanged;

            _AppEventNotifier.DataCapturingStarted += _AppEventNotifier_DataCapturingStarted;
            _AppEventNotifier.DataCapturingSingleShotProgress += _AppEventNotifier_DataCapturingSingleShotProgress;
            _AppEventNotifier.DataCapturingStoped += _AppEventNotifier_DataCapturingStoped;

            // Enabled only when DeviceConnected arrives.
            Enabled = false;
        }

        //--------------------------------------------------------------------------------------------------
        void _AppEventNotifier_DataCapturingStarted()
        {
            // Capture settings are locked so the running capture's parameters can't be edited
            // mid-run.
            _NumUpDownDisplayedTimeS.Enabled = false;
            _RbtnSingleShot.Enabled = false;
            _RbtnContinuous.Enabled = false;
            _CbxLogToFile.Enabled = false;
            _TbxLogFolder.Enabled = false;
            _BtnSelectLogFolder.Enabled = false;
            // Also set here, so the caption follows the notifier's state and not only this
            // control's clicks.
            _BtnRun.Text = "Stop";
        } // _AppEventNotifier_DataCapturingStarted()

        //--------------------------------------------------------------------------------------------------
        void _AppEventNotifier_DataCapturingSingleShotProgress(float seconds)
        {
            // The caption stays different from "Run", so a click still means stop; for example,
            // 2.345f shows as "Stop (2.3)" in a culture that uses a decimal point.
            _BtnRun.Text = "Stop (" + seconds.ToString("N1") + ")";
        } // _AppEventNotifier_DataCapturingSingleShotProgress()

        //--------------------------------------------------------------------------------------------------
        void _AppEventNotifier_DataCapturingStoped()
        {
            _NumUpDownDisplayedTimeS.Enabled = true;
            _RbtnSingleShot.Enabled = true;
            _RbtnContinuous.Enabled = true;
            _CbxLogToFile.Enabled = true;
            // The folder controls follow the log checkbox, the same rule as
            // _CbxLogToFile_CheckedChanged.
            _TbxLogFolder.Enabled = _CbxLogToFile.Checked;
            _BtnSelectLogFolder.Enabled = _CbxLogToFile.Checked;
            _BtnRun.Text = "Run";
        } // _AppEventNotifier_DataCapturingStoped()

        //--------------------------------------------------------------------------------------------------
        public override void ResizeHandler(object sender, EventArgs e)
        {
            // Do nothing.
        } // ResizeHandler()

        //--------------------------------------------------------------------------------------------------
        public override void AppEventHandler(AppEventNotifier.AppEventType aEventReason)
        {
            try
            {
                // The cases chain by goto into DeviceSettingsChanged, which only breaks; this
                // panel only toggles Enabled and reads nothing from the device.
                switch (aEventReason)
                {
                    case AppEventNotifier.AppEventType.DeviceWillDisconnect:
                        Enabled = false;
                        goto case AppEventNotifier.AppEventType.DeviceSettingsChanged;

                    case AppEventNotifier.AppEventType.DeviceConnected:
                        Enabled = true;
                        goto case AppEventNotifier.AppEventType.DeviceSettingsChanged;

                    case AppEventNotifier.AppEventType.DeviceSettingsChanged:
                        break;

                    default:
                        throw new Exception(GetType().Name + ".AppEventHandler: there is not case for the enum '" + aEventReason.ToString() + "'.");
                }
                // Nothing to do for DeviceSettingsChanged yet...
            }
            catch (Exception lException)
            {
                MessageBox.Show(lException.Message, "Error", MessageBoxButtons.OK);
            }
        } // AppEventHandler()


        //--------------------------------------------------------------------------------------------------
        private void _SignalConfiguration_SlowdownFactorChanged(object sender, EventArgs e)
        {
            // The limit is ten seconds per factor step; for example, factor 1 gives 10 s and
            // factor 5 gives 50 s. Lowering Maximum below the current value pulls the value down
            // with it.
            _NumUpDownDisplayedTimeS.Maximum = (Decimal)(_SignalConfiguration.SlowdownFactor * 10);
        }

        //--------------------------------------------------------------------------------------------------
        private void _BtnRun_Click(object sender, EventArgs e)
        {
            try
            {
                // Any caption other than "Run", including "Stop (x.x)" during single shot, is
                // treated as a request to stop.
                if (_BtnRun.Text == "Run")
                {
                    // An ActiveCalibration of -1 is refused with the message below before any run
                    // request is sent.
                    if (_Connector.Device.ActiveCalibration == -1)
                    {
                        throw new Exception("Flow controller is not running. Please load a calibration to run flow controller.");
                    }

                    // Check that the file isn't overwritten:
                    String lFilename = String.Empty;
                    if (_CbxLogToFile.Checked)
                    {
                        // A throw here leaves the caption at "Run"; the catch at the end shows the
                        // message.
                        if (!Directory.Exists(_TbxLogFolder.Text))
                        {
                            throw new Exception("The selected directory for the log file does not exist.");
                        }
                        else
                        {
                            // Check, if the file already exists:
                            lFilename = Path.Combine(_TbxLogFolder.Text, "SFC5xxx_Log_" + DateTime.Now.ToString("yyyy-MM-dd_HH-mm-ss") + ".csv");
                            // The name has one-second resolution, so a second start in the same
                            // folder within the same second finds the file and is refused.
                            if (File.Exists(lFilename))
                            {
                                throw new Exception("The file \"" + lFilename + "\" exists already.");
                            }
                        } // if path exists
                    } // if checked

                    // Sends the displayed time as a double, the single-shot flag and the filename,
                    // which holds a path only when logging is checked.
                    _AppEventNotifier.SendEventDataCapturingRunRequest(this, new DataCapturingRunEventArgs(Convert.ToDouble(_NumUpDownDisplayedTimeS.Value),
                                                                                                       _RbtnSingleShot.Checked, lFilename));
                    // The caption switches at once instead of waiting for the started event.
                    _BtnRun.Text = "Stop";
                }
                else
                {
                    // A stop request carries no arguments.
                    _AppEventNotifier.SendEventDataCapturingStopRequest(this, null);
                    _BtnRun.Text = "Run";
                } // _BtnRun
            }
            catch (Exception lException)
            {
                MessageBox.Show(lException.Message, "Error", MessageBoxButtons.OK);
            }
        } // _BtnRun_Click()

        // Logging:
        //--------------------------------------------------------------------------------------------------
        private void _BtnSelectLogFolder_Click(object sender, EventArgs e)
        {
            // A new dialog is created on each click and disposed by the using block.
            using (FolderBrowserDialog lFolderBrowserDialog = new FolderBrowserDialog())
            {
                lFolderBrowserDialog.Description = "Select the folder where the *.csv log file will be created:";
                lFolderBrowserDialog.ShowDialog();
                // The dialog result is ignored; a cancelled fresh dialog leaves SelectedPath
                // empty, so the folder stays as it was. An accepted path also updates the bound
                // DataLogFolder setting.
                if (!String.IsNullOrEmpty(lFolderBrowserDialog.SelectedPath))
                {
                    _TbxLogFolder.Text = lFolderBrowserDialog.SelectedPath;
                }
            }
        } // _BtnSelectLogFolder_Click()

        //--------------------------------------------------------------------------------------------------
        private void _CbxLogToFile_CheckedChanged(object sender, EventArgs e)
        {
            // The folder box and browse button are enabled only while logging is on.
            _TbxLogFolder.Enabled = _CbxLogToFile.Checked;
            _BtnSelectLogFolder.Enabled = _CbxLogToFile.Checked;
        } // _CbxLogToFile_CheckedChanged()


    } // class SignalDisplayRunControl
} // namespace
