using System;
using System.Linq;
using System.Windows.Forms;
using Melmevan.SHDLC.SFC5xxx;
using SFC5xxx_GuiComponents;
using Xunit;

namespace SFC5xxxGuiComponents.Tests
{
    public class RecalibrationTests
    {
        private const float Fullscale = 20;   // Air on flash location 0, ln/min.

        /// <summary>
        /// The reference meter: the true flow (physical) at which the uncorrected sensor reads the
        /// given setpoint, after the stand-in's raw = flow * (1.03 - 0.05 * flow) (normalized).
        /// </summary>
        private static float Reference(float aSetpoint)
        {
            double raw = aSetpoint / Fullscale;
            return (float)(Fullscale * (1.03 - Math.Sqrt(1.03 * 1.03 - 0.2 * raw)) / 0.1);
        }

        /// <summary>
        /// Back measurement: holds the valve so that the true flow is aTrueFlow (normalized) and
        /// returns the mean flow the device reports meanwhile (normalized).
        /// </summary>
        private static float ReportedAtTrueFlow(Gui aGui, float aTrueFlow)
        {
            SFC5xxxDevice device = aGui.Device;
            uint lost, frames;
            float sampleTime;
            device.ValveUserDefinedValue = aTrueFlow / 1.3f;
            device.ValveInputSource = ValveSource.UserDefinedValue;
            System.Threading.Thread.Sleep(200);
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
                try { aActions(f); }
                catch (Exception ex) { failure = ex; f.Close(); }
            })));
            DeviceConnector connector = Gui.Field<DeviceConnector>(aGui.Form, "_Connector");
            AppEventNotifier notifier = Gui.Field<AppEventNotifier>(aGui.Form, "_AppEventNotifier");
            using (FlowRecalibrationForm frm = new FlowRecalibrationForm(connector, notifier, FlowRecalibrationForm.CalibConditionsToModify.RecalibCondition))
            {
                frm.ShowDialog();
                notifier.SendEvent(AppEventNotifier.AppEventType.DeviceSettingsChanged);
            }
            if (failure != null) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(failure).Throw(); }
        }

        private static DataGridViewRow Row(Control aOwner, int aRow)
        {
            return Gui.Field<DataGridView>(aOwner, "_DataGridSamplingPoints").Rows[aRow];
        }

        [Fact]
        public void RecalibrateDrivesRowsWritesCorrectionAndConditionsAndFlowFollowsReference()
        {
            using (Gui gui = new Gui())
            {
                Assert.InRange(ReportedAtTrueFlow(gui, 0.5f), 0.5015f, 0.504f);
                Recalibrate(gui, f =>
                {
                    Assert.Equal(FlowLinearizationType.none, gui.Device.McbFlowLinearizationConfiguration.LinearizationType);
                    float[] setpoints = { 0, 5, 10, 15, 20 };
                    for (int i = 0; i < setpoints.Length; i++)
                    {
                        Row(f, i).Cells[1].Value = setpoints[i].ToString();
                        Row(f, i).Cells[0].Value = true;
                        Assert.Equal(setpoints[i], gui.Device.GetSetpoint(DataScaling.Physical), 3);
                        Row(f, i).Cells[2].Value = Reference(setpoints[i]).ToString("G6");
                    }
                    Gui.Field<TextBox>(f, "_TbxCalibCondCompany").Text = "Gas Lab Zurich";
                    Gui.Field<TextBox>(f, "_TbxCalibCondTemp").Text = "21.5";
                    Gui.Call(f, "_LnkInitCalSetNow_LinkClicked", null, null);
                    Gui.Call(f, "_BtnWriteToDevice_Click", null, EventArgs.Empty);
                    Assert.Equal("Flow correction enabled, do back measurement", Gui.Field<Label>(f, "_LblLutState").Text);
                    Gui.Call(f, "_BtnClose_Click", null, EventArgs.Empty);
                });

                Assert.Empty(gui.Dialogs.Messages);
                gui.Device.LoadCalibration(0);   // what the flash location holds
                FlowLinearizationConfig table = gui.Device.McbFlowLinearizationConfiguration;
                Assert.Equal(FlowLinearizationType.linearized, table.LinearizationType);
                Assert.Equal(new[] { 0, 0.25f, 0.5f, 0.75f, 1 }, table.SamplingPoints.Select(p => p.x));
                Assert.Equal(Reference(10) / Fullscale, table.SamplingPoints[2].y, 4);
                CalibConditions conditions = gui.Device.GetCurrentCalibInfo().RecalibrationConditions;
                Assert.Equal("Gas Lab Zurich", conditions.Company);
                Assert.Equal(21.5f, conditions.TemperatureC);
                Assert.Equal(DateTime.Now.Date, conditions.DateAndTime.Date);
                Assert.InRange(ReportedAtTrueFlow(gui, 0.5f), 0.499f, 0.501f);
            }
        }

        [Fact]
        public void RecalibrateCloseRestoresSetpointAndTableFromBefore()
        {
            using (Gui gui = new Gui())
            {
                FlowLinearizationConfig before = new FlowLinearizationConfig(FlowLinearizationType.linearized);
                before.SamplingPoints.Add(new LinearizationSamplingPoint(0, 0));
                before.SamplingPoints.Add(new LinearizationSamplingPoint(1, 0.98f));
                gui.Device.McbFlowLinearizationConfiguration = before;
                gui.Device.SetSetpoint(0.3f, DataScaling.Normalized);
                Recalibrate(gui, f =>
                {
                    Assert.Equal("19.6", Row(f, 1).Cells[2].Value);
                    Assert.Equal(FlowLinearizationType.none, gui.Device.McbFlowLinearizationConfiguration.LinearizationType);
                    Row(f, 1).Cells[0].Value = true;
                    Assert.Equal(1, gui.Device.GetSetpoint(DataScaling.Normalized));
                    Gui.Call(f, "_BtnClose_Click", null, EventArgs.Empty);
                    Assert.Equal(0.3f, gui.Device.GetSetpoint(DataScaling.Normalized));
                });

                FlowLinearizationConfig after = gui.Device.McbFlowLinearizationConfiguration;
                Assert.Equal(FlowLinearizationType.linearized, after.LinearizationType);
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
                    for (int i = 0; i < aPoints; i++)
                    {
                        Row(f, i).Cells[1].Value = (10 * i).ToString();
                        Row(f, i).Cells[2].Value = Reference(10 * i).ToString("G6");
                    }
                    Gui.Field<TextBox>(f, "_TbxCalibCondCompany").Text = aCompany;
                    Gui.Call(f, "_BtnWriteToDevice_Click", null, EventArgs.Empty);
                    Assert.True(Gui.Field<Button>(f, "_BtnWriteToDevice").Enabled);
                    Assert.Equal(FlowLinearizationType.none, gui.Device.McbFlowLinearizationConfiguration.LinearizationType);
                    Gui.Call(f, "_BtnClose_Click", null, EventArgs.Empty);
                });

                Assert.Contains(aMessage, Assert.Single(gui.Dialogs.Messages));
                Assert.Equal("", gui.Device.GetFlashCalibInfo(0).RecalibrationConditions.Company);
            }
        }
    }
}
