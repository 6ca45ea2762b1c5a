namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// IPopupElement interface implemented by button elements that show up popups.
    /// </summary>
    public interface IPopupElement
    {

        /// <summary>
        /// Shows the drop down.
        /// </summary>
        /// <param name="delay">true to include the time delay before showing, for example a menu displays subitems with a delay.</param>
        void ShowDropdown( bool delay );
    }





}
