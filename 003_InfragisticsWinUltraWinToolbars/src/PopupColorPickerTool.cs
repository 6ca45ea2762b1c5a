namespace Infragistics.Win.UltraWinToolbars
{
	#region Using directives
	
	using System;
    using System.Text;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;
    using System.ComponentModel.Design;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Reflection;
    using System.Windows.Forms;
	using Infragistics.Shared;
	using System.Runtime.Serialization;
	using Infragistics.Shared.Serialization;

	#endregion //Using directives

	/// <summary>
	/// A popup color picker tool displays a control that allows the user to pick a color.
	/// </summary>
    [Serializable]
    [TypeConverter(typeof(PopupColorPickerTool.PopupColorPickerToolConverter))]
    public class PopupColorPickerTool : PopupControlContainerToolBase, ISerializable
	{
		#region Private Member Variables

        private CustomColorBox				colorBox				= null;
        private ColorSharedProps			serializedProps			= null;

		#endregion Private Member Variables

		#region Constructor

		/// <summary>
		/// Initializes a new <see cref="PopupColorPickerTool"/> instance.
		/// </summary>
		/// <param name="key">The unique key of the tool.</param>
		public PopupColorPickerTool( string key )
			: base( key )
		{
		}

		/// <summary> 
		/// Initializes a new <see cref="PopupColorPickerTool"/> instance from serialized data.
		/// Since this class implements <b>ISerializable</b>, this constructor is required.
		/// </summary>
		/// <param name="info">A SerializationInfo object containing the serialized object data.</param>
		/// <param name="context">The StreamingContext for the serialized object.</param>
		protected PopupColorPickerTool( SerializationInfo info, StreamingContext context ) 
			: base( info, context )
		{
			foreach ( SerializationEntry entry in info )
			{ 
				switch ( entry.Name )
				{
					case "SelectedColor":
						// Values read here go to a holder of their own, as the tool's shared props
						// are not yet set up during deserialization; Initialize copies them
						// across.
						this.SerializedProps.SelectedColorValue = (Color)Utils.DeserializeProperty( entry, typeof( Color ), this.SerializedProps.SelectedColorValue );
						break;
					case "ReplaceableColor":
						this.SerializedProps.ReplaceableColorValue = (Color)Utils.DeserializeProperty( entry, typeof( Color ), this.SerializedProps.ReplaceableColorValue );
						break;
				} 
			}

		} // PopupColorPickerTool

		#endregion Constructor

		#region ISerializable Implementation

		/// <summary>
		/// Explicit ISerializable implementation that forwards to the protected override, so the
		/// serializer reaches the full chain of GetObjectData calls.
		/// </summary>
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.GetObjectData( info, context );
		} // ISerializable.GetObjectData

		#endregion // ISerializable Implementation

        #region ReplaceableColor

        /// <summary>
        /// Gets/Sets the replace color.
        /// </summary>
        [LocalizedDescription("LD_PopupColorPickerTool_P_ReplaceableColor")]
        [LocalizedCategory("LC_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color ReplaceableColor
        {
            get
			{
                return this.ExtraSharedProps.ReplaceableColor;
            }
            set
			{
				this.ExtraSharedProps.ReplaceableColor = value;
            }
        }

		/// <summary> 
		/// Used by the control serialization system
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeReplaceableColor( )
		{
			// Magenta is the default replaceable colour, so it is written only when changed and
			// only by the root tool.
			return this.IsRootTool && this.ReplaceableColor != Color.Magenta;
		} // ShouldSerializeReplaceableColor
		
		/// <summary>
		/// Used to reset properties to their default values
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void ResetReplaceableColor( )
		{
			this.ReplaceableColor = Color.Magenta;
		} // ResetReplaceableColor

        #endregion // ReplaceableColor

        #region SelectedColor

		/// <summary>
		/// Gets/Sets the selected color.
		/// </summary>
		[LocalizedDescription("LD_PopupColorPickerTool_P_SelectedColor")]
		[LocalizedCategory("LC_Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Color SelectedColor
		{
			get { return this.ExtraSharedProps.SelectedColor; }
			set 
			{ 
				if (this.ExtraSharedProps.SelectedColor != value )
				{
                    this.ExtraSharedProps.SelectedColor = value;

					// Copies are refreshed and the event is raised only after the manager has
					// finished initializing, so loading a saved value raises no ToolValueChanged.
					if ( null != this.ToolbarsManager && this.ToolbarsManager.Initialized )
					{
						foreach ( PopupColorPickerTool tool in this.SharedProps.ToolInstances )
						{
							// Every instance, the root tool among them, has its own colour box,
							// redrawn from the shared value.
							tool.RefreshColorBox( );
						}

						this.ToolbarsManager.RaiseToolbarEvent( ToolbarEventIds.ToolValueChanged, new ToolEventArgs( this ) );
					}
				}
			}
		}

		/// <summary>
		/// Used by the control serialization system
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeSelectedColor( )
		{
			// Color.Empty is the default selected colour, so it is written only when a colour has
			// been picked and only by the root tool.
			return this.IsRootTool && this.SelectedColor != Color.Empty;
		} // ShouldSerializeSelectedColor
		
		/// <summary>
		/// Used to reset properties to their default values
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetSelectedColor( )
		{
			this.SelectedColor = Color.Empty;
		} // ResetSelectedColor

		#endregion // SelectedColor

        #region Control

		/// <summary>
        /// A read-only property that returns a <see cref="CustomColorBox"/>.
		/// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override System.Windows.Forms.Control Control
        {
            get
            {
                // The colour box is created on first read and only once a toolbars manager exists,
                // since RefreshColorBox reads the manager's style; before that the property
                // returns null.
                if ( this.colorBox == null && this.ToolbarsManager != null)
                {
                    this.colorBox = new CustomColorBox( );
                    this.colorBox.ColorChanged			+= new EventHandler( this.OnColorBoxColorChanged );
                    this.colorBox.Disposed				+= new EventHandler( this.OnColorBoxDisposed );
                    this.colorBox.BeforeShowMoreColorsDialog	+= new CancelEventHandler( this.OnColorBox_BeforeShowMoreColorsDialog );
				
					this.RefreshColorBox( );
				}

                return this.colorBox;
            }
            set
            {
                // The colour box is fixed for this tool, so assigning another control always
                // throws.
                throw new NotSupportedException( ResourceStrings.GetString( "LE_V2_Exception_35" ) );
            }
        }

		/// <summary>
		/// Updates the color box from the selected color and the toolbar style.
		/// </summary>
        internal void RefreshColorBox()
		{
			if ( null != this.colorBox )
			{
				// Assigning the box colour may raise ColorChanged, which writes SelectedColor
				// back; the value is unchanged, so the SelectedColor setter does nothing further.
				this.colorBox.Color = this.SelectedColor;

				if ( this.ToolbarsManager.Style == ToolbarStyle.Office2000 )
					this.colorBox.DisplayStyle = CustomColorBoxDisplayStyle.Office2000Menu;
				else
					this.colorBox.DisplayStyle = CustomColorBoxDisplayStyle.Standard;
			}
		} // RefreshColorBox

        #endregion // Control

        #region DefaultImage

        /// <summary>
        /// A read-only property that returns the default image for this tool.
        /// </summary>
        protected internal override Image DefaultImage
        {
            get
			{
                if (this.ToolbarsManager == null)
                    return null;

                return this.ToolbarsManager.GetPopupColorPickerImage();
            }
        }

        #endregion // DefaultImage

		#region GetObjectData
		
		/// <summary>
		/// Populates a specified SerializationInfo instance with the data needed to serialize the target object.
		/// </summary>
		/// <param name="info">The <see cref="SerializationInfo"/> object.</param>
		/// <param name="context">The destination context of the serialization.</param>
		protected override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData( info, context );

			if ( this.ShouldSerializeReplaceableColor( ) )
				Utils.SerializeProperty( info, "ReplaceableColor", this.ReplaceableColor );
			if ( this.ShouldSerializeSelectedColor( ) )
				Utils.SerializeProperty( info, "SelectedColor", this.SelectedColor );
		} 

		#endregion // GetObjectData

		#region Initialize

		/// <summary>
		/// Internal method called by the UltraToolbarsManager to initialize the tool.
		/// </summary>
		/// <param name="parentCollection">The collection that contains this tool.</param>
		protected internal override void Initialize( ToolsCollectionBase parentCollection )
		{
			base.Initialize( parentCollection );

			// Apply the deserialized values.
			//
			if ( null != this.serializedProps )
			{
				// The stored colours are written to the fields directly, so restoring them raises
				// no property-change notification and skips ValidateKeyChange.
				ExtraSharedProps.ReplaceableColorValue	= serializedProps.ReplaceableColorValue;
				ExtraSharedProps.SelectedColorValue		= serializedProps.SelectedColorValue;
                // The temporary holder is dropped once applied, so a later Initialize does not
                // overwrite changes made since.
                this.serializedProps = null;
			}
		} // Initialize

        #endregion Initialize

		#region InitializeFrom

		/// <summary>
		/// Initializes the tool from another tool.
		/// </summary>
		/// <param name="sourceTool">The tool to copy from.</param>
		/// <param name="cloneNewInstance">True if a new instance is being cloned.</param>
		protected internal override void InitializeFrom( ToolBase sourceTool, bool cloneNewInstance )
		{
			base.InitializeFrom( sourceTool, cloneNewInstance );

			// When cloneNewInstance is true, the base class clones the property value holder.
			//
			if ( ! cloneNewInstance )
			{
                // For a non-new clone the colours are copied by value from the source's shared
                // props; a new instance gets them from the base class's copy of the holder.
                ExtraSharedProps.SelectedColorValue = ( (PopupColorPickerTool)sourceTool ).ExtraSharedProps.SelectedColor;
                ExtraSharedProps.ReplaceableColorValue = ( (PopupColorPickerTool)sourceTool ).ExtraSharedProps.ReplaceableColor;
			}
		} // InitializeFrom

		#endregion // InitializeFrom

		#region Clone

		/// <summary>
		/// Clones the tool.
		/// </summary>
		/// <param name="cloneNewInstance">True if a new instance is being cloned.</param>
		/// <returns>The new tool.</returns>
		protected internal override ToolBase Clone( bool cloneNewInstance )
		{
			PopupColorPickerTool newTool = new PopupColorPickerTool( this.Key );
			// The clone is built with the same key so it can share the key-based props of the
			// source.
			newTool.InitializeFrom( this, cloneNewInstance );

			return newTool;
		}

		#endregion // Clone
    
		#region ColorBoxEvents

        /// <summary>
		/// Called when the <see cref="P:CustomColorBox.Color">Color property</see> of the CustomColorBox has changed.
        /// </summary>
		/// <param name="sender">owner of the event</param>
		/// <param name="e">Arguments for this event.</param>
        private void OnColorBoxColorChanged( object sender, System.EventArgs e )
        {
            // Close the popup through the popup manager so that it gets closed regardless of
            // how focus was moved into the control container.
            //
            this.ToolbarsManager.PopupManager.Close( );

            this.SelectedColor = this.colorBox.Color;
        }

        private void OnColorBox_BeforeShowMoreColorsDialog( object sender, CancelEventArgs e )
        {
            // The popup is closed before the more-colours dialog opens.
            this.ToolbarsManager.PopupManager.Close( );
        }

        private void OnColorBoxDisposed( object sender, System.EventArgs e )
        {
            // The box is detached when it is disposed elsewhere, so the next read of Control
            // builds a new one.
            if ( colorBox != null )
            {
                colorBox.Disposed -= new EventHandler( OnColorBoxDisposed );
                colorBox.ColorChanged -= new EventHandler( OnColorBoxColorChanged );
                colorBox.BeforeShowMoreColorsDialog	-= new CancelEventHandler( OnColorBox_BeforeShowMoreColorsDialog );
                colorBox = null;
            }
        }

        #endregion ColorBoxEvents

		#region OnDispose

		/// <summary>
		/// Called when the tool is being disposed.
		/// </summary>
		protected override void OnDispose( )
		{
			if ( null != this.colorBox )
            {
                // Handlers are removed before disposing, so OnColorBoxDisposed does not run during
                // this disposal.
                this.colorBox.Disposed -= new EventHandler( this.OnColorBoxDisposed );
                this.colorBox.ColorChanged -= new EventHandler( this.OnColorBoxColorChanged );

                this.colorBox.Dispose( );
                this.colorBox = null;
            }

            // The shared props belong to all copies of the tool and are disposed only with the
            // root tool.
            if ( this.IsRootTool )
			    this.ExtraSharedProps.Dispose();

			base.OnDispose( );	
		} // OnDispose

		#endregion // OnDispose

		#region SerializedProps
		
		private ColorSharedProps SerializedProps
		{
			get
			{
				if ( null == this.serializedProps ) 
					this.serializedProps = new ColorSharedProps( this );

				return this.serializedProps;
			}
		} // SerializedProps

		#endregion // SerializedProps

		#region PopupColorPickerToolConverter
		
		/// <summary>
		/// Converter class for the controls properties.
		/// </summary>
		public class PopupColorPickerToolConverter : ExpandableObjectConverter
		{
			#region CanConvertTo

			/// <summary>
			/// Returns whether the converter can convert the specified object to a string.
			/// </summary>
			/// <param name="context">A format context</param>
			/// <param name="destinationType">The Type of object to convert to. </param>
			/// <returns>True if the control can be converted to a string.</returns>
			public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
			{
				if ( destinationType == typeof( InstanceDescriptor ) )
					return true;

				return base.CanConvertTo( context, destinationType );
			} // CanConvertTo	

			#endregion // CanConvertTo

			#region ConvertTo

			/// <summary>
			/// Converts the provided value to a string.
			/// </summary>
			/// <param name="context">A format context.</param>
			/// <param name="culture">The CultureInfo into which value is being converted </param>
			/// <param name="value">The source value to convert</param>
			/// <param name="destinationType">The Type of object to convert to. </param>
			/// <returns>The converted string.</returns>
			public override object ConvertTo( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType ) 
			{
				if ( destinationType == typeof( InstanceDescriptor ) )
				{
					ConstructorInfo constructorInfo = typeof( PopupColorPickerTool ).GetConstructor( new Type[] { typeof( string ) } );
					PopupColorPickerTool newInstance = value as PopupColorPickerTool;
					// The designer recreates the tool through the public string constructor,
					// passing only the key; other properties are set separately.
					return new InstanceDescriptor( constructorInfo, new object[] { newInstance.Key }, false );
				}

				return base.ConvertTo( context, culture, value, destinationType );
			} // ConvertTo

			#endregion // ConvertTo

		} // PopupColorPickerToolConverter

		#endregion // PopupColorPickerToolConverter

        #region Reset

        /// <summary>
        /// Resets the Color property
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            this.ResetSelectedColor( );
        }

        #endregion // Reset

		#region ToolWithContainedControl

		/// <summary>
        /// Returns this tool when its control is currently hosted; otherwise null.
		/// </summary>
		protected internal override ToolBase ToolWithContainedControl
		{
			get
			{
				// Reading Control can fail or return null when there is no toolbars manager, and
				// either case is treated as "not hosted".
				try
				{
					// A control with a parent is currently placed in some host, and this tool is
					// reported as the one holding it.
					if ( null != this.Control.Parent )
						return this;
				}
				catch 
				{ 
				}

				return null;
			}
		} // ToolWithContainedControl

		#endregion // ToolWithContainedControl
    
		#region ExtraSharedProps, ExtraSharedPropsCount

		#region ExtraSharedPropsCount

        /// <summary>
        /// Returns the # of ExtraShared Props for this Tool
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        protected override int ExtraSharedPropsCount
        {
            get { return base.ExtraSharedPropsCount + 1; }
        }
		
		#endregion // ExtraSharedPropsCount

		private ColorSharedProps ExtraSharedProps
		{
			get
			{
				// The colour props use the slot just after those of the base classes, the slot
				// reserved by ExtraSharedPropsCount.
				if (null == this.GetExtraSharedProps( base.ExtraSharedPropsCount))
                {
                    ColorSharedProps propHolder = new ColorSharedProps( this );
                    this.SetExtraSharedProps(propHolder, base.ExtraSharedPropsCount);
                }

            return (ColorSharedProps)this.GetExtraSharedProps(base.ExtraSharedPropsCount);
			}
		}
		
		#endregion // ExtraSharedProps, ExtraSharedPropsCount

    #region ColorSharedProps Class

        private class ColorSharedProps : Infragistics.Shared.SubObjectBase
        {
            #region Private Vars

            private PopupColorPickerTool owningTool = null;
		
            internal Color SelectedColorValue = Color.Empty;
            /// <summary>
            /// Magenta is the default replaceable colour and must match the default used by
            /// ShouldSerializeReplaceableColor and ResetReplaceableColor.
            /// </summary>
            internal Color ReplaceableColorValue = Color.Magenta;

            #endregion Private Vars

            #region Constructor
            	
            /// <summary>
            /// Initializes a new <see cref="ColorSharedProps"/> instance.
            /// </summary>
            /// <param name="owningTool">The tool to which this extra object belongs to.</param>
            internal ColorSharedProps( PopupColorPickerTool owningTool )
            {
                this.owningTool = owningTool;
            }
            
            #endregion // Constructor

            #region Properties

            #region ReplaceableColor

            internal Color ReplaceableColor
            {
                get
                {
                    return this.ReplaceableColorValue;
                }
                set
                {
                    if ( this.ReplaceableColorValue != value )
                    {
						// The key check runs before the value changes, so if it throws the colour
						// stays as it was.
						this.owningTool.ValidateKeyChange( );

                        this.ReplaceableColorValue = value;
                        this.owningTool.NotifyPropertyChanged( PropertyIds.ReplaceableColor );
                    }
                }
            }

            #endregion // ReplaceableColor

            #region SelectedColor

            internal Color SelectedColor
            {
                get
                {
                    return this.SelectedColorValue;
                }
                set
                {
                    if ( this.SelectedColorValue != value )
                    {
						this.owningTool.ValidateKeyChange( );

                        this.SelectedColorValue = value;
                        this.owningTool.NotifyPropertyChanged( PropertyIds.SelectedColor );
                    }
                }
            }

            #endregion // SelectedColor

            #endregion // Properties
        }
        #endregion // ColorSharedProps Class
	}
}
