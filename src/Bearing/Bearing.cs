/*
 * Holds one bearing's name, order, dimensions, description and status, with no checks on the
 * values set. The three ToShow properties pass the stored outer diameter, inner diameter or width
 * through MeasurementBusinessLogic.ConvertBearingValue, with a false flag, each time they are
 * read. They keep no state of their own, so the raw values stay what is saved.
 */
using System;

namespace UltraWave_Suite.Bearing
{
    public class Bearing
    {
        public enum BearingStatusEnum
        {
            bsInternal,
            bsUser
        }

        public Bearing()
        {
            _bearing_status = BearingStatusEnum.bsUser;
        }

        private int? _bearingID;
        /// <summary>
        /// Null until assigned. The business logic compares it with == against int IDs, so a null
        /// ID never matches any lookup.
        /// </summary>
        public int? BearingID
        {
            get { return _bearingID; }
            set { _bearingID = value; }
        }

        private string _bearingName = string.Empty;

        public string BearingName
        {
            get { return _bearingName; }
            set { _bearingName = value; }
        }




        private int? _bearingOrder;

        public int? BearingOrder
        {
            get { return _bearingOrder; }
            set { _bearingOrder = value; }
        }

        private double? _bearing_outer_diameter;

        public double? BearingOuterDiameter
        {
            get { return _bearing_outer_diameter; }
            set { _bearing_outer_diameter = value; }
        }
        public double? BearingOuterDiameterToShow
        {
            get
            {

                return UltraWave_Suite.Measurement.MeasurementBusinessLogic.ConvertBearingValue(Convert.ToDouble(_bearing_outer_diameter), false);
            }
        }

        private double? _bearing_inner_diameter;

        public double? BearingInnerDiameter
        {
            get { return _bearing_inner_diameter; }
            set { _bearing_inner_diameter = value; }
        }

        public double? BearingInnerDiameterToShow
        {
            get
            {

                return UltraWave_Suite.Measurement.MeasurementBusinessLogic.ConvertBearingValue(Convert.ToDouble(_bearing_inner_diameter), false);
            }
        }



        private double? _bearing_width;

        public double? BearingWidth
        {
            get { return _bearing_width; }
            set { _bearing_width = value; }
        }
        public double? BearingWidthToShow
        {
            get
            {

                return UltraWave_Suite.Measurement.MeasurementBusinessLogic.ConvertBearingValue(Convert.ToDouble(_bearing_width), false);
            }
        }

        private string _bearingDesription;

        public string BearingDescription
        {
            get { return _bearingDesription; }
            set { _bearingDesription = value; }
        }

        /// <summary>
        /// Starts as bsUser both here and in the constructor. Nothing in this class sets
        /// bsInternal.
        /// </summary>
        private BearingStatusEnum _bearing_status = BearingStatusEnum.bsUser;

        public BearingStatusEnum BearingStatus
        {
            get { return _bearing_status; }
            set { _bearing_status = value; }
        }


    }
}
