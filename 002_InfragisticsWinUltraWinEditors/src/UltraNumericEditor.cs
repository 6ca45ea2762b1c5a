using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using System.ComponentModel.Design.Serialization;
using System.Globalization;

namespace Infragistics.Win.UltraWinEditors
{

	/// <summary>
	/// Ultra WinForms custom type editor for editing numeric data
	/// </summary>
	[LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider))]
	[ToolboxItem(true)]
	[
		ToolboxBitmap( typeof(UltraNumericEditor) ),
	ComponentName("UltraNumericEditor"),
	Designer(typeof(UltraNumericEditorDesigner), typeof(System.ComponentModel.Design.IDesigner)), DefaultProperty("Value") ]
	public class UltraNumericEditor : UltraNumericEditorBase, Infragistics.Shared.IUltraLicensedComponent
	{
		#region Private Members

		/// <summary>
		/// Integer is the default numeric type. Reset and ShouldSerialize compare against this
		/// value.
		/// </summary>
		private const NumericType DEFAULT_NUMERIC_TYPE = NumericType.Integer;

		//to return the default value for controlMinValue if it is not set by the user. It 
		//is used to represent the min value this UltraNumericEditor can hold.
		private const int DEFAULT_MIN_VALUE = Int32.MinValue;

		//to return the default value for controlMaxValue if it is not set by the user. It 
		//is used to represent the max value this UltraNumericEditor can hold.
		private const int DEFAULT_MAX_VALUE = Int32.MaxValue;

		//to return the default value for this editorValue is its not set by the user. 
		//It is used to represent the value this UltraNumericEditor holds.
		private const int DEFAULT_VALUE = 0;

		private const bool DEFAULT_NULLABLE = false;

		/// <summary>
		/// Set once in the constructor and handed to the licensing infrastructure through
		/// IUltraLicensedComponent.
		/// </summary>
		private Infragistics.Shared.UltraLicense license = null;

		//holds the numeric type for this UltraNumericeditor
		private NumericType controlNumericType = NumericType.Integer;

		//This holds the MinValue for this control.
		protected object controlMinValue = DEFAULT_MIN_VALUE;

		//This holds the MaxValue for this control.
		protected object controlMaxValue = DEFAULT_MAX_VALUE;

		// this determines whether this control allows a null value.
		private bool controlIsNullable = DEFAULT_NULLABLE;

		// This will hold the nulltext value when IsNullable = true
		private string controlNullText = string.Empty;

		#endregion //Private Members

		#region Constructor

		/// <summary>
		/// Ultra WinForms custom type editor for editing numeric data
		/// </summary>
		public UltraNumericEditor() : base() 
		{
			// In the constructor validate the licenses.
			//
			this.license = System.ComponentModel.LicenseManager.Validate( typeof( UltraNumericEditor ), this ) as Infragistics.Shared.UltraLicense;
		}

		#endregion Constructor

		#region Public Properties

		#region NumericType

		/// <summary>
		/// NumericType. Returns or sets the numeric type for the control.
		/// </summary>
		[LocalizedCategory("LC_Behavior")]
		[LocalizedDescription("LD_UltraNumericEditor_P_NumericType")]
		public NumericType NumericType
		{
			get { return controlNumericType; }
			set 
			{ 
				if ( controlNumericType != value )
				{
					// check if this NumericEditor is used with a mask that is not valid
					// for the new NumericType and throw an exception in that case.
					if( this.MaskInput != null && this.MaskInput.Length > 0  )
					{
						// The mask is checked against the incoming type before controlNumericType
						// is assigned, so a rejected change leaves the type unchanged.
						Type dataTypeTocheck = typeof (int); //To hold the "Type" which will be sent to the mask confirming functions.
						if ( value == NumericType.Double) //For Double we have to send in a "double" type.
							dataTypeTocheck = typeof(double);
						if ( ! EditorWithMask.IsMaskValidForDataType(dataTypeTocheck, this.MaskInput, this.FormatProvider as CultureInfo ))
						{
							throw new System.ArgumentException(ResourceStrings.GetString("LER_UltraNumericEditor_NumericType_Exception"));						  
						}
					}

					// The type is stored only after the mask check has passed.
					controlNumericType = value;
					mainElement.DirtyChildElements();
					NotifyPropChange( PropertyID.NumericType );
				}
			}
		}

		#endregion //NumericType

		#region MaskInput

		/// <summary>
		/// MaskInput. Gets/sets the mask input										 
		/// </summary>
		[LocalizedDescription("LD_UltraNumericEditorBase_P_MaskInput")]
		[LocalizedCategory("LC_Behavior")]
		public override String MaskInput
		{
			get{ return base.MaskInput; }
			set
			{
				//check that the mask is valid for the current numeric type
				Type dataTypeTocheck = typeof (int); //To hold the "Type" which will be sent to the mask confirming functions.
				if ( this.NumericType == NumericType.Double) //For Double we have to send in a "double" type.
					dataTypeTocheck = typeof(double);
				// The check runs even for a null or empty mask, and base.MaskInput is set only if
				// it passes.
				if ( ! EditorWithMask.IsMaskValidForDataType(dataTypeTocheck, value, this.FormatProvider as CultureInfo ))
				{
					throw new System.ArgumentException(ResourceStrings.GetString("LER_UltraNumericEditor_MaskInput_Exception"));						  
				}
			
				base.MaskInput = value;
			}
		}

		#endregion MaskInput

		#region Value

		/// <summary>
		/// Value. Gets/Sets the value of the editor.
		/// </summary>
		[
		LocalizedDescription("LD_UltraNumericEditor_P_Value"),
		LocalizedCategory("LC_Data"),
		Bindable( BindableSupport.Yes ),
		TypeConverter( typeof( System.ComponentModel.StringConverter ) )
		]
		public object Value
		{
			get	
			{ 
				return this.editorValue; 
			}
			set 
			{	
				// Boxed values compare by reference here, so a number equal to the current one but
				// in a separate box still passes this test and runs the whole setter.
				if( value != this.editorValue )
				{
					// first check for sets coming in via any type of string.
					//
					if (value is string)
					{
						//see if its an empty string and data can be null, in this case we set the value 
						//to null.
						if ( (string)value == string.Empty && this.Nullable )
							value = null;
						else
						{
							// If the conversion fails then throw the InvalidCastException.
							// 
							Object convertedValue;
							if ( this.ConvertStringToNumericValue( value as string, out convertedValue ) )
								value = convertedValue;
							else
								throw new System.InvalidCastException( ResourceStrings.GetFormattedString("LER_Exception_1", new object[] { value.GetType().ToString() } ) );
						}
					}
					
					//Check if the data is within the range specified or not
					if ( ! this.IsValueWithinMinMaxRange( value ) )
					{
						// Throwing here leaves editorValue unchanged, so an out-of-range set keeps
						// the previous value.
						throw new Exception( ResourceStrings.GetString("LE_V2_Exception_4") );
					}

					// The value is stored before ValueChanged fires, so handlers read the new
					// value through Value.
					this.editorValue = value;

					// ValueChanged is not fired while the user is typing into the editor.
					//
					if( ! this.Editor.IsInEditMode )
						this.FireValueChanged( new System.EventArgs() );
					
					// Notify the data binding so the bound value gets updated.
					//
					NotifyPropChange( PropertyID.Value );
				}
			}
		}

		#endregion Value

		#region MinValue

		/// <summary>
		/// MinValue. Gets/sets the minimum numeric value in the range allowed for the editor.
		/// If MinValue is set to value larger than MaxValue then MaxValue is adjusted to the new 
		/// value. If MinValue passed in is larger than MaxValue or if the value that the editor
		/// is holding falls out of the range of MinValue and MaxValue, then the value that editor
		/// holds is changed to the MinValue.
		/// </summary>
		[
		LocalizedDescription("LD_UltraNumericEditor_P_MinValue"),
		LocalizedCategory("LC_Behavior"),
		TypeConverter( typeof( System.ComponentModel.StringConverter ) )
		]
		public object MinValue
		{
			get{ return controlMinValue; }
			set
			{
				if( controlMinValue != value )
				{
					// If the value passed in, value, is a string then see if we can convert
					// it into the type that the editor holds internally. If not then throw
					// and exception.
					// 
					if ( value is string )
					{
						Object convertedValue;
						// The bound is stored as the converted number, so a string bound is parsed
						// with the same rules and rounding as Value.
						if ( this.ConvertStringToNumericValue( value as string, out convertedValue ) )
							value = convertedValue;
						else
							throw new System.InvalidCastException( ResourceStrings.GetFormattedString("LER_Exception_2", new object[] { value.GetType().ToString() } ) );
					}

					// The new bound is stored without checking it against the other bound or the
					// current value.
					controlMinValue = value;

					NotifyPropChange( PropertyID.MinValue );
				}
			}
		}

		#endregion MinValue

		#region MaxValue

		/// <summary>
		/// MaxValue. Gets/sets the maximum numeric value in the range allowed for the editor.
		/// If MaxValue is set to value smaller than MinValue then MinValue is adjusted to
		/// the new value. If MaxValue passed in is smaller than MinValue or if the value that the
		/// editor is holding falls out of the range of MinValue and MaxValue, then the value
		/// that editor holds is changed to the MaxValue.
		/// </summary>
		[
		LocalizedDescription("LD_UltraNumericEditor_P_MaxValue"),
		TypeConverter( typeof( System.ComponentModel.StringConverter ) ),
		LocalizedCategory("LC_Behavior")
		]
		public Object MaxValue
		{
			get{ return controlMaxValue; }
			set
			{	
				if( controlMaxValue != value )
				{
					// If the value passed in, value, is a string then see if we can convert
					// it into the type that the editor holds internally. If not then throw
					// and exception.
					// 
					if ( value is string )
					{
						Object convertedValue;
						if ( this.ConvertStringToNumericValue( value as string, out convertedValue ) )
							value = convertedValue;
						else
							throw new System.InvalidCastException( ResourceStrings.GetFormattedString("LER_Exception_3", new object[] { value.GetType().ToString() } ) );
					}

					// As with MinValue, the bound is stored without checking it against MinValue
					// or the current value.
					controlMaxValue = value;

					NotifyPropChange( PropertyID.MaxValue );
				}
			}
		}

		#endregion MaxValue

		#region Nullable Property

		/// <summary>
		/// Gets/sets whether the editor allows a null value.
		/// </summary>
		[
		LocalizedCategory("LC_Behavior"),
		LocalizedDescription("LD_UltraNumericEditor_P_Nullable")
		]
		public bool Nullable
		{
			get
			{
				return this.controlIsNullable;
			}
			set
			{
				if ( value != this.controlIsNullable )
				{
					this.controlIsNullable = value;

					mainElement.DirtyChildElements( true );

					NotifyPropChange( PropertyID.Nullable );
				}
			}
		}
		#endregion Nullable Property

		#region NullText Property

		/// <summary>
		/// Gets/sets the text displayed when the value is null.
		/// </summary>
		[
		LocalizedCategory("LC_Appearance"),
		LocalizedDescription("LD_UltraNumericEditor_P_NullText")
		]
		public string NullText
		{
			get
			{
				return this.controlNullText;
			}
			set
			{
				if( value != this.controlNullText )
				{
					this.controlNullText = value;

					NotifyPropChange( PropertyID.NullText );
				}
			}
		}

		#endregion

		#region Reset and ShouldSerialize Methods

		#region ResetNumericType

		/// <summary>
		/// Resets the NumericType property to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetNumericType() 
		{  
			// Reset methods set the fields directly. They raise no property change notification,
			// and no mask check runs here.
			this.controlNumericType = UltraNumericEditor.DEFAULT_NUMERIC_TYPE; 
			this.mainElement.DirtyChildElements();
		}

		#endregion // ResetNumericType
		
		#region ResetValue

		/// <summary>
		/// Resets the value property to default value which is 0
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetValue() 
		{ 
			// This bypasses the Value setter, so there is no range check and ValueChanged does not
			// fire.
			editorValue = UltraNumericEditor.DEFAULT_VALUE;
			this.mainElement.DirtyChildElements();
		}

		#endregion // ResetValue

		#region ResetMinValue

		/// <summary>
		/// Resets the MinValue property to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetMinValue() 
		{ 
			this.controlMinValue = UltraNumericEditor.DEFAULT_MIN_VALUE; 
			this.mainElement.DirtyChildElements();
		}

		#endregion // ResetMinValue

		#region ResetMaxValue

		/// <summary>
		/// Resets the MaxValue property to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetMaxValue() 
		{ 
			this.controlMaxValue = UltraNumericEditor.DEFAULT_MAX_VALUE; 
			this.mainElement.DirtyChildElements();
		}

		#endregion // ResetMaxValue

		#region ResetNullable

		/// <summary>
		/// Resets the Nullable property to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetNullable() 
		{ 
			this.controlIsNullable = UltraNumericEditor.DEFAULT_NULLABLE;
			this.mainElement.DirtyChildElements();
		}

		#endregion // ResetNullable

		#region ResetNullText

		/// <summary>
		/// Resets the NullText property to its default value
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetNullText() 
		{ 
			this.controlNullText = string.Empty; 
			this.mainElement.DirtyChildElements();
		}

		#endregion // ResetNullText

		#region ShouldSerialize

		/// <summary>
		/// Returns true if the NumericType property has changed from the default value.
		/// </summary>
		protected bool ShouldSerializeNumericType()
		{
			return this.controlNumericType != UltraNumericEditor.DEFAULT_NUMERIC_TYPE;
		}

		/// <summary>
		/// Returns true if the value property is changed from default value
		/// </summary>
		protected bool ShouldSerializeValue()
		{
			// Value could be null, so we have to decide what the default value is in that case.
			if ( this.editorValue == null || this.editorValue == DBNull.Value )
			{
				// A null or DBNull value is always written out by the designer.
				return true;
			}
			else
			{
				// Convert.ToInt32 rounds the stored value, so the Double branch compares as a double.
				int intValue = Convert.ToInt32( this.editorValue, this.FormatProvider );

				if ( this.NumericType == NumericType.Integer )
				{
					return intValue != DEFAULT_VALUE;
				}
				else if ( this.NumericType == NumericType.Double )
				{
					// Compared as a double, so a fraction such as 0.4 is not taken as the default.
					double defaultValue = (double)DEFAULT_VALUE;
					return Convert.ToDouble( this.editorValue, this.FormatProvider ) != defaultValue;
				}
				else
				{
					return true;
				}
			}
		}

		/// <summary>
		/// Returns true if the MinValue property is changed from default value
		/// </summary>
		protected bool ShouldSerializeMinValue()
		{
			int intValue = Convert.ToInt32( this.controlMinValue, this.FormatProvider );

			if ( this.NumericType == NumericType.Integer )
			{
				return intValue != DEFAULT_MIN_VALUE;
			}
			else if ( this.NumericType == NumericType.Double )
			{
				// Int32.MinValue is exactly representable as a double, so the round trip gives
				// back -2147483648.
				int defaultMinValue = Convert.ToInt32( (double)DEFAULT_MIN_VALUE, FormatProvider );
				return intValue != defaultMinValue;
			}
			else
			{
				return true;
			}
		}

		/// <summary>
		/// Returns true if the MaxValue property is changed from default value
		/// </summary>
		protected bool ShouldSerializeMaxValue()
		{
			int intValue = Convert.ToInt32( this.controlMaxValue, this.FormatProvider );

			if ( this.NumericType == NumericType.Integer )
			{
				return intValue != DEFAULT_MAX_VALUE;
			}
			else if ( this.NumericType == NumericType.Double )
			{
				// Int32.MaxValue is exactly representable as a double, so the round trip gives
				// back 2147483647.
				int defaultMaxValue = Convert.ToInt32( (double)DEFAULT_MAX_VALUE, FormatProvider );
				return intValue != defaultMaxValue;
			}
			else
			{
				return true;
			}
		}
		
		/// <summary>
		/// Returns true if the NullText property is changed from default value
		/// </summary>
		protected bool ShouldSerializeNullText()
		{
		
			// Any non-empty null text is written out by the designer.
			return this.controlNullText != string.Empty;

		}

		#endregion // ShouldSerialize

		#endregion // Reset and ShouldSerialize Methods

		#endregion //Public Properties

		#region Private/Internal Methods

		#region ConvertStringToNumericValue

		/// <summary>
		/// Returns true if the specified value can be converted to numeric value the
		/// editor holds, in which case it sets convertedValue. If cannot convert
		/// returns false.
		/// </summary>
		protected internal override bool ConvertStringToNumericValue( string stringVal, out Object objectValue )
		{
			if ( this.FormatProvider != null )
				objectValue = Double.Parse( stringVal, this.FormatProvider );
			else
				objectValue = Double.Parse( stringVal );

			if ( null == objectValue )
				return false;

			if ( this.NumericType == NumericType.Integer )
				objectValue = System.Convert.ChangeType( objectValue, typeof( int ) );

			if ( null == objectValue )
				return false;
					
			return true;
		}

		#endregion // ConvertStringToNumericValue

		#region IsValueWithinMinMaxRange

		/// <summary>
		/// Returns true if the specified value is within the range described by the
		/// MinValue and MaxValue properties.
		/// </summary>
		protected internal override bool IsValueWithinMinMaxRange( object val )
		{
			// Null and DBNull always count as in range, whatever Nullable is set to.
			if ( null == val || DBNull.Value == val )
				return true;

			// Use the InternalMaxValue/InternalMinValue instead of MaxValue and MinValue properties 
			// so users of this control such as the grid can bind the MinValue and MaxValue properties 
			// to a datasource and the have grid still update the min/max values on the editor.
			//
			double minValue = Convert.ToDouble( this.InternalMinValue, this.FormatProvider );
			double maxValue = Convert.ToDouble( this.InternalMaxValue, this.FormatProvider );

			double doubleValue = Convert.ToDouble( val, this.FormatProvider );

			IComparable minValueComparable = minValue as IComparable;
			IComparable maxValueComparable = maxValue as IComparable;
			IComparable comparableValue = doubleValue as IComparable;

			if ( null == minValueComparable && null == maxValueComparable )
				return true;
			
			// Both bounds are inclusive and compared as doubles. With the default bounds of
			// -2147483648 and 2147483647, a value of 5.5 or exactly 2147483647 is accepted.
			if ( comparableValue.CompareTo( minValueComparable ) >= 0 && comparableValue.CompareTo( maxValueComparable ) <= 0 )
				return true;

			return false;
		}

		#endregion // IsValueWithinMinMaxRange

		#region CreateEmbeddableEditorOwner

		/// <summary>
		/// Creates embeddable editor owner
		/// </summary>
		protected internal override void CreateEmbeddableEditorOwner( )
		{
			this.embeddableOwner = new NumericEditorOwner( this );
		}

		#endregion //CreateEmbeddableEditorOwner

		// Helper method used to compare objects that are probably IComparable.
		//
		internal int CompareValues( object object1, object object2 )
		{
			IComparable comparable1 = object1 as IComparable;
			IComparable comparable2 = object2 as IComparable;

			// If either object is not IComparable, the two are reported as equal.
			if ( null == comparable1 || null == comparable2 )
				return 0;
			
			return comparable1.CompareTo( comparable2 );
		}

		#endregion //Private/Internal Methods

		#region Overidden Properties
		
		/// <summary>
		/// Returns the computed Editor Owner object to be used by the editor.
		/// </summary>
		protected internal override NumericEditorOwnerBase Owner
		{
			get
			{
				// The owner is created on first use if CreateEmbeddableEditorOwner has not run
				// yet.
				if ( null == this.embeddableOwner )
					this.embeddableOwner = new NumericEditorOwner( this );

				return (NumericEditorOwnerBase)this.embeddableOwner;
			}
		} //Owner
		
		#region InternalValue

		/// <summary>
		/// InternalValue
		/// </summary>
		protected internal override Object InternalValue
		{
		    // Routing through Value means internal sets get the same string conversion, range
		    // check and notifications as public sets.
		    get { return this.Value; }
			set { this.Value = value; }
		}

		#endregion // InternalValue

		#region InternalMinValue

		/// <summary>
		/// InternalMinValue
		/// </summary>
		protected internal override Object InternalMinValue
		{
			get { return this.MinValue; }
		}

		#endregion // InternalMinValue

		#region InternalMaxValue

		/// <summary>
		/// InternalMaxValue
		/// </summary>
		protected internal override Object InternalMaxValue
		{
			get { return this.MaxValue; }
		}
		
		#endregion // InternalMaxValue

		#endregion //Overriden Properties	
		
		#region IUltraLicensedComponent Members
	
		// We need to return the license so the licensing infrastructure keeps the
		// license alive during the component's life time.
		//
		Infragistics.Shared.UltraLicense Infragistics.Shared.IUltraLicensedComponent.License
		{
			get
			{
				return this.license;
			}
		}

		#endregion

		#region About

		/// <summary>
		/// The About property of the control
		/// </summary>
		[
		LocalizedCategory("LC_Design"),
		EditorBrowsable(EditorBrowsableState.Advanced),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		LocalizedDescription("LD_UltraNumericEditor_P_About"),
		DesignOnly(true),
		Editor(typeof(AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor)),
		ParenthesizePropertyName(true)
		]
		public object About
		{
			get
			{
				// Always null. The property exists for the About dialog editor in the designer.
				return null;
			}
		}

		#endregion // About

	} // end of class UltraNumericEditor

	#region NumericEditorOwner Class

	/// <summary>
	/// Owner class for the UltraNumericEditor.
	/// </summary>
	public class NumericEditorOwner : NumericEditorOwnerBase
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public NumericEditorOwner( UltraNumericEditor control ) : base( control )
		{
			// The base constructor has already received control before this null check runs.
			if ( control == null )
				throw new System.ArgumentException( ResourceStrings.GetString("LE_V2_Exception_3") );
			
			this.control = control;
		}

		/// <summary>
		/// Returns the data type of the editor's value
		/// </summary>
		public override Type GetDataType( object ownerContext )
		{
			UltraNumericEditor ultraNumericEditor = this.control as UltraNumericEditor;

			// Any NumericType other than Double is reported as int.
			if ( ultraNumericEditor.NumericType == NumericType.Integer )
				return typeof( int );
			else if ( ultraNumericEditor.NumericType == NumericType.Double )
				return typeof( double );
			else
				return typeof( int );
		}

		/// <summary>
		/// Returns the image list of the control.
		/// </summary>
		/// <param name="ownerContext">Context defined by the owner that specifies the context in which the editor is being used</param>
		public override ImageList GetImageList(object ownerContext)
		{
			return this.control.ImageList;
		}

		#region IsNullable

		/// <summary>
		/// Override that return whether the editor is nullable
		/// </summary>
		public override bool IsNullable( object ownerContext )
		{
			UltraNumericEditor editor = this.control as UltraNumericEditor;

			// If control is not an UltraNumericEditor, the base behaviour applies.
			if ( null == editor )
				return base.IsNullable( ownerContext );

			return editor.Nullable;
		}
		#endregion // IsNullable

		#region GetNullText

		/// <summary>
		/// Override that returns the null text of the editor
		/// </summary>
		public override bool GetNullText( object ownerContext, out string nullText )
		{		
			UltraNumericEditor editor = this.control as UltraNumericEditor;

			if ( null == editor )
				return base.GetNullText( ownerContext, out nullText );

			// Returning true reports that this editor supplies its own null text, even when it is
			// empty.
			nullText = editor.NullText;
			return true;
		}

		#endregion // GetNullText
	}

	#endregion // NumericEditorOwner Class 

	/// <summary>
	/// UltraNumericEditor ui element
	/// </summary>
	public class UltraNumericEditorUIElement : ControlUIElementBase
	{
		private bool isMouseOver = false;

		/// <summary>
		/// Constructor for UltraNumericEditorUIElement
		/// </summary>
		public UltraNumericEditorUIElement( UltraNumericEditorBase ultraNumericEditor ) : base( ultraNumericEditor, ultraNumericEditor )
		{
		}

		/// <summary>
		/// Positions the child elements
		/// </summary>
		protected override void PositionChildElements( )
		{
			// from the control get the element
			// 
			UltraNumericEditorBase ultraNumericEditor = this.Control as UltraNumericEditorBase;

			// Appearance is refreshed before the child element is built, so the new element picks
			// up the current settings.
			ultraNumericEditor.UpdateAppearanceHelper( );

			UIElementsCollection elemCache = this.childElementsCollection;

			// Null out the current collection so previously created child elements don't get reused when we would
			// reset their rects. Because we are creating new editor element when the position child elements get called
			// again that would cause the element to shift.
			//
			if ( this.childElementsCollection != null )
				this.childElementsCollection = null;
			
			// extract a child of the passed in type from the cached child element collection
			EditorWithMaskEmbeddableUIElement elementToUse = 
				UIElement.ExtractExistingElement( elemCache, typeof(EditorWithMaskEmbeddableUIElement), true ) as EditorWithMaskEmbeddableUIElement;

			// The existing element taken out of the cache is passed in for reuse. The child list
			// itself was cleared above.
			EditorWithMaskEmbeddableUIElement ewmeux = ultraNumericEditor.Editor.GetEmbeddableElement( this,
				ultraNumericEditor.Owner, ultraNumericEditor,
				true, false, true, elementToUse ) as EditorWithMaskEmbeddableUIElement;
			
			// The editor element fills the area inside this element's borders.
			ewmeux.Rect = this.RectInsideBorders;
			
			this.ChildElements.Add( ewmeux );
		}

		/// <summary>
		/// Init the appearance for this ui element
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance( ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps )
		{
			UltraNumericEditorBase ultraNumericEditor = (UltraNumericEditorBase) this.Control;
			ultraNumericEditor.ResolveAppearance( ref appearance, ref requestedProps );
		}

		// We need to override the mouse methods depending upon whether mouse
		// is over the element or not.
		// 
		#region Drawing Related Overrides


		/// <summary>
		/// Override that processes WM_LBUTTONDOWN
		/// </summary>
		protected override bool OnPreMouseDown( ref MouseMessageInfo msgInfo )  
		{
			UltraNumericEditorBase ultraNumericEditor = this.Control as UltraNumericEditorBase;

			EditorWithMaskEmbeddableUIElement ewmEle = this.GetDescendant( typeof( EditorWithMaskEmbeddableUIElement ) ) as EditorWithMaskEmbeddableUIElement;

			// Enter the edit embeddable elements edit mode and focus the control.
			//
			if ( null != ewmEle && !ewmEle.Editor.IsInEditMode )
			{
				// Edit mode is entered and the owner notified before the control takes focus.
				// Clicks while already editing skip all three steps.
				ewmEle.Editor.EnterEditMode( ewmEle );
				ewmEle.Owner.OnEnterEditor( ewmEle.Editor );

				ultraNumericEditor.Focus( );
			}

			return false;
		}



		/// <summary>
		/// Overriden. Called when Mouse enters the UIElement.
		/// </summary>
		protected override void OnMouseEnter( )
		{
			UltraNumericEditorBase ultraNumericEditor = this.Control as UltraNumericEditorBase;

			this.isMouseOver = true;

			// If the spin buttons are to be displayed only on mouse enter then
			// we need to dirty the child elements so spin buttons get created/displayed
			// on mouse enter.
			//
			if ( ButtonDisplayStyle.OnMouseEnter == ultraNumericEditor.SpinButtonDisplayStyle
				|| ultraNumericEditor.AlwaysInEditMode )
			{
				// Dirty the child element so it gets repositioned
				this.DirtyChildElements( );
			}
			
			base.OnMouseEnter( );
		}


		/// <summary>
		/// Called when the mouse leaves the element.
		/// </summary>
		protected override void OnMouseLeave( )
		{
			UltraNumericEditorBase ultraNumericEditor = this.Control as UltraNumericEditorBase;

			this.isMouseOver = false;

			// If the spin buttons are to be displayed only on mouse enter then
			// we need to dirty the child elements so spin buttons get removed
			// on mouse leave.
			//
			if ( ButtonDisplayStyle.OnMouseEnter == ultraNumericEditor.SpinButtonDisplayStyle
				|| ultraNumericEditor.AlwaysInEditMode )
			{
				// Dirty the child element so it gets repositioned
				this.DirtyChildElements( );
			}

			base.OnMouseLeave( );
		} 
		
		#endregion // Drawing Related Overrides

		/// <summary>
		/// Border style.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{ 
				return UIElementBorderStyle.None;
			}
		}

		/// <summary>
		/// Border sides. Overridden to include all sides.
		/// </summary>
		public override Border3DSide BorderSides
		{
			get
			{
				return Border3DSide.All;
			}
		}

		/// <summary>
		/// Boolean indicating whether the element is being hot tracked by the 
		/// mouse.
		/// </summary>
		internal bool IsMouseOverElement
		{
			get
			{
				bool ret = false;
				if ( null != this.EmbeddableElement )
					ret = this.EmbeddableElement.IsHotTracking;
				
				// The element counts as hot when either the embedded editor element hot tracks or
				// the mouse is over this element itself.
				return ret || this.isMouseOver;
			}
		}

		internal EmbeddableUIElementBase EmbeddableElement
		{
			get
			{
				// Searches the descendants each time it is called and returns null when no
				// embeddable element is present.
				return this.GetDescendant( typeof(EmbeddableUIElementBase) )
					as EmbeddableUIElementBase;
			}
		}	
	
	} // end of class UltraNumericEditorUIElement

	#region UltraNumericEditorDesigner
	
	/// <summary>
	/// Designer for ultra numeric editor
	/// </summary>
	public class UltraNumericEditorDesigner : UltraControlDesigner
	{
		// Overrode to not allow sizing the editor height when AutoSize is true.
		//
		#region SelectionRules
		
		/// <summary>
		/// Overridden. 
		/// </summary>
		public override System.Windows.Forms.Design.SelectionRules SelectionRules
		{
			get
			{
				UltraNumericEditorBase editor = this.Control as UltraNumericEditorBase;

				// If AutoSize is true, disallow vertical sizing.
				//
				if ( null != editor && editor.AutoSize )
					return base.SelectionRules & ~( System.Windows.Forms.Design.SelectionRules.TopSizeable | System.Windows.Forms.Design.SelectionRules.BottomSizeable );
				else
					return base.SelectionRules;
			}
		}

		#endregion // SelectionRules

    }

	#endregion // UltraNumericEditorDesigner
	
	#region ValidationErrorEventArgs

	/// <summary>
	/// Event arguments passed in the ValidationError event handler of the UltraNumericEditor.
	/// </summary>
	[Serializable()]
	public class ValidationErrorEventArgs : EventArgs
	{
		#region Private Variables

		/// <summary>
		/// By default a validation error beeps and keeps focus unless a handler clears these flags.
		/// </summary>
		private bool useDefaultBeepSound = true;
		private bool retainFocus = true;
		private Object lastValidValue = null;

		#endregion // Private Variables 

		#region Constructor

		/// <summary>
		/// Constructor for ValidationErrorEventArgs class.
		/// </summary>
		public ValidationErrorEventArgs( ) 
		{
			// Without a last valid value, handlers get null from LastValidValue.
			this.lastValidValue = null;
		}

		/// <summary>
		/// Constructor for ValidationErrorEventArgs class.
		/// </summary>
		/// <param name="lastValidValue">The last valid value of the editor.</param>
		public ValidationErrorEventArgs( Object lastValidValue ) 
		{
			this.lastValidValue = lastValidValue;
		}

		#endregion // Constructor

		#region Beep

		/// <summary>
		/// Specifies whether to beep or not when the ValidationErrorEvent is fired.
		/// </summary>
		public bool Beep
		{
			get
			{
				return this.useDefaultBeepSound;
			}
			set
			{
				this.useDefaultBeepSound = value;
			}
		}

		#endregion // Beep

		#region RetainFocus

		/// <summary>
		/// Specifies whether to retain focus or not when the ValidationErrorEvent is fired.
		/// </summary>
		public bool RetainFocus
		{
			get
			{
				return this.retainFocus;
			}
			set
			{
				this.retainFocus = value;
			}
		}

		#endregion // RetainFocus

		#region LastValidValue

		/// <summary>
		/// Returns the last valid value of the editor.
		/// </summary>
		public Object LastValidValue
		{
			get
			{
				return this.lastValidValue;
			}
		}

		#endregion // LastValidValue
	}

	#endregion // ValidationErrorEventArgs
}
