#region Using directives


#endregion

namespace Infragistics.Win.UltraWinToolbars
{
	#region QuickCustomizePopupControl Class

	/// <summary>
	/// The popup control that displays a quick customize menu.
	/// </summary>
	internal sealed class QuickCustomizePopupControl : PopupControlBase
	{
		#region Member Variables

		/// <summary>
		/// Created on first request and reused after that.
		/// </summary>
		private QuickCustomizePopupControlUIElement controlElement = null;

		#endregion //Member Variables

		#region Constructor

		internal QuickCustomizePopupControl( QuickCustomizeMenuAgent quickCustomizeAgent ) : base( quickCustomizeAgent )
		{
		}

		#endregion //Constructor

		#region Properties

		internal QuickCustomizeMenuAgent QuickCustomizeAgent
		{
			// The constructor accepts only a QuickCustomizeMenuAgent, and that is the agent handed
			// to the base.
			get { return this.MenuAgent as QuickCustomizeMenuAgent; }
		}

		/// <summary>
		/// Indicates whether the control may be animated when it is displayed.
		/// </summary>
		protected internal override bool SupportsAnimation
		{
			get { return true; }
		}

		internal UltraToolbar Toolbar
		{
			get { return this.QuickCustomizeAgent.Toolbar; }
		}

		internal QuickCustomizePopupControlUIElement UIElement
		{
			get { return this.GetControlUIElement() as QuickCustomizePopupControlUIElement; }
		}

		#endregion //Properties

		#region GetControlUIElement

		/// <summary>
		/// Returns the main element of the control, creating it when needed.
		/// </summary>
		protected internal override ControlUIElementBase GetControlUIElement()
		{
			if ( null == this.controlElement )
				this.controlElement = new QuickCustomizePopupControlUIElement( this );

			return this.controlElement;
		}

		#endregion //GetControlUIElement
	}

	#endregion //QuickCustomizePopupControl Class
}
