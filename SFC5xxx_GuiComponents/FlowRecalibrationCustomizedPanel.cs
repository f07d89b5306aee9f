/*
 * Provides a panel for recalibrating a mass flow controller's flow look-up table. A 31-row grid
 * holds pairs of MFC setpoint and reference flow, and a ZedGraph chart plots them against the
 * ideal line. After a connect or settings event, the panel reads the device table into the grid
 * and enters CheckMode. From there the main button alternates between StartRecalibrationMode,
 * which backs up the table, switches flow correction off and can measure a zero point, and
 * StopCalibAndWriteDataToDevice, which validates the grid, writes a normalized table and saves it
 * to flash; Cancel restores the backup instead. Programmatic grid edits are kept out of the
 * value-changed handler either by the _CellValueIsChanging guard or by unsubscribing the handler
 * for the duration.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using System.Drawing;
using Melmevan.SHDLC.SFC5xxx;
using ZedGraph;
using System.Threading;

namespace SFC5xxx_GuiComponents
{
    /// <summary>
    /// Inherits _Connector and the AppEventHandler and ResizeHandler hooks from SFC5xxxPanel; every
    /// device access in this class goes through _Connector.Device.
    /// </summary>
    public class FlowRecalibrationCustomizedPanel : SFC5xxxPanel
    {
#region Private variables.
        /// <summary>
        /// Modal dialog shown when the user opts for the automatic 0-point calibration. Only its
        /// DialogResult is used here: OK continues, and any other result abandons the start of
        /// recalibration.
        /// </summary>
        private System.Windows.Forms.Form _Auto0PointCalibDialog;
        /// <summary>
        /// Starts as Recalibration, but AppEventHandler sets Undefined on connect and
        /// SwitchToMeasureMode then sets CheckMode. The main button does nothing in Undefined,
        /// writes in Recalibration and starts in CheckMode.
        /// </summary>
        private States _State = States.Recalibration;
        /// <summary>
        /// Holds the sampling point list that the device configuration returned just before flow
        /// correction was switched off. CancelCalibration writes it back together with
        /// _LinearizationTypeBackup.
        /// </summary>
        private System.Collections.Generic.List<LinearizationSamplingPoint> _LinearizationSamplingPointsBackup;
        private FlowLinearizationType _LinearizationTypeBackup;

        /// <summary>
        /// Re-entrancy guard for _DataGridSamplingPoints_CellValueChanged. While true, the handler
        /// returns at once, so checkbox changes made by SetSetpointActiveCheckbox inside the
        /// handler or during the 0-point step do not send setpoints again.
        /// </summary>
        private bool _CellValueIsChanging = false;

        /// <summary>
        /// Forms timer, so MeasureReadHandler runs on the UI thread. It is stopped while tables are
        /// written and restarted afterwards.
        /// </summary>
        private System.Windows.Forms.Timer _MeasureUpdateTimer;
        /// <summary>
        /// Numeric format for the live setpoint and flow labels and for the 0-point result dialog.
        /// UpdateMediumUnitLables sets it from the fullscale in physical mode and to F5 when
        /// normalized.
        /// </summary>
        private string _FormatString;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.SplitContainer _SplitContainerSamplingPoints;
        private ZedGraph.ZedGraphControl _GraphSamplingPoints;

        private System.Windows.Forms.GroupBox _GbxFlowValueScaling;
        private System.Windows.Forms.RadioButton _RbtnNormalized;
        private System.Windows.Forms.RadioButton _RbtnPhysical;
        private System.Windows.Forms.Label _LblLutState;
        private System.Windows.Forms.DataGridView _DataGridSamplingPoints;
        private System.Windows.Forms.Button _BtnStartOrWriteToDevice;
        private System.Windows.Forms.Label _LblCurrentMeasuredFlowLable;
        private System.Windows.Forms.Label _LblCurrentSetpointUnit;
        private System.Windows.Forms.Label _LblCurrentMeasuredFlow;
        private System.Windows.Forms.Label _LblCurrentSetpoint;
        private System.Windows.Forms.GroupBox _GbxCurrentSetpointAndFlow;
        private System.Windows.Forms.Label _LblLutStateBack;
        private System.Windows.Forms.Label _LabMfcCanNotReachSetpoint;
        private System.Windows.Forms.Button _BtnCancel;
        /// <summary>
        /// Undefined means the device checks in AppEventHandler have not passed. Recalibration
        /// means flow correction is off and the value columns are editable. CheckMode means the
        /// device table is active and the grid is read-only.
        /// </summary>
        private enum States {
            Undefined,
            Recalibration,
            CheckMode
        } 

#endregion

#region enums

        /// <summary>
        /// The values double as column indices and as column names (via ToString), so this order
        /// must match the order in which the constructor adds the columns.
        /// </summary>
        private enum DataColumn { SetpointActive, MfcSetpoint, FlowReference };
        /// <summary>
        /// Result of CheckCellContent: NULL for a null value, EmptyString for blank text,
        /// ValidFloat when the text parses invariantly, String otherwise.
        /// </summary>
        private enum TypeOfCellContent { NULL, ValidFloat, String, EmptyString };
        /// <summary>
        /// Result of CheckRowContent for the two value cells of a row; only Valid rows become
        /// sampling points.
        /// </summary>
        private enum TypeOfRowContent { Empty, Incomplete, Illegal, Valid };

#endregion

#region Public interface.

        /// <summary>
        /// Builds the three grid columns and 31 fixed rows, styles the chart, and wires the
        /// value-changed handler last. The device is not touched here; its table is first read when
        /// AppEventHandler receives a connect event.
        /// </summary>
        public FlowRecalibrationCustomizedPanel(AppEventNotifier aAppEventNotifier, DeviceConnector aConnector) : base(aAppEventNotifier, aConnector) 
        {
            // The designer controls must exist before the grid and chart are configured below.
            InitializeComponent();

            _Auto0PointCalibDialog = new FlowRecalibrationAuto0PointSettingsForm();

            _LinearizationSamplingPointsBackup = new List<LinearizationSamplingPoint>();

            _MeasureUpdateTimer = new System.Windows.Forms.Timer(components);   // stopped and disposed with the panel
            _MeasureUpdateTimer.Tick += new EventHandler(MeasureReadHandler);
            // Interval in milliseconds, so four polls a second. The timer is not started here,
            // only by StartMeasureUpdate once a device has passed the checks.
            _MeasureUpdateTimer.Interval = 250;

            // Users cannot add or delete rows, so the grid always keeps the 31 rows added below
            // and never holds more than 31 sampling points.
            _DataGridSamplingPoints.AllowUserToAddRows = false;
            _DataGridSamplingPoints.AllowUserToDeleteRows = false;
            _DataGridSamplingPoints.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            _DataGridSamplingPoints.DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            _DataGridSamplingPoints.AllowUserToAddRows = false;
            _DataGridSamplingPoints.AllowUserToDeleteRows = false;
            _DataGridSamplingPoints.AllowUserToOrderColumns = false;
            _DataGridSamplingPoints.AllowUserToResizeColumns = true;
            _DataGridSamplingPoints.AllowUserToResizeRows = false;
            _DataGridSamplingPoints.ReadOnly = false;
            _DataGridSamplingPoints.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            _DataGridSamplingPoints.RowHeadersVisible = false;
            // Copying selected cells puts only their values on the clipboard, without header text.
            _DataGridSamplingPoints.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            // Column order is checkbox, setpoint, reference, matching DataColumn. Both value
            // columns start read-only and slate gray; StartRecalibrationMode unlocks them and
            // SwitchToMeasureMode locks them again.
            _DataGridSamplingPoints.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[]
            {
                new System.Windows.Forms.DataGridViewCheckBoxColumn 
                {
                    AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None,
                    HeaderText = "Setpoint",
                    Name = DataColumn.SetpointActive.ToString(),
                    ReadOnly = false,
                    Width = 50
                }, //end object initializer

                new System.Windows.Forms.DataGridViewTextBoxColumn
                {
                    AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None,
                    HeaderText = "MFC Setpoint",
                    Name = DataColumn.MfcSetpoint.ToString(),
                    ReadOnly = true,
                    Width = 95,
                    DefaultCellStyle = new DataGridViewCellStyle 
                    {
                        BackColor = System.Drawing.Color.SlateGray
                    } //end object initializer
                }, //end object iniializer

                new DataGridViewTextBoxColumn
                {
                    AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                    HeaderText = "Flow Reference",
                    Name = DataColumn.FlowReference.ToString(),
                    ReadOnly = true,
                    DefaultCellStyle = new DataGridViewCellStyle 
                    {
                        BackColor = System.Drawing.Color.SlateGray
                    } //end object initializer
                } //end object initializer

            }); //end AddRange
            // Adds 31 empty rows, the upper bound for any table shown or sent from this grid.
            _DataGridSamplingPoints.Rows.Add(31);

            // Each cell starts with a value rather than null. The bool casts on the checkbox
            // column therefore succeed, and CheckCellContent sees false or EmptyString.
            for (int i = 0; i < _DataGridSamplingPoints.Rows.Count; i++)
            {
                _DataGridSamplingPoints.Rows[i].Cells[(int)DataColumn.SetpointActive].Value = false;
                _DataGridSamplingPoints.Rows[i].Cells[(int)DataColumn.MfcSetpoint].Value = "";
                _DataGridSamplingPoints.Rows[i].Cells[(int)DataColumn.FlowReference].Value = "";
            }

            // GraphPane setting
            _GraphSamplingPoints.GraphPane.Legend.IsVisible = true;
            _GraphSamplingPoints.GraphPane.Legend.Position = ZedGraph.LegendPos.Bottom;
            _GraphSamplingPoints.GraphPane.Title.IsVisible = false;
            _GraphSamplingPoints.GraphPane.IsFontsScaled = false;
            // x axis setting.
            _GraphSamplingPoints.GraphPane.XAxis.IsVisible = true;
            _GraphSamplingPoints.GraphPane.XAxis.Title.IsVisible = true;
            // Placeholder axis titles; UpdateGraph replaces them with ranges that depend on the
            // selected scaling.
            _GraphSamplingPoints.GraphPane.XAxis.Title.Text = "-";
            _GraphSamplingPoints.GraphPane.XAxis.Title.FontSpec.Size = 11;
            _GraphSamplingPoints.GraphPane.XAxis.Scale.FontSpec.Family = "Microsoft Sans Serif";
            _GraphSamplingPoints.GraphPane.XAxis.Scale.FontSpec.Size = 10;
            _GraphSamplingPoints.GraphPane.XAxis.Scale.FontSpec.IsBold = false;
            // major grid lines (x axis).
            _GraphSamplingPoints.GraphPane.XAxis.MajorGrid.IsVisible = true;
            _GraphSamplingPoints.GraphPane.XAxis.MajorGrid.Color = System.Drawing.Color.LightGray;
            _GraphSamplingPoints.GraphPane.XAxis.MajorGrid.DashOff = 0;
            _GraphSamplingPoints.GraphPane.XAxis.MajorGrid.DashOn = 10;
            // minor grid lines (x axis).
            _GraphSamplingPoints.GraphPane.XAxis.MinorGrid.IsVisible = true;
            _GraphSamplingPoints.GraphPane.XAxis.MinorGrid.Color = System.Drawing.Color.LightGray;
            _GraphSamplingPoints.GraphPane.XAxis.MinorGrid.DashOff = 5;
            _GraphSamplingPoints.GraphPane.XAxis.MinorGrid.DashOn = 5;
            // y axis setting.
            _GraphSamplingPoints.GraphPane.YAxis.IsVisible = true;
            _GraphSamplingPoints.GraphPane.YAxis.Title.Text = "-";
            _GraphSamplingPoints.GraphPane.YAxis.Title.IsVisible = true;
            _GraphSamplingPoints.GraphPane.YAxis.Title.FontSpec.Size = 11;
            _GraphSamplingPoints.GraphPane.YAxis.Scale.FontSpec.Family = "Microsoft Sans Serif";
            _GraphSamplingPoints.GraphPane.YAxis.Scale.FontSpec.Size = 10;
            _GraphSamplingPoints.GraphPane.YAxis.Scale.FontSpec.IsBold = false;
            _GraphSamplingPoints.GraphPane.YAxis.Scale.MinorStepAuto = true;
            _GraphSamplingPoints.GraphPane.YAxis.Scale.MajorStepAuto = true;

            // major grid lines (y axis).
            _GraphSamplingPoints.GraphPane.YAxis.MajorGrid.IsVisible = true;
            _GraphSamplingPoints.GraphPane.YAxis.MajorGrid.Color = System.Drawing.Color.LightGray;
            _GraphSamplingPoints.GraphPane.YAxis.MajorGrid.DashOff = 0;
            _GraphSamplingPoints.GraphPane.YAxis.MajorGrid.DashOn = 10;
            // minor grid lines (y axis).
            _GraphSamplingPoints.GraphPane.YAxis.MinorGrid.IsVisible = true;
            _GraphSamplingPoints.GraphPane.YAxis.MinorGrid.Color = System.Drawing.Color.LightGray;
            _GraphSamplingPoints.GraphPane.YAxis.MinorGrid.DashOff = 5;
            _GraphSamplingPoints.GraphPane.YAxis.MinorGrid.DashOn = 5;

            // background color.
            _GraphSamplingPoints.GraphPane.Chart.Fill.Type = ZedGraph.FillType.Solid;
            _GraphSamplingPoints.GraphPane.Fill.Color = Color.FromName("Control");
            _GraphSamplingPoints.GraphPane.Border.IsVisible = false;

            // Subscribed only after the rows were filled, so the initial values above do not run
            // the handler, which would redraw the chart and may address the device.
            _DataGridSamplingPoints.CellValueChanged += _DataGridSamplingPoints_CellValueChanged;
        }

        /// <summary>
        /// Intentionally empty; the layout follows the anchors set in InitializeComponent.
        /// </summary>
        public override void ResizeHandler(Object sender, EventArgs e) 
        {
        }

#endregion

#region Readings from Device

        /// <summary>
        /// Clears the grid, fills it with the device's current linearization table in the unit
        /// chosen by the radio buttons, and redraws the chart. CellValueChanged is unsubscribed
        /// throughout, so these writes neither send setpoints nor redraw per cell; finally
        /// re-subscribes it even after an error. Errors are shown in a message box and not
        /// rethrown, so callers carry on after a failed read.
        /// </summary>
        private void ReadFromDevice()
        {
            _DataGridSamplingPoints.CellValueChanged -= new System.Windows.Forms.DataGridViewCellEventHandler(_DataGridSamplingPoints_CellValueChanged);
            try
            {
                for (int i = 0; i < _DataGridSamplingPoints.Rows.Count; i++)
                {
                    _DataGridSamplingPoints.Rows[i].Cells[(int)DataColumn.SetpointActive].Value = false;
                    _DataGridSamplingPoints.Rows[i].Cells[(int)DataColumn.MfcSetpoint].Value = string.Empty;
                    _DataGridSamplingPoints.Rows[i].Cells[(int)DataColumn.FlowReference].Value = string.Empty;
                }

                CalibInfo calib = _Connector.Device.GetCurrentCalibInfo();
                // With fullscale 200 and unit "sccm", the radio text becomes "Physical [0 ... 200
                // sccm]"; G6 drops trailing zeros.
                _RbtnPhysical.Text = "Physical [0 ... " + calib.FullscaleFlow.ToString("G6") + " " + calib.MediumUnit.UnitStringShort + "]";

                FlowLinearizationConfig config = _Connector.Device.McbFlowLinearizationConfiguration;
                // When the device has no linearization, the grid stays empty.
                if (config.LinearizationType != FlowLinearizationType.none)
                {
                    float physicalCorrection = 1;
                    if (_RbtnPhysical.Checked)
                    {
                        // The device holds normalized points, so physical mode multiplies each one
                        // by fullscale. With fullscale 200, the point (0.25, 0.26) appears as "50"
                        // and "52".
                        physicalCorrection = _Connector.Device.McbFullscaleFlow;
                    }

                    // Point i goes into row i, and rows past the table's length stay empty. A
                    // table longer than the 31 rows makes the row indexer throw, and that error
                    // ends in the message box below.
                    for (int i = 0; i < config.SamplingPoints.Count; i++)
                    {
                        // Written with the invariant culture so that the dot decimal matches the
                        // invariant parsing in CheckCellContent and GetFloatFromCell.
                        _DataGridSamplingPoints.Rows[i].Cells[(int)DataColumn.MfcSetpoint].Value = (physicalCorrection * config.SamplingPoints[i].x).ToString("G6", CultureInfo.InvariantCulture);
                        _DataGridSamplingPoints.Rows[i].Cells[(int)DataColumn.FlowReference].Value = (physicalCorrection * config.SamplingPoints[i].y).ToString("G6", CultureInfo.InvariantCulture);
                    }
                }

                // Passing false tolerates incomplete rows, so a partly filled grid still draws;
                // illegal content would still throw.
                UpdateGraph(GetSamplingPointsFromDataGrid(false));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error); 
            }
            finally
            {
                _DataGridSamplingPoints.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(_DataGridSamplingPoints_CellValueChanged);
            }
        }

        /// <summary>
        /// Replaces all curves with three: an ideal y = x line, the table as given (LUT curve), and
        /// its deviation y − x (correction curve). The points are drawn in whatever unit the caller
        /// passes, so the caller must pass grid values in the currently selected unit; maxVal only
        /// sets the ideal line's span and the axis titles.
        /// </summary>
        private void UpdateGraph(List<LinearizationSamplingPoint> aSamplePoints)
        {

            _GraphSamplingPoints.GraphPane.CurveList.Clear();

            float maxVal;
            if (_RbtnPhysical.Checked == false)
            {
                maxVal = 1;
                _GraphSamplingPoints.GraphPane.XAxis.Title.Text = "Flow from Sensor [0...1]";
                _GraphSamplingPoints.GraphPane.YAxis.Title.Text = "Corrected Flow [0...1]";
            }
            else
            {
                // The fullscale is read from the device on every redraw in physical mode, so each
                // redraw costs a device call.
                CalibInfo calib = _Connector.Device.GetCurrentCalibInfo();
                maxVal = calib.FullscaleFlow;
                _GraphSamplingPoints.GraphPane.XAxis.Title.Text = "Flow from Sensor [0..." + maxVal.ToString("G6") + " " + calib.MediumUnit.UnitStringShort + "]";
                _GraphSamplingPoints.GraphPane.YAxis.Title.Text = "Corrected Flow [0..." + maxVal.ToString("G6") + " " + calib.MediumUnit.UnitStringShort + "]";
            }

            PointPairList idealList = new PointPairList();
            // The ideal line extends 5 % beyond both ends of the range. With maxVal 200 it runs
            // from (-10, -10) to (210, 210); when normalized it runs from (-0.05, -0.05) to (1.05,
            // 1.05).
            idealList.Add(new PointPair(-0.05 * maxVal, -0.05 * maxVal));
            idealList.Add(new PointPair(1.05 * maxVal, 1.05 * maxVal));
            LineItem idealCurve = _GraphSamplingPoints.GraphPane.AddCurve("Ideal Curve", idealList, Color.Blue, ZedGraph.SymbolType.None);
            idealCurve.Line.Width = 1;

            PointPairList lutList = new PointPairList();
            PointPairList correctionList = new PointPairList();
            // An empty list still yields both curves, just without points.
            foreach (LinearizationSamplingPoint point in aSamplePoints)
            {
                lutList.Add(new PointPair(point.x, point.y));
                // A grid point (50, 52) adds (50, 52) to the LUT curve and (50, 2) to the
                // correction curve.
                correctionList.Add(new PointPair(point.x, point.y - point.x));
            }

            LineItem lutCurve = _GraphSamplingPoints.GraphPane.AddCurve("LUT Curve", lutList, Color.Green, ZedGraph.SymbolType.XCross);
            lutCurve.Line.Width = 2;

            LineItem correctionCurve = _GraphSamplingPoints.GraphPane.AddCurve("Correction Curve", correctionList, Color.Red, ZedGraph.SymbolType.XCross);
            correctionCurve.Line.Width = 2;

            // AxisChange recomputes the automatic scales for the new curves, and Invalidate makes
            // the control repaint.
            _GraphSamplingPoints.GraphPane.AxisChange();
            _GraphSamplingPoints.Invalidate();
        }

        /// <summary>
        /// Sets _FormatString and the unit labels next to the live setpoint and flow values. It
        /// must run after a scaling change and before the timer starts, because MeasureReadHandler
        /// formats with _FormatString.
        /// </summary>
        private void UpdateMediumUnitLables()
        {
            if (_RbtnPhysical.Checked == true)
            {
                _FormatString = FullscaleToFormatString(_Connector.Device.GetCurrentCalibInfo().FullscaleFlow);
                _LblCurrentSetpointUnit.Text = _Connector.Device.GetCurrentCalibInfo().MediumUnit.UnitStringShort;
            }
            else
            {
                _FormatString = "F5";
                _LblCurrentSetpointUnit.Text = string.Empty;
            }
            // The measured-flow unit label always copies the setpoint unit, so both are empty in
            // normalized mode.
            _LblCurrentMeasuredFlowLable.Text = _LblCurrentSetpointUnit.Text;
        }

        /// <summary>
        /// Collects every Valid row as a point in the grid's current unit. Empty rows are skipped
        /// and Illegal rows always throw with the row index. Incomplete rows throw only when
        /// aCheckIncompleteRows is true and are skipped otherwise. With no valid rows it returns an
        /// empty list.
        /// </summary>
        private List<LinearizationSamplingPoint> GetSamplingPointsFromDataGrid(bool aCheckIncompleteRows)
        {
            List<LinearizationSamplingPoint> samplePoints = new List<LinearizationSamplingPoint>();

            for (int i = 0; i < _DataGridSamplingPoints.Rows.Count; i++)
            {
                switch (CheckRowContent(i))
                {
                    case TypeOfRowContent.Empty:
                        break;
                    case TypeOfRowContent.Incomplete:
                        if (aCheckIncompleteRows == true)
                        {
                            throw new Exception("Incomplete row detected. Note that all cells in a row must be filled.");
                        }
                        break;
                    case TypeOfRowContent.Illegal:
                        // The row index is zero-based, so the first grid row is reported as row 0.
                        throw new Exception("Illegal cell content detected in row " + i.ToString() + ".");
                    case TypeOfRowContent.Valid:
                        // Both cells were classified ValidFloat by CheckRowContent, so
                        // GetFloatFromCell parses them without failing.
                        samplePoints.Add(new LinearizationSamplingPoint(GetFloatFromCell(i, DataColumn.MfcSetpoint), GetFloatFromCell(i, DataColumn.FlowReference)));
                        break;
                    default:
                        throw new Exception("FlowRecalibrationForm.GetSamplingPointsFromDataGrid: unknown TypeOfRowContent enum value.");
                }
            }

            // Sorting.
            samplePoints.Sort();

            return samplePoints;
        }

        private float GetFloatFromCell(int aRow, DataColumn aColumn)
        {
            // Parses invariantly. It is only called for cells that CheckCellContent classified as
            // ValidFloat, which reads them the same way through TryParse.
            return float.Parse(_DataGridSamplingPoints.Rows[aRow].Cells[(int)aColumn].Value.ToString().Trim(), CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Combines the two cell classes. Any String cell makes the row Illegal, two ValidFloat
        /// cells make it Valid, one ValidFloat with the other null or blank makes it Incomplete,
        /// and null or blank in both makes it Empty. For example, "50" and "" give Incomplete,
        /// while "50" and "abc" give Illegal. The checkbox column plays no part.
        /// </summary>
        private TypeOfRowContent CheckRowContent(int aRow)
        {
            TypeOfCellContent first = CheckCellContent(aRow, DataColumn.MfcSetpoint);
            TypeOfCellContent second = CheckCellContent(aRow, DataColumn.FlowReference);

            switch (first)
            {
                case TypeOfCellContent.NULL:
                    switch (second)
                    {
                        case TypeOfCellContent.NULL:
                            return TypeOfRowContent.Empty;
                        case TypeOfCellContent.EmptyString:
                            return TypeOfRowContent.Empty;
                        case TypeOfCellContent.String:
                            return TypeOfRowContent.Illegal;
                        case TypeOfCellContent.ValidFloat:
                            return TypeOfRowContent.Incomplete;
                        default:
                            throw new Exception("FlowRecalibrationForm.CheckRowContent: unknown enum value.");
                    } //switch (second)
                case TypeOfCellContent.EmptyString:
                    switch (second)
                    {
                        case TypeOfCellContent.NULL:
                            return TypeOfRowContent.Empty;
                        case TypeOfCellContent.EmptyString:
                            return TypeOfRowContent.Empty;
                        case TypeOfCellContent.String:
                            return TypeOfRowContent.Illegal;
                        case TypeOfCellContent.ValidFloat:
                            return TypeOfRowContent.Incomplete;
                        default:
                            throw new Exception("FlowRecalibrationForm.CheckRowContent: unknown enum value.");
                    } //switch (second)
                case TypeOfCellContent.String:
                    switch (second)
                    {
                        case TypeOfCellContent.NULL:
                            return TypeOfRowContent.Illegal;
                        case TypeOfCellContent.EmptyString:
                            return TypeOfRowContent.Illegal;
                        case TypeOfCellContent.String:
                            return TypeOfRowContent.Illegal;
                        case TypeOfCellContent.ValidFloat:
                            return TypeOfRowContent.Illegal;
                        default:
                            throw new Exception("FlowRecalibrationForm.CheckRowContent: unknown enum value.");
                    } //switch (second)
                case TypeOfCellContent.ValidFloat:
                    switch (second)
                    {
                        case TypeOfCellContent.NULL:
                            return TypeOfRowContent.Incomplete;
                        case TypeOfCellContent.EmptyString:
                            return TypeOfRowContent.Incomplete;
                        case TypeOfCellContent.String:
                            return TypeOfRowContent.Illegal;
                        case TypeOfCellContent.ValidFloat:
                            return TypeOfRowContent.Valid;
                        default:
                            throw new Exception("FlowRecalibrationForm.CheckRowContent: unknown enum value.");
                    } //switch (second)
                default:
                    throw new Exception("FlowRecalibrationForm.CheckRowContent: unknown enum value.");
            }
        }

        private TypeOfCellContent CheckCellContent(int aRow, DataColumn aColumn)
        {
            // A null value is told apart from text. A non-null value goes through ToString, so the
            // integer 0 written by the 0-point step classifies as ValidFloat.
            if (_DataGridSamplingPoints.Rows[aRow].Cells[(int)aColumn].Value == null)
            {
                return TypeOfCellContent.NULL;
            }

            return CheckCellContent(_DataGridSamplingPoints.Rows[aRow].Cells[(int)aColumn].Value.ToString());
        }

        private TypeOfCellContent CheckCellContent(string aCellContent)
        {
            // Blank text is checked first so that whitespace is not reported as String.
            if (aCellContent.Trim() == "")
            {
                return TypeOfCellContent.EmptyString;
            }

            float floatValue;
            // NumberStyles.Float with the invariant culture accepts a sign, a dot decimal and an
            // exponent such as "1e-3", but rejects a comma decimal and thousands separators.
            if (float.TryParse(aCellContent.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out floatValue) == true)
            {
                return TypeOfCellContent.ValidFloat;
            }

            return TypeOfCellContent.String;
        }

        /// <summary>
        /// Makes aActiveCheckbox the only checked row; -1, or any index outside the grid, clears
        /// them all. A null cell is first set to false so the bool casts cannot fail. Cells are
        /// written only when their value actually changes, which keeps the number of
        /// CellValueChanged events small.
        /// </summary>
        private void SetSetpointActiveCheckbox(int aActiveCheckbox)
        {


            // Uncheck all setpoint-active checkboxes (column 0).
            for (int rowIndex = 0; rowIndex < _DataGridSamplingPoints.Rows.Count; rowIndex++)
            {
                DataGridViewCell tmpCell = _DataGridSamplingPoints.Rows[rowIndex].Cells[(int)DataColumn.SetpointActive];

                if (tmpCell.Value == null)
                {
                    tmpCell.Value = false;
                }

                if (rowIndex != aActiveCheckbox && (bool)tmpCell.Value == true)
                {
                    tmpCell.Value = false;
                }
                if (rowIndex == aActiveCheckbox && (bool)tmpCell.Value == false)
                {
                    tmpCell.Value = true;
                }
            }
        }

        private bool IsSetpointActive(int aRow)
        {
            // The cell must hold a bool; the constructor and SetSetpointActiveCheckbox keep it
            // non-null.
            return ((bool)_DataGridSamplingPoints.Rows[aRow].Cells[(int)DataColumn.SetpointActive].Value == true) ? true : false;
        }

        private void StartMeasureUpdate()
        {
            _MeasureUpdateTimer.Start();
        }

        private void StopMeasureUpdate()
        {
            _MeasureUpdateTimer.Stop();
        }

        /// <summary>
        /// Picks a number of fixed decimals so that a value up to fullscale shows about six
        /// significant digits. For example, 250 gives "F3" (250.000), 5 gives "F5" (5.00000) and
        /// 0.05 gives "F7". At 100000 and above no decimals are shown, and below 0.01 it stays at
        /// eight.
        /// </summary>
        private string FullscaleToFormatString(float aFullscale)
        {
            if (aFullscale >= 100000f)
            {
                return "F0";
            }
            if (aFullscale >= 10000f)
            {
                return "F1";
            }
            if (aFullscale >= 1000f)
            {
                return "F2";
            }
            if (aFullscale >= 100f)
            {
                return "F3";
            }
            if (aFullscale >= 10f)
            {
                return "F4";
            }
            if (aFullscale >= 1f)
            {
                return "F5";
            }
            if (aFullscale >= 0.1f)
            {
                return "F6";
            }
            if (aFullscale >= 0.01f)
            {
                return "F7";
            }
            else
            {
                return "F8";
            }
        }

#endregion

#region Start recalibration/Write to device/Cancel

        /// <summary>
        /// Enters recalibration. It can flood the MFC and measure the zero-flow reading, then
        /// reloads the grid, backs up the current table, switches flow correction off on the device
        /// and unlocks the value columns. Both buttons are disabled while it runs. The start button
        /// is re-enabled in finally, and Cancel only on success.
        /// </summary>
        private void StartRecalibrationMode()
        {
            if (_State == States.Recalibration)
            {
                return;
            }

            _BtnStartOrWriteToDevice.Enabled = false;
            _BtnCancel.Enabled = false;
            bool mean0Measured = false;
            bool linearizationOff = false;

            try
            {
                // Answering No skips the 0-point part but still enters recalibration. Answering
                // Yes and then leaving the settings dialog without OK abandons the start before
                // anything on the device changes.
                if (MessageBox.Show("Would you like to run the automatic 0-point calibration?", "Start 0-Point Calibration", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    if (_Auto0PointCalibDialog.ShowDialog() == DialogResult.OK)
                    {
                        mean0Measured = true;

                        _LblLutState.BackColor = System.Drawing.Color.SkyBlue;
                        _LblLutStateBack.BackColor = System.Drawing.Color.SkyBlue;

                        if (Properties.Settings.Default.Recalibration0PointCalibFloodBeforeStart == true)
                        {
                            // Flood the MFC.
                            _LblLutState.Text = "Flood MFC with process gas...";
                            // DoEvents lets the label repaint before Thread.Sleep in
                            // FloodMfcWithGas blocks the UI thread for the whole flooding time.
                            System.Windows.Forms.Application.DoEvents();
                            // The setting is a percentage, and dividing by 100 gives the
                            // normalized setpoint; for example, 50 becomes 0.5.
                            FloodMfcWithGas(Properties.Settings.Default.Recalibration0PointCalibFloodingDuration, Properties.Settings.Default.Recalibration0PointCalibFloodingPercentOfFullScale / 100f);
                        }
                    }
                    else
                    {
                        return;
                    }
                }


                // Refreshes the grid from the table that is still active on the device, before it
                // is switched off below.
                ReadFromDevice();

                // The backup is taken before the correction is set to none; CancelCalibration and
                // the catch block rely on it to restore the table.
                _LinearizationSamplingPointsBackup = _Connector.Device.McbFlowLinearizationConfiguration.SamplingPoints;
                _LinearizationTypeBackup = _Connector.Device.McbFlowLinearizationConfiguration.LinearizationType;
                _Connector.Device.McbFlowLinearizationConfiguration = new FlowLinearizationConfig(FlowLinearizationType.none);
                // From here on a failure must restore the table, and the catch block does that
                // only when this flag is set.
                linearizationOff = true;

                // Green marks the editable area, and row 0 is highlighted as the slot for the zero
                // point.
                _DataGridSamplingPoints.Rows[0].Cells[(int)DataColumn.FlowReference].Style.BackColor = Color.LightGreen;
                _DataGridSamplingPoints.Rows[0].Cells[(int)DataColumn.MfcSetpoint].Style.BackColor = Color.LightGreen;
                _DataGridSamplingPoints.Columns[(int)DataColumn.MfcSetpoint].ReadOnly = false;
                _DataGridSamplingPoints.Columns[(int)DataColumn.MfcSetpoint].DefaultCellStyle.BackColor = Color.LightGreen;
                _DataGridSamplingPoints.Columns[(int)DataColumn.FlowReference].ReadOnly = false;
                _DataGridSamplingPoints.Columns[(int)DataColumn.FlowReference].DefaultCellStyle.BackColor = Color.LightGreen;

                if (mean0Measured == true)
                {

                    uint sampleCounter;
                    uint internalReading;
                    float samplingTime = 0;
                    bool zeroPointAccepted = false;

                    // Closes the valve so the sensor reports its reading at zero flow.
                    _Connector.Device.SetSetpoint(0, DataScaling.Normalized);

                    _LblLutState.Text = "wait before measure...";
                    System.Windows.Forms.Application.DoEvents();
                    // Two waits block the UI thread: first the configured settling time, then a
                    // further 250 ms.
                    Thread.Sleep(Properties.Settings.Default.Recalibration0PointCalibFloodingWaitAfterValveClose);
                    Thread.Sleep(250);

                    do
                    {

                        List<float> readBuffer = new List<float>();

                        _LblLutState.Text = "measure...";
                        System.Windows.Forms.Application.DoEvents();

                        float[] samples;
                        string unitString;
                        if (this._RbtnPhysical.Checked == true)
                        {
                            // Whole buffers are appended until at least 2000 samples exist, so the
                            // count can exceed 2000. The values come in the grid's current
                            // scaling, so the mean can go straight into row 0. Only the last
                            // read's samplingTime reaches the dialog.
                            while (readBuffer.Count < 2000)
                            {
                                readBuffer.AddRange(_Connector.Device.ReadMeasuredValueBuffer(DataScaling.Physical, out sampleCounter, out internalReading, out samplingTime));
                            }

                            samples = readBuffer.ToArray();
                            unitString = _Connector.Device.GetCurrentCalibInfo().MediumUnit.UnitStringShort;
                        }
                        else
                        {
                            while (readBuffer.Count < 2000)
                            {
                                readBuffer.AddRange(_Connector.Device.ReadMeasuredValueBuffer(DataScaling.Normalized, out sampleCounter, out internalReading, out samplingTime));
                            }

                            samples = readBuffer.ToArray();
                            unitString = string.Empty;
                        }

                        _LblLutState.Text = "Wait for user input!";
                        float average = MathHelper.GetMeanValue(samples);
                        float standardDeviation = MathHelper.GetStandardDeviation(samples);
                        int numberOfSamples = samples.Length;

                        // samplingTime is shown multiplied by 1000 with "ms". With _FormatString
                        // "F3" and unit sccm, a mean of 0.4213 appears as "0.421 sccm".
                        if (MessageBox.Show("The flow measured by the sensor at a closed valve was determined with the following details." +
                                            "\n\nMean value:\t" + average.ToString(_FormatString) + " " + unitString +
                                            "\nStandard deviation:\t" + standardDeviation.ToString(_FormatString) + " " + unitString +
                                            "\nNumber of samples:\t" + numberOfSamples.ToString() +
                                            "\nMeasuring interval:\t" + (samplingTime * 1000).ToString() + " ms" +
                                            "\n\nDo you want to use the mearued 0-Point for the lookup table?", "0-Point Measuring Result", MessageBoxButtons.YesNo) == DialogResult.Yes)
                        {

                            // Add measured mean flow to the data grid.
                            _DataGridSamplingPoints.Rows[0].Cells[(int)DataColumn.MfcSetpoint].Value = average.ToString(_FormatString, CultureInfo.InvariantCulture);
                            // Locking both row-0 cells keeps the measured pair (mean, 0) from
                            // being edited while in recalibration; the mean is stored in invariant
                            // format so the parsing helpers read it back.
                            _DataGridSamplingPoints.Rows[0].Cells[(int)DataColumn.MfcSetpoint].ReadOnly = true;
                            _DataGridSamplingPoints.Rows[0].Cells[(int)DataColumn.MfcSetpoint].Style.BackColor = System.Drawing.Color.SkyBlue;

                            // Set the reference flow of the 0-point to zero.
                            _DataGridSamplingPoints.Rows[0].Cells[(int)DataColumn.FlowReference].Value = 0;
                            _DataGridSamplingPoints.Rows[0].Cells[(int)DataColumn.FlowReference].ReadOnly = true;
                            _DataGridSamplingPoints.Rows[0].Cells[(int)DataColumn.FlowReference].Style.BackColor = System.Drawing.Color.SkyBlue;

                            // Marks row 0 as active in the grid only. With the guard set, the
                            // grid handler does not send a setpoint, and the setpoint was already
                            // set to 0 above.
                            _CellValueIsChanging = true;
                            SetSetpointActiveCheckbox(0);
                            _CellValueIsChanging = false;
                            zeroPointAccepted = true;
                            // Leaving the loop here skips the question about repeating the
                            // measurement.
                            break;
                        }

                    } while (MessageBox.Show("Would you like to repeat the 0-point measurement?", "0-Point Measuring", MessageBoxButtons.YesNo) != DialogResult.No);

                    // The loop repeats until a result is accepted or the user answers No to
                    // repeating. Without an accepted result no row is marked active.
                    if (zeroPointAccepted == false)
                    {
                        SetSetpointActiveCheckbox(-1);
                    }

                }
                else
                {
                    // Without a 0-point measurement, every checkbox is cleared.
                    SetSetpointActiveCheckbox(-1);
                }

                // Red shows that the device now runs without flow correction while the grid is
                // being edited.
                _LblLutState.Text = "Flow correction disabled!";
                _LblLutState.BackColor = System.Drawing.Color.Red;
                _LblLutStateBack.BackColor = System.Drawing.Color.Red;
                // The state changes here only after every step succeeded. An exception on the
                // way goes to the catch below, which undoes a switched-off flow correction.
                _State = States.Recalibration;
                _BtnStartOrWriteToDevice.Text = "Write to Device";
                _BtnCancel.Enabled = true;


            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // A failure after the flow correction was switched off is undone as Cancel does.
                if (linearizationOff)
                {
                    // The state must be Recalibration, because CancelCalibration returns at once
                    // in any other state.
                    _State = States.Recalibration;
                    CancelCalibration();
                }
            }
            finally
            {
                // Runs on every path, including the early returns inside the try.
                _BtnStartOrWriteToDevice.Enabled = true;
            }

        }

        /// <summary>
        /// Converts the grid into a device table and leaves recalibration. At least 2 valid points
        /// produce a linearized table. Fewer points lead to the choice of disabling the table or
        /// staying in recalibration. Incomplete or illegal rows throw, the message is shown, and
        /// nothing is written. Outside Recalibration (CheckMode, or Undefined after a failed setup)
        /// it does nothing.
        /// </summary>
        private void StopCalibAndWriteDataToDevice()
        {
            if (_State != States.Recalibration)
            {
                return;
            }

            _BtnStartOrWriteToDevice.Enabled = false;

            try
            {
                // Stopping the timer keeps polling reads from running between the write and the
                // flash save. Finally restarts it on every path, even when nothing was written.
                StopMeasureUpdate();
               
                bool writeLutToDevice;
                FlowLinearizationConfig flowCorrectionConfig = new FlowLinearizationConfig();
                // Passing true makes incomplete rows abort the write with a message, just as
                // illegal rows do.
                List<LinearizationSamplingPoint> samplePoints = GetSamplingPointsFromDataGrid(true);

                // Write set sampling points.
                if (samplePoints.Count >= 2)
                {
                    float physicalScaling;
                    if (_RbtnPhysical.Checked == true)
                    {
                        // In physical mode the grid points are divided by fullscale. With
                        // fullscale 200, (50, 52) is sent as (0.25, 0.26); in normalized mode the
                        // points are sent as they are.
                        physicalScaling =_Connector.Device.GetCurrentCalibInfo().FullscaleFlow;
                    }
                    else
                    {
                        physicalScaling = 1;
                    }

                    flowCorrectionConfig = new FlowLinearizationConfig(FlowLinearizationType.linearized);
                    flowCorrectionConfig.SamplingPoints = new List<LinearizationSamplingPoint>(samplePoints.Count);
                    for (int index = 0; index < samplePoints.Count; index++)
                    {
                        flowCorrectionConfig.SamplingPoints.Add(new LinearizationSamplingPoint(samplePoints[index].x/ physicalScaling, samplePoints[index].y/ physicalScaling));
                    } //for index
                    writeLutToDevice = true;
                } //if (samplePoints.Count >= 2)
                else if(MessageBox.Show("There are too few sampling points to define a look-up table (at leas 2 points). Would you like to disable the look-up table?",
                        "Too few sampling points", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // Writes a table of type none, which leaves flow correction off once
                    // SwitchToMeasureMode has saved it.
                    flowCorrectionConfig = new FlowLinearizationConfig(FlowLinearizationType.none);
                    writeLutToDevice = true;
                }
                else
                {
                    // Nothing is written, so the state stays Recalibration and the grid remains
                    // editable.
                    writeLutToDevice = false;
                }

                if (writeLutToDevice == true)
                {
                    _Connector.Device.McbFlowLinearizationConfiguration = flowCorrectionConfig;
                    // Reads back what the device now holds, so the grid shows the stored values.
                    // SwitchToMeasureMode then saves to flash and leaves recalibration.
                    ReadFromDevice();
                    SwitchToMeasureMode();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                StartMeasureUpdate();
                _BtnStartOrWriteToDevice.Enabled = true;
            }
        }

        /// <summary>
        /// Writes the table saved at the start of recalibration back to the device, reloads the
        /// grid from it, and returns to CheckMode, which also saves to flash. Outside Recalibration
        /// it does nothing. On a failure before the state switch, the state stays Recalibration and
        /// the message is shown.
        /// </summary>
        private void CancelCalibration()
        {
            if (_State != States.Recalibration)
            {
                return;
            }

            _BtnStartOrWriteToDevice.Enabled = false;
            
            try
            {
                StopMeasureUpdate();

                FlowLinearizationConfig config = new FlowLinearizationConfig();
                config.SamplingPoints = _LinearizationSamplingPointsBackup;
                config.LinearizationType = _LinearizationTypeBackup;
                _Connector.Device.McbFlowLinearizationConfiguration = config;

                ReadFromDevice();

                SwitchToMeasureMode();

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                StartMeasureUpdate();
                _BtnStartOrWriteToDevice.Enabled = true;
            }
        }

        /// <summary>
        /// Saves the active calibration, including the table just written, to its linked flash
        /// location. It then locks and grays the value columns, shows whether correction is on,
        /// clears all checkboxes, enters CheckMode and sets the setpoint to 0. A device error
        /// before the state assignment leaves _State unchanged and propagates to the caller.
        /// </summary>
        private void SwitchToMeasureMode()
        {
            _BtnCancel.Enabled = false;

            // Store look-up table in flasch memory.
            int activeCalibration = _Connector.Device.ActiveCalibration;
            int linkedFlashLocation = _Connector.Device.GetLinkedFlashLocationOfSensorCalibField((uint)activeCalibration);
            _Connector.Device.SaveCalibration((uint)activeCalibration, (uint)linkedFlashLocation);
            _Connector.Device.ActiveCalibration = activeCalibration;

            _DataGridSamplingPoints.Rows[0].Cells[(int)DataColumn.FlowReference].Style.BackColor = Color.LightSlateGray;
            _DataGridSamplingPoints.Rows[0].Cells[(int)DataColumn.MfcSetpoint].Style.BackColor = Color.LightSlateGray;
            _DataGridSamplingPoints.Columns[(int)DataColumn.MfcSetpoint].ReadOnly = true;
            _DataGridSamplingPoints.Columns[(int)DataColumn.MfcSetpoint].DefaultCellStyle.BackColor = Color.LightSlateGray;
            _DataGridSamplingPoints.Columns[(int)DataColumn.FlowReference].ReadOnly = true;
            _DataGridSamplingPoints.Columns[(int)DataColumn.FlowReference].DefaultCellStyle.BackColor = Color.LightSlateGray;

            // The label reflects what the device reports after the write, not what the grid holds.
            if (_Connector.Device.McbFlowLinearizationConfiguration.LinearizationType == FlowLinearizationType.none)
            {
                _LblLutState.Text = "No linearization!";
                _LblLutState.BackColor = System.Drawing.Color.Gray;
                _LblLutStateBack.BackColor = System.Drawing.Color.Gray;
            }
            else
            {
                _LblLutState.Text = "Flow correction enabled!";
                _LblLutState.BackColor = System.Drawing.Color.Green;
                _LblLutStateBack.BackColor = System.Drawing.Color.Green;
            }

            // If a row was checked, unchecking it fires CellValueChanged, which itself sends
            // setpoint 0. The call at the end sends 0 in every case.
            SetSetpointActiveCheckbox(-1);

            _State = States.CheckMode;
            _BtnStartOrWriteToDevice.Text = "Start Recalibration";
            _Connector.Device.SetSetpoint(0, DataScaling.Normalized);
        }

        /// <summary>
        /// Opens to aFlowSetpoint (normalized, 0 to 1), waits aDurationInMs with the UI thread
        /// blocked, then closes with setpoint 0.
        /// </summary>
        private void FloodMfcWithGas(int aDurationInMs, float aFlowSetpoint)
        {
            _Connector.Device.SetSetpoint(aFlowSetpoint, DataScaling.Normalized);
            System.Threading.Thread.Sleep(aDurationInMs);
            _Connector.Device.SetSetpoint(0, DataScaling.Normalized);
        }
        #endregion


#region Event handlers

        /// <summary>
        /// Timer tick: reads one measurement buffer, shows its mean and the current setpoint in the
        /// selected scaling, and shows the warning label when the flow misses the setpoint. The
        /// comparison uses normalized values in both modes. Exceptions are swallowed so a failed
        /// read does not open a message box every 250 ms, and the next tick simply tries again.
        /// </summary>
        private void MeasureReadHandler(object sender, EventArgs e)
        {
            try
            {
                uint sampleCounter;
                uint internalReading;
                float samplingTime;
                float currentMeasureValue = 0;
                float currentMeasureNormalizedValue;
                float currentSetpointValue = _Connector.Device.GetSetpoint(DataScaling.Normalized);

                if (_RbtnPhysical.Checked == true)
                {
                    currentMeasureValue = MathHelper.GetMeanValue(_Connector.Device.ReadMeasuredValueBuffer(DataScaling.Physical, out sampleCounter, out internalReading, out samplingTime));
                    // The physical mean is divided by fullscale for the comparison; 100 sccm at
                    // fullscale 200 gives 0.5.
                    currentMeasureNormalizedValue = currentMeasureValue / _Connector.Device.GetCurrentCalibInfo().FullscaleFlow;
                    _LblCurrentMeasuredFlow.Text = currentMeasureValue.ToString(_FormatString);
                    _LblCurrentSetpoint.Text = _Connector.Device.GetSetpoint(DataScaling.Physical).ToString(_FormatString);
                }
                else
                {
                    currentMeasureNormalizedValue = MathHelper.GetMeanValue(_Connector.Device.ReadMeasuredValueBuffer(DataScaling.Normalized, out sampleCounter, out internalReading, out samplingTime));
                    _LblCurrentMeasuredFlow.Text = currentMeasureNormalizedValue.ToString(_FormatString);
                    _LblCurrentSetpoint.Text = currentSetpointValue.ToString(_FormatString);
                }

                float diff = Math.Abs(currentMeasureNormalizedValue - currentSetpointValue);
                // The warning appears when the gap exceeds both 0.001 absolute and 1 % of the
                // setpoint. At setpoint 0.5 with flow 0.497, the gap of 0.003 is below the 0.005
                // limit, so no warning appears. At setpoint 0, any gap over 0.001 shows it.
                if (diff > 0.001 && diff > currentSetpointValue * 0.01)
                {
                    _LabMfcCanNotReachSetpoint.Visible = true;
                }
                else
                {
                    _LabMfcCanNotReachSetpoint.Visible = false;
                }
            }
            catch
            {
            }
        }

#endregion

#region Event handlers for controll elements

        /// <summary>
        /// On disconnect, writes pending recalibration data, stops polling, resets the device and
        /// disables the panel. On connect or a settings change, it checks that a calibration is
        /// running, that buffer channel 0 carries a linearized flow signal, and that the digital
        /// setpoint source is in use; it then loads the table and enters CheckMode. A failed check
        /// shows a message and leaves _State at Undefined, where the main button does nothing.
        /// Other event types throw into the same message box.
        /// </summary>
        public override void AppEventHandler(AppEventNotifier.AppEventType aEventReason)
        {
            try
            {
                switch (aEventReason)
                {
                    case AppEventNotifier.AppEventType.DeviceWillDisconnect:
                        // Writes the grid before the connection goes away. Outside Recalibration
                        // this call returns at once.
                        StopCalibAndWriteDataToDevice();
                        // Called after the write because StopCalibAndWriteDataToDevice restarts
                        // the timer in its finally block.
                        StopMeasureUpdate();
                        _Connector.Device.Reset();
                        Thread.Sleep(200);
                        _LblLutState.Text = "-";
                        _LblLutState.BackColor = Color.LightGray;
                        _LblLutStateBack.BackColor = Color.LightGray;
                        Enabled = false;
                        break;

                    case AppEventNotifier.AppEventType.DeviceConnected:
                        // continue to next case statement
                    case AppEventNotifier.AppEventType.DeviceSettingsChanged:
                        if (_Connector.Connected == true)
                        {
                            // Stays Undefined until every check below passes, so the button cannot
                            // start or write on a device that failed them.
                            _State = States.Undefined;

                            if (_Connector.Connected == false)
                            {
                                throw new Exception("FlowRecalibrationForm.Constructor: Device must be connected for recalibration.");
                            }
                            if (_Connector.Device.ActiveCalibration == -1)
                            {
                                throw new Exception("FlowRecalibrationForm.Constructor: flow controller must be in running state for recalibration.");
                            }
                            // Only channel 0 of the signal buffer is checked; otherwise the
                            // exception below names the actual signal type.
                            SignalType bufferChannelInfo = _Connector.Device.SignalBufferChannelConfiguration[0];

                            switch (bufferChannelInfo)
                            {
                                case SignalType.MassFlowLinearized:
                                // continue to next case statement.
                                case SignalType.MassflowLinearizedWithDebounce:

                                    if (_Connector.Device.SetpointInputSource != SetpointSource.Digital)
                                    {
                                        // Newer firmware gets the digital source set as a volatile
                                        // setting; with firmware 1.2 or older, the user must have
                                        // selected it, and the check fails otherwise.
                                        if (_Connector.Device.IsFirmwareOnDeviceNewerThan(1, 2) == true)
                                        {
                                            _Connector.Device.SetpointInputSourceVolatile = SetpointSource.Digital;
                                        }
                                        else
                                        {
                                            throw new Exception("FlowRecalibrationForm.Constructor: for recalibration with FW version <= 1.02, the digital setpoint must be selected.");
                                        }
                                    }

                                    // The order matters: the grid is loaded first,
                                    // SwitchToMeasureMode then saves and enters CheckMode, and
                                    // UpdateMediumUnitLables sets the format string before the
                                    // timer starts using it.
                                    ReadFromDevice();

                                    SwitchToMeasureMode();

                                    _Connector.Device.SetSetpoint(0, DataScaling.Normalized);
                                    
                                    UpdateMediumUnitLables();
                                    StartMeasureUpdate();
                                    Enabled = true;
                                    break;
                                default:
                                    throw new Exception("FlowRecalibrationForm.Constructor: signal buffer channel 0 must be configured with one of the linearized flow signals. Actual: " + bufferChannelInfo.ToString() + ".");
                            }
                        }
                        break;

                    default:
                        throw new Exception(this.GetType().Name + ".AppEventHandler: there is not case for the enum '" + aEventReason.ToString() + "'.");
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK);
            }
        }

        /// <summary>
        /// One button serves both roles, chosen by _State. StartRecalibrationMode and
        /// SwitchToMeasureMode set its text to match.
        /// </summary>
        private void _BtnWriteToDevice_Click(object sender, EventArgs e)
        {
            switch (_State)
            {
                case States.Undefined: return;
                case States.Recalibration: StopCalibAndWriteDataToDevice(); break;
                case States.CheckMode: StartRecalibrationMode(); break;
            }
        }

        private void _BtnCancel_Click(object sender, EventArgs e)
        {
            // Cancel is enabled only after StartRecalibrationMode succeeded, and CancelCalibration
            // checks the state again itself.
            CancelCalibration();
        }

        /// <summary>
        /// Improved number sorting by casting string to float
        /// </summary>
        private void _DataGrid_SortCompare(object sender, DataGridViewSortCompareEventArgs e)
        {
            // Numbers sort ascending and come before any non-numeric text, while two non-numbers
            // compare equal. e.Handled makes the grid use this result instead of its own
            // comparison.
            float value1, value2;
            bool xisnum = float.TryParse(e.CellValue1.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out value1);
            bool yisnum = float.TryParse(e.CellValue2.ToString(), NumberStyles.Float, CultureInfo.InvariantCulture, out value2);

            if (xisnum && yisnum != false)
            {
                if (value2 - value1 > 0)
                {
                    e.SortResult = -1;
                }
                else if (value2 - value1 < 0)
                {
                    e.SortResult = 1;
                }
                else
                {
                    e.SortResult = 0;
                }
            }
            else if (xisnum && !yisnum)
            {
                e.SortResult = -1;
            }
            else if (!xisnum && yisnum != false)
            {
                e.SortResult = 1;
            }
            else
            {
                e.SortResult = 0;
            }

            e.Handled = true;
        }

        /// <summary>
        /// Runs both when this button is checked and when it is unchecked by selecting Normalized.
        /// It rescales every numeric value cell in place by fullscale or its inverse, then updates
        /// the format, the labels and the chart. With fullscale 200, "0.25" becomes "50" and back
        /// to "0.25". Cells are rewritten with G6, so each switch rounds to six significant digits.
        /// The device setpoint itself is not resent.
        /// </summary>
        private void _RbtnPhysical_CheckedChanged(object sender, EventArgs e)
        {
            // Unsubscribed so that rewriting cells does not send setpoints or redraw once per
            // cell; finally re-subscribes it.
            _DataGridSamplingPoints.CellValueChanged -= new System.Windows.Forms.DataGridViewCellEventHandler(_DataGridSamplingPoints_CellValueChanged);

            try
            {
                float correctionFactor;
                if (_RbtnPhysical.Checked)
                {
                    correctionFactor = _Connector.Device.GetCurrentCalibInfo().FullscaleFlow;
                }
                else
                {
                    correctionFactor = 1.0f / _Connector.Device.GetCurrentCalibInfo().FullscaleFlow;
                }

                for (int rowIndex = 0; rowIndex < _DataGridSamplingPoints.Rows.Count; rowIndex++)
                {
                    // Update setpoint.
                    if (CheckCellContent(rowIndex, DataColumn.MfcSetpoint) == TypeOfCellContent.ValidFloat)
                    {
                        // The name lookup "MfcSetpoint" works because the column names are the
                        // DataColumn names.
                        _DataGridSamplingPoints.Rows[rowIndex].Cells["MfcSetpoint"].Value = (GetFloatFromCell(rowIndex, DataColumn.MfcSetpoint) * correctionFactor).ToString("G6", CultureInfo.InvariantCulture);
                    }

                    // Update flow value.
                    if (CheckCellContent(rowIndex, DataColumn.FlowReference) == TypeOfCellContent.ValidFloat)
                    {
                        _DataGridSamplingPoints.Rows[rowIndex].Cells["FlowReference"].Value = (GetFloatFromCell(rowIndex, DataColumn.FlowReference) * correctionFactor).ToString("G6", CultureInfo.InvariantCulture);
                    }
                }

                UpdateMediumUnitLables();
                // The chart is rebuilt from the rescaled cells, so its points and axis titles use
                // the new unit.
                UpdateGraph(GetSamplingPointsFromDataGrid(false));

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                _DataGridSamplingPoints.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(_DataGridSamplingPoints_CellValueChanged);
            }
        }

#region Data grid

        /// <summary>
        /// Runs before an edit is committed; e.Cancel keeps the user in the cell. The column index
        /// is cast to DataColumn, which works because the grid has exactly the three columns in
        /// enum order.
        /// </summary>
        private void _DataGrid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            DataColumn column = (DataColumn)e.ColumnIndex;

            switch (column)
            {
                case DataColumn.SetpointActive:
                    e.Cancel = false;
                    return;
                case DataColumn.MfcSetpoint:
                // continue to next case statement
                case DataColumn.FlowReference:
                    // Only non-numeric text is rejected. Blank input is allowed, so a row can be
                    // cleared by editing. Parsing is invariant, with the dot the message asks for.
                    if (CheckCellContent(e.FormattedValue.ToString()) == TypeOfCellContent.String)
                    {
                        MessageBox.Show("The following entered value is not a valid float:" +
                            "\n\n" + e.FormattedValue.ToString() + "\n\n" + "Note to use dot and not comma for decimal point.",
                            "Illegal Number Format",
                            System.Windows.Forms.MessageBoxButtons.OK,
                            System.Windows.Forms.MessageBoxIcon.Warning);
                        e.Cancel = true;
                    }
                    return;
                default:
                    throw new Exception("FlowRecalibrationForm._DataGrid_CellValidating: Unknown DataColumn enum value.");
            }
        }

        private void _DataGridSamplingPoints_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // This is necessary to instantly react on changed checkboxes
            if (_DataGridSamplingPoints.CurrentCellAddress.X == (int)DataColumn.SetpointActive
                && _DataGridSamplingPoints.IsCurrentCellDirty == true)
            {
                // Without this, a checkbox cell commits only when the current cell changes;
                // committing here raises CellValueChanged right after the click.
                _DataGridSamplingPoints.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
        }

        /// <summary>
        /// Checking a row makes it the only active one and, if its setpoint cell holds a number,
        /// sends that number in the selected scaling. Unchecking clears all rows and sends 0.
        /// Editing the setpoint of the active row resends it, and editing either value column
        /// redraws the chart. Exceptions are not caught here; only the guard is reset.
        /// </summary>
        private void _DataGridSamplingPoints_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {

            if (_CellValueIsChanging == true)
            {
                return;
            }
            _CellValueIsChanging = true;

            // The guard is cleared in finally, so a failed device write does not block later edits.
            try
            {
                DataColumn column = (DataColumn)e.ColumnIndex;

                switch (column)
                {
                    case DataColumn.SetpointActive:

                        if ((bool)_DataGridSamplingPoints.Rows[e.RowIndex].Cells[(int)DataColumn.SetpointActive].Value == true)
                        {
                            SetSetpointActiveCheckbox(e.RowIndex);

                            // A checked row with an empty or non-numeric setpoint is marked
                            // active, but nothing is sent, so the device keeps its previous
                            // setpoint.
                            if (CheckCellContent(e.RowIndex, DataColumn.MfcSetpoint) == TypeOfCellContent.ValidFloat)
                            {
                                if (_RbtnPhysical.Checked == true)
                                {
                                    _Connector.Device.SetSetpoint(GetFloatFromCell(e.RowIndex, DataColumn.MfcSetpoint), DataScaling.Physical);
                                }
                                else
                                {
                                    _Connector.Device.SetSetpoint(GetFloatFromCell(e.RowIndex, DataColumn.MfcSetpoint), DataScaling.Normalized);
                                }
                            }
                        }
                        else
                        {
                            SetSetpointActiveCheckbox(-1);
                            _Connector.Device.SetSetpoint(0, DataScaling.Normalized);
                        }
                        break;

                    case DataColumn.MfcSetpoint:

                        if (IsSetpointActive(e.RowIndex) && CheckCellContent(e.RowIndex, DataColumn.MfcSetpoint) == TypeOfCellContent.ValidFloat)
                        {
                            if (_RbtnPhysical.Checked == true)
                            {
                                _Connector.Device.SetSetpoint(GetFloatFromCell(e.RowIndex, DataColumn.MfcSetpoint), DataScaling.Physical);
                            }
                            else
                            {
                                _Connector.Device.SetSetpoint(GetFloatFromCell(e.RowIndex, DataColumn.MfcSetpoint), DataScaling.Normalized);
                            }
                        }
                        // CellValidating already rejects non-numeric text, so this redraw normally
                        // meets only Empty, Incomplete or Valid rows.
                        UpdateGraph(GetSamplingPointsFromDataGrid(false));
                        break;
                    case DataColumn.FlowReference:
                        UpdateGraph(GetSamplingPointsFromDataGrid(false));
                        break;
                    default: throw new Exception("FlowRecalibrationForm._DataGridSamplingPoints_CellValueChanged: Unknown DataColumn enum value.");
                }
            }
            finally
            {
                _CellValueIsChanging = false;
            }
        }

        /// <summary>
        /// Delete blanks every selected editable value cell and unchecks selected checkboxes.
        /// Read-only cells, such as the locked row-0 pair and all value cells outside
        /// recalibration, are kept, and cells with a null value are skipped. Each change goes
        /// through CellValueChanged, so unchecking the active row sends setpoint 0.
        /// </summary>
        private void _DataGridSamplingPoints_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if (e.KeyData == Keys.Delete)
                {
                    foreach (DataGridViewCell cell in _DataGridSamplingPoints.SelectedCells)
                    {
                        if (cell.Value != null)
                        {
                            switch (cell.ColumnIndex)
                            {
                                case (int)DataColumn.SetpointActive: cell.Value = false; break;
                                case (int)DataColumn.MfcSetpoint: if (cell.ReadOnly == false) cell.Value = string.Empty; break;
                                case (int)DataColumn.FlowReference: if (cell.ReadOnly == false) cell.Value = string.Empty; break;
                                default: throw new Exception("FlowRecalibrationForm._DataGridSamplingPoints_KeyDown: unknown DataColumn enum value.");
                            } //switch (cell.ColumnIndex)
                        }
                    }
                    // Marks the key as handled so the grid does not process Delete itself.
                    e.Handled = true;
                }
            } //try
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }            
        }
        #endregion

#endregion

#region This code is setup by the designer.
  /// <summary>
  /// Releases the components held by the container, then lets the base control dispose its child
  /// controls.
  /// </summary>
  protected override void Dispose(bool disposing)
  {
   if (disposing && components != null)
   {
    components.Dispose();
   }
   base.Dispose(disposing);
  }

        /// <summary>
        /// Designer layout: a split container with the button, the state labels and the grid on the
        /// left, and the live-value box, the scaling radios and the chart on the right.
        /// _RbtnPhysical starts checked, and its CheckedChanged handler is attached afterwards, so
        /// the initial check does not rescale the empty grid. The grid's value-changed handler is
        /// wired in the constructor, not here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this._SplitContainerSamplingPoints = new System.Windows.Forms.SplitContainer();
            this._BtnCancel = new System.Windows.Forms.Button();
            this._DataGridSamplingPoints = new System.Windows.Forms.DataGridView();
            this._BtnStartOrWriteToDevice = new System.Windows.Forms.Button();
            this._LblLutState = new System.Windows.Forms.Label();
            this._LblLutStateBack = new System.Windows.Forms.Label();
            this._GraphSamplingPoints = new ZedGraph.ZedGraphControl();
            this._GbxCurrentSetpointAndFlow = new System.Windows.Forms.GroupBox();
            this._LabMfcCanNotReachSetpoint = new System.Windows.Forms.Label();
            this._LblCurrentMeasuredFlowLable = new System.Windows.Forms.Label();
            this._LblCurrentSetpointUnit = new System.Windows.Forms.Label();
            this._LblCurrentSetpoint = new System.Windows.Forms.Label();
            this._LblCurrentMeasuredFlow = new System.Windows.Forms.Label();
            this._GbxFlowValueScaling = new System.Windows.Forms.GroupBox();
            this._RbtnNormalized = new System.Windows.Forms.RadioButton();
            this._RbtnPhysical = new System.Windows.Forms.RadioButton();
            System.Windows.Forms.Label label7 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label label6 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this._SplitContainerSamplingPoints.Panel1.SuspendLayout();
            this._SplitContainerSamplingPoints.Panel2.SuspendLayout();
            this._SplitContainerSamplingPoints.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._DataGridSamplingPoints)).BeginInit();
            this._GbxCurrentSetpointAndFlow.SuspendLayout();
            this._GbxFlowValueScaling.SuspendLayout();
            this.SuspendLayout();
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label7.Location = new System.Drawing.Point(15, 46);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(160, 24);
            label7.TabIndex = 2;
            label7.Text = "Measured Flow:";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label6.Location = new System.Drawing.Point(15, 16);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(92, 24);
            label6.TabIndex = 1;
            label6.Text = "Setpoint:";
            // 
            // groupBox1
            // 
            this.groupBox1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.groupBox1.Controls.Add(this._SplitContainerSamplingPoints);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(980, 564);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Flow Recalibration";
            // 
            // _SplitContainerSamplingPoints
            // 
            this._SplitContainerSamplingPoints.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._SplitContainerSamplingPoints.Location = new System.Drawing.Point(3, 16);
            this._SplitContainerSamplingPoints.Name = "_SplitContainerSamplingPoints";
            // 
            // _SplitContainerSamplingPoints.Panel1
            // 
            this._SplitContainerSamplingPoints.Panel1.Controls.Add(this._BtnCancel);
            this._SplitContainerSamplingPoints.Panel1.Controls.Add(this._DataGridSamplingPoints);
            this._SplitContainerSamplingPoints.Panel1.Controls.Add(this._BtnStartOrWriteToDevice);
            this._SplitContainerSamplingPoints.Panel1.Controls.Add(this._LblLutState);
            this._SplitContainerSamplingPoints.Panel1.Controls.Add(this._LblLutStateBack);
            // 
            // _SplitContainerSamplingPoints.Panel2
            // 
            this._SplitContainerSamplingPoints.Panel2.Controls.Add(this._GraphSamplingPoints);
            this._SplitContainerSamplingPoints.Panel2.Controls.Add(this._GbxCurrentSetpointAndFlow);
            this._SplitContainerSamplingPoints.Panel2.Controls.Add(this._GbxFlowValueScaling);
            this._SplitContainerSamplingPoints.Size = new System.Drawing.Size(974, 542);
            this._SplitContainerSamplingPoints.SplitterDistance = 270;
            this._SplitContainerSamplingPoints.TabIndex = 5;
            this._SplitContainerSamplingPoints.TabStop = false;
            // 
            // _BtnCancel
            // 
            this._BtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._BtnCancel.Enabled = false;
            this._BtnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._BtnCancel.Location = new System.Drawing.Point(193, 51);
            this._BtnCancel.Name = "_BtnCancel";
            this._BtnCancel.Size = new System.Drawing.Size(69, 32);
            this._BtnCancel.TabIndex = 16;
            this._BtnCancel.Text = "Cancel";
            this._BtnCancel.UseVisualStyleBackColor = true;
            this._BtnCancel.Click += new System.EventHandler(this._BtnCancel_Click);
            // 
            // _DataGridSamplingPoints
            // 
            this._DataGridSamplingPoints.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._DataGridSamplingPoints.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._DataGridSamplingPoints.Location = new System.Drawing.Point(0, 87);
            this._DataGridSamplingPoints.Name = "_DataGridSamplingPoints";
            this._DataGridSamplingPoints.Size = new System.Drawing.Size(267, 455);
            this._DataGridSamplingPoints.TabIndex = 3;
            this._DataGridSamplingPoints.TabStop = false;
            this._DataGridSamplingPoints.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this._DataGrid_SortCompare);
            this._DataGridSamplingPoints.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this._DataGrid_CellValidating);
            this._DataGridSamplingPoints.CurrentCellDirtyStateChanged += new System.EventHandler(this._DataGridSamplingPoints_CurrentCellDirtyStateChanged);
            this._DataGridSamplingPoints.KeyDown += new System.Windows.Forms.KeyEventHandler(this._DataGridSamplingPoints_KeyDown);
            // 
            // _BtnStartOrWriteToDevice
            // 
            this._BtnStartOrWriteToDevice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._BtnStartOrWriteToDevice.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._BtnStartOrWriteToDevice.Location = new System.Drawing.Point(5, 51);
            this._BtnStartOrWriteToDevice.Name = "_BtnStartOrWriteToDevice";
            this._BtnStartOrWriteToDevice.Size = new System.Drawing.Size(182, 32);
            this._BtnStartOrWriteToDevice.TabIndex = 14;
            this._BtnStartOrWriteToDevice.UseVisualStyleBackColor = true;
            this._BtnStartOrWriteToDevice.Click += new System.EventHandler(this._BtnWriteToDevice_Click);
            // 
            // _LblLutState
            // 
            this._LblLutState.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._LblLutState.BackColor = System.Drawing.Color.LightGray;
            this._LblLutState.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._LblLutState.ForeColor = System.Drawing.Color.White;
            this._LblLutState.Location = new System.Drawing.Point(1, 3);
            this._LblLutState.Name = "_LblLutState";
            this._LblLutState.Size = new System.Drawing.Size(265, 37);
            this._LblLutState.TabIndex = 4;
            this._LblLutState.Text = "-";
            this._LblLutState.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // _LblLutStateBack
            // 
            this._LblLutStateBack.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._LblLutStateBack.BackColor = System.Drawing.Color.LightGray;
            this._LblLutStateBack.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this._LblLutStateBack.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._LblLutStateBack.Location = new System.Drawing.Point(0, 0);
            this._LblLutStateBack.Name = "_LblLutStateBack";
            this._LblLutStateBack.Size = new System.Drawing.Size(267, 88);
            this._LblLutStateBack.TabIndex = 15;
            this._LblLutStateBack.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // _GraphSamplingPoints
            // 
            this._GraphSamplingPoints.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._GraphSamplingPoints.Location = new System.Drawing.Point(0, 86);
            this._GraphSamplingPoints.Name = "_GraphSamplingPoints";
            this._GraphSamplingPoints.ScrollGrace = 0;
            this._GraphSamplingPoints.ScrollMaxX = 0;
            this._GraphSamplingPoints.ScrollMaxY = 0;
            this._GraphSamplingPoints.ScrollMaxY2 = 0;
            this._GraphSamplingPoints.ScrollMinX = 0;
            this._GraphSamplingPoints.ScrollMinY = 0;
            this._GraphSamplingPoints.ScrollMinY2 = 0;
            this._GraphSamplingPoints.Size = new System.Drawing.Size(700, 456);
            this._GraphSamplingPoints.TabIndex = 0;
            this._GraphSamplingPoints.TabStop = false;
            // 
            // _GbxCurrentSetpointAndFlow
            // 
            this._GbxCurrentSetpointAndFlow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._GbxCurrentSetpointAndFlow.Controls.Add(this._LabMfcCanNotReachSetpoint);
            this._GbxCurrentSetpointAndFlow.Controls.Add(label6);
            this._GbxCurrentSetpointAndFlow.Controls.Add(this._LblCurrentMeasuredFlowLable);
            this._GbxCurrentSetpointAndFlow.Controls.Add(label7);
            this._GbxCurrentSetpointAndFlow.Controls.Add(this._LblCurrentSetpointUnit);
            this._GbxCurrentSetpointAndFlow.Controls.Add(this._LblCurrentSetpoint);
            this._GbxCurrentSetpointAndFlow.Controls.Add(this._LblCurrentMeasuredFlow);
            this._GbxCurrentSetpointAndFlow.Location = new System.Drawing.Point(1, 2);
            this._GbxCurrentSetpointAndFlow.Name = "_GbxCurrentSetpointAndFlow";
            this._GbxCurrentSetpointAndFlow.Size = new System.Drawing.Size(519, 80);
            this._GbxCurrentSetpointAndFlow.TabIndex = 9;
            this._GbxCurrentSetpointAndFlow.TabStop = false;
            this._GbxCurrentSetpointAndFlow.Text = "Current Setpoint and Measured Flow";
            // 
            // _LabMfcCanNotReachSetpoint
            // 
            this._LabMfcCanNotReachSetpoint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._LabMfcCanNotReachSetpoint.AutoSize = true;
            this._LabMfcCanNotReachSetpoint.BackColor = System.Drawing.Color.Red;
            this._LabMfcCanNotReachSetpoint.ForeColor = System.Drawing.Color.White;
            this._LabMfcCanNotReachSetpoint.Location = new System.Drawing.Point(348, 9);
            this._LabMfcCanNotReachSetpoint.Name = "_LabMfcCanNotReachSetpoint";
            this._LabMfcCanNotReachSetpoint.Size = new System.Drawing.Size(168, 13);
            this._LabMfcCanNotReachSetpoint.TabIndex = 7;
            this._LabMfcCanNotReachSetpoint.Text = "The MFC can\'t reach the setpoint!";
            this._LabMfcCanNotReachSetpoint.Visible = false;
            // 
            // _LblCurrentMeasuredFlowLable
            // 
            this._LblCurrentMeasuredFlowLable.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._LblCurrentMeasuredFlowLable.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._LblCurrentMeasuredFlowLable.Location = new System.Drawing.Point(287, 46);
            this._LblCurrentMeasuredFlowLable.Name = "_LblCurrentMeasuredFlowLable";
            this._LblCurrentMeasuredFlowLable.Size = new System.Drawing.Size(199, 25);
            this._LblCurrentMeasuredFlowLable.TabIndex = 6;
            this._LblCurrentMeasuredFlowLable.Text = "sccm";
            // 
            // _LblCurrentSetpointUnit
            // 
            this._LblCurrentSetpointUnit.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this._LblCurrentSetpointUnit.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._LblCurrentSetpointUnit.Location = new System.Drawing.Point(287, 16);
            this._LblCurrentSetpointUnit.Name = "_LblCurrentSetpointUnit";
            this._LblCurrentSetpointUnit.Size = new System.Drawing.Size(199, 25);
            this._LblCurrentSetpointUnit.TabIndex = 5;
            this._LblCurrentSetpointUnit.Text = "sccm";
            // 
            // _LblCurrentSetpoint
            // 
            this._LblCurrentSetpoint.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._LblCurrentSetpoint.Location = new System.Drawing.Point(183, 16);
            this._LblCurrentSetpoint.Name = "_LblCurrentSetpoint";
            this._LblCurrentSetpoint.Size = new System.Drawing.Size(98, 25);
            this._LblCurrentSetpoint.TabIndex = 3;
            this._LblCurrentSetpoint.Text = "0.000";
            this._LblCurrentSetpoint.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _LblCurrentMeasuredFlow
            // 
            this._LblCurrentMeasuredFlow.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._LblCurrentMeasuredFlow.Location = new System.Drawing.Point(183, 46);
            this._LblCurrentMeasuredFlow.Name = "_LblCurrentMeasuredFlow";
            this._LblCurrentMeasuredFlow.Size = new System.Drawing.Size(98, 25);
            this._LblCurrentMeasuredFlow.TabIndex = 4;
            this._LblCurrentMeasuredFlow.Text = "0.000";
            this._LblCurrentMeasuredFlow.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _GbxFlowValueScaling
            // 
            this._GbxFlowValueScaling.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._GbxFlowValueScaling.Controls.Add(this._RbtnNormalized);
            this._GbxFlowValueScaling.Controls.Add(this._RbtnPhysical);
            this._GbxFlowValueScaling.Location = new System.Drawing.Point(526, 2);
            this._GbxFlowValueScaling.Name = "_GbxFlowValueScaling";
            this._GbxFlowValueScaling.Size = new System.Drawing.Size(174, 80);
            this._GbxFlowValueScaling.TabIndex = 8;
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
            // FlowRecalibrationCustomizedPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(this.groupBox1);
            this.MinimumSize = new System.Drawing.Size(0, 62);
            this.Name = "FlowRecalibrationCustomizedPanel";
            this.Size = new System.Drawing.Size(980, 564);
            this.groupBox1.ResumeLayout(false);
            this._SplitContainerSamplingPoints.Panel1.ResumeLayout(false);
            this._SplitContainerSamplingPoints.Panel2.ResumeLayout(false);
            this._SplitContainerSamplingPoints.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this._DataGridSamplingPoints)).EndInit();
            this._GbxCurrentSetpointAndFlow.ResumeLayout(false);
            this._GbxCurrentSetpointAndFlow.PerformLayout();
            this._GbxFlowValueScaling.ResumeLayout(false);
            this._GbxFlowValueScaling.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
