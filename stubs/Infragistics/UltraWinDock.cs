// Stand-in for Infragistics' Infragistics.Win.UltraWinDock (WinForms controls suite, not served here): only the DocumentType enum, which the program names in an alias but uses no member of.
namespace Infragistics.Win.UltraWinDock
{
    public enum DocumentType
    {
    }
}
