namespace UltraWave_Suite.CustomUIControls.FrequencyDomainPanel
{
    public partial class FrequencyDomainPanel
    {
        /// <summary>
        /// The spectrum of an accelerometer's waveform: as recorded (acceleration) or integrated
        /// to velocity.
        /// </summary>
        public enum SpecialFFTFunction
        {
            None,
            VibrationAcceleration,
            VibrationVelocity
        }
    }
}
