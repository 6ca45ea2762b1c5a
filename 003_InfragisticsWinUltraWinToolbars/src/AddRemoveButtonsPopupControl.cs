/*
 * Popup control for the add/remove buttons menu agent; the base control's ControlUIElement calls
 * GetControlUIElement, which builds one AddRemoveButtonsPopupControlUIElement on first use and
 * returns that same element afterwards.
 */
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinToolbars
{
	internal sealed class AddRemoveButtonsPopupControl : PopupControlBase
	{
		private AddRemoveButtonsPopupControlUIElement controlElement = null;

		internal AddRemoveButtonsPopupControl(AddRemoveButtonsMenuAgent agent) : base(agent)
		{
		}

		internal AddRemoveButtonsMenuAgent AddRemoveButtonsAgent
		{
			get
			{
				// The constructor accepts only an AddRemoveButtonsMenuAgent, so this cast returns
				// that agent.
				return this.MenuAgent as AddRemoveButtonsMenuAgent;
			}
		}

		internal UltraToolbar Toolbar
		{
			get
			{
				return this.AddRemoveButtonsAgent.QuickCustomizeTool.Toolbar;
			}
		}

		protected internal override ControlUIElementBase GetControlUIElement()
		{
			if (this.controlElement == null)
				this.controlElement = new AddRemoveButtonsPopupControlUIElement(this);
			
			return this.controlElement;
		}
	}
}
