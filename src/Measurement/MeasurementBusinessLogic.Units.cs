/*
 * Converts values between the stored units and the units chosen in the default settings. Each
 * factor method returns how many chosen units make one stored unit. ConvertValue divides by that
 * factor on save and multiplies by it for display. Each Convert method reads the current chosen
 * unit at the moment it is called. Temperature has an offset as well as a scale, so it is
 * converted by formula instead of by factor.
 */
using System;
using UltraWave_Suite.Base_Classes;
using UltraWave_Suite.Sensor;

namespace UltraWave_Suite.Measurement
{
    /// <summary>
    /// Conversions between the units the database stores (g of grease, mm, mm/s, g of
    /// acceleration, Hz, °C) and the units chosen in the default settings. With SaveAction the
    /// value goes from the chosen unit to the stored one, else the other way.
    /// </summary>
    public partial class MeasurementBusinessLogic
    {
        private const double MillimetersPerInch = 25.4;
        /// <summary>
        /// This is standard gravity expressed in mm/s² per g.
        /// </summary>
        private const double MillimeterPerSecSquaredPerG = 9806.65;

        public static double GreaseUnitConvertFactor(int Unit)
        {
            // For ounces the factor is BLShared.Oz; for grams it is 1.
            return (SensorBusinessLogic.GreaseUnits)Unit == SensorBusinessLogic.GreaseUnits.oz ? BLShared.Oz : 1;
        }

        public static double BearingUnitConvertFactor(int Unit)
        {
            // For example, 25.4 mm displays as 25.4 × (1/25.4) = 1 inch, and saving 1 inch gives 1
            // ÷ (1/25.4) = 25.4 mm.
            return (SensorBusinessLogic.BearingUnits)Unit == SensorBusinessLogic.BearingUnits.inch ? 1 / MillimetersPerInch : 1;
        }

        public static double VelocityUnitConvertFactor(int Unit)
        {
            return (SensorBusinessLogic.VelocityUnits)Unit == SensorBusinessLogic.VelocityUnits.InchPerSecond ? 1 / MillimetersPerInch : 1;
        }

        public static double AcceleratonUnitConvertFactor(int Unit)
        {
            switch ((SensorBusinessLogic.AccelerationUnits)Unit)
            {
                case SensorBusinessLogic.AccelerationUnits.MillimeterPerSecSquared: return MillimeterPerSecSquaredPerG;
                // 9806.65 / 25.4 ≈ 386.09 in/s² per g.
                case SensorBusinessLogic.AccelerationUnits.InchPerSecSquared: return MillimeterPerSecSquaredPerG / MillimetersPerInch;
                default: return 1;
            }
        }

        public static double FrequencyUnitConvertFactor(int Unit)
        {
            // One Hz is 60 cycles per minute, so 50 Hz displays as 3000.
            return (SensorBusinessLogic.FrequencyUnits)Unit == SensorBusinessLogic.FrequencyUnits.CPM ? 60 : 1;
        }

        private static double ConvertValue(double Value, double Factor, bool SaveAction)
        {
            return SaveAction ? Value / Factor : Value * Factor;
        }

        public static double ConvertGreaseValue(double Value, bool SaveAction)
        {
            return ConvertValue(Value, GreaseUnitConvertFactor(SensorBusinessLogic.GreaseMeasureUnitEnum()), SaveAction);
        }

        /// <summary>
        /// The grease amount in the chosen unit, as text with two decimals.
        /// </summary>
        public static string ConvertGreaseValueStr(double Value, bool SaveAction)
        {
            // The value is rounded and then formatted, so 3.14159 becomes "3.14", using the
            // current culture's decimal separator.
            return Math.Round(ConvertGreaseValue(Value, SaveAction), 2).ToString("0.00");
        }

        public static double ConvertBearingValue(double Value, bool SaveAction)
        {
            return ConvertValue(Value, BearingUnitConvertFactor(SensorBusinessLogic.BearingMeasureUnitEnum()), SaveAction);
        }

        public static double ConvertVelocityValue(double Value, bool SaveAction)
        {
            return ConvertValue(Value, VelocityUnitConvertFactor(SensorBusinessLogic.VelocityMeasureUnitEnum()), SaveAction);
        }

        public static double ConvertTemperatureValue(double Value, bool SaveAction)
        {
            // Only Fahrenheit is converted; any other unit returns the value unchanged.
            if ((SensorBusinessLogic.TemparetureUnits)SensorBusinessLogic.TemperatureMeasureUnitEnum() != SensorBusinessLogic.TemparetureUnits.Fahrenheit)
                return Value;
            // Saving 212 °F stores (212 − 32) / 1.8 = 100 °C, and 100 °C displays as 100 × 1.8 +
            // 32 = 212.
            return SaveAction ? (Value - 32) / 1.8 : Value * 1.8 + 32;
        }

        public static double ConvertAccelerationValue(double Value, bool SaveAction)
        {
            return ConvertValue(Value, AcceleratonUnitConvertFactor(SensorBusinessLogic.AccelerationMeasureUnitEnum()), SaveAction);
        }
    }
}
