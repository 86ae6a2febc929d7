namespace UltraWave_Suite.DomainGraphs
{
    /// <summary>
    /// The graph whose Y limits frmYValues edits: the waveform's amplitude (limits symmetric
    /// about zero) or the spectrum.
    /// </summary>
    public enum DynamicMode
    {
        Amplitude,
        Spectrum
    }
}
