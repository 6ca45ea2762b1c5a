using System;
using System.Runtime.Serialization;
using System.Globalization;
using System.Drawing;
using System.Reflection;
using System.Security.Permissions;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;


using Infragistics.Shared.Serialization;
using Infragistics.Shared;


namespace Infragistics.Win
{
	/// <summary>
	/// Encapsulates the settings for a ValueList object.
	/// </summary>
	/// <remarks>
	/// <p class="body">A ValueList object is used to perform translations between underlying data values stored in controls and alternate display values. ValueLists are also used to populate the 'drop-down' lists of ValueList controls.</p>
	/// </remarks>
	[Serializable]
	[TypeConverter(typeof(ValueList.ValueListTypeConverter))]
	public class ValueList : KeyedSubObjectBase, ISerializable, IValueList
	{
		#region Private Vars

        private const int InvalidDropDownListWidth = -1;
        private const DropDownListAlignment defaultDropDownListAlignment = DropDownListAlignment.Right;
        private const int defaultMaxDropDownItems = 8;

        private ValueListSortStyle valueListSortStyle = ValueListSortStyle.None;
        private ValueListDisplayStyle displayStyle = ValueListDisplayStyle.Default;
		private ValueListItemsCollection items = null;
		
		// when we populate the drop-down we figure out the max width that the 
		// text portion needs to be, since it's nice to auto size the drop-down
		// so it's the same size as the longest text portion
		//
		internal int dropDownTextWidth = 0;

		#region Events

		private DrawValueListItemEventHandler DrawValueListItemHandler;
		private ValueListChangedEventHandler  ValueListChangedHandler;
		private MeasureValueListItemEventHandler OwnerMeasureItemHandler;

		/// <summary>
		/// Called when an item is to be painted by owner
		/// </summary>
		public event DrawValueListItemEventHandler DrawValueListItem
		{
			add
			{
				this.DrawValueListItemHandler += value;
			}
			remove
			{
				this.DrawValueListItemHandler -= value;
			}
		}

		/// <summary>
		/// Occurs when the ValueList items or display style changes.
		/// </summary>
		public event ValueListChangedEventHandler ListChanged
		{
			add
			{
				this.ValueListChangedHandler += value;
			}
			remove
			{
				this.ValueListChangedHandler -= value;
			}
		}

		/// <summary>
		/// Occurs when an item is measured
		/// </summary>
		public event MeasureValueListItemEventHandler MeasureValueListItem
		{
			add
			{
				this.OwnerMeasureItemHandler += value;
			}
			remove
			{
				this.OwnerMeasureItemHandler -= value;
			}
		}

		#endregion End Events
		
		private AppearanceHolder appearanceHolder = null;

		private int		 ownerContentsVersion = 0;

		// the control that currently uses this value list
		//
		private IValueListOwner ownerControl = null;

		// this one is used to hold the drop-down list
		//
		private ValueListDropDown	 dropDownList = null;
		private AppearancesCollection appearances = null;

		// id used to identify this value list when it is persisted
		//
		private int itemID = 0;

		// width and alignment of the drop-down list
		//
		private int dropDownListWidth = InvalidDropDownListWidth;
		private DropDownListAlignment dropDownListAlignment = defaultDropDownListAlignment;
		private int maxDropDownItems = defaultMaxDropDownItems;

		// MRU (Most Recently Used) list support.
		// 
		private IMRUListProvider mruListProvider = null;

		private System.Windows.Forms.DrawMode drawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;


		private string		   formatString					= null;
		private System.IFormatProvider	formatProvider			= null;


		// forces the next GetDropDownItemsWidths call to measure the items again
		// 
		internal bool forceAfterDrawItem = false;

		#endregion

        internal ValueList( AppearancesCollection appearances, string key ) : base( key )
        {
            this.appearances = appearances;
            // Reset runs after the appearances collection is assigned, so the reset defaults apply
            // to this list.
            this.Reset();
        }
        
		[ EditorBrowsable(EditorBrowsableState.Never),Browsable(false) ]
		public ValueList() 
		{
			this.Reset();
			this.appearances = null;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public ValueList( int id )
		{
			this.Reset();
			
			this.itemID  = id;
			this.appearances = null;
		}

		internal ValueList( SerializationInfo info, StreamingContext context ) 
		{
			// Defaults are set first, so any property absent from the stream keeps its default.
			// Entries with unknown names are ignored.
			this.Reset();
			this.appearances = null;
			
			SerializationInfoEnumerator infoEnum;
			infoEnum = info.GetEnumerator();
			while ( infoEnum.MoveNext() )
			{
				SerializationEntry infoVal;
				infoVal = infoEnum.Current;

				switch ( infoVal.Name )
				{
					case "Appearance":
						
						this.appearanceHolder = (AppearanceHolder) Utils.DeserializeProperty( infoVal, typeof(AppearanceHolder), this.appearanceHolder );

						break;
					case "DisplayStyle":

						this.displayStyle = (ValueListDisplayStyle) Utils.DeserializeProperty( infoVal, typeof(ValueListDisplayStyle), this.displayStyle );
						
						break;
					
					case "Key":

						this.Key = (string) Utils.DeserializeProperty( infoVal, typeof(string), this.Key);
						
						break;
					
					case "Tag":

						DeserializeTag( infoVal );

						break;
					
					case "SortStyle":

						this.valueListSortStyle = (ValueListSortStyle) Utils.DeserializeProperty( infoVal, typeof(ValueListSortStyle), this.valueListSortStyle );
						
						break;

					case "Items": 

						this.items = (ValueListItemsCollection) Utils.DeserializeProperty( infoVal, typeof(ValueListItemsCollection), this.items);

						break;

					case "Id":

						this.itemID = (int)Utils.DeserializeProperty( infoVal, typeof(int), this.itemID );
						
						break;
				}
			}
		}

		/// <summary>
		/// Returns a string that represents this ValueList.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// if a key is specified, return that
			if ( null != this.Key && String.Empty != this.Key )
				return this.Key;
				
			// Without a key, the text is a resource string followed by this list's index in its
			// collection, falling back to the type name.
			if ( this.PrimaryCollection != null )
				// otherwise return the type and an index into our creating collection
				return Shared.SR.GetString("LE_ArgumentNullException_128") + this.PrimaryCollection.IndexOf(this).ToString();
			
			return this.GetType().Name;
		}

		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The assembly name is fixed, so the stream records this type under Infragistics.Win.
			info.AssemblyName = "Infragistics.Win";

			if (this.ShouldSerializeAppearance())
				Utils.SerializeProperty( info, "Appearance", this.appearanceHolder );
            if (ShouldSerializeDisplayStyle())
                Utils.SerializeProperty(info, "DisplayStyle", DisplayStyle);
            if (ShouldSerializeKey())
                Utils.SerializeProperty(info, "Key", Key);
            if (ShouldSerializeSortStyle())
                Utils.SerializeProperty(info, "SortStyle", SortStyle);
            SerializeTag(info);
            if (ShouldSerializeValueListItems())
                Utils.SerializeProperty(info, "Items", ValueListItems);
            // Id is always written, unlike the other properties, because ValueLists are identified
            // by it when persisted.
            Utils.SerializeProperty(info, "Id", this.itemID);
        }

		internal void CloneFrom( ValueList valueList )
		{
            SortStyle = valueList.valueListSortStyle;
			this.DisplayStyle = valueList.displayStyle;
			
			this.Key = valueList.Key;

			// The ValueListItems getter creates a collection on demand, so both sides have one
			// here.
			if ( this.ValueListItems != null && valueList.ValueListItems != null )
				this.items.InternalCloneFrom( valueList.items );

			if ( valueList.ShouldSerializeTag() )
				this.Tag = valueList.Tag;

			if ( valueList.HasAppearance )
				this.appearanceHolder = valueList.appearanceHolder.Clone();

			this.itemID	= valueList.itemID;
		}


		#region Public Methods and Properties

		/// <remarks>
		/// <p class="body">This property contains a ValueListItemsCollection object, which is a collection of ValueListItem objects.  Each ValueListItem object defines both a 'display' value and a 'data' value. The 'display' value is the text that is shown in a ValueList control and the text inside the ValueList's drop-down list. The 'data' value is the translation that is stored in the underlying data-source property 'behind' the ValueList on the form.  The interface that allows their item to be published.</p>
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ValueListItemsCollection ValueListItems
		{
			get
			{
				return this.GetValueListItemsCollection(true);
			}			
		}

		/// <summary>
		/// Indicates whether the ValueListItems collection should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeValueListItems()
		{
			return null != this.items && this.items.Count > 0;
		}

		/// <summary>
		/// Resets the ValueListItems property to an empty collection.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetValueListItems()
		{
			if (null != this.items)
				this.items.Clear();
		}

		/// <summary>
		/// Resets the DropDownListWidth property to it's default value or auto mode.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownListWidth()
		{
			this.DropDownListWidth = InvalidDropDownListWidth;
		}

		/// <summary>
		/// Indicates whether the DropDownListWidth should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeDropDownListWidth()
		{
			return (InvalidDropDownListWidth != this.DropDownListWidth );
		}

		/// <summary>
		/// Indicates whether the DropDownListAlignment should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeDropDownListAlignment()
		{
			return (defaultDropDownListAlignment != this.DropDownListAlignment);
		}

		/// <summary>
		/// Resets the DropDownListAlignment property to defaultDropDownListAlignment.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDropDownListAlignment()
		{
			this.DropDownListAlignment = defaultDropDownListAlignment;
		}

		/// <summary>
		/// Indicates whether the MaxDropDownItems should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeMaxDropDownItems()
		{
			return (defaultMaxDropDownItems != this.MaxDropDownItems);
		}

		/// <summary>
		/// Resets the MaxDropDownItems property to the default value. Used by the property grid.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaxDropDownItems()
		{
			this.MaxDropDownItems = defaultMaxDropDownItems;
		}

		/// <summary>
		/// Resets the DrawMode property to the default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDrawMode()
		{
			this.drawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
		}

		// returns the items collection, creating it first when create is true
		//
		internal ValueListItemsCollection GetValueListItemsCollection(bool create)
		{	
            if (create && this.items == null)
            {
                this.items = new ValueListItemsCollection(this);
                if (null != this.items)
                    this.items.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }

			return this.items;
		}

		/// <summary>
		/// Overriden. Called to let the object know when a contained sub object's property has changed.
		/// </summary>
		/// <param name="propChange">Specifies information about which property has changed and what the change was.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// keep the drop-down's font in sync with the appearance's font
			// 
			if ( null != this.DropDown && propChange.PropId is AppearancePropIds && (AppearancePropIds)propChange.PropId == AppearancePropIds.FontData )
			{
				Appearance changedAppearance = propChange.Source as Appearance;
				if ( null != changedAppearance )
				{
					AppearanceData appData = changedAppearance.Data;

					// Only a FontData change is applied to an existing drop-down, so its font
					// follows the appearance.
					this.DropDown.Font = appData.FontData.CreateFont( this.DropDown.Font ) ?? this.DropDown.Font;
				}
			}

			if ( this.HasAppearance && 
				this.appearanceHolder.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( ValueListPropIds.Appearance, propChange );	
                // An appearance change can alter fonts and images and therefore item sizes, so the
                // drop-down is made to remeasure.
                BumpContentsVersion();
				return;
			}

			if ( null != this.items && this.items == propChange.Source )
			{
				if ( propChange.PropId is ValueListPropIds )
				{
                    // Only adding, removing, clearing and value changes bump the contents version,
                    // which triggers remeasuring. All item changes are still forwarded as a
                    // ValueListItems change.
                    switch ( (ValueListPropIds)propChange.PropId )
                    {
                        case ValueListPropIds.Add:
                        case ValueListPropIds.Remove:
                        case ValueListPropIds.Clear:
                        case ValueListPropIds.Value:
                            this.BumpContentsVersion();
                            break;
                    }
				}

				this.NotifyPropChange( ValueListPropIds.ValueListItems, propChange );
			}
		}


        /// <summary>
        /// Returns/sets the sort style used for the valuelist data.
        /// </summary>
        /// <remarks>
        /// <p class="note"><b>Note:</b> This property will always be 'None' if the pass-thru behavior is enabled (i.e. if the ValueList has no items).</p>
        /// </remarks>
        /// <seealso cref="DisplayStyle"/>
        /// <seealso cref="ValueListItems"/>
        /// <seealso cref="ValueListItem"/>
        [LocalizedCategory("LC_Behavior"), LocalizedDescription("LD_ValueList_P_SortStyle")]
        public virtual ValueListSortStyle SortStyle
        {
            get 
            {
                return this.valueListSortStyle;
            }
            set
            {
                // A changed sort invalidates the cached item order and the measured contents.
                if ( this.valueListSortStyle != value )
                {
                    this.valueListSortStyle = value;

                    if ( null != this.items )
                        this.items.DirtyListItemsCache();
						
					this.BumpContentsVersion();
					this.NotifyPropChange( ValueListPropIds.SortStyle );
                }
            }
        }

        /// <summary>
        /// Use to force the contents to be re-read on next sync
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void BumpContentsVersion()
        {
            this.ownerContentsVersion++;
        }

		// the version of the contents, used by the drop-down to know
		// when it has to pull its values out of this valuelist again
		//
        internal int ContentsVersion
        {
            get 
            {
                return this.ownerContentsVersion;
            }
        }


        /// <summary>
        /// Returns/sets the display style used for the valuelist when rendered in a <see cref="ValueListDropDown"/>.
        /// </summary>
        /// <remarks>
        /// <p class="note"><b>Note:</b> This property will always be 'DataValue' if the pass-thru behavior is enabled (i.e. if the ValueList has no items).</p>
        /// </remarks>
        /// <seealso cref="SortStyle"/>
        /// <seealso cref="ValueListItems"/>
        /// <seealso cref="ValueListItem"/>
        /// <seealso cref="Appearance"/>
		[LocalizedDescription("LD_ValueList_P_DisplayStyle"), LocalizedCategory("LC_Behavior")]
        public virtual ValueListDisplayStyle DisplayStyle
        {
			get
            {
				return this.displayStyle;
            }
			[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1806")]
			set
            {

				// Values outside the declared ValueListDisplayStyle range are rejected before any
				// state changes.
				if ( value < ValueListDisplayStyle.Default || value > ValueListDisplayStyle.DisplayTextAndPicture )
					throw new InvalidEnumArgumentException();

				if ( displayStyle != value )
                {
                    displayStyle = value;
                    
					this.BumpContentsVersion();

                    this.NotifyPropChange(ValueListPropIds.DisplayStyle);
					
                }
            }
        }

        /// <summary>
        /// Provides access to Appearance object that defines the settings of a ValueList appearance object.
        /// </summary>
        /// <remarks>
        /// <p class="body">The Appearance object specifies information that oversees the display characteristics of a ValueList. This proeprty is read/write and returns/sets the logical Appearance object for the ValueList. The Appearance property provides all of the formatting information for ValueList objects.
        /// If no properties are set on the Appearance object, ValueLists will look to a parent's (e.g. a form's) appearance, and continue to look up the Appearance hierarchy until it finds one with properties set.</p>
        /// </remarks>
        [LocalizedCategory("LC_Appearance")]
        [LocalizedDescription("LD_ValueList_P_Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public AppearanceBase Appearance
        {
            get
            {
                if (appearanceHolder == null)
                {
                    appearanceHolder = new AppearanceHolder();

                    appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                if ( null != this.appearances )
                    appearanceHolder.Collection = this.appearances;

                return this.appearanceHolder.Appearance;
            }
            set
            {
                // The holder is updated only when there is no holder, no appearance yet, or a
                // different appearance is assigned.
                if (appearanceHolder == null || !appearanceHolder.HasAppearance || appearanceHolder.Appearance != value)
                {
					if ( null == appearanceHolder )
                    {          
                        this.appearanceHolder = new AppearanceHolder();

						appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					}
                    
					if ( null != this.appearances )
						appearanceHolder.Collection = this.appearances;

					appearanceHolder.Appearance = value;
					
					this.NotifyPropChange(ValueListPropIds.Appearance, null);
                }

            }
        }


        #endregion // Public Methods

		#region Internal Properties and Methods


		internal bool IsSorted
		{
			get
			{
				return ValueListSortStyle.None != this.valueListSortStyle;
			}
		}

		
		/// <summary>
		/// Used internally to access the appearance collection
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public AppearancesCollection Appearances
		{

			get
			{
				return this.appearances;
			}
		}

        internal void GetDropDownItemsWidths( ValueListDropDown ddList )
        {
            // Nothing to remeasure when the drop-down already holds this list's current contents
            // version and no forced pass is pending.
            if ( ddList.ContentsVersion == this.ContentsVersion && ddList.ContentSupplier == this && !this.forceAfterDrawItem )
                return;

			// A forced pass is used up here, so the next call measures again only if the version
			// or supplier changed.
			this.forceAfterDrawItem = false;

            this.dropDownTextWidth = 0;

			Graphics graphics = ddList.CreateGraphics();

			AppearanceData defaultData = new AppearanceData();

			if ( this.HasAppearance )
			{
				AppearancePropFlags propFlags = 
					AppearancePropFlags.FontName                 | 
					AppearancePropFlags.Image                    |
					AppearancePropFlags.FontBold                 |
					AppearancePropFlags.FontItalic               |
					AppearancePropFlags.FontUnderline            |
					AppearancePropFlags.FontStrikeout            |
					AppearancePropFlags.FontSize;

                AppearanceData appData = this.Appearance.Data;

				// Only font and image settings are merged, because those are all that affect an
				// item's measured size.
				AppearanceData.MergeAppearance( ref defaultData, appData, ref propFlags );
			}

            ddList.Clear();

            if ( null != this.MRUListProvider && this.MRUListProvider.SupportsMRUList )
            {
				int tempWidth = 0;

				int index;
				foreach ( object o in this.MRUListProvider.MRUList )
				{
					index = 0;
					// Lookup takes the start position by ref, so it is reset for every MRU value
					// so that each search covers the whole list.
					ValueListItem mruVl = this.ValueListItems.Lookup( ref index, o );
					if ( null != mruVl )
						this.DropDown.ComputeItemWidthAndHeight( mruVl, graphics, this.ownerControl.SizeOfImages, ref defaultData, ref tempWidth );

					if ( this.dropDownTextWidth < tempWidth )
						this.dropDownTextWidth = tempWidth;
				}
			}

            this.GetValueListItemsCollection(true);

            this.DirtyItemsCache();

			int itemCount = this.ValueListItems.Count;

            // with a large number of items the text width is calculated
            // only for every incr-th item
            // 
            int incr = ( itemCount <= 200 ) ? 1 : itemCount / 200;

			Size imageSize = null != this.ownerControl ? this.ownerControl.SizeOfImages : Size.Empty;

			for ( int i = 0; i < this.ValueListItems.Count; i++ )
			{
				int itemWidth = 0;

				bool measureText = ( 0 == i % incr );

                ddList.ComputeItemWidthAndHeight( this.ValueListItems[i], graphics, 
                    imageSize, ref defaultData, 
                    ref itemWidth, measureText );

                if ( this.dropDownTextWidth < itemWidth )
					this.dropDownTextWidth = itemWidth;
            }

            // The Graphics created above is released here; an exception while measuring would skip
            // this call.
            graphics.Dispose();
			
			// we must cache the contentVersion from this version of the valuelist
			// so that we can know if and when the valuelist changes
			//
			ddList.ContentsVersion = this.ownerContentsVersion;
            ddList.ContentSupplier = this;
        }

        private void DirtyItemsCache()
		{
			if ( null != this.items )
				this.items.DirtyItemsCache();
        }

		internal ValueListItem GetExactMatchOrContainedWithinLookup(string text, 
			ref int contents, int count)
		{
			ValueListItemsCollection	listItems = this.GetValueListItemsCollection(true);

			this.DirtyItemsCache();


			return  listItems.GetExactMatchOrContainedWithinLookup( ref contents, text, 
				count, true );
		}

		internal ValueListItem GetMatchingStartLookup(string text, 
			ref int count )
		{
			ValueListItemsCollection	listItems = this.GetValueListItemsCollection(true);

			this.DirtyItemsCache();

			int contents = -1;

			return  listItems.GetExactMatchOrContainedWithinLookup( ref contents, text, 
				count, false );			
		}

        internal ValueListItem Lookup(object originalValue)
        {
			int contents = -1;

            return Lookup(ref contents, originalValue);
        }

        internal ValueListItem Lookup(string originalValue)
        {
			int contents = -1;

            return Lookup(ref contents, originalValue);
        }

        internal ValueListItem Lookup(ref int contents, object originalValue)
		{
			ValueListItemsCollection	listItems = this.GetValueListItemsCollection(true);

			this.DirtyItemsCache();

            return  listItems.Lookup( ref contents, originalValue );
		}

        internal ValueListItem Lookup(ref int contents, string originalValue)
		{
			ValueListItemsCollection	listItems = this.GetValueListItemsCollection(true);

			this.DirtyItemsCache();

			// A string is matched according to DisplayStyle. DataValue styles compare it as a data
			// value, DisplayText styles look for an exact or contained display text, and Default
			// does a starts-with search. Default with an empty string, and any other style, gives
			// null.
			return  ((this.DisplayStyle == ValueListDisplayStyle.DataValue || this.DisplayStyle == ValueListDisplayStyle.DataValueAndPicture) ? 
					listItems.Lookup( ref contents, originalValue ) :
					(( this.DisplayStyle == ValueListDisplayStyle.DisplayText || this.DisplayStyle == ValueListDisplayStyle.DisplayTextAndPicture) ?
						listItems.GetExactMatchOrContainedWithinLookup( ref contents, originalValue, -1, false ) :
						((this.DisplayStyle != ValueListDisplayStyle.Default || originalValue.Length == 0) ? null : listItems.GetMatchingStartLookup( ref contents, originalValue)) ));
		}

		internal ValueListItem LookupFirstItem()
		{
			ValueListItemsCollection	listItems = this.GetValueListItemsCollection(true);

			return listItems.LookupFirstItem();
        }

		internal ValueListItem LookupFirstMatch( string originalValueStr, 
			int maskIncrement )
		{
			return this.GetMatchingStartLookup( originalValueStr, ref maskIncrement );
		}

		internal void InitAppearanceCollection( )
		{
			if ( null != this.appearances )
			{
				if ( null != this.appearanceHolder )
					this.appearanceHolder.Collection = this.appearances;

				if ( null != this.items )
					this.items.InitAppearanceCollection( );
			}
		}

		/// <summary>
		/// Returns true if an appearance has been created for this ValueList.
		/// </summary>
		[Browsable(false)]
		public bool HasAppearance
		{
			get
			{
				return null != this.appearanceHolder && this.appearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Indicates whether the Appearance should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected bool ShouldSerializeAppearance()
		{
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Appearance property.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance()
		{
			if ( this.HasAppearance )
			{
				this.appearanceHolder.Reset();
				this.NotifyPropChange( ValueListPropIds.Appearance );
			}
		}

		/// <summary>
		/// Indicates whether this object should be serialized.
		/// </summary>
		protected internal bool ShouldSerialize()
		{
			return true;
		}

		internal bool DisplayPicture
		{
			get
			{
				return this.DisplayStyle == ValueListDisplayStyle.Default ||
					   this.DisplayStyle == ValueListDisplayStyle.DataValueAndPicture ||
					   this.DisplayStyle == ValueListDisplayStyle.DisplayTextAndPicture ||
					   this.DisplayStyle == ValueListDisplayStyle.Picture;
			}
		}

		/// <summary>
		/// Called when the object is disposed.
		/// </summary>
		protected override void OnDispose()
		{
			if ( null != this.appearanceHolder )
			{
				// The handler is removed before the holder is reset, so resetting does not raise
				// notifications back into this list.
				this.appearanceHolder.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.appearanceHolder.Reset();
				this.appearanceHolder = null;
			}

			// The ValueListItems getter creates the collection if none exists, so this call always
			// has one to dispose.
			this.ValueListItems.Dispose();

			if ( null != this.dropDownList )
				this.dropDownList.Dispose();

			base.OnDispose();
		}

		/// <summary>
		/// Resets the DisplayStyle property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDisplayStyle()
		{
			this.DisplayStyle = ValueListDisplayStyle.Default;
		}

		/// <summary>
		/// Resets the SortStyle property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSortStyle()
		{
			this.valueListSortStyle = ValueListSortStyle.None;
		}

		/// <summary>
		/// Indicates whether the DisplayStyle should be serialized.
		/// </summary>
		protected bool ShouldSerializeDisplayStyle()
		{
			return ValueListDisplayStyle.Default != this.displayStyle;
		}

		/// <summary>
		/// Indicates whether the SortStyle should be serialized.
		/// </summary>
		protected bool ShouldSerializeSortStyle()
		{
			return ValueListSortStyle.None != this.valueListSortStyle;
		}

		internal void ResetContentsVersion()
		{
			this.ownerContentsVersion = 0;
		}

		/// <summary>
		/// Resets all properties to their default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void Reset()
		{
			this.ResetAppearance();
			this.ResetContentsVersion();
			this.ResetDisplayStyle();
			this.ResetSortStyle();
			this.ResetValueListItems();
			this.ResetDropDownListAlignment();
			this.ResetDropDownListWidth();
			this.ResetMaxDropDownItems();
			this.ResetDrawMode();
			this.ResetFormatString();
			this.ResetFormatProvider();
		}

		/// <summary>
		/// Initializes the appearances collection used by this ValueList.
		/// </summary>
		/// <param name="appearances">The appearances collection.</param>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void InitAppearances( AppearancesCollection appearances )
		{
			// sets the collection parent
			//
			this.appearances = appearances;

			if ( this.HasAppearance && null != this.appearances )
			{
                this.appearanceHolder.Collection = this.appearances;

				// Without the shared collection the holder is left alone; with it the holder is
				// attached and its change events are subscribed.
				this.appearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

			}

			if ( null != this.items )
                this.items.InternalInitAppearance( this );
		}

		void IValueList.CloseUp()
		{
			if ( null != this.dropDownList && this.dropDownList.DroppedDown )
			{
				this.dropDownList.DroppedDown = false;

				if ( this.ownerControl != null )
					this.ownerControl.OnCloseUp();
			}
		}

		internal ValueListDropDown DropDown
		{
			get
			{
				// the drop-down is only created once there is an owner
				//
				if ( null == this.dropDownList && this.ownerControl != null )
				{
					this.dropDownList = new ValueListDropDown( this );
					// A newly created drop-down is measured at once so its text width is known
					// before first use.
					this.GetDropDownItemsWidths( this.dropDownList );
				}

				return this.dropDownList;
			}

		}

		bool IValueList.SortByValue
		{
			get
			{
				// If the sort was to be done by value or if the value list is set to
				// display the data value or picture then sort the valuelist.
				//
				if ( ( ValueListSortStyle.AscendingByValue == this.SortStyle
					|| ValueListSortStyle.DescendingByValue == this.SortStyle )
					|| ( ValueListDisplayStyle.DataValue == this.DisplayStyle
					|| ValueListDisplayStyle.DataValueAndPicture == this.DisplayStyle
					|| ValueListDisplayStyle.Picture == this.DisplayStyle ) )
				{
					return true;
				}

				return false;
			}
		}

		void IValueList.Activate( IValueListOwner owner )
		{
			// The first owner is recorded before the DropDown getter is used, because that getter
			// creates the drop-down only when an owner exists.
			if (this.ownerControl == null)
				this.ownerControl = owner;

			if (owner != null)
			{
				// recreate the drop-down if it belongs to another control
				//
				if (	null != this.DropDown && this.DropDown.Parent != owner.Control )
				{
					this.dropDownList.Dispose();
					this.dropDownList = null;
				}
                this.DropDown.Parent = owner.Control;
            }

			// Force the list to populate when an editor is activated
			// so the proper column width can be calculated
			//
			if ( null != this.DropDown
				&& this.ValueListItems.Count > 0 
				&& this.DropDown.Items.Count == 0 
				)
			{
				this.forceAfterDrawItem = true;
				this.GetDropDownItemsWidths( this.DropDown );

            }

			// the current Activate'ed control is still in use, so just return
			//
			if (this.ownerControl == owner)
				return;

			// On a hand-over, the previous owner's open list is closed before the new owner takes
			// over.
			if ( this.ownerControl != null && ((IValueList)this).IsDroppedDown)
				((IValueList)this).CloseUp();

			this.ownerControl = owner;


		}

		/// <summary>
		/// Control which is currently using this valuelist
		/// </summary>
		/// <remarks>This is the control which currently owns this ValueList. Only one control (e.g. A grid or Infragistics editor control) can own a ValueList at a given time, and when its IsDroppedDown property is set to true, it shows the ValueList in a drop-down window. The Control that owns a ValueList exposes its active ValueList through the ValueList property.</remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public IValueListOwner Owner
        {
			get
			{
				return this.ownerControl;
			}
        }

		// This method is called when either the PageUp or the PageDown key is pressed.
		//
		void IValueList.ScrollPageUpPageDown(bool pageUp)
		{
			if ( null != this.DropDown && this.DropDown.Items.Count == 0 )
			{
				// populate the listItems as well as the widths of the list
				//
				GetDropDownItemsWidths( this.DropDown );
			}

			int visibleItemCount = this.DropDown.MaxDropDownItems;
			int newSel;

			// if pageup is pressed then scroll the selection up by the number of visible items
			// 
			if (pageUp)
			{
				// Paging clamps to the list bounds. With selection 5 and 8 visible items, Page Up
				// gives -3, which is clamped to 0.
				newSel = this.DropDown.SelectedIndex - visibleItemCount;
				if (newSel < 0)
					this.DropDown.SelectedIndex = 0;
				else
					this.DropDown.SelectedIndex = newSel;
				return;
			}

			// otherwise, scroll down
			// 
			newSel = this.DropDown.SelectedIndex + visibleItemCount;
			// Page Down clamps to the last index in the same way.
			if (newSel > this.DropDown.Items.Count - 1)
				this.DropDown.SelectedIndex = this.DropDown.Items.Count - 1;
			else
				this.DropDown.SelectedIndex = newSel;
		}

		void IValueList.DeActivate( IValueListOwner owner )
		{
			// Only the current owner can deactivate; calls from any other control are ignored.
			if ( this.ownerControl == owner )
			{
				if ( ((IValueList)this).IsDroppedDown )
					((IValueList)this).CloseUp();

				this.ownerControl = null;
			}
		}

		bool IValueList.DropDown( Rectangle dropDownRect, int buttonTop, string text )
		{
			// Each call toggles the list: it opens a closed list and closes an open one. Setup and
			// measuring happen only when opening.
			bool willDropDown = !this.DropDown.DroppedDown;
			
			if (willDropDown)
			{
				this.DropDown.MaxDropDownItems = this.MaxDropDownItems;
				this.DropDown.DrawMode = this.DrawMode;

				// force the contents to be loaded
				//
				this.GetDropDownItemsWidths(this.DropDown);

				// The screen rectangle is converted into the owner control's client coordinates
				// before the popup is positioned.
				Rectangle clientRect = this.ownerControl.Control.RectangleToClient( dropDownRect );
				this.DropDown.AdjustSizePositionToFitAllItems( clientRect );

				// If focusing is not allowed then an exception will be thrown,
				// which we need to catch.
				// 
				try
				{
					UIPermission uiPerms = null;
					// UI window permission is asserted only when the drop-down type shares this
					// assembly's public key, and the assert is reverted right after focusing.
					if ( HasSamePublicKey( this.DropDown.GetType( ) ) )
					{
						uiPerms = new UIPermission( UIPermissionWindow.SafeSubWindows );
						uiPerms.Assert();
					}

					this.DropDown.Focus();

					if ( null != uiPerms )
						UIPermission.RevertAssert();
				}
				catch {}

				// reset the text to what we had before the drop-down part.  We might have 
				// dirtied it while doing the SetupPopup (comparing text along the way, etc.)
				//
				this.DropDown.Text = text;

			}

			this.DropDown.DroppedDown = willDropDown;

            // Always returns true, whether the list was opened or closed.
            return true;
		}


		string IValueList.GetText(object value, ref int contents)
		{
			ValueListItem valueListItem = this.Lookup(ref contents, value);

			return valueListItem == null ? null : valueListItem.DisplayString;
		}

        int IValueList.ItemCount
        {
            get
            {
				int count = this.ValueListItems.Count;

				// The count covers both the items and the MRU entries, since both are shown in the
				// drop-down.
				if ( null != this.MRUListProvider )
					count += this.MRUListProvider.MRUList.Count;

				return count;


            }
        }

		string IValueList.GetText(int index)
		{
			return this.DropDown.GetText( index ); 
		}

		object IValueList.GetValue(string text, ref int contents)
		{
            object v =  this.Lookup( ref contents, text );

            if ( v != null && v is ValueListItem )
				v = ((ValueListItem)v).DataValue;

            return v;
        }

		object IValueList.GetValue( string text, ref int contents, 
			int maskIncrement, bool inMask )
		{
			object r = null;
			// Inside a mask, matching uses the exact-or-contained search limited to maskIncrement
			// characters.
			if ( !inMask )
				r = this.Lookup( ref contents, text );
			else
				r = this.GetExactMatchOrContainedWithinLookup( text, ref contents, maskIncrement );

			if ( null != r && r is ValueListItem )
				return ((ValueListItem)r).DataValue;
			else
				return r;
		}

		object IValueList.GetValue( int itemIndex )
		{
			// A negative index means no selection, so null is returned.
			if ( itemIndex < 0 )
				return null;

			// When the drop-down doesn't exist, return the value of the item directly.
			// 
			if ( null == this.DropDown )
			{
				// Without a drop-down the value is read from the items directly. An index at or
				// beyond Count is not range-checked here.
				if ( 0 == this.ValueListItems.Count )
					return null;

				ValueListItem vli = this.ValueListItems[itemIndex];
				return null != vli ? this.ValueListItems[itemIndex].DataValue : null;
			}
			else
			{
				object val = null;
				try
				{
					val = this.DropDown.GetData( itemIndex );
				}
				catch
				{
					// Any failure reading the drop-down item is reported as an out-of-range index.
					throw new System.ArgumentOutOfRangeException( 
						Shared.SR.GetString("LE_ArgumentOutOfRangeException_119") );
				}

				return val;
			}
		}

        void IValueList.ResolveItemAppearance( int itemIndex, ref AppearanceData appData, 
            ref AppearancePropFlags flags)
		{
			if ( itemIndex < 0 || itemIndex >= this.ValueListItems.Count)
                throw new ArgumentOutOfRangeException( Shared.SR.GetString("LE_ArgumentOutOfRangeException_120"),  Shared.SR.GetString("LE_ArgumentOutOfRangeException_121") );
			
            ValueListItem item = this.ValueListItems[itemIndex];

			if ( item.HasAppearance )
				AppearanceData.MergeAppearance(ref appData, 
					item.Appearance.Data, ref flags );
        }


		bool IValueList.IsDroppedDown
		{
			get
			{
				return null != this.DropDown && this.DropDown.DroppedDown;
			}
		}

		int IValueList.SelectedItemIndex
		{
			get
			{
				return this.SelectedIndex;
			}
			set
			{
				this.SelectedIndex = value;
			}
		}

		bool IValueList.ShouldDisplayText
		{
			get
			{
				return this.DisplayStyle != ValueListDisplayStyle.Picture;
			}
		}

		bool IValueList.ShouldDisplayImage
		{
			get
			{
				return this.DisplayStyle == ValueListDisplayStyle.DataValueAndPicture		  ||
					   this.DisplayStyle == ValueListDisplayStyle.DisplayTextAndPicture	  ||
					   this.DisplayStyle == ValueListDisplayStyle.Picture ||
					   this.DisplayStyle == ValueListDisplayStyle.Default;
			}
		}

		void IValueList.MoveNextItemPreviousItem(bool previous)
		{
			if ( null != this.DropDown && this.DropDown.Items.Count == 0 )
			{
				// populate the listItems as well as the widths of the list
				//
				GetDropDownItemsWidths( this.DropDown );
			}

			if ( null == this.DropDown || this.DropDown.Items.Count == 0 )
				return;

			// With nothing selected, the first move always selects position 0.
			if (this.DropDown.SelectedIndex == -1)
				this.DropDown.SelectedIndex = 0;

			else if (previous)
			{
				if (this.DropDown.SelectedIndex > 0)
					this.DropDown.SelectedIndex = this.DropDown.SelectedIndex - 1;
			}
				
			else if (this.DropDown.SelectedIndex < this.DropDown.Items.Count - 1)
				this.DropDown.SelectedIndex = this.DropDown.SelectedIndex + 1;
		}

		void IValueList.MoveFirstItemLastItem(bool last)
		{
			if ( null != this.DropDown && this.DropDown.Items.Count == 0 )
			{
				// populate the listItems as well as the widths of the list
				//
				GetDropDownItemsWidths( this.DropDown );
			}

			// An empty list leaves the selection unchanged.
			if ( this.DropDown.Items.Count == 0)
				return;

			if ( last )
				this.DropDown.SelectedIndex = this.DropDown.Items.Count - 1;

			else
				this.DropDown.SelectedIndex = 0;

		}

		internal ValueListsCollection Collection
		{
			get
			{
				return this.PrimaryCollection as ValueListsCollection;
			}
			set
			{
				this.PrimaryCollection = value;

				// An id is taken from the collection only while it is still 0, so ids that were
				// deserialized or passed to the constructor are kept.
				if ( null != value && 0 == this.itemID )
					this.itemID = value.GetNextID();
			}
		}

		/// <summary>
		/// Id used to identify this ValueList when it is persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public int InternalID
		{
			get
			{
				return this.itemID;
			}
		}

		
		#endregion // Internal properties and methods

		#region UltraValueList properties and methods

        /// <summary>
        /// Specifies whether the scrolling list will be attached to the left or right side of the control (Right is the default).
        /// </summary>
        [LocalizedDescription("LD_ValueListBindableAttribute_P_DropDownListAlignment")]
		public DropDownListAlignment DropDownListAlignment
		{
			get
			{
				return this.dropDownListAlignment;
			}
			set
			{
				if (this.dropDownListAlignment != value)
				{
					this.dropDownListAlignment = value;
				}
			}
		}

		/// <summary>
		/// Specifies the maximum number of items in the scrolling list.  If there are more items in the list than this value then scrollbars will appear on it.
		/// </summary>
		[LocalizedDescription("LD_ValueListBindableAttribute_P_MaxDropDownItems")]
		public int MaxDropDownItems
		{
			get
			{
				return this.maxDropDownItems;
			}
			set
			{
				if (this.maxDropDownItems != value)
				{
					this.maxDropDownItems = value;
				}
			}
		}

		/// <summary>
		/// Returns or sets the selected item of the drop-down list.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedDescription("LD_ValueListBindableAttribute_P_SelectedItem")]
		public object SelectedItem
		{
			get
			{
				return null != this.DropDown ? this.DropDown.SelectedItem : null;
			}
			set
			{
				if ( null != this.DropDown )
					this.DropDown.SelectedItem = value;
			}
		}

		/// <summary>
		/// Returns or sets the width in pixels of the drop-down list.  Set this property to -1
		/// if you wish the width to automatically fit the longest data string in the value list.
		/// </summary>
		[LocalizedDescription("LD_ValueListBindableAttribute_P_DropDownListWidth")]
		public int DropDownListWidth
		{
			get
			{
				return dropDownListWidth;
			}
			set
			{
				if (this.dropDownListWidth != value)
				{
					this.dropDownListWidth = value;
				}
			}
		}
        
		/// <summary>
		/// Returns or sets the currently selected item in the valuelist
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedDescription("LD_ValueListBindableAttribute_P_SelectedIndex")]
		public int SelectedIndex
		{
			get
			{
				if ( null == this.DropDown )
					return -1;

				if ( this.HasMRUItems )
				{
					// With MRU entries the drop-down position differs from the item index, so the
					// selected item is mapped back to its index in ValueListItems. The result is
					// -1 when the selection is not a ValueListItem.
					ValueListItem vli = this.DropDown.SelectedItem as ValueListItem;
					if ( null != vli )
						return this.ValueListItems.IndexOf( vli );

				}
				else
				{
                        return this.DropDown.SelectedIndex;

				}

				return -1;
			}
			set
			{
				if ( null == this.DropDown )
					return;

				if ( !this.HasMRUItems )
				{
					this.DropDown.SelectedIndex = value;
				}
				else if ( -1 == value )
				{
					this.DropDown.SelectedIndex = -1;
				}
				else
				{
					// With MRU entries present, a ValueListItems index is shifted past the MRU
					// part of the drop-down by GetFirstValueListDropDownIndex() + 1. The value -1
					// is passed through unchanged to clear the selection.
					int newIndex = value + this.GetFirstValueListDropDownIndex() + 1;
					this.DropDown.SelectedIndex = newIndex;
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether your code or the operating system will draw fixed- 
		/// sized or variable-sized elements in a ValueList control.
		/// </summary>
		/// <remarks>Normal is not allowed.</remarks>
		[ LocalizedDescription("LD_ValueListBindableAttribute_P_DrawMode") ]
		public System.Windows.Forms.DrawMode DrawMode
		{
			get
			{
				return this.drawMode;
			}
			set
			{
				if ( this.drawMode != value )
				{
                    // Normal is rejected; only owner-drawn modes are accepted.
                    if ( System.Windows.Forms.DrawMode.Normal == value )
						throw new System.ArgumentException( Shared.SR.GetString("LE_ArgumentException_173") );

					this.drawMode = value;
				}
			}
		}

		/// <summary>
		/// String used to customize the display.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public string FormatString
		{
			get
			{
				return this.formatString;
			}
			set
			{
				if ( value != this.formatString )
				{
					this.formatString = value;
				}
			}
		}

		/// <summary>
		/// Object used to provide globalization for applying the format string.
		/// </summary>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public System.IFormatProvider FormatProvider
		{
			get
			{
				return this.formatProvider;
			}
			set
			{
				if ( value != this.formatProvider )
				{
					this.formatProvider = value;
				}
			}
		}

		/// <summary>
		/// Resets the FormatString property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFormatString()
		{
			this.FormatString = null;
		}

		/// <summary>
		/// Resets the FormatProvider property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetFormatProvider()
		{
			this.FormatProvider = null;
		}

		/// <summary>
		/// Searches for an item in the ValueList that starts with the specified string.
		/// </summary>
		/// <param name="s">String to search for</param>
		/// <returns>Index of the found item</returns>
		public int FindString( string s )
		{
			return this.DropDown.FindString( s );
		}		
		
		/// <summary>
		/// Searches the ValueList for an item that starts with the specified string.
		/// The search starts at the specified item index.
		/// </summary>
		/// <param name="s">String to search for</param>
		/// <param name="startIndex">Item index to begin search from. This item is excluded from the search.</param>
		/// <returns>Item index of the first found index that matches the specified string. Starts the search from the 
		/// specified start index.</returns>
        public int FindString( string s, int startIndex )
        {
			return this.DropDown.FindString( s, startIndex );
		}

        /// <summary>
        /// Finds the ValueList item that matches the specified string exactly.
        /// </summary>
        /// <param name="s">Item to search for.</param>
        /// <returns>Index of the found item.</returns>
		public int FindStringExact( string s )
        {
            return this.DropDown.FindStringExact( s );
		}

        /// <summary>
        /// Finds the ValueList item that matches the specified string exactly.
        /// </summary>
        /// <param name="s">Item to search for.</param>
        /// <param name="startIndex">Item index to being search from. This item is excluded from the search.</param>
        /// <returns>Index of the found item.</returns>
		public int FindStringExact( string s, int startIndex )
        {
            return this.DropDown.FindStringExact( s, startIndex );
		}

		/// <summary>
		/// Gets the height of an item in the ValueList. Item height can vary from item to item in the list if 
		/// ValueList is of variable height.
		/// </summary>
		/// <param name="index">Index of the item from the ValueList.</param>
		/// <returns>Returns height in pixels of the specified item in the ValueList.</returns>
		public int GetItemHeight( int index )
		{
			return this.DropDown.GetItemHeight( index );
		}

		/// <summary>
		///	Gets the text of the specified ValueList item.
		/// </summary>
		/// <param name="item">The item for which to retrieve text.</param>
		/// <returns>Item's display string.</returns>
		public string GetItemText( object item )
		{
			return this.DropDown.GetItemText( item );
		}

		#region MRUListProvider

		/// <summary>
		/// Property to hold the MRU (Most Recently Used) list provider.
		/// </summary>
		/// <seealso cref="SelectedIndex"/>
		[ Browsable( false ), DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public IMRUListProvider MRUListProvider
		{
			get
			{
				return this.mruListProvider; 
			}
			set
			{
				this.mruListProvider = value;
			}
		}

		internal bool IsLastMRUItem( int index )
		{
			return this.HasMRUItems && index == this.MRUListProvider.MRUList.Count - 1;
		}

		internal bool IsDividerItem( int index )
		{
			// The divider sits right after the MRU entries, at the position equal to the MRU
			// count. For example, 3 MRU entries occupy positions 0 to 2 and the divider is at 3.
			return this.HasMRUItems && index == this.MRUListProvider.MRUList.Count;
		}

        internal bool HasMRUItems
		{
			get
			{
				return null != this.MRUListProvider 
					&& this.MRUListProvider.SupportsMRUList 
					&& this.MRUListProvider.MRUList.Count > 0;
			}
		}

		#endregion // MRUListProvider
        
		internal bool IsMRUDropDownItem( int index )
		{
			// MRU entries occupy drop-down positions 0 to MRUList.Count - 1.
			return this.HasMRUItems && index > -1 && index < this.MRUListProvider.MRUList.Count;
		}

		internal int GetFirstValueListDropDownIndex( )
		{
			if ( this.ValueListItems.Count == 0 )
				return -1;
			
			// Without MRU items the value list will never have a divider 
			// item so just return 0.
			// 
			return this.HasMRUItems ? this.MRUListProvider.MRUList.Count - 1 : 0;
		}

        internal int FindExactDisplayString( string displayString )
        {
            int i;

            for( i = 0; i < this.ValueListItems.Count; ++i )
            {
                // Display strings are compared with a case-sensitive ordinal equality; the first
                // match wins.
                if( this.ValueListItems[ i ].DisplayString.Equals( displayString ) )
                {
                    return i;
                }
            }
            return -1;
        }
		#endregion // ValueList properties

		#region Events

		internal void FireDrawValueListItemEvent(DrawValueListItemEventArgs e)
		{
			// no subscribers
			//
			if (this.DrawValueListItemHandler == null)
				return;

			this.DrawValueListItemHandler( this, e );

		}

		internal void FireValueListChangedEvent(ValueListChangedEventArgs e)
		{
			// no subscribers
			//
			if (this.ValueListChangedHandler == null)
				return;

			this.ValueListChangedHandler( this, e );

		}

        internal void FireMeasureValueListItemEvent(MeasureValueListItemEventArgs e)
        {
            // no subscribers
            //
            if (this.OwnerMeasureItemHandler == null)
                return;

            this.OwnerMeasureItemHandler( this, e );

        }

		#endregion // events

		#region Private Methods

		/// <summary>
		/// Calling this method does a quick sync between the changed valuelist items
		/// and the drop-down. This is used in the dialog designer during when we change
		/// the order of the items in the valuelist.
		/// </summary>
		public void ReSyncContents( )
		{
			if ( null != this.dropDownList )
				this.GetDropDownItemsWidths( this.DropDown );
		}

		internal void ForceNextAfterDrawItem( )
		{
			this.forceAfterDrawItem = true;
		}

		#region ValueListTypeConverter Class

		/// <summary>
		/// Specialized TypeConverter class for the ValueList class that allows it to be serialized persisted at design time.
		/// </summary>
		public sealed class ValueListTypeConverter : ExpandableObjectConverter
		{
			///	<summary>
			///	CanConvertTo override
			///	</summary>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				if (destinationType == typeof(InstanceDescriptor) ) return true;
				return base.CanConvertTo(context, destinationType);
			}

			///	<summary>
			///	ConvertTo override
			///	</summary>
			[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2208")]
			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				// Check for null
				//
				if (destinationType == null) 
					throw new ArgumentNullException( Shared.SR.GetString("LE_ArgumentNullException_173") );

				if (destinationType == typeof(InstanceDescriptor) &&  value is ValueList ) 
				{                
					ValueList v = (ValueList)value;
					// The designer persists a ValueList as a call to new ValueList(id), so the int
					// constructor must stay public.
					ConstructorInfo ctor = typeof(ValueList).GetConstructor(new Type[]{typeof(int)});    

					if ( null != ctor)
						return new InstanceDescriptor( ctor,  new object[]{v.itemID}, false);
				}

				return base.ConvertTo(context, culture, value, destinationType);
			}
		}

		#endregion // ValueListTypeConverter Class

		#region ValueListBindableAttribute Class
		[AttributeUsage(System.AttributeTargets.Class)]
		public class ValueListBindableAttribute : System.Attribute
		{
			bool bindable;
    
			public ValueListBindableAttribute( bool bindable ) 
			{
				this.bindable = bindable;
			}
    
			public bool Bindable
			{
				get
				{
					return this.bindable; 
				}
			}
		}
		#endregion // ValueListBindableAttribute Class

		#endregion // Private Methods
	}
}
