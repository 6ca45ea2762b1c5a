using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Infragistics.Win {
	/// <summary>
	/// The spin button UI Element
	/// </summary>
	public class SpinButtonUIElement
		: UIElement
	{
		private SpinScrollButtonUIElement incrementSpinButton = null;
		private SpinScrollButtonUIElement decrementSpinButton = null;
		private Orientation orientation;
		private int autoRepeatDelay;
		private int initialDelay;
		private UIElementEventHandler elementClickHandler = null;

		/// <summary>
		/// Constructor for SpinButtonUIElement. Automatically adds required buttons to 
		/// ChildElements collection.
		/// </summary>
		/// <param name="parent">Parent for this uielement</param>
		/// <param name="orientation">Orientation of the spin button</param>
		/// <param name="autoRepeatDelay">The delay between repeated events while a button is held down</param>
		/// <param name="initialDelay">The delay before a held button starts repeating</param>
		public SpinButtonUIElement(Orientation orientation, UIElement parent, int autoRepeatDelay, int initialDelay) 
			: base(parent) 
		{
			this.orientation = orientation;
			this.initialDelay = initialDelay;
			this.autoRepeatDelay = autoRepeatDelay;

			this.ResetSpinButtons();
		}
		/// <summary>
		/// The spin button that represents the top or right button depending on the orientation.
		/// </summary>
		protected SpinScrollButtonUIElement IncrementSpinButton
		{ 
			get 
			{
				return this.incrementSpinButton;
			}
		}
		/// <summary>
		/// The spin button that represents the bottom or left button depending on the orientation.
		/// </summary>
		protected SpinScrollButtonUIElement DecrementSpinButton
		{ 
			get 
			{
				return this.decrementSpinButton;
			}
		}
		/// <summary>
		/// The orientation of the spin button.
		/// </summary>
		protected Orientation Orientation 
		{ 
			get { return this.orientation; } 
			set 
			{ 
				if ( this.orientation == value )
					return;
				
				this.orientation = value;
				this.ResetSpinButtons(); 
			} 
		}
		/// <summary>
		/// Resets the spin buttons based on the orientation.
		/// </summary>
		protected void ResetSpinButtons( )
		{
			// The old buttons are unhooked before disposal so that the cached handler does not
			// keep them alive or fire twice.
			if (null != this.decrementSpinButton)
			{
				this.decrementSpinButton.ElementClick -= this.ElementClickHandler;
				this.decrementSpinButton.Dispose( );
			}

			if (null != this.incrementSpinButton)
			{
				this.incrementSpinButton.ElementClick -= this.ElementClickHandler;
				this.incrementSpinButton.Dispose( );
			}

			if (orientation == Orientation.Vertical)
			{
				this.incrementSpinButton = new SpinScrollButtonUIElement(this, ScrollButton.Up, this.autoRepeatDelay, this.initialDelay);
				this.decrementSpinButton = new SpinScrollButtonUIElement(this, ScrollButton.Down, this.autoRepeatDelay, this.initialDelay);
			}
			else
			{
				this.incrementSpinButton = new SpinScrollButtonUIElement(this, ScrollButton.Right, this.autoRepeatDelay, this.initialDelay);
				this.decrementSpinButton = new SpinScrollButtonUIElement(this, ScrollButton.Left, this.autoRepeatDelay, this.initialDelay);
			}

			// Enabled is computed once here so that the new buttons reflect CanSpin before the
			// first layout.
			this.incrementSpinButton.Enabled = this.CanSpin(incrementSpinButton.Direction);
			this.decrementSpinButton.Enabled = this.CanSpin(decrementSpinButton.Direction);

			this.incrementSpinButton.ElementClick += this.ElementClickHandler;
			this.decrementSpinButton.ElementClick += this.ElementClickHandler;
		}
		/// <summary>
		/// Intializes the appearance of the spin button iself.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedPropFlags"></param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags)
		{
			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) && 
				(requestedPropFlags & AppearancePropFlags.BackColor) != 0 )
			{
				appearance.BackColor = SystemColors.Control;
				requestedPropFlags &= ~AppearancePropFlags.BackColor;
			}

			if ( !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) && 
				(requestedPropFlags & AppearancePropFlags.ForeColor) != 0 )
			{
				appearance.ForeColor = SystemColors.ControlText;
				requestedPropFlags &= ~AppearancePropFlags.ForeColor;
			}
		}
		/// <summary>
		/// Perfroms the layout of the scroll buttons within the spin button itself.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Children are cleared and re-added on every layout because ResetSpinButtons may have
			// replaced both button instances.
			this.ChildElements.Clear();

			Rectangle rect = this.RectInsideBorders;
			if (this.orientation == Orientation.Vertical)
			{
				// In vertical orientation the increment button is on top and gets the smaller
				// half. The lower button absorbs the odd pixel. A height of 11 gives 5 on top and
				// 6 below, starting at Y+6. That leaves one row of the 11 unused between the two
				// buttons.
				int greaterHalf = rect.Height / 2;
				this.incrementSpinButton.Rect = new Rectangle(rect.Location.X, rect.Location.Y, rect.Width, greaterHalf);
					
				int remainder = rect.Height % 2;
				greaterHalf += remainder;
				rect.Height -= greaterHalf;
				rect.Y += greaterHalf;
				this.decrementSpinButton.Rect = rect;
			}
			else
			{
				// In horizontal orientation the decrement button is on the left. A width of 9
				// gives decrement 4 and increment 4 starting at X+5, so one column is unused
				// between them.
				int greaterHalf = rect.Width / 2;
				this.decrementSpinButton.Rect = new Rectangle(rect.Location.X, rect.Location.Y, greaterHalf, rect.Height);
					
				int remainder = rect.Width % 2;
				greaterHalf += remainder;
				rect.Width -= greaterHalf;
				rect.X += greaterHalf;
				this.incrementSpinButton.Rect = rect;
			}

			// Enabled is re-evaluated on every layout so that overrides of CanSpin that depend on
			// the current value are reflected.
			this.decrementSpinButton.Enabled = this.CanSpin(this.decrementSpinButton.Direction);
			this.incrementSpinButton.Enabled = this.CanSpin(this.incrementSpinButton.Direction);

			this.ChildElements.Add(this.incrementSpinButton);
			this.ChildElements.Add(this.decrementSpinButton);
		}
		
		private UIElementEventHandler ElementClickHandler 
		{
			get 
			{
				// One cached delegate instance is used so that -= removes exactly the handler that
				// += added.
				if ( this.elementClickHandler == null )
					this.elementClickHandler = new UIElementEventHandler(this.OnSpinButtonClick);

				return this.elementClickHandler;
			}
		}
		/// <summary>
		/// Handles the ElementClick event for the spin buttons.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnSpinButtonClick(object sender, UIElementEventArgs e )
		{
			SpinScrollButtonUIElement button = e.Element as SpinScrollButtonUIElement;

			if ( null == button )
				return;

			this.SpinButtonClick(button.Direction );
			// After the derived class applies the spin, both buttons are re-enabled or disabled,
			// since reaching a limit can change either one.
			this.decrementSpinButton.Enabled = this.CanSpin(this.decrementSpinButton.Direction);
			this.incrementSpinButton.Enabled = this.CanSpin(this.incrementSpinButton.Direction);
		}
		/// <summary>
		/// Called when either of the spin buttons is clicked.
		/// </summary>
		/// <param name="direction"></param>
		protected virtual void SpinButtonClick( ScrollButton direction )
		{
			// override spinning function to compute new value
		}
		/// <summary>
		/// Returns if the spin button for the given direction of the button is enabled or not.
		/// </summary>
		/// <param name="direction"></param>
		/// <returns></returns>
		protected virtual bool CanSpin( ScrollButton direction )
		{
			// The default allows spinning in both directions. Derived classes override this to
			// disable a button at a limit.
			return true;
		}
		/// <summary>
		/// Returns the button style used by the spin buttons
		/// </summary>
		protected internal virtual UIElementButtonStyle ButtonStyle
		{
			get { return UIElementButtonStyle.Button; }
		}
	}
}
