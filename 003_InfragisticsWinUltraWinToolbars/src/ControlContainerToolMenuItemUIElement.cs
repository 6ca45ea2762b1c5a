#region Using directives
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.Design;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinToolbars.Design;
#endregion Using directives

namespace Infragistics.Win.UltraWinToolbars
{
    #region ControlContainerToolMenuItemUIElement Class
    /// <summary>
    /// A UIElement-derived class for control container tools displayed as menu items
    /// </summary>
    public class ControlContainerToolMenuItemUIElement : PopupMenuItemUIElement
    {
        internal ControlContainerToolMenuItemUIElement(UIElement parent, MenuItemBase menuItem)
            : base(parent, menuItem)
        {
            // The menu item becomes the primary context so hit testing resolves to it.
            base.PrimaryContext = menuItem;
        }

        /// <summary>
        /// Determines which sides of the element have borders.
        /// </summary>
        public override Border3DSide BorderSides
        {
            // No borders are drawn around the item.
            get { return 0; }
        }

        /// <summary>
        /// Specifies the border style of the <see cref="UIElement.PrimaryContext"/>.
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return UIElementBorderStyle.None;
            }
        }
    }

    #endregion ControlContainerToolMenuItemUIElement Class
}
