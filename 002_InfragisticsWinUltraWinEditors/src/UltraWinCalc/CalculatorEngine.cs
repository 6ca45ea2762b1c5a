using System;
using System.Collections;
using System.Globalization;

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
#region All Doc Comments
/// <summary>
/// Component that handles the raw calculations for the UltraCalculatorManager.
/// </summary>
/// <remarks>
/// <para class='body'>This component can also be used to create a standalone calculator. <b>DigitGrouping</b>, <b>DisplayValue</b>, and <b>DisplayString</b> are members specific to the <b>CalculatorEngine</b>.</para>
/// <para/>
/// <para class='body'>The calculator engine uses a stack as the fundamental  for the calculations.  Buttons are stored in a 
/// list and can be one of four basic types: operator, action, numeric, or immediate action.
/// </para>
/// <para/>
/// <para class='body'>Operator buttons can be one of three kinds: operator, pending action operator, or immediate action operator.
/// For example, the "*" button is a basic operator which tells the stack to wait for another number before doing anything. The 
/// "=" button is a pending action operator because it will perform any calculations between the prvious operator if there are any.
/// This means if the stack had off 2, *, 2 and a pending action operator was pushed, it would perform a multiplication with the 2 and the 2.
/// The "1/x" button is an example of an immediate action operator since it simply performs an action on the current value without waiting for another number. 
/// It is called an operator since it occurs within a function.
/// </para>
/// <para/>
/// <para class='body'>There are two approaches to using a CalculatorEngine. One approach is to use it as part of an <b>UltraCalculatorManager</b>.
/// In this case, the UltraCalculatorManager will create a private instance of the Calculator engine that is completely
/// handled internally.</para>
/// <para/>
/// <para class='body'>However, you can also create a standalone calculator by creating an instance of CalculatorEngine.
/// The calculator button types above are used in this case (see the notes below for specific button types and there use in calculations).</para>
/// <para/>
/// <para class='body'><b>DisplayString</b> and <b>DisplayValue</b> have been added to give the calculator engine a more polymorphic feel. The DisplayString property allows the retrieval of the display string that would appear on a calculator since it contains all the same functionality. That is to say all action buttons are added to it and all errors that have occurred are set to it. The DisplayValue is used to retrieve the currently selected value in the stack and convert it to a decimal.  These two items are put in the calculator engine because it allows the user to create a standalone calculator without 
/// having to write these functions themselves.</para>
/// <para/>
/// <para class='body'>The last part of a standalone calculator is to specify what action is taking place when a certain button is pressed. This
/// is accomplished by calling PushButton() and specifying the CalculatorButton that was pressed.
/// This goes on in a loop for each button that is pressed.</para>
/// <para/>
/// <para class='body'>Below are the outcomes for each button type:</para>
/// <list type="bullet">
/// <item><description>1. Immediate action - (actions that affect all the buttons)</description></item>
/// <item><description> a) clear entry - clears the currently selected button's value and makes it display 0</description></item>
/// <item><description> b) back space - eliminates the last character of the currently selected button's value</description></item>
/// <item><description> c) clear all - clears all processed and unprocessed buttons on the stack and allows you to continue with calcuations </description></item>
/// <item><description> d) memory add - adds the currently selected button's value to the memory value </description></item>
/// <item><description> e) memory clear - clears the memory value </description></item>
/// <item><description> f) memory recall - sets the currently selected button's value to what is stored in the memory value </description></item>
/// <item><description> g) memory store - sets the memory value to whatever is in the currently selected button's value</description></item>
///</list>
/// <list type="bullet">
/// <item><description>2. Operators - used in all actual calculations</description></item>
/// <item><description> a) standard operators - +, -, *, /: these will wait to process the currently selected button's value until another button is pressed</description></item>
/// <item><description> b) immediate action operators - for instance sqrt, +/-, 1/x: these are operators that cause an action to occur on the currently selected button's value 
/// instantly without waiting for another button to be pressed</description></item>
/// <item><description> c) pending action operator - the = button: causes the calculations to be performed, will process the bottom item and the currently selected 
/// button and set the currently selected button's value to the result of the calculation </description></item>
///</list>
/// <list type="bullet">
/// <item><description> 3. Numeric - this is the actual selecting of a number button</description></item>
/// <item><description> a) When a numeric button is added to the stack even if it contains multiple digits, etc. this button is selected and is the 
/// only one displayed (though the actual calculations are performed in the background) </description></item>
/// <item><description> b) All new numeric buttons that are pushed onto the stack by pressing a numeric button have their values added to the currently 
/// selected button's value or replace one another. This allows an actual calculator to be created since you usually have the impression 
/// that a new button is selected and is no longer part of its old value</description></item>
/// </list>
/// </remarks>
#endregion //All Doc Comments
public class CalculatorEngine
{
	#region Variables

	private string decimalSymbol = ".";
	private bool autoDetectDecimalSymbol = true;
	private string groupSymbol = ",";
	private bool autoDetectGroupSymbol = true;
	private int groupSize = 3;
	private ArrayList buttonArrayList = null;
	private bool dirty = false;
	private bool digitGrouping = true;
	/// <summary>
	/// Remembered operator and operand from the last "=" so a repeated "=" can replay them; they
	/// are cleared whenever any other operator is pressed.
	/// </summary>
	private CalculatorButton lastPendingOperator = new CalculatorButton("", CalculatorButtonType.Operator);
	private CalculatorButton lastPendingCurrentValue = new CalculatorButton("", CalculatorButtonType.Numeric);
	private bool customCalcErr = false;
	private string customCalcErrMsg = "";
	/// <summary>
	/// An empty Key means memory holds nothing; HasMemoryValue and MemoryAdd both rely on that.
	/// </summary>
	private CalculatorButton memoryButton = new CalculatorButton("", CalculatorButtonType.Numeric);
	
	#endregion

	#region Constructor

	/// <summary>
	/// Initializes a new instance of CalculatorEngine
	/// </summary>
	public CalculatorEngine()
	{
	}

	#endregion Constructor

	#region Properties

	/// <summary>
	/// Gets or sets the symbol to use for the group separator.
	/// </summary>
	public string GroupSymbol
	{
		get
		{
			// Uses the currency group separator of the current culture, not the number one, so it
			// follows whatever culture the calling thread has at read time.
			return this.autoDetectGroupSymbol ? CultureInfo.CurrentCulture.NumberFormat.CurrencyGroupSeparator : this.groupSymbol;
		}
		set {this.groupSymbol = value;}
	}

	/// <summary>
	/// Gets or sets whether the group symbol is based on the current locale.
	/// </summary>
	public bool AutoDetectGroupSymbol
	{
		get {return this.autoDetectGroupSymbol;}
		set {this.autoDetectGroupSymbol = value;}
	}

	/// <summary>
	/// Gets or sets the decimal place symbol to use.
	/// </summary>
	public string DecimalSymbol
	{
		get
		{
			// Uses the currency decimal separator of the current culture; the stored keys always
			// keep '.', and only the display string is converted.
			return this.autoDetectDecimalSymbol ? CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator : this.decimalSymbol;
		}
		set { this.decimalSymbol = value; }
	}

	/// <summary>
	/// Gets or sets whether  the decimal symbol is based on the current locale
	/// </summary>
	public bool AutoDetectDecimalSymbol
	{
		get {return this.autoDetectDecimalSymbol;}
		set {this.autoDetectDecimalSymbol = value;}
	}

	/// <summary>
	/// Gets or sets the size of the digit groups.
	/// </summary>
	public int GroupSize 
	{ 
		get { return this.groupSize; } 
		set { this.groupSize = value; } 
	}

	/// <summary>
	/// Read-only property that gets the current display string of the calculator.  This action buttons added to the calculator engine and will also be set
	/// to the error message that has occurred.
	/// </summary>
	public string DisplayString 
	{
		get 
		{
			// While an error is shown, the error message replaces any number on the stack.
			if (this.customCalcErr)
				return this.customCalcErrMsg;

			// The first numeric entry from the top is shown, so when the top item is an operator
			// the display still shows the operand beneath it.
			for (int i=0;i<this.ButtonArrayList.Count;i++)
			{
				if ( ((CalculatorButton)this.ButtonArrayList[i]).Type == CalculatorButtonType.Numeric)
					return (FormatDisplayString(((CalculatorButton)this.ButtonArrayList[i]).Key));
			}

			// An empty stack shows "0" followed by the decimal symbol, matching how
			// FormatDisplayString pads whole numbers.
			return ("0" + this.DecimalSymbol);
		}
	}

	/// <summary>
	/// Gets or sets whether digits are grouped for readability.
	/// </summary>
	public bool DigitGrouping { get { return this.digitGrouping; } set { this.digitGrouping = value; } }

	/// <summary>
	/// Gets the value of the currently selected button converted to a decimal.
	/// </summary>
	public decimal DisplayValue
	{
		get
		{
			try
			{
				// When the stack is empty CurrentValue is a new "0" button, so this is never null;
				// an empty key reads as 0.
				if (null != this.CurrentValue &&  this.CurrentValue.Key != "" )
					return Decimal.Parse(this.CurrentValue.Key, CultureInfo.InvariantCulture);
				else
					return 0;
			}
			catch
			{
				// A failed parse does more than return 0: it raises DefaultCalculationFail and,
				// unless cancelled, locks the engine until ClearAll.
				this.FireCalculationFailEvent("Unable to convert value to decimal", new string[] {this.CurrentValue.Key,this.PreviousValue.Key}, this.CurrentOperator != null ? this.CurrentOperator.Key : "");
				return 0;
			}
		}
	}

	#endregion

	#region Methods

	/// <summary>
	/// Implements the MS standard calculator approach: clears out the currently selected number (sets it to "0" - if no  number is currently selected, this method does nothing)
	/// </summary>
	public void ClearEntry()
	{
		// Setting the key in place keeps any pending operator and operand on the stack.
		if (this.HasCurrentValue)
			this.CurrentValue.Key = "0";
	}

	/// <summary>
	/// Removes the last digit from the currently selected number (if the number is 1 digit, the number will be set to "0" - if no  number is currently selected, this method does nothing).
	/// </summary>
	public void BackSpace()
	{
		if (this.HasCurrentValue  && this.CurrentValue.Key.Length > 0)
		{
			if (this.CurrentValue.Key.Length == 1)
				this.CurrentValue.Key = "0";
			else if (this.CurrentValue.Key[this.CurrentValue.Key.Length-1] == '.')
				this.CurrentValue.Key = this.CurrentValue.Key.Substring(0,this.CurrentValue.Key.Length-2);
			else
				this.CurrentValue.Key = this.CurrentValue.Key.Substring(0,this.CurrentValue.Key.Length-1);
		}
	}

	/// <summary>
	/// Implements the MS standard calculator approach: clears all calculations (sets the calculator to "0" and clears all currently selected numbers and on deck numbers
	/// and operators).
	/// </summary>
	public  void ClearAll()
	{
		this.customCalcErr = false;
		// Memory is kept; only the stack and the error flag are reset.
		this.ButtonArrayList.Clear();
	}

	/// <summary>
	/// Implements the MS standard calculator approach: Takes the value currently selected and adds it to what is stored in the memory register.
	/// </summary>
	public void MemoryAdd()
	{ 
		if (!this.HasCurrentValue)
			return;

		try
		{
			decimal convertedValue = 0;
			// An empty key counts as 0, so MemoryAdd on a freshly cleared entry leaves memory
			// unchanged.
			if( this.CurrentValue != null && this.CurrentValue.Key != "" )
				convertedValue = Decimal.Parse(this.CurrentValue.Key, CultureInfo.InvariantCulture);
			MemoryAdd(convertedValue);
		}
		catch
		{
			this.FireCalculationFailEvent("Unable to convert value to decimal", new string[] {this.CurrentValue.Key,this.PreviousValue.Key}, this.CurrentOperator != null ? this.CurrentOperator.Key : "");
		}
	}

	/// <summary>
	/// Provided as a consistent interface for a standalone calculator engine. Takes the parameter you pass into it and adds it to what is stored in the memory register..
	/// </summary>
	public void MemoryAdd(decimal number)
	{ 
		try
		{
			decimal convertedValue = 0;

			// An empty memory counts as 0, so the first M+ acts like MS for that value.
			if( this.MemoryValue.Key != "" )
				convertedValue = Decimal.Parse(this.MemoryValue.Key, CultureInfo.InvariantCulture);

			convertedValue = convertedValue + number;
			// Stored in the '.' format the stack keys use, so MR can bring it back.
			this.MemoryValue.Key = convertedValue.ToString(CultureInfo.InvariantCulture);
		}
		catch
		{
			this.FireCalculationFailEvent("Unable to convert value to decimal", new string[] {this.CurrentValue.Key,this.PreviousValue.Key}, this.CurrentOperator != null ? this.CurrentOperator.Key : "");
		}
	}

	/// <summary>
	/// Implements the MS standard calculator approach: Clears out what is stored in the memory register.
	/// </summary>
	public void MemoryClear()
	{ 
		this.memoryButton.Key = ""; 
	}

	/// <summary>
	/// Provides an interface for the user to change the number stored into the memory bank.
	/// </summary>
	public CalculatorButton MemoryValue
	{ 
		get { return this.memoryButton; } 
		set { this.memoryButton = value; } 
	}

	/// <summary>
	/// Implements the MS standard calculator approach: Saves the currently selected number to the memory register.
	/// </summary>
	public void MemoryStore() 
	{ 
		if (this.HasCurrentValue)
			this.memoryButton.Key = (String)this.CurrentValue.Key.Clone();
	}

	/// <summary>
	/// Provided as a consistent interface for a standalone calculator engine. Takes the parameter you pass into it and saves it into the memory register.
	/// </summary>
	public void MemoryStore(decimal number)
	{ 
		this.memoryButton.Key = number.ToString(CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Provided as a consistent interface for a standalone calculator engine. Takes the string parameter you pass into it and saves it into the memory register.
	/// </summary>
	public void MemoryStore(string stringValue)
	{ 
		this.memoryButton.Key = stringValue;
	}

	/// <summary>
	/// Implements the MS standard calculator approach: Takes what is stored in the calculator memory register and sets the currently selected number to it.
	/// </summary>
	public void MemoryRecall() 
	{ 
		if (this.HasCurrentValue)
			this.CurrentValue.Key = (String)this.memoryButton.Key.Clone();
		else
			this.CurrentValue = new CalculatorButton(this.memoryButton.Key, CalculatorButtonType.Numeric);
	}

	/// <summary>
	/// Returns a bool representing whether the calculator has an error message to display or not (i.e. divideby0 has occurred).
	/// </summary>
	public bool HasErrorOccurred
	{ 
		get 
		{ 
			return this.customCalcErr;
		}
	}

	/// <summary>
	/// Tells you whether there is a memory value or not.
	/// </summary>
	public bool HasMemoryValue{ get { return this.memoryButton.Key != String.Empty; } }

	/// <summary>
	/// Performed on the button before any action has occurred concerning the button.
	/// </summary>
	public event BeforeButtonClickedEventHandler BeforeButtonClicked;

	/// <summary>
	/// Performed after the a calculation has occurred.
	/// </summary>
	public event EventHandler AfterCalculationComplete;

	/// <summary>
	/// Performed before any pending calculations occur.
	/// </summary>
	public event BeforeCalculatePendingEventHandler BeforeCalculatePending;

	/// <summary>
	/// Performed after calculations have occurred.
	/// </summary>
	public event System.EventHandler AfterCalculatePending;

	/// <summary>
	/// Performed before any immediate calculations occur.
	/// </summary>
	public event BeforeCalculateImmediateEventHandler BeforeCalculateImmediate;

	/// <summary>
	/// Performed after any immediate calculations have occurred.
	/// </summary>
	public event EventHandler AfterCalculateImmediate;

	/// <summary>
	/// Performed when there is a calculation error that the Calculator doesn't know how to handle.
	/// </summary>
	public event BeforeDefaultCalculationFailEventHandler DefaultCalculationFail;

	/// <summary>
	/// Performed before an action button is pressed.
	/// </summary>
	public event BeforeCalculateImmediateEventHandler BeforeActionButtonPressed;

	/// <summary>
	/// Performed after an action button is pressed.
	/// </summary>
	public event EventHandler AfterActionButtonPressed;

	/// <summary>
	/// Takes the button that is passed in, determines what type of button it is and performs the calculation corresponding to that button type.  Can be
	/// used to add buttons to the calculator without having to use the UI.
	/// </summary>
	public void PushButton(CalculatorButton calcButton)
	{
		// Handlers may cancel the press or replace the button through e.Button; the replacement is
		// what gets processed.
		OnBeforeButtonClickedEventArgs e = new OnBeforeButtonClickedEventArgs (calcButton);
		this.OnBeforeButtonClicked(this, e);
		if (e.Cancel)
			return;

		// Works on a copy, so later edits to the key never change the button object the caller
		// passed in.
		CalculatorButton tempButton = new CalculatorButton(e.Button.Key, e.Button.Type);		
						
		// After an error only action buttons (C, CE, memory keys) are processed; every other press
		// is ignored until ClearAll.
		if (this.customCalcErr && tempButton.Type != CalculatorButtonType.ActionButton)
			return;
			
		switch (tempButton.Type)
		{
			case CalculatorButtonType.Numeric:
				// Only digits, '.', '-' and the lone "." key pass; any other numeric key is
				// dropped without effect.
				if (this.IsStringNumeric(tempButton.Key) || tempButton.Key == ".")
				{
					if (this.HasCurrentValue)
					{
						// A lone "0" is replaced instead of extended, so typing 5 after 0 gives
						// "5", not "05".
						if ( this.CurrentValue.Key == "0")
							this.CurrentValue.Key = "";

						if (tempButton.Key == "." && CurrentValue.Key.IndexOf(".") > -1)
							break;//do not let them add another . - couldn't break at this level - had to break out of switch
								
						// The key was already emptied above when it was exactly "0", so this only
						// blocks another 0 after a key that begins with 0 and has no point.
						if (tempButton.Key == "0" && CurrentValue.Key.IndexOf("0") == 0 && CurrentValue.Key.IndexOf(".") == -1 && CurrentValue.Key.IndexOf("0") > -1)
							break;//do not let them pad the beginning with 0s - couldn't break at this level - had to break out of switch

						this.CurrentValue.Key += tempButton.Key;
					}
					else
					{
						// Inserting at index 0 makes this the new current value, above any
						// operator; that is how the second operand starts.
						this.ButtonArrayList.Insert(0, (Object)tempButton);
					}
				}
				break;
			case CalculatorButtonType.ActionButton:
				this.PerformActionButtonAction(tempButton);
				break;
			case CalculatorButtonType.Operator:
				// With two operands and an operator, the pending step runs first, so 2 + 3 * turns
				// into 5 * before the new operator is pushed.
				if (this.HasCurrentValue && this.ListHasOperator && this.HasPreviousValue)
				{
					this.PerformPendingCalculations();
				}
				else if (this.ListHasOperator)
				{
					// An operator pressed right after another one replaces it instead of stacking,
					// so "+ *" means "*".
					this.CurrentOperator = tempButton;
					break;//do not let them press the operator multiple times
				}
				// When the stack is empty, an operator has nothing to apply to and is dropped.
				if (this.HasCurrentValue)
					this.ButtonArrayList.Insert(0, (Object)tempButton);
				// Any operator ends "=" repeat mode, so the next "=" will not replay an older
				// step.
				this.ClearLastPendingActionOps();
				break;
			case CalculatorButtonType.OperatorImmediateAction:
				if (tempButton != null)
				{
					// An empty key is turned into "0", which then matches no case in
					// PerformImmediateCalculations, so the value only gets re-parsed and
					// re-formatted.
					if (tempButton.Key == "")
						tempButton.Key = "0";
							
					this.PerformImmediateCalculations(tempButton.Key);
				}
				this.ClearLastPendingActionOps();
				break;
			case CalculatorButtonType.OperatorPerformImmediateThenPendingCalculations:
				if (tempButton != null)
				{
					if (tempButton.Key == "")
						tempButton.Key = "0";
							
					this.PerformImmediateCalculations(tempButton.Key);
					// Runs the immediate step first, then finishes any pending binary step with
					// the changed operand; for example 50 + 10 % gives 50 + 0.1 = 50.1.
					if (this.ListHasOperator)
					{
						this.PerformPendingCalculations();
					}
				}
				this.ClearLastPendingActionOps();
				break;
			case CalculatorButtonType.OperatorPerformPendingCalculations:
				if (this.ListHasOperator)
				{
					// Remembers the right operand and the operator before they are folded away, so
					// that 2 + 3 = = gives 5 and then 8.
					if ( this.HasCurrentValue && this.IsStringNumeric(this.CurrentValue.Key) && this.ListHasOperator)
					{
						this.lastPendingCurrentValue = this.CurrentValue;
						this.lastPendingOperator = this.CurrentOperator;
					}
					this.PerformPendingCalculations();
				}
				else if (this.HasLastPendingOperators)
				{
					// Replays the last step: inserted in this order, the operator sits at index 1
					// and the remembered operand at index 0, above the current result.
					this.ButtonArrayList.Insert(0,this.lastPendingOperator);
					this.ButtonArrayList.Insert(0,this.lastPendingCurrentValue);
					this.PerformPendingCalculations();
				}
				break;
		}
		// AfterCalculationComplete is raised only when a calculation actually changed the stack;
		// dirty is reset each time so it never leaks into the next press.
		if (this.dirty)
			this.OnAfterCalculationComplete(this, new EventArgs());

		this.dirty = false;
	}

	/// <summary>
	/// Formats the display string to look as it would on a calculator, which means putting in all commas and dots where they are needed and replacing leading .s and 0s.
	/// </summary>
	/// <param name="displayText">string that is going to be formatted</param>
	/// <returns>formatted string</returns>
	protected virtual string FormatDisplayString(string displayText)
	{
		// Non-numeric text, such as an error message, is returned unchanged.
		if ( this.IsStringNumeric(displayText) )
		{
			int decimalSymbolIndex = displayText.IndexOf(".");

			// Keys are always formatted with a decimal symbol, calculator style: "12" becomes
			// "12.", ".5" becomes "0.5".
			if ( displayText == "" )
				displayText = "0" + this.DecimalSymbol;
			else if ( decimalSymbolIndex == -1 )
				displayText += this.DecimalSymbol;
			else if ( decimalSymbolIndex == 0 )
				displayText = displayText.Insert(0, "0").Replace(".", this.DecimalSymbol);
			else // replace entire string if necessary
				displayText = displayText.Replace (".", this.DecimalSymbol);


			// index must be re-evaluated if we replaced the string above
			decimalSymbolIndex = displayText.IndexOf(this.DecimalSymbol);

			// Grouping runs only when the integer part is longer than one group; for example
			// "1234567." with size 3 gives "1,234,567.".
			if (this.digitGrouping && displayText.Length > this.groupSize + (displayText.Length - decimalSymbolIndex))
			{
				// Steps back from the decimal symbol one group at a time, so earlier inserts never
				// shift the positions still to come; no symbol goes right after a minus sign.
				for (int i = displayText.Length - (displayText.Length - decimalSymbolIndex) - this.groupSize; i > (displayText.StartsWith("-") ? 1 : 0); i = i - this.groupSize)
				{
					displayText = displayText.Insert(i,this.GroupSymbol);
				}
			}
		}


		return displayText;
	}

	#endregion

	#region Protected Properties

	/// <summary>
	/// The currently selected number.  Returns "0" if no number has been selected yet.
	/// </summary>
	protected CalculatorButton CurrentValue{get{ return (this.HasCurrentValue) ? (CalculatorButton)this.ButtonArrayList[0] : new CalculatorButton("0",CalculatorButtonType.Numeric);} set{if (this.HasCurrentValue) this.ButtonArrayList[0] = value; else this.ButtonArrayList.Insert(0,value);}}

	/// <summary>
	/// The currently selected operator from the calculator buttonstack.  Returns null if there is no operator on there.
	/// </summary>
	protected CalculatorButton CurrentOperator{get{ return (this.ListHasOperator) ? (CalculatorButton)this.ButtonArrayList[1] : null;} set{if (this.ListHasOperator) {for( int tempCounter = 0;tempCounter < this.ButtonArrayList.Count;tempCounter++ ) {if ( ((CalculatorButton)this.ButtonArrayList[tempCounter]).Type == CalculatorButtonType.Operator ){this.ButtonArrayList[tempCounter] = value;break;}}}}}

	/// <summary>
	/// The number that has been set aside in the calculation stack.  Returns "0" if there is no number stored.
	/// </summary>
	protected CalculatorButton PreviousValue{get{ return (this.HasPreviousValue) ? (CalculatorButton)this.ButtonArrayList[2] : new CalculatorButton("0",CalculatorButtonType.Numeric);} set{if (this.HasCurrentValue) this.ButtonArrayList[2] = value; else this.ButtonArrayList.Insert(2,value);}}
	
	/// <summary>
	/// Checks whether buttonstack has a currently selected number in it.
	/// </summary>
	protected bool HasCurrentValue
	{ 
		get 
		{
			// True only when the top item is numeric; it is false right after an operator is
			// pushed.
			if ( this.ButtonArrayList.Count > 0 && ((CalculatorButton)this.ButtonArrayList[0]).Type == CalculatorButtonType.Numeric)
				return true;
			else 
				return false;
		} 
	}

	/// <summary>
	/// Checks whether the buttonstack has a previous number in it.
	/// </summary>
	protected bool HasPreviousValue
	{ 
		get 
		{
			// Counts numeric entries anywhere in the stack; positions are not checked.
			int numericCounter = 0;
			for (int i=0;i<this.ButtonArrayList.Count;i++)
			{
				if ( ((CalculatorButton)this.ButtonArrayList[i]).Type == CalculatorButtonType.Numeric)
				{
					numericCounter++;
					if (numericCounter == 2)
					{
						return true;
					}
				}
			}

			return false;
		} 
	}

	/// <summary>
	/// Checks whether the buttonstack has an operator in it.
	/// </summary>
	protected bool ListHasOperator
	{ 
		get 
		{
			for (int i=0;i<this.ButtonArrayList.Count;i++)
			{
				if ( ((CalculatorButton)this.ButtonArrayList[i]).Type == CalculatorButtonType.Operator ){return true;}
			}
			
			return false;
		} 
	}

	/// <summary>
	/// Returns the ArrayList.
	/// </summary>
	protected ArrayList ButtonArrayList
	{
		// Created lazily with room for three items, the most the [value, operator, value] layout
		// needs.
		get { if (null == this.buttonArrayList) this.buttonArrayList = new ArrayList(3); return this.buttonArrayList; }
	}

	#endregion Protected Properties

	#region Protected Methods

	/// <summary>
	/// Takes the string that is passed in and returns whether the string is a number or not.
	/// </summary>
	/// <param name="number">the string being checked to see if it is a number</param>
	/// <returns>boolean indicating result</returns>
	protected bool IsStringNumeric( String number )
	{
		for (int counter = 0; counter < number.Length; counter++)
			if (!Char.IsNumber(number,counter) && number[counter]!= '.' && number[counter] != '-')
				return false;

		return true;
	}

	/// <summary>
	/// Used with the CalculationFailed event so that the user can reset the error custom message and/or pass on the event to the
	/// standard error behavior.  When the end user cancells the event, the custom error message is set as the CalculatorDisplay string and no other
	/// calculations can occur without clicking <b>ClearAll</b>.  When the end user sets Cancel = false for <b>BeforeCalculationFailed</b>,
	/// the normal error behavior takes place and the message displayed is "Not a Number" for any internal error and "Divide by Zero" for divide by zero errors.
	/// </summary>
	/// <param name="errorMessage">The end users custom error message. The default is the message that is supplied by the OS</param>
	/// <param name="values">A string array of the Key values of the the current action Buttons and Previous Action Buttons that are in the calculator stack at the time the error occurred.</param>
	///<param name="operation">A string of the Key value that describes the current operation that was taking place when the error occurred. i.e. "/"</param>
	protected void FireCalculationFailEvent(string errorMessage, string[] values, string operation)
	{
		// The error flag is set before handlers run so they see the engine in the error state;
		// cancelling clears it again and leaves the message unchanged.
		this.customCalcErr = true;

		OnDefaultCalculationFailEventArgs e = new OnDefaultCalculationFailEventArgs(errorMessage, values, operation);
		this.OnDefaultCalculationFail(this, e);

		if (!e.Cancel)
		{
			this.customCalcErrMsg = e.ErrMsg; 
		}
		else
		{
			this.customCalcErr = false;
		}
	}

	#endregion Protected Methods
	
	#region Private Methods

	private void PerformActionButtonAction(CalculatorButton tempButton)
	{

		// Handlers can change the current value before the action runs; a cancel still applies a
		// changed value.
		OnCalculateImmediateEventArgs e = new OnCalculateImmediateEventArgs(this.CurrentValue.Key, tempButton.Key);
		this.OnBeforeActionButtonPressed(this, e);

		if (!e.Cancel)
		{
			// M+ and MS are skipped while in error; the second switch runs regardless so that C
			// can clear the error.
			if (!this.customCalcErr)
			{

				// When the stack is empty or the top item is an operator, this writes to a
				// throwaway "0" button and changes nothing.
				this.CurrentValue.Key = e.CurrentValue;

				switch (tempButton.Key)
				{	
					case "M+":
						this.MemoryAdd();
						break;
					case "MS":
						this.MemoryStore();
						break;
					default:
						break;
				}
			}
                				
			switch (tempButton.Key)
			{
				case "MR":
					this.MemoryRecall();
					break;
				case "MC":
					this.MemoryClear();
					break;
				case "Backspace":
					this.BackSpace();
					break;
				case "C":
					this.ClearAll();
					break;
				case "CE":
					this.ClearEntry();
					break;
				default:
					break;
			}
                
			this.OnAfterActionButtonPressed(this, new EventArgs());
		}
		else
		{
			if (e.CurrentValue != this.CurrentValue.Key)
			{
				this.CurrentValue.Key = e.CurrentValue;
				this.OnAfterActionButtonPressed(this, new EventArgs());
			}

		}
	}
			
	private void PerformPendingCalculations()
	{
		if ( this.ListHasOperator && this.HasCurrentValue && this.HasPreviousValue)
		{
			bool cancelOccurred =false;
			
			// Empty operands count as 0. They are written to the stack entries, so the change
			// stays even if the step is cancelled.
			if (this.PreviousValue.Key == "")
				this.PreviousValue.Key = "0";
			if (this.CurrentValue.Key == "")
				this.CurrentValue.Key = "0";

			OnCalculatePendingEventArgs e = new OnCalculatePendingEventArgs(this.CurrentValue.Key,this.PreviousValue.Key,this.CurrentOperator.Key);
			this.OnBeforeCalculatePending(this, e);

			cancelOccurred = e.Cancel;

			if (!cancelOccurred)
			{
				decimal		d2Value = 0;
				decimal		d2PreviousValue = 0;

		        try
				{
					// Handlers may swap in non-numeric operands; those make the step do nothing,
					// without an error.
					if (this.IsStringNumeric(e.CurrentValue) && this.IsStringNumeric(e.PreviousValue))
					{
						try
						{
							d2Value = Decimal.Parse(e.CurrentValue, CultureInfo.InvariantCulture);
							d2PreviousValue = Decimal.Parse(e.PreviousValue, CultureInfo.InvariantCulture);

							// A zero divisor makes decimal division throw, so it lands in the
							// inner catch with the exception message as the error text.
							switch (this.CurrentOperator.Key)
							{
								case "/": d2Value = d2PreviousValue / d2Value;
									break;
								case "*": d2Value = d2PreviousValue * d2Value;
									break;
								case "-": d2Value = d2PreviousValue - d2Value;
									break;
								case "+": d2Value = d2PreviousValue + d2Value;
									break;
								default: break;//The UI doesn't allow you to add other operators (i.e. ^)
							}

							// Operands and operator are replaced by a single result, so a chain
							// like 2 + 3 + 4 folds as it goes.
							this.ButtonArrayList.Clear();

							CalculatorButton calcButton = new CalculatorButton(d2Value.ToString(CultureInfo.InvariantCulture), CalculatorButtonType.Numeric );

							this.ButtonArrayList.Insert(0, calcButton);
							this.dirty = true;
							this.OnAfterCalculatePending(this, new EventArgs());
						}
						catch (Exception errMsg)
						{
							this.FireCalculationFailEvent(errMsg.Message, new string[] {this.CurrentValue.Key,this.PreviousValue.Key}, this.CurrentOperator.Key);
						}
					}
				}
				catch
				{
					this.FireCalculationFailEvent("Unable to convert value to decimal", new string[] {this.CurrentValue.Key,this.PreviousValue.Key}, this.CurrentOperator.Key);
				}
			}
			else if (e.CurrentValue != this.CurrentValue.Key)
			{
				this.ButtonArrayList.Clear();
				CalculatorButton calcButton = new CalculatorButton(e.CurrentValue, CalculatorButtonType.Numeric );
				this.ButtonArrayList.Insert(0, calcButton);
				this.dirty = true;
				this.OnAfterCalculatePending(this, new EventArgs());
			}
		}
	}

	private void ClearLastPendingActionOps()
	{
		// The cleared keys make HasLastPendingOperators false. The two objects may be shared with
		// stack entries, in which case those entries' keys are emptied too.
		this.lastPendingCurrentValue.Key = "";
		this.lastPendingOperator.Key = "";
	}

	private bool HasLastPendingOperators
	{
		get
		{ 
			if (this.lastPendingCurrentValue.Key != "" && this.lastPendingOperator.Key != "")
				return true;
			else 
				return false;
		}
	}


	private void PerformImmediateCalculations(string calculation)
	{

		if (this.HasCurrentValue)
		{
			bool cancelOccurred =false;

			OnCalculateImmediateEventArgs e = new OnCalculateImmediateEventArgs(this.CurrentValue.Key,calculation);
			this.OnBeforeCalculateImmediate(this, e);

			cancelOccurred = e.Cancel;

			if (!cancelOccurred)
			{
				decimal	d2Value = 0;
		        
				try
				{
					if (this.IsStringNumeric(e.CurrentValue))
					{
						// Parses as decimal first, so a bad value fails here for every operation,
						// sqrt included.
						d2Value = Decimal.Parse(e.CurrentValue, CultureInfo.InvariantCulture);

						switch (calculation)
						{
							case "sqrt":
							{
								try
								{
									// Decimal has no square root, so this goes through double and
									// may lose precision; the square root of a negative is NaN,
									// and the conversion back to decimal throws.
									double doubleValue = Double.Parse(e.CurrentValue, CultureInfo.InvariantCulture);
									doubleValue = Math.Sqrt(doubleValue);
									d2Value = (Decimal)doubleValue;
								}
								catch
								{
									// On failure the unchanged value is still written back below,
									// and the flag set here still blocks further input.
									this.FireCalculationFailEvent("Unable to convert value to decimal", new string[] {this.CurrentValue.Key,this.PreviousValue.Key}, this.CurrentOperator != null ? this.CurrentOperator.Key : "");
								}
								break;
							}
							// Percent just scales the value: 50 becomes 0.5.
							case "%": d2Value = d2Value * 0.01M;
								break;
							// 1/0 throws DivideByZeroException, which the outer catch reports as a
							// conversion failure.
							case "1/x":	d2Value = 1 / d2Value;
								break;
							case "+/-": d2Value = -d2Value;
								break;
							default: break;
						}
						
						
						this.CurrentValue.Key = d2Value.ToString(CultureInfo.InvariantCulture);
						this.dirty = true;
						this.OnAfterCalculateImmediate(this, new EventArgs());
					}
				}
				catch
				{
					this.FireCalculationFailEvent("Unable to convert value to decimal", new string[] {this.CurrentValue.Key,this.PreviousValue.Key}, this.CurrentOperator != null ? this.CurrentOperator.Key : "");
				}
			}
			else if (e.CurrentValue != this.CurrentValue.Key)
			{
				this.CurrentValue.Key = e.CurrentValue;
				this.dirty = true;
				this.OnAfterCalculateImmediate(this, new EventArgs());
			}
		}
	}

	#endregion Private Methods

	#region OnEvents

	/// <summary>
	/// Raises the <see cref="BeforeCalculatePending"/> event.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	protected virtual void OnBeforeCalculatePending(object sender, OnCalculatePendingEventArgs e)
	{
		if (this.BeforeCalculatePending != null)
			this.BeforeCalculatePending(this, e);
	}

	/// <summary>
	/// Raises the <see cref="AfterCalculatePending"/> event.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	protected virtual void OnAfterCalculatePending(object sender, System.EventArgs e)
	{
		if (this.AfterCalculatePending != null)
			this.AfterCalculatePending(sender, e);
	}

	/// <summary>
	/// Raises the <see cref="BeforeCalculateImmediate"/> event.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	protected virtual void OnBeforeCalculateImmediate(object sender, OnCalculateImmediateEventArgs e)
	{
		if (this.BeforeCalculateImmediate != null)
			this.BeforeCalculateImmediate(this, e);
	}

	/// <summary>
	/// Raises the <see cref="AfterCalculateImmediate"/> event.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	protected virtual void OnAfterCalculateImmediate(object sender, System.EventArgs e)
	{
		if (this.AfterCalculateImmediate != null)
			this.AfterCalculateImmediate(sender, e);
	}

	/// <summary>
	/// Raises the <see cref="AfterCalculationComplete"/> event.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	protected virtual void OnAfterCalculationComplete(object sender, System.EventArgs e)
	{
		if (this.AfterCalculationComplete != null)
			this.AfterCalculationComplete(sender, e);
	}

	/// <summary>
	/// Raises the <see cref="BeforeButtonClicked"/> event.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	protected virtual void OnBeforeButtonClicked(object sender, OnBeforeButtonClickedEventArgs e)
	{
		if (this.BeforeButtonClicked != null)
			this.BeforeButtonClicked(sender,e);
	}

	/// <summary>
	/// Raises the <see cref="BeforeActionButtonPressed"/> event.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	protected virtual void OnBeforeActionButtonPressed(object sender, OnCalculateImmediateEventArgs e)
	{
		if (this.BeforeActionButtonPressed != null)
			this.BeforeActionButtonPressed(sender, e);
	}

	/// <summary>
	/// Raises the <see cref="AfterActionButtonPressed"/> event.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	protected virtual void OnAfterActionButtonPressed(object sender, System.EventArgs e)
	{
		if (this.AfterActionButtonPressed != null)
			this.AfterActionButtonPressed(sender, e);
	}

	/// <summary>
	/// Raises the <see cref="DefaultCalculationFail"/> event.
	/// </summary>
	/// <param name="sender"></param>
	/// <param name="e"></param>
	protected virtual void OnDefaultCalculationFail(object sender, OnDefaultCalculationFailEventArgs e)
	{
		if (this.DefaultCalculationFail != null)
			this.DefaultCalculationFail(sender,e);
	}

	#endregion OnEvents

	#region ShouldSerializeX and ResetX Methods

	#region ShouldSerializeAutoDetectDecimalSymbol
	/// <summary>
	/// Indicates if the <see cref="AutoDetectDecimalSymbol"/> should be serialized in the designer.
	/// </summary>
	/// <returns></returns>
	public bool ShouldSerializeAutoDetectDecimalSymbol()
	{
		bool defaultValue = true;
		return this.autoDetectDecimalSymbol != defaultValue;
	}
	#endregion //ShouldSerializeAutoDetectDecimalSymbol

	#region ShouldSerializeAutoDetectGroupSymbol
	/// <summary>
	/// Indicates if the <see cref="AutoDetectGroupSymbol"/> should be serialized in the designer.
	/// </summary>
	/// <returns></returns>
	public bool ShouldSerializeAutoDetectGroupSymbol()
	{
		bool defaultValue = true;
		return this.autoDetectGroupSymbol != defaultValue;
	}
	#endregion //ShouldSerializeAutoDetectGroupSymbol 

	#region ShouldSerializeDigitGrouping
	/// <summary>
	/// Indicates if the <see cref="DigitGrouping"/> should be serialized in the designer.
	/// </summary>
	/// <returns></returns>
	public bool ShouldSerializeDigitGrouping()
	{
		bool defaultValue = true;
		return this.digitGrouping != defaultValue;
	}
	#endregion //ShouldSerializeDigitGrouping 

	#region ShouldSerializeGroupSize
	/// <summary>
	/// Indicates if the <see cref="GroupSize"/> should be serialized in the designer.
	/// </summary>
	/// <returns></returns>
	public bool ShouldSerializeGroupSize()
	{
		int defaultValue = 3;
		return this.groupSize != defaultValue;
	}
	#endregion //ShouldSerializeGroupSize 

	#region ShouldSerializeDecimalSymbol
	/// <summary>
	/// Indicates if the <see cref="DecimalSymbol"/> should be serialized in the designer.
	/// </summary>
	/// <returns></returns>
	public bool ShouldSerializeDecimalSymbol()
	{
		// Only an explicit symbol counts; while auto-detect is on the stored value is ignored and
		// never serialized.
		return !this.autoDetectDecimalSymbol && this.decimalSymbol != ".";
	}
	#endregion //ShouldSerializeDecimalSymbol 

	#region ShouldSerializeGroupSymbol
	/// <summary>
	/// Indicates if the <see cref="GroupSymbol"/> should be serialized in the designer.
	/// </summary>
	/// <returns></returns>
	public bool ShouldSerializeGroupSymbol()
	{
		return !this.autoDetectGroupSymbol && this.groupSymbol != ",";
	}
	#endregion //ShouldSerializeGroupSymbol 

	#region ResetDigitGrouping
	/// <summary>
	/// Resets the DigitGrouping to its default value.
	/// </summary>
	public void ResetDigitGrouping()
	{
		this.DigitGrouping = true;
	}
	#endregion ResetDigitGrouping

	#region ResetAutoDetectDecimalSymbol
	/// <summary>
	/// Resets the AutoDetectDecimalSymbol to its default value.
	/// </summary>
	public void ResetAutoDetectDecimalSymbol()
	{
		this.AutoDetectDecimalSymbol = true;
	}
	#endregion ResetAutoDetectDecimalSymbol

	#region ResetAutoDetectGroupSymbol
	/// <summary>
	/// Resets the AutoDetectGroupSymbol to its default value.
	/// </summary>
	public void ResetAutoDetectGroupSymbol()
	{
		this.AutoDetectGroupSymbol = true;
	}
	#endregion ResetAutoDetectGroupSymbol

	#region ResetGroupSize
	/// <summary>
	/// Resets the GroupSize to its default value.
	/// </summary>
	public void ResetGroupSize()
	{
		this.GroupSize = 3;
	}
	#endregion ResetGroupSize

	#region ResetDecimalSymbol
	/// <summary>
	/// Resets the DecimalSymbol to its default value.
	/// </summary>
	public void ResetDecimalSymbol()
	{
		this.DecimalSymbol = ".";
	}
	#endregion ResetDecimalSymbol

	#region ResetGroupSymbol
	/// <summary>
	/// Resets the GroupSymbol to its default value.
	/// </summary>
	public void ResetGroupSymbol()
	{
		this.GroupSymbol = ",";
	}
	#endregion ResetGroupSymbol 

	#endregion ShouldSerializeX and ResetX Methods
}
}
