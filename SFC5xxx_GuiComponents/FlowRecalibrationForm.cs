/*
 * Lets a user build a flow correction look-up table for the active calibration of a connected flow
 * controller and write it to the device together with calibration conditions. The constructor
 * checks the device state and backs up the linearization config and setpoint. It then loads the
 * current table into a 31-row grid, switches the correction off, zeroes the setpoint and starts a
 * 250 ms timer that shows the live setpoint and measured flow. Grid edits go through
 * CheckCellContent and CheckRowContent into GetSamplingPointsFromDataGrid, whose sorted list feeds
 * both UpdateGraph and the write button. Ticking a row's Setpoint box sends that row's value to
 * the device, one row at a time. Close restores the backups unless the write button has already
 * been disabled by a successful write.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using Melmevan.SHDLC;
using Melmevan.SHDLC.SFC5xxx;
using ZedGraph;

namespace SFC5xxx_GuiComponents {

    /// <summary>
    /// Shared state: _Connector is used by almost every handler for device access, the two backups
    /// are read only by _BtnClose_Click, and the radio button _RbtnPhysical decides whether grid
    /// and labels hold physical or normalized values.
    /// </summary>
    public class FlowRecalibrationForm : Form {
        
        /// <summary>
        /// The enum order must match the order in which the constructor adds the grid columns,
        /// because (int)DataColumn is used as the column index everywhere. The member names are
        /// also the column Names that _RbtnPhysical_CheckedChanged looks up as strings.
        /// </summary>
        private enum DataColumn {
            SetpointActive,
            MfcSetpoint,
            FlowReference
        }

        /// <summary>
        /// NULL means the cell Value is null, EmptyString means only whitespace, ValidFloat means
        /// the text parses invariantly as a float, and String means anything else.
        /// </summary>
        private enum TypeOfCellContent {
            NULL,
            ValidFloat,
            String,
            EmptyString
        }

        /// <summary>
        /// Result of CheckRowContent, which classifies a row from its two text columns only; the
        /// checkbox column plays no part.
        /// </summary>
        private enum TypeOfRowContent {
            Empty,
            Incomplete,
            Illegal,
            Valid
        }

        private DeviceConnector _Connector;
        private AppEventNotifier _AppEventNotifier;
        private Timer _MeasureUpdateTimer;
        /// <summary>
        /// Guards StartMeasureUpdate and StopMeasureUpdate, so repeated calls of either one do
        /// nothing.
        /// </summary>
        private bool _MeasureUpdateRunning;
        /// <summary>
        /// Config read at construction, before the correction is switched off; _BtnClose_Click
        /// writes it back if nothing was stored.
        /// </summary>
        private Melmevan.SHDLC.SFC5xxx.FlowLinearizationConfig _BackupLinearizationConfig;
        /// <summary>
        /// Normalized setpoint read at construction, before the grid rows are filled;
        /// _BtnClose_Click restores it together with the config.
        /// </summary>
        private float _BackupSetpointNormalized;
        /// <summary>
        /// Selects which condition set ReadFromDevice shows and _BtnWriteToDevice_Click overwrites.
        /// </summary>
        private CalibConditionsToModify _CalibConditionToModify;

        /// <summary>
        /// Container for the measure timers as well; Dispose disposes it, and every timer created
        /// in StartMeasureUpdate goes with it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label _LblFlashLocation;
        private System.Windows.Forms.Label _LblMediumUnit;
        private System.Windows.Forms.Label _LblFullscaleFlow;
        private System.Windows.Forms.Label _LblGasName;
        private System.Windows.Forms.Label _LblGasId;
        private System.Windows.Forms.Button _BtnWriteToDevice;
        private System.Windows.Forms.Button _BtnClose;
        private System.Windows.Forms.DataGridView _DataGridSamplingPoints;
        private System.Windows.Forms.SplitContainer _SplitContainerSamplingPoints;
        private ZedGraph.ZedGraphControl _GraphSamplingPoints;
        private System.Windows.Forms.GroupBox _GbxSamplingPoints;
        private System.Windows.Forms.GroupBox _GbxCalibInfo;
        private System.Windows.Forms.GroupBox _GbxFlowValueScaling;
        private System.Windows.Forms.GroupBox _GbxCurrentSetpointAndFlow;
        private System.Windows.Forms.RadioButton _RbtnNormalized;
        private System.Windows.Forms.RadioButton _RbtnPhysical;
        private System.Windows.Forms.Label _LblCurrentMeasuredFlow;
        private System.Windows.Forms.Label _LblCurrentSetpoint;
        private System.Windows.Forms.Label _LblCurrentSetpointUnit;
        private System.Windows.Forms.Label _LblCurrentMeasuredFlowLable;
        private System.Windows.Forms.Label _LblLutState;
        private System.Windows.Forms.TextBox _TbxCalibCondCompany;
        private System.Windows.Forms.TextBox _TbxCalibCondOperator;
        private System.Windows.Forms.TextBox _TbxCalibCondTemp;
        private System.Windows.Forms.TextBox _TbxCalibCondInletPressure;
        private System.Windows.Forms.TextBox _TbxCalibCondDiffPressure;
        private System.Windows.Forms.TextBox _TbxCalibCondAccuracySetpoint;
        private System.Windows.Forms.TextBox _TbxCalibCondAccuracyFullscale;
        private System.Windows.Forms.GroupBox _GbxRecalibrationConditions;
        private System.Windows.Forms.LinkLabel _LnkInitCalSetNow;
        private System.Windows.Forms.TextBox _TbxCalibCondMinute;
        private System.Windows.Forms.TextBox _TbxCalibCondHour;
        private System.Windows.Forms.TextBox _TbxCalibCondDay;
        private System.Windows.Forms.TextBox _TbxCalibCondMonth;
        private System.Windows.Forms.TextBox _TbxCalibCondYear;
        private System.Windows.Forms.CheckBox _CbxInitCalRealGas;
        /// <summary>
        /// Chosen by the caller to say whether the initial or the recalibration conditions of the
        /// active calibration are edited.
        /// </summary>
        public enum CalibConditionsToModify { InitialCalibCondition, RecalibCondition }

        /// <summary>
        /// Each precondition check throws a plain Exception, so the caller must be ready for
        /// construction to fail. The order below matters: backups first, then ReadFromDevice, then
        /// switching off the correction, then the first graph and the timer.
        /// </summary>
        public FlowRecalibrationForm(DeviceConnector aConnector, AppEventNotifier aAppEventNotifier, CalibConditionsToModify aCalibConditionToModify) {
            
            InitializeComponent();

            _Connector = aConnector;
            _AppEventNotifier = aAppEventNotifier;
            _CalibConditionToModify = aCalibConditionToModify;

            // The check comes after InitializeComponent, so the form's controls already exist when
            // it throws.
            if(!_Connector.Connected) { throw new Exception("FlowRecalibrationForm.Constructor: Device must be connected for recalibration."); }
            // An ActiveCalibration of -1 is treated as "not running". Later code casts this value
            // to uint, which is only meaningful after this check.
            if(_Connector.Device.ActiveCalibration == -1) { throw new Exception("FlowRecalibrationForm.Constructor: flow controller must be in running state for recalibration."); }

            // Check 1st item of signal buffer channel configuration:
            SignalType sigBuf0 = _Connector.Device.SignalBufferChannelConfiguration[0];
            // The normalized branch of MeasureReadHandler reads ReadSignalBuffer(...)[0], so
            // channel 0 must carry one of the two linearized flow signals for the displayed
            // measured flow to be the flow.
            switch(sigBuf0) {
            case SignalType.FLOW_MEDIUM_UNIT_LINEARIZED:
            case SignalType.FLOW_NORMALIZED_LINEARIZED:
                // Everything as expected.
                break;
            default:
                throw new Exception("FlowRecalibrationForm.Constructor: signal buffer channel 0 must be configured with one of the linearized flow signals. Actual: " + sigBuf0.ToString() + ".");
            }

            // The form drives the flow with SetSetpoint. Newer firmware gets the digital interface
            // selected through the volatile property; older firmware makes construction fail
            // instead.
            if(_Connector.Device.SetpointInputSource != SetpointSource.DIGITAL_INTERFACE) {
                if(_Connector.Device.IsFirmwareOnDeviceNewerThan(1, 2)) {
                    _Connector.Device.SetpointInputSourceVolatile = SetpointSource.DIGITAL_INTERFACE;
                }
                else {
                    throw new Exception("FlowRecalibrationForm.Constructor: for recalibration with FW version <= 1.02, the digital setpoint must be selected.");
                }
            }

            // Initial status text; _BtnWriteToDevice_Click replaces it after a successful write.
            _LblLutState.Text = "Flow correction disabled, enter Samples";
            _LblLutState.ForeColor = System.Drawing.Color.Green;
            
            // Data grid view:
            _DataGridSamplingPoints.AllowUserToAddRows = false;
            _DataGridSamplingPoints.AllowUserToDeleteRows = false;
            _DataGridSamplingPoints.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            _DataGridSamplingPoints.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

            // Hide special grid options based on programmers preferences.
            _DataGridSamplingPoints.AllowUserToAddRows = false;
            _DataGridSamplingPoints.AllowUserToDeleteRows = false;
            _DataGridSamplingPoints.AllowUserToOrderColumns = false;
            _DataGridSamplingPoints.AllowUserToResizeColumns = true;
            _DataGridSamplingPoints.AllowUserToResizeRows = false;
            _DataGridSamplingPoints.ReadOnly = false;
            // With Fill mode, only the FlowReference column, whose AutoSizeMode is Fill, grows
            // with the control; the other two keep their fixed widths.
            _DataGridSamplingPoints.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            _DataGridSamplingPoints.RowHeadersVisible = false;
            // Copying to the clipboard gives bare cell values, so a selected block of rows can be
            // pasted elsewhere as numbers only.
            _DataGridSamplingPoints.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;

            // Add colums header:
            _DataGridSamplingPoints.Columns.AddRange(
                new DataGridViewColumn[] {
                    new DataGridViewCheckBoxColumn() { AutoSizeMode = DataGridViewAutoSizeColumnMode.None, HeaderText = "Setpoint", Name = DataColumn.SetpointActive.ToString(), ReadOnly = false, Width = 50 },
                    new DataGridViewTextBoxColumn() { AutoSizeMode = DataGridViewAutoSizeColumnMode.None, HeaderText = "MFC Setpoint", Name = DataColumn.MfcSetpoint.ToString(), ReadOnly = false, Width = 95, DefaultCellStyle = { BackColor = System.Drawing.Color.LightGreen } },
                    new DataGridViewTextBoxColumn() { AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill, HeaderText = "Flow Reference", Name = DataColumn.FlowReference.ToString(), ReadOnly = false, DefaultCellStyle = { BackColor = System.Drawing.Color.LightGreen } }
                });

            /// Save setpoint which was valid at form call for restoration at Cancel:
            _BackupSetpointNormalized = _Connector.Device.GetSetpoint(DataScaling.NORMALIZED);

            // Add empty rows:
            _DataGridSamplingPoints.Rows.Add(31);
            for(int i = 0; i < _DataGridSamplingPoints.Rows.Count; i++) {
                _DataGridSamplingPoints.Rows[i].Cells[(int)DataColumn.SetpointActive].Value = false;
                _DataGridSamplingPoints.Rows[i].Cells[(int)DataColumn.MfcSetpoint].Value = "";
                _DataGridSamplingPoints.Rows[i].Cells[(int)DataColumn.FlowReference].Value = "";
            }
            
            // Setup graph pane:
            _GraphSamplingPoints.GraphPane.Legend.IsVisible = true;
            // The legend below the plot names the three curves that UpdateGraph adds.
            _GraphSamplingPoints.GraphPane.Legend.Position = LegendPos.Bottom;
            _GraphSamplingPoints.GraphPane.Title.IsVisible = false;

            // Fonts:
            _GraphSamplingPoints.GraphPane.IsFontsScaled = false;

            // X axis:
            _GraphSamplingPoints.GraphPane.XAxis.IsVisible = true;
            _GraphSamplingPoints.GraphPane.XAxis.Title.IsVisible = true;
            // "-" is only a placeholder; UpdateGraph sets both axis titles for the chosen scaling.
            _GraphSamplingPoints.GraphPane.XAxis.Title.Text = "-";
            _GraphSamplingPoints.GraphPane.XAxis.Title.FontSpec.Size = 11;
            _GraphSamplingPoints.GraphPane.XAxis.Scale.FontSpec.Family = "Microsoft Sans Serif";
            _GraphSamplingPoints.GraphPane.XAxis.Scale.FontSpec.Size = 10;
            _GraphSamplingPoints.GraphPane.XAxis.Scale.FontSpec.IsBold = false;
            _GraphSamplingPoints.GraphPane.XAxis.MajorGrid.IsVisible = true;
            _GraphSamplingPoints.GraphPane.XAxis.MajorGrid.Color = System.Drawing.Color.LightGray;
            // A gap of 0 between dashes draws the major grid lines solid; the minor grid below
            // uses 5-on 5-off dashes.
            _GraphSamplingPoints.GraphPane.XAxis.MajorGrid.DashOff = 0;
            _GraphSamplingPoints.GraphPane.XAxis.MajorGrid.DashOn = 10;
            _GraphSamplingPoints.GraphPane.XAxis.MinorGrid.IsVisible = true;
            _GraphSamplingPoints.GraphPane.XAxis.MinorGrid.Color = System.Drawing.Color.LightGray;
            _GraphSamplingPoints.GraphPane.XAxis.MinorGrid.DashOff = 5;
            _GraphSamplingPoints.GraphPane.XAxis.MinorGrid.DashOn = 5;
                        
            //Y axis
            _GraphSamplingPoints.GraphPane.YAxis.IsVisible = true;
            _GraphSamplingPoints.GraphPane.YAxis.Title.Text = "-";
            _GraphSamplingPoints.GraphPane.YAxis.Title.IsVisible = true;
            _GraphSamplingPoints.GraphPane.YAxis.Title.FontSpec.Size = 11;
            _GraphSamplingPoints.GraphPane.YAxis.Scale.FontSpec.Family = "Microsoft Sans Serif";
            _GraphSamplingPoints.GraphPane.YAxis.Scale.FontSpec.Size = 10;
            _GraphSamplingPoints.GraphPane.YAxis.Scale.FontSpec.IsBold = false;
            _GraphSamplingPoints.GraphPane.YAxis.Scale.MinorStepAuto = true;
            _GraphSamplingPoints.GraphPane.YAxis.Scale.MajorStepAuto = true;
            _GraphSamplingPoints.GraphPane.YAxis.MajorGrid.IsVisible = true;
            _GraphSamplingPoints.GraphPane.YAxis.MajorGrid.Color = System.Drawing.Color.LightGray;
            _GraphSamplingPoints.GraphPane.YAxis.MajorGrid.DashOff = 0;
            _GraphSamplingPoints.GraphPane.YAxis.MajorGrid.DashOn = 10;
            _GraphSamplingPoints.GraphPane.YAxis.MinorGrid.IsVisible = true;
            _GraphSamplingPoints.GraphPane.YAxis.MinorGrid.Color = System.Drawing.Color.LightGray;
            _GraphSamplingPoints.GraphPane.YAxis.MinorGrid.DashOff = 5;
            _GraphSamplingPoints.GraphPane.YAxis.MinorGrid.DashOn = 5;
                        
            // Plot area background:
            _GraphSamplingPoints.GraphPane.Chart.Fill.Color = System.Drawing.Color.FromName("ControlLight");
            _GraphSamplingPoints.GraphPane.Chart.Fill.Type = FillType.Solid;

            // Whole area background:
            _GraphSamplingPoints.GraphPane.Fill.Color = System.Drawing.Color.FromName("Control");

            /// No border:
            _GraphSamplingPoints.GraphPane.Border.IsVisible = false;

            /// Save linearization configuration which was valid at form call for restoration at Cancel:
            _BackupLinearizationConfig = _Connector.Device.McbFlowLinearizationConfiguration;

            /// Take over values from device:
            ReadFromDevice();
            
            /// Disable look-up table correction to have 'raw' values for recalibration:
            _Connector.Device.McbFlowLinearizationConfiguration = new FlowLinearizationConfig(FlowLinearizationType.INACTIVE);

            /// Set setpoint to 0 for safety when accelerated flow rates arrive at activation of LUT!
            _Connector.Device.SetSetpoint(0.0f, DataScaling.NORMALIZED);

            /// First update of graph with data from grid. Checkbox in grid must be handled first:
            UpdateGraph(GetSamplingPointsFromDataGrid(false));

            /// Start flow measurement update:
            StartMeasureUpdate();
        }

        /// <summary>
        /// Calls neither InitializeComponent nor sets the connector, so the controls and _Connector
        /// stay null; every other member expects the setup done by the public constructor.
        /// </summary>
        private FlowRecalibrationForm() {

        }

        /// <summary>
        /// Read all relevant infos from device.
        /// </summary>
        private void ReadFromDevice() {

            /// Get flow and gas info:
            CalibInfo calibInfo = _Connector.Device.GetCurrentCalibInfo();
            _LblGasId.Text = calibInfo.MediumId.ToString();
            _LblGasName.Text = calibInfo.MediumDescription;
            _LblFullscaleFlow.Text = calibInfo.FullscaleFlow.ToString();
            _LblMediumUnit.Text = calibInfo.MediumUnit.UnitStringShort;
            // Takes the flash slot linked to the active calibration. Convert.ToUInt32 would throw
            // for a negative value, which the constructor's -1 check keeps out.
            int flashLoc = _Connector.Device.GetLinkedFlashLocationOfSensorCalibField(Convert.ToUInt32(_Connector.Device.ActiveCalibration));
            _LblFlashLocation.Text = flashLoc.ToString();

            /// Get calib conditions from device:
            if(_Connector.Device.IsFirmwareOnDeviceNewerThan(1, 2)) {
                CalibConditions calObj;
                // Picks the same condition set that _BtnWriteToDevice_Click later overwrites, so
                // the boxes start with the values being replaced.
                switch(_CalibConditionToModify) {
                case CalibConditionsToModify.InitialCalibCondition:
                    calObj = calibInfo.InitialCalibConditions;
                    break;
                case CalibConditionsToModify.RecalibCondition:
                    calObj = calibInfo.RecalibrationConditions;
                    break;
                default:
                    throw new Exception("FlowRecalibrationForm.ReadFromDevice: unknown type of calib condition.");
                }
                _TbxCalibCondCompany.Text = calObj.Company;
                _TbxCalibCondOperator.Text = calObj.Operator;
                // Formatted with "G5" in the invariant culture, so the decimal point is a dot.
                // This matches the invariant parsing in the Validating handler and in the write
                // button.
                _TbxCalibCondTemp.Text = calObj.TemperatureC.ToString("G5", CultureInfo.InvariantCulture);
                _TbxCalibCondInletPressure.Text = calObj.InletPressureBar.ToString("G5", CultureInfo.InvariantCulture);
                _TbxCalibCondDiffPressure.Text = calObj.DiffPressureBar.ToString("G5", CultureInfo.InvariantCulture);
                _TbxCalibCondAccuracyFullscale.Text = calObj.AccuracyPercentOfFullscale.ToString("G5", CultureInfo.InvariantCulture);
                _TbxCalibCondAccuracySetpoint.Text = calObj.AccuracyPercentOfSetpoint.ToString("G5", CultureInfo.InvariantCulture);
                // The stored date and time are split into five boxes and the seconds are dropped;
                // the write builds the DateTime again with 0 seconds.
                _TbxCalibCondYear.Text = calObj.DateAndTime.Year.ToString();
                _TbxCalibCondMonth.Text = calObj.DateAndTime.Month.ToString();
                _TbxCalibCondDay.Text = calObj.DateAndTime.Day.ToString();
                _TbxCalibCondHour.Text = calObj.DateAndTime.Hour.ToString();
                _TbxCalibCondMinute.Text = calObj.DateAndTime.Minute.ToString();
                _CbxInitCalRealGas.Checked = calObj.IsRealGasCalib;
            }
            else {
                // A disabled group box also disables its text boxes, so their Validating handler
                // does not run on this firmware.
                _GbxRecalibrationConditions.Enabled = false;    // FW <= 1.02 does not support calib conditions.
            }

            /// Names of radio buttons with device dependent fullscale value:
            _RbtnPhysical.Text = "Physical [0 ... " + calibInfo.FullscaleFlow.ToString("G6") + " " + calibInfo.MediumUnit.UnitStringShort + "]";

            /// Get sampling points from device:
            FlowLinearizationConfig currentLutConfig = _Connector.Device.McbFlowLinearizationConfiguration;
            // The device stores the table normalized to 0...1. Only an enabled user table fills
            // rows, and point i goes into row i in stored order.
            switch(currentLutConfig.LinearizationType) {
            case FlowLinearizationType.USER_DEFINED_LUT_ENABLED:
                // Update DataGrid contents.
                float scaling = 1.0f;
                if(_RbtnPhysical.Checked) {
                    // Physical display multiplies by the fullscale. For example, with a fullscale
                    // of 200 the stored point (0.5, 0.48) shows as "100" and "96". The designer
                    // checks the physical radio button, so this branch is the one taken when the
                    // form opens.
                    scaling = _Connector.Device.McbFullscaleFlow;
                }
                /// Flow LUT
                for(int i = 0; i < currentLutConfig.SamplingPoints.Count; i++) {
                    // This can't be a SetpointActive/FlowCorrection pair since these booleans are not stored anymore.
                    // The SetpointActive shows the current flow setpoint.
                    _DataGridSamplingPoints.Rows[i].Cells[(int)DataColumn.MfcSetpoint].Value = (scaling * currentLutConfig.SamplingPoints[i].x).ToString("G6", CultureInfo.InvariantCulture);
                    _DataGridSamplingPoints.Rows[i].Cells[(int)DataColumn.FlowReference].Value = (scaling * currentLutConfig.SamplingPoints[i].y).ToString("G6", CultureInfo.InvariantCulture);
                }
                break;
            case FlowLinearizationType.INACTIVE:
                // No sampling points.
                break;
            default:
                throw new Exception("FlowRecalibrationForm.ReadFromDevice: unknown linearization type.");
            }
        }

        /// <summary>
        /// Check type of content of an indicated grid cell.
        /// </summary>
        /// <param name="aRow">Row number.</param>
        /// <param name="aColumn">Column enum.</param>
        /// <returns>Type of content.</returns>
        private TypeOfCellContent CheckCellContent(int aRow, DataColumn aColumn) {
            // A cell that was never given a value reads as null and is reported as NULL before
            // ToString could be called on it.
            if(_DataGridSamplingPoints.Rows[aRow].Cells[(int)aColumn].Value == null) {
                return TypeOfCellContent.NULL;
            }
            else {
                return CheckCellContent(_DataGridSamplingPoints.Rows[aRow].Cells[(int)aColumn].Value.ToString());
            }
        }

        /// <summary>
        /// Check type of content of a string.
        /// </summary>
        /// <param name="aCellContent">String to be checked.</param>
        /// <returns>Type of content.</returns>
        private TypeOfCellContent CheckCellContent(string aCellContent) {
            // Whitespace only counts as empty. Numbers are read invariantly, with a dot as the
            // decimal point, as the grid's prompt asks, whatever the current culture.
            if(aCellContent.Trim() == "") {
                return TypeOfCellContent.EmptyString;
            }
            else {
                float dummy;
                // NumberStyles.Float allows whitespace, a leading sign, a decimal point and an
                // exponent, but no thousands separator. So "1e2" is ValidFloat, while "1,5" and
                // "1,000" are String.
                if(float.TryParse(aCellContent.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out dummy)) {
                    return TypeOfCellContent.ValidFloat;
                }
                else {
                    return TypeOfCellContent.String;
                }
            }
        }

        /// <summary>
        /// Check type of content of a whole grid row.
        /// </summary>
        /// <param name="aRow">Row number.</param>
        /// <returns>Type of content.</returns>
        private TypeOfRowContent CheckRowContent(int aRow) {
            // Decision table. Any String cell makes the row Illegal. Two floats make it Valid. One
            // float with the other cell null or blank makes it Incomplete. Null or blank in both
            // makes it Empty. For example, "50" with "" gives Incomplete, and "50" with "abc"
            // gives Illegal.
            TypeOfCellContent mfcSetpointContent = CheckCellContent(aRow, DataColumn.MfcSetpoint);
            TypeOfCellContent flowReferenceContent = CheckCellContent(aRow, DataColumn.FlowReference);

            switch(mfcSetpointContent) {
            case TypeOfCellContent.NULL:
                switch(flowReferenceContent) {
                case TypeOfCellContent.NULL: return TypeOfRowContent.Empty;
                case TypeOfCellContent.EmptyString: return TypeOfRowContent.Empty;
                case TypeOfCellContent.String: return TypeOfRowContent.Illegal;
                case TypeOfCellContent.ValidFloat: return TypeOfRowContent.Incomplete;
                default: throw new Exception("FlowRecalibrationForm.CheckRowContent: unknown enum value.");
                }
            case TypeOfCellContent.EmptyString:
                switch(flowReferenceContent) {
                case TypeOfCellContent.NULL: return TypeOfRowContent.Empty;
                case TypeOfCellContent.EmptyString: return TypeOfRowContent.Empty;
                case TypeOfCellContent.String: return TypeOfRowContent.Illegal;
                case TypeOfCellContent.ValidFloat: return TypeOfRowContent.Incomplete;
                default: throw new Exception("FlowRecalibrationForm.CheckRowContent: unknown enum value.");
                }
            case TypeOfCellContent.String:
                switch(flowReferenceContent) {
                case TypeOfCellContent.NULL: return TypeOfRowContent.Illegal;
                case TypeOfCellContent.EmptyString: return TypeOfRowContent.Illegal;
                case TypeOfCellContent.String: return TypeOfRowContent.Illegal;
                case TypeOfCellContent.ValidFloat: return TypeOfRowContent.Illegal;
                default: throw new Exception("FlowRecalibrationForm.CheckRowContent: unknown enum value.");
                }
            case TypeOfCellContent.ValidFloat:
                switch(flowReferenceContent) {
                case TypeOfCellContent.NULL: return TypeOfRowContent.Incomplete;
                case TypeOfCellContent.EmptyString: return TypeOfRowContent.Incomplete;
                case TypeOfCellContent.String: return TypeOfRowContent.Illegal;
                case TypeOfCellContent.ValidFloat: return TypeOfRowContent.Valid;
                default: throw new Exception("FlowRecalibrationForm.CheckRowContent: unknown enum value.");
                }
            default:
                throw new Exception("FlowRecalibrationForm.CheckRowContent: unknown enum value.");
            }
        }

        /// <summary>
        /// Check whether setpoint checkbox in 0th column is checked or not.
        /// </summary>
        /// <param name="aRow">Row number.</param>
        /// <returns>True: yes it is, False: no it is not.</returns>
        private bool IsSetpointActive(int aRow) {
            // Unboxes the cell value as bool. This works because every checkbox cell is set to
            // false in the constructor, and SetSetpointActiveCheckbox replaces any null it finds.
            if((bool)_DataGridSamplingPoints.Rows[aRow].Cells[(int)DataColumn.SetpointActive].Value) {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Read a float from a data cell.
        /// </summary>
        /// <param name="aRow">Row number.</param>
        /// <param name="aColumn">Column enum.</param>
        /// <returns>Float data.</returns>
        private float GetFloatFromCell(int aRow, DataColumn aColumn) {
            // Callers check for ValidFloat first. Parsing is invariant and trimmed like the check,
            // so a cell reported as ValidFloat always parses here.
            return float.Parse(_DataGridSamplingPoints.Rows[aRow].Cells[(int)aColumn].Value.ToString().Trim(), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Read all sampling points from the data grid.
        /// </summary>
        /// <param name="aCheckIncompleteRows">Flag whether partially filled rows should be treated as an error.</param>
        /// <returns>Sampling point list.</returns>
        private System.Collections.Generic.List<LinearizationSamplingPoint> GetSamplingPointsFromDataGrid(bool aCheckIncompleteRows) {
            // With aCheckIncompleteRows true, the first half-filled row stops the scan with an
            // exception. An Illegal row throws in both modes, and its message gives the 0-based
            // row index. Duplicate setpoints are kept as separate points.
            System.Collections.Generic.List<LinearizationSamplingPoint> dataGridSamplingPoints = new System.Collections.Generic.List<LinearizationSamplingPoint>();
            for(int i = 0; i < _DataGridSamplingPoints.Rows.Count; i++) {
                switch(CheckRowContent(i)) {
                case TypeOfRowContent.Empty:
                    // Nothing to do, no sampling point to list.
                    break;
                case TypeOfRowContent.Incomplete:
                    if(aCheckIncompleteRows) {
                        throw new Exception("Incomplete row detected. Note that all cells in a row must be filled.");
                    }
                    else {
                        // Incomplete rows could occur only while live data display. Nothing to do, no sampling point to list.
                    }
                    break;
                case TypeOfRowContent.Illegal:
                    throw new Exception("Illegal cell content detected in row " + i.ToString() + ".");
                case TypeOfRowContent.Valid:
                    dataGridSamplingPoints.Add(new LinearizationSamplingPoint(GetFloatFromCell(i, DataColumn.MfcSetpoint), GetFloatFromCell(i, DataColumn.FlowReference)));
                    break;
                default:
                    throw new Exception("FlowRecalibrationForm.GetSamplingPointsFromDataGrid: unknown TypeOfRowContent enum value.");
                }
            }
            // The order comes from LinearizationSamplingPoint's own comparison, which List.Sort
            // uses.
            dataGridSamplingPoints.Sort();  // LUT must to be sorted for a correct update of the graph. Further, a sorted list can be taken over to the device all the time.
            return dataGridSamplingPoints;
        }
        
        /// <summary>
        /// Update values in graph pane.
        /// </summary>
        /// <param name="aSamplePoints">List of sampling points.</param>
        private void UpdateGraph(System.Collections.Generic.List<LinearizationSamplingPoint> aSamplePoints) {

            // All curves are rebuilt on each call, so the graph always shows exactly the list
            // passed in. The list must already be in the grid's current scaling, because points
            // are plotted as they are.
            _GraphSamplingPoints.GraphPane.CurveList.Clear();

            // Configure graph for selected scaling and get fullscale flow at same time:
            float fullscale;
            // In normalized mode the fullscale is 1. In physical mode the fullscale and unit come
            // from the device on every call.
            if(!_RbtnPhysical.Checked) {
                fullscale = 1.0f;
                _GraphSamplingPoints.GraphPane.XAxis.Title.Text = "Flow from Sensor [0...1]";
                _GraphSamplingPoints.GraphPane.YAxis.Title.Text = "Corrected Flow [0...1]";
            }
            else {
                CalibInfo calibInfo = _Connector.Device.GetCurrentCalibInfo();
                fullscale = calibInfo.FullscaleFlow;
                _GraphSamplingPoints.GraphPane.XAxis.Title.Text = "Flow from Sensor [0..." + fullscale.ToString("G6") + " " + calibInfo.MediumUnit.UnitStringShort + "]";
                _GraphSamplingPoints.GraphPane.YAxis.Title.Text = "Corrected Flow [0..." + fullscale.ToString("G6") + " " + calibInfo.MediumUnit.UnitStringShort + "]";
            }

            // Add diagonal graph:
            PointPairList pplIdeal = new PointPairList();
            // The ideal line runs from -5% to 105% of fullscale; with 200 it runs from (-10, -10)
            // to (210, 210), just beyond the plotted range.
            pplIdeal.Add(new PointPair(-0.05 * fullscale, -0.05 * fullscale));
            pplIdeal.Add(new PointPair(1.05 * fullscale, 1.05 * fullscale));
            LineItem aLineIdeal = this._GraphSamplingPoints.GraphPane.AddCurve("Ideal Curve", pplIdeal, System.Drawing.Color.Blue, SymbolType.None);
            aLineIdeal.Line.Width = 1;

            // Add LUT graph:
            PointPairList pplPoints = new PointPairList();
            PointPairList pplError = new PointPairList();
            foreach(LinearizationSamplingPoint aSamplingPoint in aSamplePoints) {
                pplPoints.Add(new PointPair(aSamplingPoint.x, aSamplingPoint.y));
                // The correction curve plots the deviation y - x at each setpoint; a point (100,
                // 96) becomes (100, -4).
                pplError.Add(new PointPair(aSamplingPoint.x, aSamplingPoint.y - aSamplingPoint.x));
            }
            
            // Sampling points graph:
            LineItem aLineLut = this._GraphSamplingPoints.GraphPane.AddCurve("LUT Curve", pplPoints, System.Drawing.Color.Green, SymbolType.XCross);
            aLineLut.Line.Width = 2;

            // Error graph:
            LineItem aLineError = this._GraphSamplingPoints.GraphPane.AddCurve("Correction Curve", pplError, System.Drawing.Color.Red, SymbolType.XCross);
            aLineError.Line.Width = 2;

            // Recalc and redraw graph:
            this._GraphSamplingPoints.GraphPane.AxisChange();
            this._GraphSamplingPoints.Invalidate();
        }

        /// <summary>
        /// Set only argument indicated checkbox to true, all others to false.
        /// </summary>
        /// <param name="aActiveCheckbox">Indicated checkbox, -1 for none.</param>
        private void SetSetpointActiveCheckbox(int aActiveCheckbox) {
            // Keeps at most one checkbox ticked. For example, ticking row 3 while row 7 is ticked:
            // clearing row 7 raises CellValueChanged, which clears every row and sends setpoint 0.
            // The final step then ticks row 3 again, and its own CellValueChanged sends row 3's
            // setpoint.
            for(int i = 0; i < _DataGridSamplingPoints.Rows.Count; i++) {
                System.Windows.Forms.DataGridViewCell aCell = _DataGridSamplingPoints.Rows[i].Cells[(int)DataColumn.SetpointActive];
                if(aCell.Value == null) {
                    // A null left in a cell would make the bool cast below and in IsSetpointActive
                    // throw.
                    aCell.Value = false;    // Force false instead of 'null' (e.g. by initialization).
                }
                if((i != aActiveCheckbox) && ((bool)aCell.Value)) {
                    aCell.Value = false;    // Remove this check.
                }
            }
            // Checked last: clearing another row runs CellValueChanged, which clears all rows.
            if((aActiveCheckbox >= 0) && !((bool)_DataGridSamplingPoints.Rows[aActiveCheckbox].Cells[(int)DataColumn.SetpointActive].Value)) {
                _DataGridSamplingPoints.Rows[aActiveCheckbox].Cells[(int)DataColumn.SetpointActive].Value = true;     // Set this check.
            }
        }
        
        /// <summary>
        /// Start reading sensor values.
        /// </summary>
        private void StartMeasureUpdate() {
            // Each start creates a new Windows Forms timer inside components. Its Tick runs on the
            // UI thread, so the handler can update labels directly.
            if(_MeasureUpdateRunning) { return; }
            _MeasureUpdateRunning = true;

            // Create instance:
            _MeasureUpdateTimer = new Timer(components);   // disposed with the form

            // Hook up a callback for the timer's Tick event:
            _MeasureUpdateTimer.Tick += new EventHandler(MeasureReadHandler);
            // Set the interval between timer events in milliseconds:
            _MeasureUpdateTimer.Interval = 250;
            // Start the timer:
            _MeasureUpdateTimer.Start();
        }

        /// <summary>
        /// Stop reading sensor values.
        /// </summary>
        private void StopMeasureUpdate() {
            // Stops the timer but keeps the instance; StartMeasureUpdate creates a fresh one
            // later, and the stopped ones are disposed with components.
            if(!_MeasureUpdateRunning) { return; }

            //Stop the timer object:
            _MeasureUpdateTimer.Stop();
            // Pending window messages are processed before the flag is cleared, while the timer is
            // already stopped.
            Application.DoEvents();
            _MeasureUpdateRunning = false;
        }

        /// <summary>
        /// Helper for update of flow reading window.
        /// </summary>
        /// <param name="aFullscale">Fullscale flow in physical scaled unit.</param>
        /// <returns>String containing floating-point number format indicator</returns>
        private string FullscaleToFormatString(float aFullscale) {
            // The number of decimals falls as the fullscale grows, and each lower bound is
            // inclusive. For example, 200 gives "F3" (123.457), 100 also gives "F3", 5 gives "F5"
            // and 0.05 gives "F7". Zero or negative values fall through to "F8".
            if(aFullscale >= 100000) {
                return "F0";
            }
            else if(aFullscale >= 10000) {
                return "F1";
            }
            else if(aFullscale >= 1000) {
                return "F2";
            }
            else if(aFullscale >= 100) {
                return "F3";
            }
            else if(aFullscale >= 10) {
                return "F4";
            }
            else if(aFullscale >= 1) {
                return "F5";
            }
            else if(aFullscale >= 0.1f) {
                return "F6";
            }
            else if(aFullscale >= 0.01f) {
                return "F7";
            }
            else {
                return "F8";
            }
        }

        /// <summary>
        /// Timer callback method for continuous measurement updates.
        /// </summary>
        /// <param name="e">Event handler object.</param>
        /// <param name="arg">Event Arguments</param>
        private void MeasureReadHandler(object sender, EventArgs e) {
            // Any exception in a tick is swallowed, so the labels keep their last text until a
            // later tick succeeds.
            try {
                if(_RbtnPhysical.Checked) {
                    // The format depends on the fullscale as read on every tick, so setpoint and
                    // flow show the same number of decimals.
                    string formatStr = FullscaleToFormatString(_Connector.Device.GetCurrentCalibInfo().FullscaleFlow);
                    _LblCurrentSetpoint.Text = _Connector.Device.GetSetpoint(DataScaling.PHYSICAL_SCALING).ToString(formatStr);
                    _LblCurrentSetpointUnit.Text = _Connector.Device.GetCurrentCalibInfo().MediumUnit.UnitStringShort;
                    uint signalStatus;
                    uint maxIdx;
                    float maxVal;
                    // Physical mode reads the measured-value buffer in physical scaling. The label
                    // shows the value that MathHelper.GetMeanValue computes from that buffer; the
                    // status, index and maximum outputs are not used.
                    float[] buffer = _Connector.Device.ReadMeasuredValueBuffer(DataScaling.PHYSICAL_SCALING, out signalStatus, out maxIdx, out maxVal);
                    _LblCurrentMeasuredFlow.Text = MathHelper.GetMeanValue(buffer).ToString(formatStr);
                    _LblCurrentMeasuredFlowLable.Text = _Connector.Device.GetCurrentCalibInfo().MediumUnit.UnitStringShort;
                }
                else {
                    _LblCurrentSetpoint.Text = _Connector.Device.GetSetpoint(DataScaling.NORMALIZED).ToString("F5");
                    _LblCurrentSetpointUnit.Text = string.Empty;
                    uint signalStatus;
                    uint maxIdx;
                    float maxVal;
                    // Normalized mode takes channel 0 of the signal buffer, the channel the
                    // constructor required to carry linearized flow.
                    float[] buffer = _Connector.Device.ReadSignalBuffer(DataScaling.NORMALIZED, out signalStatus, out maxIdx, out maxVal)[0];
                    _LblCurrentMeasuredFlow.Text = MathHelper.GetMeanValue(buffer).ToString("F5");
                    _LblCurrentMeasuredFlowLable.Text = string.Empty;
                }
            }
            catch {
                // Most of the methods will fail if device communication gets lost.
                // This is not really a problem but must be handled in methods using Device.
                // Here we just do nothing.
            }
        }

        /// <summary>
        /// Steps: stop the timer, read the grid strictly, and build either a scaled table or an
        /// inactive one. Then check the company, write the table and conditions, save the active
        /// calibration to its linked flash slot and apply it again. Finally lock the grid and
        /// disable the button. Any exception goes to a message box, and finally always restarts the
        /// timer.
        /// </summary>
        private void _BtnWriteToDevice_Click(object sender, EventArgs e) {
            try {
                this.StopMeasureUpdate();

                bool okayToProceed;

                // Construct linearization config:
                FlowLinearizationConfig LutConfig = new FlowLinearizationConfig(FlowLinearizationType.INACTIVE);
                // true makes a half-filled row an error, unlike the live graph updates, which skip
                // such rows.
                System.Collections.Generic.List<LinearizationSamplingPoint> dataGridSamplingPoints = GetSamplingPointsFromDataGrid(true);
                if(dataGridSamplingPoints.Count >= 2) {
                    /// At least 2 sampling points are available.
                    // Calc scaling for current settings:
                    float scaling;
                    if(_RbtnPhysical.Checked) {
                        scaling = _Connector.Device.GetCurrentCalibInfo().FullscaleFlow;
                    }
                    else {
                        scaling = 1.0f;
                    }
                    // Construct LUT from all sampling points in grid and scale it to normalized format:
                    LutConfig = new FlowLinearizationConfig(FlowLinearizationType.USER_DEFINED_LUT_ENABLED) {
                        SamplingPoints = new System.Collections.Generic.List<LinearizationSamplingPoint>(dataGridSamplingPoints.Count)
                    };
                    for(int i = 0; i < dataGridSamplingPoints.Count; i++) {
                        LutConfig.SamplingPoints.Add(
                            new LinearizationSamplingPoint(dataGridSamplingPoints[i].x / scaling, dataGridSamplingPoints[i].y / scaling)
                        );
                    }
                    okayToProceed = true;
                }
                else {
                    /// Less than 2 sampling points are available.
                    if(MessageBox.Show("There are too few sampling points to define a look-up table (at leas 2 points). Would you like to disable the look-up table?",
                            "Too few sampling points",
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question) == DialogResult.Yes) {
                        // Construct disabled LUT:
                        LutConfig = new FlowLinearizationConfig(FlowLinearizationType.INACTIVE);
                        okayToProceed = true;
                    }
                    else {
                        okayToProceed = false;
                    }
                }

                // Check calib conditions info string validity for FW >= 1.03:
                if(_Connector.Device.IsFirmwareOnDeviceNewerThan(1, 2)) {
                    // This check runs before okayToProceed is tested, so a blank or too long
                    // company shows its error even after No was chosen above.
                    if(_TbxCalibCondCompany.Text.Trim() == string.Empty) {
                        throw new Exception("Please enter valid recalibration company.");
                    }
                    else {
                        if(_TbxCalibCondCompany.Text.Length > 49) {
                            throw new Exception("Recalibration company string is limited to 49 characters.");
                        }
                    }
                }

                if(okayToProceed) {
                    /// Take over values.
                    
                    // Take over flow linearization config to device.
                    _Connector.Device.McbFlowLinearizationConfiguration = LutConfig;

                    // Take over calib conditions to device for FW >= 1.03:
                    if(_Connector.Device.IsFirmwareOnDeviceNewerThan(1, 2)) {
                        CalibConditions calObj = new CalibConditions();
                        calObj.Company = _TbxCalibCondCompany.Text;
                        calObj.Operator = _TbxCalibCondOperator.Text;
                        calObj.IsRealGasCalib = _CbxInitCalRealGas.Checked;
                        // Convert.ToSingle with the invariant culture needs a dot as the decimal
                        // point; an empty or non-numeric box throws FormatException, which ends in
                        // the message box.
                        calObj.TemperatureC = Convert.ToSingle(_TbxCalibCondTemp.Text, CultureInfo.InvariantCulture);
                        calObj.InletPressureBar = Convert.ToSingle(_TbxCalibCondInletPressure.Text, CultureInfo.InvariantCulture);
                        calObj.DiffPressureBar = Convert.ToSingle(_TbxCalibCondDiffPressure.Text, CultureInfo.InvariantCulture);
                        calObj.AccuracyPercentOfSetpoint = Convert.ToSingle(_TbxCalibCondAccuracySetpoint.Text, CultureInfo.InvariantCulture);
                        calObj.AccuracyPercentOfFullscale = Convert.ToSingle(_TbxCalibCondAccuracyFullscale.Text, CultureInfo.InvariantCulture);
                        // The boxes accept day 1...31 for any month, so a day the month lacks,
                        // such as 31 with month 4, passes validation but makes this DateTime
                        // constructor throw.
                        calObj.DateAndTime = new DateTime(Int32.Parse(_TbxCalibCondYear.Text), Int32.Parse(_TbxCalibCondMonth.Text), Int32.Parse(_TbxCalibCondDay.Text),
                            Int32.Parse(_TbxCalibCondHour.Text), Int32.Parse(_TbxCalibCondMinute.Text), 0);
                        switch(_CalibConditionToModify) {
                        case CalibConditionsToModify.InitialCalibCondition:
                            _Connector.Device.McbInitialCalibConditions = calObj;
                            break;
                        case CalibConditionsToModify.RecalibCondition:
                            _Connector.Device.McbRecalibConditions = calObj;
                            break;
                        default:
                            throw new Exception("FlowRecalibrationForm._BtnWriteToDevice_Click: unknown calib condition to modify.");
                        }
                    }

                    // Store changes to CPU's flash memory:
                    int activeCalibration = _Connector.Device.ActiveCalibration;
                    int flashLocation = _Connector.Device.GetLinkedFlashLocationOfSensorCalibField((uint)activeCalibration);
                    _Connector.Device.SaveCalibration((uint)activeCalibration, (uint)flashLocation);

                    // Apply activeCalibration again to make new linearization config active.
                    _Connector.Device.ActiveCalibration = activeCalibration;

                    // Make stored values in data grid look ro:
                    _DataGridSamplingPoints.Columns[(int)DataColumn.MfcSetpoint].ReadOnly = true;
                    _DataGridSamplingPoints.Columns[(int)DataColumn.MfcSetpoint].DefaultCellStyle.BackColor = System.Drawing.Color.LightSlateGray;
                    _DataGridSamplingPoints.Columns[(int)DataColumn.FlowReference].ReadOnly = true;
                    _DataGridSamplingPoints.Columns[(int)DataColumn.FlowReference].DefaultCellStyle.BackColor = System.Drawing.Color.LightSlateGray;

                    // Update label:
                    _LblLutState.Text = "Flow correction enabled, do back measurement";
                    _LblLutState.ForeColor = System.Drawing.Color.SlateGray;

                    // Disable further recalibrations as long form is opened.
                    _GbxRecalibrationConditions.Enabled = false;

                    // Disable this button.
                    _BtnWriteToDevice.Enabled = false;
                }
            }
            catch(Exception exc) {
                MessageBox.Show(exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally {
                // Runs after success, after an error and after a "No" answer; the guard in
                // StartMeasureUpdate makes it harmless if the timer is already running.
                this.StartMeasureUpdate();
            }
        }

        /// <summary>
        /// The designer turns the ControlBox off, so the title bar has no close box and this button
        /// is the visible way to close the form.
        /// </summary>
        private void _BtnClose_Click(object sender, EventArgs e) {
            StopMeasureUpdate();

            // Set setpoint and linearization config back to backed up state if stored values in device were not modified:
            if(_BtnWriteToDevice.Enabled) {
                _Connector.Device.McbFlowLinearizationConfiguration = _BackupLinearizationConfig;
                _Connector.Device.SetSetpoint(_BackupSetpointNormalized, DataScaling.NORMALIZED);
            }

            Close();
        }

        /// <summary>
        /// Sorts numerically and ascending: "9.5" comes before "10", where plain text order would
        /// put "10" first. Numbers come before text, and two texts compare as equal. Handled is
        /// always set, so the grid's own text comparison is never used.
        /// </summary>
        private void _DataGrid_SortCompare(object sender, DataGridViewSortCompareEventArgs e) {
            // Try to sort based on the contents of the floating number.
            float valueA, valueB;
            bool isFloatA = float.TryParse(e.CellValue1.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out valueA);
            bool isFloatB = float.TryParse(e.CellValue2.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out valueB);

            if(isFloatA && isFloatB) {
                if((valueB - valueA) > 0) {
                    e.SortResult = -1;
                }
                else if((valueB - valueA) < 0) {
                    e.SortResult = 1;
                }
                else {
                    e.SortResult = 0;
                }
                e.Handled = true;
            }
            else if(isFloatA && !isFloatB) {
                e.SortResult = -1;
                e.Handled = true;
            }
            else if(!isFloatA && isFloatB) {
                e.SortResult = 1;
                e.Handled = true;
            }
            else {
                // Values are no floats, treat them as equal.
                e.SortResult = 0;
                e.Handled = true;
            }
        }

        /// <summary>
        /// CheckedChanged fires when the physical radio button is checked and when it is unchecked.
        /// Checking multiplies each valid cell by the fullscale, and unchecking multiplies by its
        /// reciprocal: with a fullscale of 200, "0.5" becomes "100" and back. Each switch rounds to
        /// six significant digits.
        /// </summary>
        private void _RbtnPhysical_CheckedChanged(object sender, EventArgs e) {
            try {
                float scaling;
                if(_RbtnPhysical.Checked) {
                    scaling = this._Connector.Device.GetCurrentCalibInfo().FullscaleFlow;
                }
                else {
                    scaling = 1.0f / this._Connector.Device.GetCurrentCalibInfo().FullscaleFlow;
                }
                for(int row = 0; row < _DataGridSamplingPoints.Rows.Count; row++) {
                    if(CheckCellContent(row, DataColumn.MfcSetpoint) == TypeOfCellContent.ValidFloat) {
                        // Each rewritten cell raises CellValueChanged. For the row whose Setpoint
                        // box is ticked, the rescaled value is sent again in the new scaling,
                        // which is the same flow.
                        _DataGridSamplingPoints.Rows[row].Cells["MfcSetpoint"].Value = (scaling * GetFloatFromCell(row, DataColumn.MfcSetpoint)).ToString("G6", CultureInfo.InvariantCulture);
                    }
                    if(CheckCellContent(row, DataColumn.FlowReference) == TypeOfCellContent.ValidFloat) {
                        _DataGridSamplingPoints.Rows[row].Cells["FlowReference"].Value = (scaling * GetFloatFromCell(row, DataColumn.FlowReference)).ToString("G6", CultureInfo.InvariantCulture);
                    }
                }
                // The graph is rebuilt afterwards so that the axis titles and curves match the new
                // scaling.
                UpdateGraph(GetSamplingPointsFromDataGrid(false));
            }
            catch(Exception exc) {
                // An Illegal row or a failed device read stops the conversion where it is, and the
                // cells already converted keep their new values.
                MessageBox.Show(exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void _DataGrid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e) {
            // The column index is cast straight to DataColumn, relying on the column order set up
            // in the constructor.
            DataColumn column = (DataColumn)e.ColumnIndex;
            switch(column) {
            case DataColumn.SetpointActive:
                e.Cancel = false;
                break;
            case DataColumn.MfcSetpoint:
            case DataColumn.FlowReference:
                // Only non-numeric text is rejected, and Cancel keeps the user in the cell. Blank
                // input passes, so half-filled rows can occur and are dealt with in
                // GetSamplingPointsFromDataGrid.
                if(CheckCellContent(e.FormattedValue.ToString()) == TypeOfCellContent.String) {
                   MessageBox.Show("The following entered value is not a valid float:\n\n" + e.FormattedValue.ToString() + "\n\nNote to use dot and not comma for decimal point.",
                       "Illegal Number Format", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                   e.Cancel = true;
                }
                break;
            default:
                throw new Exception("FlowRecalibrationForm._DataGrid_CellValidating: Unknown DataColumn enum value.");
            }
        }

        private void _DataGridSamplingPoints_CurrentCellDirtyStateChanged(object sender, EventArgs e) {
            // Call _DataGridSamplingPoints_CellValueChanged if checkbox of SetpointActive will be modified directly.
            if((_DataGridSamplingPoints.CurrentCellAddress.X == (int)DataColumn.SetpointActive) && _DataGridSamplingPoints.IsCurrentCellDirty) {
                // A checkbox click leaves the cell dirty, and CellValueChanged would only fire
                // once the cell loses focus. Committing at once makes the setpoint follow the
                // click immediately.
                _DataGridSamplingPoints.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Handles programmatic changes as well as user edits, so it also runs during the
        /// constructor's row setup, in SetSetpointActiveCheckbox, in the scaling switch and in
        /// KeyDown.
        /// </summary>
        private void _DataGridSamplingPoints_CellValueChanged(object sender, DataGridViewCellEventArgs e) {

            DataColumn column = (DataColumn)e.ColumnIndex;
            switch(column) {
            case DataColumn.SetpointActive:
                // A tick makes this the only ticked row and then sends its MfcSetpoint in the
                // current scaling. For example, "50" in physical mode sends 50 in the physical
                // unit, and "0.25" in normalized mode sends 0.25. A blank setpoint sends nothing
                // for this row.
                if((bool)_DataGridSamplingPoints.Rows[e.RowIndex].Cells[(int)DataColumn.SetpointActive].Value) {
                    SetSetpointActiveCheckbox(e.RowIndex);
                    if(CheckCellContent(e.RowIndex, DataColumn.MfcSetpoint) == TypeOfCellContent.ValidFloat) {
                        if(_RbtnPhysical.Checked) {
                            _Connector.Device.SetSetpoint(GetFloatFromCell(e.RowIndex, DataColumn.MfcSetpoint), DataScaling.PHYSICAL_SCALING);
                        }
                        else {
                            _Connector.Device.SetSetpoint(GetFloatFromCell(e.RowIndex, DataColumn.MfcSetpoint), DataScaling.NORMALIZED);
                        }
                    }
                }
                else {
                    // Unticking leaves no row active, so setpoint 0 is sent to stop the flow.
                    SetSetpointActiveCheckbox(-1);  // This is the only posibility to clear this special single checkbox group.
                    _Connector.Device.SetSetpoint(0.0f, DataScaling.NORMALIZED);
                }
                break;
            case DataColumn.MfcSetpoint:
                // Editing the setpoint of the active row sends the new value at once; editing any
                // other row only redraws the graph.
                if(IsSetpointActive(e.RowIndex)) {
                    if(CheckCellContent(e.RowIndex, FlowRecalibrationForm.DataColumn.MfcSetpoint) == FlowRecalibrationForm.TypeOfCellContent.ValidFloat) {
                        if(_RbtnPhysical.Checked) {
                            _Connector.Device.SetSetpoint(GetFloatFromCell(e.RowIndex, FlowRecalibrationForm.DataColumn.MfcSetpoint), DataScaling.PHYSICAL_SCALING);
                        }
                        else {
                            _Connector.Device.SetSetpoint(GetFloatFromCell(e.RowIndex, FlowRecalibrationForm.DataColumn.MfcSetpoint), DataScaling.NORMALIZED);
                        }
                    }
                }
                // A half-filled row is skipped here, so the graph shows only complete rows while
                // the user is still typing.
                UpdateGraph(GetSamplingPointsFromDataGrid(false));
                break;
            case DataColumn.FlowReference:
                UpdateGraph(GetSamplingPointsFromDataGrid(false));
                break;
            default:
                throw new Exception("FlowRecalibrationForm._DataGridSamplingPoints_CellValueChanged: Unknown DataColumn enum value.");
            }
        }

        private void _DataGridSamplingPoints_KeyDown(object sender, KeyEventArgs e) {
            try {
                // KeyData includes the modifier keys, so only Delete on its own clears cells.
                if(e.KeyData == Keys.Delete) {
                    // All selected cells are cleared:
                    foreach(System.Windows.Forms.DataGridViewCell aCell in _DataGridSamplingPoints.SelectedCells) {
                        if(aCell.Value != null) {
                            switch(aCell.ColumnIndex) {
                            // Each cleared cell raises CellValueChanged: a ticked box cleared this
                            // way sends setpoint 0, and cleared text redraws the graph. Cells
                            // still holding null are skipped.
                            case (int)DataColumn.SetpointActive: aCell.Value = false; break;
                            case (int)DataColumn.MfcSetpoint: aCell.Value = string.Empty; break;
                            case (int)DataColumn.FlowReference: aCell.Value = string.Empty; break;
                            default: throw new Exception("FlowRecalibrationForm._DataGridSamplingPoints_KeyDown: unknown DataColumn enum value.");
                            }
                        }
                    }
                    // Handled stops the grid from processing the key any further.
                    e.Handled = true;
                }
            }
            catch(Exception exc) {
                MessageBox.Show(exc.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            } 
        }

        /// <summary>
        /// Generalized event handler for float text boxes with range limitations in flow recalib form.
        /// </summary>
        /// <param name="sender">Sender of event.</param>
        /// <param name="e">Event arguments with e.Cancel.</param>
        private void RecalibConditionsFloatTextboxes_Validating(object sender, System.ComponentModel.CancelEventArgs e) {
            // One Validating handler shared by all condition boxes and dispatched on the sender.
            // Each rule violation throws, and the catch below turns it into a message and Cancel =
            // true, which keeps focus in the box. A company left blank passes here; the write
            // button rejects it.
            TextBox tbx = (TextBox)sender;
            try {
                if(object.ReferenceEquals(sender, _TbxCalibCondCompany)) {
                    // Same 49-character limit that _BtnWriteToDevice_Click checks before writing.
                    if(tbx.Text.Length > 49) {
                        throw new Exception("The length of the company string is limited to 49 characters.");
                    }
                    // ToUpper makes the reserved-name check case-insensitive. The box is emptied
                    // before the throw, so the user is left in an empty box after the message.
                    if(tbx.Text.ToUpper().Contains("MELMEVAN")) {
                        tbx.Text = "";
                        throw new Exception("The recalibration company name 'Melmevan' is reserved for manufacturer, please select another name.");
                    }
                }
                else if(object.ReferenceEquals(sender, _TbxCalibCondOperator)) {
                    if(tbx.Text.Length > 49) {
                        throw new Exception("The length of the operator string is limited to 49 characters.");
                    }
                }
                else if(object.ReferenceEquals(sender, _TbxCalibCondTemp)) {
                    float dummy;
                    // Invariant parsing with a dot decimal point; temperature and inlet pressure
                    // may be negative.
                    if(!float.TryParse(tbx.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out dummy)) {
                        throw new Exception("Recalibration temperature must be a valid float.");
                    }
                }
                else if(object.ReferenceEquals(sender, _TbxCalibCondInletPressure)) {
                    float dummy;
                    if(!float.TryParse(tbx.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out dummy)) {
                        throw new Exception("Inlet pressure must be a valid float.");
                    }
                }
                else if(object.ReferenceEquals(sender, _TbxCalibCondDiffPressure) ||
                    object.ReferenceEquals(sender, _TbxCalibCondAccuracySetpoint) ||
                    object.ReferenceEquals(sender, _TbxCalibCondAccuracyFullscale)) {
                    float dummy;
                    if(!float.TryParse(tbx.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out dummy)) {
                        throw new Exception("Pressure/Accuracy information must be a valid float.");
                    }
                    // Differential pressure and both accuracies must also be non-negative, so
                    // "-0.1" is rejected while "0" passes.
                    if(dummy < 0) {
                        throw new Exception("Pressure/Accuracy information must be >= 0.0");
                    }
                }
                else if(object.ReferenceEquals(sender, _TbxCalibCondYear)) {
                    int dummy;
                    // Date parts are read with int.TryParse in the current culture, and each range
                    // is checked on its own; the combination is only checked when the write button
                    // builds the DateTime.
                    if(!int.TryParse(tbx.Text, out dummy)) {
                        throw new Exception("Year information must be a valid integer.");
                    }
                    if((dummy < 1) || (dummy > 9999)) {
                        throw new Exception("Year information must be in range [1...9999].");
                    }
                }
                else if(object.ReferenceEquals(sender, _TbxCalibCondMonth)) {
                    int dummy;
                    if(!int.TryParse(tbx.Text, out dummy)) {
                        throw new Exception("Month information must be a valid integer.");
                    }
                    if((dummy < 1) || (dummy > 12)) {
                        throw new Exception("Month information must be in range [1...12].");
                    }
                }
                else if(object.ReferenceEquals(sender, _TbxCalibCondDay)) {
                    int dummy;
                    if(!int.TryParse(tbx.Text, out dummy)) {
                        throw new Exception("Day information must be a valid integer.");
                    }
                    if((dummy < 1) || (dummy > 31)) {
                        throw new Exception("Day information must be in range [1...31].");
                    }
                }
                else if(object.ReferenceEquals(sender, _TbxCalibCondHour)) {
                    int dummy;
                    if(!int.TryParse(tbx.Text, out dummy)) {
                        throw new Exception("Hour information must be a valid integer.");
                    }
                    if((dummy < 00) || (dummy > 23)) {
                        throw new Exception("Hour information must be in range [0...23].");
                    }
                }
                else if(object.ReferenceEquals(sender, _TbxCalibCondMinute)) {
                    int dummy;
                    if(!int.TryParse(tbx.Text, out dummy)) {
                        throw new Exception("Minute information must be a valid integer.");
                    }
                    if((dummy < 00) || (dummy > 59)) {
                        throw new Exception("Minute information must be in range [0...59].");
                    }
                }
                else {
                    // An unhandled box shows this message but is not cancelled, so focus can still
                    // leave it.
                    MessageBox.Show("FlowRecalibrationForm.RecalibConditionsFloatTextboxes_Validating: this textbox object is not yet handled in the function.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            catch(Exception exc) {
                MessageBox.Show(exc.Message, "Illegal Entry", MessageBoxButtons.OK, MessageBoxIcon.Error);
                e.Cancel = true;
                return;
            }
            e.Cancel = false;
        }
        /// <summary>
        /// Click event for Link init cal "Now" text.
        /// </summary>
        /// <param name="sender">Sender of event.</param>
        /// <param name="e">Event arguments.</param>
        private void _LnkInitCalSetNow_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            // Uses local time. Setting Text does not raise Validating, and the values are always
            // in range anyway.
            DateTime dateTimeNow = DateTime.Now;
            _TbxCalibCondYear.Text = dateTimeNow.Year.ToString();
            _TbxCalibCondMonth.Text = dateTimeNow.Month.ToString();
            _TbxCalibCondDay.Text = dateTimeNow.Day.ToString();
            _TbxCalibCondHour.Text = dateTimeNow.Hour.ToString();
            _TbxCalibCondMinute.Text = dateTimeNow.Minute.ToString();
        }

        /// <summary>
        /// Disposing components also disposes every measure timer created in StartMeasureUpdate.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls and hooks the event handlers, so cell assignments made later in the
        /// constructor already reach CellValueChanged. The physical radio button is checked before
        /// its CheckedChanged handler is attached, so no scaling conversion runs at startup. The
        /// form has no ControlBox and stays TopMost.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label label1;
            System.Windows.Forms.Label label2;
            System.Windows.Forms.Label label3;
            System.Windows.Forms.Label label4;
            System.Windows.Forms.Label label5;
            System.Windows.Forms.Label label6;
            System.Windows.Forms.Label label7;
            System.Windows.Forms.Label lblCompany;
            System.Windows.Forms.Label label9;
            System.Windows.Forms.Label label8;
            System.Windows.Forms.Label label13;
            System.Windows.Forms.Label label14;
            System.Windows.Forms.Label label10;
            System.Windows.Forms.Label label12;
            System.Windows.Forms.Label label16;
            System.Windows.Forms.Label label17;
            System.Windows.Forms.Label label18;
            System.Windows.Forms.Label label11;
            System.Windows.Forms.Label label19;
            System.Windows.Forms.Label label21;
            System.Windows.Forms.Label label22;
            System.Windows.Forms.Label label23;
            System.Windows.Forms.Label label20;
            this._LblFlashLocation = new System.Windows.Forms.Label();
            this._LblMediumUnit = new System.Windows.Forms.Label();
            this._LblFullscaleFlow = new System.Windows.Forms.Label();
            this._LblGasName = new System.Windows.Forms.Label();
            this._LblGasId = new System.Windows.Forms.Label();
            this._BtnWriteToDevice = new System.Windows.Forms.Button();
            this._BtnClose = new System.Windows.Forms.Button();
            this._DataGridSamplingPoints = new System.Windows.Forms.DataGridView();
            this._SplitContainerSamplingPoints = new System.Windows.Forms.SplitContainer();
            this._GraphSamplingPoints = new ZedGraph.ZedGraphControl();
            this._LblLutState = new System.Windows.Forms.Label();
            this._GbxSamplingPoints = new System.Windows.Forms.GroupBox();
            this._GbxCalibInfo = new System.Windows.Forms.GroupBox();
            this._GbxFlowValueScaling = new System.Windows.Forms.GroupBox();
            this._RbtnNormalized = new System.Windows.Forms.RadioButton();
            this._RbtnPhysical = new System.Windows.Forms.RadioButton();
            this._GbxCurrentSetpointAndFlow = new System.Windows.Forms.GroupBox();
            this._LblCurrentMeasuredFlowLable = new System.Windows.Forms.Label();
            this._LblCurrentSetpointUnit = new System.Windows.Forms.Label();
            this._LblCurrentMeasuredFlow = new System.Windows.Forms.Label();
            this._LblCurrentSetpoint = new System.Windows.Forms.Label();
            this._TbxCalibCondCompany = new System.Windows.Forms.TextBox();
            this._TbxCalibCondOperator = new System.Windows.Forms.TextBox();
            this._TbxCalibCondTemp = new System.Windows.Forms.TextBox();
            this._TbxCalibCondInletPressure = new System.Windows.Forms.TextBox();
            this._TbxCalibCondDiffPressure = new System.Windows.Forms.TextBox();
            this._TbxCalibCondAccuracySetpoint = new System.Windows.Forms.TextBox();
            this._TbxCalibCondAccuracyFullscale = new System.Windows.Forms.TextBox();
            this._GbxRecalibrationConditions = new System.Windows.Forms.GroupBox();
            this._CbxInitCalRealGas = new System.Windows.Forms.CheckBox();
            this._LnkInitCalSetNow = new System.Windows.Forms.LinkLabel();
            this._TbxCalibCondMinute = new System.Windows.Forms.TextBox();
            this._TbxCalibCondHour = new System.Windows.Forms.TextBox();
            this._TbxCalibCondDay = new System.Windows.Forms.TextBox();
            this._TbxCalibCondMonth = new System.Windows.Forms.TextBox();
            this._TbxCalibCondYear = new System.Windows.Forms.TextBox();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            lblCompany = new System.Windows.Forms.Label();
            label9 = new System.Windows.Forms.Label();
            label8 = new System.Windows.Forms.Label();
            label13 = new System.Windows.Forms.Label();
            label14 = new System.Windows.Forms.Label();
            label10 = new System.Windows.Forms.Label();
            label12 = new System.Windows.Forms.Label();
            label16 = new System.Windows.Forms.Label();
            label17 = new System.Windows.Forms.Label();
            label18 = new System.Windows.Forms.Label();
            label11 = new System.Windows.Forms.Label();
            label19 = new System.Windows.Forms.Label();
            label21 = new System.Windows.Forms.Label();
            label22 = new System.Windows.Forms.Label();
            label23 = new System.Windows.Forms.Label();
            label20 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this._DataGridSamplingPoints)).BeginInit();
            this._SplitContainerSamplingPoints.Panel1.SuspendLayout();
            this._SplitContainerSamplingPoints.Panel2.SuspendLayout();
            this._SplitContainerSamplingPoints.SuspendLayout();
            this._GbxSamplingPoints.SuspendLayout();
            this._GbxCalibInfo.SuspendLayout();
            this._GbxFlowValueScaling.SuspendLayout();
            this._GbxCurrentSetpointAndFlow.SuspendLayout();
            this._GbxRecalibrationConditions.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label1.Location = new System.Drawing.Point(6, 18);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(43, 13);
            label1.TabIndex = 0;
            label1.Text = "Gas ID:";
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label2.Location = new System.Drawing.Point(6, 34);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(60, 13);
            label2.TabIndex = 1;
            label2.Text = "Gas Name:";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label3.Location = new System.Drawing.Point(6, 50);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(76, 13);
            label3.TabIndex = 2;
            label3.Text = "Fullscale Flow:";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label4.Location = new System.Drawing.Point(6, 66);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(69, 13);
            label4.TabIndex = 3;
            label4.Text = "Medium Unit:";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label5.Location = new System.Drawing.Point(6, 82);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(90, 13);
            label5.TabIndex = 4;
            label5.Text = "Location in Flash:";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label6.Location = new System.Drawing.Point(4, 19);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(92, 24);
            label6.TabIndex = 1;
            label6.Text = "Setpoint:";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label7.Location = new System.Drawing.Point(4, 49);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(160, 24);
            label7.TabIndex = 2;
            label7.Text = "Measured Flow:";
            // 
            // lblCompany
            // 
            lblCompany.AutoSize = true;
            lblCompany.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            lblCompany.Location = new System.Drawing.Point(6, 16);
            lblCompany.Name = "label9";
            lblCompany.Size = new System.Drawing.Size(45, 12);
            lblCompany.TabIndex = 27;
            lblCompany.Text = "Company";
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label9.Location = new System.Drawing.Point(126, 16);
            label9.Name = "label8";
            label9.Size = new System.Drawing.Size(41, 12);
            label9.TabIndex = 28;
            label9.Text = "Operator";
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label8.Location = new System.Drawing.Point(6, 52);
            label8.Name = "label13";
            label8.Size = new System.Drawing.Size(76, 12);
            label8.TabIndex = 39;
            label8.Text = "Temperature [°C]";
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label13.Location = new System.Drawing.Point(358, 50);
            label13.Name = "label14";
            label13.Size = new System.Drawing.Size(49, 12);
            label13.TabIndex = 44;
            label13.Text = "Inlet (abs.)";
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label14.Location = new System.Drawing.Point(424, 50);
            label14.Name = "label10";
            label14.Size = new System.Drawing.Size(54, 12);
            label14.TabIndex = 45;
            label14.Text = "Diff. (in-out)";
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label10.Location = new System.Drawing.Point(280, 66);
            label10.Name = "label12";
            label10.Size = new System.Drawing.Size(63, 12);
            label10.TabIndex = 47;
            label10.Text = "Pressure [bar]";
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label12.Location = new System.Drawing.Point(358, 14);
            label12.Name = "label16";
            label12.Size = new System.Drawing.Size(49, 12);
            label12.TabIndex = 50;
            label12.Text = "of Setpoint";
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label16.Location = new System.Drawing.Point(424, 14);
            label16.Name = "label17";
            label16.Size = new System.Drawing.Size(52, 12);
            label16.TabIndex = 51;
            label16.Text = "of Fullscale";
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label17.Location = new System.Drawing.Point(280, 30);
            label17.Name = "label18";
            label17.Size = new System.Drawing.Size(61, 12);
            label17.TabIndex = 52;
            label17.Text = "Accuracy [%]";
            // 
            // label18
            // 
            label18.AutoSize = true;
            label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label18.Location = new System.Drawing.Point(147, 88);
            label18.Name = "label11";
            label18.Size = new System.Drawing.Size(34, 12);
            label18.TabIndex = 86;
            label18.Text = "Minute";
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label11.Location = new System.Drawing.Point(115, 88);
            label11.Name = "label19";
            label11.Size = new System.Drawing.Size(25, 12);
            label11.TabIndex = 85;
            label11.Text = "Hour";
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label19.Location = new System.Drawing.Point(72, 88);
            label19.Name = "label21";
            label19.Size = new System.Drawing.Size(22, 12);
            label19.TabIndex = 84;
            label19.Text = "Day";
            // 
            // label21
            // 
            label21.AutoSize = true;
            label21.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label21.Location = new System.Drawing.Point(38, 88);
            label21.Name = "label22";
            label21.Size = new System.Drawing.Size(32, 12);
            label21.TabIndex = 83;
            label21.Text = "Month";
            // 
            // label22
            // 
            label22.AutoSize = true;
            label22.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label22.Location = new System.Drawing.Point(6, 88);
            label22.Name = "label23";
            label22.Size = new System.Drawing.Size(23, 12);
            label22.TabIndex = 82;
            label22.Text = "Year";
            // 
            // label23
            // 
            label23.AutoSize = true;
            label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label23.Location = new System.Drawing.Point(280, 102);
            label23.Name = "label20";
            label23.Size = new System.Drawing.Size(178, 12);
            label23.TabIndex = 89;
            label23.Text = "Calibrated with process Gas (check = yes)";
            // 
            // _LblFlashLocation
            // 
            this._LblFlashLocation.AutoSize = true;
            this._LblFlashLocation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._LblFlashLocation.Location = new System.Drawing.Point(97, 82);
            this._LblFlashLocation.Name = "_LblFlashLocation";
            this._LblFlashLocation.Size = new System.Drawing.Size(10, 13);
            this._LblFlashLocation.TabIndex = 9;
            this._LblFlashLocation.Text = "-";
            // 
            // _LblMediumUnit
            // 
            this._LblMediumUnit.AutoSize = true;
            this._LblMediumUnit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._LblMediumUnit.Location = new System.Drawing.Point(97, 66);
            this._LblMediumUnit.Name = "_LblMediumUnit";
            this._LblMediumUnit.Size = new System.Drawing.Size(10, 13);
            this._LblMediumUnit.TabIndex = 8;
            this._LblMediumUnit.Text = "-";
            // 
            // _LblFullscaleFlow
            // 
            this._LblFullscaleFlow.AutoSize = true;
            this._LblFullscaleFlow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._LblFullscaleFlow.Location = new System.Drawing.Point(97, 50);
            this._LblFullscaleFlow.Name = "_LblFullscaleFlow";
            this._LblFullscaleFlow.Size = new System.Drawing.Size(10, 13);
            this._LblFullscaleFlow.TabIndex = 7;
            this._LblFullscaleFlow.Text = "-";
            // 
            // _LblGasName
            // 
            this._LblGasName.AutoSize = true;
            this._LblGasName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._LblGasName.Location = new System.Drawing.Point(97, 34);
            this._LblGasName.Name = "_LblGasName";
            this._LblGasName.Size = new System.Drawing.Size(10, 13);
            this._LblGasName.TabIndex = 6;
            this._LblGasName.Text = "-";
            // 
            // _LblGasId
            // 
            this._LblGasId.AutoSize = true;
            this._LblGasId.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._LblGasId.Location = new System.Drawing.Point(97, 18);
            this._LblGasId.Name = "_LblGasId";
            this._LblGasId.Size = new System.Drawing.Size(10, 13);
            this._LblGasId.TabIndex = 5;
            this._LblGasId.Text = "-";
            // 
            // _BtnWriteToDevice
            // 
            this._BtnWriteToDevice.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._BtnWriteToDevice.Location = new System.Drawing.Point(729, 632);
            this._BtnWriteToDevice.Name = "_BtnWriteToDevice";
            this._BtnWriteToDevice.Size = new System.Drawing.Size(121, 34);
            this._BtnWriteToDevice.TabIndex = 13;
            this._BtnWriteToDevice.Text = "Write Data to Device and enable Correction";
            this._BtnWriteToDevice.UseVisualStyleBackColor = true;
            this._BtnWriteToDevice.Click += new System.EventHandler(this._BtnWriteToDevice_Click);
            // 
            // _BtnClose
            // 
            this._BtnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._BtnClose.Location = new System.Drawing.Point(729, 673);
            this._BtnClose.Name = "_BtnClose";
            this._BtnClose.Size = new System.Drawing.Size(121, 34);
            this._BtnClose.TabIndex = 14;
            this._BtnClose.Text = "Close";
            this._BtnClose.UseVisualStyleBackColor = true;
            this._BtnClose.Click += new System.EventHandler(this._BtnClose_Click);
            // 
            // _DataGridSamplingPoints
            // 
            this._DataGridSamplingPoints.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._DataGridSamplingPoints.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._DataGridSamplingPoints.Location = new System.Drawing.Point(3, 0);
            this._DataGridSamplingPoints.Name = "_DataGridSamplingPoints";
            this._DataGridSamplingPoints.Size = new System.Drawing.Size(270, 397);
            this._DataGridSamplingPoints.TabIndex = 3;
            this._DataGridSamplingPoints.TabStop = false;
            this._DataGridSamplingPoints.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this._DataGridSamplingPoints_CellValueChanged);
            this._DataGridSamplingPoints.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this._DataGrid_SortCompare);
            this._DataGridSamplingPoints.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this._DataGrid_CellValidating);
            this._DataGridSamplingPoints.CurrentCellDirtyStateChanged += new System.EventHandler(this._DataGridSamplingPoints_CurrentCellDirtyStateChanged);
            this._DataGridSamplingPoints.KeyDown += new System.Windows.Forms.KeyEventHandler(this._DataGridSamplingPoints_KeyDown);
            // 
            // _SplitContainerSamplingPoints
            // 
            this._SplitContainerSamplingPoints.Dock = System.Windows.Forms.DockStyle.Fill;
            this._SplitContainerSamplingPoints.Location = new System.Drawing.Point(3, 16);
            this._SplitContainerSamplingPoints.Name = "_SplitContainerSamplingPoints";
            // 
            // _SplitContainerSamplingPoints.Panel1
            // 
            this._SplitContainerSamplingPoints.Panel1.Controls.Add(this._GraphSamplingPoints);
            // 
            // _SplitContainerSamplingPoints.Panel2
            // 
            this._SplitContainerSamplingPoints.Panel2.Controls.Add(this._LblLutState);
            this._SplitContainerSamplingPoints.Panel2.Controls.Add(this._DataGridSamplingPoints);
            this._SplitContainerSamplingPoints.Size = new System.Drawing.Size(840, 464);
            this._SplitContainerSamplingPoints.SplitterDistance = 560;
            this._SplitContainerSamplingPoints.TabIndex = 4;
            this._SplitContainerSamplingPoints.TabStop = false;
            // 
            // _GraphSamplingPoints
            // 
            this._GraphSamplingPoints.Dock = System.Windows.Forms.DockStyle.Fill;
            this._GraphSamplingPoints.Location = new System.Drawing.Point(0, 0);
            this._GraphSamplingPoints.Name = "_GraphSamplingPoints";
            this._GraphSamplingPoints.ScrollGrace = 0;
            this._GraphSamplingPoints.ScrollMaxX = 0;
            this._GraphSamplingPoints.ScrollMaxY = 0;
            this._GraphSamplingPoints.ScrollMaxY2 = 0;
            this._GraphSamplingPoints.ScrollMinX = 0;
            this._GraphSamplingPoints.ScrollMinY = 0;
            this._GraphSamplingPoints.ScrollMinY2 = 0;
            this._GraphSamplingPoints.Size = new System.Drawing.Size(560, 464);
            this._GraphSamplingPoints.TabIndex = 0;
            this._GraphSamplingPoints.TabStop = false;
            // 
            // _LblLutState
            // 
            this._LblLutState.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._LblLutState.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._LblLutState.Location = new System.Drawing.Point(3, 400);
            this._LblLutState.Name = "_LblLutState";
            this._LblLutState.Size = new System.Drawing.Size(270, 64);
            this._LblLutState.TabIndex = 4;
            this._LblLutState.Text = "-";
            this._LblLutState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _GbxSamplingPoints
            // 
            this._GbxSamplingPoints.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._GbxSamplingPoints.Controls.Add(this._SplitContainerSamplingPoints);
            this._GbxSamplingPoints.Location = new System.Drawing.Point(7, 138);
            this._GbxSamplingPoints.Name = "_GbxSamplingPoints";
            this._GbxSamplingPoints.Size = new System.Drawing.Size(846, 483);
            this._GbxSamplingPoints.TabIndex = 5;
            this._GbxSamplingPoints.TabStop = false;
            this._GbxSamplingPoints.Text = "Sampling Points";
            // 
            // _GbxCalibInfo
            // 
            this._GbxCalibInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._GbxCalibInfo.Controls.Add(this._LblFlashLocation);
            this._GbxCalibInfo.Controls.Add(this._LblMediumUnit);
            this._GbxCalibInfo.Controls.Add(this._LblFullscaleFlow);
            this._GbxCalibInfo.Controls.Add(this._LblGasName);
            this._GbxCalibInfo.Controls.Add(this._LblGasId);
            this._GbxCalibInfo.Controls.Add(label5);
            this._GbxCalibInfo.Controls.Add(label4);
            this._GbxCalibInfo.Controls.Add(label3);
            this._GbxCalibInfo.Controls.Add(label2);
            this._GbxCalibInfo.Controls.Add(label1);
            this._GbxCalibInfo.Location = new System.Drawing.Point(7, 7);
            this._GbxCalibInfo.Name = "_GbxCalibInfo";
            this._GbxCalibInfo.Size = new System.Drawing.Size(351, 125);
            this._GbxCalibInfo.TabIndex = 6;
            this._GbxCalibInfo.TabStop = false;
            this._GbxCalibInfo.Text = "Calibration Information";
            // 
            // _GbxFlowValueScaling
            // 
            this._GbxFlowValueScaling.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this._GbxFlowValueScaling.Controls.Add(this._RbtnNormalized);
            this._GbxFlowValueScaling.Controls.Add(this._RbtnPhysical);
            this._GbxFlowValueScaling.Location = new System.Drawing.Point(577, 627);
            this._GbxFlowValueScaling.Name = "_GbxFlowValueScaling";
            this._GbxFlowValueScaling.Size = new System.Drawing.Size(146, 80);
            this._GbxFlowValueScaling.TabIndex = 7;
            this._GbxFlowValueScaling.TabStop = false;
            this._GbxFlowValueScaling.Text = "Flow Value Scaling";
            // 
            // _RbtnNormalized
            // 
            this._RbtnNormalized.AutoSize = true;
            this._RbtnNormalized.Location = new System.Drawing.Point(9, 49);
            this._RbtnNormalized.Name = "_RbtnNormalized";
            this._RbtnNormalized.Size = new System.Drawing.Size(113, 17);
            this._RbtnNormalized.TabIndex = 2;
            this._RbtnNormalized.Text = "Normalized [0 ... 1]";
            this._RbtnNormalized.UseVisualStyleBackColor = true;
            // 
            // _RbtnPhysical
            // 
            this._RbtnPhysical.AutoSize = true;
            this._RbtnPhysical.Checked = true;
            this._RbtnPhysical.Location = new System.Drawing.Point(9, 25);
            this._RbtnPhysical.Name = "_RbtnPhysical";
            this._RbtnPhysical.Size = new System.Drawing.Size(135, 17);
            this._RbtnPhysical.TabIndex = 1;
            this._RbtnPhysical.TabStop = true;
            this._RbtnPhysical.Text = "Physical [0 ... Fullscale]";
            this._RbtnPhysical.UseVisualStyleBackColor = true;
            this._RbtnPhysical.CheckedChanged += new System.EventHandler(this._RbtnPhysical_CheckedChanged);
            // 
            // _GbxCurrentSetpointAndFlow
            // 
            this._GbxCurrentSetpointAndFlow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._GbxCurrentSetpointAndFlow.Controls.Add(this._LblCurrentMeasuredFlowLable);
            this._GbxCurrentSetpointAndFlow.Controls.Add(this._LblCurrentSetpointUnit);
            this._GbxCurrentSetpointAndFlow.Controls.Add(this._LblCurrentMeasuredFlow);
            this._GbxCurrentSetpointAndFlow.Controls.Add(this._LblCurrentSetpoint);
            this._GbxCurrentSetpointAndFlow.Controls.Add(label7);
            this._GbxCurrentSetpointAndFlow.Controls.Add(label6);
            this._GbxCurrentSetpointAndFlow.Location = new System.Drawing.Point(7, 627);
            this._GbxCurrentSetpointAndFlow.Name = "_GbxCurrentSetpointAndFlow";
            this._GbxCurrentSetpointAndFlow.Size = new System.Drawing.Size(564, 80);
            this._GbxCurrentSetpointAndFlow.TabIndex = 8;
            this._GbxCurrentSetpointAndFlow.TabStop = false;
            this._GbxCurrentSetpointAndFlow.Text = "Current Setpoint and Measured Flow";
            // 
            // _LblCurrentMeasuredFlowLable
            // 
            this._LblCurrentMeasuredFlowLable.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._LblCurrentMeasuredFlowLable.Location = new System.Drawing.Point(292, 49);
            this._LblCurrentMeasuredFlowLable.Name = "_LblCurrentMeasuredFlowLable";
            this._LblCurrentMeasuredFlowLable.Size = new System.Drawing.Size(155, 25);
            this._LblCurrentMeasuredFlowLable.TabIndex = 6;
            this._LblCurrentMeasuredFlowLable.Text = "sccm";
            // 
            // _LblCurrentSetpointUnit
            // 
            this._LblCurrentSetpointUnit.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._LblCurrentSetpointUnit.Location = new System.Drawing.Point(292, 19);
            this._LblCurrentSetpointUnit.Name = "_LblCurrentSetpointUnit";
            this._LblCurrentSetpointUnit.Size = new System.Drawing.Size(155, 25);
            this._LblCurrentSetpointUnit.TabIndex = 5;
            this._LblCurrentSetpointUnit.Text = "sccm";
            // 
            // _LblCurrentMeasuredFlow
            // 
            this._LblCurrentMeasuredFlow.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._LblCurrentMeasuredFlow.Location = new System.Drawing.Point(172, 49);
            this._LblCurrentMeasuredFlow.Name = "_LblCurrentMeasuredFlow";
            this._LblCurrentMeasuredFlow.Size = new System.Drawing.Size(114, 25);
            this._LblCurrentMeasuredFlow.TabIndex = 4;
            this._LblCurrentMeasuredFlow.Text = "0.000";
            this._LblCurrentMeasuredFlow.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _LblCurrentSetpoint
            // 
            this._LblCurrentSetpoint.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._LblCurrentSetpoint.Location = new System.Drawing.Point(172, 19);
            this._LblCurrentSetpoint.Name = "_LblCurrentSetpoint";
            this._LblCurrentSetpoint.Size = new System.Drawing.Size(114, 25);
            this._LblCurrentSetpoint.TabIndex = 3;
            this._LblCurrentSetpoint.Text = "10.0000";
            this._LblCurrentSetpoint.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _TbxCalibCondCompany
            // 
            this._TbxCalibCondCompany.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._TbxCalibCondCompany.Location = new System.Drawing.Point(8, 27);
            this._TbxCalibCondCompany.Name = "_TbxCalibCondCompany";
            this._TbxCalibCondCompany.Size = new System.Drawing.Size(112, 18);
            this._TbxCalibCondCompany.TabIndex = 1;
            this._TbxCalibCondCompany.Validating += new System.ComponentModel.CancelEventHandler(this.RecalibConditionsFloatTextboxes_Validating);
            // 
            // _TbxCalibCondOperator
            // 
            this._TbxCalibCondOperator.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._TbxCalibCondOperator.Location = new System.Drawing.Point(126, 27);
            this._TbxCalibCondOperator.Name = "_TbxCalibCondOperator";
            this._TbxCalibCondOperator.Size = new System.Drawing.Size(105, 18);
            this._TbxCalibCondOperator.TabIndex = 2;
            this._TbxCalibCondOperator.Validating += new System.ComponentModel.CancelEventHandler(this.RecalibConditionsFloatTextboxes_Validating);
            // 
            // _TbxCalibCondTemp
            // 
            this._TbxCalibCondTemp.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._TbxCalibCondTemp.Location = new System.Drawing.Point(8, 65);
            this._TbxCalibCondTemp.Name = "_TbxCalibCondTemp";
            this._TbxCalibCondTemp.Size = new System.Drawing.Size(112, 18);
            this._TbxCalibCondTemp.TabIndex = 3;
            this._TbxCalibCondTemp.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._TbxCalibCondTemp.Validating += new System.ComponentModel.CancelEventHandler(this.RecalibConditionsFloatTextboxes_Validating);
            // 
            // _TbxCalibCondInletPressure
            // 
            this._TbxCalibCondInletPressure.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._TbxCalibCondInletPressure.Location = new System.Drawing.Point(360, 63);
            this._TbxCalibCondInletPressure.Name = "_TbxCalibCondInletPressure";
            this._TbxCalibCondInletPressure.Size = new System.Drawing.Size(49, 18);
            this._TbxCalibCondInletPressure.TabIndex = 11;
            this._TbxCalibCondInletPressure.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._TbxCalibCondInletPressure.Validating += new System.ComponentModel.CancelEventHandler(this.RecalibConditionsFloatTextboxes_Validating);
            // 
            // _TbxCalibCondDiffPressure
            // 
            this._TbxCalibCondDiffPressure.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._TbxCalibCondDiffPressure.Location = new System.Drawing.Point(426, 63);
            this._TbxCalibCondDiffPressure.Name = "_TbxCalibCondDiffPressure";
            this._TbxCalibCondDiffPressure.Size = new System.Drawing.Size(49, 18);
            this._TbxCalibCondDiffPressure.TabIndex = 12;
            this._TbxCalibCondDiffPressure.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._TbxCalibCondDiffPressure.Validating += new System.ComponentModel.CancelEventHandler(this.RecalibConditionsFloatTextboxes_Validating);
            // 
            // _TbxCalibCondAccuracySetpoint
            // 
            this._TbxCalibCondAccuracySetpoint.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._TbxCalibCondAccuracySetpoint.Location = new System.Drawing.Point(360, 27);
            this._TbxCalibCondAccuracySetpoint.Name = "_TbxCalibCondAccuracySetpoint";
            this._TbxCalibCondAccuracySetpoint.Size = new System.Drawing.Size(49, 18);
            this._TbxCalibCondAccuracySetpoint.TabIndex = 9;
            this._TbxCalibCondAccuracySetpoint.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._TbxCalibCondAccuracySetpoint.Validating += new System.ComponentModel.CancelEventHandler(this.RecalibConditionsFloatTextboxes_Validating);
            // 
            // _TbxCalibCondAccuracyFullscale
            // 
            this._TbxCalibCondAccuracyFullscale.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._TbxCalibCondAccuracyFullscale.Location = new System.Drawing.Point(426, 27);
            this._TbxCalibCondAccuracyFullscale.Name = "_TbxCalibCondAccuracyFullscale";
            this._TbxCalibCondAccuracyFullscale.Size = new System.Drawing.Size(49, 18);
            this._TbxCalibCondAccuracyFullscale.TabIndex = 10;
            this._TbxCalibCondAccuracyFullscale.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._TbxCalibCondAccuracyFullscale.Validating += new System.ComponentModel.CancelEventHandler(this.RecalibConditionsFloatTextboxes_Validating);
            // 
            // _GbxRecalibrationConditions
            // 
            this._GbxRecalibrationConditions.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._GbxRecalibrationConditions.Controls.Add(label23);
            this._GbxRecalibrationConditions.Controls.Add(this._CbxInitCalRealGas);
            this._GbxRecalibrationConditions.Controls.Add(this._LnkInitCalSetNow);
            this._GbxRecalibrationConditions.Controls.Add(this._TbxCalibCondMinute);
            this._GbxRecalibrationConditions.Controls.Add(label18);
            this._GbxRecalibrationConditions.Controls.Add(this._TbxCalibCondHour);
            this._GbxRecalibrationConditions.Controls.Add(label11);
            this._GbxRecalibrationConditions.Controls.Add(this._TbxCalibCondDay);
            this._GbxRecalibrationConditions.Controls.Add(label19);
            this._GbxRecalibrationConditions.Controls.Add(this._TbxCalibCondMonth);
            this._GbxRecalibrationConditions.Controls.Add(label21);
            this._GbxRecalibrationConditions.Controls.Add(this._TbxCalibCondYear);
            this._GbxRecalibrationConditions.Controls.Add(label22);
            this._GbxRecalibrationConditions.Controls.Add(label17);
            this._GbxRecalibrationConditions.Controls.Add(this._TbxCalibCondAccuracyFullscale);
            this._GbxRecalibrationConditions.Controls.Add(label16);
            this._GbxRecalibrationConditions.Controls.Add(this._TbxCalibCondAccuracySetpoint);
            this._GbxRecalibrationConditions.Controls.Add(label12);
            this._GbxRecalibrationConditions.Controls.Add(label10);
            this._GbxRecalibrationConditions.Controls.Add(this._TbxCalibCondDiffPressure);
            this._GbxRecalibrationConditions.Controls.Add(label14);
            this._GbxRecalibrationConditions.Controls.Add(this._TbxCalibCondInletPressure);
            this._GbxRecalibrationConditions.Controls.Add(label13);
            this._GbxRecalibrationConditions.Controls.Add(this._TbxCalibCondTemp);
            this._GbxRecalibrationConditions.Controls.Add(label8);
            this._GbxRecalibrationConditions.Controls.Add(this._TbxCalibCondOperator);
            this._GbxRecalibrationConditions.Controls.Add(label9);
            this._GbxRecalibrationConditions.Controls.Add(this._TbxCalibCondCompany);
            this._GbxRecalibrationConditions.Controls.Add(lblCompany);
            this._GbxRecalibrationConditions.Location = new System.Drawing.Point(364, 7);
            this._GbxRecalibrationConditions.Name = "_GbxRecalibrationConditions";
            this._GbxRecalibrationConditions.Size = new System.Drawing.Size(489, 125);
            this._GbxRecalibrationConditions.TabIndex = 9;
            this._GbxRecalibrationConditions.TabStop = false;
            this._GbxRecalibrationConditions.Text = "Recalibration Conditions";
            // 
            // _CbxInitCalRealGas
            // 
            this._CbxInitCalRealGas.AutoSize = true;
            this._CbxInitCalRealGas.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._CbxInitCalRealGas.Location = new System.Drawing.Point(460, 102);
            this._CbxInitCalRealGas.Name = "_CbxInitCalRealGas";
            this._CbxInitCalRealGas.Size = new System.Drawing.Size(15, 14);
            this._CbxInitCalRealGas.TabIndex = 88;
            this._CbxInitCalRealGas.TabStop = false;
            this._CbxInitCalRealGas.UseVisualStyleBackColor = true;
            // 
            // _LnkInitCalSetNow
            // 
            this._LnkInitCalSetNow.AutoSize = true;
            this._LnkInitCalSetNow.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._LnkInitCalSetNow.Location = new System.Drawing.Point(183, 104);
            this._LnkInitCalSetNow.Name = "_LnkInitCalSetNow";
            this._LnkInitCalSetNow.Size = new System.Drawing.Size(25, 12);
            this._LnkInitCalSetNow.TabIndex = 87;
            this._LnkInitCalSetNow.TabStop = true;
            this._LnkInitCalSetNow.Text = "Now";
            this._LnkInitCalSetNow.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this._LnkInitCalSetNow_LinkClicked);
            // 
            // _TbxCalibCondMinute
            // 
            this._TbxCalibCondMinute.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._TbxCalibCondMinute.Location = new System.Drawing.Point(149, 101);
            this._TbxCalibCondMinute.Name = "_TbxCalibCondMinute";
            this._TbxCalibCondMinute.Size = new System.Drawing.Size(28, 18);
            this._TbxCalibCondMinute.TabIndex = 8;
            this._TbxCalibCondMinute.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._TbxCalibCondMinute.Validating += new System.ComponentModel.CancelEventHandler(this.RecalibConditionsFloatTextboxes_Validating);
            // 
            // _TbxCalibCondHour
            // 
            this._TbxCalibCondHour.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._TbxCalibCondHour.Location = new System.Drawing.Point(117, 101);
            this._TbxCalibCondHour.Name = "_TbxCalibCondHour";
            this._TbxCalibCondHour.Size = new System.Drawing.Size(28, 18);
            this._TbxCalibCondHour.TabIndex = 7;
            this._TbxCalibCondHour.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._TbxCalibCondHour.Validating += new System.ComponentModel.CancelEventHandler(this.RecalibConditionsFloatTextboxes_Validating);
            // 
            // _TbxCalibCondDay
            // 
            this._TbxCalibCondDay.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._TbxCalibCondDay.Location = new System.Drawing.Point(75, 101);
            this._TbxCalibCondDay.Name = "_TbxCalibCondDay";
            this._TbxCalibCondDay.Size = new System.Drawing.Size(28, 18);
            this._TbxCalibCondDay.TabIndex = 6;
            this._TbxCalibCondDay.Tag = "";
            this._TbxCalibCondDay.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._TbxCalibCondDay.Validating += new System.ComponentModel.CancelEventHandler(this.RecalibConditionsFloatTextboxes_Validating);
            // 
            // _TbxCalibCondMonth
            // 
            this._TbxCalibCondMonth.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._TbxCalibCondMonth.Location = new System.Drawing.Point(40, 101);
            this._TbxCalibCondMonth.Name = "_TbxCalibCondMonth";
            this._TbxCalibCondMonth.Size = new System.Drawing.Size(28, 18);
            this._TbxCalibCondMonth.TabIndex = 5;
            this._TbxCalibCondMonth.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._TbxCalibCondMonth.Validating += new System.ComponentModel.CancelEventHandler(this.RecalibConditionsFloatTextboxes_Validating);
            // 
            // _TbxCalibCondYear
            // 
            this._TbxCalibCondYear.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._TbxCalibCondYear.Location = new System.Drawing.Point(8, 101);
            this._TbxCalibCondYear.Name = "_TbxCalibCondYear";
            this._TbxCalibCondYear.Size = new System.Drawing.Size(28, 18);
            this._TbxCalibCondYear.TabIndex = 4;
            this._TbxCalibCondYear.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this._TbxCalibCondYear.Validating += new System.ComponentModel.CancelEventHandler(this.RecalibConditionsFloatTextboxes_Validating);
            // 
            // FlowRecalibrationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(865, 719);
            this.ControlBox = false;
            this.Controls.Add(this._GbxFlowValueScaling);
            this.Controls.Add(this._GbxRecalibrationConditions);
            this.Controls.Add(this._BtnClose);
            this.Controls.Add(this._BtnWriteToDevice);
            this.Controls.Add(this._GbxCurrentSetpointAndFlow);
            this.Controls.Add(this._GbxCalibInfo);
            this.Controls.Add(this._GbxSamplingPoints);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.Name = "FlowRecalibrationForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Flow Recalibration";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this._DataGridSamplingPoints)).EndInit();
            this._SplitContainerSamplingPoints.Panel1.ResumeLayout(false);
            this._SplitContainerSamplingPoints.Panel2.ResumeLayout(false);
            this._SplitContainerSamplingPoints.ResumeLayout(false);
            this._GbxSamplingPoints.ResumeLayout(false);
            this._GbxCalibInfo.ResumeLayout(false);
            this._GbxCalibInfo.PerformLayout();
            this._GbxFlowValueScaling.ResumeLayout(false);
            this._GbxFlowValueScaling.PerformLayout();
            this._GbxCurrentSetpointAndFlow.ResumeLayout(false);
            this._GbxCurrentSetpointAndFlow.PerformLayout();
            this._GbxRecalibrationConditions.ResumeLayout(false);
            this._GbxRecalibrationConditions.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
