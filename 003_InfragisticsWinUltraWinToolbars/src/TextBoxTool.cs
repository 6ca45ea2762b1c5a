namespace Infragistics.Win.UltraWinToolbars
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using System.Runtime.CompilerServices;
	using System.Runtime.Serialization;
	using Infragistics.Shared;
	using Infragistics.Win;
	using Microsoft.Win32;
	using System.ComponentModel;
	using System.ComponentModel.Design.Serialization;
	using System.Reflection;
	using Infragistics.Win.UltraWinToolbars;
	using Infragistics.Shared.Serialization;

	/// <summary>
	/// TextBoxTool class which serves as an editable text box.
	/// </summary>
	[TypeConverter(typeof(TextBoxTool.TextBoxToolConverter))]
	[Serializable]
	public partial class TextBoxTool : ToolBase, ISerializable
	{
		#region TextBoxToolConverter

		/// <summary>
		/// <b>IMPORTANT:</b> This class is intended for internal use only and is not intended to be called directly from your code. 
		/// </summary>
		public class TextBoxToolConverter : ExpandableObjectConverter
		{
			// Can convert to
			/// <summary>
			/// <b>IMPORTANT:</b> This member is intended for internal use only and is not intended to be called directly from your code. 
			/// </summary>
			public override bool CanConvertTo(ITypeDescriptorContext context, System.Type destinationType) 
			{
				if (destinationType == typeof(InstanceDescriptor))
				{
					return true;
				}
				return base.CanConvertTo(context, destinationType);
			}
			// Convert to 
			/// <summary>
			/// <b>IMPORTANT:</b> This member is intended for internal use only and is not intended to be called directly from your code. 
			/// </summary>
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
			{
				if (destinationType == typeof(InstanceDescriptor))
				{
					ConstructorInfo ci = typeof(TextBoxTool).GetConstructor(new Type[] {typeof(string)});
					TextBoxTool colBarTool = (TextBoxTool)value;
					// Designer code rebuilds the tool from its Key alone; every other setting is
					// written as separate property assignments.
					return new InstanceDescriptor(ci, new object[] {colBarTool.Key}, false);
				}
				return base.ConvertTo(context, culture, value, destinationType);
			}
		}
		
		#endregion //TextBoxToolConverter
		
		#region TextBoxToolPropertyStore class

		private partial class TextBoxToolPropertyStore : SubObjectBase
		{
			private TextBoxTool owningTool = null;

			internal AppearanceHolder editAppearanceHolder = null;

			internal string passwordChar	 = string.Empty;
			internal string text			 = string.Empty;
			internal bool locked			 = false;
			internal int maxLength			= 0;
			internal VerticalDisplayStyle verticalDisplayStyle = VerticalDisplayStyle.ShowAsButton;
			internal TextBoxToolPropertyStore(TextBoxTool owningTool) 
			{
				this.owningTool = owningTool;
			}

			internal AppearanceBase EditAppearance
			{
				get
				{
					if (this.editAppearanceHolder == null)
					{
						this.editAppearanceHolder = new AppearanceHolder();
						// add the listener
						//
						this.editAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					// The collection is refreshed on every read so the holder follows the
					// manager's Appearances even after the tool moves to another manager.
					if (this.owningTool.ToolbarsManager != null )
						this.editAppearanceHolder.Collection = this.owningTool.ToolbarsManager.Appearances;
					
					return this.editAppearanceHolder.Appearance;
				}

				set
				{
					// The holder is created lazily, and its listener is added here exactly once,
					// at creation.
					if ( null == this.editAppearanceHolder ||
						false == this.editAppearanceHolder.HasAppearance ||
						value != this.editAppearanceHolder.Appearance)
					{
						if (this.editAppearanceHolder == null)
						{
							this.editAppearanceHolder = new AppearanceHolder();
							// add the listener
							//
							this.editAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
						}

						if (this.owningTool.ToolbarsManager != null )
							this.editAppearanceHolder.Collection = this.owningTool.ToolbarsManager.Appearances;

						this.editAppearanceHolder.Appearance = value;

						this.owningTool.NotifyPropertyChanged(PropertyIds.EditAppearance);
					}
				}

			}

			internal bool HasEditAppearance
			{
				get
				{
					return this.editAppearanceHolder != null && this.editAppearanceHolder.HasAppearance;
				}
			}

			internal bool ShouldSerializeEditAppearance()
			{
				return this.HasEditAppearance && this.editAppearanceHolder.ShouldSerialize();
			}

			internal void ResetEditAppearance()
			{
				// Without an appearance there is nothing to reset and no notification is raised.
				if ( this.HasEditAppearance )
				{
					this.editAppearanceHolder.Reset();
					this.owningTool.NotifyPropertyChanged( PropertyIds.EditAppearance );
				}
			}

			internal bool Locked 
			{
				get {return this.locked;}
				set 
				{ 
					if (value != this.locked)
					{
						this.owningTool.ValidateKeyChange();
						this.locked = value;
						this.owningTool.NotifyPropertyChanged(PropertyIds.Locked);
					}
				}
			}

			internal int MaxLength 
			{
				get {return this.maxLength;}
				set 
				{ 
					// Unlike the other setters, MaxLength does not call ValidateKeyChange and does
					// not check its range; zero means no limit.
					if (value != this.maxLength)
					{
						this.maxLength = value;
						this.owningTool.NotifyPropertyChanged(PropertyIds.MaxLength);
					}
				}
			}
			internal string PasswordChar 
			{
				get {return this.passwordChar;}
				set 
				{ 
					// Only one character is allowed, and null and empty are both accepted. For
					// example "*" passes while "**" throws, and empty means the typed text is
					// shown as is.
					if (value != null && value != string.Empty && value.Length > 1)
					{
						throw new ArgumentException(ResourceStrings.GetString("LE_V2_Exception_111"));
					}
					if (this.passwordChar != value)
					{
						this.owningTool.ValidateKeyChange();
						this.passwordChar = value;
						this.owningTool.NotifyPropertyChanged(PropertyIds.PasswordChar);
					}
				}
			}
		
			internal string Text 
			{
				get {return this.text;}
				set 
				{ 
					// Setting an equal string does nothing, so neither the property notification
					// nor ToolValueChanged fires for a no-op assignment.
					if (this.text != value)
					{
						this.owningTool.ValidateKeyChange();
						this.text = value;
						this.owningTool.NotifyPropertyChanged(PropertyIds.Text);
						// ToolValueChanged is raised only while the tool has a ToolbarsManager; a
						// detached tool still stores the text and notifies, but raises no toolbar
						// event.
						if (this.owningTool.ToolbarsManager != null)
							this.owningTool.ToolbarsManager.RaiseToolbarEvent(ToolbarEventIds.ToolValueChanged, new ToolEventArgs(this.owningTool));				
					}
				}
			}
			internal VerticalDisplayStyle VerticalDisplayStyle 
			{
				get {return this.verticalDisplayStyle;}
				set 
				{ 
					if (value != this.verticalDisplayStyle)
					{
						this.owningTool.ValidateKeyChange();
						// The enum is checked only after ValidateKeyChange and only when the value
						// differs, so an undefined value equal to the current one raises nothing.
						if (!Enum.IsDefined(typeof(VerticalDisplayStyle), value))
							throw new InvalidEnumArgumentException(ResourceStrings.GetString("LE_V2_Exception_51"));
						this.verticalDisplayStyle = value;
						this.owningTool.NotifyPropertyChanged(PropertyIds.VerticalDisplayStyle);
					}
				}
			}
		}
		#endregion //TextBoxToolPropertyStore class

		#region Constants

		internal static readonly int DefaultEditWidth = 90;
		internal static readonly int MinimumEditWidth = 16;
		
		#endregion // Constants

		#region Member Variables

		private TextBoxTool.TextBoxToolPropertyStore serializedProps = null;

		#endregion // Member Variables
	
		#region Constructor

		/// <summary>
		/// Initializes a new instance of the <see cref="TextBoxTool"/> class.
		/// </summary>
		/// <param name="key">The tool key.</param>
		public TextBoxTool(string key) : base(key)
		{
		}

		#endregion // Constructor

		#region Constructor (Deserialization)

		/// <summary>
		/// Initializes a new instance of the <see cref="TextBoxTool"/> class.
		/// </summary>
		/// <param name="info">Serialization info.</param>
		/// <param name="context">Serilaization context.</param>
		protected TextBoxTool( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
			// Reset the reference to the serialized properties object that may have been initialized in the default constructor.
			//
			this.serializedProps = null;

			// de-serialize the properties
			foreach (SerializationEntry deserializationEntry in info )
			{
				switch ( deserializationEntry.Name )
				{
					case "EditAppearance":
						// Each entry writes the raw field, so the property setters are bypassed:
						// no ValidateKeyChange, no change notification, no length check on
						// PasswordChar and no enum check on VerticalDisplayStyle. Absent entries
						// keep the store defaults.
						this.SerializedProps.editAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(deserializationEntry, typeof(AppearanceHolder), null);
						break;
					case "Locked":
						this.SerializedProps.locked = (bool)Utils.DeserializeProperty( deserializationEntry, typeof( bool ), this.SerializedProps.locked );
						break;
					case "MaxLength":
						this.SerializedProps.maxLength = (int)Utils.DeserializeProperty( deserializationEntry, typeof( int ), this.SerializedProps.maxLength );
						break;
					case "PasswordChar":
						this.SerializedProps.passwordChar = (string)Utils.DeserializeProperty( deserializationEntry, typeof( string ), this.SerializedProps.passwordChar );
						break;
					case "Text":
						this.SerializedProps.text = (string)Utils.DeserializeProperty( deserializationEntry, typeof( string ), this.SerializedProps.text );
						break;
					case "VerticalDisplayStyle":
						this.SerializedProps.verticalDisplayStyle = (VerticalDisplayStyle)Utils.DeserializeProperty( deserializationEntry, typeof( VerticalDisplayStyle ), this.SerializedProps.verticalDisplayStyle );
						break;
				}
			}
		}

		/// <summary>
		/// Populates a SerializationInfo object with the data needed to serialize the target object
		/// </summary>
		/// <param name="info">Serialization info.</param>
		/// <param name="context">Serilaization context.</param>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
			
		}
		#endregion // Constructor (Deserialization)

		#region Properties

		#region Public Properties

		#region DefaultSize

		/// <summary>
		/// Size combo box will have when created from the toolbar customization dialog.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override System.Drawing.Size DefaultSize
		{
			get
			{
				// Vertical toolbars are supposed to size themselves based on how wide they're supposed to be, so 
				// just use the base size if we're placed on a vertical toolbar
				//
				if (this.OwningToolbar != null && this.OwningToolbar.IsVertical)
					return base.DefaultSize;

				return new System.Drawing.Size(DefaultEditWidth, ToolBase.DefaultHeight );
			}
		}
		#endregion //DefaultSize

		#region DefaultTextHAlign

		/// <summary>
		/// Text alignment.
		/// </summary>
		/// <remarks>
		/// <p class="body">Returns the default text horizontal alignment that will be applied to
		/// a tool if its Text Alignement is set to 'Default'. Derived classes that
		/// shouldn't display text ignore this value.
		/// </p>	  
		/// </remarks>
		protected internal override HAlign DefaultTextHAlign 
		{
			get 
			{
				return HAlign.Left;
			}
		}
		#endregion //DefaultTextHAlign

		#region EditAppearance

		/// <summary>
		/// Appearance applied to edit area.
		/// </summary>
		[LocalizedCategory("LC_Appearance"), 
		LocalizedDescription("LD_TextBoxTool_P_EditAppearance"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase EditAppearance
		{
			get {return this.ExtraSharedProps.EditAppearance;}
			set {this.ExtraSharedProps.EditAppearance = value;}
		}

		/// <summary>
		/// Returns True if an appearance object has been created. Attempts to reference the
		/// Appearance property or Appearance holder will force the creation of an appearance
		/// object. Use HasAppearance to safely identify whether a new appearance object needs
		/// to be created.
		/// </summary>
		/// <returns>Boolean - True if an appearance object exists for this object.</returns>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable( false ) ]
		public bool HasEditAppearance
		{
			get { return this.ExtraSharedProps.HasEditAppearance;}
		}

		/// <summary>
		/// Returns a boolean indicating if any of the properties of the appearance
		/// object need to be serialized.
		/// </summary>
		/// <returns>True if any of the properties need to be serialized</returns>
		protected bool ShouldSerializeEditAppearance()
		{
			// Only the root tool serializes shared values; instances share the root's store, so
			// writing them again would duplicate them.
			return this.IsRootTool && this.ExtraSharedProps.ShouldSerializeEditAppearance();
		}

		/// <summary>
		/// Clears the edit appearance.
		/// </summary>
		/// <remarks>
		/// <seealso cref="HasEditAppearance"/>
		/// <seealso cref="EditAppearance"/>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]		
		public void ResetEditAppearance()
		{
			this.ExtraSharedProps.ResetEditAppearance();

		}
		#endregion //EditAppearance

		#region IsInEditMode

		/// <summary>
		/// Returns true/false indicating whether the tool is currently in edit mode.
		/// </summary>
		/// <remarks>
		/// <p class="body">Setting this property to true activates the tool and places its
		/// editor into edit mode; setting it to false exits edit mode.
		/// </p>
		/// </remarks>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool IsInEditMode
		{
			get
			{
				// The getter needs a manager to reach the editor, and the setter calls the getter
				// first, so both throw when the tool is detached.
				if ( null == this.ToolbarsManager )
					throw new InvalidOperationException( ResourceStrings.GetString( "LE_V2_Exception_43" ) );
				return this.Editor.IsInEditMode;
			}

			set
			{
				if ( this.IsInEditMode != value )
				{
					if ( value )
					{
						// Edit mode requires the tool to be active, so activation is tried first
						// and a refused activation becomes an exception.
						this.IsActiveTool = true;
						
						// Bail out if we couldn't activate the tool
						//
						if ( false == this.IsActiveTool )
							throw new InvalidOperationException( ResourceStrings.GetString( "LE_V2_Exception_49" ) );
						
						UIElement target = this.UIElement;
						if ( target == null )
							throw new InvalidOperationException( ResourceStrings.GetString( "LE_V2_Exception_50" ) );
						
						// Edit mode is entered on the embeddable descendant element; if none
						// exists yet, the request is silently ignored.
						target = target.GetDescendant( typeof( EmbeddableUIElementBase ) );
						
						if ( target != null )
							this.Editor.EnterEditMode( target as EmbeddableUIElementBase );
					}
					else
						this.Editor.ExitEditMode( false, true );
				}
			}
		}
		#endregion //IsInEditMode

		#region Locked

		/// <summary>
		/// Determines if the text in the edit area can be altered.
		/// </summary>
		[LocalizedCategory("LC_Behavior"), 
		LocalizedDescription("LD_TextBoxTool_P_Locked")]
		public bool Locked 
		{
			get {return this.ExtraSharedProps.Locked;}
			set {this.ExtraSharedProps.Locked = value;}
		}

		/// <summary>
		/// <b>IMPORTANT:</b> This method or property is intended for use during 
		/// de-serialization, when generating code and is not intended to be 
		/// called directly from your code.
		/// </summary>
		/// <returns>True if the the value has changed.</returns>
		protected internal bool ShouldSerializeLocked() 
		{
			return this.IsRootTool && this.ExtraSharedProps.Locked;
		}

		/// <summary>
		/// Resets the Locked property to its default value (False).
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]		
		public void ResetLocked()
		{
			this.Locked = false;
		}
		#endregion //Locked

		#region MaxLength

		/// <summary>
		/// The maximum characters that can be entered in the tool's text area. If zero, there
		/// will be no maximum.
		/// </summary>
		[LocalizedCategory("LC_Behavior"), 
		LocalizedDescription("LD_TextBoxTool_P_MaxLength")]
		public int MaxLength
		{
			get {return this.ExtraSharedProps.MaxLength;}
			set {this.ExtraSharedProps.MaxLength = value;}
		}

		/// <summary>
		/// <b>IMPORTANT:</b> This method or property is intended for use during 
		/// de-serialization, when generating code and is not intended to be 
		/// called directly from your code.
		/// </summary>
		/// <returns>True if the the value has changed.</returns>
		protected internal bool ShouldSerializeMaxLength() 
		{
			// A value is written only when positive, so a negative MaxLength is never serialized.
			return this.IsRootTool && this.ExtraSharedProps.MaxLength > 0;
		}

		/// <summary>
		/// Resets the MaxLength property to its default value (0).
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]		
		public void ResetMaxLength()
		{
			this.ExtraSharedProps.MaxLength = 0;
		}
		#endregion //MaxLength

		#region PasswordChar

		/// <summary>
		/// Determines the character that will be used to display each character the user
		/// enters into the tool's edit area.
		/// </summary>
		/// <remarks>
		/// <p class="body">The PasswordChar value will be used to display each character the
		/// user enters into the tool's edit area. The PasswordChar cannot be more than
		/// one characgter in length in a string. When it is empty, the actual characters 
		/// entered by the user will be displayed.
		/// </p>
		/// </remarks>
		[LocalizedCategory("LC_Data"), Localizable(true), 
		LocalizedDescription("LD_TextBoxTool_P_PasswordChar")]
		public string PasswordChar
		{
			get {return this.ExtraSharedProps.PasswordChar;}
			set {this.ExtraSharedProps.PasswordChar = value;}
		}

		/// <summary>
		/// <b>IMPORTANT:</b> This method or property is intended for use during 
		/// de-serialization, when generating code and is not intended to be 
		/// called directly from your code.
		/// </summary>
		/// <returns>True if the the value has changed.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]	
		protected bool ShouldSerializePasswordChar() 
		{
			return this.IsRootTool && this.ExtraSharedProps.PasswordChar != string.Empty;
		}

		/// <summary>
		/// Resets the PasswordChar property to its default value (String.Empty).
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]		
		public void ResetPasswordChar()
		{
			this.PasswordChar = string.Empty;
		}
		#endregion //PasswordChar

		#region SelectedLength

		/// <summary>
		/// A read/write property that can be used to get/set the the count of 
		/// of the selected characters in the tool's text area. If there are no 
		/// selected characters, zero will be returned.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int SelectionLength
		{
			get 
			{
				return this.Editor.SelectionLength;
			}
			set
			{
				if (value != this.Editor.SelectionLength)
				{
					this.Editor.SelectionLength = value;
					this.NotifyPropChange(PropertyIds.SelectionLength);
				}
			}
		}
		#endregion //SelectedLength

		#region SelectionStart


		/// <summary>
		/// A read/write property that can be used to get/set the the current position of the
		/// start of the currently selected text in the tool's edit area.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int SelectionStart
		{
			get {return this.Editor.SelectionStart;}
			set
			{
				if (value != this.Editor.SelectionStart)
				{
					this.Editor.SelectionStart = value;
					this.NotifyPropChange(PropertyIds.SelectionStart);
				}
			}
		}
		#endregion //SelectionStart

		#region SelectedText

		/// <summary>
		/// A read/write property that can be used to get/set the tool's currently 
		/// selected text encompassed by the SelectionLength and SelectionStart.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string SelectedText
		{
			get {return this.Editor.SelectedText;}
			set
			{
				if (this.Editor.SelectedText != value)
				{
					this.Editor.SelectedText = value;
					this.NotifyPropChange(PropertyIds.SelectedText);
				}
			}
		}
		#endregion //SelectedText

		#region Text

		/// <summary>
		/// The Text displayed in the ultratoolbar tools.
		/// </summary>
		/// <remarks>
		/// <p class="note"><b>Note:</b> The text can be limited by setting the <see cref="MaxLength"/> property.</p>
		/// </remarks>
		[LocalizedCategory("LC_Data"), Localizable(true),
		LocalizedDescription("LD_TextBoxTool_P_Text")]
		public string Text 
		{
			get {return this.ExtraSharedProps.Text;}
			set {this.ExtraSharedProps.Text = value;}
		}

		/// <summary>
		/// <b>IMPORTANT:</b> This method or property is intended for use during 
		/// de-serialization, when generating code and is not intended to be 
		/// called directly from your code.
		/// </summary>
		/// <returns>True if the the value has changed.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]	
		protected bool ShouldSerializeText() 
		{
			return this.IsRootTool && this.ExtraSharedProps.Text != string.Empty;
		}

		/// <summary>
		/// Resets the Text property to its default value (String.Empty).
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]		
		public void ResetText()
		{
			this.Text = string.Empty;
		}
		#endregion //Text

		#region VerticalDisplayStyle

		/// <summary>
		/// Determines how the tool will be displayed in a vertical toolbar.
		/// </summary>
		[LocalizedCategory("LC_Appearance"), 
		LocalizedDescription("LD_TextBoxTool_P_VerticalDisplayStyle")]
		public VerticalDisplayStyle VerticalDisplayStyle 
		{
			get {return this.ExtraSharedProps.VerticalDisplayStyle;}
			set {this.ExtraSharedProps.VerticalDisplayStyle = value;}
		}

		/// <summary>
		/// <b>IMPORTANT:</b> This method or property is intended for use during 
		/// de-serialization, when generating code and is not intended to be 
		/// called directly from your code.
		/// </summary>
		/// <returns>True if the the value has changed.</returns>
		protected internal bool ShouldSerializeVerticalDisplayStyle() 
		{
			return this.IsRootTool && this.ExtraSharedProps.VerticalDisplayStyle != VerticalDisplayStyle.ShowAsButton;
		}

		/// <summary>
		/// Resets the VerticalDisplayStyle property to its default value (VerticalDisplayStyle.ShowAsButton).
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]		
		public void ResetVerticalDisplayStyle()
		{
			this.VerticalDisplayStyle = VerticalDisplayStyle.ShowAsButton;
		}
		
		#endregion //VerticalDisplayStyle

		#endregion //Public Properties

		#region Internal Properties

		#region Editor
		internal protected override EmbeddableEditorBase Editor
		{
			get
			{
				// Without a manager there is no editor; the Selection* members dereference Editor
				// without a null check.
				if (null == this.ToolbarsManager)
					return null;

				// A merged MDI child uses the parent manager's shared editor, so edit state lives
				// on the parent.
				if ( this.ToolbarsManager.MdiParentManager != null && this.ToolbarsManager.IsMdiMerged )
					return this.ToolbarsManager.MdiParentManager.TextEditor;
				return this.ToolbarsManager.TextEditor;
			}
		}
		#endregion //Editor

		#region EditValue

		internal protected override object EditValue
		{
			get
			{
				return this.Text;
			}
			set
			{
				// A non-string value becomes null through the "as" cast and is stored as null
				// text.
				this.Text = value as string;
			}
		}
		#endregion //EditValue
		
		#region IsVisibleOnVerticalToolbars

		internal protected override bool IsVisibleOnVerticalToolbars
		{
			get
			{
				// We generate a "button" on vertical tools even if we don't always show all of its contents,
				// so we want to exclude only when we're going to draw nothing.
				//
				return this.ExtraSharedProps.VerticalDisplayStyle != VerticalDisplayStyle.Hide;
			}
		}
		#endregion // IsVisibleOnVerticalToolbars

		#region SerializedProps

		private TextBoxTool.TextBoxToolPropertyStore SerializedProps
		{
			get
			{
				if (null == this.serializedProps)
					this.serializedProps = new TextBoxTool.TextBoxToolPropertyStore(this);
				return this.serializedProps;
			}
		
		}
		#endregion //SerializedProps

		#endregion //Internal Properties

		#endregion //Properties

		#region Methods

		#region Public Methods

		#region Reset

		/// <summary>
		/// Resets the inherited Appearance and other properties to their default settings.
		/// This method is also used to reset various properties back to their initial state.
		/// <seealso cref="Reset"/>
		/// </summary>
		public override void Reset()
		{
			// If this is the instance in the root collection, reset
			// its appearance
			if ( this.IsRootTool )
			{
				this.ResetEditAppearance();
				this.ResetText();
				this.ResetLocked();
				this.ResetMaxLength();
				this.ResetPasswordChar();
				this.ResetVerticalDisplayStyle();
			}
			
			base.Reset();
		}

		#endregion //Reset
		#endregion //Public Methods
		#region Internal Methods

		#region SetText

		internal void SetText( string value )
		{
			if ( null != this.ExtraSharedProps )
				this.ExtraSharedProps.text = value;
		}

		#endregion //SetText

		#endregion //Internal Methods

		#region Protected Methods

		#region CanSetDisplayStyle

		/// <summary>
		/// Returns whether the display style of the tool can be set.
		/// </summary>
		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		protected internal override bool CanSetDisplayStyle
		{
			get
			{
				return false;
			}
		}

		#endregion //CanSetDisplayStyle

		#region CanSetToolWidth

		/// <summary>
		/// Returns whether the width of the tool can be set.
		/// </summary>
		protected internal override bool CanSetToolWidth
		{
			get
			{
				// On a vertical toolbar the tool is drawn as a button, so its width is not
				// settable.
				if (this.OwningToolbar != null && this.OwningToolbar.IsVertical)
					return false;

				return true;
			}
		}

		#endregion //CanSetToolWidth

		#region Clone

		/// <summary>
		/// Returns a deep copy of the tool.  The new CustomTool inherits all of the properties 
		/// of this tool.
		/// </summary>
		/// <param name="cloneNewInstance">The new instance of the custom tool.</param>
		/// <returns></returns>
		protected internal override ToolBase Clone( bool cloneNewInstance )
		{
			// Allocate new TextBoxTool to hold the clone.  This does not 
			// create a new instance key.  
			TextBoxTool newTextBoxTool = new TextBoxTool( this.Key );

			// Copy all the values that need to be copied
			newTextBoxTool.InitializeFrom( this, cloneNewInstance );

			return newTextBoxTool;
		}

		#endregion //Clone

		#region DefaultImage

		/// <summary>
		/// Returns the default image for a tool instance that is derived from the base.
		/// </summary>
		protected internal override System.Drawing.Image DefaultImage
		{
			get
			{		 	
				if (this.ToolbarsManager == null)
					return null;
				else
					return this.ToolbarsManager.GetDefaultVerticalTextboxImage();
			}
		}
		#endregion //DefaultImage

		#region DefaultInstanceDisplaysTextOnToolbars

		/// <summary>
		/// Returns the default value for the DisplayStyle property for a tool instance 
		/// that is derived from the base.
		/// </summary>
		protected internal override bool DefaultInstanceDisplaysTextOnToolbars
		{
			get
			{		 	
				return false;
				}
		}
		#endregion //DefaultInstanceDisplaysTextOnToolbars

		#region DefaultInstanceDisplaysImageOnToolbars

		/// <summary>
		/// Returns the default value for the DisplayStyle property for a tool instance 
		/// that is derived from the base.
		/// </summary>
		protected internal override bool DefaultInstanceDisplaysImageOnToolbars
		{
			get
			{		 	
				return false;
				}
		}

		#endregion // DefaultInstanceDisplaysImageOnToolbars

		#region GetObjectData

		/// <summary>
		/// Populates a SerializationInfo object with the data needed to serialize the target object.
		/// </summary>
		protected override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData( info, context );

			//	EditAppearance
			//
			if (this.ShouldSerializeEditAppearance())
				Utils.SerializeProperty(info, "EditAppearance", this.ExtraSharedProps.editAppearanceHolder);

			if (this.ShouldSerializeLocked())
				Utils.SerializeProperty( info, "Locked", this.Locked );
			if (this.ShouldSerializeMaxLength())
				Utils.SerializeProperty( info, "MaxLength", this.MaxLength );
			if (this.ShouldSerializePasswordChar())
				Utils.SerializeProperty( info, "PasswordChar", this.PasswordChar );
			if (this.ShouldSerializeText())
				Utils.SerializeProperty( info, "Text", this.Text );
			if (this.ShouldSerializeVerticalDisplayStyle())
				Utils.SerializeProperty( info, "VerticalDisplayStyle", this.VerticalDisplayStyle );

		}
		#endregion //GetObjectData
		
		#region GetToolbarUIElement
		
		/// <summary>
		/// Returns the ToolbarUIElement for the tool. Called to determine the ToolbarUIElement to
		/// display the tool on a horizontal toolbar.
		/// </summary>
		/// <param name="tool">The tool.</param>
		/// <param name="parentElement">The parent UIElement for the tool on the toolbar.</param>
		/// <param name="previousElement">The previous element, if one existed.</param>
		/// <param name="drawAsActive">True if the tool should be drawn as if active.</param>
		/// <param name="drawAsPressed">True if the tool should be drawn as if pressed.</param>
		protected override UIElement GetToolbarUIElement( ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed )
		{

			// toolbar is the owning toolbar (not the control we're on maybe be different)
			UltraToolbar owningToolbar = this.OwningToolbar;
			if ( owningToolbar == null )
				throw new InvalidOperationException( ResourceStrings.GetString( "LE_V2_Exception_1" ) );

			TextBoxToolUIElement textBoxElement = null;

			// If the previous element was a text box element it can be reused.
			//
			if ( null != previousElement && previousElement.GetType() == typeof(TextBoxToolUIElement) )
			{
				textBoxElement = previousElement as TextBoxToolUIElement;
			}

			// An element may be reused only under the same parent; otherwise a new one is built.
			if ( textBoxElement == null || textBoxElement.Parent != parentElement )
			{
				textBoxElement = new TextBoxToolUIElement( parentElement, tool );
			}
			else
			{
				textBoxElement.SetTool( tool );
			}

			return textBoxElement;
		}

		/// <summary>
		/// Returns the type of the tool's corresponding UI element.
		/// </summary>
		protected internal override System.Type GetToolbarUIElementType()
		{
			return typeof(TextBoxToolUIElement);
		}
		#endregion //GetToolbarUIElement

		#region GetVerticalToolbarUIElement

		/// <summary>
		/// Returns the ToolbarUIElement for the tool when a tool is on a vertical toolbar.
		/// </summary>
		/// <param name="tool">The tool.</param>
		/// <param name="parentElement">The parent UIElement for the tool on the toolbar.</param>
		/// <param name="previousElement">The previous element, if one existed.</param>
		/// <param name="drawAsActive">True if the tool should be drawn as if active.</param>
		/// <param name="drawAsPressed">True if the tool should be drawn as if pressed.</param>
		protected override UIElement GetVerticalToolbarUIElement( ToolBase tool, UIElement parentElement,
			 UIElement previousElement, bool drawAsActive, bool drawAsPressed )
		{
			// toolbar is the owning toolbar (not the control we're on maybe be different)
			UltraToolbar owningToolbar = this.OwningToolbar;
			if ( owningToolbar == null )
				throw new InvalidOperationException( ResourceStrings.GetString( "LE_V2_Exception_1" ) );

			ButtonToolUIElement buttonElement = previousElement as ButtonToolUIElement;

			// If the previous element was a button it can be reused.
			//
			if ( buttonElement == null || buttonElement.Parent != parentElement )
			{
				buttonElement = new ButtonToolUIElement( parentElement, tool, UIElementButtonType.Normal );
			}
			else
			{
				// if the old buttonElement was pressed we need to tell the new buttonElement
				// that it was still pressed.
				if ( buttonElement.IsMouseDownAndOver )
					drawAsPressed = true;
				buttonElement.BindTool( tool );
			}

			// Initialize the appearance.. set the image to null because it's going to get set
			// to an appearance dependant alpha image
			//
			buttonElement.Image = null;

			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.ImageBorderAlpha |
				AppearancePropFlags.BorderAlpha |
				AppearancePropFlags.Image;
			Image image = null;

			this.ResolveAppearance( ref appData, ref flags, drawAsActive, drawAsPressed );

			if ( null != appData.Image )
			{
				image = appData.GetImage( this.ImageList );
			}

			// When the appearance gives no image, the manager's default vertical text box image is
			// used instead.
			if ( null == image )
				image = this.DefaultImage;

			if ( image != null )
			{
				buttonElement.Image = image;
				buttonElement.ImagePadding = new Size( ToolBase.ContentPadding, ToolBase.ContentPadding );
				buttonElement.ScaledImageSize = this.ToolbarsManagerInControl.ImageSizeToolbarResolved;
				// The image is scaled only when the manager reports that it fits the resolved
				// toolbar image size.
				buttonElement.ScaleImage = this.ToolbarsManager.IsImageSizeFit( image.Size, buttonElement.ScaledImageSize ) ? ScaleImage.Always : ScaleImage.Never;
				buttonElement.ReserveShadowSpace = true;

				buttonElement.ImageAndTextElement.ImageElement.ColorMaps = this.ToolbarsManager.GetColorMaps(appData.Image, true );
			}

			return buttonElement;
		}

		/// <summary>
		/// Returns the type of the tool's corresponding UI element.
		/// </summary>
		protected internal override System.Type GetVerticalToolbarUIElementType()
		{
			return typeof(ButtonToolUIElement);
		}

		#endregion //GetVerticalToolbarUIElement

		#region Initialize

		/// <summary>
		/// Called after the collection has been retrieved in this or an embedded collection.
		/// </summary>
		/// <param name="parentCollection">The parent collection of the tools collection</param>
		protected internal override void Initialize(ToolsCollectionBase parentCollection)
		{
			base.Initialize( parentCollection );

			// Deserialization parks values in serializedProps because the shared store is not
			// reachable until the tool joins a collection; base.Initialize must run first so the
			// copy below lands in the shared slot, and the listener is attached here because the
			// deserialized holder arrives with none.
			if ( null != this.serializedProps )
			{
				// The fields are assigned directly so that restoring state raises no change
				// notifications.
				this.ExtraSharedProps.editAppearanceHolder	= this.serializedProps.editAppearanceHolder;
				this.ExtraSharedProps.locked				= this.serializedProps.locked;
				this.ExtraSharedProps.maxLength				= this.serializedProps.maxLength;
				this.ExtraSharedProps.passwordChar			= this.serializedProps.passwordChar;
				this.ExtraSharedProps.text					= this.serializedProps.text;
				this.ExtraSharedProps.verticalDisplayStyle	= this.serializedProps.verticalDisplayStyle;

				// -------------------------------------------------------
				// editAppearance
				if (null != this.ExtraSharedProps.editAppearanceHolder)
					this.ExtraSharedProps.editAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				// -------------------------------------------------------


				// set it to null so it can get garbage collected.
				//
				this.serializedProps = null;
			}

			// Initialize the appearance property, if any, to have the same collection 
			// as the ToolbarsManager so the user can just set the appearance enum
			// without having to actually create the appearance first.
			//
			if ( null != this.ToolbarsManager &&
				this.ExtraSharedProps.editAppearanceHolder != null )
				this.ExtraSharedProps.editAppearanceHolder.Collection = 
					this.ToolbarsManager.Appearances;
		}

		#endregion //Initialize
	
		#region InitializeFrom

		/// <summary>
		/// Initializes the tool from standard tool. The derived tool should copy all
		/// properties that are shared (without mantaning references for serializable
		/// properties).
		/// </summary>
		/// <param name="sourceTool">The tool from which to copy.</param>
		/// <param name="cloneNewInstance">The new instance of the custom tool.</param>
		protected internal override void InitializeFrom( ToolBase sourceTool, bool cloneNewInstance )
		{
			base.InitializeFrom( sourceTool, cloneNewInstance );

			// If this is not a new instance clone then copy the shared props
			// from the source tool.
			//
			if ( false == cloneNewInstance )
			{
				// ---------------------------------------------------------
				// EditAppearance
				if (((TextBoxTool)sourceTool).ExtraSharedProps.editAppearanceHolder != null )
					this.ExtraSharedProps.editAppearanceHolder = ((TextBoxTool)sourceTool).ExtraSharedProps.editAppearanceHolder.Clone();
				// ---------------------------------------------------------
				this.ExtraSharedProps.passwordChar				 = ((TextBoxTool)sourceTool).ExtraSharedProps.PasswordChar;
				this.ExtraSharedProps.text						 = ((TextBoxTool)sourceTool).ExtraSharedProps.Text;
				this.ExtraSharedProps.locked					 = ((TextBoxTool)sourceTool).ExtraSharedProps.Locked;
				this.ExtraSharedProps.maxLength					 = ((TextBoxTool)sourceTool).ExtraSharedProps.MaxLength;
				this.ExtraSharedProps.verticalDisplayStyle		 = ((TextBoxTool)sourceTool).ExtraSharedProps.VerticalDisplayStyle;
			}
		}
		#endregion //InitializeFrom

		#region MinimumSize

		/// <summary>
		/// Minimum size of the tool.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override System.Drawing.Size MinimumSize
		{
			get
			{
				// If this is vertical tool then return the required size
				//
				if ( this.IsVertical )
					return this.CalculateRequiredSize();

				if ( this.OwnerIsToolbar && 
					 null != this.OwningToolbar )
					return base.MinimumSize;

				AppearanceData appData = new AppearanceData();
				AppearancePropFlags flags = AppearancePropFlags.FontData |
					AppearancePropFlags.TextHAlignAsString | AppearancePropFlags.TextVAlignAsString |
					AppearancePropFlags.ForceApply;

				this.ResolveAppearance( true, ref appData, ref flags, this.DrawAsActive, this.IsPressed );
				Size borderSize = Size.Empty;

				// get the size of the label text
				//
				Size size;

				string caption = this.CaptionResolved;
				if ( caption != null && caption.Length > 0 )
					size = this.ToolbarsManager.MeasureTextSize( appData, null , caption );
				else
				{
					// Use "Wy" instead of " " because it gives us the full text height
					//
					size = this.ToolbarsManager.MeasureTextSize( appData, null, "Wy");
					size.Width = 0;
				}

				// add label width and separator.
				borderSize.Width += size.Width + this.ToolbarsManager.Metrics.EditorLabelPadding;

				// add the ipad
				borderSize.Width += 10;

				// make sure the edit area is as tall as the tallest label
				borderSize.Height = size.Height;

				borderSize.Width = Math.Max( borderSize.Width, MinimumEditWidth );

				return borderSize;
			}
		}
		#endregion //MinimumSize

		#region OnSubObjectPropChanged

		/// <summary>
		/// Listens for changes on sub objects and causes notifications to occur.
		/// </summary>
		/// <param name="propChange">Object containing information about the property change.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// HasEditAppearance is tested first so that editAppearanceHolder is known to be
			// non-null before RootAppearance is read; changes from any other sub-object go to the
			// base handler.
			if (this.HasEditAppearance && propChange.Source == this.ExtraSharedProps.editAppearanceHolder.RootAppearance)
				this.NotifyPropChange(PropertyIds.EditAppearance, propChange);
			else				
				base.OnSubObjectPropChanged (propChange);
		}
		#endregion //OnSubObjectPropChange

		#region ResolveAppearancePhase

		/// <summary>
		/// This method is called once per phase of the appearance resolution
		/// operation. This method is intended for internal use and
		/// is not intended to be called from your application code.
		/// </summary>
		/// <param name="phase">The current .</param>
		/// <param name="manager">The owning manager for the appearance holder..</param>
		/// <param name="menuSettings">The Menu Settings.</param>
		/// <param name="toolbarSettings">The Toolbar Settings.</param>
		/// <param name="appearance">The appearance being resolved.</param>
		/// <param name="requestedProps">The appearance properties being requested.</param>
		/// <param name="editArea">True if appearance is for edit area.</param>
		/// <param name="drawAsActive">True if the tool should be drawn as if active.</param>
		/// <param name="drawAsPressed">True if the tool should be drawn as if pressed.</param>
		/// <param name="largeImages">True if large images are being used.</param>
		protected override void ResolveAppearancePhase(
			ToolBase.AppearanceResolutionPhase	phase, 
			UltraToolbarsManager				manager, 
			MenuSettings						menuSettings, 
			ToolbarSettings						toolbarSettings,	
			ref AppearanceData					appearance,
			ref AppearancePropFlags				requestedProps,
			bool								editArea,
			bool								drawAsActive,
			bool								drawAsPressed,
			bool								largeImages)
		{
			// TextBox tool has an edit area on top and bottom toolbars
			//
			if ( phase == ToolBase.AppearanceResolutionPhase.Tool && !this.IsVertical )
			{
				// The edit appearance is merged only during the Instance phase and only on
				// horizontal toolbars, because on a vertical toolbar the tool is drawn as a button
				// with no edit area.
				if ( editArea )
				{
					if (this.HasEditAppearance)
						AppearanceData.MergeAppearance(ref appearance, this.EditAppearance.Data, ref requestedProps);

					// Border alpha is not requested when resolving the edit area appearance
					//
					requestedProps &= ~AppearancePropFlags.BorderAlpha;
				}
			}

			base.ResolveAppearancePhase( 
				phase, manager, menuSettings, toolbarSettings, ref appearance, ref requestedProps, 
				editArea, drawAsActive, drawAsPressed, largeImages );
		}
		#endregion //ResolveAppearancePhase

		#region ShouldSerializeWidthProperties
		
		/// <summary>
		/// Returns a boolean indicating if any of the width related properties need to be serialized.
		/// </summary>
		/// <returns>True if any of the width related properties need to be serialized</returns>
		protected internal override bool ShouldSerializeWidthProperties
		{
			get
			{
				return true;
			}
		}
		#endregion // ShouldSerializeWidthProperties
		#endregion //Protected Methods
		#endregion //Methods

        #region Nested Types

        #region ExtraSharedProps

        #region ExtraSharedPropsCount

        /// <summary>
        /// Gets the number of extra shared prop collections
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        protected override int ExtraSharedPropsCount 
        {
            get
            {
                // Reserves exactly one slot past whatever the base uses; the ExtraSharedProps
                // getter indexes that slot with base.ExtraSharedPropsCount.
                return base.ExtraSharedPropsCount + 1;
            }
        }

        #endregion ExtraSharedPropsCount

        #region ExtraSharedProps

        // Shared properties cannot affect serialized state - e.g. serialization
        // should not occur if you get it first.
        private TextBoxTool.TextBoxToolPropertyStore ExtraSharedProps
        {
            get
            {
                // The slot index is the base count, so this store always occupies the one extra
                // slot that ExtraSharedPropsCount adds on top of the base; changing either side
                // alone would make the tool read another class's store.
                if ( null == this.GetExtraSharedProps( base.ExtraSharedPropsCount ) )
                {
                    TextBoxToolPropertyStore sp = new TextBoxToolPropertyStore(this);
                    this.SetExtraSharedProps( sp, base.ExtraSharedPropsCount );
                }
                return (TextBoxTool.TextBoxToolPropertyStore)this.GetExtraSharedProps( base.ExtraSharedPropsCount );
            }
        }
        #endregion // ExtraSharedProps

        #endregion // ExtraSharedProps

        #endregion Nested Types
    }
}
