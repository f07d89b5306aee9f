/*
 * Collects the data for a new flash calibration and lets the caller read it back once the dialog
 * closes with OK. The constructor binds the three unit combo boxes to their enums and reads the
 * calibration info of every flash location from the device, listing the valid ones as possible
 * sources. The OK handler checks every input and, if any check fails, shows the first error and
 * keeps the dialog open. After OK, the caller reads CalibrationInfo and FlashLocationSource, which
 * read the controls again and rely on those checks having passed. The same firmware test (newer
 * than 1.2) appears in the constructor, the OK checks and CalibrationInfo, and decides whether the
 * initial calibration conditions are used.
 */
using System;
using System.Collections.Generic;
using Melmevan.SHDLC;
using Melmevan.SHDLC.SFC5xxx;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;

namespace SFC5xxx_GuiComponents
{
    /// <summary>
    /// Custom GUI.
    /// </summary>
    /// <remarks>
    /// This CreateNewCalibrationForm was created by using the Visual Studio 2013 Form GUI Designer.
    /// For example:
    /// The "Cancel" and "OK" button are always in the bottom right corner, showing the buttons side by side
    /// with a fixed distance.
    /// </remarks>
    public partial class CreateNewCalibrationForm : Form
    {
        /// <summary>
        /// Pairs a flash location index with the calibration info read from it, so a combo box item
        /// can show the info and still return the location.
        /// </summary>
        private struct CalibLocationInfo
        {
            public CalibLocationInfo(int aLocation, CalibInfo aInfo)
            {
                Location = aLocation;
                Info = aInfo;
            }
            public int Location;
            public CalibInfo Info;
        }

        /// <summary>
        /// The device behind this connector is cast to SFC5xxxDeviceBase and ShdlcDevice
        /// throughout, so it must be both.
        /// </summary>
        DeviceConnector _Connector;
        AppEventNotifier _AppEventNotifier;
        /// <summary>
        /// Holds only valid locations, in ascending index order, so a combo box index is not a
        /// flash location: if location 0 is invalid and location 1 valid, item 0 has Location 1.
        /// </summary>
        List<CalibLocationInfo> _Calibrations;


        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="aConnector">The device connector to use for this GUI.</param>
        /// <param name="aAppEventNotifier">The application event notifier.</param>
        /// <param name="aNewCalibDestination">The flash location to write the calibration to.</param>
        public CreateNewCalibrationForm(DeviceConnector aConnector, AppEventNotifier aAppEventNotifier, int aNewCalibDestination)
        {
            InitializeComponent();

            _Connector = aConnector;
            _AppEventNotifier = aAppEventNotifier;

            // Setting SelectedIndex to -1 after binding clears the first item that binding
            // selects, so the OK checks force an explicit choice for each unit part.
            _CbxUnitPrefix.DataSource = Enum.GetValues(typeof(UnitPrefix));
            _CbxUnitPrefix.SelectedIndex = -1;

            _CbxUnit.DataSource = Enum.GetValues(typeof(Unit));
            _CbxUnit.SelectedIndex = -1;

            _CbxUnitTimebase.DataSource = Enum.GetValues(typeof(UnitTimebase));
            _CbxUnitTimebase.SelectedIndex = -1;

            // The destination is only displayed here; the form never returns it, so the caller
            // must keep it.
            _LblFlashLocation.Text = aNewCalibDestination.ToString();

            // Read previous calibrations.
            _Calibrations = new List<CalibLocationInfo>();

            // Makes one device call per flash location, so building the form talks to the device,
            // and any failure there reaches whoever constructs the form.
            int numCalibLocations = ((SFC5xxxDeviceBase)_Connector.Device).NumberOfFlashLocations;
            for (int idx = 0; idx < numCalibLocations; ++idx)
            {
                CalibInfo info = ((SFC5xxxDeviceBase)_Connector.Device).GetFlashCalibInfo((uint)idx);
                if (info.CalibValid)
                {
                    _Calibrations.Add(new CalibLocationInfo(idx, info));
                }
            }

            // With no valid location the list is empty, so nothing can be selected and OK reports
            // a missing source calibration.
            _CbxSourceCalibration.DataSource = _Calibrations;

            // If device does not support adapted calib conditions by user: Grey them out
            if (!((ShdlcDevice)_Connector.Device).IsFirmwareOnDeviceNewerThan(1, 2))
            {
                // Disabling the group only stops editing; the OK checks and CalibrationInfo test
                // the firmware again and skip these fields on their own.
                _GbxInitialCalibrationCondition.Enabled = false;
            }
        }

        /// <summary>
        /// Gets the calibration info on OK.
        /// </summary>
        public CalibInfo CalibrationInfo
        {
            get
            {
                // Uses Parse rather than TryParse, so invalid text throws here; read this property
                // only after the dialog returned OK, when _BtnOk_Click has already checked every
                // field.
                CalibInfo info = new CalibInfo();

                info.MediumDescription = _TbxGasName.Text;
                info.MediumId = uint.Parse(_TbxGasId.Text.Trim());
                // The invariant culture makes "1.5" parse as 1.5 whatever the system locale; the
                // OK check rejects "1,5" for the same reason.
                info.FullscaleFlow = float.Parse(_TbxFullscaleFlow.Text.Trim(), CultureInfo.InvariantCulture);
                info.MediumUnit = new MediumUnit((UnitPrefix)_CbxUnitPrefix.SelectedItem, (Unit)_CbxUnit.SelectedItem, (UnitTimebase)_CbxUnitTimebase.SelectedItem);
                if (((ShdlcDevice)_Connector.Device).IsFirmwareOnDeviceNewerThan(1, 2))
                {
                    info.InitialCalibConditions.Company = _TbxInitCalCompany.Text;
                    info.InitialCalibConditions.Operator = _TbxInitCalOperator.Text;
                    info.InitialCalibConditions.TemperatureC = float.Parse(_TbxInitCalTemp.Text.Trim(), CultureInfo.InvariantCulture);
                    info.InitialCalibConditions.IsRealGasCalib = _CbxInitCalRealGas.Checked;
                    info.InitialCalibConditions.InletPressureBar = float.Parse(_TbxInitCalInletPressure.Text.Trim(), CultureInfo.InvariantCulture);
                    info.InitialCalibConditions.DiffPressureBar = float.Parse(_TbxInitCalDiffPressure.Text.Trim(), CultureInfo.InvariantCulture);
                    info.InitialCalibConditions.AccuracyPercentOfSetpoint = float.Parse(_TbxInitCalAccuracySetpoint.Text.Trim(), CultureInfo.InvariantCulture);
                    info.InitialCalibConditions.AccuracyPercentOfFullscale = float.Parse(_TbxInitCalAccuracyFullscale.Text.Trim(), CultureInfo.InvariantCulture);
                    // Seconds are always 0; the OK checks have already ensured that the day exists
                    // in the given month, so this constructor does not throw.
                    info.InitialCalibConditions.DateAndTime = new DateTime(Convert.ToInt32(_TbxInitCalYear.Text), Convert.ToInt32(_TbxInitCalMonth.Text), Convert.ToInt32(_TbxInitCalDay.Text), Convert.ToInt32(_TbxInitCalHour.Text), Convert.ToInt32(_TbxInitCalMinute.Text), 0);
                    // The recalibration conditions always start as a blank record: empty texts,
                    // DateTime.MinValue, zero numbers and true.
                    info.RecalibrationConditions = new CalibConditions("", "", new DateTime(DateTime.MinValue.Ticks), 0, 0, 0, true, 0, 0);
                }
                else
                {
                    // Older firmware gets blank records for both condition sets, whatever the
                    // disabled group shows.
                    info.InitialCalibConditions = new CalibConditions("", "", new DateTime(DateTime.MinValue.Ticks), 0, 0, 0, true, 0, 0);
                    info.RecalibrationConditions = new CalibConditions("", "", new DateTime(DateTime.MinValue.Ticks), 0, 0, 0, true, 0, 0);
                }

                return info;
            }
        }

        /// <summary>
        /// Gets the calibration-source flash location.
        /// </summary>
        public int FlashLocationSource
        {
            get
            {
                // Unboxing SelectedItem throws if nothing is selected; after OK a selection is
                // guaranteed because the OK checks require one.
                return ((CalibLocationInfo)_CbxSourceCalibration.SelectedItem).Location;
            }
        }

        /// <summary>
        /// Leaves the connector and every control unset, so a form made this way cannot show or
        /// return anything.
        /// </summary>
        CreateNewCalibrationForm()
        {
            // Do not use:
            // This contructor is required for the VS2013 form designer
        }


        private void _BtnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // On a modal dialog this tells the caller to ignore CalibrationInfo and
                // FlashLocationSource.
                DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void _BtnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // Each check throws with a user message; the catch below shows the first failure
                // and returns before DialogResult is set, so the dialog stays open for correction.
                if (_CbxSourceCalibration.SelectedIndex == -1)
                {
                    throw new Exception("Please select a valid source calibration.");
                }
                uint id;
                if (!uint.TryParse(_TbxGasId.Text, out id))
                {
                    throw new Exception("The gas ID must be a valid unsigned integer.");
                }
                // The limit counts .NET characters in the untrimmed text, so leading and trailing
                // spaces count too.
                if (_TbxGasName.Text.Length > 127)
                {
                    throw new Exception("Gas name is limited to 127 characters.");
                }
                float flow;
                // NumberStyles.Float also accepts an exponent, so "1e3" is read as 1000; "0" or
                // "-5" then fail the following > 0 check.
                if (!float.TryParse(_TbxFullscaleFlow.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out flow))
                {
                    throw new Exception("The fullscale flow is not a valid floatingpoint number (note to use decimal point and not comma).");
                }
                if (flow <= 0)
                {
                    throw new Exception("The fullscale flow must be > 0.0.");
                }
                if (_CbxUnitPrefix.SelectedIndex == -1 || _CbxUnit.SelectedIndex == -1 || _CbxUnitTimebase.SelectedIndex == -1)
                {
                    throw new Exception("Please select a valid unit encoding.");
                }
                // The remaining checks match the fields CalibrationInfo parses for newer firmware,
                // so the two lists must change together.
                if (((ShdlcDevice)_Connector.Device).IsFirmwareOnDeviceNewerThan(1, 2))
                {
                    if (_TbxInitCalCompany.Text.Length > 49)
                    {
                        throw new Exception(string.Format("The company name is limited to 49 characters."));
                    }
                    // The text is trimmed and upper-cased before the test, so the reserved name is
                    // refused in any letter case and anywhere inside the company text.
                    if (_TbxInitCalCompany.Text.Trim().ToUpper().Contains("MELMEVAN"))
                    {
                        throw new Exception(string.Format("Company information 'Melmevan' is reserved for the manufacturer."));
                    }
                    if (_TbxInitCalOperator.Text.Length > 49)
                    {
                        throw new Exception(string.Format("The operator name is limited to 49 characters."));
                    }
                    // The flow variable is reused as scratch for each parse; temperature and inlet
                    // pressure are only checked for format, so negative values pass.
                    if (!float.TryParse(_TbxInitCalTemp.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out flow))
                    {
                        throw new Exception("The calibration temperature is not a valid floatingpoint number (note to use decimal point and not comma).");
                    }
                    if (!float.TryParse(_TbxInitCalInletPressure.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out flow))
                    {
                        throw new Exception("The inlet pressure is not a valid floatingpoint number (note to use decimal point and not comma).");
                    }
                    if (!float.TryParse(_TbxInitCalDiffPressure.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out flow))
                    {
                        throw new Exception("The differential pressure is not a valid floatingpoint number (note to use decimal point and not comma).");
                    }
                    if (flow <= 0)
                    {
                        throw new Exception("The differential pressure (pressure from inlet to outlet) must be > 0.0.");
                    }
                    if (!float.TryParse(_TbxInitCalAccuracySetpoint.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out flow))
                    {
                        throw new Exception("The setpoint accuracy is not a valid floatingpoint number (note to use decimal point and not comma).");
                    }
                    if (flow < 0)
                    {
                        throw new Exception("The setpoint accuracy must be >= 0.0.");
                    }
                    if (!float.TryParse(_TbxInitCalAccuracyFullscale.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out flow))
                    {
                        throw new Exception("The fullscale accuracy is not a valid floatingpoint number (note to use decimal point and not comma).");
                    }
                    if (flow < 0)
                    {
                        throw new Exception("The fullscale accuracy must be >= 0.0.");
                    }
                    int value;
                    if (!int.TryParse(_TbxInitCalYear.Text, out value))
                    {
                        throw new Exception("The year must be a valid integer.");
                    }
                    if (value < 1 || value > 9999)
                    {
                        throw new Exception("The year must be in range [1...9999].");
                    }
                    if (!int.TryParse(_TbxInitCalMonth.Text, out value))
                    {
                        throw new Exception("The month must be a valid integer.");
                    }
                    if (value < 1 || value > 12)
                    {
                        throw new Exception("The month must be in range [1...12].");
                    }
                    if (!int.TryParse(_TbxInitCalDay.Text, out value))
                    {
                        throw new Exception("The day must be a valid integer.");
                    }
                    if (value < 1 || value > 31)
                    {
                        throw new Exception("The day must be in range [1...31].");
                    }
                    // Year and month are parsed again here, which cannot throw because both passed
                    // their checks above; for February in a non-leap year DaysInMonth gives 28, so
                    // day 29 is refused.
                    if (value > DateTime.DaysInMonth(int.Parse(_TbxInitCalYear.Text), int.Parse(_TbxInitCalMonth.Text)))
                    {
                        throw new Exception("The day does not exist in the given month.");
                    }
                    if (!int.TryParse(_TbxInitCalHour.Text, out value))
                    {
                        throw new Exception("The hour must be a valid integer.");
                    }
                    if (value < 0 || value > 23)
                    {
                        throw new Exception("The hour must be in range [0...23].");
                    }
                    if (!int.TryParse(_TbxInitCalMinute.Text, out value))
                    {
                        throw new Exception("The minute must be a valid integer.");
                    }
                    if (value < 0 || value > 59)
                    {
                        throw new Exception("The minute must be in range [0...59].");
                    }
                }
                // Reached only when every check passed, which is the precondition CalibrationInfo
                // and FlashLocationSource depend on.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void _CbxSourceCalibration_Format(object sender, ListControlConvertEventArgs e)
        {
            CalibLocationInfo info = (CalibLocationInfo)e.ListItem;
            // Builds one line per source, with the flow in G5 format, so a fullscale flow of
            // 123.456 shows as "123.46".
            e.Value = "Flash Location " + info.Location.ToString() + ": " + info.Info.MediumDescription + " (" + info.Info.MediumId.ToString() + "), " + info.Info.FullscaleFlow.ToString("G5") + " " + info.Info.MediumUnit.UnitStringShort;
        }

        private void ComboboxUnitEncoding_Format(object sender, ListControlConvertEventArgs e)
        {
            // Each enum value is shown through its GetDescription extension rather than its
            // identifier name; the bound item itself stays the enum value.
            e.Value = ((Enum)e.ListItem).GetDescription();
        }

        private void ComboBoxUnitEncoding_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Binding the combo boxes in the constructor already fires this handler, so the label
            // stays blank until all three unit parts are chosen.
            if (_CbxUnitPrefix.SelectedIndex == -1 || _CbxUnit.SelectedIndex == -1 || _CbxUnitTimebase.SelectedIndex == -1)
            {
                _LblUnitString.Text = "";
                return;
            }
            _LblUnitString.Text = new MediumUnit((UnitPrefix)_CbxUnitPrefix.SelectedItem, (Unit)_CbxUnit.SelectedItem,
                (UnitTimebase)_CbxUnitTimebase.SelectedItem).UnitStringShort;
        }

        private void LinkNow_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Uses local time; seconds are dropped because only year through minute go into the
            // text boxes.
            DateTime now = DateTime.Now;
            _TbxInitCalYear.Text = now.Year.ToString();
            _TbxInitCalMonth.Text = now.Month.ToString();
            _TbxInitCalDay.Text = now.Day.ToString();
            _TbxInitCalHour.Text = now.Hour.ToString();
            _TbxInitCalMinute.Text = now.Minute.ToString();
        }

        private void LinkInvalidate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // DateTime.MinValue yields year 1, month 1, day 1, hour 0 and minute 0, which pass the
            // OK range checks and match the minimum date used for blank condition records.
            DateTime invalidDt = new DateTime(DateTime.MinValue.Ticks);
            _TbxInitCalYear.Text = invalidDt.Year.ToString();
            _TbxInitCalMonth.Text = invalidDt.Month.ToString();
            _TbxInitCalDay.Text = invalidDt.Day.ToString();
            _TbxInitCalHour.Text = invalidDt.Hour.ToString();
            _TbxInitCalMinute.Text = invalidDt.Minute.ToString();
        }
    }
}
