/*
 * Tests flow recalibration through FlowRecalibrationForm, opened the way the calibration panel
 * opens it, and through FlowRecalibrationCustomizedPanel on the example's Calibration tab. Each
 * test fills the grid of sampling points, then writes, closes or cancels, and checks through a
 * second connection what the device and its flash location 0 hold. Reference gives the reference
 * meter's reading from the sensor model, so a correct table makes reported and true flow agree.
 * ReportedAtTrueFlow measures that agreement before and after. Message boxes are answered by
 * Dialogs, through Answer or AnswerTo, and counted in Messages.
 */
using System;
using System.Configuration;
using System.Globalization;
using System.Reflection;
using System.Linq;
using System.Windows.Forms;
using Melmevan.SHDLC.SFC5xxx;
using SFC5xxx_GuiComponents;
using Xunit;

namespace SFC5xxxGuiComponents.Tests
{
    public class RecalibrationTests
    {
        /// <summary>
        /// A normalized value n therefore shows as 20 * n ln/min, for instance 0.98 as 19.6.
        /// </summary>
        private const float Fullscale = 20;   // Air on flash location 0, ln/min.

        /// <summary>
        /// The reference meter: the true flow (physical) at which the uncorrected sensor reads the
        /// given setpoint, after the stand-in's raw = flow * (1.03 - 0.05 * flow) (normalized).
        /// </summary>
        private static float Reference(float aSetpoint)
        {
            double raw = aSetpoint / Fullscale;
            // Solves raw = f * (1.03 - 0.05 * f) for the normalized flow f by taking the smaller
            // root, then scales back. For setpoint 10, raw is 0.5, sqrt(1.0609 - 0.1) ≈ 0.98025
            // and f ≈ 0.4975, so the meter reads about 9.95 while the sensor shows 10.
            return (float)(Fullscale * (1.03 - Math.Sqrt(1.03 * 1.03 - 0.2 * raw)) / 0.1);
        }

        /// <summary>
        /// Back measurement: holds the valve so that the true flow is aTrueFlow (normalized) and
        /// returns the mean flow the device reports meanwhile (normalized).
        /// </summary>
        private static float ReportedAtTrueFlow(Gui aGui, float aTrueFlow)
        {
            // Gui.Device opens a new connection on each access, so one is taken here and reused
            // for every step.
            SFC5xxxDevice device = aGui.Device;
            uint lost, frames;
            float sampleTime;
            // The valve is held at a value derived from the wanted true flow, and taken off the
            // controller so it stays there.
            device.ValveUserDefinedValue = aTrueFlow / 1.3f;
            device.ValveInputSource = ValveSource.UserDefinedValue;
            System.Threading.Thread.Sleep(200);
            // This first buffer read is discarded; only the read after another 300 ms is averaged.
            device.ReadMeasuredValueBuffer(DataScaling.Normalized, out lost, out frames, out sampleTime);
            System.Threading.Thread.Sleep(300);
            float reported = MathHelper.GetMeanValue(device.ReadMeasuredValueBuffer(DataScaling.Normalized, out lost, out frames, out sampleTime));
            device.ValveInputSource = ValveSource.FlowController;
            return reported;
        }

        /// <summary>
        /// Opens the recalibration dialog as CalibPanelSimple.RecalibrateHandler does and runs
        /// aActions inside it, posted to its message loop so that message boxes they raise get
        /// answered. A failure closes the dialog and is thrown here.
        /// </summary>
        private static void Recalibrate(Gui aGui, Action<FlowRecalibrationForm> aActions)
        {
            Exception failure = null;
            aGui.Dialogs.On<FlowRecalibrationForm>(f => f.BeginInvoke((Action)(() =>
            {
                // A failed assertion is kept and the dialog closed, so ShowDialog returns instead
                // of waiting with the dialog open.
                try { aActions(f); }
                catch (Exception ex) { failure = ex; f.Close(); }
            })));
            // The dialog gets the main window's own connector and notifier, so it works on the
            // window's connection.
            DeviceConnector connector = Gui.Field<DeviceConnector>(aGui.Form, "_Connector");
            AppEventNotifier notifier = Gui.Field<AppEventNotifier>(aGui.Form, "_AppEventNotifier");
            using (FlowRecalibrationForm frm = new FlowRecalibrationForm(connector, notifier, FlowRecalibrationForm.CalibConditionsToModify.RecalibCondition))
            {
                frm.ShowDialog();
                // Sent once the dialog has closed, even when aActions failed.
                notifier.SendEvent(AppEventNotifier.AppEventType.DeviceSettingsChanged);
            }
            // Rethrows with the stack trace from inside aActions, so a failed assertion points to
            // its own line.
            if (failure != null) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(failure).Throw(); }
        }

        /// <summary>Shows the example's "Calibration" tab and returns its recalibration panel.</summary>
        private static FlowRecalibrationCustomizedPanel CalibrationTab(Gui aGui)
        {
            // Find takes the first TabControl found depth first; pumping for 100 ms after the
            // switch lets the tab's events run before the panel is looked up.
            aGui.Find<TabControl>().SelectedTab = Gui.All<TabPage>(aGui.Form).Single(p => p.Name == "Calibration");
            Gui.Pump(100);
            return aGui.Find<FlowRecalibrationCustomizedPanel>();
        }

        private static void Click(Control aOwner, string aButton)
        {
            Gui.Field<Button>(aOwner, aButton).PerformClick();
        }

        private static string Text(Control aOwner, string aControl)
        {
            return Gui.Field<Control>(aOwner, aControl).Text;
        }

        private static DataGridViewRow Row(Control aOwner, int aRow)
        {
            // In each grid row, column 0 checks the point and moves the device to it, column 1
            // holds the setpoint and column 2 the reference.
            return Gui.Field<DataGridView>(aOwner, "_DataGridSamplingPoints").Rows[aRow];
        }

        /// <summary>Runs aTest in a culture whose decimal point is a comma; the grid still takes and shows a dot.</summary>
        private static void InCommaCulture(Action aTest)
        {
            CultureInfo culture = CultureInfo.CurrentCulture;
            try
            {
                // de-DE writes decimals with a comma, as 19,6.
                CultureInfo.CurrentCulture = new CultureInfo("de-DE");
                aTest();
            }
            finally
            {
                // Restored in finally, so a failing test does not leave later code on this thread
                // in this culture.
                CultureInfo.CurrentCulture = culture;
            }
        }

        /// <summary>Gives the device the table (0, 0), (1, 0.98): row 1 shows 20 and 19.6 (ln/min).</summary>
        private static void SetTableBefore(Gui aGui)
        {
            FlowLinearizationConfig before = new FlowLinearizationConfig(FlowLinearizationType.linearized);
            before.SamplingPoints.Add(new LinearizationSamplingPoint(0, 0));
            before.SamplingPoints.Add(new LinearizationSamplingPoint(1, 0.98f));
            // Written through a second connection before the dialog or panel opens, so they start
            // from a table that is switched on.
            aGui.Device.McbFlowLinearizationConfiguration = before;
        }

        [Fact]
        public void RecalibrateDrivesRowsWritesCorrectionAndConditionsAndFlowFollowsReference()
        {
            using (Gui gui = new Gui())
            {
                // By the model, a true 0.5 reads 0.5 * (1.03 - 0.025) = 0.5025, inside this range,
                // so the sensor reads high before recalibration.
                Assert.InRange(ReportedAtTrueFlow(gui, 0.5f), 0.5015f, 0.504f);
                Recalibrate(gui, f =>
                {
                    // While the dialog is open the device's table is off, so points are taken on
                    // uncorrected readings.
                    Assert.Equal(FlowLinearizationType.none, gui.Device.McbFlowLinearizationConfiguration.LinearizationType);
                    float[] setpoints = { 0, 5, 10, 15, 20 };
                    for (int i = 0; i < setpoints.Length; i++)
                    {
                        // The setpoint goes in before the row is checked, so checking moves the
                        // device straight to it; the reference comes last, with six significant
                        // digits.
                        Row(f, i).Cells[1].Value = setpoints[i].ToString();
                        Row(f, i).Cells[0].Value = true;
                        Assert.Equal(setpoints[i], gui.Device.GetSetpoint(DataScaling.Physical), 3);
                        Row(f, i).Cells[2].Value = Reference(setpoints[i]).ToString("G6");
                    }
                    Gui.Field<TextBox>(f, "_TbxCalibCondCompany").Text = "Gas Lab Zurich";
                    Gui.Field<TextBox>(f, "_TbxCalibCondTemp").Text = "21.5";
                    // Invoked by name with null sender and arguments; the link sets the
                    // recalibration date to now, which is compared later with today.
                    Gui.Call(f, "_LnkInitCalSetNow_LinkClicked", null, null);
                    // Writing keeps the dialog open and switches the table on for a check against
                    // the reference.
                    Gui.Call(f, "_BtnWriteToDevice_Click", null, EventArgs.Empty);
                    Assert.Equal("Flow correction enabled, do back measurement", Gui.Field<Label>(f, "_LblLutState").Text);
                    Row(f, 2).Cells[0].Value = true;   // a row above the checked one
                    // Only one row stays checked: checking row 2 unchecks row 4.
                    Assert.Equal(new[] { false, false, true, false, false }, Enumerable.Range(0, 5).Select(i => (bool)Row(f, i).Cells[0].Value));
                    // Checking a row drives the device to that row's setpoint, here 10 ln/min.
                    Assert.Equal(10, gui.Device.GetSetpoint(DataScaling.Physical), 3);
                    Gui.Call(f, "_BtnClose_Click", null, EventArgs.Empty);
                });

                Assert.Empty(gui.Dialogs.Messages);
                gui.Device.LoadCalibration(0);   // what the flash location holds
                FlowLinearizationConfig table = gui.Device.McbFlowLinearizationConfiguration;
                Assert.Equal(FlowLinearizationType.linearized, table.LinearizationType);
                // The x values are the setpoints over fullscale: 0, 5, 10, 15 and 20, each divided
                // by 20.
                Assert.Equal(new[] { 0, 0.25f, 0.5f, 0.75f, 1 }, table.SamplingPoints.Select(p => p.x));
                // The y values are the references over fullscale: Reference(10) ≈ 9.95, so y ≈
                // 0.4975, compared to four decimals.
                Assert.Equal(Reference(10) / Fullscale, table.SamplingPoints[2].y, 4);
                CalibConditions conditions = gui.Device.GetCurrentCalibInfo().RecalibrationConditions;
                Assert.Equal("Gas Lab Zurich", conditions.Company);
                Assert.Equal(21.5f, conditions.TemperatureC);
                Assert.Equal(DateTime.Now.Date, conditions.DateAndTime.Date);
                // After correction the reported flow lies within 0.001 of the true 0.5.
                Assert.InRange(ReportedAtTrueFlow(gui, 0.5f), 0.499f, 0.501f);
            }
        }

        [Fact]
        public void RecalibrateCloseRestoresSetpointAndTableFromBefore()
        {
            using (Gui gui = new Gui())
            {
                SetTableBefore(gui);
                // A normalized setpoint of 0.3, which closing the dialog must bring back.
                gui.Device.SetSetpoint(0.3f, DataScaling.Normalized);
                InCommaCulture(() => Recalibrate(gui, f =>
                {
                    // Row 1 shows the 0.98 point as 19.6 with a dot, even though the culture uses
                    // a comma.
                    Assert.Equal("19.6", Row(f, 1).Cells[2].Value);
                    Assert.Equal(FlowLinearizationType.none, gui.Device.McbFlowLinearizationConfiguration.LinearizationType);
                    Row(f, 1).Cells[0].Value = true;
                    // Checking row 1 moves the device to its x of 1, which is fullscale.
                    Assert.Equal(1, gui.Device.GetSetpoint(DataScaling.Normalized));
                    // A '2.5' written with a dot still reads as 2.5 ln/min in the comma culture.
                    Row(f, 1).Cells[1].Value = "2.5";
                    Assert.Equal(2.5f, gui.Device.GetSetpoint(DataScaling.Physical), 4);
                    Gui.Call(f, "_BtnClose_Click", null, EventArgs.Empty);
                    Assert.Equal(0.3f, gui.Device.GetSetpoint(DataScaling.Normalized));
                }));

                FlowLinearizationConfig after = gui.Device.McbFlowLinearizationConfiguration;
                Assert.Equal(FlowLinearizationType.linearized, after.LinearizationType);
                // The table from before the dialog is active again, with its y values 0 and 0.98.
                Assert.Equal(new[] { 0, 0.98f }, after.SamplingPoints.Select(p => p.y));
            }
        }

        [Theory]
        [InlineData(2, "", "Please enter valid recalibration company.")]
        [InlineData(1, "Gas Lab Zurich", "There are too few sampling points to define a look-up table")]
        public void RecalibrateWritesNothingWithoutCompanyOrWithTooFewPoints(int aPoints, string aCompany, string aMessage)
        {
            using (Gui gui = new Gui())
            {
                gui.Dialogs.Answer = DialogResult.No;
                Recalibrate(gui, f =>
                {
                    // Fills aPoints rows at 0, 10, … ln/min with their references, without
                    // checking any row.
                    for (int i = 0; i < aPoints; i++)
                    {
                        Row(f, i).Cells[1].Value = (10 * i).ToString();
                        Row(f, i).Cells[2].Value = Reference(10 * i).ToString("G6");
                    }
                    Gui.Field<TextBox>(f, "_TbxCalibCondCompany").Text = aCompany;
                    Gui.Call(f, "_BtnWriteToDevice_Click", null, EventArgs.Empty);
                    // The write button stays enabled and the table stays off: the write was
                    // refused.
                    Assert.True(Gui.Field<Button>(f, "_BtnWriteToDevice").Enabled);
                    Assert.Equal(FlowLinearizationType.none, gui.Device.McbFlowLinearizationConfiguration.LinearizationType);
                    Gui.Call(f, "_BtnClose_Click", null, EventArgs.Empty);
                });

                Assert.Contains(aMessage, Assert.Single(gui.Dialogs.Messages));
                // The conditions on flash location 0 hold no company, so none were written.
                Assert.Equal("", gui.Device.GetFlashCalibInfo(0).RecalibrationConditions.Company);
            }
        }

        [Fact]
        public void PanelRecalibratesWithAutomaticZeroPointAndCheckModeShowsFlowAgainstSetpoint()
        {
            using (Gui gui = new Gui())
            {
                // A sample every ms, so the 2000 samples of the zero point take 2 s.
                gui.Find<NumericUpDown>(n => n.Name == "_NumUpDownSlowdownFactor").Value = 1;
                FlowRecalibrationCustomizedPanel panel = CalibrationTab(gui);
                // Every message box gets Yes; the zero-point settings dialog is answered by its
                // own handler below.
                gui.Dialogs.Answer = DialogResult.Yes;
                gui.Dialogs.On<FlowRecalibrationAuto0PointSettingsForm>(f =>
                {
                    Gui.Field<NumericUpDown>(f, "_NumUpDownFloodingDuration").Value = 1000;
                    Gui.Field<NumericUpDown>(f, "_NumUpDownWaitTime").Value = 2000;
                    Click(f, "_BtnOK");
                });
                DateTime start = DateTime.Now;
                Click(panel, "_BtnStartOrWriteToDevice");

                // Flooding 1 s and waiting 2 s + 0.25 s as set in the dialog (its defaults take over 10 s).
                Assert.InRange(DateTime.Now - start, TimeSpan.FromSeconds(3.25), TimeSpan.FromSeconds(10));
                Assert.Equal("Flow correction disabled!", Text(panel, "_LblLutState"));
                Assert.Equal(FlowLinearizationType.none, gui.Device.McbFlowLinearizationConfiguration.LinearizationType);
                // The second message answered reports how many samples the zero point took.
                Assert.Contains("Number of samples:", gui.Dialogs.Messages[1]);
                // Row 0 holds the measured zero point, within 0.01 of 0, with a reference of 0,
                // and it is checked.
                Assert.InRange(float.Parse((string)Row(panel, 0).Cells[1].Value), -0.01f, 0.01f);
                Assert.Equal(0, Row(panel, 0).Cells[2].Value);
                Assert.True((bool)Row(panel, 0).Cells[0].Value);
                Assert.Equal(0, gui.Device.GetSetpoint(DataScaling.Physical));   // not the measured 0-point, which may lie below 0
                // Rows 1 to 4 take 5 to 20 ln/min, filled as in the dialog test.
                float[] setpoints = { 5, 10, 15, 20 };
                for (int i = 1; i <= setpoints.Length; i++)
                {
                    Row(panel, i).Cells[1].Value = setpoints[i - 1].ToString();
                    Row(panel, i).Cells[0].Value = true;
                    Assert.Equal(setpoints[i - 1], gui.Device.GetSetpoint(DataScaling.Physical), 3);
                    Row(panel, i).Cells[2].Value = Reference(setpoints[i - 1]).ToString("G6");
                }
                // The same button now writes the table and ends the recalibration.
                Click(panel, "_BtnStartOrWriteToDevice");

                Assert.Equal("Flow correction enabled!", Text(panel, "_LblLutState"));
                Assert.Equal("Start Recalibration", Text(panel, "_BtnStartOrWriteToDevice"));
                Row(panel, 2).Cells[0].Value = true;
                // Checking row 2 moves the device to 10 ln/min; this waits until the panel shows
                // that setpoint and a measured flow within 0.01 of it.
                Gui.Until(() => Text(panel, "_LblCurrentSetpoint") == "10.0000" && Math.Abs(float.Parse(Text(panel, "_LblCurrentMeasuredFlow")) - 10) < 0.01);
                Assert.False(Gui.Field<Label>(panel, "_LabMfcCanNotReachSetpoint").Visible);
                Assert.InRange(ReportedAtTrueFlow(gui, 0.5f), 0.499f, 0.501f);
                gui.Device.LoadCalibration(0);   // what the flash location holds
                FlowLinearizationConfig table = gui.Device.McbFlowLinearizationConfiguration;
                Assert.Equal(FlowLinearizationType.linearized, table.LinearizationType);
                // The zero point is stored with y = 0; its x is not checked, because the measured
                // zero may lie off 0.
                Assert.Equal(0, table.SamplingPoints[0].y);
                Assert.Equal(new[] { 0.25f, 0.5f, 0.75f, 1 }, table.SamplingPoints.Skip(1).Select(p => p.x));
            }
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]   // closed with the title bar's button
        public void ZeroPointSettingsAbortBringsBackTheValuesFromWhenTheDialogOpened(bool aAbortButton)
        {
            using (Gui gui = new Gui())
            {
                // The panel made its dialog with the window; the setting changes after that.
                ApplicationSettingsBase settings = (ApplicationSettingsBase)typeof(MainForm).Assembly
                    .GetType("SFC5xxx_GuiComponents.Properties.Settings").GetProperty("Default").GetValue(null);
                // Set after the panel built its dialog, so the value can be 1234 only if it is
                // read when the dialog opens.
                settings["Recalibration0PointCalibFloodingDuration"] = 1234;
                FlowRecalibrationCustomizedPanel panel = CalibrationTab(gui);
                gui.Dialogs.Answer = DialogResult.Yes;
                gui.Dialogs.On<FlowRecalibrationAuto0PointSettingsForm>(f =>
                {
                    // Changed in the dialog, then thrown away by either way of aborting.
                    Gui.Field<NumericUpDown>(f, "_NumUpDownFloodingDuration").Value = 4321;
                    if (aAbortButton) { Click(f, "_BtnAbort"); } else { f.Close(); }
                });
                Click(panel, "_BtnStartOrWriteToDevice");

                // The setting is back at 1234, and no recalibration has started.
                Assert.Equal(1234, settings["Recalibration0PointCalibFloodingDuration"]);
                Assert.Equal("Start Recalibration", Text(panel, "_BtnStartOrWriteToDevice"));
            }
        }

        [Fact]
        public void PanelCancelRestoresTheTableFromBefore()
        {
            using (Gui gui = new Gui())
            {
                SetTableBefore(gui);
                FlowRecalibrationCustomizedPanel panel = CalibrationTab(gui);
                // No to every question during the start.
                gui.Dialogs.Answer = DialogResult.No;
                // Started in the comma culture, so the check below shows the grid still wrote the
                // old value with a dot.
                InCommaCulture(() => Click(panel, "_BtnStartOrWriteToDevice"));
                Assert.Equal("19.6", Row(panel, 1).Cells[2].Value);
                Assert.Equal(FlowLinearizationType.none, gui.Device.McbFlowLinearizationConfiguration.LinearizationType);
                Row(panel, 1).Cells[0].Value = true;
                // 25 exceeds the fullscale of 20; an SFC5xxxException comes straight out of the
                // cell assignment.
                Assert.Throws<SFC5xxxException>(() => Row(panel, 1).Cells[1].Value = "25");   // above the fullscale
                InCommaCulture(() => Row(panel, 1).Cells[1].Value = "12.5");
                Assert.Equal(12.5f, gui.Device.GetSetpoint(DataScaling.Physical), 4);
                Row(panel, 1).Cells[2].Value = "20";

                Click(panel, "_BtnCancel");

                // The grid shows the old reference again, and the panel is back in its start
                // state.
                Assert.Equal("19.6", Row(panel, 1).Cells[2].Value);
                Assert.Equal("Start Recalibration", Text(panel, "_BtnStartOrWriteToDevice"));
                gui.Device.LoadCalibration(0);   // what the flash location holds
                FlowLinearizationConfig after = gui.Device.McbFlowLinearizationConfiguration;
                Assert.Equal(FlowLinearizationType.linearized, after.LinearizationType);
                // The device holds the table from before, not one built from the edits.
                Assert.Equal(new[] { 0, 0.98f }, after.SamplingPoints.Select(p => p.y));
            }
        }

        [Theory]
        [InlineData(DialogResult.Yes, "Start Recalibration", "No linearization!")]
        [InlineData(DialogResult.No, "Write to Device", "Flow correction disabled!")]
        public void PanelWithTooFewPointsDisablesTheTableOrStaysInRecalibration(DialogResult aAnswer, string aButton, string aState)
        {
            using (Gui gui = new Gui())
            {
                FlowRecalibrationCustomizedPanel panel = CalibrationTab(gui);
                // No during the start; the answer to the write is set by the test case after that.
                gui.Dialogs.Answer = DialogResult.No;
                Click(panel, "_BtnStartOrWriteToDevice");
                Row(panel, 0).Cells[1].Value = "10";
                // Only one point is filled, fewer than a table needs.
                Row(panel, 0).Cells[2].Value = Reference(10).ToString("G6");
                gui.Dialogs.Answer = aAnswer;
                Click(panel, "_BtnStartOrWriteToDevice");

                Assert.Contains("There are too few sampling points", gui.Dialogs.Messages.Last());
                // With Yes, the table is disabled and the recalibration ends. With No, the panel
                // stays in recalibration, ready to write again.
                Assert.Equal(aButton, Text(panel, "_BtnStartOrWriteToDevice"));
                Assert.Equal(aState, Text(panel, "_LblLutState"));
                Assert.Equal(FlowLinearizationType.none, gui.Device.McbFlowLinearizationConfiguration.LinearizationType);
            }
        }

        [Fact]
        public void PanelWhoseSetupFailedWritesNothingWhenTheDeviceDisconnects()
        {
            using (Gui gui = new Gui())
            {
                CalibrationTab(gui);
                // With no running calibration, the panel's setup on the next settings event fails
                // with a message.
                gui.Device.ActiveCalibration = -1;
                Gui.Field<AppEventNotifier>(gui.Form, "_AppEventNotifier").SendEvent(AppEventNotifier.AppEventType.DeviceSettingsChanged);
                Assert.Contains(gui.Dialogs.Messages, m => m.Contains("must be in running state"));
                int messages = gui.Dialogs.Messages.Count;

                gui.MenuItem("Close").PerformClick();

                // A disconnect after a failed setup writes nothing and raises no further message
                // box.
                Assert.Equal(messages, gui.Dialogs.Messages.Count);
            }
        }

        [Fact]
        public void PanelUndoesAStartWhoseZeroPointMeasurementFails()
        {
            using (Gui gui = new Gui())
            {
                SetTableBefore(gui);
                gui.Find<NumericUpDown>(n => n.Name == "_NumUpDownSlowdownFactor").Value = 1;
                FlowRecalibrationCustomizedPanel panel = CalibrationTab(gui);
                // The main window's own driver connection, which the answers below close and then
                // mark as open again.
                Melmevan.SHDLC.ShdlcDevice device = Gui.Field<DeviceConnector>(gui.Form, "_Connector").Device;
                gui.Dialogs.On<FlowRecalibrationAuto0PointSettingsForm>(f =>
                {
                    Gui.Field<CheckBox>(f, "_CbxFloodBeforeStart").Checked = false;
                    Gui.Field<NumericUpDown>(f, "_NumUpDownWaitTime").Value = 2000;
                    Click(f, "_BtnOK");
                });
                gui.Dialogs.AnswerTo = said =>
                {
                    // Closing the port when asked whether to repeat the zero point makes the next
                    // read fail.
                    if (said.Contains("repeat the 0-point")) { device.Close(); }   // the next read fails
                    if (said.Contains("port of the device is closed"))   // and the ones after it work again
                    {
                        // Clearing the private closed flag lets the calls after the error work
                        // again, so the undo can reach the device.
                        typeof(Melmevan.SHDLC.ShdlcDevice).GetField("_Closed", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(device, false);
                    }
                    return said.Contains("Do you want to use") ? DialogResult.No : DialogResult.Yes;
                };
                Click(panel, "_BtnStartOrWriteToDevice");

                // The failure ended with the closed-port message, the last one answered.
                Assert.Contains("port of the device is closed", gui.Dialogs.Messages.Last());
                // The start was undone: the table from before is switched on again.
                Assert.Equal(FlowLinearizationType.linearized, gui.Device.McbFlowLinearizationConfiguration.LinearizationType);
                Assert.Equal("Start Recalibration", Text(panel, "_BtnStartOrWriteToDevice"));
                Assert.True(Gui.Field<DataGridView>(panel, "_DataGridSamplingPoints").Columns[1].ReadOnly);
            }
        }
    }
}
