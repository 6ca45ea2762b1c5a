namespace Infragistics.Win {
    using System;
    using System.Drawing;
    using Infragistics.Shared;
    using System.Security.Permissions;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Collections;
    using System.Drawing.Design;
    using System.Windows.Forms;

    /// <summary>
    /// A fundamental user interface element that from which all UI elements are derived.
    /// </summary>
    public class UIElement : DisposableObject {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the UIElement class.
        /// </summary>
        protected UIElement() {

            this.parentElement = null;
            this.primaryContext = null;
            this.childElementsCollection = null;
            this.enabled = true;
        }

        /// <summary>
        /// Initializes a new instance of the UIElement class.
        /// </summary>
        /// <param name="parent">The parent <see cref="UIElement"/> of the element that is being created. This parameter can't be null, unless this UIElement derives from the <see cref="ControlUIElementBase"/> class.</param>
        public UIElement( UIElement parent ) {

            // Only a control element may be a root. Any other element must be built under a
            // parent.
            if ( null == parent && !( this is ControlUIElementBase ) ) {
                throw new ArgumentNullException();
            }

            this.parentElement = parent;
            this.primaryContext = null;
            this.childElementsCollection = null;
            this.enabled = true;
        }
        #endregion // Constructors

        #region Events
        #endregion // Events

        #region Methods
		#region Virtual

		/// <summary>
		/// Called to position child elements based on their sizing type member. 
		/// </summary>
		protected virtual void PositionChildElements( ) {
		}
        #region Obsoleted
		#endregion //Obsoleted
		#endregion // Virtual
		#endregion // Methods
		#region Private and Protected

		#region Private

		/// <summary>
		/// Returns true if the child elements are out-of-date and need to be verified.
		/// </summary>
		public bool ChildElementsDirty {
            get {
                return this.childElementsCollectionDirty;
            }
        }
		#endregion // Private
        #region Protected
        #region Public

		#endregion //Public

        #region Static
		#endregion //Static

		#endregion //Protected
		#endregion // Private and Protected
        #region Protected Instance Fields

        /// <summary>
        /// All elements share one pan state, because only one middle-button pan can run at a time.
        /// It is a struct held in a static field and always accessed through UIElement.panManager
        /// directly. Copying it to a local would change only the copy.
        /// </summary>
        private static UIElement.MouseMovePanManager panManager = default( UIElement.MouseMovePanManager );

        // A collection of child UIElements.
        protected UIElementsCollection childElementsCollection;
        #endregion // Protected Instance Fields

        #region Private Instance Fields

        // Used to flag whether child elements are out-of-date, i.e. generally due to a change in position of one or more elements.
        protected bool childElementsCollectionDirty = true;

        private object primaryContext;

        /// <summary>
        /// Declaration of rectangle value.
        /// </summary>
        protected Rectangle rectValue;

        // A reference to the UIElement parent of this element.
        protected UIElement parentElement;

        // True when this element is enabled.
        private bool enabled = true;

        // True while this instance is drawing.
        private bool isDrawing = false;
        #endregion //Private Instance Fields

        /// <summary>
        /// Indicates whether any descendent elements are interested in receiving mouse hover notifications.
        /// </summary>
        protected virtual bool WantsMouseHoverNotification {
            get { return false; }
        }

        internal UIElement ElementToReceiveMouseHover {
            get {
                // The first element up the parent chain that wants hover notifications gets them.
                // The result is null when none does.
                if ( this.WantsMouseHoverNotification ) {
                    return this;
                }

                if ( null != this.parentElement ) {
                    return this.parentElement.ElementToReceiveMouseHover;
                }

                return null;
            }
        }

        /// <summary>
        /// Returns true if this element or one of its ancestors is in the middle of drawing. Child elements are not checked.
        /// </summary>
        public bool IsDrawing {
            get {
                // Only the ancestors are checked. A child being drawn does not make its parent
                // report true.
                if ( this.isDrawing ) {
                    return true;
                }

                if ( null == this.parentElement ) {
                    return false;
                }

                return this.parentElement.IsDrawing;
            }
        }

        /// <summary>
        /// Called when the object is being disposed. Derived classes can override this method to do whatever is necessary when disposed if they desire.
        /// </summary>
        protected override void OnDispose() {
            // A pan started by this element has its timers stopped and the cursor restored before
            // the children go away, so no tick runs against a disposed element.
            if ( ( null != UIElement.panManager.VertTimerTickHandler && UIElement.panManager.VertTimerTickHandler.Target == this ) ||
                ( null != UIElement.panManager.HorzTimerTickHandler && UIElement.panManager.HorzTimerTickHandler.Target == this ) ) {
                this.ReleaseCapture();
            }

            if ( null != this.childElementsCollection ) {
                // dispose each child		
                for ( int i = 0; i < this.childElementsCollection.Count; i++ ) {
                    UIElement element = this.childElementsCollection[i];
                    if ( element != null )
                        element.Dispose();
                }
                // Children are disposed in order and the collection is dropped. HasChildElements
                // is then false and a later ChildElements access builds a new, empty collection.
                this.childElementsCollection = null;
            }
        }

        /// <summary>
        /// Verifies the cached state of child elements.
        /// </summary>
        public void VerifyChildElements() {
            this.VerifyChildElements( true );
        }

        /// <summary>
        /// Verifies the cached state of child elements.
        /// </summary>
        /// <param name="recursive">If true, then child elements are also verified.</param>
        public void VerifyChildElements( bool recursive ) {
            this.VerifyChildElements( this.ControlElement, recursive );
        }

        /// <summary>
        /// Verifies the cached state of child elements.
        /// </summary>
        /// <param name="controlElement">The UIElement that provides access to UltraControl.</param>
        /// <param name="recursive">If true, then child elements are also verified.</param>
        protected virtual void VerifyChildElements( ControlUIElementBase controlElement, bool recursive ) {
            // The flag is cleared before the creation filter is asked. A filter that returns true
            // and builds the children itself therefore leaves the element marked clean, and
            // PositionChildElements is skipped.
            bool childDirty = this.childElementsCollectionDirty;
            if ( childDirty ) {
                this.childElementsCollectionDirty = false;

                // The control element must be non-null with a non-null UltraControl. Every element
                // reached from a control element satisfies this.
                if ( controlElement.UltraControl.CreationFilter != null &&
                    controlElement.UltraControl.CreationFilter.BeforeCreateChildElements( this ) == true ) {
                    return;
                }

                this.PositionChildElements();

                if ( controlElement.UltraControl.CreationFilter != null ) {
                    controlElement.UltraControl.CreationFilter.AfterCreateChildElements( this );
                }
            }

            // Children are visited even when this element was clean, because a child can be dirty
            // on its own, for example after its Rect was set.
            if ( recursive && this.HasChildElements ) {
                for ( int i = 0; i < this.childElementsCollection.Count; i++ ) {
                    this.childElementsCollection[i].VerifyChildElements( controlElement, recursive );
                }
            }
        }

        /// <summary>
        /// Gets the suggested maximum number of child elements this element will hold.
        /// </summary>
        protected virtual int ChildElementArrayCapacity {
            get { return 3; }
        }

        /// <summary>
        /// Gets or sets the bounds of the element. This property marks the child elements as dirty when a value is set.
        /// </summary>
        public virtual System.Drawing.Rectangle Rect {
            get {
                return this.rectValue;
            }

            set {
                this.rectValue = value;
                // Setting Rect marks this element's children for repositioning on the next verify.
                // Offset writes rectValue directly and moves the children itself, so it does not
                // set this flag.
                this.childElementsCollectionDirty = true;
            }
        }

        /// <summary>
        /// Offsets this element's Rect, and recursively offsets all child elements.
        /// </summary>
        /// <param name="deltaX">The number of pixels to move the element and children horizontally.</param>
        /// <param name="deltaY">The number of pixels to move the element and children vertically.</param>
        public void Offset( int deltaX, int deltaY ) {
            this.Offset( deltaX, deltaY, true );
        }

        /// <summary>
        /// Offsets this element's Rect, and optionally recursively offsets child elements.
        /// </summary>
        /// <param name="deltaX">The number of pixels to move the element and children horizontally.</param>
        /// <param name="deltaY">The number of pixels to move the element and children vertically.</param>
        /// <param name="recursive">Specifies whether or not the children should recursively also be offset.</param>
        public virtual void Offset( int deltaX, int deltaY, bool recursive ) {
            // Bail out if we don't have to do anything.
            if ( 0 == deltaX && 0 == deltaY )
                return;

            // Adjust the rectangle for this element.
            this.rectValue.Offset( deltaX, deltaY );

            // If we have child elements, offset each one.
            if ( recursive && null != this.childElementsCollection ) {
                // Children are moved by the same delta so their layout stays valid without marking
                // anything dirty.
                for ( int i = 0; i < this.childElementsCollection.Count; i++ ) {
                    this.childElementsCollection[i].Offset( deltaX, deltaY, recursive );
                }
            }
        }

        /// <summary>
        /// Gets the UIElement parent of this element.
        /// </summary>
        public UIElement Parent {
            get {
                return this.parentElement;
            }
        }

        /// <summary>
        /// Logically sets the parent link of this object. Note that nothing is physically
        /// parented with this method - it just adjusts the links.
        /// </summary>
        /// <param name="parent">The new parent element.</param>
        protected void SetParent( UIElement parent ) {
            this.parentElement = parent;
        }

        #region Elements Changed

        /// <summary>
        /// Notifies this element that child element positions have changed, thereby marking children as dirty.
        /// </summary>
        protected virtual void InternalSetElementsChanged() {
            if ( null != this.parentElement ) {
                this.parentElement.InternalSetElementsChanged();
            }
        }

        /// <summary>
        /// Marks child elements as dirty.
        /// </summary>
        public void DirtyChildElements() {
            this.DirtyChildElements( true );
        }

        protected Cursor InternalCursorFromAppearance( AppearanceData appData ) {
            return null;
        }

        /// <summary>
        /// Marks child elements as dirty.
        /// </summary>
        /// <param name="invalidate">Specifies whether this UIElement should be invalidated</param>
        public void DirtyChildElements( bool invalidate ) {
            this.childElementsCollectionDirty = true;

            if ( invalidate )
                this.Invalidate();

            // This passes the change up the parent chain. A subclass override can stop or extend
            // it.
            this.InternalSetElementsChanged();
        }
        #endregion // Elements Changed


        /// <summary>
        /// Returns the control the element is associated with.
        /// </summary>
        public virtual System.Windows.Forms.Control Control {
            get {
                if ( null != this.parentElement )
                    return this.parentElement.Control;

                return null;
            }
        }

        /// <summary>
        /// Returns the first UIElement of the specified type.
        /// </summary>
        /// <param name="type">The UIElement type to search for.</param>
        /// <returns>The first matching UIElement in the collection.</returns>
        public virtual UIElement GetDescendant( System.Type type ) {
            return this.GetDescendant( type, null );
        }

        /// <summary>
        /// Returns the first UIElement of the specified type.
        /// </summary>
        /// <param name="type">The UIElement type to search for.</param>
        /// <param name="context">If not null, a context object that the element must contain.</param>
        /// <returns>The first matching UIElement in the collection.</returns>
        public virtual UIElement GetDescendant( System.Type type, object context ) {
            object[] contexts = null;
            if ( null != context ) {
                contexts = new object[] { context };
            }

            return this.GetDescendant( type, contexts );
        }

        /// <summary>
        /// Returns the first UIElement of the specified type.
        /// </summary>
        /// <param name="type">The UIElement type to search for.</param>
        /// <param name="contexts">An array of contexts the element must hold.</param>
        /// <returns>The first matching UIElement in the collection.</returns>
        public virtual UIElement GetDescendant( System.Type type, object[] contexts ) {
            // A match on this element ends the search, even when its contexts do not qualify. Its
            // children are then not searched, and null is returned.
            if ( this.GetType() == type || this.GetType().IsSubclassOf( type ) ) {
                bool qualifies = true;
                // A null contexts array means any element of the type qualifies.
                for ( int i = 0; null != contexts && i < contexts.Length; ++i ) {
                    if ( !this.HasContext( contexts[i] ) ) {
                        qualifies = false;
                        break;
                    }
                }

                if ( !qualifies ) {
                    return null;
                }

                return this;
            }

            if ( this.HasChildElements ) {
                for ( int i = 0; i < this.childElementsCollection.Count; i++ ) {
                    UIElement element = this.childElementsCollection[i].GetDescendant( type, contexts );
                    if ( null != element )
                        return element;
                }
            }

            return null;
        }

        /// <summary>
        /// Determines if a context object is bound to this element only.
        /// </summary>
        /// <param name="context">A context object to compare against.</param>
        /// <returns>True if the context parameter is this element's context exactly. </returns>
        public bool HasContext( object context ) {
            return this.HasContext( context, true );
        }

		/// <summary>
		/// If the element has a selectable object in it's context this property will return it. If the 
		/// object is not contained in the immediate element it will walk the tree looking for one. 
		/// </summary>
		public virtual Infragistics.Shared.ISelectableItem SelectableItem {
			get {
				// The first ancestor whose primary context is selectable wins, even when nearer
				// ancestors have other contexts.
				if ( null != this.primaryContext && this.primaryContext is Infragistics.Shared.ISelectableItem  ) {
					return (Infragistics.Shared.ISelectableItem)this.primaryContext;
				}

				if ( null != this.parentElement ) {
					return this.parentElement.SelectableItem;
				}

				return null;
			}
		}

        /// <summary>
        /// Determines if a context object is bound to this element only.
        /// </summary>
        /// <param name="context">A context object to compare against.</param>
        /// <param name="checkParentElementContexts">A boolean value indicating if the parent elements should also be searched.</param>
        /// <returns>True if the context parameter is this element's context exactly. </returns>
        public bool HasContext( object context, bool checkParentElementContexts ) {
			// context must be non-null, because its runtime type drives the lookup. A match also
			// needs reference equality with the first context of that type found.
			return context == this.GetContext( context.GetType(), checkParentElementContexts );
        }

        /// <summary>
        /// Gets the element's primary context, or the context from its closest parent with a context, or null.  
        /// </summary>
        /// <returns>The first matching context encountered, which may be the primary context.</returns>
        public object GetContext() {
            return this.GetContext( null );
        }

        /// <summary>
        /// Returns the element's primary context if it's of the specified type, or a parents context of the specified type, or null.  
        /// </summary>
        /// <param name="type">The type to search for.</param>
        /// <returns>The context object if found, else null.</returns>
        public object GetContext( System.Type type ) {
            return this.GetContext( type, true );
        }

        /// <summary>
        /// Returns a context object of the specified type from this element's primary or an ancestor.
        /// </summary>
        /// <param name="type">The type to search for.</param>
        /// <param name="checkParentElementContexts">A boolean value indicating if the parent elements should also be searched.</param>
        /// <returns>The first matching context encountered, which may be the primary context.</returns>
        public virtual object GetContext( System.Type type, bool checkParentElementContexts ) {
            // A null type matches any primary context, so the parameterless GetContext returns the
            // nearest context up the chain.
            if ( null != this.primaryContext ) {
                if ( null == type || this.primaryContext.GetType() == type || this.primaryContext.GetType().IsSubclassOf(type) ) {
                    return this.primaryContext;
                }
            }

            // Parents are searched through GetContext(type), which always keeps climbing, so the
            // whole ancestor chain is searched.
            if  (null != this.parentElement ) {
                if ( checkParentElementContexts) {
                    return this.parentElement.GetContext( type );
                }
            }

            return null;
        }

        /// <summary>
        /// Determines if this UIElement has child elements.
        /// </summary>
        public bool HasChildElements {
            get {
                return null != this.childElementsCollection && this.childElementsCollection.Count > 0;
            }
        }

        /// <summary>
        /// Determines if this UIElement has a child elements collection.
        /// </summary>
        internal bool HasChildElementsCollection {
            get {
                return null != this.childElementsCollection;
            }
        }

        /// <summary>
        /// Returns the cursor for this element, or the cursor of its closest ancestor that has one.
        /// </summary>
        public virtual Cursor Cursor {
            get {
                // Gets the AppearanceData from the UIElement.
                AppearanceData appearance = new AppearanceData();
                AppearancePropFlags requestedProps = AppearancePropFlags.Cursor;
                this.InitAppearance( ref appearance, ref requestedProps );

                // If there was no cursor set in the UIElement's AppearanceData, check 
                // the parent elements cursor.
                if ( null != appearance.Cursor )
                    return appearance.Cursor;

                if ( null != this.parentElement )
                    return this.parentElement.Cursor;

                return null;
            }
        }

        #region Events to override

        /// <summary>
        /// Called when a mouse down events occurs.
        /// </summary>
        /// <param name="e">A MouseEventArgs instance containing event information.</param>
        /// <param name="adjustableArea">If true, the mouse event occurred in a boundary area adjacent to the element</param>
        /// <param name="captureMouseForElement">If capturing is desired, this parameter should be set to the element requesting the capture.</param>
        /// <returns>True if this element consumed the event, and no further bubbling to parent elements should occur, else false.</returns>
        protected internal virtual bool OnMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement ) {
            // The current cursor is saved on every mouse down, not only for panning, so that
            // ReleaseCapture can put it back.
            UIElement.panManager.OriginalCursor = Cursor.Current;

            bool supportsVPanning = this.SupportsVerticalMousePanning;
            bool supportsHPanning = this.SupportsHorizontalMousePanning;

            // If we're handling the mouse button and are supposed to be supporting
            // the mouse panning feature, then initiate that now.
            if ( (supportsVPanning || supportsHPanning) && 
				 e.Button == System.Windows.Forms.MouseButtons.Middle ) {
				
                // The helper control marks the pan origin. ReleaseCapture hides it and drops it
                // again.
                UIElement.panManager.PanManagerControl = new PanningFormInternal( this.Control as UltraControlBase, supportsVPanning, supportsHPanning);

                // Asking for capture keeps mouse messages coming to this element while the pointer
                // leaves it during the pan.
                captureMouseForElement = this;
                UIElement.panManager.MouseOriginPoint = Cursor.Position;
                UIElement.panManager.PanManagerControl.SetCursorWithPoint( UIElement.panManager.MouseOriginPoint );
                Cursor.Current = this.GetPanningCursor(supportsVPanning, supportsHPanning);

                if ( supportsVPanning ) {
                    UIElement.panManager.VertTimer = new System.Windows.Forms.Timer();
                    UIElement.panManager.VertTimerTickHandler = new EventHandler( this.OnVertTimerTick );
                    UIElement.panManager.VertTimer.Tick += UIElement.panManager.VertTimerTickHandler;
                    // The 1 ms first interval makes the first tick come at once. Each tick then
                    // recomputes the interval from the distance to the origin.
                    UIElement.panManager.VertTimer.Interval = 1;
                    UIElement.panManager.VertTimer.Start();
                }

                if ( supportsHPanning ) {
                    UIElement.panManager.HorzTimer = new System.Windows.Forms.Timer();
                    UIElement.panManager.HorzTimerTickHandler = new EventHandler( this.OnHorzTimerTick );
                    UIElement.panManager.HorzTimer.Tick += UIElement.panManager.HorzTimerTickHandler;
                    UIElement.panManager.HorzTimer.Interval = 1;
                    UIElement.panManager.HorzTimer.Start();
                }
                // Returning true consumes the middle-button press, so parents never see it.
                return true;
            }

            // The event bubbles up the parent chain until one element returns true. The root
            // returns false.
            return null != this.parentElement && this.parentElement.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
        }

        /// <summary>
        /// Called when a mouse move events occurs.
        /// </summary>
        /// <param name="e">A MouseEventArgs instance containing event information.</param>
        protected internal virtual void OnMouseMove( System.Windows.Forms.MouseEventArgs e ) {
            if ( null != this.parentElement ) {
                this.parentElement.OnMouseMove( e );
            }
        }

        /// <summary>
        /// Called when a mouse up events occurs.
        /// </summary>
        /// <param name="e">A MouseEventArgs instance containing event information.</param>
        /// <returns>True if this element consumed the event, and no further bubbling to parent elements should occur, else false.</returns>
        protected internal virtual bool OnMouseUp( System.Windows.Forms.MouseEventArgs e ) {
            this.ReleaseCapture();

            return null != this.parentElement && this.parentElement.OnMouseUp( e );
        }

        /// <summary>
         /// Called when a mouse hover events occurs.
         /// Note: Whether MouseHover is called, depends upon the CausesMouseHover property <see cref="ControlUIElementBase.CausesMouseHover"/>.
         /// </summary>
        protected internal virtual void OnMouseHover() {
			if ( null != this.parentElement ) {
				this.parentElement.OnMouseHover();
			}
        }

        /// <summary>
        /// Called when the mouse enters this element.
        /// Note: Whether MouseEnter is called, depends upon the CausesMouseHover property <see cref="ControlUIElementBase.CausesMouseHover"/>.
        /// </summary>
        protected internal virtual void OnMouseEnter() {
        }

        /// <summary>
        /// Called when the mouse leaves this element.
        /// Note: Whether MouseLeave is called, depends upon the CausesMouseHover property <see cref="ControlUIElementBase.CausesMouseHover"/>.
        /// </summary>
        protected internal virtual void OnMouseLeave() {
        }

		/// <summary>
		/// Called when a click event occurs.
		/// </summary>
        protected internal virtual void OnClick() {
            if ( null != this.parentElement ) {
                this.parentElement.OnClick();
            }
        }

        /// <summary>
        /// Called when a double-click event occurs.
        /// </summary>
        /// <param name="adjustableArea">If true, the mouse event occurred in a boundary area adjacent to the element</param>
        protected internal virtual void OnDoubleClick( bool adjustableArea ) {
            if ( null != this.parentElement ) {
                // Only the element under the mouse gets the adjustableArea value. Parents always
                // receive false.
                this.parentElement.OnDoubleClick( false );
            }
        }

        /// <summary>
        /// Called when an initiated capture of the mouse is being aborted.
        /// </summary>
        protected internal virtual void OnCaptureAborted() {
            this.ReleaseCapture();

            if ( null != this.parentElement ) {
                this.parentElement.OnCaptureAborted();
            }
        }
        #endregion // Events to Override

        #region Invalidate

        /// <summary>
        /// Invalidates the portion of the Users Control that overlaps with this element.
        /// </summary>
        public virtual void Invalidate( ) {
            this.Invalidate(false);        
        }
		
        /// <summary>
        /// Invalidates the portion of the Users Control that overlaps with this element.
        /// </summary>
        public virtual void Invalidate(bool update) { 
		    Control control = this.Control;

            UltraControlBase ctrlBase = control as UltraControlBase;

            // A control in the middle of an update skips all invalidation. Callers then rely on
            // the control's own repaint after the update.
            if (ctrlBase != null && ctrlBase.IsUpdating)
                return;

            if (control != null) {
                // Only this element's Rect is invalidated, in the control's client coordinates.
                control.Invalidate(this.Rect);
                 
                if (update)
                    control.Update();
            }             
        }
		#endregion // Invalidate

		#region GetCommonAncestor

		/// <summary>
		/// Returns the nearest common ancestor between two UIElements. 
		/// </summary>
		/// <param name="element1">The first element.</param>
		/// <param name="element2">The second element.</param>
		/// <returns>
		/// The common ancestor or null if none can be found.
		/// </returns>
		public static UIElement GetCommonAncestor( UIElement element1, UIElement element2 ) {
			if ( null == element1 || null == element2 ) {
				return null;
			}

			// locate the element with the 'deepest' (highest) nested depth
			// as this will be closest to the common ancestor
			int depth1 = element1.NestDepth;
			int depth2 = element2.NestDepth;
			
			// Both elements are first brought to the same depth. For example, depths 3 and 1
			// become 1 and 1 after two parent steps on the first element. Then both climb together
			// until they meet.
			while ( depth1 != depth2 ) {
				if ( depth1 > depth2 ) {
					element1 = element1.parentElement;
					--depth1;
					continue;
				}
				else {
					element2 = element2.parentElement;
					--depth2;
					continue;
				}
			}

			// now step up both element's chains until we find the 
			// common ancestor.
			while ( element1 != element2 ) {
				element1 = element1.parentElement;
				element2 = element2.parentElement;
				--depth1;
				--depth2;

				// at each step, check the element against the other
				// since we may have nested grandchild elements
				if ( element1 == element2 ) {
					return element1;
				}

				// if we've reached the top of the nesting chain and
				// still haven't found our element then return null
				if ( depth1 <= 0 ) {
					return null;
				}
			}

			return element1;
		}
		#endregion // GetCommonAncestor

		/// <summary>
		/// Returns the nesting depth of this element relative to the highest parent element. (Parent element's have a NestDepth of 0.)
		/// </summary>
		public int NestDepth {
			get {
				// A root has depth 0 and each parent step adds 1. The cost is linear in the depth.
				if ( null == this.parentElement ) {
					return 0;
				}

				return this.parentElement.NestDepth + 1;
			}
		}

        /// <summary>
        /// Searches up the parent chain and returns the first element that is of the specified type.
        /// </summary>
        /// <param name="type">The UIElement type to search for.</param>
        /// <returns>This element or the nearest ancestor of the specified type, or null if there is none.</returns>
        public UIElement GetAncestor( System.Type type ) {
            // This element itself counts as a match, so an element of the searched type returns
            // itself.
            if ( this.GetType() == type || this.GetType().IsSubclassOf( type ) ) {
                return this;
            }

            if ( null == this.parentElement )
                return null;

            return this.parentElement.GetAncestor( type );
        }

        /// <summary>
        /// Returns true if this element has the specified element as a parent.
        /// </summary>
        /// <param name="ancestor">The specific element to look for in the parent chain.</param>
        /// <returns>True is the specified element is an ancestor or false if not.</returns>
		public bool HasAncestor( UIElement ancestor ) {
			// A null ancestor returns true for a root and for any element, since the walk ends at
			// a null parent.
			if ( ancestor == this.parentElement ) {
				return true;
			}

			if ( null == this.parentElement ) {
				return false;
			}

			return this.parentElement.HasAncestor( ancestor );
		}

        /// <summary>
		/// Gets the adjustment range for the current point in this adjustable element and returns
		/// it in the range parameter.
        /// </summary>
        /// <param name="point">The point under the mouse cursor.</param>
        /// <param name="range">The range for the element.</param>
        public virtual void GetAdjustmentRange( System.Drawing.Point point, out UIElementAdjustmentRangeParams range ) {
            range = new UIElementAdjustmentRangeParams();
        }

        /// <summary>
        /// Returns the Cursor to use for the specified point.
        /// </summary>
        /// <param name="point">The position with which the Cursor is associated.</param>
        /// <returns>The Cursor if there is one, else null.</returns>
        public virtual System.Windows.Forms.Cursor GetAdjustableCursor( System.Drawing.Point point) {
            return null;
        }
        
        /// <summary>
        /// Gets the collection of child UIElements.
        /// </summary>
        public UIElementsCollection ChildElements {
            get {
                if ( null == this.childElementsCollection ) {
                    // The collection is created lazily on first access, sized by
                    // ChildElementArrayCapacity. Use HasChildElements to test without creating it.
                    this.childElementsCollection = new UIElementsCollection( this.ChildElementArrayCapacity );
                }

                return this.childElementsCollection;
            }
        }

        /// <summary>
        /// Gets and sets the primary context for the element. To retrieve other contexts and context
        /// in this element's ancestors, use context methods.
        /// </summary>
        protected object PrimaryContext {
            get { return this.primaryContext; }
            set { this.primaryContext = value; }
        }

        /// <summary>
        /// Returns a reference to the nearest control element in the parent chain. 
        /// </summary>
		public ControlUIElementBase ControlElement {
			get { 
				// A control element is its own control element. Any other element climbs to the
				// nearest one, or gets null when it is detached.
				if ( this is ControlUIElementBase ) {
					return this as ControlUIElementBase;
				}

				if ( null != this.parentElement ) {
					return this.parentElement.ControlElement;
				}

				return null;
			}
		}

		#region Print and Draw Methods

		/// <summary>
		/// Allows the control that owns this element to print it.
		/// </summary>
		/// <param name="graphics">The graphics context with which to draw the element.</param>
		/// <param name="clipText">Flag telling if the element's text should be clipped or whether it should expand 
		/// beyond the boundaries.</param>
		/// <remarks>This version of Print does not draw an elements image.</remarks>
		public virtual void Print( Graphics graphics, bool clipText ) {
			this.DrawElement( graphics, this.Rect, false, false, clipText, false );            
		}

        /// <summary>
        /// Draws this element and any of its child elements.
        /// </summary>
        /// <param name="graphics">The graphics context with which to draw the element.</param>
        /// <param name="invalidRectangle">The rectangular area that must be drawn.</param>
        /// <param name="doubleBuffer">A flag specifying whether or not to double buffer the element.</param>
        /// <param name="isAlphaBlendingSupported">A flag specifying whether or not alpha blending is supported.</param>
        /// <param name="forceDrawAsFocused">A flag specifying whether the element should be drawn as focused even if the control doesn't have focus.</param>
		public virtual void Draw( Graphics graphics, Rectangle invalidRectangle, bool doubleBuffer, bool isAlphaBlendingSupported, bool forceDrawAsFocused ) {
			this.DrawElement( graphics, invalidRectangle, doubleBuffer, isAlphaBlendingSupported, false, forceDrawAsFocused );
        }
        
        /// <summary>
        /// Draws this element and any of its child elements.
        /// </summary>
        /// <param name="graphics">The graphics context with which to draw the element.</param>
        /// <param name="invalidRectangle">The rectangular area that must be drawn.</param>
        /// <param name="doubleBuffer">A flag specifying whether or not to double buffer the element.</param>
        /// <param name="isAlphaBlendingSupported">A flag specifying whether or not alpha blending is supported.</param>
        public virtual void Draw( Graphics graphics, Rectangle invalidRectangle, bool doubleBuffer, bool isAlphaBlendingSupported ) {
			this.DrawElement( graphics, invalidRectangle, doubleBuffer, isAlphaBlendingSupported, false, false );
		}
		#endregion // Print and Draw Methods

		private void DrawElement( Graphics graphics, Rectangle invalidRectangle, bool doubleBuffer, bool isAlphaBlendingSupported, bool clipText, bool forceDrawAsFocused ) {
			AppearanceData appData = new AppearanceData();
            DrawCache cacheHolder = new DrawCache( graphics, this, isAlphaBlendingSupported, doubleBuffer );
            // Themes are never used when printing, even when the control and the system both
            // support them.
            bool usesThemes = !this.ControlElement.IsPrint && 
                this.ControlElement.UltraControl.SupportThemes && XPThemes.ThemesSupported && 
                XPThemes.IsThemeActive && XPThemes.AppControlsThemeThemed;

			UIElementDrawParams drawParams = new UIElementDrawParams(
											 this,
											 cacheHolder,
											 invalidRectangle,
											 ref appData,
											 clipText,
                                             usesThemes,
                                             forceDrawAsFocused );

            // If we have a parent element, get the parent's appearance to pass to our Draw method.
            if (this.Parent != null)
                drawParams.AppearanceData = this.GetParentAppearance();

            // This needs to be set at the start of each draw sequence.
            drawParams.ControlElement.LastElementWithFocus = null;

			using (cacheHolder)
				this.Draw(ref drawParams);
		}

        private AppearanceData GetParentAppearance() {
            
            // This routine will walk up the tree from the immediate parent
            // through the control element and compile an appearance for this
            // element to start with
            System.Collections.Stack appearanceStack = new System.Collections.Stack( this.NestDepth );
            UIElement currentElement = this.Parent;
            while (currentElement != null) {
                appearanceStack.Push( currentElement );
                currentElement = currentElement.Parent;
            }

            AppearanceData returnAppData = new AppearanceData();

            while ( appearanceStack.Count > 0 ) {
                UIElement element = appearanceStack.Pop() as UIElement;

                if (element != null)
                    returnAppData = element.CascadeAppearance(returnAppData);
            }

            return returnAppData;
        }

        /// <summary>
        /// Cascades this element's appearance properties with the passed in appearance properties.
        /// </summary>
        /// <param name="parentAppeararance">The parent's appearance data</param>
        /// <returns>The cummulative appearance for the parent and this element.</returns>
        private AppearanceData CascadeAppearance(AppearanceData parentAppeararance) {
            // This routine will take the passed-in appearance as the default
            // values and overlay it with this controls appearance settings

            AppearanceData returnAppData = new AppearanceData();
            AppearancePropFlags requestedProps = AppearancePropFlags.AllRender;
            this.InitAppearance(ref returnAppData, ref requestedProps );

            // Mask out the back color 2 and back color alpha including any normal border.
            requestedProps &=  ~( 
                                AppearancePropFlags.BackColor2 | 
                                AppearancePropFlags.BackColorAlpha | 
                                AppearancePropFlags.BorderColor ); 

            // Only properties the element left unresolved are filled from the parent when the
            // flags pass that state back. A zero value skips the merge.
            if ( requestedProps != 0 ) {
                    // The child elements need to be overridden by their parents
                    AppearanceData.MergeAppearance(ref returnAppData, parentAppeararance, ref requestedProps);
            }

            return returnAppData;
        }

        /// <summary>
        /// Draws this element and any of its child elements.
        /// </summary>
        /// <param name="drawParams">The parameters pertaining to how the element should be drawn.</param>
        private void Draw(ref UIElementDrawParams drawParams) {
			// If the element is not to be drawn then don't draw
            if ( !this.IsElementDrawn )
                return;

            // This is always cleared in finally, so IsDrawing cannot stay true after an exception
            // or an early return.
            this.isDrawing = true;

            try {
                // let the element know that it's about to be drawn
                this.OnBeforeDraw();

                // Children are positioned before drawing, so the draw uses up-to-date layout.
                this.VerifyChildElements( drawParams.ControlElement, true );

                // Clip the invalid rect with our own rect
                Rectangle invalidRectIntersection = this.IntersectInvalidRect( drawParams.InvalidRect );

                // An element outside the invalid area draws nothing, and its children are skipped
                // as well.
                if ( invalidRectIntersection.IsEmpty )
                    // The intersection is empty so clipping is not necessary.
                    return;

                if (invalidRectIntersection.Height == 0 || invalidRectIntersection.Width == 0) {
                    return;
                }
                                
                UIElementDrawParams defaultDrawParams = drawParams;

                defaultDrawParams.SetDrawPhase( DrawPhase.BeforeDrawElement );
                // The phases below see only the part of the invalid area inside this element.
                defaultDrawParams.Reuse( this, invalidRectIntersection );
            
                defaultDrawParams.AppearanceData = this.CascadeAppearance(drawParams.AppearanceData);

                DrawPhase drawPhasesFiltered = DrawPhase.None;
                IUIElementDrawFilter drawFilter = defaultDrawParams.ControlElement.UltraControl.DrawFilter;
                if ( null != drawFilter ) {
                    drawPhasesFiltered = drawFilter.GetPhasesToFilter( ref defaultDrawParams );
                }

                // A filter that handles BeforeDrawElement takes over the whole element. Nothing
                // else is drawn, including the children and the focus. The clip is untouched at
                // this point, so there is nothing to restore.
                if ( this.DoDrawFilter( DrawPhase.BeforeDrawElement, drawFilter, drawPhasesFiltered, ref defaultDrawParams ) ) {
                    return;
                }

                Region existingClip = null;

                if ( this.ClipSelf ) {
                    // save the current clip region
                    existingClip = defaultDrawParams.Graphics.Clip; 

                    Region tmpRegion = this.Region;
                    defaultDrawParams.Graphics.IntersectClip( tmpRegion );
                    // IntersectClip copies the region into the clip, so the temporary can be
                    // disposed right away.
                    tmpRegion.Dispose();
                }

                bool hasDrawTheme = false;
                if ( defaultDrawParams.UsesThemes ) {
                    if ( !this.DoDrawFilter( DrawPhase.BeforeDrawTheme, drawFilter, drawPhasesFiltered, ref defaultDrawParams ) ) {
                        hasDrawTheme = this.DrawTheme( ref defaultDrawParams );
                    }

                    this.DoDrawFilter( DrawPhase.AfterDrawTheme, drawFilter, drawPhasesFiltered, ref defaultDrawParams );
                }

                // A theme that drew the element replaces the backcolor, image background, borders,
                // image and foreground phases. Their filters are not called either.
                if ( !hasDrawTheme ) {
                    if ( !this.DoDrawFilter( DrawPhase.BeforeDrawBackColor, drawFilter, drawPhasesFiltered, ref defaultDrawParams ) ) {
                        this.DrawBackColor( ref defaultDrawParams );
                    }
                    this.DoDrawFilter( DrawPhase.AfterDrawBackColor, drawFilter, drawPhasesFiltered, ref defaultDrawParams );

                    if ( !this.DoDrawFilter( DrawPhase.BeforeDrawImageBackground, drawFilter, drawPhasesFiltered, ref defaultDrawParams ) ) {
                        this.DrawImageBackground( ref defaultDrawParams );
                    }
                    this.DoDrawFilter( DrawPhase.AfterDrawImageBackground, drawFilter, drawPhasesFiltered, ref defaultDrawParams );

                    if ( !this.DoDrawFilter( DrawPhase.BeforeDrawBorders, drawFilter, drawPhasesFiltered, ref defaultDrawParams ) ) {
                        this.DrawBorders( ref defaultDrawParams );
                    }
                    this.DoDrawFilter( DrawPhase.AfterDrawBorders, drawFilter, drawPhasesFiltered, ref defaultDrawParams );

                    if ( this.DoDrawFilter( DrawPhase.BeforeDrawImage, drawFilter, drawPhasesFiltered, ref defaultDrawParams ) == false ) {
                        this.DrawImage( ref defaultDrawParams );
                    }
                    this.DoDrawFilter( DrawPhase.AfterDrawImage, drawFilter, drawPhasesFiltered, ref defaultDrawParams );

                    if ( this.DoDrawFilter( DrawPhase.BeforeDrawForeground, drawFilter, drawPhasesFiltered, ref defaultDrawParams ) == false ) {
                        this.DrawForeground( ref defaultDrawParams );
                    }
                    this.DoDrawFilter( DrawPhase.AfterDrawForeground, drawFilter, drawPhasesFiltered, ref defaultDrawParams );
                }

                // The filter's BeforeDrawChildElements is asked even when there are no children.
                // AfterDrawChildElements is always raised.
                if ( !this.DoDrawFilter( DrawPhase.BeforeDrawChildElements, drawFilter, drawPhasesFiltered, ref defaultDrawParams ) 
                    && this.HasChildElements ) {
                    if ( this.ClipChildren ) {
                        // save the current clip region but we may already have it
                        if (existingClip == null)
                            existingClip = defaultDrawParams.Graphics.Clip; 
                        
                        // The children are clipped to ClipRectChildren, which is by default the
                        // area inside the borders. This is on top of any self clip.
                        Region tmpRegion = new Region(this.ClipRectChildren);
                        defaultDrawParams.Graphics.IntersectClip( tmpRegion );
                        tmpRegion.Dispose();
                    }

                    this.DrawChildElements( ref defaultDrawParams );
                }
                this.DoDrawFilter( DrawPhase.AfterDrawChildElements, drawFilter, drawPhasesFiltered, ref defaultDrawParams );

                if ( this.DrawsFocusRect ) {
                    // Mark the last element that want to draw the focus rect.
                    defaultDrawParams.ControlElement.LastElementWithFocus = this;

                    // The focus rectangle is drawn only when the host control has focus, unless
                    // the caller forces it.
                    if ( defaultDrawParams.ControlElement.Control.Focused || defaultDrawParams.ForceDrawAsFocused ) {
                        if ( !this.DoDrawFilter( DrawPhase.BeforeDrawFocus, drawFilter, drawPhasesFiltered, ref defaultDrawParams ) ) {
                            this.DrawFocus( ref defaultDrawParams );
                        }
                    }
                }
                this.DoDrawFilter( DrawPhase.AfterDrawElement, drawFilter, drawPhasesFiltered, ref defaultDrawParams );

                this.OnAfterDraw( ref defaultDrawParams );

                // reset the clip region
                if ( null != existingClip ) {
                    // The saved region is disposed after assigning it back, since the clip
                    // property holds its own copy.
                    defaultDrawParams.Graphics.Clip = existingClip;
                    existingClip.Dispose();

                    existingClip = null;
                }
            }
            finally {
                this.isDrawing = false;
            }
        }

        /// <summary>
        /// Sets the current draw phase and lets the draw filter handle it.
        /// </summary>
        /// <returns>True if the default drawing for the phase should be skipped.</returns>
        private bool DoDrawFilter( DrawPhase phase, IUIElementDrawFilter drawFilter, DrawPhase phasesFiltered, ref UIElementDrawParams drawParams ) {
            drawParams.SetDrawPhase( phase );

            // nothing is drawn when the phase is fully transparent
            if ( drawParams.DrawPhaseAlphaLevel < 1 )
                return true;

            if ( null == drawFilter )
                return false;

            // The filter is called only for the phases it asked for in GetPhasesToFilter. A return
            // of true skips the default drawing for that phase.
            return ( phasesFiltered & phase ) != 0 && drawFilter.DrawElement( phase, ref drawParams );
        }

        /// <summary>
        /// Called before the element is drawn.
        /// </summary>
        protected virtual void OnBeforeDraw() {
        }

        /// <summary>
        /// Called after the element has been drawn.
        /// </summary>
        /// <param name="defaultDrawParams">The parameters used to draw the element.</param>
        protected virtual void OnAfterDraw( ref UIElementDrawParams defaultDrawParams ) {
        }

        /// <summary>
        /// Indicates whether focus is drawn in any way by this or descendant elements.
        /// </summary>
        protected virtual bool DrawsFocusRect {
            get { return false; } 
        }

        /// <summary>
        /// Indicates if this element desires the drawing to be constrained also to the element's rect.
        /// </summary>
        protected virtual bool ClipSelf {
            get { return false; }
        }

        /// <summary>
        /// Indicates if this child elements desires the drawing to be constrained also to the element's rect.
        /// </summary>
        protected virtual bool ClipChildren {
            get { return false; }
        }

        /// <summary>
        /// Returns the exact clip rectangle for the child element clipping region.
        /// </summary>
        protected virtual Rectangle ClipRectChildren {
            get { return this.RectInsideBorders; }
        }

        /// <summary>
        /// Returns true if the element is not clipped by any of its ancestors.
        /// </summary>
        public bool IsFullyVisible {
            get {
                // if the clip rect equals the elements rect then the element is fully visible
                return this.ClipRect.Equals(this.Rect);
            }
        }

        /// <summary>
        /// Gets or sets whether the element is enabled. An element is disabled if any of its ancestors is disabled.
        /// </summary>
        public virtual bool Enabled {
            get {
                // A disabled ancestor disables all descendants. An element's own false value wins
                // without walking further up.
                if ( this.enabled && null != this.parentElement )
                    return this.parentElement.Enabled;

                return this.enabled;
            }
            set {
                this.enabled = value;
            }
        }

        private void IntersectWithAncestorRects( ref Rectangle rect ) {
            rect.Intersect( this.Rect );

            // Stop at the first empty intersection, since nothing higher up can enlarge it again.
            if ( rect.IsEmpty )
                return;

            if ( null != this.parentElement )
                this.parentElement.IntersectWithAncestorRects( ref rect );
        }

        /// <summary>
        /// Returns the element's rect clipped by the rects of all of its ancestors.
        /// </summary>
        public Rectangle ClipRect {
            get {
                Rectangle rect = this.Rect;
                this.IntersectWithAncestorRects( ref rect );
                return rect;
            }
        }

        /// <summary>
        /// Returns a new region that covers the element.
        /// </summary>
        public virtual Region Region {
            get {
                // This is a new Region on every call. The caller owns it and must dispose it.
                return new Region( this.Rect );
            }
        }

        /// <summary>
        /// Indicates whether the element is drawn.
        /// </summary>
        public virtual bool IsElementDrawn {
            get { return true; }
        }

		#region Methods for Appearance Support
        /// <summary>
		/// Returns the initial default appearance properties for this element.
        /// </summary>
		protected virtual void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps) {
		    // Subclasses will override this method to initialize their default appearance.
		}
		#endregion Methods for Appearance Support

		#region Methods for Default Drawing
        /// <summary>
        /// Draws the background color.
        /// </summary>
        /// <param name="drawParams">The parameters pertaining to how the element should be drawn.</param>
        protected virtual void DrawBackColor( ref UIElementDrawParams drawParams ) {
            drawParams.DrawBackColor(drawParams.InvalidRect);
        }

        /// <summary>
        /// Draws the background image if it's not null.
        /// </summary>
        /// <param name="drawParams">The parameters pertaining to how the element should be drawn.</param>
        protected virtual void DrawImageBackground( ref UIElementDrawParams drawParams ) {
            if ( drawParams.AppearanceData.ImageBackground == null )
                return;

            Rectangle insideBorderRect = this.RectInsideBorders;

            // Nothing is drawn when the invalid area misses the content area inside the borders.
            if ( !insideBorderRect.IntersectsWith( drawParams.InvalidRect ) )
                return;

            Rectangle imageRect = insideBorderRect;
            imageRect.Intersect( drawParams.InvalidRect );

            // destRect is the area the image is laid out against. It can be bigger than the
            // element, so tiles and centering line up with the form, container or control. The
            // imageRect clip limits what is actually painted.
            Rectangle destRect = new Rectangle( 0, 0, 0, 0 );

            switch ( drawParams.AppearanceData.ImageBackgroundOrigin ) {
                case ImageBackgroundOrigin.Form:
                    // Form and Container require the control to sit on a form or have a parent
                    // control. Their client area is moved into this control's coordinates.
                    Form hostForm = this.Control.FindForm();

                    destRect = hostForm.RectangleToScreen( hostForm.ClientRectangle );
                    destRect = this.Control.RectangleToClient( destRect );
                
                    break;
                case ImageBackgroundOrigin.Container:
                    Control parentControl = this.Control.Parent;

                    destRect = parentControl.RectangleToScreen( parentControl.ClientRectangle );
                    destRect = this.Control.RectangleToClient( destRect );

                    break;
                case ImageBackgroundOrigin.Relative:
                    destRect = this.Rect;
                    break;
                case ImageBackgroundOrigin.Client:
                    destRect = drawParams.ControlElement.Rect;
                    break;
                default:
                    destRect = drawParams.ControlElement.Rect;
                    break;
            }
        
            // Provide a clipping region from within which the image must be drawn
            Region existingClip = drawParams.Graphics.Clip;

            Region tmpRegion = new Region( imageRect );
            drawParams.Graphics.IntersectClip( tmpRegion );
            tmpRegion.Dispose();

            switch ( drawParams.AppearanceData.ImageBackgroundStyle ) {
                case ImageBackgroundStyle.Tiled:
                    Rectangle imageSize = new Rectangle( 0, 0, 
                                                    drawParams.AppearanceData.ImageBackground.Width, drawParams.AppearanceData.ImageBackground.Height );

                    // Draw the image throughout the entire visible surface of the control
                    for ( int i = destRect.Top; i < destRect.Bottom; i += imageSize.Height ) {
                        if ( i > imageRect.Bottom )
                            // No more drawing neccessary
                            break;

                        // Test the top edge of the tile to see if it will affect the imageRect area of 
                        // the control at all
                        if ( i + imageSize.Height < imageRect.Top ) continue;

                        for ( int j = destRect.Left; j < destRect.Right; j += imageSize.Width ) {	
                            if ( j > imageRect.Right )
                                // No more drawing neccessary
                                break;

                            // Test the left edge of the tiled image
                            if ( j + imageSize.Width < imageRect.Left )
                                continue;

                            drawParams.Graphics.DrawImage( drawParams.AppearanceData.ImageBackground, j, i, imageSize.Width, imageSize.Height );
                        }
                    }
                    
                    break;
                case ImageBackgroundStyle.Centered:				

                    // Get an imageSize which will represnt the memory bitmap imnage
                    imageSize = new Rectangle( 0, 0, 
                                                drawParams.AppearanceData.ImageBackground.Width, 
                                                drawParams.AppearanceData.ImageBackground.Height );

                    // Align it horizontally to be centered
                    DrawUtility.AdjustHAlign( HAlign.Center, ref imageSize, destRect);

                    // Align it vertically to be centered
                    DrawUtility.AdjustVAlign( VAlign.Middle, ref imageSize, destRect);

                    // The image is drawn only when the centered image touches the invalid area.
                    if (imageSize.IntersectsWith(drawParams.InvalidRect))
                        drawParams.Graphics.DrawImage( drawParams.AppearanceData.ImageBackground, imageSize );
                    
                    break;
                case ImageBackgroundStyle.Stretched:

                    drawParams.Graphics.DrawImage( drawParams.AppearanceData.ImageBackground, destRect );
                    break;

                default:
                    drawParams.Graphics.DrawImage( drawParams.AppearanceData.ImageBackground, destRect );
                    break;
            }

            // restore original clipping
            if (existingClip != null) {
                drawParams.Graphics.Clip = existingClip;
                existingClip.Dispose();
            }
        }

        /// <summary>
        /// Gets or sets the element's border style.
        /// </summary>
        public virtual UIElementBorderStyle BorderStyle {
			get {
				return UIElementBorderStyle.None;
			}
            set { 
                // The base element has no border. Subclasses that support borders must override
                // both the getter and the setter.
                throw new System.NotSupportedException(); 
            }
        }
        
        /// <summary>
        /// Specifies which borders are visible.
        /// </summary>
        public virtual Border3DSide BorderSides {
            get {
                return Border3DSide.All;
            }
            set { 
                throw new System.NotSupportedException(); 
            }
        }

        /// <summary>
		/// Provides the border widths for a border style and side combination.
        /// </summary>
        /// <param name="style">The border style.</param>
        /// <param name="sides">The visible border sides.</param>
        /// <returns>The widths of the borders.</returns>
        public virtual UIElementBorderWidths GetBorderWidths(UIElementBorderStyle style, Border3DSide sides) {
			return DrawUtility.CalculateBorderWidths(style, sides, this);
        }
        #endregion // Methods for Default Drawing

        #region Borders, Rect, Etc
        /// <summary>
        /// Gets a rectangle within the element's bounds, excluding the element's borders.
        /// </summary>
        public virtual Rectangle RectInsideBorders {
			get {
				Rectangle rect = this.Rect;

                
                Border3DSide sides = this.BorderSides;
                if ( sides != 0 ) {
                    UIElementBorderStyle uiStyle = this.BorderStyle;
                    if ( UIElementBorderStyle.None != uiStyle ) {
                        UIElementBorderWidths borderWidths = this.GetBorderWidths(uiStyle, sides);

                        // Even borders shrink the rect with one Inflate call. For example, borders
                        // of 2 left and right and 1 top and bottom turn a 100x20 rect into 96x18,
                        // moved by (2, 1).
                        if (borderWidths.Left == borderWidths.Right &&
                            borderWidths.Top == borderWidths.Bottom) {
                            rect.Inflate(new Size(borderWidths.Left * -1, borderWidths.Top * -1));
                        }
                        else {
                            // Uneven sides are taken off one by one. Left and top also move the
                            // origin. For example, left 1, right 0, top 1, bottom 0 gives 99x19 at
                            // (+1, +1).
                            if (borderWidths.Left > 0) {
                                rect.Width -= borderWidths.Left;
                                rect.Offset(borderWidths.Left, 0);
                            }
                            if (borderWidths.Top > 0) {
                                rect.Height -= borderWidths.Top;
                                rect.Offset(0, borderWidths.Top);
                            }
                            if (borderWidths.Right > 0)
                                rect.Width -= borderWidths.Right;
                            if (borderWidths.Bottom > 0)
                                rect.Height -= borderWidths.Bottom;
				        }
                    }
                }

                return rect;
            }
        }
        #endregion // Borders, Rect, Etc

        #region Points in Element Methods

        /// <summary>
        /// Determines if the passed-in point is within the bounds of the element and not within the bounds of any overlapping siblings.
        /// </summary>
        /// <param name="point">The point in client coordinates to test.</param>
        /// <returns>True if the point is within the exclusive bounds of this element, else false.</returns>
        public bool PointInElement( System.Drawing.Point point ) {
            return this.PointInElement( point, true );
        }

        /// <summary>
        /// Determines if the passed-in point is within the bounds of the element, whether or not any overlapping siblings also contain the point.
        /// </summary>
        /// <param name="point">The point in client coordinates to test.</param>
        /// <param name="excludeOverlappingSiblings">If false, then the return is True if the point is with the bounds of this element, whether or not any overlapping siblings also contain the point</param>
        /// <returns>True if the point is within the bounds of this element, according to the excludeOverlappingSiblings document. </returns>
        public bool PointInElement( System.Drawing.Point point, bool excludeOverlappingSiblings ) {
            return this.PointInElement( point, excludeOverlappingSiblings, false );
        }

        /// <summary>
        /// Determines if the passed-in point is within the bounds of the element
        /// </summary>
        /// <param name="point">The point in client coordinates to test.</param>
        /// <param name="excludeOverlappingSiblings">If false, then the return is True if the point is with the bounds of this element, whether or not any overlapping siblings also contain the point</param>
        /// <param name="ignoreClipping">True if clipping is to be ignored, else we will not test against clipping rectangle.</param>
        /// <returns>True if the point is within the bounds of this element, according to the excludeOverlappingSiblings document. </returns>
        public bool PointInElement( System.Drawing.Point point, bool excludeOverlappingSiblings, bool ignoreClipping ) {
            if ( !this.Contains( point, ignoreClipping ) ) {
                return false;
            }

            if ( !excludeOverlappingSiblings || null == this.parentElement ) {
                return true;
            }

            if ( this.parentElement.HasChildElements ) {
                // Later siblings are drawn after, and so on top of, earlier ones. Only the
                // siblings after this one, walking from the last one down, can hide the point.
                for ( int i = this.parentElement.childElementsCollection.Count - 1; 0 <= i; --i ) {
                    UIElement sibling = this.parentElement.childElementsCollection[i];
                    
                    if ( sibling == this ) {
                        break;
                    }

                    // Siblings are always tested against their clipped rects, whatever the
                    // ignoreClipping value.
                    if ( sibling.Contains( point ) ) {
                        return false;
                    }
                }            
            }

            return true;
        }

        /// <summary>
        /// Returns true if this element contains the specified client point.
        /// </summary>
        /// <param name="point">The point in client coordinates to test.</param>
        /// <returns>True if the point is within the clipped bounds of this element.</returns>
        public virtual bool Contains( System.Drawing.Point point ) {
            return this.Contains( point, false );
        }

        /// <summary>
        /// Returns true if this element contains the specified client point.
        /// </summary>
        /// <param name="point">The point in client coordinates to test.</param>
        /// <param name="ignoreClipping">True if clipping is to be ignored, else we will not test against clipping rectangle.</param>
        /// <returns>True if the point is within the bounds of this element.</returns>
        public virtual bool Contains( System.Drawing.Point point, bool ignoreClipping ) {
            // Without ignoreClipping, the test uses the rect clipped by all ancestors. A point in
            // a part scrolled out of a parent then does not count.
            if (ignoreClipping)
                return this.Rect.Contains(point);
            
            return this.ClipRect.Contains( point );
        }

        /// <summary>
        /// Returns whether a point within this element represents an adjustment. UIElements that represent adjustments need to return true.
        /// </summary>
        public virtual bool Adjustable {
            get { return false; }
        }

        /// <summary>
        /// Returns true if the point is within the adjustable area.
        /// </summary>
        /// <param name="point">The mouse position.</param>
        /// <returns>True if adjustable, else false.</returns>
        public virtual bool PointInAdjustableArea( System.Drawing.Point point ) {
            return false;
        }

        /// <summary>
        /// Returns the adjustable element in this element chain, given the specified point.
        /// </summary>
        /// <param name="point">Point in control coordinates.</param>
        /// <returns>The element or null if none can be found.</returns>
        public UIElement AdjustableElementFromPoint( System.Drawing.Point point ) {
            // The element's own adjuster is checked before its children, so an adjustable parent
            // wins over its children.
            if ( this.Adjustable && this.PointInAdjustableArea( point ) ) {
                return this;
            }

			// Include a small margin past the right and bottom edges
			// so that adjusters extending outside the element are found.
            Rectangle r = this.Rect;
            // The 3-pixel margin on the right and bottom lets adjusters that stick out past the
            // edge still be found. A 100x20 rect at (0, 0) accepts the point (102, 22).
            r.Width += 3;
            r.Height += 3;

            if (!r.Contains(point))
                return null;

            if ( this.HasChildElements ) {
                // check the more on top elements first
                for ( int i = this.childElementsCollection.Count - 1; 0 <= i; --i ) {
                    UIElement element = this.childElementsCollection[ i ];
					element = element.AdjustableElementFromPoint(point);
					if ( null != element ) {
						return element;
					}
				}
            }

            return null;
        }
        
		/// <summary>
		/// Returns the element at the specified point. A point outside the element instance will return null.
		/// </summary>
		/// <param name="point">The point (in control coordinates) from which to get an element.</param>
		/// <returns>A UIElement at the specified point or null if the point is outside the bounds of this instance.</returns>
		public UIElement ElementFromPoint(System.Drawing.Point point) {
            return this.ElementFromPoint( point, false );
        }

        /// <summary>
        /// Returns the element at the specified point. A point outside the element instance will return null.
        /// </summary>
        /// <param name="point">The point (in control coordinates) from which to get an element.</param>
        /// <param name="ignoreClipping">True if clipping is to be ignored, else we will not test against clipping rectangle.</param>
        /// <returns>A UIElement at the specified point or null if the point is outside the bounds of this instance.</returns>
        public UIElement ElementFromPoint( System.Drawing.Point point, bool ignoreClipping ) {

            // The point must be in this element and not under a later sibling. Otherwise null is
            // returned, even when a child would contain it.
            if ( !this.PointInElement( point, true, ignoreClipping) ) {
                return null;
            }

            if ( this.HasChildElements ) {
                // check the more on top elements first
                for ( int i = this.childElementsCollection.Count - 1; 0 <= i; --i ) {
                    UIElement element = this.childElementsCollection[ i ];
                    // The point has already passed this element's clipped test. Children are
                    // tested against their own rects only, still excluding siblings drawn on top.
                    element = element.ElementFromPoint( point, true );
                    if ( null != element ) {
                        return element;
                    }
                }
            }

            // When no child claims the point, the deepest containing element is this one.
            return this;
        }
        #endregion // Points in Element Methods

        #region Default Drawing Methods
        /// <summary>
        /// Draws the element's defined borders.
        /// </summary>
        /// <param name="drawParams">The parameters for this element drawing sequence.</param>
        protected virtual void DrawBorders( ref UIElementDrawParams drawParams ) {
            drawParams.DrawBorders();
        }

        /// <summary>
        /// Draws the element text.
        /// </summary>
        /// <param name="drawParams">The parameters for this element drawing sequence.</param>
		protected virtual void DrawForeground( ref UIElementDrawParams drawParams ) {
            
		}

        /// <summary>
		/// Draws the element's image, if it has one.
        /// </summary>
        /// <param name="drawParams">The parameters for this element drawing sequence.</param>
		protected virtual void DrawImage( ref UIElementDrawParams drawParams ) {
		}

		#endregion // Default Drawing Methods

		#region Method for Drawing the FocusRect

		/// <summary>
		/// Draws a focus rectangle within this element. This method can be overriden to provide a different
		/// focus behavior for this element.
		/// </summary>
		/// <param name="drawParams">The parameters for this element drawing sequence.</param>
            protected virtual void DrawFocus(ref UIElementDrawParams drawParams) {
            // The focus rectangle is drawn inside the borders, in the appearance's fore and back
            // colors.
            Rectangle drawRect = this.RectInsideBorders;

				System.Windows.Forms.ControlPaint.DrawFocusRectangle(drawParams.Graphics,
					drawRect,
					drawParams.AppearanceData.ForeColor,
					drawParams.AppearanceData.BackColor);
			}
		#endregion //Method for Drawing the FocusRect

		#region Static Methods

		/// <summary>
        /// Looks for the first element of the specified type in the array of UIElements, and if matched and it's not disposed sets the existing value to null (if specified) and returns it., else returns null.
        /// </summary>
        /// <param name="existingElements">Array of UIElements to search.</param>
        /// <param name="type">The type of UIElement to search for.</param>
        /// <param name="removeExtractedElement">Determines whether to set the existing element to null in the array.</param>
        /// <returns>The matching UIElement if found, else null.</returns>
        protected static object ExtractExistingElement( ArrayList existingElements, System.Type type, bool removeExtractedElement ) {
            if ( null == existingElements ) {
                return null;
            }

            // This returns the first entry whose type matches exactly, so subclasses do not match.
            // Disposed objects are skipped. Nulling the slot stops the same instance from being
            // handed out twice.
            for ( int i = 0; i < existingElements.Count; i++ ) {
                if ( null != existingElements[i] ) {
                    if ( !( existingElements[i] is DisposableObject ) || !((DisposableObject)existingElements[i]).Disposed ) {
                        if ( existingElements[i].GetType() == type ) {
                            object extractedElement = existingElements[i];
                            if ( removeExtractedElement ) {
                                existingElements[i] = null;
                            }
                            return extractedElement;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Given a rectangle return the desk top rectangle associated with it, i.e. the rectangle for the screen it belongs to.
        /// </summary>
        /// <param name="rect">The rectangle in screen coordinates.</param>
        /// <returns>The working area of the screen the rectangle belongs to.</returns>
        public static Rectangle GetDeskTopWorkArea( Rectangle rect ) {
            // let's make sure that first the rectangle is within the main monitor work area
            // other we'll check which monitor it falls within
            Rectangle deskTopRect = SystemInformation.WorkingArea;
            Rectangle rectIntersect = System.Drawing.Rectangle.Intersect( deskTopRect, rect );

            // We'll consider only big enough intersections, not only one roundly intersecting
            // the main monitor, but others as well (even if the rectangle is bigger than any monitor
            // a portion of it should be visible anyway)
            if ( !(rectIntersect.IsEmpty) &&
                rectIntersect.Width > (Math.Min(deskTopRect.Width, rect.Width) / 2) &&
                rectIntersect.Height > (Math.Min(deskTopRect.Height, rect.Height) / 2) ) {
                // this is within the primary monitor work area so dont' do anything
                return deskTopRect;
            } else {
                // find the monitor that contains most of what is not within 
                // the primary monitor
                deskTopRect = System.Windows.Forms.Screen.FromRectangle( rect ).WorkingArea;
            }

            return deskTopRect;
        }
        #endregion // Static Methods

        #region Mouse Wheel Panning Methods

        #region SupportsVerticalMousePanning

        /// <summary>
        /// Specifies if this element supports vertical mouse panning. Set this property
        /// to true to get the OnMousePanVertical called
        /// </summary>
        protected virtual bool SupportsVerticalMousePanning {
            get { return false; }
        }
        #endregion // SupportsVerticalMousePanning

        #region SupportsHorizontalMousePanning
        /// <summary>
        /// Specifies if this element support horizontal mouse panning. Set this property
        /// to true to get the OnMouseMousePanHorizontal called
        /// </summary>
        protected virtual bool SupportsHorizontalMousePanning {
            get { return false; }
        }
        #endregion // SupportsHorizontalMousePanning

        #region OnMousePanHorizontal
        /// <summary>
        /// This is called when MouseWheel panning has occurred with the middle  
        /// mouse button and will be passed delta = to a number indicating
        /// how many pixells the mouse has moved in a horizontal direction.
        /// </summary>
        /// <param name="delta">The horizontal distance in pixels between the current and the original mouse position.</param>
        protected virtual void OnMousePanHorizontal( int delta ) {
        }
        #endregion // OnMousePanHorizontal

        #region OnMousePanVertical
        /// <summary>
        /// This is called when MouseWheel panning has occurred with the middle  
        /// mouse button and will be passed delta = to a number indicating
        /// how many pixells the mouse has moved in a vertical direction
        /// </summary>
        /// <param name="delta">The vertical distance in pixels between the current and the original mouse position.</param>
        protected virtual void OnMousePanVertical( int delta ) {
        }
        #endregion // OnMousePanVertical

        #region Private Implementation

        private Cursor GetPanningCursor( bool supportVPan, bool supportHPan ) {
            if ( !supportVPan && !supportHPan ) {
                return this.Cursor;
            }

            // Support both H/V Pan
            if ( supportVPan && supportHPan ) {
                // With both axes enabled, the no-move cursor shows only while both axes are inside
                // the dead zone.
                if ( this.DetectVertMouseMove() == 0 && this.DetectHorzMouseMove() == 0 ) {
                    return Cursors.NoMove2D;
                }
            }

            // Support V-Pan only
            if ( supportVPan && !supportHPan && this.DetectVertMouseMove() == 0 ) {
                return Cursors.NoMoveVert;
            }

            // Support H-Pan only
            if ( supportHPan && !supportVPan && this.DetectHorzMouseMove() == 0 ) {
                return Cursors.NoMoveHoriz;
            }

            // The variable names are swapped against their contents: moveInVert holds the
            // horizontal move and moveOutVert the vertical one. The vertical cursor wins ties.
            int moveInVert = Math.Abs( this.DetectHorzMouseMove() );
            int moveOutVert = Math.Abs( this.DetectVertMouseMove() );

            if ( !supportVPan ) {
                moveOutVert = 0;
            }

            if ( !supportHPan ) {
                moveInVert = 0;
            }

            // Vertical wins when the two moves are equal, and a zero vertical move with only
            // vertical panning was handled above.
            if ( moveOutVert >= moveInVert ) {
                if ( this.DetectVertMouseMove() < 0 ) {
                    return Cursors.PanNorth;
                }
                else {
                    return Cursors.PanSouth;
                }
            }

            if ( this.DetectHorzMouseMove() < 0 ) {
                return Cursors.PanWest;
            }
            else {
                return Cursors.PanEast;
            }
        }

        // Returns the mouse move diff in X axis
        private int DetectHorzMouseMove() {
            // Moves smaller than 4 pixels count as no move, so a slightly shaky hand does not
            // start panning. With the origin at X = 100, X = 103 gives 0, X = 90 gives -10 and X =
            // 110 gives +10.
            int DIFF_DEADLINE = 4;
            
            Point currentPos = Cursor.Position;

            if ( currentPos.X == UIElement.panManager.MouseOriginPoint.X ) {
                return 0;
            }

            int diff = Math.Abs( UIElement.panManager.MouseOriginPoint.X - currentPos.X );
            if ( diff < DIFF_DEADLINE ) {
                return 0;
            }

            if ( currentPos.X < UIElement.panManager.MouseOriginPoint.X ) {
                return -diff;
            }

            return diff;
        }

        // Returns the mouse move diff in Y axis
        private int DetectVertMouseMove() {
            // Same 4-pixel dead zone as the horizontal check. The sign is negative when the cursor
            // is above the origin point.
            int DIFF_DEADLINE = 4;

            Point currentPos = Cursor.Position;

            if ( currentPos.Y == UIElement.panManager.MouseOriginPoint.Y ) {
                return 0;
            }

            int diff = Math.Abs( UIElement.panManager.MouseOriginPoint.Y - currentPos.Y );
            if ( diff < DIFF_DEADLINE ) {
                return 0;
            }

            if ( currentPos.Y < UIElement.panManager.MouseOriginPoint.Y ) {
                return -diff;
            }

            return diff;
        }

        private int GetVertTimerInterval() {
            int MAX_VERT_TIMER_INTERVAL = 500;
            int MIN_VERT_TIMER_INTERVAL = 5;

            // The factor is ln(500 / 5) = ln(100), about 4.605. A full-range move divides 500 by
            // e^4.605, giving the 5 ms minimum. For example, on a 1040-pixel-high working area the
            // full range is 416 pixels. A 208-pixel move gives 0.5 * 4.605 = 2.30, and 500 /
            // e^2.30 is about 50 ms.
            double a = Math.Log( (MAX_VERT_TIMER_INTERVAL / MIN_VERT_TIMER_INTERVAL) );

            // get the percentage of the mouse move
            double percentMouseMove = (double)( this.DetectVertMouseMove() ) / (double)this.GetMaxVertMouseMove();

            // get the absolute value
            percentMouseMove = Math.Abs( percentMouseMove * a );

            // Calculate the timer interval that will be used 
            int retValue = (int)( MAX_VERT_TIMER_INTERVAL / Math.Pow( Math.E, percentMouseMove ) );

            // A move past the 40% range pushes the interval below 5 and toward 0. The floor of 1
            // keeps it a valid timer interval.
            if ( retValue < 1 ) {
                retValue = 1;
            }

            return retValue;
        }
        
        private int GetHorzTimerInterval() {
            int MAX_HORZ_TIMER_INTERVAL = 500;
            int MIN_HORZ_TIMER_INTERVAL = 5;
            
            // Same curve as the vertical interval: ln(100) is about 4.605, so the interval falls
            // from 500 ms with no move to 5 ms at the full range (40% of the primary working-area
            // width).
            double a = Math.Log( (MAX_HORZ_TIMER_INTERVAL / MIN_HORZ_TIMER_INTERVAL) );

            //  get the percentage of the mouse move
            double percentMouseMove = (double)( this.DetectHorzMouseMove() ) / (double)this.GetMaxHorzMouseMove();

            // get the absolute value
            percentMouseMove = Math.Abs( percentMouseMove * a );

            // Calculate the timer interval that will be used 
            int retValue = (int)( MAX_HORZ_TIMER_INTERVAL / Math.Pow( Math.E, percentMouseMove ) );

            // A move beyond the full range gives a value below 5 that can truncate to 0, so clamp
            // to the smallest valid interval.
            if ( retValue < 1 ) {
                retValue = 1;
            }

            return retValue;
        }

        // NOTE: we assume that the primary monitor is the default monitor and 
        // the user will be moving the mouse pretty much only within the default monitor
        // window to maximize the panning
        private int GetMaxHorzMouseMove() {
            int screenWidth = Screen.PrimaryScreen.WorkingArea.Width;

            // 40% of the primary working-area width is treated as a full-speed move. A 1920-pixel
            // width gives 768.
            return (int)( screenWidth * 0.4f );
        }

        private int GetMaxVertMouseMove() {
            int screenHeight = Screen.PrimaryScreen.WorkingArea.Height;

            // 40% of the primary working-area height is treated as a full-speed move. A 1040-pixel
            // height gives 416.
            return (int)( screenHeight * 0.4f );
        }

        private void ReleaseCapture() { 
            // Both timers are stopped, unhooked and dropped, and the cursor and helper control are
            // restored. This runs on every mouse up and capture abort, and on the dispose of the
            // element that started the pan; it works whether or not a pan is active.
            if ( null != UIElement.panManager.HorzTimer ) {
                UIElement.panManager.HorzTimer.Stop();
                UIElement.panManager.HorzTimer.Tick -= UIElement.panManager.HorzTimerTickHandler;
                UIElement.panManager.HorzTimerTickHandler = null;
                UIElement.panManager.HorzTimer = null;
            }

            if ( null != UIElement.panManager.VertTimer ) {
                UIElement.panManager.VertTimer.Stop();
                UIElement.panManager.VertTimer.Tick -= UIElement.panManager.VertTimerTickHandler;
                UIElement.panManager.VertTimerTickHandler = null;
                UIElement.panManager.VertTimer = null;
            }

            // This puts back the cursor saved on the last mouse down by any element, since the pan
            // state is shared.
            if ( UIElement.panManager.OriginalCursor != null) {
                Cursor.Current = UIElement.panManager.OriginalCursor;
            }

            if ( null != UIElement.panManager.PanManagerControl ) {
                UIElement.panManager.PanManagerControl.Hide();                
                UIElement.panManager.PanManagerControl = null;
            }
        }


        /// <summary>
        /// Occurs when the vertical timer ticks. 
        /// </summary>
        /// <param name="sender">Publisher of the event.</param>
        /// <param name="args">Event arguments.</param>
        protected void OnVertTimerTick( object sender, EventArgs args ) {
            // if timer is null don't do anything
            if ( null == UIElement.panManager.VertTimer )
                return;

            bool supportHPanning = this.SupportsHorizontalMousePanning;

            Cursor.Current = this.GetPanningCursor( true, supportHPanning );

            // When both axes pan, only the axis with the larger move runs. The vertical timer
            // stops itself and hands over to the horizontal timer, which in turn hands back when
            // vertical movement is larger.
            if ( supportHPanning ) {
                // Only pan in the axis where there is the biggest movement
                // this is necessary to avoid scrolling into a second nested level 
                // in one mouse movement
                if ( Math.Abs( this.DetectHorzMouseMove() ) > Math.Abs( this.DetectVertMouseMove() ) ) {
                    UIElement.panManager.VertTimer.Stop();

                    if ( null != UIElement.panManager.HorzTimer ) {
                        UIElement.panManager.HorzTimer.Interval = this.GetHorzTimerInterval();
                        UIElement.panManager.HorzTimer.Start();
                    }

                    return;
                }
            }

            // Checked again because the handover above can stop this axis.
            if ( null == UIElement.panManager.VertTimer ) 
                return;
            
            UIElement.panManager.VertTimer.Interval = this.GetVertTimerInterval();

			int diffInY = this.DetectVertMouseMove();

            // A zero delta, inside the dead zone, raises no pan callback, but the timer keeps
            // running.
            if ( 0 != diffInY ) {
                this.OnMousePanVertical( diffInY );
            }
        }

        /// <summary>
        /// Occurs when the horizontal timer ticks. 
        /// </summary>
        /// <param name="sender">Publisher of the event.</param>
        /// <param name="args">Event arguments.</param>
        protected void OnHorzTimerTick( object sender, EventArgs args ) {
            // if timer is null don't do anything
            if ( null == UIElement.panManager.HorzTimer ) 
                return;

            bool supportVPanning = this.SupportsVerticalMousePanning;

            Cursor.Current = this.GetPanningCursor( supportVPanning, true );

            // This mirrors the vertical tick: the horizontal timer stops and the vertical one
            // restarts when vertical movement dominates.
            if ( supportVPanning ) {
                // Only pan in the axis where there is the biggest movement
                // this is necessary to avoid scrolling into a second nested level 
                // in one mouse movement
                if ( Math.Abs( this.DetectVertMouseMove() ) > Math.Abs( this.DetectHorzMouseMove() ) ) {
                    UIElement.panManager.HorzTimer.Stop();

                    if ( null !=UIElement.panManager.VertTimer ) {
                        UIElement.panManager.VertTimer.Interval = this.GetVertTimerInterval();
                        UIElement.panManager.VertTimer.Start();
                    }

                    return;
                }
            }
            
            if ( null == UIElement.panManager.HorzTimer ) 
                return;
                                
            UIElement.panManager.HorzTimer.Interval = this.GetHorzTimerInterval();

			int diffInX = this.DetectHorzMouseMove();

            // No callback is raised inside the 4-pixel dead zone.
            if ( 0 != diffInX ) {
                this.OnMousePanHorizontal( diffInX );
            }
        }

        #endregion // Private Implementation

        #endregion // Mouse Wheel Panning Methods


		protected bool HasCapture 
		{
			get
			{
				return ( this.ControlElement != null ) && (this.ControlElement.ElementWithMouseCapture == this );
			}
		}
        

		/// <summary>
		/// Indicates whether a mouse capture held by this element is cancelled when the Escape key is pressed.
		/// </summary>
		public virtual bool CancelCaptureOnEscape
		{
			get
			{
				return true;
			}
		}

        /// <summary>
        /// Used for calling the XPThemes drawing routine.
        /// </summary>
        /// <param name="drawParams">The parameters defining how the element should be drawn.</param>
        /// <returns>True if handled, else false.</returns>
        protected virtual bool DrawTheme(ref UIElementDrawParams drawParams) {
            return false;
        }

        /// <summary>
        /// Performs default drawing for child elements.
        /// </summary>
        /// <param name="drawParams">The parameters defining how the element should be drawn.</param>
        protected virtual void DrawChildElements(ref UIElementDrawParams drawParams) {
            // Iterate each child element and draw it.
            if ( null != this.childElementsCollection ) {
                // Children are drawn in index order, so later children paint over earlier ones.
                // Hit testing relies on this order.
                for ( int i = 0; i < this.childElementsCollection.Count; ++i ) {
                    UIElement lChildElement = this.childElementsCollection[i];

                    lChildElement.Draw( ref drawParams);
                }
            }
        }

        /// <summary>
        /// Given a rectangle return the intersection of it with the element rect.
        /// </summary>
        /// <param name="invalidRect">The rectangle that must be drawn.</param>
        /// <returns>The part of the rectangle that lies within this element.</returns>
        protected virtual Rectangle IntersectInvalidRect( Rectangle invalidRect ) {
            // Override this to draw outside the element's own rect. An empty result skips the
            // element entirely.
            return Rectangle.Intersect( invalidRect, this.Rect);
        }

        // Shared state of the middle mouse button panning.
        private struct MouseMovePanManager {
            public System.Windows.Forms.Timer HorzTimer;
            public System.Windows.Forms.Timer VertTimer;
            public EventHandler HorzTimerTickHandler;
            public EventHandler VertTimerTickHandler;
            public Point MouseOriginPoint;
            public Cursor OriginalCursor;
            public PanningFormInternal PanManagerControl;
        }
    }
}
