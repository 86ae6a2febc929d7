/*
 * Builds an event curve from EventList. LoadEvent optionally prepares the events, then asks
 * FillEventCurve whether any event is newer than the newest point in _CurveList. If so, it appends
 * every event time to the first curve, creating that curve if needed. It then widens m_maxSize to
 * that curve's point count.
 */
using System;
using UltraWave_Suite.Alarm;

namespace UltraWave_Suite.CustomUIControls.StaticTrendPanel
{
    public partial class StaticTrendBusinessLogic
    {
        public bool LoadEvent(bool _PrepareEvent)
        {

            // Events are prepared first so that FillEventCurve and the loop below read the
            // refreshed EventList.
            if (_PrepareEvent)
                PrepareEvents(Convert.ToInt32(_MainCategory.ParentID));

            if (FillEventCurve())
            {
                if (_CurveList.Count == 0)
                {
                    _CurveList.Add(new Curve(AlarmBusinessLogic.FieldsOnTrigger.Value));
                }
                Curve _C = _CurveList[0];
                // Each event point gets the same Y value of -999, so only its X, the event time,
                // varies.
                double _AlarmDefinedZero = -999;

                for (int j = 0; j < EventList.Count; j++)
                {
                    DateTime _y = EventList[j].EventDateTime;
                    // The string round trip drops fractional seconds, so 10:15:30.750 is stored as
                    // 10:15:30.
                    _y = Convert.ToDateTime(_y.ToString());
                    DateTime dt = (Convert.ToDateTime(_y.ToString("dd/MMM/yyyy HH:mm:ss")));
                    _C.XData.Add(dt.ToOADate());
                    _C.YData.Add((float)_AlarmDefinedZero);
                }
                // m_maxSize keeps the largest point count seen so far.
                m_maxSize = Math.Max(m_maxSize, _CurveList[0].XData.Count);
                return true;
            }
            else
            {
                return false;
            }
        }

        private bool FillEventCurve()
        {
            if (_CurveList.Count == 0)
            {
                // With no curves, the answer depends only on whether any events exist.
                if (EventList.Count > 0)
                    return true;
                else
                    return false;
            }
            // Tick zero is the earliest possible DateTime, so any real timestamp is later.
            DateTime _CurveMaxDate = DateTime.FromBinary(0);
            DateTime _EventMaxDate = DateTime.FromBinary(0);
            for (int k = 0; k < _CurveList.Count; k++)
            {
                if (_CurveList[k].XData.Count > 0)
                {
                    // Each curve's last X value is treated as its latest time.
                    if (DateTime.FromOADate(_CurveList[k].XData[(_CurveList[k].XData.Count) - 1]) > _CurveMaxDate)
                    {
                        _CurveMaxDate = DateTime.FromOADate(_CurveList[k].XData[(_CurveList[k].XData.Count) - 1]);
                    }
                }
            }

            for (int m = 0; m < EventList.Count; m++)
            {
                DateTime _xCord = EventList[m].EventDateTime;
                _xCord = Convert.ToDateTime(_xCord.ToString());
                DateTime dt = (Convert.ToDateTime(_xCord.ToString("dd/MMM/yyyy HH:mm:ss")));
                if (dt > _EventMaxDate)
                    _EventMaxDate = dt;
            }
            // The result is true only when the newest event is strictly later. An empty EventList
            // or equal times give false.
            return (_CurveMaxDate < _EventMaxDate);
        }
    }
}
