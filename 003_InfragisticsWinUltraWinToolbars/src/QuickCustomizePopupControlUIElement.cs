#region Using directives

using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;

#endregion

namespace Infragistics.Win.UltraWinToolbars
{
	#region QuickCustomizePopupControlUIElement Class

	/// <summary>
	/// A UIElement for a quick customize popup control.
	/// </summary>
	public class QuickCustomizePopupControlUIElement : PopupMenuControlUIElement
	{
		#region Constructor

		/// <summary>
		/// Initializes an instance of a <see cref="QuickCustomizePopupControlUIElement"/>
		/// </summary>
		/// <param name="popupControl">The control with which this ui element is associated with.</param>
		internal QuickCustomizePopupControlUIElement (QuickCustomizePopupControl popupControl) : base (popupControl)
		{
		}
		#endregion //Constructor
		#region Base Overrides

		#region ChildElementArrayCapacity
		/// <summary>
		/// Returns the initial capacity of the ChildElementsForInit array
		/// </summary>
		protected override int ChildElementArrayCapacity
		{
			get {return 5;}
		}
		#endregion // ChildElementArrayCapacity

		#region InitAppearance
		/// <summary>
		/// Initializes the appearance of the UIElement
		/// </summary>
		/// <param name="appearance">The AppearanceDate properties of which are to be resolved</param>
		/// <param name="requestedProps">Property flags specifying the properties to be resolved</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Appearance comes from the menu agent rather than from this element.
			this.MenuAgent.ResolveAppearance( ref appearance, ref requestedProps );
		}
		#endregion //InitAppearance

		#region PositionChildElements
		/// <summary>
		/// Positions the element's child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			Rectangle rect = this.RectInsideBorders;
			Rectangle rectResidual = rect;
			Rectangle rectSeparator = Rectangle.Empty;
			// QuickCustomizeMenuAgent adds the bumped tools dock area as a child control. Its
			// bounds set the space kept clear at the top.
			if ( this.Control.Controls.Count > 0 )
				rectSeparator = this.Control.Controls[0].Bounds;

			UIElementsCollection childElements = this.ChildElements;
			// Old children are extracted for reuse, then re-added.
			this.childElementsCollection = null;

			// add room for the separator element
			if ( !rectSeparator.IsEmpty )
			{
				// For example, with a 24-high dock area, separator 6 and an inner rect from Y=2 of
				// height 100, the separator is at Y=26 and the items start at Y=32 with height 70.
				rectResidual.Y += rectSeparator.Height;
				rectResidual.Height -= rectSeparator.Height;

				PopupMenuSeparatorItemUIElement separatorElement 
					= (PopupMenuSeparatorItemUIElement)UIElement.ExtractExistingElement(childElements, typeof(PopupMenuSeparatorItemUIElement), true);

				if (separatorElement == null)
					separatorElement = new PopupMenuSeparatorItemUIElement(this);

				Rectangle rectSepObject = rectResidual;
				rectSepObject.Height = this.MenuAgent.Metrics.MenuitemSeparatorHeight;
				separatorElement.Rect = rectSepObject;


				this.ChildElements.Add(separatorElement);

				rectResidual.Y += this.MenuAgent.Metrics.MenuitemSeparatorHeight;
				rectResidual.Height -= this.MenuAgent.Metrics.MenuitemSeparatorHeight;
			}
			PopupMenuItemAreaUIElement menuItemArea
				= (PopupMenuItemAreaUIElement)UIElement.ExtractExistingElement(childElements, typeof(PopupMenuItemAreaUIElement), true);

			if (menuItemArea == null)
				menuItemArea = new PopupMenuItemAreaUIElement(this, this.MenuAgent);
			else
				menuItemArea.SetMenuAgent(this.MenuAgent);

			menuItemArea.Rect = rectResidual;
			this.ChildElements.Add(menuItemArea);
		}
		#endregion // PositionChildElements
		#endregion //Base Overrides

        #region Properties

        /// <summary>
        /// The toolbar associated with the quick customize menu.
        /// </summary>
        public UltraToolbar Toolbar
        {
            get
            {
                // This cast depends on the popup control being a QuickCustomizePopupControl, the
                // only type the constructor accepts.
                return ((QuickCustomizePopupControl)this.PopupControl).Toolbar;
            }
        }

		internal QuickCustomizeTool2 Tool
		{
			get
			{
				return this.Toolbar.QuickCustomizeTool;
			}
		}

        #endregion
    }
	#endregion //QuickCustomizePopupControlUIElement Class
}
