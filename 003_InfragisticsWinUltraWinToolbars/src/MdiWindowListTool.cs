using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;


using Infragistics.Win;
using Infragistics.Shared;

using System.Runtime.Serialization;
using System.ComponentModel.Design.Serialization;
using Infragistics.Shared.Serialization;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Displays a list of commands for tiling and cascading MDI child windows.
    /// </summary>
    [Serializable()]
    [TypeConverter(typeof(MdiWindowListTool.MdiWindowListToolConverter))]
    public class MdiWindowListTool : ListTool, ISerializable
    {
        #region Private members

        /// <summary>
        /// Cached result of the container lookup; only meaningful once parentFormObtained is true,
        /// and may stay null if no container was found.
        /// </summary>
        private Form								parentForm = null;
		/// <summary>
		/// Set after the first lookup, even a failed one, so MdiContainerForm never repeats the
		/// search for the life of the tool.
		/// </summary>
		private bool								parentFormObtained = false;
		/// <summary>
		/// Holds values read during deserialization until Initialize can copy them into the shared
		/// store; it is null at all other times.
		/// </summary>
		private MdiWindowListPropertyStore			serializedProps = null;
        
		#endregion // Private members

        #region Constructors
        /// <summary>
        /// Initializes a new instance of <see cref="MdiWindowListTool"/>
        /// </summary>
        /// <param name="key">unique identifier in the tools collection</param>
        public MdiWindowListTool(string key) : base(key)
        {
        }

		/// <summary>
		/// Initializes a new instance of the <see cref="MdiWindowListTool"/> class.
		/// </summary>
		/// <param name="info">SerializationInfo object which holds the serialized data.</param>
		/// <param name="context">StreamingContext object describes the source and destination of the serialized data.</param>
		protected MdiWindowListTool(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// we need to loop through this because SerializationInfoEnumerator doesn't 
			// support indexing
			foreach (SerializationEntry entry in info)
			{
				// Entries are matched by name, so unknown names are skipped and a missing name
				// leaves that style at its default of DisplayOnMenuAndDialog.
				switch ( entry.Name )
				{
					case "DisplayArrangeIconsCommand":
						// The current value is passed as the fallback, so an entry that cannot be
						// read keeps the default instead of failing the whole load.
						SerializedProps.ArrangeIconsStyle =	(MdiWindowListCommandDisplayStyle)Utils.DeserializeProperty( entry, typeof(MdiWindowListCommandDisplayStyle), SerializedProps.ArrangeIconsStyle );
						break;
					case "DisplayCascadeCommand":
						SerializedProps.CascadeStyle =	(MdiWindowListCommandDisplayStyle)Utils.DeserializeProperty( entry, typeof(MdiWindowListCommandDisplayStyle), SerializedProps.CascadeStyle );
						break;
					case "DisplayCloseWindowsCommand":
						SerializedProps.CloseWindowsStyle =	(MdiWindowListCommandDisplayStyle)Utils.DeserializeProperty( entry, typeof(MdiWindowListCommandDisplayStyle), SerializedProps.CloseWindowsStyle );
						break;
					case "DisplayMinimizeCommand":
						SerializedProps.MinimizeStyle =	(MdiWindowListCommandDisplayStyle)Utils.DeserializeProperty( entry, typeof(MdiWindowListCommandDisplayStyle), SerializedProps.MinimizeStyle );
						break;
					case "DisplayTileHorizontalCommand":
						SerializedProps.TileHorizontalStyle =	(MdiWindowListCommandDisplayStyle)Utils.DeserializeProperty( entry, typeof(MdiWindowListCommandDisplayStyle), SerializedProps.TileHorizontalStyle );
						break;
					case "DisplayTileVerticalCommand":
						SerializedProps.TileVerticalStyle =	(MdiWindowListCommandDisplayStyle)Utils.DeserializeProperty( entry, typeof(MdiWindowListCommandDisplayStyle), SerializedProps.TileVerticalStyle );
						break;
				}
			}
		}
        #endregion //constructor

		#region ISerializable

		/// <summary>
		/// Explicit interface member that forwards to the protected virtual GetObjectData, so
		/// derived tools that override it are still called by the formatter.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.GetObjectData(info, context);
		}

		#endregion // ISerializable

		#region Public Properties

			#region DisplayArrangeIconsCommand

		/// <summary>
		/// Determines where the Arrange Icons command will be displayed.
		/// </summary>
		/// <remarks>
		/// <p class="body">The DisplayArrangeIconsCommand property determines where the Arrange Icon command
		/// will be displayed. Two options exists: DisplayOnMenuAndDialog and HideAlways
		/// The options affect how the command is displayed 
		/// on pop-up menus and the Customize Tools Dialog.</p>
		/// </remarks>
		[LocalizedDescription("LD_MdiWindowListTool_P_DisplayArrangeIconsCommand")]
		[LocalizedCategory("LC_Appearance")]
		public MdiWindowListCommandDisplayStyle DisplayArrangeIconsCommand
		{
			get
			{
				return this.ExtraSharedProps.DisplayArrangeIconsCommand;
			}
			set
			{
				this.ExtraSharedProps.DisplayArrangeIconsCommand = value;
			}
		}

		/// <summary>
		/// Returns true if the DisplayArrangeIconsCommand property should be persisted.
		/// </summary>
		protected bool ShouldSerializeDisplayArrangeIconsCommand()
		{ 
			// Only the root tool persists these, and only when it differs from the default, so
			// instance tools and default values add nothing to the saved design.
			return this.IsRootTool && this.DisplayArrangeIconsCommand != MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
		}

		/// <summary>
		/// Resets the DisplayArrangeIconsCommand property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDisplayArrangeIconsCommand()
		{
			this.DisplayArrangeIconsCommand = MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
		}

			#endregion // DisplayArrangeIconsCommand 

			#region DisplayCascadeCommand 

		/// <summary>
		/// Determines where the Cascade command will be displayed.
		/// </summary>
		/// <remarks>
		/// <p class="body">The DisplayCascadeCommand property determines where the Cascade command will be
		/// displayed. Two options exists: DisplayOnMenuAndDialog and HideAlways. The options affect how the command is displayed on pop-up
		/// menus and the Customize Tools Dialog.</p>
		/// </remarks>
		[LocalizedDescription("LD_MdiWindowListTool_P_DisplayCascadeCommand")]
		[LocalizedCategory("LC_Appearance")]
		public MdiWindowListCommandDisplayStyle DisplayCascadeCommand
		{
			get
			{
				return this.ExtraSharedProps.DisplayCascadeCommand;
			}
			set
			{
				this.ExtraSharedProps.DisplayCascadeCommand = value;
			}
		}

		/// <summary>
		/// Returns true if the DisplayCascadeCommand property should be persisted.
		/// </summary>
		protected bool ShouldSerializeDisplayCascadeCommand()
		{ 
			return this.IsRootTool && this.DisplayCascadeCommand != MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
		}

		/// <summary>
		/// Resets the DisplayCascadeCommand property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDisplayCascadeCommand()
		{
			this.DisplayCascadeCommand = MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
		}

			#endregion // DisplayCascadeCommand 

			#region DisplayCloseWindowsCommand 

		/// <summary>
		/// Determines where the 'Close All' command will be displayed.
		/// </summary>
		/// <remarks>
		/// <p class="body">The DisplayCloseWindowsCommand property determines where the Close All command will be
		/// displayed. Two options exists: DisplayOnMenuAndDialog and HideAlways. The options affect 
		/// how the command is displayed on pop-up menus and the Customize Tools Dialog.</p>
		/// </remarks>
		[LocalizedDescription("LD_MdiWindowListTool_P_DisplayCloseWindowsCommand")]
		[LocalizedCategory("LC_Appearance")]
		public MdiWindowListCommandDisplayStyle DisplayCloseWindowsCommand
		{
			get
			{
				return this.ExtraSharedProps.DisplayCloseWindowsCommand;
			}
			set
			{
				this.ExtraSharedProps.DisplayCloseWindowsCommand = value;
			}
		}

		/// <summary>
		/// Returns true if the DisplayCloseWindowsCommand property should be persisted.
		/// </summary>
		protected bool ShouldSerializeDisplayCloseWindowsCommand()
		{ 
			return this.IsRootTool && this.DisplayCloseWindowsCommand != MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
		}

		/// <summary>
		/// Resets the DisplayCloseWindowsCommand property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDisplayCloseWindowsCommand()
		{
			this.DisplayCloseWindowsCommand = MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
		}

			#endregion // DisplayCloseWindowsCommand 

			#region DisplayMinimizeCommand 

		/// <summary>
		/// Determines where the 'Minimize All' command will be displayed.
		/// </summary>
		/// <remarks>
		/// <p class="body">The DisplayMinimizeCommand property determines where the Minimize All command
		/// will be displayed. Two options exists: DisplayOnMenuAndDialog and HideAlways.
		/// The options affect how the command is displayed 
		/// on pop-up menus and the Customize Tools Dialog.</p>
		/// </remarks>
		[LocalizedDescription("LD_MdiWindowListTool_P_DisplayMinimizeCommand")]
		[LocalizedCategory("LC_Appearance")]
		public MdiWindowListCommandDisplayStyle DisplayMinimizeCommand
		{
			get
			{
				return this.ExtraSharedProps.DisplayMinimizeCommand;
			}
			set
			{
				this.ExtraSharedProps.DisplayMinimizeCommand = value;
			}
		}

		/// <summary>
		/// Returns true if the DisplayMinimizeCommand property should be persisted.
		/// </summary>
		protected bool ShouldSerializeDisplayMinimizeCommand()
		{ 
			return this.IsRootTool && this.DisplayMinimizeCommand != MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
		}

		/// <summary>
		/// Resets the DisplayMinimizeCommand property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDisplayMinimizeCommand()
		{
			this.DisplayMinimizeCommand = MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
		}

			#endregion // DisplayMinimizeCommand 

			#region DisplayTileHorizontalCommand 

		/// <summary>
		/// Determines where the 'Tile Horizontal' command will be displayed.
		/// </summary>
		/// <remarks>
		/// <p class="body">The DisplayTileHorizontalCommand property determines where the Tile Horizontal command
		/// will be displayed. Two options exists: DisplayOnMenuAndDialog and HideAlways.
		/// The options affect how the command is displayed 
		/// on pop-up menus and the Customize Tools Dialog.</p>
		/// </remarks>
		[LocalizedDescription("LD_MdiWindowListTool_P_DisplayTileHorizontalCommand")]
		[LocalizedCategory("LC_Appearance")]
		public MdiWindowListCommandDisplayStyle DisplayTileHorizontalCommand
		{
			get
			{
				return this.ExtraSharedProps.DisplayTileHorizontalCommand;
			}
			set
			{
				this.ExtraSharedProps.DisplayTileHorizontalCommand = value;
			}
		}

		/// <summary>
		/// Returns true if the DisplayTileHorizontalCommand property should be persisted.
		/// </summary>
		protected bool ShouldSerializeDisplayTileHorizontalCommand()
		{ 
			return this.IsRootTool && this.DisplayTileHorizontalCommand != MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
		}

		/// <summary>
		/// Resets the DisplayTileHorizontalCommand property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDisplayTileHorizontalCommand()
		{
			this.DisplayTileHorizontalCommand = MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
		}

			#endregion // DisplayTileHorizontalCommand 

			#region DisplayTileVerticalCommand 

		/// <summary>
		/// Determines where the 'Tile Vertical' command will be displayed.
		/// </summary>
		/// <remarks>
		/// <p class="body">The DisplayTileVerticalCommand property determines where the Tile Vertical command
		/// will be displayed. Two options exists: DisplayOnMenuAndDialog and HideAlways.
		/// The options affect how the command is displayed 
		/// on pop-up menus and the Customize Tools Dialog.</p>
		/// </remarks>
		[LocalizedDescription("LD_MdiWindowListTool_P_DisplayTileVerticalCommand")]
		[LocalizedCategory("LC_Appearance")]
		public MdiWindowListCommandDisplayStyle DisplayTileVerticalCommand
		{
			get
			{
				return this.ExtraSharedProps.DisplayTileVerticalCommand;
			}
			set
			{
				this.ExtraSharedProps.DisplayTileVerticalCommand = value;
			}
		}

		/// <summary>
		/// Returns true if the DisplayTileVerticalCommand property should be persisted.
		/// </summary>
		protected bool ShouldSerializeDisplayTileVerticalCommand()
		{ 
			return this.IsRootTool && this.DisplayTileVerticalCommand != MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
		}

		/// <summary>
		/// Resets the DisplayTileVerticalCommand property to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetDisplayTileVerticalCommand()
		{
			this.DisplayTileVerticalCommand = MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
		}

			#endregion // DisplayTileVerticalCommand 

			#region MdiContainerForm

		/// <summary>
		/// Returns a reference to the form that is the MDI container.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The <b>MdiContainerForm</b> property returns a reference to the form that is the MDI Container.  All
		/// MDI child form management commands such as CloseAllWindows, CascadeWindows, ActiveWindow, TileHorizontal,
		/// TileVertical, and MinimizeAllWindows will be performed on this object.  If the toolbar does not live
		/// on an actual MDI container form, MdiContainerForm will return null.
		///</p>
		/// </remarks>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public System.Windows.Forms.Form MdiContainerForm
		{
			get
			{
				// Return our stored reference if we've already done this before
				//
				if ( this.parentFormObtained )
					return this.parentForm;

				// The owner form is either the container itself or a child of one; any other
				// layout leaves parentForm null.
				System.Windows.Forms.Form toolbarForm = null;

				//Obtain a reference to the form that contains the toolbar manager.
				toolbarForm = ToolbarsManager.GetOwnerForm();

				// Attempt to obtain a reference to the parent form
				//
				if ( toolbarForm != null )
				{
					// If the toolbar form is a container form, just use it
					//
					if( toolbarForm.IsMdiContainer )
						this.parentForm = toolbarForm;
					else
					{
						// Otherwise just try to use its parent which will be the container form in an MDI app
						//
						try
						{
							// Reading MdiParent demands window permission; the assert lets a
							// partially trusted caller reach it. Any failure is swallowed and the
							// result stays null.
							new UIPermission( UIPermissionWindow.SafeTopLevelWindows ).Assert();

							this.parentForm = toolbarForm.MdiParent;
						}
						catch ( Exception ) {}
					}
				}

				// set the flag to tru so that we don't try to initialize this over
				// and over if it couldn't be obtained
				//
				this.parentFormObtained = true;

				// This result is cached, so a toolbar that is moved to another form later still
				// reports the first form found.
				return this.parentForm;
			}
		}

			#endregion // MdiContainerForm

			#region SelectedItemIndex

		/// <summary>
		/// Index of the selected item.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Returns the index of the selected item in the list.
		/// </p>
		/// </remarks>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public override int SelectedItemIndex
		{
			get 
			{
				foreach ( ListToolItem item in this.ListToolItems )
				{
					// Throws when MdiContainerForm is null; callers reach this only with a
					// container present. Items are compared by reference to the active child form.
					if (item.Value == (object)MdiContainerForm.ActiveMdiChild ) 
						return item.Index;
				}

				// -1 means no listed window is the active child, including when no child is
				// active.
				return -1;
			}
			set
			{
				// The base index is stored first; activation is attempted only for an index in
				// range whose value is a Form, so other values are ignored.
				base.SelectedItemIndex = value;

				// Attempt to activate the associated form
				//
				if ( value > -1 && value < this.ListToolItems.Count )
				{
					if ( this.ListToolItems[value].Value is Form )
					{
						((Form)this.ListToolItems[value].Value).Activate();
					}
				}
			}
		}

			#endregion // SelectedItemIndex

		/// <summary>
		/// Returns true since the list items are populated automatically.
		/// </summary>
		protected internal override bool IsListItemsCollectionReadOnly
		{
			get
			{
				// Items always come from the container's child forms, so the collection is
				// read-only to callers.
				return true;
			}
		}

		#endregion // Public Properties

		#region Private/Internal Properties

			#region SerializedProps

		/// <summary>
		/// Created lazily, only when the deserialization constructor writes into it, because the
		/// shared store cannot be reached until the tool is initialized.
		/// </summary>
		private MdiWindowListPropertyStore SerializedProps
		{
			get
			{
				if ( this.serializedProps == null )
					this.serializedProps = new MdiWindowListPropertyStore( this );

				return this.serializedProps;
			}
		}

			#endregion // SerializedProps

		#endregion // Private/Internal Properties

		#region Public Methods 

			#region ArrangeIcons

		/// <summary>
		/// Arranges the child windows as icons if it has an MdiContainerForm.
		/// </summary>
		public void ArrangeIcons()
		{
			if ( this.MdiContainerForm != null )
				this.MdiContainerForm.LayoutMdi( MdiLayout.ArrangeIcons );
		}

			#endregion // ArrangeIcons

			#region CascadeWindows

		/// <summary>
		/// Layouts the child windows in a cascaded arrangement on an MdiContainerForm.
		/// </summary>
		public void CascadeWindows()
		{
			if ( this.MdiContainerForm != null )
				this.MdiContainerForm.LayoutMdi( MdiLayout.Cascade );
		}

			#endregion // CascadeWindows

			#region CloseAllWindows

		/// <summary>
		/// Closes all child windows on an MdiContainerForm.
		/// </summary>
		public void CloseAllWindows()
		{
			if ( this.MdiContainerForm != null )
			{
				foreach ( Form childForm in this.MdiContainerForm.MdiChildren )
				{
					childForm.Close();
				}

				// The list is emptied here without waiting for a refresh so it never shows forms
				// that were just closed. A child that cancels its close also drops out of the list
				// until the next refresh.
				this.ListToolItems.ClearItems( false );
			}
		}

			#endregion // CloseAllWindows

			#region MinimizeAllWindows

		/// <summary>
		/// Minimizes all the windows on the MdiContainerForm.
		/// </summary>
		public void MinimizeAllWindows()
		{
			if ( this.MdiContainerForm != null )
			{
				foreach ( Form childForm in this.MdiContainerForm.MdiChildren )
				{
					childForm.WindowState = FormWindowState.Minimized;
				}
			}
		}

			#endregion // MinimizeAllWindows

			#region RefreshWindowList

		/// <summary>
		/// Repopulates the list of child windows.
		/// </summary>
		public void RefreshWindowList()
		{
			// The list is rebuilt from scratch each time, so items never go stale or repeat; with
			// no container it is left empty.
			this.ListToolItems.Clear();

			// Loop through our child forms and add them to the list tool
			//
			if ( this.MdiContainerForm != null )
			{
				ListToolItem item;
				foreach ( Form childForm in this.MdiContainerForm.MdiChildren )
				{
					// Create a new list tool item
					//
					item = new ListToolItem();
					item.Text = childForm.Text;
					item.Value = childForm;

					// If this form is active, select it also after adding it.
					// Keep in mind that adding to the list tool nukes the the 
					// previously selected item, so we need to do this in two operations
					//
					if ( this.MdiContainerForm.ActiveMdiChild == childForm )
					{
						// Adding an item clears the previous selection, so the active child is
						// selected from the index Add returns, after it is added.
						this.SelectedItemIndex = this.ListToolItems.Add( item );
					}
					else
						this.ListToolItems.Add( item );
				}
			}
		}

			#endregion // RefreshWindowList
		
			#region TileWindowsHorizontally

		/// <summary>
		/// Layouts the child windows in a tiled horizontally arrangement on an MdiContainerForm.
		/// </summary>
		public void TileWindowsHorizontally()
		{
			if ( this.MdiContainerForm != null )
				this.MdiContainerForm.LayoutMdi( MdiLayout.TileHorizontal );
		}

			#endregion // TileWindowsHorizontally

			#region TileWindowsVertically

		/// <summary>
		/// Layouts the child windows in a tiled vertically arrangement on an MdiContainerForm.
		/// </summary>
		public void TileWindowsVertically()
		{
			if ( this.MdiContainerForm != null )
				this.MdiContainerForm.LayoutMdi( MdiLayout.TileVertical );
		}

			#endregion // TileWindowsVertically

		#endregion // Public Methods 

        #region Base class overrides

			#region Clone

		/// <summary>
		/// Returns a copy of the current tool.
		/// </summary>
		/// <param name="cloneNewInstance">If true a new instance is returned the the Initialize 
		/// method is not called.</param>
		/// <returns>A copy of this object</returns>
		/// <remarks>
		/// <p class="body">
		/// Clones the current tool (control buttons may not be cloned).
		/// </p>
		/// </remarks>
		protected internal override ToolBase Clone(bool cloneNewInstance)
		{
            // Only the key is passed to the constructor; every other setting is copied by
            // InitializeFrom.
            MdiWindowListTool newInstance = new MdiWindowListTool(this.Key);

			newInstance.InitializeFrom( this, cloneNewInstance );

			return newInstance;
		}

			#endregion // Clone

			#region DefaultMoreItemsText

		/// <summary>
		/// Returns the default text for the 'more items indicator'
		/// (&lt;&lt; More Buttons &gt;&gt;)
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Returns the value of the <b>MoreWindowsPrompt</b> property from the resources
		/// </p>
		/// </remarks>
		protected internal override string DefaultMoreItemsText
		{ 
			get { return ResourceStrings.GetString("MoreWindowsPrompt"); }	
		}

			#endregion // DefaultMoreItemsText

			#region GetObjectData

		/// <summary>
		/// Implements ISerializable for the control
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);

			// only save the properties that should be serialized
			//
			if ( this.ShouldSerializeDisplayArrangeIconsCommand() )
				Utils.SerializeProperty( info, "DisplayArrangeIconsCommand", this.DisplayArrangeIconsCommand);

			if ( this.ShouldSerializeDisplayCascadeCommand() )
				Utils.SerializeProperty( info, "DisplayCascadeCommand", this.DisplayCascadeCommand);

			if ( this.ShouldSerializeDisplayCloseWindowsCommand() )
				Utils.SerializeProperty( info, "DisplayCloseWindowsCommand", this.DisplayCloseWindowsCommand);

			if ( this.ShouldSerializeDisplayMinimizeCommand() )
				Utils.SerializeProperty( info, "DisplayMinimizeCommand", this.DisplayMinimizeCommand);

			if ( this.ShouldSerializeDisplayTileHorizontalCommand() )
				Utils.SerializeProperty( info, "DisplayTileHorizontalCommand", this.DisplayTileHorizontalCommand);

			if ( this.ShouldSerializeDisplayTileVerticalCommand() )
				Utils.SerializeProperty( info, "DisplayTileVerticalCommand", this.DisplayTileVerticalCommand);
		}

			#endregion // GetObjectData 

			#region Initialize

        /// <summary>
        /// Initializes the tool
        /// </summary>
        /// <param name="parentCollection">The collection that contains this tool object</param>
        protected internal override void Initialize(ToolsCollectionBase parentCollection)
        {
            base.Initialize(parentCollection);

			// set any properties that had been serialized into the extra shared props slot
			// and clear the sub object
			//
			if ( this.serializedProps != null )
            {
				// Writes straight to the fields rather than through the Display setters, so a
				// restored value neither raises a property-changed notice nor calls
				// ValidateKeyChange.
				this.ExtraSharedProps.ArrangeIconsStyle = serializedProps.ArrangeIconsStyle;

				this.ExtraSharedProps.CascadeStyle = serializedProps.CascadeStyle;

				this.ExtraSharedProps.CloseWindowsStyle = serializedProps.CloseWindowsStyle;

				this.ExtraSharedProps.MinimizeStyle = serializedProps.MinimizeStyle;

				this.ExtraSharedProps.TileHorizontalStyle = serializedProps.TileHorizontalStyle;

				this.ExtraSharedProps.TileVerticalStyle = serializedProps.TileVerticalStyle;

				// clear the sub object referenence
				//
				this.serializedProps = null;
			}
        }

			#endregion // Initialize
			
			#region InitializeFrom
        /// <summary>
        /// Initializes a tool based from a source tool
        /// </summary>
        /// <param name="sourceTool">The source tool</param>
        /// <param name="cloneNewInstance">True means we are creating a clone - not just initializing from an existing tool.</param>
        protected internal override void InitializeFrom( ToolBase sourceTool, bool cloneNewInstance )
        {
            // For a new-instance clone the six styles stay at their defaults; otherwise they are
            // copied from the source. The cast throws if the source is of another tool type.
            base.InitializeFrom( sourceTool, cloneNewInstance );

			// If we are creating a new instance from an existing instance, don't copy properties
			// of the subobject.
			//
			if ( ! cloneNewInstance )
			{
            this.ExtraSharedProps.ArrangeIconsStyle = ((MdiWindowListTool)sourceTool).ExtraSharedProps.DisplayArrangeIconsCommand;

            this.ExtraSharedProps.CascadeStyle = ((MdiWindowListTool)sourceTool).ExtraSharedProps.DisplayCascadeCommand;

            this.ExtraSharedProps.CloseWindowsStyle = ((MdiWindowListTool)sourceTool).ExtraSharedProps.DisplayCloseWindowsCommand;

            this.ExtraSharedProps.MinimizeStyle = ((MdiWindowListTool)sourceTool).ExtraSharedProps.DisplayMinimizeCommand;

            this.ExtraSharedProps.TileHorizontalStyle = ((MdiWindowListTool)sourceTool).ExtraSharedProps.DisplayTileHorizontalCommand;

            this.ExtraSharedProps.TileVerticalStyle = ((MdiWindowListTool)sourceTool).ExtraSharedProps.DisplayTileVerticalCommand;
		}
		}
			#endregion  // InitializeFrom

			#region ShouldSerializeListToolItems

		/// <summary>
		/// Returns false since the list items are never persisted.
		/// </summary>
		protected override bool ShouldSerializeListToolItems( )
		{
			// Never serialize ListToolItems as the list tool gets
			// automatically populated
			//
			return false;
		}
			#endregion  // ShouldSerializeListToolItems

			#region ExtraSharedProps

		/// <summary>
		/// Used to specify the number of extra shared properties
		/// </summary>
		/// <remarks>
		/// <br />
		/// <p class="body">
		/// This property is used to specify the number of extra shared properties. These properties (subcategories)
		/// will be used to store additional shared properties.
		/// </p>
		/// <p class="body">
		/// <seealso cref="ExtraSharedProps"/>
		/// </p>
		/// <br />
		/// </remarks>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable( false )]
		protected override int ExtraSharedPropsCount
		{
			// Claims one slot beyond what the base uses. ExtraSharedProps indexes that slot with
			// base.ExtraSharedPropsCount, which is the last index.
			get { return base.ExtraSharedPropsCount + 1; }
		}

			#endregion ExtraSharedProps

			#region ExtraSharedProps

		/// <summary>
		/// Returns the object that this
		/// instance uses to store
		/// extra shared properties
		/// </summary>
		/// <remarks>
		/// <br />
		/// <p class="body">
		/// Use this property to get the object used to store extra shared properties. Objects will be stored in the 
		/// slot defined by the ExtraSharedPropsCount.
		/// </p>
		/// <p class="body">
		/// <seealso cref="ExtraSharedPropsCount"/>
		/// </p>
		/// <br />
		/// </remarks>
		private MdiWindowListPropertyStore ExtraSharedProps
		{
			get
			{
				// Create the object if its not already created
				//
				if (null == this.GetExtraSharedProps(base.ExtraSharedPropsCount))
				{
					MdiWindowListPropertyStore newSharedProperties = new MdiWindowListPropertyStore(this);

					this.SetExtraSharedProps( newSharedProperties , base.ExtraSharedPropsCount);
				}

				return (MdiWindowListPropertyStore)this.GetExtraSharedProps(base.ExtraSharedPropsCount);
			}
		}

			#endregion ExtraSharedProps

		#endregion // Base class overrides

		#region Type Converter

		/// <summary>
		/// Summary description for MdiWindowListToolConverter.
		/// </summary>
		public class MdiWindowListToolConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Determines if converter supports conversion to passed type
			/// </summary>
			/// <param name="context">Type descriptor context</param>
			/// <param name="destinationType">Type managing conversion</param>
			/// <returns>Boolean value indicating conversion ability</returns>
			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				// Lets the designer write generated code that builds the tool with its key
				// constructor.
				if(destinationType == typeof(InstanceDescriptor)) 
					return true;

				return base.CanConvertTo(context, destinationType);
			}

			/// <summary>
			/// Performs the data type conversion 
			/// </summary>
			/// <param name="context">Type descriptor context</param>
			/// <param name="culture">Culture</param>
			/// <param name="value">Initial value</param>
			/// <param name="destinationType">Type that source is to be converted to</param>
			/// <returns>Converted data type</returns>
			public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object  value, Type destinationType)
			{
				if(destinationType == typeof(InstanceDescriptor)) 
				{
					ConstructorInfo ci = typeof(MdiWindowListTool).GetConstructor(new Type[] {typeof(string)});
                    MdiWindowListTool tool = (MdiWindowListTool)value;

					// Only the key goes into the generated constructor call; false marks the
					// descriptor as incomplete, so the designer also writes the remaining
					// properties.
					return new InstanceDescriptor(ci, new object[] {tool.Key}, false);
				}
				
				return base.ConvertTo(context, culture, value, destinationType);
			}
		}

		#endregion // Type Converter

	#region MdiWindowListPropertyStore
	/// <summary>
	/// Holds the six command display styles. Each field starts at DisplayOnMenuAndDialog, which is
	/// the default the ShouldSerialize and Reset methods use.
	/// </summary>
	private class MdiWindowListPropertyStore : Infragistics.Shared.SubObjectBase
	{
		private MdiWindowListTool					owningTool = null;
		internal MdiWindowListCommandDisplayStyle	ArrangeIconsStyle	= MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
		internal MdiWindowListCommandDisplayStyle	CascadeStyle		= MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
		internal MdiWindowListCommandDisplayStyle	CloseWindowsStyle	= MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
		internal MdiWindowListCommandDisplayStyle	TileHorizontalStyle= MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
		internal MdiWindowListCommandDisplayStyle	TileVerticalStyle	= MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
		internal MdiWindowListCommandDisplayStyle	MinimizeStyle		= MdiWindowListCommandDisplayStyle.DisplayOnMenuAndDialog;
        
		internal MdiWindowListPropertyStore( MdiWindowListTool owningTool)
        {
            //Store a reference to the tool
            this.owningTool = owningTool;
        }
            
        #region Internal Properties

		
		#region DisplayArrangeIconsCommand 

		internal MdiWindowListCommandDisplayStyle DisplayArrangeIconsCommand
		{
			get {return this.ArrangeIconsStyle; }
			set 
			{
				if (value != this.ArrangeIconsStyle )
				{
					// Runs only when the value really changes, so setting the same value again
					// does nothing and raises no notice.
					this.owningTool.ValidateKeyChange();

					// Values outside the enum are rejected before anything is stored, so a failed
					// set leaves the old value in place.
					if ( !Enum.IsDefined(typeof(MdiWindowListCommandDisplayStyle), value) )
					{
						throw new System.ComponentModel.InvalidEnumArgumentException( ResourceStrings.GetString("LE_V2_Exception_22") );
					}

					this.ArrangeIconsStyle = value; 
					// The notice is sent only after the new value is stored, so listeners read the
					// updated style.
					this.owningTool.NotifyPropertyChanged( PropertyIds.DisplayArrangeIconsCommand );
				}
			}
		} 

		#endregion // DisplayArrangeIconsCommand 
		
		#region DisplayCascadeCommand 

		internal MdiWindowListCommandDisplayStyle DisplayCascadeCommand
		{
			get {return this.CascadeStyle; }
			set 
			{
				if (value != this.CascadeStyle )
				{
					this.owningTool.ValidateKeyChange();

					if ( !Enum.IsDefined(typeof(MdiWindowListCommandDisplayStyle), value) )
					{
						throw new System.ComponentModel.InvalidEnumArgumentException( ResourceStrings.GetString("LE_V2_Exception_23") );
					}

					this.CascadeStyle = value; 
					this.owningTool.NotifyPropertyChanged( PropertyIds.DisplayCascadeCommand );
				}
			}
		} 

		#endregion // DisplayCascadeCommand 
		
		#region DisplayCloseWindowsCommand 

		internal MdiWindowListCommandDisplayStyle DisplayCloseWindowsCommand
		{
			get {return this.CloseWindowsStyle; }
			set 
			{
				if (value != this.CloseWindowsStyle )
				{
					this.owningTool.ValidateKeyChange();

					if ( !Enum.IsDefined(typeof(MdiWindowListCommandDisplayStyle), value) )
					{
						throw new System.ComponentModel.InvalidEnumArgumentException( ResourceStrings.GetString("LE_V2_Exception_24") );
					}

					this.CloseWindowsStyle = value; 
					this.owningTool.NotifyPropertyChanged( PropertyIds.DisplayCloseWindowsCommand );
				}
			}
		} 

		#endregion // DisplayCloseWindowsCommand 
		
		#region DisplayTileHorizontalCommand 

		internal MdiWindowListCommandDisplayStyle DisplayTileHorizontalCommand
		{
			get {return this.TileHorizontalStyle; }
			set 
			{
				if (value != this.TileHorizontalStyle )
				{
					this.owningTool.ValidateKeyChange();

					if ( !Enum.IsDefined(typeof(MdiWindowListCommandDisplayStyle), value) )
					{
						throw new System.ComponentModel.InvalidEnumArgumentException( ResourceStrings.GetString("LE_V2_Exception_25") );
					}

					this.TileHorizontalStyle = value; 
					this.owningTool.NotifyPropertyChanged( PropertyIds.DisplayTileHorizontalCommand );
				}
			}
		} 

		#endregion // DisplayTileHorizontalCommand 
		
		#region DisplayTileVerticalCommand 

		internal MdiWindowListCommandDisplayStyle DisplayTileVerticalCommand
		{
			get {return this.TileVerticalStyle; }
			set 
			{
				if (value != this.TileVerticalStyle )
				{
					this.owningTool.ValidateKeyChange();

					if ( !Enum.IsDefined(typeof(MdiWindowListCommandDisplayStyle), value) )
					{
						throw new System.ComponentModel.InvalidEnumArgumentException( ResourceStrings.GetString("LE_V2_Exception_26") );
					}

					this.TileVerticalStyle = value; 
					this.owningTool.NotifyPropertyChanged( PropertyIds.DisplayTileVerticalCommand );
				}
			}
		} 

		#endregion // DisplayTileVerticalCommand 
		
		#region DisplayMinimizeCommand 

		internal MdiWindowListCommandDisplayStyle DisplayMinimizeCommand
		{
			get {return this.MinimizeStyle; }
			set 
			{
				if (value != this.MinimizeStyle )
				{
					this.owningTool.ValidateKeyChange();

					if ( !Enum.IsDefined(typeof(MdiWindowListCommandDisplayStyle), value) )
					{
						throw new System.ComponentModel.InvalidEnumArgumentException( ResourceStrings.GetString("LE_V2_Exception_27") );
					}

					this.MinimizeStyle = value; 
					this.owningTool.NotifyPropertyChanged( PropertyIds.DisplayMinimizeCommand );
				}
			}
		} 

		#endregion // DisplayMinimizeCommand 

        #endregion  // Internal Properties
	}
	#endregion // MdiWindowListPropertyStore
    }
}
