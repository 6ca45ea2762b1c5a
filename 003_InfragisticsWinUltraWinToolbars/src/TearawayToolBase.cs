using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinToolbars
{
	#region TearawayToolBase Class

	/// <summary>
    /// Base class for popup tools that can be 'torn' away to float in their own window.
	/// </summary>
	/// <remarks>
    /// <para class="body">
    /// Popup tools are tools that, when clicked, will display a popup window with contents that define the available commands for the tool. The popup will display beneath the toolbar when the tool is in a toolbar, or to the right of the tool when the tool is in an open popup.
    /// </para>
    /// <para class="body">
    /// TearawayToolBase is the base class for popup tools that can be 'torn' away to float in a window of its own.
    /// </para>
    /// </remarks>
	public abstract class TearawayToolBase : PopupToolBase
	{
		#region Private Members

		/// <summary>
		/// This holds the floating toolbar created on demand, or one supplied through
		/// SetTearawayToolbar.
		/// </summary>
		private UltraToolbar tearawayChildToolbar = null;

		// Indicates whether the created toolbar should be destroyed
		private bool createdToolbar	 = false;

		// Serialized AllowTearaway value applied in Initialize
		private DefaultableBoolean pendingAllowTearaway = DefaultableBoolean.Default;

		#endregion // Private Members

        #region Constructor

        /// <summary>
        /// Creates a new <see cref="TearawayToolBase"/> instance.
        /// </summary>
        /// <param name="key">Unique key for this tool.</param>
		public TearawayToolBase( string key ) : base( key ) { }
        #endregion  Constructor

        #region Constructor for serialization

        /// <summary>
        /// Constructor for deserializing an instance
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        protected TearawayToolBase(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
            // Serialized state never restores a tearaway toolbar. It is rebuilt on demand.
            this.tearawayChildToolbar = null;
			this.createdToolbar = false;

			this.pendingAllowTearaway = DefaultableBoolean.Default;

			foreach (SerializationEntry entry in info)
			{
				switch (entry.Name)
				{
					case "AllowTearaway":
						// Preserve the Default state when serialized
						bool dirty, v;
						// The dirty flag marks whether a usable value was present. A missing or
						// unreadable entry leaves the state at Default, so Initialize keeps the
						// shared value.
						v = (bool)Utils.DeserializeProperty( entry, typeof(bool), false, out dirty);
						if (dirty)
							this.pendingAllowTearaway = v ? DefaultableBoolean.True : DefaultableBoolean.False;
						break;
				}
			}
        }
        #endregion Constructor for serialization

		#region Base Overrides

			#region GetObjectData
			/// <summary>
			/// This member overrides <see cref="ToolBase.GetObjectData"/>.
			/// </summary>
            /// <param name="info"></param>
            /// <param name="context"></param>
			protected override void GetObjectData(System.Runtime.Serialization.SerializationInfo info,
				System.Runtime.Serialization.StreamingContext context)
			{
				base.GetObjectData( info, context );

				// This is written only when true on a root tool. Reading an absent entry gives
				// false, which matches ResetAllowTearaway.
				if ( this.ShouldSerializeAllowTearaway() )
					info.AddValue("AllowTearaway", this.AllowTearaway);
			}
			#endregion GetObjectData

		    #region Initialize
			/// <summary>
			/// Called when the tool instance is initially added to the parent collection. This method is
			/// not called until the tool is added to a collection and any associated instances are added
			/// to the appropriate property pages or associated collections.
			/// </summary>
			/// <param name="parentCollection">The current collection that contains this tool</param>
			protected internal override void Initialize( ToolsCollectionBase parentCollection )
			{
				// The field is set directly. Restoring serialized state skips key validation and
				// the change notification.
				base.Initialize( parentCollection );

				// This is how we set the serialized value
				if (this.pendingAllowTearaway == DefaultableBoolean.True)
					this.ExtraSharedProps.allowTearawayValue = true;
				else if (this.pendingAllowTearaway == DefaultableBoolean.False)
					this.ExtraSharedProps.allowTearawayValue = false;

				// This is cleared so that a later Initialize cannot reapply stale serialized data.
				this.pendingAllowTearaway = DefaultableBoolean.Default;
			}
			#endregion Initialize

			#region InitializeFrom
			/// <summary>
			/// Initializes all the settable properties of this object
			/// using another obeject of the same type
            /// <param name="sourceTool">The source to copy settings from</param>
            /// <param name="cloneNewInstance">Indictes if this is a new instance of the source tool.</param>
            /// </summary>
            protected internal override void InitializeFrom(ToolBase sourceTool, bool cloneNewInstance)
			{
				base.InitializeFrom (sourceTool, cloneNewInstance);
			
				// initialize over our own data
				TearawayToolBase tearawayTool = sourceTool as TearawayToolBase;

				// The first assignment goes through the setter and notifies. The second then
				// overwrites the same value directly, whenever this is not a clone.
				if ( tearawayTool != null )
					this.AllowTearaway		= tearawayTool.AllowTearaway;
				
				if ( !cloneNewInstance )
					this.ExtraSharedProps.allowTearawayValue		= ((TearawayToolBase)sourceTool).ExtraSharedProps.AllowTearaway;
			}
			#endregion InitializeFrom	

			#region Reset

		/// <summary>
		/// Resets all properties to their default values.
		/// </summary>
		/// <seealso cref="ToolBase.Reset()"/> for additional details.
		public override void Reset( )
		{
			base.Reset( );
			
			this.ResetAllowTearaway( );
		}
			#endregion //Reset
		
		#endregion // Base Overrides

        #region Properties

            #region Public Properties

				#region AllowTearaway

				/// <summary>
                /// Determines whether the tool allows its popup to be torn away into a floating toolbar.
				/// </summary>
				/// <seealso cref="PopupMenuTool"/>
				/// <seealso cref="TearawayToolBase"/>
				/// <seealso cref="ShouldSerializeAllowTearaway()"/>
				[LocalizedDescription("LD_TearawayToolBase_P_AllowTearaway")]
                [LocalizedCategory("LC_Behavior")]
				public bool AllowTearaway
				{
					get
					{
						// MDI merge copies defer to the underlying tool, as
						// DropDownArrowStyleResolved does.
						if ( this is PopupMenuTool && this.IsMdiMergeTool
							&& this.UnderlyingTool != null && this.UnderlyingTool != this )
							return ((TearawayToolBase)this.UnderlyingTool).AllowTearaway;

						return this.ExtraSharedProps.AllowTearaway;
					}

					set
					{
						this.ExtraSharedProps.AllowTearaway = value;
					}
				}
				
				#region ShouldSerializeAllowTearaway

				/// <summary>
				/// Indicates whether the property is set to a non-default value. Used internally.
				/// </summary>
				/// <seealso cref="TearawayToolBase.AllowTearaway"/>
				protected bool ShouldSerializeAllowTearaway()
				{
					// False is the default, so only true is worth persisting, and then only on the
					// root tool.
					return this.AllowTearaway 
						&& this.IsRootTool;
				}
				#endregion //ShouldSerializeAllowTearaway	

				#region ResetAllowTearaway

				/// <summary>
				/// Resets the AllowTearaway to its default value.
				/// </summary>
				/// <seealso cref="TearawayToolBase.AllowTearaway"/>
				[ EditorBrowsable( EditorBrowsableState.Advanced ) ] 
				public void ResetAllowTearaway()
				{
					this.AllowTearaway = false;
				}
				#endregion //ResetAllowTearaway	

				#endregion // AllowTearaway
			#endregion // Public Properties
            
            #region Internal Properties

				#region TearawayToolbar
				/// <summary>
				/// The UltraToolbar within which child tools are contained.
				/// </summary>
				internal UltraToolbar TearawayToolbar
				{
					get
					{
						if ( this.tearawayChildToolbar == null )
						{
							if ( null == this.ToolbarsManagerInControl )
								throw new InvalidOperationException( ResourceStrings.GetString("LE_V2_Exception_37") );

							// Create a new key for each popup tool so the layout
							// won't have duplicate keys.
							//
							string key = "tearaway_" + this.Key + "_";
							// This probes tearaway_Key_1, tearaway_Key_2 and so on until a name is
							// free, so a second tearaway of the same key gets suffix 2.
							int i = 1;
							for (;this.ToolbarsManagerInControl.Toolbars.Exists(key + i.ToString());i++);

							this.tearawayChildToolbar = new UltraToolbar(key + i.ToString(),
								this.AttachedParentTool != null ? this.AttachedParentTool : this,
								ToolbarItemState.Tearaway);

							// The floating toolbar's caption is taken once at creation and does
							// not follow later caption changes.
							tearawayChildToolbar.Text = this.CaptionResolved;

							// The toolbar is added to the manager before the event fires, so
							// handlers see it in Toolbars.
							this.ToolbarsManagerInControl.Toolbars.Add( tearawayChildToolbar );

							// Call virtual method
							this.OnTearawayToolbarCreated();

							// call the event
							TearawayToolbarCreatedEventArgs e = new TearawayToolbarCreatedEventArgs( tearawayChildToolbar, false );
							this.ToolbarsManagerInControl.RaiseToolbarEvent( ToolbarEventIds.TearawayToolbarCreated, e );

							// Cache the value for the destroy on close flag
							// we will need later when we destroy this toolbar
							//
							this.createdToolbar = e.DestroyOnClose;
						}

						return this.tearawayChildToolbar;
					}
				}
				#endregion TearawayToolbar
            #endregion // Internal Properties

		#endregion  // Properties

		#region Methods

			#region Internal Methods

			#region RemoveTearawayToolbar

			internal void RemoveTearawayToolbar( )
			{

				// Destroy the auto generated toolbar if the createdToolbar
				// flag was true the last time it was created
				//
				if ( this.createdToolbar && this.tearawayChildToolbar != null )
				{
					this.ToolbarsManager.Toolbars.Remove( this.tearawayChildToolbar );
					this.tearawayChildToolbar = null;
				}
			}
			#endregion RemoveTearawayToolbar

			#region SetTearawayToolbar

			/// <summary>
			/// This does not change createdToolbar, so ownership of the supplied toolbar depends on
			/// the flag from the last creation.
			/// </summary>
			internal void SetTearawayToolbar( UltraToolbar popupToolbar )
			{
				this.tearawayChildToolbar = popupToolbar;
			}
			#endregion SetTearawayToolbar

			#endregion // Internal Methods

		#endregion // Methods

		#region Events

		#region "TearawayToolbarCreated" Event

		/// <summary>
		/// Called after the tool has created its tearaway toolbar to associate with the popup tool.
        /// </summary>
        protected virtual void OnTearawayToolbarCreated()
        {
        }
		#endregion "TearawayToolbarCreated" Event

		#endregion Events

        #region Extra Shared Props

        /// <summary>
        /// The extra shared props count.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        protected override int ExtraSharedPropsCount
        {
            // This appends one slot after PopupToolBase's slot, at the index the base count gives.
            get { return base.ExtraSharedPropsCount + 1; }
        }

        private TearawaySharedProps ExtraSharedProps
        {
            get
            {
                if (this.GetExtraSharedProps(base.ExtraSharedPropsCount) == null)
                {
                    TearawaySharedProps props = new TearawaySharedProps(this);
                    this.SetExtraSharedProps(props, base.ExtraSharedPropsCount);
                }

                return (TearawaySharedProps)this.GetExtraSharedProps(base.ExtraSharedPropsCount);
            }
        }

        private class TearawaySharedProps : SubObjectBase
        {
            private TearawayToolBase owningTool = null;

            internal bool allowTearawayValue = false;

            internal TearawaySharedProps(TearawayToolBase owningTool)
            {
                this.owningTool = owningTool;
            }

            internal bool AllowTearaway
            {
                get
                {
                    return this.allowTearawayValue;
                }
                set
                {
                    // Setting the same value does nothing. A real change first checks that the key
                    // may change.
                    if (this.allowTearawayValue != value)
                    {
                        this.owningTool.ValidateKeyChange();
                        this.allowTearawayValue = value;

                        this.owningTool.NotifyPropertyChanged(PropertyIds.AllowTearaway);
                    }
                }
            }
        }
        #endregion Extra Shared Props
    }

	#endregion // TearawayToolBase Class
}
