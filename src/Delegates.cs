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

namespace UltraWave_Suite
{
    /// <summary>
    /// The dashboard's wave file was chosen: the time-domain panel loads it.
    /// </summary>
    public delegate void WavFileSelectedDelegate(Measurement.WaveFile WaveFile, Node.MeasurementNode DynamicMeasurementNode);

    /// <summary>
    /// The dashboard's wave file was chosen: the FFT panel loads its own copy of the samples.
    /// </summary>
    public delegate void WavFileCopySelectedDelegate(System.IO.Stream WaveFileStream, Node.MeasurementNode DynamicMeasurementNode, int MeasurementID, int NumberOfSamples, CustomUIControls.FrequencyDomainPanel.FrequencyDomainPanel.SpecialFFTFunction SpecialFFTFunction);
}
