using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Shows a control as a drop-down (a borderless window next to an exclusion rectangle), keeps one drop-down per
	/// owner control and closes drop-downs when the user clicks outside them.
	/// </summary>
	/// <remarks>
	/// <p class="body">A drop-down whose owner is inside another drop-down is a child of it: closing a drop-down closes its
	/// children first, and a click in a child does not close the parent.</p>
	/// </remarks>
	public sealed class DropDownManager
	{
		#region Private Members

		// The open drop-downs, in the order they were opened.
		private static ArrayList dropDowns = new ArrayList();
		private static MouseMessageFilter messageFilter = null;

		// While suspended, a click outside the drop-downs closes none of them; its screen point is kept.
		private static bool autoCloseUpSuspended = false;
		private static Point suspendedClickPoint = Point.Empty;

		private DropDownManager()
		{
		}

		#endregion // Private Members

		#region Events

		/// <summary>
		/// Handler of the ActivationChanged event.
		/// </summary>
		public delegate void ActivationChangedEventHandler( object sender, EventArgs e );

		/// <summary>
		/// Occurs when a form that owns an open drop-down is activated or deactivated; the sender is the form.
		/// </summary>
		public static event ActivationChangedEventHandler ActivationChanged;

		#endregion // Events

		#region DropDown

		/// <summary>
		/// Shows the drop-down below the exclusion rectangle, closed by a click outside it and by Escape.
		/// </summary>
		public static void DropDown( Control owner, Control dropDown, Control editControl, EventHandler closeUpHandler,
			Rectangle exclusionRect, Size size, Point location, bool isMenu )
		{
			DropDownManager.DropDown( owner, dropDown, editControl, closeUpHandler, exclusionRect, size, location,
				true, true, true, isMenu, DropDownPosition.BelowExclusionRect );
		}

		/// <summary>
		/// Shows dropDown for owner; a drop-down that owner already shows is closed first.
		/// </summary>
		/// <param name="owner">The control the drop-down belongs to; it identifies the drop-down.</param>
		/// <param name="dropDown">The control shown in the drop-down window.</param>
		/// <param name="editControl">The control that keeps the keyboard while the drop-down is shown, or null.
		/// A click in it does not close the drop-down.</param>
		/// <param name="closeUpHandler">Called when the drop-down has been closed, or null.</param>
		/// <param name="exclusionRect">Screen rectangle that the drop-down must not cover (the element it belongs to).
		/// A click in it does not close the drop-down.</param>
		/// <param name="size">The size of the drop-down.</param>
		/// <param name="location">Screen location of the top left corner of the drop-down.</param>
		/// <param name="autoCloseUp">True to close the drop-down when the mouse is pressed outside it, its exclusion
		/// rectangle, its edit control and the drop-downs opened from it, or when the application is deactivated.</param>
		/// <param name="closeOnEscape">True to close the drop-down when Escape is pressed while it is the last one opened.</param>
		/// <param name="restoreFocus">True to give the focus back to the edit control (or the owner) when the drop-down
		/// closes with the focus inside it.</param>
		/// <param name="isMenu">True for a menu drop-down (see <see cref="IsMenuDropDown"/>).</param>
		/// <param name="position">The side of the exclusion rectangle that the drop-down keeps to: when it does not fit on
		/// the screen at location, it is moved to the other side of the exclusion rectangle.</param>
		public static void DropDown( Control owner, Control dropDown, Control editControl, EventHandler closeUpHandler,
			Rectangle exclusionRect, Size size, Point location, bool autoCloseUp, bool closeOnEscape, bool restoreFocus,
			bool isMenu, DropDownPosition position )
		{
			if ( null == owner )
				throw new ArgumentNullException( "owner" );

			if ( null == dropDown )
				throw new ArgumentNullException( "dropDown" );

			DropDownManager.CloseDropDown( owner );

			DropDownInfo info = new DropDownInfo();
			info.Owner = owner;
			info.DropDown = dropDown;
			info.EditControl = editControl;
			info.CloseUpHandler = closeUpHandler;
			info.ExclusionRect = exclusionRect;
			info.AutoCloseUp = autoCloseUp;
			info.CloseOnEscape = closeOnEscape;
			info.RestoreFocus = restoreFocus;
			info.IsMenu = isMenu;
			info.Parent = DropDownManager.FindContainingDropDown( owner );
			info.OwnerForm = owner.FindForm();

			Rectangle bounds = DropDownManager.GetDropDownBounds( new Rectangle( location, size ), exclusionRect, position );

			info.Form = new DropDownForm();
			info.Form.Bounds = bounds;
			dropDown.Bounds = new Rectangle( Point.Empty, bounds.Size );
			dropDown.Visible = true;
			info.Form.Controls.Add( dropDown );

			dropDowns.Add( info );

			if ( null != info.OwnerForm )
			{
				info.OwnerForm.Activated += new EventHandler( DropDownManager.OnOwnerFormActivationChanged );
				info.OwnerForm.Deactivate += new EventHandler( DropDownManager.OnOwnerFormActivationChanged );
			}

			if ( null == messageFilter )
			{
				messageFilter = new MouseMessageFilter();
				Application.AddMessageFilter( messageFilter );
			}

			if ( null != info.OwnerForm )
				info.Form.Show( info.OwnerForm );
			else
				info.Form.Show();

			// The window is placed again once shown, since showing may move it.
			info.Form.Bounds = bounds;
		}

		#endregion // DropDown

		#region CloseDropDown

		/// <summary>
		/// Closes the drop-down of owner and the drop-downs opened from it, and calls their close-up handlers;
		/// a null owner closes every drop-down.
		/// </summary>
		public static void CloseDropDown( Control owner )
		{
			if ( null == owner )
			{
				while ( dropDowns.Count > 0 )
					DropDownManager.Close( (DropDownInfo)dropDowns[0] );

				return;
			}

			DropDownInfo info = DropDownManager.Find( owner );

			if ( null != info )
				DropDownManager.Close( info );
		}

		private static void Close( DropDownInfo info )
		{
			if ( !dropDowns.Contains( info ) )
				return;

			// Children first, last opened first.
			for ( int i = dropDowns.Count - 1; i >= 0; i-- )
			{
				if ( i < dropDowns.Count && ( (DropDownInfo)dropDowns[i] ).Parent == info )
					DropDownManager.Close( (DropDownInfo)dropDowns[i] );
			}

			dropDowns.Remove( info );

			if ( null != info.OwnerForm )
			{
				info.OwnerForm.Activated -= new EventHandler( DropDownManager.OnOwnerFormActivationChanged );
				info.OwnerForm.Deactivate -= new EventHandler( DropDownManager.OnOwnerFormActivationChanged );
			}

			if ( 0 == dropDowns.Count && null != messageFilter )
			{
				Application.RemoveMessageFilter( messageFilter );
				messageFilter = null;
			}

			bool hadFocus = !info.Form.IsDisposed && info.Form.ContainsFocus;

			if ( !info.Form.IsDisposed )
			{
				info.Form.Hide();

				if ( !info.DropDown.IsDisposed && info.DropDown.Parent == info.Form )
					info.Form.Controls.Remove( info.DropDown );

				info.Form.Dispose();
			}

			if ( hadFocus && info.RestoreFocus )
			{
				Control focusControl = null != info.EditControl && info.EditControl.CanFocus ? info.EditControl : info.Owner;

				if ( !focusControl.IsDisposed && focusControl.CanFocus )
					focusControl.Focus();
			}

			if ( null != info.CloseUpHandler )
				info.CloseUpHandler( info.DropDown, EventArgs.Empty );
		}

		#endregion // CloseDropDown

		#region Suspend / Resume

		/// <summary>
		/// Stops the auto close-up until <see cref="ResumeAutoCloseUp"/>: a click outside the drop-downs closes none of
		/// them, and the point of the last such click is kept.
		/// </summary>
		public static void SuspendAutoCloseUp()
		{
			autoCloseUpSuspended = true;
			suspendedClickPoint = Point.Empty;
		}

		/// <summary>
		/// Ends the suspension of the auto close-up.
		/// </summary>
		/// <returns>The screen point of the last click outside the drop-downs while suspended, or Point.Empty.</returns>
		public static Point ResumeAutoCloseUp()
		{
			Point point = suspendedClickPoint;

			autoCloseUpSuspended = false;
			suspendedClickPoint = Point.Empty;

			return point;
		}

		#endregion // Suspend / Resume

		#region Queries

		/// <summary>
		/// Returns true if owner shows a drop-down.
		/// </summary>
		public static bool IsDroppedDown( Control owner )
		{
			return null != DropDownManager.Find( owner );
		}

		/// <summary>
		/// Returns true if the control owns a menu drop-down or is (inside) the window of a menu drop-down.
		/// </summary>
		public static bool IsMenuDropDown( Control control )
		{
			if ( null == control )
				return false;

			foreach ( DropDownInfo info in dropDowns )
			{
				if ( info.IsMenu && ( info.Owner == control || info.Form == control || info.Form.Contains( control ) ) )
					return true;
			}

			return false;
		}

		/// <summary>
		/// Returns the screen rectangle of the drop-down of owner, or an empty rectangle.
		/// </summary>
		public static Rectangle GetDropDownScreenRect( Control owner )
		{
			DropDownInfo info = DropDownManager.Find( owner );

			return null != info ? info.Form.Bounds : Rectangle.Empty;
		}

		/// <summary>
		/// Returns the exclusion rectangle of the drop-down of owner, or an empty rectangle.
		/// </summary>
		public static Rectangle GetExclusionScreenRect( Control owner )
		{
			DropDownInfo info = DropDownManager.Find( owner );

			return null != info ? info.ExclusionRect : Rectangle.Empty;
		}

		/// <summary>
		/// Sets the exclusion rectangle of the drop-down of owner.
		/// </summary>
		public static void SetExclusionScreenRect( Control owner, Rectangle exclusionRect )
		{
			DropDownInfo info = DropDownManager.Find( owner );

			if ( null != info )
				info.ExclusionRect = exclusionRect;
		}

		#endregion // Queries

		#region Helpers

		private static DropDownInfo Find( Control owner )
		{
			foreach ( DropDownInfo info in dropDowns )
			{
				if ( info.Owner == owner )
					return info;
			}

			return null;
		}

		// The open drop-down whose window holds the control, or null.
		private static DropDownInfo FindContainingDropDown( Control control )
		{
			for ( int i = dropDowns.Count - 1; i >= 0; i-- )
			{
				DropDownInfo info = (DropDownInfo)dropDowns[i];

				if ( info.Form.Contains( control ) )
					return info;
			}

			return null;
		}

		// Keeps the rectangle on the screen, moving it to the other side of the exclusion rectangle when it does
		// not fit on its side.
		private static Rectangle GetDropDownBounds( Rectangle rect, Rectangle exclusionRect, DropDownPosition position )
		{
			Rectangle workArea = Screen.GetWorkingArea( exclusionRect.IsEmpty ? rect : exclusionRect );

			switch ( position )
			{
				case DropDownPosition.BelowExclusionRect:
					if ( rect.Bottom > workArea.Bottom && !exclusionRect.IsEmpty )
						rect.Y = exclusionRect.Top - rect.Height;
					break;
				case DropDownPosition.RightOfExclusionRect:
					if ( rect.Right > workArea.Right && !exclusionRect.IsEmpty )
						rect.X = exclusionRect.Left - rect.Width;
					break;
				case DropDownPosition.LeftOfExclusionRect:
					if ( rect.Left < workArea.Left && !exclusionRect.IsEmpty )
						rect.X = exclusionRect.Right;
					break;
			}

			rect.X = Math.Max( workArea.Left, Math.Min( rect.X, workArea.Right - rect.Width ) );
			rect.Y = Math.Max( workArea.Top, Math.Min( rect.Y, workArea.Bottom - rect.Height ) );

			return rect;
		}

		// True if the screen point is in the drop-down, its exclusion rectangle, its edit control or a drop-down
		// opened from it.
		private static bool ContainsPoint( DropDownInfo info, Point screenPoint )
		{
			if ( info.Form.Bounds.Contains( screenPoint ) || info.ExclusionRect.Contains( screenPoint ) )
				return true;

			if ( null != info.EditControl && !info.EditControl.IsDisposed && info.EditControl.Visible &&
				info.EditControl.RectangleToScreen( info.EditControl.ClientRectangle ).Contains( screenPoint ) )
				return true;

			foreach ( DropDownInfo child in dropDowns )
			{
				if ( child.Parent == info && DropDownManager.ContainsPoint( child, screenPoint ) )
					return true;
			}

			return false;
		}

		private static void CloseAutoCloseUpDropDowns( Point screenPoint, bool all )
		{
			if ( autoCloseUpSuspended )
			{
				foreach ( DropDownInfo info in dropDowns )
				{
					if ( info.AutoCloseUp && !all && !DropDownManager.ContainsPoint( info, screenPoint ) )
						suspendedClickPoint = screenPoint;
				}

				return;
			}

			for ( int i = dropDowns.Count - 1; i >= 0; i-- )
			{
				if ( i >= dropDowns.Count )
					continue;

				DropDownInfo info = (DropDownInfo)dropDowns[i];

				if ( info.AutoCloseUp && ( all || !DropDownManager.ContainsPoint( info, screenPoint ) ) )
					DropDownManager.Close( info );
			}
		}

		private static bool IsDropDownForm( Form form )
		{
			foreach ( DropDownInfo info in dropDowns )
			{
				if ( info.Form == form )
					return true;
			}

			return false;
		}

		private static void OnOwnerFormActivationChanged( object sender, EventArgs e )
		{
			if ( null != ActivationChanged )
				ActivationChanged( sender, e );

			Form form = sender as Form;

			// The newly active window is known only once the deactivation is over.
			if ( null != form && !form.IsDisposed && form.IsHandleCreated && !form.ContainsFocus )
				form.BeginInvoke( new MethodInvoker( DropDownManager.OnAfterOwnerFormDeactivated ) );
		}

		private static void OnAfterOwnerFormDeactivated()
		{
			Form activeForm = Form.ActiveForm;

			foreach ( DropDownInfo info in dropDowns )
			{
				if ( info.OwnerForm == activeForm )
					return;
			}

			if ( null == activeForm || !DropDownManager.IsDropDownForm( activeForm ) )
				DropDownManager.CloseAutoCloseUpDropDowns( Point.Empty, true );
		}

		#endregion // Helpers

		#region DropDownInfo

		private class DropDownInfo
		{
			internal Control Owner;
			internal Control DropDown;
			internal Control EditControl;
			internal EventHandler CloseUpHandler;
			internal Rectangle ExclusionRect;
			internal bool AutoCloseUp;
			internal bool CloseOnEscape;
			internal bool RestoreFocus;
			internal bool IsMenu;
			internal DropDownInfo Parent;
			internal Form OwnerForm;
			internal DropDownForm Form;
		}

		#endregion // DropDownInfo

		#region DropDownForm

		// Borderless window that holds a drop-down; it is shown without being activated.
		private class DropDownForm : Form
		{
			private const int WS_EX_TOOLWINDOW = 0x80;
			private const int WS_EX_NOACTIVATE = 0x08000000;

			internal DropDownForm()
			{
				this.FormBorderStyle = FormBorderStyle.None;
				this.ShowInTaskbar = false;
				this.StartPosition = FormStartPosition.Manual;
				this.ControlBox = false;
				this.MinimizeBox = false;
				this.MaximizeBox = false;
				this.Text = string.Empty;
			}

			protected override bool ShowWithoutActivation
			{
				get { return true; }
			}

			protected override CreateParams CreateParams
			{
				get
				{
					CreateParams createParams = base.CreateParams;
					createParams.ExStyle |= WS_EX_TOOLWINDOW | WS_EX_NOACTIVATE;
					return createParams;
				}
			}
		}

		#endregion // DropDownForm

		#region MouseMessageFilter

		// Closes the auto close-up drop-downs on a mouse press outside them, and the last one opened on Escape.
		private class MouseMessageFilter : IMessageFilter
		{
			public bool PreFilterMessage( ref Message m )
			{
				switch ( m.Msg )
				{
					case UnsafeNativeMethods.WM_LBUTTONDOWN:
					case UnsafeNativeMethods.WM_RBUTTONDOWN:
					case UnsafeNativeMethods.WM_MBUTTONDOWN:
					case UnsafeNativeMethods.WM_NCLBUTTONDOWN:
					case UnsafeNativeMethods.WM_NCRBUTTONDOWN:
					case UnsafeNativeMethods.WM_NCMBUTTONDOWN:
						DropDownManager.CloseAutoCloseUpDropDowns( Control.MousePosition, false );
						break;

					case UnsafeNativeMethods.WM_KEYDOWN:
						if ( UnsafeNativeMethods.VK_ESCAPE == ( m.WParam.ToInt64() & 0xFFFF ) && dropDowns.Count > 0 )
						{
							DropDownInfo last = (DropDownInfo)dropDowns[dropDowns.Count - 1];

							if ( last.CloseOnEscape )
							{
								DropDownManager.Close( last );
								return true;
							}
						}
						break;
				}

				return false;
			}
		}

		#endregion // MouseMessageFilter
	}
}
