using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using ObjPropChangeHandler = Infragistics.Shared.SubObjectPropChangeEventHandler;

namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>
	/// Holds the appearance and button layout settings of a scroll bar.
	/// </summary>
	[ TypeConverter( typeof( Infragistics.Win.UltraWinScrollBar.ScrollBarLookTypeConverter ) ),
	Serializable() ]
    public partial class ScrollBarLook : Infragistics.Shared.SubObjectBase, ISerializable, IDeserializationCallback
    {
		private const bool DEFAULT_MIN_MAX_BUTTONS_VISIBLE = false;

		private const ScrollBarArrowStyle DEFAULT_SCROLL_BAR_ARROW_STYLE = ScrollBarArrowStyle.OneAtEachEnd;

		// general properties
		private bool				minMaxButtonsVisible	= DEFAULT_MIN_MAX_BUTTONS_VISIBLE;

		private ScrollBarArrowStyle scrollBarArrowStyle		= DEFAULT_SCROLL_BAR_ARROW_STYLE;

		// Appearance fields
		private AppearancesCollection	appearances = null;

		private AppearanceHolder appearanceHolder = null;

        private AppearanceHolder buttonAppearanceHolder = null;

        private AppearanceHolder thumbAppearanceHolder = null;

        private AppearanceHolder trackAppearanceHolder = null;


		/// <summary>
		/// Initializes a new instance of <see cref="ScrollBarLook"/>.
		/// </summary>
        public ScrollBarLook()
        {
        }

		/// <summary>
		/// Initializes a new instance of <see cref="ScrollBarLook"/>.
		/// </summary>
		/// <param name="appearances">AppearancesCollection</param>
		public ScrollBarLook( AppearancesCollection appearances )
		{
			this.appearances = appearances;
		}

		/// <summary>
		/// Initializes a new instance of <see cref="ScrollBarLook"/> with a 
		///  serialization info and context.
		/// </summary>
		/// <param name="info">Serialization info</param>
		/// <param name="context">Serialization context</param>
		protected ScrollBarLook( SerializationInfo info, StreamingContext context )
		{
			#region Initializing Members
			this.minMaxButtonsVisible = false;
			this.scrollBarArrowStyle = ScrollBarArrowStyle.OneAtEachEnd;
			this.appearances = null;
			this.appearanceHolder = null;
            this.buttonAppearanceHolder = null;
            this.thumbAppearanceHolder = null;
            this.trackAppearanceHolder = null;
            #endregion //Initializing Members

			SerializationEntry entry;
			SerializationInfoEnumerator infoEnum = info.GetEnumerator();

			// Entries are matched by name, so their order in the stream does not matter. Names
			// that are not listed here are ignored.
			while( infoEnum.MoveNext( ) )
			{
				entry = infoEnum.Current;
				switch( entry.Name )
				{
					#region Deserialize Members
					case "MinMaxButtonsVisible":

						// This goes through the property setter, so a change from the default
						// raises a property notification during construction.
						MinMaxButtonsVisible = (bool) Utils.DeserializeProperty( entry, typeof( bool ), this.MinMaxButtonsVisible );

						break;

					case "ScrollBarArrowStyle":

						this.ScrollBarArrowStyle = (ScrollBarArrowStyle) entry.Value;

						this.ScrollBarArrowStyle = (ScrollBarArrowStyle) Utils.DeserializeProperty( entry, typeof( ScrollBarArrowStyle ), this.ScrollBarArrowStyle );

						break;

					case "Appearance":

						// Restored holders are not hooked to the change handler here. That happens
						// in OnDeserialization, once the whole object graph is complete.
						this.appearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(
							entry,
							typeof( AppearanceHolder ),
							this.appearanceHolder );

						break;

					case "ButtonAppearance":

						this.buttonAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(
							entry,
							typeof( AppearanceHolder ),
							this.buttonAppearanceHolder );

						break;

					case "ThumbAppearance":

						this.thumbAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(
							entry,
							typeof( AppearanceHolder ),
							this.thumbAppearanceHolder );

						break;

					case "TrackAppearance":

						this.trackAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty(
							entry,
							typeof( AppearanceHolder ),
							this.trackAppearanceHolder );

						break;

					case "Tag":

						base.DeserializeTag( entry );

						break;

					#endregion
				}
			}
		}

		#region ISerializable/IDeserializationCallback

		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// The assembly name is set explicitly so the type is looked up in that assembly when
			// the stream is read back.
			info.AssemblyName = @"Infragistics.Win";

			// Only values that differ from their defaults are written. This keeps the stream small
			// and lets the reading constructor fall back to its defaults.
			if ( this.ShouldSerializeAppearance())
				Utils.SerializeProperty(info, "Appearance", this.appearanceHolder);

			if ( this.ShouldSerializeButtonAppearance())
				Utils.SerializeProperty(info, "ButtonAppearance", this.buttonAppearanceHolder);

			if ( this.ShouldSerializeTrackAppearance())
				Utils.SerializeProperty(info, "TrackAppearance", this.trackAppearanceHolder);

			if ( this.ShouldSerializeThumbAppearance())
				Utils.SerializeProperty(info, "ThumbAppearance", this.thumbAppearanceHolder);

			if ( this.ShouldSerializeScrollBarArrowStyle())
				Utils.SerializeProperty(info, "ScrollBarArrowStyle", this.scrollBarArrowStyle);

			base.SerializeTag( info );

			if ( this.ShouldSerializeMinMaxButtonsVisible())
				Utils.SerializeProperty(info, "MinMaxButtonsVisible", this.minMaxButtonsVisible);


		}

		/// <summary>
		/// This runs after the whole graph is deserialized. Each restored holder is subscribed so
		/// that edits to it bubble up as notifications from this object.
		/// </summary>
		void IDeserializationCallback.OnDeserialization( object sender )
		{
			if ( this.appearanceHolder != null )
			{
				this.appearanceHolder.SubObjectPropChanged += new ObjPropChangeHandler(this.SubObjectPropChangeHandler);
			}

			if ( this.buttonAppearanceHolder != null )
			{
				this.buttonAppearanceHolder.SubObjectPropChanged += new ObjPropChangeHandler(this.SubObjectPropChangeHandler);
			}

			if ( this.thumbAppearanceHolder != null )
			{
				this.thumbAppearanceHolder.SubObjectPropChanged += new ObjPropChangeHandler(this.SubObjectPropChangeHandler);
			}

			if ( this.trackAppearanceHolder != null )
			{
				this.trackAppearanceHolder.SubObjectPropChanged += new ObjPropChangeHandler(this.SubObjectPropChangeHandler);
			}
		}

		#endregion
		


		/// <summary>
		/// Indicates whether or not the min and max buttons are displayed
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ScrollBarLook_P_MinMaxButtonsVisible")]
		public bool MinMaxButtonsVisible
		{
			get { return this.minMaxButtonsVisible; }
			set 
			{
				// Assigning the current value returns early, so no notification is raised.
				if ( this.minMaxButtonsVisible == value )
					return;

				this.minMaxButtonsVisible = value;

				this.NotifyPropChange( ScrollBarPropertyIds.MinMaxButtonsVisible );
			}
		}

		/// <summary>
		/// Determines whether the <see cref="MinMaxButtonsVisible"/> property should be serialized. 
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeMinMaxButtonsVisible() 
		{ 
			return this.minMaxButtonsVisible != ScrollBarLook.DEFAULT_MIN_MAX_BUTTONS_VISIBLE; 
		}

		/// <summary>
		/// Resets the <see cref="MinMaxButtonsVisible"/> property to its default state. 
		/// </summary>
        /// <seealso cref="MinMaxButtonsVisible"/>  
		[	EditorBrowsable(EditorBrowsableState.Never) ]
		public void ResetMinMaxButtonsVisible() { this.MinMaxButtonsVisible = ScrollBarLook.DEFAULT_MIN_MAX_BUTTONS_VISIBLE; }

		/// <summary>
		///  Returns/Sets the look and position of the buttons in a scroll bar.
		/// </summary>
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ScrollBarLook_P_ScrollBarArrowStyle")]
		public ScrollBarArrowStyle ScrollBarArrowStyle
		{
			get { return this.scrollBarArrowStyle; }
			set
			{
				if ( this.scrollBarArrowStyle == value )
					return;

				// The value is checked against the enum's defined values, so out-of-range integers
				// cast to ScrollBarArrowStyle are rejected with InvalidEnumArgumentException.
				if ( !Enum.IsDefined( typeof( ScrollBarArrowStyle ), value ) )
					throw new InvalidEnumArgumentException( "value", (int)value, typeof( ScrollBarArrowStyle ) );

				this.scrollBarArrowStyle = value;
				this.NotifyPropChange( ScrollBarPropertyIds.ScrollBarArrowStyle );
			}
		}

		/// <summary>
		/// Determines whether the <see cref="ScrollBarArrowStyle"/> property should be serialized. 
		/// </summary>
        /// <seealso cref="ScrollBarArrowStyle"/>  
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeScrollBarArrowStyle() 
		{ 
			return this.scrollBarArrowStyle != ScrollBarLook.DEFAULT_SCROLL_BAR_ARROW_STYLE; 
		}

		/// <summary>
		/// Resets the <see cref="ScrollBarArrowStyle"/> property to its default state. 
		/// </summary>
        /// <seealso cref="ScrollBarArrowStyle"/>  
		[EditorBrowsable(EditorBrowsableState.Never) ]
		public void ResetScrollBarArrowStyle() { this.ScrollBarArrowStyle = ScrollBarLook.DEFAULT_SCROLL_BAR_ARROW_STYLE; }

		/// <summary>
		/// Returns/Sets an appearance object whose settings effect the rendering of the WinScrollBar.
		/// </summary>
		[ LocalizedCategory("LC_Appearance") ]        
		[ LocalizedDescription("LD_ScrollBarLook_P_Appearance")]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public AppearanceBase Appearance
        {
            get 
			{ 
				// The holder is created lazily on first read, so reading the property is enough to
				// create it. HasAppearance stays false until an appearance actually exists.
				if ( this.appearanceHolder == null )
				{
					this.appearanceHolder = new AppearanceHolder();

					this.appearanceHolder.SubObjectPropChanged += new ObjPropChangeHandler(this.SubObjectPropChangeHandler);
				}

				// The collection is reassigned on every read, so a collection supplied later
				// through InitializeAppearances takes effect for holders created before it.
				this.appearanceHolder.Collection = this.appearances;

				return this.appearanceHolder.Appearance; 
			}
            set 
			{ 
				// The assignment is skipped only when an appearance already exists and is the same
				// object. Otherwise the new value is stored and a notification is raised.
				if ( this.appearanceHolder == null || 
					!this.appearanceHolder.HasAppearance || 
					value != this.appearanceHolder.Appearance )
				{
					if ( this.appearanceHolder == null )
					{
						this.appearanceHolder = new AppearanceHolder();

						this.appearanceHolder.SubObjectPropChanged += new ObjPropChangeHandler(this.SubObjectPropChangeHandler);
					}

					// make sure collection reference is set before setting the appearance
					this.appearanceHolder.Collection = this.appearances;

					this.appearanceHolder.Appearance = value; 

					this.NotifyPropChange( ScrollBarPropertyIds.Appearance );
				}
			}
		}

		/// <summary> 
		/// Indicates whether an appearance object has been created for the Appearance property.
		/// </summary>
        ///  <seealso cref="ScrollBarLook.ResetAppearance"/>
        ///  <seealso cref="ScrollBarLook.Appearance"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasAppearance
		{
			// This checks the holder for an actual appearance, not just whether the holder exists.
			// A holder created by merely reading Appearance does not count.
			get { return (this.appearanceHolder != null && this.appearanceHolder.HasAppearance); }
		}

		/// <summary> Determines if the Appearance should be serialized.</summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeAppearance()
		{
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}

		/// <summary> Resets the Appearance.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetAppearance() 
		{ 
			// Resetting an appearance that was never created does nothing and raises no
			// notification.
			if ( this.HasAppearance  )
			{
				this.appearanceHolder.Reset();

				this.NotifyPropChange( ScrollBarPropertyIds.Appearance );
			}
		}

		/// <summary>
		/// Returns/Sets an appearance object whose settings effect the rendering of the WinScrollBar.
		/// </summary>
		[ LocalizedCategory("LC_Appearance") ]        
		[ LocalizedDescription("LD_ScrollBarLook_P_ButtonAppearance") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearanceBase ButtonAppearance
		{
			get 
			{ 
				if ( this.buttonAppearanceHolder == null )
				{
					this.buttonAppearanceHolder = new AppearanceHolder();

					this.buttonAppearanceHolder.SubObjectPropChanged += new ObjPropChangeHandler(this.SubObjectPropChangeHandler);
				}

				this.buttonAppearanceHolder.Collection = this.appearances;

				return this.buttonAppearanceHolder.Appearance; 
			}
            set 
			{ 
				if ( this.buttonAppearanceHolder == null || 
					!this.buttonAppearanceHolder.HasAppearance || 
					value != this.buttonAppearanceHolder.Appearance )
				{
					if ( this.buttonAppearanceHolder == null )
					{
						this.buttonAppearanceHolder = new AppearanceHolder();

						this.buttonAppearanceHolder.SubObjectPropChanged += new ObjPropChangeHandler(this.SubObjectPropChangeHandler);
					}

					// make sure collection reference is set before setting the appearance
					this.buttonAppearanceHolder.Collection = this.appearances;

					this.buttonAppearanceHolder.Appearance = value; 

					this.NotifyPropChange( ScrollBarPropertyIds.ButtonAppearance );
				}
			}
		}

		/// <summary> 
		/// Indicates whether an appearance object has been created for the ButtonAppearance property.
		/// </summary>
        ///  <seealso cref="ScrollBarLook.ResetButtonAppearance"/>
        ///  <seealso cref="ScrollBarLook.ButtonAppearance"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasButtonAppearance
		{
			get 
			{ 
				return (this.buttonAppearanceHolder != null && this.buttonAppearanceHolder.HasAppearance); 
			}
		}

		/// <summary> Determines if the Appearance should be serialized.</summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeButtonAppearance()
		{
			return this.HasButtonAppearance && this.buttonAppearanceHolder.ShouldSerialize();
		}

		/// <summary> Resets the Appearance.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetButtonAppearance() 
		{ 
			if ( this.HasButtonAppearance  )
			{
				this.buttonAppearanceHolder.Reset();

				this.NotifyPropChange( ScrollBarPropertyIds.ButtonAppearance );
			}
		}
		
		/// <summary>
		/// Returns/Sets an appearance object whose settings effect the rendering of the WinScrollBar.
		/// </summary>
		[ LocalizedCategory("LC_Appearance") ]        
		[ LocalizedDescription("LD_ScrollBarLook_P_ThumbAppearance")]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearanceBase ThumbAppearance
		{
			get 
			{ 
				if ( this.thumbAppearanceHolder == null )
				{
					this.thumbAppearanceHolder = new AppearanceHolder();

					this.thumbAppearanceHolder.SubObjectPropChanged += new ObjPropChangeHandler(this.SubObjectPropChangeHandler);
				}

				this.thumbAppearanceHolder.Collection = this.appearances;

				return this.thumbAppearanceHolder.Appearance; 
			}
            set 
			{ 
				if ( this.thumbAppearanceHolder == null || 
					!this.thumbAppearanceHolder.HasAppearance || 
					value != this.thumbAppearanceHolder.Appearance )
				{
					if ( this.thumbAppearanceHolder == null )
					{
						this.thumbAppearanceHolder = new AppearanceHolder();

						this.thumbAppearanceHolder.SubObjectPropChanged += new ObjPropChangeHandler(this.SubObjectPropChangeHandler);
					}

					// make sure collection reference is set before setting the appearance
					this.thumbAppearanceHolder.Collection = this.appearances;

					this.thumbAppearanceHolder.Appearance = value; 

					this.NotifyPropChange( ScrollBarPropertyIds.ThumbAppearance );
				}
			}
		}

		/// <summary> 
		/// Indicates whether an appearance object has been created for the ThumbAppearance property.
		/// </summary>
        ///  <seealso cref="ScrollBarLook.ResetThumbAppearance"/>
        ///  <seealso cref="ScrollBarLook.ThumbAppearance"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasThumbAppearance
		{
			get { return (this.thumbAppearanceHolder != null && this.thumbAppearanceHolder.HasAppearance); }
		}

		/// <summary> Determines if the Appearance should be serialized.</summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeThumbAppearance()
		{
			return this.HasThumbAppearance && this.thumbAppearanceHolder.ShouldSerialize();
		}

		/// <summary> Resets the Appearance.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetThumbAppearance() 
		{ 
			if ( this.HasThumbAppearance  )
			{
				this.thumbAppearanceHolder.Reset();

				this.NotifyPropChange( ScrollBarPropertyIds.ThumbAppearance );
			}
		}
		
		/// <summary>
		/// Gets/Sets the appearance of the scroll bar track.
		/// </summary>
		[ LocalizedCategory("LC_Appearance") ]        
		[ LocalizedDescription("LD_ScrollBarLook_P_TrackAppearance")]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public AppearanceBase TrackAppearance
		{
			get 
			{ 
				if ( this.trackAppearanceHolder == null )
				{
					this.trackAppearanceHolder = new AppearanceHolder();

					this.trackAppearanceHolder.SubObjectPropChanged += new ObjPropChangeHandler(this.SubObjectPropChangeHandler);
				}

				this.trackAppearanceHolder.Collection = this.appearances;

				return this.trackAppearanceHolder.Appearance; 
			}
            set 
			{ 
				if ( this.trackAppearanceHolder == null || 
					!this.trackAppearanceHolder.HasAppearance || 
					value != this.trackAppearanceHolder.Appearance )
				{
					if ( this.trackAppearanceHolder == null )
					{
						this.trackAppearanceHolder = new AppearanceHolder();

						this.trackAppearanceHolder.SubObjectPropChanged += new ObjPropChangeHandler(this.SubObjectPropChangeHandler);
					}

					// make sure collection reference is set before setting the appearance
					this.trackAppearanceHolder.Collection = this.appearances;

					this.trackAppearanceHolder.Appearance = value; 

					this.NotifyPropChange( ScrollBarPropertyIds.TrackAppearance );
				}
			}
		}

		/// <summary> 
		/// Indicates whether an appearance object has been created for the TrackAppearance property.
		/// </summary>
        ///  <seealso cref="ScrollBarLook.ResetTrackAppearance"/>
        ///  <seealso cref="ScrollBarLook.TrackAppearance"/>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool HasTrackAppearance
		{
			get { return (this.trackAppearanceHolder != null && this.trackAppearanceHolder.HasAppearance); }
		}

		/// <summary> Determines if the Appearance should be serialized.</summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerializeTrackAppearance()
		{
			return this.HasTrackAppearance && this.trackAppearanceHolder.ShouldSerialize();
		}

		/// <summary> Resets the Appearance.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetTrackAppearance() 
		{ 
			if ( this.HasTrackAppearance  )
			{
				this.trackAppearanceHolder.Reset();

				this.NotifyPropChange( ScrollBarPropertyIds.TrackAppearance );
			}
		}

		/// <summary> Initializes the collection of Appearance objects.</summary>
		/// <param name="appearances"> An <see cref="Infragistics.Win.AppearancesCollection"/> object that will serve as the collection from which the appearance will look up its values.</param>
		[EditorBrowsable(EditorBrowsableState.Never) ]
		public void InitializeAppearances (AppearancesCollection appearances)
		{
			// Only holders that already exist are updated now. Holders created later pick up the
			// stored collection in their getters and setters.
			this.appearances = appearances;

			if ( this.appearanceHolder != null )
			{
				this.appearanceHolder.Collection = appearances;
			}

			if ( this.buttonAppearanceHolder != null )
			{
				this.buttonAppearanceHolder.Collection = appearances;
			}

			if ( this.thumbAppearanceHolder != null )
			{
				this.thumbAppearanceHolder.Collection = appearances;
			}

			if ( this.trackAppearanceHolder != null )
			{
				this.trackAppearanceHolder.Collection = appearances;
			}
		}
        
		/// <summary>
		/// Resets all properties to their default values.
		/// </summary>
		public void Reset()
		{
			// Each reset method raises its own notification, and only when its value actually
			// changes.
			this.ResetAppearance();
			this.ResetButtonAppearance();
			this.ResetMinMaxButtonsVisible();
			this.ResetScrollBarArrowStyle();
			this.ResetThumbAppearance();
			this.ResetTrackAppearance();
            base.ResetTag();
		}

		/// <summary>
		/// Returns false if all properties are set to their default values; otherwise, returns true.
		/// </summary>
		/// <returns>True if any properties are at non-default values.</returns>
		public bool ShouldSerialize()
		{
            // Returns true if any one part, including Tag, differs from its default.
            return this.ShouldSerializeAppearance() ||
				this.ShouldSerializeButtonAppearance() ||
				this.ShouldSerializeMinMaxButtonsVisible() ||
				this.ShouldSerializeScrollBarArrowStyle() ||
				this.ShouldSerializeThumbAppearance() ||
				this.ShouldSerializeTrackAppearance() ||
                base.ShouldSerializeTag();
		}
        
		/// <summary>
		/// Virtual method which is called during Dispose.
		/// </summary>
        protected override void OnDispose() 
		{
			// Each holder is unsubscribed before it is reset and released, so its reset does not
			// notify back into this object while it is being disposed.
			if ( this.HasAppearance )
			{
				this.appearanceHolder.SubObjectPropChanged -= new ObjPropChangeHandler(this.SubObjectPropChangeHandler);

				this.appearanceHolder.Reset( );

				this.appearanceHolder = null;
			}

			if ( this.HasButtonAppearance )
			{
				this.buttonAppearanceHolder.SubObjectPropChanged -= new ObjPropChangeHandler(this.SubObjectPropChangeHandler);

				this.buttonAppearanceHolder.Reset( );

				this.buttonAppearanceHolder = null;
			}

			if ( this.HasThumbAppearance )
			{
				this.thumbAppearanceHolder.SubObjectPropChanged -= new ObjPropChangeHandler(this.SubObjectPropChangeHandler);

				this.thumbAppearanceHolder.Reset( );

				this.thumbAppearanceHolder = null;
			}

			if ( this.HasTrackAppearance )
			{
				this.trackAppearanceHolder.SubObjectPropChanged -= new ObjPropChangeHandler(this.SubObjectPropChangeHandler);

				this.trackAppearanceHolder.Reset( );

				this.trackAppearanceHolder = null;
			}

			base.OnDispose();
		}

		/// <summary> 
		/// Called when a SubObject notifies it's owner that a property has changed. 
		/// </summary>
		/// <param name="propChangeInfo">The notification info</param> 
        protected override void OnSubObjectPropChanged(PropChangeInfo propChangeInfo)
		{
			// The source is compared against each holder's root appearance to work out which
			// property id to report. Changes from any other source are not forwarded.
			if ( this.HasAppearance && propChangeInfo.Source == this.appearanceHolder.RootAppearance )
			{
				this.NotifyPropChange( ScrollBarPropertyIds.Appearance, propChangeInfo );
				return;
			}
			else if ( this.HasButtonAppearance && propChangeInfo.Source == this.buttonAppearanceHolder.RootAppearance )
			{
				this.NotifyPropChange( ScrollBarPropertyIds.ButtonAppearance, propChangeInfo );
				return;
			}
			else if ( this.HasThumbAppearance && propChangeInfo.Source == this.thumbAppearanceHolder.RootAppearance )
			{
				this.NotifyPropChange( ScrollBarPropertyIds.ThumbAppearance, propChangeInfo );
				return;
			}
			else if ( this.HasTrackAppearance && propChangeInfo.Source == this.trackAppearanceHolder.RootAppearance )
			{
				this.NotifyPropChange( ScrollBarPropertyIds.TrackAppearance, propChangeInfo );
				return;
			}
		}

		/// <summary>
		/// Merges the property values of the ButtonAppearance associated with the ScrollBarLook with the passed in appearance object and returns resolved appearance object
		/// </summary>
        /// <param name="appearance">An <see cref="Infragistics.Win.AppearanceData"/> struct that will be used in the resolution process.</param>
		/// <param name="requestedProps">Property Ids for the properties that should be resovled. </param>
		/// <remarks> <seealso cref="ButtonAppearance"/></remarks>
		public void ResolveButtonAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// The button appearance is merged before the general one, so its settings take
			// priority over it.
			if ( this.HasButtonAppearance )
			{
				AppearanceData.MergeAppearance( ref appearance, this.ButtonAppearance.Data, ref requestedProps );			
			}

			// resolve backcolor and forecolor of all the appearances collection
			this.ResolveAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Merges the property values of the ScrollBarLook's thumb and button appearance with the passed in appearance object and returns resolved appearance object
		/// </summary>
        /// <param name="appearance">An <see cref="Infragistics.Win.AppearanceData"/> struct that will be used in the resolution process.</param>
		/// <param name="requestedProps">Property Ids for the properties that should be resovled. </param>
		/// <remarks> <seealso cref="ThumbAppearance"/></remarks>
		public void ResolveScrollThumbAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// The order of priority is thumb, then button, then general. A thumb with no settings
			// of its own looks like the buttons.
			if ( this.HasThumbAppearance )
			{
				AppearanceData.MergeAppearance( ref appearance, this.ThumbAppearance.Data, ref requestedProps );			
			}

			if ( this.HasButtonAppearance )
				AppearanceData.MergeAppearance( ref appearance, this.ButtonAppearance.Data, ref requestedProps );			

			// resolve backcolor and forecolor of all the appearances collection
			this.ResolveAppearance( ref appearance, ref requestedProps );
		}
 
		/// <summary>
		/// Merges the property values of the ScrollBarLook's track and general appearances with the passed in appearance object and returns resolved appearance object
		/// </summary>
        /// <param name="appearance">An <see cref="Infragistics.Win.AppearanceData"/> struct that will be used in the resolution process.</param>
		/// <param name="requestedProps">Property Ids for the properties that should be resovled. </param>
		/// <remarks> <seealso cref="ScrollBarLook.TrackAppearance"/></remarks>
		public void ResolveScrollTrackAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( this.HasTrackAppearance )
			{
				AppearanceData.MergeAppearance( ref appearance, this.TrackAppearance.Data, ref requestedProps );			
			}

			// A back colour for the track that was not already resolved from TrackAppearance is
			// worked out here, before the general fallback runs. If that fallback ran first, it
			// would always fill in Control for the track.
			if ( ( requestedProps & AppearancePropFlags.BackColor ) > 0  &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				// When the general appearance sets a back colour, the track takes a much lighter
				// tint of it (ControlPaint.LightLight). That keeps the track visually distinct
				// from the buttons and thumb, which resolve to that colour itself.
				if ( this.HasAppearance && this.Appearance.Data.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				{
					// A value equal to the Control system colour maps to the ScrollBar system
					// colour instead of being lightened, so the default look matches the system
					// scroll bar.
					if ( this.Appearance.BackColor == SystemColors.Control )
					{
						appearance.BackColor = SystemColors.ScrollBar;
					}
					else
					{
						appearance.BackColor = ControlPaint.LightLight( this.Appearance.BackColor );
					}
				}
				else
				{
					appearance.BackColor = SystemColors.ScrollBar;
				}
				
				// Clearing the flag marks back colour as resolved, so the ResolveAppearance call
				// below leaves it alone.
				requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			}

			// resolve backcolor and forecolor of all the appearances collection
			this.ResolveAppearance( ref appearance, ref requestedProps );
		}
 
		/// <summary>
		/// Merges the property values of the ScrollBarLook's general appearance with the passed in appearance object and fills in default colors.
		/// </summary>
        /// <param name="appearance">An <see cref="Infragistics.Win.AppearanceData"/> struct that will be used in the resolution process.</param>
		/// <param name="requestedProps">Property Ids for the properties that should be resovled. </param>
		public void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			// The general appearance is merged last by every resolve method. Anything a more
			// specific appearance already supplied therefore takes priority over it.
			if ( this.HasAppearance )
			{
				AppearanceData.MergeAppearance( ref appearance, this.Appearance.Data, ref requestedProps );			
			}

			// Only properties that are still requested and still unset get a system default.
			// Control is used for back colour and ControlText for fore colour.
			if ( ( requestedProps & AppearancePropFlags.BackColor ) > 0  &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = SystemColors.Control;
				requestedProps = requestedProps & ~AppearancePropFlags.BackColor;
			}

			if ( ( requestedProps & AppearancePropFlags.ForeColor ) > 0  &&
				!appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
			{
				appearance.ForeColor = SystemColors.ControlText;
				requestedProps = requestedProps & ~AppearancePropFlags.ForeColor;
			}
		}

		/// <summary> Method for creating a clone of this appearance </summary>
		public ScrollBarLook Clone()
		{
			// The copy shares the same appearances collection reference, so any appearance in it
			// resolves against the same collection as the original.
			ScrollBarLook newInstance = new ScrollBarLook( this.appearances );

			// set each property to ensure its getting serialized
			//
			if ( this.HasAppearance )
			{
				newInstance.Appearance = (AppearanceBase)this.Appearance.Clone();
			}

			if ( this.HasButtonAppearance )
			{
				newInstance.ButtonAppearance = (AppearanceBase)this.ButtonAppearance.Clone();
			}

			if ( this.HasThumbAppearance )
			{
				newInstance.ThumbAppearance = (AppearanceBase)this.ThumbAppearance.Clone();
			}

			if ( this.HasTrackAppearance)
			{
				newInstance.TrackAppearance = (AppearanceBase)this.TrackAppearance.Clone( );
			}
			
			// we can assign all other values...
			newInstance.minMaxButtonsVisible = this.minMaxButtonsVisible;
			
			// The setter returns early when the value already equals the default, so a default
			// arrow style raises no notification on the copy.
			newInstance.ScrollBarArrowStyle  = this.scrollBarArrowStyle;
			
			return newInstance;
		}
    }

    /// <summary>
    /// TypeConverter for WinScrollBar LookType object
    /// </summary>
	public sealed class ScrollBarLookTypeConverter : ExpandableObjectConverter
	{
		/// <summary>
		/// Indicates whether the object can be converted to the specified type.
		/// </summary>
		/// <param name="context">ITypeDescriptorContext</param>
		/// <param name="destinationType">Type to convert to</param>
		/// <returns>True if converter supports the specified conversion, otherwise retrun the value from base class.</returns>
		public override bool CanConvertTo (ITypeDescriptorContext context, Type destinationType)
		{
			// Returning true for InstanceDescriptor lets the designer generate code that
			// constructs this object.
			if (destinationType == typeof (InstanceDescriptor)) 
				return true;

			return base.CanConvertTo (context, destinationType);
		}

		/// <summary>
		/// Converts the specified object to another type
		/// </summary>
		/// <param name="context">ITypeDescriptorContext</param>
		/// <param name="culture">CultureInfo</param>
		/// <param name="value">Value to be converted</param>
		/// <param name="destinationType">Type to convert to</param>
		/// <returns>A object which represent the converted value. </returns>
		public override object ConvertTo (ITypeDescriptorContext context, 
			System.Globalization.CultureInfo  culture, object value, 
			Type destinationType)
		{
			if(destinationType == null) 
			{
				// A null destination type is rejected up front, before any conversion is
				// attempted.
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_173"));			
			}

			if (destinationType == typeof (InstanceDescriptor) && value is ScrollBarLook) 
			{
				Type type = typeof (ScrollBarLook);

				// The parameterless constructor is used with isComplete set to false. The designer
				// then emits the individual property settings after constructing the object.
				ConstructorInfo ci = type.GetConstructor( new Type[0] );

				if ( ci != null )
					return new InstanceDescriptor( ci, new object[0], false );
			}

			return base.ConvertTo (context, culture, value, destinationType);
		}
	}
}
