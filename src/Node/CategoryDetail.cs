using System;

namespace UltraWave_Suite.Node
{
    /// <summary>
    /// The settings of one measurement point (tbl_mast_categorydetail): its sensor, reading
    /// interval, acquisition settings and the LubeSense grease and bearing values.
    /// </summary>
    public class CategoryDetail
    {
        /// <summary>
        /// The LubeSense settings copied last in the point dialog, for pasting into another point.
        /// </summary>
        public static CategoryDetail CategoryDetailCopy;

        public int? DetailID { get; set; }
        public int? CategoryID { get; set; }
        public Sensor.Sensor CategorySensor { get; set; }
        public int? CategoryIntervel { get; set; }
        public NodeBusinessLogic.CategoryIntervels IntervelType { get; set; }
        public double? Emissivity { get; set; }
        public int? Filter_mk1 { get; set; }
        public int? Mixer_mk1 { get; set; }
        public int? Filter_mk2 { get; set; }
        public int? Mixer_mk2 { get; set; }
        public int? Recordtime { get; set; }
        public int? Samplerate { get; set; }
        public int? Sensivity { get; set; }
        public int? Volume { get; set; }
        public int? GreaseId { get; set; }
        public int? GreaseGunId { get; set; }
        public int? MaxGreaseQty { get; set; }
        public int? MaxGreaseShot { get; set; }
        public int? BearingID { get; set; }
        public int? BearingRotatingSpeed { get; set; }
        public int? Replenishment { get; set; }
        public int? NbShotStep1 { get; set; }
        public int? NbShotStep2 { get; set; }
        public int? NbShotOtherStep { get; set; }
        public int? ChurningTime { get; set; }
    }
}
