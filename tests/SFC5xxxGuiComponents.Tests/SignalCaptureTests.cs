/*
 * Tests for the Signals page that drive the live GUI through the Gui harness: they find panels,
 * fetch private controls by name, click the shared Run/Stop button and pump the message loop, then
 * check plotted curves, value labels, dialog messages and CSV files. The small helpers reach the
 * display, the run control, the graph's curve list and the per-channel value labels. Capture
 * bundles the usual sequence of setpoint, displayed time, run, wait and stop. Every stop is
 * followed by Stopped, because curves, files and controls are only read after the capture thread
 * has finished.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Melmevan.SHDLC.SFC5xxx;
using SFC5xxx_GuiComponents;
using Xunit;
using ZedGraph;

namespace SFC5xxxGuiComponents.Tests
{
    /// <summary>The capture jobs of the "Signals" page: run, single shot, log, export, buffer rate, scaling.</summary>
    public class SignalCaptureTests
    {
        private static SignalDisplayDefault Display(Gui aGui) { return aGui.Find<SignalDisplayDefault>(); }
        private static SignalDisplayRunControl RunControl(Gui aGui) { return aGui.Find<SignalDisplayRunControl>(); }
        /// <summary>
        /// One button serves as both Run and Stop; its text shows the current state, so tests click
        /// it twice and read the text.
        /// </summary>
        private static Button RunButton(Gui aGui) { return Gui.Field<Button>(RunControl(aGui), "_BtnRun"); }
        /// <summary>
        /// Curves are indexed by channel: 0 is mass flow, 1 the flow setpoint and 2 the
        /// temperature, in the same order as the CSV columns.
        /// </summary>
        private static CurveList Curves(Gui aGui) { return Gui.Field<ZedGraphControl>(Display(aGui), "_Graph").GraphPane.CurveList; }
        private static string ValueText(Gui aGui, int aChannel)
        {
            // The channel index selects the SignalValueDisplay panel, and its value label holds
            // the number and the unit in brackets.
            return Gui.Field<System.Windows.Forms.Label>(Gui.Field<SignalValueDisplay[]>(Display(aGui), "_SignalValuePanels")[aChannel], "_LblValue").Text;
        }

        /// <summary>Waits until the capture thread has ended and the panels know it.</summary>
        private static void Stopped(Gui aGui)
        {
            // Both conditions are needed: the log writer is set back to null when logging ends,
            // and the displayed-time box is enabled again only after the run has been wound down.
            Gui.Until(() => Gui.Field<CsvFileWriter>(Display(aGui), "_DataLogFileWriter") == null && Gui.Field<NumericUpDown>(RunControl(aGui), "_NumUpDownDisplayedTimeS").Enabled);
        }

        /// <summary>Sets a digital setpoint, sets the displayed time and captures continuously for the given time.</summary>
        private static void Capture(Gui aGui, int aDisplayedTimeS, int aCaptureMs)
        {
            // A normalized setpoint of 0.5 gives the setpoint curve a known value, and the
            // simulated flow settles near it.
            aGui.Device.SetSetpoint(0.5f, DataScaling.Normalized);
            // This must be set before Run, because the box is disabled while a capture runs.
            Gui.Field<NumericUpDown>(RunControl(aGui), "_NumUpDownDisplayedTimeS").Value = aDisplayedTimeS;
            RunButton(aGui).PerformClick();
            Gui.Pump(aCaptureMs);
            RunButton(aGui).PerformClick();
            Stopped(aGui);
        }

        [Fact]
        public void RunPlotsTheChannelsLiveLocksTheTabsAndStopEndsIt()
        {
            using (Gui gui = new Gui())
            {
                gui.Device.SetSetpoint(0.5f, DataScaling.Normalized);
                RunButton(gui).PerformClick();
                Gui.Pump(1500);
                Assert.Equal("Stop", RunButton(gui).Text);
                Assert.True(gui.Form.LockTabControl);
                // Index 1 is a page other than Signals, so the switch should be refused while
                // capturing.
                TabControl tabs = Gui.All<TabControl>(gui.Form).First();
                tabs.SelectedIndex = 1;
                Gui.Pump(200);
                Assert.Equal("Signals", tabs.SelectedTab.Name);
                Assert.Contains("not allowed while data capturing", Assert.Single(gui.Dialogs.Messages));

                RunButton(gui).PerformClick();
                Assert.False(gui.Form.LockTabControl);
                // Unlocking the tabs happens on the click, but the button text and the box only
                // change once the capture thread ends, so the test waits for them.
                Gui.Until(() => RunButton(gui).Text == "Run" && Gui.Field<NumericUpDown>(RunControl(gui), "_NumUpDownDisplayedTimeS").Enabled);
                Assert.Equal(3, Curves(gui).Count);
                int points = Curves(gui)[0].NPts;
                // The default sample interval is 0.01 s, so 1.5 s of pumping gives about 150
                // points; the wide range allows for timing jitter.
                Assert.InRange(points, 100, 300);
                // This averages the last 50 flow samples, which smooths out noise around the 0.5
                // setpoint.
                Assert.InRange(Enumerable.Range(points - 50, 50).Average(i => Curves(gui)[0].Points[i].Y), 0.49, 0.51);
                Assert.Equal(0.5, Curves(gui)[1].Points[points - 1].Y, 3);
                Assert.InRange(Curves(gui)[2].Points[points - 1].Y, 23, 24);
                Assert.Equal("0.5 [1]", ValueText(gui, 1));
                Assert.EndsWith(" [°C]", ValueText(gui, 2));
                // Pumping again after the stop must add no points, which shows that plotting
                // really ended.
                Gui.Pump(300);
                Assert.Equal(points, Curves(gui)[0].NPts);
            }
        }

        [Fact]
        public void SingleShotCountsDownOnTheButtonAndStopsByItself()
        {
            using (Gui gui = new Gui())
            {
                // The single shot lasts one displayed window, here 1.5 s.
                Gui.Field<NumericUpDown>(RunControl(gui), "_NumUpDownDisplayedTimeS").Value = 1.5m;
                Gui.Field<RadioButton>(RunControl(gui), "_RbtnSingleShot").Checked = true;
                RunButton(gui).PerformClick();
                // While a single shot runs, the button counts down as "Stop (seconds left)", so a
                // text starting with "Stop (0." means less than one second remains.
                Gui.Until(() => RunButton(gui).Text.StartsWith("Stop (0."));
                // The single-shot timer stops the capture on a pool thread, which unlocks the tabs last.
                Gui.Until(() => RunButton(gui).Text == "Run" && !gui.Form.LockTabControl, 5000);
                double lastX = Curves(gui)[0].Points[Curves(gui)[0].NPts - 1].X;
                // The last timestamp should be close to the 1.5 s window.
                Assert.InRange(lastX, 1.3, 1.7);
                Assert.Empty(gui.Dialogs.Messages);
            }
        }

        [Fact]
        public void LogToFolderWritesHeaderAndOneRowPerSample()
        {
            // A unique folder under the temp path keeps runs apart, and the finally block removes
            // it with its contents.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                using (Gui gui = new Gui())
                {
                    Gui.Field<CheckBox>(RunControl(gui), "_CbxLogToFile").Checked = true;
                    Gui.Field<TextBox>(RunControl(gui), "_TbxLogFolder").Text = folder;
                    Capture(gui, 10, 600);
                    string file = Assert.Single(Directory.GetFiles(folder));
                    // The log name carries the start time in the form
                    // year-month-day_hour-minute-second.
                    Assert.Matches(@"SFC5xxx_Log_\d{4}-\d\d-\d\d_\d\d-\d\d-\d\d\.csv$", file);
                    string[] lines = File.ReadAllLines(file);
                    Assert.Equal("Timestamp [s],Mass Flow [1],Flow Setpoint [1],Temperature [°C]", lines[0]);
                    // The file has one row per plotted point plus the header row.
                    Assert.Equal(Curves(gui)[0].NPts, lines.Length - 1);
                    Assert.Equal("0.00000", lines[1].Split(',')[0]);
                    // Timestamps are written with five decimals, and consecutive rows are 0.01 s
                    // apart at the default rate.
                    Assert.Equal("0.01000", lines[2].Split(',')[0]);
                    // Column 2 is the flow setpoint, which stays at 0.5 for the whole run.
                    Assert.Equal("0.50000", lines[lines.Length - 1].Split(',')[2]);
                }
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Theory]
        [InlineData("missing folder", "The selected directory for the log file does not exist.")]
        [InlineData("existing file", "exists already.")]
        [InlineData("no calibration", "Flow controller is not running.")]
        public void RunIsRefusedWhenItCannotCapture(string aCase, string aMessage)
        {
            // In the "missing folder" case this folder is never created.
            string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            try
            {
                using (Gui gui = new Gui())
                {
                    // Logging is turned off for the calibration case, so only the calibration
                    // check can refuse the run.
                    Gui.Field<CheckBox>(RunControl(gui), "_CbxLogToFile").Checked = aCase != "no calibration";
                    Gui.Field<TextBox>(RunControl(gui), "_TbxLogFolder").Text = folder;
                    if (aCase == "existing file")
                    {
                        Directory.CreateDirectory(folder);
                        // Three files are made, for now, now+1 s and now+2 s, so the name chosen
                        // at Run collides even if the clock ticks over meanwhile.
                        for (int s = 0; s < 3; s++)
                        {
                            File.WriteAllText(Path.Combine(folder, "SFC5xxx_Log_" + DateTime.Now.AddSeconds(s).ToString("yyyy-MM-dd_HH-mm-ss") + ".csv"), "");
                        }
                    }
                    // An active calibration of -1 leaves the flow controller not running.
                    if (aCase == "no calibration") { gui.Device.ActiveCalibration = -1; }
                    RunButton(gui).PerformClick();
                    Gui.Pump(200);
                    Assert.Contains(aMessage, Assert.Single(gui.Dialogs.Messages));
                    Assert.Equal("Run", RunButton(gui).Text);
                    // Besides the message and the button text, the display's internal running flag
                    // must also stay false.
                    Assert.False(Gui.Field<bool>(Display(gui), "_Running"));
                }
            }
            finally
            {
                if (Directory.Exists(folder)) { Directory.Delete(folder, true); }
            }
        }

        [Fact]
        public void SaveDataExportsThePlottedWindowAndIsDisabledWhileCapturing()
        {
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
            try
            {
                using (Gui gui = new Gui())
                {
                    ZedGraphControl graph = Gui.Field<ZedGraphControl>(Display(gui), "_Graph");
                    ContextMenuStrip menu = new ContextMenuStrip();
                    // The context-menu builder is called directly with a menu the test owns, so
                    // the SaveData item can be inspected without opening a real menu.
                    Gui.Call(Display(gui), "ZedGraphCtrlContextMenuBuilderEventHandler", graph, menu, Point.Empty, ZedGraphControl.ContextMenuObjectState.Background);
                    ToolStripItem save = menu.Items["SaveData"];
                    Assert.False(save.Enabled);   // nothing captured yet
                    RunButton(gui).PerformClick();
                    Gui.Call(Display(gui), "ZedGraphCtrlContextMenuBuilderEventHandler", graph, menu, Point.Empty, ZedGraphControl.ContextMenuObjectState.Background);
                    Assert.False(save.Enabled);
                    RunButton(gui).PerformClick();
                    Stopped(gui);
                    Capture(gui, 1, 1500);
                    Gui.Call(Display(gui), "ZedGraphCtrlContextMenuBuilderEventHandler", graph, menu, Point.Empty, ZedGraphControl.ContextMenuObjectState.Background);
                    // Rebuilding the menu leaves the same SaveData item in place rather than
                    // adding a new one.
                    Assert.Same(save, menu.Items["SaveData"]);
                    Assert.True(save.Enabled);

                    // The harness answers the next file dialog with this path.
                    gui.Dialogs.FileDialogAnswers(file);
                    save.PerformClick();

                    string[] lines = File.ReadAllLines(file);
                    Assert.Equal("Timestamp [s],Mass Flow [1],Flow Setpoint [1],Temperature [°C]", lines[0]);
                    CurveItem flow = Curves(gui)[0];
                    // Capture ran 1.5 s, but the displayed window is 1 s at 0.01 s per sample, so
                    // 100 points are plotted; the export holds only that window.
                    Assert.Equal(100, flow.NPts);
                    Assert.Equal(flow.NPts, lines.Length - 1);
                    // Values are written with five decimals in the invariant culture, so the
                    // expected text is formatted the same way.
                    Assert.Equal(flow.Points[0].X.ToString("F5", System.Globalization.CultureInfo.InvariantCulture), lines[1].Split(',')[0]);
                    Assert.Equal(Curves(gui)[2].Points[99].Y.ToString("F5", System.Globalization.CultureInfo.InvariantCulture), lines[100].Split(',')[3]);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void BufferOverflowIsShownWhileTheScalingCanChange()
        {
            using (Gui gui = new Gui())
            {
                // A sample every ms fills the buffer of 1000 in 1 s.
                Gui.Field<NumericUpDown>(gui.Find<SignalBufferConfigUser>(), "_NumUpDownSlowdownFactor").Value = 1;
                RunButton(gui).PerformClick();
                Gui.Pump(300);
                System.Threading.Thread.Sleep(1500);   // the window takes no data meanwhile: the buffer overflows
                Application.DoEvents();                // the capture thread goes on, reads the overflow
                System.Threading.Thread.Sleep(500);    // and waits for the window to show it
                // The test takes the display's lock the same way a scaling change does; it must be
                // free within 1 s even while an overflow is waiting to be shown.
                bool free = System.Threading.Monitor.TryEnter(Display(gui), 1000);   // as a scaling change does
                if (free) { System.Threading.Monitor.Exit(Display(gui)); }
                Gui.Until(() => Gui.Field<System.Windows.Forms.Label>(Display(gui), "_LblBufferOverflow").Visible);
                RunButton(gui).PerformClick();
                Stopped(gui);
                // The lock result is checked only after the capture has been stopped.
                Assert.True(free);
            }
        }

        [Fact]
        public void BufferRateIsWrittenToTheDeviceAndBoundsTheDisplayedTime()
        {
            using (Gui gui = new Gui())
            {
                NumericUpDown displayedTime = Gui.Field<NumericUpDown>(RunControl(gui), "_NumUpDownDisplayedTimeS");
                NumericUpDown slowdown = Gui.Field<NumericUpDown>(gui.Find<SignalBufferConfigUser>(), "_NumUpDownSlowdownFactor");
                // The displayed-time maximum is ten times the slowdown factor: 100 at the start,
                // then 20 for a factor of 2.
                Assert.Equal(100, displayedTime.Maximum);
                slowdown.Value = 2;
                // Changing the box writes the factor to the device straight away.
                Assert.Equal(2, gui.Device.SignalBufferSlowdownFactor);
                Assert.Equal(20, displayedTime.Maximum);
                displayedTime.Value = 20;
                slowdown.Value = 1;
                // Dropping the factor to 1 lowers the maximum to 10, and the value of 20 is
                // clamped down to it.
                Assert.Equal(10, displayedTime.Value);

                Capture(gui, 1, 400);
                // With a factor of 1, samples are 1 ms apart.
                Assert.Equal(0.001, Curves(gui)[0].Points[11].X - Curves(gui)[0].Points[10].X, 6);
            }
        }

        [Fact]
        public void ScalingRadiosChangeUnitsRangesAndThePlottedValues()
        {
            using (Gui gui = new Gui())
            {
                Capture(gui, 3, 800);
                ScalingControl scaling = gui.Find<ScalingControl>();
                GraphPane pane = Gui.Field<ZedGraphControl>(Display(gui), "_Graph").GraphPane;
                double normalizedMax = pane.YAxis.Scale.Max;
                // The normalized values at sample 10 of each channel are the baseline for every
                // unit choice.
                double[] normalized = Enumerable.Range(0, 3).Select(c => Curves(gui)[c].Points[10].Y).ToArray();

                // Each tuple holds a radio name, its factor from normalized values and its unit:
                // physical is 20 ln/min at full scale, and the user unit is 20000 mln/min.
                // Normalized comes last so the loop ends back at the start state.
                foreach (var choice in new[] { Tuple.Create("_RbtnPhysical", 20.0, "ln/min"), Tuple.Create("_RbtnUserDefinedUnit", 20000.0, "mln/min"), Tuple.Create("_RbtnNormalized", 1.0, "1") })
                {
                    Gui.Field<RadioButton>(scaling, choice.Item1).Checked = true;
                    Assert.Equal(normalized[0] * choice.Item2, Curves(gui)[0].Points[10].Y, 2);
                    Assert.Equal(normalized[1] * choice.Item2, Curves(gui)[1].Points[10].Y, 2);
                    // Temperature is not scaled by the flow unit.
                    Assert.Equal(normalized[2], Curves(gui)[2].Points[10].Y, 4);
                    Assert.Equal(normalizedMax * choice.Item2, pane.YAxis.Scale.Max, 2);
                    Assert.EndsWith(" [" + choice.Item3 + "]", ValueText(gui, 0));
                    // The setpoint label shows 0.5 times the factor in G5 form, so it reads "10
                    // [ln/min]" for physical and "10000 [mln/min]" for the user unit.
                    Assert.Equal((0.5 * choice.Item2).ToString("G5", System.Globalization.CultureInfo.InvariantCulture) + " [" + choice.Item3 + "]", ValueText(gui, 1));
                    Assert.EndsWith(" [°C]", ValueText(gui, 2));
                }
                Assert.Empty(gui.Dialogs.Messages);
            }
        }
    }
}
