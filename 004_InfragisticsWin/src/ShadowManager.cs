/*
 * Draws soft drop shadows along the right and bottom edges of a form, or of a given screen
 * rectangle, by placing up to four thin, borderless owned windows beside it. ShadowManager owns
 * the windows and works out their bounds in InitializeShadows, which runs when the tracked form
 * moves or resizes, when the exclusion or shadow rectangle changes, and when Show is called. It
 * also splits each edge into a primary and a secondary piece around the exclusion rectangle. Each
 * InternalShadowForm copies the desktop pixels beneath it into a bitmap, paints a translucent
 * black gradient over that copy and shows the result, so the window looks see-through. ChangeSize
 * must run before new Bounds are applied, and windows are shown only while the manager's visible
 * flag is set.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;
using System.Security;
using System.Security.Permissions;
using Infragistics.Shared;


namespace Infragistics.Win
{
	/// <summary>
	/// Manages the shadows of a window
	/// </summary>
	public class ShadowManager : SubObjectBase
	{
		/// <summary>
		/// Each edge has a primary piece, which can draw a rounded starting corner, and a secondary
		/// piece used only when the exclusion rectangle cuts the edge in two; the layout checks
		/// only the primary field before using its secondary, relying on both being created
		/// together.
		/// </summary>
		private InternalShadowForm primaryRightShadow = null;
		private InternalShadowForm secondaryRightShadow = null;
		private InternalShadowForm primaryBottomShadow = null;
		private InternalShadowForm secondaryBottomShadow = null;
		/// <summary>
		/// Set only by the form-tracking constructor; while non-null, its Bounds are the shadowed
		/// area and its move, resize and dispose events drive the layout. OnDispose clears it.
		/// </summary>
		private Form owningFormOnForm = null;
		/// <summary>
		/// Set only by the rectangle constructor; it owns the shadow windows, but shadowRect rather
		/// than its bounds gives the shadowed area.
		/// </summary>
		private Form owningForm = null;
		/// <summary>
		/// Used as the shadowed area only when no form is tracked; it becomes the windows' Bounds
		/// directly, so it is in the same screen coordinates as a top-level form's Bounds.
		/// </summary>
		private Rectangle shadowRect = Rectangle.Empty;
		/// <summary>
		/// Area left without shadow; an edge that crosses it is split into a piece before it and a
		/// piece after it. An empty rectangle turns off the branches that stretch a shadow to the
		/// owner's corner.
		/// </summary>
		private Rectangle exclusionRect = Rectangle.Empty;
		/// <summary>
		/// Set by Show and cleared by Hide; layout runs either way, but windows are shown only
		/// while this is true.
		/// </summary>
		private bool visible = false;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="formToShadow">The Form we are shadowing and should track</param>
		/// <param name="exclusionRect">A rectangle that we should not shadow</param>
		public ShadowManager(Form formToShadow, Rectangle exclusionRect)
		{
			if (formToShadow == null)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_148"));
			if (formToShadow.IsDisposed)
				throw new ArgumentException(SR.GetString("LE_ArgumentException_149"));

			this.owningFormOnForm = formToShadow;

			this.exclusionRect = exclusionRect;

			// These subscriptions are removed in OnDispose; the form's own disposal disposes the
			// manager through OnOwnerFormDisposed.
			this.owningFormOnForm.Disposed += new EventHandler(this.OnOwnerFormDisposed);
			this.owningFormOnForm.LocationChanged += new EventHandler(this.OnOwnerFormLocationChanged);
			this.owningFormOnForm.SizeChanged += new EventHandler(this.OnOwnerFormSizeChanged);

			// Any exception while creating, owning or placing the windows is caught, so the
			// constructor returns with whichever windows were made before it.
			try
			{
				// In this mode both edges are shadowed, so every window is created with the flag
				// saying both shadows exist.
				this.primaryRightShadow = new InternalShadowForm(this, true, false, true);
				this.primaryRightShadow.Owner = this.owningFormOnForm;
				this.secondaryRightShadow = new InternalShadowForm(this, false, false, true);
				this.secondaryRightShadow.Owner = this.owningFormOnForm;
				this.primaryBottomShadow = new InternalShadowForm(this, true, true, true);
				this.primaryBottomShadow.Owner = this.owningFormOnForm;
				this.secondaryBottomShadow = new InternalShadowForm(this, false, true, true);
				this.secondaryBottomShadow.Owner = this.owningFormOnForm;

				this.InitializeShadows();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="owningForm">The Form that we want to draw the shadows on</param>
		/// <param name="shadowRect">The rectangle around which to draw the shadows</param>
		/// <param name="exclusionRect">A rectangle that we should not shadow</param>
		/// <param name="rightShadow">Whether or not to have a right shadow</param>
		/// <param name="bottomShadow">Whether or not to have a bottom shadow</param>
		public ShadowManager(Form owningForm, Rectangle shadowRect, Rectangle exclusionRect, bool rightShadow, bool bottomShadow)
		{
			if (owningForm == null)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_150"));
			if (owningForm.IsDisposed)
				throw new ArgumentException(SR.GetString("LE_ArgumentException_151"));

			this.owningForm = owningForm;
			this.shadowRect = shadowRect;
			this.exclusionRect = exclusionRect;

			try
			{
				bool hasOwnerForm = owningForm.TopMost;

				if (rightShadow)
				{
					// Each right window's last flag records whether a bottom shadow also exists,
					// and each bottom window's whether a right one does; DrawLeftRightShadows uses
					// it to draw the bottom strip's right-hand corner.
					this.primaryRightShadow = new InternalShadowForm(this, true, false, bottomShadow);
					this.primaryRightShadow.Owner = this.owningForm;
					this.secondaryRightShadow = new InternalShadowForm(this, false, false, bottomShadow);
					this.secondaryRightShadow.Owner = this.owningForm;
				}

				if (bottomShadow)
				{
					this.primaryBottomShadow = new InternalShadowForm(this, true, true, rightShadow);
					this.primaryBottomShadow.Owner = this.owningForm;
					this.secondaryBottomShadow = new InternalShadowForm(this, false, true, rightShadow);
					this.secondaryBottomShadow.Owner = this.owningForm;
				}

				this.InitializeShadows();
			}
			catch
			{
			}
		}

		/// <summary>
		/// The rectangle in which shadows should not be drawn.
		/// </summary>
		public Rectangle ExclusionRect
		{
			get { return this.exclusionRect; }
			set
			{
				// Layout is redone only when the value really changes, so assigning the same
				// rectangle again does no window work.
				if (value != this.exclusionRect)
				{
					this.exclusionRect = value;
					this.InitializeShadows();
				}
			}
		}

		/// <summary>
		/// The rectangle whose bottom and right borders will be shadowed.
		/// </summary>
		public Rectangle ShadowRect
		{
			get { return this.shadowRect; }
			set
			{
				// Has no visible effect while a form is tracked, because InitializeShadows then
				// reads the form's Bounds instead.
				if (value != this.shadowRect)
				{
					this.shadowRect = value;
					this.InitializeShadows();
				}
			}
		}

		/// <summary>
		/// Hides the shadows.
		/// </summary>
		public void Hide()
		{
			// Hides the windows but keeps them and their snapshots for a later Show.
			this.visible = false;

			if (this.primaryRightShadow != null)
				this.primaryRightShadow.Hide();
			if (this.secondaryRightShadow != null)
				this.secondaryRightShadow.Hide();
			if (this.primaryBottomShadow != null)
				this.primaryBottomShadow.Hide();
			if (this.secondaryBottomShadow != null)
				this.secondaryBottomShadow.Hide();
		}

		/// <summary>
		/// Refreshes the shadows. This should only be called if you need to with event 
		/// handling code because the Win-32 window could be resizing and the form's paint 
		/// and paint background handlers wouldn't get called in which case you could could 
		/// not repaint with the painting of the shadows while the form was resizing.
		/// </summary>
		public void Refresh()
		{
			// Repaints the windows where they are, without recomputing their bounds.
			if (this.primaryRightShadow != null)
				this.primaryRightShadow.Refresh();
			if (this.secondaryRightShadow != null)
				this.secondaryRightShadow.Refresh();
			if (this.primaryBottomShadow != null)
				this.primaryBottomShadow.Refresh();
			if (this.secondaryBottomShadow != null)
				this.secondaryBottomShadow.Refresh();
		}

		/// <summary>
		/// Shows the shadows
		/// </summary>
		public void Show()
		{
			// Setting the flag before layout lets InitializeShadows show each window it positions.
			this.visible = true;

			this.InitializeShadows();
		}

		/// <summary>
		/// Disposes of the InternalShadowForms.
		/// </summary>
		protected override void OnDispose()
		{
			// Each window is hidden before disposal and its field nulled, so a repeated call and
			// any later layout skip it.
			if (null != this.primaryRightShadow)
			{
				this.primaryRightShadow.Hide();
				this.primaryRightShadow.Dispose();
				this.primaryRightShadow = null;
			}

			if (null != this.secondaryRightShadow)
			{
				this.secondaryRightShadow.Hide();
				this.secondaryRightShadow.Dispose();
				this.secondaryRightShadow = null;
			}

			if (null != this.primaryBottomShadow)
			{
				this.primaryBottomShadow.Hide();
				this.primaryBottomShadow.Dispose();
				this.primaryBottomShadow = null;
			}

			if (null != this.secondaryBottomShadow)
			{
				this.secondaryBottomShadow.Hide();
				this.secondaryBottomShadow.Dispose();
				this.secondaryBottomShadow = null;
			}

			if (null != this.owningFormOnForm)
			{
				// Removing with new delegate instances works because delegates to the same method
				// on the same object compare equal.
				this.owningFormOnForm.Disposed -= new EventHandler(this.OnOwnerFormDisposed);
				this.owningFormOnForm.LocationChanged -= new EventHandler(this.OnOwnerFormLocationChanged);
				this.owningFormOnForm.SizeChanged -= new EventHandler(this.OnOwnerFormSizeChanged);
				this.owningFormOnForm = null;
			}
		}

		/// <summary>
		/// Handles the owning form's Disposed event.
		/// </summary>
		/// <param name="sender">The owning form</param>
		/// <param name="e">Information about the event that just occurred</param>
		private void OnOwnerFormDisposed(object sender, System.EventArgs e)
		{
			// Disposes the manager together with the form it tracks.
			this.Dispose();
		}

		/// <summary>
		/// Handles the owning form's LocationChanged event.
		/// </summary>
		/// <param name="sender">The owning form</param>
		/// <param name="e">Information about the event that just occurred</param>
		private void OnOwnerFormLocationChanged(object sender, System.EventArgs e)
		{
			// Follows the form so the shadows stay on its edges.
			this.InitializeShadows();
		}

		/// <summary>
		/// Handles the owning form's SizeChanged event.
		/// </summary>
		/// <param name="sender">The owning form</param>
		/// <param name="e">Information about the event that just occurred</param>
		private void OnOwnerFormSizeChanged(object sender, System.EventArgs e)
		{
			this.InitializeShadows();
		}

		/// <summary>
		/// Handles getting the bounds of the shadow windows and showing them if we're showing the shadows.
		/// </summary>
		private void InitializeShadows()
		{
			// The tracked form's Bounds take priority over shadowRect; with neither a tracked form
			// nor an owning form, for example after the tracked form was disposed, there is
			// nothing to lay out.
			Rectangle ownerRect;
			if (this.owningFormOnForm != null)
				ownerRect = this.owningFormOnForm.Bounds;
			else if (this.owningForm != null)
				ownerRect = this.shadowRect;
			else
				return;

			// One rectangle is reused for the right edge and then the bottom edge; origShadowRect
			// holds each cut piece when the exclusion rectangle splits an edge.
			Rectangle shadowRect = new Rectangle();
			Rectangle origShadowRect;
			if (null != this.primaryRightShadow)
			{
				// The right strip is 4 pixels wide, starts 4 pixels below the top and runs to the
				// bottom. For an owner at (100, 50) sized 200 by 80 this gives X 300, Y 54, width
				// 4 and height 76; Math.Max keeps the height at zero or more for owners under 4
				// pixels tall.
				shadowRect.X = ownerRect.Right;
				shadowRect.Y = ownerRect.Top + 4;
				shadowRect.Width = 4;
				shadowRect.Height = Math.Max(0, ownerRect.Height - 4);

				// Split case, continuing the example: an exclusion rectangle at Y 80 with height
				// 20 leaves a primary piece from 54 to 80 (height 26) and a secondary piece from
				// 100 to 130 (height 30). Either piece is hidden when the exclusion rectangle
				// covers that end.
				if (shadowRect.IntersectsWith(this.exclusionRect))
				{
					if (this.exclusionRect.Top > shadowRect.Top)
					{
						origShadowRect = shadowRect;
						origShadowRect.Height = this.exclusionRect.Top - shadowRect.Top;

						// ChangeSize comes before Bounds so the background at the new position is
						// captured before this window is moved onto it.
						this.primaryRightShadow.ChangeSize(origShadowRect);
						this.primaryRightShadow.Bounds = origShadowRect;

						// The upper piece starts at the strip's top, so it gets the rounded
						// starting corner again.
						this.primaryRightShadow.IsPrimaryShadow = true;

						if (this.visible)
						{
							this.primaryRightShadow.ShowInternal();
							this.primaryRightShadow.Refresh();
						}
					}
					else
						this.primaryRightShadow.Hide();

					if (this.exclusionRect.Bottom < shadowRect.Bottom)
					{
						origShadowRect = shadowRect;
						origShadowRect.Y = this.exclusionRect.Bottom;
						origShadowRect.Height = shadowRect.Bottom - this.exclusionRect.Bottom;

						this.secondaryRightShadow.ChangeSize(origShadowRect);
						this.secondaryRightShadow.Bounds = origShadowRect;

						if (this.visible)
						{
							this.secondaryRightShadow.ShowInternal();
							this.secondaryRightShadow.Refresh();
						}
					}
					else
						this.secondaryRightShadow.Hide();
				}
				else
				{
					// When the exclusion rectangle lies wholly above the owner and reaches at
					// least one pixel past its left edge, the strip is stretched up to the owner's
					// top and drawn without its rounded corner. In the example the height becomes
					// 76 + 4 = 80 and Y becomes 50.
					if (!this.exclusionRect.IsEmpty
						&& this.exclusionRect.Bottom <= ownerRect.Top
						&& this.exclusionRect.Right >= ownerRect.Left + 1)
					{
						this.primaryRightShadow.IsPrimaryShadow = false;

						shadowRect.Height += (shadowRect.Top - ownerRect.Top);
						shadowRect.Y = ownerRect.Y;
					}
					else
						this.primaryRightShadow.IsPrimaryShadow = true;

					this.primaryRightShadow.ChangeSize(shadowRect);
					this.primaryRightShadow.Bounds = shadowRect;

					if (this.visible)
					{
						this.primaryRightShadow.ShowInternal();
						this.primaryRightShadow.Refresh();
					}

					// An unsplit edge needs only one window.
					this.secondaryRightShadow.Hide();
				}
			}

			if (null != this.primaryBottomShadow)
			{
				// The bottom strip starts 4 pixels in from the left and is 4 pixels high. With a
				// right shadow it keeps the owner's full width, so in the example it spans X 104
				// to 304 and fills the corner under the right strip; without one it is 4 pixels
				// shorter and ends at the owner's right edge.
				shadowRect.X = ownerRect.Left + 4;
				shadowRect.Y = ownerRect.Bottom;
				if (null != this.primaryRightShadow)
					shadowRect.Width = ownerRect.Width;
				else
					shadowRect.Width = ownerRect.Width - 4;
				shadowRect.Width = Math.Max(0, shadowRect.Width);
				shadowRect.Height = 4;
				
				// Split case along X: the primary piece ends at the exclusion rectangle's left
				// side, and the secondary piece starts at its right side, used only when that side
				// lies left of the owner's right edge.
				if (shadowRect.IntersectsWith(this.exclusionRect))
				{
					if (this.exclusionRect.Left > shadowRect.Left)
					{
						origShadowRect = shadowRect;
						origShadowRect.Width = this.exclusionRect.Left - shadowRect.Left;

						this.primaryBottomShadow.ChangeSize(origShadowRect);
						this.primaryBottomShadow.Bounds = origShadowRect;

						this.primaryBottomShadow.IsPrimaryShadow = true;
						// A piece cut short by the exclusion rectangle does not reach the strip's
						// right end, so it is drawn without the right-hand corner.
						this.primaryBottomShadow.HasBothShadows = false;

						if (this.visible)
						{
							this.primaryBottomShadow.ShowInternal();
							this.primaryBottomShadow.Refresh();
						}
					}
					else
						this.primaryBottomShadow.Hide();

					if (this.exclusionRect.Right < ownerRect.Right)
					{
						origShadowRect = shadowRect;
						origShadowRect.X = this.exclusionRect.Right;
						origShadowRect.Width = shadowRect.Right - this.exclusionRect.Right;

						this.secondaryBottomShadow.ChangeSize(origShadowRect);
						this.secondaryBottomShadow.Bounds = origShadowRect;

						if (this.visible)
						{
							this.secondaryBottomShadow.ShowInternal();
							this.secondaryBottomShadow.Refresh();
						}
					}
					else
						this.secondaryBottomShadow.Hide();
				}
				else
				{
					// Mirror of the right-edge stretch: an exclusion rectangle wholly left of the
					// owner and reaching at least one pixel below its top makes the strip start at
					// the owner's left edge without its rounded corner; in the example X becomes
					// 100 and the width 204.
					if (!this.exclusionRect.IsEmpty
						&& this.exclusionRect.Right <= ownerRect.Left
						&& this.exclusionRect.Bottom >= ownerRect.Top + 1)
					{
						this.primaryBottomShadow.IsPrimaryShadow = false;

						shadowRect.Width += (shadowRect.Left - ownerRect.Left);
						shadowRect.X = ownerRect.X;
					}
					else
						this.primaryBottomShadow.IsPrimaryShadow = true;

					this.primaryBottomShadow.ChangeSize(shadowRect);
					this.primaryBottomShadow.Bounds = shadowRect;

					// An unsplit strip is marked as reaching the right end, undoing a false left
					// by an earlier split layout.
					this.primaryBottomShadow.HasBothShadows = true;

					if (this.visible)
					{
						this.primaryBottomShadow.ShowInternal();
						this.primaryBottomShadow.Refresh();
					}

					this.secondaryBottomShadow.Hide();
				}
			}
		}

		#region InternalShadowForm class

		/// <summary>
		/// A borderless, taskbar-hidden form used as one shadow strip; its contents are a screen
		/// capture of what lies under it with a gradient drawn on top.
		/// </summary>
		private class InternalShadowForm : Form
		{
			#region Constants

			/// <summary>
			/// Thickness in pixels of every strip and corner; the manager's layout uses the same 4.
			/// </summary>
			internal const int SHADOW_THICKNESS = 4;

			/// <summary>
			/// Win32 values for SetWindowPos and ShowWindow: the insert-after handles place the
			/// window in the topmost band or at the bottom of the z-order, and the flags keep its
			/// size, avoid activation and show it without activating.
			/// </summary>
			private const int HWND_TOPMOST = -1;
			private const int HWND_BOTTOM = 0;
			private const int SWP_NOSIZE = 0x0001;
			private const int SWP_NOACTIVATE = 0x0010;
			private const int SW_SHOWNA = 8;

			#endregion

			#region Member variables

			/// <summary>
			/// Picks the drawing: bottom windows paint a horizontal strip through
			/// DrawLeftRightShadows, right windows a vertical strip through DrawBottomLeftShadows,
			/// and OnLoad fixes the thin side to match.
			/// </summary>
			private bool isBottom;
			/// <summary>
			/// True when the strip begins with a rounded corner at its start, the left end of a
			/// bottom strip or the top of a right strip.
			/// </summary>
			private bool isPrimaryShadow;
			/// <summary>
			/// For bottom strips, true when the strip also ends with a rounded corner at its right
			/// end.
			/// </summary>
			private bool hasBothShadows;
			/// <summary>
			/// True until the first paint, which takes the snapshot.
			/// </summary>
			private bool dirty = true;
			private ShadowManager manager = null;
			/// <summary>
			/// Raw capture of the screen under the window, taken at snapshotPoint in screen
			/// coordinates.
			/// </summary>
			private Bitmap bitmap = null;
			/// <summary>
			/// Finished image, the captured background plus the shadow, copied to the window on
			/// every paint after the first.
			/// </summary>
			private Bitmap startupBitmap = null;
			/// <summary>
			/// Screen location of bitmap; ChangeSize compares it with the new location to tell
			/// whether the window moved.
			/// </summary>
			private Point snapshotPoint = Point.Empty;

			#endregion

			#region Constructor

			/// <summary>
			/// Constructor.
			/// </summary>
			/// <param name="manager">The manager</param>
			/// <param name="isPrimaryShadow">Whether it's the primary shadow</param>
			/// <param name="isBottomShadow">whether it's a bottom shadow</param>
			/// <param name="hasBothShadows">Whether there are both shadows</param>
			internal InternalShadowForm(ShadowManager manager, bool isPrimaryShadow, bool isBottomShadow, bool hasBothShadows)
			{
				this.manager = manager;
				this.isPrimaryShadow = isPrimaryShadow;
				this.isBottom = isBottomShadow;
				this.hasBothShadows = hasBothShadows;

				this.SetStyle(ControlStyles.Selectable, false);
				this.SetStyle(ControlStyles.DoubleBuffer, false);
				this.SetStyle(ControlStyles.SupportsTransparentBackColor, false);
                
				this.AutoScale = false;
				this.Visible = false;
				this.MaximizeBox = false;
				this.MinimizeBox = false;
				this.ControlBox = false;
				this.Text = null;
				// Borderless with manual positioning so the Bounds set by the manager are used as
				// given.
				this.FormBorderStyle = FormBorderStyle.None;
				this.StartPosition = FormStartPosition.Manual;
				this.ShowInTaskbar = false;
				// The 1 by 1 minimum keeps the form from being sized to nothing.
				this.MinimumSize = new Size(1, 1);
			}

			#endregion
	
			#region Base class overrides

			protected override void Dispose(bool disposing)
			{
				// Bitmaps are released only on explicit disposal, not from the finalizer path.
				if (disposing)
				{
					if (this.bitmap != null)
					{
						this.bitmap.Dispose();
						this.bitmap = null;
						this.snapshotPoint = Point.Empty;
					}

					if (this.startupBitmap != null)
					{
						this.startupBitmap.Dispose();
						this.startupBitmap = null;
					}
				}
				base.Dispose(disposing);
			}

			#endregion

			#region OnLoad

			/// <summary>
			/// Forces the thin side to 4 pixels when the form first loads, whatever size it was
			/// created with. The base OnLoad is not called, so the Load event is not raised.
			/// </summary>
			protected override void OnLoad(EventArgs e)
			{
				Size size = this.Size;

				if (this.isBottom)
					size.Height = SHADOW_THICKNESS;
				else
					size.Width = SHADOW_THICKNESS;

				this.Size = size;
			}

			#endregion

			#region OnPaint

			protected override void OnPaint(PaintEventArgs e)
			{
				e.Graphics.Flush();

				// The first paint captures the background and draws the shadow; after that the
				// stored composed image is copied back, or, if none exists, the gradient is drawn
				// alone.
				if (this.dirty)
				{
					this.dirty = false;

					this.OnPaintFirstPaint(e);
				}
				else 
				{
					if (null != this.startupBitmap)
						e.Graphics.DrawImageUnscaled(this.startupBitmap, new Point(0, 0));
					else
						this.DrawShadow(e.Graphics, this.Bounds);
				}
			}

			#endregion

			#region OnPaintBackground

			protected override void OnPaintBackground(PaintEventArgs e)
			{
				// We don't want any painting to be done by this base class
				// because we use our own double-buffer.
			}

			#endregion

			#region HasBothShadows

			internal bool HasBothShadows
			{
				get { return this.hasBothShadows; }
				set { this.hasBothShadows = value; }
			}

			#endregion //HasBothShadows

			#region IsPrimaryShadow

			internal bool IsPrimaryShadow
			{
				get { return this.isPrimaryShadow; }
				set { this.isPrimaryShadow = value; }
			}

			#endregion //IsPrimaryShadow

			#region ChangeSize

			/// <summary>
			/// Rebuilds startupBitmap for the window's new screen rectangle. A moved window is
			/// recaptured at the new spot; a window never painted has no snapshot yet and waits for
			/// its first paint. The old snapshot is copied first, and only the length beyond it is
			/// read from the screen.
			/// </summary>
			internal void ChangeSize(Rectangle size)
			{
				// Check if the snapshot needs to be retaken because
				// the owner window moved away or resized
				// because ChangeSize can be called even if the window hasn't
				// actually moved or resized
				if (null != this.bitmap && this.snapshotPoint != size.Location)
					this.TakeSnapshot(size);

				if (null == this.bitmap)
					return;

				if (null != this.startupBitmap)
				{
					this.startupBitmap.Dispose();
					this.startupBitmap = null;
				}

				this.startupBitmap = new Bitmap(size.Width, size.Height);
				Graphics g = Graphics.FromImage(this.startupBitmap);

				if (this.isBottom)
				{
					// Example: a bottom snapshot 150 wide and a new width of 200 copies those 150
					// pixels and captures the 50 by 4 area starting at size.Left + 150, placing it
					// at X 150.
					if (size.Width > this.bitmap.Width)
					{
						g.DrawImageUnscaled(this.bitmap, new Point(0, 0));

						Rectangle newSnapshotRect = new Rectangle(
							size.Left + this.bitmap.Width,
							size.Top,
							size.Width - this.bitmap.Width,
							size.Height);

						this.FetchSnapshotImage(g, newSnapshotRect, new Point(this.bitmap.Width, 0));
					}
					else
					{
						// new image is < snapshot, no need to retaken
						g.DrawImageUnscaled(this.bitmap, new Point(0, 0));
					}
				}
				else
				{
					// Same growth rule along Y for a vertical strip.
					if (size.Height > this.bitmap.Height)
					{
						g.DrawImageUnscaled(this.bitmap, new Point(0, 0));

						Rectangle newSnapshotRect = new Rectangle(
							size.Left,
							size.Top + this.bitmap.Height,
							size.Width,
							size.Height - this.bitmap.Height);

						this.FetchSnapshotImage(g, newSnapshotRect, new Point(0, this.bitmap.Height));
					}
					else
					{
						// new image is < snapshot, no need to retaken
						g.DrawImageUnscaled(this.bitmap, new Point(0, 0));
					}
				}


				// Go ahead and draw the shadow
				//
				this.DrawShadow(g, size);
				g.Dispose();
			}

			#endregion

            #region ShowInternal

            internal void ShowInternal()
			{
                // Within a menu dropdown the shadow window is made a topmost
                // window because a topmost owner window will prevent its owned
                // window from being bottommost even if they belong to different
                // threads. Otherwise the shadow window is placed at the bottom.
                //
                bool isMenuDropDown = DropDownManager.IsMenuDropDown(this.Owner);

                try
                {
                    // SWP_NOSIZE makes SetWindowPos ignore the zero width and height, and
                    // SW_SHOWNA shows the window without taking activation from the owner.
                    int hWndInsertAfter = (isMenuDropDown) ? HWND_TOPMOST : HWND_BOTTOM;
                    UnsafeNativeMethods.SetWindowPos(
                        this.Handle.ToInt32(), hWndInsertAfter, this.Location.X, this.Location.Y, 
						0, 0, SWP_NOACTIVATE | SWP_NOSIZE );

                    UnsafeNativeMethods.ShowWindow(this.Handle.ToInt32(), SW_SHOWNA);
                }
                catch (Exception)
                {

                    // If the native calls fail, the managed path is used instead: TopMost for menu
                    // dropdowns, then a normal Show.
                    if (isMenuDropDown)
                        this.TopMost = true;
                    
                    this.Show();
                }
			}

			#endregion

			#region TakeSnapshot

			/// <summary>
			/// Replaces the snapshot with a new capture of rect in screen coordinates and records
			/// its location for ChangeSize; returns whether the capture succeeded.
			/// </summary>
			private bool TakeSnapshot(Rectangle rect)
			{
				// Make sure the revelant resources are destroyed
				if (this.bitmap != null)
				{
					this.bitmap.Dispose();
					this.bitmap = null;
				}

				this.snapshotPoint = rect.Location;
				this.bitmap = new Bitmap(rect.Width, rect.Height);
				Graphics g = Graphics.FromImage(this.bitmap);

				// Make a snapshot.
				//
				bool snapshotOk = this.FetchSnapshotImage(g, rect, new Point(0, 0));
					
				g.Dispose();
					
				return snapshotOk;
			}

			#endregion //TakeSnapshot

			#region FetchSnapshotImage

			/// <summary>
			/// Copies snapshotRect from the screen into graphics at destPt through a Graphics made
			/// from the desktop window handle. Returns false if there is no desktop handle or if
			/// any step throws.
			/// </summary>
			private bool FetchSnapshotImage(Graphics graphics, Rectangle snapshotRect, Point destPt)
			{
				try
				{
					// The call into native code needs the unmanaged-code permission, asserted here
					// for the rest of the method.
					SecurityPermission sp = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
					sp.Assert();

					IntPtr screen = UnsafeNativeMethods.GetDesktopWindow();

					if (screen != IntPtr.Zero)
					{
						Graphics srcGrx = Graphics.FromHwnd(screen);

						Utilities.CopyGraphics(graphics, destPt, srcGrx, snapshotRect);

						srcGrx.Dispose();

						return true;
					}
				}
				catch {}

				return false;
			}

			#endregion

			#region DrawShadow
			
			/// <summary>
			/// Only the size of rect matters, since both drawing methods work in the window's own
			/// coordinates from (0, 0); bottom windows get the horizontal strip and right windows
			/// the vertical one.
			/// </summary>
			private void DrawShadow(Graphics graphics, Rectangle rect)
			{
                if (this.isBottom)
                    this.DrawLeftRightShadows(graphics, rect);
                else
                    this.DrawBottomLeftShadows(graphics, rect);
            }
			
			#endregion //DrawShadow

			#region OnPaintFirstPaint

			/// <summary>
			/// Captures the background under the window, paints the shadow straight onto the
			/// window, then reads the window's client area back from the screen into startupBitmap
			/// so later paints reuse exactly what was shown.
			/// </summary>
			private void OnPaintFirstPaint(PaintEventArgs pe)
			{
				this.TakeSnapshot(this.Bounds);
				
				this.DrawShadow(pe.Graphics, this.Bounds);
				// Flushing before the read-back puts the freshly drawn shadow on screen before it
				// is captured.
				pe.Graphics.Flush();

				if (null != this.startupBitmap)
				{
					this.startupBitmap.Dispose();
					this.startupBitmap = null;
				}

				this.startupBitmap = new Bitmap(this.Size.Width, this.Size.Height);
				Graphics g = Graphics.FromImage(this.startupBitmap);

				this.FetchSnapshotImage(g, this.RectangleToScreen(this.ClientRectangle), new Point(0, 0));

				g.Dispose();
			}

			#endregion

			#region DrawLeftRightShadows
			
			/// <summary>
			/// Draws a horizontal strip: an optional rounded corner at the left, a band fading from
			/// top to bottom, and an optional rounded corner at the right. For a primary strip 200
			/// wide with both shadows, the left corner covers X 0 to 4, the band X 4 to 196 and the
			/// right corner X 196 to 200.
			/// </summary>
			private void DrawLeftRightShadows(Graphics graphics, Rectangle overallrect)
			{
				Rectangle workingRect = new Rectangle(0, 0, overallrect.Width, overallrect.Height);
				Rectangle shadowRect;
				// Black at alpha 0x3C (60 of 255) fading to fully transparent.
				Color startColor = Color.FromArgb(0x3C, Color.Black);
				Color endColor = Color.Transparent;

				if (this.isPrimaryShadow)
				{
					shadowRect = workingRect;
					shadowRect.Width = SHADOW_THICKNESS;
					shadowRect.Height = SHADOW_THICKNESS;

					// The corner is filled from a 9 by 9 ellipse shifted 5 pixels up, with its
					// centre point at (5, -1), just outside the square's top right, so the colour
					// fades across the 4 by 4 square.
					System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
					Rectangle rectForPath = shadowRect;
					rectForPath.Y -= 5;
					rectForPath.Width = 2 * SHADOW_THICKNESS + 1;
					rectForPath.Height = 2 * SHADOW_THICKNESS + 1;
					path.AddEllipse(rectForPath);

					System.Drawing.Drawing2D.PathGradientBrush brush = 
						new System.Drawing.Drawing2D.PathGradientBrush(path);

					brush.CenterColor = startColor;
					brush.SurroundColors = new Color[] { endColor };
					brush.CenterPoint = new Point( shadowRect.Right + 1, shadowRect.Top - 1);

					graphics.FillRectangle(brush, shadowRect);
					brush.Dispose();
					path.Dispose();
				}

				shadowRect = workingRect;
				shadowRect.Height = SHADOW_THICKNESS;

				if (this.isPrimaryShadow)
				{
					shadowRect.X += SHADOW_THICKNESS;
					shadowRect.Width -= SHADOW_THICKNESS;
				}

				if (this.hasBothShadows)
					shadowRect.Width -= SHADOW_THICKNESS;

				// The band is skipped when the corners leave no width, for example a primary strip
				// 8 pixels wide that has both corners.
				if (shadowRect.Width > 0)
				{
					System.Drawing.Drawing2D.LinearGradientBrush brush = 
						new System.Drawing.Drawing2D.LinearGradientBrush(shadowRect, startColor, endColor, System.Drawing.Drawing2D.LinearGradientMode.Vertical);

					graphics.FillRectangle(brush, shadowRect);
					brush.Dispose();
				}


				if (this.hasBothShadows)
				{
					// Right-hand corner: the ellipse is shifted 5 pixels left and up, and the
					// gradient centre sits just outside the square's top left.
					shadowRect.X = workingRect.Right - SHADOW_THICKNESS;
					shadowRect.Y = 0;
					shadowRect.Width = SHADOW_THICKNESS;
					shadowRect.Height = SHADOW_THICKNESS;

					System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();
					Rectangle rectForPath = shadowRect;
					rectForPath.X -= 5;
					rectForPath.Y -= 5;
					rectForPath.Width = 2 * SHADOW_THICKNESS + 1;
					rectForPath.Height = 2 * SHADOW_THICKNESS + 1;
					path.AddEllipse(rectForPath);

					System.Drawing.Drawing2D.PathGradientBrush brush = 
						new System.Drawing.Drawing2D.PathGradientBrush(path);

					brush.CenterColor = startColor;
					brush.SurroundColors = new Color[] { endColor };
					brush.CenterPoint = new Point(shadowRect.Left - 1, shadowRect.Top - 1);

					graphics.FillRectangle(brush, shadowRect);
					brush.Dispose();
					path.Dispose();
				}
				
			}

			#endregion

			#region DrawBottomLeftShadows

			/// <summary>
			/// Draws a vertical strip: an optional rounded corner at the top and a band fading from
			/// left to right below it.
			/// </summary>
			private void DrawBottomLeftShadows(Graphics graphics, Rectangle overallrect)
			{
				Rectangle workingRect = new Rectangle(0, 0, overallrect.Width, overallrect.Height);
				Rectangle shadowRect;
				Color startColor = Color.FromArgb(0x3C, Color.Black);
				Color endColor = Color.Transparent;

				if (this.isPrimaryShadow)
				{
					System.Drawing.Drawing2D.GraphicsPath path = new System.Drawing.Drawing2D.GraphicsPath();

					shadowRect = workingRect;
					shadowRect.Width = SHADOW_THICKNESS;
					shadowRect.Height = SHADOW_THICKNESS;

					// The 9 by 9 ellipse is shifted 5 pixels left, and the gradient centre sits
					// just outside the square's bottom left, at (-1, 3).
					Rectangle bounds = shadowRect;
					bounds.X -= 5;

					bounds.Width = 2 * SHADOW_THICKNESS + 1;
					bounds.Height = 2 * SHADOW_THICKNESS + 1;
					path.AddEllipse(bounds);

					System.Drawing.Drawing2D.PathGradientBrush brush = 
						new System.Drawing.Drawing2D.PathGradientBrush(path);

					brush.CenterColor = startColor;
					brush.SurroundColors = new Color[] { endColor };
					brush.CenterPoint = new Point( shadowRect.Left - 1, shadowRect.Bottom - 1);

					graphics.FillRectangle(brush, shadowRect);
					brush.Dispose();
					path.Dispose();
				}

				shadowRect = workingRect;
				shadowRect.Width = SHADOW_THICKNESS;

				if (this.isPrimaryShadow)
				{
					shadowRect.Y += SHADOW_THICKNESS;
					shadowRect.Height -= SHADOW_THICKNESS;
				}

				// The band is skipped when a primary strip is no taller than its corner.
				if (shadowRect.Height > 0)
				{
					System.Drawing.Drawing2D.LinearGradientBrush brush = 
						new System.Drawing.Drawing2D.LinearGradientBrush(shadowRect, startColor, endColor, System.Drawing.Drawing2D.LinearGradientMode.Horizontal);

					graphics.FillRectangle(brush, shadowRect);
					brush.Dispose();
				}
			}

			#endregion
		}

		#endregion
	}
}
