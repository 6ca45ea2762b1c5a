using System;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Appearance specific settings for a tool.
	/// </summary>
	[Serializable()]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class ToolAppearances : SubObjectBase, ISerializable
	{
		#region Private Vars

		/// <summary>
		/// This is the owner that leads to the tool and its manager. It is null after
		/// deserialization until AttachToolProps is called.
		/// </summary>
		private ToolPropsBase toolPropsBase = null;

		/// <summary>
		/// Each of the nine holders stays null until its style is first read or assigned, or is
		/// restored from a stream. A null holder means the style is not set.
		/// </summary>
		private AppearanceHolder appearanceHolder = null;
		private AppearanceHolder appearanceOnMenuHolder = null;
		private AppearanceHolder appearanceOnToolbarHolder = null;
		private AppearanceHolder hotTrackAppearanceHolder = null;
		private AppearanceHolder hotTrackAppearanceOnMenuHolder = null;
		private AppearanceHolder hotTrackAppearanceOnToolbarHolder = null;
		private AppearanceHolder pressedAppearanceHolder = null;
		private AppearanceHolder pressedAppearanceOnMenuHolder = null;
		private AppearanceHolder pressedAppearanceOnToolbarHolder = null;
		
		/// <summary>
		/// This is true only inside CopyFrom, where it turns off the setters' change notifications.
		/// </summary>
		private bool copySuspended = false;

		#endregion Private Vars

		#region Constructors

		/// <summary>
		/// Only the owner is stored here. Holders are created on demand, so a new instance
		/// allocates no appearances.
		/// </summary>
		internal ToolAppearances( ToolPropsBase toolPropsBase )
			:
			base()
		{
			this.toolPropsBase = toolPropsBase;
		}

		/// <summary>
		/// Constructor used for deserialization.
		/// </summary>
		/// <param name="info">Serialization info.</param>
		/// <param name="context">Streaming context.</param>
		protected ToolAppearances( SerializationInfo info, StreamingContext context )
		{
			// The deserialization constructor clears every field explicitly and leaves the owner
			// null. The owner is attached later through AttachToolProps, which links the restored
			// holders to the manager's collection and to change tracking.
			this.toolPropsBase = null;

			this.appearanceHolder = null;
			this.appearanceOnMenuHolder = null;
			this.appearanceOnToolbarHolder = null;
			this.hotTrackAppearanceHolder = null;
			this.hotTrackAppearanceOnMenuHolder = null;
			this.hotTrackAppearanceOnToolbarHolder = null;
			this.pressedAppearanceHolder = null;
			this.pressedAppearanceOnMenuHolder = null;
			this.pressedAppearanceOnToolbarHolder = null;
			this.copySuspended = false;

			// Get each of the serialized members
			//
			foreach ( SerializationEntry entry in info)
			{
				switch ( entry.Name )
				{	
					case "Appearance": 
						this.appearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;
					case "AppearanceOnMenu": 
						this.appearanceOnMenuHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;
					case "AppearanceOnToolbar": 
						this.appearanceOnToolbarHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;
					case "HotTrackAppearance": 
						this.hotTrackAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;
					case "HotTrackAppearanceOnMenu": 
						this.hotTrackAppearanceOnMenuHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;
					case "HotTrackAppearanceOnToolbar": 
						this.hotTrackAppearanceOnToolbarHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;
					case "PressedAppearance": 
						this.pressedAppearanceHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;
					case "PressedAppearanceOnMenu": 
						this.pressedAppearanceOnMenuHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;
					case "PressedAppearanceOnToolbar": 
						this.pressedAppearanceOnToolbarHolder = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof( AppearanceHolder ), null );
						break;
					// Tag is restored by the base class, alongside the nine appearance entries.
					case "Tag":
						this.DeserializeTag( entry );
						break;

					default:
						break;
				}
			}
		}

		#endregion Constructors

		#region ISerializable Members

		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context)
		{
			// Name the AssemblyName so we know which version of Infragistics.win.dll 
			// to deserialize in when the serializedObject is transported
			// to another AppDomain.
			info.AssemblyName = "Infragistics.Win.UltraWinToolbars";

			// Each style is written only when it is allocated and its holder reports something
			// worth saving. An untouched style produces no entry, and on reading it back it simply
			// stays unallocated.
			if ( this.ShouldSerializeAppearance() )
				Utils.SerializeProperty( info, "Appearance", this.appearanceHolder );

			if ( this.ShouldSerializeAppearanceOnMenu() )
				Utils.SerializeProperty( info, "AppearanceOnMenu", this.appearanceOnMenuHolder );

			if ( this.ShouldSerializeAppearanceOnToolbar() )
				Utils.SerializeProperty( info, "AppearanceOnToolbar", this.appearanceOnToolbarHolder );

			if ( this.ShouldSerializeHotTrackAppearance() )
				Utils.SerializeProperty( info, "HotTrackAppearance", this.hotTrackAppearanceHolder );

			if ( this.ShouldSerializeHotTrackAppearanceOnMenu() )
				Utils.SerializeProperty( info, "HotTrackAppearanceOnMenu", this.hotTrackAppearanceOnMenuHolder );

			if ( this.ShouldSerializeHotTrackAppearanceOnToolbar() )
				Utils.SerializeProperty( info, "HotTrackAppearanceOnToolbar", this.hotTrackAppearanceOnToolbarHolder );

			if ( this.ShouldSerializePressedAppearance() )
				Utils.SerializeProperty( info, "PressedAppearance", this.pressedAppearanceHolder );

			if ( this.ShouldSerializePressedAppearanceOnMenu() )
				Utils.SerializeProperty( info, "PressedAppearanceOnMenu", this.pressedAppearanceOnMenuHolder );

			if ( this.ShouldSerializePressedAppearanceOnToolbar() )
				Utils.SerializeProperty( info, "PressedAppearanceOnToolbar", this.pressedAppearanceOnToolbarHolder );

			// Tag is written last, after the appearances. Reading does not depend on this order,
			// because the constructor matches entries by name.
			this.SerializeTag( info );
		}
		#endregion ISerializable Members

		#region OnSubObjectPropChanged

		/// <summary>
		/// Invoked when a property of a sub object changes.
		/// </summary>
		/// <param name="propChange">A PropChangeInfo object describing the change.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// The source of a change is compared by reference with each holder's root appearance,
			// and the change is forwarded under that style's property id. The Has checks come
			// first so a style that was never created is neither allocated nor dereferenced here.
			// The first match wins and returns, so one change raises one notification.
			if (this.HasAppearance && this.appearanceHolder.RootAppearance == propChange.Source)
			{
				this.NotifyPropChange(PropertyIds.Appearance, propChange);
				return;
			}

			if (this.HasAppearanceOnMenu && this.appearanceOnMenuHolder.RootAppearance == propChange.Source)
			{
				this.NotifyPropChange(PropertyIds.AppearanceOnMenu, propChange);
				return;
			}

			if (this.HasAppearanceOnToolbar && this.appearanceOnToolbarHolder.RootAppearance == propChange.Source)
			{
				this.NotifyPropChange(PropertyIds.AppearanceOnToolbar, propChange);
				return;
			}

			if (this.HasHotTrackAppearance && this.hotTrackAppearanceHolder.RootAppearance == propChange.Source)
			{
				this.NotifyPropChange(PropertyIds.HotTrackAppearance, propChange);
				return;
			}

			if (this.HasHotTrackAppearanceOnMenu && this.hotTrackAppearanceOnMenuHolder.RootAppearance == propChange.Source)
			{
				this.NotifyPropChange(PropertyIds.HotTrackAppearanceOnMenu, propChange);
				return;
			}

			if (this.HasHotTrackAppearanceOnToolbar && this.hotTrackAppearanceOnToolbarHolder.RootAppearance == propChange.Source)
			{
				this.NotifyPropChange(PropertyIds.HotTrackAppearanceOnToolbar, propChange);
				return;
			}

			if (this.HasPressedAppearance && this.pressedAppearanceHolder.RootAppearance == propChange.Source)
			{
				this.NotifyPropChange(PropertyIds.PressedAppearance, propChange);
				return;
			}

			if (this.HasPressedAppearanceOnMenu && this.pressedAppearanceOnMenuHolder.RootAppearance == propChange.Source)
			{
				this.NotifyPropChange(PropertyIds.PressedAppearanceOnMenu, propChange);
				return;
			}

			if (this.HasPressedAppearanceOnToolbar && this.pressedAppearanceOnToolbarHolder.RootAppearance == propChange.Source)
			{
				this.NotifyPropChange(PropertyIds.PressedAppearanceOnToolbar, propChange);
				// If the source matches none of the nine styles, the change is dropped and nothing
				// is forwarded.
				return;
			}

		}
		#endregion OnSubObjectPropChanged

		#region ToString

		/// <summary>
		/// Returns string representation of this object.
		/// </summary>
		public override string ToString( )
		{
			// An empty string is returned on purpose, so an expandable property grid row shows no
			// summary text for this object.
			return string.Empty;
		}
		#endregion ToString

		#region Properties

		#region Appearance

		/// <summary>
		/// The <see cref="Infragistics.Win.AppearanceBase"/> controlling the tool's appearance when it is used in a toolbar, a menu or a context menu.
		/// </summary>
		/// <remarks>
		/// <para class="body">This is the Appearance that is used for the tool in all cases.</para>
		/// <para class="body">Examples of appearance settings are colors and images. If an appearance object is created, it will automatically inherit the default property settings from the control. These settings will reflect any changes made to the control later on, unless a setting in the appearance object is explicitly overridden or reset.</para>
		/// </remarks>		
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ToolAppearances_P_Appearance")]
		public AppearanceBase Appearance
		{
			get
			{
				// The getter always creates the holder on first read, so reading Appearance
				// allocates it. Code that only wants to test for a style should use HasAppearance,
				// which never allocates.
				if ( null == this.appearanceHolder )
				{
					this.appearanceHolder = new AppearanceHolder();
					// Subscribing here is what lets edits to this appearance reach
					// OnSubObjectPropChanged and then the owner.
					this.appearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				// The manager's collection is reassigned on every read, so a holder created before
				// the tool was attached still joins the shared collection once a manager exists.
				if ( null != this.ToolbarsManager )
					this.appearanceHolder.Collection = this.ToolbarsManager.Appearances;

				return this.appearanceHolder.Appearance;
			}

			set
			{
				// A notification is skipped only when a style already exists and the same
				// appearance object is assigned again. Assigning while no style is allocated
				// always goes through, including assigning null.
				if ( ! this.HasAppearance || value != this.appearanceHolder.Appearance )
				{
					if ( null == this.appearanceHolder )
					{
						this.appearanceHolder = new AppearanceHolder();
						this.appearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					if ( null != this.ToolbarsManager )
						this.appearanceHolder.Collection = this.ToolbarsManager.Appearances;

					this.appearanceHolder.Appearance = value;
				
					// The notification is left out while CopyFrom is running; the assignment
					// itself still happens.
					if ( !this.copySuspended )
						this.NotifyPropChange( PropertyIds.Appearance );
				}
			}
		}

		/// <summary>
		/// Indicates whether a appearance object has been allocated for this object. (Read Only)
		/// </summary>
		/// <remarks>
		/// <para class="body">Use this property to determine whether this object already has a <see cref="Infragistics.Win.AppearanceBase"/> allocated for it.</para>
		/// </remarks>		
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		public bool HasAppearance
		{
			get
			{
				// This is true only when a holder exists and that holder reports an appearance. An
				// allocated holder that is empty still counts as no appearance.
				return null != this.appearanceHolder && this.appearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if Appearance needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeAppearance( )
		{
			// The Has check short-circuits, so a missing holder is never dereferenced.
			return this.HasAppearance && this.appearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets Appearance to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearance( )
		{
			// Reset does nothing and sends no notification when no style is allocated. The holder
			// is kept after a reset rather than set back to null.
			if( this.HasAppearance )
			{
				this.appearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.Appearance );
			}
		}

		#endregion Appearance

		#region AppearanceOnMenu

		/// <summary>
		/// The <see cref="Infragistics.Win.AppearanceBase"/> controlling the tool's appearance when it is used on a menu or context menu.  Set this to <see langword="null"/> or use the <see cref="ResetAppearanceOnMenu"/> method to subscribe to the value of the <see cref="Appearance"/> property.
		/// </summary>
		/// <remarks>
		/// <para class="body">This appearance is used when a tool is used on a menu or a context menu. If this appearance is not set, then the <see cref="AppearanceOnToolbar"/> is used. If the AppearanceOnToolbar is not set then the Appearance is used.</para>
		/// <para class="body">Examples of appearance settings are colors and images.</para>
		/// <para class="note"><b>Note: </b> The <see cref="Appearance"/> 
		/// is used if a tool is not used on a toolbar, menu or a context menu, or if no appearance is specified
		/// for that mode. For example if a tool is used in a status bar, the <see cref="Appearance"/> is used.
		/// In other words, if a tool is used in a toolbar, the <see cref="AppearanceOnToolbar"/> is used, if used in
		/// a menu or context menu, the <see cref="AppearanceOnMenu"/> is used, otherwise the 
		/// <see cref="Appearance"/> is used.</para>
		/// </remarks>		
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ToolAppearances_P_AppearanceOnMenu")]
		public AppearanceBase AppearanceOnMenu
		{
			get
			{
				// Same lazy creation and wiring as Appearance. Reading this property allocates the
				// menu style.
				if ( null == this.appearanceOnMenuHolder )
				{
					this.appearanceOnMenuHolder = new AppearanceHolder();
					this.appearanceOnMenuHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				if ( null != this.ToolbarsManager )
					this.appearanceOnMenuHolder.Collection = this.ToolbarsManager.Appearances;

				return this.appearanceOnMenuHolder.Appearance;
			}

			set
			{
				// Same rule as Appearance: a notification is skipped only when the same object is
				// reassigned to a style that already exists.
				if ( !this.HasAppearanceOnMenu || value != this.appearanceOnMenuHolder.Appearance )
				{
					if ( null == this.appearanceOnMenuHolder )
					{
						this.appearanceOnMenuHolder = new AppearanceHolder();
						this.appearanceOnMenuHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					if ( null != this.ToolbarsManager )
						this.appearanceOnMenuHolder.Collection = this.ToolbarsManager.Appearances;

					this.appearanceOnMenuHolder.Appearance = value;
				
					if ( !this.copySuspended )
						this.NotifyPropChange( PropertyIds.AppearanceOnMenu );
				}
			}
		}

		/// <summary>
		/// Indicates whether an AppearanceOnMenu object has been allocated for this object. (Read Only)
		/// </summary>
		/// <remarks>
		/// <para class="body">Use this property to determine whether this object already has a <see cref="Infragistics.Win.AppearanceBase"/> allocated for it when this tool is used in a menu or a context menu.</para>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasAppearanceOnMenu
		{
			get
			{
				return null != this.appearanceOnMenuHolder && this.appearanceOnMenuHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if AppearanceOnMenu needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeAppearanceOnMenu( )
		{
			return this.HasAppearanceOnMenu && this.appearanceOnMenuHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets AppearanceOnMenu to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearanceOnMenu( )
		{
			if( this.HasAppearanceOnMenu )
			{
				this.appearanceOnMenuHolder.Reset();
				this.NotifyPropChange( PropertyIds.AppearanceOnMenu );
			}
		}

		#endregion AppearanceOnMenu

		#region AppearanceOnToolbar

		/// <summary>
		/// The <see cref="Infragistics.Win.AppearanceBase"/> controlling the tool's appearance when it is used on a toolbar, menu or context menu.  Set this to <see langword="null"/> or use the <see cref="ResetAppearanceOnToolbar"/> method to subscribe to the value of the <see cref="Appearance"/> property.
		/// </summary>
		/// <remarks>
		/// <para class="body">This appearance is used when a tool is used on a toolbar or a context menu. If this appearance is not set, then the <see cref="AppearanceOnMenu"/> is used. If the AppearanceOnMenu is not set then the Appearance is used.</para>
		/// <para class="body">Examples of appearance settings are colors and images.</para>
		/// <para class="note"><b>Note: </b> The <see cref="Appearance"/> 
		/// is used if a tool is not used on a toolbar, menu or a context menu, or if no appearance is specified
		/// for that mode. For example if a tool is used in a status bar, the <see cref="Appearance"/> is used.
		/// In other words, if a tool is used in a toolbar, the <see cref="AppearanceOnToolbar"/> is used, if used in
		/// a menu or context menu, the <see cref="AppearanceOnMenu"/> is used, otherwise the 
		/// <see cref="Appearance"/> is used.</para>
		/// </remarks>		
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ToolAppearances_P_AppearanceOnToolbar")]
		public AppearanceBase AppearanceOnToolbar
		{
			get
			{
				// Same lazy creation and wiring as Appearance, for the toolbar style.
				if ( null == this.appearanceOnToolbarHolder )
				{
					this.appearanceOnToolbarHolder = new AppearanceHolder();
					this.appearanceOnToolbarHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				if ( null != this.ToolbarsManager )
					this.appearanceOnToolbarHolder.Collection = this.ToolbarsManager.Appearances;

				return this.appearanceOnToolbarHolder.Appearance;
			}

			set
			{
				// Same assignment and notification rule as Appearance.
				if ( !this.HasAppearanceOnToolbar || value != this.appearanceOnToolbarHolder.Appearance )
				{
					if ( null == this.appearanceOnToolbarHolder )
					{
						this.appearanceOnToolbarHolder = new AppearanceHolder();
						this.appearanceOnToolbarHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					if ( null != this.ToolbarsManager )
						this.appearanceOnToolbarHolder.Collection = this.ToolbarsManager.Appearances;

					this.appearanceOnToolbarHolder.Appearance = value;
				
					if ( !this.copySuspended )
						this.NotifyPropChange( PropertyIds.AppearanceOnToolbar );
				}
			}
		}

		/// <summary>
		/// Indicates whether an AppearanceOnToolbar object has been allocated for this object. (Read Only)
		/// </summary>
		/// <remarks>
		/// <para class="body">Use this property to determine whether this object already has a <see cref="Infragistics.Win.AppearanceBase"/> allocated for it.</para>
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		public bool HasAppearanceOnToolbar
		{
			get
			{
				return null != this.appearanceOnToolbarHolder && this.appearanceOnToolbarHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if AppearanceOnToolbar needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeAppearanceOnToolbar( )
		{
			return this.HasAppearanceOnToolbar && this.appearanceOnToolbarHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets AppearanceOnToolbar to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAppearanceOnToolbar( )
		{
			if ( this.HasAppearanceOnToolbar )
			{
				this.appearanceOnToolbarHolder.Reset();
				this.NotifyPropChange( PropertyIds.AppearanceOnToolbar );
			}
		}

		#endregion AppearanceOnToolbar

		#region HotTrackAppearance

		/// <summary>
		/// The <see cref="Infragistics.Win.AppearanceBase"/> controlling the tool's appearance when it is 'hot tracked' (i.e. when the mouse moves over it).  Set this to <see langword="null"/> or use the <see cref="ResetHotTrackAppearance"/> method to subscribe to the value of the <see cref="Appearance"/> property.
		/// </summary>
		/// <remarks>
		/// <para class="body">This appearance is used when a tool is used on a toolbar, menu or context menu and is 'hot tracked' (i.e. when the mouse moves over it). The mouse might actually be over a different element like the image or the icon, but that will not affect the appearance of the tool. <b>However, this will not be the case in XP style.</b> </para>
		/// </remarks>		
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ToolAppearances_P_HotTrackAppearance")]
		public AppearanceBase HotTrackAppearance
		{
			get
			{
				// Same lazy creation and wiring as Appearance, for the hot-track style.
				if ( null == this.hotTrackAppearanceHolder )
				{
					this.hotTrackAppearanceHolder = new AppearanceHolder();
					this.hotTrackAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				if ( null != this.ToolbarsManager )
					this.hotTrackAppearanceHolder.Collection = this.ToolbarsManager.Appearances;

				return this.hotTrackAppearanceHolder.Appearance;
			}

			set
			{
				// Same assignment and notification rule as Appearance.
				if ( !this.HasHotTrackAppearance || value != this.hotTrackAppearanceHolder.Appearance )
				{
					if ( null == this.hotTrackAppearanceHolder )
					{
						this.hotTrackAppearanceHolder = new AppearanceHolder();
						this.hotTrackAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					if ( null != this.ToolbarsManager )
						this.hotTrackAppearanceHolder.Collection = this.ToolbarsManager.Appearances;

					this.hotTrackAppearanceHolder.Appearance = value;
				
					if ( !this.copySuspended )
						this.NotifyPropChange( PropertyIds.HotTrackAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates whether an HotTrackAppearance object has been allocated for this object. (Read Only)
		/// </summary>
		/// <remarks>
		/// <para class="body">Use this property to determine whether this object already has a <see cref="Infragistics.Win.AppearanceBase"/> allocated for it.</para>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasHotTrackAppearance
		{
			get
			{
				return null != this.hotTrackAppearanceHolder && this.hotTrackAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if HotTrackAppearance needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeHotTrackAppearance( )
		{
			return this.HasHotTrackAppearance && this.hotTrackAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets HotTrackAppearance to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHotTrackAppearance( )
		{
			if( this.HasHotTrackAppearance )
			{
				this.hotTrackAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.HotTrackAppearance );
			}
		}

		#endregion HotTrackAppearance

		#region HotTrackAppearanceOnMenu

		/// <summary>
		/// The <see cref="Infragistics.Win.AppearanceBase"/> controlling the tool's appearance when it is 'hot tracked' (i.e. when the mouse moves over it) while used on a menu or context menu.  Set this to <see langword="null"/> or use the <see cref="ResetHotTrackAppearanceOnMenu"/> method to subscribe to the value of the <see cref="Appearance"/> property.
		/// </summary>
		/// <remarks>
		/// <para class="body">This appearance is used when a tool is used on a menu or a context menu and is 'hot tracked' (i.e. when the mouse moves over it). The mouse might actually be over a different element like the image or the icon, but that will not affect the appearance of the tool.</para>
		/// </remarks>		
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ToolAppearances_P_HotTrackAppearanceOnMenu")]
		public AppearanceBase HotTrackAppearanceOnMenu
		{
			get
			{
				// Same lazy creation and wiring as Appearance.
				if ( null == this.hotTrackAppearanceOnMenuHolder )
				{
					this.hotTrackAppearanceOnMenuHolder = new AppearanceHolder();
					this.hotTrackAppearanceOnMenuHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				if ( null != this.ToolbarsManager )
					this.hotTrackAppearanceOnMenuHolder.Collection = this.ToolbarsManager.Appearances;

				return this.hotTrackAppearanceOnMenuHolder.Appearance;
			}

			set
			{
				// Same assignment and notification rule as Appearance.
				if ( !this.HasHotTrackAppearanceOnMenu || value != this.hotTrackAppearanceOnMenuHolder.Appearance )
				{
					if ( null == this.hotTrackAppearanceOnMenuHolder )
					{
						this.hotTrackAppearanceOnMenuHolder = new AppearanceHolder();
						this.hotTrackAppearanceOnMenuHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					if ( null != this.ToolbarsManager )
						this.hotTrackAppearanceOnMenuHolder.Collection = this.ToolbarsManager.Appearances;

					this.hotTrackAppearanceOnMenuHolder.Appearance = value;
				
					if ( !this.copySuspended )
						this.NotifyPropChange( PropertyIds.HotTrackAppearanceOnMenu );
				}
			}
		}

		/// <summary>
		/// Indicates whether an HotTrackAppearanceOnMenu object has been allocated for this object. (Read Only)
		/// </summary>
		/// <remarks>
		/// <para class="body">Use this property to determine whether this object already has a <see cref="Infragistics.Win.AppearanceBase"/> allocated for it when this tool is used in a menu or a context menu.</para>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasHotTrackAppearanceOnMenu
		{
			get
			{
				return null != this.hotTrackAppearanceOnMenuHolder && this.hotTrackAppearanceOnMenuHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if HotTrackAppearanceOnMenu needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeHotTrackAppearanceOnMenu( )
		{
			return this.HasHotTrackAppearanceOnMenu && this.hotTrackAppearanceOnMenuHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets HotTrackAppearanceOnMenu to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHotTrackAppearanceOnMenu( )
		{
			if( this.HasHotTrackAppearanceOnMenu )
			{
				this.hotTrackAppearanceOnMenuHolder.Reset();
				this.NotifyPropChange( PropertyIds.HotTrackAppearanceOnMenu );
			}
		}

		#endregion HotTrackAppearanceOnMenu

		#region HotTrackAppearanceOnToolbar

		/// <summary>
		/// The <see cref="Infragistics.Win.AppearanceBase"/> controlling the tool's appearance when it is 'hot tracked' (i.e. when the mouse moves over it) while in a toolbar.  Set this to <see langword="null"/> or use the <see cref="ResetHotTrackAppearanceOnToolbar"/> method to subscribe to the value of the <see cref="Appearance"/> property.
		/// </summary>
		/// <remarks>
		/// <para class="body">This appearance is used when the tool is 'hot tracked' (i.e. when the mouse moves over it) and is contained in a toolbar. The mouse might actually be over a different element like the image or the icon, but that will not affect the appearance of the tool. <b>However, this will not be the case in XP style.</b></para>
		/// </remarks>		
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ToolAppearances_P_HotTrackAppearanceOnToolbar")]
		public AppearanceBase HotTrackAppearanceOnToolbar
		{
			get
			{
				// Same lazy creation and wiring as Appearance.
				if ( null == this.hotTrackAppearanceOnToolbarHolder )
				{
					this.hotTrackAppearanceOnToolbarHolder = new AppearanceHolder();
					this.hotTrackAppearanceOnToolbarHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				if ( null != this.ToolbarsManager )
					this.hotTrackAppearanceOnToolbarHolder.Collection = this.ToolbarsManager.Appearances;

				return this.hotTrackAppearanceOnToolbarHolder.Appearance;
			}

			set
			{
				// Same assignment and notification rule as Appearance.
				if ( !this.HasHotTrackAppearanceOnToolbar || value != this.hotTrackAppearanceOnToolbarHolder.Appearance )
				{
					if ( null == this.hotTrackAppearanceOnToolbarHolder )
					{
						this.hotTrackAppearanceOnToolbarHolder = new AppearanceHolder();
						this.hotTrackAppearanceOnToolbarHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					if ( null != this.ToolbarsManager )
						this.hotTrackAppearanceOnToolbarHolder.Collection = this.ToolbarsManager.Appearances;

					this.hotTrackAppearanceOnToolbarHolder.Appearance = value;
				
					if ( !this.copySuspended )
						this.NotifyPropChange( PropertyIds.HotTrackAppearanceOnToolbar );
				}
			}
		}

		/// <summary>
		/// Indicates whether an HotTrackAppearanceOnToolbar object has been allocated for this object. (Read Only)
		/// </summary>
		/// <remarks>
		/// <para class="body">Use this property to determine whether this object already has a <see cref="Infragistics.Win.AppearanceBase"/> allocated for it.</para>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasHotTrackAppearanceOnToolbar
		{
			get
			{
				return null != this.hotTrackAppearanceOnToolbarHolder && this.hotTrackAppearanceOnToolbarHolder.HasAppearance;
			}
		}
		
		/// <summary>
		/// Returns true if HotTrackAppearanceOnToolbar needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeHotTrackAppearanceOnToolbar( )
		{
			return this.HasHotTrackAppearanceOnToolbar && this.hotTrackAppearanceOnToolbarHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets HotTrackAppearanceOnToolbar to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetHotTrackAppearanceOnToolbar( )
		{
			if ( this.HasHotTrackAppearanceOnToolbar )
			{
				this.hotTrackAppearanceOnToolbarHolder.Reset();
				this.NotifyPropChange( PropertyIds.HotTrackAppearanceOnToolbar );
			}
		}

		#endregion HotTrackAppearanceOnToolbar

		#region PressedAppearance

		/// <summary>
		/// The <see cref="Infragistics.Win.AppearanceBase"/> controlling the tool's appearance when it is pressed (i.e. when the mouse moves over it).  Set this to <see langword="null"/> or use the <see cref="ResetPressedAppearance"/> method to subscribe to the value of the <see cref="Appearance"/> property.
		/// </summary>
		/// <remarks>
		/// <para class="body">This appearance is used when a tool is used on a toolbar, menu or context menu and is pressed). The mouse might actually be over a different element like the image or the icon, but that will not affect the appearance of the tool.</para>
		/// </remarks>	
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ToolAppearances_P_PressedAppearance")]
		public AppearanceBase PressedAppearance
		{
			get
			{
				// Same lazy creation and wiring as Appearance, for the pressed style.
				if ( null == this.pressedAppearanceHolder )
				{
					this.pressedAppearanceHolder = new AppearanceHolder();
					this.pressedAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				if ( null != this.ToolbarsManager )
					this.pressedAppearanceHolder.Collection = this.ToolbarsManager.Appearances;

				return this.pressedAppearanceHolder.Appearance;
			}

			set
			{
				// Same assignment and notification rule as Appearance.
				if ( !this.HasPressedAppearance || value != this.pressedAppearanceHolder.Appearance )
				{
					if ( null == this.pressedAppearanceHolder )
					{
						this.pressedAppearanceHolder = new AppearanceHolder();
						this.pressedAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					if ( null != this.ToolbarsManager )
						this.pressedAppearanceHolder.Collection = this.ToolbarsManager.Appearances;

					this.pressedAppearanceHolder.Appearance = value;
				
					if ( !this.copySuspended )
						this.NotifyPropChange( PropertyIds.PressedAppearance );
				}
			}
		}

		/// <summary>
		/// Indicates whether an PressedAppearance object has been allocated for this object. (Read Only)
		/// </summary>
		/// <remarks>
		/// <para class="body">Use this property to determine whether this object already has a <see cref="Infragistics.Win.AppearanceBase"/> allocated for it.</para>
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		public bool HasPressedAppearance
		{
			get
			{
				return null != this.pressedAppearanceHolder && this.pressedAppearanceHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if PressedAppearance needs to be serialized.
		/// </summary>
		protected bool ShouldSerializePressedAppearance( )
		{
			return this.HasPressedAppearance && this.pressedAppearanceHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets PressedAppearance to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetPressedAppearance( )
		{
			if( this.HasPressedAppearance )
			{
				this.pressedAppearanceHolder.Reset();
				this.NotifyPropChange( PropertyIds.PressedAppearance );
			}
		}

		#endregion PressedAppearance

		#region PressedAppearanceOnMenu

		/// <summary>
		/// The <see cref="Infragistics.Win.AppearanceBase"/> controlling the tool's appearance when it is pressed (i.e. when the mouse moves over it) while on a menu or context menu.  Set this to <see langword="null"/> or use the <see cref="ResetPressedAppearanceOnMenu"/> method to subscribe to the value of the <see cref="Appearance"/> property.
		/// </summary>
		/// <remarks>
		/// <para class="body">This appearance is used when a tool is used on a menu or a context menu and is pressed). The mouse might actually be over a different element like the image or the icon, but that will not affect the appearance of the tool.</para>
		/// </remarks>	
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ToolAppearances_P_PressedAppearanceOnMenu")]
		public AppearanceBase PressedAppearanceOnMenu
		{
			get
			{
				// Same lazy creation and wiring as Appearance.
				if ( null == this.pressedAppearanceOnMenuHolder )
				{
					this.pressedAppearanceOnMenuHolder = new AppearanceHolder();
					this.pressedAppearanceOnMenuHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				if ( null != this.ToolbarsManager )
					this.pressedAppearanceOnMenuHolder.Collection = this.ToolbarsManager.Appearances;

				return this.pressedAppearanceOnMenuHolder.Appearance;
			}

			set
			{
				// Same assignment and notification rule as Appearance.
				if ( !this.HasPressedAppearanceOnMenu || value != this.pressedAppearanceOnMenuHolder.Appearance )
				{
					if ( null == this.pressedAppearanceOnMenuHolder )
					{
						this.pressedAppearanceOnMenuHolder = new AppearanceHolder();
						this.pressedAppearanceOnMenuHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					if ( null != this.ToolbarsManager )
						this.pressedAppearanceOnMenuHolder.Collection = this.ToolbarsManager.Appearances;

					this.pressedAppearanceOnMenuHolder.Appearance = value;
				
					if ( !this.copySuspended )
						this.NotifyPropChange( PropertyIds.PressedAppearanceOnMenu );
				}
			}
		}

		/// <summary>
		/// Indicates whether an PressedAppearanceOnMenu object has been allocated for this object. (Read Only)
		/// </summary>
		/// <remarks>
		/// <para class="body">Use this property to determine whether this object already has a <see cref="Infragistics.Win.AppearanceBase"/> allocated for it when this tool is used in a menu or a context menu.</para>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public bool HasPressedAppearanceOnMenu
		{
			get
			{
				return null != this.pressedAppearanceOnMenuHolder && this.pressedAppearanceOnMenuHolder.HasAppearance;
			}
		}

		/// <summary>
		/// Returns true if PressedAppearanceOnMenu needs to be serialized.
		/// </summary>
		protected bool ShouldSerializePressedAppearanceOnMenu( )
		{
			return this.HasPressedAppearanceOnMenu && this.pressedAppearanceOnMenuHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets PressedAppearanceOnMenu to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetPressedAppearanceOnMenu( )
		{
			if( this.HasPressedAppearanceOnMenu )
			{
				this.pressedAppearanceOnMenuHolder.Reset();
				this.NotifyPropChange( PropertyIds.PressedAppearanceOnMenu );
			}
		}

		#endregion PressedAppearanceOnMenu

		#region PressedAppearanceOnToolbar

		/// <summary>
		/// The <see cref="Infragistics.Win.AppearanceBase"/> controlling the tool's appearance when it is pressed (i.e. when the mouse moves over it) while on a toolbar.  Set this to <see langword="null"/> or use the <see cref="ResetPressedAppearanceOnToolbar"/> method to subscribe to the value of the <see cref="Appearance"/> property.
		/// </summary>
		/// <remarks>
		/// <para class="body">This appearance is used when a tool is used on a toolbar and is pressed). The mouse might actually be over a different element like the image or the icon, but that will not affect the appearance of the tool.</para>
		/// </remarks>	
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ToolAppearances_P_PressedAppearanceOnToolbar")]
		public AppearanceBase PressedAppearanceOnToolbar
		{
			get
			{
				// Same lazy creation and wiring as Appearance.
				if ( null == this.pressedAppearanceOnToolbarHolder )
				{
					this.pressedAppearanceOnToolbarHolder = new AppearanceHolder();
					this.pressedAppearanceOnToolbarHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
				}

				if ( null != this.ToolbarsManager )
					this.pressedAppearanceOnToolbarHolder.Collection = this.ToolbarsManager.Appearances;

				return this.pressedAppearanceOnToolbarHolder.Appearance;
			}

			set
			{
				// Same assignment and notification rule as Appearance.
				if ( !this.HasPressedAppearanceOnToolbar || value != this.pressedAppearanceOnToolbarHolder.Appearance )
				{
					if ( null == this.pressedAppearanceOnToolbarHolder )
					{
						this.pressedAppearanceOnToolbarHolder = new AppearanceHolder();
						this.pressedAppearanceOnToolbarHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					if ( null != this.ToolbarsManager )
						this.pressedAppearanceOnToolbarHolder.Collection = this.ToolbarsManager.Appearances;

					this.pressedAppearanceOnToolbarHolder.Appearance = value;
				
					if ( !this.copySuspended )
						this.NotifyPropChange( PropertyIds.PressedAppearanceOnToolbar );
				}
			}
		}

		/// <summary>
		/// Indicates whether an PressedAppearanceOnToolbar object has been allocated for this object. (Read Only)
		/// </summary>
		/// <remarks>
		/// <para class="body">Use this property to determine whether this object already has a <see cref="Infragistics.Win.AppearanceBase"/> allocated for it.</para>
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[Browsable(false)]
		public bool HasPressedAppearanceOnToolbar
		{
			get
			{
				return null != this.pressedAppearanceOnToolbarHolder && this.pressedAppearanceOnToolbarHolder.HasAppearance;
			}
		}
		
		/// <summary>
		/// Returns true if PressedAppearanceOnToolbar needs to be serialized.
		/// </summary>
		protected bool ShouldSerializePressedAppearanceOnToolbar( )
		{
			return this.HasPressedAppearanceOnToolbar && this.pressedAppearanceOnToolbarHolder.ShouldSerialize();
		}

		/// <summary>
		/// Resets PressedAppearanceOnToolbar to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetPressedAppearanceOnToolbar( )
		{
			if ( this.HasPressedAppearanceOnToolbar )
			{
				this.pressedAppearanceOnToolbarHolder.Reset();
				this.NotifyPropChange( PropertyIds.PressedAppearanceOnToolbar );
			}
		}

		#endregion PressedAppearanceOnToolbar

        #region Tool
        internal ToolBase Tool
		{
			get
			{
				// This is null until an owner is attached, for example right after
				// deserialization.
				return null != this.toolPropsBase ? this.toolPropsBase.Tool : null;
			}
		}
		#endregion Tool

        #region ToolbarsManager
        internal UltraToolbarsManager ToolbarsManager
		{
			get
			{
				// This is null whenever there is no tool. Every caller checks it before using the
				// shared collection.
				return null != this.Tool ? this.Tool.ToolbarsManager : null;
			}
		}
		#endregion ToolbarsManager

        #endregion Properties

        #region Base Class Overrides

        #region Reset

        /// <summary>
		/// Resets all settings to their default values
		/// </summary>
        public virtual void Reset()
        {
            // Each reset call is a no-op for a style that was never allocated, so resetting never
            // creates holders. Each style that is reset sends its own notification, and ResetTag
            // comes last.
            this.ResetAppearance();
            this.ResetAppearanceOnMenu();
            this.ResetAppearanceOnToolbar();
            this.ResetHotTrackAppearance();
            this.ResetHotTrackAppearanceOnMenu();
            this.ResetHotTrackAppearanceOnToolbar();
            this.ResetPressedAppearance();
            this.ResetPressedAppearanceOnMenu();
            this.ResetPressedAppearanceOnToolbar();
			this.ResetTag();
        }
        #endregion Reset

        #region ShouldSerialize
        /// <summary>
        /// Determines if any properties are set for which serializaton is neccesary
        /// </summary>
        protected internal virtual bool ShouldSerialize()
        {
            // This uses the same per-style checks as GetObjectData, so the object asks to be saved
            // exactly when at least one entry, Tag included, would be written.
            return this.ShouldSerializeAppearance() ||
                this.ShouldSerializeAppearanceOnMenu() ||
                this.ShouldSerializeAppearanceOnToolbar() ||
                this.ShouldSerializeHotTrackAppearance() ||
                this.ShouldSerializeHotTrackAppearanceOnMenu() ||
                this.ShouldSerializeHotTrackAppearanceOnToolbar() ||
                this.ShouldSerializePressedAppearance() ||
                this.ShouldSerializePressedAppearanceOnMenu() ||
                this.ShouldSerializePressedAppearanceOnToolbar() ||
                base.ShouldSerializeTag();
        }
        #endregion ShouldSerialize

        #endregion Base Class Overrides

        #region CopyFrom and AttachToolProps

        internal void AttachToolProps( ToolPropsBase toolProps )
        {
			// The owner is replaced first, because ToolbarsManager below is resolved through it.
			// If the new owner has no tool or manager, no holder is touched.
			this.toolPropsBase = toolProps ;

			// Only holders that already exist are wired to the manager's shared appearance
			// collection and to this object's change handler. Styles not yet created pick these up
			// lazily in their getters.
			if ( null != this.ToolbarsManager )
			{
				if ( null != this.appearanceHolder )
				{
					this.appearanceHolder.Collection = this.ToolbarsManager.Appearances;
					// This attaches the handler with +=, so each call adds another subscription to
					// the same holder. A holder created by a getter or setter is already
					// subscribed there.
					this.appearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( null != this.appearanceOnMenuHolder )
				{
					this.appearanceOnMenuHolder.Collection = this.ToolbarsManager.Appearances;
					this.appearanceOnMenuHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( null != this.appearanceOnToolbarHolder )
				{
					this.appearanceOnToolbarHolder.Collection = this.ToolbarsManager.Appearances;
					this.appearanceOnToolbarHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( null != this.hotTrackAppearanceHolder )
				{
					this.hotTrackAppearanceHolder.Collection = this.ToolbarsManager.Appearances;
					this.hotTrackAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( null != this.hotTrackAppearanceOnMenuHolder )
				{
					this.hotTrackAppearanceOnMenuHolder.Collection = this.ToolbarsManager.Appearances;
					this.hotTrackAppearanceOnMenuHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( null != this.hotTrackAppearanceOnToolbarHolder )
				{
					this.hotTrackAppearanceOnToolbarHolder.Collection = this.ToolbarsManager.Appearances;
					this.hotTrackAppearanceOnToolbarHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( null != this.pressedAppearanceHolder )
				{
					this.pressedAppearanceHolder.Collection = this.ToolbarsManager.Appearances;
					this.pressedAppearanceHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( null != this.pressedAppearanceOnMenuHolder )
				{
					this.pressedAppearanceOnMenuHolder.Collection = this.ToolbarsManager.Appearances;
					this.pressedAppearanceOnMenuHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}

				if ( null != this.pressedAppearanceOnToolbarHolder )
				{
					this.pressedAppearanceOnToolbarHolder.Collection = this.ToolbarsManager.Appearances;
					this.pressedAppearanceOnToolbarHolder.SubObjectPropChanged += new SubObjectPropChangeEventHandler( this.SubObjectPropChangeHandler );
				}
			}
        }

        /// <summary>
        /// Callers must pass a non-null source, because it is dereferenced without a check.
        /// Notifications for the copied styles are suppressed, so the caller is left to report the
        /// change if one is needed.
        /// </summary>
        internal void CopyFrom(ToolAppearances toolAppearances)
		{
			// While this flag is set, the property setters below store the cloned appearances but
			// raise no change notification. The whole copy therefore happens silently instead of
			// firing one notification per style.
			this.copySuspended = true;

			try
			{
				// Only styles the source has actually allocated are copied. A style the source
				// never created leaves this object's matching style as it was; it is not reset.
				// Each copy is a Clone, so later edits to the source do not reach this object.
				if ( toolAppearances.HasAppearance )
					this.Appearance = (AppearanceBase)toolAppearances.Appearance.Clone();

				if ( toolAppearances.HasAppearanceOnMenu )
					this.AppearanceOnMenu = (AppearanceBase)toolAppearances.AppearanceOnMenu.Clone();

				if ( toolAppearances.HasAppearanceOnToolbar )
					this.AppearanceOnToolbar = (AppearanceBase)toolAppearances.AppearanceOnToolbar.Clone();

				if ( toolAppearances.HasHotTrackAppearance )
					this.HotTrackAppearance = (AppearanceBase)toolAppearances.HotTrackAppearance.Clone();

				if ( toolAppearances.HasHotTrackAppearanceOnMenu )
					this.HotTrackAppearanceOnMenu = (AppearanceBase)toolAppearances.HotTrackAppearanceOnMenu.Clone();

				if ( toolAppearances.HasHotTrackAppearanceOnToolbar )
					this.HotTrackAppearanceOnToolbar = (AppearanceBase)toolAppearances.HotTrackAppearanceOnToolbar.Clone();

				if ( toolAppearances.HasPressedAppearance )
					this.PressedAppearance = (AppearanceBase)toolAppearances.PressedAppearance.Clone();

				if ( toolAppearances.HasPressedAppearanceOnMenu )
					this.PressedAppearanceOnMenu = (AppearanceBase)toolAppearances.PressedAppearanceOnMenu.Clone();

				if ( toolAppearances.HasPressedAppearanceOnToolbar )
					this.PressedAppearanceOnToolbar = (AppearanceBase)toolAppearances.PressedAppearanceOnToolbar.Clone();
			}
			finally
			{
				// This runs in a finally block, so the flag is cleared even if a Clone or a setter
				// throws part way through. Otherwise every later assignment on this object would
				// stay silent.
				this.copySuspended = false;
			}
		}
		#endregion CopyFrom and AttachToolProps
	}
}
