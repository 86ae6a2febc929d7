/*
 * Reads program settings from tbl_mast_sysconfig, where each row is identified by a group number
 * (cfg_type) and a key (cfg_key) and holds its value as text. RetrieveSettings turns every row of
 * one group into a SysConfig object, and RetrieveDefaultSetting fetches a single value from the
 * Default group. Both pass the enum members to the queries as ints, so the enum numbers must match
 * the stored cfg_type and cfg_key values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using UltraWave_Suite.Database;

namespace UltraWave_Suite.SystemConfig
{
    /// <summary>
    /// The program's settings in tbl_mast_sysconfig, grouped by SysConfigTypes; the seeded rows
    /// hold the defaults.
    /// </summary>
    public partial class SysConfigBusinessLogic : DataAccess
    {
        /// <summary>
        /// Each member's number is the stored cfg_type, so renumbering a member would point it at
        /// another group's rows.
        /// </summary>
        public enum SysConfigTypes
        {
            Default = 0,
            StaticTrending_Defaults = 1,
            StaticTrending_MainGraph = 2,
            StaticTrending_OverlayOne = 3,
            StaticTrending_OverlayTwo = 4,
            StaticTrending_OverlayThree = 5,
            ProxySettings = 6
        }

        /// <summary>
        /// The keys of the Default group.
        /// </summary>
        public enum DefaultSettings
        {
            /// <summary>
            /// Each number is a cfg_key within group 0. For example, FFTSampleNumber is read with
            /// cfg_type 0 and cfg_key 4.
            /// </summary>
            DatabaseID = 1,
            DatabaseIconID = 2,
            NavigationPinIcon = 3,
            FFTSampleNumber = 4,
            WindowFuntionType = 5,
            TDNumberOfPoints = 6,
            TemperatureUnit = 7,
            VelocityUnit = 8,
            AccelerationUnit = 9,
            GreaseUnit = 10,
            BearingUnit = 11,
            FrequencyUnit = 12,
            ReportPaperSize = 13,
            GARRALIA170COMPort = 14,
            GARRALIA270COMPort = 15,
            LUBExpertMode = 16
        }

        /// <summary>
        /// Every setting of the group, ordered by key.
        /// </summary>
        public List<SysConfig> RetrieveSettings(SysConfigTypes ConfigType)
        {
            List<SysConfig> settings = new List<SysConfig>();
            foreach (DataRow row in ExecuteTable("select cfg_id, cfg_type, cfg_key, cfg_value from tbl_mast_sysconfig where cfg_type=@cfg_type order by cfg_key;",
                Parameter("cfg_type", (int)ConfigType)).Rows)
            {
                SysConfig setting = new SysConfig();
                setting.ConfigID = Convert.ToInt32(row["cfg_id"]);
                // ConfigType is taken from the argument instead of the row, because the where
                // clause makes the two equal.
                setting.ConfigType = ConfigType;
                setting.ConfigKey = Convert.ToInt32(row["cfg_key"]);
                // A database NULL is a DBNull, and its ToString gives an empty string.
                setting.ConfigValue = row["cfg_value"].ToString();
                settings.Add(setting);
            }
            // A group with no rows gives an empty list, not null.
            return settings;
        }

        /// <summary>
        /// The value of one default setting, or an empty string when it isn't stored.
        /// </summary>
        public string RetrieveDefaultSetting(DefaultSettings Setting)
        {
            object value = ExecuteScalar("select cfg_value from tbl_mast_sysconfig where cfg_type=@cfg_type and cfg_key=@cfg_key;",
                Parameter("cfg_type", (int)SysConfigTypes.Default), Parameter("cfg_key", (int)Setting));
            return value == null ? string.Empty : value.ToString();
        }
    }
}
