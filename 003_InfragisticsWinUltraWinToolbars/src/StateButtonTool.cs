using System;
using System.ComponentModel;
using System.Runtime.Serialization;

using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	#region StateButtonTool Class

	/// <summary>
	/// A button tool that keeps a checked state. Clicking the tool toggles the state; within an
	/// <see cref="OptionSet"/> only one tool of the set is checked at a time.
	/// </summary>
	[Serializable]
	public class StateButtonTool : ButtonTool, ISerializable
	{
		#region Private Members

		// Values read by the deserialization constructor; Initialize moves them into the shared
		// slot once the tool has joined its collection.
		private StateButtonSharedProps serializedProps = null;

		#endregion // Private Members

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="StateButtonTool"/> class.
		/// </summary>
		/// <param name="key">The value to be associated with the Key property and used to index a tool within a collection.</param>
		public StateButtonTool( string key ) : base( key )
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="StateButtonTool"/> class during deserialization.
		/// </summary>
		/// <param name="info">Serialization info.</param>
		/// <param name="context">Streaming context.</param>
		protected StateButtonTool( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "Checked":
						this.SerializedProps.isChecked = (bool)Utils.DeserializeProperty( entry, typeof(bool), false );
						break;
					case "MenuDisplayStyle":
						this.SerializedProps.menuDisplayStyle = (StateButtonMenuDisplayStyle)Utils.DeserializeProperty( entry, typeof(StateButtonMenuDisplayStyle), StateButtonMenuDisplayStyle.DisplayToolImage );
						break;
					case "OptionSetKey":
						this.SerializedProps.optionSetKey = (string)Utils.DeserializeProperty( entry, typeof(string), string.Empty );
						break;
				}
			}
		}

		/// <summary>
		/// Forwards to the inherited GetObjectData.
		/// </summary>
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.GetObjectData( info, context );
		}

		#endregion // Constructors

		#region Public Properties

		#region Checked

		/// <summary>
		/// Determines whether the tool is checked. The state is shared by every instance of the tool.
		/// </summary>
		[ LocalizedCategory( "LC_Behavior" ) ]
		[ LocalizedDescription( "LD_StateButtonTool_P_Checked" ) ]
		public bool Checked
		{
			get
			{
				return this.ExtraSharedProps.isChecked;
			}
			set
			{
				if ( value != this.ExtraSharedProps.isChecked )
				{
					this.ExtraSharedProps.isChecked = value;

					// The change is reported by the tool of the manager's Tools collection, which
					// is the one an OptionSet lists, so the set can uncheck its other tools.
					StateButtonTool notifyingTool = this.SharedProps.RootTool as StateButtonTool;
					if ( null == notifyingTool )
						notifyingTool = this;

					notifyingTool.NotifyPropertyChanged( PropertyIds.Checked );

					if ( null != this.ToolbarsManager )
						this.DirtyUIElement();
				}
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="Checked"/> property should be persisted.
		/// </summary>
		/// <returns>True for a checked root tool.</returns>
		protected bool ShouldSerializeChecked()
		{
			return this.IsRootTool && this.Checked;
		}

		/// <summary>
		/// Resets the <see cref="Checked"/> property to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetChecked()
		{
			this.Checked = false;
		}

		#endregion // Checked

		#region MenuDisplayStyle

		/// <summary>
		/// Determines how the checked state is shown when the tool is on a menu: by the tool image or by a checkmark.
		/// </summary>
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ LocalizedDescription( "LD_StateButtonTool_P_MenuDisplayStyle" ) ]
		public StateButtonMenuDisplayStyle MenuDisplayStyle
		{
			get
			{
				return this.ExtraSharedProps.menuDisplayStyle;
			}
			set
			{
				if ( value != this.ExtraSharedProps.menuDisplayStyle )
				{
					this.ValidateKeyChange();

					if ( !Enum.IsDefined( typeof( StateButtonMenuDisplayStyle ), value ) )
						throw new InvalidEnumArgumentException( "value", (int)value, typeof( StateButtonMenuDisplayStyle ) );

					this.ExtraSharedProps.menuDisplayStyle = value;
					this.NotifyPropertyChanged( PropertyIds.MenuDisplayStyle );
				}
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="MenuDisplayStyle"/> property should be persisted.
		/// </summary>
		/// <returns>True for a root tool whose style is not DisplayToolImage.</returns>
		protected bool ShouldSerializeMenuDisplayStyle()
		{
			return this.IsRootTool && StateButtonMenuDisplayStyle.DisplayToolImage != this.MenuDisplayStyle;
		}

		/// <summary>
		/// Resets the <see cref="MenuDisplayStyle"/> property to its default state.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		public void ResetMenuDisplayStyle()
		{
			this.MenuDisplayStyle = StateButtonMenuDisplayStyle.DisplayToolImage;
		}

		#endregion // MenuDisplayStyle

		#endregion // Public Properties

		#region Internal Properties

		/// <summary>
		/// Sets the checked state without a change notification. An OptionSet uses it to uncheck its other tools.
		/// </summary>
		internal bool CheckedInternal
		{
			set { this.ExtraSharedProps.isChecked = value; }
		}

		/// <summary>
		/// The key of the <see cref="OptionSet"/> the tool belongs to, or an empty string.
		/// </summary>
		internal string OptionSetKey
		{
			get { return this.ExtraSharedProps.optionSetKey; }
			set { this.ExtraSharedProps.optionSetKey = null == value ? string.Empty : value; }
		}

		#endregion // Internal Properties

		#region Base Class Overrides

		/// <summary>
		/// Returns a clone of this tool.
		/// </summary>
		/// <param name="cloneNewInstance">True to create a new instance sharing the shared properties of this tool.</param>
		/// <returns>A new tool.</returns>
		protected internal override ToolBase Clone( bool cloneNewInstance )
		{
			StateButtonTool tool = new StateButtonTool( this.Key );
			tool.InitializeFrom( this, cloneNewInstance );

			return tool;
		}

		/// <summary>
		/// Writes the state of the tool into the serialization info.
		/// </summary>
		protected override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			base.GetObjectData( info, context );

			if ( this.ShouldSerializeChecked() )
				Utils.SerializeProperty( info, "Checked", this.Checked );

			if ( this.ShouldSerializeMenuDisplayStyle() )
				Utils.SerializeProperty( info, "MenuDisplayStyle", this.MenuDisplayStyle );

			if ( this.IsRootTool && this.OptionSetKey.Length > 0 )
				Utils.SerializeProperty( info, "OptionSetKey", this.OptionSetKey );
		}

		/// <summary>
		/// Moves the deserialized values into the shared slot once the tool is in its collection.
		/// </summary>
		/// <param name="parentCollection">The collection that contains the tool.</param>
		protected internal override void Initialize( ToolsCollectionBase parentCollection )
		{
			base.Initialize( parentCollection );

			if ( null != this.serializedProps )
			{
				this.ExtraSharedProps.isChecked			= this.serializedProps.isChecked;
				this.ExtraSharedProps.menuDisplayStyle	= this.serializedProps.menuDisplayStyle;
				this.ExtraSharedProps.optionSetKey		= this.serializedProps.optionSetKey;

				this.serializedProps = null;
			}
		}

		/// <summary>
		/// Initializes this tool from another one.
		/// </summary>
		/// <param name="sourceTool">The tool being cloned.</param>
		/// <param name="cloneNewInstance">True when the clone shares the shared properties of the source.</param>
		protected internal override void InitializeFrom( ToolBase sourceTool, bool cloneNewInstance )
		{
			base.InitializeFrom( sourceTool, cloneNewInstance );

			// A new instance already shares the state; a separate tool gets a copy of it.
			StateButtonTool source = sourceTool as StateButtonTool;
			if ( !cloneNewInstance && null != source )
			{
				this.ExtraSharedProps.isChecked			= source.Checked;
				this.ExtraSharedProps.menuDisplayStyle	= source.MenuDisplayStyle;
				this.ExtraSharedProps.optionSetKey		= source.OptionSetKey;
			}
		}

		/// <summary>
		/// A checked tool is drawn pressed.
		/// </summary>
		protected internal override bool IsPressed
		{
			get { return this.Checked; }
		}

		/// <summary>
		/// Returns the element of a button tool, holding the checked state so that it is drawn pressed.
		/// </summary>
		protected override UIElement GetToolbarUIElement( ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed )
		{
			ButtonToolUIElement element = (ButtonToolUIElement)base.GetToolbarUIElement( tool, parentElement, previousElement, drawAsActive, drawAsPressed );

			element.InitializeCheckState( this.Checked );

			return element;
		}

		/// <summary>
		/// Toggles the checked state and raises the ToolClick event. A checked tool of an
		/// <see cref="OptionSet"/> that does not allow all tools up stays checked.
		/// </summary>
		protected internal override void OnToolClick()
		{
			OptionSet optionSet = null;

			if ( this.OptionSetKey.Length > 0 && null != this.ToolbarsManager && this.ToolbarsManager.OptionSets.Exists( this.OptionSetKey ) )
				optionSet = this.ToolbarsManager.OptionSets[ this.OptionSetKey ];

			if ( !this.Checked || null == optionSet || optionSet.AllowAllUp )
				this.Checked = !this.Checked;

			base.OnToolClick();
		}

		/// <summary>
		/// Resets all the properties of the tool to their default values.
		/// </summary>
		public override void Reset()
		{
			base.Reset();

			this.ResetChecked();
			this.ResetMenuDisplayStyle();
		}

		#endregion // Base Class Overrides

		#region Extra Shared Props

		/// <summary>
		/// The extra shared props count.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		protected override int ExtraSharedPropsCount
		{
			// One slot after the slots of the base classes, at the index the base count gives.
			get { return base.ExtraSharedPropsCount + 1; }
		}

		private StateButtonSharedProps ExtraSharedProps
		{
			get
			{
				if ( null == this.GetExtraSharedProps( base.ExtraSharedPropsCount ) )
					this.SetExtraSharedProps( new StateButtonSharedProps(), base.ExtraSharedPropsCount );

				return (StateButtonSharedProps)this.GetExtraSharedProps( base.ExtraSharedPropsCount );
			}
		}

		private StateButtonSharedProps SerializedProps
		{
			get
			{
				if ( null == this.serializedProps )
					this.serializedProps = new StateButtonSharedProps();

				return this.serializedProps;
			}
		}

		private class StateButtonSharedProps
		{
			internal bool isChecked = false;
			internal StateButtonMenuDisplayStyle menuDisplayStyle = StateButtonMenuDisplayStyle.DisplayToolImage;
			internal string optionSetKey = string.Empty;
		}

		#endregion // Extra Shared Props
	}

	#endregion // StateButtonTool Class
}
