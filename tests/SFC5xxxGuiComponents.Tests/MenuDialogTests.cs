/*
 * Drives the menu items that open the device dialogs and checks, through a second connection to
 * the same device, what each one reads and writes. Modal dialogs are handled in Dialogs.On
 * callbacks. The menu click returns only once such a dialog has closed, so values the callback
 * captured can be asserted right after PerformClick. Modeless windows stay open after the click
 * and are found with Open instead. Most tests also check that no message box, or only the expected
 * one, was answered.
 */
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Melmevan.SHDLC.SFC5xxx;
using SFC5xxx_GuiComponents;
using Xunit;

namespace SFC5xxxGuiComponents.Tests
{
    public class MenuDialogTests
    {
        /// <summary>
        /// Pumps messages until a visible form of type T is open, up to Until's 10 s default, and
        /// returns the last visible one in OpenForms, so a hidden instance is never picked.
        /// </summary>
        private static T Open<T>() where T : Form
        {
            Gui.Until(() => Application.OpenForms.OfType<T>().Any(f => f.Visible));
            return Application.OpenForms.OfType<T>().Last(f => f.Visible);
        }

        [Fact]
        public void ControllerGainDialogShowsAndWritesTheUserGain()
        {
            using (Gui gui = new Gui())
            {
                string shown = null;
                gui.Dialogs.On<ControllerUserGainConfigForm>(f =>
                {
                    // Read before the handler overwrites it: the device's current gain as the
                    // dialog shows it.
                    shown = Gui.Field<TextBox>(f, "_TbxGain").Text;
                    Gui.Field<TextBox>(f, "_TbxGain").Text = "2.5";
                    Gui.Field<Button>(f, "_BtnOk").PerformClick();
                });
                gui.MenuItem("Controller Gain").PerformClick();
                // The dialog was modal, so shown was set before PerformClick returned; 1 is the
                // gain the device starts with.
                Assert.Equal("1", shown);
                // Read through a new connection, so it proves the write reached the device and not
                // only the form.
                Assert.Equal(2.5f, gui.Device.ControllerUserGain);
                Assert.Empty(gui.Dialogs.Messages);
            }
        }

        [Fact]
        public void ControllerConfigurationWritesTheChoiceFollowsTheConnectionAndIsReused()
        {
            using (Gui gui = new Gui())
            {
                gui.MenuItem("Controller Configuration").PerformClick();
                ControllerConfigForm form = Open<ControllerConfigForm>();
                // This form is not modal, so Dialogs leaves it alone; it reads the device on
                // opening and shows PID as the current type.
                Assert.True(Gui.Field<RadioButton>(form, "_RbtnPid").Checked);
                Gui.Field<RadioButton>(form, "_RbtnAdaptivePid").PerformClick();
                Assert.Equal(ControllerType.AdaptivePidController, gui.Device.ControllerType);

                gui.MenuItem("Close").PerformClick();
                Assert.False(Gui.Field<GroupBox>(form, "_GbxControllerType").Enabled);
                // Changed behind the form's back, so a checked Pid button after Open shows the
                // form reread the device on reconnecting.
                gui.Device.ControllerType = ControllerType.PidController;
                gui.MenuItem("Open").PerformClick();
                Assert.True(Gui.Field<GroupBox>(form, "_GbxControllerType").Enabled);
                Assert.True(Gui.Field<RadioButton>(form, "_RbtnPid").Checked);

                gui.MenuItem("Controller Configuration").PerformClick();
                // A second menu click brings back the same instance instead of making another.
                Assert.Same(form, Open<ControllerConfigForm>());
                Assert.Empty(gui.Dialogs.Messages);
            }
        }

        [Fact]
        public void ControllerConfigurationIsRefusedWhileNoCalibrationRuns()
        {
            using (Gui gui = new Gui())
            {
                // With no calibration active, the menu item shows only a message box and opens no
                // form.
                gui.Device.ActiveCalibration = -1;
                gui.MenuItem("Controller Configuration").PerformClick();
                Assert.Contains("The flow controller is not running.", Assert.Single(gui.Dialogs.Messages));
                Assert.Empty(Application.OpenForms.OfType<ControllerConfigForm>());
            }
        }

        [Fact]
        public void GasParametersAreReadAndSavedToTheLinkedFlashLocation()
        {
            using (Gui gui = new Gui())
            {
                string[] shown = null;
                gui.Dialogs.On<GasParameterConfigForm>(f =>
                {
                    TextBox[] boxes = { Gui.Field<TextBox>(f, "_TbxThermalConductReference"), Gui.Field<TextBox>(f, "_TbxReferenceTemperature"), Gui.Field<TextBox>(f, "_TbxTempCompCoefficients") };
                    shown = boxes.Select(b => b.Text).ToArray();
                    boxes[0].Text = "30";
                    boxes[1].Text = "20";
                    boxes[2].Text = "0.001; 0.002";
                    Gui.Field<Button>(f, "_BtnOk").PerformClick();
                });
                gui.MenuItem("Gas Parameter Config").PerformClick();
                // The values the dialog showed before editing: 26.2, 25 and a single coefficient,
                // 0.0029.
                Assert.Equal(new[] { "26.2", "25", "0.0029" }, shown);
                SFC5xxxDevice device = gui.Device;
                // Read from flash location 0, so the dialog saved there and not only into the
                // current calibration.
                Assert.Equal(30f, device.GetFlashThermalConductReference(0));
                // Reset follows, and the current values must still be the new ones afterwards.
                device.Reset();
                Assert.Equal(30f, device.McbThermalConductReference);
                Assert.Equal(20f, device.McbThermalConductReferenceTemperature);
                Assert.Equal(new[] { 0.001f, 0.002f }, device.McbThermalConductTempCompCoefficients);
                Assert.Empty(gui.Dialogs.Messages);
            }
        }

        [Fact]
        public void GasParametersWithABadEntryWriteNothing()
        {
            using (Gui gui = new Gui())
            {
                // The first box gets a valid 30 and the coefficients get an unparsable entry, to
                // show that a partly valid form writes none of it.
                gui.Dialogs.On<GasParameterConfigForm>(f =>
                {
                    Gui.Field<TextBox>(f, "_TbxThermalConductReference").Text = "30";
                    Gui.Field<TextBox>(f, "_TbxTempCompCoefficients").Text = "0.001; x";
                    // Clicked after this handler returns, so Dialogs can answer the error message.
                    f.BeginInvoke((MethodInvoker)(() =>
                    {
                        // OK fails on the bad entry with a message box, which Dialogs answers;
                        // Cancel then closes the dialog.
                        Gui.Field<Button>(f, "_BtnOk").PerformClick();
                        Gui.Field<Button>(f, "_BtnCancel").PerformClick();
                    }));
                });
                gui.MenuItem("Gas Parameter Config").PerformClick();
                Assert.Single(gui.Dialogs.Messages);
                // Both the current and the flash reference keep 26.2, so the valid 30 was not
                // written either.
                Assert.Equal(26.2f, gui.Device.McbThermalConductReference);
                Assert.Equal(26.2f, gui.Device.GetFlashThermalConductReference(0));
            }
        }

        [Fact]
        public void GasRecognitionNamesTheCalibrationWithTheNearestReference()
        {
            using (Gui gui = new Gui())
            {
                gui.MenuItem("Gas Recognition Tool").PerformClick();
                GasRecognitionForm form = Open<GasRecognitionForm>();
                Gui.Field<Button>(form, "_BtnRecognize").PerformClick();
                Assert.Matches(@"^2[56]\.\d\d mW/\(m\*K\)$", Gui.Field<Label>(form, "_LblMeasured").Text);
                // Air on location 0 is picked, because its reference of 26.20 is nearest to the
                // measurement.
                Assert.Equal("Air (flash location 0, reference 26.20 mW/(m*K))", Gui.Field<Label>(form, "_LblRecognizedGas").Text);
                Assert.Empty(gui.Dialogs.Messages);
            }
        }

        [Fact]
        public void GasRecognitionSkipsCalibrationsWithoutReferenceAndSaysWhenNoneIsLeft()
        {
            using (Gui gui = new Gui())
            {
                SFC5xxxDevice device = gui.Device;
                // A zero reference on location 0, saved there, makes recognition skip that
                // location and name the next calibration, N2 on location 1.
                device.McbThermalConductReference = 0;
                device.SaveCalibration(0, 0);
                gui.MenuItem("Gas Recognition Tool").PerformClick();
                GasRecognitionForm form = Open<GasRecognitionForm>();
                Gui.Field<Button>(form, "_BtnRecognize").PerformClick();
                Assert.StartsWith("N2 (flash location 1,", Gui.Field<Label>(form, "_LblRecognizedGas").Text);

                // With locations 1 and 2 deleted as well, the label must report that none is left;
                // this goes to the label, not to a message box.
                device.DeleteCalibrationDataOnFlash(1);
                device.DeleteCalibrationDataOnFlash(2);
                Gui.Field<Button>(form, "_BtnRecognize").PerformClick();
                Assert.Equal("No valid calibration with a thermal conductivity reference found.", Gui.Field<Label>(form, "_LblRecognizedGas").Text);
            }
        }

        [Fact]
        public void SensorTemperatureIsShownAndRefreshedUntilTheDeviceIsGone()
        {
            using (Gui gui = new Gui())
            {
                gui.MenuItem("Sensor Temperature").PerformClick();
                SensorTemperatureForm form = Open<SensorTemperatureForm>();
                Label temperature = Gui.Field<Label>(form, "_LblTemperature");
                Assert.Matches(@"^2[34]\.\d\d °C$", temperature.Text);
                // Overwritten so the next refresh can be told apart; it must come within 2 s.
                temperature.Text = "old";
                Gui.Until(() => temperature.Text != "old", 2000);
                Assert.Matches(@"^2[34]\.\d\d °C$", temperature.Text);

                gui.MenuItem("Close").PerformClick();
                // After Close the refresh shows '-' instead of a value, still without a message
                // box.
                Gui.Until(() => temperature.Text == "-", 2000);
                Assert.Empty(gui.Dialogs.Messages);
            }
        }

        /// <summary>
        /// In case one, calibration 0 is running, the valve is under the flow controller and the
        /// setpoint is 0, so nothing is flagged. In case two, there is no calibration, the valve is
        /// forced closed and the setpoint is 0.5 normalized, so three errors show in this order.
        /// </summary>
        [Theory]
        [InlineData(0, ValveSource.FlowController, 0f, new[] { "No error" })]
        [InlineData(-1, ValveSource.ForceCloseValve, 0.5f, new[] { "No calibration is running.", "The valve is not in flow controller mode.", "The setpoint is not reached." })]
        public void DeviceErrorStateShowsEachErrorThatIsSet(int aActiveCalibration, ValveSource aValve, float aSetpoint, string[] aExpected)
        {
            using (Gui gui = new Gui())
            {
                SFC5xxxDevice device = gui.Device;
                device.ActiveCalibration = aActiveCalibration;
                device.ValveInputSource = aValve;
                device.SetSetpoint(aSetpoint, DataScaling.Normalized);
                string[] shown = null;
                gui.Dialogs.On<DeviceErrorStateForm>(f =>
                {
                    shown = Gui.Field<ListBox>(f, "_LbxErrors").Items.Cast<string>().ToArray();
                    Gui.Field<Button>(f, "_BtnOk").PerformClick();
                });
                gui.MenuItem("Get Device Error State").PerformClick();
                Assert.Equal(aExpected, shown);
            }
        }
    }
}
