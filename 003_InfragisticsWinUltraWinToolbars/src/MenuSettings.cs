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
	/// Specifies the settings of a menu: those of a <see cref="PopupMenuTool"/>, or the defaults of
	/// every menu in the <see cref="UltraToolbarsManager.MenuSettings"/>.
	/// </summary>
	/// <remarks>
	/// <p class="body">Only properties that differ from their default are serialized.</p>
	/// </remarks>
	[ TypeConverter(typeof(ExpandableObjectConverter)) ]
	[ Serializable() ]
	public class MenuSettings : SettingsBase, ISerializable
	{
		#region Private members

		private AppearanceHolder sideStripAppearance = null;
		private DefaultableBoolean isSideStripVisible = DefaultableBoolean.Default;
		private string sideStripText = null;
		/// <summary>
		/// -1 marks the width as unset.
		/// </summary>
		private int sideStripWidth = -1;
		private PopupStyle popupStyle = PopupStyle.Default;

		#endregion  //Private Members

		#region Constructors

		/// <summary>
		/// Creates the settings of the specified owner (the manager or a menu tool).
		/// </summary>
		internal MenuSettings( object owner ) : base( owner )
		{
		}

		/// <summary>
		/// ISerializable constructor
		/// </summary>
		protected MenuSettings( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "SideStripAppearance":
						this.sideStripAppearance = (AppearanceHolder)Utils.DeserializeProperty( entry, typeof(AppearanceHolder), null );
						break;
					case "IsSideStripVisible":
						this.isSideStripVisible = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof(DefaultableBoolean), this.isSideStripVisible );
						break;
					case "SideStripText":
						this.sideStripText = (string)Utils.DeserializeProperty( entry, typeof(string), this.sideStripText );
						break;
					case "SideStripWidth":
						this.sideStripWidth = (int)Utils.DeserializeProperty( entry, typeof(int), this.sideStripWidth );
						break;
					case "PopupStyle":
						this.popupStyle = (PopupStyle)Utils.DeserializeProperty( entry, typeof(PopupStyle), this.popupStyle );
						break;
					case "Tag":
						this.DeserializeTag( entry );
						break;
				}
			}
		}

		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData( info, context );

			if ( this.ShouldSerializeSideStripAppearance() )
				Utils.SerializeProperty( info, "SideStripAppearance", this.sideStripAppearance );
			if ( this.ShouldSerializeIsSideStripVisible() )
				Utils.SerializeProperty( info, "IsSideStripVisible", this.isSideStripVisible );
			if ( this.ShouldSerializeSideStripText() )
				Utils.SerializeProperty( info, "SideStripText", this.sideStripText );
			if ( this.ShouldSerializeSideStripWidth() )
				Utils.SerializeProperty( info, "SideStripWidth", this.sideStripWidth );
			if ( this.ShouldSerializePopupStyle() )
				Utils.SerializeProperty( info, "PopupStyle", this.popupStyle );
		}

		#endregion Constructors

		#region IsSideStripVisible

		/// <summary>
		/// Determines whether the menu shows a strip along its side.
		/// </summary>
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_MenuSettings_P_IsSideStripVisible") ]
		public DefaultableBoolean IsSideStripVisible
		{
			get { return this.isSideStripVisible; }
			set
			{
				if ( value != this.isSideStripVisible )
				{
					this.VerifyNotSharedSettings();
					this.isSideStripVisible = value;
					this.NotifyPropChange( PropertyIds.IsSideStripVisible );
				}
			}
		}

		/// <summary>
		/// Determines whether to persist the value of the <see cref="IsSideStripVisible"/> property.
		/// </summary>
		protected bool ShouldSerializeIsSideStripVisible()
		{
			return DefaultableBoolean.Default != this.isSideStripVisible;
		}

		/// <summary>
		/// Resets the <see cref="IsSideStripVisible"/> property to its default.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public void ResetIsSideStripVisible() { this.IsSideStripVisible = DefaultableBoolean.Default; }

		#endregion IsSideStripVisible

		#region SideStripText

		/// <summary>
		/// The text shown in the side strip.
		/// </summary>
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_MenuSettings_P_SideStripText") ]
		public string SideStripText
		{
			get { return this.sideStripText; }
			set
			{
				if ( value != this.sideStripText )
				{
					this.VerifyNotSharedSettings();
					this.sideStripText = value;
					this.NotifyPropChange( PropertyIds.SideStripText );
				}
			}
		}

		/// <summary>
		/// Determines whether to persist the value of the <see cref="SideStripText"/> property.
		/// </summary>
		protected bool ShouldSerializeSideStripText()
		{
			return null != this.sideStripText;
		}

		/// <summary>
		/// Resets the <see cref="SideStripText"/> property to its default.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public void ResetSideStripText() { this.SideStripText = null; }

		#endregion SideStripText

		#region SideStripWidth

		/// <summary>
		/// The width of the side strip, in pixels. -1 uses the default width.
		/// </summary>
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_MenuSettings_P_SideStripWidth") ]
		public int SideStripWidth
		{
			get { return this.sideStripWidth; }
			set
			{
				if ( value != this.sideStripWidth )
				{
					if ( value < -1 )
						throw new ArgumentOutOfRangeException( "value" );

					this.VerifyNotSharedSettings();
					this.sideStripWidth = value;
					this.NotifyPropChange( PropertyIds.SideStripWidth );
				}
			}
		}

		/// <summary>
		/// Determines whether to persist the value of the <see cref="SideStripWidth"/> property.
		/// </summary>
		protected bool ShouldSerializeSideStripWidth()
		{
			return -1 != this.sideStripWidth;
		}

		/// <summary>
		/// Resets the <see cref="SideStripWidth"/> property to its default.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public void ResetSideStripWidth() { this.SideStripWidth = -1; }

		#endregion SideStripWidth

		#region PopupStyle

		/// <summary>
		/// Determines whether the popup shows its tools as a menu or as a toolbar.
		/// </summary>
		[ LocalizedCategory("LC_Behavior") ]
		[ LocalizedDescription("LD_MenuSettings_P_PopupStyle") ]
		public PopupStyle PopupStyle
		{
			get { return this.popupStyle; }
			set
			{
				if ( value != this.popupStyle )
				{
					if ( !Enum.IsDefined( typeof(PopupStyle), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof(PopupStyle) );

					this.VerifyNotSharedSettings();
					this.popupStyle = value;
					this.NotifyPropChange( PropertyIds.PopupStyle );
				}
			}
		}

		/// <summary>
		/// Determines whether to persist the value of the <see cref="PopupStyle"/> property.
		/// </summary>
		protected bool ShouldSerializePopupStyle()
		{
			return PopupStyle.Default != this.popupStyle;
		}

		/// <summary>
		/// Resets the <see cref="PopupStyle"/> property to its default.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public void ResetPopupStyle() { this.PopupStyle = PopupStyle.Default; }

		#endregion PopupStyle

		#region SideStripAppearance

		/// <summary>
		/// The appearance of the side strip.
		/// </summary>
		[ LocalizedCategory("LC_Appearance") ]
		[ LocalizedDescription("LD_MenuSettings_P_SideStripAppearance") ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		public AppearanceBase SideStripAppearance
		{
			get { return this.GetAppearance( ref this.sideStripAppearance ); }
			set { this.SetAppearance( ref this.sideStripAppearance, value, PropertyIds.SideStripAppearance ); }
		}

		/// <summary>
		/// Returns true if the <see cref="SideStripAppearance"/> has been set.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool HasSideStripAppearance
		{
			get { return null != this.sideStripAppearance && this.sideStripAppearance.HasAppearance; }
		}

		/// <summary>
		/// Determines whether to persist the value of the <see cref="SideStripAppearance"/> property.
		/// </summary>
		protected bool ShouldSerializeSideStripAppearance()
		{
			return this.HasSideStripAppearance && this.sideStripAppearance.ShouldSerialize();
		}

		/// <summary>
		/// Resets the <see cref="SideStripAppearance"/> to its initial state.
		/// </summary>
		[ EditorBrowsable(EditorBrowsableState.Never) ]
		public void ResetSideStripAppearance()
		{
			this.ResetAppearance( this.sideStripAppearance, PropertyIds.SideStripAppearance );
		}

		#endregion SideStripAppearance

		#region Base Class Overrides

		/// <summary>
		/// Resets all properties to their defaults.
		/// </summary>
		public override void Reset()
		{
			base.Reset();

			this.ResetIsSideStripVisible();
			this.ResetPopupStyle();
			this.ResetSideStripAppearance();
			this.ResetSideStripText();
			this.ResetSideStripWidth();
		}

		/// <summary>
		/// Passes a change of the side strip appearance up under its property id.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
		{
			if ( this.HasSideStripAppearance && this.sideStripAppearance.RootAppearance == propChange.Source )
			{
				this.NotifyPropChange( PropertyIds.SideStripAppearance, propChange );
				return;
			}

			base.OnSubObjectPropChanged( propChange );
		}

		/// <summary>
		/// Performs initialization on the specified owner of the object.
		/// </summary>
		/// <param name="owner">The owner of the settings.</param>
		protected internal override void Initialize( object owner )
		{
			base.Initialize( owner );

			if ( null != this.ToolbarsManager && null != this.sideStripAppearance )
			{
				this.sideStripAppearance.Collection = this.ToolbarsManager.Appearances;
				this.sideStripAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			}
		}

		/// <summary>
		/// Returns true if any of the properties should be serialized.
		/// </summary>
		protected internal override bool ShouldSerialize()
		{
			return base.ShouldSerialize()					||
				this.ShouldSerializeIsSideStripVisible()	||
				this.ShouldSerializePopupStyle()			||
				this.ShouldSerializeSideStripAppearance()	||
				this.ShouldSerializeSideStripText()			||
				this.ShouldSerializeSideStripWidth();
		}

		#endregion Base Class Overrides
	}
}
