/*
 * Captures measured signals from a connected device on a background thread and shows them as live
 * curves in a ZedGraph chart, with one value panel per visible signal beneath it and optional CSV
 * logging. App events drive the flow: a run request calls Run, which sizes a rolling buffer per
 * visible signal, lays out the panels, opens the log file and starts SignalCaptureThread; a stop
 * request, the single-shot timer or a pending disconnect calls Stop. The capture thread polls the
 * device buffer, pads lost samples with NaN, logs each row and raises NewDataEvent, whose handler
 * marshals the batch to the UI thread to append it to _GraphData and the panels. The thread and
 * the UI share _StopRequest and _Running as a stop handshake, and lock on the instance so a
 * scaling change handled in _SignalConfiguration_ConfigChanged never overlaps a device read. The
 * chart's context menu gains a Save Data item that exports the buffered points once capture has
 * stopped.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ZedGraph;
using Melmevan.SHDLC.SFC5xxx;

namespace SFC5xxx_GuiComponents
{
    /// <summary>Signal display class with ZedGraph integration.</summary>
    public partial class SignalDisplayDefault : SignalDisplay
    {
        #region EventMembers
        /// <summary>Event data class with new data information for the event handler.</summary>
        private class NewGraphData : EventArgs
        {
            /// <summary>
            /// One x value per new sample, in seconds, continuing the running timestamp of the
            /// capture.
            /// </summary>
            private double[] _Timebase;
            /// <summary>
            /// Indexed by signal slot, not by visible position; a hidden slot, or a slot with no
            /// new samples, holds null.
            /// </summary>
            private double[][] _Data;
            /// <summary>Class constructor.</summary>
            /// <param name="aTimebase">New x axis values. Pass null if the x axis did not change.</param>
            /// <param name="aData">Pass null if no new data shall be added at the x axis position.</param>
            public NewGraphData(double[] aTimebase, double[][] aData)
            {
                _Timebase = aTimebase;
                _Data = aData;
            }
            private NewGraphData() { }
            /// <summary>Returns the new x axis values. Might be null if the x axis did not change.</summary>
            public double[] Timebase
            {
                get { return _Timebase; }
            }
            /// <summary>Returns the new data. Might be null if no new data shall be added at the x axis position.</summary>
            public double[][] Data
            {
                get { return _Data; }
            }
        }

        /// <summary>Delegate definition for new data events.</summary>
        private delegate void NewDataEventDelegate(object sender, NewGraphData e);
        /// <summary>
        /// Raised on the capture thread once per loop pass; Run keeps exactly one subscriber,
        /// NewDataEventHandler, attached while capturing.
        /// </summary>
        private event NewDataEventDelegate NewDataEvent;
        #endregion

        #region Constants
        /// <summary>
        /// Minimum time between chart redraws in continuous mode, so fast sample rates do not
        /// redraw on every batch.
        /// </summary>
        private const int _GraphUpdateIntervalMs = 100;
        #endregion

        #region Members
        /// <summary>
        /// Length of the visible window in seconds; also the single-shot duration.
        /// </summary>
        private double _CaptureTimeS;
        private double _SampleTimeS;
        private bool _DoSingleShot;
        private CsvFileWriter _DataLogFileWriter;
        /// <summary>
        /// Set by Stop and polled by the capture thread, which ends its loop after the current
        /// pass.
        /// </summary>
        private bool _StopRequest = false;
        private System.Threading.Timer _SingleShotTimer;
        private System.Diagnostics.Stopwatch _UpdateStopwatch;
        /// <summary>
        /// One rolling list per signal slot, null for hidden slots; null as a whole until the first
        /// Run, which also disables Save Data.
        /// </summary>
        private RollingPointPairList[] _GraphData;
        private SignalValueDisplay[] _SignalValuePanels;
        private SignalConfigHelper _SignalConfiguration;
        private MainForm _MainForm;
        /// <summary>
        /// Range of each signal that the stored points currently reflect; starts at 1 and is
        /// replaced after every rescale.
        /// </summary>
        private float[] _OldScaleFactors;
        /// <summary>
        /// Set by Run before the thread starts and cleared only in the thread's finally block, so
        /// Stop can wait on it.
        /// </summary>
        private bool _Running;
        #endregion

        /// <summary>
        /// Wires configuration and app events, styles the chart, creates three value panels with a
        /// scale factor of 1, and collapses the value table until Run lays it out; the control
        /// stays disabled until a device connects.
        /// </summary>
        public SignalDisplayDefault(AppEventNotifier aAppEventNotifier, DeviceConnector aConnector, SignalConfigHelper aSignalConfiguration, MainForm aMainForm)
            : base(aAppEventNotifier, aConnector)
        {
            InitializeComponent();

            _SignalConfiguration = aSignalConfiguration;
            _SignalConfiguration.ConfigChanged += _SignalConfiguration_ConfigChanged;

            _AppEventNotifier.DataCapturingRunRequest += _AppEventNotifier_DataCapturingRunRequest;
            _AppEventNotifier.DataCapturingStopRequest += _AppEventNotifier_DataCapturingStopRequest;

            _UpdateStopwatch = new System.Diagnostics.Stopwatch();

            _MainForm = aMainForm;
            // Keeps the chart minimal: no legend, title or border, and fonts that do not grow with
            // the control size.
            _Graph.GraphPane.Legend.IsVisible = false;
            _Graph.GraphPane.Title.IsVisible = false;
            _Graph.GraphPane.IsFontsScaled = false;
            _Graph.GraphPane.Border.IsVisible = false;

            _Graph.GraphPane.XAxis.IsVisible = true;
            _Graph.GraphPane.XAxis.Title.IsVisible = false;
            _Graph.GraphPane.XAxis.Scale.FontSpec.Family = "Microsoft Sans Serif";
            _Graph.GraphPane.XAxis.Scale.FontSpec.Size = 10;
            _Graph.GraphPane.XAxis.Scale.FontSpec.IsBold = false;
            _Graph.GraphPane.XAxis.MajorGrid.IsVisible = true;
            _Graph.GraphPane.XAxis.MajorGrid.Color = Color.LightGray;
            _Graph.GraphPane.XAxis.MajorGrid.DashOff = 0;
            _Graph.GraphPane.XAxis.MajorGrid.DashOn = 10;
            _Graph.GraphPane.XAxis.MinorGrid.IsVisible = true;
            _Graph.GraphPane.XAxis.MinorGrid.Color = Color.LightGray;
            _Graph.GraphPane.XAxis.MinorGrid.DashOff = 5;
            _Graph.GraphPane.XAxis.MinorGrid.DashOn = 5;

            _Graph.GraphPane.YAxis.IsVisible = true;
            _Graph.GraphPane.YAxis.Title.IsVisible = true;
            _Graph.GraphPane.YAxis.Title.FontSpec.Size = 11;
            _Graph.GraphPane.YAxis.Scale.FontSpec.Family = "Microsoft Sans Serif";
            _Graph.GraphPane.YAxis.Scale.FontSpec.Size = 10;
            _Graph.GraphPane.YAxis.Scale.FontSpec.IsBold = false;
            _Graph.GraphPane.YAxis.Scale.MinorStepAuto = true;
            _Graph.GraphPane.YAxis.Scale.MajorStepAuto = true;
            // The Y range is not auto-fitted; it only changes through the user's zoom or the range
            // rescale in _SignalConfiguration_ConfigChanged.
            _Graph.GraphPane.YAxis.Scale.MinAuto = false;
            _Graph.GraphPane.YAxis.Scale.MaxAuto = false;
            _Graph.GraphPane.YAxis.MajorGrid.IsVisible = true;
            _Graph.GraphPane.YAxis.MajorGrid.Color = Color.LightGray;
            _Graph.GraphPane.YAxis.MajorGrid.DashOff = 0;
            _Graph.GraphPane.YAxis.MajorGrid.DashOn = 10;
            _Graph.GraphPane.YAxis.MinorGrid.IsVisible = false;

            _Graph.GraphPane.Chart.Fill.Color = Color.White;
            _Graph.GraphPane.Chart.Fill.Type = FillType.Solid;
            _Graph.GraphPane.Fill.Color = Color.FromName("ControlLightLight");

            // Lets the Save Data entry be added to the chart's right-click menu each time it is
            // built.
            _Graph.ContextMenuBuilder += ZedGraphCtrlContextMenuBuilderEventHandler;
            // Shows the power-of-ten factor as the Y axis title only when the scale uses one.
            _Graph.GraphPane.YAxis.ScaleTitleEvent += ScaleTitleEventHandler;
            _Graph.GraphPane.AxisChange();
            _Graph.Invalidate();

            // Panels are indexed by signal slot, the same index used for _GraphData and the
            // configuration arrays.
            _SignalValuePanels = new SignalValueDisplay[3];
            _OldScaleFactors = new float[3];
            for (int tValueIndex = 0; tValueIndex < 3; tValueIndex++)
            {
                _SignalValuePanels[tValueIndex] = new SignalValueDisplay();
                _OldScaleFactors[tValueIndex] = 1;
            }

            // Hides the value table and drops the bottom padding so the docked chart fills the
            // whole control before any capture.
            _DataDisplayTable.Height = 0;
            Padding = new Padding(0, 0, 0, 0);

            Enabled = false;
        }

        #region Private methods
        private void _AppEventNotifier_DataCapturingRunRequest(object sender, DataCapturingRunEventArgs e)
        {
            Run(e.CaptureTimeS, e.DoSingleShot, e.DataLogCsvFilepath);
        }

        private void _AppEventNotifier_DataCapturingStopRequest(object sender, EventArgs e)
        {
            Stop();
        }
        #endregion

        #region Protected methods
        public override void ResizeHandler(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Stop before disconnect keeps the capture thread from reading a vanishing device; on
        /// connect, clearing _GraphData disables Save Data until new data exists; any unknown event
        /// is reported in a message box rather than thrown.
        /// </summary>
        public override void AppEventHandler(AppEventNotifier.AppEventType aEventReason)
        {
            try
            {
                switch (aEventReason)
                {
                    case AppEventNotifier.AppEventType.DeviceWillDisconnect:
                        Stop();
                        Enabled = false;
                        _LblBufferOverflow.Visible = false;
                        break;
                    case AppEventNotifier.AppEventType.DeviceConnected:
                        _DataLogFileWriter = null;
                        _GraphData = null;
                        _LblBufferOverflow.Visible = false;
                        Enabled = true;
                        break;
                    case AppEventNotifier.AppEventType.DeviceSettingsChanged:
                        break;
                    default:
                        throw new Exception(GetType().Name + ".AppEventHandler: there is not case for the enum '" + aEventReason.ToString() + "'.");
                }
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, "Error", MessageBoxButtons.OK);
            }
        }

        private void Run(double aCaptureTimeS, bool aDoSingleShot, string aDataLogCsvFilepath)
        {
            try
            {
                // Configure member variables
                _CaptureTimeS = aCaptureTimeS;
                // Converts the slowdown factor to seconds assuming one millisecond per unit: a
                // factor of 10 gives 0.01 s per sample.
                _SampleTimeS = _SignalConfiguration.SlowdownFactor * 0.001f;
                _DoSingleShot = aDoSingleShot;
                _MainForm.LockTabControl = true;

                // Find selected signal. Count how many signals are visible on display.
                int tVisibleSignalCount = 0;
                for (int tSignalIndex = 0; tSignalIndex < _SignalConfiguration.Signals.Length; tSignalIndex++)
                {
                    // MeasuredValues.none marks an unused slot; it gets no curve, no panel, no CSV
                    // column and no data.
                    if (_SignalConfiguration.Signals[tSignalIndex] != MeasuredValues.none)
                    {
                        tVisibleSignalCount++;
                    }
                }

                // Arrange signal value displays beneath the signal graph.
                _DataDisplayTable.Controls.Clear();
                _DataDisplayTable.ColumnStyles.Clear();
                if (tVisibleSignalCount != 0)
                {
                    _DataDisplayTable.ColumnCount = tVisibleSignalCount;
                    // The table is one panel tall plus 5 pixels, e.g. a 60 pixel panel gives 65;
                    // the same bottom padding stops the docked chart from covering the table,
                    // which is moved to the bottom edge.
                    int tHeight = _SignalValuePanels[0].MinimumSize.Height + 5;
                    Padding = new Padding(0, 0, 0, tHeight);
                    _DataDisplayTable.Location = new Point(_DataDisplayTable.Location.X, Height - tHeight);
                    _DataDisplayTable.Height = tHeight;
                }
                else
                {
                    _DataDisplayTable.ColumnCount = 1;
                    _DataDisplayTable.Height = 0;
                    Padding = new Padding(0, 0, 0, 0);
                }

                // Initialize new graph
                _Graph.GraphPane.CurveList.Clear();
                // Hidden slots stay null here; later loops test the signal type or the null before
                // touching a list.
                _GraphData = new RollingPointPairList[_SignalConfiguration.Signals.Length];

                // Buffer holds exactly one window of samples, e.g. 10 s / 0.01 s = 1000 points;
                // older points roll out as new ones arrive.
                int tGraphBufferSize = Convert.ToInt32(_CaptureTimeS / _SampleTimeS);
                int tDisplayPosition = 0;
                for (int tSignalIndex = 0; tSignalIndex < _SignalConfiguration.Signals.Length; tSignalIndex++)
                {
                    if (_SignalConfiguration.Signals[tSignalIndex] != MeasuredValues.none)
                    {
                        _GraphData[tSignalIndex] = new RollingPointPairList(tGraphBufferSize);
                        _Graph.GraphPane.AddCurve(_SignalConfiguration.Signals[tSignalIndex].ToString(), _GraphData[tSignalIndex], _SignalConfiguration.SignalColors[tSignalIndex], SymbolType.None);

                        // Each visible panel is reset, labelled and coloured like its curve, then
                        // placed in the next free column.
                        _SignalValuePanels[tSignalIndex].Clear();
                        _SignalValuePanels[tSignalIndex].SignalName = _SignalConfiguration.SignalLables[tSignalIndex];
                        _SignalValuePanels[tSignalIndex].SamplingTimeS = _SampleTimeS;
                        _SignalValuePanels[tSignalIndex].Dock = DockStyle.Fill;
                        _SignalValuePanels[tSignalIndex].DoDisplayUpdate = true;
                        _SignalValuePanels[tSignalIndex].TextColor = _SignalConfiguration.SignalColors[tSignalIndex];
                        _DataDisplayTable.Controls.Add(_SignalValuePanels[tSignalIndex], tDisplayPosition, 0);
                        // Integer division splits the width evenly: 3 visible signals give 33
                        // percent per column, 2 give 50.
                        _DataDisplayTable.ColumnStyles.Add(new ColumnStyle(System.Windows.Forms.SizeType.Percent, 100 / tVisibleSignalCount));

                        tDisplayPosition++;
                    }
                }

                // remove old event handlers
                if (NewDataEvent != null)
                {
                    // Detaches every handler so the single add further down leaves exactly one
                    // subscriber, even after a run that was not stopped cleanly.
                    foreach (NewDataEventDelegate tDelegate in NewDataEvent.GetInvocationList())
                    {
                        NewDataEvent -= tDelegate;
                    }
                }
                // With freshly emptied lists no points change, but this records the current ranges
                // as the old scale factors and updates unit labels, so later rescales start from
                // the right base.
                _SignalConfiguration_ConfigChanged(null, null);

                // Configure and open data log file
                if (!string.IsNullOrEmpty(aDataLogCsvFilepath))
                {
                    // create file and write header line
                    _DataLogFileWriter = new CsvFileWriter(aDataLogCsvFilepath);
                    // Header columns follow the same slot order as the data rows the capture
                    // thread writes.
                    _DataLogFileWriter.WriteRow(CreateCsvHeader());
                }
                else
                {
                    _DataLogFileWriter = null;
                }

                NewDataEvent += NewDataEventHandler;

                // _Running must be true before the thread starts, otherwise a Stop arriving early
                // would not wait for the thread.
                _Running = true;
                _StopRequest = false;
                _AppEventNotifier.SendEventDataCapturingStarted();

                // Start signal capture thread with high priority
                System.Threading.Thread tThread = new System.Threading.Thread(new System.Threading.ThreadStart(SignalCaptureThread));
                tThread.Priority = System.Threading.ThreadPriority.AboveNormal;
                // Restarts the redraw throttle for the new run.
                _UpdateStopwatch.Reset();
                _UpdateStopwatch.Start();

                if (_DoSingleShot)
                {
                    // At start the full capture time is still remaining.
                    _AppEventNotifier.SendEventDataCapturingSingleShotProgress((float)(_CaptureTimeS));
                    // The timer fires once and calls Stop after the capture time.
                    _SingleShotTimer = new System.Threading.Timer(Stop, null, Convert.ToInt32(_CaptureTimeS * 1000), System.Threading.Timeout.Infinite);
                }
                else
                {
                    _SingleShotTimer = null;
                }

                // Started last so all state, the log file and the single-shot timer are ready
                // before the first read.
                tThread.Start();
            }
            catch
            {
                // On failure the log file and tab lock are released before the exception
                // propagates to the event raiser.
                if (_DataLogFileWriter != null)
                {
                    _DataLogFileWriter.Dispose();
                    _DataLogFileWriter = null;
                }
                _MainForm.LockTabControl = false;
                throw;
            }
        }

        private void Stop()
        {
            if (_SingleShotTimer != null)
            {
                _SingleShotTimer.Dispose();
            }
            // When no capture is running, only the tab lock is released.
            if (_Running == true)
            {
                for (int i = 0; i < _SignalValuePanels.Length; i++)
                {
                    // Freezes the value panels at their last values while the thread winds down.
                    _SignalValuePanels[i].DoDisplayUpdate = false;
                }
                _StopRequest = true;
                while (_Running == true) // wait for signal capture thread to finish
                {
                    // Pumping messages is required: the capture thread uses Invoke onto this UI
                    // thread for the overflow label, new data and the stopped event, and cannot
                    // reach its finally block otherwise.
                    Application.DoEvents();
                }
                NewDataEvent -= NewDataEventHandler;
                // AddDataToGraph never redraws in single-shot mode and throttles redraws
                // otherwise, so this final redraw shows the last points.
                _Graph.GraphPane.AxisChange();
                _Graph.Invalidate();
            }
            _MainForm.LockTabControl = false;
        }

        /// <summary>
        /// Matches the TimerCallback signature so the single-shot timer can call Stop; it runs on a
        /// thread-pool thread.
        /// </summary>
        private void Stop(object aStateInfo)
        {
            Stop();
        }

        private void _SignalConfiguration_ConfigChanged(object sender, EventArgs e)
        {
            // Same lock the capture thread holds while reading, so scaling never changes in the
            // middle of a device read.
            lock (this)
            {
                // Rescale existing data points
                if (_GraphData != null)
                {
                    for (int i = 0; i < _GraphData.Length; i++)
                    {
                        if ((_SignalConfiguration.Signals[i] != MeasuredValues.none) &&
                             (_GraphData[i] != null))
                        {
                            for (int j = 0; j < _GraphData[i].Count; j++)
                            {
                                // Multiplies by new range over old range: old 1 and new 100 turn a
                                // stored 0.5 into 50.
                                _GraphData[i][j].Y *= (_SignalConfiguration.SignalRanges[i] / _OldScaleFactors[i]);
                            }
                        }
                    }
                    // Only the first slot's range is used to rescale the Y axis, and only when
                    // both the old and new values are numbers.
                    if (!float.IsNaN(_SignalConfiguration.SignalRanges[0]) && !float.IsNaN(_OldScaleFactors[0]))
                    {
                        _Graph.GraphPane.YAxis.Scale.Min *= (_SignalConfiguration.SignalRanges[0] / _OldScaleFactors[0]);
                        _Graph.GraphPane.YAxis.Scale.Max *= (_SignalConfiguration.SignalRanges[0] / _OldScaleFactors[0]);
                        _Graph.GraphPane.AxisChange();
                    }
                    _Graph.Invalidate();

                    for (int i = 0; i < _SignalValuePanels.Length; i++)
                    {
                        // Panels rescale their stored values by the same factor as the curves,
                        // then take the new unit label.
                        _SignalValuePanels[i].ScaleData(_SignalConfiguration.SignalRanges[i] / _OldScaleFactors[i]);
                        _SignalValuePanels[i].UnitCode = _SignalConfiguration.SignalUnitLables[i];
                    }

                    for (int i = 0; i < _OldScaleFactors.Length; i++)
                    {
                        // Remembers the ranges just applied, so the next change scales relative to
                        // these.
                        _OldScaleFactors[i] = _SignalConfiguration.SignalRanges[i];
                    }
                }
            } // lock
        }

        private void SignalCaptureThread()
        {
            try
            {
                // Timestamps restart at 0 for every run and advance by one sample time per sample,
                // lost ones included.
                double tTimeStamp = 0;
                uint tIndex;
                uint tLostElements;
                uint tNumberOfReadFrames;
                float tSampleTime;

                System.Diagnostics.Stopwatch tSignalSampleIntervalStopwatch = new System.Diagnostics.Stopwatch();
                // This first read's values are always replaced in the loop before use; it sets
                // tSampleTime, which the catch path needs, and the stopwatch starts only
                // afterwards.
                float[][] tValues = _Connector.Device.ReadSignalBuffer(_SignalConfiguration.Scaling, out tLostElements, out tNumberOfReadFrames, out tSampleTime);
                tSignalSampleIntervalStopwatch.Start();
                while (_StopRequest == false)
                {
                    // Get values from dataflow buffer
                    try
                    {
                        lock (this)
                        {
                            // Reads under the instance lock using the scaling current at this
                            // moment.
                            tValues = _Connector.Device.ReadSignalBuffer(_SignalConfiguration.Scaling, out tLostElements, out tNumberOfReadFrames, out tSampleTime);
                        }
                        // The label is marshalled to the UI thread only when its visibility
                        // has to change, not on every read, and outside the lock, which the UI
                        // thread takes in ConfigChanged.
                        if (_LblBufferOverflow.Visible != (tLostElements != 0))
                        {
                            MethodInvoker methodInvoker = delegate
                            {
                                _LblBufferOverflow.Visible = (tLostElements != 0);
                            };
                            Invoke(methodInvoker);
                        }

                        // Restarting after each good read means the catch path measures the gap
                        // since the last successful read.
                        tSignalSampleIntervalStopwatch.Reset();
                        tSignalSampleIntervalStopwatch.Start();
                    }
                    catch
                    {
                        // A failed read becomes an empty batch plus an estimate of the samples
                        // lost since the last good read, so the timebase stays continuous.
                        tSignalSampleIntervalStopwatch.Stop();

                        // Use stopwatch to detect interval since last call and calculate number of lost samples
                        tValues = new float[_SignalConfiguration.Signals.Length][];
                        for (int k = 0; k < _SignalConfiguration.Signals.Length; k++)
                        {
                            tValues[k] = new float[0];
                        }
                        // Elapsed milliseconds over milliseconds per sample: 250 ms at 0.01 s per
                        // sample gives 25 lost samples.
                        tLostElements = Convert.ToUInt32(tSignalSampleIntervalStopwatch.ElapsedMilliseconds / (1000 * tSampleTime));
                        tNumberOfReadFrames = 0;
                        tSignalSampleIntervalStopwatch.Reset();
                        tSignalSampleIntervalStopwatch.Start();
                    }

                    // Prepare data for display
                    int tSignalCount = 0;
                    // The frame count is taken from the first returned signal array.
                    int tSignalFrames = tValues[0].Length;
                    double[][] tGraphData = new double[_SignalConfiguration.Signals.Length][];
                    for (int i = 0; i < _SignalConfiguration.Signals.Length; i++)
                    {
                        // tValues holds only visible signals in order, so tSignalCount walks it
                        // while i walks all slots; lost samples come first as NaN, followed by the
                        // new values.
                        if ((_SignalConfiguration.Signals[i] != MeasuredValues.none) && ((tLostElements + tSignalFrames) != 0))
                        {
                            // fill tGraphData array with placeholder values representing lost values and append them with newly acquired data
                            tGraphData[i] = new double[tLostElements + tSignalFrames];
                            for (int j = 0; j < tLostElements; j++)
                            {
                                tGraphData[i][j] = double.NaN;
                            }
                            for (int j = 0; j < tSignalFrames; j++)
                            {
                                tGraphData[i][j + tLostElements] = tValues[tSignalCount][j];
                            }
                            tSignalCount++;
                        }
                        else
                        {
                            tGraphData[i] = null;
                        }
                    }
                    // Fill new graph timebase
                    double[] tGraphTimebase = new double[tLostElements + tSignalFrames];
                    for (tIndex = 0; tIndex < tGraphTimebase.Length; tIndex++)
                    {
                        tGraphTimebase[tIndex] = tTimeStamp;
                        tTimeStamp += tSampleTime;
                    }

                    // Write data to CSV file
                    if (_DataLogFileWriter != null)
                    {
                        // One CSV row per timestamp, NaN for lost samples; a visible slot is null
                        // only when the batch is empty, in which case this loop does not run.
                        for (tIndex = 0; tIndex < tGraphTimebase.Length; tIndex++)
                        {
                            List<double> row = new List<double>(_SignalConfiguration.Signals.Length);
                            row.Add(tGraphTimebase[tIndex]);
                            for (int j = 0; j < _SignalConfiguration.Signals.Length; j++)
                            {
                                if (_SignalConfiguration.Signals[j] != MeasuredValues.none)
                                {
                                    row.Add(tGraphData[j][tIndex]);
                                }
                            }
                            _DataLogFileWriter.WriteRow(row, "F5");
                        }
                    }

                    // Trigger handler event with new data for the GUI
                    NewDataEvent(this, new NewGraphData(tGraphTimebase, tGraphData));
                }
            }
            catch (Exception error)
            {
                MessageBox.Show(error.Message, "Error from data capture thread", MessageBoxButtons.OK);
            }
            finally
            {
                // Clearing this releases the wait loop in Stop.
                _Running = false;

                // create a delagate to call Invoke() only once
                MethodInvoker tInvoker = delegate
                {
                    _AppEventNotifier.SendEventDataCapturingStoped();
                };

                // The stopped event is sent on the UI thread.
                Invoke(tInvoker);

                // close data log file
                if (_DataLogFileWriter != null)
                {
                    _DataLogFileWriter.Dispose();
                    _DataLogFileWriter = null;
                }
            }
        }

        /// <summary>
        /// First column is the timestamp in seconds, then one column per visible signal with its
        /// description and unit, in slot order.
        /// </summary>
        private List<string> CreateCsvHeader()
        {
            List<string> tRow = new List<string>(_SignalConfiguration.Signals.Length);
            tRow.Add("Timestamp [s]");
            for (int j = 0; j < _SignalConfiguration.Signals.Length; j++)
            {
                if (_SignalConfiguration.Signals[j] != MeasuredValues.none)
                {
                    tRow.Add(EnumHelper.GetDescription(_SignalConfiguration.Signals[j]) + " [" + _SignalConfiguration.SignalUnitLables[j] + "]");
                }
            }
            return tRow;
        }

        private string ScaleTitleEventHandler(Axis aAxis)
        {
            // A magnitude of 0 means values are shown unscaled, so the axis title is hidden.
            if (aAxis.Scale.Mag == 0)
            {
                aAxis.Title.IsVisible = false;
                return null;
            }
            aAxis.Title.IsVisible = true;
            return "Scale: 10^" + aAxis.Scale.Mag;
        }

        void ZedGraphCtrlContextMenuBuilderEventHandler(ZedGraphControl sender, ContextMenuStrip menuStrip, Point mousePt, ZedGraphControl.ContextMenuObjectState objState)
        {
            bool tIsItemFound = false;
            ToolStripMenuItem tMenuItem = null;
            // The item is added only when this strip does not already contain it, so it never
            // appears twice.
            foreach (ToolStripMenuItem item in menuStrip.Items)
            {
                if (item.Name == "SaveData")
                {
                    tIsItemFound = true;
                    tMenuItem = item;
                    break;
                }
            }

            // Add new context menu item to save data
            if (tIsItemFound == false)
            {
                ToolStripMenuItem tSaveMenuItem = new ToolStripMenuItem();
                tSaveMenuItem.Name = "SaveData";
                tSaveMenuItem.Tag = "SaveData";
                tSaveMenuItem.Text = "Save Data";
                tSaveMenuItem.Click += new System.EventHandler(SaveCurrentDisplayDataToCsv);
                menuStrip.Items.Add(tSaveMenuItem);
                tMenuItem = tSaveMenuItem;
            }

            // Disable context menu item when a data capture is running or nothing was captured
            if (_Running || _GraphData == null)
            {
                tMenuItem.Enabled = false;
            }
            else
            {
                tMenuItem.Enabled = true;
            }
        }

        private void SaveCurrentDisplayDataToCsv(object sender, EventArgs aEvent)
        {
            string tFilepath = string.Empty;
            using (FileDialog tFileDialog = new SaveFileDialog())
            {
                tFileDialog.Title = "Location for .csv file";
                tFileDialog.CheckFileExists = false;
                tFileDialog.Filter = "Comma separated value file (.csv) |*.csv";
                tFileDialog.DefaultExt = ".csv";

                if (tFileDialog.ShowDialog() == DialogResult.OK)
                {
                    tFilepath = tFileDialog.FileName;
                }
            }
            // The path stays empty when the dialog is cancelled, and nothing is written.
            if (!string.IsNullOrEmpty(tFilepath))
            {
                using (CsvFileWriter csv = new CsvFileWriter(tFilepath))
                {
                    // Find first visible signal
                    int tFirstVisibleSignal = -1;
                    for (int i = 0; i < _SignalConfiguration.Signals.Length; i++)
                    {
                        if (_SignalConfiguration.Signals[i] != MeasuredValues.none)
                        {
                            tFirstVisibleSignal = i;
                            break;
                        }
                    }
                    if (tFirstVisibleSignal < 0)
                    {
                        throw new Exception("No signal available to export.");
                    }

                    csv.WriteRow(CreateCsvHeader());
                    // All visible lists receive equal-length batches together, so index i refers
                    // to the same timestamp in each; X of the first visible list serves as the
                    // time column.
                    for (int i = 0; i < _GraphData[tFirstVisibleSignal].Count; i++)
                    {
                        List<double> tRow = new List<double>(_SignalConfiguration.Signals.Length);
                        tRow.Add(_GraphData[tFirstVisibleSignal][i].X);
                        // Slots before the first visible one are all none, so the scan starts
                        // there.
                        for (int j = tFirstVisibleSignal; j < _SignalConfiguration.Signals.Length; j++)
                        {
                            if (_SignalConfiguration.Signals[j] != MeasuredValues.none)
                            {
                                tRow.Add(_GraphData[j][i].Y);
                            }
                        }
                        csv.WriteRow(tRow, "F5");
                    }
                }
            }
        }

        private delegate void AddDataToGraphDelegate(NewGraphData aNewData);
        /// <summary>
        /// Raised on the capture thread; Invoke is synchronous, so the thread waits until the batch
        /// has been added on the UI thread.
        /// </summary>
        private void NewDataEventHandler(object sender, NewGraphData e)
        {
            if (InvokeRequired)
            {
                Invoke(new AddDataToGraphDelegate(AddDataToGraph), e);
            }
            else AddDataToGraph(e);
        }

        private void AddDataToGraph(NewGraphData aNewData)
        {
            // Slots with no new data are null and skipped; a non-null batch has at least one
            // value, so its list is never empty below.
            for (int i = 0; i < _SignalConfiguration.Signals.Length; i++)
            {
                if (aNewData.Data[i] != null)
                {
                    for (int j = 0; j < aNewData.Data[i].Length; j++)
                    {
                        _GraphData[i].Add(aNewData.Timebase[j], aNewData.Data[i][j]);
                    }
                    // The X axis spans the oldest to newest point still held in the rolling
                    // buffer, so the view slides once the buffer is full.
                    _Graph.GraphPane.XAxis.Scale.Min = _GraphData[i][0].X;
                    _Graph.GraphPane.XAxis.Scale.Max = _GraphData[i][_GraphData[i].Count - 1].X;
                    _SignalValuePanels[i].AddNewData(aNewData.Data[i]);
                }
            }

            if (_DoSingleShot)
            {
                // Reports remaining time as capture time minus newest timestamp: 10 s capture with
                // newest point at 3.5 s gives 6.5.
                _AppEventNotifier.SendEventDataCapturingSingleShotProgress(Convert.ToSingle(_CaptureTimeS) - Convert.ToSingle(_Graph.GraphPane.XAxis.Scale.Max));
            }
            else if (_UpdateStopwatch.ElapsedMilliseconds >= _GraphUpdateIntervalMs)
            {
                _Graph.GraphPane.AxisChange();
                _Graph.Invalidate();
                _UpdateStopwatch.Reset();
                _UpdateStopwatch.Start();
            }
        }
        #endregion
    }
}
