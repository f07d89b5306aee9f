/*
 * Shows which signal each buffer channel carries, with its color and unit, and lets the user set
 * the slowdown factor, which picks how many 1 ms device samples pass per buffered value. All
 * displayed data come from the SignalConfigHelper passed in. Its ConfigChanged event and the
 * DeviceConnected app event both lead to ReadFromDevice, which copies signals, names, colors,
 * units and the factor into the controls. Edits of the factor go the other way, through
 * ValueChanged and WriteToDevice into the helper. The factor spinner is locked while data capture
 * runs, and the whole control starts disabled.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Melmevan.SHDLC.SFC5xxx;

namespace SFC5xxx_GuiComponents
{
    public partial class SignalBufferConfigUser : SignalBufferConfig
    {
        /// <summary>
        /// The source of every displayed channel value and the target of factor edits; it is passed
        /// in, not created here.
        /// </summary>
        private SignalConfigHelper _SignalConfiguration;
        /// <summary>
        /// Local copy of each channel's signal type, refreshed by ReadFromDevice; the index is the
        /// buffer channel number.
        /// </summary>
        private SignalType[] _Signals;
        /// <summary>
        /// Index-aligned with _Signals and _UnitLables: entry i names buffer channel i.
        /// </summary>
        private Label[] _SignalLables;
        private Label[] _UnitLables;

        //--------------------------------------------------------------------------------------------------
        public SignalBufferConfigUser(AppEventNotifier aAppEventNotifier, DeviceConnector aConnector, SignalConfigHelper aSignalConfiguration) : base(aAppEventNotifier, aConnector) 
        {
            InitializeComponent();
            _SignalConfiguration = aSignalConfiguration;
            // Any change in the helper redraws the channel rows and factor through ReadFromDevice.
            _SignalConfiguration.ConfigChanged += _SignalConfiguration_ConfigChanged;
            _AppEventNotifier.DataCapturingStarted += _AppEventNotifier_DataCapturingStarted;
            _AppEventNotifier.DataCapturingStoped += _AppEventNotifier_DataCapturingStoped;

            // Set the tooltips:
            SFC5xxxToolTip lToolTip = new SFC5xxxToolTip();
            lToolTip.SetToolTip(_LblSignal1, "Signal which is buffered on signal buffer channel 0. Note: this signal" + "\n" +
                                             "is returned on the 'Read Measured Value (0x08)'" + "\n" +
                                             "and 'Read Measured Value Buffered (0x09)' commands.");
            lToolTip.SetToolTip(_LblSignal2, "Signal which is buffered on signal buffer channel 1.");
            lToolTip.SetToolTip(_LblSignal3, "Signal which is buffered on signal buffer channel 2.");
            lToolTip.SetToolTip(_NumUpDownSlowdownFactor, "On the device, the signals are updated every millisecond. With" + "\n" +
                                                           "this value, you can select if every value is buffered (1)," + "\n" +
                                                           "every second value (2), every third value (3),... Use this feature, if" + "\n" +
                                                           "the baudrate is too small to transfer all values.");

            // Init the list of signal lables and unit lables:
            _SignalLables = new Label[NoOfChannels];
            // Indices 0 to 2 are filled by hand to match the three designer rows, so NoOfChannels
            // must be at least three or these assignments throw.
            _SignalLables[0] = _LblSignal1;
            _SignalLables[1] = _LblSignal2;
            _SignalLables[2] = _LblSignal3;
            _UnitLables = new Label[NoOfChannels];
            _UnitLables[0] = _Unit1;
            _UnitLables[1] = _Unit2;
            _UnitLables[2] = _Unit3;
            // Every channel starts as None, so it counts as unused until the first ReadFromDevice.
            _Signals = new SignalType[NoOfChannels];
            _Signals[0] = SignalType.None;
            _Signals[1] = SignalType.None;
            _Signals[2] = SignalType.None;

            // Make the labels invisible:
            for (int lChannel = 0; lChannel < NoOfChannels; lChannel++)
            {
                // Rows stay hidden until ReadFromDevice knows which channels carry a signal.
                _SignalLables[lChannel].Hide();
                _UnitLables[lChannel].Hide();
            }

            // Stays disabled until ReadFromDevice succeeds or DeviceConnected arrives.
            Enabled = false;
        }

        //--------------------------------------------------------------------------------------------------
        void _SignalConfiguration_ConfigChanged(object sender, EventArgs e)
        {
            try
            {
                // Errors are shown here rather than passed back to whoever raised ConfigChanged.
                ReadFromDevice();
            }
            catch (Exception lException)
            {
                MessageBox.Show(lException.Message, "Error", MessageBoxButtons.OK);
            }
        } // _SignalConfiguration_ConfigChanged()

        //--------------------------------------------------------------------------------------------------
        void _AppEventNotifier_DataCapturingStarted()
        {
            // The factor can't change during a capture; it is freed again when capture stops.
            _NumUpDownSlowdownFactor.Enabled = false;
        }

        //--------------------------------------------------------------------------------------------------
        void _AppEventNotifier_DataCapturingStoped()
        {
            _NumUpDownSlowdownFactor.Enabled = true;
        }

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
                // The cases chain by goto into DeviceSettingsChanged, which only breaks, so each
                // handled case does its own step and then leaves the switch.
                switch (aEventReason)
                {
                    case AppEventNotifier.AppEventType.DeviceWillDisconnect:
                        Enabled = false;
                        goto case AppEventNotifier.AppEventType.DeviceSettingsChanged;

                    case AppEventNotifier.AppEventType.DeviceConnected:
                        // Read before enabling; if the read throws, Enabled = true is skipped,
                        // ReadFromDevice has already disabled the control, and the catch below
                        // shows the message.
                        ReadFromDevice();
                        Enabled = true;
                        goto case AppEventNotifier.AppEventType.DeviceSettingsChanged;

                    case AppEventNotifier.AppEventType.DeviceSettingsChanged:
                        break;

                    default:
                        // Any other event value is thrown and caught just below, so it surfaces as
                        // a message box.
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
        // Public interface:

        //--------------------------------------------------------------------------------------------------
        public void ReadFromDevice()
        {
            try
            {
                // Read settings from the device and fill the config data structure:
                for (int lChannel = 0; lChannel < NoOfChannels; lChannel++)
                {
                    _Signals[lChannel] = _SignalConfiguration.Signals[lChannel];
                    _SignalLables[lChannel].Text = _SignalConfiguration.SignalLables[lChannel];
                    // A channel whose type is None hides both its name and unit label; any other
                    // type shows the row.
                    _SignalLables[lChannel].Visible = (_SignalConfiguration.Signals[lChannel] != SignalType.None);
                    _UnitLables[lChannel].Visible = (_SignalConfiguration.Signals[lChannel] != SignalType.None);
                    _SignalLables[lChannel].ForeColor = _SignalConfiguration.SignalColors[lChannel];
                    // A unit text U is shown as "[U]".
                    _UnitLables[lChannel].Text = "[" + _SignalConfiguration.SignalUnitLables[lChannel] + "]";
                }
                // The NumericUpDown setter throws for values outside its 1 to 255 range, and a
                // value different from the current one raises ValueChanged, which writes the same
                // value back through WriteToDevice.
                _NumUpDownSlowdownFactor.Value = _SignalConfiguration.SlowdownFactor;

                Enabled = true;
            }
            catch (Exception)
            {
                // The control is disabled first, then the error is rethrown so the caller can
                // report it.
                Enabled = false;
                throw;
            }
        } // ReadFromDevice()

        //--------------------------------------------------------------------------------------------------
        private void WriteToDevice()
        {
            // The spinner's range of 1 to 255 fits a byte; for example, 4 buffers every fourth 1
            // ms sample, one value every 4 ms.
            _SignalConfiguration.SlowdownFactor = Convert.ToByte(_NumUpDownSlowdownFactor.Value);
        } // WriteToDevice()

        //--------------------------------------------------------------------------------------------------
        private void _NumUpDownSlowdownFactor_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Errors from the helper are shown instead of propagating out of the UI event.
                WriteToDevice();
            }
            catch (Exception lException)
            {
                MessageBox.Show(lException.Message, "Error", MessageBoxButtons.OK);
            }
        }

    } // class SignalBufferConfigUser
} // namespace
