namespace UltraWave_Suite
{
    /// <summary>
    /// A value of the readings matrix was clicked: the static trend shows that indicator.
    /// </summary>
    public delegate void RefreshStaticTrendCurvesDelegate(Alarm.AlarmBusinessLogic.FieldsOnTrigger Indicator);

    /// <summary>
    /// The dashboard's static measurement point was chosen: the trend panels load it.
    /// </summary>
    public delegate void StaticMeasurementSelectedDelegate(Node.MeasurementNode StaticMeasurementNode);
}
