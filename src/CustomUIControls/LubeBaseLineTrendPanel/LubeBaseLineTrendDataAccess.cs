/*
 * Turns a measurement node's ultrasound readings into a DataTable for the trend logic.
 * GetGraphLayerData converts a limit type and its text value into an SQL filter suffix and creates
 * a MeasurementBusinessLogic for the node; FillUltrasoundBasicData then writes one row per
 * measurement it returns. Each row carries the measurement date and, depending on the lube alarm
 * status, an InitialReading or FinalReading value rounded to two decimals, with those columns
 * added only when a row first needs them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

using UltraWave_Suite.Measurement;
using UltraWave_Suite.Sensor;
using UltraWave_Suite.Database;
using UltraWave_Suite.Event;
using UltraWave_Suite.Lube;

namespace UltraWave_Suite.CustomUIControls.LubeBaseLineTrendPanel
{
    public class LubeBaseLineTrendDataAccess : DataAccess
    {
        MeasurementBusinessLogic _MeasureManager;

        /// <summary>
        /// The built suffix goes to RetrieveUltrasoundBasicMeasurements; _MeasureManager must be
        /// set before filling, which this method does on each call.
        /// </summary>
        public DataTable GetGraphLayerData(SensorBusinessLogic.SensorGroups CategoryType, int CategoryID, MeasurementParameter.MesParaBusinessLogic.MeasurementLimits LimitType, string LimitValue)
        {

            DataTable LayerData = null;
            string strSQL = string.Empty;

            switch (LimitType)
            {
                case UltraWave_Suite.MeasurementParameter.MesParaBusinessLogic.MeasurementLimits.Most_Recent:
                    int RecentLimit;
                    // A non-numeric value leaves RecentLimit at 0, giving "limit 0". Newest rows
                    // come first in this mode, while the other modes sort oldest first.
                    int.TryParse(LimitValue, out RecentLimit);
                    strSQL = "order by mes_datetime desc limit " + RecentLimit.ToString();
                    break;
                case UltraWave_Suite.MeasurementParameter.MesParaBusinessLogic.MeasurementLimits.Date_Range:
                    // LimitValue must be "from,to" with both parts in dd/MMM/yyyy HH:mm:ss.
                    // Without a comma IndexOf returns -1 and Substring throws. Only the day part
                    // of each date is compared.
                    DateTime tmpFrom = DateTime.ParseExact(LimitValue.Substring(0, LimitValue.IndexOf(",")), "dd/MMM/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
                    DateTime tmpTo = DateTime.ParseExact(LimitValue.Substring(LimitValue.IndexOf(",") + 1), "dd/MMM/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
                    strSQL = "and date(mes_datetime) >='" + tmpFrom.ToString("dd/MMM/yyyy", CultureInfo.InvariantCulture) + "' and date(mes_datetime) <= '" + tmpTo.ToString("dd/MMM/yyyy", CultureInfo.InvariantCulture) + "' order by mes_datetime";
                    break;
                case UltraWave_Suite.MeasurementParameter.MesParaBusinessLogic.MeasurementLimits.From_Event:
                    EventBusinessLogic EventManager = new EventBusinessLogic();
                    Event.Event vEvent = EventManager.RetrieveEvent(Convert.ToInt32(LimitValue));
                    // Strictly after the event's day, so measurements taken on the event date
                    // itself are excluded; a non-numeric LimitValue throws in Convert.ToInt32.
                    strSQL = "and date(mes_datetime) >'" + vEvent.EventDateTime.ToString("dd/MMM/yyyy", CultureInfo.InvariantCulture) + "' order by mes_datetime";
                    break;
                // All, and any other limit type, loads every measurement, oldest first.
                default:
                    strSQL = "order by mes_datetime";
                    break;

            }//switch

            LayerData = new DataTable();
            // The dates are written into the table as invariant text.
            LayerData.Locale = CultureInfo.InvariantCulture;
            _MeasureManager = new MeasurementBusinessLogic(CategoryID);

            FillUltrasoundBasicData(LayerData, strSQL);
            return LayerData;

        }//GetGraphLayerData

        

        private void FillUltrasoundBasicData(DataTable LayerData, String FilterCondition)
        {
            List<BasicMeasurement> MeasureBasicList = _MeasureManager.RetrieveUltrasoundBasicMeasurements(FilterCondition);

            // MeasureDate is always added, so even an empty result has this column, though it may
            // lack both reading columns.
            LayerData.Columns.Add(LubeBaseLineTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString(), typeof(System.DateTime));

            for (int i = 0; i < MeasureBasicList.Count; i++)
            {
                DataRow NewRows = LayerData.NewRow();
                
                // The table converts this text back to DateTime using its invariant Locale.
                NewRows[LubeBaseLineTrendBusinessLogic.LayerDataColumns.MeasureDate.ToString()] = MeasureBasicList[i].MeasuredDateTime.ToString("dd/MMM/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
                // Rows without a prime value are still added with only a date; the reading layers
                // skip them.
                if (MeasureBasicList[i].MeasuredPrimeValue != null)
                {
                    int? vLubeAlarmStatus = MeasureBasicList[i].LubeAlarmStatus;

                    if (vLubeAlarmStatus == (int)LubeAlarmBusinessLogic.LubeAlarmStatus.initial_reading)
                    {
                        if (LayerData.Columns.Contains(LubeBaseLineTrendBusinessLogic.LayerDataColumns.InitialReading.ToString()) == false)
                        {
                            LayerData.Columns.Add(LubeBaseLineTrendBusinessLogic.LayerDataColumns.InitialReading.ToString(), typeof(double));
                        }//if
                        // Example: a prime value of 3.14159 is stored as 3.14.
                        NewRows[LubeBaseLineTrendBusinessLogic.LayerDataColumns.InitialReading.ToString()] = Math.Round(MeasureBasicList[i].MeasuredPrimeValue.Value, 2);
                    }

                    vLubeAlarmStatus = MeasureBasicList[i].LubeAlarmStatus;

                    // This is tested independently of the initial-reading test, so a row whose
                    // status passes both tests fills both columns.
                    if (vLubeAlarmStatus.HasValue && LubeAlarmBusinessLogic.IsLubeAlarmStatusFinalReading((LubeAlarmBusinessLogic.LubeAlarmStatus)vLubeAlarmStatus.Value))
                    {
                        if (LayerData.Columns.Contains(LubeBaseLineTrendBusinessLogic.LayerDataColumns.FinalReading.ToString()) == false)
                        {
                            LayerData.Columns.Add(LubeBaseLineTrendBusinessLogic.LayerDataColumns.FinalReading.ToString(), typeof(double));
                        }//if
                        NewRows[LubeBaseLineTrendBusinessLogic.LayerDataColumns.FinalReading.ToString()] = Math.Round(MeasureBasicList[i].MeasuredPrimeValue.Value, 2);
                    }
                }

                LayerData.Rows.Add(NewRows);
            }//for
        }//FillUltrasoundBasicData
    }
}
