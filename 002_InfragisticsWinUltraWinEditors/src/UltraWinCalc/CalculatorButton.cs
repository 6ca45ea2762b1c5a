#region Using directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

#endregion //Using directives

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
	#region CalculatorButton

	/// <summary>
	/// A button of a calculator: its <b>Key</b> is what the <see cref="CalculatorEngine"/>
	/// processes ("7", "+", "sqrt", "MS"...), its <see cref="Type"/> how it processes it, its
	/// <see cref="Text"/> the caption shown, and <see cref="KeyCode"/> and
	/// <see cref="KeyCodeAlternate"/> the keyboard keys that push it.
	/// </summary>
	public class CalculatorButton : KeyedSubObjectBase
	{
		#region Default buttons

		/// <summary>
		/// The buttons of a new calculator, in the order <see cref="UltraCalculator"/> adds them:
		/// memory keys, operators and digits 7 to 6 with +/-, the decimal point, digits 1 to 0,
		/// sqrt, % and 1/x, then = and the eight custom buttons, then Backspace, CE and C. The
		/// label is the button's key.
		/// </summary>
		private static readonly CalculatorButtonWithKeys[] defaultButtons = new CalculatorButtonWithKeys[]
		{
			new CalculatorButtonWithKeys( Keys.Control | Keys.L,	Keys.None,		"MC",	CalculatorButtonType.ActionButton,		Color.Red ),
			new CalculatorButtonWithKeys( Keys.Control | Keys.R,	Keys.None,		"MR",	CalculatorButtonType.ActionButton,		Color.Red ),
			new CalculatorButtonWithKeys( Keys.Control | Keys.M,	Keys.None,		"MS",	CalculatorButtonType.ActionButton,		Color.Red ),
			new CalculatorButtonWithKeys( Keys.Control | Keys.P,	Keys.None,		"M+",	CalculatorButtonType.ActionButton,		Color.Red ),
			new CalculatorButtonWithKeys( Keys.Divide,				Keys.OemQuestion,				"/",	CalculatorButtonType.Operator,	Color.Red ),
			new CalculatorButtonWithKeys( Keys.Multiply,			Keys.Shift | Keys.D8,			"*",	CalculatorButtonType.Operator,	Color.Red ),
			new CalculatorButtonWithKeys( Keys.Subtract,			Keys.OemMinus,					"-",	CalculatorButtonType.Operator,	Color.Red ),
			new CalculatorButtonWithKeys( Keys.Add,					Keys.Shift | Keys.Oemplus,		"+",	CalculatorButtonType.Operator,	Color.Red ),
			new CalculatorButtonWithKeys( Keys.D7,					Keys.NumPad7,	"7",	CalculatorButtonType.Numeric,			Color.Blue ),
			new CalculatorButtonWithKeys( Keys.D8,					Keys.NumPad8,	"8",	CalculatorButtonType.Numeric,			Color.Blue ),
			new CalculatorButtonWithKeys( Keys.D9,					Keys.NumPad9,	"9",	CalculatorButtonType.Numeric,			Color.Blue ),
			new CalculatorButtonWithKeys( Keys.D4,					Keys.NumPad4,	"4",	CalculatorButtonType.Numeric,			Color.Blue ),
			new CalculatorButtonWithKeys( Keys.D5,					Keys.NumPad5,	"5",	CalculatorButtonType.Numeric,			Color.Blue ),
			new CalculatorButtonWithKeys( Keys.D6,					Keys.NumPad6,	"6",	CalculatorButtonType.Numeric,			Color.Blue ),
			new CalculatorButtonWithKeys( Keys.F9,					Keys.None,		"+/-",	CalculatorButtonType.OperatorImmediateAction,	Color.Blue ),
			new CalculatorButtonWithKeys( Keys.Decimal,				Keys.OemPeriod,	".",	CalculatorButtonType.Numeric,			Color.Blue ),
			new CalculatorButtonWithKeys( Keys.D1,					Keys.NumPad1,	"1",	CalculatorButtonType.Numeric,			Color.Blue ),
			new CalculatorButtonWithKeys( Keys.D2,					Keys.NumPad2,	"2",	CalculatorButtonType.Numeric,			Color.Blue ),
			new CalculatorButtonWithKeys( Keys.D3,					Keys.NumPad3,	"3",	CalculatorButtonType.Numeric,			Color.Blue ),
			new CalculatorButtonWithKeys( Keys.D0,					Keys.NumPad0,	"0",	CalculatorButtonType.Numeric,			Color.Blue ),
			new CalculatorButtonWithKeys( Keys.Shift | Keys.D2,		Keys.None,		"sqrt",	CalculatorButtonType.OperatorImmediateAction,	Color.Blue ),
			new CalculatorButtonWithKeys( Keys.Shift | Keys.D5,		Keys.None,		"%",	CalculatorButtonType.OperatorPerformImmediateThenPendingCalculations,	Color.Blue ),
			new CalculatorButtonWithKeys( Keys.R,					Keys.None,		"1/x",	CalculatorButtonType.OperatorImmediateAction,	Color.Blue ),
			new CalculatorButtonWithKeys( Keys.Enter,				Keys.Oemplus,	"=",	CalculatorButtonType.OperatorPerformPendingCalculations,	Color.Red ),
			new CalculatorButtonWithKeys( Keys.None,				Keys.None,		"Custom1",	CalculatorButtonType.ActionButton,	Color.Empty ),
			new CalculatorButtonWithKeys( Keys.None,				Keys.None,		"Custom2",	CalculatorButtonType.ActionButton,	Color.Empty ),
			new CalculatorButtonWithKeys( Keys.None,				Keys.None,		"Custom3",	CalculatorButtonType.ActionButton,	Color.Empty ),
			new CalculatorButtonWithKeys( Keys.None,				Keys.None,		"Custom4",	CalculatorButtonType.ActionButton,	Color.Empty ),
			new CalculatorButtonWithKeys( Keys.None,				Keys.None,		"Custom5",	CalculatorButtonType.ActionButton,	Color.Empty ),
			new CalculatorButtonWithKeys( Keys.None,				Keys.None,		"Custom6",	CalculatorButtonType.ActionButton,	Color.Empty ),
			new CalculatorButtonWithKeys( Keys.None,				Keys.None,		"Custom7",	CalculatorButtonType.ActionButton,	Color.Empty ),
			new CalculatorButtonWithKeys( Keys.None,				Keys.None,		"Custom8",	CalculatorButtonType.ActionButton,	Color.Empty ),
			new CalculatorButtonWithKeys( Keys.Back,				Keys.None,		"Backspace",	CalculatorButtonType.ActionButton,	Color.Red ),
			new CalculatorButtonWithKeys( Keys.Delete,				Keys.None,		"CE",	CalculatorButtonType.ActionButton,		Color.Red ),
			new CalculatorButtonWithKeys( Keys.Escape,				Keys.None,		"C",	CalculatorButtonType.ActionButton,		Color.Red ),
		};

		/// <summary>
		/// Returns a new button made from the default button at the given index.
		/// </summary>
		internal static CalculatorButton GetDefault( int index )
		{
			CalculatorButtonWithKeys entry = defaultButtons[ index ];

			CalculatorButton button = new CalculatorButton( entry.text, entry.text, entry.type, entry.keyCode, entry.secondaryKeyCode );
			button.foreColor = entry.foreColor;

			return button;
		}

		#endregion //Default buttons

		#region Private Members

		private CalculatorButtonType type;
		private string text;
		private Keys keyCode = Keys.None;
		private Keys keyCodeAlternate = Keys.None;
		private Color foreColor = Color.Empty;
		private bool visible = true;

		#endregion //Private Members

		#region Constructors

		/// <summary>
		/// Creates a button with the given key and type; its caption is its key.
		/// </summary>
		/// <param name="key">What the calculator engine processes for this button.</param>
		/// <param name="type">How the engine processes it.</param>
		public CalculatorButton( string key, CalculatorButtonType type ) : base( key )
		{
			this.text = key;
			this.type = type;
		}

		/// <summary>
		/// Creates a button with its caption and keyboard keys.
		/// </summary>
		/// <param name="key">What the calculator engine processes for this button.</param>
		/// <param name="text">The caption shown on the button.</param>
		/// <param name="type">How the engine processes it.</param>
		/// <param name="keyCode">The key that pushes the button.</param>
		/// <param name="keyCodeAlternate">A second key that pushes the button.</param>
		public CalculatorButton( string key, string text, CalculatorButtonType type, Keys keyCode, Keys keyCodeAlternate ) : base( key )
		{
			this.text = text;
			this.type = type;
			this.keyCode = keyCode;
			this.keyCodeAlternate = keyCodeAlternate;
		}

		#endregion //Constructors

		#region Properties

		/// <summary>
		/// How the calculator engine processes the button.
		/// </summary>
		public CalculatorButtonType Type
		{
			get { return this.type; }
		}

		/// <summary>
		/// Gets or sets the caption shown on the button.
		/// </summary>
		[LocalizedDescription("LD_CalculatorButton_P_Text")]
		[LocalizedCategory("LC_Appearance")]
		public string Text
		{
			get { return this.text; }
			set
			{
				if ( value != this.text )
				{
					this.text = value;
					this.NotifyPropChange( PropertyID.Buttons );
				}
			}
		}

		/// <summary>
		/// Gets or sets whether the button is shown on the calculator.
		/// </summary>
		[LocalizedDescription("LD_CalculatorButton_P_Visible")]
		[LocalizedCategory("LC_Appearance")]
		public bool Visible
		{
			get { return this.visible; }
			set
			{
				if ( value != this.visible )
				{
					this.visible = value;
					this.NotifyPropChange( PropertyID.Buttons );
				}
			}
		}

		/// <summary>
		/// Gets the key that pushes the button.
		/// </summary>
		public Keys KeyCode
		{
			get { return this.keyCode; }
		}

		/// <summary>
		/// Gets the second key that pushes the button.
		/// </summary>
		public Keys KeyCodeAlternate
		{
			get { return this.keyCodeAlternate; }
		}

		/// <summary>
		/// The colour of the caption; Color.Empty leaves it to the appearances.
		/// </summary>
		internal Color ForeColor
		{
			get { return this.foreColor; }
		}

		#endregion //Properties
	}

	#endregion //CalculatorButton

	#region CalculatorButtonCollection

	/// <summary>
	/// The buttons of an <see cref="UltraCalculator"/>. A change to a button is passed on with the
	/// collection as its source.
	/// </summary>
	public class CalculatorButtonCollection : KeyedSubObjectsCollectionBase
	{
		/// <summary>
		/// Creates the collection of the buttons of the calculator.
		/// </summary>
		/// <param name="calculator">The calculator the buttons belong to.</param>
		public CalculatorButtonCollection( UltraCalculator calculator )
		{
		}

		/// <summary>
		/// Returns the button at the index.
		/// </summary>
		public CalculatorButton this[ int index ]
		{
			get { return (CalculatorButton)this.GetItem( index ); }
		}

		/// <summary>
		/// Adds a button made from its parts.
		/// </summary>
		internal CalculatorButton AddButtonInner( string key, string text, bool visible, CalculatorButtonType type, Keys keyCode, Keys keyCodeAlternate )
		{
			return this.AddDefaultButtonInner( new CalculatorButton( key, text, type, keyCode, keyCodeAlternate ), visible );
		}

		/// <summary>
		/// Adds the button.
		/// </summary>
		internal CalculatorButton AddDefaultButtonInner( CalculatorButton button, bool visible )
		{
			button.Visible = visible;

			this.InternalAdd( button );
			button.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			this.NotifyPropChange( PropertyID.Buttons );

			return button;
		}

		/// <summary>
		/// Passes the change of a button on, with the collection as its source.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			this.NotifyPropChange( PropertyID.Buttons, propChange );
		}
	}

	#endregion //CalculatorButtonCollection
}
