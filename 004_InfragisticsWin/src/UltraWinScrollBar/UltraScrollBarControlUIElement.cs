namespace Infragistics.Win.UltraWinScrollBar
{
	#region Using Directives

	using System;
	using System.Drawing.Drawing2D;
	using System.Drawing.Imaging;
	using System.Security.Permissions;
	using System.Windows.Forms;

	using Infragistics.Win;

	#endregion Using Directives

    /// <summary>
    /// <see cref="ControlUIElementBase"/> derived object for <see cref="UltraScrollBar"/> control.
    /// </summary>
    public class UltraScrollBarControlUIElement : ControlUIElementBase
	{
		#region Member Variables

		/// <summary>
		/// Kept across layouts and rebuilt only when it is missing or disposed.
		/// </summary>
		private ScrollBarUIElement scrollBarElement = null;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="owner"></param>
		public UltraScrollBarControlUIElement( UltraScrollBar owner )
            : base( owner, owner ) { }

		#endregion Constructor

		#region PositionChildElements
		/// <summary>
		/// Positions any child elements
		/// </summary>
		protected override void PositionChildElements()
		{
			// The single child is the scroll bar element, which fills this element's whole rect.
			this.ChildElements.Clear();

			// Instantiate the scroll bar element if not already done.
			//
			if ( null == this.scrollBarElement || this.scrollBarElement.Disposed )
				this.scrollBarElement = new ScrollBarUIElement( this, 
						this.UltraScrollBar.ScrollBarInfo );

			// Set the scrollbar element's rect.
			//
			this.scrollBarElement.Rect = this.Rect;

			// Add the sb element to the element list.
			//
			this.ChildElements.Add( this.scrollBarElement );
		}

		#endregion PositionChildElements
		
		#region KeyActionMappings

		/// <summary>
		/// Returns the current instance of KeyActionMappingsBase used by this control.
		/// </summary>
		protected override KeyActionMappingsBase KeyActionMappings
		{
			get
			{
				return this.UltraScrollBar.KeyActionMappings;
			}

		}

		#endregion KeyActionMappings

		#region CurrentState

		/// <summary>
		/// Returns the current state of the control cast as a long.
		/// </summary>
		protected override long CurrentState
		{
			get
			{
				return (long) this.UltraScrollBar.CurrentState;
			}

		}

		#endregion CurrentState
		
		#region PerformKeyAction

		/// <summary>
		/// Performs the default UIElementAction based on the element derived action id
		/// </summary>
		/// <param name="actionCode"></param>
		/// <param name="shift"></param>
		/// <param name="control"></param>
		/// <returns></returns>
		protected override bool PerformKeyAction( System.Enum actionCode, bool shift, bool control )
		{
			// This assumes the action codes from KeyActionMappings are ScrollBarAction values; any
			// other enum fails the cast.
			return this.UltraScrollBar.DoAction( (ScrollBarAction)actionCode, shift, control, false );
		}

		#endregion PerformKeyAction

		#region OnPreMouseDown

		/// <summary>
		/// Called prior to performing any action related to a MouseDown.
		/// </summary>
		/// <param name="msgInfo">Input parameter. Contains information about the mouse message.</param>		
		/// <returns>A boolean value indicating whether to continue processing the message.</returns>
		/// <remarks>
		/// <para class="body">This method is called before any action is performed as a result of
		/// processing a MouseDown message. It allows the control to perform any actions it would like
		/// before any action is performed. If true is returned then normal processing of the MouseDown
		/// message continues. Otherwise normal MouseDown processing is cancelled. Returning false 
		/// is useful if you would like to prevent the control from being activated when it is clicked upon.</para></remarks>
		protected override bool OnPreMouseDown( ref MouseMessageInfo msgInfo )
		{
			Control ctrl = this.Control;

			// Focus is taken before the mouse-down is processed, so key actions apply after a
			// click.
			if ( !ctrl.Focused  && ctrl.CanSelect )
			{
				try 
				{
					// Assert the UI permission only for controls with the same public key.
					if ( Infragistics.Shared.DisposableObject.HasSamePublicKey( ctrl.GetType() ) )
					{
						UIPermission uiPermission = new UIPermission( UIPermissionWindow.AllWindows );
						uiPermission.Assert();
					}

					// Failures to focus, including security exceptions, are swallowed so that the
					// click is still processed.
					ctrl.Focus( );
				}
				catch
				{
				}
			}

			return base.OnPreMouseDown( ref msgInfo );
		}

		#endregion OnPreMouseDown

		#region UltraScrollBar

		/// <summary>
		/// Returns the UltraScrollBar
		/// </summary>
		public UltraScrollBar UltraScrollBar
		{
			get
			{
				return ((UltraScrollBar)this.Control);
			}
		}

		#endregion UltraScrollBar
	}
}
