/*
 * Caches per-channel display data for the device's signal buffer (signal types, unit labels,
 * ranges, colours and names), plus the flow unit and full-scale values behind them. Each value is
 * read from the connected device only on first access. The per-channel arrays are all sized and
 * filled from Signals, so index i in each array describes channel Signals[i]. Changing Scaling, or
 * an application event reporting a device connection or settings change, clears every cached value
 * at once and raises ConfigChanged, after which consumers should re-read the properties. The
 * slowdown factor is cached the same way, but its setter writes through to the device and raises
 * SlowdownFactorChanged.
 */
using System;
using System.Linq;
using System.Drawing;
using Melmevan.SHDLC.SFC5xxx;

namespace SFC5xxx_GuiComponents
{
    /// <summary>
    /// Helper class to handle all signal configuration information according to current settings (e.g. user unit). Including caching information and accessing them from outside.
    /// </summary>
    public class SignalConfigHelper
    {
        #region Event handling
        /// <summary>
        /// Raised with null event args after every cache clear, whether caused by a device event or
        /// a Scaling change, so subscribers should re-read arrays and unit strings rather than keep
        /// old references.
        /// </summary>
        public event EventHandler ConfigChanged;
        /// <summary>
        /// Raised only by the SlowdownFactor setter; a cache clear resets the factor without
        /// raising this event, only ConfigChanged.
        /// </summary>
        public event EventHandler SlowdownFactorChanged;
        #endregion
        #region Contructor/Destructor

        /// <summary>
        /// Nothing is read from the device here; the connector is only stored. Scaling starts as
        /// Off, so until a caller changes it, flow labels read "1" and flow ranges are 1.
        /// </summary>
        public SignalConfigHelper(AppEventNotifier aAppEventNotifier, DeviceConnector aConnector)
        {
            _AppEventNotifier = aAppEventNotifier;
            _Connector = aConnector;
            _Scaling = DataScaling.Off;
            _AppEventNotifier.AppEvent += new AppEventNotifier.ApplicationEventHandler(_AppEventNotifier_AppEvent);
        }

        /// <summary>
        /// Only the two device-related event types invalidate the cache; any other event type
        /// returns without touching it or raising ConfigChanged.
        /// </summary>
        private void _AppEventNotifier_AppEvent(AppEventNotifier.AppEventType aReasonForCall)
        {
            switch (aReasonForCall)
            {
                case AppEventNotifier.AppEventType.DeviceConnected:
                case AppEventNotifier.AppEventType.DeviceSettingsChanged:
                    {
                        DeleteSignalConfigCache();
                        break;
                    }
                default: return;
            }
        }
        #endregion
        #region Private members
        //Signal config cache
        private AppEventNotifier _AppEventNotifier;
        private DeviceConnector _Connector;
        private DataScaling _Scaling;
        /// <summary>
        /// A null field means "not yet read"; each is filled on first access to its property and
        /// reset to null together in DeleteSignalConfigCache.
        /// </summary>
        private SignalType[] _Signals = null;
        private string[] _SignalUnitLables = null;
        private float[] _SignalRanges = null;
        private Color[] _SignalColors = null;
        private string[] _SignalLables = null;
        /// <summary>
        /// Nullable so that a cached factor of zero stays distinguishable from an empty cache.
        /// </summary>
        private int? _SlowdownFactor = null;
        //additional cache for the GetFlowUnitString and GetFlowFullscale Methods:
        private string _CalibrationUnitString = null;
        private string _UserDefinedUnitString = null;
        /// <summary>
        /// Nullable for the same reason: 0.0 is a valid cached value, so only null marks "not yet
        /// read".
        /// </summary>
        private float? _CalibrationUnitFullscale = null;
        private float? _UserDefinedUnitFullscale = null;
        #endregion
        #region Public methods

        public DataScaling Scaling
        {
            get
            {
                return _Scaling;
            }
            set
            {
                // Assigning the scaling that is already set keeps the cache and raises no
                // ConfigChanged.
                if(_Scaling != value)
                {
                    _Scaling = value;
                    // Flow labels and ranges depend on scaling, e.g. switching Off to Calibration
                    // changes MassFlow's label from "1" to the calibration unit string, so all
                    // cached arrays must be rebuilt.
                    DeleteSignalConfigCache();
                }
            }
        }

        public SignalType[] Signals
        {
            get
            {
                if (_Signals == null)
                {
                    // Read from the device once per cache lifetime; every per-channel array below
                    // takes its length from this array.
                    _Signals = _Connector.Device.SignalBufferChannelConfiguration;
                }
                return _Signals;
            }
        }

        public string[] SignalUnitLables
        {
            get
            {
                if (_SignalUnitLables == null)
                {
                    // Flow channels get their label through CurrentFlowUnitString, so the result
                    // reflects the scaling in force when the array is built.
                    _SignalUnitLables = new string[Signals.Length];
                    for (int i = 0; i < Signals.Length; i++)
                    {
                        _SignalUnitLables[i] = GetUnitLable(Signals[i]);
                    }
                }
                return _SignalUnitLables;
            }
        }

        public float[] SignalRanges
        {
            get
            {
                if (_SignalRanges == null)
                {
                    // Flow channels take CurrentFlowFullscale, so with scaling Off every flow
                    // channel's range is 1.
                    _SignalRanges = new float[Signals.Length];
                    for (int i = 0; i < Signals.Length; i++)
                    {
                        _SignalRanges[i] = GetSignalRange(Signals[i]);
                    }
                }
                return _SignalRanges;
            }
        }

        public Color[] SignalColors
        {
            get
            {
                if (_SignalColors == null)
                {
                    // Colours depend only on the signal type, not on scaling, but are still
                    // rebuilt after every cache clear.
                    _SignalColors = new Color[Signals.Length];
                    for (int i = 0; i < Signals.Length; i++)
                    {
                        _SignalColors[i] = GetSignalColor(Signals[i]);
                    }
                }
                return _SignalColors;
            }
        }

        public string[] SignalLables
        {
            get
            {
                if (_SignalLables == null)
                {
                    _SignalLables = new string[Signals.Length];
                    for (int i = 0; i < Signals.Length; i++)
                    {
                        // Channel names are the descriptions EnumHelper returns for each signal
                        // type value.
                        _SignalLables[i] = EnumHelper.GetDescription(Signals[i]);
                    }
                }
                return _SignalLables;
            }
        }

        public int SlowdownFactor
        {
            get
            {
                if (_SlowdownFactor == null)
                {
                    // Read once from the device and kept until the next cache clear or a set.
                    _SlowdownFactor = (int)_Connector.Device.SignalBufferSlowdownFactor;
                }
                return (int) _SlowdownFactor;
            }
            set
            {
                // The device is written before the cache is updated, so if this write throws, the
                // cached value stays as it was and no event is raised.
                _Connector.Device.SignalBufferSlowdownFactor = (byte)value;
                _SlowdownFactor = value;
                if (SlowdownFactorChanged != null) { SlowdownFactorChanged(this, null); }
            }
        }

        /// <summary>
        /// Get Unit labels according to current setting 
        /// </summary>
        public string CurrentFlowUnitString
        {
            get
            {
                return GetFlowUnitString(Scaling);
            }
        }

        /// <summary>
        /// Takes the scaling as an argument so callers can ask for another mode's unit without
        /// changing Scaling and clearing the cache. Off returns "1", the same label used for
        /// dimensionless signals; the other two modes read cached device strings.
        /// </summary>
        public string GetFlowUnitString(DataScaling aScaling)
        {
            switch (aScaling)
            {
                case DataScaling.Off: return "1";
                case DataScaling.Calibration: return CalibrationUnitString;
                case DataScaling.UserDefine: return UserDefinedUnitString;
                default: throw new Exception("SignalConfigHelper.GetFlowUnitString: unknown enum aScaling enum value (" + Scaling.ToString() + ").");
            }
        }

        /// <summary>
        /// Get full scale values according to current setting 
        /// </summary>
        public float CurrentFlowFullscale
        {
            get
            {
                return GetFlowFullscale(Scaling);
            }
        }

        /// <summary>
        /// Mirrors GetFlowUnitString: Off gives a range of 1, Calibration the current calibration's
        /// FullscaleFlow, and UserDefine the device's user-defined full scale.
        /// </summary>
        public float GetFlowFullscale(DataScaling aScaling)
        {
            switch (aScaling)
            {
                case DataScaling.Off: return 1;
                case DataScaling.Calibration: return CalibrationUnitFullscale;
                case DataScaling.UserDefine: return UserDefinedUnitFullscale;
                default: throw new Exception("SignalConfigHelper.GetFlowFullscale: unknown enum aScaling enum value (" + Scaling.ToString() + ").");
            }
        }

        #endregion

        #region Private methods and properties
        /// <summary>
        /// After this runs, the next read of any property fetches fresh data from the device, so it
        /// must run whenever the device configuration or the scaling changes.
        /// </summary>
        private void DeleteSignalConfigCache()
        {
            //Delete signal config cache
            _Signals = null;
            _SignalUnitLables = null;
            _SignalRanges = null;
            _SignalColors = null;
            _SignalLables = null;
            _SlowdownFactor = null;
            //Delete additional chache for the GetFlowUnitString and GetFlowFullscale Methods:
            _CalibrationUnitString = null;
            _UserDefinedUnitString = null;
            _CalibrationUnitFullscale = null;
            _UserDefinedUnitFullscale = null;

            // Raised only after every field is null, so handlers that read properties immediately
            // get freshly fetched values.
            if (ConfigChanged != null) { ConfigChanged(this, null); }
        }
        private string CalibrationUnitString
        {
            get
            {
                if (_CalibrationUnitString == null)
                {
                    // CalibrationUnitString and CalibrationUnitFullscale each call
                    // GetCurrentCalibInfo separately, so one cache lifetime can trigger two
                    // calibration reads.
                    _CalibrationUnitString = _Connector.Device.GetCurrentCalibInfo().MediumUnit.UnitStringShort;
                }
                return _CalibrationUnitString;
            }
        }

        private string UserDefinedUnitString
        {
            get
            {
                if (_UserDefinedUnitString == null)
                {
                    // Read only when UserDefine scaling is requested, either through the current
                    // scaling or an explicit GetFlowUnitString call.
                    _UserDefinedUnitString = _Connector.Device.UserDefinedMediumUnit.UnitStringShort;
                }
                return _UserDefinedUnitString;
            }
        }
        private float CalibrationUnitFullscale
        {
            get
            {
                if (_CalibrationUnitFullscale == null)
                {
                    _CalibrationUnitFullscale = _Connector.Device.GetCurrentCalibInfo().FullscaleFlow;
                }
                // The cast is safe to unwrap because the null check above has just filled the
                // field.
                return (float)_CalibrationUnitFullscale;
            }
        }

        private float UserDefinedUnitFullscale
        {
            get
            {
                if (_UserDefinedUnitFullscale == null)
                {
                    _UserDefinedUnitFullscale = _Connector.Device.UserDefinedMediumFullscale;
                }
                return (float)_UserDefinedUnitFullscale;
            }
        }
        
        /// <summary>
        /// Used for each channel by SignalUnitLables. Flow-type signals follow the current scaling.
        /// Voltage and current signals return "1" when scaling is Off and a physical unit
        /// otherwise. Temperature, pressure and the remaining types have fixed labels. It handles
        /// the same signal types as GetSignalRange and GetSignalColor, so a new type needs a case
        /// in all three or building the arrays throws.
        /// </summary>
        public string GetUnitLable(SignalType aSignalType)
        {
            switch (aSignalType)
            {
                case SignalType.NoAssignment:
                    return "-";
                case SignalType.SyncPulse:
                case SignalType.MonotonicClock:
                    return "Tick";
                case SignalType.MassFlow:
                case SignalType.MassFlowUnscaledCalibrationRange:
                case SignalType.FlowSetPoint:
                case SignalType.FlowSetPointUnscaledCalibrationRange:
                case SignalType.FlowSetPointDeviation:
                case SignalType.VolumeFlowAtReferenceConditions:
                case SignalType.VolumeFlowAtReferenceConditionsUnscaled:
                case SignalType.FlowSetPointIntegrationVolume:
                case SignalType.InverseVolumeFlowAtRefConditions:
                case SignalType.DownsampledFlowSetPointSlew:
                case SignalType.ScaledFlowSetpointEndpoint:
                case SignalType.SoftSensorSignal:
                    {
                        // For example, with scaling UserDefine this returns the device's
                        // UserDefinedMediumUnit short string.
                        return CurrentFlowUnitString;
                    }
                case SignalType.SupplyVoltage:
                case SignalType.AnalogInput:
                    {
                        // Reads the field directly; it holds the same value the Scaling property
                        // returns.
                        if (_Scaling == DataScaling.Off) { return "1"; }
                        return "V";
                    }
                case SignalType.ValveControlCurrent:
                    {
                        if (_Scaling == DataScaling.Off) { return "1"; }
                        return "A";
                    }
                case SignalType.Temperature:
                case SignalType.HumidityTemperature:
                case SignalType.DewPointTemperature:
                    {
                        return "°C";
                    }
                //If the difference between the values is with respect to temperature => °K
                case SignalType.TemperatureDrift:
                    {
                        return "°K";
                    }
                case SignalType.FlowSetPointDrift:
                    {
                        // Built by appending "/°K" to the current flow unit, so with scaling Off
                        // it reads "1/°K".
                        return CurrentFlowUnitString + "/°K";
                    }
                case SignalType.AmbientPressure:
                    {
                        return "bar";
                    }
                //= 1:
                case SignalType.UserDefined1:
                case SignalType.UsedReferenceEntry:
                case SignalType.CapturingWindowInfoCondition:
                case SignalType.SignalMemori1:
                case SignalType.SignalMemori2:
                case SignalType.SignalMemori3:
                case SignalType.SignalMemori4:
                case SignalType.UserDefined2:
                case SignalType.UserDefined3:
                case SignalType.ControllerIntegratorState:
                case SignalType.UserDefined4:
                case SignalType.RelActualValue:
                case SignalType.CorrectionInfo:
                    {
                        // These signals are treated as dimensionless whatever the scaling.
                        return "1";
                    }
                default:
                    {
                        throw new Exception("SignalBufferConfig.GetUnitLable: unknown enum SignalType enum value (" + aSignalType.ToString() + ").");
                    }
            }
        }
        /// <summary>
        /// Most non-flow types return 1, and flow types follow the scaling. Supply voltage and
        /// analog input return 12 regardless of scaling, even though their label switches to "1"
        /// when scaling is Off. Valve current is computed from the amplifier's configuration and
        /// settings.
        /// </summary>
        private float GetSignalRange(SignalType aSignalType)
        {
            switch (aSignalType)
            {
                case SignalType.NoAssignment:
                case SignalType.SyncPulse:
                case SignalType.MonotonicClock:
                case SignalType.Temperature:
                case SignalType.HumidityTemperature:
                case SignalType.TemperatureDrift:
                case SignalType.UserDefined2:
                case SignalType.UserDefined3:
                case SignalType.DewPointTemperature:
                case SignalType.AmbientPressure:
                    {
                        return 1;
                    }
                case SignalType.MassFlow:
                case SignalType.MassFlowUnscaledCalibrationRange:
                case SignalType.FlowSetPoint:
                case SignalType.FlowSetPointUnscaledCalibrationRange:
                case SignalType.FlowSetPointDeviation:
                case SignalType.VolumeFlowAtReferenceConditions:
                case SignalType.VolumeFlowAtReferenceConditionsUnscaled:
                case SignalType.FlowSetPointIntegrationVolume:
                // FlowSetPointDrift uses the full flow range here, while its label is the flow
                // unit with "/°K" appended.
                case SignalType.FlowSetPointDrift:
                case SignalType.InverseVolumeFlowAtRefConditions:
                case SignalType.DownsampledFlowSetPointSlew:
                case SignalType.ScaledFlowSetpointEndpoint:
                case SignalType.SoftSensorSignal:
                    {
                        return CurrentFlowFullscale;
                    }
                case SignalType.SupplyVoltage:
                case SignalType.AnalogInput:
                    {
                        return 12;
                    }
                case SignalType.ValveControlCurrent:
                {
                    // Both structures are read from the device on every call; only the resulting
                    // range is cached, inside _SignalRanges.
                    ValveAmplifierConfig valveAmplifierConfig = _Connector.Device.ValveAmplifierConfiguration;
                    ValveAmplifierSettings valveAmplifierSettings = _Connector.Device.ValveAmplifierSettings;
                    // convp sums reciprocals: 1/Rn plus 1/Rsel for each set select flag. convg is
                    // the reciprocal of that sum. Example: Rn = 1000 with only Sel1 set and Rsel1
                    // = 1000 gives convp = 0.002 and convg = 500.
                    float convp = 1.0f / valveAmplifierConfig.Rn;
                    if (valveAmplifierSettings.Sel3) { convp += 1.0f / valveAmplifierConfig.Rsel3; }
                    if (valveAmplifierSettings.Sel2) { convp += 1.0f / valveAmplifierConfig.Rsel2; }
                    if (valveAmplifierSettings.Sel1) { convp += 1.0f / valveAmplifierConfig.Rsel1; }
                    float convg = 1.0f / convp;
                        
                    // Continuing the example with Rshunt = 3.3, Rfb = 500 and SoftGain = 2: Klsb =
                    // 1 × (1 + 500/500) = 2, Avf = 4, and the returned range is 1/4 = 0.25.
                    float Klsb = (valveAmplifierConfig.Rshunt / 3.3f) * (1.0f + valveAmplifierConfig.Rfb / convg);
                    float Avf = Klsb * valveAmplifierSettings.SoftGain;
                    float maxCurrent = (1.0f / Avf);
                    return maxCurrent;
                }
                case SignalType.UserDefined1:
                case SignalType.UsedReferenceEntry:
                case SignalType.CapturingWindowInfoCondition:
                case SignalType.SignalMemori1:
                case SignalType.SignalMemori2:
                case SignalType.SignalMemori3:
                case SignalType.SignalMemori4:
                case SignalType.ControllerIntegratorState:
                case SignalType.UserDefined4:
                case SignalType.RelActualValue:
                case SignalType.CorrectionInfo:
                    {
                        return 1;
                    }
                    
                default:
                    {
                        throw new Exception("SignalBufferConfig.GetSignalRange: unknown enum SignalType enum value (" + aSignalType.ToString() + ").");
                    }
            }
        }

        /// <summary>
        /// Each handled signal type maps to its own distinct named colour, so channels of different
        /// types stay distinguishable in a plot.
        /// </summary>
        private Color GetSignalColor(SignalType aSignal)
        {
            switch (aSignal)
            {
                case SignalType.NoAssignment: return Color.Black;
                case SignalType.SyncPulse: return Color.GreenYellow;
                case SignalType.MassFlow: return Color.SpringGreen;
                case SignalType.MassFlowUnscaledCalibrationRange: return Color.MediumAquamarine;
                case SignalType.FlowSetPoint: return Color.Green;
                case SignalType.FlowSetPointUnscaledCalibrationRange: return Color.OrangeRed;
                case SignalType.FlowSetPointDeviation: return Color.Red;
                case SignalType.VolumeFlowAtReferenceConditions: return Color.Orange;
                case SignalType.SupplyVoltage: return Color.Blue;
                case SignalType.ValveControlCurrent: return Color.Crimson;
                case SignalType.VolumeFlowAtReferenceConditionsUnscaled: return Color.LimeGreen;
                case SignalType.MonotonicClock: return Color.SteelBlue;
                case SignalType.FlowSetPointIntegrationVolume: return Color.LightSteelBlue;
                case SignalType.SignalMemori4: return Color.SaddleBrown;
                case SignalType.SignalMemori3: return Color.Violet;
                case SignalType.SignalMemori2: return Color.YellowGreen;
                case SignalType.SignalMemori1: return Color.LightPink;
                case SignalType.CapturingWindowInfoCondition: return Color.MediumPurple;
                case SignalType.UsedReferenceEntry: return Color.DeepPink;
                case SignalType.UserDefined1: return Color.ForestGreen;
                case SignalType.Temperature: return Color.Tomato;
                case SignalType.HumidityTemperature: return Color.IndianRed;
                case SignalType.TemperatureDrift: return Color.Salmon;
                case SignalType.FlowSetPointDrift: return Color.DarkTurquoise;
                case SignalType.InverseVolumeFlowAtRefConditions: return Color.LightSkyBlue;
                case SignalType.DownsampledFlowSetPointSlew: return Color.DodgerBlue;
                case SignalType.UserDefined2: return Color.SlateGray;
                case SignalType.UserDefined3: return Color.HotPink;
                case SignalType.DewPointTemperature: return Color.DarkGoldenrod;
                case SignalType.AnalogInput: return Color.DarkViolet;
                case SignalType.ScaledFlowSetpointEndpoint: return Color.SeaGreen;
                case SignalType.AmbientPressure: return Color.DarkBlue;
                case SignalType.SoftSensorSignal: return Color.Turquoise;
                case SignalType.ControllerIntegratorState: return Color.Thistle;
                case SignalType.UserDefined4: return Color.Fuchsia;
                case SignalType.RelActualValue: return Color.Plum;
                case SignalType.CorrectionInfo: return Color.Purple;
                // An unhandled type propagates out of SignalColors while the array is being built.
                default: throw new Exception("SignalBufferConfig.GetSignalColor: unknown enum SignalType enum value (" + aSignal.ToString() + ").");
            }
        }

        #endregion

    }
}
