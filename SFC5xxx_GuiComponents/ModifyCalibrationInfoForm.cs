using System;
using System.Windows.Forms;
using Melmevan.SHDLC;
using Melmevan.SHDLC.SFC5xxx;

namespace SFC5xxx_GuiComponents
{
    /// <summary>
    /// Dialog to edit the gas, range and initial calibration conditions of a stored calibration. It
    /// is the CreateNewCalibrationForm without the source selection, filled from the given
    /// calibration, with the same checks on OK. It writes nothing; the caller stores CalibrationInfo.
    /// </summary>
    public class ModifyCalibrationInfoForm : CreateNewCalibrationForm
    {
        private CalibConditions _RecalibrationConditions;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="aConnector">The device connector to use for this GUI.</param>
        /// <param name="aCalibInfo">The calibration to edit.</param>
        public ModifyCalibrationInfoForm(DeviceConnector aConnector, CalibInfo aCalibInfo)
            : base(aConnector, null, -1)
        {
            // The form is not told the location of the calibration.
            Text = "Edit Calibration Metadata";
            _LblFlashLocation.Text = "-";

            // The source selection is only needed to create a calibration: it is hidden (its first
            // entry stays selected for the check on OK) and the group boxes below move up into its place.
            Control source = _CbxSourceCalibration.Parent;
            int shift = _TbxGasName.Parent.Top - source.Top;
            source.Visible = false;
            foreach (Control control in Controls)
            {
                if (control.Top > source.Top && (control.Anchor & AnchorStyles.Top) != 0)
                {
                    control.Top -= shift;
                }
            }
            Height -= shift;

            _TbxGasName.Text = aCalibInfo.MediumDescription;
            _TbxGasId.Text = aCalibInfo.MediumId.ToString();
            _TbxFullscaleFlow.Text = aCalibInfo.FullscaleFlow.ToString();
            _CbxUnitPrefix.SelectedItem = aCalibInfo.MediumUnit.Prefix;
            _CbxUnit.SelectedItem = aCalibInfo.MediumUnit.Unit;
            _CbxUnitTimebase.SelectedItem = aCalibInfo.MediumUnit.Timebase;

            // The recalibration record has no fields here; it is kept as it is.
            _RecalibrationConditions = aCalibInfo.RecalibrationConditions;
            if (((ShdlcDevice)aConnector.Device).IsFirmwareOnDeviceNewerThan(1, 2))
            {
                CalibConditions initial = aCalibInfo.InitialCalibConditions;
                _TbxInitCalCompany.Text = initial.Company;
                _TbxInitCalOperator.Text = initial.Operator;
                _TbxInitCalTemp.Text = initial.TemperatureC.ToString();
                _CbxInitCalRealGas.Checked = initial.IsRealGasCalib;
                _TbxInitCalInletPressure.Text = initial.InletPressureBar.ToString();
                _TbxInitCalDiffPressure.Text = initial.DiffPressureBar.ToString();
                _TbxInitCalAccuracySetpoint.Text = initial.AccuracyPercentOfSetpoint.ToString();
                _TbxInitCalAccuracyFullscale.Text = initial.AccuracyPercentOfFullscale.ToString();
                _TbxInitCalYear.Text = initial.DateAndTime.Year.ToString();
                _TbxInitCalMonth.Text = initial.DateAndTime.Month.ToString();
                _TbxInitCalDay.Text = initial.DateAndTime.Day.ToString();
                _TbxInitCalHour.Text = initial.DateAndTime.Hour.ToString();
                _TbxInitCalMinute.Text = initial.DateAndTime.Minute.ToString();
            }
        }

        /// <summary>
        /// Gets the edited calibration info on OK, with the recalibration conditions unchanged.
        /// </summary>
        public new CalibInfo CalibrationInfo
        {
            get
            {
                CalibInfo info = base.CalibrationInfo;
                info.RecalibrationConditions = _RecalibrationConditions;
                return info;
            }
        }
    }
}
