using System;
using System.Text;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinToolbars.Design;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinToolbars
{
	#region OptionSet Class

    /// <summary>
    /// <para>A mutually-exclusive set of <see cref="StateButtonTool"/>s</para>
    /// </summary>
    [Serializable()]
    [TypeConverter(typeof(OptionSet.OptionSetConverter))]
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = "<Pending>")]
    public class OptionSet : 
        KeyedSubObjectBase,
		
		ISerializable,
        IToolsCollectionOwner
    {
		#region Private Members
        /// <summary>
        /// True is the default; ShouldSerializeAllowAllUp and ResetAllowAllUp both assume that
        /// value.
        /// </summary>
        private bool allowAllUp = true;
        private ToolsCollection tools = null;
        private bool inherited = false;
		#endregion Private Members
		
        #region Constructor

		/// <summary>
		/// Creates a new instance of the <see cref="OptionSet"/> instance.
		/// </summary>
		/// <param name="key">The string by which the OptionSet will be indexed in the collection of the manager.</param>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		[SuppressMessage("Microsoft.Performance", "CA1804:RemoveUnusedLocals", MessageId = "ctor")]
		public OptionSet(string key)
		{
			this.Key = key;
		}

        /// <summary>
        /// Internal constructor. Creates and initializes the <see cref="OptionSet"/> instance.
        /// </summary>
        /// <param name="allowAllUp">True to allow no tools within the OptionSet to be in the 'Checked' state.</param>
        /// <param name="key">The string by which the OptionSet will be indexed in the collection of the manager.</param>
        internal OptionSet(bool allowAllUp, string key ) 
		{
            this.allowAllUp = allowAllUp;
			this.Key = key;
		}

		/// <summary>
		/// Constructs an instance from data in a SerializationInfo.
		/// </summary>
		/// <param name="info">A <see cref="System.Runtime.Serialization.SerializationInfo"/> object containing the information required to serialize the <see cref="OptionSet"/>.</param>
		/// <param name="context">A <see cref="System.Runtime.Serialization.StreamingContext"/> structure containing the source and destination of the serialized stream associated with the <see cref="OptionSet"/>.</param>
		protected OptionSet(SerializationInfo info, StreamingContext context)
		{
            // Fields are set again here because this constructor does not run the field
            // initializers' expected path for missing entries; a stream without AllowAllUp yields
            // true.
            allowAllUp = true;
            tools = null;
            inherited = false;

			SerializationEntry entry;

            //loop over the SerializationInfo and get the properties that are
            //relevant
			foreach (SerializationEntry entryEnum in info)
			{
                entry = entryEnum;
				switch (entry.Name)
				{
					case "AllowAllUp":
                        allowAllUp = (bool)Utils.DeserializeProperty(entry, typeof(bool), this.allowAllUp);
						break;
					case "Key":
						// Assigned through base.Key so restoring does not go through
						// EnsureModifiable.
						base.Key = (string)Utils.DeserializeProperty(entry, typeof(string), base.Key);
						break;
					case "Tag":
						// Let the base class deserialize it.
						//
						this.DeserializeTag( entry );
						break;
				}
			}
		}

		/// <summary>
		/// Gets object check data from the serialization info object.
		/// </summary>
		/// <param name="info">A <see cref="System.Runtime.Serialization.SerializationInfo"/> object containing the information required to serialize the <see cref="OptionSet"/>.</param>
		/// <param name="context">A <see cref="System.Runtime.Serialization.StreamingContext"/> structure containing the source and destination of the serialized stream associated with the <see cref="OptionSet"/>.</param>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Set the assembly name
			//
			info.AssemblyName = "Infragistics.Win.UltraWinToolbars";

            //write out the AllowAllUp
            if (this.ShouldSerializeAllowAllUp())
                Utils.SerializeProperty(info, "AllowAllUp", this.allowAllUp);

            //write out the Key, which will be read in the constructor that takes a SerializationInfo and StreamingContext
            Utils.SerializeProperty(info, "Key", this.Key);

			// Give the base class a chance to serialize
			//
			this.SerializeTag(info);
		}
		#endregion

		#region Public Properties

		[ LocalizedCategory( "LC_Behavior" ) ]
		[ LocalizedDescription("LD_OptionSet_P_AllowAllUp") ]
		public bool AllowAllUp
        {
            get
            {
                return this.allowAllUp;
            }

            set
            {
                if ( value != this.allowAllUp )
                {
                    // Checked only when the value really changes, so setting the same value on an
                    // inherited set in design mode does not throw.
                    this.EnsureModifiable( );

                    this.allowAllUp = value;
                    this.NotifyPropChange( PropertyIds.AllowAllUp );
                }
            }
        }		

        /// <summary>
        /// Specifies whether <see cref="AllowAllUp"/> is "dirty" - that is, its contents are not the same as they were by default
        /// </summary>
        /// <returns>True to indicate that <see cref="AllowAllUp"/> is "dirty" - that is, its contents are not the same as they were by default. Otherwise false.</returns>
        protected bool ShouldSerializeAllowAllUp()
        {
            bool defaultValue = true;

            return this.allowAllUp != defaultValue;
        }

        /// <summary>
        /// Resets <see cref="AllowAllUp"/> to the default value
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetAllowAllUp()
        {
            this.AllowAllUp = true;
        }

		/// <summary>
		/// A string that is used for indexing this object in a collection.
		/// </summary>
		[ MergableProperty(false) ]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ LocalizedCategory("LC_Data") ]
		[ LocalizedDescription("LD_OptionSet_P_Key") ]
		public override string Key 
		{
			get { return base.Key; }
			set
			{
                // In design mode an inherited set cannot be renamed; this throws
                // NotSupportedException there.
                this.EnsureModifiable( );
				base.Key = value;
			}
		}
		
		
		/// <summary>
		/// Always returns false; the Key is not serialized as a property.
		/// </summary>
		/// <returns>False.</returns>
		public override bool ShouldSerializeKey()
		{
			// The Key is written through the InstanceDescriptor built by OptionSetConverter, not
			// as a separate property.
			return false;
		}

		/// <summary>
		/// Does nothing; the Key is not reset.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public override void ResetKey()
		{
		}


        /// <summary>
        /// Returns the parent <see cref="OptionSetsCollection"/> (read-only)
        /// </summary>
        [Browsable(false)]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public OptionSetsCollection ParentCollection
        {
            get
            {
                // Null until Initialize has been called with a parent collection.
                return (OptionSetsCollection)this.PrimaryCollection;
            }
        }
        /// <summary>
        /// Returns the currently checked <see cref="StateButtonTool"/> in the <see cref="OptionSet"/> or null if no
        /// tools are checked (read/write).
        /// </summary>
        /// <exception cref="ArgumentException">The specified tool is not controlled by this OptionSet instance.</exception>
        [Browsable(false)]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public StateButtonTool SelectedTool
        {
            get
            {
                // Returns the first checked tool; the exclusion logic in OnSubObjectPropChanged
                // keeps this to at most one.
                foreach (StateButtonTool tool in this.Tools)
                {
                    if (tool.Checked)
                    {
                        return tool;
                    }
                }
                return null;
            }
            set
            {
                // Passing null throws before the membership check is made, since value.Key is read
                // first.
                if (!this.Tools.Exists( value.Key ))
                {
                    throw new ArgumentException(ResourceStrings.GetString("LE_V2_Exception_32"));
                }

                foreach (StateButtonTool tool in this.Tools)
                {   
					// Compare the key instead of the objects because FillIn button tools are
					// different objects than the original tools. However FillIn tools share 
					// the same key with the original tools they are generated from.
					//
					if ( Object.ReferenceEquals( ((IKeyedSubObjectEx)tool).KeyLowercaseInterned, ((IKeyedSubObjectEx)value).KeyLowercaseInterned )  )
					{
						tool.Checked = true;
					}
					else 
					{
						tool.Checked = false;
					}
                }
            }
        }

        /// <summary>
        /// Returns the owner <see cref="UltraToolbarsManager"/> (read-only)
        /// </summary>
        [Browsable(false)]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public UltraToolbarsManager ToolbarsManager
        {
            get
            {
                if (null != this.ParentCollection)
                {
                    return this.ParentCollection.ToolbarsManager;
                }

                return null;
            }
        }
        
        /// <summary>
        /// Returns the <see cref="OptionSet"/>'s <see cref="ToolsCollection"/> object (read-only).
        /// </summary>
        /// <remarks>
        /// <p class="body">The contents of the collection control how the <see cref="Infragistics.Win.UltraWinToolbars.Tool"/>s of an OptionSet behave.</p>
        /// </remarks>
        [Browsable(false)]
        [ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
        public ToolsCollection Tools
        {
            get
            {
                if( null == this.tools )
                {
                    this.tools = new ToolsCollection( this );
                    // The set listens to its own tools so Checked and Tools changes reach
                    // OnSubObjectPropChanged.
                    this.tools.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
                }

                return this.tools;
            }
        }

        internal bool Inherited
        {
            get
            {
                return this.inherited;
            }
            set
            {
                this.inherited = value;
            }
        }
        #endregion Public Properties

        #region Public Methods

        /// <summary>
        /// Resets all the properties of the OptionSet to their default values.
        /// </summary>
		public void Reset()
        {
            this.ResetAllowAllUp();
            this.ResetTag();
        }
        #endregion Public Methods

        #region Base Class Overrides

        #region OnSubObjectPropChanged
        /// <summary>
		/// This method is called when a property of a SubObject is modified.
		/// If a derived class overrides this method it must call the base class implementation.
		/// </summary>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// When a tool becomes checked, every other tool is unchecked through CheckedInternal;
			// the same tool unchecked leaves the others alone, which is how AllowAllUp's all-up
			// state can occur.
			PropChangeInfo pcc = propChange.FindPropId(PropertyIds.Checked);
			// do exclusion checks.
			if (pcc != null)
            {
				StateButtonTool tool = pcc.Source as StateButtonTool;
				
				if ( tool != null && tool.Checked )
				{
					foreach(ToolBase bt in this.Tools)
					{
						StateButtonTool listedTool = bt as StateButtonTool;
						if (listedTool != null && !listedTool.Equals(tool))
							listedTool.CheckedInternal = false;
					}
				}
			}

			// After the tool list changes, only the first checked tool in order stays checked; for
			// example with tools A, B, C where B and C are checked, C is unchecked.
			pcc = propChange.FindPropId( PropertyIds.Tools );
			// do exclusion checks.
			if (pcc != null)
			{
				bool oneToolChecked = false;
				foreach(ToolBase bt in this.Tools)					
				{
					StateButtonTool tool = bt as StateButtonTool;
					if (tool != null && tool.Checked)
					{
						if (oneToolChecked)
							tool.CheckedInternal = false;						
						else
							oneToolChecked = true;
					}
				}
			}

			// Every change is passed on under the Tool id, after the exclusion has run.
			this.NotifyPropChange(PropertyIds.Tool, propChange);
		}
		#endregion //OnSubObjectPropChanged

		#endregion Base Class Overrides

		#region Internal Methods

		#region Initialize
		internal protected virtual void Initialize(OptionSetsCollection parentCollection)
		{
			// The primary collection is what ParentCollection and ToolbarsManager read.
			this.PrimaryCollection = parentCollection;
		}
		#endregion Initialize

        #region EnsureModifiable


        /// <summary>
        /// Only throws when the set is inherited, owned by a manager, and that manager is in design
        /// mode; at runtime changes are always allowed.
        /// </summary>
        internal void EnsureModifiable() 
		{
			// Modifying an inherited option set is not allowed in design mode.
			if ( this.inherited 
				&& null != this.ToolbarsManager 
				&& this.ToolbarsManager.IsDesignMode )
				throw new NotSupportedException( ResourceStrings.GetString( "LE_V2_Exception_113" ) );
			
		}
	
		#endregion EnsureModifiable

        #endregion Internal Methods

		#region ToString

		/// <summary>
		/// Returns a description of the OptionSet.
		/// </summary>
		/// <returns>A description of the OptionSet.</returns>
		public override string ToString()
		{
            StringBuilder result = new StringBuilder();

			result.Append("'");
			result.Append(this.Key);
			result.Append("', [AllowAllUp = ");
			result.Append(this.AllowAllUp.ToString());
			result.Append("]");

			return result.ToString();
		}
		#endregion //ToString
        
		#region IToolsCollectionOwner Implementation

		bool IToolsCollectionOwner.CanRemoveTools( ToolsCollectionBase toolsCollection )
		{
			// The owner rejects all four edit operations on the tools collection directly.
			return false;
		}

		bool IToolsCollectionOwner.CanReorderTools( ToolsCollectionBase toolsCollection )
		{
			return false;
		}

		bool IToolsCollectionOwner.CanCloneTools( ToolsCollectionBase toolsCollection )
		{
			return false;
		}

		bool IToolsCollectionOwner.IsReadOnly( ToolsCollectionBase toolsCollection )
		{
			return false;
		}

        UltraToolbarsManager IToolsCollectionOwner.ToolbarsManager
        {
            get { return this.ToolbarsManager; }
        }

        object IToolsCollectionOwner.Object
        {
            get { return this;}
        }

		void IToolsCollectionOwner.OnToolAdded( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
			StateButtonTool buttonTool = tool as StateButtonTool;
			// Each added StateButtonTool records this set's key, and removal clears it, keeping
			// the tool's OptionSetKey in step with membership.
			if ( null != buttonTool )
				buttonTool.OptionSetKey = this.Key;
		}

		void IToolsCollectionOwner.OnToolRemoved( ToolBase tool, ToolsCollectionBase toolsCollection )
		{
			StateButtonTool buttonTool = tool as StateButtonTool;
			if ( null != buttonTool )
				buttonTool.OptionSetKey = string.Empty;
		}

		bool IToolsCollectionOwner.CanCreateTool( Type toolType, ToolsCollectionBase toolsCollection )
		{
			// Only StateButtonTool and its subclasses can be created in this set.
			return toolType == typeof( StateButtonTool ) || toolType.IsSubclassOf( typeof( StateButtonTool ) );
		}
		#endregion // IToolsCollectionOwner Implementation

		#region OptionSetConverter

        /// <summary>
        /// A TypeConverter implementation for the purpose of serializing a <see cref="OptionSet"/>
        /// </summary>
        public class OptionSetConverter : ExpandableObjectConverter
        {
            /// <summary>
			/// Returns whether this converter can convert an object to the given destination type using the context. 
			/// </summary>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				// Always return true for instance descriptors
				//
				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
					return true;

				// Let the base class determine
				//
				return base.CanConvertTo(context, destinationType);
			}
			
			/// <summary>
			/// Converts the given value object to the specified destination type.
			/// </summary>	
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType) 
			{
				// Create an instance descriptor based on the option set's key
				//
				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
				{
					// Picks the public OptionSet(string) constructor, so designer code rebuilds a
					// set from its key alone; AllowAllUp is not part of the descriptor.
					System.Reflection.ConstructorInfo constructorInfo = typeof(OptionSet).GetConstructor(new Type[] {	typeof(string) });
					OptionSet optionSetObject = (OptionSet)value;
                    // False marks the descriptor as incomplete, so the designer also writes the
                    // remaining properties.
                    return new System.ComponentModel.Design.Serialization.InstanceDescriptor(constructorInfo, new object[] { optionSetObject.Key }, false);
			    }

				// Call base method
				//
				return base.ConvertTo(context, culture, value, destinationType);
			}	
		}

		#endregion // OptionSetConverter
    }
    #endregion OptionSet Class
}
