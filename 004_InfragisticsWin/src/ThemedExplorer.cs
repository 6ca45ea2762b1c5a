using System.Drawing;


namespace Infragistics.Win
{
	/// <summary>
	/// Provides methods for drawing themed explorer items.
	/// </summary>
	public class ThemedExplorer : ThemeItemBase
	{
		#region Constructor

		internal ThemedExplorer()
			: base( "EXPLORERBAR" )
		{
		}

		#endregion Constructor

		#region DrawPinButton
		/// <summary>
		/// Draws an explorer bar pin button.
		/// </summary>
		/// <param name="pinned">True if the pin is pressed in.  False if it is pushed out.</param>
		/// <param name="buttonState">The state of the button.</param>
		/// <param name="drawParams">The parameters of the element.</param>
		/// <param name="rect">The location of the pin button.</param>
		/// <param name="clipRect">The clipping rectangle for the button.</param>
		/// <param name="scale">True to scale the element to the specified bounds.</param>
		public bool DrawPinButton(
			bool pinned,
			UIElementButtonState buttonState,
			ref UIElementDrawParams drawParams,
			Rectangle rect,
			Rectangle clipRect,
			bool scale )
		{
			// The pin button is always the same size
			int partId = 3;

			int stateId;
			// Pinned states are 4 to 6 and unpinned states are 1 to 3. Inactive maps to the same
			// id as the normal state, so the pin has no separate disabled look.
			if ( ( buttonState & UIElementButtonState.Inactive ) == UIElementButtonState.Inactive )
			{
				if ( pinned )
					stateId = 4;
				else
					stateId = 1;
			}
			else if ( ( buttonState & UIElementButtonState.MouseDownAndOver ) == UIElementButtonState.MouseDownAndOver )
			{
				if ( pinned )
					stateId = 6;
				else
					stateId = 3;
			}
			else if ( ( buttonState & UIElementButtonState.MouseOver ) == UIElementButtonState.MouseOver )
			{
				if ( pinned )
					stateId = 5;
				else
					stateId = 2;
			}
			else
			{
				if ( pinned )
					stateId = 4;
				else
					stateId = 1;
			}

			// The scaling path takes no clipRect, so clipRect only applies when scale is false.
			if ( scale )
				return this.DrawElementThatScales( ref drawParams, partId, stateId, rect );
			else
				return this.DrawElement( ref drawParams, partId, stateId, rect, clipRect );
		}
		#endregion // DrawPinButton

		#region GetButtonSize

		/// <summary>
		/// Returns the size of a button based on its type.  This only makes sense when the button's state does not
		/// affect the size.
		/// </summary>
		/// <param name="buttonType">The button type to size.</param>
		/// <param name="buttonState">The assumed state of the button.</param>
		/// <param name="drawParams">The parameters of the element.</param>
		/// <returns>The size of a button with the specified button type.</returns>
		public Size GetButtonSize( ExplorerButtonType buttonType, ExplorerButtonState buttonState, ref UIElementDrawParams drawParams )
		{
			// Both overloads share the id mapping used by DrawButton, so a measured size matches
			// what DrawButton compares against.
			int partId = this.GetPartId( buttonType );
			int stateId = this.GetStateId( buttonState );

			return this.GetSize( ref drawParams, partId, stateId );
		}

		/// <summary>
		/// Returns the size of a button based on its type.  This only makes sense when the button's state does not
		/// affect the size.
		/// </summary>
		/// <param name="buttonType">The button type to size.</param>
		/// <param name="buttonState">The assumed state of the button.</param>
		/// <param name="g">The graphics the button will be drawn on.</param>
		/// <returns>The size of a button with the specified button type.</returns>
		public Size GetButtonSize( ExplorerButtonType buttonType, ExplorerButtonState buttonState, Graphics g )
		{
			int partId = this.GetPartId( buttonType );
			int stateId = this.GetStateId( buttonState );

			return this.GetSize( g, partId, stateId );
		}

		#endregion //GetButtonSize

		#region GetIDs

		/// <summary>
		/// HeaderClose and any unlisted type map to the same part.
		/// </summary>
		private int GetPartId( ExplorerButtonType buttonType )
		{
			switch ( buttonType )
			{
				case ExplorerButtonType.NormalGroupCollapse:
					return 6;
				case ExplorerButtonType.NormalGroupExpand:
					return 7;
				case ExplorerButtonType.SpecialGroupCollapse:
					return 10;
				case ExplorerButtonType.SpecialGroupExpand:
					return 11;
				case ExplorerButtonType.IEBarMenu:
					return 4;
				case ExplorerButtonType.HeaderClose:
				default:
					return 2;
			}
		}
		/// <summary>
		/// Normal and any unlisted state map to 1. The header color properties also depend on this
		/// mapping.
		/// </summary>
		private int GetStateId( ExplorerButtonState buttonState )
		{
			switch ( buttonState )
			{
				case ExplorerButtonState.Hot:
					return 2;
				case ExplorerButtonState.Pressed:
					return 3;
				case ExplorerButtonState.Normal:
				default:
					return 1;
			}
		}
		#endregion //GetIDs

		#region DrawButton

		/// <summary>
		/// Draws a group header button in the specified location using the rendering information in
		/// the specified UIElementDrawParams objects.  If the button's themed size differs from the
		/// specified bounds, the button is drawn scaled to the bounds.
		/// </summary>
		/// <param name="buttonType">The type of button to draw.</param>
		/// <param name="buttonState">The current state of the button.</param>
		/// <param name="drawParams">The params used to paint the button.</param>
		/// <param name="rect">The bounds of the button.</param>
		/// <param name="clipRect">The clipping rectangle for the button.</param>
		public bool DrawButton( ExplorerButtonType buttonType, ExplorerButtonState buttonState, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect )
		{
			int partId = this.GetPartId( buttonType );
			int stateId = this.GetStateId( buttonState );

			// If we don't draw it as the desired size, we'll have clipping problems.
			Size size = this.GetSize( ref drawParams, partId, stateId );

			// Sizes are compared exactly. A one-pixel difference in either dimension switches to
			// the scaled draw, which ignores clipRect.
			if ( size != rect.Size )
				return this.DrawElementThatScales( ref drawParams, partId, stateId, rect );

			return this.DrawElement( ref drawParams, partId, stateId, rect, clipRect );
		}

		#endregion // DrawButton

		#region SpecialBarHeaderColor

		/// <summary>
		/// Gets the standard header color of a group.
		/// </summary>
		public Color GroupHeaderColor
		{
			get
			{
				// Part 8 is the part DrawBackground uses for NormalGroupHeader. The two must stay
				// in step for the text color to match the header drawn.
				return this.GetColor( 8, this.GetStateId( ExplorerButtonState.Normal ), ThemeColorProperty.TextColor );
			}
		}

		/// <summary>
		/// Gets the header color of an active group.
		/// </summary>
		public Color ActiveGroupHeaderColor
		{
			get
			{
				return this.GetColor( 8, this.GetStateId( ExplorerButtonState.Hot ), ThemeColorProperty.TextColor );
			}
		}

		/// <summary>
		/// Gets the standard header color for the special group.
		/// </summary>
		public Color SpecialGroupHeaderColor
		{
			get
			{
				// Part 12 is the part DrawBackground uses for SpecialGroupHeader.
				return this.GetColor( 12, this.GetStateId( ExplorerButtonState.Normal ), ThemeColorProperty.TextColor );
			}
		}

		/// <summary>
		/// Gets the header color for an active special group.
		/// </summary>
		public Color ActiveSpecialGroupHeaderColor
		{
			get
			{
				return this.GetColor( 12, this.GetStateId( ExplorerButtonState.Hot ), ThemeColorProperty.TextColor );
			}
		}

		#endregion // SpecialBarHeaderColor

		#region DrawBackground

		/// <summary>
		/// Draws the background section of the specified area.
		/// </summary>
		/// <param name="type">The type of background to draw.</param>
		/// <param name="drawParams">The params used to paint the button.</param>
		/// <param name="rect">The bounds of the button.</param>
		/// <param name="clipRect">The clipping rectangle for the button.</param>
		public bool DrawBackground( BackgroundType type, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect )
		{
			// All explorer backgrounds are drawn with state 0.
			int state = 0;
			int partId;
			switch ( type )
			{
				case BackgroundType.Header:
					partId = 1;
					break;
				case BackgroundType.NormalGroup:
					partId = 5;
					break;
				case BackgroundType.SpecialGroup:
					partId = 9;
					break;
				case BackgroundType.NormalGroupHeader:
					partId = 8;
					break;
				case BackgroundType.SpecialGroupHeader:
					partId = 12;
					break;
				// Unlisted background types fall back to the header part.
				default:
					partId = 1;
					break;
			}

			return this.DrawElement( ref drawParams, partId, state, rect, clipRect );
		}

		#endregion //DrawBackground

		#region Nested types

		/// <summary>
		/// States for an explorer button.
		/// </summary>
		public enum ExplorerButtonState
		{
			/// <summary>
			/// The button is not being considered.
			/// </summary>
			Normal,
			/// <summary>
			/// Treat the button as hot (as if the user was hovering over it).
			/// </summary>
			Hot,
			/// <summary>
			/// Treat the button as pressed.
			/// </summary>
			Pressed,
		}

		/// <summary>
		/// Button types available for an explorer.
		/// </summary>
		public enum ExplorerButtonType
		{
			/// <summary>
			/// The close button at the top of an explorer.
			/// </summary>
			HeaderClose,
			/// <summary>
			/// Represents the expand button of a normal group.
			/// </summary>
			NormalGroupExpand,
			/// <summary>
			/// Represents the collapse button of a normal group.
			/// </summary>
			NormalGroupCollapse,
			/// <summary>
			/// Represents the expand button of the special group.
			/// </summary>
			SpecialGroupExpand,
			/// <summary>
			/// Represents the collapse button of the special group.
			/// </summary>
			SpecialGroupCollapse,
			/// <summary>
			/// Represents the overflow button at the bottom of an explorer.
			/// </summary>
			IEBarMenu,
		}

		/// <summary>
		/// Element type meta information.
		/// </summary>
		public enum BackgroundType
		{
			/// <summary>
			/// The header of an explorer.
			/// </summary>
			Header,
			/// <summary>
			/// The background of a normal explorer group.
			/// </summary>
			NormalGroup,
			/// <summary>
			/// The background of a special explorer group.
			/// </summary>
			SpecialGroup,
			/// <summary>
			/// The header of a normal explorer group.
			/// </summary>
			NormalGroupHeader,
			/// <summary>
			/// The header of a special explorer group.
			/// </summary>
			SpecialGroupHeader
		}
		#endregion //Nested types

	}
}
