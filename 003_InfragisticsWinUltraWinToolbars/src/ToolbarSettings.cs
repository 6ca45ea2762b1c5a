namespace Infragistics.Win.UltraWinToolbars
{
	#region Using Directives
	using System;
	using System.Security.Permissions;
	using System.Runtime.Serialization;
	using System.Collections;
	using System.ComponentModel;

	using Infragistics.Win;
	using Infragistics.Shared;
	using Infragistics.Shared.Serialization;

	#endregion  //Using Directives		
    
	/// <summary>
	/// Specifies the settings for the Toolbar tool. 	
	/// </summary>
    /// <p class="body">Note that this class implements <see cref="System.Runtime.Serialization.ISerializable"/>
    /// which means that only properties that have been initialized (i.e. they have a value other than their 
    /// default) will be serialized.That means that if you don't change a default property value then that property 
    /// will not be saved in the layout. If you want to change the default serialization behavior, you will 
    /// need to inherit from <see cref="SettingsBase"/>, implment <see cref="System.Runtime.Serialization.ISerializable"/>, 
    /// and override the <see cref="SettingsBase.GetObjectData"/> method. In the overridden method, you could call the 
    /// <see cref="SettingsBase.ShouldSerialize"/> for each property and then control serialization as desired.</p> 
    /// <seealso cref="SettingsBase"/>
    /// <seealso cref="System.Runtime.Serialization.ISerializable"/>
    /// <seealso cref="SettingsBase.ShouldSerialize"/>
    /// <seealso cref="ToolbarTool.Settings"/>
	[ TypeConverter(typeof(ExpandableObjectConverter)) ]
	[ Serializable() ]
	public class ToolbarSettings : SettingsBase, ISerializable
	{			
        #region Private members

		/// <summary>
		/// This stays null until the property is first read or set, or until a restore supplies it.
		/// </summary>
		private AppearanceHolder dockedAppearance = null;
		private AppearanceHolder floatingAppearance = null; 
		private DefaultableBoolean allowCustomize = DefaultableBoolean.Default;
		private DefaultableBoolean allowDockTop = DefaultableBoolean.Default;
		private DefaultableBoolean allowDockBottom = DefaultableBoolean.Default;
		private DefaultableBoolean allowDockLeft = DefaultableBoolean.Default;
		private DefaultableBoolean allowDockRight = DefaultableBoolean.Default;
		private DefaultableBoolean allowFloating = DefaultableBoolean.Default;
		private DefaultableBoolean allowHiding = DefaultableBoolean.Default;
		private UIElementBorderStyle borderStyleDocked = UIElementBorderStyle.Default;	
		private DefaultableBoolean fillEntireRow = DefaultableBoolean.Default;	
		private GrabHandleStyle grabHandleStyle = GrabHandleStyle.Default;
		/// <summary>
		/// -1 marks the padding as unset. Zero is a real value and is saved.
		/// </summary>
		private int paddingTop = -1;
		private int paddingBottom = -1;
		private int paddingLeft = -1;
		private int paddingRight = -1;
        /// <summary>
        /// Unlike the other enum settings, the default here is Left and not a Default member.
        /// </summary>
        private TextPlacement captionPlacement = TextPlacement.Left;
        /// <summary>
        /// -1 marks the tool spacing as unset.
        /// </summary>
        private int toolSpacing = -1;

        #endregion  //Private Members

        #region Constructor
		/// <summary>
		/// The owner is passed to the base class. Instances are created only within this assembly
		/// or by deserialization.
		/// </summary>
		internal ToolbarSettings(object owner) : base(owner)
		{								
		}  
        #endregion  //Constructor

        #region Serialization

        #region Constructor
		/// <summary>
		/// ISerializable constructor
        /// </summary>		
        protected ToolbarSettings(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            
            // Pre-construct the Hashtable that we use to hold the deserialized objects.
            if (SerializationTables.enumCache == null)
            {
                // Initialize the deserialization ordinals hashtable by using the list
                // of serialized objects acquired in GetObjectData.
                Hashtable h = new Hashtable(38, 0.5f);
                
                h.Add(PropertyIds.AllowCustomize.ToString(), (int)PropertyIds.AllowCustomize);
                h.Add(PropertyIds.AllowDockTop.ToString(), (int)PropertyIds.AllowDockTop);
                h.Add(PropertyIds.AllowDockBottom.ToString(), (int)PropertyIds.AllowDockBottom);
                h.Add(PropertyIds.AllowDockLeft.ToString(), (int)PropertyIds.AllowDockLeft);
                h.Add(PropertyIds.AllowDockRight.ToString(), (int)PropertyIds.AllowDockRight);
                h.Add(PropertyIds.AllowFloating.ToString(), (int)PropertyIds.AllowFloating);
                h.Add(PropertyIds.AllowHiding.ToString(), (int)PropertyIds.AllowHiding);                
                h.Add(PropertyIds.BorderStyleDocked.ToString(), (int)PropertyIds.BorderStyleDocked);
                h.Add(PropertyIds.DockedAppearance.ToString(), (int)PropertyIds.DockedAppearance);
                h.Add(PropertyIds.FillEntireRow.ToString(), (int)PropertyIds.FillEntireRow);
                h.Add(PropertyIds.FloatingAppearance.ToString(), (int)PropertyIds.FloatingAppearance);
                h.Add(PropertyIds.GrabHandleStyle.ToString(), (int)PropertyIds.GrabHandleStyle);
                h.Add(PropertyIds.PaddingTop.ToString(), (int)PropertyIds.PaddingTop);
				h.Add(PropertyIds.PaddingBottom.ToString(), (int)PropertyIds.PaddingBottom);
				h.Add(PropertyIds.PaddingLeft.ToString(), (int)PropertyIds.PaddingLeft);
				h.Add(PropertyIds.PaddingRight.ToString(), (int)PropertyIds.PaddingRight);					
                // Tag is never written in GetObjectData; the base class writes it. It is listed
                // here so the loop below can route it to DeserializeTag instead of skipping it.
                h.Add(PropertyIds.Tag.ToString(), (int)PropertyIds.Tag);
                h.Add(PropertyIds.CaptionPlacement.ToString(), (int)PropertyIds.CaptionPlacement);
                h.Add(PropertyIds.ToolSpacing.ToString(), (int)PropertyIds.ToolSpacing);

                // The table is static and built only once, by the first restore, then shared by
                // every later one. Its keys are the enum member names, the same strings
                // GetObjectData writes, so renaming a PropertyIds member stops saved layouts from
                // restoring that property.
                SerializationTables.enumCache = h;
            }

			// Every field is set back to the same value as its declaration. An entry missing from
			// the stream then leaves the property at its default, which is what GetObjectData
			// relies on when it writes only non-default values.
			this.dockedAppearance			= null;
			this.floatingAppearance			= null;
			this.allowCustomize				= DefaultableBoolean.Default;
			this.allowDockTop				= DefaultableBoolean.Default;
			this.allowDockBottom			= DefaultableBoolean.Default;
			this.allowDockLeft				= DefaultableBoolean.Default;
			this.allowDockRight				= DefaultableBoolean.Default;
			this.allowFloating				= DefaultableBoolean.Default;
			this.allowHiding				= DefaultableBoolean.Default;
			this.borderStyleDocked			= UIElementBorderStyle.Default;
			this.fillEntireRow				= DefaultableBoolean.Default;
			this.grabHandleStyle			= GrabHandleStyle.Default;
			this.paddingTop					= -1;
			this.paddingBottom				= -1;
			this.paddingLeft				= -1;
			this.paddingRight				= -1;
            // CaptionPlacement defaults to Left, not a Default member. This value must stay equal
            // to the field initializer, ShouldSerializeCaptionPlacement and ResetCaptionPlacement,
            // or a stored Left would be read back wrongly.
            this.captionPlacement           = TextPlacement.Left;
            this.toolSpacing                = -1;

            // Step through the serialized entries, restoring the stored properties.
            SerializationInfoEnumerator infoEnum = info.GetEnumerator();

            // Entries may come in any order. Each one is matched by name, not by position.
            while (infoEnum.MoveNext())
            {
                SerializationEntry entry = infoEnum.Current;

                // Get the next property.
                string name = entry.Name;                

                // A name not in the table, or a null name, gives a null ordinal and the entry is
                // skipped. Entries are handled in stream order, so if a name appears twice the
                // last one wins.
                object ordinal = name != null ? SerializationTables.enumCache[name] : null;
                if (ordinal == null)
                    continue;
                
                // The table stores boxed ints, so this unboxes to int before switching on the
                // PropertyIds values.
                switch ((int)ordinal)
                {
                    case (int)PropertyIds.AllowCustomize:
                        // The field's current value, which is the default set above, is passed as
                        // the fallback for an entry that cannot be converted.
                        this.allowCustomize = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.allowCustomize);
                        break;
                    case (int)PropertyIds.AllowDockTop:
                        this.allowDockTop = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.allowDockTop);
                        break;
                    case (int)PropertyIds.AllowDockBottom:
                        this.allowDockBottom = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.allowDockBottom);
                        break;
                    case (int)PropertyIds.AllowDockLeft:
                        this.allowDockLeft = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.allowDockLeft);
                        break;
                    case (int)PropertyIds.AllowDockRight:
                        this.allowDockRight = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.allowDockRight);
                        break;
                    case (int)PropertyIds.AllowFloating:
                        this.allowFloating = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.allowFloating);
                        break;
                    case (int)PropertyIds.AllowHiding:
                        this.allowHiding = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.allowHiding);
                        break;
                    case (int)PropertyIds.BorderStyleDocked:
                        this.borderStyleDocked = (UIElementBorderStyle)Utils.DeserializeProperty(entry, typeof(UIElementBorderStyle), this.borderStyleDocked);
                        break;
                    case (int)PropertyIds.DockedAppearance:
						// The holder is restored with null as the fallback and without a
						// SubObjectPropChanged handler. Initialize attaches the handler and the
						// manager's appearance collection once an owner is known.
						this.dockedAppearance = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);						
						break;
                    case (int)PropertyIds.FillEntireRow:
                        this.fillEntireRow = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.fillEntireRow);
                        break;
                    case (int)PropertyIds.FloatingAppearance:
						// Like the docked appearance, this holder gets its change handler and
						// collection only in Initialize.
						this.floatingAppearance = (AppearanceHolder)Utils.DeserializeProperty(entry, typeof(AppearanceHolder), null);						
						break;
                    case (int)PropertyIds.GrabHandleStyle:
                        this.grabHandleStyle = (GrabHandleStyle)Utils.DeserializeProperty(entry, typeof(GrabHandleStyle), this.grabHandleStyle);
                        break;
                    case (int)PropertyIds.PaddingTop:
                        this.paddingTop = (int)Utils.DeserializeProperty(entry, typeof(int), this.paddingTop);
                        break;
                    case (int)PropertyIds.PaddingBottom:
                        this.paddingBottom = (int)Utils.DeserializeProperty(entry, typeof(int), this.paddingBottom);
                        break;
                    case (int)PropertyIds.PaddingLeft:
                        this.paddingLeft = (int)Utils.DeserializeProperty(entry, typeof(int), this.paddingLeft);
                        break;
                    case (int)PropertyIds.PaddingRight:
                        this.paddingRight = (int)Utils.DeserializeProperty(entry, typeof(int), this.paddingRight);
                        break;
                    // Tag is restored by the base class helper because the base class also writes
                    // it.
                    case (int)PropertyIds.Tag:
                        this.DeserializeTag(entry);
                        break;
                    case (int)PropertyIds.CaptionPlacement:
                        this.captionPlacement = (TextPlacement)Utils.DeserializeProperty(entry, typeof(TextPlacement), this.captionPlacement);
                        break;
                    case (int)PropertyIds.ToolSpacing:
                        this.toolSpacing = (int)Utils.DeserializeProperty(entry, typeof(int), this.toolSpacing);
                        break;
                }				            
            }            
        }

        #endregion  //Constructor

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The base class writes its own entries first, including Tag. The entries below are
            // added to the same SerializationInfo, so their names must not clash with the base
            // class names.
            base.GetObjectData(info, context);
            
            // Each property is written only when it differs from its default. An absent entry is
            // read back as the default, so a property at its default costs nothing in the stream.
            if (this.ShouldSerializeAllowCustomize())        
                Utils.SerializeProperty(info, PropertyIds.AllowCustomize.ToString(), this.allowCustomize);            
            if (this.ShouldSerializeAllowDockTop())                    
                Utils.SerializeProperty(info, PropertyIds.AllowDockTop.ToString(), this.allowDockTop);            
            if (this.ShouldSerializeAllowDockBottom())
                Utils.SerializeProperty(info, PropertyIds.AllowDockBottom.ToString(), this.allowDockBottom);            
            if (this.ShouldSerializeAllowDockLeft())
                Utils.SerializeProperty(info, PropertyIds.AllowDockLeft.ToString(), this.allowDockLeft);            
            if (this.ShouldSerializeAllowDockRight())
                Utils.SerializeProperty(info, PropertyIds.AllowDockRight.ToString(), this.allowDockRight);            
            if (this.ShouldSerializeAllowFloating())
                Utils.SerializeProperty(info, PropertyIds.AllowFloating.ToString(), this.allowFloating);            
            if (this.ShouldSerializeAllowHiding())                    
                Utils.SerializeProperty(info, PropertyIds.AllowHiding.ToString(), this.allowHiding);            
            if (this.ShouldSerializeBorderStyleDocked())            
                Utils.SerializeProperty(info, PropertyIds.BorderStyleDocked.ToString(), this.borderStyleDocked);            
            // The docked appearance is written only when a holder exists, has an appearance, and
            // the holder itself reports something to save.
            if (this.ShouldSerializeDockedAppearance())            
                Utils.SerializeProperty(info, PropertyIds.DockedAppearance.ToString(), this.dockedAppearance);            
            if (this.ShouldSerializeFillEntireRow())
                Utils.SerializeProperty(info, PropertyIds.FillEntireRow.ToString(), this.fillEntireRow);            
            if (this.ShouldSerializeFloatingAppearance())            
                Utils.SerializeProperty(info, PropertyIds.FloatingAppearance.ToString(), this.floatingAppearance);                      
            if (this.ShouldSerializeGrabHandleStyle())            
                Utils.SerializeProperty(info, PropertyIds.GrabHandleStyle.ToString(), this.grabHandleStyle);            
            if (this.ShouldSerializePaddingTop())            
                Utils.SerializeProperty(info, PropertyIds.PaddingTop.ToString(), this.paddingTop);            
            if (this.ShouldSerializePaddingBottom())            
                Utils.SerializeProperty(info, PropertyIds.PaddingBottom.ToString(), this.paddingBottom);            
            if (this.ShouldSerializePaddingLeft())            
                Utils.SerializeProperty(info, PropertyIds.PaddingLeft.ToString(), this.paddingLeft);            
            if (this.ShouldSerializePaddingRight())            
                Utils.SerializeProperty(info, PropertyIds.PaddingRight.ToString(), this.paddingRight);
            if (this.ShouldSerializeCaptionPlacement())
                Utils.SerializeProperty(info, PropertyIds.CaptionPlacement.ToString(), this.captionPlacement);
            if (this.ShouldSerializeToolSpacing())
                Utils.SerializeProperty(info, PropertyIds.ToolSpacing.ToString(), this.toolSpacing);
        }     
        #endregion  //Serialization

        #region Public Methods

        #region AllowCustomize
        /// <summary>
        /// Provides a means of overriding the <see cref="ToolbarsManager.AllowCustomize"/> property for the individual toolbar.
        /// </summary>        
        /// <remarks>
        /// <p class="body">The applicable values for this property are the members of the <b>Infragistics.Win.DefaultableBoolean</b> enumeration, where 
        /// Default and False disallow customization and True allows it.This value overrides the <see cref="ToolbarsManager.AllowCustomize"/> 
        /// property value for the associated Toolbar. The initial property value is <b>Inherit</b>, which indicates that the 
        /// value of the <see cref="ToolbarsManager.AllowCustomize"/> property will be used together with the 
        /// <see cref="ToolbarsManager.BarBroadcastingSettings"/> property to determine whether customization for any of the Toolbar is allowed.</p> 
        /// </remarks>   
        /// <seealso cref="ToolbarsManager.AllowCustomize"/>     
        /// <seealso cref="ToolbarsManager.BarBroadcastingSettings"/>
        [ LocalizedCategory("LC_Appearance") ]
        [ LocalizedDescription("LD_ToolbarSettings_P_AllowCustomize") ]
		public DefaultableBoolean AllowCustomize
		{
			get
			{					
				return this.allowCustomize;
			}
			set
			{	 
				// Assigning the current value does nothing: no verification runs and no
				// notification is raised.
				if (value != this.allowCustomize)
				{ 
					// Verification comes before the assignment, so if it rejects the change the
					// field keeps its old value and nothing is notified.
					this.VerifyNotSharedSettings();

					this.allowCustomize = value;
					
					this.NotifyPropChange( PropertyIds.AllowCustomize );
				}
			}
		}   
		
		/// <summary>
		/// Determines whether to persist the value of the <see cref="AllowCustomize"/> property.
		/// </summary>
		/// <returns>TRUE if <see cref="AllowCustomize"/> is initialized, false otherwise</returns>
        protected bool ShouldSerializeAllowCustomize()
		{
			// Default means unset and is not written. True and False are both written, so an
			// explicit False survives a save and restore.
			return (Infragistics.Win.DefaultableBoolean.Default		!= this.allowCustomize);
		}

        /// <summary>
        /// Resets the allowCustomize property to its default state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetAllowCustomize() { this.AllowCustomize = DefaultableBoolean.Default; }

        #endregion  //AllowCustomize
		
		#region AllowDockTop
		/// <summary>
		/// Provides a means of overriding the <see cref="ToolbarsManager.AllowDockTop"/> property for the individual toolbar.
		/// </summary>        
        /// <remarks>
        /// <p class="body">The applicable values for this property are the members of the <b>Infragistics.Win.DefaultableBoolean</b> enumeration, where 
        /// Default and False disallow docking the Toolbar at the top of the manager's <see cref="ToolbarsManager.DockWithinContainer"/>,
        /// and True allows it.This value overrides the <see cref="ToolbarsManager.AllowDockTop"/> 
        /// property value for the associated Toolbar, if customization is allowed via the <see cref="AllowCustomize"/> property.</p>
        /// </remarks>
        /// <seealso cref="ToolbarsManager.DockWithinContainer"/>
        /// <seealso cref="ToolbarsManager.AllowDockTop"/>
        /// <seealso cref="AllowCustomize"/>
        [ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_ToolbarSettings_P_AllowDockTop") ]
		public DefaultableBoolean AllowDockTop
		{
			get
			{					
				return this.allowDockTop;
			}
			set
			{	 
				// Assigning the same value is ignored without verification or notification.
				if (value != this.allowDockTop)
				{ 
					// Verification runs before the field changes, so a rejected set leaves the
					// field as it was.
					this.VerifyNotSharedSettings();

					this.allowDockTop = value;
															
					this.NotifyPropChange( PropertyIds.AllowDockTop );
				}
			}
		}   
		
		/// <summary>
		/// Determines whether to persist the value of the <see cref="AllowDockTop"/> property.
		/// </summary>
		/// <returns>TRUE if <see cref="AllowDockTop"/> is initialized, false otherwise</returns>
        protected bool ShouldSerializeAllowDockTop()
		{
			return (Infragistics.Win.DefaultableBoolean.Default		!= this.allowDockTop);
		}

        /// <summary>
        /// Resets the AllowDockTop property to its default state.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public void ResetAllowDockTop() { this.AllowDockTop = DefaultableBoolean.Default; }

        #endregion  //AllowDockTop
		
		#region AllowDockBottom
		/// <summary>
		/// Provides a means of overriding the <see cref="ToolbarsManager.AllowDockBottom"/> property for the individual toolbar.
		/// </summary>     
        /// <remarks>
        /// <p class="body">The applicable values for this property are the members of the <b>Infragistics.Win.DefaultableBoolean</b> enumeration, where 
        /// Default and False disallow docking the Toolbar at the bottom of the manager's <see cref="ToolbarsManager.DockWithinContainer"/>,
        /// and True allows it.This value overrides the <see cref="ToolbarsManager.AllowDockBottom"/> 
        /// property value for the associated Toolbar, if customization is allowed via the <see cref="AllowCustomize"/> property.</p>
        /// </remarks>
        /// <seealso cref="ToolbarsManager.DockWithinContainer"/>
        /// <seealso cref="ToolbarsManager.AllowDockBottom"/>
        /// <seealso cref="AllowCustomize"/>
        [ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_ToolbarSettings_P_AllowDockBottom") ]
		public DefaultableBoolean AllowDockBottom
		{
			get
			{					
				return this.allowDockBottom;
			}
			set
			{	 
				// Assigning the same value does nothing.
				if (value != this.allowDockBottom)
				{ 
					this.VerifyNotSharedSettings();

					this.allowDockBottom = value;
															
					this.NotifyPropChange( PropertyIds.AllowDockBottom );
				}
			}
		}  
		
		/// <summary>
		/// Determines whether to persist the value of the <see cref="AllowDockBottom"/> property.
		/// </summary>
		/// <returns>TRUE if <see cref="AllowDockBottom"/> is initialized, false otherwise</returns>
        protected bool ShouldSerializeAllowDockBottom()
		{
			return (Infragistics.Win.DefaultableBoolean.Default		!= this.allowDockBottom);
		}

        /// <summary>
        /// Resets the AllowDockBottom property to its default state.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public void ResetAllowDockBottom() { this.AllowDockBottom = DefaultableBoolean.Default; }

        #endregion  //AllowDockBottom
		
		#region AllowDockLeft
		/// <summary>
		/// Provides a means of overriding the <see cref="ToolbarsManager.AllowDockLeft"/> property for the individual toolbar.
		/// </summary> 
        /// <remarks>
        /// <p class="body">The applicable values for this property are the members of the <b>Infragistics.Win.DefaultableBoolean</b> enumeration, where 
        /// Default and False disallow docking the Toolbar at the left of the manager's <see cref="ToolbarsManager.DockWithinContainer"/>,
        /// and True allows it.This value overrides the <see cref="ToolbarsManager.AllowDockLeft"/> 
        /// property value for the associated Toolbar, if customization is allowed via the <see cref="AllowCustomize"/> property.</p>
        /// </remarks>
        /// <seealso cref="ToolbarsManager.DockWithinContainer"/>
        /// <seealso cref="ToolbarsManager.AllowDockLeft"/>
        /// <seealso cref="AllowCustomize"/>
        [ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_ToolbarSettings_P_AllowDockLeft") ]
		public DefaultableBoolean AllowDockLeft
		{
			get
			{					
				return this.allowDockLeft;
			}
			set
			{	 
				// Assigning the same value does nothing.
				if (value != this.allowDockLeft)
				{ 
					this.VerifyNotSharedSettings();

					this.allowDockLeft = value;
															
					this.NotifyPropChange( PropertyIds.AllowDockLeft );
				}
			}
		}  
		
		/// <summary>
		/// Determines whether to persist the value of the <see cref="AllowDockLeft"/> property.
		/// </summary>
		/// <returns>TRUE if <see cref="AllowDockLeft"/> is initialized, false otherwise</returns>
        protected bool ShouldSerializeAllowDockLeft()
		{
			return (Infragistics.Win.DefaultableBoolean.Default		!= this.allowDockLeft);
		}

        /// <summary>
        /// Resets the AllowDockLeft property to its default state.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public void ResetAllowDockLeft() { this.AllowDockLeft = DefaultableBoolean.Default; }

        #endregion  //AllowDockLeft
		
		#region AllowDockRight
		/// <summary>
		/// Provides a means of overriding the <see cref="ToolbarsManager.AllowDockRight"/> property for the individual toolbar.
		/// </summary> 
        /// <remarks>
        /// <p class="body">The applicable values for this property are the members of the <b>Infragistics.Win.DefaultableBoolean</b> enumeration, where 
        /// Default and False disallow docking the Toolbar at the right of the manager's <see cref="ToolbarsManager.DockWithinContainer"/>,
        /// and True allows it.This value overrides the <see cref="ToolbarsManager.AllowDockRight"/> 
        /// property value for the associated Toolbar, if customization is allowed via the <see cref="AllowCustomize"/> property.</p>
        /// </remarks>
        /// <seealso cref="ToolbarsManager.DockWithinContainer"/>
        /// <seealso cref="ToolbarsManager.AllowDockRight"/>
        /// <seealso cref="AllowCustomize"/>
		[ LocalizedCategory("LC_Appearance") ]
        [ LocalizedDescription("LD_ToolbarSettings_P_AllowDockRight") ]
		public DefaultableBoolean AllowDockRight
		{
			get
			{					
				return this.allowDockRight;
			}
			set
			{	 
				// Assigning the same value does nothing.
				if (value != this.allowDockRight)
				{ 
					this.VerifyNotSharedSettings();

					this.allowDockRight = value;
															
					this.NotifyPropChange( PropertyIds.AllowDockRight );
				}
			}
		}  
		
		/// <summary>
		/// Determines whether to persist the value of the <see cref="AllowDockRight"/> property.
		/// </summary>
		/// <returns>TRUE if <see cref="AllowDockRight"/> is initialized, false otherwise</returns>
        protected bool ShouldSerializeAllowDockRight()
		{
			return (Infragistics.Win.DefaultableBoolean.Default		!= this.allowDockRight);
		}

        /// <summary>
        /// Resets the AllowDockRight property to its default state.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public void ResetAllowDockRight() { this.AllowDockRight = DefaultableBoolean.Default; }

        #endregion  //AllowDockRight
		
		#region AllowFloating
		/// <summary>
		/// Provides a means of overriding the <see cref="ToolbarsManager.AllowFloating"/> property for the individual toolbar.
		/// </summary>        
        /// <remarks>
        /// <p class="body">The applicable values for this property are the members of the <b>Infragistics.Win.DefaultableBoolean</b> enumeration, where 
        /// Default and False disallow floating the Toolbar and True allows it.This value overrides the <see cref="ToolbarsManager.AllowFloating"/> 
        /// property value for the associated Toolbar, if customization is allowed via the <see cref="AllowCustomize"/> property.</p>
        /// </remarks>
        /// <seealso cref="ToolbarsManager.AllowFloating"/>
        /// <seealso cref="AllowCustomize"/>
		[ LocalizedCategory("LC_Appearance") ]
        [ LocalizedDescription("LD_ToolbarSettings_P_AllowFloating") ]
		public DefaultableBoolean AllowFloating
		{
			get
			{					
				return this.allowFloating;
			}
			set
			{	 
				// Assigning the same value does nothing.
				if (value != this.allowFloating)
				{ 
					this.VerifyNotSharedSettings();

					this.allowFloating = value;
															
					this.NotifyPropChange( PropertyIds.AllowFloating );
				}
			}
		}   
		
		/// <summary>
		/// Determines whether to persist the value of the <see cref="AllowFloating"/> property.
		/// </summary>
		/// <returns>TRUE if <see cref="AllowFloating"/> is initialized, false otherwise</returns>
        protected bool ShouldSerializeAllowFloating()
		{
			return (Infragistics.Win.DefaultableBoolean.Default		!= this.allowFloating);
		}

        /// <summary>
        /// Resets the AllowFloating property to its default state.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public void ResetAllowFloating() { this.AllowFloating = DefaultableBoolean.Default; }

        #endregion  //AllowFloating
		
		#region AllowHiding
		/// <summary>
		/// Provides a means of overriding the <see cref="ToolbarsManager.AllowHiding"/> property for the individual toolbar.
		/// </summary>        
        /// <remarks>
        /// <p class="body">The applicable values for this property are the members of the <b>Infragistics.Win.DefaultableBoolean</b> enumeration, where 
        /// Default and False disallow hiding the Toolbar and True allows it.This value overrides the <see cref="ToolbarsManager.AllowHiding"/> 
        /// property value for the associated Toolbar, if customization is allowed via the <see cref="AllowCustomize"/> property.</p>
        /// </remarks>
        /// <seealso cref="ToolbarsManager.AllowHiding"/>
        /// <seealso cref="AllowCustomize"/>
		[ LocalizedCategory("LC_Appearance") ]
        [ LocalizedDescription("LD_ToolbarSettings_P_AllowHiding") ]
		public DefaultableBoolean AllowHiding
		{
			get
			{					
				return this.allowHiding;
			}
			set
			{	 
				// Assigning the same value does nothing.
				if (value != this.allowHiding)
				{ 
					this.VerifyNotSharedSettings();

					this.allowHiding = value;
															
					this.NotifyPropChange( PropertyIds.AllowHiding );
				}
			}
		}   
		
		/// <summary>
		/// Determines whether to persist the value of the <see cref="AllowHiding"/> property.
		/// </summary>
		/// <returns>TRUE if <see cref="AllowHiding"/> is initialized, false otherwise</returns>
        protected bool ShouldSerializeAllowHiding()
		{
			return (Infragistics.Win.DefaultableBoolean.Default		!= this.allowHiding);
		}

        /// <summary>
        /// Resets the AllowHiding property to its default state.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public void ResetAllowHiding() { this.AllowHiding = DefaultableBoolean.Default; }

        #endregion  //AllowHiding
		
		#region BorderStyleDocked
		/// <summary>
		/// Specifies the border style for the docked Toolbar.
		/// </summary>		
        /// <remarks>
        /// <p class="body">The applicable values for this property are the members of the <b>Infragistics.Win.UIElementBorderStyle</b> enumeration.</p>
        /// </remarks>
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_ToolbarSettings_P_BorderStyleDocked") ]
		public UIElementBorderStyle BorderStyleDocked
		{
			get
			{					
				return this.borderStyleDocked;
			}
			set
			{	 
				if (value != this.borderStyleDocked)
				{ 
					// The shared-settings check runs before the enum check, so a shared instance
					// fails there even when the value is undefined. An undefined value throws and
					// leaves the field unchanged.
					this.VerifyNotSharedSettings();

					//Verify the enum for client's sake then alt fail if applicable
					//
					if (!Enum.IsDefined(typeof(UIElementBorderStyle), value))
						throw new InvalidEnumArgumentException(ResourceStrings.GetString("LE_V2_Exception_61"));

					this.borderStyleDocked = value;
										
					this.NotifyPropChange( PropertyIds.BorderStyleDocked );
				}
			}
		}   
		
		/// <summary>
		/// Determines whether to persist the value of the <see cref="BorderStyleDocked"/> property.
		/// </summary>
		/// <returns>TRUE if <see cref="BorderStyleDocked"/> is initialized, false otherwise</returns>
        [ EditorBrowsableAttribute(EditorBrowsableState.Never) ]
        protected bool ShouldSerializeBorderStyleDocked()
		{
			// Only UIElementBorderStyle.Default is left out of the stream.
			return (UIElementBorderStyle.Default		!= this.borderStyleDocked);
		}

        /// <summary>
        /// Resets the borderStyleDocked property to its default state.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public void ResetBorderStyleDocked() { this.BorderStyleDocked = UIElementBorderStyle.Default; }

        #endregion  //BorderStyleDocked
		
		#region DockedAppearance
		/// <summary>
		/// Gets or sets the appearance of the Toolbar when it is docked.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property can be used to get or set the appearance of the Toolbar when it is 
		/// docked.For example, you could set the image background for the Toolbar so that when it is 
        /// docked it appears different than when it is not.</p>
        /// </remarks>
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_ToolbarSettings_P_DockedAppearance") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]  
		public AppearanceBase DockedAppearance
		{
			get
			{				
				// Reading the property creates the holder on demand, so a caller can read it and
				// set sub-properties at once. The handler is attached here so those sub-property
				// changes are forwarded. HasDockedAppearance does not create the holder.
				if (null == this.dockedAppearance)
				{
					this.dockedAppearance = new AppearanceHolder( );					
					this.dockedAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
				
				// The collection is assigned again on every access so the holder follows the
				// current manager's appearances. Without a manager the previous collection is
				// kept.
				if (null != this.ToolbarsManager)
					this.dockedAppearance.Collection = this.ToolbarsManager.Appearances;

				return this.dockedAppearance.Appearance;
			}
			set
			{
				// The setter continues when there is no holder or no appearance yet, even if the
				// value matches. The first assignment therefore always runs and raises a
				// notification. Assigning the same appearance again raises nothing.
				if ( null == this.dockedAppearance || 
                     !this.dockedAppearance.HasAppearance ||
					(value != this.dockedAppearance.Appearance))
				{ 
					// This check runs before the holder is created or changed, so a rejected
					// assignment leaves the state as it was.
					this.VerifyNotSharedSettings();

					if ( null == this.dockedAppearance )
					{
						this.dockedAppearance			= new AppearanceHolder();
						this.dockedAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if (null != this.ToolbarsManager)
						this.dockedAppearance.Collection = this.ToolbarsManager.Appearances;

					this.dockedAppearance.Appearance = value;
															
					this.NotifyPropChange( PropertyIds.DockedAppearance );
				}
			}
		}  
         
        /// <summary>
        /// Returns true if the DockedAppearance has been set.
        /// </summary>        
        [ Browsable( false ) ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public bool HasDockedAppearance
        {
            // This checks without allocating a holder, unlike the DockedAppearance getter. Use it
            // in tests so that checking does not create the object.
            get { return this.dockedAppearance != null && this.dockedAppearance.HasAppearance; }
        }

		/// <summary>
		/// Determines whether to persist the value of the <see cref="DockedAppearance"/> property.
		/// </summary>
		/// <returns>TRUE if <see cref="DockedAppearance"/> is initialized, false otherwise</returns>
        protected bool ShouldSerializeDockedAppearance()
		{
            // Both conditions are needed: a holder with no appearance, or one whose holder reports
            // nothing to save, writes no entry.
            return this.HasDockedAppearance && this.dockedAppearance.ShouldSerialize();
		}
  
        /// <summary>
        /// Resets the DockedAppearance to its initial state.
        /// </summary>
        [ EditorBrowsableAttribute(EditorBrowsableState.Never) ]
        public void ResetDockedAppearance() 
        {
            // A notification is raised only when there was something to reset. Resetting an unset
            // appearance is a no-op.
            if ( this.HasDockedAppearance )
            {
                this.dockedAppearance.Reset();
                this.NotifyPropChange( PropertyIds.DockedAppearance );
            }            
         }

        #endregion  //DockedAppearance
		
		#region FillEntireRow
		/// <summary>
		/// Determines whether to expand the position of this Toolbar to fill the entire row in which
		/// this Toolbar is docked.
		/// </summary>        
        /// <remarks>
        /// <p class="body">If True the <see cref="UltraToolbarsDockArea"/> will expand the Toolbar to occupy 
        /// the entire width of the row in which it is docked.</p>
        /// </remarks>
        /// <seealso cref="UltraToolbarsDockArea"/>
        /// <seealso cref="AllowCustomize"/>        
		[ LocalizedCategory("LC_Appearance") ]
        [ LocalizedDescription("LD_ToolbarSettings_P_FillEntireRow") ]
		public DefaultableBoolean FillEntireRow
		{
			get
			{					
				return this.fillEntireRow;
			}
			set
			{	 
				if (value != this.fillEntireRow)
				{ 
					this.VerifyNotSharedSettings();

					this.fillEntireRow = value;
												
					this.NotifyPropChange( PropertyIds.FillEntireRow );
				}
			}
		}  

        /// <summary>
        /// Determines whether to persist the value of the <see cref="FillEntireRow"/> property.
        /// </summary>
        protected bool ShouldSerializeFillEntireRow()
		{
			return (Infragistics.Win.DefaultableBoolean.Default		!= this.fillEntireRow);
		}

        /// <summary>
        /// Resets the FillEntireRow property to its default state.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public void ResetFillEntireRow() { this.FillEntireRow = DefaultableBoolean.Default; }

        #endregion  //FillEntireRow
		
		#region FloatingAppearance
		/// <summary>
		/// Gets or sets the appearance of the Toolbar when it is floating.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property can be used to get or set the appearance of the Toolbar when it is 
		/// floating.For example, you could set the image background for the Toolbar so that when it is 
		/// floating it appears different than when it is not.</p>
		/// </remarks>
		[ LocalizedCategory("LC_Appearance") ]
        [ LocalizedDescription("LD_ToolbarSettings_P_FloatingAppearance") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		public AppearanceBase FloatingAppearance
		{
			get
			{				
				// The floating holder is created on first read, with the same handler wiring as
				// the docked one, so changes to its sub-properties are forwarded.
				if (null == this.floatingAppearance)
				{
					this.floatingAppearance = new AppearanceHolder();					
					this.floatingAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				// The collection is reassigned on every read to follow the current manager.
				// Without a manager the previous collection is kept.
				if (null != this.ToolbarsManager)
					this.floatingAppearance.Collection = this.ToolbarsManager.Appearances;

				return this.floatingAppearance.Appearance;
			}
			set
			{
				// As with DockedAppearance, the first assignment always proceeds and notifies.
				// Assigning the same appearance again is ignored.
				if ( null == this.floatingAppearance ||
					!this.floatingAppearance.HasAppearance ||
					(value != this.floatingAppearance.Appearance))
				{ 
					this.VerifyNotSharedSettings();

					if ( null == this.floatingAppearance )
					{
						this.floatingAppearance			= new AppearanceHolder();
						this.floatingAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}

					if (null != this.ToolbarsManager)
						this.floatingAppearance.Collection = this.ToolbarsManager.Appearances;

					this.floatingAppearance.Appearance = value;
										
					this.NotifyPropChange( PropertyIds.FloatingAppearance );
				}
			}
		}
           
        /// <summary>
        /// Returns true if the FloatingAppearance has been set.
        /// </summary>        
        [ Browsable( false ) ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public bool HasFloatingAppearance
        {
            // This does not create the holder, so it can be used to test state without allocating.
            get { return this.floatingAppearance != null && this.floatingAppearance.HasAppearance; }
        }

		/// <summary>
		/// Determines whether to persist the value of the <see cref="FloatingAppearance"/> property.
		/// </summary>
		/// <returns>TRUE if <see cref="FloatingAppearance"/> is initialized, false otherwise</returns>
        protected bool ShouldSerializeFloatingAppearance()
		{
            // An entry is written only when the holder exists, has an appearance, and the holder
            // reports something to save.
            return this.HasFloatingAppearance && this.floatingAppearance.ShouldSerialize();
		}
  
        /// <summary>
        /// Resets the FloatingAppearance to its initial state.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public void ResetFloatingAppearance() 
        {
            // Resetting when nothing is set neither changes anything nor raises a notification.
            if ( this.HasFloatingAppearance )
            {
                this.floatingAppearance.Reset();
                this.NotifyPropChange( PropertyIds.FloatingAppearance );
            }
        }

        #endregion  //FloatingAppearance

		#region GrabHandleStyle
		/// <summary>
		/// Indicates the style of the GrabHandles to be used for docked Toolbars.
		/// </summary>        
        /// <remarks>
        /// <p class="body">The applicable values for this property are the members of the 
        /// <b>Infragistics.Win.UltraWinToolbars.GrabHandleStyle</b> enumeration.</p>
        /// </remarks>
		[ LocalizedCategory("LC_Appearance") ]
        [ LocalizedDescription("LD_ToolbarSettings_P_GrabHandleStyle") ]
		public GrabHandleStyle GrabHandleStyle
		{
			get
			{					
				return this.grabHandleStyle;
			}
			set
			{	 
				if (value != this.grabHandleStyle)
				{ 
					// The shared-settings check comes first. An undefined GrabHandleStyle then
					// throws before the field is touched.
					this.VerifyNotSharedSettings();

					//Verify the enum for client's sake then alt fail if applicable
					//
					if (!Enum.IsDefined(typeof(GrabHandleStyle), value))
						throw new InvalidEnumArgumentException(ResourceStrings.GetString("LE_V2_Exception_62"));

                    this.grabHandleStyle = value;
		
					this.NotifyPropChange( PropertyIds.GrabHandleStyle );
				}
			}
		}  

		/// <summary>
		/// Determines whether to persist the value of the <see cref="GrabHandleStyle"/> property.
		/// </summary>
		/// <returns>TRUE if <see cref="GrabHandleStyle"/> is initialized, false otherwise</returns>
        protected internal bool ShouldSerializeGrabHandleStyle()
		{
		    // Only GrabHandleStyle.Default is left out of the stream.
		    return ( GrabHandleStyle.Default != this.grabHandleStyle );
		}

        /// <summary>
        /// Resets the grabHandleStyle property to its default state.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public void ResetGrabHandleStyle() { this.GrabHandleStyle = GrabHandleStyle.Default; }

        #endregion  //GrabHandleStyle
		
		#region PaddingTop
		/// <summary>
		/// Specifies the padding to be applied to the top of the toolbar.
		/// </summary>
		/// <remarks>
		/// <p  class="body">Default value, -1, is to use the default padding values. The value applies on all 
        /// Toolbars which don't have their <b>PaddingTop</b> property set.Only values from -1 to 65535 are allowed.</p>
		/// </remarks>
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_ToolbarSettings_P_PaddingTop") ]
		public int PaddingTop
		{
			get
			{					
				return this.paddingTop;
			}
			set
			{	 
				if (value != this.paddingTop)
				{ 
					this.VerifyNotSharedSettings();

					// The value is stored as given. The setter compares only for equality before
					// storing.
					this.paddingTop = value;
											 
					this.NotifyPropChange( PropertyIds.PaddingTop );
				}
			}
		}   
		
		/// <summary>
		/// Determines whether to persist the value of the <see cref="PaddingTop"/> property.
		/// </summary>
		/// <returns>TRUE if <see cref="PaddingTop"/> is initialized, false otherwise</returns>
        protected internal bool ShouldSerializePaddingTop()
		{
			// Only -1 is treated as unset. Zero and all other values, including negatives other
			// than -1, are written.
			return (-1 != this.paddingTop);
		}

        /// <summary>
        /// Resets the paddingTop property to its default state.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public void ResetPaddingTop() { this.PaddingTop = -1; }

        #endregion  //PaddingTop
		
		#region PaddingBottom
		/// <summary>
		/// Specifies the padding to be applied to the bottom of the toolbar.
		/// </summary>
		/// <remarks>
		/// <p  class="body">Default value, -1, is to use the default padding values. The value applies on all 
		/// Toolbars which don't have their <b>PaddingBottom</b> property set.Only values from -1 to 65535 are allowed.</p>
		/// </remarks>
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_ToolbarSettings_P_PaddingBottom") ]
		public int PaddingBottom
		{
			get
			{					
				return this.paddingBottom;
			}
			set
			{	 
				if (value != this.paddingBottom)
				{ 
					this.VerifyNotSharedSettings();

					this.paddingBottom = value;
										 
					this.NotifyPropChange( PropertyIds.PaddingBottom );
				}
			}
		}  

		/// <summary>
		/// Determines whether to persist the value of the <see cref="PaddingBottom"/> property.
		/// </summary>
		/// <returns>TRUE if <see cref="PaddingBottom"/> is initialized, false otherwise</returns>
        protected internal bool ShouldSerializePaddingBottom()
		{
			// Only -1 is left out of the stream. Zero is saved.
			return (-1 != this.paddingBottom);
		}

        /// <summary>
        /// Resets the PaddingBottom property to its default state.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public void ResetPaddingBottom() { this.PaddingBottom = -1; }

        #endregion  //PaddingBottom
		
		#region PaddingLeft
		/// <summary>
		/// Specifies the padding to be applied to the left of the toolbar.
		/// </summary>
		/// <remarks>
		/// <p  class="body">Default value, -1, is to use the default padding values. The value applies on all 
		/// Toolbars which don't have their <b>PaddingLeft</b> property set.Only values from -1 to 65535 are allowed.</p>
		/// </remarks>
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_ToolbarSettings_P_PaddingLeft") ]
		public int PaddingLeft
		{
			get
			{					
				return this.paddingLeft;
			}
			set
			{	 
				if (value != this.paddingLeft)
				{ 
					this.VerifyNotSharedSettings();

					this.paddingLeft = value;
										 
					this.NotifyPropChange( PropertyIds.PaddingLeft );
				}
			}
		}   

		/// <summary>
		/// Determines whether to persist the value of the <see cref="PaddingLeft"/> property.
		/// </summary>
		/// <returns>TRUE if <see cref="PaddingLeft"/> is initialized, false otherwise</returns>
        protected internal bool ShouldSerializePaddingLeft()
		{
			// Only -1 is left out of the stream. Zero is saved.
			return (-1 != this.paddingLeft);
		}

        /// <summary>
        /// Resets the PaddingLeft property to its default state.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public void ResetPaddingLeft() { this.PaddingLeft = -1; }

        #endregion  //PaddingLeft
		
		#region PaddingRight
		/// <summary>
		/// Specifies the padding to be applied to the right of the toolbar.
		/// </summary>
		/// <remarks>
		/// <p  class="body">Default value, -1, is to use the default padding values. The value applies on all 
		/// Toolbars which don't have their <b>PaddingRight</b> property set.Only values from -1 to 65535 are allowed.</p>
		/// </remarks>
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_ToolbarSettings_P_PaddingRight") ]
		public int PaddingRight
		{
			get
			{					
				return this.paddingRight;
			}
			set
			{	 
				if (value != this.paddingRight)
				{ 
					this.VerifyNotSharedSettings();

					this.paddingRight = value;
										 
					this.NotifyPropChange( PropertyIds.PaddingRight );
				}
			}
		}   

		/// <summary>
		/// Determines whether to persist the value of the <see cref="PaddingRight"/> property.
		/// </summary>
		/// <returns>TRUE if <see cref="PaddingRight"/> is initialized, false otherwise</returns>
        protected internal bool ShouldSerializePaddingRight()
		{
			// Only -1 is left out of the stream. Zero is saved.
			return (-1 != this.paddingRight);
		}

        /// <summary>
        /// Resets the PaddingRight property to its default state.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public void ResetPaddingRight() { this.PaddingRight = -1; }

        #endregion  //PaddingRight
		
		#region CaptionPlacement

        /// <summary>
        /// Provides a means of overriding the <see cref="ToolbarsManager.CaptionPlacement"/> property for the individual toolbar.
        /// </summary>        
        /// <remarks>
        /// <p class="body">This property is functionally identical to the <see cref="ToolbarsManager.CaptionPlacement"/>
        /// property, except that it is applied on a per Toolbar basis. Valid values are the members of 
        /// the <b>Infragistics.Win.TextPlacement</b> enumeration.</p>
        /// </remarks>               
		[ LocalizedCategory("LC_Appearance") ]
        [ LocalizedDescription("LD_ToolbarSettings_P_CaptionPlacement") ]
		public TextPlacement CaptionPlacement
		{
			get
			{					
				return this.captionPlacement;
			}
			set
			{	 
				if (value != this.captionPlacement)
				{ 
					// The shared-settings check comes first. An undefined TextPlacement then
					// throws before the field changes.
					this.VerifyNotSharedSettings();

					//Verify the enum for client's sake then alt fail if applicable
					//
					if (!Enum.IsDefined(typeof(TextPlacement), value))
						throw new InvalidEnumArgumentException(ResourceStrings.GetString("LE_V2_Exception_63"));

					this.captionPlacement = value;
					
					this.NotifyPropChange( PropertyIds.CaptionPlacement );
				}
			}
		}  
		
		/// <summary>
		/// Determines whether to persist the value of the <see cref="CaptionPlacement"/> property.
		/// </summary>
		/// <returns>TRUE if <see cref="CaptionPlacement"/> is initialized, false otherwise</returns>
        protected internal bool ShouldSerializeCaptionPlacement()
		{
		    // Left is the default here, so Left is never written, and a stored layout restores
		    // Left when the entry is absent.
		    return ( TextPlacement.Left != this.captionPlacement );
		}

        /// <summary>
        /// Resets the captionPlacement property to its default state.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public void ResetCaptionPlacement() { this.CaptionPlacement = TextPlacement.Left; }


        #endregion  //CaptionPlacement

        #region ToolSpacing


        /// <summary>
        /// Provides a means of overriding the <see cref="ToolbarsManager.ToolSpacing"/> property for the individual toolbar.
        /// </summary>        
        /// <remarks>
        /// <p class="body">This property is functionally identical to the <see cref="ToolbarsManager.ToolSpacing"/>
        /// property, except that it is applied on a per Toolbar basis.</p>
        /// </remarks>               
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_ToolbarSettings_P_ToolSpacing")]
        public int ToolSpacing
        {
            get
            {
                return this.toolSpacing;
            }
            set
            {
                if (value != this.toolSpacing)
                {
					this.VerifyNotSharedSettings();

                    // The value is stored as given, with only the equality check before it.
                    this.toolSpacing = value;

                    this.NotifyPropChange(PropertyIds.ToolSpacing);
                }
            }
        }

        /// <summary>
        /// Determines whether to persist the value of the <see cref="ToolSpacing"/> property.
        /// </summary>
        /// <returns>TRUE if <see cref="ToolSpacing"/> is initialized, false otherwise</returns>
        protected internal bool ShouldSerializeToolSpacing()
        {
            // -1 is the unset marker. Any other value, including 0, is written.
            return (-1 != this.toolSpacing);
        }

        /// <summary>
        /// Resets the toolSpacing property to its default state.
        /// </summary>
        [EditorBrowsableAttribute(EditorBrowsableState.Never)]
        public void ResetToolSpacing() { this.ToolSpacing = -1; }


        #endregion  //ToolSpacing

        /// <summary>
		/// Resets all properties to their defaults
		/// </summary>
		public override void Reset()
		{
			// The base properties are reset first. Each reset below goes through its public
			// setter, so shared-settings verification applies and a notification is raised only
			// for values that actually change.
			base.Reset();

			this.ResetAllowCustomize();
			this.ResetAllowDockBottom();
			this.ResetAllowDockLeft();										
			this.ResetAllowDockRight();					
			this.ResetAllowDockTop();
			this.ResetAllowFloating();
			this.ResetAllowHiding();
			this.ResetBorderStyleDocked();
			// The appearance resets notify only when an appearance was set. The other resets
			// notify only when the value changes.
			this.ResetDockedAppearance();
			this.ResetFillEntireRow();
			this.ResetFloatingAppearance();
			this.ResetGrabHandleStyle();
			this.ResetPaddingBottom();
			this.ResetPaddingLeft();
			this.ResetPaddingRight();
			this.ResetPaddingTop();
            // CaptionPlacement resets to Left, matching the field initializer and the value
            // restored by deserialization.
            this.ResetCaptionPlacement();            
            this.ResetToolSpacing();
		}

        #endregion  //Public Methods

        #region Private Methods/Properties

		/// <summary>
		/// Handles SubObjects' PropChange events so they can be forwarded to any listening controls
		/// </summary>
		/// <param name="propChange">Passed in info on PropChange that triggered this call</param>
		/// <remarks>
		/// <p  class="body">Check to see which subobject is causing this and pass PropChange on up with source</p>
		/// <p  class="body">Subclassed controls could override this to test if they need to track what level the propchange came from.</p>
		/// </remarks>
	    protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
	    {
			//Check for known subobjects and pass them up
			//
			if (this.HasDockedAppearance && dockedAppearance.RootAppearance == propChange.Source)
			{
				 // The return stops the base class from forwarding the same change a second time
				 // under a generic source.
				 this.NotifyPropChange( PropertyIds.DockedAppearance, propChange );
				 return;
			}

			// This is reached only when the source was not the docked appearance. Each change is
			// forwarded under exactly one property id.
			if (this.HasFloatingAppearance && floatingAppearance.RootAppearance == propChange.Source)
			{
				this.NotifyPropChange( PropertyIds.FloatingAppearance, propChange );
				return;
			}
	
			//Pass it along if other objects have something interested - no one has captured it yet
			//
			base.OnSubObjectPropChanged(propChange);
	    }

		/// <summary>
		/// Performs initialization on the specified owner of the object.
		/// </summary>
		/// <param name="owner">The owner of the settings.</param>
		protected internal override void Initialize( object owner )
		{
			base.Initialize( owner );

			// Without a manager, restored holders get neither a collection nor a change handler
			// here.
			if ( this.ToolbarsManager != null )
			{						
				// Holders restored by the serialization constructor have no handler until this
				// point. This is where their sub-property changes start to be forwarded.
				if ( null != this.dockedAppearance )
				{
					this.dockedAppearance.Collection = this.ToolbarsManager.Appearances;
					this.dockedAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}

				if ( null != this.floatingAppearance )
				{
					this.floatingAppearance.Collection = this.ToolbarsManager.Appearances;
					this.floatingAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
			}						
		}

        #endregion Private Methods/Properties

		/// <summary>
		/// Returns true if any of the properties should be serialized
		/// </summary>
		/// <returns>True if any of the properties should be serialized</returns>
		protected internal override bool ShouldSerialize( )
		{
			// This is true as soon as any one property differs from its default. Evaluation stops
			// at the first true term.
			return	base.ShouldSerialize()														||
				this.ShouldSerializeAllowCustomize()											|| 
				this.ShouldSerializeAllowDockBottom()											|| 
				this.ShouldSerializeAllowDockLeft()												|| 
				this.ShouldSerializeAllowDockRight()											|| 
				this.ShouldSerializeAllowDockTop()												|| 
				this.ShouldSerializeAllowFloating()												|| 
				this.ShouldSerializeAllowHiding()												|| 
				this.ShouldSerializeBorderStyleDocked()			                                ||
				this.ShouldSerializeDockedAppearance()											|| 
				this.ShouldSerializeFillEntireRow()												|| 
				this.ShouldSerializeFloatingAppearance()										|| 
				this.ShouldSerializeGrabHandleStyle()											|| 
				this.ShouldSerializePaddingBottom()												|| 
				this.ShouldSerializePaddingLeft()												|| 
				this.ShouldSerializePaddingRight()												|| 
				this.ShouldSerializePaddingTop()												|| 
				this.ShouldSerializeCaptionPlacement()											||
                this.ShouldSerializeToolSpacing();                                 
		}
	
	}
}
