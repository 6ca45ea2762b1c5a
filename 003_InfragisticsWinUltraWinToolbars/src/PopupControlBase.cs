using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;


namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// PopupControlBase is the base class for popup controls. User controls which are popped up need to derive from this class.
	/// </summary>
	[ ToolboxItem( false ) ]
	public abstract partial class PopupControlBase : UltraControlBase, IUltraControl
	{
		#region Private Members

		private ControlUIElementBase popupControlElement = null;
		private MenuAgentBase menuAgent					 = null;

		// Fading and sliding menu animation style
		private bool						menuAnimationFirstTime	= true;
		private int							animationSteps			= 1;
		private int							animationStepsMax		= 1;
		private int							stepTime				= 15;
		private Bitmap						bitmap					= null;
		private MenuAnimationStyle			animationStyle			= MenuAnimationStyle.None;
		private System.Windows.Forms.Timer	animationTimer			= null;

		#endregion Private Members

		#region Constructor

		internal PopupControlBase( MenuAgentBase menuAgent )
		{
			// Control styles are set before anything else so they apply from the start.
			this.InitControlStyles();

			this.menuAgent = menuAgent;

			// The font is taken from the manager's MenuFont at construction, so text is measured
			// with the menu font.
			if ( this.ToolbarsManager != null )
				this.Font = this.ToolbarsManager.MenuFont;
		}

		#endregion Constructor

		#region GetControlUIElement

		/// <summary>
		/// Returns the control element that draws this popup.
		/// </summary>
		protected internal abstract ControlUIElementBase GetControlUIElement();

		#endregion GetControlUIElement

		#region base class overrides

		#region Dispose

		/// <summary>
		/// Implementation of dispose method that is
		/// called after derived class is cleaned up and before base class is cleaned up. 
		/// </summary>
		/// <param name="disposing">If false, unmanaged resources should be released.
		/// 				        Otherwise both unmanaged and managed resources
		/// 				        should be released.</param>
		protected override void Dispose(bool disposing)
		{	
			if( disposing )
			{
				// Dispose the animation timer
				DisposeTimer();
			}

			base.Dispose(disposing);
		}

		#endregion Dispose

		#region OnMouseDown

		/// <summary>
		/// Handles a mouse button press on the popup.
		/// </summary>
		/// <param name="e">The MouseEventArgs object.</param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			this.ToolbarsManager.LeftButtonDownOnMenuItem = false;

			if ( this.ToolbarsManager.Customizing )
			{
				this.ToolbarsManager.ProcessCustomizeMouseDown( this.ControlElement, e);
				return;
			}

			base.OnMouseDown( e );

			// Only reset the 'Capture' if our control no longer has mouse capture.
			//
			if( ControlUIElementBase.ControlElementWithMouseCapture == null )
				this.Capture = false;
		}
		#endregion OnMouseDown

		#region OnMouseUp
		/// <summary>
		/// Handles a mouse button release on the popup.
		/// </summary>
		/// <param name="e">A MouseEventArgs object.</param>
		protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
		{
			base.OnMouseUp( e );
			this.ToolbarsManager.LeftButtonDownOnMenuItem = false;
		}
		#endregion OnMouseUp

		#region OnPaint

		/// <summary>
		/// Paints the popup, running the open animation when it is enabled
		/// </summary>
		/// <param name="pe">PaintEventArgs</param>
		protected override void OnPaint(PaintEventArgs pe)
		{

            // Detect whether to do animation
			if( this.animationTimer != null && this.animationTimer.Enabled)
			{
				// Continue the animation
				PaintAnimationFrame(pe);
				// Each paint while the timer runs draws one frame; the timer only invalidates, so
				// the frame rate follows the step time.
				animationSteps++;

				if(animationSteps > animationStepsMax) 
				{
					AnimationTimer.Enabled = false;

					// After the last frame, animation is switched off on the agent and child
					// controls are shown again before the real paint.
					DisposeTimer();
					DisableMenuAnimation();

					// Make all the controls visible
					foreach( System.Windows.Forms.Control childControl in Controls )
					{
						if(childControl is UltraControlBase)
							childControl.Visible = true;
					}

					base.OnPaint(pe);
					this.MenuAgent.PostPaint();
				}
			}
			else
			{
				// Only the first paint can start an animation; it also needs support from the
				// derived class, an owner where animation is not active, and a style other than
				// None.
				if( !menuAnimationFirstTime || 
					!SupportsAnimation ||
					!this.IsAnimationActiveOnPopupToolOwner || 
					!this.ToolbarsManager.MenuAnimationEnabled || 
					this.ToolbarsManager.MenuAnimationStyle == MenuAnimationStyle.None)
				{
					// Base class paint
					base.OnPaint(pe);
					this.MenuAgent.PostPaint();
				}
				else
				{
					menuAnimationFirstTime = false;

					// The whole popup, with its child controls drawn in, is captured into one
					// bitmap that is shown frame by frame.
					bitmap = new Bitmap(this.Size.Width, this.Size.Height);
					using(Graphics g = Graphics.FromImage(bitmap))
					{
						// Paint control for animation
						this.ControlUIElement.Draw(g, new Rectangle(0, 0, this.Size.Width, this.Size.Height), false, false);

						// Hide the child controls while their images are animated
						foreach( System.Windows.Forms.Control childControl in Controls )
						{
							if(childControl is UltraControlBase)
							{
								Bitmap childBitmap = new Bitmap(childControl.Size.Width, childControl.Size.Height);
								Graphics childGraph = Graphics.FromImage(childBitmap);
									
								// Create bitmap of child
								((UIElement)((IUltraControlElement)childControl).MainUIElement).Draw(childGraph, new Rectangle(0, 0, childControl.Size.Width, childControl.Size.Height), false, false);
								
								// Blit the child image to the current image
								g.DrawImageUnscaled(childBitmap, childControl.Location.X, childControl.Location.Y, childControl.Size.Width, childControl.Size.Height);

								// Release object
								childBitmap.Dispose();
								childGraph.Dispose();
								// Child controls are hidden while the animation runs so they do
								// not paint over the partly revealed bitmap.
								childControl.Visible = false;
							}
						}
					}

					// Calculate animation style
					GetAnimationStyle();
				
					// Calculate animation speed
					CalculateAnimationSteps();

					// Frames count from 1, and the frame after animationStepsMax is the final full
					// paint.
					animationSteps = 1;
					AnimationTimer.Interval = stepTime;
					AnimationTimer.Enabled = true;
				}
			}
		}

		#endregion OnPaint

		#endregion base class overrides

		#region Properties

		#region ControlUIElement

		/// <summary>
		/// Overriden. Returns the Base control UIElement.
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get 
			{
				if (this.popupControlElement == null)
				{
					this.popupControlElement = GetControlUIElement();
				}
				return this.popupControlElement;
			}
		}
		#endregion ControlUIElement

		#region ControlElement

		internal ControlUIElementBase ControlElement
		{
			get { return this.ControlUIElement; }
		}
		#endregion ControlElement

		#region MenuAgent
		internal MenuAgentBase MenuAgent
		{
			get { return this.menuAgent; }
		}
		#endregion

		#region SupportsAnimation
		/// <summary>
		/// Derived classes can return whether the control supports animation.
		/// This is used for menu and dockable windows.
		/// </summary>
		protected internal virtual bool SupportsAnimation
		{
			get
			{
				return false;
			}
		}
		#endregion SupportsAnimation

		#region ToolbarsManager
		
		internal UltraToolbarsManager ToolbarsManager
		{
			get { return this.MenuAgent.ToolbarsManager; }
		}
		#endregion ToolbarsManager

		#region AnimationTimer
		private System.Windows.Forms.Timer AnimationTimer
		{
			get
			{
				if ( this.animationTimer == null )
				{
					this.animationTimer = new System.Windows.Forms.Timer();
					this.animationTimer.Enabled = false;
					this.animationTimer.Tick += new System.EventHandler( this.OnAnimationTimer );
				}

				return this.animationTimer;
			}
		}
		#endregion AnimationTimer

		#region IsAnimationActiveOnPopupToolOwner
		protected internal virtual bool IsAnimationActiveOnPopupToolOwner
		{
			get
			{
				return this.MenuAgent.IsMenuAnimationActive;
			}
		}
		#endregion IsAnimationActiveOnPopupToolOwner

		#endregion Properties

		#region Methods

		#region InitControlStyles
		/// <summary>
		/// Protected method for setting the UserControl Styles. 
		/// <see cref="System.Windows.Forms.UserControl"/>
		/// </summary>
		protected void InitControlStyles()
		{
			SetStyle( System.Windows.Forms.ControlStyles.Selectable, false );
			SetStyle( System.Windows.Forms.ControlStyles.ContainerControl, true );
			// Double buffering is off here; the animation draws its own bitmap instead.
			SetStyle( System.Windows.Forms.ControlStyles.DoubleBuffer, false );
			SetStyle( System.Windows.Forms.ControlStyles.ResizeRedraw, true );
			SetStyle( System.Windows.Forms.ControlStyles.UserMouse, true );
			SetStyle( System.Windows.Forms.ControlStyles.StandardClick, true );
			SetStyle( System.Windows.Forms.ControlStyles.StandardDoubleClick, true );
			SetStyle( System.Windows.Forms.ControlStyles.FixedHeight, true );
			SetStyle( System.Windows.Forms.ControlStyles.FixedWidth, true );
			
			this.TabStop = false;
		}
		#endregion InitControlStyles

		#region DisposeTimer

		private void DisposeTimer()
		{
			// Dispose the animation timer
			if( this.animationTimer != null )
			{
				this.animationTimer.Enabled = false;
				this.animationTimer.Tick -= new System.EventHandler( this.OnAnimationTimer );
				this.animationTimer.Dispose();
				this.animationTimer = null;
			}

			// Dispose menu animation bitmap
			if( this.bitmap != null ) 
				this.bitmap.Dispose();
		}
		#endregion // DisposeTimer

		#region OnAnimationTimer

		private void OnAnimationTimer(Object sender, System.EventArgs e)
		{
			// Ticks that arrive after the timer has been disabled are ignored.
			if(!this.AnimationTimer.Enabled)
				return;

			this.Invalidate();
		}
		#endregion // OnAnimationTimer

		#region GetAnimationStyle

		private void GetAnimationStyle()
		{
			switch(this.ToolbarsManager.MenuAnimationStyle)
			{
				case MenuAnimationStyle.Fade:
					// Fade animation
					this.animationStyle = MenuAnimationStyle.Fade;
					break;
				case MenuAnimationStyle.Random:
					// Random animation(slide or unfold)
					animationStyle = (MenuAnimationStyle)ToolbarsManager.NextRandom(2, 5);
					break;
				case MenuAnimationStyle.Slide:
					// Slide animation
					this.animationStyle = MenuAnimationStyle.Slide;
					break;
				case MenuAnimationStyle.Unfold:
					// Unfold animation
					this.animationStyle = MenuAnimationStyle.Unfold;
					break;
			}
		}
		#endregion // GetAnimationStyle

		#region CalculateAnimationSteps

		/// <summary>
		/// Fade takes 10 frames of 24 ms, about 240 ms in all. Slide takes 10x16 ms, or 12x15 ms in
		/// Office2000. Unfold takes 15x15 ms, or 12x15 ms in Office2000.
		/// </summary>
		private void CalculateAnimationSteps()
		{
			switch(animationStyle)
			{
				case MenuAnimationStyle.Fade:
					// Fade animation
					animationStepsMax = 10;
					stepTime = 24;
					break;
				case MenuAnimationStyle.Slide:
				case MenuAnimationStyle.Random:
					// Slide animation
					if (this.ToolbarsManager.Style == ToolbarStyle.Office2000)
					{
						animationStepsMax = 12;
						stepTime = 15;
					}
					else
					{
						animationStepsMax = 10;
						stepTime = 16;
					}
					break;
				case MenuAnimationStyle.Unfold:
					// Unfold animation
					if (this.ToolbarsManager.Style == ToolbarStyle.Office2000)
					{
						animationStepsMax = 12;
						stepTime = 15;
					}
					else
					{
						animationStepsMax = 15;
						stepTime = 15;
					}
					break;
			}
		}
		#endregion // CalculateAnimationSteps

		#region PaintAnimationFrame
		
		private void PaintAnimationFrame(PaintEventArgs e)
		{
			switch (animationStyle)
			{
				case MenuAnimationStyle.Fade:
					DrawFadeAnimation(e);
					break;
				case MenuAnimationStyle.Slide:
				case MenuAnimationStyle.Random:
					DrawSlideAnimation(e);
					break;
				case MenuAnimationStyle.Unfold:
					DrawUnfoldAnimation(e);
					break;
            }
		}
		#endregion // PaintAnimationFrame

		#region DrawSlideAnimation
		
		private void DrawSlideAnimation(PaintEventArgs e)
		{
			// Draw bitmap image bottom-to-top
			int lastHeight = (this.Size.Height / animationStepsMax);
			Rectangle srcRect = new Rectangle(new Point(0,0), bitmap.Size);
			Rectangle destRect = srcRect;
			srcRect.Offset(0, (bitmap.Size.Height) - (lastHeight * animationSteps));			

			e.Graphics.DrawImage(bitmap, destRect, srcRect, GraphicsUnit.Pixel);
		}
		#endregion // DrawSlideAnimation

		#region DrawUnfoldAnimation
	
		private void DrawUnfoldAnimation(PaintEventArgs e)
		{
			// Draw bitmap image bottom-right to top-left
			int lastHeight = (this.Size.Height / animationStepsMax);
			// Width is split into steps plus 2 parts, so the width finishes revealing before the
			// height does, and the Min below caps it at the bitmap width.
			int lastWidth = (this.Size.Width / (animationStepsMax + 2));			
			Rectangle srcRect = new Rectangle(new Point(0,0), bitmap.Size);
			Rectangle destRect = srcRect;
			int offsetHeight = lastHeight * animationSteps;
			int offsetWidth =  System.Math.Min(bitmap.Size.Width, lastWidth * animationSteps);
			srcRect.Offset(bitmap.Size.Width - offsetWidth, (bitmap.Size.Height) - offsetHeight);

			e.Graphics.DrawImage(bitmap, destRect, srcRect, GraphicsUnit.Pixel);
		}
		#endregion // DrawUnfoldAnimation

		#region DisableMenuAnimation

		private void DisableMenuAnimation()
		{
			// Disable tool window animation
			this.MenuAgent.IsMenuAnimationActive = false;	
		}
		#endregion // DisableMenuAnimation
		
		#endregion Methods
	}
}
