/*
 * Shows the calibration stored at one numbered flash location of a device as a row of labels, and
 * turns right-clicks on that row into requests that the host form handles. The constructor builds
 * the control, creates the context menu from the caller's list of items and calls ReadFromDevice.
 * ReadFromDevice queries the device, sets the private state field, and fills in the labels and the
 * background color. ShowContextMenu reads that same state field before each display to decide
 * which menu items are visible. Each menu click raises one public event whose arguments carry this
 * control's flash location number, and the state changes only when ReadFromDevice runs again.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using Melmevan.SHDLC;
using Melmevan.SHDLC.SFC5xxx;


namespace SFC5xxx_GuiComponents
{
    public partial class FlashLocationControlSimple : UserControl
    {
        /// <summary>
        /// Arguments for LoadAndSelectCalibrationEvent: the flash location to load from and the
        /// calibration field to select it into. The click handler in this control always passes
        /// field 0.
        /// </summary>
        public class LoadAndSelectCalibEventArgs : EventArgs
        {
            public readonly int CalibFieldToSelect;
            public readonly int FlashLocationFromWhereToLoad;

            /// <summary>
            /// The parameters come in the order location then field, which is the reverse of the
            /// order of the field declarations above.
            /// </summary>
            public LoadAndSelectCalibEventArgs(int aFalshLocationFromWhereToLoad, int aCalibFieldToSelect)
            {
                this.FlashLocationFromWhereToLoad = aFalshLocationFromWhereToLoad;
                this.CalibFieldToSelect = aCalibFieldToSelect;
            }

            /// <summary>
            /// Private, so every instance is created with both values set; the readonly fields
            /// cannot change afterwards.
            /// </summary>
            private LoadAndSelectCalibEventArgs()
            {

            }
        }
        /// <summary>
        /// Arguments for RecalibrateEvent, carrying the location number of the control that raised
        /// it.
        /// </summary>
        public class RecalibrateEventArgs : EventArgs
        {
            public readonly int FlashLocationToRecalibrate;

            public RecalibrateEventArgs(int aFlashLocationToRecalibrate)
            {
                this.FlashLocationToRecalibrate = aFlashLocationToRecalibrate;
            }
            /// <summary>
            /// Private, so an instance cannot exist without a location.
            /// </summary>
            private RecalibrateEventArgs()
            {
            }
        }
        /// <summary>
        /// Arguments for CreateNewCalibrationEvent; the location is where the host should create
        /// the new calibration.
        /// </summary>
        public class CreateNewCalibrationEventArgs : EventArgs
        {
            public readonly int LocationWhereToCreateCalibration;

            public CreateNewCalibrationEventArgs(int aLocationWhereToCreateCalibration)
            {
                this.LocationWhereToCreateCalibration = aLocationWhereToCreateCalibration;
            }
            private CreateNewCalibrationEventArgs()
            {
            }
        }
        /// <summary>
        /// Arguments for ChangeCalibrationEvent, which the menu raises for the ModifyCalibration
        /// item.
        /// </summary>
        public class ChangeCalibrationEventArgs : EventArgs
        {
            public readonly int FlashLocationToChange;

            public ChangeCalibrationEventArgs(int aFlashLocationToChange)
            {
                this.FlashLocationToChange = aFlashLocationToChange;
            }
            private ChangeCalibrationEventArgs()
            {
            }
        }
        /// <summary>
        /// Arguments for DeleteCalibrationEvent, naming the location whose calibration the host
        /// should delete.
        /// </summary>
        public class DeleteCalibrationEventArgs : EventArgs
        {
            public readonly int FlashLocationToDelete;

            public DeleteCalibrationEventArgs(int aFlashLocationToDelete)
            {
                this.FlashLocationToDelete = aFlashLocationToDelete;
            }
            private DeleteCalibrationEventArgs()
            {
            }
        }
        /// <summary>
        /// Arguments for SaveSingleCalibrationToFileEvent, naming the location whose data the host
        /// should save.
        /// </summary>
        public class SaveSingleCalibrationToFileEventArgs : EventArgs
        {
            public readonly int FlashLocationToSave;

            public SaveSingleCalibrationToFileEventArgs(int aFlashLocationToSave)
            {
                this.FlashLocationToSave = aFlashLocationToSave;
            }
            private SaveSingleCalibrationToFileEventArgs()
            {
            }
        }

        /// <summary>
        /// Arguments for LoadSingleCalibrationFromFileEvent; the location is the target the loaded
        /// data is written to.
        /// </summary>
        public class  LoadSingleCalibrationFromFileEventArgs : EventArgs
        {
            public readonly int FlashLocationWhereToWriteLoadedData;
            public LoadSingleCalibrationFromFileEventArgs(int aFlashLocationWhereToWriteLoadedData)
            {
                this.FlashLocationWhereToWriteLoadedData = aFlashLocationWhereToWriteLoadedData;
            }
            private LoadSingleCalibrationFromFileEventArgs()
            {
            }
        }

        /// <summary>
        /// Kinds of item a caller may request for the context menu. CreateContextMenu takes each
        /// caption from GetDescription, and ShowContextMenu hides or shows each kind according to
        /// the calibration state.
        /// </summary>
        public enum ContextMenuItem
        {
            [Description("Load Calibration")]
            LoadCalib,
            [Description("Recalibrate")]
            Recalibration,
            [Description("Create new Calibration")]
            NewCalibration,
            [Description("Edit Calibration Metadata")]
            ModifyCalibration,
            [Description("Delete Calibration")]
            DeleteCalibration,
            [Description("Save Calibration to File")]
            SaveSingleCalibrationToFile,
            [Description("Load Calibration from File")]
            LoadSingleCalibrationFromFile
        }

        /// <summary>
        /// Display state derived in ReadFromDevice. Invalid is the first member and therefore the
        /// default value, so a new control counts as invalid until a read succeeds.
        /// </summary>
        private enum FlashLocationState
        {
            Invalid,
            Valid,
            ValidAndActive,
        }


        /// <summary>
        /// Device queried on every ReadFromDevice call. When it is null, the read is skipped
        /// entirely and the labels keep their current text.
        /// </summary>
        private SFC5xxxDevice _Device;


        /// <summary>
        /// Written by ReadFromDevice and read by ShowContextMenu and Valid. It is updated only on a
        /// read, so it can lag behind the device.
        /// </summary>
        private FlashLocationState _CalibState;

        public delegate void LoadAndSelectCalibrationHandler(object o, LoadAndSelectCalibEventArgs e);
        public delegate void RecalibrateHandler(object o, RecalibrateEventArgs e);
        public delegate void CreateNewCalibrationHandler(object o, CreateNewCalibrationEventArgs e);
        public delegate void ChangeCalibrationHandler(object o, ChangeCalibrationEventArgs e);
        public delegate void DeleteCalibrationHandler(object o, DeleteCalibrationEventArgs e);
        public delegate void SaveSingleCalibrationToFileHandler(object o, SaveSingleCalibrationToFileEventArgs e);
        public delegate void LoadSingleCalibrationFromFileHandler(object o, LoadSingleCalibrationFromFileEventArgs e);

        /// <summary>
        /// Holds only the menu items the caller asked for, keyed by kind. This is why
        /// ShowContextMenu checks ContainsKey before each access.
        /// </summary>
        private Dictionary<ContextMenuItem, ToolStripMenuItem> _ContextMenuItems;
        /// <summary>
        /// Click handler for every kind. It is filled in full before the requested items are looked
        /// up in it.
        /// </summary>
        private Dictionary<ContextMenuItem, EventHandler> _ContextMenuEventHandlers;

        /// <summary>
        /// Set once in the constructor. With no setter, a control always shows the same location.
        /// </summary>
        private int _FlashLocation;
        public int FlashLocation
        {
            get { return _FlashLocation; }
        }

        /// <summary>
        /// True for both valid states, whether or not this location is the active one.
        /// </summary>
        public bool Valid { get { return ((_CalibState == FlashLocationState.Valid) || (_CalibState == FlashLocationState.ValidAndActive)); } }


        /// <summary>
        /// Raised by the context menu click handlers below; when an event has no subscriber, a
        /// click on its item does nothing.
        /// </summary>
        public event LoadAndSelectCalibrationHandler LoadAndSelectCalibrationEvent;
        public event RecalibrateHandler RecalibrateEvent;
        public event CreateNewCalibrationHandler CreateNewCalibrationEvent;
        public event ChangeCalibrationHandler ChangeCalibrationEvent;
        public event DeleteCalibrationHandler DeleteCalibrationEvent;
        public event SaveSingleCalibrationToFileHandler SaveSingleCalibrationToFileEvent;
        public event LoadSingleCalibrationFromFileHandler LoadSingleCalibrationFromFileEvent;

        /// <summary>
        /// Order matters here: InitializeComponent must create _ContextMenu and the labels before
        /// CreateContextMenu and ReadFromDevice use them, and _Device and _FlashLocation must be
        /// stored before the read. Any exception from ReadFromDevice, or from a duplicate or
        /// unmapped menu item, escapes the constructor.
        /// </summary>
        public FlashLocationControlSimple(SFC5xxxDevice aDevice, int aFlashLocation, ContextMenuItem[] aAvailableContextMenuItems)
        {
            this.InitializeComponent();


            // The tooltip is attached only to the control itself, not to its child labels.
            SFC5xxxToolTip tool = new SFC5xxxToolTip();
            tool.SetToolTip(this, "To load a calibration: right-click on the desired\ncalibration and select 'Load Calibration'");

            _Device = aDevice;
            _FlashLocation = aFlashLocation;
            this._LblFlashLocation.Text = aFlashLocation.ToString();
            CreateContextMenu(aAvailableContextMenuItems);

            ReadFromDevice();

        }

        /// <summary>
        /// Private, so outside code must always supply a device, a location and the menu items.
        /// </summary>
        private FlashLocationControlSimple()
        {
        }

        /// <summary>
        /// Queries the device for this location and classifies it as Invalid, Valid or
        /// ValidAndActive. It then rewrites every value label and the background color to match.
        /// Layout is suspended so that all the label changes are laid out once. On any failure the
        /// display is reset to the invalid look and the exception is passed on to the caller.
        /// </summary>
        public void ReadFromDevice()
        {
            if (_Device != null)
            {
                try
                {
                    this.SuspendLayout();

                    CalibInfo info = _Device.GetFlashCalibInfo((uint)this.FlashLocation);

                    // Both texts stay N/A unless the firmware check below passes and the matching
                    // date is set.
                    string initCalibInfo = "N/A";
                    string reCalibInfo = "N/A";

                    // Calibration conditions are formatted only when
                    // IsFirmwareOnDeviceNewerThan(1, 2) returns true; otherwise both rows show
                    // N/A.
                    if(_Device.IsFirmwareOnDeviceNewerThan(1, 2))
                    {
                        // Year 1 is the year of DateTime.MinValue, the default DateTime, so such a
                        // date is taken to mean no record and N/A is kept. For example, a
                        // temperature of 23.456 with G3 gives 23.5, and an accuracy of 0.123456
                        // with G5 gives 0.12346, so the text reads ", 23.5°C, Accuracy: 0.12346%
                        // of SP/…".
                        if (info.InitialCalibConditions.DateAndTime.Year != 0x0001)
                        {
                            initCalibInfo = info.InitialCalibConditions.DateAndTime.ToString("dd. MMM. yyyy");
                            // An empty company name leaves out the " by …" part.
                            if (info.InitialCalibConditions.Company != String.Empty)
                            {
                                initCalibInfo += " by " + info.InitialCalibConditions.Company;
                            }
                            initCalibInfo += ", " +
                                    info.InitialCalibConditions.TemperatureC.ToString("G3") + "°C" +
                                ", Accuracy: " +
                                    info.InitialCalibConditions.AccuracyPercentOfSetpoint.ToString("G5") + "% of SP/" +
                                    info.InitialCalibConditions.AccuracyPercentOfFullscale.ToString("G5") + "% of FS";
                        }
                        // The same rules as for the initial calibration, applied to the
                        // recalibration record.
                        if (info.RecalibrationConditions.DateAndTime.Year != 0x0001)
                        {
                            reCalibInfo = info.RecalibrationConditions.DateAndTime.ToString("dd. MMM. yyyy");
                            if (info.RecalibrationConditions.Company != String.Empty)
                            {
                                reCalibInfo += " by " + info.RecalibrationConditions.Company;
                            }
                            reCalibInfo += ", " +
                                    info.RecalibrationConditions.TemperatureC.ToString("G3") + "°C" +
                                ", Accuracy: " +
                                    info.RecalibrationConditions.AccuracyPercentOfSetpoint.ToString("G5") + "% of SP/" +
                                    info.RecalibrationConditions.AccuracyPercentOfFullscale.ToString("G5") + "% of FS";
                        }
                    }
                    // Precedence: an invalid record always gives Invalid. A valid one is active
                    // only if the device reports an active calibration (not -1) and sensor
                    // calibration field 0 is linked to this same location. Anything else is plain
                    // Valid.
                    if (!info.CalibValid)
                    {
                        _CalibState = FlashLocationState.Invalid;
                    }
                    else if ((_Device.ActiveCalibration != -1) && (_Device.GetLinkedFlashLocationOfSensorCalibField(0) == this.FlashLocation))
                    {
                        _CalibState = FlashLocationState.ValidAndActive;
                    }
                    else
                    {
                        _CalibState = FlashLocationState.Valid;
                    }


                    // Both valid states show the record. The active one adds the "active" marker
                    // and a salmon background, the inactive one gets a green background. For the
                    // range, a fullscale of 1234.567 with G5 shows 1234.6, followed by a space and
                    // the unit's short string.
                    switch (_CalibState)
                    {
                        case FlashLocationState.ValidAndActive:
                            _LblMediumDescription.Text = info.MediumDescription;
                            _LblMediumRange.Text = info.FullscaleFlow.ToString("G5") + " " + info.MediumUnit.UnitStringShort;
                            _LblMediumID.Text = info.MediumId.ToString();
                            _LblActive.Text = "active";
                            _LblInitialCalibration.Text = initCalibInfo;
                            _LblLastRecalibration.Text = reCalibInfo;
                           this.BackColor = Color.LightSalmon;
                            break;

                        case FlashLocationState.Valid:
                            _LblMediumDescription.Text = info.MediumDescription;
                            _LblMediumRange.Text = info.FullscaleFlow.ToString("G5") + " " + info.MediumUnit.UnitStringShort;
                            _LblMediumID.Text = info.MediumId.ToString();
                            _LblActive.Text = "";
                            _LblInitialCalibration.Text = initCalibInfo;
                            _LblLastRecalibration.Text = reCalibInfo;
                            this.BackColor = Color.LightGreen;

                            break;

                        // Invalid: every value label goes back to "-" and the background to the
                        // default control color.
                        case FlashLocationState.Invalid:

                            _LblMediumDescription.Text = "-";
                            _LblMediumRange.Text = "-";
                            _LblMediumID.Text = "-";
                            _LblActive.Text = "";
                            _LblInitialCalibration.Text = "-";
                            _LblLastRecalibration.Text = "-";
                            this.BackColor = SystemColors.Control;
                            break;
                    }
                }
                catch (Exception ex)
                {
                    // Matches the Invalid display, so that after a failed read no data from an
                    // earlier read stays on screen. The exception is then rethrown to the caller.
                    _CalibState = FlashLocationState.Invalid;
                    _LblMediumDescription.Text = "-";
                    _LblMediumRange.Text = "-";
                    _LblMediumID.Text = "-";
                    _LblActive.Text = "";
                    _LblInitialCalibration.Text = "-";
                    _LblLastRecalibration.Text = "-";
                    this.BackColor = SystemColors.Control;

                    throw ex;
                }
                finally
                {
                    // Runs on success and on failure alike, balancing the SuspendLayout above.
                    this.ResumeLayout();
                }
            }

        }


        /// <summary>
        /// Builds the menu once. The handler map covers all seven kinds. Then, in the order given,
        /// each requested kind gets one menu item with its caption and handler, which is stored in
        /// _ContextMenuItems and appended to _ContextMenu. An empty array gives an empty menu.
        /// Listing a kind twice makes Dictionary.Add throw ArgumentException, and a null array
        /// throws on the foreach.
        /// </summary>
        private void CreateContextMenu(ContextMenuItem[] aAvailableContextMenuItems)
        {
            _ContextMenuItems = new Dictionary<ContextMenuItem, ToolStripMenuItem>();


            _ContextMenuEventHandlers = new Dictionary<ContextMenuItem, EventHandler>();
            _ContextMenuEventHandlers.Add(ContextMenuItem.LoadCalib, new EventHandler(ContextMenuLoadCalibration_Click));
            _ContextMenuEventHandlers.Add(ContextMenuItem.Recalibration, new EventHandler(ContextMenuItemRecalibration_Click));
            _ContextMenuEventHandlers.Add(ContextMenuItem.NewCalibration, new EventHandler(ContextMenuItemCreateNewCalibration_Click));
            _ContextMenuEventHandlers.Add(ContextMenuItem.ModifyCalibration, new EventHandler(ContextMenuItemChangeCalibration_Click));
            _ContextMenuEventHandlers.Add(ContextMenuItem.DeleteCalibration, new EventHandler(ContextMenuItemDeleteCalibration_Click));
            _ContextMenuEventHandlers.Add(ContextMenuItem.SaveSingleCalibrationToFile, new EventHandler(ContextMenuItemSaveSingleCalibrationToFile_Click));
            _ContextMenuEventHandlers.Add(ContextMenuItem.LoadSingleCalibrationFromFile, new EventHandler(ContextMenuItemLoadSingleCalibrationFromFile_Click));

            foreach (ContextMenuItem item in aAvailableContextMenuItems)
            {
                ToolStripMenuItem menuitem = new ToolStripMenuItem();
                menuitem.Text = item.GetDescription();
                // The indexer throws KeyNotFoundException for a kind missing from the map, such as
                // a value cast from an int outside the enum.
                menuitem.Click += _ContextMenuEventHandlers[item];

                _ContextMenuItems.Add(item, menuitem);
                _ContextMenu.Items.AddRange(new ToolStripItem[]
                {
                    menuitem
                });
            }
        }

        /// <summary>
        /// Sets the visibility of each created item from the current _CalibState, then shows the
        /// menu at aLocation in aControl's coordinates. Invalid shows only NewCalibration and
        /// LoadSingleCalibrationFromFile. Valid shows all but Recalibration and NewCalibration.
        /// ValidAndActive shows all but LoadCalib and NewCalibration. Items the caller did not
        /// request are skipped by the ContainsKey checks.
        /// </summary>
        private void ShowContextMenu(Control aControl, Point aLocation)
        {
            switch (_CalibState)
            {
                case FlashLocationState.Invalid:
                    if (_ContextMenuItems.ContainsKey(ContextMenuItem.LoadCalib))
                    {
                        _ContextMenuItems[ContextMenuItem.LoadCalib].Visible = false;
                    }
                    if (_ContextMenuItems.ContainsKey(ContextMenuItem.Recalibration))
                    {
                        _ContextMenuItems[ContextMenuItem.Recalibration].Visible = false;
                    }
                    if (_ContextMenuItems.ContainsKey(ContextMenuItem.NewCalibration))
                    {
                        _ContextMenuItems[ContextMenuItem.NewCalibration].Visible = true;
                    }
                    if (_ContextMenuItems.ContainsKey(ContextMenuItem.ModifyCalibration))
                    {
                        _ContextMenuItems[ContextMenuItem.ModifyCalibration].Visible = false;
                    }
                    if (_ContextMenuItems.ContainsKey(ContextMenuItem.DeleteCalibration))
                    {
                        _ContextMenuItems[ContextMenuItem.DeleteCalibration].Visible = false;
                    }
                    if (_ContextMenuItems.ContainsKey(ContextMenuItem.SaveSingleCalibrationToFile))
                    {
                        _ContextMenuItems[ContextMenuItem.SaveSingleCalibrationToFile].Visible = false;
                    }
                    if (_ContextMenuItems.ContainsKey(ContextMenuItem.LoadSingleCalibrationFromFile))
                    {
                        _ContextMenuItems[ContextMenuItem.LoadSingleCalibrationFromFile].Visible = true;
                    }

                    break;

                case FlashLocationState.Valid:
                    if (_ContextMenuItems.ContainsKey(ContextMenuItem.LoadCalib))
                    {
                        _ContextMenuItems[ContextMenuItem.LoadCalib].Visible = true;
                    }
                    if (_ContextMenuItems.ContainsKey(ContextMenuItem.Recalibration))
                    {
                        _ContextMenuItems[ContextMenuItem.Recalibration].Visible = false;
                    }
                    if (_ContextMenuItems.ContainsKey(ContextMenuItem.NewCalibration))
                    {
                        _ContextMenuItems[ContextMenuItem.NewCalibration].Visible = false;
                    }
                    if (_ContextMenuItems.ContainsKey(ContextMenuItem.ModifyCalibration))
                    {
                        _ContextMenuItems[ContextMenuItem.ModifyCalibration].Visible = true;
                    }
                    if (_ContextMenuItems.ContainsKey(ContextMenuItem.DeleteCalibration))
                    {
                        _ContextMenuItems[ContextMenuItem.DeleteCalibration].Visible = true;
                    }
                    if (_ContextMenuItems.ContainsKey(ContextMenuItem.SaveSingleCalibrationToFile))
                    {
                        _ContextMenuItems[ContextMenuItem.SaveSingleCalibrationToFile].Visible = true;
                    }
                    if (_ContextMenuItems.ContainsKey(ContextMenuItem.LoadSingleCalibrationFromFile))
                    {
                        _ContextMenuItems[ContextMenuItem.LoadSingleCalibrationFromFile].Visible = true;
                    }
                    break;

                case FlashLocationState.ValidAndActive:
                    if (_ContextMenuItems.ContainsKey(ContextMenuItem.LoadCalib))
                    {
                        _ContextMenuItems[ContextMenuItem.LoadCalib].Visible = false;
                    }
                    if (_ContextMenuItems.ContainsKey(ContextMenuItem.Recalibration))
                    {
                        _ContextMenuItems[ContextMenuItem.Recalibration].Visible = true;
                    }
                    if (_ContextMenuItems.ContainsKey(ContextMenuItem.NewCalibration))
                    {
                        _ContextMenuItems[ContextMenuItem.NewCalibration].Visible = false;
                    }
                    if (_ContextMenuItems.ContainsKey(ContextMenuItem.ModifyCalibration))
                    {
                        _ContextMenuItems[ContextMenuItem.ModifyCalibration].Visible = true;
                    }
                    if (_ContextMenuItems.ContainsKey(ContextMenuItem.DeleteCalibration))
                    {
                        _ContextMenuItems[ContextMenuItem.DeleteCalibration].Visible = true;
                    }
                    if (_ContextMenuItems.ContainsKey(ContextMenuItem.SaveSingleCalibrationToFile))
                    {
                        _ContextMenuItems[ContextMenuItem.SaveSingleCalibrationToFile].Visible = true;
                    }
                    if (_ContextMenuItems.ContainsKey(ContextMenuItem.LoadSingleCalibrationFromFile))
                    {
                        _ContextMenuItems[ContextMenuItem.LoadSingleCalibrationFromFile].Visible = true;
                    }
                    break;
                // Cannot be reached with the three defined states; only a value cast from outside
                // the enum lands here.
                default:
                    throw new Exception("FlashLocationControlSimple.ShowContextMenu: unknown enum value.");
            }






            // The position is taken relative to aControl, which is why the mouse handler passes
            // the clicked label or control rather than this.
            _ContextMenu.Show(aControl, aLocation);
        }

        #region ContextMenu Events
        /// <summary>
        /// The designer wires this handler to the control and to every label, so a right-click
        /// anywhere on the row opens the menu. Because e.Location is relative to sender, sender is
        /// used as the anchor for the menu. Left and middle clicks are ignored. Errors are shown in
        /// a message box rather than thrown.
        /// </summary>
        private void FlashLocationControl_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (e.Button != MouseButtons.Right)                   // ignore left&middle mouse buttons
                    return;
                ShowContextMenu((Control)sender, e.Location);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Asks the host to load this location into calibration field 0, the same field that
        /// ReadFromDevice checks to decide which location is active. Exceptions from subscribers
        /// are caught and shown here, so they never reach the menu code.
        /// </summary>
        private void ContextMenuLoadCalibration_Click(object sender, EventArgs e)
        {
            try
            {
                if (LoadAndSelectCalibrationEvent != null)
                {
                    LoadAndSelectCalibrationEvent(this, new LoadAndSelectCalibEventArgs(this.FlashLocation, 0));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Raises the event only when it has a subscriber, passing this location, and shows any
        /// exception in a message box.
        /// </summary>
        private void ContextMenuItemRecalibration_Click(object sender, EventArgs e)
        {
            try
            {
                if (RecalibrateEvent != null)
                {
                    RecalibrateEvent(this, new RecalibrateEventArgs(this.FlashLocation));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK);
            }
        }
        /// <summary>
        /// The same pattern as the other click handlers, asking for a new calibration at this
        /// location.
        /// </summary>
        private void ContextMenuItemCreateNewCalibration_Click(object sender, EventArgs e)
        {
            try
            {
                if (CreateNewCalibrationEvent != null)
                {
                    CreateNewCalibrationEvent(this, new CreateNewCalibrationEventArgs(this.FlashLocation));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK);
            }
        }
        /// <summary>
        /// Raised for the ModifyCalibration item; the host edits the metadata at this location.
        /// </summary>
        private void ContextMenuItemChangeCalibration_Click(object sender, EventArgs e)
        {
            try
            {
                if (ChangeCalibrationEvent != null)
                {
                    ChangeCalibrationEvent(this, new ChangeCalibrationEventArgs(this.FlashLocation));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK);
            }
        }
        /// <summary>
        /// Passes this location for deletion; this control's display changes only after the next
        /// ReadFromDevice.
        /// </summary>
        private void ContextMenuItemDeleteCalibration_Click(object sender, EventArgs e)
        {
            try
            {
                if (DeleteCalibrationEvent != null)
                {
                    DeleteCalibrationEvent(this, new DeleteCalibrationEventArgs(this.FlashLocation));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Passes this location as the source of the data the host should save to a file.
        /// </summary>
        private void ContextMenuItemSaveSingleCalibrationToFile_Click(object sender, EventArgs e)
        {
            try
            {
                if (SaveSingleCalibrationToFileEvent != null)
                {
                    SaveSingleCalibrationToFileEvent(this, new SaveSingleCalibrationToFileEventArgs(this.FlashLocation));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// Passes this location as the target the host writes the loaded file data to.
        /// </summary>
        private void ContextMenuItemLoadSingleCalibrationFromFile_Click(object sender, EventArgs e)
        {
            try
            {
                if (LoadSingleCalibrationFromFileEvent != null)
                {
                    LoadSingleCalibrationFromFileEvent(this, new LoadSingleCalibrationFromFileEventArgs(this.FlashLocation));
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK);
            }
        }

        #endregion // ContextMenu Events



    }
}
