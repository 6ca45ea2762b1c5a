using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics.Shared;
using System.Drawing.Design;

namespace Infragistics.Win
{
	/// <summary>
	///     An abstract control component used to derive ultra controls from.
	/// </summary>
	public abstract class UltraComponentBase : 
		System.ComponentModel.Component
	{
		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="UltraComponentBase"/> class.
		/// </summary>
		protected UltraComponentBase()
		{
		}
		#endregion //Constructors

		/// <summary>
		/// Event notifying that a property has been changed.
		/// </summary>
		/// <value>
		///     This event happens at the end of the 'set' for a property
		///     and after any necessary changes have happened to the control
		///     or component.
		/// </value>
		/// <remarks>
		/// <seealso cref="PropChangeInfo"/>
		/// <seealso cref="PropertyChangedEventArgs"/>
		/// <seealso cref="NotifyPropChange(Enum)"/>
		/// <seealso cref="NotifyPropChange(Enum, PropChangeInfo)"/>
		/// </remarks>
		[ LocalizedDescription("LD_UltraComponentBase_E_PropertyChanged")]
		[ LocalizedCategory("LC_Property Changed") ]
		public event PropertyChangedEventHandler PropertyChanged
		{
			// Handlers are kept in the component's shared Events list under a static key, so a
			// component with no subscribers stores no delegate for this event.
			add    { Events.AddHandler(EVENT_PROPERTYCHANGED, value);}
			remove { Events.RemoveHandler(EVENT_PROPERTYCHANGED, value ); }
		}

		/// <summary>
		///     This method will notify the designer host, if one exists,
		///     of a property change so that it will set the Modified flag
		///     and save the state of the form correctly.
		/// </summary>
		protected void NotifyDesignEnvironmentOfChange()
		{
			// if we are a designtime component, then we need to notify the
			// design environment of the change or the control will not persist
			// correctly. We use the OnComponentChanging/OnComponentChanged
			// methods to notify because they will drive the Modified flag
			// and associate the change with the form it resides on
			if( this.DesignMode )
			{ 
				// try to get the ComponentChangeService.  This will tell 
				// us if we are part of a design host and allow us to 
				// mark the form dirty
				try 
				{
					// GetService returns null when the component is not sited in a designer host,
					// so the null check below is what keeps this a no-op outside a design surface.
					IComponentChangeService cs = GetService( 
						typeof( IComponentChangeService ) 
						) as IComponentChangeService;

					if( cs != null )
					{
						// Changing is raised before Changed so the host sees a complete change
						// pair; the null member means the whole component is reported as changed
						// rather than one property.
						cs.OnComponentChanging( this, null );
						cs.OnComponentChanged( this, null, null, null );
					}
				}
				catch( Exception )
				{
				}
			}
		}

		/// <summary>
		///     Called to the &quot;fire&quot; a 
		///     <see cref="PropertyChanged"/> event.
		/// </summary>
		/// <param name="e">
		///     <see cref="System.EventArgs"/> object that contains data to pass
		///     to the listeners.
		/// </param>
		protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
		{
			// The designer is notified before listeners run, so the form is marked modified even
			// if a handler throws.
			this.NotifyDesignEnvironmentOfChange();
			
			// The delegate is read into a local once, so a handler removed during this call does
			// not cause a null invoke between the check and the call.
			PropertyChangedEventHandler propChange =
				(PropertyChangedEventHandler)Events[ EVENT_PROPERTYCHANGED ];

			// if there are listeners then fire the event
			if( null != propChange )
				propChange( this, e );
		}

		
		/// <summary>
		/// A single static key object is shared by every instance; keys must be distinct objects,
		/// not equal values, for the Events list to tell events apart.
		/// </summary>
		static private readonly object EVENT_PROPERTYCHANGED = new object();
        
		#region NotifyPropChange

		/// <summary>
		///     Notifies the control of a prop change.
		/// </summary>
		/// <param name="propId">The property that has changed</param>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		protected void NotifyPropChange( Enum propId )
		{
			// A null trigger marks this change as originating here rather than being passed up
			// from a sub-object.
			this.NotifyPropChange( propId, null );
		}

		/// <summary>
		///     Notifies the control of a property change.
		/// </summary>
		/// <param name="propId">The property that has changed.</param>
		/// <param name="trigger">
		///     The <see cref="PropChangeInfo"/> object that caused this change.
		/// </param>
		[ EditorBrowsable( EditorBrowsableState.Advanced ) ]
		protected void NotifyPropChange( Enum propId,
			PropChangeInfo trigger )
		{
			// The trigger is wrapped in a new PropChangeInfo that names this component, so
			// listeners can walk the chain from this component back to the originating sub-object.
			OnPropertyChanged(
				new PropertyChangedEventArgs( 
				new PropChangeInfo( this, propId, trigger ) ) );
		}
		#endregion NotifyPropChange
	}

	/// <summary>
	///     An abstract control component used to derive ultra controls from 
	///     that support multiple
	///     <see cref="System.Windows.Forms.Control"/>s.
	/// </summary>
	[ DesignerAttribute( typeof( Infragistics.Win.Design.UltraComponentManagerDesigner ),
		typeof( IDesigner ) ) ]
	public abstract class UltraComponentControlManagerBase : 
		UltraComponentBase, 
		IUltraControl
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UltraComponentControlManagerBase"/> class.
		/// </summary>
		protected UltraComponentControlManagerBase()
		{
		}

		#region BeginUpdate/EndUpdate

		/// <summary>
		/// Specifies whether the control is in the middle of updating.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public bool IsUpdating { get { return this.isUpdating; } }

		/// <summary>
		/// Indicates that are about to make updates to the component and
		/// does not want any update operations such as sorting to be performed
		/// until the EndUpdate call at which point appropriate update operations
		/// will be performed. Please see the <see cref="EndUpdate"/> documentation
		/// for a sample.
		/// </summary>
		public virtual void BeginUpdate() 
		{ 
			// This only sets a flag; nothing is redrawn here. Managed controls skip drawing their
			// element tree while it is set, and there is no nesting count, so one EndUpdate ends
			// any number of BeginUpdate calls.
			this.isUpdating = true; 
		}

		/// <summary>
		/// Indicates that all desired changes are made and we no longer require 
		/// the BeginUpdate setting. Calling EndUpdate also invalidates the controls.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// Example: If we are making changes to all of the columns and the
		/// rows would need to reposition their cells for each column change,
		/// then we should use BeginUpdate/EndUpdate.
		/// </p>
		/// </remarks>
		public virtual void EndUpdate() 
		{ 
			// The flag is cleared before invalidating, so the repaint requested below actually
			// draws instead of being skipped by the IsUpdating check in OnPaint.
			this.isUpdating = false; 

			this.InvalidateControls();
		}

		#endregion // BeginUpdate/EndUpdate

		#region ManagedControlInitialized

		/// <summary>
		/// This method is called from within the Owner property's setter.
		/// Internal method only. Do not call, override or use.
		/// </summary>
		/// 
		/// <param name="control"></param>
		protected internal virtual void 
			ManagedControlInitialized( System.Windows.Forms.Control control )
		{
		}

        #endregion // ManagedControlInitialized

        #region Cursor

        /// <summary>
        /// Returns or sets the mouse cursor that is associated with the control.
        /// This property is used at runtime only.
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// The controls owned by this manager component fall back to this cursor
        /// when no element under the mouse supplies a cursor of its own.
        /// </p>
        /// </remarks>
        [ LocalizedDescription("LD_UltraComponentControlManagerBase_P_Cursor")]
        [ LocalizedCategory("LC_Appearance") ]
        public Cursor Cursor
        {
            // The stored value is returned as is; nothing in this class substitutes a default for
            // null.
            get { return this.cursor; }
            // Setting the cursor raises no property change notification and does not invalidate
            // the owned controls; they read it again the next time their own Cursor is queried.
            set { this.cursor = value; }
        }

        /// <summary>
        /// Returns true if the cursor should be serialized in the code generation.
        /// </summary>
        /// <returns></returns>
        protected bool ShouldSerializeCursor( )
        {
            // A reference comparison against the shared Cursors.Default instance; any other cursor
            // object, even one that looks the same, is serialized.
            return Cursors.Default != this.cursor;
        }

        /// <summary>
        /// Resets the cursor
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Advanced ) ]
        public void ResetCursor( )
        {
            // Goes through the property setter, so overriding behaviour added to the setter also
            // applies on reset.
            this.Cursor = Cursors.Default;
        }
        #endregion // Cursor

		#region FlatMode

		/// <summary>
		///     Specifies if the borders for this control will be flat or
		///     3D beveled.
		/// </summary>
		/// <value>
		///     This is a boolean value. If set to false, the borders of the
		///     control will have a 3D appearance on them. If set to true
		///     they will appear to be flat.
		/// </value>
		[ LocalizedDescription("LD_UltraComponentControlManagerBase_P_FlatMode") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ DefaultValue( false ) ]
		public bool FlatMode
		{
			get	{ return this.flatMode; }
			set	
			{
				// Assigning the current value does nothing, so no redundant dirtying or change
				// event is raised.
				if ( value != this.flatMode ) 
				{
					this.flatMode = value;
                    // Child elements are dirtied before the notification, so listeners reacting to
                    // the change see elements that are already due for re-layout with the new
                    // border style.
                    this.DirtyChildElements();
                    this.NotifyPropChange( UltraControlPropIds.FlatMode );
				}
			}
		}

		/// <summary>
		///     Called to query the control to dirty the child elements
		/// </summary>
		protected abstract void DirtyChildElements();

		#endregion // FlatMode

		#region SupportThemes

		/// <summary>
		/// Specifies whether the control receives application themes.
		/// </summary>
		[ LocalizedDescription("LD_UltraComponentControlManagerBase_P_SupportThemes")]
		[ LocalizedCategory("LC_Appearance") ]
		[ DefaultValue(true) ]
		public bool SupportThemes
		{
			get
			{
				return this.supportsThemes;
			}
			set
			{
                // only do something if the value is different
                if ( value == this.supportsThemes )
                    return;

				// The same value returns early above, so a repeated assignment raises neither a
				// repaint nor a PropertyChanged event.
				this.supportsThemes = value;

				// Theme support changes how elements render, so all owned controls are invalidated
				// before listeners are told.
				this.InvalidateControls();

                this.NotifyPropChange( UltraControlPropIds.SupportThemes );
			}
		}

		#endregion SupportThemes

		#region AlphaBlendEnabled (EXPERIMENTAL)

		/// <summary>
		/// Indicates whether or not alphablending, if hardware acceleration permits it, should occur.
		/// </summary>
		[ LocalizedDescription("LD_UltraComponentControlManagerBase_P_AlphaBlendEnabled")]
		[ LocalizedCategory("LC_Appearance")]
		[ DefaultValue( true ) ]
		public virtual bool AlphaBlendEnabled
		{
			get
			{
				return this.alphaBlendEnabled;
			}
			set
			{
				// Only a real change invalidates the controls and raises the notification.
				if ( this.alphaBlendEnabled != value )
				{
					this.alphaBlendEnabled = value;

					// OnPaint of each managed control passes this value to Draw, so the controls
					// must repaint for the new setting to take effect.
					this.InvalidateControls();

                    this.NotifyPropChange( UltraControlPropIds.AlphaBlendEnabled );
				}
			}
		}
		#endregion AlphaBlendEnabled

		#region Visible

		/// <summary>
		/// Gets/sets whether the 'control' is visible.
		/// </summary>
		[ LocalizedDescription("LD_UltraComponentControlManagerBase_P_Visible")]
		[ LocalizedCategory("LC_Appearance")]
		[ DefaultValue( true ) ]
		public virtual bool Visible
		{
			// This is the manager's own flag; the owned controls' visibility is changed only
			// through ChangeControlsVisibleState.
			get { return this.controlVisible;}
			set
			{
				if ( value == this.controlVisible )
					return;

				this.controlVisible = value;

				// The derived class applies the new state to its controls before listeners are
				// notified, so handlers see the controls already shown or hidden.
				this.ChangeControlsVisibleState( );

                // Visible and Enabled use UltraComponentPropIds while the appearance properties
                // use UltraControlPropIds; listeners must test against the matching enum.
                this.NotifyPropChange( UltraComponentPropIds.Visible );
			}
		}

		/// <summary>
		/// Called when the Visible property changes.
		/// </summary>
		protected abstract void ChangeControlsVisibleState( );

		#endregion Visible

		#region Enabled

		/// <summary>
		/// Gets/sets whether the control is enabled or not.
		/// </summary>
		/// <remarks>
		///     <para>
		///         This is similar to the 
		///         <see cref="System.Windows.Forms.Control"/>
		///         object's <see cref="System.Windows.Forms.Control.Enabled"/> 
		///         property.
		///     </para>
		/// </remarks>
		[ LocalizedDescription("LD_UltraComponentControlManagerBase_P_Enabled")]
		[ LocalizedCategory("LC_Behavior")]
		[ DefaultValue( true ) ]
		public bool Enabled
		{
			// This is the manager's own flag; the owned controls are updated only through
			// ChangeControlsEnabledState.
			get { return this.controlEnabled; }
			set 
			{
				if ( value == this.controlEnabled )
					return; 

				this.controlEnabled = value;

				// Derived classes propagate the new state to every owned control before the
				// notification is raised.
				this.ChangeControlsEnabledState( );

                this.NotifyPropChange( UltraComponentPropIds.Enabled );
			}
		}

		/// <summary>
		/// Called when the Enabled property changes.
		/// </summary>
		protected abstract void ChangeControlsEnabledState( );

		#endregion Enabled

		#region DrawFilter
		/// <summary>
		///     Returns a <see cref="IUIElementDrawFilter"/>, if any,
		///     for this component/control.
		/// </summary>
		/// <remarks>
		///     <p class="body">
		///     Setting this property provides for custom drawing. When creating your
		///     custom filter class you must implement the
		///     <see cref="IUIElementDrawFilter"/> interface
		///     and then assign the class to this property.</p>
		/// </remarks>
		/// <seealso cref="CursorFilter"/>
		/// <seealso cref="CreationFilter"/>
		[ Browsable( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IUIElementDrawFilter DrawFilter
		{
			get
			{
				return this.drawFilter;
			}

			set
			{
				// A reference comparison; assigning the same filter object again does nothing.
				if ( value != this.drawFilter ) 
				{
					this.drawFilter = value;

					// A new draw filter changes what is painted, so the controls are invalidated
					// to repaint with it.
					this.InvalidateControls();

                    this.NotifyPropChange( UltraControlPropIds.DrawFilter );
				}
			}
		}
		#endregion DrawFilter

		#region CursorFilter
		/// <summary>
		///     Returns a <see cref="IUIElementCursorFilter"/>, if any,
		///     for this component/control.
		/// </summary>
		/// <seealso cref="DrawFilter"/>
		/// <seealso cref="CreationFilter"/>
		[ Browsable( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IUIElementCursorFilter CursorFilter
		{
			get
			{
				return this.cursorFilter;
			}

			set
			{
				// A reference comparison; assigning the same filter object again does nothing.
				if ( value != this.cursorFilter ) 
				{
					this.cursorFilter = value;

                    // Unlike the draw and creation filters, no invalidation is needed: the cursor
                    // filter is consulted when a cursor is next resolved, not when painting.
                    this.NotifyPropChange( UltraControlPropIds.CursorFilter );
				}
			}
		}
		#endregion CursorFilter

		#region CreationFilter
		/// <summary>
		///     Returns a <see cref="IUIElementCreationFilter"/>, if any,
		///     for this component/control.
		/// </summary>
		/// <seealso cref="DrawFilter"/>
		/// <seealso cref="CursorFilter"/>
		[ Browsable( false ), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IUIElementCreationFilter CreationFilter
		{
			get
			{
				return this.creationFilter;
			}
			
			set
			{
				// A reference comparison; assigning the same filter object again does nothing.
				if ( value != this.creationFilter ) 
				{
					this.creationFilter = value;

					// Element trees are built through the creation filter, so the controls are
					// invalidated to rebuild their elements with the new filter.
					this.InvalidateControls();

                    this.NotifyPropChange( UltraControlPropIds.CreationFilter );
				}
			}
		}

		/// <summary>
		/// Called to ask the control to invalidate its children since if this flag changes we need to 
		/// recreate the UI elements.
		/// </summary>
		protected abstract void InvalidateControls();
		#endregion CreationFilter

        #region SelectionManager

		/// <summary>
		/// Returns the instance of SelectionManager associated with this control.
		/// </summary>
        protected virtual ISelectionManager GetSelectionManager()
        {
            // Returns null unless a derived class implements ISelectionManager itself or overrides
            // this method.
            return (this as ISelectionManager);
        }

        /// <summary>
        /// The explicit interface member goes through the virtual method so that overrides are
        /// honoured when the component is accessed through IUltraControl.
        /// </summary>
        ISelectionManager IUltraControl.SelectionManager
        {
            get { return this.GetSelectionManager(); }
        }
        #endregion // SelectionManager

		#region OnMouseEnterElement/OnMouseLeaveElement

		/// <summary>
		/// Raises the MouseEnterElement event.
		/// </summary>
		/// <param name="e">
		/// The <see cref="UIElementEventArgs"/> instance 
		/// containing the event data.
		/// </param>
		protected virtual void OnMouseEnterElement( UIElementEventArgs e )
		{
			UIElementEventHandler mouseEnterElement =
				(UIElementEventHandler)this.Events[ EVENT_MOUSEENTERELEMENT ];

			// if there are listeners then fire the event
			if( null != mouseEnterElement )
				mouseEnterElement( this, e );
		}

		/// <summary>
		/// Raises the MouseLeaveElement event.
		/// </summary>
		/// <param name="e">
		/// The <see cref="UIElementEventArgs"/> instance 
		/// containing the event data.
		/// </param>
		protected virtual void OnMouseLeaveElement( UIElementEventArgs e )
		{
			UIElementEventHandler mouseLeaveElement =
				(UIElementEventHandler)this.Events[ EVENT_MOUSELEAVEELEMENT ];

			// if there are listeners then fire the event
			if( null != mouseLeaveElement )
				mouseLeaveElement( this, e );
		}
		#endregion // OnMouseEnterElement/OnMouseLeaveElement
        
		#region MouseEnterElement Event

		/// <summary>
		/// Event notifying that a mouse has entered some element inside an
		/// UltraControl.
		/// </summary>
		/// <value>
		/// This event is raised when a mouse has entered some element inside an
		/// Ultra control.
		/// </value>
		[ LocalizedCategory( "LC_Mouse") ]
		[ LocalizedDescription("LD_UltraComponentControlManagerBase_E_MouseEnterElement")]
		public event UIElementEventHandler MouseEnterElement
        {
            // Uses the same Events list as PropertyChanged, with its own static key.
            add    { this.Events.AddHandler( EVENT_MOUSEENTERELEMENT, value ); }
            remove { this.Events.RemoveHandler( EVENT_MOUSEENTERELEMENT, value ); }
        }

        static private readonly object EVENT_MOUSEENTERELEMENT	= new object( );

		#endregion // MouseEnterElement Event

		#region MouseLeaveElement Event

		/// <summary>
		/// Event notifying that a mouse has left some element inside an
		/// UltraControl.
		/// </summary>
		/// <value>
		/// This event is raised when a mouse has left some element inside an
		/// Ultra control.
		/// </value>
		[ LocalizedCategory( "LC_Mouse") ]
		[ LocalizedDescription("LD_UltraComponentControlManagerBase_E_MouseLeaveElement")]
		public event UIElementEventHandler MouseLeaveElement
		{
			// Uses the same Events list as PropertyChanged, with its own static key.
			add    { this.Events.AddHandler( EVENT_MOUSELEAVEELEMENT, value ); }
			remove { this.Events.RemoveHandler( EVENT_MOUSELEAVEELEMENT, value ); }
		}

		static private readonly object EVENT_MOUSELEAVEELEMENT	= new object( );

		/// <summary>
		/// Implements the FireMouseEnterElement method of the IUltraControl
		/// interface. Management from within UI elements that need to notify
		/// the control that mouse has entered the element.
		/// </summary>
		/// <param name="a">Mouse elements found, if any.</param>
		void IUltraControl.FireMouseEnterElement( UIElementEventArgs a )
		{
			// Routed through the virtual On method so derived classes can intercept the event
			// before listeners receive it.
			this.OnMouseEnterElement( a );
		}

		/// <summary>
		/// Implements the FireMouseLeaveElement method of the IUltraControl
		/// interface. Management from within UI elements that need to notify
		/// the control that mouse has left the element.
		/// </summary>
		/// <param name="a">Mouse elements found, if any.</param>
		void IUltraControl.FireMouseLeaveElement( UIElementEventArgs a )
		{
			// Routed through the virtual On method so derived classes can intercept the event
			// before listeners receive it.
			this.OnMouseLeaveElement( a );
		}

		#endregion // MouseLeaveElement Event
        	           
        #region IUltraControl Member Implementations
		/// <summary>
		/// The interface exposes the manager's settings so UI elements can read them without a
		/// reference to the concrete type.
		/// </summary>
		bool IUltraControl.IsFlatMode { get { return this.FlatMode; } } 	
		bool IUltraControl.SupportThemes { get { return this.SupportThemes; } }
		/// <summary>
		/// The manager's Cursor serves as the default cursor when no element supplies one.
		/// </summary>
		System.Windows.Forms.Cursor IUltraControl.DefaultCursor { get { return this.Cursor; } }
		#endregion IUltraControl Member Implementations

        #region Private Vars
		/// <summary>
		/// These initial values must match the DefaultValue attributes on the properties, or the
		/// designer will serialize and reset them wrongly.
		/// </summary>
		private IUIElementDrawFilter drawFilter = null;
		private IUIElementCursorFilter cursorFilter = null;
		private IUIElementCreationFilter creationFilter = null;
		private bool flatMode = false;
		private bool supportsThemes = true;
		private bool isUpdating = false;
		private bool alphaBlendEnabled = true;
		private bool controlVisible = true;
        /// <summary>
        /// The initial value is the shared Cursors.Default instance that ShouldSerializeCursor
        /// compares against.
        /// </summary>
        private Cursor cursor = Cursors.Default;
        private bool controlEnabled = true;
		#endregion Private Vars
	}

	/// <summary>
	///     An abstract control that creates a UIElement tree which can be independently
	///     rendered.
	/// </summary>
	public abstract class ManagedControlBase :
		Control,
		IUltraControlElement
	{
        #region Constructor
        /// <summary>
        /// Creates an instance of the ManagedControlBase object.
        /// </summary>
        public ManagedControlBase()
        {
            // UserPaint with AllPaintingInWmPaint routes all painting through OnPaint, and Opaque
            // skips background erasing because the element tree paints every pixel.
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.Opaque, true);
            // Transparent back colours are turned off because the control is opaque and does not
            // paint its parent's background behind itself.
            this.SetStyle( ControlStyles.SupportsTransparentBackColor, false );

            // Applies the style bits to a handle that may already exist.
            this.UpdateStyles();
        }

        #endregion Constructor

        #region Cursors

		/// <summary>
		/// Returns the cursor of the element under the mouse, else the owner's cursor,
		/// else the control's own cursor.
		/// </summary>
        public override Cursor Cursor
        {
            // Resolved on each read, so the cursor follows the element under the mouse without
            // being stored.
            get
            {
                // The element is read once into a local so the abstract property is not evaluated
                // twice.
                ControlUIElementBase uiElement = this.ControlUIElement;
                if ( null != uiElement )
                {
                    Cursor c = uiElement.CurrentCursor;
                    if ( c != null )
                        return c;
                }

                // When the element gives no cursor, the manager's Cursor is used, even if a
                // different cursor was assigned to this control directly.
                if ( null != this.owner )
                    return this.owner.Cursor;

                return base.Cursor;
            }
            set
            {
                // The assigned value is returned only when no element cursor and no owner exist,
                // so assigning a cursor has no visible effect while an owner is set.
                base.Cursor = value;
            }
        }

        #endregion // Cursors

		#region ControlUIElement
		/// <summary>
		/// Returns a reference to the top most user interface element for the control.
		/// </summary>
		protected abstract ControlUIElementBase ControlUIElement
        { get; }

		#endregion ControlUIElement
		
		#region Owner
        	
		/// <summary>
		/// The owner is set at most once; the Owner setter throws on any attempt to switch to a
		/// different manager, including to null.
		/// </summary>
		private UltraComponentControlManagerBase owner = null;


		/// <summary>
		/// Gets or sets the UltraComponentControlManagerBase object that owns this control.
		/// </summary>
        [DefaultValue(null)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
		public UltraComponentControlManagerBase Owner
        {
            get { return this.owner; }
            set
            {
                // An owned control cannot be moved to another manager or detached; assigning null
                // throws as well once an owner is set.
                if ( null != this.owner && value != this.owner )
                    throw new System.NotSupportedException( SR.GetString("LE_NotSupportedException_101") );

                // Reassigning the same owner, or null while none is set, returns here without
                // notifying anyone.
                if ( this.owner == value )
                    return;

				// The field is set before the callbacks, so ManagedControlInitialized and
				// OwnerChanged both see the new owner.
				this.owner = value;

				// The manager is told about the control only when it gains an owner, never when
				// the owner is cleared.
				if ( null != this.owner )
					this.owner.ManagedControlInitialized( this );

				// OwnerChanged runs after the manager's initialization, so derived classes can
				// rely on that setup having been done.
				this.OwnerChanged( );
            }
        }

		/// <summary>
		/// Called when the owner has changed.
		/// </summary>
		protected virtual void OwnerChanged( )
		{
		}
		#endregion Owner

		#region OnPaint

		/// <summary>
		///     Called when the region of the host control needs painting.
		/// </summary>
		/// <param name="pe">
		///     The paint parameters for the host control.
		/// </param>
		/// <seealso cref="Control.OnPaint"/>
		protected override void OnPaint( System.Windows.Forms.PaintEventArgs pe )
		{
			// get the calculated control element
			if ( this.ControlUIElement != null && 
				 this.owner != null && 
				 !this.owner.IsUpdating )
			{
				// Nothing is drawn while the owner is updating or before an owner is set; because
				// the control is Opaque, those areas are left unpainted until a later paint. The
				// third argument is true only when the control does not double-buffer itself.
				this.ControlUIElement.Draw( pe.Graphics, pe.ClipRectangle,
					!this.GetStyle( ControlStyles.DoubleBuffer ),
					this.owner.AlphaBlendEnabled );
			}

			// call the base class painting
			base.OnPaint( pe );
		}

		#endregion OnPaint

        #region OnKeyDown

        /// <summary>
        /// Overridden: Raises the KeyDown event and, if it was not handled, passes the key to the control's main UI element.
        /// </summary>
        /// <param name="e">Contains data about the key that was pressed.</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // User handlers see the key first; the element tree acts only if none of them set
            // Handled.
            base.OnKeyDown(e);

			if ( e.Handled )
				return;
            
			// The element may not exist yet, so key handling is skipped until it does.
			if ( null != this.ControlUIElement )
                this.ControlUIElement.ProcessKeyDown( this, e );
        }

        #endregion // OnKeyDown

        #region OnSubObjectPropChanged

		/// <summary>
		/// Reference to the property change event.
		/// </summary>
		private SubObjectPropChangeEventHandler subObjectPropChangeEvent = null;
		
		/// <summary>
		/// Returns a SubObjectPropChangeEventHandler which will be 
		/// used by UltraControlBase to help manage the initialization
		/// and unhooking of event handlers for SubObjectPropChange
		/// events.
		/// </summary>
		protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				// Created once and cached, so the same delegate instance is used for both
				// subscribing and unsubscribing; a new delegate on each read could not be removed
				// reliably.
				if ( null == this.subObjectPropChangeEvent )
					this.subObjectPropChangeEvent = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

				return this.subObjectPropChangeEvent;
			}
		}

		/// <summary>
		///     Handles the event associated with a PropChange in one of
		///     the sub objects.
		/// </summary>
		/// <param name="propChange">
		///     Object which describes which object and property caused a
		///     change.
		/// </param>
		protected virtual void OnSubObjectPropChanged(PropChangeInfo propChange)
		{
		}

        #endregion OnSubObjectPropChanged

        #region IUltraControlElement Implementation

		ControlUIElementBase IUltraControlElement.MainUIElement
        {
			get { return this.ControlUIElement; }
        }

		#endregion IUltraControlElement Implementation
	}

    /// <summary>
    ///     An abstract container control that creates a UIElement tree which can be independently
    ///     rendered.
    /// </summary>
    public abstract class ManagedContainerControlBase :
        ContainerControl,
        IUltraControlElement
    {
        /// <summary>
        /// Creates an instance of the ManagedContainerControlBase object.
        /// </summary>
        public ManagedContainerControlBase()
        {
			// UserPaint with AllPaintingInWmPaint routes all painting through OnPaint, and Opaque
			// skips background erasing because the element tree paints every pixel.
			SetStyle( ControlStyles.UserPaint, true );
			SetStyle( ControlStyles.AllPaintingInWmPaint, true );
			SetStyle( ControlStyles.Opaque, true );
			SetStyle( ControlStyles.SupportsTransparentBackColor, false );
			// Applies the style bits to a handle that may already exist.
			UpdateStyles();
        }

        #region Cursors

        /// <summary>
        /// Returns the cursor of the element under the mouse, else the owner's cursor,
        /// else the control's own cursor.
        /// </summary>
        public override Cursor Cursor
        {
            // Resolved on each read, so the cursor follows the element under the mouse without
            // being stored.
            get
            {
                ControlUIElementBase uiElement = this.ControlUIElement;
                if ( null != uiElement )
                {
                    Cursor c = uiElement.CurrentCursor;
                    if ( c != null )
                        return c;
                }

                // When the element gives no cursor, the manager's Cursor is used, even if a
                // different cursor was assigned to this control directly.
                if ( null != this.owner )
                    return this.owner.Cursor;

                return base.Cursor;
            }
            set
            {
                // The assigned value is returned only when no element cursor and no owner exist.
                base.Cursor = value;
            }
        }

        #endregion // Cursors

        #region ControlUIElement
        /// <summary>
        /// Returns a reference to the top most user interface element for the control.
        /// </summary>
        protected abstract ControlUIElementBase ControlUIElement
        { get; }

        #endregion ControlUIElement

        #region Owner

        private UltraComponentControlManagerBase owner = null;


        /// <summary>
        /// Gets or sets the UltraComponentControlManagerBase object that owns this control.
        /// </summary>
        [DefaultValue(null)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public UltraComponentControlManagerBase Owner
        {
            get { return this.owner; }
            set
            {
                // Same rule as ManagedControlBase: once owned, a control cannot be moved to
                // another manager or detached, and assigning null throws.
                if ( null != this.owner )
                {
                    if ( value != this.owner )
                        throw new System.NotSupportedException( SR.GetString("LE_NotSupportedException_101") );
                }

                // Reassigning the same owner, or null while none is set, returns here without
                // notifying anyone.
                if ( this.owner == value )
                    return;

                // The field is set before the callbacks, so ManagedControlInitialized and
                // OwnerChanged both see the new owner.
                this.owner = value;

                if ( null != this.owner )
                    this.owner.ManagedControlInitialized( this );

                // OwnerChanged runs after the manager's initialization, so derived classes can
                // rely on that setup having been done.
                this.OwnerChanged( );
            }
        }

        /// <summary>
        /// Called when the owner has changed.
        /// </summary>
        protected virtual void OwnerChanged( )
        {
        }
        #endregion Owner

        #region OnPaint

        /// <summary>
        ///     Called when the region of the host control needs painting.
        /// </summary>
        /// <param name="pe">
        ///     The paint parameters for the host control.
        /// </param>
        /// <seealso cref="Control.OnPaint"/>
        protected override void OnPaint( System.Windows.Forms.PaintEventArgs pe )
        {
            // get the calculated control element
            if ( this.ControlUIElement != null &&  
                this.owner != null && 
                !this.owner.IsUpdating )
            {
                // Nothing is drawn while the owner is updating or before an owner is set; the
                // third argument is true only when the control does not double-buffer itself.
                this.ControlUIElement.Draw( pe.Graphics, pe.ClipRectangle,
                    !this.GetStyle( ControlStyles.DoubleBuffer ),
                    this.owner.AlphaBlendEnabled );
            }

            // call the base class painting
            base.OnPaint( pe );
        }

        #endregion OnPaint

        #region OnKeyDown

        /// <summary>
        /// Overridden: Raises the KeyDown event and, if it was not handled, passes the key to the control's main UI element.
        /// </summary>
        /// <param name="e">Contains data about the key that was pressed.</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            // User handlers see the key first; the element tree acts only if none of them set
            // Handled.
            base.OnKeyDown(e);

			if ( e.Handled )
				return;
            
			if ( null != this.ControlUIElement )
                this.ControlUIElement.ProcessKeyDown( this, e );
        }

        #endregion // OnKeyDown

        #region OnSubObjectPropChanged

        /// <summary>
        /// Reference to the property change event.
        /// </summary>
        private SubObjectPropChangeEventHandler subObjectPropChangeEvent = null;
		
        /// <summary>
        /// Returns a SubObjectPropChangeEventHandler which will be 
        /// used by UltraControlBase to help manage the initialization
        /// and unhooking of event handlers for SubObjectPropChange
        /// events.
        /// </summary>
        protected SubObjectPropChangeEventHandler SubObjectPropChangeHandler
        {
            get
            {
                // Created once and cached, so the same delegate instance is used for both
                // subscribing and unsubscribing.
                if ( null == this.subObjectPropChangeEvent )
                    this.subObjectPropChangeEvent = new SubObjectPropChangeEventHandler( this.OnSubObjectPropChanged );

                return this.subObjectPropChangeEvent;
            }
        }

        /// <summary>
        ///     Handles the event associated with a PropChange in one of
        ///     the sub objects.
        /// </summary>
        /// <param name="propChange">
        ///     Object which describes which object and property caused a
        ///     change.
        /// </param>
        protected virtual void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
        }

        #endregion OnSubObjectPropChanged

        #region IUltraControlElement Implementation

        ControlUIElementBase IUltraControlElement.MainUIElement
        {
            get { return this.ControlUIElement; }
        }

        #endregion IUltraControlElement Implementation
    }
}
