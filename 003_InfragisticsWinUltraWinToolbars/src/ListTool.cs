using System;
using System.Runtime.Serialization;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Reflection;
using System.ComponentModel;
using System.Globalization;	
using System.Drawing.Design;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
		/// <summary>
		/// Displays a combo box in a toolbar or adds a combo box to the menu.
		/// </summary>
		[Serializable( )]
		[TypeConverter(typeof(ListTool.ListToolConverter))]
		public class ListTool : ToolBase, ISerializable
		{
				#region ListToolConverter

				/// <summary>
				/// Provides listtool's key (name) to the Add method of the designer's ListTools collection.
				/// </summary>
				public class ListToolConverter : ExpandableObjectConverter 
				{
						#region CanConvertTo

						/// <summary>
						/// Overridden. Returns true if the destination type is an InstanceDescriptor.
						/// </summary>
						/// <param name="context">Context which holds state of the focused component.</param>
						/// <param name="destinationType">The type to convert to.</param>
						/// <returns>Returns true if destination type is InstanceDescriptor, otherwise calls base class's method.</returns>
						public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
						{
								if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) )
										return true;

								return base.CanConvertTo( context, destinationType );
						}

						#endregion //CanConvertTo

						#region ConvertTo

						/// <summary>
						/// Overridden. Returns an InstanceDescriptor built from the ListTool's key if the destination type is an InstanceDescriptor.
						/// </summary>
						/// <param name="context">Context which holds state of the focused component.</param>
						/// <param name="culture"></param>
						/// <param name="value">Object to convert.</param>
						/// <param name="destinationType">The type to convert to.</param>
						/// <returns>InstanceDescriptor that creates the ListTool with its key.</returns>
						public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
						{
								
								if ( destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) )
								{
										// The descriptor points designer-generated code at the
										// ListTool(string key) constructor. The key is the only
										// argument, and the other properties are serialized
										// separately. The false flag marks the descriptor as
										// incomplete, so the remaining properties are still
										// written.
										ConstructorInfo ci = typeof( ListTool ).GetConstructor( new Type[]{typeof(string)} );

										ListTool tool = (ListTool)value;

										return new System.ComponentModel.Design.Serialization.InstanceDescriptor( ci, new object[] { tool.Key }, false );
								}

								// In all other cases return the result of the base class.
								//
								return base.ConvertTo( context, culture, value, destinationType );								
						}

						#endregion //ConvertTo
				}

				#endregion // ListToolConverter

				#region Member Variables
				
				// Serialized Properties-only class.
				//
				private ListToolSerializedProps serializedProps = null;
				
				#endregion // Member Variables

				#region Constructors

				/// <summary>
				/// Constructor.
				/// </summary>
				/// <param name="key">Name of the list tool.</param>
				public ListTool(string key) : base(key)
				{
				}

				/// <summary>
				/// Serialization Constructor. The constructor is declared protected
                /// in case the class is sealed.
				/// </summary>
				/// <param name="info"></param>
				/// <param name="context"></param>
				protected ListTool( SerializationInfo info, StreamingContext context ) : base( info, context )
				{
						// Assume writing side did not write a Serialized Props object.
						// Set Serialized Props back to null so that a new empty object
						// is created in the SerializedProps property if any properties need to
						// be persisted.
						//
						this.serializedProps = null;

						// Load all serializable properties from the SerializationInfo
						//
						SerializationEntry entry;
						// Entries are read by name, so missing or unknown names are skipped.
						// Values go into SerializedProps, which creates the holder lazily, and are
						// moved into the shared props by Initialize.
						SerializationInfoEnumerator enumerator = info.GetEnumerator();

						while( enumerator.MoveNext() )
						{
								entry = enumerator.Current;
								
								switch ( entry.Name )
								{
										case "ListToolItems":
												this.SerializedProps.itemsCollection = 
														(ListToolItemsCollection)Utils.DeserializeProperty( entry, typeof(ListToolItemsCollection), null );
											break;

										case "MaxItemsToDisplay":
												this.SerializedProps.maxItemsValue =
														(int)Utils.DeserializeProperty( entry, typeof(int), this.MaxItemsToDisplay );
											break;

										case "MoreItemsText":
												this.SerializedProps.moreItemsTextValue = 
														(string)Utils.DeserializeProperty( entry, typeof(string), this.MoreItemsText );
											break;

										case "DisplayCheckmark":
												this.SerializedProps.displayCheckmarkValue = (bool)Utils.DeserializeProperty(
														entry, typeof(bool), this.DisplayCheckmark );
											break;
								}
						}
				}

				#endregion //Constructors

				#region ISerializable

				void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
				{
						this.GetObjectData( info, context );
				}

				#endregion // ISerializable

				#region Behavior Properties

				/// <summary>
				/// Indicates whether to display a checkmark for the selected item on list tool.
				/// </summary>
				[ LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_ListTool_P_DisplayCheckmark") ]
				public bool DisplayCheckmark
				{
					get
					{
						return this.ExtraSharedProps.DisplayCheckmark;
					}
					set
					{
						this.ExtraSharedProps.DisplayCheckmark = value;
					}
				}

				/// <summary>
				/// Returns true of DisplayCheckmark property has been changed from the default value.
				/// This method is a designer support method to indicate to the code serializer
				/// whether to serialize the property.
				/// </summary>
				/// <returns></returns>
				protected bool ShouldSerializeDisplayCheckmark( )
				{
					// True is the default, which matches displayCheckmarkValue's initial value and
					// ResetDisplayCheckmark.
					bool defaultVal = true;

					// Serialize only if a root tool.
					return this.IsRootTool && ( this.DisplayCheckmark != defaultVal );
				}

				/// <summary>
				/// Resets the DisplayCheckmark property to its default value.
				/// </summary>
				[EditorBrowsable(EditorBrowsableState.Never)]
				public void ResetDisplayCheckmark( )
				{
					this.DisplayCheckmark = true;
				}
						
				/// <summary>
				/// Specifies the collection of the items that list tool will display when dropped down.
				/// </summary>
				[ LocalizedCategory("LC_Data"), LocalizedDescription("LD_ListTool_P_ListToolItems"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content) ]
				public ListToolItemsCollection ListToolItems
				{
						get { return this.ExtraSharedProps.ListToolItems; }
				}

				/// <summary>
				/// Used by code serialization.
				/// </summary>
				[EditorBrowsable( EditorBrowsableState.Advanced )]
				protected virtual bool ShouldSerializeListToolItems( )
				{
						// Serialize only if a root tool.
						return this.IsRootTool
								&& null != this.ListToolItems
								&& this.ListToolItems.Count > 0;
				}
		
				/// <summary>
				/// Resets to default value.
				/// </summary>
				[EditorBrowsable(EditorBrowsableState.Never)]
				public void ResetListToolItems( )
				{
						// ValidateKeyChange runs before the items are cleared, and runs even if
						// the list is already empty.
						this.ValidateKeyChange();
						this.ExtraSharedProps.ListToolItems.Clear();
				}
		
				/// <summary>
				/// Specifies the number of list items that will be displayed when drop down list is shown.
				/// </summary>
				[ LocalizedCategory("LC_Appearance"), LocalizedDescription("LD_ListTool_P_MaxItemsToDisplay") ]
				public int MaxItemsToDisplay
				{
						get
						{
							return this.ExtraSharedProps.MaxItemsToDisplay;
						}
						set
						{
							this.ExtraSharedProps.MaxItemsToDisplay = value;
						}
				}

				/// <summary>
				/// Returns true of MaxItemsToDisplay property has been cnaged from the default value.
				/// This is a designer support method to notify the code serializer if the
				/// property should be serialized.
				/// </summary>
				/// <returns></returns>
				protected bool ShouldSerializeMaxItemsToDisplay( )
				{
						// Serialize only if a root tool.
						return this.IsRootTool && this.MaxItemsToDisplay != 0;
				}
		
				/// <summary>
				/// Resets MaxItemsToDisplay property to it default value.
				/// </summary>
				[EditorBrowsable(EditorBrowsableState.Never)]
				public void ResetMaxItemsToDisplay( )
				{
						// Zero is the default, which matches maxItemsValue's initial value and
						// ShouldSerializeMaxItemsToDisplay.
						this.MaxItemsToDisplay = 0;
				}
		
				/// <summary>
				/// The text displayed when the Items collection has more items than can be displayed in the list.
				/// </summary>
				[ LocalizedCategory("LC_Data"), LocalizedDescription("LD_ListTool_P_MoreItemsText") ]
				public string MoreItemsText
				{
						get
						{ 
							return this.ExtraSharedProps.MoreItemsText; 
						}
						set 
						{
							this.ExtraSharedProps.MoreItemsText = value;
						}
				}
		
				/// <summary>
				/// MoreItemsText
				/// </summary>
				[ EditorBrowsable(EditorBrowsableState.Never) ]
				protected bool ShouldSerializeMoreItemsText( )
				{
						// Serialize only if a root tool.
						return this.IsRootTool && this.MoreItemsText != this.DefaultMoreItemsText;
				}
		
				/// <summary>
				/// Resets to default value.
				/// </summary>
				[EditorBrowsable(EditorBrowsableState.Never)]
				public void ResetMoreItemsText( )
				{
						this.MoreItemsText = this.DefaultMoreItemsText;
				}
		
				/// <summary>
				/// Returns ListTool item with selected index. If there is no selected element, method returns null.
				/// </summary>
				[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
				[Browsable(false)]
				public ListToolItem SelectedItem
				{
						get 
						{ 
								// An out-of-range index is reset to -1 as a side effect of reading
								// this getter. Because the setter toggles when the checkmark is
								// shown, an index already at -1 is set to -1 again and stays -1.
								if ( this.SelectedItemIndex > -1 && this.SelectedItemIndex < this.ListToolItems.Count )
									return this.ListToolItems[ this.SelectedItemIndex ];
                
								this.SelectedItemIndex = -1;
								return null; 
						}
				}
		
				/// <summary>
				/// Zero-based index of the selected list tool item.
				/// </summary>
				[BrowsableAttribute(false)]
				[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
				public virtual int SelectedItemIndex
				{
						get 
						{ 
								return this.ExtraSharedProps.SelectedItemIndex; 
						}
						set 
						{ 
								// If the checkmark is to be displayed, then selecting the
								// already selected item unchecks and deselects it.
								//
								if ( this.DisplayCheckmark )
								{	
									// With the checkmark shown, assigning the current index again
									// deselects it. For example, with index 2 selected, setting 2
									// gives -1. ToolClick is still raised for item 2 below.
									if ( this.ExtraSharedProps.SelectedItemIndex == value )
										this.ExtraSharedProps.SelectedItemIndex = -1;
									else 
										this.ExtraSharedProps.SelectedItemIndex = value;
								}
								else
								{
									this.ExtraSharedProps.SelectedItemIndex = value;
								}

								// ToolClick is raised for any in-range value, even an unchanged
								// one, but only after the manager has finished initializing. This
								// keeps load-time assignment from firing events.
								if (this.ToolbarsManager.Initialized && value > -1 && value < this.ListToolItems.Count)
								{
									ToolClickEventArgs toolClickEventArgs = 
										new ToolClickEventArgs (this, this.ListToolItems[value]);

									this.ToolbarsManager.RaiseToolbarEvent(
											ToolbarEventIds.ToolClick, toolClickEventArgs);
								}
						}
				}

				#endregion // Behavior Properties

				#region Internal/Protected Properties

				/// <summary>
				/// Returns the default value of the MoreItemsText property.
				/// </summary>
				protected internal virtual string DefaultMoreItemsText
				{
					get { return ResourceStrings.GetString("MoreItemsPrompt"); }
				}

				/// <summary>
				/// Indicates whether the list items collection is read-only.
				/// </summary>
				protected internal virtual bool IsListItemsCollectionReadOnly
				{
					get { return false; }
				}

				#endregion // Internal/Protected Properties
				
				#region Private/Internal Properties

				// Returns serialized properties-only class, and
				// allocates one if it doesn't exist yet.  This should be the
				// only way of accessing the serialized properties class
				//
				private ListToolSerializedProps SerializedProps
				{
						get
						{
                            if (this.serializedProps == null)
									this.serializedProps = new ListToolSerializedProps( this );

                            return this.serializedProps;
						}
				}

				#endregion // Private/Internal Properties

				#region Base Overrides

				/// <summary>
				/// Resets the tool to its default state.
				/// </summary>
				public override void Reset( )
				{
					base.Reset( );

					this.ResetListToolItems( );
					this.ResetMaxItemsToDisplay( );
					this.ResetMoreItemsText( );
				}

				/// <summary>
				/// Clones the tool instance
				/// </summary>
				/// <param name="cloneNewInstance">
				/// Indicates how to initialize the new instance initially.
				/// </param>
				protected internal override ToolBase Clone( bool cloneNewInstance )
				{
						// The clone is made with the same key. InitializeFrom copies the settings
						// only when cloneNewInstance is false.
						ListTool clone = new ListTool( this.Key );
						clone.InitializeFrom( this, cloneNewInstance );

						return clone;
				}


				/// <summary>
				/// Serializes object properties.
				/// </summary>
				protected override void	GetObjectData(SerializationInfo info, StreamingContext context)
				{
						base.GetObjectData( info, context );
	                    
						// Each property is written only when its ShouldSerialize check passes, so
						// non-root tools write only the base data. The entry names must match the
						// switch in the deserialization constructor.
						if( this.ShouldSerializeListToolItems() )
								Utils.SerializeProperty( info, "ListToolItems", this.ListToolItems );
	                    
						if( this.ShouldSerializeMaxItemsToDisplay() )
								Utils.SerializeProperty( info, "MaxItemsToDisplay", this.MaxItemsToDisplay );
	                    
						if( this.ShouldSerializeMoreItemsText() )
								Utils.SerializeProperty( info, "MoreItemsText", this.MoreItemsText );

						if ( this.ShouldSerializeDisplayCheckmark( ) )
							Utils.SerializeProperty( info, "DisplayCheckmark", this.DisplayCheckmark );
				}

                protected internal override Type GetToolbarUIElementType()
                {
                    return null;
                }

				/// <summary>
				/// Initializes the tool instance. Gets called right after the tool has been added
				/// to the parent collection.
				/// </summary>
				protected internal override void Initialize( ToolsCollectionBase parentCollection )
				{
					// Call the base method first.
					//
					base.Initialize( parentCollection );                    

					// Initialize the props that were deserialized.
					//
					if ( null != this.serializedProps )
					{
						// Deserialized values bypass the property setters, so no ValidateKeyChange
						// or change notification fires while loading.
						this.ExtraSharedProps.maxItemsValue = this.serializedProps.maxItemsValue;
						this.ExtraSharedProps.moreItemsTextValue = this.serializedProps.moreItemsTextValue;

						if ( null != this.serializedProps.itemsCollection )
						{
							this.ExtraSharedProps.itemsCollection = this.serializedProps.itemsCollection;
							// The deserialized collection has to be attached to this tool and
							// hooked for change notifications, just as a lazily created one is in
							// ListToolSerializedProps.ListToolItems.
							this.ExtraSharedProps.itemsCollection.AttachListTool( this );
							this.ExtraSharedProps.itemsCollection.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						}

						this.ExtraSharedProps.displayCheckmarkValue = this.serializedProps.displayCheckmarkValue;

						// Free up the serialization props because we do not need them anymore.
						//
						this.serializedProps = null;
					}
				}

				/// <summary>
				/// Initializes the tool from another tool instance.
				/// </summary>
				/// <param name="sourceTool">Source instance to copy the settings from.</param>
				/// <param name="cloneNewInstance">
				/// Indicates how to initialize the new instance initially.
				/// </param>
				protected internal override void InitializeFrom( ToolBase sourceTool, bool cloneNewInstance )
				{
						// Call the base method first.
						//
						base.InitializeFrom( sourceTool, cloneNewInstance );

						if ( ! cloneNewInstance )
						{
							// Only the settings and items are copied; SelectedItemIndex is not.
							// The items are cloned one by one so the two tools never share item
							// instances.
							this.ExtraSharedProps.maxItemsValue = 
								((ListTool)sourceTool).ExtraSharedProps.MaxItemsToDisplay;

							this.ExtraSharedProps.moreItemsTextValue = 
								((ListTool)sourceTool).ExtraSharedProps.MoreItemsText;
							
							this.ExtraSharedProps.displayCheckmarkValue = 
								((ListTool)sourceTool).ExtraSharedProps.DisplayCheckmark;


							// Now copy the ListToolItems collection to this tool. 
							//
							for ( int i = 0; i < ((ListTool)sourceTool).ExtraSharedProps.ListToolItems.Count; ++i )
							{
									this.ExtraSharedProps.ListToolItems.Add(
											((ListTool)sourceTool).ExtraSharedProps.ListToolItems[ i ].CloneItem() );
							}
						}
				}	
		
				/// <summary>
				/// Indicates whether the tool is visible on the toolbar.
				/// </summary>
				protected internal override bool IsVisibleOnToolbars
				{
					get
					{
						return false;
					}
				}

                #endregion // Base Overrides

				// Moved all highly used private members into a nested class instance to conserve
				// memory.
				#region ExtraSharedProps

				/// <summary>
				/// Returns the number of extra shared property slots used by the tool.
				/// </summary>
				[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
				[Browsable(false)]
				protected override int ExtraSharedPropsCount
				{
					get
					{
						// The list tool takes one slot past the base class's slots, and its index
						// equals the base count.
						return base.ExtraSharedPropsCount + 1;
					}
				}

				private ListToolSerializedProps ExtraSharedProps
                {
					get
					{
                        // The slot is read again after it is stored, so the returned object is
                        // whatever the base keeps in that slot.
                        ListToolSerializedProps extraSharedProps = (ListToolSerializedProps)this.GetExtraSharedProps( base.ExtraSharedPropsCount );

						// Lazy init.
						if ( null == extraSharedProps )
						{
							extraSharedProps = new ListToolSerializedProps( this );
							
                            this.SetExtraSharedProps( extraSharedProps, base.ExtraSharedPropsCount );
						}

                        return (ListToolSerializedProps)this.GetExtraSharedProps( base.ExtraSharedPropsCount );
					}
				}

				#endregion // ExtraSharedProps

				// Notifications from the ListToolItems of the ListTool are
				// reported as coming from the list tool itself.
				//
				#region SubObjectPropChanged

				/// <summary>
				/// A PropChangeNotification event is raised whenever a property
				/// of this ListToolItems or a stand alone property changes value.
				/// </summary>
				protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
				{
					// Changes inside the items collection are reported as a ListToolItems change
					// on the tool itself.
					if ( propChange.Source == this.ExtraSharedProps.itemsCollection )
					{
						this.NotifyPropChange( PropertyIds.ListToolItems, propChange );
					}
					else
					{
						base.OnSubObjectPropChanged (propChange);
					}
				}

				#endregion //SubObjectPropChanged

		#region ListToolSerializedProps

		private class ListToolSerializedProps : SubObjectBase
		{
			private ListTool owningTool = null;

			internal ListToolItemsCollection itemsCollection = null;
			private int selectedItemIndex = -1;
			
			internal string moreItemsTextValue;
			internal int maxItemsValue = 0;
			internal bool displayCheckmarkValue = true;

			internal ListToolSerializedProps( ListTool owningTool )
			{
				this.owningTool = owningTool;
				// DefaultMoreItemsText is virtual and is called here on the owning tool. A
				// subclass override runs while the owner may still be under construction.
				this.moreItemsTextValue = this.owningTool.DefaultMoreItemsText;
			}

			internal bool DisplayCheckmark
			{
				get
				{
					return this.displayCheckmarkValue;
				}
				set
				{
					if ( value != this.displayCheckmarkValue )
					{
						this.owningTool.ValidateKeyChange( );
						this.displayCheckmarkValue = value;
						this.owningTool.NotifyPropertyChanged( PropertyIds.DisplayCheckmark );
					}
				}
			}

			internal ListToolItemsCollection ListToolItems
			{
				get 
				{ 
					if ( null == this.itemsCollection )
					{
						this.itemsCollection = new ListToolItemsCollection( this.owningTool );
	
						// Wire up the sub object property change notifications.
						//
						this.itemsCollection.SubObjectPropChanged += this.owningTool.GetSubObjectPropChangeHandler( );
					}
					return this.itemsCollection; 
				}
			}

			internal int MaxItemsToDisplay
			{
				get 
				{
					return this.maxItemsValue;
				}
				set
				{
					if ( value != this.maxItemsValue )
					{
						this.owningTool.ValidateKeyChange( );

						this.maxItemsValue = value;
						this.owningTool.NotifyPropertyChanged( PropertyIds.MaxItemsToDisplay );
					}
				}
			}

			public string MoreItemsText
			{
				get
				{
					return this.moreItemsTextValue;
				}
				set
				{
					if ( this.moreItemsTextValue != value )
					{
						this.owningTool.ValidateKeyChange( );

						this.moreItemsTextValue = value;
						this.owningTool.NotifyPropertyChanged( PropertyIds.MoreItemsText );
					}
				}
			}
		
			internal int SelectedItemIndex
			{
				get 
				{ 
					// The index is clamped down when items were removed. For example, index 4 with
					// 3 items reads as 2, and an empty list gives -1.
					if ( this.selectedItemIndex > this.ListToolItems.Count - 1 )
						this.selectedItemIndex = this.ListToolItems.Count -1;

					return this.selectedItemIndex; 
				}
				set
				{
					if ( value != this.selectedItemIndex )
					{
						this.owningTool.ValidateKeyChange( );

						// If the value is negative then just set it to -1.
						//
						if ( value < 0 )
							value = -1;

						if ( value > this.ListToolItems.Count - 1 )
							throw new ArgumentOutOfRangeException( ResourceStrings.GetString("LE_V2_Exception_11") );

						this.selectedItemIndex = value;
					}
				}
			}		
		}

		#endregion // ListToolSerializedProps
	
}
}
