/*
 * Runs the calibration panel's context-menu handlers directly and then checks the device's flash,
 * the tiles and the active-calibration labels. Each test builds a fresh Gui. Its device starts
 * with Air in location 0, which is active and carries the reserved manufacturer company. N2 is in
 * location 1, He in location 2, and locations 3 to 7 are empty. Replies are set on gui.Dialogs
 * before a handler runs: a preset Answer for questions, a callback for forms, or a path for file
 * dialogs. The texts that were shown are then checked through gui.Dialogs.Messages.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Melmevan.SHDLC.SFC5xxx;
using SFC5xxx_GuiComponents;
using Xunit;

namespace SFC5xxxGuiComponents.Tests
{
    /// <summary>
    /// The calibration jobs of the example's CalibPanelSimple, run through its context-menu handlers
    /// on the stand-in's flash: Air (0, Melmevan, active), N2 (1, Melmevan), He (2, Gas Lab), 3..7 empty.
    /// </summary>
    public class CalibrationTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new class instance for every test, so each test gets its own GUID-named
        /// temp file and no two tests share one.
        /// </summary>
        private readonly string _File = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".fcd");

        public void Dispose()
        {
            // File.Delete does not throw when the file was never created, so tests that never
            // write it pass through here unharmed.
            File.Delete(_File);
        }

        private static CalibPanelSimple Panel(Gui aGui)
        {
            return aGui.Find<CalibPanelSimple>();
        }

        private static FlashLocationControlSimple Tile(Gui aGui, int aLocation)
        {
            // One tile per flash location; tiles are matched on FlashLocation rather than on their
            // order in the panel.
            return aGui.Find<FlashLocationControlSimple>(t => t.FlashLocation == aLocation);
        }

        private static string Label(Gui aGui, string aName)
        {
            return Gui.Field<Label>(Panel(aGui), aName).Text;
        }

        private static void Set(Form aForm, string aTextBox, string aText)
        {
            Gui.Field<TextBox>(aForm, aTextBox).Text = aText;
        }

        [Fact]
        public void ListShowsEveryLocationAndTheActiveCalibration()
        {
            using (Gui gui = new Gui())
            {
                // Every one of the eight locations gets a tile, empty ones included. Back colours
                // separate the active location (LightSalmon), other valid ones (LightGreen) and
                // empty ones (the default control colour).
                Assert.Equal(8, Gui.All<FlashLocationControlSimple>(Panel(gui)).Count());
                Assert.Equal(Color.LightSalmon, Tile(gui, 0).BackColor);
                Assert.Equal(Color.LightGreen, Tile(gui, 2).BackColor);
                Assert.Equal(SystemColors.Control, Tile(gui, 3).BackColor);
                // The group shows the running calibration: gas Air, ID 1, range 20 in ln/min and
                // the manufacturer company. The recalibration date reads N/A.
                Assert.Equal("Air|1|20|ln/min|Melmevan|N/A", string.Join("|", Label(gui, "_LblGas"), Label(gui, "_LblGasID"),
                    Label(gui, "_LblRange"), Label(gui, "_LblFlowUnit"), Label(gui, "_LblInitCalibCompany"), Label(gui, "_LblRecalibDate")));
            }
        }

        [Fact]
        public void LoadCalibrationActivatesTheLocation()
        {
            using (Gui gui = new Gui())
            {
                // The arguments are the flash location and then the calibration field, as the
                // asserts show: field 0 ends up linked to location 1.
                Gui.Call(Panel(gui), "LoadAndSelectCalibrationHandler", Tile(gui, 1), new FlashLocationControlSimple.LoadAndSelectCalibEventArgs(1, 0));

                // ActiveCalibration counts calibration fields, not flash locations, so it stays 0.
                // The location behind field 0 changes, and the active colour moves to tile 1.
                Assert.Equal(0, gui.Device.ActiveCalibration);
                Assert.Equal(1, gui.Device.GetLinkedFlashLocationOfSensorCalibField(0));
                Assert.Equal("N2", Label(gui, "_LblGas"));
                Assert.Equal(Color.LightSalmon, Tile(gui, 1).BackColor);
            }
        }

        [Theory]
        [InlineData(DialogResult.No, false)]
        [InlineData(DialogResult.Yes, true)]
        public void CreateNewCalibrationStoresItInTheEmptyLocationAndRunsIt(DialogResult aRecalibrateNow, bool aRecalibrationOpens)
        {
            using (Gui gui = new Gui())
            {
                // This answers the recalibrate-now question asked after creation. Yes must open
                // the recalibration form and No must not.
                gui.Dialogs.Answer = aRecalibrateNow;
                // Fills the create form as a user would: source calibration index 2, then gas Ar
                // with ID 4 and full scale 800, and the unit chosen as milli, standard liter and
                // per minute. The company and the initial-calibration conditions come last.
                gui.Dialogs.On<CreateNewCalibrationForm>(f =>
                {
                    Gui.Field<ComboBox>(f, "_CbxSourceCalibration").SelectedIndex = 2;
                    Set(f, "_TbxGasId", "4");
                    Set(f, "_TbxGasName", "Ar");
                    Set(f, "_TbxFullscaleFlow", "800");
                    Gui.Field<ComboBox>(f, "_CbxUnitPrefix").SelectedItem = UnitPrefix.milli;
                    Gui.Field<ComboBox>(f, "_CbxUnit").SelectedItem = Unit.standardLiter;
                    Gui.Field<ComboBox>(f, "_CbxUnitTimebase").SelectedItem = UnitTimebase.perMinute;
                    Set(f, "_TbxInitCalCompany", "Gas Lab");
                    Set(f, "_TbxInitCalTemp", "21");
                    Set(f, "_TbxInitCalInletPressure", "3");
                    Set(f, "_TbxInitCalDiffPressure", "2");
                    Set(f, "_TbxInitCalAccuracySetpoint", "1");
                    Set(f, "_TbxInitCalAccuracyFullscale", "0.5");
                    Gui.Call(f, "LinkNow_LinkClicked", null, null);
                    Gui.Field<Button>(f, "_BtnOk").PerformClick();
                });

                // The target is empty location 3. The asserts show the new calibration is both
                // stored there and loaded into field 0 in the same step.
                Gui.Call(Panel(gui), "CreateNewCalibrationHandler", Tile(gui, 3), new FlashLocationControlSimple.CreateNewCalibrationEventArgs(3));

                CalibInfo info = gui.Device.GetFlashCalibInfo(3);
                // The short unit string mln/min is built from the three unit choices made in the
                // form.
                Assert.Equal("Ar|4|800|mln/min|Gas Lab", string.Join("|", info.MediumDescription, info.MediumId, info.FullscaleFlow,
                    info.MediumUnit.UnitStringShort, info.InitialCalibConditions.Company));
                Assert.Equal(0, gui.Device.ActiveCalibration);
                Assert.Equal(3, gui.Device.GetLinkedFlashLocationOfSensorCalibField(0));
                // The question comes first. When it is answered Yes, the test expects the
                // recalibration form's type name among the recorded entries.
                Assert.Contains("Would you like to recalibrate", gui.Dialogs.Messages[0]);
                Assert.Equal(aRecalibrationOpens, gui.Dialogs.Messages.Contains("FlowRecalibrationForm"));
            }
        }

        [Fact]
        public void EditCalibrationMetadataChangesTheLocationKeepsItsConditionsAndTheRunningCalibration()
        {
            using (Gui gui = new Gui())
            {
                SFC5xxxDevice device = gui.Device;
                // Preparation: location 2 is loaded, given recalibration conditions and saved back
                // to location 2. Air is then reselected, so the edited location has conditions of
                // both kinds and is not the one running.
                device.LoadCalibration(2);
                device.McbRecalibConditions = new CalibConditions("Gas Lab", "Me", new DateTime(2026, 1, 2), 20, 3, 2, true, 1, 0.1f);
                device.SaveCalibration(0, 2);
                device.LoadAndSelectCalibration(0);
                // Set inside the callback so that the form's prefilled values can be asserted
                // after the handler returns.
                string shown = null;
                gui.Dialogs.On<ModifyCalibrationInfoForm>(f =>
                {
                    shown = string.Join("|", Gui.Field<TextBox>(f, "_TbxGasName").Text, Gui.Field<TextBox>(f, "_TbxGasId").Text,
                        Gui.Field<TextBox>(f, "_TbxFullscaleFlow").Text, Gui.Field<Label>(f, "_LblUnitString").Text,
                        Gui.Field<TextBox>(f, "_TbxInitCalCompany").Text, Gui.Field<TextBox>(f, "_TbxInitCalYear").Text);
                    Set(f, "_TbxGasName", "Helium");
                    Set(f, "_TbxGasId", "6");
                    Set(f, "_TbxFullscaleFlow", "0.25");
                    // Prefix none turns the unit from mln/min into ln/min, and 0.25 is stored as
                    // typed; the earlier 500 is not converted.
                    Gui.Field<ComboBox>(f, "_CbxUnitPrefix").SelectedItem = UnitPrefix.none;
                    Gui.Field<Button>(f, "_BtnOk").PerformClick();
                });

                Gui.Call(Panel(gui), "ModifyCalibHandler", Tile(gui, 2), new FlashLocationControlSimple.ChangeCalibrationEventArgs(2));

                // The form opens with location 2's name, ID, full scale, unit text, company and
                // the year of its initial calibration.
                Assert.Equal("He|5|500|mln/min|Gas Lab|2025", shown);
                CalibInfo info = device.GetFlashCalibInfo(2);
                Assert.Equal("Helium|6|0.25|ln/min", string.Join("|", info.MediumDescription, info.MediumId, info.FullscaleFlow, info.MediumUnit.UnitStringShort));
                // Both dates are unchanged, so editing touches only the medium name, ID, full
                // scale and unit.
                Assert.Equal(new DateTime(2025, 3, 14, 10, 30, 0), info.InitialCalibConditions.DateAndTime);
                Assert.Equal(new DateTime(2026, 1, 2), info.RecalibrationConditions.DateAndTime);
                Assert.Equal("Helium", Gui.Field<Label>(Tile(gui, 2), "_LblMediumDescription").Text);
                // Location 2 is not running, so nothing is reloaded: field 0 stays on location 0
                // and the group still shows Air.
                Assert.Equal(0, device.ActiveCalibration);
                Assert.Equal(0, device.GetLinkedFlashLocationOfSensorCalibField(0));
                Assert.Equal("Air", Label(gui, "_LblGas"));
                // Editing a calibration without the reserved company raises no message at all.
                Assert.Empty(gui.Dialogs.Messages);
            }
        }

        [Fact]
        public void CompanyMelmevanIsRefusedByTheCalibrationForms()
        {
            using (Gui gui = new Gui())
            {
                // BeginInvoke queues the clicks until the form's modal loop is running. The test
                // expects the first OK to be refused with the form left open, and Cancel then
                // closes it.
                gui.Dialogs.On<ModifyCalibrationInfoForm>(f => f.BeginInvoke((Action)(() =>
                {
                    Set(f, "_TbxGasName", "Air 2");
                    Gui.Field<Button>(f, "_BtnOk").PerformClick();
                    Gui.Field<Button>(f, "_BtnCancel").PerformClick();
                })));

                Gui.Call(Panel(gui), "ModifyCalibHandler", Tile(gui, 0), new FlashLocationControlSimple.ChangeCalibrationEventArgs(0));

                // Location 0 carries the manufacturer company, so the single message is the
                // refusal and the medium name is still Air after Cancel.
                Assert.Contains("Company information 'Melmevan' is reserved for the manufacturer.", Assert.Single(gui.Dialogs.Messages));
                Assert.Equal("Air", gui.Device.GetFlashCalibInfo(0).MediumDescription);
            }
        }

        /// <summary>
        /// For location 2, the Yes answers a question that lists location, gas, ID and range, and
        /// the location is emptied. For location 0, the only message is the refusal, so no
        /// confirmation is asked and the calibration stays.
        /// </summary>
        [Theory]
        [InlineData(2, false, "Do you want to delete the following calibration:\n\nFlash Location 2: He (5), 500 mln/min")]
        [InlineData(0, true, "You can not delete a Melmevan calibration.")]
        public void DeleteCalibrationEmptiesTheLocationAfterConfirmationUnlessMelmevanMadeIt(int aLocation, bool aStays, string aMessage)
        {
            using (Gui gui = new Gui())
            {
                gui.Dialogs.Answer = DialogResult.Yes;

                Gui.Call(Panel(gui), "DeleteCalibHandler", Tile(gui, aLocation), new FlashLocationControlSimple.DeleteCalibrationEventArgs(aLocation));

                Assert.Contains(aMessage, Assert.Single(gui.Dialogs.Messages));
                Assert.Equal(aStays, gui.Device.GetFlashCalibInfo((uint)aLocation).CalibValid);
                // The tile's Valid flag follows the flash, so the tile shows the same state as the
                // device.
                Assert.Equal(aStays, Tile(gui, aLocation).Valid);
                // Neither case deletes the running calibration, so field 0 stays active.
                Assert.Equal(0, gui.Device.ActiveCalibration);
            }
        }

        [Fact]
        public void DeletingTheRunningCalibrationEmptiesTheActiveCalibrationGroup()
        {
            using (Gui gui = new Gui())
            {
                gui.Dialogs.Answer = DialogResult.Yes;
                // Location 2 is made the running calibration first, so the delete removes the one
                // in use.
                Gui.Call(Panel(gui), "LoadAndSelectCalibrationHandler", Tile(gui, 2), new FlashLocationControlSimple.LoadAndSelectCalibEventArgs(2, 0));
                Assert.Equal("He|Gas Lab", Label(gui, "_LblGas") + "|" + Label(gui, "_LblInitCalibCompany"));

                Gui.Call(Panel(gui), "DeleteCalibHandler", Tile(gui, 2), new FlashLocationControlSimple.DeleteCalibrationEventArgs(2));

                // -1 means no active calibration. Gas, company and recalibration date then show
                // dashes.
                Assert.Equal(-1, gui.Device.ActiveCalibration);
                Assert.Equal("-|-|-", string.Join("|", Label(gui, "_LblGas"), Label(gui, "_LblInitCalibCompany"), Label(gui, "_LblRecalibDate")));
            }
        }

        [Fact]
        public void SaveCalibrationToFileWritesTheLocationWithTheDeviceIdentity()
        {
            using (Gui gui = new Gui())
            {
                // The save dialog is answered with the temp path.
                gui.Dialogs.FileDialogAnswers(_File);

                Gui.Call(Panel(gui), "SaveSingleCalibrationToFileHandler", Tile(gui, 2), new FlashLocationControlSimple.SaveSingleCalibrationToFileEventArgs(2));

                FlowCalibrationData file = new FlowCalibrationData();
                file.ReadFromFile(_File);
                // Only the chosen location is written to the file, keyed by its flash location
                // number.
                KeyValuePair<int, CalibInfo> only = Assert.Single(file.AvailableFlashLocations);
                Assert.Equal(2, only.Key);
                Assert.Equal("He", only.Value.MediumDescription);
                // An empty comparison text means the file's system information matches the
                // connected device.
                Assert.Equal(string.Empty, file.CompareSystemInformationWithDevice(gui.Device));
            }
        }

        /// <summary>
        /// The first row writes location 2 back in place. The second copies Air from location 0
        /// into location 3, and the test expects its company to arrive empty rather than as the
        /// manufacturer's name.
        /// </summary>
        [Theory]
        [InlineData(2, 2, "He", "Gas Lab")]
        [InlineData(0, 3, "Air", "")]
        public void LoadCalibrationFromFileWritesItIntoTheLocation(int aSaved, int aTarget, string aGas, string aCompany)
        {
            using (Gui gui = new Gui())
            {
                FlowCalibrationData data = new FlowCalibrationData();
                data.ReadFromDevice(gui.Device, aSaved);
                data.WriteToFile(_File);
                // The target is emptied first, so a valid tile afterwards can only come from the
                // file.
                gui.Device.DeleteCalibrationDataOnFlash(aTarget);
                gui.Dialogs.FileDialogAnswers(_File);

                using (new FileStream(_File, FileMode.Open, FileAccess.Read, FileShare.Read))   // another reader holds it open
                {
                    Gui.Call(Panel(gui), "LoadSingleCalibrationFromFileHandler", Tile(gui, aTarget), new FlashLocationControlSimple.LoadSingleCalibrationFromFileEventArgs(aTarget));
                }

                CalibInfo info = gui.Device.GetFlashCalibInfo((uint)aTarget);
                Assert.Equal(aGas, info.MediumDescription);
                Assert.Equal(aCompany, info.InitialCalibConditions.Company);
                Assert.True(Tile(gui, aTarget).Valid);
                Assert.Empty(gui.Dialogs.Messages);
            }
        }

        /// <summary>
        /// A file holding every location is refused. A file read from a second device on another
        /// port is refused for its serial number.
        /// </summary>
        [Theory]
        [InlineData(true, "There loaded file contains more than one calibration.")]
        [InlineData(false, "The serial number of the connected device")]
        public void LoadCalibrationFromFileRefusesSeveralCalibrationsAndOtherDevices(bool aAllLocations, string aMessage)
        {
            using (Gui gui = new Gui())
            {
                FlowCalibrationData data = new FlowCalibrationData();
                if (aAllLocations)
                {
                    data.ReadFromDevice(gui.Device);
                }
                else
                {
                    // A second device object on a derived port name gives the file another
                    // device's identity.
                    data.ReadFromDevice(new SFC5xxxDevice(gui.Port + "-OTHER", 115200, 0), 2);
                }
                data.WriteToFile(_File);
                gui.Dialogs.FileDialogAnswers(_File);

                Gui.Call(Panel(gui), "LoadSingleCalibrationFromFileHandler", Tile(gui, 3), new FlashLocationControlSimple.LoadSingleCalibrationFromFileEventArgs(3));

                Assert.Contains(aMessage, Assert.Single(gui.Dialogs.Messages));
                // After either refusal, location 3 is still empty.
                Assert.False(gui.Device.GetFlashCalibInfo(3).CalibValid);
            }
        }
    }
}
