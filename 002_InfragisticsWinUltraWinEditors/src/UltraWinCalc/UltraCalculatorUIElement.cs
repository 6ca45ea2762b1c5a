#region Using directives

using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

#endregion //Using directives

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
	#region UltraCalculatorUIElement

	/// <summary>
	/// The main element of an <see cref="UltraCalculator"/>: the display with the memory
	/// indicator, the Backspace, CE and C row, then a grid of four rows: the memory column (when
	/// <see cref="UltraCalculator.ShowMemoryButtons"/>), the digits and operators, and the custom
	/// buttons (when <see cref="UltraCalculator.ShowCustomButtons"/>).
	/// </summary>
	public class UltraCalculatorUIElement : ControlUIElementBase
	{
		#region Layout

		private const int PADDING = 4;
		private const int GAP = 3;
		private const int ROWS = 4;

		// The standard layout, row by row; a button whose key is not here is a custom button.
		private static readonly string[] memoryColumn = new string[] { "MC", "MR", "MS", "M+" };
		private static readonly string[,] mainGrid = new string[,]
		{
			{ "7", "8", "9", "/", "sqrt" },
			{ "4", "5", "6", "*", "%" },
			{ "1", "2", "3", "-", "1/x" },
			{ "0", "+/-", ".", "+", "=" },
		};
		private static readonly string[] topRow = new string[] { "Backspace", "CE", "C" };

		#endregion //Layout

		#region Private Members

		private CalculatorDisplayUIElement textElement = null;
		private CalculatorDisplayUIElement memoryElement = null;
		private Hashtable buttonElements = new Hashtable();

		#endregion //Private Members

		#region Constructor

		/// <summary>
		/// Creates the main element of the calculator.
		/// </summary>
		/// <param name="calculator">The calculator.</param>
		public UltraCalculatorUIElement( UltraCalculator calculator ) : base( calculator, calculator )
		{
			this.textElement = new CalculatorDisplayUIElement( this, "0." );
			this.memoryElement = new CalculatorDisplayUIElement( this, "" );
			this.memoryElement.TextHAlign = HAlign.Center;
		}

		#endregion //Constructor

		#region Properties

		internal UltraCalculator Calculator
		{
			get { return this.Control as UltraCalculator; }
		}

		/// <summary>
		/// The display of the calculator; its text is the calculator's <see cref="UltraCalculator.Text"/>.
		/// </summary>
		public TextUIElement TextElement
		{
			get { return this.textElement; }
		}

		/// <summary>
		/// The border of the calculator: its <see cref="UltraCalculator.BorderStyle"/>; the default is
		/// none inside a drop-down, inset otherwise.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				UIElementBorderStyle borderStyle = this.Calculator.BorderStyle;

				if ( UIElementBorderStyle.Default == borderStyle )
					return null == this.Calculator.UltraCalculatorDropDown ? UIElementBorderStyle.Inset : UIElementBorderStyle.None;

				return borderStyle;
			}
		}

		#endregion //Properties

		#region InitAppearance

		/// <summary>
		/// Resolves the appearance of the calculator's background from its Appearance.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.Calculator.ResolveAppearance( ref appearance, ref requestedProps );

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		#endregion //InitAppearance

		#region PositionChildElements

		/// <summary>
		/// Lays out the display, the memory indicator and the visible buttons.
		/// </summary>
		protected override void PositionChildElements()
		{
			UltraCalculator calculator = this.Calculator;

			this.ChildElements.Clear();

			Rectangle rect = this.RectInsideBorders;
			rect.Inflate( -PADDING, -PADDING );

			// the custom buttons: the visible buttons that are not in the standard layout
			ArrayList customButtons = new ArrayList();

			if ( calculator.ShowCustomButtons )
			{
				for ( int i = 0; i < calculator.Buttons.Count; i++ )
				{
					CalculatorButton button = calculator.Buttons[ i ];

					if ( button.Visible && !IsStandardKey( button.Key ) )
						customButtons.Add( button );
				}
			}

			int memoryColumns = calculator.ShowMemoryButtons ? 1 : 0;
			int customColumns = ( customButtons.Count + ROWS - 1 ) / ROWS;
			int columns = memoryColumns + mainGrid.GetLength( 1 ) + customColumns;

			// the display row, the top row and the grid share the height; the display gets a
			// little more room than a button row
			int rowHeight = Math.Max( 1, ( rect.Height - 6 * GAP ) * 2 / 13 );
			int displayHeight = rect.Height - 5 * rowHeight - 6 * GAP;
			int columnWidth = Math.Max( 1, ( rect.Width - ( columns - 1 ) * GAP - ( memoryColumns * GAP ) ) / columns );

			// display, with the memory indicator at its left below the memory column
			Rectangle displayRect = new Rectangle( rect.Left, rect.Top, rect.Width, displayHeight );
			this.textElement.Rect = displayRect;
			this.ChildElements.Add( this.textElement );

			int mainLeft = rect.Left + memoryColumns * ( columnWidth + 2 * GAP );
			int mainWidth = mainGrid.GetLength( 1 ) * columnWidth + ( mainGrid.GetLength( 1 ) - 1 ) * GAP;
			int top = displayRect.Bottom + 2 * GAP;

			this.memoryElement.Text = calculator.GetMemoryDisplayText();

			if ( memoryColumns > 0 )
			{
				this.memoryElement.Rect = new Rectangle( rect.Left, top, columnWidth, rowHeight );
				this.ChildElements.Add( this.memoryElement );
			}

			// Backspace, CE and C share the width of the main grid
			int topWidth = ( mainWidth - ( topRow.Length - 1 ) * GAP ) / topRow.Length;
			for ( int i = 0; i < topRow.Length; i++ )
				this.AddButton( topRow[ i ], new Rectangle( mainLeft + i * ( topWidth + GAP ), top, topWidth, rowHeight ) );

			int gridTop = top + rowHeight + GAP;

			for ( int row = 0; row < ROWS; row++ )
			{
				int y = gridTop + row * ( rowHeight + GAP );

				if ( memoryColumns > 0 )
					this.AddButton( memoryColumn[ row ], new Rectangle( rect.Left, y, columnWidth, rowHeight ) );

				for ( int column = 0; column < mainGrid.GetLength( 1 ); column++ )
					this.AddButton( mainGrid[ row, column ], new Rectangle( mainLeft + column * ( columnWidth + GAP ), y, columnWidth, rowHeight ) );
			}

			// custom buttons, column by column, at the right of the main grid
			for ( int i = 0; i < customButtons.Count; i++ )
			{
				int x = mainLeft + mainWidth + GAP + ( i / ROWS ) * ( columnWidth + GAP );
				int y = gridTop + ( i % ROWS ) * ( rowHeight + GAP );

				this.AddButtonElement( (CalculatorButton)customButtons[ i ], new Rectangle( x, y, columnWidth, rowHeight ) );
			}
		}

		private static bool IsStandardKey( string key )
		{
			if ( Array.IndexOf( memoryColumn, key ) >= 0 || Array.IndexOf( topRow, key ) >= 0 )
				return true;

			foreach ( string standardKey in mainGrid )
			{
				if ( standardKey == key )
					return true;
			}

			return false;
		}

		// Adds the element of the first visible button with the key, if there is one.
		private void AddButton( string key, Rectangle rect )
		{
			CalculatorButtonCollection buttons = this.Calculator.Buttons;

			for ( int i = 0; i < buttons.Count; i++ )
			{
				if ( buttons[ i ].Key == key )
				{
					if ( buttons[ i ].Visible )
						this.AddButtonElement( buttons[ i ], rect );

					return;
				}
			}
		}

		private void AddButtonElement( CalculatorButton button, Rectangle rect )
		{
			CalculatorButtonUIElement element = this.buttonElements[ button ] as CalculatorButtonUIElement;

			if ( null == element )
			{
				element = new CalculatorButtonUIElement( this, button );
				this.buttonElements[ button ] = element;
			}

			element.Text = button.Text;
			element.Rect = rect;

			this.ChildElements.Add( element );
		}

		#endregion //PositionChildElements
	}

	#endregion //UltraCalculatorUIElement

	#region CalculatorDisplayUIElement

	/// <summary>
	/// The display and the memory indicator of a calculator, drawn with its EditAppearance.
	/// </summary>
	internal class CalculatorDisplayUIElement : TextUIElement
	{
		internal CalculatorDisplayUIElement( UltraCalculatorUIElement parent, string text ) : base( parent, text )
		{
			this.BorderStyle = UIElementBorderStyle.Inset;
			this.TextVAlign = VAlign.Middle;
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			base.InitAppearance( ref appearance, ref requestedProps );

			( (UltraCalculatorUIElement)this.Parent ).Calculator.ResolveEditAppearance( ref appearance, ref requestedProps );
		}
	}

	#endregion //CalculatorDisplayUIElement

	#region CalculatorButtonUIElement

	/// <summary>
	/// A button of a calculator: a click pushes it through the calculator.
	/// </summary>
	internal class CalculatorButtonUIElement : ButtonUIElement
	{
		private CalculatorButton button;

		internal CalculatorButtonUIElement( UltraCalculatorUIElement parent, CalculatorButton button ) : base( parent )
		{
			this.button = button;

			// the base raises ElementClick for a click of the left button
			this.ElementClick += new UIElementEventHandler( this.OnElementClick );
		}

		private UltraCalculator Calculator
		{
			get { return ( (UltraCalculatorUIElement)this.Parent ).Calculator; }
		}

		/// <summary>
		/// The hot tracking appearance while the mouse is over the button, then the button
		/// appearance, then the colour of the button's caption.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( this.IsMouseOver )
				this.Calculator.ResolveHotTrackingAppearance( ref appearance, ref requestedProps );

			this.Calculator.ResolveButtonAppearance( ref appearance, ref requestedProps );

			if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) &&
				!this.button.ForeColor.IsEmpty )
			{
				appearance.ForeColor = this.button.ForeColor;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		// Pushes the button through the calculator.
		private void OnElementClick( object sender, UIElementEventArgs e )
		{
			this.Calculator.PushCalculatorButton( this.button );
		}
	}

	#endregion //CalculatorButtonUIElement
}
