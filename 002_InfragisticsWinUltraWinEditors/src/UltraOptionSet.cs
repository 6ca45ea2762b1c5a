namespace Infragistics.Win.UltraWinEditors
{
	using System;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Drawing.Drawing2D;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.ComponentModel.Design;

	using Infragistics.Win.UltraWinEditors;
	using Infragistics.Win;
	using Infragistics.Shared;


	/// <summary>
	/// Class representing a set of options.
	/// </summary>
	[System.ComponentModel.DefaultEvent("ValueChanged")]
	[System.ComponentModel.LicenseProvider(typeof(Infragistics.Shared.UltraLicenseProvider))]
	[System.Drawing.ToolboxBitmap(typeof(UltraOptionSet))]
	[System.ComponentModel.DesignerAttribute(typeof(UltraOptionSetControlDesigner), typeof(System.ComponentModel.Design.IDesigner))]
	[ComponentName("UltraOptionSet")]
	[System.ComponentModel.DefaultProperty("ValueList")]
	public class UltraOptionSet : UltraControlBase, IProvidesEmbeddableEditor, IUltraLicensedComponent
	{		
		/// <summary>
		/// The index value that means no option is checked.
		/// </summary>
		private const int NotSet = -1;
		// event declarations

		/// <summary>
		/// Occurs when the get/set value has changed
		/// </summary>
		[LocalizedDescription("LD_UltraOptionEditor_E_ValueChanged")]
		public event System.EventHandler ValueChanged = null;


		// private instance members
		private ValueList				valueList = null;
		private System.ComponentModel.Container components = null;
		private UltraOptionSetUIElement	controlUIElement			= null;
		private System.Drawing.Color imageTransparentColor	= Color.Transparent;
		private SubObjectPropChangeEventHandler subObjectPropChangeHandler	= null;
		private OptionSetEditor optionSetEditor = null;
		private OptionSetEditor genericOptionSetEditor = null;
		private AppearanceHolder appearanceHolder		= null;
		private UltraOptionSetControlOwnerInfo ownerInfo = null;
		private UIElementBorderStyle borderStyle = UIElementBorderStyle.Default;
		private Infragistics.Shared.UltraLicense license					= null;

		/// <summary>
		/// Creates a new UltraOptionSet.
		/// </summary>
		public UltraOptionSet()
		{
			// License Implementation
			this.license = System.ComponentModel.LicenseManager.Validate(typeof(Infragistics.Win.UltraWinEditors.UltraOptionSet), this) as Infragistics.Shared.UltraLicense;
			// License related code ends here

			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

			InitializeComponent();
		}

		/// <summary>
		/// Creates the components container of this control.
		/// </summary>
		private void InitializeComponent()
		{			
			// components
			this.components = new System.ComponentModel.Container();
		}

		/// <summary>
		/// Overridden. Passes the key down message to the owner.
		/// </summary>
		protected override void OnKeyDown(KeyEventArgs e)
		{
			// base.OnKeyDown is not called here; key down is routed through the owner info
			// instead.
			this.OwnerInfo.RaiseKeyDown(e);
		}

		/// <summary>
		/// Overridden. Gives the focus to the editor.
		/// </summary>
		protected override void OnGotFocus(EventArgs e)
		{
			// Focus is handed to the option set editor before the GotFocus event is raised by the
			// base class.
			this.OptionSetEditor.Focus();
			base.OnGotFocus(e);
		}

		/// <summary>
		/// Overriden. Called to clean up unmanaged resources.
		/// </summary>
		protected override void Dispose(bool disposing) 
		{
			// dispose of components
			if ( disposing && this.components != null )
				this.components.Dispose();

			
			// The editors and UI element are released whether or not disposing is true. Each field
			// is nulled afterwards so it is not disposed twice.
			if ( this.optionSetEditor != null ) 
			{
				this.optionSetEditor.Dispose();
				this.optionSetEditor = null;
			}

			if ( this.genericOptionSetEditor != null ) 
			{
				this.genericOptionSetEditor.Dispose();
				this.genericOptionSetEditor = null;
			}
			

			if ( this.controlUIElement != null )
			{
				this.controlUIElement.Dispose();
				this.controlUIElement = null;
			}

			if ( this.appearanceHolder != null )
			{
				this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearanceHolder.Reset();
				this.appearanceHolder = null;
			}

			// call the base call to clean up the control
			//
			base.Dispose(disposing);
		}

		/// <summary>
		/// Returns the main UIElement responsible for UltraOptionSet's UI
		/// </summary>
		protected override ControlUIElementBase ControlUIElement
		{
			get
			{
				// Created lazily on first request and reused afterwards.
				if( this.controlUIElement == null )
					this.controlUIElement = new UltraOptionSetUIElement( this );

				return this.controlUIElement;
			}			
		}

		/// <summary>
		/// Resets ValueList to its default value
		/// </summary>
		[
		EditorBrowsable(EditorBrowsableState.Advanced)
		]
		public void ResetValueList()
		{
			this.ValueList.Reset();
		}


		/// <summary>
		/// Resets BorderStyle to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetBorderStyle()
		{
			// The border is dirtied so the resolved style, Inset for Default, is drawn.
			this.borderStyle = UIElementBorderStyle.Default;
			this.ControlUIElement.DirtyChildElements();
		}

		

		
		/// <summary>
		/// Returns true if the BorderStyle property should be persisted.
		/// </summary>
		protected bool ShouldSerializeBorderStyle()
		{
			// Default is not persisted; it resolves to Inset when drawn.
			return this.borderStyle != UIElementBorderStyle.Default;
		}


		/// <summary>
		/// Created on first use and shared by display, focus, key handling, layout settings and the
		/// Value/Checked properties. It is separate from the instance returned by Editor.
		/// </summary>
		internal OptionSetEditor OptionSetEditor
		{
			get 
			{
				if (null == this.optionSetEditor)
				{
					this.optionSetEditor = new OptionSetEditor(this.OwnerInfo);
                    // The handler is attached only here, when the editor is created, so it is
                    // attached exactly once per editor instance. Only changes on this instance
                    // reach the ValueChanged event.
                    this.optionSetEditor.ValueChanged += new EventHandler(OnValueChanged);
				}

				return this.optionSetEditor;
			}
		}

        private void OnValueChanged(object sender, EventArgs e)
        {
            // Nothing is raised when no listener is attached.
            if (this.ValueChanged != null)
            {
                // Listeners receive the control as sender, not the internal editor.
                this.ValueChanged(this, e);
            }
        }


		/// <summary>
		/// Exposes the protected DesignMode value to the owner info class.
		/// </summary>
		internal bool IsDesignMode
		{
			get { return this.DesignMode; }
		}

		
		internal UIElementBorderStyle BorderStyleResolved
		{
			get
			{
				// Default resolves to an inset border.
				if (UIElementBorderStyle.Default == this.borderStyle)
					return UIElementBorderStyle.Inset;
				else
					return this.borderStyle;
			}
		}

		

		#region Public Properties

		/// <summary>
		/// The color that is treated as transparency for images set to this control
		/// </summary>
		[LocalizedDescription("LD_UltraTextEditor_P_ImageTransparentColor")]
		[LocalizedCategory("LC_Appearance")]
		public System.Drawing.Color ImageTransparentColor
		{
			get { return this.imageTransparentColor; }

			set
			{
				if ( value != this.imageTransparentColor )
				{
					this.imageTransparentColor = value;
					this.ControlUIElement.DirtyChildElements( true );
					this.NotifyPropChange( PropertyID.ImageTransparentColor );
				}
			}
		}


		/// <summary>
		/// Returns or sets the value of the currently selected option.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object Value
		{
			get 
			{ 
				ValueListItem checkedItem = this.CheckedItem;
				return checkedItem != null ? checkedItem.DataValue : null; 
			}
			set
			{
				// The raw value goes to the editor first, so it is kept there if the loop finds no
				// item. When an item does match, setting CheckedIndex then replaces it with the
				// ValueListItem itself.
				this.OptionSetEditor.Value = value;

				// Matching uses object.Equals, so a boxed 5 finds an item whose DataValue is a
				// separately boxed 5. Only the first equal item is checked when several items
				// share a data value.
				for (int i = 0; i < this.ValueList.ValueListItems.Count ; ++i)
				{
					if ( object.Equals(this.ValueList.ValueListItems[i].DataValue, value) )
					{
						this.CheckedIndex = i;
						return;
					}
				}
				
				// Not found, so uncheck all options.
				this.CheckedIndex = NotSet;					
			}
		}


		/// <summary>
		/// Returns the value list item that is currently checked.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ValueListItem CheckedItem
		{
			get
			{
				// The editor's value can be either a ValueListItem or a plain data value. When it
				// is an item it is returned directly, even if that item is not in Items.
				ValueListItem valueListItem = this.OptionSetEditor.Value as ValueListItem;

				if (null == valueListItem)
				{
					// This fallback matches by reference, unlike the Value setter. A boxed 5 here
					// does not match a separately boxed 5 in an item's DataValue. The result is
					// null when nothing matches or the list is empty.
					for (int i = 0; i < this.ValueList.ValueListItems.Count ; ++i)
					{
						if ( object.ReferenceEquals( this.ValueList.ValueListItems[i].DataValue, this.OptionSetEditor.Value ) )
						{
							valueListItem = this.ValueList.ValueListItems[i];
							break;
						}
					}
				}

				return valueListItem;
					
			}

			set
			{
				this.OptionSetEditor.Value = value;
			}
		}


		/// <summary>
		/// Returns or sets the index of the currently checked item.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int CheckedIndex
		{
			get
			{
				// CheckedItem is evaluated again for every index compared. Equality is by
				// reference, so only an item that is actually in Items yields an index.
				for (int i = 0; i < this.ValueList.ValueListItems.Count; ++i)
				{
					if ( object.ReferenceEquals ( this.CheckedItem, this.ValueList.ValueListItems[i] ) )
						return i;
				}

				// -1 means no option is checked. This is the same value as NotSet, which
				// ShouldSerializeCheckedIndex relies on.
				return NotSet;
			}
			set
			{
				// Any index outside 0..Count-1, including -1, clears the selection rather than
				// throwing. For example, with 3 items, 3 and -5 both uncheck everything.
				if (value > -1 && value < this.ValueList.ValueListItems.Count)
					this.CheckedItem = this.ValueList.ValueListItems[value];
				else
					this.CheckedItem = null;
			}
		}


		/// <summary>
		/// Zero-based index of option to receive focus. OptionSet will receive focus keyboard focus if TAB key is pressed.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int FocusedIndex
		{
			get
			{
				return this.OptionSetEditor.FocusedIndex;
			}
			set
			{
				this.OptionSetEditor.FocusedIndex = value;
				this.NotifyPropChange(PropertyID.SelectedIndex);
			}
		}


		/// <summary>
		/// Returns a collection of options objects
		/// </summary>
		[LocalizedDescription("LD_UltraOptionSet_P_Items")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ValueListItemsCollection Items
		{
			get
			{
				return this.ValueList.ValueListItems;
			}
		}


		/// <summary>
		/// Returns the owned ValueListItem object which manages the items collection
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ValueList ValueList 
		{
			// Created on first access and activated with this control as owner. The handlers are
			// attached here as well, so a list obtained from this getter is always wired to the
			// control.
			get
			{
				if ( this.valueList == null )
				{
					this.valueList = new ValueList();
					IValueList valueList = this.valueList;
					valueList.Activate( this as IValueListOwner );
					// ListChanged resyncs the list and redraws; SubObjectPropChanged routes
					// appearance changes through OnSubObjectPropChanged.
					this.valueList.ListChanged += new ValueListChangedEventHandler( this.OnValueListChanged );
					((SubObjectBase)this.valueList).SubObjectPropChanged +=
						this.SubObjectPropChangeHandler;
				}

				return this.valueList;	
			}
			set
			{
				// The old list is detached before the swap, so it no longer redraws or notifies
				// this control. Removal works because the same cached SubObjectPropChangeHandler
				// delegate and an equal ListChanged delegate are used.
				if ( this.valueList != null )
				{
					this.valueList.ListChanged -= new ValueListChangedEventHandler( this.OnValueListChanged );
					((SubObjectBase)this.valueList).SubObjectPropChanged -=
						this.SubObjectPropChangeHandler;
				}

				if ( value != null )
				{
					this.valueList = value;
					IValueList valueList = this.valueList;
					valueList.Activate( this as IValueListOwner );
					
					this.valueList.ListChanged += new ValueListChangedEventHandler( this.OnValueListChanged );
					((SubObjectBase)this.valueList).SubObjectPropChanged +=
						this.SubObjectPropChangeHandler;
				}
				else
				{
					// Storing null makes the next read of ValueList create and wire a fresh empty
					// list.
					this.valueList = value;
				}

				// The checked item belonged to the previous list, so the selection is cleared and
				// the elements rebuilt.
				this.CheckedItem = null;
				this.ControlUIElement.DirtyChildElements( true );
			}
		}

		/// <summary>
		/// Returns an instance of the object which holds the appearance values for an item object
		/// </summary>
		[LocalizedDescription("LD_UltraOptionSet_P_ItemAppearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase ItemAppearance
		{
			get 
			{  
				return this.ValueList.Appearance;
			}

			set 
			{  
				if ( value != this.ValueList.Appearance )
				{
					this.ValueList.Appearance = value;
				}
			}
		}

		/// <summary>
		/// Returns an instance of the object which holds the appearance values for the UltraOptionSet control
		/// </summary>
		[LocalizedDescription("LD_UltraOptionSet_P_Appearance")]
		[LocalizedCategory("LC_Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public AppearanceBase Appearance
		{
			get 
			{  
				if ( this.appearanceHolder == null )
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged +=
						this.SubObjectPropChangeHandler;
				}

				return this.appearanceHolder.Appearance;  
			}

			set 
			{  
				// The appearance is assigned when no holder exists, when the holder has no
				// appearance yet, or when a different instance is passed. Reassigning the same
				// allocated appearance does nothing and raises no notification.
				if ( null == this.appearanceHolder ||
					!this.appearanceHolder.HasAppearance ||
					value != this.appearanceHolder.Appearance )
				{
					if ( this.appearanceHolder == null )
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged +=
							this.SubObjectPropChangeHandler;
					}

					this.appearanceHolder.Appearance = value;
					
					this.NotifyPropChange( ColorPickerEditorPropertyIds.Appearance );					
				}
			}
		}

		/// <summary>
		/// Indicates if the appearance has been allocated.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool HasAppearance
		{
			get { return null != this.appearanceHolder && this.appearanceHolder.HasAppearance; }
		}


		/// <summary>
		/// Returns or sets the border style
		/// </summary>
		[LocalizedDescription("LD_UltraOptionSet_P_BorderStyle")]
		[LocalizedCategory("LC_Appearance")]
		public UIElementBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set 
			{
				if (value != this.borderStyle)
				{
					this.borderStyle = value;
					this.ControlUIElement.DirtyChildElements( );
					this.NotifyPropChange( PropertyID.BorderStyle );
				}
			}
		}


		#endregion Public Properties

		#region IProvidesEmbeddableEditorOwner Members

		/// <summary>
		/// Determines if the key is a regular input key or a special key that requires pre-processing.
		/// </summary>
		/// <param name="keyData">keyData - One of the System.Windows.Forms.Keys values</param>
		/// <returns>true if the specified key is a regular input key; otherwise, false.</returns>
		protected override bool IsInputKey(System.Windows.Forms.Keys keyData)
		{
			return this.OptionSetEditor.IsInputKey(keyData);
		}


		/// <summary>
		/// This method informs the embeddable editor owner control that the embeddable editor object is exiting edit mode.
		/// </summary>
		/// <param name="editor">The sender</param>
		public void OnLeaveEditor(EmbeddableEditorBase editor)
		{
			if (this.OptionSetEditor.IsInEditMode)
			{
				// Exit the edit mode saving the value
				//
				this.OptionSetEditor.ExitEditMode(true, true);					
				// The elements are rebuilt after leaving edit mode.
				this.ControlUIElement.DirtyChildElements();
			}
		}


		/// <summary>
		/// EmbeddableEditorOwner object reference passed to the editor, serving as a conduit between 
		/// the editor and the parent control for obtaining services such as resolving appearances.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal EmbeddableEditorOwnerBase OwnerInfo
		{
			get 
			{
				if (null == this.ownerInfo)				
					this.ownerInfo =  new UltraOptionSetControlOwnerInfo(this);

				return this.ownerInfo;
			}
		}


		/// <summary>
		/// Returns the embeddable editor object owned by this control. The object is the interface to the platform-independent editor code.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public EmbeddableEditorBase Editor
		{
			get 
			{ 
				// This is a second OptionSetEditor, created on first request, distinct from
				// OptionSetEditor. It is what GetEditor hands to callers through the owner info.
				if (null == this.genericOptionSetEditor)
					this.genericOptionSetEditor = new OptionSetEditor( this.OwnerInfo );

				return this.genericOptionSetEditor; 
			}
		}


		#endregion //IProvidesEmbeddableEditorOwner Members

		#region Methods

		/// <summary>
		/// This method returns the resolved value from the ValueList.
		/// </summary>
		/// <param name="appearance">The AppearanceData structure which will receive the resolved properties.</param>
		/// <param name="requestedProps">Flags indicating which resolved properties are being requested.</param>
		public void ResolveItemAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Values from the ValueList appearance are merged first, so they take precedence. The
			// fixed defaults below only fill properties that were requested and are still unset.
			if (this.ValueList.HasAppearance)			
				AppearanceData.MergeAppearance(ref appearance, this.ValueList.Appearance.Data, ref requestedProps);

			// Fill the BackColor, ForeColor and BorderColor, if needed
			if ( ( requestedProps & AppearancePropFlags.BackColor ) != 0 &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				// A transparent back color lets the control's own background show through behind
				// each item.
				appearance.BackColor = System.Drawing.Color.Transparent;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if ( ( requestedProps & AppearancePropFlags.BackColorDisabled ) != 0 &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColorDisabled ) )
			{
				appearance.BackColorDisabled = System.Drawing.SystemColors.Window;
				requestedProps &= ~AppearancePropFlags.BackColorDisabled;
			}

			if ( ( requestedProps & AppearancePropFlags.ForeColor ) != 0 &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				appearance.ForeColor = System.Drawing.SystemColors.ControlText;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}

			if ( ( requestedProps & AppearancePropFlags.ForeColorDisabled ) != 0 &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColorDisabled ) )
			{
				appearance.ForeColorDisabled = System.Drawing.SystemColors.InactiveCaptionText;
				requestedProps &= ~AppearancePropFlags.ForeColorDisabled;
			}

			if ( ( requestedProps & AppearancePropFlags.BorderColor ) != 0 &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor ) )
			{
				appearance.BorderColor = System.Drawing.SystemColors.WindowText;
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}

			if ( ( requestedProps & AppearancePropFlags.BorderAlpha ) != 0 &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.BorderAlpha ) )
			{
				appearance.BorderAlpha = Alpha.Opaque;

				requestedProps &= ~AppearancePropFlags.BorderAlpha;
			}

			// Fill the TextHAlign, TextVAlign, ImageHAlign, ImageVAlign, if needed
			if ( ( requestedProps & AppearancePropFlags.TextHAlign ) != 0 &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
			{
				appearance.TextHAlign = HAlign.Left;
				requestedProps &= ~AppearancePropFlags.TextHAlign;
			}

			if ( ( requestedProps & AppearancePropFlags.TextVAlign ) != 0 &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
			{
				appearance.TextVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.TextVAlign;
			}

			if ( ( requestedProps & AppearancePropFlags.ImageHAlign ) != 0 &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
			{
				appearance.ImageHAlign = HAlign.Left;
				requestedProps &= ~AppearancePropFlags.ImageHAlign;
			}

			if ( ( requestedProps & AppearancePropFlags.ImageVAlign ) != 0 &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) )
			{
				appearance.ImageVAlign = VAlign.Middle;
				requestedProps &= ~AppearancePropFlags.ImageVAlign;
			}
		}

		/// <summary>
		/// This method returns the resolved value from the appearance holder, but only if it has values
		/// </summary>
		/// <param name="appearance">The AppearanceData structure which will receive the resolved properties.</param>
		/// <param name="requestedProps">Flags indicating which resolved properties are being requested.</param>
		public void ResolveAppearance(ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps )
		{				
			// Resolve the values from the control's appearance
			//
			if (this.HasAppearance)
				AppearanceData.MergeAppearance( ref appearance, this.Appearance.Data, ref requestedProps );
		}

		#endregion Methods

		#region SubObjectPropChangeHandler

		
		//SubObjectsPropChangeHandler.
		/// <summary>
		/// Returns a handler that should be assigned to all sub objects that support change notifications.
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				// The delegate is cached so the same instance can be both attached and detached. A
				// new delegate per call would still detach by equality, but caching keeps one
				// object.
				if (null == this.subObjectPropChangeHandler)
					this.subObjectPropChangeHandler = new SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);

				return this.subObjectPropChangeHandler;
			}
		}


		/// <summary>
		/// Event handler for change notifications from sub objects.
		/// </summary>
		/// <param name="propChangeInfo">Notification descriptor.</param>
		/// <remarks>
		/// Override this method to alter the default processing that occurs when 
		/// a sub object notifys its parent of a change.
		/// </remarks>
		protected void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
		{
			// ignore changes until initialization of the control is complete
			//
			if ( this.Created )
			{
				// Every sub-object change is reported under the Appearance id, whichever object
				// raised it.
				PropertyID propId = PropertyID.Appearance;

				// Only a change from the root appearance or from the ValueList dirties the layout.
				// Other sources are still passed on through NotifyPropChange.
				if ( this.HasAppearance && propChangeInfo.Source == this.appearanceHolder.RootAppearance )
				{
					// Only the appearance itself can be discarded, 
					// so if the change did not come from 
					// our actual appearance object, 
					// we don't need to dirty the display list.
					//
					this.ControlUIElement.DirtyChildElements();
				}
				else if ( this.ValueList.HasAppearance && propChangeInfo.Source == this.ValueList )
				{
					this.ControlUIElement.DirtyChildElements();
				}				

				this.NotifyPropChange( propId, propChangeInfo );
			}
		}

		/// <summary>
		/// Returns true if the appearance property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeAppearance()
		{
			// Nothing is persisted when no appearance has been allocated, so reading this does not
			// allocate one.
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the appearance object to default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance()
		{
			// Does nothing when no appearance has been allocated, so no notification or repaint
			// happens in that case.
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset();
				this.NotifyPropChange( ColorPickerEditorPropertyIds.Appearance );
				this.Invalidate();
			}
		}

		/// <summary>
		/// Resets the ItemAppearance to default values
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetItemAppearance()
		{
			// Does nothing when the ValueList has no appearance.
			if ( this.ValueList.HasAppearance )
			{
				this.ValueList.ResetAppearance();
				this.NotifyPropChange( ColorPickerEditorPropertyIds.Appearance );
				this.Invalidate();
			}

		}

		#endregion //SubObjectPropChangeHandler

		#region Internal methods

		#region GetItemText
		/// <summary>
		/// Returns the display text for the given item.
		/// </summary>
		/// <param name="item">Item to get display text for.</param>
		/// <returns>Display text.</returns>
		public string GetItemText(object item)
		{
			return this.ValueList.GetItemText(item);
		}
		#endregion //GetItemText

		#endregion //Internal methods
		
		#region OnValueListChanged

		private void OnValueListChanged( object sender, ValueListChangedEventArgs e )
		{
			// Skipped until both the UI element and the list exist. Before that, there is no
			// display to refresh, and the next layout reads the list anyway.
			if (null != this.controlUIElement && null != this.valueList )
			{
				// The list contents are resynced before the elements are dirtied, so the rebuilt
				// layout sees the updated items.
				this.valueList.ReSyncContents();
				this.controlUIElement.DirtyChildElements();
			}

		}
		#endregion

		/// <summary>
		/// About Element
		/// </summary>
		[LocalizedDescription("LD_UltraOptionSet_P_About")]
		[LocalizedCategory("LC_Design")]
		[ParenthesizePropertyName(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DesignOnly(true)]
		[EditorAttribute(typeof(AboutDialogEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[EditorBrowsable(EditorBrowsableState.Never)]
		public object About
		{
			get { return null; }
		}



		#region UltraLicenseProperty
		/// <summary>
		/// License of the component
		/// </summary>
		Infragistics.Shared.UltraLicense IUltraLicensedComponent.License
		{
			get
			{
				return this.license;
			}
		}
		#endregion UltraLicenseProperty

		#region Hidden Properties

		#region Unused Properties

		/// <summary>
		/// This property is not exposed for the UltraOptionSet control.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]
		public override System.Drawing.Image BackgroundImage
		{

			get { return base.BackgroundImage; }
			set { base.BackgroundImage = value; }
		}

		/// <summary>
		/// This property is not exposed for the UltraOptionSet control.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]
		public override string Text
		{
			get { return base.Text; }
			set { base.Text = value; }
		}

		/// <summary>
		/// This property is not exposed for the UltraOptionSet control.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]
		public override System.Drawing.Color ForeColor
		{
			get { return base.ForeColor; }
			set { base.ForeColor = value; }
		}

		/// <summary>
		/// This property is not exposed for the UltraOptionSet control.
		/// </summary>
		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public override System.Drawing.Font Font
		{
			get { return base.Font; }
			set { base.Font = value; }
		}
		#endregion Unused Properties

		#endregion Hidden Properties

		#region Item Layout
		#region ItemSpacingHorizontal

		/// <summary>
		/// Gets or sets the horizonal pixel spacing between items in the list.
		/// </summary>
		[LocalizedDescription("LD_UltraOptionSet_P_ItemSpaceHorizontal")]
		[LocalizedCategory("LC_Appearance")]
		public int ItemSpacingHorizontal
		{
			// These layout settings live on the option set editor. Each setter dirties the
			// elements so the new spacing or offset takes effect on the next layout.
			get { return this.OptionSetEditor.HorizontalItemSpacing; }
			set 
			{
				this.OptionSetEditor.HorizontalItemSpacing = value; 
				this.ControlUIElement.DirtyChildElements( true );
			}
		}

		#endregion //ItemSpacingHorizontal
		
		#region ItemSpacingVertical

		/// <summary>
		/// Gets or sets the vertical pixel spacing between items in the list.
		/// </summary>
		[LocalizedDescription("LD_UltraOptionSet_P_ItemSpacingVertical")]
		[LocalizedCategory("LC_Appearance")]
		public int ItemSpacingVertical
		{
			get { return this.OptionSetEditor.VerticalItemSpacing; }
			set 
			{
				this.OptionSetEditor.VerticalItemSpacing = value; 
				this.ControlUIElement.DirtyChildElements( true );
			}
		}

		#endregion //ItemSpacingVertical

		#region TextIndentation

		/// <summary>
		/// Gets or sets the left indentation between the value list item images and text.
		/// </summary>
		[LocalizedDescription("LD_UltraOptionSet_P_TextIndentation")]
		[LocalizedCategory("LC_Appearance")]
		public int TextIndentation
		{
			get { return this.OptionSetEditor.TextIndentation; }
			set 
			{
				this.OptionSetEditor.TextIndentation = value; 
				this.ControlUIElement.DirtyChildElements( true );
			}
		}

		#endregion //TextIndentation

		#region ItemOrigin

		/// <summary>
		/// Gets or sets the offset, in pixels, from the upper-left corner of the element the the upper-left
        /// corner of the upper-left most item.
		/// </summary>
		[LocalizedDescription("LD_UltraOptionSet_P_ItemOrigin")]
		[LocalizedCategory("LC_Appearance")]
		public Point ItemOrigin
		{
			get { return this.OptionSetEditor.ItemOrigin; }
			set 
			{
				this.OptionSetEditor.ItemOrigin = value; 
				this.ControlUIElement.DirtyChildElements( true );
			}
		}

		#endregion //ItemOrigin

		#region ShouldSerialize/Reset methods

		#region ShouldSerializeImageTransparentColor

		/// <summary>
		/// Determines whether the <b>ImageTransparentColor</b> property should be persisted.
		/// </summary>
		/// <returns>A <b>Boolean</b> value that determines whether the <b>ImageTransparentColor</b> property should be persisted.</returns>
		protected bool ShouldSerializeImageTransparentColor( )
		{
			return this.imageTransparentColor != Color.Transparent;
		}

		#endregion ShouldSerializeImageTransparentColor

		#region ResetImageTransparentColor

		/// <summary>
		/// Resets the <b>ImageTransparentColor</b> property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetImageTransparentColor( )
		{
			this.imageTransparentColor = Color.Transparent;
			this.ControlUIElement.DirtyChildElements( );
		}

		#endregion ResetImageTransparentColor

		#region ShouldSerializeItemSpacingHorizontal

		/// <summary>
		/// Determines whether the <see cref="ItemSpacingHorizontal"/> property should be persisted.
		/// </summary>
		/// <returns>True if the property should be persisted</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeItemSpacingHorizontal( )
		{
			// The persistence and reset decisions for the layout settings are made by the editor.
			return this.OptionSetEditor.ShouldSerializeHorizontalItemSpacing();
		}

		#endregion //ShouldSerializeItemSpacingHorizontal

		#region ResetItemSpacingHorizontal

		/// <summary>
		/// Resets the <see cref="ItemSpacingHorizontal"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetItemSpacingHorizontal( )
		{
			this.OptionSetEditor.ResetHorizontalItemSpacing();
		}

		#endregion //ResetItemSpacingHorizontal

		#region ShouldSerializeItemSpacingVertical

		/// <summary>
		/// Determines whether the <see cref="ItemSpacingVertical"/> property should be persisted.
		/// </summary>
		/// <returns>True if the property should be persisted</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeItemSpacingVertical( )
		{
			return this.OptionSetEditor.ShouldSerializeVerticalItemSpacing();
		}

		#endregion //ShouldSerializeItemSpacingVertical

		#region ResetItemSpacingVertical

		/// <summary>
		/// Resets the <see cref="ItemSpacingVertical"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetItemSpacingVertical( )
		{
			this.OptionSetEditor.ResetVerticalItemSpacing();
		}

		#endregion //ResetItemSpacingVertical

		#region ShouldSerializeItemOrigin

		/// <summary>
		/// Determines whether the <see cref="ItemOrigin"/> property should be persisted.
		/// </summary>
		/// <returns>True if the property should be persisted</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeItemOrigin( )
		{
			return this.OptionSetEditor.ShouldSerializeItemOrigin();
		}

		#endregion //ShouldSerializeItemOrigin

		#region ResetItemOrigin

		/// <summary>
		/// Resets the <see cref="ItemOrigin"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetItemOrigin( )
		{
			this.OptionSetEditor.ResetItemOrigin();
		}

		#endregion //ResetItemOrigin

		#region ShouldSerializeTextIndentation

		/// <summary>
		/// Determines whether the <see cref="TextIndentation"/> property should be persisted.
		/// </summary>
		/// <returns>True if the property should be persisted</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeTextIndentation( )
		{
			return this.OptionSetEditor.ShouldSerializeTextIndentation();
		}

		#endregion //ShouldSerializeTextIndentation

		#region ResetTextIndentation

		/// <summary>
		/// Resets the <see cref="TextIndentation"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetTextIndentation( )
		{
			this.OptionSetEditor.ResetTextIndentation();
		}

		#endregion //ResetTextIndentation

		#region ShouldSerializeCheckedIndex

		/// <summary>
		/// Determines whether the <see cref="CheckedIndex"/> property should be persisted.
		/// </summary>
		/// <returns>True if the property should be persisted</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeCheckedIndex( )
		{
			// The checked index is persisted only when an option is checked.
			return this.CheckedIndex != NotSet;
		}

		#endregion //ShouldSerializeCheckedIndex

		#region ResetCheckedIndex

		/// <summary>
		/// Resets the <see cref="CheckedIndex"/> property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetCheckedIndex( )
		{
			// Unchecks all options, because -1 is outside the valid index range.
			this.CheckedIndex = NotSet;
		}

		#endregion //ResetCheckedIndex

		#endregion //ShouldSerialize/Reset methods

		#endregion //Item Layout

		#region DefaultSize

		/// <summary>
		/// Returns the default size for the UltraOptionSet.
		/// </summary>
		protected override Size DefaultSize
		{
			// Used when the control is created without an explicit size: 96 pixels wide and 32
			// high.
			get { return new Size(96, 32); }
		}

		#endregion //DefaultSize
	}

	/// <summary>
	/// UltraOptionSetControlDesigner Control Designer.
	/// </summary>
	public class UltraOptionSetControlDesigner : UltraControlDesigner
	{
		/// <summary>
		/// UltraOptionSetControlDesigner Control Designer
		/// </summary>
		public UltraOptionSetControlDesigner( )
		{
		}

		/// <summary>
		/// Overridden. Called to set the default values of a newly created control.
		/// </summary>
		public override void OnSetComponentDefaults()
		{	
			UltraOptionSet optionSet = this.Control as UltraOptionSet;

			// A default item is added only when the collection is empty, so items already present
			// are kept.
			if ( optionSet.Items.Count == 0 )
			{
				optionSet.Items.Add("Default Item");
			}
		}

	}

	/// <summary>
	/// Owner of the embeddable editor used by the UltraOptionSet control.
	/// </summary>
	public class UltraOptionSetControlOwnerInfo : EmbeddableEditorOwnerBase
	{
		private UltraOptionSet ultraOptionSet = null;

		/// <summary>
		/// Creates a new owner for the given UltraOptionSet.
		/// </summary>
		/// <param name="optionSet">The owning control.</param>
		public UltraOptionSetControlOwnerInfo(UltraOptionSet optionSet)
		{
			this.ultraOptionSet = optionSet;
		}


		#region Overrides of EmbeddableEditorOwnerBase

		/// <summary>
		/// Returns true if the requesting control is in DesignMode
		/// </summary>
		public override bool DesignMode
		{
			get
			{
				return this.UltraOptionSet.IsDesignMode;
			}
		}


		/// <summary>
		/// This method returns an IValueList interface to fetch the list
		/// of Valid values to display and validate against.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override IValueList GetValueList(object  ownerContext)
		{
			return this.UltraOptionSet.ValueList;
		}


		/// <summary>
		/// This method returns the parent control instance 
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override System.Windows.Forms.Control GetControl(object  ownerContext)
		{
			return this.UltraOptionSet;
		}


		/// <summary>
		/// This method returns the data type of the requesting context.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override System.Type GetDataType(object  ownerContext)
		{
			// The data type is always reported as string, whatever the items' data values are.
			return typeof(System.String);
		}


		/// <summary>
		/// This method returns formatting information
		/// </summary>
		/// <param name="ownerContext">The context for which the value is being requested.</param>
		/// <param name="format">If a format mask is used, the format mask is returned in this parameter.</param>
		/// <param name="provider">If an IFormatProvider is used, the IFormatProvider is returned in this parameter.</param>
		public override void GetFormatInfo(object ownerContext, out string format, out IFormatProvider provider)
		{
			// disregard the ownerContext
			format = null;
			// No format mask or provider is supplied, whatever the context.
			provider = null;
		}


		/// <summary>
		/// Gets or sets the value for the editor
		/// </summary>
		public override object GetValue(object  ownerContext)
		{
			// This returns the editor's stored value, which may be a ValueListItem rather than its
			// DataValue.
			return this.UltraOptionSet.OptionSetEditor.Value;
		}


		/// <summary>
		/// This method returns whether the requested context is Enabled.
		/// </summary>
		/// <param name="ownerContext"></param>
		/// <returns></returns>
		public override bool IsEnabled(object  ownerContext)
		{
			return this.UltraOptionSet.Enabled;
		}


		/// <summary>
		/// Requests appearance data from the container.
		/// </summary>
		/// <param name="ownerContext">The context for which the value is being requested.</param>
		/// <param name="appearance">The AppearanceData structure which will receive the resolved properties.</param>
		/// <param name="requestedProps">Flags indicating which resolved properties are being requested.</param>
		/// <param name="area">The element for which appearance data is being requested.</param>
		/// <param name="customArea"></param>
		public override bool ResolveAppearance(
			System.Object  ownerContext,
			ref AppearanceData  appearance,
			ref AppearancePropFlags  requestedProps,
			EmbeddableEditorArea  area,
			bool hotTracking,
			string customArea
			)
		{
			// Fetch the default Item appearance
			//
			if (area == EmbeddableEditorArea.ItemAppearance && customArea == "ItemAppearance")
				this.UltraOptionSet.ResolveItemAppearance(ref appearance, ref requestedProps);
			else
				this.UltraOptionSet.ResolveAppearance( ref appearance, ref requestedProps );
			// Always reports that resolution was handled.
			return true;
		}

		
		/// <summary>
		/// Returns true if the editor should draw its focus on entry.
		/// </summary>
		/// <param name="ownerContext">The context for which the value is being requested.</param>
		public override bool ShouldDrawFocus(object ownerContext)
		{
			// Focus is drawn only while the control itself has keyboard focus.
			return this.GetControl( ownerContext ).Focused;
			
		}


		/// <summary>
		/// Returns true if the editor should support Null as a valid value.
		/// </summary>
		/// <param name="ownerContext">The context for which the value is being requested.</param>
		public override bool IsNullable(object ownerContext)
		{
			// This function is only applicable and called when the control is part of the grid.
			return true;
		}


		#endregion  // Overrides of EmbeddableEditorOwnerBase


		private UltraOptionSet UltraOptionSet
		{
			get
			{
				return this.ultraOptionSet;
			}
		}

		/// <summary>
		/// Returns an embeddable editor instance for the owner
		/// </summary>
		/// <param name="ownerContext">The context for which the value is being requested. For example: in a grid, this could be the GridColumnn instance</param>
		/// <returns>IEmbeddableEditor. Null is not a valid value and will cause the editor code to resolve to the default editor</returns>
		public override EmbeddableEditorBase GetEditor(object ownerContext)
		{
			// Hands out the instance from Editor, not the one from OptionSetEditor.
			return this.UltraOptionSet.Editor;
		}

		/// <summary>
		/// Gets or sets the transparent color to be used when drawing an image or icon
		/// </summary>
		/// <param name="ownerContext">The context for which the value is being requested. For example: in a grid, this could be the GridColumnn instance</param>
		public override System.Drawing.Color GetImageTransparentColor(object ownerContext)
		{
			return this.UltraOptionSet.ImageTransparentColor;
		}
    }

	/// <summary>
	/// This class provides the UI implementation of the UltraOptionSet control.
	/// </summary>
	public class UltraOptionSetUIElement : ControlUIElementBase
	{
		/// <summary>
		/// This class provides the UI implementation of the UltraOptionSet control.
		/// </summary>
		public UltraOptionSetUIElement(UltraOptionSet control) : base(control, control)
		{
		}

		#region Overrides of UIElementBorderStyle

		/// <summary>
		/// Returns the UI element's border style
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.UltraOptionSetControl.BorderStyleResolved;
			}
		}
		#endregion // Overrides of UIElementBorderStyle

		#region Overrides of UIElement
		/// <summary>
		/// Creates and positions the embeddable option set element.
		/// </summary>
		protected override void PositionChildElements()
		{
			// The current children are kept for reuse, and the collection is nulled so
			// ChildElements starts out empty.
			UIElementsCollection recycledChildren = this.childElementsCollection;
			if( this.childElementsCollection != null )
				this.childElementsCollection = null;

			// Pick up a recycled instance if there is one
			OptionSetEmbeddableUIElement embeddableElement = null;

			// An existing embeddable element is reused if one is found. Otherwise null is passed
			// and the editor supplies the element.
			embeddableElement = (OptionSetEmbeddableUIElement)UIElement.ExtractExistingElement( recycledChildren, typeof(OptionSetEmbeddableUIElement), true );

			// The element is positioned in the area inside the borders, so item layout never
			// overlaps the border.
			EmbeddableUIElementBase optionsetElement = this.UltraOptionSetControl.OptionSetEditor.GetEmbeddableElement( this, this.UltraOptionSetControl.OwnerInfo, this.UltraOptionSetControl, true, true, false, embeddableElement );

			// Position it
			optionsetElement.Rect = this.RectInsideBorders;					

			// Edit mode is entered only once. Later layouts keep the editor in edit mode rather
			// than restarting it.
			if ( ! this.UltraOptionSetControl.OptionSetEditor.IsInEditMode )
			{
				this.UltraOptionSetControl.OptionSetEditor.EnterEditMode( optionsetElement );
			}
            
			

			// Only this single embeddable element is added as a child.
			this.ChildElements.Add( optionsetElement );
		}
		#endregion // Overrides of UIElement

		#region Properties
		private UltraOptionSet UltraOptionSetControl
		{
			get
			{
				// Null if the hosting control is not an UltraOptionSet.
				return this.Control as UltraOptionSet;
			}
		}

		#endregion // Properties

        #region OnPreMouseDown

		/// <summary>
		/// Called when processing a mouse down message.
		/// </summary>
		/// <param name="msgInfo">The mouse message information.</param>
		/// <returns>True if the base element should not receive the message (i.e. handled)</returns>
		protected override bool OnPreMouseDown(ref MouseMessageInfo msgInfo)
		{
			// Edit mode is entered on mouse down if it was not already active. The owner is
			// notified only after the editor has entered edit mode.
			OptionSetEmbeddableUIElement optionSetEmbeddableUIElement = this.GetDescendant( typeof( OptionSetEmbeddableUIElement ) ) as OptionSetEmbeddableUIElement;
			if ( optionSetEmbeddableUIElement != null && !optionSetEmbeddableUIElement.Editor.IsInEditMode )
			{
				optionSetEmbeddableUIElement.Editor.EnterEditMode( optionSetEmbeddableUIElement );
                optionSetEmbeddableUIElement.Owner.OnEnterEditor(optionSetEmbeddableUIElement.Editor);
			}

			// Returning false lets the base element still process the mouse down, for example to
			// check the clicked option.
			return false;
		}
		#endregion
	}
}
