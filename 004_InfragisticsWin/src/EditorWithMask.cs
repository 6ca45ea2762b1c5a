using System;
using System.ComponentModel;
using System.Globalization;
using System.Collections;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.Runtime.CompilerServices;

using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win
{
	#region EditorWithMask

	/// <summary>
	/// Control that allows text to be displayed within a specified mask.
	/// </summary>
	public class EditorWithMask : Infragistics.Win.EmbeddableEditorBase, System.ICloneable
	{
		#region Constructors

		/// <summary>
		/// Creates a new editor.
		/// </summary>
		public EditorWithMask()
		{
			this.InitializeEditor();
		}

		/// <summary>
		/// Creates a new editor.
		/// </summary>
		/// <param name="defaultOwner">An object that implements IEmbeddableEditorComponent that will be the owner of the editor.</param>
		public EditorWithMask( EmbeddableEditorOwnerBase defaultOwner )
			: base(defaultOwner)
		{
			this.InitializeEditor();
		}
		#endregion //Constructors

		#region Events

		/// <summary>
		/// Occurs when an attempt is made to perform a descrete action such as copy, paste, cut, delete, etc.  The
		/// editor will also provide it's own messagebox notification to the user when an invalid operation is attempted
		/// (such as an attempt to try to paste illegal data into an editor).  This event is provided to allow the developer
		/// to approate the GUI notification to the user when an invalid operation is attempted.  Note, if an invalid
		/// operation is caused by the user typing a key, the InvalidCharEvent is fired instead in it's place.  You can
		/// check the ActionRequested property within the EventArgs object to determine the cause of this event.  Because
		/// this event is only responsible for notifying the user of theattempted action (and not the source of it) the
		/// only 'Display...' property that will be pertinent will be the DisplayError property.
		/// </summary>
		[ LocalizedDescription("LD_EditorWithMask_E_InvalidOperation") ]
		public event InvalidOperationEventHandler InvalidOperation
		{
			// Synchronized accessors lock the instance while the delegate is combined or removed.
			[MethodImpl( MethodImplOptions.Synchronized )]
			add
			{
				this.invalidOperation += value;
			}
			[MethodImpl( MethodImplOptions.Synchronized )]
			remove
			{
				this.invalidOperation -= value;
			}
		}

		/// <summary>
		/// The InvalidChar event is fired whenever the user attempts to type a character that doesn't meet the mask definition.
		/// </summary>
		[ LocalizedDescription("LD_EditorWithMask_E_InvalidChar") ]
		public event InvalidCharEventHandler InvalidChar
		{
			[MethodImpl( MethodImplOptions.Synchronized )]
			add
			{
				this.invalidChar += value;
			}
			[MethodImpl( MethodImplOptions.Synchronized )]
			remove
			{
				this.invalidChar -= value;
			}
		}

		#endregion //Events

		#region Delegates

		/// <summary>
		/// Delegate for the InvalidOperation event.
		/// </summary>
		public delegate void InvalidOperationEventHandler( object sender, InvalidOperationEventArgs e );

		/// <summary>
		/// Delegate for the InvalidChar event.
		/// </summary>
		public delegate void InvalidCharEventHandler( object sender, InvalidCharEventArgs e );

		#endregion //Delegates
			
		#region Constants

		internal static int DEFAULT_SOUND_DURATION = 1;
		internal static int DEFAULT_SOUND_FREQUENCY = 1;
		internal static int DEFAULT_BEEP_DURATION = 500;

		internal static char DEFAULT_PROMPT_CHAR = '_';
		internal static char DEFAULT_PAD_CHAR = ' ';

		internal static MaskMode DEFAULT_OUTPUT_MODE = MaskMode.IncludeBoth;
		internal static MaskMode DEFAULT_RAW_DATA_MODE = MaskMode.IncludeLiterals;
		internal static MaskMode DEFAULT_CLIP_MODE = MaskMode.IncludeLiterals;

		#endregion //Constants
			
		#region Private Members
		
		Timer timer = null;
		
		Color selBackColor = Color.Empty;
		Color selColor = Color.Empty;
		KeyActionMappings keyActionMappings = null;
		UltraWinMaskedEdit.DefaultContextMenu defaultContextMenu = null; 
		InvalidOperationEventHandler	invalidOperation = null;
		InvalidCharEventHandler		invalidChar = null;
		Control hookedControl = null;

		bool internalInMouseDownGivingFocusToControl = false;
		bool showHideCaretFlag = false;

		Infragistics.Win.UltraWinMaskedEdit.EditInfo editInfo = null;
		OwnerContext refreshingMaskInfo = null;
		EditorWithMaskEmbeddableUIElement refreshingMaskedEditElementBeingEdited = null;
		
		UltraWinMaskedEdit.SectionsCollection displayCharsPropSectionsCollection = null;
		UltraWinMaskedEdit.DisplayCharsCollection displayCharsPropValues   = null;

		SpinButtonDisplayStyle spinButtonDisplayStyle = SpinButtonDisplayStyle.None;

		Hashtable parsedMaskCache = null;

		#endregion //Private Members
			
		#region Base Class Overrides

		#region CanFocus

		/// <summary>
		/// Returns a value that indicates whether this editor can receive input focus.
		/// </summary>
		public override bool CanFocus
		{
			get
			{
				// Input focus belongs to the owner control, so the editor itself never reports
				// that it can take focus.
				return false;
			}
		}
		#endregion //CanFocus

		#region Focused

		/// <summary>
		/// Returns a value that indicates whether this editor has the input focus.
		/// </summary>
		public override bool Focused
		{
			get
			{
				return false;
			}
		}
		#endregion //Focused

		#region Value

		/// <summary>
		/// Returns or sets the value of the editor while it is in edit mode.
		/// </summary>
		public override object Value
		{
			get
			{
				this.VerifyInEditMode();

				string errorArg = null;
				// Reading Value enforces the owner's limits. An out-of-range or unparsable value
				// throws instead of being returned.
				if ( !this.ValidateValueRange( out errorArg ) )
				{
					// When no message was produced, a generic message is used.
					if ( null == errorArg )
						throw new Exception( SR.GetString("LE_Exception_50") );

					throw new Exception( errorArg );
				}

				return this.MaskedEditElementBeingEdited.EditInfo.Value;
			}
			set
			{
				this.VerifyInEditMode();

				// The mask info must exist before the edit info can store a value.
				this.MaskedEditElementBeingEdited.EnsureMaskInfoInitialized();
				this.MaskedEditElementBeingEdited.EditInfo.Value = value;
			}
		}
		#endregion //Value

		#region CurrentEditText

		/// <summary>
		/// Returns the text currently displayed in the editor while it is in edit mode.
		/// </summary>
		[Browsable(false)]
		public override string CurrentEditText
		{
			get
			{
				this.VerifyInEditMode();

				return this.GetText( MaskMode.IncludeBoth );
			}
		}
		#endregion //CurrentEditText

		#region IsValid

		/// <summary>
		/// Returns a value indicating whether the current value lies within the owner's minimum and maximum values.
		/// </summary>
		public override bool IsValid
		{
			get
			{
				string errorArg = null;
				return this.ValidateValueRange( out errorArg );
			}
		}
		#endregion //IsValid

		#region Focus

		/// <summary>
		/// Attempts to give the editor the input focus.
		/// </summary>
		public override bool Focus()
		{
			// The request is refused because the owner control holds the focus.
			return false;
		}
		#endregion //Focus

		#region OnOwnerKeyDown (virtual)

		/// <summary>
		/// Called when the owner of the embeddable editor can accessed the original KeyDown event
		/// <seealso cref="IEmbeddableEditorOwner.KeyDown"/>.
		/// </summary>
		/// <param name="sender">The EventArgs instance.</param>
		/// <param name="e">The EventArgs instance.</param>
		protected override void OnOwnerKeyDown( object sender, KeyEventArgs e )
		{
			
			EditorWithMaskEmbeddableUIElement maskedEditElementBeingEdited = this.MaskedEditElementBeingEdited;

			if ( null == maskedEditElementBeingEdited )
				return;
			
			KeyActionMappingsBase keyActionMappings = this.KeyActionMappings;

			if ( null != keyActionMappings)
			{
				SpecialKeys specialKeys = (SpecialKeys)0;

				if (e.Shift)
				{
					specialKeys = specialKeys | Infragistics.Win.SpecialKeys.Shift;
				}

				if (e.Control)
				{
					specialKeys = specialKeys | Infragistics.Win.SpecialKeys.Ctrl;
				}

				if (e.Alt)
				{
					specialKeys = specialKeys | Infragistics.Win.SpecialKeys.Alt;
				}
				
				// The lookup depends on the current state as well as the key and modifiers, so the
				// same key can map to different actions depending on the selection.
				KeyActionMappingBase[] actionMappings = keyActionMappings.GetActionMappings(e.KeyCode, (int)this.CurrentState, specialKeys);

				if ( null != actionMappings && actionMappings.Length > 0 )
				{
					// Every matching mapping runs, in the order returned.
					for (int i = 0; i < actionMappings.Length; i++)
					{
						maskedEditElementBeingEdited.EditInfo.PerformAction((MaskedEditAction)actionMappings[i].ActionCode, e.Shift, e.Control );
					}

					// The key is marked handled only when at least one mapping ran. Unmapped keys
					// stay available to the owner.
					e.Handled = true;			
				}
			}
		}

		#endregion //OnOwnerKeyDown

		#region OnOwnerKeyPress (virtual)

		/// <summary>
		/// Called when the owner of the embeddable editor can accessed the original KeyPress event
		/// <seealso cref="IEmbeddableEditorOwner.KeyPress"/>.
		/// </summary>
		/// <param name="sender">The EventArgs instance.</param>
		/// <param name="e">The EventArgs instance.</param>
		protected override void OnOwnerKeyPress(object sender, KeyPressEventArgs e)
		{
			if ( null != this.MaskedEditElementBeingEdited )
			{
				bool suppressKeyPress = this.MaskedEditElementBeingEdited.EditInfo.ProcessKeyPress(e);
				// ProcessKeyPress decides whether the character is consumed, which keeps the owner
				// from handling it as well.
				e.Handled = suppressKeyPress;				
			}
		}

		#endregion //OnOwnerKeyPress

		#region OnOwnerKeyUp (virtual)

		/// <summary>
		/// Called when the owner of the embeddable editor can accessed the original KeyPress event
		/// <seealso cref="IEmbeddableEditorOwner.KeyUp"/>.
		/// </summary>
		/// <param name="sender">The EventArgs instance.</param>
		/// <param name="e">The EventArgs instance.</param>
		protected override void OnOwnerKeyUp(object sender, KeyEventArgs e)
		{
		}

		#endregion //OnOwnerKeyUp

		#region WantsOwnerKeyEvents

		/// <summary>
		/// Returns true: the editor handles the owner's key events while in edit mode.
		/// </summary>
		protected override bool WantsOwnerKeyEvents
		{
			get
			{
				return true;
			}
		}

		#endregion //WantsOwnerKeyEvents

		#region OnDispose (virtual)

		/// <summary>
		/// Called when the editor is disposing. Calls Dispose on any child editors that were maintained by the embeddable editor implementation. 
		/// <para>The default implementation disposes of any child editors set with the SetChildEditors method. Should be overridden by classed
		/// that maintain custom member variables that require disposal (such as certain GDI elements).</para>
		/// </summary>
		protected override void OnDispose()
		{
			// The handler is detached before disposal so the timer no longer references this
			// editor.
			if ( null != this.timer )
			{
				this.timer.Tick -= new EventHandler( this.OnOwnerTimerTick );
				this.timer.Dispose();
				this.timer = null;
			}
		}

		#endregion //OnDispose
		
		#region OnAfterEnterEditMode (virtual)

		/// <summary>
		/// Called after the editor entered edit mode.
		/// <seealso cref="EnterEditMode"/>
		/// </summary>
		protected override	void OnAfterEnterEditMode()
		{
			if ( this.IsInEditMode )
			{
				EditorWithMaskEmbeddableUIElement maskedEditElementBeingEdited = this.MaskedEditElementBeingEdited;
				if ( null != maskedEditElementBeingEdited )
				{
					// mark all elements as dirty
					maskedEditElementBeingEdited.DirtyChildElements(true);

					// Handlers from an earlier edit session are removed first. This prevents a
					// second subscription and stops events from a control that no longer owns the
					// edit.
					if ( null != this.hookedControl )
					{
						this.hookedControl.Leave		-= new EventHandler(this.OwnerControl_Leave);
						this.hookedControl.LostFocus	-= new EventHandler(this.OwnerControl_LostFocus);
						this.hookedControl.GotFocus		-= new EventHandler(this.OwnerControl_GotFocus);
						this.hookedControl = null;
					}
				
					Control ownerControl = maskedEditElementBeingEdited.Owner.GetControl(maskedEditElementBeingEdited.OwnerContext);
					ownerControl.Leave		+= new EventHandler(this.OwnerControl_Leave);
					ownerControl.LostFocus	+= new EventHandler(this.OwnerControl_LostFocus);
					ownerControl.GotFocus	+= new EventHandler(this.OwnerControl_GotFocus);
					this.hookedControl = ownerControl;
		
					// The first tick of the blink timer shows the caret.
					this.showHideCaretFlag = true;
					this.CaretTimer.Start();
				}
			}

			base.OnAfterEnterEditMode();
		}
		#endregion //OnAfterEnterEditMode

		#region OnAfterExitEditMode (virtual)

		/// <summary>
		/// Called after the editor exited edit mode.
		/// <seealso cref="ExitEditMode"/>
		/// </summary>
		protected override	void OnAfterExitEditMode()
		{
			// Unhooking also ends the caret handling done in the focus handlers for this control.
			if ( null != this.hookedControl )
			{
				this.hookedControl.Leave		-= new EventHandler(this.OwnerControl_Leave);
				this.hookedControl.LostFocus	-= new EventHandler(this.OwnerControl_LostFocus);
				this.hookedControl.GotFocus		-= new EventHandler(this.OwnerControl_GotFocus);
				this.hookedControl = null;

				if ( null != this.MaskedEditElementBeingEdited )
					this.MaskedEditElementBeingEdited.DirtyChildElements();
			}
			
			base.OnAfterExitEditMode();
		}
		#endregion //OnAfterExitEditMode

		#endregion //Base Class Overrides

		#region Private/Internal Methods

		#region ValidateValueRange

		/// <summary>
		/// Validates the current value against the owner's minimum and maximum values. If the value lies outside
		/// that range a false value will be returned.
		/// </summary>
		internal bool ValidateValueRange(out string strErrorArg)
		{
			strErrorArg = null;

			this.VerifyInEditMode();

			EmbeddableEditorOwnerBase owner = this.ElementBeingEdited.Owner;
			object ownerContext = this.ElementBeingEdited.OwnerContext;

			// obtain the full value in the editor.  This may return something other 
			// than a string
			//
			object value = null;
			try
			{
				value = this.MaskedEditElementBeingEdited.EditInfo.Value;

				// An empty value is always considered in range.
				if ( null == value || value is System.DBNull )
					return true;
			}
			catch (Exception exception)
			{
				strErrorArg = exception.Message;
				return false;
			}

			object minValue = owner.GetMinValue( ownerContext );
			object maxValue = owner.GetMaxValue( ownerContext );

			// The value is converted to the minimum's type before comparing, because IComparable
			// implementations generally throw when the types differ.
			if ( null != minValue && null != value)
			{
				if (minValue.GetType() != value.GetType() && minValue is System.IComparable)
				{
					value = this.ValueToDataValue(value, minValue.GetType(), owner, ownerContext );
				}

				if  ( null != value && minValue.GetType() == value.GetType() && minValue is IComparable)
				{
					try
					{
						if ( ( (IComparable) minValue ).CompareTo(value) > 0 )
						{
							strErrorArg = SR.GetString("MaskValidationErrorInputSmallerThanMin");
							return false;
						}
					}
					catch (Exception)
					{
					}
				}
			}
			
			if ( null != maxValue && null != value)
			{
				if (maxValue.GetType() != value.GetType() && maxValue is System.IComparable)
				{
					// The maximum is compared against the value after any conversion to the
					// minimum's type. When the types still differ, it converts again to the
					// maximum's type.
					value = this.ValueToDataValue(value, maxValue.GetType(), owner, ownerContext );
				}

				if ( null != value && maxValue.GetType() == value.GetType() && maxValue is IComparable )
				{
					try
					{
						if ( ( (IComparable) maxValue ).CompareTo(value) < 0 )
						{
							strErrorArg = SR.GetString("MaskValidationErrorInputExceedsMax");
							return false;
						}
					}
					catch (Exception)
					{
					}
				}
			}

			return true;
		}
		#endregion //ValidateValueRange

		#region InitializeEditor

		internal void InitializeEditor()
		{
			// The selection colors are reset through their setters, so property change
			// notifications fire during construction.
			this.ResetSelectedTextBackColor();
			this.ResetSelectedTextForeColor();			
		}
		#endregion //InitializeEditor

		#region CalcBorderThickness

		internal static int CalcBorderThickness(UIElementBorderStyle borderStyle)
		{
			int borderThickness = 0;
			// Styles not listed here, such as None, count as no border.
			switch(borderStyle)
			{
				case UIElementBorderStyle.Dotted:
				case UIElementBorderStyle.Dashed:
				case UIElementBorderStyle.Solid:
				case UIElementBorderStyle.Default:
				case UIElementBorderStyle.InsetSoft:
				case UIElementBorderStyle.RaisedSoft:
					borderThickness = 1;
					break;

				case UIElementBorderStyle.Raised:
				case UIElementBorderStyle.Inset:
					borderThickness = 2;

					break;
			}

			return borderThickness;
		}
		#endregion //CalcBorderThickness

		#region MaskedEditElementBeingEdited

		internal EditorWithMaskEmbeddableUIElement MaskedEditElementBeingEdited
		{
			get
			{
				// The element being edited may be the masked element itself or contain it. Its
				// descendants are searched for the masked element.
				if ( this.ElementBeingEdited is Infragistics.Win.EditorWithMaskEmbeddableUIElement )
					return (EditorWithMaskEmbeddableUIElement)this.ElementBeingEdited;

				if ( null == this.ElementBeingEdited )
					return null;

				return this.ElementBeingEdited.GetDescendant( typeof( EditorWithMaskEmbeddableUIElement ) ) as EditorWithMaskEmbeddableUIElement;
			
			}
		}
		#endregion //MaskedEditElementBeingEdited

		#region EditInfo

		internal EditInfo EditInfo
		{
			get
			{
				// Returns null outside edit mode, or when no masked element can be found.
				if (!this.IsInEditMode || null == this.MaskedEditElementBeingEdited )
					return null;

				OwnerContext maskInfo = this.MaskedEditElementBeingEdited.MaskInfo;
				EditorWithMaskEmbeddableUIElement maskedEditEl	= this.MaskedEditElementBeingEdited;

				// The cached EditInfo is replaced whenever the element's mask info or the element
				// itself is a different instance. Otherwise the existing one, with its caret and
				// selection state, is reused.
				if ( null == this.editInfo
						|| this.refreshingMaskInfo != maskInfo
						|| this.refreshingMaskedEditElementBeingEdited != maskedEditEl )
				{
					// if the cached mask info or element changed, create a new edit info
					//
					this.editInfo	= new EditInfo(maskInfo, maskedEditEl);
					this.refreshingMaskInfo = maskInfo;
					this.refreshingMaskedEditElementBeingEdited = maskedEditEl;
				}

				return editInfo;
			}
		}

		#endregion //EditInfo

		#region UseMask

		/// <summary>
		/// Determines the mask to use for the owner's context, either the explicitly set mask or a default mask for the data type.
		/// </summary>
		internal bool UseMask(EmbeddableEditorOwnerBase owner, object ownerContext, out string mask )
		{
			mask = null;

			// We need to check if the mask was explicitly set and if so
			//  we should use that mask.
			//
			MaskMode rawDataMode, outputMode, clipMode; 
			owner.GetMaskInfo( ownerContext, out mask, out clipMode, out outputMode, out rawDataMode );

			// A mask set explicitly on the owner always wins over the default for the data type.
			if ( null != mask && mask.Length > 0 )
				return true;

			// If GetDataType returns null reset format/editing constraints
			Type type = owner.GetDataType( ownerContext );

			// With no data type there is no default mask, so the editor works without one.
			if ( null == type )
				return false;

			string format = null;
			IFormatProvider formatProvider = null;

			owner.GetFormatInfo( ownerContext, out format, out formatProvider);

			CultureInfo culture = formatProvider as CultureInfo;

			// Is our type is supported return a new format.
			mask = GetMaskForType( type, culture );

			// Returns false when the type has no default mask, for example a type not handled by
			// GetMaskForType.
			return ((null != mask) && (mask.Length > 0));
		}

		#endregion //UseMask

		#region GetFont

		internal Font GetFont(EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			Control control = owner.GetControl( ownerContext );
			
			return control.Font;
		}

		#endregion //GetFont

		#region GetPadding

		internal Size GetPadding(EmbeddableEditorOwnerBase owner, object ownerContext)
		{
			Size paddingInControlUnits;

			// if the padding info is available use it; otherwise use (1,1)
			// (since 1 pixel is our minimum requirement) 
			if (!owner.GetPadding(ownerContext, out paddingInControlUnits))
				paddingInControlUnits = new Size(1, 1);

			return paddingInControlUnits;
		}
		#endregion //GetPadding

		#region GetMaskForType

		/// <summary>
		/// Returns a default mask for the specified data type.
		/// </summary>
		public string GetMaskForType(System.Type dataType, System.Globalization.CultureInfo cultureInfo)
		{
			Type type = dataType;

			string mask = null;

			if ( typeof(System.DateTime) == type )
			{
				mask = this.CalcDefaultDateMask(cultureInfo);
			}
			else if ( typeof(sbyte) == type || typeof(byte) == type )
			{
				// The digit counts cover the magnitude of each integral type: 3 for 8-bit, 5 for
				// 16-bit, 10 for 32-bit and 19 for 64-bit types.
				mask = "nnn";
			}
			else if ( typeof(ushort) == type || typeof(Int16) == type || typeof(Int16) == type )
			{
				mask = "nnnnn";
			}				
			else if ( typeof(uint) == type || typeof(Int32) == type || typeof(Int32) == type )
			{
				mask = "nnnnnnnnnn";
			}
			else if ( typeof(ulong) == type || typeof(Int64) == type || typeof(Int64) == type )
			{
				mask = "nnnnnnnnnnnnnnnnnnn";
			}			
			else if ( typeof(decimal) == type )
			{
				mask = this.CalcDefaultCurrencyMask(cultureInfo);
			}				
			else if ( typeof(double) == type || typeof (float) == type)
			{
				mask = this.CalcDefaultDoubleMask(cultureInfo);
			}				
			else if (typeof(string) == type)
			{
				// Strings get 64 positions of '&'.
				mask = new string('&', 64);
			}				

			return mask;
		}

		#endregion //GetMaskForType

		#region IsDecimalSection
		/// <summary>
		/// Tells whether a section holds only an optional sign followed by digits.
		/// </summary>
		internal static bool IsDecimalSection(SectionBase section)
		{ 
			// A number section is an obvious decimal section 

			if ( section is NumberSection )
				return true;

			bool keepLooking			= false;
			bool nonSignTextEncountered = false;
			
			for(int i = 0; i < section.DisplayChars.Count; i++)
			{
				DisplayCharBase displayChar = section.DisplayChars[i];
    
				// A sign may appear once, and only before any non-empty digit. A second sign, or a
				// sign after digits, disqualifies the section.
				if ( (displayChar.Section.PlusSignChar == displayChar.Char) 
					|| (displayChar.Section.MinusSignChar == displayChar.Char) )
				{
					if ( keepLooking || nonSignTextEncountered )
						return false;				

					keepLooking = true;
				}

				else 
				{
					// Outside a number display char, only non-editable literal digits are allowed.
					// Anything editable or not a digit disqualifies the section.
					if ( !(displayChar is UltraWinMaskedEdit.NumberDisplayChar) )
						if ( displayChar.IsEditable || !Char.IsDigit(displayChar.Char) )
							return false;

					if ( !displayChar.IsEmpty )
						nonSignTextEncountered = true;
				}
			}
			
			return true;
		}
		#endregion //IsDecimalSection

		#region GetYearDigits

		internal static int GetYearDigits(int year)
		{
			// Two-digit years are widened by the current culture's calendar, so the result depends
			// on that calendar's two-digit year cutoff.
			if (year < 100)
				return System.Globalization.CultureInfo.CurrentCulture.Calendar.ToFourDigitYear(year);

			return year;
		}
		#endregion //GetYearDigits

		#region BuildDateTimeValue
		private static DateTime BuildDateTimeValue(SectionsCollection sections)
		{
			DateTime newValue;

			int month, day, year, hour, minute, second;
			DateTime referenceValue = DateTime.Now;

			month	= 1;
			day		= 1;
			year	= referenceValue.Year;

			hour	= 0;
			minute	= 0;
			second	= 0;

			MonthSection monthSection			= (MonthSection)EditorWithMask.GetSection(sections, typeof(MonthSection));
			DaySection daySection				= (DaySection)EditorWithMask.GetSection(sections, typeof(DaySection));
			YearSection yearSection				= (YearSection)EditorWithMask.GetSection(sections, typeof(YearSection));
			HourSection hourSection				= (HourSection)EditorWithMask.GetSection(sections, typeof(HourSection));
			MinuteSection minuteSection			= (MinuteSection)EditorWithMask.GetSection(sections, typeof(MinuteSection));
			SecondSection secondSection			= (SecondSection)EditorWithMask.GetSection(sections, typeof(SecondSection));

			// If we're working with times we want to default any empty sections to the
			//  current reference day.
			//
			day	= null != hourSection ? referenceValue.Day : 1;
			month = null != hourSection ? referenceValue.Month : 1;

			AMPMSection ampmSection		= (AMPMSection)EditorWithMask.GetSection(sections, typeof(AMPMSection));
			
			// A mask with none of the date or time sections cannot produce a DateTime, so this
			// throws and BuildValue wraps the exception.
			if ( null == monthSection && null == daySection && null == yearSection 
				&& null == hourSection && null == minuteSection && null == secondSection )
			{
				throw new Exception( SR.GetString("LE_Exception_51") );
			}				
			
			hour = null != hourSection ? hourSection.ValueInt32 : hour;

			// handle the conversion to 24 hour
			if ( null != hourSection && null != ampmSection )
			{
				// 12 AM is hour 0 and 12 PM hour 12: the hour is taken modulo 12, and moved into
				// the afternoon when the AM/PM text matches the PM value, ignoring case.
				hour %= 12;
				if (null != ampmSection.PMValue
					&& String.Compare(ampmSection.PMValue, ampmSection.GetText(MaskMode.IncludeLiterals), true, System.Globalization.CultureInfo.CurrentCulture) == 0 )
				{
					hour += 12;
				}
			}

			// Just like month, day, etc, if there is no year section, we will use the year from the reference value.
			//
			year = (null != yearSection) ? yearSection.ValueInt32 : year;

			// The DateTime constructor throws for impossible combinations such as day 31 in a
			// 30-day month. That exception goes up to BuildValue.
			newValue = new DateTime
				(
						year,
						(monthSection != null) ? monthSection.ValueInt32 : month,
						(null != daySection) ? daySection.ValueInt32 : day,
						hour,
						(null != minuteSection) ? minuteSection.ValueInt32 : minute,
						(null != secondSection) ? secondSection.ValueInt32 : second
				);

			return newValue;
		}

		#endregion //BuildDateTimeValue
		#region GetText(SectionsCollection, MaskMode)

		internal static string GetText(SectionsCollection sections, MaskMode maskMode, char promptChar, char padChar)
		{
			DisplayCharBase displayChar = GetFirstDisplayChar(sections, 0);

			// The capacity covers one character per display char plus one. Group separators can
			// still make the builder grow.
			StringBuilder sb = new StringBuilder(1 + GetDisplayCharCount(sections));

			while (displayChar != null )
			{
				// can't contain \0, but we use an internal underscore
				// character if the prompt char is \0.
				// 
				char ch = displayChar.GetChar(maskMode, promptChar, padChar);
				if (ch != 0)
				{
					sb.Append( ch );
				}

				// Group separators are not display chars. They are inserted after a number digit
				// when that digit reports that a separator is due in this mask mode.
				if (displayChar is NumberDisplayChar)
				{
					if ( displayChar.Section.CommaChar != 0 
						&& ((NumberDisplayChar)displayChar).IsTimeToPrintComma(maskMode) )
					{
						sb.Append( displayChar.Section.CommaChar );
					}
				}

				displayChar = displayChar.NextDisplayChar;
			}

			return sb.ToString();
		}

		#endregion //GetText(SectionsCollection, MaskMode, char promptChar, char padChar)

		#region GetText(SectionsCollection, MaskMode, OwnerContext)

		internal static string GetText(SectionsCollection sections, MaskMode maskMode, OwnerContext ownerContext)
		{
			return EditorWithMask.GetText(sections, 
											maskMode, 
											null != ownerContext ? ownerContext.PromptChar : DEFAULT_PROMPT_CHAR, 
											null != ownerContext ? ownerContext.PadChar : DEFAULT_PAD_CHAR );
		}

		#endregion //GetText(SectionsCollection, MaskMode, OwnerContext)
		#region SetText(SectionsCollection, string, char, char)

		internal static int SetText(SectionsCollection sections, string text, char promptChar, char padChar)
		{
			if ( null == text )
				text = "";

			// Every editable char is cleared first, so positions the text does not reach end up
			// empty rather than keeping old input.
			EditorWithMask.ResetText(sections);

			int displayCharCount = EditorWithMask.GetDisplayCharCount(sections);

			int charCnt = 0;
			DisplayCharBase displayChar = EditorWithMask.GetFirstDisplayChar(sections,0);

			// Each text character is handled in one of three ways. A character the current display
			// char accepts is stored if that char is editable, and both move on. A prompt or pad
			// character leaves the position empty and both move on. Any other character stays
			// unconsumed while the walk jumps to the next section, so that section gets a chance
			// to accept it.
			while ( null != displayChar && charCnt < text.Length)
			{
				// The check for a valid char is encapsulated in a method so it can be overridden in derived classes. 
				if ( displayChar.IsAcceptableChar( text[charCnt] ) )
				{
					if ( displayChar.IsEditable )
						displayChar.Char = text[charCnt];

					charCnt++;
					displayChar = displayChar.NextDisplayChar;
				}
				else if ( promptChar == text[charCnt] || padChar == text[charCnt] )
				{
					charCnt++;
					displayChar = displayChar.NextDisplayChar;
				}
				else
				{
					Infragistics.Win.UltraWinMaskedEdit.SectionBase nextSection = displayChar.Section.NextSection;

					// When no section is left, the rest of the text is dropped. The returned count
					// then tells how much of the text was used.
					if ( null == nextSection )
						break;

					displayChar = nextSection.FirstDisplayChar;
				}
			}
						
			// Each edit section validates its content only after all characters are placed, so the
			// checks see the complete input.
			for (int i = 0; i < sections.Count; i++ )
			{
				EditSectionBase section = sections[i] as EditSectionBase;
				if ( section != null )
					section.ValidateSection();
			}

			// This is the number of text characters consumed, which can be less than the length of
			// the text.
			return charCnt;
		}

		#endregion //SetText(SectionsCollection, string, char, char)
		#region SetText(SectionsCollection, string, ownerContext)

		internal static int SetText(SectionsCollection sections, string text, OwnerContext ownerContext)
		{
			return EditorWithMask.SetText(sections, text, ownerContext.PromptChar, ownerContext.PadChar );
		}

		#endregion //SetText(SectionsCollection, string, ownerContext)
		#region ResetText

		internal static void ResetText(SectionsCollection sections)
		{
			if (null != sections)
			{
				int sectionCount = sections.Count;

				for (int i = 0; i < sectionCount; i++)
				{
					Infragistics.Win.UltraWinMaskedEdit.SectionBase section = sections[i];

					DisplayCharsCollection displayChars = section.DisplayChars;

					int displayCharCount = displayChars.Count;

					for (int j = 0; j < displayCharCount; j++)
					{
						Infragistics.Win.UltraWinMaskedEdit.DisplayCharBase displayChar = displayChars[j];

						if ( null != displayChar
							&& displayChar.IsEditable )
						{
							// '\0' marks an empty position. GetText leaves such positions out when
							// GetDisplayChar returns '\0' for them.
							displayChar.Char = '\0';
						}
					}
				}
			}
		}

		#endregion //ResetText

		#region GetFirstDisplayChar

		internal static DisplayCharBase GetFirstDisplayChar
			( 
			SectionsCollection	sections, 
			int					index 
			)
		{
			if ( null == sections || index < 0 || sections.Count <= 0)
				return null;

			int numSections = sections.Count;
			int sectionBase = 0;

			for (int i = 0; i < numSections; i++)
			{
				SectionBase section = sections[i];
				int displayCharsCount	 = section.DisplayChars.Count;

				// The index counts display chars across all sections as one run. With sections of
				// 3 and 2 chars, index 4 maps to char 1 of the second section. An index past the
				// end, or a negative one, returns null.
				if ( index < sectionBase + displayCharsCount )
					return section.DisplayChars[ index - sectionBase ];

				sectionBase += displayCharsCount;
			}

			return null;
		}
		#endregion //GetFirstDisplayChar

		#region GetDisplayCharCount

		internal static int GetDisplayCharCount( SectionsCollection sections )
		{
			if (null == sections || sections.Count <= 0)
				return 0;

			int numSections = sections.Count;
			int displayCharCount = 0;

			for (int i = 0; i < numSections; i++)
			{
				SectionBase section = sections[i];
				displayCharCount			+= section.DisplayChars.Count;
			}

			return displayCharCount;
		}
		#endregion //GetDisplayCharCount

		#region CalcRawData

		private static object CalcRawData(SectionsCollection sections, System.Type dataType, OwnerContext ownerContext)
		{
			string text = EditorWithMask.GetText(sections, MaskMode.Raw, ownerContext);

			// Integral values need some raw digits. An empty mask raises an error here instead of
			// converting to zero.
			if ( null == text || text.Length == 0 )
				throw new Exception( SR.GetString("LE_Exception_52") );

			// Convert.ChangeType throws on text that is out of range for the target type, for
			// example "300" for a byte.
			return System.Convert.ChangeType(text, dataType, ownerContext.FormatProvider);
		}

		#endregion //CalcRawData

		#region CalcDoubleValue

		private static double CalcDoubleValue(SectionsCollection sections, OwnerContext ownerContext)
		{
			string wholeText = string.Empty;
			string fractionText = string.Empty;
			bool decimalEncountered = false;

			for (int i = 0; i < sections.Count; i++)
			{
				SectionBase section = sections[i];

				// Digits from every numeric section before the decimal separator are joined into
				// the whole part, so a grouped mask like "nnn,nnn" contributes "123456". After the
				// separator, the last numeric section becomes the fraction.
				if ( IsDecimalSection(section) )
				{
					if ( !decimalEncountered )
						wholeText += section.GetText(MaskMode.Raw);
					else
						fractionText = section.GetText(MaskMode.Raw);
				}
				else if ( section is LiteralSection && 1 == section.DisplayChars.Count )
				{
					// A single-character literal that is the decimal separator switches to
					// collecting the fraction. A group separator or a skippable literal is passed
					// over.
					if ( section.DecimalSeperatorChar == section.DisplayChars[0].Char )
					{
						decimalEncountered = true;
					}
					else if ( section.CommaChar != section.DisplayChars[0].Char && !section.IsSkippableLiteral() )
					{
						// Any other single-character literal means the layout is not a plain
						// number. Both parts are set to null, so the full-text parse below is used
						// instead.
						wholeText = null;
						fractionText = null;
						break;
					}
				}
			}

			if ( null != fractionText && null != wholeText )
			{
				try
				{
					// The parts are joined with '.' and parsed in the invariant culture, so the
					// culture's own separator does not matter. Whole "123456" and fraction "78"
					// give 123456.78.
					if ( fractionText.Length > 0 )
						return double.Parse(wholeText + "." + fractionText, CultureInfo.InvariantCulture);

					// Without a fraction, the whole part is parsed with the current culture.
					return double.Parse(wholeText);
				}
				catch (Exception)
				{
				}
			}

			string text = EditorWithMask.GetText(sections, ownerContext.DataMode, ownerContext);
			// This parse throws when the text is not a number, and BuildValue wraps that
			// exception.
			return double.Parse(text, ownerContext.FormatProvider);
		}

		#endregion //CalcDoubleValue

		#region CalcSingleValue

		private static float CalcSingleValue(SectionsCollection sections, OwnerContext ownerContext)
		{
			double value = EditorWithMask.CalcDoubleValue(sections, ownerContext);
			// The value is parsed as a double first and then narrowed to float, so digits beyond
			// float precision are lost.
			return (float)value;
		}

		#endregion //CalcSingleValue

		#region CalcDecimalValue

		private static decimal CalcDecimalValue(SectionsCollection sections, OwnerContext ownerContext)
		{
			string wholeText = string.Empty;
			string fractionText = string.Empty;
			bool decimalEncountered = false;

			for (int i = 0; i < sections.Count; i++)
			{
				SectionBase section = sections[i];

				// This follows the same whole-and-fraction rules as CalcDoubleValue, but parses to
				// decimal so no binary rounding occurs.
				if ( IsDecimalSection(section) )
				{
					if ( !decimalEncountered )
						wholeText += section.GetText(MaskMode.Raw);
					else
						fractionText = section.GetText(MaskMode.Raw);
				}
				else if ( section is LiteralSection && 1 == section.DisplayChars.Count )
				{
					if ( section.DecimalSeperatorChar == section.DisplayChars[0].Char )
					{
						decimalEncountered = true;
					}
					else if ( section.CommaChar != section.DisplayChars[0].Char && !section.IsSkippableLiteral() )
					{
						wholeText = null;
						fractionText = null;
						break;
					}
				}
			}

			if ( null != fractionText && null != wholeText )
			{
				try
				{
					if ( fractionText.Length > 0 )
						return decimal.Parse(wholeText + "." + fractionText, CultureInfo.InvariantCulture);

					return decimal.Parse(wholeText);
				}
				catch (Exception)
				{
				}
			}

			string text = EditorWithMask.GetText(sections, ownerContext.DataMode, ownerContext);
			return decimal.Parse(text, ownerContext.FormatProvider);
		}

		#endregion //CalcDecimalValue

		#region GetSection

		internal static SectionBase GetSection(SectionsCollection sections, System.Type sectionType)
		{
			int startIndex = 0;
			return EditorWithMask.GetSection(sections, sectionType, ref startIndex);
		}

		internal static SectionBase GetSection(SectionsCollection sections, System.Type sectionType, ref int startIndex)
		{
			if ( null == sections )
				return null;

			// Matches the exact runtime type, so a subclass of the requested section type is not
			// found.
			for (int i = startIndex; i < sections.Count; i++)
			{
				if ( sections[i].GetType() == sectionType )
				{
					startIndex = 2;
					return sections[i];
				}
			}

			return null;
		}

		#endregion //GetSection

		#region DetermineValue

		/// <summary>
		/// Infers a data type from the mask layout. Month with day or year, or hour with minute,
		/// gives DateTime. One number section, an optional decimal separator and one fraction
		/// section give decimal. A lone number section gives int. Anything else with at least one
		/// section gives string.
		/// </summary>
		private Type DetermineValue(SectionsCollection sections)
		{
			Type dataType = null;

			try
			{
				MonthSection monthSection	= (MonthSection)EditorWithMask.GetSection(sections, typeof(MonthSection));
				DaySection	daySection		= (DaySection)EditorWithMask.GetSection(sections, typeof(DaySection));
				YearSection yearSection		= (YearSection)EditorWithMask.GetSection(sections, typeof(YearSection));
				HourSection hourSection		= (HourSection)EditorWithMask.GetSection(sections, typeof(HourSection));
				MinuteSection minuteSection	= (MinuteSection)EditorWithMask.GetSection(sections, typeof(MinuteSection));
				SecondSection secondSection = (SecondSection)EditorWithMask.GetSection(sections, typeof(SecondSection));

				bool bDateFound =	(monthSection != null && daySection != null ) || 
										(monthSection != null && yearSection != null );

				bool bTimeFound = (hourSection != null && minuteSection != null );

				if (bDateFound || bTimeFound )
					dataType = typeof( System.DateTime );

				if (dataType == null)
				{
					bool wholeFound = false;
					bool fractionFound = false;
					bool decimalFound = false;

					for (int i = 0; i < sections.Count; i++)
					{
						SectionBase section = sections[i];

						if ( section is NumberSection )
						{
							if ( !decimalFound )
							{
								// A second number section before the decimal separator means the
								// layout is not a single number, so both flags are cleared and the
								// search stops.
								if ( wholeFound )
								{
									wholeFound = false;
									fractionFound = false;
									break;
								}

								wholeFound = true;
							}
							else
							{
								if ( fractionFound )
								{
									wholeFound = false;
									fractionFound = false;
									break;
								}

								fractionFound = true;
							}
						}
						else if ( section is LiteralSection && 1 == section.DisplayChars.Count )
						{
							if ( section.DecimalSeperatorChar == section.DisplayChars[0].Char )
							{
								if ( decimalFound )
								{
									wholeFound = false;
									fractionFound = false;
									break;
								}

								decimalFound = true;
							}
							else if ( section.CommaChar != section.DisplayChars[0].Char && wholeFound )
							{
								wholeFound = false;
								fractionFound = false;
								break;
							}
						}
						else if ( wholeFound || decimalFound || !(section is LiteralSection) )
						{
							wholeFound = false;
							fractionFound = false;
							break;
						}
					}

					if ( wholeFound && fractionFound )
						dataType = typeof(decimal);
					else if ( wholeFound )
						dataType = typeof(int);
				}

				if (dataType == null)
				{
					if ( sections.Count > 0 )
					{
						dataType = typeof(string);
					}
				}
			}
			catch (Exception)
			{
			}

			return dataType;
		}

		#endregion //DetermineValue

		#region EventHooking

		internal bool InternalInMouseDownGivingFocusToControl
		{
			get
			{
				return this.internalInMouseDownGivingFocusToControl;
			}
			set
			{
				this.internalInMouseDownGivingFocusToControl = value;
			}
		}

		#region OwnerControl_GotFocus

		void OwnerControl_GotFocus(object sender, System.EventArgs e)
		{
			EditorWithMaskEmbeddableUIElement maskedEditElementBeingEdited = this.MaskedEditElementBeingEdited;
            
			if ( null != maskedEditElementBeingEdited )
			{
				// mark all elements as dirty so the selection will get redrawn
				maskedEditElementBeingEdited.DirtyChildElements();

				// A focus change caused by a mouse down keeps the caret where the click put it.
				// Otherwise the current section is selected again.
				if( !this.internalInMouseDownGivingFocusToControl &&  this.IsInEditMode && null != this.EditInfo )
				{
					// Reset selection start to current start so we don't loose
					// our auto-hilite
					//
					this.EditInfo.SelectCurrentSection( this.EditInfo.CaretPosition );
				}
			
				this.showHideCaretFlag = true;
				this.CaretTimer.Start();
			}
		}
		#endregion //OwnerControl_GotFocus

		#region OwnerControl_Leave

		void OwnerControl_Leave(object sender, System.EventArgs e)
		{
			if( null != this.EditInfo )
			{
				// Reset selection start to calculated one so we don't loose
				// our auto-hilite
				//
				this.EditInfo.ResetAutoHiliteSelection();
			}
		}
		#endregion //OwnerControl_Leave

		#region OwnerControl_LostFocus

		void OwnerControl_LostFocus(object sender, System.EventArgs e)
		{
			EditorWithMaskEmbeddableUIElement elToEdit = this.MaskedEditElementBeingEdited;
            
			if ( null != elToEdit )
			{
				// mark all elements as dirty so the selection will get redrawn
				elToEdit.DirtyChildElements();

				if ( null != elToEdit.EditInfo )
					elToEdit.EditInfo.ResetSelection();
			}

			// Losing focus stops blinking. The flag is cleared so that the next blink cycle starts
			// by showing the caret.
			this.showHideCaretFlag = false;
			this.CaretTimer.Stop();
		}
		#endregion //OwnerControl_LostFocus
		#endregion //EventHooking

		#region OnOwnerTimerTick

		#region CaretTimer
		internal Timer CaretTimer
		{
			get
			{
				if ( null == this.timer )
				{
					this.timer = new Timer();
					// The interval follows the system caret blink time.
					this.timer.Interval = UnsafeNativeMethods.CaretBlinkTime;
					this.timer.Enabled = false;
					this.timer.Tick += new EventHandler(this.OnOwnerTimerTick);
				}
			
				return this.timer;
			}
		}

		#endregion //CaretTimer
		
		#region ShowHideCaretFlag
		internal void SetShowHideCaretFlag(bool flagValue)
		{
			this.showHideCaretFlag = flagValue;
		}

		internal bool ShowHideCaretFlag
		{
			get
			{
				return this.showHideCaretFlag;
			}
		}

		#endregion //ShowHideCaretFlag
		
		void OnOwnerTimerTick(object sender, System.EventArgs e)
		{
			// The timer stops itself once editing has ended, in case exiting edit mode did not
			// stop it.
			if ( !this.IsInEditMode )
			{
				this.CaretTimer.Stop();
				this.showHideCaretFlag = false;
				return;
			}

			EditorWithMaskEmbeddableUIElement elementBeingEdited = this.MaskedEditElementBeingEdited;

			if ( null != elementBeingEdited )
			{
				if ( this.showHideCaretFlag == true )
					elementBeingEdited.EditInfo.ShowCaret();
				else
					elementBeingEdited.EditInfo.HideCaret();
			}
			
			// Each tick alternates between showing and hiding the caret.
			this.showHideCaretFlag = !this.showHideCaretFlag;
		}
		#endregion //OnOwnerTimerTick

		#region InvokeOnInvalidOperation
		internal void InvokeOnInvalidOperation ( InvalidOperationEventArgs e )
		{
			if ( null == this.invalidOperation )
				return;

			// The handler can change the event args. The caller reads Beep from them afterwards.
			this.invalidOperation(this, e);
		}

		#endregion //InvokeOnInvalidOperation

		#region InvokeOnInvalidChar
		internal void InvokeOnInvalidChar( InvalidCharEventArgs e )
		{
			if ( null == this.invalidChar )
				return;

			this.invalidChar(this, e);
		}

		#endregion //InvokeOnInvalidChar

		#region GetAppearanceData
		internal void GetAppearanceData( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EditorWithMaskEmbeddableUIElement element )
		{
			this.GetAppearanceData( ref appearance, ref requestedProps, element != null ? element.Owner : null, element != null ? element.OwnerContext : null );
		}

		internal void GetButtonAppearanceData( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EditorWithMaskEmbeddableUIElement element )
		{
			this.GetButtonAppearanceData( ref appearance, ref requestedProps, element != null ? element.Owner : null, element != null ? element.OwnerContext : null );
		}

		internal void GetButtonAppearanceData( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			if ( null != owner )
				owner.ResolveAppearance( ownerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.Button );
		}

		internal void GetMaskLiteralsAppearanceData( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EditorWithMaskEmbeddableUIElement element )
		{
			this.GetMaskLiteralsAppearanceData( ref appearance, ref requestedProps, element != null ? element.Owner : null, element != null ? element.OwnerContext : null );
		}

		internal void GetMaskLiteralsAppearanceData( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			if ( null != owner )
				owner.ResolveAppearance( ownerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.MaskLiterals );
		}

		internal void GetPromptAppearanceData( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EditorWithMaskEmbeddableUIElement element )
		{
			this.GetPromptAppearanceData( ref appearance, ref requestedProps, element != null ? element.Owner : null, element != null ? element.OwnerContext : null );
		}

		internal void GetPromptAppearanceData( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			if ( null != owner )
				owner.ResolveAppearance( ownerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.Prompt );
		}

		internal void GetAppearanceData( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
			if ( null != owner )
				owner.ResolveAppearance( ownerContext, ref appearance, ref requestedProps );

			// When the owner has resolved every requested property, no defaults are needed.
			if ( 0 == requestedProps )
				return;

			// Read from the appearance if it has a color and use that.
			// Otherwise, set our default colors.
			if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				appearance.ForeColor = SystemColors.WindowText;
				requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
			}

			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				// Also take the readonly state into account when determining the back color.
				//
				bool isReadOnly = false;
				if ( null != owner )
					isReadOnly = owner.IsReadOnly( ownerContext );

				// A read-only owner gets the control color as its background, so it looks
				// different from an editable field.
				if ( isReadOnly )
					appearance.BackColor = SystemColors.Control;
				else
					appearance.BackColor = SystemColors.Window;

				requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			}

			if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
			{
				appearance.BorderColor	= SystemColors.WindowFrame;
				requestedProps = requestedProps & ~AppearancePropFlags.BorderColor;
			}
			if ( ( requestedProps & AppearancePropFlags.AlphaLevel ) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.AlphaLevel ) )
				if ( appearance.AlphaLevel == 0 )
				{
					appearance.AlphaLevel = 255;
					requestedProps = requestedProps ^ AppearancePropFlags.AlphaLevel;
				}
			if ( ( requestedProps & AppearancePropFlags.ImageHAlign ) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
			{
				appearance.ImageHAlign = HAlign.Left;
				requestedProps = requestedProps ^ AppearancePropFlags.ImageHAlign;
			}
			if ( ( requestedProps & AppearancePropFlags.ImageVAlign ) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) )
			{
				appearance.ImageVAlign = VAlign.Middle;
				requestedProps = requestedProps ^ AppearancePropFlags.ImageVAlign;
			}
			if ( ( requestedProps & AppearancePropFlags.TextHAlign ) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
			{
				appearance.TextHAlign = HAlign.Left;
				requestedProps = requestedProps ^ AppearancePropFlags.TextHAlign;
			}
			if ( ( requestedProps & AppearancePropFlags.TextVAlign ) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
			{
				appearance.TextVAlign = VAlign.Top;
				requestedProps = requestedProps ^ AppearancePropFlags.TextVAlign;
			}
			if ( ( requestedProps & AppearancePropFlags.ImageBackgroundStyle ) != 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.ImageBackgroundStyle ) )
			{
				appearance.ImageBackgroundStyle = ImageBackgroundStyle.Centered;
				requestedProps = requestedProps ^ AppearancePropFlags.ImageBackgroundStyle;
			}
		}
		#endregion //GetAppearanceData
		
		#region VerifyInEditMode
		internal void VerifyInEditMode()
		{
			if ( !this.IsInEditMode )
			{
				throw new InvalidOperationException( SR.GetString("LE_InvalidOperationException_54") );
			}
		}

		#endregion //VerifyInEditMode

		#region GetActiveCultureSymbol
		internal static char GetActiveCultureSymbol(char symbol, System.Globalization.CultureInfo culture )
		{
			// With no culture given, the current culture is used.
			if ( null == culture )
				culture = System.Globalization.CultureInfo.CurrentCulture;

			char newChar;
			switch (symbol)
			{
				// map each legal symbol from the culture
				case '.':
					// Only the first character of a culture's separator is used, so
					// multi-character separators are shortened.
					newChar = culture.NumberFormat.NumberDecimalSeparator[0];
					break;
				case ',':
					newChar = culture.NumberFormat.NumberGroupSeparator[0];
					break;
				case ':':
					newChar = culture.DateTimeFormat.TimeSeparator[0];
					break;
				case '/':
					newChar = culture.DateTimeFormat.DateSeparator[0];
					break;
				case '+':
				{
					string pos = culture.NumberFormat.PositiveSign;
					// An empty sign string falls back to the plain ASCII sign.
					newChar = pos.Length > 0 ? pos[0] : '+';
					break;
				}
				case '-':
				{
					string neg = culture.NumberFormat.NegativeSign;
					newChar = neg.Length > 0 ? neg[0] : '-';
							break;
				}
				default:
					newChar = symbol;
					break;
			}

			return newChar;
		}
		#endregion //GetActiveCultureSymbol
			
		#region PerformInvalidOperation

		internal void PerformInvalidOperation(string bell)
		{
			// Notify that the masked editor is being informed about the invalid operation
			//

			InvalidOperationEventArgs invalidOperationEventArgs = 
				new InvalidOperationEventArgs(bell);

			this.InvokeOnInvalidOperation(invalidOperationEventArgs);

			// The beep plays only if the Beep flag on the event args is still set after the
			// handlers have run.
			if (invalidOperationEventArgs.Beep)
			{
				this.Beep();
			}
		}
		#endregion //PerformInvalidOperation

		#region DefaultContextMenu
		
		internal ContextMenu DefaultContextMenu
		{
			get
			{
				if (null == defaultContextMenu)
				{
					defaultContextMenu = new UltraWinMaskedEdit.DefaultContextMenu(this);
				}

				return defaultContextMenu;
			}
		}

		#endregion //DefaultContextMenu

		#region ShowContextMenu

		internal void ShowContextMenu(Point positionArg)
		{
			EditorWithMaskEmbeddableUIElement elToEdit = this.MaskedEditElementBeingEdited;
			
			if ( null == elToEdit )
				return;

			Control control = elToEdit.Owner.GetControl(elToEdit.OwnerContext);

			// A context menu assigned to the owner control takes precedence, so the default menu
			// is not shown.
			if ( null != control && null != control.ContextMenu )
				return;

			this.DefaultContextMenu.Show(control, positionArg);
		}

		#endregion //ShowContextMenu
		#endregion //Private/Internal Methods

		#region Actions
		
		#region SimulateCut
		internal void SimulateCut()
		{
			if (this.IsInEditMode)
			{
				// Cut and paste do nothing on a read-only edit, while copy and select-all still
				// work.
				if ( !this.MaskedEditElementBeingEdited.EditInfo.ReadOnly )
					this.MaskedEditElementBeingEdited.EditInfo.Cut();
			}
		}

		#endregion //SimulateCut
		#region SimulateCopy
		internal void SimulateCopy()
		{
			if (this.IsInEditMode)
			{
				this.MaskedEditElementBeingEdited.EditInfo.Copy();
			}
		}

		#endregion //SimulateCopy
		#region SimulatePaste
		internal void SimulatePaste()
		{
			if (this.IsInEditMode)
			{	
				// Paste is skipped when the edit is read-only.
				if ( !this.MaskedEditElementBeingEdited.EditInfo.ReadOnly )
					this.MaskedEditElementBeingEdited.EditInfo.Paste();
			}
		}

		#endregion //SimulatePaste
		#region SimulateSelectAll
		internal void SimulateSelectAll()
		{
			if (this.IsInEditMode)
			{
				this.MaskedEditElementBeingEdited.EditInfo.SelectAll();
			}
		}

		#endregion //SimulateSelectAll
		#endregion //Actions

		#region Public Methods

		#region SpinButtonDisplayStyle Property

		/// <summary>
		/// Returns or sets why the spin buttons are displayed. 
		/// </summary>	
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public SpinButtonDisplayStyle SpinButtonDisplayStyle
		{
			get
			{
				return this.spinButtonDisplayStyle;
			}
			set
			{
				// Validation and change notification happen only when the value actually changes.
				// An undefined enum value throws.
				if ( value != this.spinButtonDisplayStyle )
				{
					if ( !Enum.IsDefined( typeof( SpinButtonDisplayStyle ), value))
						throw new InvalidEnumArgumentException( SR.GetString("LE_ArgumentException_55"), (int)value, typeof(SpinButtonDisplayStyle));
				
					this.spinButtonDisplayStyle = value;

					this.NotifyPropChange( UltraWinMaskedEdit.PropertyIds.SpinButtonDisplayStyle );

					// Dirty the appearances so the image gets repositioned
					//
					if ( this.IsInEditMode && null != this.MaskedEditElementBeingEdited )
						this.MaskedEditElementBeingEdited.DirtyChildElements();
				}
			}
		}

		/// <summary>
		/// Method used to Reset the SpinButtonDisplayStyle.
		/// </summary>
		///
		public void ResetSpinButtonDisplayStyle()
		{
			this.SpinButtonDisplayStyle = SpinButtonDisplayStyle.None;
		}

		#endregion //SpinButtonDisplayStyle Property

		#region Beeps

		/// <summary>
		/// Plays a bell or beep sound if a sound device is available.
		/// </summary>
		public void Beep()
		{
			Microsoft.VisualBasic.Interaction.Beep();
		}
		#endregion //Beeps

		#region Properties


		#region Sections

		/// <summary>
		/// Returns the Sections collection.
		/// </summary>
		[Browsable(false)
			,DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
		public UltraWinMaskedEdit.SectionsCollection Sections
		{
			get
			{
				this.VerifyInEditMode();

				return this.EditInfo.Sections;
			}
		}

		#endregion //Sections

		#region DisplayChars

		/// <summary>
		/// Returns the display characters of all the sections.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public UltraWinMaskedEdit.DisplayCharsCollection DisplayChars
		{
			get
			{
				this.VerifyInEditMode();

				EditInfo editInfo = this.EditInfo;

				if ( null == editInfo )
					return null;

				SectionsCollection sections = editInfo.Sections;

				// Rebuild the cache whenever the sections collection changes.
				//
				if ( this.displayCharsPropSectionsCollection != sections )
				{
					if ( null == this.displayCharsPropValues )
						this.displayCharsPropValues   = new UltraWinMaskedEdit.DisplayCharsCollection();

					this.displayCharsPropValues.InternalClear();
					// We need to build the collection only when sections is not null.
					//
					if ( null != sections )
					{
						for( int i = 0; i < sections.Count; i++ )
						{
							SectionBase section = sections[i];
							for ( int j = 0; j < section.DisplayChars.Count; j++ )
								this.displayCharsPropValues.InternalAdd( section.DisplayChars[j] );
						}
					}

					this.displayCharsPropSectionsCollection = sections;
				}

				return this.displayCharsPropValues;
			}
		}
		#endregion //DisplayChars

		#region IsMaskValidForDataType (static)

		/// <summary>
		/// Determines whether the specified mask is valid for a data type.
		/// </summary>
		/// <param name="dataType">The data type.</param>
		/// <param name="mask">The mask to check.</param>
		/// <param name="cultureInfo">The culture used to parse the mask.</param>
		/// <returns><c>true</c> if the mask can be used with the data type.</returns>
		public static bool IsMaskValidForDataType(System.Type dataType, string mask, System.Globalization.CultureInfo cultureInfo)
		{
			if ( null == mask )
				return false;
			
			Infragistics.Win.UltraWinMaskedEdit.ParsedMask parsedMask = new Infragistics.Win.UltraWinMaskedEdit.ParsedMask(mask, cultureInfo);

			Infragistics.Win.UltraWinMaskedEdit.SectionsCollection sections = parsedMask.Sections;


			Type type = dataType;

			if ( typeof(System.DateTime) == type )
			{
				// In order to support this type we need the following:
				//
				// 1) No more than one Month, Day, Year, Hour, Minute and Second sections.
				//
				// 2) No sections other than those and literal sections.
				//
				int MonthCount	= 0;
				int DayCount	= 0;
				int YearCount	= 0;
				int HourCount	= 0;
				int MinuteCount	= 0;
				int SecondCount = 0;

				for (int i = 0; i < sections.Count; i++)
				{
					SectionBase section = sections[i];

					if ( section is DaySection )
						DayCount++;
					else if (section is YearSection )
						YearCount++;
					else if (section is MonthSection )
						MonthCount++;
					else if ( section is MinuteSection )
						MinuteCount++;
					else if ( section is HourSection )
						HourCount++;
					else if ( section is SecondSection)
						SecondCount++;
					else if (!(section is LiteralSection) )
						return false;
				}

				
				// final validation - if more than one of the valid sections is encountered return false
				//
				// Also, if none of the month, day, year or hour sections appeared then this is not a valid mask.
				//
				bool valid = MonthCount <= 1 && DayCount <= 1 && YearCount <= 1 && HourCount <= 1 && MinuteCount <= 1 && SecondCount <= 1;
				// A valid date mask has at most one of each date or time section and no other
				// non-literal sections. It must also have at least one month, day, year or hour
				// section, so a mask with only minutes and seconds is rejected.
				valid = valid && ( 1 == MonthCount || 1 == DayCount || 1 == YearCount || 1 == HourCount );

				return valid;

			}
			else if ( typeof(sbyte) == type || typeof(byte) == type || typeof(Int16) == type || typeof(ushort) == type || typeof(Int16) == type 
				|| typeof(Int32) == type || typeof(uint) == type || typeof(Int32) == type || typeof(Int64) == type || typeof(ulong) == type || typeof(Int64) == type )
			{
				int NumberSectionCount = 0;

				// For all integral types we need to have only 1 number section in order for the
				//  mask to be considered valid.
				//
				for (int i = 0; i < sections.Count; i++)
				{
					if ( IsDecimalSection(sections[i]) )
					{
						NumberSectionCount++;
					}

					// Counting stops at two because any second numeric section already makes the
					// mask invalid for an integral type.
					if ( NumberSectionCount >= 2 )
					{
						break;
					}
				}

				return ( 1 == NumberSectionCount );
			}
			else if ( typeof(Double) == type || typeof(float) == type || typeof(Decimal) == type)
			{
				SectionBase WholeNumberSection = null;
				SectionBase FractionSection = null;

				bool decimalEncountered = false;
			  
				for (int i = 0; i < sections.Count; i++)
				{
					if ( IsDecimalSection(sections[i]) )
					{
						if ( false == decimalEncountered )
							WholeNumberSection = sections[i];
						else if ( null == FractionSection )
							FractionSection = sections[i];
						else
							return false;
					}
					// support commas but don't validate separators for valid locations.  Leave that up to whoever
					// is setting the format string
					else if ( sections[i] is LiteralSection 
						&& 1 == sections[i].DisplayChars.Count 
						&& sections[i].CommaChar == sections[i].DisplayChars[0].Char )
					{
						// A group separator is allowed only before the decimal separator. It
						// resets the whole-number section, so a later numeric section becomes the
						// whole part.
						if ( false == decimalEncountered )
							WholeNumberSection = null;
						else 
							return false;
					}
					else if ( sections[i] is LiteralSection 
						&& 1 == sections[i].DisplayChars.Count 
						&& sections[i].DecimalSeperatorChar == sections[i].DisplayChars[0].Char )
					{
						decimalEncountered = true;
					}
					else if (  WholeNumberSection != null 
						|| FractionSection != null						
						|| decimalEncountered )
					{
						return false;
					}
				}

				// Either a whole part or a fraction part is enough. A mask such as ".nn" is
				// accepted.
				return ( null != WholeNumberSection || null != FractionSection );
			}
			else if (typeof(string) == type)
			{
				// Any mask is accepted for strings.
				return true;
			}

			return false;
		}
		#endregion //IsMaskValidForDataType (static)

		#region CalcDefaultTimeMask
       
		/// <summary>
		/// Returns a default time mask based on the current or specified <c>CultureInfo</c>.
		/// </summary>
		public string CalcDefaultTimeMask(System.Globalization.CultureInfo cultureInfo)
		{
			if ( null == cultureInfo )
				cultureInfo = System.Globalization.CultureInfo.CurrentCulture;

			bool hasSeconds = false;
			bool hasAmPm = false;
			string patt = cultureInfo.DateTimeFormat.ShortTimePattern;
			if ( patt != null && patt.Length > 0 )
			{
				// Only the presence of a seconds letter or an AM/PM letter in the short time
				// pattern matters. Their order and count are ignored.
				hasSeconds = -1 != patt.IndexOfAny( new char[]{'s', 'S'} );
				hasAmPm = -1 != patt.IndexOfAny( new char[]{'t', 'T'} );
			}

			// '7' is a placeholder for the culture's time separator. For a pattern like "h:mm tt"
			// the result is "hh:mm tt".
			string mask = hasSeconds ? "hh7mm7ss" : "hh7mm";
			if ( hasAmPm )
				mask+=" tt";
			
			return mask.Replace( '7', EditorWithMask.GetActiveCultureSymbol(':', cultureInfo) );
		}

		#endregion //CalcDefaultTimeMask

        #region CalcDefaultDateMask

        /// <summary>
        /// Returns a default date mask based on the current or specified <c>CultureInfo</c>.
        /// </summary>
        public string CalcDefaultDateMask(System.Globalization.CultureInfo cultureInfo)
        {
            if (null == cultureInfo)
                cultureInfo = System.Globalization.CultureInfo.CurrentCulture;

            // ok, make the list of chars
            //
            string patt = cultureInfo.DateTimeFormat.ShortDatePattern;
            string chMask = null;
            if (patt != null && patt.Length > 0)
            {
                int m = patt.IndexOfAny(new char[] { 'm', 'M' });
                int d = patt.IndexOfAny(new char[] { 'd', 'D' });
                int y = patt.IndexOfAny(new char[] { 'y', 'Y' });
                // This is the distance between the first and last year letter, not a count of
                // them. "yyyy" gives 3, so a four-digit year mask is used; "yy" gives 1, so two
                // digits are used.
                int yLast = patt.LastIndexOfAny(new char[] { 'y', 'Y' }) - y;

                string sYear = yLast > 2 ? "yyyy" : "yy";

                // The date parts are ordered by where each first appears in the culture pattern.
                // For "M/d/yyyy" (m=0, d=2, y=4) this gives "mm7dd7yyyy". A part missing from the
                // pattern has an index of -1 and therefore sorts first.
                if (m <= d && m <= y)
                {
                    if (d < y)
                        chMask = String.Concat("mm", '7', "dd", '7', sYear);
                    else
                        chMask = String.Concat("mm", '7', sYear, '7', "dd");
                }
                else if (d <= m && d <= y)
                {
                    if (m < y)
                        chMask = String.Concat("dd", '7', "mm", '7', sYear);
                    else
                        chMask = String.Concat("dd", '7', sYear, '7', "mm");
                }
                else if (y <= m && y <= d)
                {
                    if (m < d)
                        chMask = String.Concat(sYear, '7', "mm", '7', "dd");
                    else
                        chMask = String.Concat(sYear, '7', "dd", '7', "mm");
                }
            }
				
            // With no short date pattern, the month-day-year order with a four-digit year is used.
            if (chMask == null)
                chMask = "mm7dd7yyyy";

            // '7' is only a placeholder for the separator. It is replaced here by the first
            // character of the culture's date separator, so "mm7dd7yyyy" becomes "mm/dd/yyyy" when
            // the separator is "/".
            return chMask.Replace('7', EditorWithMask.GetActiveCultureSymbol('/', cultureInfo));
        }

        #endregion //CalcDefaultDateMask

        #region CalcDefaultCurrencyMask

        /// <summary>
        /// Returns a default mask based on the current or specified <c>CultureInfo</c> that can be used for a currency.
        /// </summary>
        public string CalcDefaultCurrencyMask(System.Globalization.CultureInfo cultureInfo)
        {
            if (null == cultureInfo)
                cultureInfo = System.Globalization.CultureInfo.CurrentCulture;

            int precisionValue = 9;
            System.Text.StringBuilder maskBuilder = new System.Text.StringBuilder(15);

            maskBuilder.Append(cultureInfo.NumberFormat.CurrencySymbol);
            maskBuilder.Append(' ');

            int currentIndex = 0;
            int currentCounter = 0;
            int[] groupSizes = cultureInfo.NumberFormat.CurrencyGroupSizes;

            System.Text.StringBuilder integerMaskBuilder = new System.Text.StringBuilder(15);

            for (int i = 0; i < precisionValue; i++)
            {
                int groupSize = 0;

                // Once every listed group size has been used, the last size repeats. With sizes
                // {3,2} the separators fall after digits 3, 5 and 7, and the reversed text is
                // "nn,nn,nn,nnn".
                if (currentIndex < groupSizes.Length)
                    groupSize = groupSizes[currentIndex];
                else
                    groupSize = groupSizes[groupSizes.Length - 1];

                if (i == currentCounter + groupSize)
                {
                    currentCounter = i;
                    integerMaskBuilder.Append(',');
                    currentIndex++;
                }

                integerMaskBuilder.Append('n');
            }

            // The digits were collected least significant first, so they are copied in reverse so
            // that the widest group ends up on the right.
            for (int i = integerMaskBuilder.Length - 1; i >= 0; i--)
            {
                maskBuilder.Append(integerMaskBuilder[i]);
            }

            // The '.' and ',' written here are mask symbols, not the culture's characters. Only
            // the count of decimal digits is taken from the culture.
            if (cultureInfo.NumberFormat.CurrencyDecimalDigits > 0)
            {
                maskBuilder.Append('.');
                maskBuilder.Append(new string('n', cultureInfo.NumberFormat.CurrencyDecimalDigits));
            }

            return maskBuilder.ToString();
        }

        #endregion //CalcDefaultCurrencyMask

        #region CalcDefaultDoubleMask

        /// <summary>
        /// Returns a default mask based on the current or specified <c>CultureInfo</c> that can be used for a floating point number.
        /// </summary>
        public string CalcDefaultDoubleMask(System.Globalization.CultureInfo cultureInfo)
        {
            if (null == cultureInfo)
                cultureInfo = System.Globalization.CultureInfo.CurrentCulture;

            int precisionValue = 9;
            System.Text.StringBuilder maskBuilder = new System.Text.StringBuilder(15);

            int currentIndex = 0;
            int currentCounter = 0;
            // This uses the same grouping walk as the currency mask, but with the number group
            // sizes and without a currency symbol. For group sizes {3} and 2 decimal digits the
            // result is "nnn,nnn,nnn.nn".
            int[] groupSizes = cultureInfo.NumberFormat.NumberGroupSizes;

            System.Text.StringBuilder integerMaskBuilder = new System.Text.StringBuilder(15);

            for (int i = 0; i < precisionValue; i++)
            {
                int groupSize = 0;

                if (currentIndex < groupSizes.Length)
                    groupSize = groupSizes[currentIndex];
                else
                    groupSize = groupSizes[groupSizes.Length - 1];

                if (i == currentCounter + groupSize)
                {
                    currentCounter = i;
                    integerMaskBuilder.Append(',');
                    currentIndex++;
                }

                integerMaskBuilder.Append('n');
            }

            for (int i = integerMaskBuilder.Length - 1; i >= 0; i--)
            {
                maskBuilder.Append(integerMaskBuilder[i]);
            }

            if (cultureInfo.NumberFormat.NumberDecimalDigits > 0)
            {
                maskBuilder.Append('.');
                maskBuilder.Append(new string('n', cultureInfo.NumberFormat.NumberDecimalDigits));
            }

            return maskBuilder.ToString();
        }

        #endregion //CalcDefaultDoubleMask

		#region SupportsDataType

		/// <summary>
		/// Indicates whether the editor supports a given type.
		/// </summary>
		/// <param name="dataType">Type supported by the editor.</param>
		public static bool SupportsDataType( System.Type dataType )
		{
			Type type = dataType;

			if ( null == type )
				return false;

			if ( typeof(System.DateTime) != type
				&& typeof(Int16) != type && typeof(Int32) != type && typeof(Int64) != type
				&& typeof(ushort) != type && typeof(uint) != type && typeof(ulong) != type
				&& typeof(Int16) != type && typeof(Int32) != type && typeof(Int64) != type
				&& typeof(byte) != type && typeof(sbyte) != type
				&& typeof(Decimal) != type && typeof(string) != type
				&& typeof(double) != type && typeof (float) != type)
			{
				return false;
			}				

			return true;
		}
		#endregion //SupportsDataType
		#region GetText

		/// <summary>
		/// Returns text based on the input editor's mask and display parameters. Corresponds to 'GetText' method
		/// of the UltraWinMaskedEdit MaskedEdit component.
		/// </summary>
		/// <param name="maskMode"><see cref="MaskMode"/> to be used in formatting the returned text</param>
		/// <returns>Returns the edit control's text in the specified mask mode.</returns>
		public string GetText(UltraWinMaskedEdit.MaskMode maskMode)
		{
			this.VerifyInEditMode();

			return this.MaskedEditElementBeingEdited.EditInfo.GetText(maskMode);
		}

		#endregion //GetText
			
		#region SetText

		/// <summary>
		/// Sets the input into the control.  Corresponds to 'SetText' method of the UltraWinMaskedEdit MaskedEdit component.
		/// </summary>
		/// <param name="text">The text to set into the editor.</param>
		public void SetText(string text)
		{
			this.VerifyInEditMode();

			this.MaskedEditElementBeingEdited.EditInfo.SetText(text);
		}

		#endregion //SetText

		#region SelectedTextBackColor Property
		
		/// <summary>
		/// Returns or sets the background color of the selected text.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		[LocalizedDescription("LD_EditorWithMask_P_SelectedTextBackColor")]
		public Color SelectedTextBackColor
		{
			get
			{
				// An empty color stands for the system highlight color.
				if (Color.Empty == this.selBackColor)
				{
					return SystemColors.Highlight;
				}

				return this.selBackColor;
			}
			set
			{
				if (value != this.selBackColor)
				{
					this.selBackColor = value;

					this.NotifyPropChange( UltraWinMaskedEdit.PropertyIds.SelectedTextBackColor );
				}
			}
		}

		/// <summary>
		/// Method used to Reset the SelectedTextBackColor.
		/// </summary>
		///
		public void ResetSelectedTextBackColor()
		{
			this.SelectedTextBackColor = SystemColors.Highlight;
		}
		#endregion //SelectedTextBackColor Property

		#region SelectedTextForeColor Property
	   
		/// <summary>
		/// Returns or sets the color of the selected text.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable( false )]
		[LocalizedDescription("LD_EditorWithMask_P_SelectedTextForeColor")]
		public Color SelectedTextForeColor
		{
			get
			{
				// An empty color stands for the system highlight text color.
				if (Color.Empty == this.selColor)
				{
					return SystemColors.HighlightText;
				}

				return this.selColor;
			}
			set
			{
				if (value != this.selColor)
				{
					this.selColor = value;
					this.NotifyPropChange( UltraWinMaskedEdit.PropertyIds.SelectedTextForeColor );
				}
			}
		}

		/// <summary>
		/// Method used to Reset the SelectedTextForeColor.
		/// </summary>
		///
		public void ResetSelectedTextForeColor()
		{
			this.SelectedTextForeColor = SystemColors.HighlightText;
		}
		#endregion //SelectedTextForeColor Property

		#region InsertMode Property

		/// <summary>
		/// Returns or sets a value that indicates whether text inserted into the edit box replace the existing text or be inserted into it.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool InsertMode
		{
			get
			{
				this.VerifyInEditMode();

				return this.MaskedEditElementBeingEdited.EditInfo.InsertMode;
			}
			set
			{
				this.VerifyInEditMode();

				this.MaskedEditElementBeingEdited.EditInfo.InsertMode = value;			
			}
		}

		#endregion //InsertMode Property
				
		#region SelectAll 

		/// <summary>
		/// Selects all the text in the editor.  Corresponds to 'SimulateSelectAll' method of the UltraWinMaskedEdit MaskedEdit component.
		/// </summary>
		public void SelectAll()
		{
			this.VerifyInEditMode();

			this.MaskedEditElementBeingEdited.EditInfo.SelectAll();
		}
		#endregion //SelectAll

		#region Delete

		/// <summary>
		/// Deletes the current selected text.  Corresponds to 'SimulateDelete' method of the UltraWinMaskedEdit MaskedEdit component.
		/// </summary>
		public bool Delete()
		{
			this.VerifyInEditMode();

			return this.MaskedEditElementBeingEdited.EditInfo.Clear();
		}
		#endregion //Delete

		#region Copy
		/// <summary>
		/// Copies the current selection to the system clipboard.  Corresponds to 'SimulateCopy' method of the UltraWinMaskedEdit MaskedEdit component.
		/// </summary>
		public void Copy()
		{
			this.VerifyInEditMode();

			this.MaskedEditElementBeingEdited.EditInfo.Copy();
		}
		#endregion //Copy

		#region Cut

		/// <summary>
		/// Deletes the current selection, but saves it to the system clipboard.  Corresponds to 'SimulateCut' method of the UltraWinMaskedEdit MaskedEdit component.
		/// </summary>
		public void Cut()
		{
			this.VerifyInEditMode();

			this.MaskedEditElementBeingEdited.EditInfo.Cut();			
		}
		#endregion //Cut

		#region Paste

		/// <summary>
		/// Places the contents of the system clipboard into the current selection.  Corresponds to 'SimulatePaste' method of the UltraWinMaskedEdit MaskedEdit component.
		/// </summary>
		public void Paste()
		{
			this.VerifyInEditMode();

			this.MaskedEditElementBeingEdited.EditInfo.Paste();
		}
		#endregion //Paste

		#region ToggleInsertMode

		/// <summary>
		/// Switches the edit control between insert and overtype modes.  Corresponds to 'SimulateInsertKey' method of the UltraWinMaskedEdit MaskedEdit component.
		/// </summary>
		public void ToggleInsertMode()
		{
			this.VerifyInEditMode();

			this.MaskedEditElementBeingEdited.EditInfo.ToggleInsertMode();			
		}
		#endregion //ToggleInsertMode

		#region CurrentState
		/// <summary>
		/// Returns the current state of the control.  The arguments for InvalidChar event sess this property to tell the developer what the state
		/// caused the invalid char.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Infragistics.Win.UltraWinMaskedEdit.MaskedEditState CurrentState
		{
			get
			{
				MaskedEditState state = (MaskedEditState)0;

				// Outside edit mode, or when there is no masked element, the state is
				// NotInEditMode. Key mappings keyed to that state apply there.
				if (this.IsInEditMode && null != this.MaskedEditElementBeingEdited )
				{
					state = this.MaskedEditElementBeingEdited.EditInfo.CurrentState;
				}
				else
				{
					state = MaskedEditState.NotInEditMode;					
				}

				return state;
			}
		}
		#endregion //CurrentState

		#region KeyActionMappings
		
		/// <summary>
		/// Returns a collection of characters mapping to a particular action (ie mapping 'k' key to the Copy action)
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public KeyActionMappings KeyActionMappings
		{
			get
			{
				if ( null == this.keyActionMappings )
					this.keyActionMappings = new KeyActionMappings();

				return this.keyActionMappings;
			}
		}

		#endregion //KeyActionMappings

		#region PerformAction
		/// <summary>
		/// Performs the action code specified.
		/// </summary>
		/// <param name="actionCode"><see cref="MaskedEditAction"/> enumeration value.</param>
		/// <param name="shift"><c>true</c> if the shift key is down.</param>
		/// <param name="control"><c>true</c> if the control key is down.</param>
		/// <returns>
		/// <c>true</c> if the action was performed successfully. Otherwise <c>false</c> is returned.
		/// </returns>
		public bool PerformAction(MaskedEditAction actionCode, bool shift, bool control)
		{
			this.VerifyInEditMode();

			return this.EditInfo.PerformAction(actionCode, shift, control );
		}

		#endregion //PerformAction

		#region ParsedMaskCache

		internal System.Collections.Hashtable ParsedMaskCache
		{
			get
			{
				if ( null == this.parsedMaskCache )
					this.parsedMaskCache = new System.Collections.Hashtable(10);

				return this.parsedMaskCache;
			}
		}

		#endregion //ParsedMaskCache

		#endregion //Properties

		#region Private Methods

		#region BuildValue

		internal static object BuildValue(SectionsCollection sections, System.Type dataType, OwnerContext ownerContext )
		{
			object value;

			// Every conversion failure is rethrown as one exception with the original as its inner
			// exception.
			try
			{
				if ( typeof(System.DateTime) == dataType )
				{
					value = BuildDateTimeValue(sections);
				}
				else if ( typeof(Double) == dataType )
				{
					value = EditorWithMask.CalcDoubleValue(sections, ownerContext);
				}
				else if ( typeof(float) == dataType)
				{
					value = EditorWithMask.CalcSingleValue(sections, ownerContext);
				}
				else if ( typeof(sbyte) == dataType || typeof(byte) == dataType || typeof(Int16) == dataType || typeof(ushort) == dataType || typeof(Int16) == dataType 
					|| typeof(Int32) == dataType || typeof(uint) == dataType || typeof(Int32) == dataType || typeof(Int64) == dataType || typeof(ulong) == dataType || typeof(Int64) == dataType )
				{
					value = EditorWithMask.CalcRawData(sections, dataType, ownerContext);
				}
				else if ( typeof(Decimal) == dataType)
				{
					value = EditorWithMask.CalcDecimalValue(sections, ownerContext);
				}
				else if (typeof(string) == dataType)
				{
					value = EditorWithMask.GetText(sections, ownerContext.DataMode, ownerContext);
				}
				else
				{
					throw new ArgumentException(
						SR.GetString("LER_ArgumentException_146", dataType.Name),
						"dataType");
				}	
			}
			catch (Exception ex)
			{
				// Let the caller handle it.
				throw new Exception( SR.GetString("LE_Exception_53"), ex );
			}

			return value;
		}
		#endregion //BuildValue

		#region MaskLiteralsSetText

		private static void MaskLiteralsSetText(SectionsCollection sections, DateTime valueToConvert, OwnerContext ownerContext)
		{
			MonthSection monthSection	= (MonthSection)EditorWithMask.GetSection(sections, typeof(MonthSection));
			DaySection daySection		= (DaySection)EditorWithMask.GetSection(sections, typeof(DaySection));
			YearSection yearSection		= (YearSection)EditorWithMask.GetSection(sections, typeof(YearSection));
			HourSection hourSection		= (HourSection)EditorWithMask.GetSection(sections, typeof(HourSection));
			MinuteSection minuteSection	= (MinuteSection)EditorWithMask.GetSection(sections, typeof(MinuteSection));
			SecondSection secondSection	= (SecondSection)EditorWithMask.GetSection(sections, typeof(SecondSection));
			AMPMSection ampmSection		= (AMPMSection)EditorWithMask.GetSection(sections, typeof(AMPMSection));

			// Sections are filled one by one only when the mask has year and month, or hour and
			// minute. Any other layout falls back to formatting the whole value with the owner's
			// format and parsing that text back in.
			if ( ( null != yearSection && null != monthSection ) || ( null != hourSection && null != minuteSection ) )
			{
				if ( null != yearSection )
					yearSection.SetText( valueToConvert.Year.ToString().PadLeft( yearSection.NumberOfDigits, '0' ) );

				if ( null != monthSection )
					monthSection.SetText( valueToConvert.Month.ToString().PadLeft( monthSection.NumberOfDigits, '0' ) );

				if ( null != daySection )
					daySection.SetText( valueToConvert.Day.ToString().PadLeft( daySection.NumberOfDigits, '0' ) );

				// The AM/PM marker is chosen from the 24-hour value before the hour is converted.
				// Hours from 12 to 23 select the PM text.
				if ( null != ampmSection )
					ampmSection.SetText( valueToConvert.Hour >= 12 ? ampmSection.PMValue : ampmSection.AMValue );

				if ( null != hourSection )
				{
					if ( null != ampmSection )
					{
						// convert to a 12 hour value
						int hour = valueToConvert.Hour;

						// Converts to a 12-hour value. Hour 0 becomes 12, hour 13 becomes 1, and
						// hour 12 stays 12.
						if ( hour == 0 )
							hour = 12;

						if ( hour > 12 )
							hour -= 12;

						hourSection.SetText( hour.ToString() );
					}
					else
					{
						hourSection.SetText( valueToConvert.Hour.ToString() );
					}
				}

				if ( null != minuteSection )
					minuteSection.SetText( valueToConvert.Minute.ToString() );

				if ( null != secondSection )
					secondSection.SetText( valueToConvert.Second.ToString() );
			}
			else
			{
				SetText(sections, valueToConvert.ToString(ownerContext.Format, ownerContext.FormatProvider), ownerContext);
			}
		}

		private static void MaskLiteralsSetText(SectionsCollection sections, decimal valueToConvert, OwnerContext ownerContext)
		{
			string displayValue = valueToConvert.ToString(ownerContext.Format, ownerContext.FormatProvider);
			SetText(sections, displayValue, ownerContext);
			// After the text is set, the fraction section is told that its value changed so it can
			// react to the new digits.
			FractionPart fractionSection = (FractionPart)EditorWithMask.GetSection(sections, typeof(FractionPart));
			if (null != fractionSection)
				fractionSection.RaiseValueChanged();
		}

		private static void MaskLiteralsSetText(SectionsCollection sections, double valueToConvert, OwnerContext ownerContext)
		{
			string displayValue = valueToConvert.ToString
				(
					ownerContext.Format, 
					ownerContext.FormatProvider
				);

			SetText(sections, displayValue, ownerContext);

			FractionPart fractionSection = (FractionPart)EditorWithMask.GetSection(sections, typeof(FractionPart));

			if (null != fractionSection)
				fractionSection.RaiseValueChanged();
		}
		private static void MaskLiteralsSetText(SectionsCollection sections, float valueToConvert, OwnerContext ownerContext)
		{
			MaskLiteralsSetText(sections, (double)valueToConvert, ownerContext);
		}
		#endregion //MaskLiteralsSetText

		#region InitializeFromValue

		internal static void InitializeFromValue(SectionsCollection sections, System.Type dataType, object valueToConvert, OwnerContext ownerContext)
		{
			// Null and DBNull both clear the text.
			if ( null == valueToConvert || Convert.IsDBNull( valueToConvert) )
			{
				EditorWithMask.SetText(sections, "", ownerContext);
			}
			else
			{

				if ( !EditorWithMask.SupportsDataType(dataType) )
				{
					throw new ArgumentException(
						SR.GetString("LER_ArgumentException_146", dataType.Name),
						"dataType");
				}	
				// make sure we use the desired type for converting values
				if (valueToConvert.GetType() != dataType)
					valueToConvert = Convert.ChangeType(valueToConvert, dataType, ownerContext.FormatProvider);


				if ( typeof(System.DateTime) == dataType )
				{
					
					EditorWithMask.MaskLiteralsSetText(sections, (System.DateTime)valueToConvert, ownerContext);
				}
				else if ( typeof(decimal) == dataType)
				{
					EditorWithMask.MaskLiteralsSetText(sections, (decimal)valueToConvert, ownerContext);
				}
				else if ( typeof(Double) == dataType)
				{
					EditorWithMask.MaskLiteralsSetText(sections, (double)valueToConvert, ownerContext);
				}
				else if ( typeof(float) == dataType)
				{
					EditorWithMask.MaskLiteralsSetText(sections, (float)valueToConvert, ownerContext);
				}
				else if (typeof(string) == dataType)
				{
					EditorWithMask.SetText(sections, (string)valueToConvert, ownerContext);
				}
				else if ( typeof(sbyte) == dataType || typeof(byte) == dataType || typeof(Int16) == dataType || typeof(ushort) == dataType || typeof(Int16) == dataType 
					|| typeof(Int32) == dataType || typeof(uint) == dataType || typeof(Int32) == dataType || typeof(Int64) == dataType || typeof(ulong) == dataType || typeof(Int64) == dataType )
				{
					// Integral values are written with ToString in the current culture, so no
					// group separators are added.
					EditorWithMask.SetText(sections, valueToConvert.ToString(), ownerContext);
				}
				else
				{
					throw new ArgumentException(
						SR.GetString("LER_ArgumentException_146", dataType.Name),
						"dataType");
				}	
			}
		}

		#endregion //InitializeFromValue
		#endregion //Private Methods
			
		#endregion //Public methods

		#region OnSubObjectPropChanged

		/// <summary>
		/// Called when a property on a subobject changes.
		/// </summary>
		protected override void OnSubObjectPropChanged(PropChangeInfo info)
		{
			base.OnSubObjectPropChanged (info);
		}
		#endregion //OnSubObjectPropChanged

		#region Clone

		/// <summary>
		/// Returns a copy of this object.
		/// </summary>
		object System.ICloneable.Clone()
		{
			EditorWithMask instance = new EditorWithMask();

			this.InitializeFrom(instance);

			return instance;
		}

		/// <summary>
		/// Initializes the editor properties from the source editor.
		/// </summary>
		/// <param name="source">The other editor.</param>
		protected override void InitializeFrom(EmbeddableEditorBase source)
		{
			base.InitializeFrom (source);

			EditorWithMask src = source as EditorWithMask;

			src.spinButtonDisplayStyle = this.spinButtonDisplayStyle;
		}
		#endregion //Clone

        #region BaseDataValueToText

		internal string BaseDataValueToText( object valueToConvert, EmbeddableEditorOwnerBase owner, object ownerContext )
		{
            return base.DataValueToText(valueToConvert, owner, ownerContext);
		}

        #endregion // BaseDataValueToText

        #region DataValueToText (Overrides EmbeddableEditorBase.DataValueToText)

        /// <summary>
        /// Converts the data value to a formatted string suitable for display.
        /// </summary>
        /// <param name="valueToConvert">The data Value that needs to be converted to text and displayed in UI.</param>
        /// <param name="owner">An object that implements IEmbeddableEditorOwner that will be the owner of the editor instance.</param>
        /// <param name="ownerContext">Context for the specified owner. Owner should use this context to find out property settings on the context.</param>
        /// <returns>A formatted representation of the value suitable for display in the UI.</returns>
        public override string DataValueToText(object valueToConvert, EmbeddableEditorOwnerBase owner, object ownerContext)
        {
			// A temporary context is built for this owner so display text can be produced without
			// entering edit mode.
			OwnerContext newOwnerContext = new OwnerContext(this, owner, ownerContext);

			newOwnerContext.AssureSettingsUpdated() ;

			return newOwnerContext.GetDisplayText(valueToConvert);
        }
        #endregion DataValueToText

        #region CanEditType / CanRenderType

        /// <summary>
        /// Returns a value indicating whether the editor can edit values of the specified type.
        /// </summary>
        /// <param name="type">The data type.</param>
        /// <returns><c>true</c> if the type is supported.</returns>
        public override bool CanEditType(System.Type type)
        {
            return SupportsDataType(type);
        }

        /// <summary>
        /// Returns a value indicating whether the editor can render values of the specified type.
        /// </summary>
        /// <param name="type">The data type.</param>
        /// <returns><c>true</c> if the type is supported.</returns>
        public override bool CanRenderType(System.Type type)
        {
            return this.CanEditType(type);
        }

        #endregion CanEditType / CanRenderType

		#region GetSize (Overrides EmbeddableEditorBase.GetSize)

		/// <summary>
		/// Specifies the preferred size based on the owner's context.
		/// </summary>
		/// <param name="owner">An object that implements IEmbeddableEditorOwner that will be the owner of the editor instance.</param>
		/// <param name="ownerContext">Context for the specified owner. Owner should use this context to find out property settings on the context.</param>
		/// <param name="valueOnly">Indicates whether the size is needed to fit the value only or the entire value and container.</param>
		/// <param name="full">Used to determine whether the size is used to fit the content and container.</param>
		/// <param name="includeBorders">Indicates whether the returned value should include the border and padding information.</param> 
		/// <returns> A SizeF object that identifies the preferred size of a control's rectangular area. </returns>
        public override System.Drawing.Size GetSize(EmbeddableEditorOwnerBase owner, object ownerContext, bool valueOnly, bool full, bool includeBorders)
        {
			string mask;
			bool useMask = this.UseMask(owner, ownerContext, out mask );

            // With no mask, the width is measured from seven placeholder characters.
            if (null == mask || mask.Length <= 0)
			{
                mask = "#######";
                useMask = false;
			}

			string displayText = mask;
         	System.Drawing.Size size = new Size(0,0);

			// only calculate the size based on the value
			if (full && useMask != false)
			{
				object dataValue = owner.GetValue( ownerContext );
							
				if ( null != dataValue )
				{
					// Get the format info
					string format = null;
					IFormatProvider formatProvider = null;

					owner.GetFormatInfo( ownerContext, out format, out formatProvider );

					// instantiate a mask analyzer
					ParsedMask maskInfo = new ParsedMask( mask, formatProvider as CultureInfo );

					// get the padchar
					char padChar;

					owner.GetPadChar( ownerContext, out padChar );

					char promptChar;

					// get the promptchar
					owner.GetPromptChar( ownerContext, out promptChar );

					string maskToUse;
					MaskMode outputMode, rawDataMode, clipMode;
					
					// get the maskInfo settings
					owner.GetMaskInfo( ownerContext, out maskToUse, out clipMode, out outputMode, out rawDataMode );

					// get the formatted text
					string formattedMask = this.DataValueToText(dataValue,owner,ownerContext);
					if ( null == mask || mask.Length <= 0)
					{
						formattedMask = dataValue.ToString();
					}

					// apply the mask
					formattedMask = maskInfo.ApplyMask(formattedMask, outputMode, promptChar, padChar);

					// display it
					displayText = formattedMask;
				}
			}
			else
			{
				StringBuilder sb = new StringBuilder(mask);

				// Convert the '#' and '9's to '0's so we respect all chars are numbers.
				// Also, there is no reason to turn 'n' to '0', but we'll keep it there
				// for completeness sake.
				sb.Replace( '#', '0' );
				sb.Replace( '9', '0' );
				sb.Replace( 'n', '0' );

				displayText = sb.ToString();
			}

			#region Font

			if ( null == displayText || displayText.Length <= 0)
			{
				displayText = "#######";
			}

			System.Drawing.Font overrideFont = null;
			System.Drawing.Font ownerFont	= this.GetFont( owner, ownerContext );
			System.Drawing.Font usedFont	= null;

			// Now find out the size
			//
			System.Drawing.Graphics refGraphics = DrawUtility.CreateReferenceGraphics(owner.GetControl(ownerContext));
			AppearanceData appearance	= new AppearanceData();
			AppearancePropFlags apppropFlags;

			int maxheight	= 0;
			int maxWidth	= 0;

			// Font
			//
			apppropFlags	  = AppearancePropFlags.FontData;
			appearance.ResetFontData();
			this.GetAppearanceData( ref appearance, ref apppropFlags, owner, ownerContext );

			usedFont = ownerFont;
			// Each font, including the normal, literal and prompt fonts, is measured on the same
			// text. The largest height and width win, so the size fits whichever font draws a
			// character.
			if ( appearance.HasFontData )
				overrideFont = appearance.CreateFont( ownerFont );

			if ( null != overrideFont )
				usedFont = overrideFont;

			maxheight	= usedFont.Height;
			maxWidth	= Math.Max(maxWidth, Size.Ceiling(refGraphics.MeasureString(displayText, usedFont)).Width);
			
			// Fonts created from appearance data are disposed after measuring. The owner's font is
			// not.
			if ( null != overrideFont )
				overrideFont.Dispose();

			// MaskLiterals Font
			//
			apppropFlags	  = AppearancePropFlags.FontData;
			appearance.ResetFontData();
			this.GetMaskLiteralsAppearanceData( ref appearance, ref apppropFlags, owner, ownerContext );

			if ( appearance.HasFontData )
			{
				overrideFont = appearance.CreateFont( ownerFont );

				if ( null != overrideFont )
				{
					maxheight	= Math.Max(maxheight, overrideFont.Height);
					maxWidth	= Math.Max(maxWidth, Size.Ceiling(refGraphics.MeasureString(displayText, overrideFont)).Width);
					overrideFont.Dispose();
				}
				
			}

			// Prompt Font
			//
			apppropFlags	  = AppearancePropFlags.FontData;
			appearance.ResetFontData();
			this.GetPromptAppearanceData( ref appearance, ref apppropFlags, owner, ownerContext );

			if ( appearance.HasFontData )
			{
				overrideFont = appearance.CreateFont( ownerFont );
				if ( null != overrideFont )
				{
					maxheight	= Math.Max(maxheight, overrideFont.Height);
					maxWidth	= Math.Max(maxWidth, Size.Ceiling(refGraphics.MeasureString(displayText, overrideFont)).Width);
					overrideFont.Dispose();
				}
			}

			// The reference graphics is created here, so it is disposed here once measuring is done.
			refGraphics.Dispose();
			#endregion //Font
				
			#region Height and Include Borders

			// Example with font height 13, an inset border (2 pixels) and padding of 1: 13 + 1 +
			// 2*2 + 2*1 = 20.
			maxheight++; // Add some space between text and border.

			if ( includeBorders )
			{
				UIElementBorderStyle borderStyle = UIElementBorderStyle.None;

				EmbeddableElementDisplayStyle elemStyle = owner.GetDisplayStyle( ownerContext );
				
				// Office styles use a fixed border style regardless of the owner's setting.
				if ( EmbeddableElementDisplayStyle.Standard == elemStyle )
				{
					bool rv = owner.GetBorderStyle( ownerContext, out borderStyle );

					if ( false == rv )
						borderStyle = UIElementBorderStyle.None;
				}
				else if (EmbeddableElementDisplayStyle.Office2000 == elemStyle )
				{
					borderStyle = UIElementBorderStyle.Inset;
				}
				else if (EmbeddableElementDisplayStyle.OfficeXP == elemStyle )
				{
					borderStyle = UIElementBorderStyle.Solid;
				}

				maxheight += 2 * EditorWithMask.CalcBorderThickness(borderStyle);
			}	
			#endregion //Height and Include Borders
				
			#region Padding

			Size padding;

			// Without padding from the owner, 1 pixel is used on each side.
			if ( !owner.GetPadding( ownerContext, out padding ) )
				padding = new Size(1,1);

			// Padding is added only to the height. The width is the measured text alone.
			maxheight  += 2 * padding.Height;
			
			#endregion //Padding

			#region SpinButtonsWidth

			if ( !valueOnly )
			{
				if ( SpinButtonDisplayStyle.None != this.SpinButtonDisplayStyle )
				{
					// Spin buttons take the width of a vertical scroll bar.
					maxWidth  += SystemInformation.VerticalScrollBarWidth;
				}
			}
			#endregion //SpinButtonsWidth

			// Done Calculating
			//
			size = new System.Drawing.Size(maxWidth, maxheight);

			return size;            
        }

		#endregion //GetSize

		#region GetEmbeddableElementType

		/// <summary>
		/// Returns the type of the embeddable element used by this editor.
		/// </summary>
		/// <returns>Returns the type of the element used by the class that implements this method.</returns>
		public override System.Type GetEmbeddableElementType()
		{
			return typeof( EditorWithMaskEmbeddableUIElement );
		}

		#endregion //GetEmbeddableElementType

		#region GetEmbeddableElement

		/// <summary>
		/// Returns the embeddable element for the specified owner, reusing the previous element where possible.
		/// </summary>
		/// <param name="parentElement">The parent element.</param>
		/// <param name="owner">The owner of the editor.</param>
		/// <param name="ownerContext">Context for the specified owner.</param>
		/// <param name="includeEditElements">Whether edit elements are included.</param>
		/// <param name="reserveSpaceForEditElements">Whether space is reserved for edit elements.</param>
		/// <param name="drawOuterBorders">Whether the outer borders are drawn.</param>
		/// <param name="isToolTip">Whether the element is used for a tooltip.</param>
		/// <param name="previousElement">The previously created element, if any.</param>
		/// <returns>The embeddable element.</returns>
		public override EmbeddableUIElementBase GetEmbeddableElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip, EmbeddableUIElementBase previousElement)
		{
			EditorWithMaskEmbeddableUIElement newElement = null;
			if ( null != previousElement
				&& previousElement.GetType() == typeof(EditorWithMaskEmbeddableUIElement) )
			{
				newElement = previousElement as EditorWithMaskEmbeddableUIElement;
			}				

			// If this editor is in edit mode, return it instead of recreating it.
			//
			if ( null != previousElement && this.ElementBeingEdited == previousElement )
			{
				previousElement.Initialize( owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
				return previousElement;
			}
			else if ( null != newElement && parentElement == newElement.Parent )
			{
				// Just reinitialize the element
				//
				newElement.Initialize( owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );
				return newElement;
			}

			newElement = new EditorWithMaskEmbeddableUIElement( parentElement, owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip );

			return newElement;
		}
		#endregion //GetEmbeddableElement

		#region IsInputKey

		/// <summary>
		/// Returns a value indicating whether the key is processed by the editor rather than by its owner.
		/// </summary>
		/// <param name="keyDataArg">The key data.</param>
		/// <returns><c>true</c> if the editor handles the key.</returns>
		public override bool IsInputKey(Keys keyDataArg)
		{
			if ( ! this.IsInEditMode )
				return false;

			EditInfo editInfo = this.MaskedEditElementBeingEdited.EditInfo;

			// Keys are not claimed before the edit info is initialized.
			if ( null == editInfo || ! editInfo.IsInitialized )
				return false;

			// first check the modifiers
			//

			if ( (int)Keys.Alt == ( (int)Keys.Alt & (int)keyDataArg ) )
			{
				// ignore alt combinations

				return false;
			}

			// try and get the key without modifiers
			//
			Keys keyCode  = (Keys)((int)keyDataArg & (int)Keys.KeyCode);

			// get the current State
			//
			MaskedEditState curState = this.CurrentState;

			// first check tab keys separately
			//
			if ( Keys.Tab == keyCode )
			{
				// Tab leaves the editor when all the text is selected.
				if ( editInfo.SelectionStart == 0
					&& editInfo.GetTextLength() == editInfo.SelectionLength )
					return false;

				if ( (int)Keys.Shift == ( (int)Keys.Shift & (int)keyDataArg ) )
				{
					// Shift+Tab leaves the editor when there is no selection, or when the whole
					// text or some text is selected. Tab leaves when the first section, the
					// auto-fill text or several sections are selected. In the other states, Tab
					// moves between sections.
					if ( 0 != ( (int)curState 
								& 
								(int)(
										MaskedEditState.NotSelected
										| MaskedEditState.EntirelySelected
										| MaskedEditState.TextSelected
									 )
							   ) 
					   )
						return false;
				}
				else
				{
					if ( 0 != ( (int)curState 
							& 
							(int)(
									MaskedEditState.FirstSectionSelected
									| MaskedEditState.AutoFillSelected
									| MaskedEditState.MultiSectionsSelected
								 )
						   ) 
					   )
						return false;
				}
			}
			else
			{
				// first check for keys we reserve for ourselves
				//
				if ( Keys.Left == keyCode )
				{
					return true;
				}
				else if ( Keys.Right == keyCode )
				{
					return true;
				}
				else if ( Keys.Up == keyCode
						|| Keys.Down == keyCode
						|| Keys.Home == keyCode
						|| Keys.End == keyCode
						|| Keys.Back == keyCode
						|| Keys.Delete == keyCode
						|| Keys.Insert == keyCode)
				{
					return true;
				}
			}

			// Get the key mappings from the KeyActionMappings.
			//
			if ( null != this.KeyActionMappings && this.KeyActionMappings.IsKeyMapped(
				keyDataArg, (int)curState ) )
			{
				return true;
			}

			return false;
		}
		#endregion //IsInputKey

		#region SupportsSelectableText
		/// <summary>
		/// Returns a value indicating whether  the editor supports selectable text.
		/// </summary>		
		public override bool SupportsSelectableText
		{
			get { return true; }
		}
		#endregion //SupportsSelectableText

		#region SelectionLengthInternal
		/// <summary>
		/// Returns or sets the number of characters selected in the editor embedded within an UltraGridEmbeddableEditorHost or owning component.
		/// </summary>
		/// <remarks><p>This property is used to indicate the SelectionLength of the EditableElement within the editor.</p>
		/// <p class="body">For the internal editor and any custom editor classes that implement text selection, 
		/// this property is used to implement the setter/getter functionality for the text selection.</p>
		/// </remarks>
		protected override int SelectionLengthInternal
		{
			get
			{
				return this.MaskedEditElementBeingEdited.EditInfo.SelectionLength;
			}
			set
			{				
				this.MaskedEditElementBeingEdited.EditInfo.SelectionLength = value;
			}
		}
		#endregion //SelectionLengthInternal

		#region SelectionStartInternal
		/// <summary>
		/// Returns or sets the starting point of text selected in the editor embedded within an UltraGridEmbeddableEditorHost or owning component.
		/// </summary>
		/// <remarks><p>This property is used to indicate the SelectionStart of the EditableElement within the editor.</p>
		/// <p class="body">For the internal editor and any custom editor classes that implement text selection, 
		/// this property is used to implement the setter/getter functionality for the text selection.</p>
		/// </remarks>
		protected override int SelectionStartInternal
		{
			get
			{				
				return this.MaskedEditElementBeingEdited.EditInfo.SelectionStart;
			}
			set
			{
				this.MaskedEditElementBeingEdited.EditInfo.SelectionStart = value;
			}
		}
		#endregion //SelectionStartInternal

		#region SelectedTextInternal
		/// <summary>
		/// Returns or sets the text selected in the editor embedded within an UltraGridEmbeddableEditorHost or owning component.
		/// </summary>
		/// <remarks><p>This property is used to indicate the SelectedText of the EditableElement within the editor.</p>
		/// <p class="body">For the internal editor and any custom editor classes that implement text selection, 
		/// this property is used to implement the setter/getter functionality for the text selection.</p>
		/// </remarks>
		protected override string SelectedTextInternal
		{
			get
			{				
				return this.MaskedEditElementBeingEdited.EditInfo.SelectedText;
			}
			set
			{
				this.MaskedEditElementBeingEdited.EditInfo.SelectedText = value;				
			}
		}
		#endregion //SelectedTextInternal

		#region TextLengthInternal
		/// <summary>
		/// Returns the length of the text of the editor embedded within an UltraGridEmbeddableEditorHost or owning component.
		/// </summary>
		protected override int TextLengthInternal
		{
			get
			{				
				return this.MaskedEditElementBeingEdited.EditInfo.GetTextLength();
			}
		}
		#endregion //TextLengthInternal
	}		
			
	#endregion //EditorWithMask
}
