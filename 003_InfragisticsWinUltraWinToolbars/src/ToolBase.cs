using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Runtime.Serialization;
using Infragistics.Win;
using System.Security.Permissions;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	#region ToolBase

	/// <summary>
	/// Base class for tools and instances of tools. A tool contains the <see cref="SharedProps"/> which is the set of properties shared by all instances. 
	/// An instance of a tool represents a visual instance of the tool on a <see cref="UltraToolbar"/> or <see cref="PopupMenuTool"/>.
	/// </summary>
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public abstract class ToolBase : 
		KeyedSubObjectBase,
		IComparable 
	{
		#region Constants

		internal static readonly int DefaultIconSize	= 16;
		internal static readonly int DefaultWidth		= 16;
		internal static readonly int DefaultHeight		= 16;
		internal static readonly int ContentPadding		= 2;
		internal static readonly int OuterMargin		= 1;
		internal static readonly int EdgeMargin			= 1;

		#endregion // Constants

		#region Structures

		/// <summary>
		/// Phases of appearance resolution. Used to determine sequence of merging appearances from a particular source and possibly overriding values.
		/// </summary>
		protected internal enum AppearanceResolutionPhase
		{
			/// <summary>
			/// Initial layer determines basic defaults for cases that require specific setting instead of inheriting from parent settings.
			/// </summary>
			Initial,
			/// <summary>
			/// Hot-track layer determines defaults based on the hot-tracking state.
			/// </summary>
			HotTrack,
			/// <summary>
			/// State for use when the item is in a pressed state.
			/// </summary>
			Pressed,
			/// <summary>
			/// Resolved using any properties set on this instance of the tool.
			/// </summary>
			Tool,
			/// <summary>
			/// Resolved using any properties set on the settings of the toolbar or menu that owns the tool.
			/// </summary>
			ToolOwner,
			/// <summary>
			/// Resolved using any final properties, such as any from the UltraToolbarsManager.
			/// </summary>
			Final
		}

		#endregion // Structures

		#region Private Members

		private int underlyingToolOwnerOccurrence;
		private bool underlyingToolOwnerIsMenu;
		private int ownerOccurrence;
		private SharedProps		sharedProps			= null;
		private InstanceProps	instanceProps		= null;
		private ToolBase		clonedFromTool		= null;
		private int				spring				= 0; // used for stretch
		private object			editValue			= null;
		private ToolBase		attachedParentTool	= null;
		private int				ownerIndex			= -1;

		private KeyedSubObjectsCollectionBase parentCollection = null;

		private bool immediateToolTipShown = false;

		private int clickCount			= 0;

		private DefaultableBoolean customizedFirstInGroup = DefaultableBoolean.Default;
		private DefaultableBoolean customizedRecentlyUsed = DefaultableBoolean.Default;
		private DefaultableBoolean customizedVisible		= DefaultableBoolean.Default;
		private string customizedCaption					= string.Empty;
		private ToolDisplayStyle customizedDisplayStyle		= ToolDisplayStyle.Default;

		private ToolBase underlyingTool = null;

		private ToolTypeId	underlyingToolTypeID = null;

		/// <summary>
		/// Storage for the strings based on the ampersand splitting functionality.
		/// </summary>
		private string bufferedToolTipTextResolved, bufferedToolTip_forToolTipTextResolved;

		private string underlyingToolOwnerKey = null;

		private bool hideForMdiMerge = false;

		private bool bumpedFromToolbarOverflow = false;

		private bool mergeAsChildTool = false;

		private bool inherited = false;

		private bool isCloning = false;

		#endregion // Private Members

		#region Constructor

		/// <summary>
		/// Constructs a new ToolBase.
		/// </summary>
		/// <param name="key">
		/// The key in the collection referenced by the parent object.</param>
		public ToolBase( string key )
		{
			// Quick-customize, string cache and system menu tools may be built with a null or
			// empty key. Every other tool requires one.
			if ( null == key || key.Length < 1 )
			{
				if ( !this.IsSpecialTool )
				{
					throw new ArgumentNullException( ResourceStrings.GetString( "LE_V2_Exception_64" ) );               
				}
			}

			base.Key = key;
		}

		#endregion // Constructor
		
		#region IComparable Implementation

		int IComparable.CompareTo( object obj )
		{
			ToolBase that = obj as ToolBase;

			// compare null
			if ( null == that )
				return 1;
			if ( that == this )
				return 0;

			int otherPriority = that.SharedProps.Priority;	
			int thisPriority = this.SharedProps.Priority;	
			
			// Click counts are only compared for tools that have instance props. A root tool with
			// none counts as 0 clicks here, even if its clickCount field is non-zero.
			int otherActivationCount = 0;		
			int thisActivationCount  = 0;

			if ( null != that.InstanceProps )
				otherActivationCount = that.ClickCount;

			if ( null != this.InstanceProps )
				thisActivationCount = this.ClickCount;

			// compare by activation count
			if ( thisActivationCount < otherActivationCount )
				return -1;
			else if ( thisActivationCount > otherActivationCount )
				return 1;

			// compare by priority
			if ( thisPriority < otherPriority )
				return -1;
			else if ( thisPriority > otherPriority )
				return 1;

			// When click count and priority are equal, order falls to the position in the parent
			// collection. Equal indices also give -1, so only the same reference compares as 0.
			// Tools without a parent collection both have index -1.
			if ( that.Index <= this.Index )
				return -1;
			else
				return 1;
		}

		#endregion // IComparable Implementation

		#region Serialization

		#region Constructor

		/// <summary>
		/// Constructor for deserialization
		/// </summary>
		/// <param name="info"><see cref="SerializationInfo"/> instance </param>
		/// <param name="context">Streaming context <see cref="StreamingContext"/> instance </param>
		protected ToolBase( SerializationInfo info, StreamingContext context )
		{
			// Deserialize the props

			foreach(SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					case "Key":
						// Entries not present in the stream keep the defaults passed here, so data
						// written without them still loads.
						base.Key = (string)Utils.DeserializeProperty( entry, typeof(string), base.Key );
						break;

					case "Tag":
						base.DeserializeTag(entry);
						break;

					case "SharedProps":
						this.sharedProps = (SharedProps)Utils.DeserializeProperty( entry, typeof(SharedProps), null );
						break;

					case "InstanceProps":
						this.instanceProps = (InstanceProps)Utils.DeserializeProperty( entry, typeof(InstanceProps), null );
						break;

					case "UnderlyingToolTypeID":
						string str = (string)Utils.DeserializeProperty( entry, typeof( string ), null );
						// An unknown type id name is passed to ToolTypeId.GetByName, and whatever
						// it returns is stored.
						if ( null != str )
							this.underlyingToolTypeID = ToolTypeId.GetByName( str );
						break;
					case "UnderlyingToolOwnerIsMenu":
						this.underlyingToolOwnerIsMenu = (bool)Utils.DeserializeProperty( entry, typeof( bool ), this.underlyingToolOwnerIsMenu );
						break;

					case "UnderlyingToolOwnerOccurrence":
						this.underlyingToolOwnerOccurrence = (int)Utils.DeserializeProperty( entry, typeof( int ), this.underlyingToolOwnerOccurrence );
						break;

					case "UnderlyingToolOwnerKey":
						this.underlyingToolOwnerKey = (string)Utils.DeserializeProperty( entry, typeof( string ), this.underlyingToolOwnerKey );
						break;

					case "CustomizedCaption":
						this.customizedCaption = (string)Utils.DeserializeProperty(entry, typeof(string), this.customizedCaption);
						break;
					case "CustomizedDisplayStyle":
						this.customizedDisplayStyle = (ToolDisplayStyle)Utils.DeserializeProperty(entry, typeof(ToolDisplayStyle), this.customizedDisplayStyle);
						break;
					case "CustomizedIsFirstInGroup":
						this.customizedFirstInGroup = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.CustomizedIsFirstInGroup);
						break;
					case "CustomizedRecentlyUsed":
						this.customizedRecentlyUsed = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.CustomizedRecentlyUsed);
						break;
					case "CustomizedVisible":
						this.customizedVisible = (DefaultableBoolean)Utils.DeserializeProperty(entry, typeof(DefaultableBoolean), this.CustomizedVisible);
						break;
				}
			}
		}
		
		#endregion // Constructor

		#region GetObjectData

		/// <summary>
		/// Implementation of <see cref="System.Runtime.Serialization.ISerializable.GetObjectData"/>
		/// </summary>
		/// <param name="info"><see cref="SerializationInfo"/> instance </param>
		/// <param name="context">Streaming context <see cref="StreamingContext"/> instance </param>
		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			info.AssemblyName = "Infragistics.Win.UltraWinToolbars";
	        
			// Serialize the props

			if (ShouldSerializeInstanceProps())
				Utils.SerializeProperty( info, "InstanceProps", this.instanceProps);

			// always serialize the key because returning false in ShouldSerializeKey()
			// was causing issues when deserializing the tools into the manager
			//
			Utils.SerializeProperty( info, "Key", this.Key );
			if ( this.ShouldSerializeSharedProps() )
				Utils.SerializeProperty( info, "SharedProps", this.sharedProps );

			base.SerializeTag(info);

			if ( this.HasCustomizedCaption() )
				Utils.SerializeProperty( info, "CustomizedCaption", this.CustomizedCaption );
			if ( this.HasCustomizedDisplayStyle() )
				Utils.SerializeProperty( info, "CustomizedDisplayStyle", this.CustomizedDisplayStyle );
			if ( this.HasCustomizedIsFirstInGroup() )
				Utils.SerializeProperty( info, "CustomizedIsFirstInGroup", this.CustomizedIsFirstInGroup );
			if ( this.HasCustomizedRecentlyUsed() )
				Utils.SerializeProperty( info, "CustomizedRecentlyUsed", this.CustomizedRecentlyUsed );
			if ( this.HasCustomizedVisible() )
				Utils.SerializeProperty( info, "CustomizedVisible", this.CustomizedVisible );

			// The owner information is written only together with the type id. Without the type
			// id, a merge tool cannot be re-linked anyway.
			if ( null != this.underlyingToolTypeID )
			{
				Utils.SerializeProperty( info, "UnderlyingToolTypeID", this.underlyingToolTypeID.ToString( ) );
				Utils.SerializeProperty( info, "UnderlyingToolOwnerIsMenu", this.underlyingToolOwnerIsMenu );
				Utils.SerializeProperty( info, "UnderlyingToolOwnerOccurrence", this.underlyingToolOwnerOccurrence );
			}

			if ( null != this.underlyingToolOwnerKey && this.underlyingToolOwnerKey.Length > 0 )
			{
				Utils.SerializeProperty( info, "UnderlyingToolOwnerKey", this.underlyingToolOwnerKey );
			}
		}

		#endregion // GetObjectData

		#endregion // Serialization

		#region Base Overrides

		/// <summary>
		/// Notifies a derived class that it was added to a collection and provides a reference to that collection when it is fully initialized.
		/// </summary>
		/// <param name="collection">The collection into which the object is being added</param>
		protected override void OnAddedToCollection( KeyedSubObjectsCollectionBase collection )
		{
			// The collection is recorded only when it belongs to the manager, a toolbar or a popup
			// menu. Adding to any other collection leaves the base notification and
			// ParentCollection untouched.
			ToolsCollectionBase toolsCollection = collection as ToolsCollectionBase;
			if ( null != toolsCollection )
			{
				if ( toolsCollection.OwnerIsToolbarsManager
					|| toolsCollection.OwnerIsPopupMenu 
					|| toolsCollection.OwnerIsToolbar )
				{
					base.OnAddedToCollection( collection );

					this.parentCollection = collection;
				}
			}
		}

		/// <summary>
		/// Returns the <see cref="KeyedSubObjectBase.Key"/> of the item in the form [Key] - typename 
		/// </summary>
		/// <returns>A string that represents the current object.</returns>
		public override string ToString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			
			string key = this.Key;

			if ( null != key && key.Length > 0 )
			{
				sb.Append("[");											// OK to be non-localizable..generated 
				sb.Append( this.Key );
				sb.Append("] - ");
			}

			sb.Append( this.GetType().Name );
	
			return sb.ToString( );
		}

		/// <summary>
		/// Called when a property of the shared or instance properties has changed.
		/// </summary>
		/// <param name="propChange">Information about the property change.</param>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			// A change coming from the shared props is reported as a SharedProps change and does
			// not also check the instance props.
			if ( propChange.Source == this.sharedProps )
			{
				base.NotifyPropChange( PropertyIds.SharedProps, propChange );
				return;
			}

			if ( propChange.Source == this.instanceProps )
				base.NotifyPropChange( PropertyIds.InstanceProps, propChange );
		}

		#endregion // Base Overrides
	
		#region SharedProps

		#region OnCreateSharedProps

		/// <summary>
		/// Called when a new <see cref="SharedProps"/> instance is created. This can be used to customize the default settings 
		/// of the shared props. Note that this is only called when a new SharedProps object is created - 
		/// not when an existing object is deserialized.
		/// </summary>
		protected internal virtual void OnCreateSharedProps( )
		{
		}

		#endregion // OnCreateSharedProps

		#region SharedProps

		/// <summary>
		/// Returns an object that contains properties that are shared across all instances of this tool. This includes properties
		/// such as, ButtonStyle, Shortcut etc.
		/// </summary>
		[ LocalizedCategory( "LC_Data" ) ]
		[ LocalizedDescription("LD_ToolBase_P_SharedProps") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content) ]
		public Infragistics.Win.UltraWinToolbars.SharedProps SharedProps
		{
			get
			{
				// Shared props are created lazily on first read. OnCreateSharedProps then runs
				// only for newly created objects, never for deserialized ones.
				if ( null == sharedProps )
				{					
					sharedProps = new SharedProps( );

					// A root tool whose shared props were not saved (nothing differed from the
					// defaults) gets them here, after Initialize ran: attach them to the tool.
					if ( this.IsRootTool )
						sharedProps.Initialize( this );

					sharedProps.SubObjectPropChanged += base.SubObjectPropChangeHandler;

					this.OnCreateSharedProps( );
				}

				return this.sharedProps;
			}
		}

		/// <summary>
		/// Returns a value indicating if this Tool owns any shared properties that need to be serialized
		/// </summary>
		/// <returns>False if there are no shared properties</returns>
		protected bool ShouldSerializeSharedProps()
		{
			// Only the root tool writes shared props, because all instances refer to the same
			// object.
			return this.IsRootTool && this.sharedProps != null && this.sharedProps.ShouldSerialize();
		}

		/// <summary>
		/// Resets the shared properties to their system default values.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetSharedProps()
		{
			if ( null != sharedProps )
			{
				sharedProps.Reset();
				sharedProps.SubObjectPropChanged -= base.SubObjectPropChangeHandler;
			}
		}

		#endregion // SharedProps

		#endregion // Shared Props

		#region Instance Props

		/// <summary>
		/// Returns an object that contains properties specific to a instance. This includes properties such as Visible, Caption etc.
		/// </summary>
		[ LocalizedCategory( "LC_Data" ) ]
		[ LocalizedDescription("LD_ToolBase_P_InstanceProps") ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Content) ]
		public Infragistics.Win.UltraWinToolbars.InstanceProps InstanceProps
		{
			get
			{
				// Root tools other than popup menus never hold instance props. Any existing object
				// is dropped and null is returned, so placement settings live only on the
				// instances.
				if ( this.IsRootTool && !( this.UnderlyingTool is PopupMenuTool ) )
				{
					this.instanceProps = null;
					return null;
				}

				// Instance props are created lazily on first access for non-root tools. Reading
				// this property allocates them.
				if ( null == this.instanceProps )
				{
					this.instanceProps = new InstanceProps( this );
					this.instanceProps.SubObjectPropChanged += base.SubObjectPropChangeHandler;
				}

				return this.instanceProps;
			}
		}

		/// <summary>
		/// Returns true if the instanceProps property should be serialized.
		/// </summary>
		/// <returns></returns>
		protected bool ShouldSerializeInstanceProps()
		{
			// Instance props of root tools are never written unless the tool is a popup menu. This
			// matches the getter above, which discards them.
			if ( this.IsRootTool && !( this is PopupMenuTool ) )
				return false;

			if ( null == this.instanceProps )
				return false;

			// Instance props shared with the tool this one was cloned from are written only once,
			// by that source.
			if ( null != this.clonedFromTool && this.clonedFromTool.instanceProps == this.instanceProps )
				return false;

			return this.instanceProps.ShouldSerialize( );
		}

		/// <summary>
		/// Resets the instance properties to their system default values.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		public void ResetInstanceProps()
		{
			if ( null != this.instanceProps )
			{
				this.instanceProps.Reset();

				this.instanceProps.SubObjectPropChanged -= base.SubObjectPropChangeHandler;
			}
		}

		#endregion // Instance Props

		#region ActiveTool

		/// <summary>
		/// Determines if the tool is active or can set the tool as active.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool IsActiveTool
		{
			get
			{
				UltraToolbarsManager tbarsManager = this.ToolbarsManagerInControl;

				return null != tbarsManager && null != tbarsManager.ActiveTool 
					&& ( tbarsManager.ActiveTool == this || tbarsManager.ActiveTool.UnderlyingTool == this );
			}
			set
			{
				if ( null == this.ToolbarsManagerInControl )
					throw new InvalidOperationException( ResourceStrings.GetString("LE_V2_Exception_43") );

				if( value ) 
					this.ToolbarsManager.ActiveTool = this;
				else
					this.ToolbarsManager.ActiveTool = null;
			}
		}

		#endregion // ActiveTool

		#region AllowMultipleInstancesResolved

		/// <summary>
		/// Returns whether multiple instances of the tool are allowed.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool AllowMultipleInstancesResolved
		{
			get
			{
				return null != this.UnderlyingTool && this.UnderlyingTool.SharedProps.AllowMultipleInstances;
			}
		}

		#endregion // AllowMultipleInstancesResolved

		#region CaptionResolved

		/// <summary>
		/// Returns the caption that the tool displays.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public string CaptionResolved
		{
			get
			{
				// Caption priority: customized caption, explicit instance caption of the
				// underlying tool, explicit shared caption. Anything else gives an empty string.
				if ( this.HasCustomizedCaption( ) )
					return this.CustomizedCaption;

				if ( null != this.UnderlyingTool && null != this.UnderlyingTool.instanceProps && this.UnderlyingTool.instanceProps.ShouldSerializeCaption( ) )
					return this.UnderlyingTool.instanceProps.Caption;

				if ( null != this.UnderlyingTool && this.UnderlyingTool.SharedProps.ShouldSerializeCaption( ) )
					return this.UnderlyingTool.SharedProps.Caption;

				return string.Empty;
			}
		}

		#endregion // CaptionResolved

		#region CustomizerCaptionResolved
		
		/// <summary>
		/// Returns the string to display in the customizer dialog.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public string CustomizerCaptionResolved
		{
			get
			{
				// The customizer caption falls back to the resolved caption and then to the key,
				// so it is never empty for a keyed tool.
				if ( null != this.UnderlyingTool && this.UnderlyingTool.SharedProps.ShouldSerializeCustomizerCaption( ) )
				{
					return this.UnderlyingTool.SharedProps.CustomizerCaption;
				}

				string captionResolved = string.Empty;

				if ( null != this.UnderlyingTool )
					captionResolved = this.UnderlyingTool.CaptionResolved;

				if ( null != captionResolved && captionResolved.Length > 0 )
					return captionResolved;

				return this.Key;
			}
		}

		#endregion // CustomizerCaptionResolved
		
		#region CustomizerDescriptionResolved
		
		/// <summary>
		/// Returns the string to display in the status bar description for the tool.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public string CustomizerDescriptionResolved
		{
			get 
			{
				if ( null == this.UnderlyingTool )
					return string.Empty;

				return this.UnderlyingTool.SharedProps.CustomizerDescription;
			}
		}
		
		#endregion // CustomizerDescriptionResolved

		#region DisplayStyleResolved

		/// <summary>
		/// Returns the resolved display style of the tool.
		/// </summary>
		[ Browsable(false) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public ToolDisplayStyle DisplayStyleResolved
		{
			get
			{
				// Display style priority: customized, instance, shared, then the owner's resolved
				// setting. The type default applies last.
				if ( this.HasCustomizedDisplayStyle( ) )
					return this.CustomizedDisplayStyle;

				if ( null != this.UnderlyingTool && null != this.UnderlyingTool.instanceProps && this.UnderlyingTool.instanceProps.ShouldSerializeDisplayStyle() ) 
				{
					return this.UnderlyingTool.instanceProps.DisplayStyle;
				}

				if ( null != this.UnderlyingTool && this.UnderlyingTool.SharedProps.ShouldSerializeDisplayStyle() ) 
				{
					return this.UnderlyingTool.SharedProps.DisplayStyle;
				}

				if ( null != this.UnderlyingTool )
				{
					if ( this.UnderlyingTool.OwnerIsToolbar )
					{
						UltraToolbar toolbar = (UltraToolbar)this.UnderlyingTool.Owner;
						return toolbar.SettingsResolved.ToolDisplayStyleResolved;
					}
					else if ( this.UnderlyingTool.OwnerIsMenu )
					{
						PopupMenuTool menu = (PopupMenuTool)this.UnderlyingTool.Owner;
						return menu.SettingsResolved.ToolDisplayStyleResolved;
					}
				}

				// No overriding display style has been specified, so return the default that the
				// tool should use.
				//
				return ToolDisplayStyle.DefaultForToolType;
			}
		}

		#endregion // DisplayStyleResolved

		#region EnabledResolved

		/// <summary>
		/// Determines if the instance should be visually enabled.  
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool EnabledResolved
		{
			get
			{
				if ( null == this.UnderlyingTool )
					return false;

				// A string cache tool reports its own flag and ignores shared props and the
				// manager.
				if ( this is ToolbarStringCache )
					return ((ToolbarStringCache)this).Enabled;

				if ( !this.UnderlyingTool.SharedProps.Enabled )
					return false;
 
				// At run time, a control container without a control is shown disabled. At design
				// time it is not.
				if ( this.IsControlContainer && null != this.ToolbarsManager && !this.ToolbarsManager.IsDesignMode && null == this.Control )
					return false;

				return null != this.ToolbarsManager && this.ToolbarsManager.Enabled;
			}
		}

		#endregion // EnabledResolved

		#region Height

		/// <summary>
		/// Returns the height of the <see cref="ToolBase"/> instance.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public int Height
		{
			get
			{
				return this.CalculateLogicalSizeOfToolInstance( ).Height;
			}
		}

		#endregion // Height

		#region Index
		
		/// <summary>
		/// Returns the index of the current object or <b>-1</b> if no index exists.
		/// </summary>
		/// <value>
		/// Integer value representing the position in the collection.
		/// </value>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ] 
		[ MergableProperty(false) ]
		public int Index
		{
			get
			{
				if ( null != this.ParentCollection )
					return this.ParentCollection.IndexOf( this );
				else
					return -1;
			}
		}

		#endregion //Index

		#region InstanceDisplaysImage

		/// <summary>
		/// Indicates whether the instance displays an image when displayed
		/// </summary>
		[ Browsable(false) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool InstanceDisplaysImage
		{
			get
			{
				ToolBase activeTool = this.UnderlyingTool;
				if ( null == activeTool )
					activeTool = this;

				// For vertical buttons with a dropdown, force the button to display an image.
				// 
				if ( this.OwnerIsToolbar && this.IsVertical )
				{
					PopupToolBase popup = this.PopupTool;
					if ( null != popup && popup.DisplayDropDownArrowSegmented )
						return true;
				}

				switch ( this.DisplayStyleResolved )
				{
					case ToolDisplayStyle.TextOnlyAlways:
						return false;
					case ToolDisplayStyle.ImageAndText:
						return true;
					case ToolDisplayStyle.TextOnlyInMenus:
						if ( OwnerIsMenu )
							return false;
						break;
					case ToolDisplayStyle.ImageOnlyOnToolbars:
						if ( OwnerIsToolbar )
							return true;
						break;
				}

				// The type-specific defaults apply only after the display style left the choice
				// open. A tool on neither a menu nor a toolbar gets false.
				if (OwnerIsMenu)
					return activeTool.DefaultInstanceDisplaysImageOnMenus;

				return OwnerIsToolbar && activeTool.DefaultInstanceDisplaysImageOnToolbars;
			}
		}

		#endregion // InstanceDisplaysImage
		
		#region InstanceDisplaysText
	
		/// <summary>
		/// Indicates whether the instance displays text when displayed
		/// </summary>
		[ Browsable(false) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool InstanceDisplaysText
		{
			get
			{
				ToolBase activeTool = this.UnderlyingTool;
				if ( null == activeTool )
					activeTool = this;

				// For vertical buttons with a dropdown that display an image, the button
				// shows only the image.
				// 
				if ( this.OwnerIsToolbar && this.IsVertical )
				{
					PopupToolBase popup = this.PopupTool;
					if ( null != popup && this.InstanceDisplaysImage )
						return false;
				}

				switch ( this.DisplayStyleResolved )
				{
					case ToolDisplayStyle.TextOnlyAlways:
					case ToolDisplayStyle.ImageAndText:
						return true;
					case ToolDisplayStyle.ImageOnlyOnToolbars:
						if ( this.OwnerIsToolbar )
							return false;
						break;
				}				

				if (OwnerIsMenu)
					return activeTool.DefaultInstanceDisplaysTextOnMenus;

				return OwnerIsToolbar && activeTool.DefaultInstanceDisplaysTextOnToolbars;
			}
		}

		#endregion // InstanceDisplaysText

		#region IsFirstInGroupResolved

		/// <summary>
		/// Indicates whether the instance should be the first in its respective visual group.
		/// </summary>                   
		[ Browsable (false) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool IsFirstInGroupResolved
		{
			get
			{
				// The customized value is honored before everything else.
				//
				if ( this.HasCustomizedIsFirstInGroup( ) )
				{
					return DefaultableBoolean.True == this.CustomizedIsFirstInGroup;
				}

				return null != this.instanceProps && this.instanceProps.IsFirstInGroup;
			}
		}

		#endregion //IsFirstInGroupResolved

		#region IsRootTool

		/// <summary>
		///  Indicates whether the instance is the root instance of the tool, i.e. the one in the toolbars manager's tools collection.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public bool IsRootTool
		{
			get
			{
				return null != this.ParentCollection && this.ParentCollection.OwnerIsToolbarsManager;
			}
		}

		#endregion // IsRootTool

		#region Key

		/// <summary>
		/// Returns or sets the key of the tool. The key can only be changed at design time.
		/// </summary>
		[ LocalizedDescription( "LD_ToolBase_P_Key" ) ]
		[ MergableProperty( false ) ]
		[ LocalizedCategory( "LC_Data" ) ]
		public override string Key
		{
			get
			{
				return base.Key;
			}
			set
			{
				// The key must be non-empty and can be changed only while the manager is in design
				// mode or when there is no manager.
				if ( null == value || value.Length < 1 )
					throw new ArgumentNullException( ResourceStrings.GetString( "LE_V2_Exception_64" ) );

				if ( null != this.ToolbarsManager && !this.ToolbarsManager.IsDesignMode )
					throw new NotSupportedException( ResourceStrings.GetString( "LE_V2_Exception_54" ) );

				// Setting the same key again does nothing and raises no notification.
				if ( !this.Key.Equals( value ) )
				{
					this.ValidateKeyChange( );

					base.Key = value;
					base.NotifyPropChange( PropertyIds.Key );

					// A key change is copied to the root tool and to every instance sharing these
					// shared props, so all placements keep the same key. SetKeyInternal bypasses
					// the validation and notification above.
					if ( null != this.SharedProps.RootTool )
					{
						if ( !this.IsRootTool )
							this.SharedProps.RootTool.SetKeyInternal( value );

						foreach ( ToolBase tool in this.SharedProps.ToolInstances )
							tool.SetKeyInternal( value );
					}
				}
			}
		}

		/// <summary>
		/// Returns false since the key is serialized along with the tool.
		/// </summary>
		/// <returns>Always false.</returns>
		public override bool ShouldSerializeKey( )
		{
			// This returns false because GetObjectData always writes the key itself.
			return false;
		}

		#endregion // Key

		#region MaxWidthResolved

		/// <summary>
		/// Determines the maximum size that a tool can physically assume. This property will evaluate its resolved settings to determine the value returned.       
		/// </summary>               
		/// <value>The maximum width of a tool.</value>
		/// <seealso cref="InstanceProps.Width"/>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public int MaxWidthResolved
		{
			get
			{
				if ( null != this.UnderlyingTool && null != this.UnderlyingTool.instanceProps && this.UnderlyingTool.instanceProps.ShouldSerializeMaxWidth() )
				{
					return this.UnderlyingTool.instanceProps.MaxWidth;
				}

				if ( null != this.UnderlyingTool && this.UnderlyingTool.SharedProps.ShouldSerializeMaxWidth() )
				{
					return this.UnderlyingTool.SharedProps.MaxWidth;
				}
	
				return 0;
			}
		}

		#endregion //MaxWidthResolved

		#region MinWidthResolved

		/// <summary>
		/// Determines the minimum size that a tool can physically assume.  This property will evaluate its resolved settings to determine the value returned.       
		/// </summary>
		/// <value>The minimum width of a tool.</value>
		/// <seealso cref="InstanceProps.Width"/>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public int MinWidthResolved
		{
			get
			{
				if ( null != this.UnderlyingTool && null != this.UnderlyingTool.instanceProps && this.UnderlyingTool.instanceProps.ShouldSerializeMinWidth() )
				{
					return this.UnderlyingTool.instanceProps.MinWidth;
				}

				if ( null != this.UnderlyingTool && this.UnderlyingTool.SharedProps.ShouldSerializeMinWidth() )
				{
					return this.UnderlyingTool.SharedProps.MinWidth;
				}
	
				return this.MinimumSize.Width;
			}
		}

		#endregion //MinWidthResolved
		
		#region MinimumSize
	
		/// <summary>
		/// Returns the minimum size that a tool can physically assume.  
		/// </summary>
		[ Browsable (false) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public virtual System.Drawing.Size MinimumSize
		{
			get
			{ 
				return new Size(ToolBase.DefaultWidth, ToolBase.DefaultHeight); 
			}		
		}

		#endregion // MinimumSize

		#region Owner

		/// <summary>
		/// Object that stores this tool. This could be either <see cref="UltraToolbarsManager"/>, <see cref="UltraToolbar"/>
		/// or a <see cref="PopupMenuTool"/>.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public object Owner
		{
			get
			{
				// While a tool is attached to a parent instance, its owner is the parent's owner.
				// Owner-based properties then reflect the placement being drawn or clicked rather
				// than the tool's own collection.
				if ( null != this.attachedParentTool )
					return this.attachedParentTool.Owner;

				if ( null != this.ParentCollectionOwner )
					return this.ParentCollectionOwner;

				// Special tools that are not in a tools collection keep their owner in an internal
				// field.
				if ( this is ToolbarStringCache )
					return ((ToolbarStringCache)this).OwnerInternal;

				if ( this is SystemMenuHandler )
					return ((SystemMenuHandler)this).OwnerInternal;
			
				if ( null != this.ParentCollection )
					return this.ParentCollection.Owner;

				return null;
			}
		}
		
		#endregion //Owner

		#region OwnerIsMenu

		/// <summary>
		/// Returns true if the instance is stored in an <see cref="PopupMenuTool.Tools"/> collection.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool OwnerIsMenu
		{
			get
			{
				return this.Owner is PopupMenuTool;
			}
		}
		
		#endregion // OwnerIsMenu

		#region OwnerIsNull

		/// <summary>
		/// Returns true if the owner of the instance is null.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool OwnerIsNull
		{
			get
			{
				return null == this.Owner;
			}
		}
		
		#endregion // OwnerIsNull

		#region OwnerIsToolbar

		/// <summary>
		/// Returns true if the instance is stored in an <see cref="UltraToolbar.Tools"/> collection.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool OwnerIsToolbar
		{
			get
			{
				return this.Owner is UltraToolbar;
			}
		}
		
		#endregion // OwnerIsToolbar

		#region OwnerIsToolbarsManager

		/// <summary>
		/// Returns true if the instance is stored in a <see cref="UltraToolbarsManager"/>.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool OwnerIsToolbarsManager
		{
			get
			{
				return this.Owner is UltraToolbarsManager;
			}
		}

		#endregion // OwnerIsToolbarsManager

		#region OwningMenu

		/// <summary>
		/// The <see cref="PopupMenuTool"/> instance associated with the instance.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public PopupMenuTool OwningMenu
		{
			get
			{
				return this.Owner as PopupMenuTool;
			}
		}

		#endregion //OwningMenu

		#region OwningToolbar

		/// <summary>
		/// The <see cref="UltraToolbar"/> instance associated with the instance.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public UltraToolbar OwningToolbar
		{
			get
			{
				return this.Owner as UltraToolbar;
			}
		}

		#endregion // OwningToolbar

		#region ParentCollection

		/// <summary>
		/// Returns the tools collection in which this instance is contained.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public ToolsCollectionBase ParentCollection
		{
			get
			{
				return (ToolsCollectionBase)this.parentCollection;
			}
		}

		#endregion // ParentCollection

		#region RecentlyUsedResolved

		/// <summary>
		/// Indicates whether the instance is used recently.
		/// </summary>    
		[ Browsable (false) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ] 			
		public bool RecentlyUsedResolved
		{
			get
			{
				// Customized property is always highest priority.
				//
				if ( this.CustomizedRecentlyUsed == DefaultableBoolean.True )
					return true;

				// A tool with no underlying tool or no instance props always counts as recently
				// used. A customized True wins, but a customized False is not consulted here.
				return null == this.UnderlyingTool || null == this.UnderlyingTool.instanceProps 
					|| this.UnderlyingTool.instanceProps.RecentlyUsed || this.UnderlyingTool.ClickCount > 0;
			}
		}

		#endregion	//RecentlyUsedResolved
		
		#region ShortcutResolved
	
		/// <summary>
		/// Returns the actual shortcut value that corresponds to shortcut that will be used for the item.
		/// </summary>
		/// <remarks>A customized shortcut takes precedence over the shortcut of the underlying tool.
		/// </remarks>	
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public Shortcut ShortcutResolved
		{
			get
			{
				// A customized shortcut wins over every other value.
				if ( this.SharedProps.IsShortcutCustomized )
					return this.SharedProps.CustomizedShortcut;
				
				if ( null == this.UnderlyingTool )
					return Shortcut.None;

				// Instances defer to their underlying tool. The recursion ends at a tool that is
				// its own underlying tool.
				if ( this.UnderlyingTool != this )
					return this.UnderlyingTool.ShortcutResolved;

				return this.SharedProps.Shortcut;
			}
		}
		#endregion //ShortcutResolved

		#region SpringResolved

		/// <summary>
		/// Returns true if this instance is a spring tool and should be stretching to take all the remaining space in the area.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool SpringResolved
		{
			get
			{
				// Tools do not spring while the manager is customizing.
				if ( this.ToolbarsManager.Customizing )
					return false;

				if ( !this.CanSetToolWidth )
					return false;
				
				// An explicit instance spring setting overrides the shared one, unless the
				// instance is explicitly hidden.
				if ( null != this.instanceProps && this.instanceProps.ShouldSerializeSpring() )
				{
					if ( this.instanceProps.Visible == DefaultableBoolean.False )
						return false;
					
					return true;
				}

				return this.SharedProps.Spring;
			}
		}
		#endregion //SpringResolved

		#region ToolbarsManager

		/// <summary>
		/// Object that stores this tools collection.
		/// </summary>
		/// <seealso cref="Owner"/>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ToolbarsManager
		{
			get
			{
				// Special tools get the manager through their owner. Such a tool with no toolbar
				// owner and no menu owner throws here.
				if ( this is ToolbarStringCache || this is SystemMenuHandler )
				{
					if ( OwnerIsToolbar )
						return OwningToolbar.ToolbarsManager;
					else
						return OwningMenu.ToolbarsManager;
				}
				else if ( null != this.ParentCollection )
				{
					return this.ParentCollection.ToolbarsManager;
				}

				return null;
			}
		}

		#endregion // ToolbarsManager

		#region ToolTipTextResolved

		/// <summary>
		/// Returns a string that will be shown in tooltips.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public string ToolTipTextResolved
		{ 
			get
			{
				// The quick-customize tool always takes its tooltip from the manager, and the
				// system menu handler never shows one. These checks must stay ahead of the caption
				// fallback.
				if ( this is QuickCustomizeTool2 )
					return this.ToolbarsManager.QuickCustomizeToolTipText;

				if ( this is SystemMenuHandler )
					return string.Empty;

				// An explicitly set tooltip text wins over the caption-derived text. It is
				// returned without any ampersand stripping.
				if ( this.UnderlyingTool != null && this.UnderlyingTool.SharedProps.ShouldSerializeToolTipText( ) )
					return UnderlyingTool.SharedProps.ToolTipText;

				string tip = this.CaptionResolved;

				// A null or empty caption is returned as is and is never cached.
				if ( null == tip || tip.Length < 1 )
					return tip;

				// if we've already prepared the tooltip, then reuse it
				if ( null != bufferedToolTipTextResolved && object.ReferenceEquals(tip, bufferedToolTip_forToolTipTextResolved) )
					return bufferedToolTipTextResolved;
		 
				// The caption reference is remembered before any early return below, so the
				// no-ampersand case is cached too.
				bufferedToolTip_forToolTipTextResolved = tip;

				// Strip the mnemonic ampersands from the caption.
				int index = tip.IndexOf('&');

				// Return the original tip
				if (index < 0)
				{
					bufferedToolTipTextResolved = tip;
					return bufferedToolTipTextResolved;
				}

				try
				{
					int iCount = 1, i = index;

					// Each recorded ampersand is at least two characters after the previous one,
					// because the search below starts at i + 2. So a caption of length n holds at
					// most n / 2 + 1 entries. For example, "&a&b&c" (n = 6) records indices 0, 2
					// and 4, which is 3 = 6 / 2 + 0 entries, and that fits.
					int[] arrIndices = new int[(tip.Length / 2) + 1];
					arrIndices[0] = index;

					// The loop stops once fewer than three characters remain after the last match.
					// A trailing ampersand in that range is left for the final segment handling
					// below.
					while (i < (tip.Length - 2))
					{
						// The search starts two characters past the last ampersand, so the
						// character right after an ampersand is always kept. A doubled "&&"
						// therefore leaves a single literal "&". For example, "R&&D" records only
						// index 1 and produces "R&D".
						index = tip.IndexOf('&', i + 2);

						// IndexOf returns -1 when nothing more is found, and -1 is never greater
						// than i. That ends the scan.
						if (index <= i)
							break;

						arrIndices[iCount] = index;
						i          = index;
						iCount     ++;
					}

					System.Text.StringBuilder sb = new System.Text.StringBuilder(tip.Length + 1);

					// This rebuilds the caption without the recorded ampersands. The text before
					// the first one is copied, then each segment between consecutive ones, then
					// the tail after the last. For example, "Save &As" gives "Save " + "As" =
					// "Save As".
					for (int j = 0; j < iCount; j++)
					{
						if (j == 0 && arrIndices[j] > 0)
							sb.Append(tip.Substring(0, arrIndices[j]));

						if (j == iCount-1)
						{
							// A caption ending in "&" has no tail to copy. This guard keeps
							// Substring from being called with a start index equal to the length.
							if (arrIndices[j] + 1 < tip.Length)
								sb.Append(tip.Substring(arrIndices[j] + 1));
						}   
						else
						{
							sb.Append(tip.Substring(arrIndices[j] + 1, 
								arrIndices[j + 1] - (1 + arrIndices[j])));
						}
					}

					bufferedToolTipTextResolved = sb.ToString();
				}
				catch
				{
					bufferedToolTipTextResolved = tip;
				}

				return bufferedToolTipTextResolved;
			}
		}

		#endregion // ToolTipTextResolved

		#region UnderlyingTool

		/// <summary>
		/// Returns the tool that manages this <see cref="ToolBase"/> instance.
		/// </summary>
		/// <seealso cref="ToolBase.SharedProps"/>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]		
		public virtual ToolBase UnderlyingTool
		{
			get
			{
				// A popup menu that is not an MDI child menu is always its own underlying tool. A
				// non-root MDI child menu takes the root's underlying tool.
				if ( this is PopupMenuTool )
				{
					if ( !((PopupMenuTool)this).IsMdiChildMenu )
						return this;
					else if ( !this.IsRootTool && null != this.sharedProps && null != this.sharedProps.RootTool )
						return this.sharedProps.RootTool.UnderlyingTool;
				}

				if ( null == this.underlyingTool )
				{
					// A merged entry stored in Tag refers to the child tool it stands for.
					ToolsCollectionBase.MdiMergeEntry tagInfo = this.Tag as ToolsCollectionBase.MdiMergeEntry;
					if ( null != tagInfo )
						return tagInfo.ChildTool;

					// A merge placeholder with no linked tool returns null. Callers must handle
					// that, while any other tool falls back to itself.
					if ( this is MdiMergePlaceholderTool )
						return null;

					return this;
				}

				return underlyingTool;
			}
		}
		#endregion // UnderlyingTool

		#region VisibleResolved

		/// <summary>
		/// Indicates whether the instance is visible.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool VisibleResolved
		{
			get
			{
				return this.ComputeVisibility( true );
			}
		}

		#endregion // VisibleResolved

		#region VisibleWhenFloating

		internal bool VisibleWhenFloating
		{
			get
			{
				return this.ComputeVisibility( false );
			}
		}

		#endregion // VisibleWhenFloating

		#region WidthResolved

		/// <summary>
		/// Returns the width of the <see cref="ToolBase"/> instance.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public int WidthResolved
		{
			get
			{
				if ( null != this.UnderlyingTool )
				{
					ToolBase prevTool = null;

					try
					{
						// The width is computed while this instance is attached to the underlying
						// tool. The previous attachment is restored in finally.
						prevTool = this.AttachToUnderlyingTool( );

						if ( this.UnderlyingTool.CanSetToolWidth )
						{
							int sz = 0;	// Normal tools will also return 0.

							// Width priority: spring width, then instance width, then shared
							// width. Any explicit width is raised to the minimum. For example, a
							// width of 10 with a 16 minimum gives 16. A zero means no explicit
							// width, and the calculated size is used.
							if ( this.UnderlyingTool.SpringWidth > 0 )
								sz = this.UnderlyingTool.SpringWidth;
							else if ( null != this.UnderlyingTool.instanceProps && this.UnderlyingTool.instanceProps.ShouldSerializeWidth() )
							{
								sz = this.UnderlyingTool.instanceProps.Width;
							}
							else if ( this.UnderlyingTool.SharedProps.ShouldSerializeWidth() )
							{
								sz = this.UnderlyingTool.SharedProps.Width;
							}
								
							if ( sz > 0 )
							{
								return Math.Max( sz, this.UnderlyingTool.MinimumSize.Width );
							}
						}

						return this.UnderlyingTool.CalculateLogicalSizeOfToolInstance( ).Width;
					}
					finally
					{
						if ( null != prevTool )
							prevTool.AttachToUnderlyingTool( );
					}
				}
				
				return 0;
			}
		}

		#endregion // WidthResolved
		
		#region IsMdiMergeTool

		internal bool IsMdiMergeTool
		{
			get
			{
				if ( this is MdiMergePlaceholderTool )
					return true;

				return this is PopupMenuTool && ((PopupMenuTool)this).IsMdiChildMenu;
			}
		}

		#endregion // IsMdiMergeTool

		#region IsVertical

		internal bool IsVertical
		{
			get
			{
				return this.OwnerIsToolbar && this.OwningToolbar.IsVertical;
			}
		}

		#endregion // IsVertical
		
		#region UnderlyingToolRaw
		
		internal ToolBase UnderlyingToolRaw
		{
			get
			{
				// The separate instances of a mdi child menu don't share their underlying tools
				// so return the root instance's underlying tool for non root mdi merge menus.
				// 
				if ( this is PopupMenuTool && ! this.IsRootTool && null != this.sharedProps && null != this.sharedProps.RootTool )
					return this.sharedProps.RootTool.underlyingTool;

				return this.underlyingTool;
			}
		}

		#endregion // UnderlyingToolRaw
		
		#region UnderlyingToolOwnerOccurrence
		
		internal int UnderlyingToolOwnerOccurrence
		{
			get
			{
				return this.underlyingToolOwnerOccurrence;
			}
		}

		#endregion // UnderlyingToolOwnerOccurrence

		#region UnderlyingToolTypeID

		internal ToolTypeId UnderlyingToolTypeID
		{
			get
			{
				if ( null == this.underlyingToolTypeID )
				{
					if ( null == this.UnderlyingTool )
						return null;

					this.underlyingToolTypeID = ToolTypeId.GetByType( this.UnderlyingTool.GetType( ) );
				}

				return this.underlyingToolTypeID;
			}
		}

		#endregion // UnderlyingToolTypeID

		#region MergeOrderResolved

		internal int MergeOrderResolved
		{
			get
			{
				// Merge order and type are read from the underlying tool, so merged instances
				// follow the child tool's settings.
				if ( null != this.UnderlyingTool && this.UnderlyingTool != this )
					return this.UnderlyingTool.MergeOrderResolved;

				return this.SharedProps.MergeOrder;
			}
		}

		#endregion // MergeOrderResolved

		#region MergeTypeResolved

		internal MenuMergeType MergeTypeResolved
		{
			get
			{
				if ( null != this.UnderlyingTool && this.UnderlyingTool != this )
					return this.UnderlyingTool.MergeTypeResolved;

				return this.SharedProps.MergeType;
			}
		}

		#endregion // MergeTypeResolved

		#region UIElement
	
		/// <summary>
		/// Returns the primary UIElement associated with the instance.  This is the UIElement that represents the 
		/// ToolBase instance in a containing UI element such as UltraToolbar or PopupMenuTool.  
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public UIElement UIElement
		{
			get
			{
				if ( OwnerIsMenu )
					return this.ToolbarsManager.FindDescendantUIElement( typeof( PopupMenuItemUIElement ), this );
				else if ( OwnerIsToolbar )
					return this.ToolbarsManager.FindDescendantUIElement( this.GetToolbarUIElementType( ), this );

				return null;
			}
		}
		#endregion

		#region CanActivate

		/// <summary>
		/// Returns true if the tool can be activated or is in an enabled state.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ] 
		public virtual bool CanActivate
		{
			get
			{
				return this.EnabledResolved;
			}
		}
		#endregion //CanActivate

		#region CanSetDisplayStyle

		/// <summary>
		/// Returns true if the display style of the tool can be set.
		/// </summary>
		protected internal virtual bool CanSetDisplayStyle
		{
			get
			{
				return false;
			}
		}

		#endregion // CanSetDisplayStyle

		#region CanSetToolWidth

		/// <summary>
		/// Returns true if the width of the tool can be set.
		/// </summary>
		protected internal virtual bool CanSetToolWidth
		{
			get
			{
				return false;
			}
		}

		#endregion // CanSetToolWidth

		#region Control

		/// <summary>
		/// Returns or sets the control to be managed by the <see cref="ToolBase"/> instance.
		/// </summary>
		/// <remarks>
		/// <para class="note"><b>Note:</b> Only tools that contain controls support this property. Setting it on other tools throws a <see cref="NotSupportedException"/>.</para>
		/// </remarks>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[EditorBrowsable(EditorBrowsableState.Advanced)] 
		public virtual Control Control
		{
			get
			{
				return null;
			}
			set
			{
				throw new NotSupportedException( ResourceStrings.GetString("LE_V2_Exception_66") );
			}
		}
		#endregion //Control

		#region DefaultAllowMultipleInstances

		/// <summary>
		/// Returns a value that determines if multiple instances of a tool are permissible.
		/// </summary>
		protected internal virtual bool DefaultAllowMultipleInstances
		{
			get
			{
				return true;
			}
		}

		#endregion // DefaultAllowMultipleInstances

		#region DefaultBackColor

		/// <summary>
		/// Gets the Default BackColor for the instance.
		/// </summary>
		protected internal virtual System.Drawing.Color DefaultBackColor
		{
			get
			{
				// On Office2000 toolbars other than the main menu bar, the back colour is a
				// lightened version of the container colour.
				if ( ToolbarStyle.Office2000 == this.ToolbarsManagerInControl.Style && null != this.OwningToolbar && !this.OwningToolbar.IsMainMenuBar )
				{
					return UltraToolbarsManager.LightenColor( this.ToolbarsManagerInControl.DockWithinContainer.BackColor );
				}
				else
				{
					return this.ToolbarsManagerInControl.DockWithinContainer.BackColor;
				}
			}
		}

		#endregion // DefaultBackColor

		#region DefaultForeColor

		/// <summary>
		/// Gets the Default ForeColor for the instance.
		/// </summary>
		protected internal virtual System.Drawing.Color DefaultForeColor
		{
			get
			{
				return this.ToolbarsManagerInControl.DockWithinContainer.ForeColor;
			}
		}

		#endregion // DefaultForeColor

		#region DefaultImage

		/// <summary>
		/// Gets a default image of the tool instance.
		/// </summary>
		protected internal virtual System.Drawing.Image DefaultImage
		{
			get
			{
				return this.ToolbarsManager.GetDefaultButtonImage( );
			}
		}

		#endregion //DefaultImage

		#region DefaultInstanceDisplaysImageOnMenus
		/// <summary>
		/// Gets the value that determines whether or not this instance should display an image on a menu based on this tool's optimal default.  This setting is only used when the display style is <see cref="ToolDisplayStyle.DefaultForToolType"/>.  
		/// </summary>
		protected internal virtual bool DefaultInstanceDisplaysImageOnMenus
		{
			get
			{
				return true;
			}
		}
		#endregion // DefaultInstanceDisplaysImageOnMenus

		#region DefaultInstanceDisplaysImageOnToolbars
		/// <summary>
		/// Gets the value that determines whether or not this instance should display an image on a toolbar based on this tool's optimal default.  This setting is only used when the display style is <see cref="ToolDisplayStyle.DefaultForToolType"/>.  
		/// </summary>
		protected internal virtual bool DefaultInstanceDisplaysImageOnToolbars
		{
			get
			{
				return true;
			}
		}
		#endregion // DefaultInstanceDisplaysImageOnToolbars

		#region DefaultInstanceDisplaysTextOnMenus
		/// <summary>
		/// Gets the value that determines whether or not this instance should display text on a menu based on this tool's optimal default.  This setting is only used when the display style is <see cref="ToolDisplayStyle.DefaultForToolType"/>.  
		/// </summary>
		protected internal virtual bool DefaultInstanceDisplaysTextOnMenus
		{
			get
			{
				return true;
			}
		}
		#endregion // DefaultInstanceDisplaysTextOnMenus

		#region DefaultInstanceDisplaysTextOnToolbars
		/// <summary>
		/// Gets the value that determines whether or not this instance should display text on a toolbar based on this tool's optimal default.  This setting is only used when the display style is <see cref="ToolDisplayStyle.DefaultForToolType"/>.  
		/// </summary>
		protected internal virtual bool DefaultInstanceDisplaysTextOnToolbars
		{
			get
			{
				return false;
			}
		}
		#endregion // DefaultInstanceDisplaysTextOnToolbars
		
		#region DefaultMergeType

		internal protected virtual MenuMergeType DefaultMergeType
		{
			get
			{
				return MenuMergeType.Replace;
			}
		}

		#endregion // DefaultMergeType

		#region DefaultSize
		
		/// <summary>
		/// Gets the default size of the instance.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		public virtual System.Drawing.Size DefaultSize
		{
			get
			{
				return new Size( DefaultWidth, DefaultHeight );
			}
		}
		#endregion //DefaultSize

		#region DefaultTextHAlign

		/// <summary>
		/// Gets the default horizontal alignment for the text in the instance.
		/// </summary>
		protected internal virtual Infragistics.Win.HAlign DefaultTextHAlign
		{
			get { return HAlign.Center; }
		}

		#endregion // DefaultTextHAlign

		#region Editor

		/// <summary>
		/// Represents the embeddable editor associated with the instance.
		/// </summary>
		protected internal virtual EmbeddableEditorBase Editor
		{
			get
			{
				return null;
			}
		}

		#endregion // Editor

		#region EditType

		/// <summary>
		/// Gets the type of data supported by the editor of the tool.
		/// </summary>
		protected internal virtual System.Type EditType
		{
			get
			{
				return typeof( System.String );
			}
		}

		#endregion // EditType

		#region EditValue

		/// <summary>
		/// The value to be managed by the <see cref="Editor"/>.
		/// </summary>
		protected internal virtual object EditValue
		{
			get
			{
				return this.editValue;
			}
			set
			{
				this.editValue = value;
			}
		}

		#endregion // EditValue

		#region InternalSetToolWithContainedControl

		/// <summary>
		/// Called internally to set the tool that contains the contained control.
		/// </summary>
		/// <param name="tool"></param>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected internal virtual void InternalSetToolWithContainedControl( ToolBase tool )
		{
			throw new NotSupportedException( ResourceStrings.GetString("LE_V2_Exception_66") );
		}

		#endregion // InternalSetToolWithContainedControl

		#region IsControlContainer

		/// <summary>
		/// Returns true if the underlying tool is a ControlContainerTool.
		/// </summary>
		[ Browsable( false ) ] 
		[ EditorBrowsable(EditorBrowsableState.Advanced) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public virtual bool IsControlContainer
		{
			get
			{
				return false;
			}
		}

		#endregion // IsControlContainer

		#region IsContainedControlShared

		/// <summary>
		/// Returns if the contained control is shared by more than one tool.
		/// </summary>
		protected internal virtual bool IsContainedControlShared
		{
			get
			{
				return false;
			}
		}

		#endregion // IsContainedControlShared

		#region IsEditValueNullable

		/// <summary>
		/// This property is used to determine whether the value assigned to the <see cref="ToolBase.EditValue"/> property can be 'null'.
		/// </summary>
		protected internal virtual bool IsEditValueNullable
		{
			get
			{
				return true;
			}
		}

		#endregion // IsEditValueNullable

		#region IsPressed

		/// <summary>
		/// Indicates if the current tool instance is in a pressed state
		/// </summary>
		protected internal virtual bool IsPressed
		{
			get
			{
				return false;
			}
		}
		#endregion // IsPressed

		#region IsVisibleOnMenus

		/// <summary>
		/// Indicates whether an instance of this tool should ever show up in a menu.
		/// </summary>                                    
		/// <returns>Default Visibility flag.</returns>
		protected internal virtual bool IsVisibleOnMenus
		{
			get 
			{
				return true;
			}
		}
		#endregion // IsVisibleOnMenus

		#region IsVisibleOnToolbars

		/// <summary>
		/// Indicates whether an instance of this tool should ever show up in a toolbar.
		/// </summary>
		/// <returns>Default Visibility flag.</returns>
		protected internal virtual bool IsVisibleOnToolbars
		{
			get 
			{
				return true;
			}
		}
		#endregion // IsVisibleOnToolbars

		#region IsVisibleOnVerticalToolbars

		/// <summary>
		/// Indicates whether an instance of this tool shows up in a vertical toolbar.
		/// </summary>
		/// <returns>Default Visibility flag.</returns>
		protected internal virtual bool IsVisibleOnVerticalToolbars
		{
			get 
			{
				return true;
			}
		}		
		#endregion // IsVisibleOnVerticalToolbars

		#region ShouldDisplayToolTip

		/// <summary>
		/// Returns whether tooltips should be displayed for this tool.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public virtual bool ShouldDisplayToolTip
		{
			get
			{ 
				return true;
			}
		}

		#endregion // ShouldDisplayToolTip

		#region ShouldSerializeWidthProperties

		/// <summary>
		/// Returns true if the width related properties (ie. SharedProps.Width, InstanceProps.Width and 
		/// InstanceProps.MinWidth) should be serialized.
		/// </summary>
		protected internal virtual bool ShouldSerializeWidthProperties
		{
			get
			{
				return this.CanSetToolWidth;
			}
		}

		#endregion // ShouldSerializeWidthProperties

		#region ToolWithContainedControl

		/// <summary>
		/// Returns the Tool instance that contains the contained control.
		/// </summary>
		protected internal virtual ToolBase ToolWithContainedControl
		{
			get
			{
				return null;
			}
		}

		#endregion // ToolWithContainedControl

		#region Methods

		/// <summary>
		/// Creates a copy of the current tool.
		/// The details of the actual clone process can be controlled by overriding the
		/// protected <see cref="ToolBase.InitializeFrom"/> method.
		/// </summary>
		/// <param name="cloneNewInstance">If true then the tool will be cloned such that the <see cref="ToolBase.UnderlyingTool"/>
		/// value will be copied.</param>
		/// <returns>A clone of the current tool.</returns>
		protected internal abstract ToolBase Clone( bool cloneNewInstance );

		/// <summary>
		/// Returns the type of the UIElement that represents the tool on a toolbar.
		/// </summary>
		/// <returns>The type of the toolbar UIElement.</returns>
		protected internal abstract System.Type GetToolbarUIElementType( );

		/// <summary>
		/// Puts the tool in a default state where all the shared and instance
		/// properties will be set to their default values. <b>Tag</b> object
		/// will also be set to null as well.
		/// </summary>
		public virtual void Reset()
		{
			this.ResetInstanceProps();
			this.ResetSharedProps();
			base.ResetTag();
		}

		/// <summary>
		/// Resets the customized properties off the tool instance.
		/// </summary>
		/// <remarks>
		/// <p class="body">The shared and instance properties are not reset.</p>
		/// </remarks>
		/// <seealso cref="Reset"/>
		public void ResetState()
		{
			this.customizedCaption				= null;
			this.customizedDisplayStyle			= ToolDisplayStyle.Default;
			this.customizedFirstInGroup			= DefaultableBoolean.Default;
			this.customizedRecentlyUsed			= DefaultableBoolean.Default;
			this.customizedVisible				= DefaultableBoolean.Default;

			if ( this is PopupMenuTool )
				((PopupMenuTool)this).Tools.RestoreUncustomizedTools( );
		}

		/// <summary>
		/// Resolves an appearance from the linked UltraToolbarsManager's settings for tools or from any settings specific to the tool associated with the instance.
		/// </summary>
		/// <param name="appearance">Reference variable that will be used to populate the appearance.</param>
		public void ResolveAppearance( ref AppearanceData appearance)
		{
			AppearancePropFlags requestedProps = (AppearancePropFlags)0x11FFFFFFFF;

			this.ResolveAppearance( ref appearance, ref requestedProps );
		}
	
		/// <summary>
		/// Resolves an appearance from the linked UltraToolbarsManager's settings for tools or from any settings specific to the tool associated with the instance.
		/// </summary>
		/// <param name="appearance">Reference variable that will be used to populate the appearance.</param>
		/// <param name="requestedProps">Reference flags that specify which properties to resolve.</param>
		/// <remarks>
		/// <p class="body">The <paramref name="requestedProps"/> is updated to indicate the remaining set of requested properties
		/// that have not been resolved.</p>
		/// </remarks>
		public void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.ResolveAppearance( false, ref appearance, ref requestedProps );
		}

		/// <summary>
		/// Resolves an appearance from the linked UltraToolbarsManager's settings for tools or from any settings specific to the tool associated with the instance.
		/// </summary>
		/// <param name="editArea">Indicates if the appearance will be used for an edit area in which case that some default colors may be different.</param>
		/// <param name="appearance">Reference variable that will be used to populate the appearance.</param>
		/// <param name="requestedProps">Reference flags that specify which properties to resolve.</param>
		public void ResolveAppearance( bool editArea, ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps )
		{
			this.ResolveAppearance( editArea, ref appearance, ref requestedProps, this.DrawAsActive, this.IsPressed );
		}

		/// <summary>
		/// Resolves an appearance from the linked UltraToolbarsManager's settings for tools or from any settings specific to the tool associated with the instance.
		/// </summary>
		/// <param name="appearance">Reference variable that will be used to populate the appearance.</param>
		/// <param name="requestedProps">Reference flags that specify which properties to resolve.</param>
		/// <param name="drawAsActive">Usually set to the return value of the <see cref="DrawAsActive"/> property.</param>
		/// <param name="drawAsPressed">Usually set to the return value of the <see cref="IsPressed"/> property.</param>
		public void ResolveAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps, 
			bool drawAsActive, bool drawAsPressed )
		{
			this.ResolveAppearance( false, ref appearance, ref requestedProps, drawAsActive, drawAsPressed );
		}

		/// <summary>
		/// Resolves an appearance from the linked UltraToolbarsManager's settings for tools or from any settings specific to the tool associated with the instance.
		/// </summary>
		/// <param name="editArea">Indicates if the appearance will be used for an edit area in which case that some default colors may be different.</param>
		/// <param name="appearance">Reference variable that will be used to populate the appearance.</param>
		/// <param name="requestedProps">Reference flags that specify which properties to resolve.</param>
		/// <param name="drawAsActive">Usually set to the return value of the <see cref="DrawAsActive"/> property.</param>
		/// <param name="drawAsPressed">Usually set to the return value of the <see cref="IsPressed"/> property.</param>
		public void ResolveAppearance( bool editArea, ref Infragistics.Win.AppearanceData appearance, ref Infragistics.Win.AppearancePropFlags requestedProps,
			bool drawAsActive, bool drawAsPressed )
		{
			MenuSettings menuSettings = null;

			bool menuSettingsExist = false;

			// Find out what settings object we are dealing with.
			menuSettings = this.OwnerSettings as MenuSettings;

			// Tools on an Office2000 toolbar that has no RootToolbars resolve only the back colour
			// through the menu path. All other requested properties then go through the normal
			// toolbar path below.
			if ( null != menuSettings || ( OwnerIsToolbar && null != OwningToolbar.RootToolbars ) )
			{
				if ( this.OwnerIsToolbar && null == this.OwningToolbar.RootToolbars
					&& ToolbarStyle.Office2000 == this.ToolbarsManagerInControl.Style )
				{
					if ( 0 != (requestedProps & AppearancePropFlags.BackColor ) )
					{
						// Only back color is resolved for the item background.
						AppearancePropFlags resolveProps = AppearancePropFlags.BackColor;

						this.ResolveAppearanceInternal( true, editArea, ref appearance, ref resolveProps, drawAsActive, drawAsPressed, 
							this.ToolbarsManager.UseLargeImagesOnMenuResolved );

						// Clear the values that resolved
						if ( 0 == resolveProps )
							requestedProps &= ~AppearancePropFlags.BackColor;
					}
				}
				else
				{
					// Menu resolution is used only when the owner settings really are menu
					// settings. A toolbar using tearaway menu settings also counts.
					menuSettingsExist = null != menuSettings;
				}
			}

			if ( requestedProps != 0 )
			{
				bool largeImages;
				// The large-image choice follows the path being resolved: the menu option for menu
				// resolution, the toolbar option otherwise.
				if ( menuSettingsExist )
					largeImages = this.ToolbarsManager.UseLargeImagesOnMenuResolved;
				else
					largeImages = this.ToolbarsManager.UseLargeImagesOnToolbarResolved;

				this.ResolveAppearanceInternal( menuSettingsExist, editArea, ref appearance, ref requestedProps,
					 drawAsActive, drawAsPressed, largeImages );
			}
		}

		#endregion // Methods
		
		#region Private/Internal Methods

		internal void ResetCacheIndex( )
		{
			this.ownerIndex = -1;
			this.ownerOccurrence = 0;
		}

		internal void CacheOwnerPosition( )
		{
			// ownerOccurrence is zeroed first so the OwnerOccurrence getter computes it fresh
			// instead of returning a stale cached value.
			this.ownerIndex = this.Index;
			this.ownerOccurrence = 0;

			this.ownerOccurrence = this.OwnerOccurrence;
		}

		/// <summary>
		/// Calculates the logical size of the tool instance.
		/// </summary>
		/// <returns>The logical size of the tool instance.</returns>
		protected internal virtual System.Drawing.Size CalculateLogicalSizeOfToolInstance( )
		{
			return this.DefaultSize;
		}

		internal System.Drawing.Size CalculateRequiredSize( )
		{
			Size toolSize = new Size( 0, 0 );

			if ( OwnerIsToolbar )
			{
				// Get the width of the actual image being used for the button.
				UltraToolbar toolbar = this.OwningToolbar;

				// On a vertical toolbar the image size is transposed, because the tool is laid out
				// rotated.
				if ( toolbar.IsVertical )
				{
					toolSize.Width	= this.ToolbarsManager.ImageSizeToolbarResolved.Height;
					toolSize.Height	= this.ToolbarsManager.ImageSizeToolbarResolved.Width;
				}
				else
				{
					toolSize.Width	= this.ToolbarsManager.ImageSizeToolbarResolved.Width;
					toolSize.Height	= this.ToolbarsManager.ImageSizeToolbarResolved.Height;
				}

				// Add in the additional horizontal and vertical space used for the border and such.
				//
				int totalWidth			= Math.Max( this.DefaultSize.Width, toolSize.Width ) + 2 * ToolBase.ContentPadding + 2 * ToolBase.EdgeMargin;
				int totalHeight			= Math.Max( this.DefaultSize.Height, toolSize.Height ) + 2 * ToolBase.ContentPadding + 2 * ToolBase.EdgeMargin;

				return new Size( totalWidth, totalHeight );
			}

			// Tools that are not on a toolbar get just the default size, with no padding.
			return this.DefaultSize;
		}

		internal ToolBase CloneTransient()
		{
			// The flag is cleared in finally so a failed clone cannot leave later clones sharing
			// instance props.
			this.isCloning = true;

			ToolBase clone = null;

			try
			{
				clone = this.Clone(true);
			}
			finally
			{
				this.isCloning = false;
			}

			return clone;
		}

		internal void DirtyUIElement( )
		{
			if ( this.OwnerIsToolbar )
			{
				if ( this.IsSpecialTool && DockedPosition.Floating == this.OwningToolbar.DockedPosition )
				{
					FloatingToolbarWindowBase floatingWindow = this.ToolbarsManager.FindFloatingWindow( this.OwningToolbar );
					if ( null != floatingWindow )
						floatingWindow.UIElement.DirtyChildElements( );
				}
				else
				{
					UIElement toolbarElement = this.ToolbarsManager.FindDescendantUIElement( typeof( ToolbarUIElement ), this.Owner );
					if ( null != toolbarElement )
						toolbarElement.DirtyChildElements( );
				}
			}
			else if ( this.OwnerIsMenu )
			{
				UIElement itemAreaElement = this.ToolbarsManager.FindDescendantUIElement( typeof( PopupMenuItemAreaUIElement ), this.Owner );
				if ( null != itemAreaElement )
					itemAreaElement.DirtyChildElements( );
			}
		}

		internal void ShowImmediateToolTip( )
		{
			if ( this.ToolbarsManagerInControl.ToolbarListMenuAgent.IsOpen )
				return;

			if ( !this.immediateToolTipShown && this.ToolbarsManager.ImmediateToolTipDisplayMode )
			{
				this.ToolbarsManager.ShowToolTipForTool( this );
				this.immediateToolTipShown = true;
			}
		}

		internal void HideImmediateToolTip( )
		{
			if ( this.immediateToolTipShown )
			{
				this.ToolbarsManager.HideToolTip( );
				this.immediateToolTipShown = false;
			}
		}

		internal bool BeginEditMode( )
		{
			if ( null == this.Editor )
				return false;

			UIElement element = this.UIElement;
			EmbeddableUIElementBase embeddableElement = null;

			if ( null != element )
				embeddableElement = element.GetDescendant( typeof( EmbeddableUIElementBase ) ) as EmbeddableUIElementBase;

			if ( null != embeddableElement )
			{
				this.Editor.EnterEditMode( embeddableElement );
				return this.Editor.IsInEditMode;
			}

			return false;
		}

		internal SubObjectPropChangeEventHandler GetSubObjectPropChangeHandler( )
		{
			return base.SubObjectPropChangeHandler;
		}

		internal void NotifyPropertyChanged( Enum propId )
		{
			base.NotifyPropChange( propId );
		}

		internal System.Drawing.Size GetAppearanceTextSize( )
		{
			AppearanceData appearance = new AppearanceData( );
			AppearancePropFlags requestedProps = (AppearancePropFlags)0x3E00008;

			this.ResolveAppearance( ref appearance, ref requestedProps, this.DrawAsActive, this.IsPressed );

			return this.GetTextSizeForAppearance( appearance );
		}

		internal System.Drawing.Size GetTextSizeForAppearance( AppearanceData appearance )
		{
			return this.ToolbarsManager.MeasureTextSize( appearance, null, this.CaptionResolved );
		}

		internal int IncrementClickCount( )
		{
			// On a toolbar with RootToolbars, a click on a clone is counted on the tool it was
			// cloned from. That tool's row is then adjusted, since its recently-used state may
			// have changed.
			if ( this.OwnerIsToolbar && null != this.OwningToolbar.RootToolbars 
				&& null != this.ClonedFromTool && null != this.ClonedFromTool.InstanceProps )
			{
				int count = this.ClonedFromTool.IncrementClickCount( );

				UltraToolbar toolbar = this.ClonedFromTool.OwningToolbar;
				if ( null != toolbar )
				{
					UltraToolbarsDockArea dockArea = this.ToolbarsManager.GetDockAreaForToolbar( toolbar );
					if ( null != dockArea )
						dockArea.AdjustRowAfterRemove( this.ClonedFromTool );
				}

				return count;
			}

			return ++this.clickCount;
		}

		internal void ResetClickCount( )
		{
			this.clickCount = 0;
		}

		/// <summary>
		/// Initializes the tool after it has been added to the specified collection.
		/// </summary>
		/// <param name="parentCollection">The collection that contains the tool.</param>
		protected internal virtual void Initialize( ToolsCollectionBase parentCollection )
		{
			this.parentCollection = parentCollection;

			if ( null != this.sharedProps && this.IsRootTool )
			{
				this.sharedProps.Initialize( this );
				this.sharedProps.SubObjectPropChanged += base.SubObjectPropChangeHandler;
			}

			if ( null != this.instanceProps )
			{
				this.instanceProps.Initialize( this );
				this.instanceProps.SubObjectPropChanged += base.SubObjectPropChangeHandler;
			}
		}

		/// <summary>
		/// Initializes the tool from the specified source tool while cloning.
		/// </summary>
		/// <param name="sourceTool">The tool being cloned.</param>
		/// <param name="cloneNewInstance">True to share the shared properties and copy the underlying tool information of the source tool.</param>
		protected internal virtual void InitializeFrom( ToolBase sourceTool, bool cloneNewInstance )
		{
			this.clonedFromTool = sourceTool;

			// A new instance shares the source's shared props and its link to the child tool.
			// Otherwise the clone gets its own copy of the shared props.
			if ( cloneNewInstance )
			{
				this.underlyingTool = sourceTool.underlyingTool;
				this.underlyingToolTypeID = sourceTool.underlyingToolTypeID;
				this.underlyingToolOwnerIsMenu = sourceTool.underlyingToolOwnerIsMenu;
				this.underlyingToolOwnerKey = sourceTool.underlyingToolOwnerKey;
				this.underlyingToolOwnerOccurrence = sourceTool.underlyingToolOwnerOccurrence;

				this.SetSharedPropsInternal( sourceTool.SharedProps );
			}
			else
			{
				this.SetSharedPropsInternal( sourceTool.SharedProps.Clone( this ) );
			}

			// While CloneTransient runs, the clone shares the source's instance props object
			// instead of receiving a copy. ShouldSerializeInstanceProps then skips writing it
			// twice.
			if ( sourceTool.isCloning )
			{
				this.SetInstanceProps( sourceTool.InstanceProps );
				return;
			}

			if ( null != sourceTool.instanceProps )
				this.SetInstanceProps( sourceTool.InstanceProps.Clone( this ) );
		}

		internal ToolBase SetAttachedParentTool( ToolBase tool )
		{
			ToolBase prevTool = this.attachedParentTool;
			this.attachedParentTool = tool;
			return prevTool;
		}

		internal void SetInstanceProps( InstanceProps instanceProps )
		{
			this.instanceProps = instanceProps;
		}

		internal void SetUnderlyingTool( ToolBase tool )
		{
			if ( tool == this.underlyingTool )
				return;

			// Non-root popup menu instances never store their own underlying tool. UnderlyingTool
			// and UnderlyingToolRaw read it from the root instance.
			if ( this is PopupMenuTool && !this.IsRootTool )
				return;

			// Clearing the root's underlying tool also clears it on every non-root instance, so no
			// instance keeps pointing at a child tool. Root popup menus are excluded from this
			// propagation.
			if ( null == tool )
			{
				if ( !( this is PopupMenuTool ) && this.IsRootTool )
				{
					foreach ( ToolBase instance in this.SharedProps.ToolInstances )
					{
						if ( !instance.IsRootTool )
							instance.SetUnderlyingTool( null );
					}
				}
			}
			else
			{
				// Only tools from the currently active MDI child manager can be linked. A tool
				// from any other manager is ignored, and no state changes.
				if ( tool.ToolbarsManager != this.ToolbarsManager.ActiveMdiChildManager )
					return;

				ToolTypeId typeId = ToolTypeId.GetByType( tool.GetType( ) );

				// Once a type id is recorded, only a tool of that same type can become the
				// underlying tool. A different type is rejected without changing anything. For
				// example, a placeholder saved for a button will not link to a combo box with the
				// same key.
				if ( null != this.underlyingToolTypeID )
				{
					if ( this.underlyingToolTypeID != typeId )
						return;
				}
				else
				{
					this.underlyingToolTypeID = typeId;
				}
			}

			// Unhooking must happen before the field is replaced. It detaches the property-change
			// handler, and possibly the shared contained control, from the old tool.
			this.UnhookUnderlyingTool( );

			this.underlyingTool = tool;

			if ( null != this.underlyingTool )
			{
				if ( this.IsRootTool )
				{
					if ( !( this is PopupMenuTool ) )
					{
						// After a root tool is linked, each merge instance tries to resolve its
						// own underlying tool in the child manager.
						foreach ( ToolBase instance in this.SharedProps.ToolInstances )
						{
							if ( !instance.IsRootTool && instance.IsMdiMergeTool )
								instance.TryResolveMdiMergeTool( );
						}
					}
				}
				else if ( this.IsMdiMergeTool )
				{
					// A merge instance takes over the shared props of the matching merged tool,
					// looked up by the child tool's key and the recorded type, so it displays the
					// child's settings.
					ToolBase mergedTool = this.ToolbarsManager.MergedTools[ ((IKeyedSubObjectEx)this.underlyingTool).KeyLowercaseInterned, this.UnderlyingToolTypeID ];
					if ( null != mergedTool )
						this.SetSharedPropsInternal( mergedTool.SharedProps );

					// The merge instance becomes the attached parent only if no other instance
					// holds that role yet. It then shares the child tool's instance props.
					if ( null == this.underlyingTool.AttachedParentTool )
						this.AttachToUnderlyingTool( );

					this.SetInstanceProps( this.underlyingTool.instanceProps );
				}
			}

			// Hooking also records the owner key and occurrence of the new tool, so the link can
			// be found again later.
			this.HookUnderlyingTool( );
		}

		internal void SetKeyInternal( string key )
		{
			base.Key = key;
		}

		internal void SetSharedPropsInternal( SharedProps sharedProps )
		{
			// Joining new shared props also registers this tool in their instance list, exactly
			// once.
			if ( this.sharedProps != sharedProps )
			{
				this.sharedProps = sharedProps;

				if ( this.sharedProps.ToolInstances.IndexOf( this ) < 0 )
					this.sharedProps.ToolInstances.AddHelper( this, false, -1 );
			}

			// A non-merge popup menu has no contained control to set up. The root menu syncs its
			// tools with the manager instead.
			if ( this.UnderlyingTool is PopupMenuTool && !this.IsMdiMergeTool )
			{
				if ( this.IsRootTool )
					((PopupMenuTool)this).SyncToolsWithManager( );

				return;
			}

			if ( this.OwnerIsToolbar )
			{
				ControlContainerTool controlContainerTool = this.UnderlyingTool as ControlContainerTool;

				// The contained control is attached to this toolbar instance only when no instance
				// hosts it yet and the toolbar has a dock area.
				if ( null != controlContainerTool && null == controlContainerTool.ToolWithContainedControl )
				{
					UltraToolbarsDockArea dockArea = this.ToolbarsManager.GetDockAreaForToolbar( this.OwningToolbar );
					if ( null != dockArea )
						this.InitializeContainedControl( true, dockArea );
				}
			}
		}

		internal void InitializeContainedControl( bool attachToThisTool, UltraToolbarsDockArea dockArea )
		{
			// Calling this for a tool without a contained control throws.
			if ( null == this.UnderlyingTool || !this.UnderlyingTool.IsControlContainer )
				throw new NotSupportedException( ResourceStrings.GetString( "LE_V2_Exception_66" ) );

			ToolBase toolWithControl;

			if ( attachToThisTool )
				toolWithControl = this.ToolbarsManager.AttachContainedControl( this, this.SharedProps.RootTool, dockArea );
			else
				toolWithControl = this.ToolbarsManager.AttachContainedControl( null, this.SharedProps.RootTool, dockArea );

			// For shared controls, every sharing tool is told which instance now hosts the
			// control.
			if ( this.IsContainedControlShared )
				this.InternalSetToolWithContainedControl( toolWithControl );
		}

		internal bool IsMnemonicMatch( char charCode )
		{
			if ( !this.EnabledResolved || null == this.InstanceProps || !this.InstanceDisplaysText || !this.VisibleResolved )
				return false;

			// Only an enabled, visible instance that displays text can match a mnemonic.
			return System.Windows.Forms.Control.IsMnemonic( charCode, this.CaptionResolved );
		}

		internal bool IsEquivalentTo( ToolBase tool )
		{
			if ( null == tool )
				return false;

			if ( this.ToolbarsManager != tool.ToolbarsManager )
				return false;

			if ( this.GetType( ) != tool.GetType( ) )
				return false;

			if ( this.UnderlyingToolTypeID != tool.UnderlyingToolTypeID )
				return false;

			// The interned lowercase keys allow a reference comparison, which makes this key match
			// case-insensitive.
			if ( !object.ReferenceEquals( ((IKeyedSubObjectEx)this).KeyLowercaseInterned, ((IKeyedSubObjectEx)tool).KeyLowercaseInterned ) )
				return false;

			return true;
		}

		internal bool MatchesShortcut( int keyCode, Keys modifiers )
		{
			Shortcut shortcut = this.ShortcutResolved;

			// Tools with no shortcut or that are disabled never match, so a disabled tool does not
			// swallow the keystroke.
			if ( Shortcut.None == shortcut || !this.EnabledResolved )
				return false;

			// Every pressed modifier bit must also be present in the shortcut value. Otherwise the
			// keystroke carries a modifier the shortcut does not have.
			if ( ( (int)modifiers & (int)shortcut ) != (int)modifiers )
				return false;

			// Strips the pressed modifiers so only the key part remains. If the shortcut needs a
			// modifier that was not pressed, that bit survives and the equality below fails. For
			// example, Ctrl+Shift+S pressed as Ctrl+S leaves Shift|S, which is not equal to S.
			shortcut = (Shortcut)( (int)shortcut & ~(int)modifiers );

			return (int)shortcut == keyCode;
		}

		internal bool ComputeVisibility( bool checkBumpedFromToolbar )
		{
			// A merge tool with no linked child tool is always hidden, even while customizing.
			if ( this.IsMdiMergeTool && null == this.UnderlyingToolRaw )
				return false;

			if ( this.IsHiddenByMdiMerge )
				return false;

			// The checks before the Customizing test apply in customize mode too. Everything after
			// it is skipped, so customizing shows all other tools.
			if ( !this.IsVisibleOnToolbars && this.OwnerIsToolbar )
				return false;

			if ( this.ToolbarsManager.Customizing )
				return true;

			// The customized visibility beats the instance and shared Visible settings.
			if ( DefaultableBoolean.False == this.CustomizedVisible )
				return false;

			if ( DefaultableBoolean.True == this.CustomizedVisible )
				return true;

			if ( null != this.UnderlyingTool && null != this.UnderlyingTool.InstanceProps )
			{
				if ( this.UnderlyingTool.OwnerIsToolbar && this.UnderlyingTool.OwningToolbar.IsVertical 
					&& !this.UnderlyingTool.IsVisibleOnVerticalToolbars )
					return false;

				// An instance Visible setting is honoured only when it was explicitly set to
				// False.
				if ( this.UnderlyingTool.instanceProps.ShouldSerializeVisible( ) 
					&& DefaultableBoolean.False == this.UnderlyingTool.instanceProps.Visible )
					return false;
			}

			if ( null != this.UnderlyingTool )
			{
				if ( this.UnderlyingTool.SharedProps.ShouldSerializeVisible( ) && !this.UnderlyingTool.SharedProps.Visible )
					return false;

				// The overflow check runs only for VisibleResolved. VisibleWhenFloating ignores
				// it, so a tool bumped off a docked toolbar still counts as visible when floating.
				if ( checkBumpedFromToolbar )
					return !this.BumpedFromToolbar;
			}

			return true;
		}

		/// <summary>
		/// Called when the tool is activated.
		/// </summary>
		protected internal virtual void OnActivate( )
		{
		}

		/// <summary>
		/// Called when the customize mode begins.
		/// </summary>
		protected internal virtual void OnCustomizeModeBegin( )
		{
		}

		/// <summary>
		/// Called when the customize mode ends.
		/// </summary>
		protected internal virtual void OnCustomizeModeEnd( )
		{
		}

		/// <summary>
		/// Called when the tool is deactivated. Exits the edit mode if this tool is being edited.
		/// </summary>
		protected internal virtual void OnDeactivate( )
		{
			if ( null != this.Editor && this.Editor.IsInEditMode )
			{
				// Only the tool actually being edited exits edit mode. Another instance sharing
				// the editor is left alone.
				ToolBase editedTool = this.Editor.ElementBeingEdited.GetContext( typeof( ToolBase ) ) as ToolBase;

				if ( editedTool == this )
					this.Editor.ExitEditMode( true, true );
			}

			this.DirtyUIElement( );
		}

		/// <summary>
		/// Called when the enter key is pressed while the tool is active.
		/// </summary>
		/// <returns>True if the key was handled.</returns>
		protected internal virtual bool OnEnterKeyPressed( )
		{
			return false;
		}

		/// <summary>
		/// Called when the mnemonic of the tool is pressed.
		/// </summary>
		/// <returns>True if the mnemonic was handled.</returns>
		protected internal virtual bool OnMnemonicPressed( )
		{
			// A popup without a segmented arrow is activated before the click. If activation did
			// not take, the mnemonic is reported as unhandled.
			if ( this is PopupMenuTool && !((PopupMenuTool)this).DisplayDropDownArrowSegmented 
				&& this.ToolbarsManager.ActiveTool != this )
			{
				this.ToolbarsManager.ActivateTool( this, true, true );

				if ( this.ToolbarsManager.ActiveTool != this )
					return false;

				if ( this.OwnerIsToolbar )
					this.ToolbarsManager.ToolbarWithCapture = this.OwningToolbar;
			}

			this.OnToolClick( );
			return true;
		}

		/// <summary>
		/// Called when the selection in the editor of the tool changes.
		/// </summary>
		protected internal virtual void OnSelectionChanged( )
		{
			if ( null != this.Editor && this.Editor.IsInEditMode )
			{
				ToolBase editedTool = this.Editor.ElementBeingEdited.GetContext( typeof( ToolBase ) ) as ToolBase;

				if ( editedTool == this )
				{
					// A value the tool rejects is ignored, so the selection change still
					// completes.
					try
					{
						this.EditValue = this.Editor.Value;
					}
					catch
					{
					}
				}
			}
		}

		/// <summary>
		/// Called when the shortcut of the tool is pressed.
		/// </summary>
		protected internal virtual void OnShortcutKeyPressed( )
		{
			if ( this.IsMdiMergeTool && null != this.UnderlyingToolRaw )
			{
				this.AttachToUnderlyingTool( );
				this.UnderlyingToolRaw.OnShortcutKeyPressed( );
				return;
			}

			this.ToolbarsManager.RaiseToolbarEvent( ToolbarEventIds.ToolClick, new ToolClickEventArgs( this, null ) );
		}

		/// <summary>
		/// Called when the tool is clicked.
		/// </summary>
		protected internal virtual void OnToolClick( )
		{
			if ( this.IsMdiMergeTool && null != this.UnderlyingToolRaw )
			{
				this.AttachToUnderlyingTool( );
				this.UnderlyingToolRaw.OnToolClick( );
				return;
			}

			this.ToolbarsManager.RaiseToolbarEvent( ToolbarEventIds.ToolClick, new ToolClickEventArgs( this, null ) );
		}

		/// <summary>
		/// Called when the value in the editor of the tool changes.
		/// </summary>
		protected internal virtual void OnValueChanged( )
		{
			if ( null != this.Editor && this.Editor.IsInEditMode )
			{
				ToolBase editedTool = this.Editor.ElementBeingEdited.GetContext( typeof( ToolBase ) ) as ToolBase;

				if ( editedTool == this )
				{
					// A combo box gets both the edit text and the value set directly, instead of
					// EditValue.
					if ( this.UnderlyingTool is ComboBoxTool )
					{
						ComboBoxTool comboBoxTool = this.UnderlyingTool as ComboBoxTool;

						((TextBoxTool)comboBoxTool).SetText( this.Editor.CurrentEditText );
						comboBoxTool.Value = this.Editor.Value;
						return;
					}

					this.EditValue = this.Editor.Value;
				}
			}
		}

		internal void ResolveAppearanceInternal( bool isMenu, bool editArea, ref AppearanceData appearance, ref AppearancePropFlags requestedProps,
			bool drawAsActive, bool drawAsPressed, bool largeImages )
		{
			ToolbarSettings toolbarSettings = null;
			MenuSettings menuSettings = null;

			if ( isMenu )
				menuSettings = this.OwnerSettings as MenuSettings;
			else if ( this.OwnerIsToolbar )
				toolbarSettings = this.OwningToolbar.Settings;

			// A menu owner without menu settings falls back to the manager's generic popup item
			// appearance. It skips the tool phases entirely.
			if ( isMenu && null == menuSettings )
			{
				this.ToolbarsManager.ResolvePopupItemAppearance( null, ref appearance, ref requestedProps, drawAsActive );
				return;
			}

			// With no underlying tool, for example a merge placeholder whose child tool is not
			// present, only the owner-level appearance can be resolved.
			if ( null == this.UnderlyingTool )
			{
				if ( this.OwnerIsToolbar && !isMenu )
				{
					this.ToolbarsManager.ResolveToolbarAppearance( this.OwningToolbar, ref appearance, ref requestedProps );
					return;
				}

				this.ToolbarsManager.ResolvePopupItemAppearance( null, ref appearance, ref requestedProps, drawAsActive );
				return;
			}

			ToolBase prevTool = null;

			// A merge tool is attached to its underlying tool for the duration of resolution, so
			// the underlying tool's manager and owner lookups reflect this placement. The previous
			// attachment is restored in the finally block, which keeps nested resolutions
			// consistent.
			if ( this.IsMdiMergeTool )
				prevTool = this.AttachToUnderlyingTool( );

			try
			{
				// These properties are resolved only from the tool owner and the final phases.
				AppearancePropFlags ownerProps = requestedProps & (AppearancePropFlags)0x2000000;
				requestedProps &= ~(AppearancePropFlags)0x2000000;

				// The phases run from most specific to least specific. A property resolved by an
				// earlier phase is cleared from requestedProps and is never overwritten later.
				// Reordering these calls changes which source wins.
				if ( requestedProps != 0 )
					this.UnderlyingTool.ResolveAppearancePhase( ToolBase.AppearanceResolutionPhase.Initial, this.ToolbarsManager, menuSettings, toolbarSettings,
						ref appearance, ref requestedProps, editArea, drawAsActive, drawAsPressed, largeImages );

				// The hot-track and pressed phases run only when the tool is drawn in that state.
				// Otherwise their appearances never apply.
				if ( drawAsActive && requestedProps != 0 )
					this.UnderlyingTool.ResolveAppearancePhase( ToolBase.AppearanceResolutionPhase.HotTrack, this.ToolbarsManager, menuSettings, toolbarSettings,
						ref appearance, ref requestedProps, editArea, drawAsActive, drawAsPressed, largeImages );

				if ( drawAsPressed && requestedProps != 0 )
					this.UnderlyingTool.ResolveAppearancePhase( ToolBase.AppearanceResolutionPhase.Pressed, this.ToolbarsManager, menuSettings, toolbarSettings,
						ref appearance, ref requestedProps, editArea, drawAsActive, drawAsPressed, largeImages );

				if ( requestedProps != 0 )
					this.UnderlyingTool.ResolveAppearancePhase( ToolBase.AppearanceResolutionPhase.Tool, this.ToolbarsManager, menuSettings, toolbarSettings,
						ref appearance, ref requestedProps, editArea, drawAsActive, drawAsPressed, largeImages );

				requestedProps |= ownerProps;

				if ( requestedProps != 0 )
					this.UnderlyingTool.ResolveAppearancePhase( ToolBase.AppearanceResolutionPhase.ToolOwner, this.ToolbarsManager, menuSettings, toolbarSettings,
						ref appearance, ref requestedProps, editArea, drawAsActive, drawAsPressed, largeImages );

				if ( requestedProps != 0 )
					this.UnderlyingTool.ResolveAppearancePhase( ToolBase.AppearanceResolutionPhase.Final, this.ToolbarsManager, menuSettings, toolbarSettings,
						ref appearance, ref requestedProps, editArea, drawAsActive, drawAsPressed, largeImages );
			}
			finally
			{
				if ( null != prevTool )
					prevTool.AttachToUnderlyingTool( );
			}
		}

		internal void ValidateKeyChange( )
		{
			// Tools marked inherited cannot have their key changed in the designer.
			if ( this.InheritedResolved && null != this.ToolbarsManager && this.ToolbarsManager.IsDesignMode )
				throw new NotSupportedException( ResourceStrings.GetString( "LE_V2_Exception_113" ) );
		}

		internal bool TryResolveMdiMergeTool( )
		{
			if ( null == this.ToolbarsManager || null == this.ToolbarsManager.ActiveMdiChildManager )
				return false;

			// Tools that are not merge tools need no resolution and always report success here.
			if ( !this.IsMdiMergeTool )
				return true;

			UltraToolbarsManager childManager = this.ToolbarsManager.ActiveMdiChildManager;

			// A tool already linked to a tool of the active child manager is treated as resolved
			// and is not looked up again.
			if ( null != this.underlyingTool && this.underlyingTool.ToolbarsManager == childManager )
				return true;

			ToolBase tool = null;

			// With no recorded owner, the child tool is looked up by this tool's key in the child
			// manager's root tools.
			if ( null == this.underlyingToolOwnerKey )
			{
				if ( !childManager.Tools.Exists( this.Key ) )
					return false;

				tool = childManager.Tools[ this.Key ];
			}
			else
			{
				ToolsCollection tools = null;

				if ( this.underlyingToolOwnerIsMenu )
				{
					if ( !childManager.Tools.Exists( this.underlyingToolOwnerKey ) )
						return false;

					PopupMenuTool menu = childManager.Tools[ this.underlyingToolOwnerKey ] as PopupMenuTool;
					if ( null == menu )
						return false;

					tools = menu.Tools;
				}
				else
				{
					if ( !childManager.Toolbars.Exists( this.underlyingToolOwnerKey ) )
						return false;

					tools = childManager.Toolbars[ this.underlyingToolOwnerKey ].Tools;
				}

				// With a recorded owner, the child tool is located in that toolbar's or menu's
				// collection by key and occurrence. For example, occurrence 1 selects the second
				// tool with the same key in that collection.
				tool = tools.FindByKeyOccurrence( ((IKeyedSubObjectEx)this).KeyLowercaseInterned, this.underlyingToolOwnerOccurrence );
			}

			if ( null == tool )
				return false;

			// A found tool of a different type is not linked.
			ToolTypeId typeId = ToolTypeId.GetByType( tool.GetType( ) );
			if ( typeId != this.underlyingToolTypeID )
				return false;

			this.underlyingTool = tool;
			this.HookUnderlyingTool( );

			return true;
		}

		private void InitializeUnderlyingToolOwnerInfo( )
		{
			// The owner info is computed only once. After that, a stored or deserialized key is
			// never replaced.
			if ( null != this.underlyingToolOwnerKey )
				return;

			// Owner info is recorded only for non-root child tools that have instance props. A
			// root tool is found by key alone.
			if ( null == this.underlyingTool || this.underlyingTool.IsRootTool || null == this.underlyingTool.InstanceProps )
				return;

			object owner = this.underlyingTool.ParentCollectionOwner;

			if ( !( owner is UltraToolbar ) && !( owner is PopupMenuTool ) )
				return;

			this.underlyingToolOwnerIsMenu = owner is PopupMenuTool;

			ToolsCollection tools;

			if ( this.underlyingToolOwnerIsMenu )
			{
				this.underlyingToolOwnerKey = ((IKeyedSubObjectEx)owner).KeyLowercaseInterned;
				tools = ((PopupMenuTool)owner).Tools;
			}
			else
			{
				this.underlyingToolOwnerKey = ((IKeyedSubObjectEx)owner).KeyLowercaseInterned;
				tools = ((UltraToolbar)owner).Tools;
			}

			// The occurrence tells duplicate keys in the same owner apart. TryResolveMdiMergeTool
			// needs it to find the same placement again.
			this.underlyingToolOwnerOccurrence = tools.GetKeyOccurrence( this.underlyingTool );
		}

		private void HookUnderlyingTool( )
		{
			if ( null == this.underlyingTool )
				return;

			this.underlyingTool.SubObjectPropChanged += base.SubObjectPropChangeHandler;

			this.InitializeUnderlyingToolOwnerInfo( );
		}

		private void UnhookUnderlyingTool( )
		{
			if ( null == this.underlyingTool )
				return;

			// A shared contained control is detached, with no dock area, before the underlying
			// tool is released.
			if ( this.underlyingTool.IsControlContainer && this.underlyingTool.IsContainedControlShared )
				this.InitializeContainedControl( false, null );

			this.underlyingTool.SubObjectPropChanged -= base.SubObjectPropChangeHandler;
			this.underlyingTool = null;
		}

		private void ResolvePropsAppearance( ToolBase.AppearanceResolutionPhase phase, ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps, bool largeImages, bool isMenu )
		{
			// Resolution order is instance props before shared props. The first two passes use the
			// owner-specific (menu or toolbar) flags and the last two the general ones. So an
			// instance setting beats a shared one, and a placement-specific setting beats a
			// general one.
			if ( null != this.InstanceProps && requestedProps != 0 )
				this.InstanceProps.ResolveAppearance( phase, ref appearance, ref requestedProps, largeImages, isMenu, !isMenu );

			if ( requestedProps != 0 )
				this.SharedProps.ResolveAppearance( phase, ref appearance, ref requestedProps, largeImages, isMenu, !isMenu );

			if ( null != this.InstanceProps && requestedProps != 0 )
				this.InstanceProps.ResolveAppearance( phase, ref appearance, ref requestedProps, largeImages, false, false );

			if ( requestedProps != 0 )
				this.SharedProps.ResolveAppearance( phase, ref appearance, ref requestedProps, largeImages, false, false );

			// Fall back to the small image settings.
			if ( largeImages && requestedProps != 0 )
				this.ResolvePropsAppearance( phase, ref appearance, ref requestedProps, false, isMenu );
		}

		internal bool HasCustomizedCaption( )
		{
			return null != this.customizedCaption && this.customizedCaption.Length > 0;
		}

		internal bool HasCustomizedDisplayStyle( )
		{
			return ToolDisplayStyle.Default != this.customizedDisplayStyle;
		}

		internal bool HasCustomizedIsFirstInGroup( )
		{
			return DefaultableBoolean.Default != this.customizedFirstInGroup;
		}

		internal bool HasCustomizedRecentlyUsed( )
		{
			return DefaultableBoolean.Default != this.customizedRecentlyUsed;
		}

		internal bool HasCustomizedVisible( )
		{
			return DefaultableBoolean.Default != this.customizedVisible;
		}

		internal string CustomizedCaption
		{
			get
			{
				return this.customizedCaption;
			}
			set
			{
				this.customizedCaption = value;
			}
		}

		internal ToolDisplayStyle CustomizedDisplayStyle
		{
			get
			{
				return this.customizedDisplayStyle;
			}
			set
			{
				this.customizedDisplayStyle = value;
			}
		}

		internal DefaultableBoolean CustomizedIsFirstInGroup
		{
			get
			{
				return this.customizedFirstInGroup;
			}
			set
			{
				this.customizedFirstInGroup = value;
			}
		}
		
		internal DefaultableBoolean CustomizedRecentlyUsed
		{
			get
			{
				return this.customizedRecentlyUsed;
			}
			set
			{
				this.customizedRecentlyUsed = value;
			}
		}

		/// <summary>
		/// Determines whether the UIElement of the tool item should be drawn as active.
		/// </summary>
		protected internal virtual bool DrawAsActive
		{
			get
			{
				if ( this is SystemMenuHandler )
					 return OwnerIsMenu;

				return this.IsActiveTool;
			}
		}

		/// <summary>
		/// Returns or sets whether the tool is hidden while the toolbars are merged with those of a MDI child.
		/// </summary>
		protected internal virtual bool IsHiddenByMdiMerge
		{
			get
			{
				if ( this.hideForMdiMerge )
				{
					// A tool marked for hiding stays visible only when it sits on the main menu
					// bar.
					if ( ! this.OwnerIsToolbar || this.OwningToolbar.ToolbarType != ToolbarItemState.MainMenuBar )
						return true;
				}

				if ( this.IsRootTool )
					return this.hideForMdiMerge;

				// Non-root instances inherit the hide flag from their root tool.
				return null != this.sharedProps && null != this.sharedProps.RootTool && this.sharedProps.RootTool.hideForMdiMerge;
			}
			set 
			{
				this.hideForMdiMerge = value;
			}
		}

		#region IsSpecialTool

		internal bool IsSpecialTool
		{
			get
			{
				return this is QuickCustomizeTool2 || this is ToolbarStringCache || this is SystemMenuHandler;
			}
		}

		#endregion // IsSpecialTool
        
		#region AlignRightOnToolbar

		internal bool AlignRightOnToolbar
		{
			get
			{
				return this is ToolbarStringCache;
			}
		}

		#endregion // AlignRightOnToolbar

		#region BumpedFromToolbar

		internal bool BumpedFromToolbar
		{
			get
			{
				return this.bumpedFromToolbarOverflow;
			}
			set
			{
				if ( value != this.bumpedFromToolbarOverflow )
				{
					this.bumpedFromToolbarOverflow = value;

					// Move the contained control out of sight when the tool is bumped off the toolbar.
					//
					if ( value && this.OwnerIsToolbar && null != this.UnderlyingTool 
						&& this.UnderlyingTool is ControlContainerTool && null != this.Control 
						&& this.ToolWithContainedControl == this )
					{
						this.Control.Location = new Point( -10000, -10000 );
					}
				}
			}
		}

		#endregion // BumpedFromToolbar

		#region CategoryResolved

		internal string CategoryResolved
		{
			get
			{
				if ( this is MdiMergePlaceholderTool )
				{
					if ( null != this.underlyingTool )
						return this.underlyingTool.SharedProps.Category;

					return string.Empty;
				}
				else if ( this is PopupMenuTool && this.IsMdiMergeTool && null != this.underlyingTool )
					return this.underlyingTool.SharedProps.Category;

				return 	this.SharedProps.Category;
			}
		}

		#endregion // CategoryResolved

		#region ClickCount

		internal int ClickCount
		{
			get
			{
				return this.clickCount;
			}
		}

		#endregion // ClickCount

		#region ClonedFromTool

		internal ToolBase ClonedFromTool
		{
			get
			{
				return this.clonedFromTool;
			}
		}

		#endregion // ClonedFromTool

		#region AttachedParentTool
		/// <summary>
		/// Returns the tool instance that is currently attached to this tool as its parent.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[EditorBrowsable(EditorBrowsableState.Never)] 
		public ToolBase AttachedParentTool
		{
			get { return this.attachedParentTool; }
		}
		#endregion // AttachedParentTool

		#region AttachToUnderlyingTool

		/// <summary>
		/// Attaches this merged tool instance to its underlying tool and returns the previously attached tool.
		/// </summary>
		/// <returns>The tool that was previously attached to the underlying tool.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)] 
		public ToolBase AttachToUnderlyingTool( )
		{
			// Attaching makes this merge instance the parent the underlying tool reports as its
			// owner. The previous parent is returned so callers can restore it in a finally block.
			if ( this.IsMdiMergeTool && null != this.UnderlyingToolRaw )
				return this.UnderlyingToolRaw.SetAttachedParentTool( this );

			return null;
		}
		#endregion // AttachToUnderlyingTool

		#region CustomizedVisible

		/// <summary>
		/// Gets or sets the CustomizedVisible value.
		/// </summary>
		internal DefaultableBoolean CustomizedVisible
		{
			get
			{
				return this.customizedVisible;
			}
			set
			{
				if ( this.customizedVisible != value )
				{
					this.customizedVisible = value;

					// A change to the customized visibility relays out the manager and notifies
					// subclasses. Setting the same value again does nothing.
					this.ToolbarsManager.MarkChildElementsDirty( );

					this.OnVisibleChanged();
				}
			}
		}

		#endregion // CustomizedVisible

		#region ExtendedSharedProps

		/// <summary>
		/// Retrieves the extended shared properties for the specified index
		/// </summary>
		/// <param name="extraSharedPropsIndex">the extended shared properties index</param>
		protected object GetExtraSharedProps(int extraSharedPropsIndex)
		{
			return this.SharedProps.GetExtraSharedProps( extraSharedPropsIndex, this.ExtraSharedPropsCount );
		}

		/// <summary>
		/// Sets the extended shared properties for the specified index
		/// </summary>
		/// <param name="extraSharedProps">the extended shared properties</param>
		/// <param name="extraSharedPropsIndex">the extended shared properties index</param>
		protected void SetExtraSharedProps( object extraSharedProps, int extraSharedPropsIndex )
		{
			this.SharedProps.SetExtraSharedProps( extraSharedProps, extraSharedPropsIndex, this.ExtraSharedPropsCount );
		}

		/// <summary>
		/// Returns a value indicating the number of extended shared properties
		/// </summary>
		[ DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
		[ Browsable( false ) ]
		protected virtual int ExtraSharedPropsCount
		{
			get
			{
				return 0;
			}
		}

		#endregion // ExtendedSharedProps

		#region GetToolbarUIElement

		/// <summary>
		/// Returns the UIElement that represents the tool on a toolbar.
		/// </summary>
		/// <param name="parentElement">The parent element.</param>
		/// <param name="previousElement">The element previously used for the tool.</param>
		/// <param name="drawAsActive">Whether the tool is drawn as active.</param>
		/// <param name="drawAsPressed">Whether the tool is drawn as pressed.</param>
		/// <returns>The toolbar UIElement of the tool.</returns>
		protected internal UIElement GetToolbarUIElement( UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed )
		{
			if ( this is MdiMergePlaceholderTool )
			{
				if ( null == this.UnderlyingTool )
					return null;

				ToolBase prevTool = null;

				try
				{
					prevTool = this.AttachToUnderlyingTool( );
					return this.UnderlyingTool.GetToolbarUIElement( this, parentElement, previousElement, drawAsActive, drawAsPressed );
				}
				finally
				{
					if ( null != prevTool )
						prevTool.AttachToUnderlyingTool( );
				}
			}

			return this.GetToolbarUIElement( this, parentElement, previousElement, drawAsActive, drawAsPressed );
		}

		/// <summary>
		/// Returns the UIElement that represents the specified tool on a toolbar.
		/// </summary>
		/// <param name="tool">The tool instance being displayed.</param>
		/// <param name="parentElement">The parent element.</param>
		/// <param name="previousElement">The element previously used for the tool.</param>
		/// <param name="drawAsActive">Whether the tool is drawn as active.</param>
		/// <param name="drawAsPressed">Whether the tool is drawn as pressed.</param>
		/// <returns>The toolbar UIElement of the tool.</returns>
		protected virtual UIElement GetToolbarUIElement( ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed )
		{
			return null;
		}

		/// <summary>
		/// Returns the UIElement that represents the tool on a vertical toolbar.
		/// </summary>
		/// <param name="parentElement">The parent element.</param>
		/// <param name="previousElement">The element previously used for the tool.</param>
		/// <param name="drawAsActive">Whether the tool is drawn as active.</param>
		/// <param name="drawAsPressed">Whether the tool is drawn as pressed.</param>
		/// <returns>The vertical toolbar UIElement of the tool.</returns>
		protected internal UIElement GetVerticalToolbarUIElement( UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed )
		{
			if ( this is MdiMergePlaceholderTool )
			{
				if ( null == this.UnderlyingTool )
					return null;

				ToolBase prevTool = null;

				try
				{
					prevTool = this.AttachToUnderlyingTool( );
					return this.UnderlyingTool.GetVerticalToolbarUIElement( this, parentElement, previousElement, drawAsActive, drawAsPressed );
				}
				finally
				{
					if ( null != prevTool )
						prevTool.AttachToUnderlyingTool( );
				}
			}

			return this.GetVerticalToolbarUIElement( this, parentElement, previousElement, drawAsActive, drawAsPressed );
		}

		/// <summary>
		/// Returns the UIElement that represents the specified tool on a vertical toolbar.
		/// </summary>
		/// <param name="tool">The tool instance being displayed.</param>
		/// <param name="parentElement">The parent element.</param>
		/// <param name="previousElement">The element previously used for the tool.</param>
		/// <param name="drawAsActive">Whether the tool is drawn as active.</param>
		/// <param name="drawAsPressed">Whether the tool is drawn as pressed.</param>
		/// <returns>The vertical toolbar UIElement of the tool.</returns>
		protected virtual UIElement GetVerticalToolbarUIElement( ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed )
		{
			return this.GetToolbarUIElement( tool, parentElement, previousElement, drawAsActive, drawAsPressed );
		}

		/// <summary>
		/// Returns the type of the UIElement that represents the tool on a vertical toolbar.
		/// </summary>
		/// <returns>The type of the vertical toolbar UIElement.</returns>
		protected internal virtual System.Type GetVerticalToolbarUIElementType( )
		{
			return this.GetToolbarUIElementType( );
		}

		#endregion // GetToolbarUIElement
	
		#region ImageList

		internal System.Windows.Forms.ImageList ImageList
		{
			get
			{
				if ( this.IsMdiMergeTool && null != this.UnderlyingToolRaw )
				{
					// Attach to the underlying tool before getting the image list.
					//
					ToolBase prevAttachedToolInstance = null;

					try
					{
						prevAttachedToolInstance = this.AttachToUnderlyingTool( );
						return this.UnderlyingToolRaw.ImageList;
					}
					finally
					{
						if ( null != prevAttachedToolInstance )
							prevAttachedToolInstance.AttachToUnderlyingTool( );
					}
				}

				object owner = this.Owner;

				if ( owner is PopupMenuTool)
					return this.ToolbarsManager.ImageListMenuResolved;
				else if ( owner is UltraToolbar)				
					return this.ToolbarsManager.ImageListToolbarResolved;
				else if ( this is PopupMenuTool )
					return this.ToolbarsManager.ImageListMenuResolved;

				return null;
			}
		}
	
		#endregion // ImageList

		#region InheritedResolved

		internal bool InheritedResolved
		{
			get
			{
				// Instances report the root tool's Inherited flag.
				if ( null != this.sharedProps && null != this.sharedProps.RootTool )
					return this.sharedProps.RootTool.Inherited;

				return this.inherited;
			}
		}

		#endregion // InheritedResolved
		
		#region Inherited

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

		#endregion // Inherited
		
		#region IsFirstVisibleTool

		internal bool IsFirstVisibleTool
		{
			get
			{
				if ( ! this.VisibleResolved )
					return false;

				if ( null != this.ParentCollection )
				{
					// The result is true only when no earlier tool in the collection is visible.
					for ( int i = 0; i < this.ParentCollection.Count; i++ )
					{
						ToolBase tool = this.ParentCollection[i];

						if ( tool.VisibleResolved )
							return tool == this;
					}
				}

				return false;
			}
		}

		#endregion IsFirstVisibleTool

		#region PopupTool

		internal PopupToolBase PopupTool
		{
			get
			{
				if ( this is PopupMenuTool )
					return this as PopupToolBase;

				return this.UnderlyingTool as PopupToolBase;
			}
		}

		#endregion // PopupTool

		#region MergeAsChildTool

		internal bool MergeAsChildTool
		{
			get
			{
				ToolsCollectionBase.MdiMergeEntry tagInfo = this.Tag as ToolsCollectionBase.MdiMergeEntry;
				// A merged entry is a child-only tool when it has no parent tool.
				if ( null != tagInfo )
					return null == tagInfo.ParentTool;

				return this.mergeAsChildTool;
			}
			set
			{
				this.mergeAsChildTool = value;
			}
		}

		#endregion // MergeAsChildTool

		#region OwnerIndex

		internal int OwnerIndex
		{
			get
			{
				// A merged entry reports the parent tool's position when it has one, and otherwise
				// the child tool's.
				ToolsCollectionBase.MdiMergeEntry tagInfo = this.Tag as ToolsCollectionBase.MdiMergeEntry;
				if ( null != tagInfo )
				{
					if ( null != tagInfo.ParentTool )
						return tagInfo.ParentTool.OwnerIndex;

					return tagInfo.ChildTool.OwnerIndex;
				}

				// A negative cached index means not cached. Root tools then report -1 rather than
				// their position in the manager's collection.
				if ( this.ownerIndex < 0 )
				{
					if ( this.IsRootTool )
						return -1;

					return this.Index;
				}

				return this.ownerIndex;
			}
		}

		#endregion // OwnerIndex

		#region OwnerOccurrence

		internal int OwnerOccurrence
		{
			get
			{
				// Zero means not cached. The occurrence is then computed from the linked child
				// tool or from the parent collection.
				if ( this.ownerOccurrence == 0 )
				{
					if ( this.IsMdiMergeTool && null != this.UnderlyingToolRaw )
						return this.UnderlyingToolRaw.OwnerOccurrence;
					
					if ( null != this.ParentCollection )
						return this.ParentCollection.GetKeyOccurrence( this );
				}

				return this.ownerOccurrence;
			}			
		}

		#endregion //OwnerOccurrence

		#region OwnerSettings

		/// <summary>
		/// Returns the settings object of the tool's owner. This could be either a ToolbarSettings or a MenuSettings object.
		/// </summary>
		internal object OwnerSettings
		{
			get
			{
				if ( this.OwnerIsMenu )
					return this.OwningMenu.Settings;

				if ( this.OwnerIsToolbar )
				{
					// Office2000 always uses the toolbar's own settings. Other styles use the
					// tearaway menu's settings for toolbars that are not normal or main menu bars.
					if ( ToolbarStyle.Office2000 == this.ToolbarsManagerInControl.Style )
						return this.OwningToolbar.Settings;

					if ( ToolbarItemState.Normal == this.OwningToolbar.ToolbarType || ToolbarItemState.MainMenuBar == this.OwningToolbar.ToolbarType )
						return this.OwningToolbar.Settings;

					PopupMenuTool menu = null;

					if ( null != this.OwningToolbar.TearawayToolOwner )
						menu = this.OwningToolbar.TearawayToolOwner.UnderlyingTool as PopupMenuTool;

					if ( null != menu )
						return menu.Settings;
				}

				return null;
			}
		}

		#endregion // OwnerSettings

		#region ParentCollectionOwner

		/// <summary>
		/// Returns the owner of the collection that contains the tool.
		/// </summary>
		protected internal object ParentCollectionOwner
		{
			get
			{
				return null != this.ParentCollection ? this.ParentCollection.Owner : null;
			}
		}

		#endregion // ParentCollectionOwner

		#region SpringWidth

		internal int SpringWidth
		{
			get
			{
				// The spring width only applies on toolbars while the tool is springing. Otherwise
				// 0 is returned even if a value is stored.
				if ( this.OwnerIsToolbar && this.SpringResolved )
					return this.spring;

				return 0;
			}
			set
			{
				this.spring = value;
			}
		}

		#endregion // SpringWidth

		#region ToolbarsManagerInControl

		internal UltraToolbarsManager ToolbarsManagerInControl
		{
			get
			{
				UltraToolbarsManager manager = null;

				// An attached parent's manager is preferred over this tool's own manager.
				if ( null != this.attachedParentTool )
					manager = this.attachedParentTool.ToolbarsManager;

				if ( null == manager )
					manager = this.ToolbarsManager;

				// When a child manager is merged into an MDI parent, the parent manager is
				// returned because its container is the one actually displaying the tools. Callers
				// need a tool with a manager; a null manager here throws.
				if ( null != manager.MdiParentManager && manager.IsMdiMerged )
					return manager.MdiParentManager;

				return manager;
			}
		}

		#endregion // ToolbarsManagerInControl

		#region UltimateOwner

		/// <summary>
		/// Returns the top most toolbar or menu that contains the tool.
		/// </summary>
		protected internal object UltimateOwner
		{
			get
			{
				object owner = this.Owner;

				// Menus are walked up through their owners until a toolbar or an unowned menu is
				// reached. Any other owner type is returned as is.
				while ( null != owner )
				{
					PopupMenuTool menu = owner as PopupMenuTool;

					if ( null != menu )
					{
						if ( null == menu.Owner )
							return menu;

						owner = menu.Owner;
					}
					else
					{
						UltraToolbar toolbar = owner as UltraToolbar;

						if ( null == toolbar )
							break;

						return toolbar;
					}
				}

				return owner;
			}
		}

		#endregion // UltimateOwner

		#region OnVisibleChanged

		/// <summary>
		/// Called when the visibility of the tool changes.
		/// </summary>
		protected internal virtual void OnVisibleChanged( )
		{
		}

		#endregion // OnVisibleChanged

		#region ResolveAppearancePhase

		/// <summary>
		/// Resolves the appearance of the tool for the specified phase.
		/// </summary>
		/// <param name="phase">The phase of the appearance resolution.</param>
		/// <param name="manager">The toolbars manager.</param>
		/// <param name="menuSettings">The menu settings if the tool is on a menu; otherwise null.</param>
		/// <param name="toolbarSettings">The toolbar settings if the tool is on a toolbar; otherwise null.</param>
		/// <param name="appearance">The appearance being resolved.</param>
		/// <param name="requestedProps">The properties still to be resolved.</param>
		/// <param name="editArea">Whether the appearance is for an edit area.</param>
		/// <param name="drawAsActive">Whether the tool is drawn as active.</param>
		/// <param name="drawAsPressed">Whether the tool is drawn as pressed.</param>
		/// <param name="largeImages">Whether large images are used.</param>
		protected virtual void ResolveAppearancePhase( ToolBase.AppearanceResolutionPhase phase, 
			UltraToolbarsManager manager,
			MenuSettings menuSettings,
			ToolbarSettings toolbarSettings,
			ref Infragistics.Win.AppearanceData appearance, 
			ref Infragistics.Win.AppearancePropFlags requestedProps,
			bool editArea,
			bool drawAsActive, bool drawAsPressed, bool largeImages )
		{
			bool isMenu = null != menuSettings;

			switch (phase) 
			{
				case ToolBase.AppearanceResolutionPhase.Initial :
					if ( editArea )
					{
						if ( null != menuSettings )
						{
							if ( menuSettings.HasEditAppearance )
								AppearanceData.MergeAppearance( ref appearance, menuSettings.EditAppearance.Data, ref requestedProps );

							if ( manager.MenuSettings.HasEditAppearance )
								AppearanceData.MergeAppearance( ref appearance, manager.MenuSettings.EditAppearance.Data, ref requestedProps );
						}
						else if ( null != toolbarSettings )
						{
							if ( toolbarSettings.HasEditAppearance )
								AppearanceData.MergeAppearance( ref appearance, toolbarSettings.EditAppearance.Data, ref requestedProps );

							if ( manager.ToolbarSettings.HasEditAppearance )
								AppearanceData.MergeAppearance( ref appearance, manager.ToolbarSettings.EditAppearance.Data, ref requestedProps );
						}

						// In edit areas, back colour, alignment and edit-specific colours default
						// to window colours. The tool's own settings are applied in between, so
						// they beat the fore, border and text defaults but not the back colour
						// default.
						if( (requestedProps & AppearancePropFlags.BackColor   ) != 0 && 
							! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor) )
						{
							// Default background is the window color.
							appearance.BackColor		= SystemColors.Window;
							requestedProps &= ~ AppearancePropFlags.BackColor;
						}

						// By default always use a solid background for edit areas
						if ( (requestedProps & AppearancePropFlags.BackGradientStyle   ) != 0 )
						{
							// Edit areas always get a solid background, whether or not a gradient
							// was already set.
							appearance.BackGradientStyle = GradientStyle.None;
							requestedProps &= ~ AppearancePropFlags.BackGradientStyle;
						}

						if ( (requestedProps & AppearancePropFlags.ImageHAlign ) != 0 
							&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
						{
							appearance.ImageHAlign = HAlign.Left;
							requestedProps &= ~ AppearancePropFlags.ImageHAlign;
						}

						this.ResolvePropsAppearance( ToolBase.AppearanceResolutionPhase.Tool, ref appearance, ref requestedProps, largeImages, isMenu );

						if( (requestedProps & AppearancePropFlags.ForeColor   ) != 0 && 
							! appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor) )
						{
							appearance.ForeColor = SystemColors.WindowText;
							requestedProps &= ~ AppearancePropFlags.ForeColor;
						}

						if( (requestedProps & AppearancePropFlags.BorderColor   ) != 0 && 
							! appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor) )
						{
							appearance.BorderColor = SystemColors.WindowFrame;
							requestedProps &= ~ AppearancePropFlags.BorderColor;
						}

						if( (requestedProps & AppearancePropFlags.TextHAlign ) != 0 && 
							! appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign) )
						{
							appearance.TextHAlign = HAlign.Left;
							requestedProps &= ~ AppearancePropFlags.TextHAlign;
						}
					}
					else if ( null != menuSettings && ToolbarStyle.Office2000 == manager.Style
						&& ! drawAsActive && ! manager.AlwaysShowFullMenus
						&& null != this.InstanceProps
						&& ! this.RecentlyUsedResolved
						&& ( requestedProps & AppearancePropFlags.BackColor ) != 0 )
					{
						// Items that are not recently used get a different background in the menu.
						appearance.BackColor		= SystemColors.ControlLight;
						requestedProps &= ~ AppearancePropFlags.BackColor;
					}
					break;

				case ToolBase.AppearanceResolutionPhase.HotTrack :
					this.ResolvePropsAppearance( phase, ref appearance, ref requestedProps, largeImages, isMenu );

					if ( null != menuSettings )
					{
						if (menuSettings.HasHotTrackAppearance)
							AppearanceData.MergeAppearance(ref appearance, menuSettings.HotTrackAppearance.Data, ref requestedProps);

						if (manager.MenuSettings.HasHotTrackAppearance)
							AppearanceData.MergeAppearance(ref appearance, manager.MenuSettings.HotTrackAppearance.Data, ref requestedProps);
					}
					else if ( null != toolbarSettings )
					{
						if (toolbarSettings.HasHotTrackAppearance)
							AppearanceData.MergeAppearance(ref appearance, toolbarSettings.HotTrackAppearance.Data, ref requestedProps);

						if (manager.ToolbarSettings.HasHotTrackAppearance)
							AppearanceData.MergeAppearance(ref appearance, manager.ToolbarSettings.HotTrackAppearance.Data, ref requestedProps);
					}
					break;

				case ToolBase.AppearanceResolutionPhase.Pressed :
					this.ResolvePropsAppearance( phase, ref appearance, ref requestedProps, largeImages, isMenu );

					if ( null != menuSettings )
					{
						if ( menuSettings.HasPressedAppearance )
							AppearanceData.MergeAppearance( ref appearance, menuSettings.PressedAppearance.Data, ref requestedProps );

						if ( manager.MenuSettings.HasPressedAppearance )
							AppearanceData.MergeAppearance( ref appearance, manager.MenuSettings.PressedAppearance.Data, ref requestedProps );
					}
					else
					{
						if ( null != toolbarSettings )
						{
							if ( toolbarSettings.HasPressedAppearance )
								AppearanceData.MergeAppearance( ref appearance, toolbarSettings.PressedAppearance.Data, ref requestedProps );

							if ( manager.ToolbarSettings.HasPressedAppearance )
								AppearanceData.MergeAppearance( ref appearance, manager.ToolbarSettings.PressedAppearance.Data, ref requestedProps );
						}

						// Office2000 pressed toolbar tools use a highlight colour, unless an
						// earlier phase already set one.
						if ( ToolbarStyle.Office2000 == manager.Style && 0 != (requestedProps & AppearancePropFlags.BackColor) 
							&& ! appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor) )
						{
							if ( drawAsActive )
								appearance.BackColor = XPItemColor.HighlightMouseOver;
							else
								appearance.BackColor = XPItemColor.HighlightStateToolPressed;

							requestedProps &= ~AppearancePropFlags.BackColor;
						}
					}
					break;

				case ToolBase.AppearanceResolutionPhase.Tool :
					// Active tools get highlight colours before their own settings are consulted.
					// These are Office2000 colours, or system highlight colours in menus.
					if ( drawAsActive )
					{
						if ( ToolbarStyle.Office2000 == manager.Style )
						{
							// Active tools have a different background.
							if( (requestedProps & AppearancePropFlags.BackColor) != 0 )
							{
								appearance.BackColor		= XPItemColor.HighlightMouseOver;
								requestedProps &= ~ AppearancePropFlags.BackColor;
							}

							if( (requestedProps & AppearancePropFlags.BackGradientStyle) != 0 )
							{
								appearance.BackGradientStyle = GradientStyle.None;
								requestedProps &= ~AppearancePropFlags.BackGradientStyle;
							}

							// Outlined style.
							if( (requestedProps & AppearancePropFlags.BorderColor) != 0 )
							{
								appearance.BorderColor		= XPItemColor.HighlightBorder;
								requestedProps &= ~ AppearancePropFlags.BorderColor;
							}
						}
						else if ( null != menuSettings )
						{
							if ( (requestedProps & AppearancePropFlags.BackColor) != 0 )
							{
								appearance.BackColor = SystemColors.Highlight;
								requestedProps &= ~AppearancePropFlags.BackColor;
							}

							if ( (requestedProps & AppearancePropFlags.ForeColor) != 0 )
							{
								appearance.ForeColor = SystemColors.HighlightText;
								requestedProps &= ~AppearancePropFlags.ForeColor;
							}

							if ( (requestedProps & AppearancePropFlags.BackGradientStyle) != 0  )
							{
								appearance.BackGradientStyle = GradientStyle.None;
								requestedProps &= ~AppearancePropFlags.BackGradientStyle;
							}
						}
					}

					this.ResolvePropsAppearance( phase, ref appearance, ref requestedProps, largeImages, isMenu );
					break;

				case ToolBase.AppearanceResolutionPhase.ToolOwner :
					// Get the resolution of colors from the menu or toolbar settings object
					//
					if ( null != menuSettings )
					{
						if ( menuSettings.HasToolAppearance	)
							AppearanceData.MergeAppearance( ref appearance, menuSettings.ToolAppearance.Data, ref requestedProps );

						if ( menuSettings.HasAppearance )
							AppearanceData.MergeAppearance( ref appearance, menuSettings.Appearance.Data, ref requestedProps );
					}
					else if ( null != toolbarSettings )
					{
						if ( toolbarSettings.HasToolAppearance	)
							AppearanceData.MergeAppearance( ref appearance, toolbarSettings.ToolAppearance.Data, ref requestedProps );

						if ( toolbarSettings.HasAppearance )
							AppearanceData.MergeAppearance( ref appearance, toolbarSettings.Appearance.Data, ref requestedProps );
					}
					break;

				case ToolBase.AppearanceResolutionPhase.Final :
					// Get the final resolution of colors from the manager's menu or toolbar settings
					//
					if ( null != menuSettings )
					{
						if ( manager.MenuSettings.HasToolAppearance	)
							AppearanceData.MergeAppearance(ref appearance, manager.MenuSettings.ToolAppearance.Data, ref requestedProps);

						if ( manager.MenuSettings.HasAppearance )
							AppearanceData.MergeAppearance(ref appearance, manager.MenuSettings.Appearance.Data, ref requestedProps);
					}
					else
					{
						if ( manager.ToolbarSettings.HasToolAppearance	)
							AppearanceData.MergeAppearance(ref appearance, manager.ToolbarSettings.ToolAppearance.Data, ref requestedProps);

						if ( manager.ToolbarSettings.HasAppearance )
							AppearanceData.MergeAppearance(ref appearance, manager.ToolbarSettings.Appearance.Data, ref requestedProps);
					}

					// The manager appearance is merged last. Whatever is still unset then gets
					// hard-coded defaults: menus use left text and the Office2000 or system
					// colours, toolbars use the tool's defaults.
					if ( manager.HasAppearance )
						AppearanceData.MergeAppearance( ref appearance, manager.Appearance.Data, ref requestedProps );

					// Any colors that have not been set yet get their defaults
					//
					if( (requestedProps & AppearancePropFlags.BackColor   ) != 0 && 
						! appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor) )
					{
						if ( null != menuSettings )
						{
							if ( ToolbarStyle.Office2000 == manager.Style )
								appearance.BackColor		= XPItemColor.MenuDroppedBackColor;
							else if ( drawAsActive )
								appearance.BackColor		= SystemColors.Highlight;
							else
								appearance.BackColor		= SystemColors.Control;
						}
						else
							appearance.BackColor					= this.DefaultBackColor;
						
						requestedProps &= ~ AppearancePropFlags.BackColor;
					}

					if( (requestedProps & AppearancePropFlags.ForeColor ) != 0 && 
						! appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor) )
					{
						if ( null != menuSettings && ToolbarStyle.Office2000 == manager.Style && drawAsActive )
							appearance.ForeColor = SystemColors.HighlightText;
						else
							appearance.ForeColor	= this.DefaultForeColor;

						requestedProps &= ~AppearancePropFlags.ForeColor;
					}

					if( (requestedProps & AppearancePropFlags.BorderColor   ) != 0 && 
						! appearance.HasPropertyBeenSet( AppearancePropFlags.BorderColor) )
					{
						appearance.BorderColor			   = manager.DockWithinContainer.ForeColor;
						requestedProps &= ~AppearancePropFlags.BorderColor;
					}

					if ( (requestedProps & AppearancePropFlags.ImageHAlign ) != 0 
						&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.ImageHAlign ) )
					{
						appearance.ImageHAlign = HAlign.Center;
						requestedProps &= ~AppearancePropFlags.ImageHAlign;
					}

					if ( (requestedProps & AppearancePropFlags.ImageVAlign ) != 0 
						&& ! appearance.HasPropertyBeenSet( AppearancePropFlags.ImageVAlign ) )
					{
						appearance.ImageVAlign = VAlign.Middle;
						requestedProps &= ~AppearancePropFlags.ImageVAlign;
					}

					if( (requestedProps & AppearancePropFlags.TextHAlign ) != 0 && 
						! appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign) )
					{
						if ( null != menuSettings )
							appearance.TextHAlign				= HAlign.Left;
						else
							appearance.TextHAlign				= DefaultTextHAlign;

						requestedProps &= ~AppearancePropFlags.TextHAlign;
					}

					if( (requestedProps & AppearancePropFlags.TextVAlign ) != 0 && 
						! appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
					{
						appearance.TextVAlign	   = VAlign.Middle;
						requestedProps &= ~ AppearancePropFlags.TextVAlign;
					}
					break;
			}
		}

		#endregion ResolveAppearancePhase

		#endregion // Private/Internal Methods
	}
	#endregion //ToolBase

}
