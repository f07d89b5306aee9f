/*
 * Drives the main form's device menus and configuration panels against the device that Gui
 * connects. Each test then checks both the device values and what the controls read back. Replies
 * to dialogs are set on gui.Dialogs in advance, and message counts show which paths warn or ask.
 * Flow samples the device's signal buffer over a timed interval, so tests can see the measured
 * flow follow setpoints, valve modes and the setpoint generator. The firmware tests write a small
 * hex file to a temp path and delete it afterwards.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Melmevan.SHDLC.SFC5xxx;
using SFC5xxx_GuiComponents;
using Xunit;

namespace SFC5xxxGuiComponents.Tests
{
    public class DeviceTests
    {
        /// <summary>The measured flow (normalized) the signal buffer samples over the given time from now.</summary>
        static float[] Flow(Gui gui, int aMs)
        {
            uint lost, frames;
            float sampleTime;
            SFC5xxxDevice device = gui.Device;
            device.ReadSignalBuffer(DataScaling.Normalized, out lost, out frames, out sampleTime);
            Gui.Pump(aMs);
            return device.ReadSignalBuffer(DataScaling.Normalized, out lost, out frames, out sampleTime)[0];
        }

        static void Choose(SetpointPanelUser aPanel, SetpointSource aSource)
        {
            // Selecting a source in the combo box is what writes it to the device, as the asserts
            // after each call show.
            Gui.Field<ComboBox>(aPanel, "_CbxSetpointSource").SelectedItem = aSource;
        }

        [Fact]
        public void ResetDropsVolatileSettingsAndThePanelsReadAgain()
        {
            using (Gui gui = new Gui())
            {
                SetpointPanelUser panel = gui.Find<SetpointPanelUser>();
                Choose(panel, SetpointSource.AnalogInput);
                Assert.Equal(SetpointSource.AnalogInput, gui.Device.SetpointInputSource);
                // The analog input source shows no configuration panel, so the config area is
                // empty.
                Assert.Empty(Gui.Field<Panel>(panel, "_PanelSetpointConfig").Controls);

                // Reset drops the volatile setpoint source back to Shdlc. The panel must read it
                // again and stay enabled, with no message.
                gui.MenuItem("Reset").PerformClick();
                Assert.Equal(SetpointSource.Shdlc, gui.Device.SetpointInputSource);
                Assert.Equal(SetpointSource.Shdlc, Gui.Field<ComboBox>(panel, "_CbxSetpointSource").SelectedItem);
                Assert.True(panel.Enabled);
                Assert.Empty(gui.Dialogs.Messages);
            }
        }

        [Fact]
        public void FactoryResetRestoresStoredSettingsAndReconnects()
        {
            using (Gui gui = new Gui())
            {
                // MAC ID 12 does not survive the factory reset. The device returns 63, and the
                // panel's control shows 63 too.
                gui.Device.DeviceNetMacId = 12;
                gui.MenuItem("Factory Reset").PerformClick();
                Assert.Equal(63, gui.Device.DeviceNetMacId);
                Assert.Equal(63, Gui.Field<NumericUpDown>(gui.Find<DeviceNetMacIdBaudratePanel>(), "_NumUpDownMacId").Value);
                Assert.Contains("Connected to", gui.Form.Text);
                // Exactly one message is expected, and the title shows the device is connected
                // again.
                Assert.Single(gui.Dialogs.Messages);
            }
        }

        [Fact]
        public void FactoryResetThatFailsClosesTheConnection()
        {
            using (Gui gui = new Gui())
            {
                DeviceConnector connector = Gui.Field<DeviceConnector>(gui.Form, "_Connector");
                // With the port closed, the factory reset fails. The connector then reports
                // disconnected and Close is disabled, and Open connects again.
                connector.Device.Close();   // the port is lost
                gui.MenuItem("Factory Reset").PerformClick();
                Assert.False(connector.Connected);
                Assert.False(gui.MenuItem("Close").Enabled);
                gui.MenuItem("Open").PerformClick();
                Assert.Contains("Connected to", gui.Form.Text);
                Assert.True(gui.MenuItem("Factory Reset").Enabled);
                // The failure text is checked as the last message, because other messages may come
                // before it.
                Assert.Contains("The port of the device is closed.", gui.Dialogs.Messages.Last());
            }
        }

        /// <summary>
        /// The first two rows run the same valid record without and with emergency update. The
        /// third row differs only in its last byte, and the test expects a checksum error and no
        /// progress.
        /// </summary>
        [Theory]
        [InlineData(":0400000001020304F2", false, null)]
        [InlineData(":0400000001020304F2", true, null)]
        [InlineData(":0400000001020304F3", false, "checksum")]
        public void FirmwareUpdateRunsWithProgressAndReportsABadRecord(string aRecord, bool aEmergency, string aError)
        {
            string hexFile = Path.GetTempFileName();
            File.WriteAllLines(hexFile, new[] { aRecord, ":00000001FF" });
            using (Gui gui = new Gui())
            {
                int progress = 0;
                // The update form is modal, so the whole run happens inside this callback: start,
                // wait until the update ends, read the progress, then close.
                gui.Dialogs.On<FirmwareUpdateForm>(form =>
                {
                    Gui.Field<TextBox>(form, "_TbxFilePath").Text = hexFile;
                    Gui.Field<CheckBox>(form, "_CbxEmergencyUpdate").Checked = aEmergency;
                    Gui.Call(form, "_BtnUpdate_Click", null, EventArgs.Empty);
                    // Waits until Close is enabled again and progress is not 35. It then waits for
                    // 100 on success, or for one message on error.
                    Gui.Until(() => Gui.Field<Button>(form, "_BtnClose").Enabled && Gui.Field<int>(form, "_Progress") != 35 &&
                        (aError == null ? Gui.Field<int>(form, "_Progress") == 100 : gui.Dialogs.Messages.Count == 1));
                    progress = Gui.Field<int>(form, "_Progress");
                    Assert.Equal("1.56", Gui.Field<Label>(form, "_LblCurrentFwVersion").Text);
                    Gui.Call(form, "_BtnClose_Click", null, EventArgs.Empty);
                });
                gui.MenuItem("Firmware Update").PerformClick();

                if (aError == null)
                {
                    Assert.Equal(100, progress);
                    Assert.Empty(gui.Dialogs.Messages);
                }
                else
                {
                    Assert.Equal(0, progress);
                    Assert.Contains(aError, gui.Dialogs.Messages.Single());
                }
                // After either outcome the Reset menu item is enabled again.
                Assert.True(gui.MenuItem("Reset").Enabled);
            }
            File.Delete(hexFile);
        }

        [Fact]
        public void FirmwareUpdateNeedsAnExistingFileWhichACancelledBrowseKeeps()
        {
            string hexFile = Path.GetTempFileName();
            // The form is built directly with its own notifier and the form's connector, so its
            // path checks run without showing it modally.
            using (Gui gui = new Gui())
            using (FirmwareUpdateForm form = new FirmwareUpdateForm(new AppEventNotifier(), Gui.Field<DeviceConnector>(gui.Form, "_Connector")))
            {
                TextBox path = Gui.Field<TextBox>(form, "_TbxFilePath");
                path.Text = "/no/such/firmware.hex";
                // Update stays disabled while the path names a file that does not exist.
                Assert.False(Gui.Field<Button>(form, "_BtnUpdate").Enabled);

                path.Text = hexFile;
                // A cancelled browse keeps the typed path. That file exists because
                // GetTempFileName created it, so Update is enabled.
                gui.Dialogs.Answer = DialogResult.Cancel;
                Gui.Call(form, "_BtnSelectFile_Click", null, EventArgs.Empty);
                Assert.Equal(hexFile, path.Text);
                Assert.True(Gui.Field<Button>(form, "_BtnUpdate").Enabled);
            }
            File.Delete(hexFile);
        }

        [Fact]
        public void ValveModesReachTheFlowAndClosingOffersTheControllerMode()
        {
            using (Gui gui = new Gui())
            {
                // The result is not used. The 0.5 setpoint that follows is written straight to the
                // device.
                gui.Find<SetpointConfigDigital>();
                gui.Device.SetSetpoint(0.5f, DataScaling.Normalized);
                gui.MenuItem("Advanced Valve Control").PerformClick();
                // The valve form is not modal, so it is found among the application's open forms.
                Form form = Application.OpenForms.OfType<AdvancedValveControlForm>().Single();

                Gui.Field<RadioButton>(form, "_RbtnForceClose").PerformClick();
                Assert.Equal(ValveSource.ForceCloseValve, gui.Device.ValveInputSource);
                // Force close brings the normalized flow below 0.01 within 300 ms.
                Assert.True(Flow(gui, 300).Last() < 0.01);

                Gui.Field<TextBox>(form, "_TbxUserDefinedValue").Text = "0.5";
                Gui.Field<Button>(form, "_BtnApplyUserDefinedValue").PerformClick();
                Assert.Equal(ValveSource.UserDefinedValue, gui.Device.ValveInputSource);
                // A valve value of 0.5 gives a flow between 0.6 and 0.7, so the flow is not equal
                // to the valve value.
                Assert.InRange(Flow(gui, 300).Last(), 0.6, 0.7);

                // Closing the form asks whether to restore the default mode. The Yes given here
                // brings the valve source back to the flow controller.
                gui.Dialogs.Answer = DialogResult.Yes;
                form.Close();
                Assert.True(form.IsDisposed);
                Assert.Contains("restore the default mode", gui.Dialogs.Messages.Single());
                Assert.Equal(ValveSource.FlowController, gui.Device.ValveInputSource);
            }
        }

        [Fact]
        public void ShdlcBaudrateAndAddressAreWrittenAndTheTitleFollows()
        {
            using (Gui gui = new Gui())
            {
                ShdlcAndAddressConfigPanel panel = gui.Find<ShdlcAndAddressConfigPanel>();
                // Yes answers the confirmation. Setting SelectedItem alone then writes 57600 to
                // the device.
                gui.Dialogs.Answer = DialogResult.Yes;
                Gui.Field<ComboBox>(panel, "_CbxDeviceBaudrate").SelectedItem = 57600;
                Assert.Equal(57600, gui.Device.GetBaudrate());

                Gui.Field<TextBox>(panel, "_TbxDeviceAddress").Text = "17";
                Gui.Call(panel, "_BtnChangeAddress_Click", null, EventArgs.Empty);
                Assert.Equal(17, gui.Device.GetDeviceAddress(Melmevan.SHDLC.AddressType.Soft));
                Assert.Equal("17", Gui.Field<TextBox>(panel, "_TbxDeviceAddress").Text);   // read again after the change
                // The form title follows the new soft address, and one message covers both
                // changes.
                Assert.EndsWith("Address: 17)", gui.Form.Text);
                Assert.Single(gui.Dialogs.Messages);
            }
        }

        [Theory]
        [InlineData("255")]
        [InlineData("x")]
        public void AnAddressOutOfRangeIsRefused(string aAddress)
        {
            using (Gui gui = new Gui())
            {
                ShdlcAndAddressConfigPanel panel = gui.Find<ShdlcAndAddressConfigPanel>();
                Gui.Field<TextBox>(panel, "_TbxDeviceAddress").Text = aAddress;
                CancelEventArgs validation = new CancelEventArgs();
                Gui.Call(panel, "_TbxDeviceAddress_Validating", null, validation);
                Assert.True(validation.Cancel);
                Assert.Single(gui.Dialogs.Messages);
            }
        }

        [Fact]
        public void DeviceNetSettingsAreWrittenAndReadBack()
        {
            using (Gui gui = new Gui())
            {
                DeviceNetMacIdBaudratePanel macId = gui.Find<DeviceNetMacIdBaudratePanel>();
                // 12 is written, then the control is set to 1 and read back, so reading 12 proves
                // the value came from the device.
                Gui.Field<NumericUpDown>(macId, "_NumUpDownMacId").Value = 12;
                Gui.Field<ComboBox>(macId, "_CbxBaudrate").SelectedItem = DeviceNetBaudRates.Baud500k;
                Gui.Call(macId, "_BtnWriteToDevice_Click", null, EventArgs.Empty);
                Gui.Field<NumericUpDown>(macId, "_NumUpDownMacId").Value = 1;
                Gui.Call(macId, "_BtnReadFromDevice_Click", null, EventArgs.Empty);
                Assert.Equal(12, Gui.Field<NumericUpDown>(macId, "_NumUpDownMacId").Value);
                Assert.Equal(DeviceNetBaudRates.Baud500k, gui.Device.DeviceNetBaudRate);

                DeviceNetInputOutputAssemblies assemblies = gui.Find<DeviceNetInputOutputAssemblies>();
                // The combo indexes 2 (consume) and 3 (produce) end up as assemblies 19 and 18 on
                // the device, and the read-back restores index 2.
                Gui.Field<ComboBox>(assemblies, "_CbxConsume").SelectedIndex = 2;
                Gui.Field<ComboBox>(assemblies, "_CbxProduce").SelectedIndex = 3;
                Gui.Call(assemblies, "_BtnWriteToDevice_Click", null, EventArgs.Empty);
                Gui.Field<ComboBox>(assemblies, "_CbxConsume").SelectedIndex = 0;
                Gui.Call(assemblies, "_BtnReadFromDevice_Click", null, EventArgs.Empty);
                Assert.Equal(2, Gui.Field<ComboBox>(assemblies, "_CbxConsume").SelectedIndex);
                Assert.Equal(new byte[] { 19, 18 }, new[] { gui.Device.DeviceNetPolledIoConsAssembly, gui.Device.DeviceNetPolledIoProdAssembly });

                DeviceNetFlowUnit flowUnit = gui.Find<DeviceNetFlowUnit>();
                ComboBox unit = Gui.Field<ComboBox>(flowUnit, "_CbxDeviceNetEngUnit");
                // Index 3 selects l/s. The unit is written to the device, kept in the combo and
                // shown in the scaling control's range label.
                unit.SelectedIndex = 3;
                Gui.Call(flowUnit, "_BtnWriteToDevice_Click", null, EventArgs.Empty);
                Assert.Equal("l/s", gui.Device.UserDefinedMediumUnit.UnitStringShort);
                Assert.Equal(3, unit.SelectedIndex);
                Assert.Contains("[l/s]", Gui.Field<Label>(gui.Find<ScalingControl>(), "_LblRangeUserDefinedUnit").Text);
                Assert.Empty(gui.Dialogs.Messages);
            }
        }

        [Fact]
        public void DigitalSetpointIsWrittenOnEnterAndTheFlowFollows()
        {
            using (Gui gui = new Gui())
            {
                SetpointConfigDigital panel = gui.Find<SetpointConfigDigital>();
                TextBox setpoint = Gui.Field<TextBox>(panel, "_TbxDigitalSetpoint");
                setpoint.Text = "0.4";
                // '\r' stands for Enter, which is what writes the text as the setpoint; the flow
                // then settles within 0.01 of 0.4.
                Gui.Call(panel, "_TbxDigitalSetpoint_KeyPress", setpoint, new KeyPressEventArgs('\r'));
                Assert.Equal(0.4f, gui.Device.GetSetpoint(DataScaling.Normalized), 3);
                Assert.InRange(Flow(gui, 500).Last(), 0.39, 0.41);

                Gui.Field<CheckBox>(panel, "_CbxSetpointPersist").Checked = true;
                // Ticking the box writes the persist setting at once.
                Assert.True(gui.Device.SetpointDigitalConfiguration.SetpointPersist);

                // Text that is not a number shows an illegal-format message and leaves the
                // setpoint at 0.4.
                setpoint.Text = "abc";
                Gui.Call(panel, "_TbxDigitalSetpoint_KeyPress", setpoint, new KeyPressEventArgs('\r'));
                Assert.Contains("illegal format", gui.Dialogs.Messages.Single());
                Assert.Equal(0.4f, gui.Device.GetSetpoint(DataScaling.Normalized), 3);
            }
        }

        [Fact]
        public void SetpointGeneratorWaveformIsWrittenAndTheFlowFollowsIt()
        {
            using (Gui gui = new Gui())
            {
                SetpointPanelUser panel = gui.Find<SetpointPanelUser>();
                Choose(panel, SetpointSource.FunctionGenerator);
                // Choosing the function generator relabels the source as a volatile setting.
                Assert.Equal("Setpoint Source (volatile setting)", Gui.Field<Label>(panel, "_LblSetpointSource").Text);
                gui.Dialogs.On<SetpointGeneartorConfigForm>(form =>
                {
                    Gui.Field<ComboBox>(form, "_CbxWaveform").SelectedItem = SetpointGeneratorWaveform.square;
                    Gui.Field<TextBox>(form, "_TbxSpLow").Text = "0.2";
                    Gui.Field<TextBox>(form, "_TbxSpHigh").Text = "0.8";
                    Gui.Field<TextBox>(form, "_TbxTHighMs").Text = "400";
                    Gui.Field<TextBox>(form, "_TbxTLowMs").Text = "400";
                    Gui.Call(form, "_BtnOk_Click", null, EventArgs.Empty);
                });
                Gui.Call(gui.Find<SetpointConfigGenerator>(), "_BtnConfigWaveform_Click", null, EventArgs.Empty);

                SetpointGeneratorConfig config = gui.Device.SetpointGeneratorConfiguration;
                // The ints in the expected array are converted to float, so the times are compared
                // as floats.
                Assert.Equal(new[] { 0.2f, 0.8f, 400, 400 }, new[] { config.SetpointLow, config.SetpointHigh, config.HighTimeMs, config.LowTimeMs });
                Assert.Equal(SetpointSource.FunctionGenerator, gui.Device.SetpointInputSource);
                // 1600 ms covers two full periods of the 400 ms high plus 400 ms low wave. Minimum
                // and maximum are checked with margins around 0.2 and 0.8.
                float[] flow = Flow(gui, 1600);
                Assert.InRange(flow.Min(), 0.18, 0.25);
                Assert.InRange(flow.Max(), 0.75, 0.82);
                Assert.Empty(gui.Dialogs.Messages);
            }
        }
    }
}
