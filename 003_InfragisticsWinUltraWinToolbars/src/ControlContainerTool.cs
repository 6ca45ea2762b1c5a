#region Using directives
using System;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using System.Drawing;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Win.UltraWinToolbars;
#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	#region ControlContainerTool Class

	/// <summary>
	/// A Tool class that can appear on a toolbar and host an arbitrary Control.
	/// </summary>
	[Serializable()]
	[ TypeConverter(typeof(ControlContainerTool.ControlContainerToolConverter)) ]
	public partial class ControlContainerTool : ToolBase, ISerializable
	{
		/// <summary>
		/// Holds the toolbar settings sequence seen at the last resize; zero forces ResizePending
		/// to report true until a value is stored again.
		/// </summary>
		private int		resizePendingToolbarSettingsSequence			= 0;

		// for deserialization
		private string	deserializedControlName							= null;
		/// <summary>
		/// Values read during deserialization are parked here because the shared props are only
		/// applied once Initialize runs.
		/// </summary>
		private	ControlContainerProps			deserializedProps				= null;

		private Control	controlBeingResized								= null;
        /// <summary>
        /// Set while a width sync runs so a Resize event raised by the sync itself does not start
        /// another sync.
        /// </summary>
        private bool reentrantWidthChange = false;

		/// <summary>
		/// Default and minimum logical size in pixels when no control size applies.
		/// </summary>
		internal static readonly int defaultHeight			= 8;
		internal static readonly int defaultWidth						= 8;
		/// <summary>
		/// Pixels of border on each side of the control; tool width equals control width plus twice
		/// this value, for example a 100 pixel control gives a 102 pixel tool.
		/// </summary>
		internal static readonly int borderPadding							= 1;

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="key">The value to be stored in the Key property.</param>
		/// <seealso cref="ToolBase.Key"/>
		public ControlContainerTool( string key )
			: base( key )
		{
			
		}

		#endregion // Constructor

		#region Serialization

		#region Constructor (for Deserialization)

		/// <summary>
		/// Initializes a new <see cref="ControlContainerTool"/> object.
		/// </summary>
		/// <param name="info">The System.Runtime.Serialization.SerializationInfo</param>
		/// <param name="context">The System.Runtime.Serialization.StreamingContext</param>
		protected ControlContainerTool( SerializationInfo info, StreamingContext context )
			: base( info, context )
		{
			// Fields are reset here as well as at their declarations so the state before entries
			// are read is explicit.
			this.resizePendingToolbarSettingsSequence  = 0;
			this.deserializedControlName               = null;
			this.deserializedProps                     = null;
			this.controlBeingResized                   = null;
			this.reentrantWidthChange                  = false;


			// Entries are matched by name; unknown names are skipped so the base class and later
			// additions can store their own entries.
			foreach ( SerializationEntry entry in info )
			{
				if (entry.Name == "CanSetWidth")
				{
					// get property value
					bool isPresent;
					bool val = (bool)Utils.DeserializeProperty( entry,
						typeof(bool),
						false,
						out isPresent );

					// An entry that holds no value leaves the default in place rather than writing
					// false.
					if ( !isPresent )
						continue;

					this.SerializedProps.canSetWidth = val;

					continue;
				}

				// Only the control's name is stored; Initialize resolves it to a control once a
				// toolbars manager is available.
				if (entry.Name == "Control")
				{
					this.deserializedControlName	= (string)Utils.DeserializeProperty( entry, 
						typeof(string), 
						this.deserializedControlName);
					continue;
				}

				if (entry.Name == "VerticalDisplayStyle")
				{
					this.SerializedProps.verticalDisplayStyle = (VerticalDisplayStyle)Utils.DeserializeProperty( entry, 
						typeof(VerticalDisplayStyle), 
						this.SerializedProps.verticalDisplayStyle);
					continue;
				}

			}
		}

		#endregion // Constructor (for Deserialization)

		#region ISerializable.GetObjectData

		// call the overridable implementation
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// Forwards to the protected virtual method so derived tools can extend what is
			// written.
			this.GetObjectData( info, context);
		}


		#endregion // ISerializable.GetObjectData

		#endregion // Serialization

		#region Properties

		#region Public

		#region CanSetWidth

		/// <summary>
		/// Determines if the associated <see cref="Control"/> is resizable.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property determined whether the control container tool may be resized when displayed on a <see cref="UltraToolbar"/>. If true, the associated <see cref="Control"/> may be resized when displayed on a toolbar.</p>
		/// <p class="body">Note that this setting does not apply when the tool is displayed vertically on a toolbar.</p>
		/// </remarks>
        /// <seealso cref="Control"/>
        /// <seealso cref="ResetCanSetWidth()"/>
        /// <seealso cref="VerticalDisplayStyle"/>
        [Browsable(true)]
        [Shared.LocalizedDescription("LD_ControlContainerTool_P_CanSetWidth")]
        [Shared.LocalizedCategory("LC_Behavior")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public bool CanSetWidth
		{
			get
			{
				return this.ExtraSharedProps.CanSetWidth;
			}
			set
			{
				this.ExtraSharedProps.CanSetWidth = value;
			}
		}

        /// <summary>
        /// Indicates whether the <see cref="CanSetWidth"/> property should be persisted.
        /// </summary>
        /// <returns>True for a root tool whose control can be resized.</returns>
        protected bool ShouldSerializeCanSetWidth()
        {
            return this.IsRootTool && this.ExtraSharedProps.CanSetWidth;
        }

        /// <summary>
        /// Resets the <see cref="CanSetWidth"/> property to its default value.
        /// </summary>
        /// <seealso cref="CanSetWidth"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetCanSetWidth()
        {
            this.ExtraSharedProps.CanSetWidth = false;
        }

        #endregion // CanSetWidth

        #region Control

        /// <summary>
        /// Specifies the control to be contained inside the control container tool.
        /// </summary>
        /// <seealso cref="CanSetWidth"/>
        /// <seealso cref="ShouldSerializeControl()"/>
        /// <seealso cref="ResetControl()"/>
        /// <seealso cref="VerticalDisplayStyle"/>
        [TypeConverter(typeof(Infragistics.Win.UltraWinToolbars.Design.ContainerToolControlConverter))]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Shared.LocalizedDescription("LD_ControlContainerTool_P_Control")]
        [Shared.LocalizedCategory("LC_Data")]
        public override Control Control
		{
			get
			{
				// make sure the control is hidden when the tool is hidden
				this.CheckControlVisible();

				return this.ExtraSharedProps.Control;
			}
			set
			{
                // Setting the same control again is a no-op, so the duplicate check and change
                // notification run only on a real change.
                if (value != this.ExtraSharedProps.Control)
				{
                    // The ownership check is skipped while loading and before the tool has a root,
                    // since other tools may not be initialized yet.
                    if (this.ToolbarsManager != null &&
                        value != null &&
                        this.ToolbarsManager.Loading == false &&
                        this.SharedProps.RootTool != null)
                    {
                        ToolBase zotherTool = this.ToolbarsManager.FindToolForControl(value);

                        // A control may belong to only one set of shared props; instances sharing
                        // the same props may share it.
                        if (zotherTool != null && zotherTool.SharedProps != this.SharedProps)
                            throw new NotSupportedException(ResourceStrings.GetString("LER_Exception_2", new object[] { zotherTool.ToString() }));
                    }

						this.ExtraSharedProps.Control = value;
				}
			}
		}

        /// <summary>
        /// Determines if the <see cref="Control"/> property should be persisted.
        /// </summary>
        /// <seealso cref="Control"/>
        protected bool ShouldSerializeControl()
		{
            return this.ExtraSharedProps.Control != null;
		}

        /// <summary>
        /// Resets the <see cref="Control"/> property to its default value.
        /// </summary>
        /// <seealso cref="Control"/>
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetControl()
        {
            this.ExtraSharedProps.Control = null;
        }

        #endregion // Control

        #region VerticalDisplayStyle

        /// <summary>
        /// Determines how the <see cref="Control"/> will be displayed when the tool is located on a vertically docked toolbar.
        /// </summary>
        /// <remarks>
        /// <p class="body">This property specifies how the associated <see cref="Control"/> will be handled when the tool is placed on a vertically docked toolbar. If set to <b>ShowAsButton</b>, the tool is represented by an icon. If set to <b>Hide</b>, the tool will not be displayed while the toolbar is in vertical orientation. </p>
        /// </remarks>
        /// <seealso cref="CanSetWidth"/>
        /// <seealso cref="Control"/>
        /// <seealso cref="ShouldSerializeVerticalDisplayStyle"/>
        /// <seealso cref="ResetVerticalDisplayStyle"/>
        [LocalizedDescription("LD_ControlContainerTool_P_VerticalDisplayStyle")]
        [LocalizedCategory("LC_Appearance")]
        public VerticalDisplayStyle VerticalDisplayStyle
		{
			get
			{
				return this.ExtraSharedProps.VerticalDisplayStyle;
			}
			set
			{
				this.ExtraSharedProps.VerticalDisplayStyle = value;
			}
		}

		/// <summary>
		/// Called by the property browser to determine whether the <see cref="VerticalDisplayStyle"/> property 
		/// on this instance should be persisted.
		/// </summary>
		/// <returns>True if the property value should be persisted, otherwise false</returns>
		protected internal bool ShouldSerializeVerticalDisplayStyle()
		{
			// Only root tools write the value, and only when it differs from the ShowAsButton
			// default.
			if ( this.IsRootTool && this.ExtraSharedProps.VerticalDisplayStyle != VerticalDisplayStyle.ShowAsButton )
				return true;

			return false;
		}

		/// <summary>
		/// Resets the <see cref="VerticalDisplayStyle"/> property to its default value.
		/// </summary>
        /// <seealso cref="VerticalDisplayStyle"/>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public void ResetVerticalDisplayStyle()
        {
            this.VerticalDisplayStyle = VerticalDisplayStyle.ShowAsButton;
        }

		#endregion // VerticalDisplayStyle

		#endregion // Public

		#region Internal
		internal bool ResizePending
		{
			get
			{ 
				// Reports pending whenever the manager's settings sequence has moved past the one
				// stored at the last resize.
				return this.resizePendingToolbarSettingsSequence != this.ToolbarsManager.SettingsSequence;

			}
			set
			{
				// Storing zero marks a resize as pending; storing the current sequence marks it
				// done until the settings change again.
				if ( value )
					this.resizePendingToolbarSettingsSequence = 0;
				else
					this.resizePendingToolbarSettingsSequence = this.ToolbarsManager.SettingsSequence;
			}
		}

		private ControlContainerProps	SerializedProps
		{
			get
			{
				// Created on first use so entries read during deserialization have somewhere to
				// land before shared props exist.
				if ( this.deserializedProps == null )
					this.deserializedProps = new ControlContainerProps(this);

				return this.deserializedProps;
			}
		}

		#endregion // Internal

		#endregion // Properties

		#region Methods
		#region Public
		/// <summary>
		/// Resets the properties of the tool to their default values.
		/// </summary>
		public override void Reset()
		{
			base.Reset ();
			this.ResetControl();
			this.ResetCanSetWidth();
			this.ResetVerticalDisplayStyle();
		}
		#endregion // Public

		#region Internal
		/// <summary>
		/// Unhooks the previous control before hooking the current one so a replaced control no
		/// longer drives this tool's width.
		/// </summary>
		internal void SubscribeControlResize()
		{
			if ( this.controlBeingResized != null )
				this.controlBeingResized.Resize -= new EventHandler(this.OnControlResized);

			this.controlBeingResized = this.ExtraSharedProps.Control;

			if ( this.controlBeingResized != null )
				this.controlBeingResized.Resize += new EventHandler(this.OnControlResized);
		}

		
		/// <summary>
		/// With logicalSize set, returns the fixed default size; otherwise the real size, clamped
		/// to the resolved min and max widths.
		/// </summary>
		private Size GetControlSize(bool logicalSize)
		{
			// Vertical toolbars show the tool as a button, so the button size is used instead of
			// the control's.
			if ( this.IsVertical )
				return this.CalculateRequiredSize();

			Size size = Size.Empty;
 
			if ( logicalSize )
				size = new Size(ControlContainerTool.defaultWidth, ControlContainerTool.defaultHeight);
			else if ( this.Control != null )
			{
				size = this.Control.Size;

				// Adds border padding on both sides, then keeps at least the default width and
				// adds one pixel of height for the border.
				size.Width += 2 * ControlContainerTool.borderPadding;

				// give at least a few pixels for the border
				size.Width = Math.Max( ControlContainerTool.defaultWidth, size.Width );

                // bump the height by 1 pixel to account for the border
                size.Height += 1;
			}
			else
			{
				// With no control, the size is that of the placeholder text so the tool stays
				// visible and selectable.
				AppearanceData dummyAppearance = new AppearanceData();
				AppearancePropFlags dummyFlags = (AppearancePropFlags)65011720;

				this.ResolveAppearance( true, ref dummyAppearance, ref dummyFlags, this.DrawAsActive, false );

				string noControlString = ResourceStrings.GetString("ControlNotSet");
				// Falls back to a short sample string when the resource is missing or empty.
				if (noControlString != null && noControlString.Length > 0)
					size = this.ToolbarsManager.MeasureTextSize( dummyAppearance, null, noControlString );
				else
					size = this.ToolbarsManager.MeasureTextSize( dummyAppearance, null, "Wy" );
			}

			// adhere to the min/max widths
			if ( !logicalSize && this.InstanceProps != null )
			{
				int max = this.MaxWidthResolved;

				// A max width of zero or less means no upper limit; the minimum is always applied
				// after it.
				if ( max > 0 )
					size.Width = Math.Min(size.Width, max);

				size.Width = Math.Max(size.Width, this.MinWidthResolved);
			}

			return size;
		}

		/// <summary>
		/// Exceptions are swallowed because this runs inside the control's Resize event.
		/// </summary>
		private void OnControlResized( object sender, EventArgs e )
		{
			try
			{
				if ( sender == this.ExtraSharedProps.Control )
					this.SyncWithControl();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Writes the width to the shared props and to every non-root instance so all instances
		/// stay the same width.
		/// </summary>
		private void PropagateWidthChange( int newToolWidth )
		{
			// update the width of all the tools 
			this.SharedProps.Width = newToolWidth;

			ToolEnumerator enumerator = this.SharedProps.ToolInstances.GetEnumerator();

			ToolBase tool;

			while ( enumerator.MoveNext() )
			{
				tool = enumerator.Current;

				if ( !tool.IsRootTool && tool.InstanceProps != null )
					tool.InstanceProps.Width = newToolWidth;
			}

			// update toolbars as well
			if ( this.OwnerIsToolbar )
			{
				// The dock area is laid out again so the toolbar picks up the new tool width.
				UltraToolbarsDockArea dockArea = this.ToolbarsManagerInControl.GetDockAreaForToolbar( this.OwningToolbar );

				if ( dockArea != null )
					dockArea.RefreshDockLayout();
			}
		}

		/// <summary>
		/// Control to tool direction: tool width becomes control width plus border padding.
		/// </summary>
		private void SyncWithControl()
		{
			// prevent recursion
			if ( this.reentrantWidthChange )
				return;

			// the control can be disposed asynchronously from the toolbarsmanager
			if ( this.ToolbarsManager == null || !this.ToolbarsManager.Initialized )
				return;

			Control control = this.ExtraSharedProps.Control;

			if ( control == null )
				return;

			// prevent recursion
			this.reentrantWidthChange = true;

			try
			{
				// Only a differing width is propagated, which avoids extra layout passes.
				int toolWidth = this.WidthResolved;

				Size sizeControl = control.Size;

				sizeControl.Width += 2 * ControlContainerTool.borderPadding;

				if ( toolWidth != sizeControl.Width )
					this.PropagateWidthChange( sizeControl.Width );
			}
			catch
			{
			}
			finally
			{
				this.reentrantWidthChange = false;
			}
		}

		/// <summary>
		/// Tool to control direction: control width becomes tool width minus border padding; the
		/// height is kept.
		/// </summary>
		private void SyncWithTool()
		{
			// prevent recursion
			if ( this.reentrantWidthChange )
				return;

			// the control can be disposed asynchronously from the toolbarsmanager
			if ( this.ToolbarsManager == null || !this.ToolbarsManager.Initialized )
				return;

			Control control = this.ExtraSharedProps.Control;

			if ( control == null )
				return;

			// prevent recursion
			this.reentrantWidthChange = true;

			try
			{
				// Asserts UI permission so the control can be resized from partially trusted
				// callers.
				UIPermission perm = new UIPermission(UIPermissionWindow.SafeTopLevelWindows);

				perm.Assert();

				int toolWidth = this.WidthResolved;

				toolWidth -= 2 * ControlContainerTool.borderPadding;

				Size sizeControl = control.Size;

				if ( toolWidth != sizeControl.Width )
				{
					control.Size = new Size(toolWidth, sizeControl.Height);

					// Uses the control's actual width after resizing, since the control may not
					// accept the requested width.
					this.PropagateWidthChange( control.Size.Width + 2 * ControlContainerTool.borderPadding );
				}
			}
			catch
			{
			}
			finally
			{
				this.reentrantWidthChange = false;
			}
		}

		/// <summary>
		/// Hides the control while its tool is hidden and shows it again only when it is parented
		/// to a dock area and the tool has a UI element.
		/// </summary>
		private void CheckControlVisible()
		{
			if ( this.ToolbarsManager == null || !this.ToolbarsManager.Initialized )
				return;

			Control control = this.ExtraSharedProps.Control;

			if ( control == null )
				return;

			try
			{
				UIPermission perm = new UIPermission(UIPermissionWindow.SafeTopLevelWindows);

				perm.Assert();

				// if it's not visible manually hide the control
				ToolBase toolToInterrogate;

				// When attached to a parent tool, that tool's visibility decides whether the
				// control is shown.
				if ( this.AttachedParentTool != null )
					toolToInterrogate = this.AttachedParentTool;
				else
					toolToInterrogate = this;

				bool visible = toolToInterrogate.VisibleResolved;

				if ( !visible )
				{
					if ( control.Visible )
						control.Visible = false;

					return;
				}

				// the tool is visible again so show the control if it is hosted in a dock area
				if ( !control.Visible && control.Parent is UltraToolbarsDockArea && toolToInterrogate.UIElement != null )
				{
					control.Visible = true;
				}
			}
			catch 
			{
			}
		}
		#endregion // Internal
		#endregion // Methods

		#region Overrides
		/// <summary>
		/// see <see cref="ToolBase.CalculateLogicalSizeOfToolInstance"/>
		/// </summary>
		protected internal override Size CalculateLogicalSizeOfToolInstance()
		{
            return this.GetControlSize(false);
		}

		/// <summary>
		/// Determines whether the display style of the tool may be changed.
		/// </summary>
		protected internal override bool CanSetDisplayStyle
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// Determines whether the tool may be resized by the user.
		/// </summary>
        protected internal override bool CanSetToolWidth
		{
			get
			{
				// Width can never be set on a vertical toolbar; in design mode it always can,
				// otherwise CanSetWidth decides.
				if ( this.OwningToolbar != null && this.OwningToolbar.IsVertical )
					return false;

                if ( this.ToolbarsManager != null && this.ToolbarsManager.IsDesignMode )
					return true;

				return this.CanSetWidth;
			}
		}

		/// <summary>
		///Creates a clone of this instance.
		/// </summary>
		/// <param name="cloneNewInstance">True if a new instance should be cloned.</param>
		/// <returns>A new instance</returns>
        protected internal override ToolBase Clone(bool cloneNewInstance)
		{
			// Only the key goes through the constructor; all other state is copied by
			// InitializeFrom.
			ControlContainerTool newTool = new ControlContainerTool( this.Key );

			// reinitialize from this instance's data
			newTool.InitializeFrom( this, cloneNewInstance );

			return newTool;
		}
		/// <summary>
		/// Determines whether multiple instances of this <see cref="ToolBase"/> may exist on the same toolbar.
		/// </summary>
		/// <remarks>
		/// <p class="body">By default, all tools may exist in multiple instances except for the ControlContainerTool.</p>
		/// </remarks>
        protected internal override bool DefaultAllowMultipleInstances
		{
			get { return false; }
		}
	
		/// <summary>
		/// Indicates whether the default value for the <see cref="ToolBase.InstanceDisplaysTextResolved"/> property is true or false.
		/// </summary>
		/// <value>False, the default is to show no text.</value>
        protected internal override bool DefaultInstanceDisplaysTextOnToolbars
		{
			get
			{
				return false;	
			}
		}

		/// <summary>
		/// Indicates whether the default value for the <see cref="ToolBase.InstanceDisplaysImageResolved"/> property is true or false.
		/// </summary>
		/// <value>False, the default is to not show icons.</value>
        protected internal override bool DefaultInstanceDisplaysImageOnToolbars
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// see <see cref="ToolBase.GetObjectData"/>
		/// </summary>
		protected override void GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// get base class data
			base.GetObjectData (info, context);

			if ( this.ShouldSerializeCanSetWidth() )
				Utils.SerializeProperty( info,
						"CanSetWidth",
						this.CanSetWidth );

			// use the name of the Control rather than the 
			// control itself
			if ( this.ShouldSerializeControl() )
				Utils.SerializeProperty( info,
						"Control",
						this.Control.Name );

			if ( this.ShouldSerializeVerticalDisplayStyle() )
				Utils.SerializeProperty( info,
					"VerticalDisplayStyle",
					this.VerticalDisplayStyle );
		}

		/// <summary>
		/// see <see cref="ToolBase.GetToolbarUIElement"/>
		/// </summary>
		protected override UIElement GetToolbarUIElement( 
			ToolBase tool,
			UIElement parentElement, 
			UIElement previousElement, 
			bool drawAsActive, 
			bool drawAsPressed )
		{
			// try to use the previous element
			ControlContainerToolUIElement prevCCTUIElem = null;

			if ( previousElement != null && previousElement.GetType() == typeof( ControlContainerToolUIElement ) )
				prevCCTUIElem = previousElement as ControlContainerToolUIElement;

			// none found, create new one
			if ( prevCCTUIElem == null )
				return new ControlContainerToolUIElement( parentElement, tool, this.Control );

			// set new base settings
			prevCCTUIElem.UpdateTool( tool, this.Control );
			return prevCCTUIElem;
		}

		/// <summary>
		/// see <see cref="Infragistics.Win.UltraWinToolbars.ToolBase.GetToolbarUIElementType"/>
		/// </summary>
		protected internal override Type GetToolbarUIElementType()
		{
			return typeof( ControlContainerToolUIElement );
		}

		/// <summary>
		/// see <see cref="ToolBase.GetVerticalToolbarUIElement"/>
		/// </summary>
		protected override UIElement GetVerticalToolbarUIElement( 
			ToolBase tool,
			UIElement parentElement, 
			UIElement previousElement, 
			bool drawAsActive,
			bool drawAsPressed )
		{
			UltraToolbar owningToolbar = this.OwningToolbar;
			
			if (null == owningToolbar)
				throw new InvalidOperationException(ResourceStrings.GetString("LE_V2_Exception_1"));

			// try to use the previous element
			ButtonToolUIElement elem = previousElement as ButtonToolUIElement;

			// An element from a different parent is not reused.
			if ( null == elem || elem.Parent != parentElement )		// can't reinit if parents are different
			{
				elem = new ButtonToolUIElement( parentElement, tool, UIElementButtonType.PushButton );
			}
			else
			{
				// Keeps the pressed look while the mouse is down over a reused element.
				if ( elem.IsMouseDownAndOver )
					drawAsPressed = true;

				elem.BindTool( tool );
			}

			// clear the default image
			elem.Image = null;

			AppearanceData appData = new AppearanceData();
			AppearancePropFlags requestedPropsFlag = (
				AppearancePropFlags.Image   | 
				AppearancePropFlags.ImageHAlign  | 
				AppearancePropFlags.ImageVAlign
				);
			
			Image image = null;
			this.ResolveAppearance( ref appData, ref requestedPropsFlag, drawAsActive, drawAsPressed );

			if ( null != appData.Image )
				image = appData.GetImage( this.ImageList );

			// if we don't have an image and we are not using text then use an image
			if ( null == image && !this.InstanceDisplaysText )
				image = this.DefaultImage;

			if ( null != image )
			{
				elem.Image = image;
				elem.ImagePadding = new Size( ToolBase.ContentPadding, ToolBase.ContentPadding );
				elem.ScaledImageSize = this.ToolbarsManagerInControl.ImageSizeToolbarResolved;
				elem.ScaleImage = ( this.ToolbarsManager.IsImageSizeFit(image.Size, elem.ScaledImageSize) ) ?
					ScaleImage.Always :
					ScaleImage.Never;
				elem.ReserveShadowSpace = true;

				((ImageUIElementBase)((ImageAndTextButtonUIElementBase)elem).ImageAndTextElement.ImageElement).ColorMaps = this.ToolbarsManager.GetColorMaps( appData.Image, true );
			}

			return elem;
		}
		/// <summary>
		/// see <see cref="Infragistics.Win.UltraWinToolbars.ToolBase.GetVerticalToolbarUIElementType"/>
		/// </summary>
		protected internal override Type GetVerticalToolbarUIElementType()
		{
			return typeof( ButtonToolUIElement );
		}

		/// <summary>
		/// See <see cref="ToolBase.Initialize"/>
		/// </summary>
		protected internal override void Initialize( ToolsCollectionBase parentCollection )
		{
			base.Initialize( parentCollection );

			// apply the deserialized property values
			if ( this.deserializedProps != null )
			{
				// Deserialized values are applied to the shared props and then dropped so they are
				// applied only once.
				this.ExtraSharedProps.canSetWidth = this.deserializedProps.canSetWidth;
				this.ExtraSharedProps.verticalDisplayStyle = this.deserializedProps.verticalDisplayStyle;
				this.deserializedProps = null;
			}

			if ( null == this.deserializedControlName )
				return;

			if ( this.ToolbarsManager == null )
				return;

			// get the control that corresponds to the serialized name
			this.Control = this.ToolbarsManager.FindControlByName( deserializedControlName );

			this.deserializedControlName = null;

			// Sizes the restored control to the saved tool width.
			this.SyncWithTool();
		}

		/// <summary>
		/// see <see cref="ToolBase.InitializeFrom"/>
		/// </summary>
		protected internal override void InitializeFrom( ToolBase sourceTool, bool cloneNewInstance )
		{
			base.InitializeFrom (sourceTool, cloneNewInstance);

			// CanSetWidth is copied only when not cloning a new instance.
			if ( !cloneNewInstance )
				this.ExtraSharedProps.canSetWidth = ((ControlContainerTool)sourceTool).ExtraSharedProps.CanSetWidth;
		}

		/// <summary>
		/// Sets the tool that hosts the contained control.
		/// </summary>
        protected internal override void InternalSetToolWithContainedControl( ToolBase tool )
        {
            this.ExtraSharedProps.ToolWithControl = tool;
        }

		/// <summary>
		/// Returns true as this tool hosts an arbitrary control on toolbars.
		/// </summary>
		public override bool IsControlContainer
		{
			get
			{ 
				return true;
			}
		}

		/// <summary>
		/// see <see cref="ToolBase.IsContainedControlShared"/>
		/// </summary>
		protected internal override bool IsContainedControlShared
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// see <see cref="ToolBase.IsVisibleOnMenus"/>
		/// </summary>
		protected internal override bool IsVisibleOnMenus
		{
			get
			{
				return false;
			}
		}

		/// <summary>
		/// This property is true as long as it either has a Control set on it or 
		/// in design time.
		/// </summary>
		/// <value>true if the tool is visible on toolbars</value>
		protected internal override bool IsVisibleOnToolbars
		{
			get
			{
                // Always visible in design mode or with no manager so the tool can still be
                // selected; at run time it needs a control.
                if (this.ToolbarsManager == null || this.ToolbarsManager.IsDesignMode)
					return true;

				if ( this.ExtraSharedProps.Control == null )
					return false;

				return true;
			}
		}

		/// <summary>
		/// see <see cref="ToolBase.IsVisibleOnVerticalToolbars"/>
		/// </summary>
		protected internal override bool IsVisibleOnVerticalToolbars
		{
			get
			{
				// Hide removes the tool from vertical toolbars; ShowAsButton keeps it visible
				// there under the same control rule.
				bool visible = this.ExtraSharedProps.VerticalDisplayStyle != VerticalDisplayStyle.Hide;

				return visible && this.IsVisibleOnToolbars;
			}
		}

        /// <summary>
        /// Returns the minimum size this tool can be dynamically resized via the  <see cref="ToolBase.Width"/> property.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override Size MinimumSize
		{
			get { return this.GetControlSize( true ); }
		}

		/// <summary>
		/// Called internally to notify the tools in customization mode has begun.
		/// </summary>
        protected internal override void OnCustomizeModeBegin()
		{
            // Control settings are captured when customization starts and released when it ends.
            this.ExtraSharedProps.CaptureControlSettings();
        
        }

		/// <summary>
		/// Called internally to notify the tools in customization mode has ended.
		/// </summary>
		protected internal override void OnCustomizeModeEnd()
		{
            this.ExtraSharedProps.ReleaseControlSettings();	
		 
		}       

        
        /// <summary>
		/// Called internally when a SubObject propery change occurs.
		/// </summary>
		/// <param name="propChange">Change object that detail the change.</param>
		protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
			// Any sub-object change marks a resize as pending before the base class handles it.
			this.ResizePending = true;

			// do other stuff as well
			base.OnSubObjectPropChanged (propChange);
			
			// handle sizing issues
			this.CheckControlVisible();

			if ( propChange.PropId is PropertyIds )
			{
				PropertyIds id = (PropertyIds)propChange.PropId;
				
				switch ( id )
				{
					// A tool width change resizes the hosted control to match.
					case PropertyIds.Width:
						// the width of the tool changed. ensure the contained control
						// is being resized accordingly
						this.SyncWithTool();
					break;
				}
			}
			
		}

		/// <summary>
		/// Called when the Visible property of the tool changes
		/// </summary>
        protected internal override void OnVisibleChanged()
		{
			this.CheckControlVisible();
		}

        /// <summary>
        /// Indicates if the width properties should be persisted
        /// </summary>
        protected internal override bool ShouldSerializeWidthProperties
        {
            get { return true; }
        }

        #region ToolWithContainedControl

        /// <summary>
        /// Returns a reference to the tool that 'is' the contained control.
        /// </summary>
        protected internal override Infragistics.Win.UltraWinToolbars.ToolBase ToolWithContainedControl
        {
            get
            {
                return this.ExtraSharedProps.ToolWithControl;
            }
        }

        #endregion //ToolWithContainedControl
        #endregion // Overrides

        #region Protected

        #region ExtraSharedProps

        /// <summary>
        /// Returns the count of extra shared property objects
        /// later in the derivation chain.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected override int ExtraSharedPropsCount
        {
            get
            {
                // Reserves one extra shared-props slot after those used by base classes.
                return base.ExtraSharedPropsCount + 1;
            }
        }
               
        private ControlContainerProps ExtraSharedProps
        {
            get
            {
                const int index = 0;

                // The slot index is offset by the base count so it does not collide with slots of
                // base classes; the props are created on first use.
                if ( this.GetExtraSharedProps( base.ExtraSharedPropsCount + index ) == null )
                {
                    ControlContainerProps props = new ControlContainerProps(this);

                    this.SetExtraSharedProps( props, base.ExtraSharedPropsCount + index);
                }

                return (ControlContainerProps)this.GetExtraSharedProps( base.ExtraSharedPropsCount + index);
            }
        }

        #endregion // ExtraSharedProps 

        #endregion // Protected


        #region ControlContainerToolConverter Class

        /// <summary>
        /// Provides a type converter to convert <see cref="ControlContainerTool"/> objects to and from various other representations.
        /// </summary>
        public class ControlContainerToolConverter : System.ComponentModel.ExpandableObjectConverter
        {
            /// <summary>
            /// This method Overrides <see cref="System.ComponentModel.TypeConverter.CanConvertTo"/>.
            /// It is used to determine if this converter can convert an object to a different type
            /// </summary>
            /// <param name="context">Description of Parameter</param>
            /// <param name="destinationType">Description of Parameter</param>
            /// <returns>See <see cref="System.ComponentModel.TypeConverter.CanConvertTo"/></returns>
            /// <seealso cref="System.ComponentModel.TypeConverter.CanConvertTo"/>
            public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Type destinationType)
            {
                // InstanceDescriptor support lets the designer generate code that calls the key
                // constructor.
                if ( destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) )
                    return true;
    			
                return base.CanConvertTo (context, destinationType);
            }
            /// <summary>
            /// This method Overrides <see cref="System.ComponentModel.TypeConverter.ConvertTo"/>.
            /// It is used to convert a <see cref="ControlContainerTool"/> instance to another value type.
            /// </summary>
            /// <param name="context">Description of Parameter</param>
            /// <param name="culture">Description of Parameter</param>
            /// <param name="value">The value to convert</param>
            /// <param name="destinationType">A <see cref="System.Type"/> indicating the type that the <see cref="ControlContainerTool"/> should be converted to.</param>
            public override object ConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
            {
                if ( destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) )
                {
                    System.Reflection.ConstructorInfo info = 
                        typeof(ControlContainerTool).GetConstructor(new Type[] {typeof(string)});

                    ControlContainerTool tool = (ControlContainerTool)value;
                    
    			
                    if ( info != null )
                        return new System.ComponentModel.Design.Serialization.InstanceDescriptor(info, new object[] { tool.Key }, false);
                }
    			
                return base.ConvertTo (context, culture, value, destinationType);
            }
        }


        #endregion ControlContainerToolConverter Class

        #region ControlContainerProps Class (Private)

        private partial class ControlContainerProps : SubObjectBase
		{
			private ControlContainerTool	ownerTool			= null;
			private System.Windows.Forms.Control			control				= null;

			private ToolBase				toolWithControl		= null;

			internal bool					canSetWidth			= false;

			private Point					originalLocation;			// used for customization
			private bool					originalIsVisible	= false;// used for customization.

			internal VerticalDisplayStyle	verticalDisplayStyle = VerticalDisplayStyle.ShowAsButton;

			internal ControlContainerProps(ControlContainerTool owningTool)
			{
				this.ownerTool = owningTool;
			}

			/// <summary>
			/// The 'true' contained parent.
			/// </summary>
			internal ToolBase ToolWithControl
			{
				get
				{ 
					// Returns null once the control has no parent; an exception during the check
					// is ignored and the stored tool is returned.
					if ( null == this.toolWithControl )
						return null;

					try
					{
						// check to see if we are still a part of the tool collection
						if ( this.Control.Parent == null )
							return null;
					}
					catch
					{

					}

					return this.toolWithControl;
				}
				set
				{
					if ( value != this.toolWithControl )
					{
						this.toolWithControl = value;
					}
				}
			}
			/// <summary>
			/// Gets/sets whether the width can set
			/// </summary>
			internal bool CanSetWidth
			{
				get
				{
					return this.canSetWidth;
				}
				set
				{
					if ( value != this.canSetWidth )
					{
						// Each setter validates through the owner and raises a property change
						// only when the value differs.
						this.ownerTool.ValidateKeyChange();
						this.canSetWidth = value;

						this.ownerTool.NotifyPropertyChanged( PropertyIds.CanSetWidth );

					}
				}
			}

			/// <summary>
			/// Gets/sets the vertical display style
			/// </summary>
			internal VerticalDisplayStyle VerticalDisplayStyle
			{
				get
				{
					return this.verticalDisplayStyle;
				}
				set
				{
					if ( value != this.verticalDisplayStyle )
					{
						this.ownerTool.ValidateKeyChange();

						// Undefined enum values are rejected before being stored.
						if ( !Enum.IsDefined( typeof( VerticalDisplayStyle ), value ) )
							throw new System.ComponentModel.InvalidEnumArgumentException( ResourceStrings.GetString("LE_V2_Exception_51") );

						this.verticalDisplayStyle = value;
						this.ownerTool.NotifyPropertyChanged( PropertyIds.VerticalDisplayStyle );
					}
				}
			}

			/// <summary>
			/// Gets/sets the control to be hosted
			/// </summary>
			internal Control 	Control		
			{
				get
				{
					return this.control;
				}
				set
				{
					// only do this if the control is changing
					if ( value != this.control )
					{
						// The resize subscription is updated after the change notification so the
						// new control drives the width.
						this.ownerTool.ValidateKeyChange();

						// store the control
						this.control = value;

						// notify everyone that the control prop has changed
						this.ownerTool.NotifyPropertyChanged( PropertyIds.Control );

                        //Hook up the resize event on the control
						this.ownerTool.SubscribeControlResize();	
				
					}
				}
			}

			/// <summary>
			/// Remembers where the control is and whether it is shown when customizing begins.
			/// </summary>
			internal void CaptureControlSettings()
			{
				if ( null == this.control )
					return;

				this.originalLocation = this.control.Location;
				this.originalIsVisible = this.control.Visible;
			}

			/// <summary>
			/// Puts the control back where it was, and shows or hides it as it was, when customizing ends.
			/// </summary>
			internal void ReleaseControlSettings()
			{
				if ( null == this.control )
					return;

				this.control.Location = this.originalLocation;
				this.control.Visible = this.originalIsVisible;
			}

			
		}


		#endregion // ControlContainerProps Class (Private)
	
		#endregion // ControlContainerTool Class
	}
}
