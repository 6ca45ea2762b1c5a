namespace Infragistics.Win.UltraWinToolbars
{
	#region Using Directives
	using System;
	using System.ComponentModel;
	using System.Runtime.Serialization;

	using Infragistics.Win;
	using Infragistics.Shared;
	using Infragistics.Shared.Serialization;

	#endregion  //Using Directives

	/// <summary>
	/// Base class of the settings objects (<see cref="ToolbarSettings"/> and <see cref="MenuSettings"/>):
	/// the appearances and the display style that toolbars and menus have in common.
	/// </summary>
	/// <remarks>
	/// <p class="body">Only the properties that differ from their default are serialized; a derived class
	/// calls <see cref="GetObjectData"/> first and adds its own entries.</p>
	/// </remarks>
	[ TypeConverter(typeof(ExpandableObjectConverter)) ]
	[ Serializable() ]
	public abstract class SettingsBase : SubObjectBase
	{
		#region Private members

		private object owner = null;

		private AppearanceHolder appearance = null;
		private AppearanceHolder editAppearance = null;
		private AppearanceHolder hotTrackAppearance = null;
		private AppearanceHolder pressedAppearance = null;
		private AppearanceHolder toolAppearance = null;
		private ToolDisplayStyle toolDisplayStyle = ToolDisplayStyle.Default;

		#endregion  //Private Members

		#region Constructors

		/// <summary>
		/// Creates a settings object for the specified owner (the manager, a toolbar or a menu tool).
		/// </summary>
		internal SettingsBase( object owner )
		{
			this.owner = owner;
		}

		/// <summary>
		/// ISerializable constructor: restores the entries written by <see cref="GetObjectData"/>.
		/// </summary>
		protected SettingsBase( SerializationInfo info, StreamingContext context )
		{
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "Appearance":
						this.appearance = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof(AppearanceHolder), null );
						break;
					case "EditAppearance":
						this.editAppearance = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof(AppearanceHolder), null );
						break;
					case "HotTrackAppearance":
						this.hotTrackAppearance = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof(AppearanceHolder), null );
						break;
					case "PressedAppearance":
						this.pressedAppearance = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof(AppearanceHolder), null );
						break;
					case "ToolAppearance":
						this.toolAppearance = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof(AppearanceHolder), null );
						break;
					case "ToolDisplayStyle":
						this.toolDisplayStyle = (ToolDisplayStyle)Utils.DeserializeProperty( entry, typeof(ToolDisplayStyle), this.toolDisplayStyle );
						break;
				}
			}
		}

		#endregion Constructors

		#region Serialization

		/// <summary>
		/// Writes the common properties that differ from their default, and the tag.
		/// </summary>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
		protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			info.AssemblyName = "Infragistics.Win.UltraWinToolbars";

			if ( this.ShouldSerializeAppearance() )
				Utils.SerializeProperty( info, "Appearance", this.appearance );
			if ( this.ShouldSerializeEditAppearance() )
				Utils.SerializeProperty( info, "EditAppearance", this.editAppearance );
			if ( this.ShouldSerializeHotTrackAppearance() )
				Utils.SerializeProperty( info, "HotTrackAppearance", this.hotTrackAppearance );
			if ( this.ShouldSerializePressedAppearance() )
				Utils.SerializeProperty( info, "PressedAppearance", this.pressedAppearance );
			if ( this.ShouldSerializeToolAppearance() )
				Utils.SerializeProperty( info, "ToolAppearance", this.toolAppearance );
			if ( this.ShouldSerializeToolDisplayStyle() )
				Utils.SerializeProperty( info, "ToolDisplayStyle", this.toolDisplayStyle );

			this.SerializeTag( info );
		}

		#endregion Serialization

		#region Appearances

		/// <summary>
		/// The default appearance of the toolbar or menu.
		/// </summary>
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_SettingsBase_P_Appearance") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		public AppearanceBase Appearance
		{
			get { return this.GetAppearance( ref this.appearance ); }
			set { this.SetAppearance( ref this.appearance, value, PropertyIds.Appearance ); }
		}

		/// <summary>
		/// Returns true if the <see cref="Appearance"/> has been set.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasAppearance
		{
			get { return null != this.appearance && this.appearance.HasAppearance; }
		}

		/// <summary>
		/// Determines whether to persist the value of the <see cref="Appearance"/> property.
		/// </summary>
		protected bool ShouldSerializeAppearance()
		{
			return this.HasAppearance && this.appearance.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="Appearance"/> to its initial state.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public void ResetAppearance()
		{
			this.ResetAppearance( this.appearance, PropertyIds.Appearance );
		}

		/// <summary>
		/// The appearance of the edit portion of the text box and combo box tools.
		/// </summary>
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_SettingsBase_P_EditAppearance") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		public AppearanceBase EditAppearance
		{
			get { return this.GetAppearance( ref this.editAppearance ); }
			set { this.SetAppearance( ref this.editAppearance, value, PropertyIds.EditAppearance ); }
		}

		/// <summary>
		/// Returns true if the <see cref="EditAppearance"/> has been set.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasEditAppearance
		{
			get { return null != this.editAppearance && this.editAppearance.HasAppearance; }
		}

		/// <summary>
		/// Determines whether to persist the value of the <see cref="EditAppearance"/> property.
		/// </summary>
		protected bool ShouldSerializeEditAppearance()
		{
			return this.HasEditAppearance && this.editAppearance.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="EditAppearance"/> to its initial state.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public void ResetEditAppearance()
		{
			this.ResetAppearance( this.editAppearance, PropertyIds.EditAppearance );
		}

		/// <summary>
		/// The appearance of a tool under the mouse.
		/// </summary>
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_SettingsBase_P_HotTrackAppearance") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		public AppearanceBase HotTrackAppearance
		{
			get { return this.GetAppearance( ref this.hotTrackAppearance ); }
			set { this.SetAppearance( ref this.hotTrackAppearance, value, PropertyIds.HotTrackAppearance ); }
		}

		/// <summary>
		/// Returns true if the <see cref="HotTrackAppearance"/> has been set.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasHotTrackAppearance
		{
			get { return null != this.hotTrackAppearance && this.hotTrackAppearance.HasAppearance; }
		}

		/// <summary>
		/// Determines whether to persist the value of the <see cref="HotTrackAppearance"/> property.
		/// </summary>
		protected bool ShouldSerializeHotTrackAppearance()
		{
			return this.HasHotTrackAppearance && this.hotTrackAppearance.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="HotTrackAppearance"/> to its initial state.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public void ResetHotTrackAppearance()
		{
			this.ResetAppearance( this.hotTrackAppearance, PropertyIds.HotTrackAppearance );
		}

		/// <summary>
		/// The appearance of a pressed tool.
		/// </summary>
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_SettingsBase_P_PressedAppearance") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		public AppearanceBase PressedAppearance
		{
			get { return this.GetAppearance( ref this.pressedAppearance ); }
			set { this.SetAppearance( ref this.pressedAppearance, value, PropertyIds.PressedAppearance ); }
		}

		/// <summary>
		/// Returns true if the <see cref="PressedAppearance"/> has been set.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasPressedAppearance
		{
			get { return null != this.pressedAppearance && this.pressedAppearance.HasAppearance; }
		}

		/// <summary>
		/// Determines whether to persist the value of the <see cref="PressedAppearance"/> property.
		/// </summary>
		protected bool ShouldSerializePressedAppearance()
		{
			return this.HasPressedAppearance && this.pressedAppearance.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="PressedAppearance"/> to its initial state.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public void ResetPressedAppearance()
		{
			this.ResetAppearance( this.pressedAppearance, PropertyIds.PressedAppearance );
		}

		/// <summary>
		/// The default appearance of the tools of the toolbar or menu.
		/// </summary>
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_SettingsBase_P_ToolAppearance") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		public AppearanceBase ToolAppearance
		{
			get { return this.GetAppearance( ref this.toolAppearance ); }
			set { this.SetAppearance( ref this.toolAppearance, value, PropertyIds.ToolAppearance ); }
		}

		/// <summary>
		/// Returns true if the <see cref="ToolAppearance"/> has been set.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasToolAppearance
		{
			get { return null != this.toolAppearance && this.toolAppearance.HasAppearance; }
		}

		/// <summary>
		/// Determines whether to persist the value of the <see cref="ToolAppearance"/> property.
		/// </summary>
		protected bool ShouldSerializeToolAppearance()
		{
			return this.HasToolAppearance && this.toolAppearance.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="ToolAppearance"/> to its initial state.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public void ResetToolAppearance()
		{
			this.ResetAppearance( this.toolAppearance, PropertyIds.ToolAppearance );
		}

		#endregion Appearances

		#region ToolDisplayStyle

		/// <summary>
		/// Determines whether the tools of the toolbar or menu show their image, their text or both.
		/// </summary>
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_SettingsBase_P_ToolDisplayStyle") ]
		public ToolDisplayStyle ToolDisplayStyle
		{
			get { return this.toolDisplayStyle; }
			set
			{
				if ( value != this.toolDisplayStyle )
				{
					if ( !Enum.IsDefined( typeof(ToolDisplayStyle), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof(ToolDisplayStyle) );

					this.VerifyNotSharedSettings();

					this.toolDisplayStyle = value;

					this.NotifyPropChange( PropertyIds.ToolDisplayStyle );
				}
			}
		}

		/// <summary>
		/// Determines whether to persist the value of the <see cref="ToolDisplayStyle"/> property.
		/// </summary>
		protected bool ShouldSerializeToolDisplayStyle()
		{
			return ToolDisplayStyle.Default != this.toolDisplayStyle;
		}

		/// <summary>
		/// Resets the <see cref="ToolDisplayStyle"/> property to its default.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public void ResetToolDisplayStyle() { this.ToolDisplayStyle = ToolDisplayStyle.Default; }

		#endregion ToolDisplayStyle

		#region Public Methods

		/// <summary>
		/// Resets all properties to their defaults.
		/// </summary>
		public virtual void Reset()
		{
			this.ResetAppearance();
			this.ResetEditAppearance();
			this.ResetHotTrackAppearance();
			this.ResetPressedAppearance();
			this.ResetToolAppearance();
			this.ResetToolDisplayStyle();
		}

		#endregion Public Methods

		#region Internal / Protected

		/// <summary>
		/// Returns the object that owns the settings: the manager, a toolbar or a menu tool.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		protected internal object Owner
		{
			get { return this.owner; }
		}

		/// <summary>
		/// Returns the manager of the owner, or null when the owner is not yet in a manager.
		/// </summary>
		protected internal UltraToolbarsManager ToolbarsManager
		{
			get
			{
				if ( this.owner is UltraToolbarsManager )
					return (UltraToolbarsManager)this.owner;

				if ( this.owner is UltraToolbar )
					return ((UltraToolbar)this.owner).ToolbarsManager;

				if ( this.owner is ToolBase )
					return ((ToolBase)this.owner).ToolbarsManager;

				return null;
			}
		}

		/// <summary>
		/// Performs initialization on the specified owner of the object: restored appearance holders
		/// get the manager's appearances collection and forward their changes.
		/// </summary>
		/// <param name="owner">The owner of the settings.</param>
		protected internal virtual void Initialize( object owner )
		{
			this.owner = owner;

			UltraToolbarsManager manager = this.ToolbarsManager;

			if ( null == manager )
				return;

			foreach ( AppearanceHolder holder in new AppearanceHolder[] { this.appearance, this.editAppearance, this.hotTrackAppearance, this.pressedAppearance, this.toolAppearance } )
			{
				if ( null != holder )
				{
					holder.Collection = manager.Appearances;
					holder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
				}
			}
		}

		/// <summary>
		/// Returns true if any of the properties should be serialized.
		/// </summary>
		protected internal virtual bool ShouldSerialize()
		{
			return this.ShouldSerializeTag()				||
				this.ShouldSerializeAppearance()			||
				this.ShouldSerializeEditAppearance()		||
				this.ShouldSerializeHotTrackAppearance()	||
				this.ShouldSerializePressedAppearance()	||
				this.ShouldSerializeToolAppearance()		||
				this.ShouldSerializeToolDisplayStyle();
		}

		/// <summary>
		/// Passes a change of one of the appearances up under its property id.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			if ( this.HasAppearance && this.appearance.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.Appearance, propChange );
			else if ( this.HasEditAppearance && this.editAppearance.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.EditAppearance, propChange );
			else if ( this.HasHotTrackAppearance && this.hotTrackAppearance.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.HotTrackAppearance, propChange );
			else if ( this.HasPressedAppearance && this.pressedAppearance.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.PressedAppearance, propChange );
			else if ( this.HasToolAppearance && this.toolAppearance.RootAppearance == propChange.Source )
				this.NotifyPropChange( PropertyIds.ToolAppearance, propChange );
			else
				base.OnSubObjectPropChanged( propChange );
		}

		/// <summary>
		/// Refuses the change when the settings belong to an inherited toolbar at design time.
		/// </summary>
		protected void VerifyNotSharedSettings()
		{
			if ( this.owner is UltraToolbar )
				((UltraToolbar)this.owner).EnsureModifiable();
		}

		#endregion Internal / Protected

		#region Appearance helpers

		internal AppearanceBase GetAppearance( ref AppearanceHolder holder )
		{
			if ( null == holder )
			{
				holder = new AppearanceHolder();
				holder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if ( null != this.ToolbarsManager )
				holder.Collection = this.ToolbarsManager.Appearances;

			return holder.Appearance;
		}

		internal void SetAppearance( ref AppearanceHolder holder, AppearanceBase value, PropertyIds propId )
		{
			if ( null != holder && holder.HasAppearance && value == holder.Appearance )
				return;

			this.VerifyNotSharedSettings();

			if ( null == holder )
			{
				holder = new AppearanceHolder();
				holder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}

			if ( null != this.ToolbarsManager )
				holder.Collection = this.ToolbarsManager.Appearances;

			holder.Appearance = value;

			this.NotifyPropChange( propId );
		}

		internal void ResetAppearance( AppearanceHolder holder, PropertyIds propId )
		{
			if ( null != holder && holder.HasAppearance )
			{
				holder.Reset();
				this.NotifyPropChange( propId );
			}
		}

		#endregion Appearance helpers
	}
}
