using System;
using System.Collections.Generic;

namespace UltraWave_Suite.SystemConfig
{
    /// <summary>
    /// The static trending settings: the general ones (StaticTrending_Defaults), those of the main
    /// graph and those of each overlay, each a list of SysConfig keyed by the enums below.
    /// </summary>
    public partial class SysConfigBusinessLogic
    {
        /// <summary>
        /// General settings of the trend; a measurement limit applies when its value is not empty
        /// (MeasureLimit_Recent holds the count, MeasureLimit_DateRange "from,to" as
        /// dd/MMM/yyyy HH:mm:ss, MeasureLimit_FromEvent the event id).
        /// </summary>
        public enum StaticTrendingDefaults
        {
            BackGroundColor = 1,
            MeasureLimit_All = 2,
            MeasureLimit_Recent = 3,
            MeasureLimit_DateRange = 4,
            MeasureLimit_FromEvent = 5,
            ShowMainLayerAlarms = 6,
            ShowMainLayerEvents = 7,
            ShowOverlayAlarms = 8,
            ShowOverlayEvents = 9,
            ShowPriorAlarm = 10
        }

        /// <summary>
        /// Settings of the main graph: line colours by name, and "0"/"1" flags.
        /// </summary>
        public enum StaticTrendingGraphSettings
        {
            USCrestFacAxisLineColor = 1,
            USRealPeakAxisLineColor = 2,
            LubeSenseRMSAxisLineColor = 3,
            LubeSenseMaxRMSAxisLineColor = 4,
            LubeSenseRealPeakAxisLineColor = 5,
            LubeSenseCrestFacAxisLineColor = 6,
            LubeSenseGreaseQtyAxisLineColor = 7,
            VibAccRMSAxisLineColor = 8,
            VibVeloRMSAxisLineColor = 9,
            VibPeakAxisLineColor = 10,
            VibCrestFacAxisLineColor = 11,
            HumidityDryTempValueAxisLineColor = 12,
            HumidityRelValueAxisLineColor = 13,
            TempValueAxisLineColor = 14,
            RPMValueAxisLineColor = 15,
            MFLValueAxisLineColor = 16,
            ShowLubeSenseRMSAxis = 17,
            ShowLubeSenseMaxRMSAxis = 18
        }

        /// <summary>
        /// Settings of an overlay: line colours by name.
        /// </summary>
        public enum StaticTrendingOverlaySettings
        {
            USRMSAxisLineColor = 1,
            USMaxRMSAxisLineColor = 2,
            USRealPeakAxisLineColor = 3,
            USCrestFacAxisLineColor = 4,
            LubeSenseRMSAxisLineColor = 5,
            LubeSenseMaxRMSAxisLineColor = 6,
            LubeSenseRealPeakAxisLineColor = 7,
            LubeSenseCrestFacAxisLineColor = 8,
            LubeSenseGreaseQtyAxisLineColor = 9
        }

        public string RetrieveStaticTrendingDefaultSetting(List<SysConfig> Settings, StaticTrendingDefaults Setting)
        {
            return SettingValue(Settings, Convert.ToInt32(Setting));
        }

        public string RetrieveStaticTrendingGraphSetting(List<SysConfig> Settings, StaticTrendingGraphSettings Setting)
        {
            return SettingValue(Settings, Convert.ToInt32(Setting));
        }

        public string RetrieveGraphOverlaySetting(List<SysConfig> Settings, StaticTrendingOverlaySettings Setting)
        {
            return SettingValue(Settings, Convert.ToInt32(Setting));
        }

        /// <summary>
        /// The value of the key in the list; empty when the list does not hold it.
        /// </summary>
        private static string SettingValue(List<SysConfig> Settings, int ConfigKey)
        {
            SysConfig setting = Settings == null ? null : Settings.Find(s => s.ConfigKey == ConfigKey);
            return setting == null ? string.Empty : setting.ConfigValue;
        }
    }
}
