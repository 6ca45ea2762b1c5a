#region Using directives

using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	#region SharedProps

	/// <summary>
	/// Object used to store the properties that are shared by every instance of a tool. All the instances of
	/// a tool key (the root tool in the <see cref="UltraToolbarsManager.Tools"/> collection and its instances on
	/// toolbars and menus) refer to the same <b>SharedProps</b> object.
	/// </summary>
	[ Serializable() ]
	[ TypeConverter( typeof( ExpandableObjectConverter ) ) ]
	public class SharedProps : ToolPropsBase, ISerializable, IToolsCollectionOwner
	{
		#region Member Variables

		/// <summary>
		/// The tool in the manager's Tools collection. It is never serialized; Initialize or
		/// SetRootTool attach it after the tool joins the manager.
		/// </summary>
		private ToolBase				rootTool				= null;
		private ToolsCollection			toolInstances			= null;
		private object[]				extraSharedProps		= null;

		private DefaultableBoolean		allowMultipleInstances	= DefaultableBoolean.Default;
		private string					category				= string.Empty;
		private string					customizerCaption		= string.Empty;
		private string					customizerDescription	= string.Empty;
		private bool					enabled					= true;
		private int						mergeOrder				= 0;
		private MenuMergeType			mergeType				= MenuMergeType.Default;
		private int						priority				= 0;
		private Shortcut				shortcut				= Shortcut.None;
		private Shortcut				customizedShortcut		= Shortcut.None;
		private bool					isShortcutCustomized	= false;
		private bool					showInCustomizer		= true;
		private bool					spring					= false;
		private string					toolTipText				= string.Empty;
		private bool					visible					= true;

		#endregion // Member Variables

		#region Constructor

		/// <summary>
		/// Creates a new shared properties object. The root tool is attached when the tool is added to the manager.
		/// </summary>
		internal SharedProps()
			: base()
		{
		}

		#endregion // Constructor

		#region Serialization

		/// <summary>
		/// Constructor used during deserialization. Entries missing from the stream keep their defaults.
		/// </summary>
		/// <param name="info">Serialization info.</param>
		/// <param name="context">Streaming context.</param>
		protected SharedProps( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "AllowMultipleInstances":
						this.allowMultipleInstances = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof(DefaultableBoolean), this.allowMultipleInstances );
						break;
					case "Category":
						this.category = (string)Utils.DeserializeProperty( entry, typeof(string), this.category );
						break;
					case "CustomizerCaption":
						this.customizerCaption = (string)Utils.DeserializeProperty( entry, typeof(string), this.customizerCaption );
						break;
					case "CustomizerDescription":
						this.customizerDescription = (string)Utils.DeserializeProperty( entry, typeof(string), this.customizerDescription );
						break;
					case "CustomizedShortcut":
						this.customizedShortcut = (Shortcut)Utils.DeserializeProperty( entry, typeof(Shortcut), this.customizedShortcut );
						this.isShortcutCustomized = true;
						break;
					case "Enabled":
						this.enabled = (bool)Utils.DeserializeProperty( entry, typeof(bool), this.enabled );
						break;
					case "MergeOrder":
						this.mergeOrder = (int)Utils.DeserializeProperty( entry, typeof(int), this.mergeOrder );
						break;
					case "MergeType":
						this.mergeType = (MenuMergeType)Utils.DeserializeProperty( entry, typeof(MenuMergeType), this.mergeType );
						break;
					case "Priority":
						this.priority = (int)Utils.DeserializeProperty( entry, typeof(int), this.priority );
						break;
					case "Shortcut":
						this.shortcut = (Shortcut)Utils.DeserializeProperty( entry, typeof(Shortcut), this.shortcut );
						break;
					case "ShowInCustomizer":
						this.showInCustomizer = (bool)Utils.DeserializeProperty( entry, typeof(bool), this.showInCustomizer );
						break;
					case "Spring":
						this.spring = (bool)Utils.DeserializeProperty( entry, typeof(bool), this.spring );
						break;
					case "ToolTipText":
						this.toolTipText = (string)Utils.DeserializeProperty( entry, typeof(string), this.toolTipText );
						break;
					case "Visible":
						this.visible = (bool)Utils.DeserializeProperty( entry, typeof(bool), this.visible );
						break;
				}
			}
		}

		/// <summary>
		/// Writes the base entries and then the shared entries into one flat set of names.
		/// </summary>
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData( info, context );

			if ( this.ShouldSerializeAllowMultipleInstances() )
				Utils.SerializeProperty( info, "AllowMultipleInstances", this.allowMultipleInstances );

			if ( this.ShouldSerializeCategory() )
				Utils.SerializeProperty( info, "Category", this.category );

			if ( this.ShouldSerializeCustomizerCaption() )
				Utils.SerializeProperty( info, "CustomizerCaption", this.customizerCaption );

			if ( this.ShouldSerializeCustomizerDescription() )
				Utils.SerializeProperty( info, "CustomizerDescription", this.customizerDescription );

			if ( this.isShortcutCustomized )
				Utils.SerializeProperty( info, "CustomizedShortcut", this.customizedShortcut );

			if ( this.ShouldSerializeEnabled() )
				Utils.SerializeProperty( info, "Enabled", this.enabled );

			if ( this.ShouldSerializeMergeOrder() )
				Utils.SerializeProperty( info, "MergeOrder", this.mergeOrder );

			if ( this.ShouldSerializeMergeType() )
				Utils.SerializeProperty( info, "MergeType", this.mergeType );

			if ( this.ShouldSerializePriority() )
				Utils.SerializeProperty( info, "Priority", this.priority );

			if ( this.ShouldSerializeShortcut() )
				Utils.SerializeProperty( info, "Shortcut", this.shortcut );

			if ( this.ShouldSerializeShowInCustomizer() )
				Utils.SerializeProperty( info, "ShowInCustomizer", this.showInCustomizer );

			if ( this.ShouldSerializeSpring() )
				Utils.SerializeProperty( info, "Spring", this.spring );

			if ( this.ShouldSerializeToolTipText() )
				Utils.SerializeProperty( info, "ToolTipText", this.toolTipText );

			if ( this.ShouldSerializeVisible() )
				Utils.SerializeProperty( info, "Visible", this.visible );
		}

		#endregion // Serialization

		#region Public Properties

		#region AllowMultipleInstances

		/// <summary>
		/// Determines whether more than one instance of the tool may be placed on the same toolbar or menu.
		/// </summary>
		/// <remarks>
		/// <p class="body">Unless it is set, the default of the tool type applies (every tool but the <see cref="ControlContainerTool"/> allows multiple instances).</p>
		/// </remarks>
		[ LocalizedCategory( "LC_Behavior" ) ]
		[ LocalizedDescription( "LD_SharedProps_P_AllowMultipleInstances" ) ]
		public bool AllowMultipleInstances
		{
			get
			{
				if ( DefaultableBoolean.Default != this.allowMultipleInstances )
					return DefaultableBoolean.True == this.allowMultipleInstances;

				return null == this.rootTool || this.rootTool.DefaultAllowMultipleInstances;
			}
			set
			{
				DefaultableBoolean newValue = value ? DefaultableBoolean.True : DefaultableBoolean.False;

				if ( newValue != this.allowMultipleInstances )
				{
					this.NotifyToolChanging();

					this.allowMultipleInstances = newValue;
					this.NotifyPropChange( PropertyIds.AllowMultipleInstances );
				}
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="AllowMultipleInstances"/> property should be persisted.
		/// </summary>
		/// <returns>True if the property was set.</returns>
		protected bool ShouldSerializeAllowMultipleInstances()
		{
			return DefaultableBoolean.Default != this.allowMultipleInstances;
		}

		/// <summary>
		/// Resets the <see cref="AllowMultipleInstances"/> property to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetAllowMultipleInstances()
		{
			if ( DefaultableBoolean.Default != this.allowMultipleInstances )
			{
				this.allowMultipleInstances = DefaultableBoolean.Default;
				this.NotifyPropChange( PropertyIds.AllowMultipleInstances );
			}
		}

		#endregion // AllowMultipleInstances

		#region Category

		/// <summary>
		/// Gets/sets the category under which the tool is listed in the customize dialog.
		/// </summary>
		[ LocalizedCategory( "LC_Data" ) ]
		[ LocalizedDescription( "LD_SharedProps_P_Category" ) ]
		[ Localizable( true ) ]
		public string Category
		{
			get
			{
				return this.category;
			}
			set
			{
				if ( null == value )
					value = string.Empty;

				if ( value != this.category )
				{
					this.NotifyToolChanging();

					this.category = value;
					this.NotifyPropChange( PropertyIds.Category );
				}
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="Category"/> property should be persisted.
		/// </summary>
		/// <returns>True if the category is not empty.</returns>
		protected bool ShouldSerializeCategory()
		{
			return this.category.Length > 0;
		}

		/// <summary>
		/// Resets the <see cref="Category"/> property to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetCategory()
		{
			this.Category = string.Empty;
		}

		#endregion // Category

		#region CustomizerCaption

		/// <summary>
		/// Gets/sets the text that names the tool in the customize dialog. When empty the caption, then the key, is used.
		/// </summary>
		[ LocalizedCategory( "LC_Data" ) ]
		[ LocalizedDescription( "LD_SharedProps_P_CustomizerCaption" ) ]
		[ Localizable( true ) ]
		public string CustomizerCaption
		{
			get
			{
				return this.customizerCaption;
			}
			set
			{
				if ( null == value )
					value = string.Empty;

				if ( value != this.customizerCaption )
				{
					this.NotifyToolChanging();

					this.customizerCaption = value;
					this.NotifyPropChange( PropertyIds.CustomizerCaption );
				}
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="CustomizerCaption"/> property should be persisted.
		/// </summary>
		/// <returns>True if the customizer caption is not empty.</returns>
		protected internal bool ShouldSerializeCustomizerCaption()
		{
			return this.customizerCaption.Length > 0;
		}

		/// <summary>
		/// Resets the <see cref="CustomizerCaption"/> property to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetCustomizerCaption()
		{
			this.CustomizerCaption = string.Empty;
		}

		#endregion // CustomizerCaption

		#region CustomizerDescription

		/// <summary>
		/// Gets/sets the description of the tool shown by the customize dialog.
		/// </summary>
		[ LocalizedCategory( "LC_Data" ) ]
		[ LocalizedDescription( "LD_SharedProps_P_CustomizerDescription" ) ]
		[ Localizable( true ) ]
		public string CustomizerDescription
		{
			get
			{
				return this.customizerDescription;
			}
			set
			{
				if ( null == value )
					value = string.Empty;

				if ( value != this.customizerDescription )
				{
					this.NotifyToolChanging();

					this.customizerDescription = value;
					this.NotifyPropChange( PropertyIds.CustomizerDescription );
				}
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="CustomizerDescription"/> property should be persisted.
		/// </summary>
		/// <returns>True if the description is not empty.</returns>
		protected bool ShouldSerializeCustomizerDescription()
		{
			return this.customizerDescription.Length > 0;
		}

		/// <summary>
		/// Resets the <see cref="CustomizerDescription"/> property to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetCustomizerDescription()
		{
			this.CustomizerDescription = string.Empty;
		}

		#endregion // CustomizerDescription

		#region Enabled

		/// <summary>
		/// Determines whether every instance of the tool is enabled.
		/// </summary>
		/// <remarks>
		/// <p class="body">Since the property is shared, setting it through any instance of a tool enables or disables all the instances of that tool.</p>
		/// </remarks>
		[ LocalizedCategory( "LC_Behavior" ) ]
		[ LocalizedDescription( "LD_SharedProps_P_Enabled" ) ]
		public bool Enabled
		{
			get
			{
				return this.enabled;
			}
			set
			{
				if ( value != this.enabled )
				{
					this.NotifyToolChanging();

					this.enabled = value;
					this.NotifyPropChange( PropertyIds.Enabled );
				}
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="Enabled"/> property should be persisted.
		/// </summary>
		/// <returns>True if the tool is disabled.</returns>
		protected bool ShouldSerializeEnabled()
		{
			return !this.enabled;
		}

		/// <summary>
		/// Resets the <see cref="Enabled"/> property to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetEnabled()
		{
			this.Enabled = true;
		}

		#endregion // Enabled

		#region MergeOrder

		/// <summary>
		/// Determines the position of the tool among the tools of a merged MDI menu or toolbar.
		/// </summary>
		[ LocalizedCategory( "LC_Behavior" ) ]
		[ LocalizedDescription( "LD_SharedProps_P_MergeOrder" ) ]
		public int MergeOrder
		{
			get
			{
				return this.mergeOrder;
			}
			set
			{
				if ( value != this.mergeOrder )
				{
					this.NotifyToolChanging();

					this.mergeOrder = value;
					this.NotifyPropChange( PropertyIds.MergeOrder );
				}
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="MergeOrder"/> property should be persisted.
		/// </summary>
		/// <returns>True if the merge order is not 0.</returns>
		protected bool ShouldSerializeMergeOrder()
		{
			return 0 != this.mergeOrder;
		}

		/// <summary>
		/// Resets the <see cref="MergeOrder"/> property to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetMergeOrder()
		{
			this.MergeOrder = 0;
		}

		#endregion // MergeOrder

		#region MergeType

		/// <summary>
		/// Determines how the tool is merged with the tool of the same key of a MDI child form.
		/// </summary>
		[ LocalizedCategory( "LC_Behavior" ) ]
		[ LocalizedDescription( "LD_SharedProps_P_MergeType" ) ]
		public MenuMergeType MergeType
		{
			get
			{
				return this.mergeType;
			}
			set
			{
				if ( value != this.mergeType )
				{
					this.NotifyToolChanging();

					if ( !System.Enum.IsDefined( typeof( MenuMergeType ), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( MenuMergeType ) );

					this.mergeType = value;
					this.NotifyPropChange( PropertyIds.MergeType );
				}
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="MergeType"/> property should be persisted.
		/// </summary>
		/// <returns>True if the merge type is not Default.</returns>
		protected bool ShouldSerializeMergeType()
		{
			return MenuMergeType.Default != this.mergeType;
		}

		/// <summary>
		/// Resets the <see cref="MergeType"/> property to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetMergeType()
		{
			this.MergeType = MenuMergeType.Default;
		}

		#endregion // MergeType

		#region Priority

		/// <summary>
		/// Determines which tools are dropped first when a toolbar is too short for all its tools; tools with a lower priority go first.
		/// </summary>
		[ LocalizedCategory( "LC_Behavior" ) ]
		[ LocalizedDescription( "LD_SharedProps_P_Priority" ) ]
		public int Priority
		{
			get
			{
				return this.priority;
			}
			set
			{
				if ( value != this.priority )
				{
					this.NotifyToolChanging();

					this.priority = value;
					this.NotifyPropChange( PropertyIds.Priority );
				}
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="Priority"/> property should be persisted.
		/// </summary>
		/// <returns>True if the priority is not 0.</returns>
		protected bool ShouldSerializePriority()
		{
			return 0 != this.priority;
		}

		/// <summary>
		/// Resets the <see cref="Priority"/> property to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetPriority()
		{
			this.Priority = 0;
		}

		#endregion // Priority

		#region Shortcut

		/// <summary>
		/// Gets/sets the shortcut key combination that clicks the tool.
		/// </summary>
		[ LocalizedCategory( "LC_Behavior" ) ]
		[ LocalizedDescription( "LD_SharedProps_P_Shortcut" ) ]
		public Shortcut Shortcut
		{
			get
			{
				return this.shortcut;
			}
			set
			{
				if ( value != this.shortcut )
				{
					this.NotifyToolChanging();

					if ( !System.Enum.IsDefined( typeof( Shortcut ), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( Shortcut ) );

					this.shortcut = value;
					this.NotifyPropChange( PropertyIds.Shortcut );
				}
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="Shortcut"/> property should be persisted.
		/// </summary>
		/// <returns>True if a shortcut is set.</returns>
		protected bool ShouldSerializeShortcut()
		{
			return Shortcut.None != this.shortcut;
		}

		/// <summary>
		/// Resets the <see cref="Shortcut"/> property to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetShortcut()
		{
			this.Shortcut = Shortcut.None;
		}

		#endregion // Shortcut

		#region ShowInCustomizer

		/// <summary>
		/// Determines whether the tool is listed in the customize dialog at run time.
		/// </summary>
		[ LocalizedCategory( "LC_Behavior" ) ]
		[ LocalizedDescription( "LD_SharedProps_P_ShowInCustomizer" ) ]
		public bool ShowInCustomizer
		{
			get
			{
				return this.showInCustomizer;
			}
			set
			{
				if ( value != this.showInCustomizer )
				{
					this.NotifyToolChanging();

					this.showInCustomizer = value;
					this.NotifyPropChange( PropertyIds.ShowInCustomizer );
				}
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="ShowInCustomizer"/> property should be persisted.
		/// </summary>
		/// <returns>True if the tool is hidden from the customizer.</returns>
		protected bool ShouldSerializeShowInCustomizer()
		{
			return !this.showInCustomizer;
		}

		/// <summary>
		/// Resets the <see cref="ShowInCustomizer"/> property to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetShowInCustomizer()
		{
			this.ShowInCustomizer = true;
		}

		#endregion // ShowInCustomizer

		#region Spring

		/// <summary>
		/// Determines whether the instances of the tool stretch to take the remaining space of their toolbar.
		/// </summary>
		[ LocalizedCategory( "LC_Behavior" ) ]
		[ LocalizedDescription( "LD_SharedProps_P_Spring" ) ]
		public bool Spring
		{
			get
			{
				return this.spring;
			}
			set
			{
				if ( value != this.spring )
				{
					this.NotifyToolChanging();

					this.spring = value;
					this.NotifyPropChange( PropertyIds.Spring );
				}
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="Spring"/> property should be persisted.
		/// </summary>
		/// <returns>True if the tool springs.</returns>
		protected bool ShouldSerializeSpring()
		{
			return this.spring;
		}

		/// <summary>
		/// Resets the <see cref="Spring"/> property to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetSpring()
		{
			this.Spring = false;
		}

		#endregion // Spring

		#region ToolInstances

		/// <summary>
		/// Returns the collection of the instances of the tool, on toolbars and menus, that share these properties.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public ToolsCollection ToolInstances
		{
			get
			{
				if ( null == this.toolInstances )
					this.toolInstances = new ToolsCollection( this );

				return this.toolInstances;
			}
		}

		#endregion // ToolInstances

		#region ToolTipText

		/// <summary>
		/// Gets/sets the text of the tooltip of the tool. When empty the caption, without its mnemonic, is shown.
		/// </summary>
		[ LocalizedCategory( "LC_Data" ) ]
		[ LocalizedDescription( "LD_SharedProps_P_ToolTipText" ) ]
		[ Localizable( true ) ]
		public string ToolTipText
		{
			get
			{
				return this.toolTipText;
			}
			set
			{
				if ( null == value )
					value = string.Empty;

				if ( value != this.toolTipText )
				{
					this.NotifyToolChanging();

					this.toolTipText = value;
					this.NotifyPropChange( PropertyIds.ToolTipText );
				}
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="ToolTipText"/> property should be persisted.
		/// </summary>
		/// <returns>True if the tooltip text is not empty.</returns>
		protected internal bool ShouldSerializeToolTipText()
		{
			return this.toolTipText.Length > 0;
		}

		/// <summary>
		/// Resets the <see cref="ToolTipText"/> property to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetToolTipText()
		{
			this.ToolTipText = string.Empty;
		}

		#endregion // ToolTipText

		#region Visible

		/// <summary>
		/// Determines whether the instances of the tool are displayed.
		/// </summary>
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ LocalizedDescription( "LD_SharedProps_P_Visible" ) ]
		public bool Visible
		{
			get
			{
				return this.visible;
			}
			set
			{
				if ( value != this.visible )
				{
					this.NotifyToolChanging();

					this.visible = value;
					this.NotifyPropChange( PropertyIds.Visible );
				}
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="Visible"/> property should be persisted.
		/// </summary>
		/// <returns>True if the tool is hidden.</returns>
		protected internal bool ShouldSerializeVisible()
		{
			return !this.visible;
		}

		/// <summary>
		/// Resets the <see cref="Visible"/> property to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetVisible()
		{
			this.Visible = true;
		}

		#endregion // Visible

		#endregion // Public Properties

		#region Internal Properties

		#region CustomizedShortcut

		/// <summary>
		/// The shortcut assigned by the end user in the customize dialog. It overrides <see cref="Shortcut"/> until it is cleared.
		/// </summary>
		internal Shortcut CustomizedShortcut
		{
			get
			{
				return this.customizedShortcut;
			}
			set
			{
				this.customizedShortcut = value;
				this.isShortcutCustomized = true;

				this.NotifyPropChange( PropertyIds.Shortcut );
			}
		}

		internal bool IsShortcutCustomized
		{
			get { return this.isShortcutCustomized; }
		}

		#endregion // CustomizedShortcut

		#region RootTool

		/// <summary>
		/// The tool in the manager's Tools collection that these properties belong to.
		/// </summary>
		internal ToolBase RootTool
		{
			get { return this.rootTool; }
		}

		#endregion // RootTool

		#region ShortcutString

		/// <summary>
		/// The text of the shortcut in effect, as shown in menus and tooltips, e.g. "Ctrl+S"; empty when there is none.
		/// </summary>
		internal string ShortcutString
		{
			get
			{
				Shortcut shortcutInEffect = this.isShortcutCustomized ? this.customizedShortcut : this.shortcut;

				if ( Shortcut.None == shortcutInEffect )
					return string.Empty;

				return TypeDescriptor.GetConverter( typeof( Keys ) ).ConvertToString( (Keys)shortcutInEffect );
			}
		}

		#endregion // ShortcutString

		#endregion // Internal Properties

		#region Base Class Overrides

		#region Tool

		/// <summary>
		/// Returns the root tool that the properties belong to.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		protected internal override ToolBase Tool
		{
			get { return this.rootTool; }
		}

		#endregion // Tool

		#region ToolbarsManager

		/// <summary>
		/// Returns the <see cref="UltraToolbarsManager"/> of the root tool.
		/// </summary>
		protected internal override UltraToolbarsManager ToolbarsManager
		{
			get { return null != this.rootTool ? this.rootTool.ToolbarsManager : null; }
		}

		#endregion // ToolbarsManager

		#region Initialize

		/// <summary>
		/// Attaches the properties to their root tool, e.g. after deserialization.
		/// </summary>
		/// <param name="tool">The root tool.</param>
		protected internal override void Initialize( ToolBase tool )
		{
			this.rootTool = tool;

			base.Initialize( tool );
		}

		#endregion // Initialize

		#region Reset

		/// <summary>
		/// Resets the properties to their default values.
		/// </summary>
		public override void Reset()
		{
			base.Reset();

			this.ResetAllowMultipleInstances();
			this.ResetCategory();
			this.ResetCustomizerCaption();
			this.ResetCustomizerDescription();
			this.ResetEnabled();
			this.ResetMergeOrder();
			this.ResetMergeType();
			this.ResetPriority();
			this.ResetShortcut();
			this.ResetShowInCustomizer();
			this.ResetSpring();
			this.ResetToolTipText();
			this.ResetVisible();
			this.InternalClearCustomizedShortcut();
		}

		#endregion // Reset

		#region ShouldSerialize

		/// <summary>
		/// Returns whether any property has a non-default value.
		/// </summary>
		/// <returns>True if any property has been changed.</returns>
		protected internal override bool ShouldSerialize()
		{
			return base.ShouldSerialize()						||
				this.ShouldSerializeAllowMultipleInstances()	||
				this.ShouldSerializeCategory()					||
				this.ShouldSerializeCustomizerCaption()			||
				this.ShouldSerializeCustomizerDescription()		||
				this.isShortcutCustomized						||
				this.ShouldSerializeEnabled()					||
				this.ShouldSerializeMergeOrder()				||
				this.ShouldSerializeMergeType()					||
				this.ShouldSerializePriority()					||
				this.ShouldSerializeShortcut()					||
				this.ShouldSerializeShowInCustomizer()			||
				this.ShouldSerializeSpring()					||
				this.ShouldSerializeToolTipText()				||
				this.ShouldSerializeVisible();
		}

		#endregion // ShouldSerialize

		#endregion // Base Class Overrides

		#region Internal Methods

		/// <summary>
		/// Adds the tool to <see cref="ToolInstances"/> unless it is already there.
		/// </summary>
		internal void AddToolInstance( ToolBase tool )
		{
			if ( this.ToolInstances.IndexOf( tool ) < 0 )
				this.ToolInstances.AddHelper( tool, false, -1 );
		}

		/// <summary>
		/// Returns a copy of the properties for the given tool. The instances and the extra shared props of
		/// the tool types are not copied; each tool type copies its own in InitializeFrom.
		/// </summary>
		internal SharedProps Clone( ToolBase tool )
		{
			SharedProps clone = new SharedProps();

			clone.CopyFrom( this );

			clone.allowMultipleInstances	= this.allowMultipleInstances;
			clone.category					= this.category;
			clone.customizerCaption			= this.customizerCaption;
			clone.customizerDescription		= this.customizerDescription;
			clone.enabled					= this.enabled;
			clone.mergeOrder				= this.mergeOrder;
			clone.mergeType					= this.mergeType;
			clone.priority					= this.priority;
			clone.shortcut					= this.shortcut;
			clone.customizedShortcut		= this.customizedShortcut;
			clone.isShortcutCustomized		= this.isShortcutCustomized;
			clone.showInCustomizer			= this.showInCustomizer;
			clone.spring					= this.spring;
			clone.toolTipText				= this.toolTipText;
			clone.visible					= this.visible;

			clone.SubObjectPropChanged += tool.GetSubObjectPropChangeHandler();

			return clone;
		}

		/// <summary>
		/// Returns the extra shared object that a tool type keeps in the given slot, or null.
		/// </summary>
		internal object GetExtraSharedProps( int index, int count )
		{
			this.EnsureExtraSharedProps( count );

			return index < this.extraSharedProps.Length ? this.extraSharedProps[ index ] : null;
		}

		/// <summary>
		/// Stores the extra shared object of a tool type in the given slot, so that every instance reads the same object.
		/// </summary>
		internal void SetExtraSharedProps( object extraSharedProps, int index, int count )
		{
			this.EnsureExtraSharedProps( Math.Max( count, index + 1 ) );

			this.extraSharedProps[ index ] = extraSharedProps;
		}

		/// <summary>
		/// Drops the customized shortcut so that <see cref="Shortcut"/> applies again.
		/// </summary>
		internal void InternalClearCustomizedShortcut()
		{
			if ( this.isShortcutCustomized )
			{
				this.isShortcutCustomized = false;
				this.customizedShortcut = Shortcut.None;

				this.NotifyPropChange( PropertyIds.Shortcut );
			}
		}

		/// <summary>
		/// Makes the given tool the one the properties act for. Used by the special tools (e.g. the quick
		/// customize tool) that are never added to the manager's Tools collection.
		/// </summary>
		internal void ResetMiscAgent( ToolBase tool )
		{
			this.rootTool = tool;
		}

		/// <summary>
		/// Pins the value of <see cref="AllowMultipleInstances"/> without raising a change notification.
		/// </summary>
		internal void SetAllowMultipleInstances( bool allow )
		{
			this.allowMultipleInstances = allow ? DefaultableBoolean.True : DefaultableBoolean.False;
		}

		/// <summary>
		/// Attaches the properties to the tool of the manager's Tools collection.
		/// </summary>
		internal void SetRootTool( ToolBase tool )
		{
			this.rootTool = tool;
		}

		private void EnsureExtraSharedProps( int count )
		{
			if ( null == this.extraSharedProps )
			{
				this.extraSharedProps = new object[ count ];
			}
			else if ( this.extraSharedProps.Length < count )
			{
				object[] larger = new object[ count ];
				this.extraSharedProps.CopyTo( larger, 0 );
				this.extraSharedProps = larger;
			}
		}

		#endregion // Internal Methods

		#region IToolsCollectionOwner Members

		// The instances collection allows duplicate keys, since every instance has the key of the
		// root tool, and it holds the instances themselves rather than clones.

		UltraToolbarsManager IToolsCollectionOwner.ToolbarsManager
		{
			get { return this.ToolbarsManager; }
		}

		object IToolsCollectionOwner.Object
		{
			get { return this; }
		}

		bool IToolsCollectionOwner.IsReadOnly( ToolsCollectionBase tools )
		{
			return false;
		}

		bool IToolsCollectionOwner.CanRemoveTools( ToolsCollectionBase tools )
		{
			return true;
		}

		bool IToolsCollectionOwner.CanReorderTools( ToolsCollectionBase tools )
		{
			return false;
		}

		bool IToolsCollectionOwner.CanCloneTools( ToolsCollectionBase tools )
		{
			return false;
		}

		void IToolsCollectionOwner.OnToolAdded( ToolBase tool, ToolsCollectionBase tools )
		{
		}

		void IToolsCollectionOwner.OnToolRemoved( ToolBase tool, ToolsCollectionBase tools )
		{
		}

		bool IToolsCollectionOwner.CanCreateTool( Type toolType, ToolsCollectionBase tools )
		{
			return toolType.IsSubclassOf( typeof( ToolBase ) );
		}

		#endregion // IToolsCollectionOwner Members
	}

	#endregion // SharedProps
}
