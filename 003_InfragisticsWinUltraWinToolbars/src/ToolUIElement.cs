#region Using directives

using System.Windows.Forms;
using System.Drawing.Drawing2D;

using Infragistics.Win;

#endregion Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// UIElement used to represent a tool in the toolbar
	/// </summary>
	/// <remarks>
	/// <p class="body">
	/// UIElement used to represent a tool and is used by <see cref="UltraToolbarsManager"/>.
	/// </p>
	/// <p class="body">
	/// You normally do not use this class directly. However, you may use it in cases if you 
	/// need to programmatically determin which tool the user hovered the mouse over.
	/// </p>
	/// </remarks>
	public class ToolUIElement : UIElement
	{
		internal ToolUIElement( UIElement parent, ToolBase tool ) : base( parent )
		{
			base.PrimaryContext = tool;
		}


		/// <summary>
		/// Called to setup default BorderStyle
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get 
			{
				// A border shows only while the tool is active and ActiveBorders allows it.
				if ( this.Tool.DrawAsActive && this.ActiveBorders )
				{
					if ( this.Tool.ToolbarsManager.Style == ToolbarStyle.Office2000 )
					{
						return UIElementBorderStyle.RaisedSoft;
					}

					return UIElementBorderStyle.Solid;
				}
				return UIElementBorderStyle.None;
			}
		}

		/// <summary>
		/// Called to get the object that supplies display properties for this UIElement. 
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance( ref AppearanceData		appearance,
			ref AppearancePropFlags		requestedProps )
		{
			this.Tool.ResolveAppearance( ref appearance,
				ref requestedProps, this.Tool.DrawAsActive, this.Tool.IsPressed );
		}

		/// <summary>
		/// Called when the element is clicked
		/// </summary>
		protected override void OnClick()
		{
			base.OnClick();

			if ( ! this.ToolbarsManager.Customizing )
			{
				// The click count is bumped before activation, even if activation is later
				// refused.
				this.Tool.IncrementClickCount( );

				// Activation can be refused, so ActiveTool is checked again before raising the
				// click.
				if ( this.ToolbarsManager.ActiveTool != this.Tool )
					this.ToolbarsManager.SetActiveTool( this.Tool, true, true, true);

				// Use the ActiveTool property because the SetActiveTool call above could have
				// been prempted.
				//
				if ( this.ToolbarsManager.ActiveTool == this.Tool )
					this.Tool.OnToolClick( );
			}
		}

		/// <summary>
		/// Called when the element is clicked
		/// </summary>
		protected override void OnDoubleClick( bool adjustableArea )
		{
			// A double click is handled as one more single click.
			this.OnClick();
		}

		/// <summary>
		/// Called when the mouse is positioned over the element
		/// </summary>
		protected override void OnMouseEnter()
		{
			base.OnMouseEnter ();

			// Don't change the active tool while in customize mode.
			//
			if ( ! this.ToolbarsManager.Customizing && null == this.ToolbarsManager.ToolBeingEdited )
			{
				// Tell the manager to change the active tool, passing the mouse entered
				// flag set to true.
				//
				this.ToolbarsManager.ActivateTool( this.Tool, true, false );
			}
		}

		/// <summary>
		/// Called when the mouse is hovering over the UIElement and is moved away 
		/// without the user clicking the mouse
		/// </summary>
		protected override void OnMouseLeave()
		{
			base.OnMouseLeave ();

			// Don't change the active tool while in customize mode.
			//
			if ( ! this.ToolbarsManager.Customizing && null == this.ToolbarsManager.ToolBeingEdited )
			{
				// Only tell the manager to change the active tool if the current active tool
				// is this tool. This makes sure that when moving the mouse away from
				// tool a to b that moving mouse leave on a doesn't end up telling the
				// manager to clear active tool even though tool b is now the active tool.
				// 
				if (   this.ToolbarsManager.ActiveTool == this.Tool 
					    || this.ToolbarsManager.ActiveTool == this.Tool.UnderlyingTool )
				{
					// A tool on the toolbar that holds capture keeps its active state when the
					// mouse leaves.
					if ( ! this.Tool.OwnerIsToolbar 
						|| this.Tool.OwningToolbar != this.ToolbarsManager.ToolbarWithCapture )
					{
						// Tell the manager to change the active tool, passing the mouse entered
						// flag set to false.
						//
						this.ToolbarsManager.ActivateTool( this.Tool, false, false );
					}
				}
			}
		}

		/// <summary>
		/// Returns the tool for which this UI element is created.
		/// </summary>		
		public ToolBase Tool
		{
			get { return this.PrimaryContext as ToolBase; }
		}

		/// <summary>
		/// Returns the <see cref="UltraToolbarsManager"/> that the tool is associated with.
		/// </summary>
		/// <seealso cref="ToolBase.ToolbarsManager"/>
		public UltraToolbarsManager ToolbarsManager
		{
			get { return this.Tool.ToolbarsManager; }
		}


		/// <summary>
		/// Returns true if the element belongs to the active tool tree and active borders
		/// should be drawn around the element. Default implementation returns true if the
		/// tool is considered active and all the conditions required for drawing active
		/// borders are met.
		/// </summary>
		protected internal virtual bool ActiveBorders
		{
			get
			{
				if ( null != this.ToolbarsManager.ToolBeingEdited )
					return false;

				if ( this.ToolbarsManager.ActiveTool != this.Tool )
					return false;

				// While a toolbar has capture, borders show only for tools on that toolbar or on
				// popup toolbars.
				if ( null != this.ToolbarsManager.ToolbarWithCapture )
				{
					if ( this.Tool.OwnerIsToolbar && this.Tool.OwningToolbar == this.ToolbarsManager.ToolbarWithCapture )
						return true;

					if( this.Tool.OwnerIsToolbar && this.Tool.OwningToolbar.ToolbarType == ToolbarItemState.Popup )
						return true;
 
					return false;
				}
				else
					return null == this.ToolbarsManager.ToolbarWithCapture;
			}
		}

		internal void SetTool( ToolBase tool)
		{
			base.PrimaryContext = tool;
		}
	}
}
