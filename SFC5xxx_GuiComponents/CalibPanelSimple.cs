/*
 * Shows the device's flash calibration locations as a list on the left and the running
 * calibration's details on the right, and turns each per-location menu action into device
 * operations. ReadFromDevice rebuilds both parts; it runs from AppEventHandler on DeviceConnected
 * or DeviceSettingsChanged. Each handler that changes the device ends by sending
 * DeviceSettingsChanged through the shared notifier, the same event type that makes
 * AppEventHandler reread the device. Edits share one order of steps: stop the controller by
 * setting ActiveCalibration to -1, load a flash location, overwrite its Mcb properties, and save
 * index 0 back to a flash location. Handler errors end in a message box and are not passed on.
 */
using Melmevan.SHDLC.SFC5xxx;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SFC5xxx_GuiComponents
{
    /// <summary>
    /// Builds on SFC5xxxPanel, whose _Connector and _AppEventNotifier fields are used throughout;
    /// ResizeHandler and AppEventHandler override members of that base.
    /// </summary>
    public class CalibPanelSimple : SFC5xxxPanel
    {
        /// <summary>
        /// Makes no device access. aAvailableContextMenuItems is handed to each
        /// FlashLocationControlSimple that ReadFromDevice creates. aShowInvalidCalibrations decides
        /// whether locations whose control reports Valid false are still listed.
        /// </summary>
        public CalibPanelSimple(AppEventNotifier aAppEventNotifier, DeviceConnector aConnector,
            FlashLocationControlSimple.ContextMenuItem[] aAvailableContextMenuItems, bool aShowInvalidCalibrations)
            : base(aAppEventNotifier, aConnector)
        {
            // Creates the flow panel and labels; the two fields stored below are read only later,
            // in ReadFromDevice.
            InitializeComponent();

            _AvailableContextMenuItems = aAvailableContextMenuItems;
            _ShowInvalidCalibrations = aShowInvalidCalibrations;
        }

        #region UI Event related functions
                
        /// <summary>
        /// Left empty because resizing is handled by the Dock setting of the group box and the
        /// Anchor setting of the flow panel in InitializeComponent.
        /// </summary>
        public override void ResizeHandler(object sender, EventArgs e)
        {

        }
        #endregion

        #region Update functions for controls

        /// <summary>
        /// Rebuilds the location list and the active-calibration labels from the device, and does
        /// nothing when the connector is not connected. A device exception aborts the rebuild part
        /// way and goes up to AppEventHandler, which shows it and skips re-enabling the panel.
        /// </summary>
        private void ReadFromDevice()
        {
            if (_Connector.Connected == true)
            {
                try
                {
                    // The wait cursor covers the per-location device reads; the finally block
                    // restores it even when a read throws.
                    _FlpFlashCalibrations.Cursor = Cursors.WaitCursor;
                    // Old location controls are removed first so that repeated refreshes do not
                    // stack duplicate entries.
                    _FlpFlashCalibrations.Controls.Clear();
                    // The labels are reset first, so stopping the calibration (-1) leaves "-"
                    // instead of stale values.
                    _LblGas.Text = "-";
                    _LblGasID.Text = "-";
                    _LblRange.Text = "-";
                    _LblFlowUnit.Text = "-";
                    _LblInitCalibDate.Text = "-";
                    _LblInitCalibCompany.Text = "-";
                    _LblInitCalibTemperature.Text = "-";
                    _LblInitCalibPressure.Text = "-";
                    _LblInitCalibAccuracy.Text = "-";
                    _LblRecalibDate.Text = "-";
                    _LblRecalibCompany.Text = "-";
                    _LblRecalibTemperature.Text = "-";
                    _LblRecalibPressure.Text = "-";
                    _LblRecalibAccuracy.Text = "-";
                    // The count is read once and each index from 0 to count-1 is probed; for
                    // example a count of 4 tries locations 0, 1, 2 and 3.
                    int nFlashLocations = _Connector.Device.NumberOfFlashLocations;
                    for (int flashLocation = 0; flashLocation < nFlashLocations; flashLocation++ )
                    {
                        FlashLocationControlSimple flc;
                        try {
                           // Each control is built from the device and one location index and
                           // receives the same context-menu items.
                           flc = new FlashLocationControlSimple(_Connector.Device, flashLocation, _AvailableContextMenuItems);
                        }
                        catch (SFC5xxxException ex) when (ex.ErrorCode == 51) 
                        {
                            // Only an SFC5xxxException with ErrorCode 51 is swallowed, and that
                            // location is then left out of the list; any other error stops the
                            // loop and leaves the list partly filled.
                            continue;
                        }                            
                        // With _ShowInvalidCalibrations false, only controls reporting Valid are
                        // listed; with true, every control that was created is listed. Event
                        // handlers are attached only to listed controls.
                        if (flc.Valid == true || _ShowInvalidCalibrations == true) {
                            // Each of the seven events is routed to a handler below, and each
                            // handler gets the location index from its event args.
                            flc.LoadAndSelectCalibrationEvent += LoadAndSelectCalibrationHandler;
                            flc.RecalibrateEvent += RecalibrateHandler;
                            flc.CreateNewCalibrationEvent += CreateNewCalibrationHandler;
                            flc.ChangeCalibrationEvent += ModifyCalibHandler;
                            flc.DeleteCalibrationEvent += DeleteCalibHandler;
                            flc.SaveSingleCalibrationToFileEvent += SaveSingleCalibrationToFileHandler;
                            flc.LoadSingleCalibrationFromFileEvent += LoadSingleCalibrationFromFileHandler;
                            _FlpFlashCalibrations.Controls.Add(flc);
                        }                            
                    }

                    // ActiveCalibration -1 means no calibration is running; the labels then keep
                    // the "-" set above.
                    if (_Connector.Device.ActiveCalibration != -1)
                    {
                        CalibInfo cInfo = _Connector.Device.GetCurrentCalibInfo();
                        _LblGas.Text = cInfo.MediumDescription;
                        _LblGasID.Text = cInfo.MediumId.ToString();
                        // G5 keeps five significant digits, so a full scale of 2000.123 shows as
                        // "2000.1".
                        _LblRange.Text = cInfo.FullscaleFlow.ToString("G5");
                        _LblFlowUnit.Text = cInfo.MediumUnit.UnitStringShort;

                        // Calibration conditions are read only on firmware newer than 1.2; older
                        // firmware shows "N/A" in both condition blocks.
                        if (_Connector.Device.IsFirmwareOnDeviceNewerThan(1, 2))
                        {
                            // Year 1 is the year of DateTime.MinValue, so a default date marks
                            // conditions that were never written; those show "N/A" instead.
                            if (cInfo.InitialCalibConditions.DateAndTime.Year != 1)
                            {
                                _LblInitCalibDate.Text = cInfo.InitialCalibConditions.DateAndTime.ToString("dd. MMM. yyyy");
                                _LblInitCalibCompany.Text = cInfo.InitialCalibConditions.Company;
                                // G3 keeps three significant digits, so 23.456 becomes "23.5°C".
                                _LblInitCalibTemperature.Text = cInfo.InitialCalibConditions.TemperatureC.ToString("G3") + "°C";
                                // Inlet pressure and the inlet-to-outlet difference are joined
                                // into one label.
                                _LblInitCalibPressure.Text = cInfo.InitialCalibConditions.InletPressureBar.ToString("G3") + " bar (inlet), " +
                                    cInfo.InitialCalibConditions.DiffPressureBar.ToString("G3") + " bar (inlet to outlet)";
                                // For example, 0.5 and 0.1 give "0.5% of Setpoint/0.1% of
                                // Fullscale".
                                _LblInitCalibAccuracy.Text = cInfo.InitialCalibConditions.AccuracyPercentOfSetpoint.ToString("G5") + "% of Setpoint/" +
                                    cInfo.InitialCalibConditions.AccuracyPercentOfFullscale.ToString("G5") + "% of Fullscale";
                            }
                            else
                            {
                                _LblInitCalibDate.Text = "N/A";
                                _LblInitCalibCompany.Text = "N/A";
                                _LblInitCalibTemperature.Text = "N/A";
                                _LblInitCalibPressure.Text = "N/A";
                                _LblInitCalibAccuracy.Text = "N/A";
                            }

                            // The recalibration block follows the same rule: a year of 1 means no
                            // recalibration was recorded.
                            if (cInfo.RecalibrationConditions.DateAndTime.Year != 1)
                            {
                                _LblRecalibDate.Text = cInfo.RecalibrationConditions.DateAndTime.ToString("dd. MMM. yyyy");
                                _LblRecalibCompany.Text = cInfo.RecalibrationConditions.Company;
                                _LblRecalibTemperature.Text = cInfo.RecalibrationConditions.TemperatureC.ToString("G3") + "°C";
                                _LblRecalibPressure.Text = cInfo.RecalibrationConditions.InletPressureBar.ToString("G3") + " bar (inlet), " +
                                    cInfo.RecalibrationConditions.DiffPressureBar.ToString("G3") + " bar (inlet to outlet)";
                                _LblRecalibAccuracy.Text = cInfo.RecalibrationConditions.AccuracyPercentOfSetpoint.ToString("G5") + "% of Setpoint/" +
                                    cInfo.RecalibrationConditions.AccuracyPercentOfFullscale.ToString("G5") + "% of Fullscale";
                            }
                            else
                            {
                                _LblRecalibDate.Text = "N/A";
                                _LblRecalibCompany.Text = "N/A";
                                _LblRecalibTemperature.Text = "N/A";
                                _LblRecalibPressure.Text = "N/A";
                                _LblRecalibAccuracy.Text = "N/A";
                            }
                        }
                        else
                        {
                            // Firmware up to 1.2 offers no condition fields, so both blocks are
                            // marked "N/A" rather than left at "-".
                            _LblInitCalibDate.Text = "N/A";
                            _LblInitCalibCompany.Text = "N/A";
                            _LblInitCalibTemperature.Text = "N/A";
                            _LblInitCalibPressure.Text = "N/A";
                            _LblInitCalibAccuracy.Text = "N/A";

                            _LblRecalibDate.Text = "N/A";
                            _LblRecalibCompany.Text = "N/A";
                            _LblRecalibTemperature.Text = "N/A";
                            _LblRecalibPressure.Text = "N/A";
                            _LblRecalibAccuracy.Text = "N/A";
                        }
                    }
                }
                catch (Exception e)
                {
                    throw e;
                }
                finally
                {
                    // Runs on success and on failure alike, so the list never keeps the wait
                    // cursor.
                    _FlpFlashCalibrations.Cursor = Cursors.Default;
                }
            }
        }

        #endregion

        #region AppEventHandler

        /// <summary>
        /// Disables the panel before a disconnect and rereads the device on connect or settings
        /// change. Enabled is set true only after ReadFromDevice returns, so a failed read leaves
        /// Enabled as it was. An event type without a case throws and ends in the same error box.
        /// </summary>
        public override void AppEventHandler(AppEventNotifier.AppEventType aEventReason)
        {
            try
            {
                switch(aEventReason)
                {
                    case AppEventNotifier.AppEventType.DeviceWillDisconnect:
                        // Disabling here keeps the user from starting device actions while the
                        // connection is being closed.
                        Enabled = false;
                        break;
                    case AppEventNotifier.AppEventType.DeviceConnected:
                    case AppEventNotifier.AppEventType.DeviceSettingsChanged: //update the values shown on the control
                        // When the connector is not connected, nothing is read and Enabled stays
                        // unchanged.
                        if (_Connector.Connected == true)
                        {
                            ReadFromDevice();
                            // Re-enable the control if no commication exceptions occured
                            Enabled = true;
                        }                      
                        break;
                    default:
                        // Any enum value not listed above ends here.
                        throw new Exception(GetType().Name + ".AppEventHandler: there is not case for the enum '" + aEventReason.ToString() + "'.");
                }
            }
            catch (Exception e)
            {
                // The error is shown and swallowed, so the sender of the event never sees it.
                MessageBox.Show(e.Message, "Error", MessageBoxButtons.OK);
                return;
            }  
        }

        /// <summary>
        /// Loads the chosen location and makes it the running calibration. This handler has no
        /// try/catch, so a device exception goes back to the control that raised the event.
        /// </summary>
        private void LoadAndSelectCalibrationHandler(object o, FlashLocationControlSimple.LoadAndSelectCalibEventArgs e)
        {
            if (_Connector.Connected == true)
            {
                _Connector.Device.LoadAndSelectCalibration((UInt32)e.FlashLocationFromWhereToLoad);
                // Sending the event makes the panels reread the device, which updates the
                // right-hand labels to the newly selected calibration.
                _AppEventNotifier.SendEvent(AppEventNotifier.AppEventType.DeviceSettingsChanged);
            }
        }

        /// <summary>
        /// Allows recalibration only for the location that is running now. ActiveCalibration is a
        /// sensor calibration field index, which GetLinkedFlashLocationOfSensorCalibField maps to a
        /// flash location. For example, with field 0 linked to location 3, only location 3 can be
        /// recalibrated.
        /// </summary>
        private void RecalibrateHandler(object o, FlashLocationControlSimple.RecalibrateEventArgs e)
        {
            try
            {
                if (_Connector.Connected == true)
                {
                    if (_Connector.Device.ActiveCalibration == -1)
                    {
                        throw new Exception("For recalibration, the flow controller must be running " +
                            "(calibration loaded and selected).");
                    }

                    // Convert.ToUInt32 would throw on a negative value, but -1 has already been
                    // rejected above.
                    if (_Connector.Device.GetLinkedFlashLocationOfSensorCalibField(Convert.ToUInt32(_Connector.Device.ActiveCalibration)) != e.FlashLocationToRecalibrate)
                    {
                        throw new Exception("Recalibration is only possible, if the desired calibration is active and running.");
                    }

                    // The form is opened in RecalibCondition mode, and the notification is sent
                    // whatever result the dialog returns.
                    using (FlowRecalibrationForm frm = new FlowRecalibrationForm(_Connector, _AppEventNotifier, FlowRecalibrationForm.CalibConditionsToModify.RecalibCondition))
                    {
                        frm.ShowDialog();
                        _AppEventNotifier.SendEvent(AppEventNotifier.AppEventType.DeviceSettingsChanged);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Creates a calibration at the chosen location from a source location and new metadata
        /// picked in the dialog. The source is loaded, its medium fields and conditions are
        /// replaced, the thermal conductivity reference is reset by firmware level, and the result
        /// is saved to the destination and started. After that, the user may start an initial
        /// recalibration.
        /// </summary>
        private void CreateNewCalibrationHandler(object o, FlashLocationControlSimple.CreateNewCalibrationEventArgs e)
        {
            try
            {
                if (_Connector.Connected == true)
                {
                    // A negative index would overflow the checked casts below, so it is rejected
                    // here with a clearer message.
                    if(e.LocationWhereToCreateCalibration < 0)
                    {
                        throw new Exception("CalibPanelSimple.CreateNewCalibrationHandler: destination flash location is negative.");
                    }

                    using (CreateNewCalibrationForm frm = new CreateNewCalibrationForm(_Connector, _AppEventNotifier, e.LocationWhereToCreateCalibration))
                    {
                        // Any result other than OK leaves the device untouched.
                        if (frm.ShowDialog() == DialogResult.OK)
                        {
                            // Setting -1 stops the controller first, so the loaded buffer holds
                            // the source calibration and can be edited before it is stored under
                            // the new location.
                            _Connector.Device.ActiveCalibration = -1;
                            // The checked cast throws OverflowException for a negative source,
                            // which the catch below shows as an error.
                            _Connector.Device.LoadCalibration(checked((UInt32)frm.FlashLocationSource)); //The calib info field with it's name switches to it.

                            // Only description, medium id, full scale, unit and, on newer
                            // firmware, the conditions come from the dialog; all other data stays
                            // as loaded from the source.
                            CalibInfo calibInfo = frm.CalibrationInfo;

                            //Change settings to new calibration.
                            _Connector.Device.McbMediumDescription = calibInfo.MediumDescription;
                            _Connector.Device.McbMediumId = calibInfo.MediumId;
                            _Connector.Device.McbFullscaleFlow = calibInfo.FullscaleFlow;
                            _Connector.Device.McbMediumUnit = calibInfo.MediumUnit;

                            // The same firmware limit as in ReadFromDevice: condition fields are
                            // written only above 1.2.
                            if (_Connector.Device.IsFirmwareOnDeviceNewerThan(1, 2))
                            {
                                _Connector.Device.McbInitialCalibConditions = calibInfo.InitialCalibConditions;
                                _Connector.Device.McbRecalibConditions = calibInfo.RecalibrationConditions;
                            }

                            //Set reference value to zero: If the base didn't loaded a default calib at startup, we won't have a reference value in the _CurrentDevice object. So we have
                            //to set it to zero: if the calib-creation-process uses this value for calculation, we will simply skip this correction.
                            if (_Connector.Device.FirmwareVersion.IsEqualToOrNewerThan(1, 41))
                            {
                                // Applied on firmware 1.41 and later; with 1.56 and later the
                                // reference temperature and coefficients are cleared as well.
                                _Connector.Device.McbThermalConductReference = 0;
                            }
                            if (_Connector.Device.FirmwareVersion.IsEqualToOrNewerThan(1, 56))
                            {
                                // see same comment as above: dissable reference correction
                                _Connector.Device.McbThermalConductReferenceTemperature = Single.NaN;
                                _Connector.Device.McbThermalConductTempCompCoefficients = new Single[] { };
                            }                       
                            
                            //Save
                            _Connector.Device.SaveCalibration(0, checked((UInt32)e.LocationWhereToCreateCalibration));
                            // Starts the controller again on index 0, the calibration that was
                            // just saved to the new location.
                            _Connector.Device.ActiveCalibration = 0;
                            _AppEventNotifier.SendEvent(AppEventNotifier.AppEventType.DeviceSettingsChanged);

                            // Lets pending window messages, such as repaints from the refresh, run
                            // before the modal question box blocks.
                            Application.DoEvents();
                            if (MessageBox.Show("New calibration successfull created. Would you like to recalibrate this calibration now?", "Recalibrate new Calibration?",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                // If the setpoint source is not SHDLC, the error is shown but the
                                // new calibration stays saved and active.
                                if (_Connector.Device.SetpointInputSource != SetpointSource.Shdlc)
                                {
                                    throw new Exception("For Recalibration, the setpoint input has to be set to the digital (SHDLC) input source.");
                                }

                                // Unlike RecalibrateHandler, this path opens the form in
                                // InitialCalibCondition mode, because it fills the new
                                // calibration's initial conditions.
                                using (FlowRecalibrationForm frm1 = new FlowRecalibrationForm(_Connector, _AppEventNotifier,
                                    FlowRecalibrationForm.CalibConditionsToModify.InitialCalibCondition))
                                {
                                    frm1.ShowDialog();
                                    _AppEventNotifier.SendEvent(AppEventNotifier.AppEventType.DeviceSettingsChanged);
                                }
                            }                            
                        }
                    }
                    
                }
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Edits the metadata of one stored calibration without leaving it running in place of the
        /// user's choice. It checks validity, shows the dialog, remembers the running location,
        /// stops, loads the target, overwrites its fields, saves it back to the same location, and
        /// then restores the location that was running.
        /// </summary>
        private void ModifyCalibHandler(object o, FlashLocationControlSimple.ChangeCalibrationEventArgs e)
        {
            try
            {
                if (_Connector.Connected == true)
                {
                    // The checked cast turns a negative location into an OverflowException, which
                    // ends in the error box.
                    CalibInfo calibInfoToChange = _Connector.Device.GetFlashCalibInfo(checked((UInt32)e.FlashLocationToChange));
                    // An invalid location is refused before any dialog opens.
                    if (calibInfoToChange.CalibValid == false)
                    {
                        throw new Exception("CalibPanelSimple.ModifyCalibHandler: no valid calibration found at given flash location (" +
                            e.FlashLocationToChange.ToString() + ").");
                    }

                    CalibInfo calibInfo = _Connector.Device.GetFlashCalibInfo(checked((UInt32)e.FlashLocationToChange));//get calibration at given flash-location
                    using (ModifyCalibrationInfoForm frmModifyCalibInfo = new ModifyCalibrationInfoForm(_Connector, calibInfo))
                    {
                        //The frmModifyCalibInfo saves changes directly to the device -> The device has to hold the requested calib, 
                        //otherwise the current calibration would be modified (= not expected behavior).
                        if (frmModifyCalibInfo.ShowDialog() == DialogResult.OK)
                        {
                            // The location that runs now is loaded and selected again after the save.
                            int runningLocation = _Connector.Device.ActiveCalibration == -1 ? -1 :
                                _Connector.Device.GetLinkedFlashLocationOfSensorCalibField(checked((UInt32)_Connector.Device.ActiveCalibration));
                            // Stopping before the load means the calibration that gets overwritten
                            // and saved is the chosen one, not the one that is running.
                            _Connector.Device.ActiveCalibration = -1;
                            _Connector.Device.LoadCalibration(checked((UInt32)e.FlashLocationToChange));

                            //overwrite current calibration with modified flash calibration settings
                            calibInfo = frmModifyCalibInfo.CalibrationInfo;
                            // Unlike the create path, the thermal conductivity reference is not
                            // touched; everything else loaded from the location is kept.
                            _Connector.Device.McbMediumId = calibInfo.MediumId;
                            _Connector.Device.McbMediumDescription = calibInfo.MediumDescription;
                            _Connector.Device.McbFullscaleFlow = calibInfo.FullscaleFlow;
                            _Connector.Device.McbMediumUnit = calibInfo.MediumUnit;

                            if (_Connector.Device.IsFirmwareOnDeviceNewerThan(1, 2))
                            {
                                _Connector.Device.McbInitialCalibConditions = calibInfo.InitialCalibConditions;
                                _Connector.Device.McbRecalibConditions = calibInfo.RecalibrationConditions;
                            }

                            //Save
                            _Connector.Device.SaveCalibration(0, checked((UInt32)e.FlashLocationToChange));
                            // For example, with location 2 running and location 5 edited, location
                            // 2 is loaded and selected again after the save; if nothing was
                            // running, the controller stays stopped.
                            if (runningLocation != -1)
                            {
                                _Connector.Device.LoadAndSelectCalibration(checked((UInt32)runningLocation));
                            }
                            _AppEventNotifier.SendEvent(AppEventNotifier.AppEventType.DeviceSettingsChanged);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Deletes a stored calibration after a confirmation, but refuses calibrations whose
        /// initial conditions carry the factory company string. If the location is running, the
        /// controller is stopped before the data is erased.
        /// </summary>
        private void DeleteCalibHandler(object o, FlashLocationControlSimple.DeleteCalibrationEventArgs e)
        {
            try
            {
                if (_Connector.Connected == true)
                {
                    CalibInfo calibInfo = _Connector.Device.GetFlashCalibInfo(checked((UInt32)e.FlashLocationToDelete));

                    // For location 3 with description Air, id 1 and full scale 2000, this gives
                    // "Flash Location 3: Air (1), 2000 " followed by the short unit string.
                    string calibDescription = 
                        "Flash Location "+ e.FlashLocationToDelete.ToString() + ": " +
                        calibInfo.MediumDescription + " (" + 
                        calibInfo.MediumId.ToString() + "), " +
                        calibInfo.FullscaleFlow.ToString("G5") + " " + calibInfo.MediumUnit.UnitStringShort;

                    // The company is checked only when an initial calibration date is set, and the
                    // match ignores case because of ToUpper. With an unset date (year 1), deletion
                    // is allowed.
                    if(calibInfo.InitialCalibConditions.DateAndTime.Year != 1 &&
                        calibInfo.InitialCalibConditions.Company.ToUpper().Contains("MELMEVAN"))
                    {
                        MessageBox.Show("This calibration was initially calibrated by Melmevan. You can not delete a Melmevan calibration.",
                            "Delete not possible", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }

                    if (MessageBox.Show("Caution: the delete operation cannot be reversed and will be lost forever. " +
                        "Do you want to delete the following calibration:\n\n" + calibDescription,
                        "Delete Calibration?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        // The -1 test comes first and short-circuits, so the checked cast never
                        // sees a negative value.
                        if (_Connector.Device.ActiveCalibration != -1 && _Connector.Device.GetLinkedFlashLocationOfSensorCalibField(checked((UInt32)_Connector.Device.ActiveCalibration)) == e.FlashLocationToDelete)
                        {
                            // Stops the controller so that the calibration being erased is not the
                            // running one.
                            _Connector.Device.ActiveCalibration = -1;
                        }

                        // The index is passed as an int here, with no checked cast as in the other
                        // calls.
                        _Connector.Device.DeleteCalibrationDataOnFlash(e.FlashLocationToDelete);
                        _AppEventNotifier.SendEvent(AppEventNotifier.AppEventType.DeviceSettingsChanged);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Copies one flash location into a FlowCalibrationData object and writes it out to a file.
        /// No notification is sent because the device is not changed.
        /// </summary>
        private void SaveSingleCalibrationToFileHandler(object o, FlashLocationControlSimple.SaveSingleCalibrationToFileEventArgs e)
        {
            try
            {
                if (_Connector.Connected == true)
                {
                    FlowCalibrationData calibData = new FlowCalibrationData();
                    calibData.ReadFromDevice(_Connector.Device, e.FlashLocationToSave);
                    calibData.WriteToFile();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Writes a single calibration read from a file to the chosen location. The file must hold
        /// exactly one location and match this device's system information, and the user must
        /// confirm before a valid calibration is overwritten. When the target differs from the
        /// file's source location, factory-calibration checks apply. The device is reset afterwards
        /// so the new linkage can be read.
        /// </summary>
        private void LoadSingleCalibrationFromFileHandler(object o, FlashLocationControlSimple.LoadSingleCalibrationFromFileEventArgs e)
        {
            try
            {
                if (_Connector.Connected == true)
                {
                    FlowCalibrationData calibData = new FlowCalibrationData();
                    // A false result ends the handler without a message and without touching the
                    // device.
                    if (calibData.ReadFromFile() == false)
                    {
                        return;
                    }

                    // Exactly one location is accepted, so a file with zero locations is rejected
                    // as well.
                    if (calibData.AvailableFlashLocations.Count != 1)
                    {
                        throw new Exception("There loaded file contains more than one calibration. " +
                            "Software not ready for that, contact Melmevan.");
                    }

                    // An empty result means the device matches; any other text describes the
                    // differences and is appended to the error.
                    String Result = calibData.CompareSystemInformationWithDevice(_Connector.Device);
                    if (Result != String.Empty)
                    {
                        throw new Exception("The file contains a calibration, but it's not a calibration from this " +
                            "MFC (serial or article code does not match). When using calibration data from another MFC, " +
                            "proper and accurate operation can not be guaranteed. \n\nDifference:\n" + Result);
                    }

                    // A No answer returns before anything is written; an invalid target is
                    // overwritten without asking.
                    if (_Connector.Device.GetFlashCalibInfo(checked((UInt32)e.FlashLocationWhereToWriteLoadedData)).CalibValid == true)
                    {
                        CalibInfo cInfo = _Connector.Device.GetFlashCalibInfo(checked((UInt32)e.FlashLocationWhereToWriteLoadedData));
                        String calibDescription =
                            "Flash Location " + e.FlashLocationWhereToWriteLoadedData.ToString() + ": " +
                            cInfo.MediumDescription + " (" +
                            cInfo.MediumId.ToString() + "), " +
                            cInfo.FullscaleFlow.ToString("G5") + " " + cInfo.MediumUnit.UnitStringShort;

                        if (MessageBox.Show("Do you want to overwrite the following calibration:\n\n" + calibDescription,
                            "Overwrite Calibration?", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            return;
                        }
                    }

                    // With exactly one key, the first MoveNext lands on the only location stored
                    // in the file, which is the location the data came from.
                    IEnumerator<int> EnumTest = calibData.AvailableFlashLocations.Keys.GetEnumerator();
                    EnumTest.MoveNext();
                    int flashLocationToLoad = EnumTest.Current;

                    // The controller is stopped before any flash write, on both branches below.
                    _Connector.Device.ActiveCalibration = -1;
                    // Writing back to the same index the data came from skips the factory checks
                    // used for other destinations.
                    if (flashLocationToLoad == e.FlashLocationWhereToWriteLoadedData)
                    {
                        //If we load the data directly at the original flash-loaction, we don't have to
                        //worry to overwrite a factory-calibration. If there is one, it will come back over
                        //the lower functions.
                        calibData.WriteToDevice(flashLocationToLoad, _Connector.Device, e.FlashLocationWhereToWriteLoadedData);
                    }
                    else //We load the data to a new location.
                    {
                        // Only the branch for a different destination needs the condition fields,
                        // so it is the only one limited by firmware version.
                        if (_Connector.Device.IsFirmwareOnDeviceNewerThan(1, 2)) //This check is necessary because of usage of CalibConditions parameter.
                        {
                            //If there is a calibration at the flash-location, where we want to copy our calibration, we have to handle
                            //the factory-calibrations of melmevan.
                            if (checked(_Connector.Device.GetFlashCalibInfo((UInt32)e.FlashLocationWhereToWriteLoadedData).CalibValid == true &&
                                _Connector.Device.GetFlashCalibInfo((UInt32)e.FlashLocationWhereToWriteLoadedData).InitialCalibConditions.Company.ToUpper().Contains("MELMEVAN")))
                            {
                                throw new Exception("The location in the calibration memory, where the calibration " +
                                    "should be loaded to, contains a factory-calibration from Melmevan. It's not allowed " +
                                    "to overwrite a factory-calibration.");
                            }

                            // The file's data comes from flashLocationToLoad and is written to the
                            // destination location.
                            calibData.WriteToDevice(flashLocationToLoad, _Connector.Device, e.FlashLocationWhereToWriteLoadedData);
                            
                            //We removed a calibration from a melmevan-calibrated location. We have to delete the melmevan initial calibration 
                            //meta-data at the new location. This is done by loading the calibration to the current and rename the calibration.
                            if (_Connector.Device.GetFlashCalibInfo(checked((UInt32)e.FlashLocationWhereToWriteLoadedData)).InitialCalibConditions.Company.ToUpper().Contains("MELMEVAN"))
                            {
                                // Runs when the written data itself brought factory initial
                                // conditions. Company and Operator are cleared on the copy so it
                                // is no longer treated as a factory calibration. For example, data
                                // from factory location 0 written to location 4 leaves location 4
                                // with empty Company and Operator.
                                _Connector.Device.LoadCalibration(checked((UInt32)e.FlashLocationWhereToWriteLoadedData));
                                CalibConditions newICC = _Connector.Device.McbInitialCalibConditions;
                                newICC.Company = "";
                                newICC.Operator = "";
                                _Connector.Device.McbInitialCalibConditions = newICC;
                                // Saves index 0, which holds the edited conditions, back to the
                                // same destination.
                                _Connector.Device.SaveCalibration(0, checked((UInt32)e.FlashLocationWhereToWriteLoadedData));
                            }
                        }
                        else
                        {
                            // On firmware up to 1.2 there are no condition fields, so the data is
                            // written without checks.
                            calibData.WriteToDevice(flashLocationToLoad, _Connector.Device, e.FlashLocationWhereToWriteLoadedData);
                        }
                    }            
                    
                    _Connector.Device.Reset(); //Didn't found any better way to read updated calib-sensor-linkage-field.
                    // Blocks the UI thread for half a second after the reset, before the refresh
                    // reads the device again.
                    System.Threading.Thread.Sleep(500);
                    _AppEventNotifier.SendEvent(AppEventNotifier.AppEventType.DeviceSettingsChanged);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }
        #endregion

        #region Variables and Dispose & Component Designer generated code

        /// <summary>
        /// Disposes the designer container only when it exists; base.Dispose always runs, so child
        /// controls are released through the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Handed unchanged to each FlashLocationControlSimple that ReadFromDevice creates.
        /// </summary>
        private FlashLocationControlSimple.ContextMenuItem[] _AvailableContextMenuItems;
        /// <summary>
        /// Set once in the constructor; when true, invalid locations are listed as well.
        /// </summary>
        private bool _ShowInvalidCalibrations;

        /// <summary>
        /// InitializeComponent never assigns this field, so it stays null and the check in Dispose
        /// skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Holds one FlashLocationControlSimple per listed location; ReadFromDevice clears and
        /// refills it on each refresh.
        /// </summary>
        private System.Windows.Forms.FlowLayoutPanel _FlpFlashCalibrations;
        /// <summary>
        /// These four labels show medium, id, range and unit of the running calibration, or "-"
        /// when none runs.
        /// </summary>
        private System.Windows.Forms.Label _LblFlowUnit;
        private System.Windows.Forms.Label _LblRange;
        private System.Windows.Forms.Label _LblGasID;
        private System.Windows.Forms.Label _LblGas;
        /// <summary>
        /// These five labels show the recalibration conditions, set to "-" on each read and to
        /// "N/A" when the date or firmware rules them out.
        /// </summary>
        private System.Windows.Forms.Label _LblRecalibAccuracy;
        private System.Windows.Forms.Label _LblRecalibPressure;
        private System.Windows.Forms.Label _LblRecalibTemperature;
        private System.Windows.Forms.Label _LblRecalibCompany;
        private System.Windows.Forms.Label _LblRecalibDate;
        /// <summary>
        /// These five labels show the initial calibration conditions, following the same "-" and
        /// "N/A" rules as the recalibration labels.
        /// </summary>
        private System.Windows.Forms.Label _LblInitCalibAccuracy;
        private System.Windows.Forms.Label _LblInitCalibPressure;
        private System.Windows.Forms.Label _LblInitCalibTemperature;
        private System.Windows.Forms.Label _LblInitCalibCompany;
        private System.Windows.Forms.Label _LblInitCalibDate;

        /// <summary>
        /// Builds one group box, docked to fill the panel, with the scrolling location list on the
        /// left and pairs of caption and value labels on the right. Caption labels are locals
        /// because they never change; the value labels are fields and start as "-". Layout is
        /// suspended while the controls are added and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.GroupBox groupBox1;
            System.Windows.Forms.Label label13;
            System.Windows.Forms.Label label24;
            System.Windows.Forms.Label _LblGasUnitRange;
            System.Windows.Forms.Label label10;
            System.Windows.Forms.Label label11;
            System.Windows.Forms.Label label16;
            System.Windows.Forms.Label label21;
            System.Windows.Forms.Label label8;
            System.Windows.Forms.Label label22;
            System.Windows.Forms.Label label23;
            System.Windows.Forms.Label label19;
            System.Windows.Forms.Label label20;
            System.Windows.Forms.Label label25;
            System.Windows.Forms.Label label26;
            System.Windows.Forms.Label label27;
            System.Windows.Forms.Label label28;
            System.Windows.Forms.Label label2;
            System.Windows.Forms.Label label1;
            System.Windows.Forms.Label label9;
            _LblRecalibAccuracy = new System.Windows.Forms.Label();
            _LblRecalibPressure = new System.Windows.Forms.Label();
            _LblRecalibTemperature = new System.Windows.Forms.Label();
            _LblRecalibCompany = new System.Windows.Forms.Label();
            _LblRecalibDate = new System.Windows.Forms.Label();
            _LblInitCalibAccuracy = new System.Windows.Forms.Label();
            _LblInitCalibPressure = new System.Windows.Forms.Label();
            _LblInitCalibTemperature = new System.Windows.Forms.Label();
            _LblInitCalibCompany = new System.Windows.Forms.Label();
            _LblInitCalibDate = new System.Windows.Forms.Label();
            _LblFlowUnit = new System.Windows.Forms.Label();
            _LblRange = new System.Windows.Forms.Label();
            _LblGasID = new System.Windows.Forms.Label();
            _LblGas = new System.Windows.Forms.Label();
            label1 = new System.Windows.Forms.Label();
            label9 = new System.Windows.Forms.Label();
            _FlpFlashCalibrations = new System.Windows.Forms.FlowLayoutPanel();
            groupBox1 = new System.Windows.Forms.GroupBox();
            label13 = new System.Windows.Forms.Label();
            label24 = new System.Windows.Forms.Label();
            _LblGasUnitRange = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            label11 = new System.Windows.Forms.Label();
            label16 = new System.Windows.Forms.Label();
            label21 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            label22 = new System.Windows.Forms.Label();
            label23 = new System.Windows.Forms.Label();
            label19 = new System.Windows.Forms.Label();
            label20 = new System.Windows.Forms.Label();
            label25 = new System.Windows.Forms.Label();
            label26 = new System.Windows.Forms.Label();
            label27 = new System.Windows.Forms.Label();
            label28 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(_LblRecalibAccuracy);
            groupBox1.Controls.Add(label13);
            groupBox1.Controls.Add(label24);
            groupBox1.Controls.Add(_LblRecalibPressure);
            groupBox1.Controls.Add(_LblRecalibTemperature);
            groupBox1.Controls.Add(_LblRecalibCompany);
            groupBox1.Controls.Add(_LblRecalibDate);
            groupBox1.Controls.Add(label25);
            groupBox1.Controls.Add(label26);
            groupBox1.Controls.Add(label27);
            groupBox1.Controls.Add(label28);
            groupBox1.Controls.Add(_LblInitCalibAccuracy);
            groupBox1.Controls.Add(label21);
            groupBox1.Controls.Add(label22);
            groupBox1.Controls.Add(_LblInitCalibPressure);
            groupBox1.Controls.Add(_LblInitCalibTemperature);
            groupBox1.Controls.Add(_LblInitCalibCompany);
            groupBox1.Controls.Add(_LblInitCalibDate);
            groupBox1.Controls.Add(label23);
            groupBox1.Controls.Add(label19);
            groupBox1.Controls.Add(label20);
            groupBox1.Controls.Add(label8);
            groupBox1.Controls.Add(label16);
            groupBox1.Controls.Add(_LblFlowUnit);
            groupBox1.Controls.Add(_LblRange);
            groupBox1.Controls.Add(_LblGasID);
            groupBox1.Controls.Add(_LblGas);
            groupBox1.Controls.Add(_LblGasUnitRange);
            groupBox1.Controls.Add(label10);
            groupBox1.Controls.Add(label11);
            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(label9);
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(_FlpFlashCalibrations);
            groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            groupBox1.Location = new System.Drawing.Point(0, 0);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(984, 389);
            groupBox1.TabIndex = 0;
            groupBox1.TabStop = false;
            groupBox1.Text = "Calibration";
            // 
            // _LblRecalibAccuracy
            // 
            _LblRecalibAccuracy.AutoSize = true;
            _LblRecalibAccuracy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _LblRecalibAccuracy.Location = new System.Drawing.Point(672, 317);
            _LblRecalibAccuracy.Name = "_LblRecalibAccuracy";
            _LblRecalibAccuracy.Size = new System.Drawing.Size(10, 13);
            _LblRecalibAccuracy.TabIndex = 39;
            _LblRecalibAccuracy.Text = "-";
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label13.Location = new System.Drawing.Point(591, 317);
            label13.Name = "label19";
            label13.Size = new System.Drawing.Size(55, 13);
            label13.TabIndex = 38;
            label13.Text = "Accuracy:";
            // 
            // label24
            // 
            label24.AutoSize = true;
            label24.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label24.Location = new System.Drawing.Point(591, 237);
            label24.Name = "label20";
            label24.Size = new System.Drawing.Size(110, 13);
            label24.TabIndex = 37;
            label24.Text = "Last Recalibration";
            // 
            // _LblRecalibPressure
            // 
            _LblRecalibPressure.AutoSize = true;
            _LblRecalibPressure.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _LblRecalibPressure.Location = new System.Drawing.Point(672, 301);
            _LblRecalibPressure.Name = "_LblRecalibPressure";
            _LblRecalibPressure.Size = new System.Drawing.Size(10, 13);
            _LblRecalibPressure.TabIndex = 36;
            _LblRecalibPressure.Text = "-";
            // 
            // _LblRecalibTemperature
            // 
            _LblRecalibTemperature.AutoSize = true;
            _LblRecalibTemperature.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _LblRecalibTemperature.Location = new System.Drawing.Point(672, 285);
            _LblRecalibTemperature.Name = "_LblRecalibTemperature";
            _LblRecalibTemperature.Size = new System.Drawing.Size(10, 13);
            _LblRecalibTemperature.TabIndex = 35;
            _LblRecalibTemperature.Text = "-";
            // 
            // _LblRecalibCompany
            // 
            _LblRecalibCompany.AutoSize = true;
            _LblRecalibCompany.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _LblRecalibCompany.Location = new System.Drawing.Point(672, 269);
            _LblRecalibCompany.Name = "_LblRecalibCompany";
            _LblRecalibCompany.Size = new System.Drawing.Size(10, 13);
            _LblRecalibCompany.TabIndex = 34;
            _LblRecalibCompany.Text = "-";
            // 
            // _LblRecalibDate
            // 
            _LblRecalibDate.AutoSize = true;
            _LblRecalibDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _LblRecalibDate.Location = new System.Drawing.Point(672, 253);
            _LblRecalibDate.Name = "_LblRecalibDate";
            _LblRecalibDate.Size = new System.Drawing.Size(10, 13);
            _LblRecalibDate.TabIndex = 33;
            _LblRecalibDate.Text = "-";
            // 
            // label25
            // 
            label25.AutoSize = true;
            label25.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label25.Location = new System.Drawing.Point(591, 301);
            label25.Name = "label25";
            label25.Size = new System.Drawing.Size(51, 13);
            label25.TabIndex = 32;
            label25.Text = "Pressure:";
            // 
            // label26
            // 
            label26.AutoSize = true;
            label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label26.Location = new System.Drawing.Point(591, 285);
            label26.Name = "label26";
            label26.Size = new System.Drawing.Size(70, 13);
            label26.TabIndex = 31;
            label26.Text = "Temperature:";
            // 
            // label27
            // 
            label27.AutoSize = true;
            label27.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label27.Location = new System.Drawing.Point(591, 269);
            label27.Name = "label27";
            label27.Size = new System.Drawing.Size(54, 13);
            label27.TabIndex = 30;
            label27.Text = "Company:";
            // 
            // label28
            // 
            label28.AutoSize = true;
            label28.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label28.Location = new System.Drawing.Point(591, 253);
            label28.Name = "label28";
            label28.Size = new System.Drawing.Size(33, 13);
            label28.TabIndex = 29;
            label28.Text = "Date:";
            // 
            // _LblInitCalibAccuracy
            // 
            _LblInitCalibAccuracy.AutoSize = true;
            _LblInitCalibAccuracy.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _LblInitCalibAccuracy.Location = new System.Drawing.Point(672, 214);
            _LblInitCalibAccuracy.Name = "_LblInitCalibAccuracy";
            _LblInitCalibAccuracy.Size = new System.Drawing.Size(10, 13);
            _LblInitCalibAccuracy.TabIndex = 28;
            _LblInitCalibAccuracy.Text = "-";
            // 
            // label21
            // 
            label21.AutoSize = true;
            label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label21.Location = new System.Drawing.Point(591, 214);
            label21.Name = "lable17";
            label21.Size = new System.Drawing.Size(55, 13);
            label21.TabIndex = 27;
            label21.Text = "Accuracy:";
            // 
            // label22
            // 
            label22.AutoSize = true;
            label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label22.Location = new System.Drawing.Point(591, 134);
            label22.Name = "label7";
            label22.Size = new System.Drawing.Size(102, 13);
            label22.TabIndex = 26;
            label22.Text = "Initial Calibration";
            // 
            // _LblInitCalibPressure
            // 
            _LblInitCalibPressure.AutoSize = true;
            _LblInitCalibPressure.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _LblInitCalibPressure.Location = new System.Drawing.Point(672, 198);
            _LblInitCalibPressure.Name = "_LblInitCalibPressure";
            _LblInitCalibPressure.Size = new System.Drawing.Size(10, 13);
            _LblInitCalibPressure.TabIndex = 25;
            _LblInitCalibPressure.Text = "-";
            // 
            // _LblInitCalibTemperature
            // 
            _LblInitCalibTemperature.AutoSize = true;
            _LblInitCalibTemperature.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _LblInitCalibTemperature.Location = new System.Drawing.Point(672, 182);
            _LblInitCalibTemperature.Name = "_LblInitCalibTemperature";
            _LblInitCalibTemperature.Size = new System.Drawing.Size(10, 13);
            _LblInitCalibTemperature.TabIndex = 24;
            _LblInitCalibTemperature.Text = "-";
            // 
            // _LblInitCalibCompany
            // 
            _LblInitCalibCompany.AutoSize = true;
            _LblInitCalibCompany.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _LblInitCalibCompany.Location = new System.Drawing.Point(672, 166);
            _LblInitCalibCompany.Name = "_LblInitCalibCompany";
            _LblInitCalibCompany.Size = new System.Drawing.Size(10, 13);
            _LblInitCalibCompany.TabIndex = 23;
            _LblInitCalibCompany.Text = "-";
            // 
            // _LblInitCalibDate
            // 
            _LblInitCalibDate.AutoSize = true;
            _LblInitCalibDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _LblInitCalibDate.Location = new System.Drawing.Point(672, 150);
            _LblInitCalibDate.Name = "_LblInitCalibDate";
            _LblInitCalibDate.Size = new System.Drawing.Size(10, 13);
            _LblInitCalibDate.TabIndex = 22;
            _LblInitCalibDate.Text = "-";
            // 
            // label23
            // 
            label23.AutoSize = true;
            label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label23.Location = new System.Drawing.Point(591, 198);
            label23.Name = "lable18";
            label23.Size = new System.Drawing.Size(51, 13);
            label23.TabIndex = 21;
            label23.Text = "Pressure:";
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label19.Location = new System.Drawing.Point(591, 182);
            label19.Name = "lable12";
            label19.Size = new System.Drawing.Size(70, 13);
            label19.TabIndex = 20;
            label19.Text = "Temperature:";
            // 
            // label20
            // 
            label20.AutoSize = true;
            label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label20.Location = new System.Drawing.Point(591, 166);
            label20.Name = "label14";
            label20.Size = new System.Drawing.Size(54, 13);
            label20.TabIndex = 19;
            label20.Text = "Company:";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label8.Location = new System.Drawing.Point(591, 150);
            label8.Name = "label15";
            label8.Size = new System.Drawing.Size(33, 13);
            label8.TabIndex = 18;
            label8.Text = "Date:";
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label16.Location = new System.Drawing.Point(591, 47);
            label16.Name = "label6";
            label16.Size = new System.Drawing.Size(95, 13);
            label16.TabIndex = 17;
            label16.Text = "Gas and Range";
            // 
            // _LblFlowUnit
            // 
            _LblFlowUnit.AutoSize = true;
            _LblFlowUnit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _LblFlowUnit.Location = new System.Drawing.Point(672, 111);
            _LblFlowUnit.Name = "_LblFlowUnit";
            _LblFlowUnit.Size = new System.Drawing.Size(10, 13);
            _LblFlowUnit.TabIndex = 12;
            _LblFlowUnit.Text = "-";
            // 
            // _LblRange
            // 
            _LblRange.AutoSize = true;
            _LblRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _LblRange.Location = new System.Drawing.Point(672, 95);
            _LblRange.Name = "_LblRange";
            _LblRange.Size = new System.Drawing.Size(10, 13);
            _LblRange.TabIndex = 11;
            _LblRange.Text = "-";
            // 
            // _LblGasID
            // 
            _LblGasID.AutoSize = true;
            _LblGasID.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _LblGasID.Location = new System.Drawing.Point(672, 79);
            _LblGasID.Name = "_LblGasID";
            _LblGasID.Size = new System.Drawing.Size(10, 13);
            _LblGasID.TabIndex = 10;
            _LblGasID.Text = "-";
            // 
            // _LblGas
            // 
            _LblGas.AutoSize = true;
            _LblGas.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _LblGas.Location = new System.Drawing.Point(672, 63);
            _LblGas.Name = "_LblGas";
            _LblGas.Size = new System.Drawing.Size(10, 13);
            _LblGas.TabIndex = 9;
            _LblGas.Text = "-";
            // 
            // _LblGasUnitRange
            // 
            _LblGasUnitRange.AutoSize = true;
            _LblGasUnitRange.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            _LblGasUnitRange.Location = new System.Drawing.Point(591, 111);
            _LblGasUnitRange.Name = "label5";
            _LblGasUnitRange.Size = new System.Drawing.Size(54, 13);
            _LblGasUnitRange.TabIndex = 8;
            _LblGasUnitRange.Text = "Flow Unit:";
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label10.Location = new System.Drawing.Point(591, 95);
            label10.Name = "label4";
            label10.Size = new System.Drawing.Size(67, 13);
            label10.TabIndex = 7;
            label10.Text = "Flow Range:";
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label11.Location = new System.Drawing.Point(591, 79);
            label11.Name = "label3";
            label11.Size = new System.Drawing.Size(43, 13);
            label11.TabIndex = 6;
            label11.Text = "Gas ID:";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label2.Location = new System.Drawing.Point(591, 63);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(29, 13);
            label2.TabIndex = 5;
            label2.Text = "Gas:";
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label9.Location = new System.Drawing.Point(588, 16);
            label9.Name = "label1";
            label9.Size = new System.Drawing.Size(205, 25);
            label9.TabIndex = 4;
            label9.Text = "Active Calibration:";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label1.Location = new System.Drawing.Point(6, 16);
            label1.Name = "_LblFlashMemHeader";
            label1.Size = new System.Drawing.Size(305, 25);
            label1.TabIndex = 3;
            label1.Text = "Available Flow Calibrations:";
            // 
            // _FlpFlashCalibrations
            // 
            _FlpFlashCalibrations.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            _FlpFlashCalibrations.AutoScroll = true;
            _FlpFlashCalibrations.BackColor = System.Drawing.SystemColors.ControlLight;
            _FlpFlashCalibrations.Location = new System.Drawing.Point(11, 44);
            _FlpFlashCalibrations.Name = "_FlpFlashCalibrations";
            _FlpFlashCalibrations.Size = new System.Drawing.Size(547, 329);
            _FlpFlashCalibrations.TabIndex = 2;
            // 
            // CalibPanelSimple
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(groupBox1);
            this.MinimumSize = new System.Drawing.Size(0, 100);
            this.Name = "CalibPanelSimple";
            this.Size = new System.Drawing.Size(984, 389);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
