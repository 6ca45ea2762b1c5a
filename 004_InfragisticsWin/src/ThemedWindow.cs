using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// A themed element that can be drawn.
	/// </summary>
	public class ThemedWindow : ThemeItemBase
	{
		#region Constructor
		internal ThemedWindow()
			: base( "WINDOW" )
		{
		}
		#endregion Constructor

		#region DrawSystemButton
		/// <summary>
		/// Draws a system button from Windows Theming API.
		/// </summary>
		/// <param name="buttonType">Type of the system button.</param>
		/// <param name="buttonState">State of the button.</param>
		/// <param name="isMaximizedMDIChild">Specifies whether the button belongs to a maximized MDI child.</param>
		/// <param name="drawParams">Information about how to draw the element.</param>
		/// <param name="rect">The bounds of the element, in client coordinates.</param>
		/// <param name="clipRect">The rect into which drawing can occur.</param>
		public bool DrawButton( SystemButtonType buttonType, ButtonState buttonState, bool isMaximizedMDIChild, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect )
		{
			// Converts the Windows Forms state so that both overloads share one part and state
			// mapping.
			UIElementButtonState state = XPThemes.UIElementButtonStateFromButtonState( buttonState );
			return this.DrawButton( buttonType, state, isMaximizedMDIChild, ref drawParams, rect, clipRect );
		}
		/// <summary>
		/// Draws a system button from Windows Theming API.
		/// </summary>
		/// <param name="buttonType">Type of the system button.</param>
		/// <param name="buttonState">State of the button.</param>
		/// <param name="isMaximizedMDIChild">Specifies whether the button belongs to a maximized MDI child.</param>
		/// <param name="drawParams">Information about how to draw the element.</param>
		/// <param name="rect">The bounds of the element, in client coordinates.</param>
		/// <param name="clipRect">The rect into which drawing can occur.</param>
		public bool DrawButton( SystemButtonType buttonType, UIElementButtonState buttonState, bool isMaximizedMDIChild, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect )
		{
			int partId;

			// A maximized MDI child selects the MDI variant of each part. Close is handled by the
			// default branch, so any unlisted value draws as a close button.
			switch ( buttonType )
			{
				case SystemButtonType.Help:
					// draw the special button if requested
					if ( isMaximizedMDIChild ) 
						partId = 24; // MDIHELPBUTTON
					else
						partId = 23; // HELPBUTTON
					break;

				// Returns false without drawing. Callers see this the same way as a failed draw.
				case SystemButtonType.Maximize:
					// don't draw maximize boxes on a maximized mdi child
					if (isMaximizedMDIChild)
						return false;
					
					partId = 17; // MAXBUTTON
					break;

				case SystemButtonType.Minimize:
					// draw the special button if requested
					if ( isMaximizedMDIChild )
						partId = 16; // MDIMINBUTTON
					else
						partId = 15; // MINBUTTON
					break;

				case SystemButtonType.Restore:
					// draw the special button if requested
					if ( isMaximizedMDIChild ) 
						partId = 22; // MDIRESTOREBUTTON
					else
						partId = 21; // RESTOREBUTTON

					break;

				case SystemButtonType.SystemButton:
					// draw the special button if requested
					if ( isMaximizedMDIChild ) 
						partId = 14; // MDISYSBUTTON
					else
						partId = 13; // SYSBUTTON

					break;

				default:
					// draw the special button if requested
					if ( isMaximizedMDIChild ) 
						partId = 20; // MDICLOSEBUTTON
					else
						partId = 18; // CLOSEBUTTON

					break;
			}

			int state;			

			// Order matters. Inactive wins over every mouse flag, so a disabled button never shows
			// hot or pressed. MouseDownAndOver needs all of its bits set and is tested before
			// MouseOver, so a pressed button is not drawn as merely hot.
			if ( (buttonState & UIElementButtonState.Inactive) == UIElementButtonState.Inactive )
				state = 4;
			else if ( (buttonState & UIElementButtonState.MouseDownAndOver) == UIElementButtonState.MouseDownAndOver )
				state = 3;
			else if ( (buttonState & UIElementButtonState.MouseOver) == UIElementButtonState.MouseOver )
				state = 2;
			else
				state = 1;

			return this.DrawElement( ref drawParams, partId, state, rect, clipRect );
		} 
		#endregion DrawSystemButton

		#region DrawWindowCaption
		/// <summary>
		/// Draws a window caption using a Windows themed element.
		/// </summary>
		/// <param name="smallCaption">Specifies whether a small caption is drawn.</param>
		/// <param name="windowState">Specifies the state of the window.</param>
		/// <param name="enabledState">Specifies the enabled state of the window.</param>
		/// <param name="drawParams">Information about how to draw the element.</param>
		/// <param name="rect">The bounds of the caption, in client coordinates.</param>
		/// <param name="clipRect">The rect into which drawing can occur.</param>
		/// <returns>True if the caption was drawn successfully; false, otherwise.</returns>
		public bool DrawWindowCaption( bool smallCaption, WindowState windowState, WindowEnabledState enabledState, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect )
		{
			int partId;
			int stateId;

			// Normal is the default branch. Other values only assert in debug builds and draw as a
			// normal caption in release.
			switch (windowState)
			{
				case WindowState.Maximized:
				{
					// The small-caption part id is one above the normal one in every window state.
					partId = smallCaption ? 6 : 5;
					break;
				}
				case WindowState.Minimized:
				{
					partId = smallCaption ? 4 : 3;
					break;
				}
				default:
				{
					Debug.Assert( windowState == WindowState.Normal );
					partId = smallCaption ? 2 : 1;
					break;
				}
			}

			// Active is the default branch. An unknown value draws as active in release builds.
			switch (enabledState)
			{
				case WindowEnabledState.Inactive:
				{
					stateId = 2;
					break;
				}
				case WindowEnabledState.Disabled:
				{
					stateId = 3;
					break;
				}
				default:
				{
					Debug.Assert( enabledState == WindowEnabledState.Active );
					stateId = 1;
					break;
				}
			}

			return this.DrawElement( ref drawParams, partId, stateId, rect, clipRect );
		} 
		#endregion // DrawWindowCaption

		#region DrawWindowFrame
		/// <summary>
		/// Draws a window frame using a Windows themed element.
		/// </summary>
		/// <param name="smallCaption">Specifies whether the window has a small caption.</param>
		/// <param name="framePart">Specifies the part of the frame.</param>
		/// <param name="active">Specifies whether this window is the active window.</param>
		/// <param name="drawParams">Information about how to draw the element.</param>
		/// <param name="rect">The bounds of the frame, in client coordinates.</param>
		/// <param name="clipRect">The rect into which drawing can occur.</param>
		/// <returns>True if the frame was drawn successfully; false, otherwise.</returns>
		public bool DrawWindowFrame( bool smallCaption, FramePart framePart, bool active, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect )
		{
			int partId;

			// Bottom is the default branch, so an unknown frame part draws as the bottom edge. The
			// small-caption ids are three above the normal ones.
			switch (framePart)
			{
				case FramePart.Left:
				{
					partId = smallCaption ? 10 : 7;
					break;
				}
				case FramePart.Right:
				{
					partId = smallCaption ? 11 : 8;
					break;
				}

				default:
				{
					Debug.Assert( framePart == FramePart.Bottom );
					partId = smallCaption ? 12 : 9;
					break;
				}
			}			

			// Frames have only two states, active (1) and inactive (2).
			int stateId = active ? 1 : 2;

			return this.DrawElement( ref drawParams, partId, stateId, rect, clipRect );
		} 
		#endregion DrawWindowFrame

		#region DrawSmallCloseButton

		/// <summary>
		/// Draws a small window close button.
		/// </summary>
		/// <param name="buttonState">The state of the close button.</param>
		/// <param name="drawParams">The params used to draw the close button.</param>
		/// <param name="rect">The bounds of the element, in client coordinates</param>
		/// <param name="clipRect">The clipping rect fo the caption.</param>
		public bool DrawSmallCloseButton( UIElementButtonState buttonState, ref UIElementDrawParams drawParams, Rectangle rect, Rectangle clipRect )
		{
			// One part serves every small close button, whether or not it belongs to an MDI child.
			// The state mapping matches DrawButton.
			int partID = 19;

			int stateID;
			if ( ( buttonState & UIElementButtonState.Inactive ) == UIElementButtonState.Inactive )
				stateID = 4;
			else if ( ( buttonState & UIElementButtonState.MouseDownAndOver ) == UIElementButtonState.MouseDownAndOver )
				stateID = 3;
			else if ( ( buttonState & UIElementButtonState.MouseOver ) == UIElementButtonState.MouseOver )
				stateID = 2;
			else
				stateID = 1;

			return this.DrawElement( ref drawParams, partID, stateID, rect, clipRect );
		}

		#endregion DrawSmallCloseButton

		#region Nested Types

		/// <summary>
		/// The visual style part to draw.
		/// </summary>
		public enum FramePart
		{
			/// <summary>
			/// Left.
			/// </summary>
			Left,
			/// <summary>
			/// Right.
			/// </summary>
			Right,
			/// <summary>
			/// Bottom.
			/// </summary>
			Bottom,
		}

		/// <summary>
		/// The type of system button to draw.
		/// </summary>
		public enum SystemButtonType
		{
			/// <summary>
			/// System button, typically on the left of the window caption bar.
			/// </summary>
			SystemButton,
			/// <summary>
			/// Minimize button.
			/// </summary>
			Minimize,
			/// <summary>
			/// Maximize button.
			/// </summary>
			Maximize,
			/// <summary>
			/// Restore button.
			/// </summary>
			Restore,
			/// <summary>
			/// Help button.
			/// </summary>
			Help,
			/// <summary>
			/// Close button.
			/// </summary>
			Close
		}

		/// <summary>
		/// The enabled state of the window.
		/// </summary>
		public enum WindowEnabledState
		{
			/// <summary>
			/// Active.
			/// </summary>
			Active,
			/// <summary>
			/// Inactive.
			/// </summary>
			Inactive,
			/// <summary>
			/// Disabled.
			/// </summary>
			Disabled,
		}

		/// <summary>
		/// The window state.
		/// </summary>
		public enum WindowState
		{
			/// <summary>
			/// Normal.
			/// </summary>
			Normal,
			/// <summary>
			/// Minimized.
			/// </summary>
			Minimized,
			/// <summary>
			/// Maximized.
			/// </summary>
			Maximized,
		}
		#endregion Nested Types
	}
}
