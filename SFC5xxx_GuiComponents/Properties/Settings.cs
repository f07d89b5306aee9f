/*
 * Keeps the per-user settings of the GUI components through the .NET application settings system.
 * One shared instance, Default, serves every reader. Each property reads and writes its value
 * through the base indexer under its own name. The values are a first-run flag, a data log folder
 * and the flooding options named after the 0-point calibration of a recalibration. As with
 * ApplicationSettingsBase in general, changes made here are written to the user's store only when
 * Save is called.
 */
using System.Configuration;

namespace SFC5xxx_GuiComponents.Properties
{
    /// <summary>
    /// The user settings of the GUI components.
    /// </summary>
    internal sealed class Settings : ApplicationSettingsBase
    {
        /// <summary>
        /// Synchronized marks the instance for thread-safe access and returns that same instance,
        /// so the cast back to Settings holds. Being static readonly, it is created once, on first
        /// use of the class.
        /// </summary>
        private static readonly Settings _Default = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return _Default; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool IsFirstRun
        {
            // The key must equal the property name, since the base class stores each setting under
            // the name of the property that carries the attribute. Until a user value is stored,
            // the cast unboxes the bool built from the default "True".
            get { return (bool)this["IsFirstRun"]; }
            set { this["IsFirstRun"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("")]
        public string DataLogFolder
        {
            get { return (string)this["DataLogFolder"]; }
            set { this["DataLogFolder"] = value; }
        }

        [UserScopedSetting, DefaultSettingValue("True")]
        public bool Recalibration0PointCalibFloodBeforeStart
        {
            get { return (bool)this["Recalibration0PointCalibFloodBeforeStart"]; }
            set { this["Recalibration0PointCalibFloodBeforeStart"] = value; }
        }

        /// <summary>ms</summary>
        [UserScopedSetting, DefaultSettingValue("5000")]
        public int Recalibration0PointCalibFloodingDuration
        {
            // The default of 5000 ms is a flooding time of 5 seconds.
            get { return (int)this["Recalibration0PointCalibFloodingDuration"]; }
            set { this["Recalibration0PointCalibFloodingDuration"] = value; }
        }

        /// <summary>% of the fullscale</summary>
        [UserScopedSetting, DefaultSettingValue("50")]
        public int Recalibration0PointCalibFloodingPercentOfFullScale
        {
            // With the default of 50, the flooding runs at half the fullscale.
            get { return (int)this["Recalibration0PointCalibFloodingPercentOfFullScale"]; }
            set { this["Recalibration0PointCalibFloodingPercentOfFullScale"] = value; }
        }

        /// <summary>ms</summary>
        [UserScopedSetting, DefaultSettingValue("5000")]
        public int Recalibration0PointCalibFloodingWaitAfterValveClose
        {
            get { return (int)this["Recalibration0PointCalibFloodingWaitAfterValveClose"]; }
            set { this["Recalibration0PointCalibFloodingWaitAfterValveClose"] = value; }
        }
    }
}
