/*
 * Holds the readings and acquisition settings of one measurement as nullable values, in three
 * shapes built on MeasurementBase: a basic reading with grease data, a static accelerometer
 * reading, and a dynamic accelerometer reading that extends the static one with an average RPM and
 * an attached wave file. Nearly every property passes straight through to its backing field, so
 * null means "not recorded" throughout. The derived values, CrestFactor and GreaseQty, are
 * recomputed on each read from the stored fields plus the base class's _MeasuredPrimeValue.
 * ToString calls chain upward, so each subclass appends its own lines after the text of the class
 * it extends.
 */
using System;
using UltraWave_Suite.Grease;
using UltraWave_Suite.GreaseGun;

namespace UltraWave_Suite.Measurement
{
    /// <summary>
    /// Basic measurement holding peak values, acquisition settings, the number of grease shots and
    /// the grease gun used. GreaseQty is derived from the gun and the shot count. CrestFactor here
    /// treats both stored values as decibel levels and converts them before dividing.
    /// </summary>
    public class BasicMeasurement : MeasurementBase
    {
        /// <summary>
        /// Only stored and printed by ToString; neither derived property reads it.
        /// </summary>
        private Nullable<double> _MeasuredPeakValue;
        /// <summary>
        /// Numerator of CrestFactor, where it is read as a decibel level.
        /// </summary>
        private Nullable<double> _RealPeakValue;
        private Nullable<int> _RecordTime;
        private Nullable<int> _Samplerate;
        private Nullable<double> _Sensitivity;
        private Nullable<int> _LPFilterFrequency;   // Low pass filter
        private Nullable<int> _ResonantFrequency;
        private Nullable<int> _MixerFrequency;
        /// <summary>
        /// Shot count held as a double, so fractional counts are accepted; GreaseQty multiplies it
        /// by the converted per-half-stroke amount.
        /// </summary>
        private Nullable<double> _NbGreaseShot;
        private Nullable<int> _LubeAlarmStatus;
        /// <summary>
        /// Kept for callers only; GreaseQty does not read it.
        /// </summary>
        private Grease.Grease _Grease;
        /// <summary>
        /// Source of the per-half-stroke grease amount; while it is null, GreaseQty returns null.
        /// </summary>
        private GreaseGun.GreaseGun _GreaseGun;

        /// <summary>
        /// Default constrcutor
        /// </summary>
        public BasicMeasurement() { }

        public Nullable<double> MeasuredPeakValue
        {
            get
            {
                return _MeasuredPeakValue;
            }
            set
            {
                _MeasuredPeakValue = value;
            }
        }

        public Nullable<double> RealPeakValue
        {
            get
            {
                return _RealPeakValue;
            }
            set
            {
                _RealPeakValue = value;
            }
        }

        public Nullable<int> RecordTime
        {
            get
            {
                return _RecordTime;
            }
            set
            {
                _RecordTime = value;
            }
        }

        public Nullable<int> Samplerate
        {
            get
            {
                return _Samplerate;
            }
            set
            {
                _Samplerate = value;
            }
        }

        /// <summary>
        /// Each level x is converted with 10^(x/20) and rounded to two decimals through decimal,
        /// and the ratio of the two is rounded again. Example: RealPeakValue 40 and prime value 20
        /// give 100.00 / 10.00 = 10.00. Returns null when either input is missing.
        /// MeasuredPeakValue plays no part.
        /// </summary>
        public Nullable<double> CrestFactor
        {
            get
            {
                if (this._RealPeakValue.HasValue &&
                    this._MeasuredPrimeValue.HasValue)
                {
                    // The power value to the power of 10 of previous value is RealPeakValue (in m/s^2)
                    double PrimeValNorm = Convert.ToDouble(Math.Round(Convert.ToDecimal(Math.Pow(10, (double)this._MeasuredPrimeValue / 20)), 2));
                    // A prime level low enough to round to 0.00, such as -60 giving 0.001, would
                    // make the division yield infinity, which Convert.ToDecimal rejects with an
                    // OverflowException. Null is returned instead.
                    if (PrimeValNorm == 0)
                    {
                        return null;
                    }
                    // A level above about 578 pushes 10^(x/20) past the decimal range, and
                    // Convert.ToDecimal then throws OverflowException. The same applies to the
                    // prime value above.
                    double PeakValNorm = Convert.ToDouble(Math.Round(Convert.ToDecimal(Math.Pow(10, (double)this._RealPeakValue / 20)), 2));
                    return Convert.ToDouble(Math.Round(Convert.ToDecimal(PeakValNorm / PrimeValNorm), 2));
                }
                return null;
            }
        }

        public Nullable<double> Sensitivity
        {
            get
            {
                return _Sensitivity;
            }
            set
            {
                _Sensitivity = value;
            }
        }

        public Nullable<int> LPFilterFrequency
        {
            get
            {
                return _LPFilterFrequency;
            }
            set
            {
                _LPFilterFrequency = value;
            }
        }

        public Nullable<int> ResonantFrequency
        {
            get
            {
                return _ResonantFrequency;
            }
            set
            {
                _ResonantFrequency = value;
            }
        }

        public Nullable<int> MixerFrequency
        {
            get
            {
                return _MixerFrequency;
            }
            set
            {
                _MixerFrequency = value;
            }
        }

        /// <summary>
        /// Total grease is the shot count times the converted per-half-stroke amount, rounded to
        /// two decimals. Example: 3 shots and a converted amount of 0.456 give 1.368, returned as
        /// 1.37. Returns null if the gun or the shot count is missing.
        /// </summary>
        public Nullable<double> GreaseQty
        {
            get
            {
                Nullable<double> lQty = null;
                Nullable<double> _GreasePerHalfStroke;

                if (_GreaseGun != null)
                {
                    _GreasePerHalfStroke = _GreaseGun.AmountOfGreaseHalfStroke;
                    // The raw gun amount is passed through
                    // MeasurementBusinessLogic.ConvertGreaseValue before the multiplication, so
                    // the result carries whatever unit that conversion returns.
                    lQty = MeasurementBusinessLogic.ConvertGreaseValue((double)_GreasePerHalfStroke, false);
                }

                if (this._NbGreaseShot.HasValue && lQty.HasValue)
                {
                    // Math.Round to two digits rounds midpoints to even, so an exact 1.125 becomes
                    // 1.12.
                    return Math.Round((double)this._NbGreaseShot * (double)lQty, 2);
                }

                return null;
            }
        }

        public Nullable<double> NbGreaseShot
        {
            get
            {
                return _NbGreaseShot;
            }
            set
            {
                _NbGreaseShot = value;
            }
        }

        public Nullable<int> LubeAlarmStatus
        {
            get
            {
                return _LubeAlarmStatus;
            }
            set
            {
                _LubeAlarmStatus = value;
            }
        }

        public Grease.Grease Grease
        {
            get
            {
                return _Grease;
            }
            set
            {
                _Grease = value;
            }
        }

        public GreaseGun.GreaseGun GreaseGun
        {
            get
            {
                return _GreaseGun;
            }
            set
            {
                _GreaseGun = value;
            }
        }

        #region publics methods
        /// <summary>
        /// Default ToString() method overide
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Each value that is present adds one line after the base text, starting with a space
            // and ending with a newline; missing values add nothing.
            string lToStringVal = string.Empty;

            // Call the base class's ToString() method
            lToStringVal = base.ToString();

            if (this.MeasuredPeakValue.HasValue)
            {
                // MeasuredPeakValue is printed under the Secondary Reading label.
                lToStringVal += (" Secondary Reading - " + this.MeasuredPeakValue.ToString() + "\n");
            }

            if (this.RealPeakValue.HasValue)
            {
                lToStringVal += (" Real Peak value - " + this.RealPeakValue.ToString() + "\n");
            }

            return lToStringVal;
        }
        #endregion
    }


    /// <summary>
    /// Static accelerometer measurement storing the real peak value, speed and acquisition
    /// settings. Its CrestFactor is a plain linear ratio, unlike the decibel conversion in
    /// BasicMeasurement.
    /// </summary>
    public class AcceleroStaticMeasurement : MeasurementBase
    {
        private Nullable<double> _RealPeakValue;
        /// <summary>
        /// Only stored and printed by ToString.
        /// </summary>
        private Nullable<double> _Speed;
        private Nullable<int> _RecordTime;
        private Nullable<int> _Samplerate;
        private Nullable<double> _Sensitivity;
        private Nullable<int> _LPFilterFrequency;   // Low pass filter
        private Nullable<int> _ResonantFrequency;
        private Nullable<int> _MixerFrequency;      // Pass frequency


        /// <summary>
        /// Default constrcutor
        /// </summary>
        public AcceleroStaticMeasurement()
        { }

        public Nullable<double> RealPeakValue
        {
            get
            {
                return _RealPeakValue;
            }
            set
            {
                _RealPeakValue = value;
            }
        }

        public Nullable<double> Speed
        {
            get
            {
                return _Speed;
            }
            set
            {
                _Speed = value;
            }
        }

        public Nullable<int> RecordTime
        {
            get
            {
                return _RecordTime;
            }
            set
            {
                _RecordTime = value;
            }
        }

        public Nullable<int> Samplerate
        {
            get
            {
                return _Samplerate;
            }
            set
            {
                _Samplerate = value;
            }
        }

        /// <summary>
        /// Divides the real peak value by the base prime value and rounds to two decimals through
        /// decimal. Example: 9.81 / 3.27 = 3.00. Returns null when either value is missing.
        /// </summary>
        public Nullable<double> CrestFactor
        {
            get
            {
                if (this._RealPeakValue.HasValue &&
                    this._MeasuredPrimeValue.HasValue)
                {
                    // No need for if(this._MeasuredPrimeValue > 0) -> at this point we already know which measure we are doing (Static or Dynamic)
                    //normal value = 0 and code go through here so need to reset value
                    if (this._MeasuredPrimeValue == 0)
                    {
                        // An exact zero returns null rather than dividing, which would give
                        // infinity and make the decimal conversion throw. Negative prime values
                        // are not screened and produce a negative ratio.
                        return null;
                    }
                    return Convert.ToDouble(Math.Round(Convert.ToDecimal(this._RealPeakValue / this._MeasuredPrimeValue), 2));
                }
                return null;
            }
        }

        /// <summary>
        /// Set/Get Sensitivity
        /// </summary>
        public Nullable<double> Sensitivity
        {
            get
            {
                return _Sensitivity;
            }
            set
            {
                _Sensitivity = value;
            }
        }

        public Nullable<int> LPFilterFrequency
        {
            get
            {
                return _LPFilterFrequency;
            }
            set
            {
                _LPFilterFrequency = value;
            }
        }

        public Nullable<int> ResonantFrequency
        {
            get
            {
                return _ResonantFrequency;
            }
            set
            {
                _ResonantFrequency = value;
            }
        }

        public Nullable<int> MixerFrequency
        {
            get
            {
                return _MixerFrequency;
            }
            set
            {
                _MixerFrequency = value;
            }
        }

        #region publics methods

        /// <summary>
        /// Default ToString() method overide
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            string lToStringVal = string.Empty;

            // Call the base class's ToString() method
            lToStringVal = base.ToString();

            if (this.RealPeakValue.HasValue)
            {
                // In this class the real peak value is printed under the Secondary Reading label,
                // so that label maps to different fields in the two classes.
                lToStringVal += (" Secondary Reading - " + this.RealPeakValue.ToString() + "\n");
            }

            if (this.Speed.HasValue)
            {
                lToStringVal += (" Speed - " + this.Speed.ToString() + "\n");
            }

            return lToStringVal;
        }
        #endregion
    }


    /// <summary>
    /// Dynamic accelerometer measurement that inherits every static field and CrestFactor, and adds
    /// the average RPM and the recorded wave file.
    /// </summary>
    public class AcceleroDynamicMeasurement : AcceleroStaticMeasurement
    {
        /// <summary>
        /// Only stored; ToString does not print it.
        /// </summary>
        private Nullable<int> _AverageRpm;
        // A dynamic measurement is composed from the values of a static measurement & the dynamic values
        private WaveFile _AttachedWaveFile;

        /// <summary>
        /// Default constrcutor
        /// </summary>
        public AcceleroDynamicMeasurement()
        { }


        public Nullable<int> AverageRPM
        {
            get
            {
                return _AverageRpm;
            }
            set
            {
                _AverageRpm = value;
            }
        }

        public WaveFile AttachedWaveFile
        {
            // Setter & Getters
            get
            {
                return _AttachedWaveFile;
            }
            set
            {
                _AttachedWaveFile = value;
            }
        }

        #region publics methods
        /// <summary>
        /// Default ToString() method overide
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Appends the wave file's own text, plus a newline, after the static lines, and only
            // when a file is attached.
            string lToStringVal = string.Empty;

            // Call the base class's ToString() method
            lToStringVal = base.ToString();

            if (AttachedWaveFile != null)
            {
                lToStringVal += (AttachedWaveFile.ToString() + "\n");
            }

            return lToStringVal;
        }
        #endregion
    }
}
