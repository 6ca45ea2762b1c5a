using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Text;
using System.Globalization;
using System.Runtime.Serialization;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Reflection;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// ListToolItem
	/// </summary>
	[TypeConverter(typeof(ListToolItem.ListToolItemConverter))]
	[Serializable()]
	public class ListToolItem : Infragistics.Shared.KeyedSubObjectBase, ISerializable
	{
		#region MemberVars

		private AppearanceHolder   appearanceHolder = null;

		private bool				   	isChecked = false;

		private string                 text  = string.Empty;
		private object                 obj   = null;

		#endregion // MemberVars

		#region Constructors
		
		/// <summary>
		/// ListToolItem Constructor
		/// </summary>
		public ListToolItem() : base()
		{

		}

		/// <summary>
		/// ListToolItem Constructor
		/// </summary>
		public ListToolItem( string key ) : base( key )	{ }

		/// <summary>
		/// ListToolItem Constructor
		/// </summary>
		public ListToolItem( string key, string text, bool isChecked ) : base( key )	
		{
			this.text = text;
			this.isChecked = isChecked;
		}

		/// <summary>
		/// ListToolItem Constructor
		/// </summary>
		protected ListToolItem( SerializationInfo info, StreamingContext context )
		{
			// Unknown entry names are skipped, so a stream carrying extra fields still loads;
			// fields absent from the stream keep their initializer defaults, for example Text
			// stays empty and Value stays null.
			foreach( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "Appearance":
						// Every restored field goes through DeserializeProperty with the current
						// value as the fallback, so an entry that fails to read leaves the default
						// in place.
						appearanceHolder = (AppearanceHolder)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), appearanceHolder );
						break;  
					case "Key":
						this.Key = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( string ), this.Key );
						break;			        
					case "Tag":
						this.DeserializeTag( entry );
						break;          
					case "Text":
						this.text = (string)Infragistics.Shared.Serialization.Utils.DeserializeProperty( entry, typeof( string ), this.text );
						break;
					case "Value":
						// Value is restored as an untyped object, matching the
						// SerializeObjectProperty call that writes it.
						this.obj = Infragistics.Shared.Serialization.Utils.DeserializeObjectProperty( entry );
						break;
				}
				continue;
			}
		}
		#endregion //Constructors

		#region GetObjectData
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The stream names the assembly without a version, so saved items can be read back by
			// whichever build of the toolbars assembly is loaded.
			info.AssemblyName = "Infragistics.Win.UltraWinToolbars";

			// Appearance
			//    
			if ( this.ShouldSerializeAppearance() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Appearance", this.appearanceHolder );

			// key
			//    
			if ( this.ShouldSerializeKey() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Key", this.Key );

			// Tag
			//     
			this.SerializeTag( info );

			// Text
			//             
			if ( this.ShouldSerializeText() )
				Infragistics.Shared.Serialization.Utils.SerializeProperty( info, "Text", this.text );					

			// Value
			if ( this.ShouldSerializeValue() )
				Infragistics.Shared.Serialization.Utils.SerializeObjectProperty( info, "Value", this.obj );

		}
		#endregion //GetObjectData
	
		#region OnSubObjectPropChanged
		/// <summary>
		/// Called when a sub object has been modified.
		/// </summary>
		/// <param name="propChange">Provides information about the sub-object property that has been modified.</param>
		protected override void OnSubObjectPropChanged( Infragistics.Shared.PropChangeInfo propChange )
		{
			// Only changes raised by the root appearance are forwarded as an Appearance change;
			// anything else reaching this handler is dropped.
			if ( this.HasAppearance && this.appearanceHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.Appearance, propChange );
				return;
			} 				
		}
		#endregion //OnSubObjectPropChanged
	
		#region ToString
		/// <summary>
		/// Overridden. Returns a string representation of this object.
		/// </summary>
		/// <returns>Returns a string representation of this object.</returns>
		public override string ToString()
		{
			// Produces "Text - [Key]" when both are set, "[Key]" with no text, "Text " with no
			// key, and a single space when both are empty, so the result is never an empty string.
			System.Text.StringBuilder sb = new System.Text.StringBuilder();

			bool hasText = false;
			if ( this.text != null && this.text.Length > 0 ) 
			{
				sb.Append( this.text );
				hasText = true;
			}
			string key = this.Key;
			if ( key != null && key.Length > 0 )
			{
				if ( hasText )
					sb.Append(" - [");
				else
					sb.Append("[");

				sb.Append( Key );
				sb.Append( "]" );
			}
			else
				sb.Append(" ");

			return sb.ToString();
		}
		#endregion // ToString

		#region Appearance

		/// <summary>
		/// Gets or sets the <see cref="Appearance"/> associated with the <see cref="ListToolItem"/>.
		/// </summary>
		/// <remarks>
		/// <p class="body">Use <see cref="HasAppearance"/> to determine whether an appearance has been assigned.</p>
		/// <seealso cref="HasAppearance"/>
		/// <seealso cref="ResetAppearance"/>
		/// </remarks>
		[Shared.LocalizedDescription("LD_ListToolItem_P_Appearance") ]
		[Shared.LocalizedCategory("LC_Appearance") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )
		 ]
		public Infragistics.Win.AppearanceBase Appearance
		{
			get
			{
				// The holder is created lazily on first read, so merely reading Appearance
				// allocates it; HasAppearance stays false until an appearance is actually
				// assigned.
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder();
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
	
				// The holder is pointed at the manager's shared Appearances collection only while
				// the item sits in a collection attached to a manager; a detached item keeps
				// whatever collection it had.
				if ( null != this.ToolbarsManager )
					this.appearanceHolder.Collection = this.ToolbarsManager.Appearances;

				return this.appearanceHolder.Appearance;
			}
			set
			{
				// The assignment is skipped, with no change notification, only when an appearance
				// is already held and the same instance is assigned again.
				if ( null == this.appearanceHolder || false == this.appearanceHolder.HasAppearance || value !=  this.appearanceHolder.Appearance )
				{
					if ( null == this.appearanceHolder )
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
	
					if ( null != this.ToolbarsManager )
						this.appearanceHolder.Collection = this.ToolbarsManager.Appearances;

					this.appearanceHolder.Appearance = value;
					this.NotifyPropChange( PropertyIds.Appearance );
				}
			}
		}

		/// <summary>
		/// Returns true if a <see cref="Appearance"/> has been assigned to this <see cref="ListToolItem"/>.
		/// </summary>
		/// <value>True if an appearance has been assigned to the <see cref="ListToolItem"/>.</value>
		/// <remarks>
		/// <p class="body">Returns true if a <see cref="Appearance"/> has been assigned to this <see cref="ListToolItem"/>.</p>
		/// <seealso cref="Appearance"/>
		/// <seealso cref="ResetAppearance"/>
		/// </remarks>
		[Browsable(false)]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		 ]
		public bool HasAppearance
		{
			get	{ return null != this.appearanceHolder && this.appearanceHolder.HasAppearance; }
		}

		/// <summary>
		/// Returns true if the <see cref="Appearance"/> should be serialized.
		/// </summary>
		protected bool ShouldSerializeAppearance()
		{
			// HasAppearance is checked first because appearanceHolder may be null.
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}
	
		/// <summary>
		/// Resets the <see cref="Appearance"/> to its default values.
		/// </summary>
		/// <remarks>
		/// <p class="body">If no <see cref="Appearance"/> has been assigned, nothing is changed.</p>
		/// <seealso cref="Appearance"/>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void  ResetAppearance()
		{
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset();
	
				this.NotifyPropChange( PropertyIds.Appearance );
			}
		}
		#endregion // Appearance

		#region Index

		/// <summary>
		/// Gets the position of a ListToolItem in the <see cref="ListToolItemsCollection"/>
		/// </summary>
		/// <remarks>
		/// <p class="body">Returns information about the relative position of the item in the <see cref="ListToolItemsCollection"/>.
		/// The index is relative and is provided for convenience. You should not store the returned index value, especially if the <see cref="ListToolItemsCollection"/> has been modified.</p>
		/// </remarks>
		[Browsable(false)]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		,MergableProperty( false )
		 ]
		public int Index
		{
			get
			{
				// Returns -1 for an item that belongs to no collection.
				return null != this.ParentCollection
					? this.ParentCollection.IndexOf( this )
					: -1;
			}
		}
		#endregion // Index

		#region Key

		/// <summary>
		/// Gets or sets a value that uniquely identifies the item within the collection. The value cannot be duplicated within the same <see cref="ListToolItemsCollection"/>.
		/// </summary>
		[ Shared.LocalizedDescription( "LD_ListToolItem_P_Key" )
		,MergableProperty( false )
		,Shared.LocalizedCategory( "LC_Data" )
		]
		public override string Key
		{
			get
			{
				return base.Key;
			}
			set
			{
				base.Key = value;
			}
		}

		/// <summary>
		/// Returns a bool indicating if the <see cref="Key"/> should be serialized.
		/// </summary>
		public override bool ShouldSerializeKey()
		{
			// Assumes Key is never null; an empty key is not serialized.
			return this.Key.Length > 0;
		}

		/// <summary>
		/// Resets the <see cref="Key"/> to an empty string.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public override void ResetKey()
		{
			this.Key = string.Empty;
		}
		#endregion //Key
		#region ParentCollection

		/// <summary>
		/// Returns a reference to the <see cref="ListToolItemsCollection"/> to which the Item belongs.
		/// </summary>
		[Browsable( false )]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
		public ListToolItemsCollection ParentCollection
		{
			get	{ return (ListToolItemsCollection)this.PrimaryCollection; }
		}
		#endregion //ParentCollection

		#region Text
		/// <summary>
		/// Gets or sets the text of the item.
		/// </summary>
		/// <remarks>
		/// <p class="body">Returns or sets a string that specifies the text displayed within the ListToolItem.</p>
		/// </remarks>
		[ Localizable( true )
		 ,Shared.LocalizedCategory( "LC_Data" )
		 ,Shared.LocalizedDescription( "LD_ListToolItem_P_Text" ) 
		]
		public string Text
		{
			get { return this.text; }
			set
			{
				if ( this.text != value )
				{
					this.text = value;
					this.NotifyPropChange( PropertyIds.Text );
				}
			}
		}

		/// <summary>
		/// Returns a value that determines whether the Text property 
		/// needs to be persisted.
		/// </summary>
		/// <returns>Returns true or false telling the designer that it need to persist the Text property value or not.</returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected internal bool ShouldSerializeText()
		{
			// Compares by reference to the empty string, so a null Text is treated as non-default
			// and serialized.
			return this.text != string.Empty;
		}
	
		/// <summary>
		/// Resets the Text property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void  ResetText()
		{
			this.Text = string.Empty;
		}
		
		#endregion Text

		#region ToolbarsManager
		/// <summary>
		/// <b>Returns</b> a reference to the <see cref="UltraToolbarsManager"/> associated with this <see cref="ListToolItem"/>.
		/// </summary>
		[Browsable( false )]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )
		]
		public UltraToolbarsManager ToolbarsManager 
		{
			get
			{ 
				return null != this.ParentCollection ? this.ParentCollection.ToolbarsManager : null;
			}
		}

		#endregion //ToolbarsManager

		#region Value
		/// <summary>
		/// Gets or sets the user-defined value associated with this item.
		/// </summary>
		[ TypeConverter( typeof(Infragistics.Shared.PrimitiveTypeConverter) )
		 ,Shared.LocalizedCategory( "LC_Data" )
		 ,Editor( typeof(Infragistics.Shared.PrimitiveTypeUITypeEditor), typeof(UITypeEditor) )
		 ,Shared.LocalizedDescription( "LD_ListToolItem_P_Value" ) 
		]
		public object Value
		{
			get { return this.obj; }
			set 
			{ 
				// Reference comparison, so an equal boxed value assigned again still counts as a
				// change and raises a notification.
				if ( this.obj != value )
				{
					this.obj = value;
					this.NotifyPropChange( PropertyIds.Value );
				}
			}
		}
		/// <summary>
		/// Returns a value that determines whether the Value property 
		/// needs to be persisted.
		/// </summary>
		/// <returns>Returns true or false telling the designer that it need to persist the Value property value or not.</returns>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		protected internal bool ShouldSerializeValue()
		{
			return this.obj != null;
		}
		/// <summary>
		/// Resets the Value property to its default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced )]
		public void  ResetValue()
		{
			this.Value = null;
		}		
		#endregion Value

		#region Reset
		/// <summary>
		/// Resets the item to its default values.
		/// </summary>
		public void Reset()
		{
			// Key is left untouched, so the item keeps its identity in its collection after a
			// reset.
			this.ResetAppearance();
			this.ResetTag();
			this.ResetText();
			this.ResetValue();			
		}
		#endregion Reset

		#region Internal Methods
		
		// returns a deep copy of the item
		// 
		internal ListToolItem CloneItem()
		{
			// Copies key, text, checked state and a cloned appearance; Value and Tag are not
			// carried over to the clone.
			ListToolItem cloneItem = new ListToolItem( this.Key, this.text, this.isChecked );
			
			if ( null != this.appearanceHolder )				
				cloneItem.appearanceHolder = this.appearanceHolder.Clone();
			
			return cloneItem;			
		}	

		internal void AttachToCollection( ListToolItemsCollection c )
		{
				// Only items that already own an appearance need rehooking; this requires
				// ParentCollection and its manager to be non-null, so it must run after the item
				// has been added.
				if ( null != this.appearanceHolder )
				{
					this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					this.appearanceHolder.Collection = this.ParentCollection.ToolbarsManager.Appearances;		
				}
		}
		#endregion // Internal Methods

		#region ListToolItemConverter Class
		/// <summary>
		/// Class that is used to serialize ListToolItem objects in the
		/// InitializeComponents method of a form.
		/// </summary>
		public class ListToolItemConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Determines whether a value can be converted.
			/// </summary>
			/// <param name="context">An ITypeDescriptorContext that provides the context information.</param>
			/// <param name="destinationType">Type we are converting to.</param>
			/// <returns>Returns true if value can be converted.</returns>
			public override bool CanConvertTo( ITypeDescriptorContext context,
				Type destinationType )
			{
				if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) )
					return true;

				return base.CanConvertTo( context, destinationType );
			}

			/// <summary>
			/// Converts the value and returns an instance descriptor.
			/// </summary>
			/// <param name="context">An ITypeDescriptorContext that provides the context information.</param>
			/// <param name="culture">A CultureInfo.</param>
			/// <param name="value">A value to convert.</param>
			/// <param name="destinationType">Type we are converting to.</param>
			/// <returns>Converted value.</returns>
			public override object ConvertTo( ITypeDescriptorContext context,
				CultureInfo culture,
				object value,
				Type destinationType )
			{
				if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) )
				{
					ListToolItem item = (ListToolItem)value;
					if ( item.Key != null && item.Key != string.Empty )
					{
						// Designer code calls the key constructor when a key is present and the
						// parameterless one otherwise; all other properties are written as
						// separate assignments.
						ConstructorInfo ci = typeof( ListToolItem ).GetConstructor( new Type[] { typeof ( string ) } );
						return new InstanceDescriptor( ci, new object[] { item.Key }, false );
					}
					else
					{
						ConstructorInfo ci = typeof( ListToolItem ).GetConstructor( new Type[] { } );
						return new InstanceDescriptor( ci, new object[] { }, false );
					}
				}

				return base.ConvertTo( context, culture, value, destinationType );
			}
		}
		#endregion // ListToolItemConverter Class

	}
}
