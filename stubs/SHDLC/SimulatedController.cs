// Stand-in for the SFC5xxx device itself: one simulated mass flow controller per port name, kept
// in memory for the life of the process. Its time runs with the wall clock; every access first
// advances the simulation in 1 ms steps.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace Melmevan.SHDLC.SFC5xxx
{
    /// <summary>
    /// A calibration as a flash location or the working calibration (field 0) holds it.
    /// </summary>
    internal class CalibRecord
    {
        public CalibInfo Info;
        public FlowLinearizationConfig Linearization = new FlowLinearizationConfig();
        public float ThermalConductReference;
        public float ThermalConductReferenceTemperature;
        public float[] ThermalConductTempCompCoefficients = new float[0];

        public CalibRecord Copy()
        {
            CalibRecord copy = (CalibRecord)MemberwiseClone();
            copy.Info = Info.Copy();
            copy.Linearization = Linearization.Copy();
            copy.ThermalConductTempCompCoefficients = (float[])ThermalConductTempCompCoefficients.Clone();
            return copy;
        }

        public byte[] ToBytes()
        {
            using (MemoryStream stream = new MemoryStream())
            using (BinaryWriter w = new BinaryWriter(stream))
            {
                w.Write("FCAL1");
                w.Write(Info.MediumDescription); w.Write(Info.MediumId); w.Write(Info.FullscaleFlow);
                w.Write((int)Info.MediumUnit.Prefix); w.Write((int)Info.MediumUnit.Unit); w.Write((int)Info.MediumUnit.Timebase);
                foreach (CalibConditions c in new[] { Info.InitialCalibConditions, Info.RecalibrationConditions })
                {
                    w.Write(c.Company); w.Write(c.Operator); w.Write(c.DateAndTime.Ticks); w.Write(c.TemperatureC); w.Write(c.InletPressureBar);
                    w.Write(c.DiffPressureBar); w.Write(c.IsRealGasCalib); w.Write(c.AccuracyPercentOfSetpoint); w.Write(c.AccuracyPercentOfFullscale);
                }
                w.Write((int)Linearization.LinearizationType); w.Write(Linearization.SamplingPoints.Count);
                foreach (LinearizationSamplingPoint p in Linearization.SamplingPoints) { w.Write(p.x); w.Write(p.y); }
                w.Write(ThermalConductReference); w.Write(ThermalConductReferenceTemperature);
                w.Write(ThermalConductTempCompCoefficients.Length);
                foreach (float c in ThermalConductTempCompCoefficients) { w.Write(c); }
                w.Flush();
                return stream.ToArray();
            }
        }

        public static CalibRecord FromBytes(byte[] aData)
        {
            try
            {
                using (BinaryReader r = new BinaryReader(new MemoryStream(aData)))
                {
                    if (r.ReadString() != "FCAL1") { throw new InvalidDataException(); }
                    CalibRecord record = new CalibRecord { Info = new CalibInfo { CalibValid = true } };
                    record.Info.MediumDescription = r.ReadString(); record.Info.MediumId = r.ReadUInt32(); record.Info.FullscaleFlow = r.ReadSingle();
                    record.Info.MediumUnit = new MediumUnit((UnitPrefix)r.ReadInt32(), (Unit)r.ReadInt32(), (UnitTimebase)r.ReadInt32());
                    record.Info.InitialCalibConditions = ReadConditions(r);
                    record.Info.RecalibrationConditions = ReadConditions(r);
                    record.Linearization = new FlowLinearizationConfig((FlowLinearizationType)r.ReadInt32());
                    for (int n = r.ReadInt32(); n > 0; n--) { record.Linearization.SamplingPoints.Add(new LinearizationSamplingPoint(r.ReadSingle(), r.ReadSingle())); }
                    record.ThermalConductReference = r.ReadSingle(); record.ThermalConductReferenceTemperature = r.ReadSingle();
                    record.ThermalConductTempCompCoefficients = new float[r.ReadInt32()];
                    for (int i = 0; i < record.ThermalConductTempCompCoefficients.Length; i++) { record.ThermalConductTempCompCoefficients[i] = r.ReadSingle(); }
                    return record;
                }
            }
            catch (Exception ex)
            {
                throw new SFC5xxxException(SimulatedController.ErrorInvalidData, "The calibration data is not valid (" + ex.Message + ").");
            }
        }

        private static CalibConditions ReadConditions(BinaryReader r)
        {
            return new CalibConditions(r.ReadString(), r.ReadString(), new DateTime(r.ReadInt64()), r.ReadSingle(), r.ReadSingle(),
                r.ReadSingle(), r.ReadBoolean(), r.ReadSingle(), r.ReadSingle());
        }
    }

    /// <summary>
    /// What the device keeps over a reset; a factory reset brings back these defaults.
    /// </summary>
    internal class StoredSettings
    {
        public int Baudrate = 115200;
        public int Address = 0;
        public SetpointSource Source = SetpointSource.Shdlc;
        public bool SetpointPersist;
        public SetpointGeneratorConfig Generator = new SetpointGeneratorConfig { Waveform = SetpointGeneratorWaveform.square, SetpointLow = 0.2f, SetpointHigh = 0.8f, HighTimeMs = 2000, LowTimeMs = 2000 };
        public MediumUnit UserDefinedUnit = new MediumUnit(UnitPrefix.milli, Unit.standardLiter, UnitTimebase.perMinute);
        public byte SlowdownFactor = 10;
        public byte DeviceNetMacId = 63;
        public DeviceNetBaudRates DeviceNetBaudRate = DeviceNetBaudRates.Baud125k;
        public byte DeviceNetPolledIoConsAssembly = 7;
        public byte DeviceNetPolledIoProdAssembly = 2;
        public int LinkedFlashLocation = 0;
        public float ControllerUserGain = 1;
        public ControllerType ControllerType = ControllerType.PidController;
        public CalibRecord[] Flash = new CalibRecord[SimulatedController.NumberOfFlashLocations];

        public StoredSettings()
        {
            Flash[0] = FactoryCalibration("Air", 1, 20, UnitPrefix.none, 26.2f, "Melmevan");
            Flash[1] = FactoryCalibration("N2", 2, 20, UnitPrefix.none, 25.8f, "Melmevan");
            Flash[2] = FactoryCalibration("He", 5, 500, UnitPrefix.milli, 151.3f, "Gas Lab");
        }

        private static CalibRecord FactoryCalibration(string aGas, uint aId, float aFullscale, UnitPrefix aPrefix, float aThermalConductivity, string aCompany)
        {
            CalibInfo info = new CalibInfo
            {
                MediumDescription = aGas, MediumId = aId, FullscaleFlow = aFullscale, CalibValid = true,
                MediumUnit = new MediumUnit(aPrefix, Unit.standardLiter, UnitTimebase.perMinute),
                InitialCalibConditions = new CalibConditions(aCompany, "QA", new DateTime(2025, 3, 14, 10, 30, 0), 20, 3, 2, true, 1, 0.1f),
            };
            return new CalibRecord
            {
                Info = info, ThermalConductReference = aThermalConductivity, ThermalConductReferenceTemperature = 25,
                ThermalConductTempCompCoefficients = new[] { 0.0029f },
            };
        }
    }

    internal class SimulatedController
    {
        public const int NumberOfFlashLocations = 8;
        public const int ErrorInvalidLocation = 51;
        public const int ErrorInvalidData = 52;
        public const int ErrorOutOfRange = 53;
        public const int ErrorNoCalibration = 54;
        private const int BufferCapacity = 1000;
        private const int TransferTimeMs = 20;
        private const int MaxCatchUpMs = 300000;
        private const double OpenValveFlow = 1.3;
        private const double PlantTimeConstantMs = 15;
        private const double ControllerGainPerMs = 0.02;
        private const double SetpointTolerance = 0.02;

        private static readonly Dictionary<string, SimulatedController> _Devices = new Dictionary<string, SimulatedController>(StringComparer.OrdinalIgnoreCase);

        public static SimulatedController OnPort(string aPortName)
        {
            lock (_Devices)
            {
                SimulatedController device;
                if (!_Devices.TryGetValue(aPortName, out device))
                {
                    device = new SimulatedController(aPortName);
                    _Devices.Add(aPortName, device);
                }
                return device;
            }
        }

        public readonly string ProductName = "SFC5400";
        public readonly string ArticleCode = "SFC5400-SIM";
        public readonly string SerialNumber;
        /// <summary>
        /// This stub always reports 1.56; a real device reports the firmware it actually runs.
        /// </summary>
        public readonly FirmwareVersion Firmware = new FirmwareVersion(1, 56);

        // Stored and volatile state; touched only under _Sync.
        public StoredSettings Stored = new StoredSettings();
        public SetpointSource? VolatileSource;
        public float DigitalSetpoint;
        public ValveSource Valve;
        public float ValveUserDefinedValue;
        public CalibRecord Working;
        public int ActiveCalibration;

        private readonly object _Sync = new object();
        private readonly Stopwatch _Clock = Stopwatch.StartNew();
        private readonly Random _Random;
        private long _SimMs;
        private long _GeneratorStartMs;
        private double _Flow;
        private double _ValvePosition;
        private long _RandomPeriod = -1;
        private double _RandomValue;
        private int _SampleCountdown;
        private readonly Queue<float[]> _SignalBuffer = new Queue<float[]>();
        private readonly Queue<float> _MeasuredValueBuffer = new Queue<float>();
        private uint _SignalsLost;
        private uint _MeasuredValuesLost;

        private SimulatedController(string aPortName)
        {
            SerialNumber = "SIM-" + aPortName.ToUpperInvariant();
            _Random = new Random(aPortName.GetHashCode());
            Reset(false);
        }

        /// <summary>
        /// Reads or changes the device state once the simulation has caught up with the clock.
        /// </summary>
        public T Read<T>(Func<SimulatedController, T> aRead)
        {
            lock (_Sync)
            {
                Advance();
                return aRead(this);
            }
        }

        public void Write(Action<SimulatedController> aWrite)
        {
            lock (_Sync)
            {
                Advance();
                aWrite(this);
            }
        }

        public SetpointSource Source { get { return VolatileSource ?? Stored.Source; } }

        /// <summary>
        /// Drops the volatile state and reloads the calibration linked to field 0; a factory reset
        /// also brings back the stored defaults.
        /// </summary>
        public void Reset(bool aFactoryReset)
        {
            Write(d =>
            {
                if (aFactoryReset) { Stored = new StoredSettings(); }
                VolatileSource = null;
                Valve = ValveSource.FlowController;
                ValveUserDefinedValue = 0;
                if (!Stored.SetpointPersist) { DigitalSetpoint = 0; }
                CalibRecord linked = Stored.Flash[Stored.LinkedFlashLocation];
                Working = linked == null ? null : linked.Copy();
                ActiveCalibration = Working == null ? -1 : 0;
                _ValvePosition = 0;
                _GeneratorStartMs = _SimMs;
                _SignalBuffer.Clear();
                _MeasuredValueBuffer.Clear();
                _SignalsLost = _MeasuredValuesLost = 0;
            });
        }

        public void RestartGenerator() { _GeneratorStartMs = _SimMs; }

        public CalibRecord FlashLocation(uint aLocation)
        {
            if (aLocation >= NumberOfFlashLocations)
            {
                throw new SFC5xxxException(ErrorInvalidLocation, "The flash location " + aLocation + " does not exist.");
            }
            return Stored.Flash[aLocation];
        }

        public CalibRecord ValidFlashLocation(uint aLocation)
        {
            CalibRecord record = FlashLocation(aLocation);
            if (record == null) { throw new SFC5xxxException(ErrorNoCalibration, "The flash location " + aLocation + " holds no valid calibration."); }
            return record;
        }

        public CalibRecord WorkingCalibration
        {
            get
            {
                if (Working == null) { throw new SFC5xxxException(ErrorNoCalibration, "No calibration is loaded."); }
                return Working;
            }
        }

        /// <summary>
        /// The factor from a normalized flow to one in the given scaling.
        /// </summary>
        public float FlowScale(DataScaling aScaling)
        {
            switch (aScaling)
            {
                case DataScaling.Normalized: return 1;
                case DataScaling.Physical: return WorkingCalibration.Info.FullscaleFlow;
                default: return UserDefinedMediumFullscale;
            }
        }

        /// <summary>
        /// The calibration fullscale converted into the user defined medium unit.
        /// </summary>
        public float UserDefinedMediumFullscale
        {
            get
            {
                CalibInfo calibration = WorkingCalibration.Info;
                MediumUnit user = Stored.UserDefinedUnit;
                if (user.Unit == Unit.none_use_cal_unit || user.Prefix == UnitPrefix.none_use_cal_unit || user.Timebase == UnitTimebase.none_use_cal_unit)
                {
                    return calibration.FullscaleFlow;
                }
                if (user.Unit == Unit.percent) { return 100; }
                if (user.Unit == Unit.None) { return 1; }
                double calibrationFactor = LitersPerMinute(calibration.MediumUnit);
                double userFactor = LitersPerMinute(user);
                if (double.IsNaN(calibrationFactor) || double.IsNaN(userFactor))
                {
                    throw new SFC5xxxException(ErrorInvalidData, "The calibration unit '" + calibration.MediumUnit.UnitStringShort +
                        "' cannot be converted into '" + user.UnitStringShort + "'.");
                }
                return (float)(calibration.FullscaleFlow * calibrationFactor / userFactor);
            }
        }

        private static double LitersPerMinute(MediumUnit aUnit)
        {
            if (aUnit.Unit != Unit.liter && aUnit.Unit != Unit.standardLiter) { return double.NaN; }
            double prefix = aUnit.Prefix == UnitPrefix.milli ? 0.001 : aUnit.Prefix == UnitPrefix.none ? 1 : double.NaN;
            switch (aUnit.Timebase)
            {
                case UnitTimebase.perSecond: return prefix * 60;
                case UnitTimebase.perMinute: return prefix;
                case UnitTimebase.perHour: return prefix / 60;
                default: return double.NaN;
            }
        }

        /// <summary>
        /// Returns the buffered samples since the last read: flow, setpoint and temperature, each
        /// its own array. Like a transfer over the wire, a read takes some time, and it waits for
        /// at least one sample.
        /// </summary>
        public float[][] ReadSignalBuffer(DataScaling aScaling, out uint aLostElements, out uint aFramesRead, out float aSampleTimeS)
        {
            float[][] samples = null;
            uint lost = 0;
            float scale = 1, sampleTime = 0;
            Thread.Sleep(TransferTimeMs);
            while (samples == null)
            {
                Write(d =>
                {
                    scale = FlowScale(aScaling);
                    sampleTime = Stored.SlowdownFactor * 0.001f;
                    if (_SignalBuffer.Count == 0) { return; }
                    float[][] frames = _SignalBuffer.ToArray();
                    _SignalBuffer.Clear();
                    samples = new[] { frames.Select(f => f[0] * scale).ToArray(), frames.Select(f => f[1] * scale).ToArray(), frames.Select(f => f[2]).ToArray() };
                    lost = _SignalsLost;
                    _SignalsLost = 0;
                });
                if (samples == null) { Thread.Sleep(1); }
            }
            aLostElements = lost;
            aFramesRead = (uint)samples[0].Length;
            aSampleTimeS = sampleTime;
            return samples;
        }

        public float[] ReadMeasuredValueBuffer(DataScaling aScaling, out uint aLostElements, out uint aFramesRead, out float aSampleTimeS)
        {
            float[] samples = null;
            uint lost = 0;
            float sampleTime = 0;
            Thread.Sleep(TransferTimeMs);
            while (samples == null)
            {
                Write(d =>
                {
                    float scale = FlowScale(aScaling);
                    sampleTime = Stored.SlowdownFactor * 0.001f;
                    if (_MeasuredValueBuffer.Count == 0) { return; }
                    samples = _MeasuredValueBuffer.Select(v => v * scale).ToArray();
                    _MeasuredValueBuffer.Clear();
                    lost = _MeasuredValuesLost;
                    _MeasuredValuesLost = 0;
                });
                if (samples == null) { Thread.Sleep(1); }
            }
            aLostElements = lost;
            aFramesRead = (uint)samples.Length;
            aSampleTimeS = sampleTime;
            return samples;
        }

        private void Advance()
        {
            long now = _Clock.ElapsedMilliseconds;
            if (now - _SimMs > MaxCatchUpMs)
            {
                uint skipped = (uint)((now - MaxCatchUpMs - _SimMs) / Stored.SlowdownFactor);
                _SignalsLost += skipped;
                _MeasuredValuesLost += skipped;
                _SimMs = now - MaxCatchUpMs;
            }
            while (_SimMs < now)
            {
                _SimMs++;
                Step();
            }
        }

        /// <summary>
        /// One millisecond: the valve follows the controller or the valve mode, the flow follows
        /// the valve, the sensor reads the flow, and every SlowdownFactor ms a sample is buffered.
        /// </summary>
        private void Step()
        {
            double setpoint = SetpointInForce();
            double measured = MeasuredFlow();
            switch (Valve)
            {
                case ValveSource.FlowController:
                    _ValvePosition = ActiveCalibration < 0 ? 0 : _ValvePosition + ControllerGainPerMs * Stored.ControllerUserGain * (setpoint - measured);
                    break;
                case ValveSource.ForceCloseValve: _ValvePosition = 0; break;
                case ValveSource.ForceOpenValve: _ValvePosition = 1; break;
                case ValveSource.UserDefinedValue: _ValvePosition = ValveUserDefinedValue; break;
                case ValveSource.HoldValveVoltage: break;
            }
            _ValvePosition = Math.Max(0, Math.Min(1, _ValvePosition));
            _Flow += (_ValvePosition * OpenValveFlow - _Flow) / PlantTimeConstantMs;

            if (--_SampleCountdown > 0) { return; }
            _SampleCountdown = Stored.SlowdownFactor;
            float flow = (float)(measured + 0.001 * Gaussian());
            Enqueue(_SignalBuffer, new[] { flow, (float)setpoint, SensorTemperature() }, ref _SignalsLost);
            Enqueue(_MeasuredValueBuffer, flow, ref _MeasuredValuesLost);
        }

        /// <summary>
        /// The sensor chip temperature in °C.
        /// </summary>
        public float SensorTemperature()
        {
            return (float)(23.5 + 0.3 * Math.Sin(2 * Math.PI * _SimMs / 120000.0) + 0.02 * Gaussian());
        }

        /// <summary>
        /// The heat conductivity of the gas in the line in mW/(m*K): the simulated line holds air.
        /// </summary>
        public float ThermalConductivity()
        {
            // The value ignores the working calibration and the medium it names; a real sensor's
            // reading follows whatever gas is in the line.
            return (float)(26.2 + 0.05 * Gaussian());
        }

        /// <summary>
        /// The error flags of the simulated state; the setpoint counts as reached within 2 % of the
        /// fullscale.
        /// </summary>
        public DeviceErrorState ErrorState()
        {
            DeviceErrorState state = DeviceErrorState.None;
            if (ActiveCalibration < 0) { state |= DeviceErrorState.NoCalibrationRunning; }
            if (Valve != ValveSource.FlowController) { state |= DeviceErrorState.ValveNotInFlowControllerMode; }
            if (Math.Abs(SetpointInForce() - MeasuredFlow()) > SetpointTolerance) { state |= DeviceErrorState.SetpointNotReached; }
            return state;
        }

        private static void Enqueue<T>(Queue<T> aBuffer, T aSample, ref uint aLost)
        {
            aBuffer.Enqueue(aSample);
            if (aBuffer.Count > BufferCapacity)
            {
                aBuffer.Dequeue();
                aLost++;
            }
        }

        /// <summary>
        /// The flow the device reports (normalized): the raw sensor deviates a little from the true
        /// flow, and an enabled linearization of the working calibration corrects it.
        /// </summary>
        private double MeasuredFlow()
        {
            double raw = _Flow * (1.03 - 0.05 * _Flow);
            if (Working == null || Working.Linearization.LinearizationType != FlowLinearizationType.linearized || Working.Linearization.SamplingPoints.Count < 2)
            {
                return raw;
            }
            List<LinearizationSamplingPoint> points = Working.Linearization.SamplingPoints.OrderBy(p => p.x).ToList();
            int i = 1;
            while (i < points.Count - 1 && raw > points[i].x) { i++; }
            LinearizationSamplingPoint a = points[i - 1], b = points[i];
            return b.x == a.x ? b.y : a.y + (raw - a.x) * (b.y - a.y) / (b.x - a.x);
        }

        private double SetpointInForce()
        {
            switch (Source)
            {
                case SetpointSource.Shdlc: return DigitalSetpoint;
                case SetpointSource.FunctionGenerator: return GeneratorSetpoint(_SimMs - _GeneratorStartMs);
                default: return 0;
            }
        }

        private double GeneratorSetpoint(long aTimeMs)
        {
            SetpointGeneratorConfig g = Stored.Generator;
            double low = g.SetpointLow, span = g.SetpointHigh - g.SetpointLow;
            double high = Math.Max(1, g.HighTimeMs), fall = Math.Max(1, g.LowTimeMs);
            switch (g.Waveform)
            {
                case SetpointGeneratorWaveform.square:
                    return aTimeMs % (high + fall) < high ? g.SetpointHigh : low;
                case SetpointGeneratorWaveform.sine:
                    return low + span * (0.5 - 0.5 * Math.Cos(2 * Math.PI * aTimeMs / high));
                case SetpointGeneratorWaveform.rampPositive:
                    return low + span * (aTimeMs % high) / high;
                case SetpointGeneratorWaveform.rampBidirectional:
                    double phase = aTimeMs % (high + fall);
                    return phase < high ? low + span * phase / high : g.SetpointHigh - span * (phase - high) / fall;
                case SetpointGeneratorWaveform.random:
                    long period = (long)(aTimeMs / high);
                    if (period != _RandomPeriod)
                    {
                        _RandomPeriod = period;
                        _RandomValue = _Random.NextDouble();
                    }
                    return low + span * _RandomValue;
                default:
                    return low;
            }
        }

        private double Gaussian()
        {
            return Math.Sqrt(-2 * Math.Log(1 - _Random.NextDouble())) * Math.Cos(2 * Math.PI * _Random.NextDouble());
        }
    }
}
