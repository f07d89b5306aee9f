// Stand-in for the SFC5xxx device classes of the device maker's driver library (namespace
// Melmevan.SHDLC.SFC5xxx): each member reads or changes the simulated controller in memory.
using System;
using System.Linq;

namespace Melmevan.SHDLC.SFC5xxx
{
    public class SFC5xxxDeviceBase : ShdlcDevice
    {
        internal SFC5xxxDeviceBase(string portName) : base(portName) { }

        public byte DeviceNetMacId
        {
            get { return Controller.Read(d => d.Stored.DeviceNetMacId); }
            set
            {
                if (value > 63) { throw new SFC5xxxException(SimulatedController.ErrorOutOfRange, "The DeviceNet MAC ID must be in range [0...63]."); }
                Controller.Write(d => d.Stored.DeviceNetMacId = value);
            }
        }

        public DeviceNetBaudRates DeviceNetBaudRate
        {
            get { return Controller.Read(d => d.Stored.DeviceNetBaudRate); }
            set { Controller.Write(d => d.Stored.DeviceNetBaudRate = value); }
        }

        /// <summary>Output assembly 7, 8, 19 or 20.</summary>
        public byte DeviceNetPolledIoConsAssembly
        {
            get { return Controller.Read(d => d.Stored.DeviceNetPolledIoConsAssembly); }
            set
            {
                CheckAssembly(value, 7, 8, 19, 20);
                Controller.Write(d => d.Stored.DeviceNetPolledIoConsAssembly = value);
            }
        }

        /// <summary>Input assembly 2, 6, 14 or 18.</summary>
        public byte DeviceNetPolledIoProdAssembly
        {
            get { return Controller.Read(d => d.Stored.DeviceNetPolledIoProdAssembly); }
            set
            {
                CheckAssembly(value, 2, 6, 14, 18);
                Controller.Write(d => d.Stored.DeviceNetPolledIoProdAssembly = value);
            }
        }

        private static void CheckAssembly(byte aAssembly, params int[] aAllowed)
        {
            if (!aAllowed.Contains(aAssembly)) { throw new SFC5xxxException(SimulatedController.ErrorOutOfRange, "The DeviceNet assembly " + aAssembly + " is not supported."); }
        }

        public int NumberOfFlashLocations { get { return SimulatedController.NumberOfFlashLocations; } }

        public CalibInfo GetFlashCalibInfo(uint aFlashLocation)
        {
            return Controller.Read(d =>
            {
                CalibRecord record = d.FlashLocation(aFlashLocation);
                return record == null ? new CalibInfo() : record.Info.Copy();
            });
        }

        /// <summary>The thermal conductivity reference of a flash location in mW/(m*K); 0 = none.</summary>
        public float GetFlashThermalConductReference(uint aFlashLocation)
        {
            return Controller.Read(d =>
            {
                CalibRecord record = d.FlashLocation(aFlashLocation);
                return record == null ? 0 : record.ThermalConductReference;
            });
        }
    }

    /// <summary>
    /// The simulated SFC5xxx on the given port. Field 0 holds the working calibration that the Mcb*
    /// members read and write.
    /// </summary>
    public class SFC5xxxDevice : SFC5xxxDeviceBase
    {
        private static readonly int[] _Baudrates = { 9600, 19200, 38400, 57600, 115200 };

        /// <summary>
        /// The stub ignores aBaudrate and aAddress and picks the simulated device by port name
        /// alone, whereas the library's constructor opens the serial port at that baudrate and
        /// addresses the device with that address.
        /// </summary>
        public SFC5xxxDevice(string aPortName, int aBaudrate, int aAddress) : base(aPortName) { }

        public string ArticleCode { get { return Controller.ArticleCode; } }

        public FirmwareVersion FirmwareVersion { get { return Controller.Firmware; } }

        public void Reset() { Controller.Reset(false); }

        public void FactoryReset() { Controller.Reset(true); }

        public int GetBaudrate() { return Controller.Read(d => d.Stored.Baudrate); }

        public void SetBaudrate(int aBaudrate, bool aAdjustPort)
        {
            if (!_Baudrates.Contains(aBaudrate)) { throw new SFC5xxxException(SimulatedController.ErrorOutOfRange, "The baudrate " + aBaudrate + " is not supported by the device."); }
            Controller.Write(d => d.Stored.Baudrate = aBaudrate);
        }

        public void SetDeviceAddress(AddressType aType, int aAddress)
        {
            if (aType != AddressType.Soft || aAddress < 0 || aAddress > 254)
            {
                throw new SFC5xxxException(SimulatedController.ErrorOutOfRange, "Only a soft address in range [0...254] can be set.");
            }
            Controller.Write(d => d.Stored.Address = aAddress);
        }

        public bool UseAddressSwitches { get { return false; } }

        public float GetSetpoint(DataScaling aScaling)
        {
            return Controller.Read(d => d.DigitalSetpoint * d.FlowScale(aScaling));
        }

        public void SetSetpoint(float aSetpoint, DataScaling aScaling)
        {
            Controller.Write(d =>
            {
                float normalized = aSetpoint / d.FlowScale(aScaling);
                if (!(normalized >= 0 && normalized <= 1))
                {
                    throw new SFC5xxxException(SimulatedController.ErrorOutOfRange, "The setpoint " + aSetpoint + " is outside of the fullscale.");
                }
                d.DigitalSetpoint = normalized;
            });
        }

        /// <summary>
        /// The source in force; setting it stores it and ends a volatile selection.
        /// </summary>
        public SetpointSource SetpointInputSource
        {
            get { return Controller.Read(d => d.Source); }
            set
            {
                Controller.Write(d =>
                {
                    d.Stored.Source = value;
                    d.VolatileSource = null;
                    d.RestartGenerator();
                });
            }
        }

        /// <summary>
        /// Overrides the stored source until the next reset.
        /// </summary>
        public SetpointSource SetpointInputSourceVolatile
        {
            set
            {
                Controller.Write(d =>
                {
                    d.VolatileSource = value;
                    d.RestartGenerator();
                });
            }
        }

        public SetpointDigitalConfig SetpointDigitalConfiguration
        {
            get { return Controller.Read(d => new SetpointDigitalConfig(d.Stored.SetpointPersist)); }
            set { Controller.Write(d => d.Stored.SetpointPersist = value.SetpointPersist); }
        }

        public SetpointGeneratorConfig SetpointGeneratorConfiguration
        {
            get { return Controller.Read(d => d.Stored.Generator); }
            set
            {
                if (value.SetpointLow < 0 || value.SetpointHigh > 1 || value.SetpointLow > value.SetpointHigh || value.HighTimeMs < 0 || value.LowTimeMs < 0)
                {
                    throw new SFC5xxxException(SimulatedController.ErrorOutOfRange, "The setpoint generator configuration is out of range (0 <= low <= high <= fullscale, times >= 0).");
                }
                Controller.Write(d =>
                {
                    d.Stored.Generator = value;
                    d.RestartGenerator();
                });
            }
        }

        public ValveSource ValveInputSource
        {
            get { return Controller.Read(d => d.Valve); }
            set { Controller.Write(d => d.Valve = value); }
        }

        /// <summary>The normalized valve voltage, 0..1.</summary>
        public float ValveUserDefinedValue
        {
            get { return Controller.Read(d => d.ValveUserDefinedValue); }
            set
            {
                if (!(value >= 0 && value <= 1)) { throw new SFC5xxxException(SimulatedController.ErrorOutOfRange, "The valve value must be in range [0...1]."); }
                Controller.Write(d => d.ValveUserDefinedValue = value);
            }
        }

        /// <summary>The factor on the flow controller's gain; 1 = as delivered.</summary>
        public float ControllerUserGain
        {
            get { return Controller.Read(d => d.Stored.ControllerUserGain); }
            set { Controller.Write(d => d.Stored.ControllerUserGain = value); }
        }

        public ControllerType ControllerType
        {
            get { return Controller.Read(d => d.Stored.ControllerType); }
            set { Controller.Write(d => d.Stored.ControllerType = value); }
        }

        public DeviceErrorState ErrorState { get { return Controller.Read(d => d.ErrorState()); } }

        /// <summary>The sensor chip temperature in °C, as channel 2 of the signal buffer samples it.</summary>
        public float SensorTemperature { get { return Controller.Read(d => d.SensorTemperature()); } }

        /// <summary>Measures the heat conductivity of the gas in the line in mW/(m*K).</summary>
        public float MeasureThermalConductivity() { return Controller.Read(d => d.ThermalConductivity()); }

        public ValveAmplifierConfig ValveAmplifierConfiguration
        {
            // The stub always returns the same fixed resistor values instead of reading them from
            // the device, as the library's property does.
            get { return new ValveAmplifierConfig { Rn = 10000, Rsel1 = 10000, Rsel2 = 4700, Rsel3 = 2200, Rshunt = 10, Rfb = 10000 }; }
        }

        public ValveAmplifierSettings ValveAmplifierSettings
        {
            // The stub always returns fixed settings (only Sel1 on, a soft gain of 1) instead of
            // reading them from the device, as the library's property does.
            get { return new ValveAmplifierSettings { Sel1 = true, SoftGain = 1 }; }
        }

        /// <summary>Channel 0 the linearized mass flow, 1 the setpoint in force, 2 the temperature.</summary>
        public SignalType[] SignalBufferChannelConfiguration
        {
            get { return new[] { SignalType.MassFlow, SignalType.FlowSetPoint, SignalType.Temperature }; }
        }

        /// <summary>A sample is buffered every SignalBufferSlowdownFactor ms.</summary>
        public byte SignalBufferSlowdownFactor
        {
            get { return Controller.Read(d => d.Stored.SlowdownFactor); }
            set
            {
                if (value == 0) { throw new SFC5xxxException(SimulatedController.ErrorOutOfRange, "The slowdown factor must be at least 1."); }
                Controller.Write(d => d.Stored.SlowdownFactor = value);
            }
        }

        public float[][] ReadSignalBuffer(DataScaling aScaling, out uint aLostElements, out uint aFramesRead, out float aSampleTimeS)
        {
            return Controller.ReadSignalBuffer(aScaling, out aLostElements, out aFramesRead, out aSampleTimeS);
        }

        public float[] ReadMeasuredValueBuffer(DataScaling aScaling, out uint aLostElements, out uint aFramesRead, out float aSampleTimeS)
        {
            return Controller.ReadMeasuredValueBuffer(aScaling, out aLostElements, out aFramesRead, out aSampleTimeS);
        }

        public MediumUnit UserDefinedMediumUnit
        {
            get { return Controller.Read(d => d.Stored.UserDefinedUnit); }
            set { Controller.Write(d => d.Stored.UserDefinedUnit = value); }
        }

        public float UserDefinedMediumFullscale { get { return Controller.Read(d => d.UserDefinedMediumFullscale); } }

        /// <summary>
        /// 0 while the controller runs on the working calibration (field 0), -1 while it is stopped.
        /// </summary>
        public int ActiveCalibration
        {
            get { return Controller.Read(d => d.ActiveCalibration); }
            set
            {
                if (value != -1 && value != 0) { throw new SFC5xxxException(SimulatedController.ErrorOutOfRange, "Only calibration field 0 exists."); }
                Controller.Write(d =>
                {
                    if (value == 0 && d.Working == null) { throw new SFC5xxxException(SimulatedController.ErrorNoCalibration, "No calibration is loaded."); }
                    d.ActiveCalibration = value;
                });
            }
        }

        public CalibInfo GetCurrentCalibInfo()
        {
            return Controller.Read(d => d.Working == null ? new CalibInfo() : d.Working.Info.Copy());
        }

        public int GetLinkedFlashLocationOfSensorCalibField(uint aField)
        {
            if (aField != 0) { throw new SFC5xxxException(SimulatedController.ErrorOutOfRange, "Only calibration field 0 exists."); }
            return Controller.Read(d => d.Stored.LinkedFlashLocation);
        }

        public void LoadCalibration(uint aFlashLocation)
        {
            Controller.Write(d =>
            {
                d.Working = d.ValidFlashLocation(aFlashLocation).Copy();
                d.Stored.LinkedFlashLocation = (int)aFlashLocation;
            });
        }

        public void LoadAndSelectCalibration(uint aFlashLocation)
        {
            LoadCalibration(aFlashLocation);
            ActiveCalibration = 0;
        }

        public void SaveCalibration(uint aField, uint aFlashLocation)
        {
            if (aField != 0) { throw new SFC5xxxException(SimulatedController.ErrorOutOfRange, "Only calibration field 0 exists."); }
            Controller.Write(d =>
            {
                d.FlashLocation(aFlashLocation);
                d.Stored.Flash[aFlashLocation] = d.WorkingCalibration.Copy();
                d.Stored.Flash[aFlashLocation].Info.CalibValid = true;
                d.Stored.LinkedFlashLocation = (int)aFlashLocation;
            });
        }

        public void DeleteCalibrationDataOnFlash(int aFlashLocation)
        {
            Controller.Write(d =>
            {
                d.FlashLocation((uint)aFlashLocation);
                d.Stored.Flash[aFlashLocation] = null;
            });
        }

        public byte[] ReadCalibrationDataFromFlash(int aFlashLocation)
        {
            return Controller.Read(d => d.ValidFlashLocation((uint)aFlashLocation).ToBytes());
        }

        public void WriteCalibrationDataToFlash(int aFlashLocation, byte[] aData)
        {
            CalibRecord record = CalibRecord.FromBytes(aData);
            Controller.Write(d =>
            {
                d.FlashLocation((uint)aFlashLocation);
                d.Stored.Flash[aFlashLocation] = record;
            });
        }

        public string McbMediumDescription
        {
            get { return Controller.Read(d => d.WorkingCalibration.Info.MediumDescription); }
            set { Controller.Write(d => d.WorkingCalibration.Info.MediumDescription = value); }
        }

        public uint McbMediumId
        {
            get { return Controller.Read(d => d.WorkingCalibration.Info.MediumId); }
            set { Controller.Write(d => d.WorkingCalibration.Info.MediumId = value); }
        }

        public float McbFullscaleFlow
        {
            get { return Controller.Read(d => d.WorkingCalibration.Info.FullscaleFlow); }
            set { Controller.Write(d => d.WorkingCalibration.Info.FullscaleFlow = value); }
        }

        public MediumUnit McbMediumUnit
        {
            get { return Controller.Read(d => d.WorkingCalibration.Info.MediumUnit); }
            set { Controller.Write(d => d.WorkingCalibration.Info.MediumUnit = value); }
        }

        public CalibConditions McbInitialCalibConditions
        {
            get { return Controller.Read(d => d.WorkingCalibration.Info.InitialCalibConditions.Copy()); }
            set { Controller.Write(d => d.WorkingCalibration.Info.InitialCalibConditions = value.Copy()); }
        }

        public CalibConditions McbRecalibConditions
        {
            get { return Controller.Read(d => d.WorkingCalibration.Info.RecalibrationConditions.Copy()); }
            set { Controller.Write(d => d.WorkingCalibration.Info.RecalibrationConditions = value.Copy()); }
        }

        /// <summary>The thermal conductivity of the calibration gas in mW/(m*K); 0 = none.</summary>
        public float McbThermalConductReference
        {
            get { return Controller.Read(d => d.WorkingCalibration.ThermalConductReference); }
            set { Controller.Write(d => d.WorkingCalibration.ThermalConductReference = value); }
        }

        /// <summary>The temperature (°C) the reference holds for; NaN = none.</summary>
        public float McbThermalConductReferenceTemperature
        {
            get { return Controller.Read(d => d.WorkingCalibration.ThermalConductReferenceTemperature); }
            set { Controller.Write(d => d.WorkingCalibration.ThermalConductReferenceTemperature = value); }
        }

        public float[] McbThermalConductTempCompCoefficients
        {
            get { return Controller.Read(d => (float[])d.WorkingCalibration.ThermalConductTempCompCoefficients.Clone()); }
            set { Controller.Write(d => d.WorkingCalibration.ThermalConductTempCompCoefficients = (float[])value.Clone()); }
        }

        /// <summary>
        /// The user linearization of the working calibration; it corrects the flow at once and
        /// reaches the flash only through SaveCalibration.
        /// </summary>
        public FlowLinearizationConfig McbFlowLinearizationConfiguration
        {
            get { return Controller.Read(d => d.WorkingCalibration.Linearization.Copy()); }
            set { Controller.Write(d => d.WorkingCalibration.Linearization = value.Copy()); }
        }
    }
}
