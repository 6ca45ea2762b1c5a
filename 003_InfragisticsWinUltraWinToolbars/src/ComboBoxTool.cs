using System;
using System.Drawing;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Windows.Forms;

using Infragistics.Shared.Serialization;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A ComboBoxTool is a combo box.
	/// </summary>
	[TypeConverterAttribute(typeof(Infragistics.Win.UltraWinToolbars.ComboBoxTool.ComboBoxToolConverter))]
	[Serializable]
	public class ComboBoxTool : TextBoxTool, ISerializable
	{
		#region Member Variables

		/// <summary>
		/// Holds the settings read by the deserializing constructor until Initialize copies them
		/// into the shared state and clears this field back to null.
		/// </summary>
		private ComboBoxTool.ComboBoxToolState serializedProps = null;

		#endregion // Member Variables

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="ComboBoxTool"/> class.
		/// </summary>
		/// <param name="key">The key of the tool.</param>
		public ComboBoxTool( string key ) : base(key)
		{
			// Routes property changes from sub objects, such as the value list, through
			// OnSubObjectPropChanged so they can be forwarded as ValueList notifications.
			this.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}

		/// <summary>
		/// The constructor that is used when deserializing
		/// </summary>
		protected ComboBoxTool( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
			// Only the two keys written by GetObjectData are read here; any other entry is
			// ignored, and a key that is absent leaves the default from ComboBoxToolState in
			// place.
			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					case "DropDownStyle":
						// The current style is passed as the fallback, so a value that cannot be
						// read keeps DefaultDropDownStyle.
						this.SerializedProps.StoredDropDownStyle = (DropDownStyle)Utils.DeserializeProperty(entry, typeof(DropDownStyle), this.SerializedProps.DropDownStyle);
						break;

					case "ValueList":
						// A missing or unreadable list stays null, and Initialize then leaves the
						// shared list untouched.
						this.SerializedProps.StoredValueList = (ValueList)Utils.DeserializeProperty(entry, typeof(ValueList), null);						
						break;

					default:
						break;
				}
			}
		}

		#endregion // Constructors

		#region Constants

		/// <summary>
		/// Horizontal default width in pixels; a vertical toolbar falls back to the base default
		/// size instead.
		/// </summary>
		internal static readonly int HorizontalDefaultWidth = 100;

		/// <summary>
		/// Width in pixels reserved for the drop-down arrow and added to the horizontal width of
		/// the tool.
		/// </summary>
		internal static readonly int ArrowWidth = 12;

		#endregion // Constants

		#region Properties

		#region Public Properties

		#region DefaultSize

		/// <summary>
		/// The default size of the tool
		/// </summary>
		[Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Size DefaultSize
		{
			get 
			{
				// On a vertical toolbar the tool uses the base size and not the wider combo width.
				if (this.OwningToolbar != null && this.OwningToolbar.IsVertical)
					return base.DefaultSize;

				return new Size( ComboBoxTool.HorizontalDefaultWidth, ToolBase.DefaultHeight );
			}
		}

		#endregion // DefaultSize

		#region DropDownStyle
        /// <summary>
		/// Returns or sets the value that determines the appearance of the combo box.
        /// </summary>
        [LocalizedDescription("LD_ComboBoxTool_P_DropDownStyle")]
        [LocalizedCategory("LC_Appearance")]

        public DropDownStyle DropDownStyle
		{
            get
            {
                // The style lives in shared state, so every instance of this tool sees the same
                // value.
                return this.ExtraSharedProps.DropDownStyle;
            }
            set
            {
                this.ExtraSharedProps.DropDownStyle = value;
            }
            
        }
		
		/// <summary>
		/// Determines if the DropDownStyle property should be serialized
		/// </summary>
        protected internal bool ShouldSerializeDropDownStyle()
		{
            // Only root tools should serialize the properties
            return (this.IsRootTool) && ( this.DropDownStyle != this.DefaultDropDownStyle );
		}

		/// <summary>
		/// Resets the DropDownStyle to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetDropDownStyle()
		{
			// Goes through the setter, so ValidateKeyChange runs and a change notification is
			// raised only when the style actually differs.
			this.DropDownStyle = DefaultDropDownStyle;		
		}
		#endregion DropDownStyle

		#region SelectedIndex
		/// <summary>
		/// Gets/sets the index of the currently selected item.
		/// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public int SelectedIndex
		{
			get
			{
				// While the editor is editing an instance that shares these props, the editor's
				// own index is the live one, because the value has not been committed yet.
				EditorWithCombo editor = this.Editor as EditorWithCombo;

				if ( editor != null && editor.IsInEditMode )
				{
					ToolBase currentTool = editor.ElementBeingEdited.OwnerContext as ToolBase;

					// Comparing SharedProps rather than the tool itself matches any instance of
					// this tool on any toolbar.
					if ( currentTool != null && currentTool.SharedProps == this.SharedProps )
						return editor.SelectedIndex;
				}

                // Without a value the index is -1. With a value, the list's current selection is
                // the starting hint and GetText updates the index for the given value through the
                // ref argument.
                int index = -1;

                if (null != this.EditValue)
                {
                    index = ((IValueList)this.ExtraSharedProps.ValueList).SelectedItemIndex;
                    ((IValueList)this.ExtraSharedProps.ValueList).GetText(this.EditValue, ref index);
                }

                return index;
			}
			set
			{
				// Setting the index that is already selected does nothing and raises no
				// notification.
				if (value != ((IValueList)this.ExtraSharedProps.ValueList).SelectedItemIndex)
				{
					EditorWithCombo editor = this.Editor as EditorWithCombo;

					if ( editor != null && editor.IsInEditMode )
					{
						ToolBase currentTool = editor.ElementBeingEdited.OwnerContext as ToolBase;

						if ( currentTool != null && currentTool.SharedProps == this.SharedProps )
						{
							// During editing only the editor changes; EditValue is committed
							// later, when editing ends.
							editor.SelectedIndex = value;
							this.NotifyPropChange(PropertyIds.SelectedIndex);
							return;
						}
					}

					// Any negative index clears the value; otherwise the list supplies the value
					// stored at that index.
					if (value < 0)
						this.EditValue = null;
					else
						this.EditValue = ((IValueList)this.ExtraSharedProps.ValueList).GetValue(value);

					this.NotifyPropChange(PropertyIds.SelectedIndex);
				}
			}
		}
		/// <summary>
		/// Resets the SelectedIndex to a value of -1.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetSelectedIndex()
		{
			this.SelectedIndex = -1;
		}
		#endregion SelectedIndex

		#region SelectedItem
		/// <summary>
		/// Returns the ValueListItem that is currently selected in the list. A null reference (Nothing in Visual Basic) is returned if nothing is selected.
		/// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object SelectedItem
		{
			get
			{
				// Checks the upper bound because SelectedIndex can point past the end of the item
				// collection.
				if ( this.SelectedIndex == -1 )
					return null;

				if (this.SelectedIndex < this.ValueList.ValueListItems.Count)
					return this.ValueList.ValueListItems[this.SelectedIndex];
				else
					return null;
			}
		}
		#endregion SelectedItem

		#region Value
		/// <summary>
		/// Returns or sets the current value of the tool.
		/// </summary>		
		/// <remarks>
		/// <p class="body">The value of a ComboBoxTool can be any object that is not a ValueListItem.</p>
		/// </remarks>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object Value
		{
			get
			{
                return this.ExtraSharedProps.Value;
			}
			set
			{
                // Compares references, so an equal value that is boxed again still counts as a
                // change and raises ToolValueChanged.
                if (this.ExtraSharedProps.Value != value)
                {
                    this.ExtraSharedProps.Value = value;
                    // When not in edit mode, synchronize the displayed text with the selected item.
                    // 
                    if ( ! this.IsInEditMode )
                    {    
					TextBoxTool ct = this;

					// Always true, because ct refers to this tool.
					if (ct != null)
					{
						// SelectedItem is worked out from the value that was just stored. When it
						// is not a ValueListItem the text is left unchanged.
						ValueListItem item = this.SelectedItem as ValueListItem;

						if (item != null)
						{
							if (item.DisplayText != null)
								ct.SetText(item.DisplayText);
							else
								ct.SetText(Utils.ConvertToString(item.DataValue, true));
						}
					}
                    }

                    // The value is shared, so the elements of every instance are dirtied to redraw
                    // the new text.
                    if (null != this.SharedProps)
                    {
                        foreach (ToolBase toolInstance in this.SharedProps.ToolInstances)
                        {
                            UIElement element = toolInstance.UIElement;

                            if (element != null)
                                element.DirtyChildElements();
                        }
                    }
                }
			}
		}
		#endregion Value

        #region ValueList

        /// <summary>
        /// Returns or sets the ValueList that determines that items displayed in the list of the tool.
        /// </summary>
        [LocalizedDescription("LD_ComboBoxTool_P_ValueList")]
        [LocalizedCategory("LC_Data")]

        public virtual ValueList ValueList
        {
            get
            {
                return this.ExtraSharedProps.ValueList;
            }
            set
            {

                // Setting null drops the list. The getter then builds a new empty list the next
                // time it is read.
                this.ExtraSharedProps.ValueList = value;
            }
        }

        /// <summary>
        /// Indicates if the ValueList property should be serialized
        /// </summary>
        protected bool ShouldSerializeValueList()
        {
            // Only root tools should serialize the properties
            return (this.IsRootTool) && this.ExtraSharedProps.ShouldSerializeValueList();
        }

        /// <summary>
        /// Resets the ValueList to its default value.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetValueList()
        {
            this.ValueList = null;
        }

		#endregion ValueList

		#endregion // Public Properties

		#region Internal/Private Properties

		/// <summary>
		/// Gets a value indicating whether valueList items' should be cloned when initializing from an existing tool
		/// </summary>
		protected internal virtual bool CloneValueListItems
		{
			// Derived tools can return false so that InitializeFrom copies the list settings but
			// not its items.
			get { return true; }
		}

		/// <summary>
		/// Returns the default value for the <see cref="DropDownStyle"/> property.
		/// </summary>
		protected internal virtual DropDownStyle DefaultDropDownStyle
		{
			get { return DropDownStyle.DropDownList; }
		}

		/// <summary>
		/// The <see cref="EmbeddableEditorBase"/> object responsible for the editing and displaying of this tool.
		/// </summary>
		protected internal override EmbeddableEditorBase Editor
		{
			get
			{
				UltraToolbarsManager tm = this.ToolbarsManager;

				if (tm == null)
					return null;

				// While merged into an MDI parent, the parent manager's editor is used so that one
				// editor serves both managers.
				if (tm.MdiParentManager != null && tm.IsMdiMerged)
					return tm.MdiParentManager.ComboEditor;
				else
					return tm.ComboEditor;
			}
		}

		/// <summary>
		/// Returns or sets the value displayed in tool's UI element. EditValue of ComboBoxTool is the Value of the ComboBoxTool.
		/// </summary>
		protected internal override object EditValue
		{
			get { return this.Value; }
			set { this.Value = value; }
		}

		private ComboBoxTool.ComboBoxToolState SerializedProps
		{
			get
			{
				// Created on first use, only while deserializing; it owns the style and list until
				// Initialize moves them.
				if ( null == this.serializedProps )
					this.serializedProps = new ComboBoxToolState( this  );

				return this.serializedProps; 
			}
		}

		#endregion // Internal/Private Properties

		#endregion // Properties 

		#region Methods

		#region Public Methods

		#region Reset
	
		/// <summary>
		/// Resets appearance and behavior to be based on ToolbarsManagers settings rather than the tool's.
		/// </summary>
		public override void Reset()
		{
			// Only the root tool owns the shared style and list; resetting them from a derived
			// instance would change every instance.
			if ( this.IsRootTool )
			{
				this.ResetDropDownStyle();
				this.ResetValueList();
			}

			// resets the appearance & text
			base.Reset();
		}
		#endregion Reset

		#endregion // Public Methods 

		#region Protected/Internal Methods

		#region GetToolbarUIElement

		/// <summary>
		/// For toolbar tools, returns a ui element that will represent the tool on a toolbar.
		/// </summary>
		/// <param name="tool">The tool instance that will be associated with the returned element.</param>
		/// <param name="parentElement">Will become the parent element of the returned element, and therefore be the owning context of it.</param>
		/// <param name="previousElement">If this is not null and is of the correct UI element type, then the element should be reused. This is typically used to preserve the element that has capture.</param>
		/// <param name="drawAsActive">Indicates if the tool should be drawn as active</param>
		/// <param name="drawAsPressed">Indicates if the tool should be drawn as pressed</param>
		/// <returns>The UI element representing the tool.</returns>
		protected override UIElement GetToolbarUIElement( ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed )
		{
			UltraToolbar toolbar = this.OwningToolbar;

			// Toolbar elements can only be built for a tool that sits on a toolbar.
			if ( toolbar == null )
				throw new InvalidOperationException( ResourceStrings.GetString("LE_V2_Exception_1") );

			ComboBoxToolUIElement element = null;

			// The exact type is compared, so a subclass element is never reused. Reusing the
			// element keeps any mouse capture it holds.
			if ( previousElement != null &&
				 previousElement.GetType() == typeof( ComboBoxToolUIElement ) )
				element = previousElement as ComboBoxToolUIElement;

			// An element under a different parent cannot be reused, because the parent becomes its
			// owning context.
			if ( element == null || element.Parent != parentElement )
				element = new ComboBoxToolUIElement( parentElement, tool );
			else
				element.SetTool( tool );

			return element;
		}

        /// <summary>
        /// Returns the type of the UIElement used to draw this instance of the tool
        /// </summary>
        protected internal override System.Type GetToolbarUIElementType()
        {
            return typeof(ComboBoxToolUIElement);
        }


		/// <summary>
		/// Calculates the size of the tool if it were fully drawn. 
		/// </summary>
		/// <returns>The logical size of the tool</returns>
		protected internal override Size CalculateLogicalSizeOfToolInstance()
		{
			// Vertical tools use the size they need without the arrow, matching MinimumSize.
			if ( this.IsVertical )
			{
				return this.CalculateRequiredSize();
			} 

			Size size = base.CalculateLogicalSizeOfToolInstance();

			// Worked example: a base width of 88 becomes 100 once the 12-pixel arrow is added.
			size.Width += ComboBoxTool.ArrowWidth;

			return size;
		}
		#endregion GetToolbarUIElement

		#region Clone
		/// <summary>
		/// Returns a configuered instance of the tool.
		/// </summary>
		/// <param name="cloneNewInstance">Used when UltraToolbarsManager is in merge mode. Indicates that the Control Container Tool should clone another instance of the tool to its MdiParentManager.</param>
		/// <returns>A configuered instance of the tool</returns>
		protected internal override ToolBase Clone( bool cloneNewInstance )
		{
			// Only the key goes through the constructor; every other setting comes from
			// InitializeFrom.
			ComboBoxTool instance = new ComboBoxTool( this.Key );
			instance.InitializeFrom( this, cloneNewInstance );
			return instance;
		}
		#endregion Clone

		#region GetObjectData
		/// <summary>
		/// Populates a serialization info with the data neccesary to serialize the object
		/// </summary>
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData( info, context );
			
			// Writes only the entries that the deserializing constructor reads back, and only for
			// root tools with non-default values.
			if (this.ShouldSerializeDropDownStyle())
				Utils.SerializeProperty( info, "DropDownStyle", this.DropDownStyle );

			if (this.ShouldSerializeValueList())
				Utils.SerializeProperty( info, "ValueList", this.ValueList );	
		}
		#endregion GetObjectData

		#region Initialize		
		
		/// <summary>
		/// Called to allow the tool to initialize its members when it is being added to a tools collection.
		/// </summary>
		/// <param name="parentCollection">The parent collection that the tool is being added to</param>
		protected internal override void Initialize( ToolsCollectionBase parentCollection )
		{
			base.Initialize( parentCollection );

			// Runs once after deserialization. The shared state can only be reached once the tool
			// belongs to a collection, which is why this waits for Initialize.
			if ( this.serializedProps != null )
			{
                    this.ExtraSharedProps.StoredDropDownStyle = this.serializedProps.StoredDropDownStyle;

					if (null != this.serializedProps.StoredValueList)
					{
						this.ExtraSharedProps.StoredValueList = this.serializedProps.StoredValueList;
						// The list was created outside the ValueList getter, so it has not yet
						// been hooked up to change notifications.
						this.ExtraSharedProps.StoredValueList.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}    

				// Cleared so that a later Initialize cannot copy stale values over the live
				// settings.
				this.serializedProps = null;
			}
		}
		#endregion Initialize	
		
		#region InitializeFrom
		/// <summary>
		/// Initializes this instance of the tool with the origional tool.
		/// </summary>
		/// <param name="sourceTool">The tool instance</param>
		/// <param name="cloneNewInstance">When in merge mode the ControlContainer tool needs to clone those properties that have yet to be set.</param>
		protected internal override void InitializeFrom( ToolBase sourceTool, bool cloneNewInstance )
		{
			base.InitializeFrom( sourceTool, cloneNewInstance );

			// A merge-mode clone skips all of this; the shared combo settings are copied only for
			// an ordinary clone.
			if (!cloneNewInstance)
			{
				ComboBoxTool sourceCombo = sourceTool as ComboBoxTool;

                // Assigns the stored fields directly, so no ValidateKeyChange, notification or
                // ToolValueChanged event is raised during the copy.
                this.ExtraSharedProps.StoredDropDownStyle = sourceCombo.ExtraSharedProps.DropDownStyle;
                this.ExtraSharedProps.StoredValue = sourceCombo.ExtraSharedProps.StoredValue;

                // The appearance is cloned, so later edits to the copy's appearance do not touch
                // the source.
                this.ExtraSharedProps.ValueList.Appearance            = (AppearanceBase)sourceCombo.ValueList.Appearance.Clone();
                this.ExtraSharedProps.ValueList.DisplayStyle          = sourceCombo.ValueList.DisplayStyle;
				this.ExtraSharedProps.ValueList.DrawMode = sourceCombo.ValueList.DrawMode;
                this.ExtraSharedProps.ValueList.DropDownListAlignment = sourceCombo.ValueList.DropDownListAlignment;
                this.ExtraSharedProps.ValueList.DropDownListWidth     = sourceCombo.ValueList.DropDownListWidth;
                this.ExtraSharedProps.ValueList.MaxDropDownItems      = sourceCombo.ValueList.MaxDropDownItems;
                this.ExtraSharedProps.ValueList.SortStyle             = sourceCombo.ValueList.SortStyle;

                // Items are appended to whatever the list already holds; duplicates are not
                // checked for.
                if (this.CloneValueListItems)
                {
                    foreach (ValueListItem valueListItem in ((ComboBoxTool)sourceTool).ExtraSharedProps.ValueList.ValueListItems)
                    {
                        // Data values that implement ICloneable are cloned. Other values are
                        // shared by reference with the source item.
                        ICloneable iclo = valueListItem.DataValue as ICloneable;

                        if (null != iclo)
                            this.ExtraSharedProps.ValueList.ValueListItems.Add(iclo.Clone(), valueListItem.DisplayText);
                        else
                            this.ExtraSharedProps.ValueList.ValueListItems.Add(valueListItem.DataValue, valueListItem.DisplayText);
                    }
                }
			}
		}
		#endregion InitializeFrom

		#endregion // Protected/Internal Methods

        #region MinimumSize

        /// <summary>
        /// The minimum size of the tool (not valid when tool is ControlContainerTool and control passed in to constructor)
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override Size MinimumSize
        {
            get
            {
                Size minSz = base.MinimumSize;

				// The dropdown button is a horizontal measurement, so it is not added when the tool is vertical.
				//
				if (!this.IsVertical)
                    minSz.Width += ComboBoxTool.ArrowWidth;

                return minSz;
            }
        }

        #endregion MinimumSize

        #region OnSubObjectPropChanged

        /// <summary>
        /// Called when a property of a sub object has changed.
        /// </summary>
        /// <param name="propChange">Structure that identifies what source object changed, the Id of the property (or event) that triggered the notification, as well as optional param args.</param>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            // Text changes from this tool are matched against the list; changes from the stored
            // list are passed on as ValueList changes; everything else goes to the base.
            if (propChange.Source == this)
            {

                if (propChange.PropId is PropertyIds)
                {
                    switch ((PropertyIds)propChange.PropId)
                    {
                        case PropertyIds.Text:

                            // While editing, the match is written to the editor and not committed,
                            // and the return skips the element refresh.
                            if (this.Editor != null && this.Editor.IsInEditMode)
                            {
                                string text = this.Text;

                                if (this.ValueList != null)
                                {
                                    IValueList vl = this.ValueList;
                                    // The current list selection is the starting hint for the text
                                    // lookup.
                                    int index = this.ValueList.SelectedIndex;
                                    object valuelistItem = vl.GetValue(text, ref index);
                                    if (null != valuelistItem)
                                        this.Editor.Value = valuelistItem;
                                    else if (this.DropDownStyle == DropDownStyle.DropDown)
                                        this.Editor.Value = text;
                                   
                                }
                                else
                                    this.Editor.Value = text;

                                return;
                            }
                            else
                            {
                                string text = this.Text;

                                if (this.ValueList != null)
                                {
                                    IValueList vl = this.ValueList;
                                    int index = this.ValueList.SelectedIndex;
                                    object valuelistItem = vl.GetValue(text, ref index);
                                    if (null != valuelistItem)
                                    {
                                        // Stored directly, so setting the value this way does not
                                        // raise ToolValueChanged.
                                        if (this.ExtraSharedProps != null)
                                            this.ExtraSharedProps.StoredValue = valuelistItem;
                                    }
                                    else if (this.DropDownStyle == DropDownStyle.DropDown)
                                    {
                                        // No list item matches, so the typed text itself is
                                        // stored as the value.
                                        if (this.ExtraSharedProps != null)
                                            this.ExtraSharedProps.StoredValue = text;
                                    }
                                    else
                                    {
                                        if (this.ExtraSharedProps != null)
                                            this.ExtraSharedProps.StoredValue = null;
                                    }
                                }
                            }

                            if (null != this.SharedProps)
                            {
                                foreach (ToolBase toolInstance in this.SharedProps.ToolInstances)
                                {
                                    UIElement element = toolInstance.UIElement;

                                    if (element != null)
                                        element.DirtyChildElements();
                                }
                            }
                            return;
                    }
                }
            }
            else if ( propChange.Source == this.ExtraSharedProps.StoredValueList )
            {
                // Passes the original change along so listeners can see which list property
                // changed.
                this.NotifyPropChange(PropertyIds.ValueList, propChange);
            }
            else
                base.OnSubObjectPropChanged(propChange);
        }

        #endregion OnSubObjectPropChanged

		#region ExtraSharedPropsCount

        /// <summary>
        /// Number of extra shared properties
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        protected override int ExtraSharedPropsCount
		{
			// Reserves one more shared-props slot after those used by the base class; the slot
			// index is the base count.
			get { return base.ExtraSharedPropsCount + 1; }
		}

		#endregion  ExtraSharedPropsCount
		
		#region ExtraSharedProps

		private ComboBoxToolState ExtraSharedProps
		{
			get
			{
				// The slot is filled on first access, so the getter never returns null.
				if (null == this.GetExtraSharedProps(base.ExtraSharedPropsCount))
				{
					ComboBoxToolState props = new ComboBoxTool.ComboBoxToolState( this );
					this.SetExtraSharedProps(props, base.ExtraSharedPropsCount);
				}

				return (ComboBoxTool.ComboBoxToolState)this.GetExtraSharedProps(base.ExtraSharedPropsCount);
			}
		}

		#endregion ExtraSharedProps

		#region ComboBoxToolConverter

		/// <summary>
		/// Custom <see cref="TypeConverter"/> for <see cref="ComboBoxTool"/> class. 
		/// </summary>
		public class ComboBoxToolConverter : ExpandableObjectConverter 
		{
			/// <summary>
			/// Overrides ExpandableObjectConverter.CanConvertTo
			/// </summary>
			/// <param name="context">Context information.</param>
			/// <param name="destinationType">Type being converted to</param>
			/// <returns>Boolean value indicating the CanConvertTo outcome.</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) 
			{
			
				// Always return true if we are converting to an InstanceDescriptor.
				//
				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
					return true;

				// Just call the base version otherwise.
				//
				return base.CanConvertTo(context, destinationType);
			}

			/// <summary>
			/// Overrides ExpandableObjectConverter.ConvertTo
			/// </summary>
			/// <param name="context">Context information.</param>
			/// <param name="culture">Culture</param>
			/// <param name="value">Object being converted</param>
			/// <param name="destinationType">Type being converted to</param>
			/// <returns>Object converted to the destination type</returns>
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType) 
			{
				// If we are converting to an InstanceDescriptor then build one out of the Value.
				//
				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) ) 
				{
					// Get the constructor that takes the key of the tool.
					//
					System.Reflection.ConstructorInfo ci = typeof(ComboBoxTool).GetConstructor(new Type[] { typeof(string) });

					// Type cast the value to a ComboBoxTool.
					//
					ComboBoxTool comboBoxTool = (ComboBoxTool)value;

					// The final false marks the descriptor as incomplete, so the designer
					// serializes the remaining properties itself after construction.
					return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ci, new object[] { comboBoxTool.Key }, false);
				}
              
				// Let the base Converter handle any other conversion.
				//
				return base.ConvertTo(context, culture, value, destinationType);
			}
		}

		#endregion ComboBoxToolConverter

		#region ComboBoxToolState

		/// <summary>
		/// Shared state common to all instances of one tool. Stored* fields are written directly by
		/// deserialization, Initialize and InitializeFrom, which skips validation and events.
		/// </summary>
		private class ComboBoxToolState : SubObjectBase
		{
			internal DropDownStyle				StoredDropDownStyle;
			private  ComboBoxTool				owningTool    = null;
			internal ValueList					StoredValueList = null;
			internal object						StoredValue		= null;

			internal ComboBoxToolState( ComboBoxTool owningTool  )
			{
				this.owningTool = owningTool;
				// Reads a virtual member from the owner, so a derived tool's default is applied
				// from construction onward.
				this.StoredDropDownStyle = owningTool.DefaultDropDownStyle;
			}

			internal DropDownStyle DropDownStyle
			{
				get { return this.StoredDropDownStyle; }
				set
				{
					if( value != this.StoredDropDownStyle )
					{
						// Validated before the range check, so ValidateKeyChange runs even for a
						// value that is then rejected.
						this.owningTool.ValidateKeyChange();

						// Enum values cast from integers outside the defined members are rejected.
						if ( !Enum.IsDefined( typeof( DropDownStyle ), value )  )
							throw new InvalidEnumArgumentException( ResourceStrings.GetString("LE_V2_Exception_2") );

						this.StoredDropDownStyle = value;

						this.owningTool.NotifyPropertyChanged( PropertyIds.DropDownStyle );
					}
				}
			}
			
			internal ValueList ValueList
			{
				get
				{
					if (null == this.StoredValueList)
					{
						this.StoredValueList = new ValueList();
						// A newly built list is hooked to the owner's handler so that edits to its
						// items propagate.
						this.StoredValueList.SubObjectPropChanged += this.owningTool.GetSubObjectPropChangeHandler();
					}

					// Associate the appearance collection in the ValueList
					// with that of the UltraToolbarsManager
					if (this.StoredValueList.Appearances == null && this.owningTool.ToolbarsManager != null)
						this.StoredValueList.InitAppearances(this.owningTool.ToolbarsManager.Appearances);

					return this.StoredValueList;
				}
				set
				{
					if (value != this.StoredValueList)
					{
						this.owningTool.ValidateKeyChange();

						// A list assigned here is not hooked up to change notifications, unlike
						// one the getter creates.
						this.StoredValueList = value;
						this.owningTool.NotifyPropertyChanged( PropertyIds.ValueList );
					}
				}
			}
			
			internal object Value
			{
				get
				{
					return this.StoredValue;
				}
				set
				{
					// Compares references; an equal value that is not the same object still counts
					// as a change.
					if (value != this.StoredValue)
					{
						this.owningTool.ValidateKeyChange();

						this.StoredValue = value;

						// No event is raised while the tool has no manager.
						if (null != this.owningTool.ToolbarsManager)
							this.owningTool.ToolbarsManager.RaiseToolbarEvent(ToolbarEventIds.ToolValueChanged, new ToolEventArgs(this.owningTool));
					}
				}
			}

			/// <summary>
			/// Indicates whether the value list instance has been created and should be serialized
			/// </summary>
			/// <returns></returns>
			internal bool ShouldSerializeValueList()
			{
				// True once the getter has created the list, even if it is empty.
				return this.StoredValueList != null;
			}
		}

		#endregion ComboBoxToolState

		#endregion // Nested Classes 
	}
}
