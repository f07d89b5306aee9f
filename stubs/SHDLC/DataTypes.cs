// Stand-in for the data types of the device maker's SFC5xxx driver library (namespace
// Melmevan.SHDLC.SFC5xxx), as the simulated device uses them.
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace Melmevan.SHDLC.SFC5xxx
{
    /// <summary>
    /// The signals a signal buffer channel can carry. Names of one signal are aliases of one value.
    /// </summary>
    public enum SignalType
    {
        [Description("No Assignment")] NoAssignment = 0,
        [Description("No Assignment")] None = NoAssignment,
        [Description("Sync Pulse")] SyncPulse = 1,
        [Description("Mass Flow")] MassFlow = 2,
        [Description("Mass Flow")] MassFlowLinearized = MassFlow,
        [Description("Mass Flow")] FLOW_MEDIUM_UNIT_LINEARIZED = MassFlow,
        [Description("Mass Flow (unscaled)")] MassFlowUnscaledCalibrationRange = 3,
        [Description("Flow Setpoint")] FlowSetPoint = 4,
        [Description("Flow Setpoint (unscaled)")] FlowSetPointUnscaledCalibrationRange = 5,
        [Description("Flow Setpoint Deviation")] FlowSetPointDeviation = 6,
        [Description("Volume Flow at Reference Conditions")] VolumeFlowAtReferenceConditions = 7,
        [Description("Supply Voltage")] SupplyVoltage = 8,
        [Description("Valve Control Current")] ValveControlCurrent = 9,
        [Description("Volume Flow at Reference Conditions (unscaled)")] VolumeFlowAtReferenceConditionsUnscaled = 10,
        [Description("Monotonic Clock")] MonotonicClock = 11,
        [Description("Flow Setpoint Integration Volume")] FlowSetPointIntegrationVolume = 12,
        [Description("Signal Memory 4")] SignalMemori4 = 13,
        [Description("Signal Memory 3")] SignalMemori3 = 14,
        [Description("Signal Memory 2")] SignalMemori2 = 15,
        [Description("Signal Memory 1")] SignalMemori1 = 16,
        [Description("Capturing Window Info Condition")] CapturingWindowInfoCondition = 17,
        [Description("Used Reference Entry")] UsedReferenceEntry = 18,
        [Description("User Defined 1")] UserDefined1 = 19,
        [Description("Temperature")] Temperature = 20,
        [Description("Humidity Temperature")] HumidityTemperature = 21,
        [Description("Temperature Drift")] TemperatureDrift = 22,
        [Description("Flow Setpoint Drift")] FlowSetPointDrift = 23,
        [Description("Inverse Volume Flow at Reference Conditions")] InverseVolumeFlowAtRefConditions = 24,
        [Description("Downsampled Flow Setpoint Slew")] DownsampledFlowSetPointSlew = 25,
        [Description("User Defined 2")] UserDefined2 = 26,
        [Description("User Defined 3")] UserDefined3 = 27,
        [Description("Dew Point Temperature")] DewPointTemperature = 28,
        [Description("Analog Input")] AnalogInput = 29,
        [Description("Scaled Flow Setpoint Endpoint")] ScaledFlowSetpointEndpoint = 30,
        [Description("Ambient Pressure")] AmbientPressure = 31,
        [Description("Soft Sensor Signal")] SoftSensorSignal = 32,
        [Description("Controller Integrator State")] ControllerIntegratorState = 33,
        [Description("User Defined 4")] UserDefined4 = 34,
        [Description("Relative Actual Value")] RelActualValue = 35,
        [Description("Correction Info")] CorrectionInfo = 36,
        [Description("Mass Flow (normalized)")] FLOW_NORMALIZED_LINEARIZED = 37,
        [Description("Mass Flow (debounced)")] MassflowLinearizedWithDebounce = 38,
    }

    public static class MeasuredValues
    {
        public const SignalType none = SignalType.NoAssignment;
    }

    public enum DataScaling
    {
        Off = 0, Normalized = Off, NORMALIZED = Off,
        Calibration = 1, Physical = Calibration, PHYSICAL_SCALING = Calibration,
        UserDefine = 2, UserDefinedUnit = UserDefine,
    }

    public enum SetpointSource
    {
        [Description("Analog Input")] AnalogInput = 0,
        [Description("Digital (SHDLC)")] Shdlc = 1,
        [Description("Digital (SHDLC)")] DIGITAL_INTERFACE = Shdlc,
        [Description("Digital (SHDLC)")] Digital = Shdlc,
        [Description("Setpoint Generator")] FunctionGenerator = 2,
        [Description("Setpoint Generator")] SetpointGenerator = FunctionGenerator,
        [Description("PWM")] PWM = 3,
        [Description("PWM (filtered)")] PWMFilt = 4,
    }

    public enum SetpointGeneratorWaveform
    {
        [Description("DC Value")] dcValue,
        [Description("Square")] square,
        [Description("Sine")] sine,
        [Description("Ramp (positive)")] rampPositive,
        [Description("Ramp (bidirectional)")] rampBidirectional,
        [Description("Random")] random,
    }

    public enum ValveSource { FlowController, ForceCloseValve, ForceOpenValve, HoldValveVoltage, UserDefinedValue }

    public enum ControllerType
    {
        [Description("PID Controller")] PidController,
        [Description("Adaptive PID Controller")] AdaptivePidController,
    }

    /// <summary>
    /// The error flags the device reports; None while no flag is set.
    /// </summary>
    [Flags]
    public enum DeviceErrorState
    {
        [Description("No error")] None = 0,
        [Description("No calibration is running.")] NoCalibrationRunning = 1,
        [Description("The valve is not in flow controller mode.")] ValveNotInFlowControllerMode = 2,
        [Description("The setpoint is not reached.")] SetpointNotReached = 4,
    }

    public enum FlowLinearizationType { none = 0, INACTIVE = none, linearized = 1, USER_DEFINED_LUT_ENABLED = linearized }

    public enum DeviceNetBaudRates
    {
        [Description("125 kBaud")] Baud125k,
        [Description("250 kBaud")] Baud250k,
        [Description("500 kBaud")] Baud500k,
    }

    [Serializable]
    public enum UnitPrefix
    {
        [Description("milli (m)")] milli,
        [Description("none")] none,
        [Description("use calibration unit")] none_use_cal_unit,
    }

    [Serializable]
    public enum Unit
    {
        [Description("standard liter (ln)")] standardLiter,
        [Description("liter (l)")] liter,
        [Description("percent (%)")] percent,
        [Description("none")] None,
        [Description("use calibration unit")] none_use_cal_unit,
    }

    [Serializable]
    public enum UnitTimebase
    {
        [Description("per minute (/min)")] perMinute,
        [Description("per second (/s)")] perSecond,
        [Description("per hour (/h)")] perHour,
        [Description("none")] none,
        [Description("use calibration unit")] none_use_cal_unit,
    }

    [Serializable]
    public class MediumUnit
    {
        public MediumUnit(UnitPrefix prefix, Unit unit, UnitTimebase timebase)
        {
            Prefix = prefix;
            Unit = unit;
            Timebase = timebase;
        }

        public UnitPrefix Prefix { get; private set; }
        public Unit Unit { get; private set; }
        public UnitTimebase Timebase { get; private set; }

        public string UnitStringShort
        {
            get
            {
                if (Prefix == UnitPrefix.none_use_cal_unit || Unit == Unit.none_use_cal_unit || Timebase == UnitTimebase.none_use_cal_unit)
                {
                    return "calibration unit";
                }
                string[] units = { "ln", "l", "%", "1" };
                string[] timebases = { "/min", "/s", "/h", "" };
                return (Prefix == UnitPrefix.milli ? "m" : "") + units[(int)Unit] + timebases[(int)Timebase];
            }
        }
    }

    [Serializable]
    public class CalibConditions
    {
        public CalibConditions() : this("", "", new DateTime(DateTime.MinValue.Ticks), 0, 0, 0, true, 0, 0) { }

        public CalibConditions(string company, string operatorName, DateTime dateAndTime, float temperatureC, float inletPressureBar,
            float diffPressureBar, bool isRealGasCalib, float accuracyPercentOfSetpoint, float accuracyPercentOfFullscale)
        {
            Company = company;
            Operator = operatorName;
            DateAndTime = dateAndTime;
            TemperatureC = temperatureC;
            InletPressureBar = inletPressureBar;
            DiffPressureBar = diffPressureBar;
            IsRealGasCalib = isRealGasCalib;
            AccuracyPercentOfSetpoint = accuracyPercentOfSetpoint;
            AccuracyPercentOfFullscale = accuracyPercentOfFullscale;
        }

        public string Company { get; set; }
        public string Operator { get; set; }
        /// <summary>Year 1 means no record.</summary>
        public DateTime DateAndTime { get; set; }
        public float TemperatureC { get; set; }
        public float InletPressureBar { get; set; }
        public float DiffPressureBar { get; set; }
        public bool IsRealGasCalib { get; set; }
        public float AccuracyPercentOfSetpoint { get; set; }
        public float AccuracyPercentOfFullscale { get; set; }

        internal CalibConditions Copy() { return (CalibConditions)MemberwiseClone(); }
    }

    [Serializable]
    public class CalibInfo
    {
        public CalibInfo()
        {
            MediumDescription = "";
            MediumUnit = new MediumUnit(UnitPrefix.none, Unit.None, UnitTimebase.none);
            InitialCalibConditions = new CalibConditions();
            RecalibrationConditions = new CalibConditions();
        }

        public string MediumDescription { get; set; }
        public uint MediumId { get; set; }
        public float FullscaleFlow { get; set; }
        public MediumUnit MediumUnit { get; set; }
        public CalibConditions InitialCalibConditions { get; set; }
        public CalibConditions RecalibrationConditions { get; set; }
        public bool CalibValid { get; set; }

        internal CalibInfo Copy()
        {
            CalibInfo copy = (CalibInfo)MemberwiseClone();
            copy.InitialCalibConditions = InitialCalibConditions.Copy();
            copy.RecalibrationConditions = RecalibrationConditions.Copy();
            return copy;
        }
    }

    public class LinearizationSamplingPoint : IComparable<LinearizationSamplingPoint>
    {
        public LinearizationSamplingPoint(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public float x;
        public float y;

        public int CompareTo(LinearizationSamplingPoint other) { return x.CompareTo(other.x); }
    }

    public class FlowLinearizationConfig
    {
        public FlowLinearizationConfig() : this(FlowLinearizationType.none) { }

        public FlowLinearizationConfig(FlowLinearizationType type)
        {
            LinearizationType = type;
            SamplingPoints = new List<LinearizationSamplingPoint>();
        }

        public FlowLinearizationType LinearizationType { get; set; }
        public List<LinearizationSamplingPoint> SamplingPoints { get; set; }

        internal FlowLinearizationConfig Copy()
        {
            FlowLinearizationConfig copy = new FlowLinearizationConfig(LinearizationType);
            foreach (LinearizationSamplingPoint p in SamplingPoints) { copy.SamplingPoints.Add(new LinearizationSamplingPoint(p.x, p.y)); }
            return copy;
        }
    }

    public struct SetpointDigitalConfig
    {
        public SetpointDigitalConfig(bool setpointPersist) : this() { SetpointPersist = setpointPersist; }

        public bool SetpointPersist { get; set; }
    }

    /// <summary>
    /// Setpoints are fractions of the fullscale. Times in ms: square high/low, sine period (high),
    /// positive ramp rise (high), bidirectional ramp rise (high) and fall (low), random period (high).
    /// </summary>
    public struct SetpointGeneratorConfig
    {
        public SetpointGeneratorWaveform Waveform;
        public float SetpointLow;
        public float SetpointHigh;
        public float HighTimeMs;
        public float LowTimeMs;
    }

    public struct ValveAmplifierConfig
    {
        public float Rn, Rsel1, Rsel2, Rsel3, Rshunt, Rfb;
    }

    public struct ValveAmplifierSettings
    {
        public bool Sel1, Sel2, Sel3;
        public float SoftGain;
    }

    public class FirmwareVersion
    {
        public FirmwareVersion(int major, int minor)
        {
            Major = major;
            Minor = minor;
        }

        public int Major { get; private set; }
        public int Minor { get; private set; }

        public bool IsEqualToOrNewerThan(int aMajor, int aMinor)
        {
            return Major > aMajor || (Major == aMajor && Minor >= aMinor);
        }
    }

    public class SFC5xxxException : Exception
    {
        public SFC5xxxException(int errorCode, string message) : base(message) { ErrorCode = errorCode; }

        public int ErrorCode { get; private set; }
    }
}
