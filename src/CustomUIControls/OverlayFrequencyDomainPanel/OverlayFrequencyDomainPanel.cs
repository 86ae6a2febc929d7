using UltraWave_Suite.LiveTileView;

namespace UltraWave_Suite.CustomUIControls.OverlayFrequencyDomainPanel
{
    /// <summary>
    /// The spectra of several readings of a point on one chart (LoadOverlay), in the dashboard's
    /// overlay tab (LiveTileViewForm.AddOverlayFFTPanel).
    /// </summary>
    public class OverlayFrequencyDomainPanel : FrequencyDomainPanel.FrequencyDomainPanel
    {
        public OverlayFrequencyDomainPanel(LiveTileViewForm LiveTileViewForm)
            : base(LiveTileViewForm)
        {
        }
    }
}
