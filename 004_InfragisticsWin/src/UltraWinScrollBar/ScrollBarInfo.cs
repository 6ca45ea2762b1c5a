using Infragistics.Shared;
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;
using Microsoft.Win32;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>
	/// Defines the orientation and behavior of an <see cref="UltraScrollBar"/>
	/// as well as functionality common to other scollable UI elements.
	/// </summary>
	[Serializable]
	public partial class ScrollBarInfo : SubObjectBase
	{
		private EventHandler EnableChangedHandler
		{
			get
			{
				if (this.enableChangedHandler == null)
					this.enableChangedHandler = new EventHandler(this.OnEnableChanged);
				return this.enableChangedHandler;
			}
		
		}

		private EventHandler RightToLeftChangedHandler
		{
			get
			{
				if (this.rightToLeftChangedHandler == null)
					this.rightToLeftChangedHandler = new EventHandler(this.OnRightToLeftChanged);
				return this.rightToLeftChangedHandler;
			}
		
		}

		#region Private Members

		internal const Orientation DefaultOrientation = Orientation.Horizontal;
		private const int DefaultMinimum = 0;
		private const int DefaultMaximum = 100;
		private const int DefaultValue = 0;
		private const int DefaultSmallChange = 1;
		private const int DefaultLargeChange = 10;
		/// <summary>
		/// The minimum size of a scroll thumb.
		/// </summary>
		public const int MinimumThumbSize = 8;
		private const RightToLeft DefaultRightToLeft = RightToLeft.No;
		private const bool DefaultShowsFocus = false;
		private const bool DefaultAutoDisable = false;
		private const int DefaultAutoRepeatDelay = 50;
		private const bool DefaultPriorityThumbDragging = false;

		[NonSerialized]
		private EventHandler enableChangedHandler;
		[NonSerialized]
		private SubObjectDisposedEventHandler subObjSubObjectDisposedHandler;
		[NonSerialized]
		private EventHandler rightToLeftChangedHandler;
		[NonSerialized]
		private Orientation orientation = DefaultOrientation;
		[NonSerialized]
		private int minimum = DefaultMinimum;
		[NonSerialized]
		private int maximum = DefaultMaximum;
		[NonSerialized]
		private int val = DefaultValue;
		[NonSerialized]
		private int smallChange = DefaultSmallChange;
		[NonSerialized]
		private int largeChange = DefaultLargeChange;
		[NonSerialized]
		private Size thumbSize;
		private int cachedPropChange;		// abstracts last prop changed info
		private int cachedPropChangeShown;	// abstracts last prop changed info
		[NonSerialized]
		private UserPreferenceChangedEventHandler userPreferenceChangedHandler;

		// Values used while dragging the thumb:
		// 1. dragPosition (the value when the drag began)
		// 2. dragValueInternal (the current drag value)
		// 3. dragOffset (the mouse offset relative to the thumb)
		[NonSerialized]
		int dragPosition;
		[NonSerialized]
		int dragValueInternal;
		[NonSerialized]
		int dragOffset;

		// Visual elements of the ScrollBar
		[NonSerialized]
		private ScrollBarLook scrollBarLook;
		[NonSerialized]
		private RightToLeft rightToLeft = DefaultRightToLeft;
		[NonSerialized]
		private UIElementButtonStyle buttonStyle = UIElementButtonStyle.Default;

		[NonSerialized]
		private Control owningControl;
		[NonSerialized]
		private bool isThumbInDrag = false;
		[NonSerialized]
		private bool showsFocus = DefaultShowsFocus;
		[NonSerialized]
		private bool visible = true;
		[NonSerialized]
		private bool enabled = true;
		[NonSerialized]
		private bool autoDisable = DefaultAutoDisable;
		[NonSerialized]
		private bool cancelScroll;
		[NonSerialized]
		private bool scrollInProgress;
		[NonSerialized]
		private bool preventScrollNotifications;
		[NonSerialized]
		private bool priorityScrollingEnabled = DefaultPriorityThumbDragging;
		[NonSerialized]
		private int autoRepeatDelay = DefaultAutoRepeatDelay;

		private AppearancesCollection viewstyleListAppearances;

		// Thumb drag Position : In scrolling
		[NonSerialized]
		private ScrollEventHandler scrollHandler;
		// Value changed event
		[NonSerialized]
		internal EventHandler valueChangedHandler;

		#endregion Private Members

        #region Individiual Properties

        #region Orientation

        /// <summary>
		/// Returns or sets a value representing the <see cref="System.Windows.Forms.Orientation"/>
		/// of the control.
		/// </summary>
		[LocalizedDescription("LD_ScrollBarInfo_P_Orientation")]
		[LocalizedCategory( "LC_Appearance" )]        
        public Orientation Orientation
		{
			get
			{
				return this.orientation;
			}
			set
			{
				if (value == this.orientation)
					return;

				// Validate
				if ( !Enum.IsDefined( typeof( Orientation ), value ) )
					throw new System.ComponentModel.InvalidEnumArgumentException( "value", (int)value, typeof( Orientation ) );

				this.orientation = value;
				this.IncrementCachedPropChange();
				base.NotifyPropChange( ScrollBarPropertyIds.Orientation );
			}
		}

		/// <summary>
		/// Returns a boolean indicating whether or not the <see cref="ScrollBarInfo.Orientation"/>
		/// should be serialized.
		/// </summary>
		/// <returns>True if the <see cref="ScrollBarInfo.Orientation"/> should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeOrientation()
		{
			return this.orientation != ScrollBarInfo.DefaultOrientation;
		}
		
		/// <summary>
		/// Resets <see cref="ScrollBarInfo.Orientation"/> back to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetOrientation()
		{
			this.Orientation = ScrollBarInfo.DefaultOrientation;
		}

		#endregion Orientation

		#region Minimum
		
		/// <summary>
		/// Returns or sets the minimum value for the scroll bar.
		/// </summary>
		/// <remarks>
		/// <para class="body">When changed to a value smaller than the scroll bar's maximum value, also causes the scroll bar's current value to be changed to the specified minimum.</para>
		/// </remarks>
		/// <seealso cref="ScrollBarInfo.Maximum"/>
		/// <seealso cref="ScrollBarInfo.Value"/>
		[LocalizedCategory( "LC_Behavior" )]
		[LocalizedDescription("LD_ScrollBarInfo_P_Minimum")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int Minimum
		{
			get
			{
				return this.minimum;
			}
			set
			{
				if (this.minimum == value)
					return;

				// Raising Minimum above Maximum drags Maximum up first, so the Value clamp below
				// sees a consistent range.
				if (value > this.maximum)
					this.Maximum = value;

				this.minimum = value;
				
				// The clamp goes through the Value setter, so ValueChanged fires. The setter
				// accepts the new minimum because minimum is already assigned.
				if (Value < this.minimum) 
					Value = this.minimum;

				this.IncrementCachedPropChange();
				base.NotifyPropChange( ScrollBarPropertyIds.Minimum );

			}
		}

		/// <summary>
		/// Returns a boolean indicating whether or not the <see cref="ScrollBarInfo.Minimum"/>
		/// should be serialized.
		/// </summary>
		/// <returns>True if the <see cref="ScrollBarInfo.Minimum"/> should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeMinimum()
		{
			return this.minimum != ScrollBarInfo.DefaultMinimum;
		}

		/// <summary>
		/// Resets <see cref="ScrollBarInfo.Minimum"/> back to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMinimum()
		{
			// Capped by Maximum so the reset never pushes Minimum above Maximum, which would move
			// Maximum.
			this.Minimum = Math.Min(ScrollBarInfo.DefaultMinimum, this.Maximum);
		}

		#endregion Minimum

		#region Maximum

		/// <summary>
		/// Returns or sets the maximum value for the scroll bar.
		/// </summary>
		/// <remarks>
		/// <para class="body">When changed to a value smaller than the scroll bar's minimum value, also causes the scroll bar's minimum value to be changed to the specified maximum.</para>
		/// </remarks>
		/// <seealso cref="ScrollBarInfo.Minimum"/>
		/// <seealso cref="ScrollBarInfo.Value"/>
		[LocalizedCategory( "LC_Behavior" )]
		[LocalizedDescription("LD_ScrollBarInfo_P_Maximum")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int Maximum
		{
			get
			{
				return this.maximum;
			}
			set
			{
				if (this.maximum == value)
					return;

				// Mirror of Minimum: lowering Maximum below Minimum moves Minimum down first.
				if (value < this.minimum)
					this.Minimum = value;

				this.maximum = value;

				if (Value > this.maximum)
					Value = this.maximum;

				this.IncrementCachedPropChange();
				base.NotifyPropChange( ScrollBarPropertyIds.Maximum );

			}
		}

		/// <summary>
		/// Returns a boolean indicating whether or not the <see cref="ScrollBarInfo.Maximum"/>
		/// should be serialized.
		/// </summary>
		/// <returns>True if the <see cref="ScrollBarInfo.Maximum"/> should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeMaximum()
		{
			return this.maximum != ScrollBarInfo.DefaultMaximum;
		}

		/// <summary>
		/// Resets <see cref="ScrollBarInfo.Maximum"/> back to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetMaximum()
		{
			this.Maximum = ScrollBarInfo.DefaultMaximum;
		}

		#endregion Maximum

		#region Value

		/// <summary>
		/// Returns or sets the value of the ScrollBar.
		/// </summary>
		/// <seealso cref="ScrollBarInfo.Minimum"/>
		/// <seealso cref="ScrollBarInfo.Maximum"/>
		[Bindable( true )]
		[LocalizedCategory( "LC_Behavior" )]
		[LocalizedDescription("LD_ScrollBarInfo_P_Value")]
		public int Value
		{
			get
			{
				return this.val;
			}
			set
			{
				if (this.val == value)
					return;

				// Out-of-range values throw. Callers such as the scroll methods normalize into
				// Minimum..Maximum before assigning.
				if( value > this.Maximum || value < this.Minimum )
					throw new System.ArgumentOutOfRangeException( SR.GetString("LE_ArgumentOutOfRangeException_106"), SR.GetString("LE_ArgumentOutOfRangeException_107")); 

				this.val = value;
				base.NotifyPropChange( ScrollBarPropertyIds.Value );
                this.OnValueChanged( EventArgs.Empty );
			}
		}

		/// <summary>
		/// Returns a boolean indicating whether or not the <see cref="ScrollBarInfo.Value"/>
		/// should be serialized.
		/// </summary>
		/// <returns>True if the <see cref="ScrollBarInfo.Value"/> should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeValue()
		{
			// Compares against 0, not Minimum, so a nonzero Minimum always serializes Value.
			return this.val != 0;
		}

		/// <summary>
		/// Resets <see cref="ScrollBarInfo.Value"/> back to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetValue()
		{
			// Resets to Minimum, not DefaultValue, because 0 may lie outside the current range.
			this.Value = this.Minimum;
		}

		#endregion Value

		#region SmallChange

		/// <summary>
		/// Returns or sets the value to be added to or subtracted from the <see cref="ScrollBarInfo.Value"/> property
		/// when the scrollbar is scrolled through its SCROLL event.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The SmallChange value is what the Value of the scrollbar changes by when a small change occurs.
		/// </para>
		/// </remarks>
		/// <seealso cref="ScrollBarInfo.LargeChange"/>
		[LocalizedCategory( "LC_Behavior" )]
		[LocalizedDescription("LD_ScrollBarInfo_P_SmallChange")]
		public int SmallChange
		{
			get
			{
				// We should never return a value that is greater than the LargeChange
				return Math.Min( this.smallChange, this.LargeChange );
			}
			set
			{
				if (this.smallChange == value)
					return;

				if( value < 0 )
					throw new System.ArgumentOutOfRangeException( SR.GetString("LE_ArgumentOutOfRangeException_110"), SR.GetString("LE_ArgumentOutOfRangeException_111")); 
                				
				this.smallChange = value;
				base.NotifyPropChange( ScrollBarPropertyIds.SmallChange );
			}
		}

		/// <summary>
		/// Returns a boolean indicating whether or not the <see cref="ScrollBarInfo.SmallChange"/>
		/// should be serialized.
		/// </summary>
		/// <returns>True if the <see cref="ScrollBarInfo.SmallChange"/> should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeSmallChange()
		{
			// Uses the capped getter, so a stored value different from the default may still not
			// serialize.
			return this.SmallChange != ScrollBarInfo.DefaultSmallChange;
		}

		/// <summary>
		/// Resets <see cref="ScrollBarInfo.SmallChange"/> back to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetSmallChange()
		{
			this.SmallChange = ScrollBarInfo.DefaultSmallChange;
		}

		#endregion SmallChange

		#region LargeChange

		/// <summary>
		/// Returns or sets a value to be added to or subtracted from the <see cref="ScrollBarInfo.Value"/> property
		/// when the scroll bar is scrolled through its SCROLL event.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// The LargeChange value is what the Value changes by, when a large change occurs.
		/// </para>
		/// </remarks>
		/// <seealso cref="ScrollBarInfo.SmallChange"/>
		[LocalizedCategory( "LC_Behavior" )]
		[LocalizedDescription("LD_ScrollBarInfo_P_LargeChange")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public int LargeChange
		{
			get
			{
				// We should never return a value that is greater than the
				// range from the minimum to the maximum.
				return Math.Min( this.largeChange, this.Maximum - this.Minimum + 1 );
			}
			set
			{
				if (this.largeChange == value)
					return;

				if( value < 0 )
					throw new System.ArgumentOutOfRangeException( SR.GetString("LE_ArgumentOutOfRangeException_112"), SR.GetString("LE_ArgumentOutOfRangeException_111")); 
                				
				this.largeChange = value;

				this.IncrementCachedPropChange();
				base.NotifyPropChange( ScrollBarPropertyIds.LargeChange );
			}
		}
		
		/// <summary>
		/// Returns a boolean indicating whether or not the <see cref="ScrollBarInfo.LargeChange"/>
		/// should be serialized.
		/// </summary>
		/// <returns>True if the <see cref="ScrollBarInfo.LargeChange"/> should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeLargeChange()
		{
			return this.LargeChange != ScrollBarInfo.DefaultLargeChange;
		}
		
		/// <summary>
		/// Resets <see cref="ScrollBarInfo.LargeChange"/> back to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetLargeChange()
		{
			this.LargeChange = ScrollBarInfo.DefaultLargeChange;
		}

		#endregion LargeChange

		#region ScrollBarLook

		private SubObjectDisposedEventHandler SubObjectDisposedHandler
		{
			get
			{
				if (this.subObjSubObjectDisposedHandler == null)
					this.subObjSubObjectDisposedHandler = new SubObjectDisposedEventHandler(this.OnSubObjectDisposed);

				return this.subObjSubObjectDisposedHandler;
			}
		}

		/// <summary>
		/// Returns or sets the object controlling the appearance of the scroll bar.
		/// </summary>
		public ScrollBarLook ScrollBarLook
		{
			get 
			{ 
				// A disposed or missing look is replaced lazily, moving the handlers so change
				// notifications keep flowing.
				if (this.scrollBarLook == null || this.scrollBarLook.Disposed)
				{
					if (this.scrollBarLook != null)
					{
						this.scrollBarLook.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
						this.scrollBarLook.SubObjectDisposed -= this.SubObjectDisposedHandler;
					}

					this.scrollBarLook = new ScrollBarLook(this.viewstyleListAppearances);
					this.scrollBarLook.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					this.scrollBarLook.SubObjectDisposed += this.SubObjectDisposedHandler;
				}

				return this.scrollBarLook; 
			}
			set 
			{ 
				if (value == this.scrollBarLook)
					return;
					
				if (this.scrollBarLook != null)
				{
					this.scrollBarLook.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
					this.scrollBarLook.SubObjectDisposed -= this.SubObjectDisposedHandler;
				}

				this.scrollBarLook = value;

				if (this.scrollBarLook != null)
				{
					this.scrollBarLook.SubObjectPropChanged += this.SubObjectPropChangeHandler;
					this.scrollBarLook.SubObjectDisposed += this.SubObjectDisposedHandler;
					if (this.viewstyleListAppearances != null)
						this.scrollBarLook.InitializeAppearances(this.viewstyleListAppearances);
				}

				base.NotifyPropChange(ScrollBarPropertyIds.ScrollBarLook);				
			}
		}

		/// <summary>
		/// Returns a boolean indicating whether or not the <see cref="ScrollBarInfo.ScrollBarLook"/>
		/// should be serialized.
		/// </summary>
		/// <returns>True if the <see cref="ScrollBarInfo.ScrollBarLook"/> should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeScrollBarLook()
		{
			return this.scrollBarLook != null && this.scrollBarLook.ShouldSerialize();
		}
		
		/// <summary>
		/// Resets <see cref="ScrollBarInfo.ScrollBarLook"/> back to its default value.
		/// </summary>
		public void ResetScrollBarLook()
		{
			if (this.scrollBarLook != null)
				this.scrollBarLook.Reset();
		}

		#endregion ScrollBarLook

		#region RightToLeft

		private RightToLeft RightToLeft
		{
			get { return this.rightToLeft; }
		}

		#endregion RightToLeft

		#region ButtonStyle

		/// <summary>
		/// Returns or sets the style used to draw scrollbar buttons.
		/// </summary>
		[LocalizedCategory( "LC_Appearance" )]
		[LocalizedDescription("LD_ScrollBarInfo_P_ButtonStyle")]
		public UIElementButtonStyle ButtonStyle
		{
			get
			{
				return this.buttonStyle;
			}
			set
			{
				if (this.buttonStyle == value)
					return;

				// Validate
				if ( !Enum.IsDefined( typeof( UIElementButtonStyle ), value ) )
					throw new System.ComponentModel.InvalidEnumArgumentException( "value", (int)value, typeof( UIElementButtonStyle ) );

				this.buttonStyle = value;
				base.NotifyPropChange( ScrollBarPropertyIds.ButtonStyle );
			}
		}

		/// <summary>
		/// Returns a boolean indicating whether or not the <see cref="ScrollBarInfo.ButtonStyle"/>
		/// should be serialized.
		/// </summary>
		/// <returns>True if the <see cref="ScrollBarInfo.ButtonStyle"/> should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeButtonStyle()
		{
			return this.buttonStyle != UIElementButtonStyle.Default;
		}
		
		/// <summary>
		/// Resets <see cref="ScrollBarInfo.ButtonStyle"/> back to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetButtonStyle()
		{
			this.ButtonStyle = UIElementButtonStyle.Default;
		}
		
		/// <summary>
		/// Returns the UIElementButtonStyle resolved against the default value.
		/// </summary>
		[Browsable(	false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		public UIElementButtonStyle ButtonStyleResolved
		{
			get
			{
				// Default resolves to Button3D.
				if ( this.ButtonStyle == UIElementButtonStyle.Default )
					return UIElementButtonStyle.Button3D;
				else
					return this.ButtonStyle;
			}
		}

		#endregion ButtonStyle

		#region PriorityScrolling

		/// <summary>
		/// Returns or sets a boolean indicating whether priority scrolling (thumb dragging) is enabled.
		/// </summary>
		[LocalizedDescription("LD_ScrollBarInfo_P_PriorityScrolling")]
		[LocalizedCategory( "LC_Behavior" )]
		[DefaultValue(DefaultPriorityThumbDragging)]
		public bool PriorityScrolling
		{
			get
			{
				return this.priorityScrollingEnabled;
			}
			set
			{
				if (this.priorityScrollingEnabled == value)
					return;

				this.priorityScrollingEnabled = value;

                base.NotifyPropChange(ScrollBarPropertyIds.PriorityScrolling);
			}
		}

		#endregion PriorityScrolling

		#region AutoRepeatDelay

		/// <summary>
		/// Returns or sets the amount of time to pause between repeated browse events (in milliseconds).
		/// </summary>
		[LocalizedDescription("LD_ScrollBarInfo_P_AutoRepeatDelay")]
		[LocalizedCategory( "LC_Behavior" )]
		[DefaultValue(DefaultAutoRepeatDelay)]
		public int AutoRepeatDelay
		{
			get
			{
				return this.autoRepeatDelay;
			}
			set
			{
				if (this.autoRepeatDelay == value)
					return;

				if ( value < 0 )
					throw new NotSupportedException( SR.GetString("LE_NotSupportedException_113") );

				this.autoRepeatDelay = value;
				base.NotifyPropChange( ScrollBarPropertyIds.AutoRepeatDelay );
			}
		}


		#endregion AutoRepeatDelay

		#endregion Individiual Properties
        
        #region Internal Events

		/// <summary>
		/// Occurs when the scroll bar is scrolled.
		/// </summary>
		[LocalizedDescription("LD_ScrollBarInfo_E_Scroll")]
		public event ScrollEventHandler Scroll 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.scrollHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.scrollHandler -= value;
			}
		}

        /// <summary>
        /// Called when the Value of the scrollbar changes.
        /// </summary>
		[LocalizedDescription("LD_ScrollBarInfo_E_ValueChanged")]
		public event EventHandler ValueChanged 
		{
			[MethodImpl(MethodImplOptions.Synchronized)]
			add
			{
				this.valueChangedHandler += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized)]
			remove
			{
				this.valueChangedHandler -= value;
			}
		}

		/// <summary>
		/// Internal method for notifying the scroll event
		/// handler that a scroll has occurred.
		/// </summary>
		/// <param name="e">The event args containing scroll arguments.</param>
		protected virtual void OnScroll(ScrollEventArgs e)
		{
			// The prevent flag is read before any state change. The EndScroll branch below clears
			// it, but that must not unmute the current notification.
			bool previousPreventScrolling = this.preventScrollNotifications;

			bool notify = 
				this.scrollHandler != null && !previousPreventScrolling;

			// Any event other than EndScroll marks a scroll as running. CancelScroll only works
			// while this flag is set.
			if (e.Type != ScrollEventType.EndScroll)
				this.scrollInProgress = true;
			else
			{
				this.scrollInProgress = false;

				// With no handler, the finally block below never runs, so the cancel flag is
				// cleared here instead.
				if ( !notify )
					this.cancelScroll = false;

				this.preventScrollNotifications = false;
			}

			// When notifications are suppressed after a cancel, Value is not updated either, so
			// the cancelled scroll does not move the bar.
			if ( previousPreventScrolling )
				return;

			// If there is no handler, still set the value so that the control updates
			// properly when dragging the thumb button outside of its track to scroll
			if ( !notify )
				this.Value = e.NewValue;
			else
			{
				try
				{
					this.scrollHandler( this, e );
				}
				catch ( Exception )
				{
					throw;
				}
				finally
				{
					// Ending a scroll resets all per-scroll flags, including a cancel requested by
					// a handler during this event.
					if ( e.Type == ScrollEventType.EndScroll )
					{
						this.scrollInProgress = false;
						this.cancelScroll = false;
						this.preventScrollNotifications = false;
					}

					// Set the scrolled value after the handlers have had a chance
					// to process the Scroll event
					this.Value = e.NewValue;
				}
			}
		}

        /// <summary>
        /// Internal method for notifying the value changed event
        /// handler that the value has changed.
        /// </summary>
        /// <param name="e">EventArgs to raise event with.</param>
        protected virtual void OnValueChanged(EventArgs e)
        {
            if (this.valueChangedHandler == null)
                return;

            try
            {
                this.valueChangedHandler(this, e);
            }
            catch (Exception)
            {
                throw;
            }
        }
		#endregion Internal Events

		#region Public Properties

		#region OwningControl

        /// <summary>
		/// Returns the owning control.
		/// </summary>
		public Control OwningControl
		{
			get {return owningControl;}
		}

		#endregion OwningControl

		#region IsThumbInDrag

		/// <summary>
		/// Returns whether the thumb is being dragged.
		/// </summary>
		public bool IsThumbInDrag
		{
			get { return this.isThumbInDrag; }
		}
		#endregion IsThumbInDrag

        #region ShowsFocus

        /// <summary>
		/// Returns or sets whether focus cues should be displayed.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool ShowsFocus
		{
			get
			{
				return this.showsFocus;
			}
			set
			{
				if (this.showsFocus == value)
					return;

				this.showsFocus = value;
				base.NotifyPropChange( ScrollBarPropertyIds.ShowsFocus );
			}
		}

		#endregion ShowsFocus

		#region Visible

		/// <summary>
		/// Returns or sets whether the scroll bar is visible.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Advanced)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Visible 
		{
			get
			{
				return this.visible;
			}
			set
			{
				if (this.visible == value)
					return;

				this.visible = value;
				base.NotifyPropChange( ScrollBarPropertyIds.Visible );
			}
		}

		#endregion Visible

		#region MaximumDragValue

		/// <summary>
		/// Internal property representing the Maximum for dragging the thumb.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public int MaximumDragValue
		{
			get
			{
				// Base the maxvalue on the smallest Value
				// I.e. the last 'page' [ next start rage]
				int drgMax =
					this.Maximum - this.LargeChange + 1;

				// Return based on the value guaranteed within
				// Max and Min range.
				return Math.Max(this.Minimum, Math.Min(drgMax, this.Maximum));

			}
		}

		#endregion MaximumDragValue

		#region Enabled

		/// <summary>
		/// Returns or sets whether the scroll bar is enabled.
		/// </summary>
		public bool Enabled
		{
			get
			{
				return this.enabled;
			}
			set
			{
				if (this.enabled == value)
					return;

				this.enabled = value;
				base.NotifyPropChange( ScrollBarPropertyIds.Enabled );
			}
		}

		#endregion Enabled

        #region EnabledResolved

        /// <summary>
		/// Returns whether or not the scroll bar is enabled and enough items to scroll.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public bool EnabledResolved
		{
			get
			{
				if (!this.enabled)
					return false;

				if ( !this.autoDisable )
					return true;

				// With AutoDisable, the bar is enabled only when there are more values than one
				// page. Example: 0..9 with page 10 is disabled.
				return this.Maximum - this.Minimum + 1 > this.LargeChange; 
			}
		}

		#endregion EnabledResolved

		#region AutoDisable

		/// <summary>
		/// Returns or sets a value indicating whether the scroll bar is automatically disabled
		/// when the number of items to scroll is equal to or less than the large change.
		/// </summary>
		[LocalizedCategory( "LC_Behavior" )]
		[LocalizedDescription("LD_ScrollBarInfo_P_AutoDisable")]
		public bool AutoDisable
		{
			get
			{
				return this.autoDisable;
			}
			set
			{
				if (this.autoDisable == value)
					return;

				this.autoDisable = value;
				base.NotifyPropChange( ScrollBarPropertyIds.AutoDisable );
			}
		}

		/// <summary>
		/// Resets <see cref="ScrollBarInfo.AutoDisable"/> back to its default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAutoDisable()
		{
			this.AutoDisable = DefaultAutoDisable;
		}

		#endregion AutoDisable

		#region IsScrollCancelled

		/// <summary>
		/// Returns a value indicating whether scrolling has been cancelled.
		/// </summary>
		[Browsable(false)]
		public bool IsScrollCancelled
		{
			get
			{
				return this.cancelScroll;
			}
		}
		

		#endregion IsScrollCancelled

		#region IsScrollInProgress

		/// <summary>
		/// Returns a value indicating whether scrolling is currently in progress.
		/// </summary>
		[Browsable(false)]
		public bool IsScrollInProgress
		{
			get
			{
				return this.scrollInProgress;
			}
		}

		#endregion IsScrollInProgress
				
		#endregion Public Properties
        
        #region Internal Methods

		/// <summary>
		/// Called to increment the counter used to determine whether a geometry
		/// change has occurred.
		/// </summary>
		private void IncrementCachedPropChange() 
		{ 
			// Wraps around instead of overflowing. Only equality with the shown snapshot matters,
			// so wrapping is harmless.
			if (this.cachedPropChange == int.MaxValue)
				this.cachedPropChange = int.MinValue;
			else
				this.cachedPropChange++;
		}

		/// <summary>
		/// Internal method to get the ThumbBounds which
		/// are based upon the Value, Large and Minimum props
		/// </summary>
		/// <returns>Rectangle abstracting the ThumbRect</returns>
		internal Rectangle CalcThumbRect(Rectangle trackArea)
		{
			// Calc the available space
			int val = 
				this.IsThumbInDrag ? this.dragValueInternal : this.Value;

			// Last value the thumb can start at. Example: Minimum 0, Maximum 100, LargeChange 10
			// gives max 91 and range 91.
			int max =
				this.Maximum + 1 - this.LargeChange;

			int min =
				this.Minimum;

			int range =
				max - min;


			// When range is zero (Maximum + 1 - LargeChange equals Minimum), the scale below
			// is taken as zero so the thumb sits at the start of the track.
			Rectangle trackRect = trackArea;

			int totalSize;

			// Get the Thumb Rect
			Size thumb;
			int thumbSize;

			// The thumb size is recomputed only when the geometry counter moved since the last
			// layout. Any setter that affects thumb length must call IncrementCachedPropChange, or
			// the stale size is reused.
			if (!this.HasGeometryChanged())
			{
				// No geometry change
				// Use the previous size
				thumb = this.thumbSize;
				thumbSize = (this.orientation == Orientation.Vertical) ?
					thumb.Height : thumb.Width;
			}
			else
			{
				// Perform dimension geometry calcs only on geometry change
				int trackPx =
					(this.orientation == Orientation.Vertical) ?
					trackArea.Height : trackArea.Width;


				// Special case for Large change of zero
				if (this.LargeChange == 0)
					thumbSize = (this.orientation == Orientation.Vertical) ?
						SystemInformation.HorizontalScrollBarHeight : SystemInformation.VerticalScrollBarWidth;

				else if (this.Minimum == this.Maximum)
					thumbSize
						= (this.orientation == Orientation.Vertical)
						? trackRect.Height
						: trackRect.Width;
				else
				{
					// Get the ratio of Largechange to range
					// and imply the thumb px size
					// Guaranteeing MinimumThumbSize +1 on null values
					float pct = (float)this.LargeChange / (float)(range + this.LargeChange);

					// Thumb length is proportional to LargeChange over (range + LargeChange) of
					// the track. Example: track 200 px, range 91, LargeChange 10 gives pct 10/101
					// and a thumb of 20 px.
					thumbSize = (int)((float)trackPx * pct + 0.5);

					// Clamped to at least MinimumThumbSize and never longer than the track, so a
					// tiny page still leaves a grabbable thumb.
					thumbSize = Math.Min(Math.Max(MinimumThumbSize, thumbSize), trackPx);
				}

				if (this.orientation == Orientation.Vertical)
					thumb = new Size(trackArea.Width, thumbSize);
				else
					thumb = new Size(thumbSize, trackArea.Height);

				// Marks the cached thumb size as current. It must be stored together with the
				// counter snapshot so HasGeometryChanged reports false until the next geometry
				// change.
				this.cachedPropChangeShown = this.cachedPropChange;
				this.thumbSize = thumb;
			}

			// The track length is read on every call, even when the cached thumb size is reused.
			totalSize = (this.orientation == Orientation.Vertical) ?
				trackRect.Height : trackRect.Width;

			// Scale
			double partialThumbValue = (range <= 0) ? 0.0 : (double)
				Math.Min(val - min, range) / (double)range;

			Point thumbLoc;

			// Pixel offset of the thumb from the start of the track. Example: track 200, thumb 20,
			// value 45 of range 91 gives about 0.4945 * 180 + 0.5, which is 89.
			int reducedSpace = (int)( partialThumbValue * ( ( double )totalSize - ( double )thumbSize ) + 0.5 );

			if ( this.RightToLeft == RightToLeft.No )
			{
				if ( this.orientation == Orientation.Vertical )
					thumbLoc = new Point( trackRect.X, trackRect.Y + reducedSpace );
				else
					thumbLoc = new Point( trackRect.X + reducedSpace, trackRect.Y );
			}
			else
			{
				// In right-to-left layouts the offset is measured back from the bottom or right
				// edge, so the minimum value sits at the far end.
				if ( this.orientation == Orientation.Vertical )
					thumbLoc = new Point( trackRect.X, trackRect.Bottom - ( reducedSpace + thumbSize ) );
				else
					thumbLoc = new Point( trackRect.Right - ( reducedSpace + thumbSize ), trackRect.Y );
			}

			return new Rectangle(thumbLoc, thumb);
		}

		/// <summary>
		/// Initializes the range and change values of the scroll bar.
		/// </summary>
		/// <param name="minimum">The minimum value properity.</param>
		/// <param name="maximumDragValue">The maximum value property.</param>
		/// <param name="smallChange">The small change value.</param>
		/// <param name="largeChange">The large change value.</param>
		public void Initialize(
			int minimum,
			int maximumDragValue,
			int smallChange,
			int largeChange)
		{
			// Validate
			if( smallChange < 0 )
				throw new System.ArgumentOutOfRangeException( SR.GetString("LE_ArgumentOutOfRangeException_110"), smallChange, SR.GetString("LE_ArgumentOutOfRangeException_115")); 
			if( largeChange < 0 )
				throw new System.ArgumentOutOfRangeException( SR.GetString("LE_ArgumentOutOfRangeException_112"), largeChange, SR.GetString("LE_ArgumentOutOfRangeException_116")); 

			// Case of passed in maximum drag value less than minimum value
			if( maximumDragValue < minimum )
				throw new System.ArgumentOutOfRangeException( SR.GetString("LE_ArgumentOutOfRangeException_117"), maximumDragValue, SR.GetString("LE_ArgumentOutOfRangeException_118")); 

			int max;

			// If the large change is 0 then max drag value is the maximum.
			if (largeChange == 0)
				max = maximumDragValue;
			else
				max = maximumDragValue - 1 + largeChange;

			if (max < minimum)
			{
				string msg = string.Format("Based on the specified large change, minimum and maximum drag value, the maximum would be less than the minimum. The calculated maximum was {0}.", max);
				throw new ArgumentException(msg);
			}

			// Fields are written directly, skipping the property setters' cross-adjustments and
			// firing no ValueChanged.
			this.minimum = minimum;
			this.maximum = max;
			this.smallChange = smallChange;
			this.largeChange = largeChange;
			this.IncrementCachedPropChange();

			base.NotifyPropChange( ScrollBarPropertyIds.Minimum );
			base.NotifyPropChange( ScrollBarPropertyIds.Maximum );
			base.NotifyPropChange( ScrollBarPropertyIds.LargeChange );
			base.NotifyPropChange( ScrollBarPropertyIds.SmallChange );

			// Normalize
			if (this.val > maximumDragValue)
			{
				this.val = maximumDragValue;
				base.NotifyPropChange( ScrollBarPropertyIds.Value );
			}
			else if( this.val < minimum )
			{
				this.val = minimum;
				base.NotifyPropChange( ScrollBarPropertyIds.Value );
			}
		}

		/// <summary>
		/// Determines the consistent (settable) value
		/// for MaximumDragValue.
		/// This is a helper fn for clients who wish to
		/// ensure a valid MaximumDragValue is used
		/// when needed outside our code.
		/// </summary>
		public int GetMaximumDragValue(int minimum, int maximum, int largeChange)
		{
			// A negative large change is invalid here, as it is in Initialize.
			if (largeChange < 0 )
				throw new ArgumentOutOfRangeException(SR.GetString("LE_ArgumentOutOfRangeException_112"), largeChange, SR.GetString("LE_ArgumentOutOfRangeException_111"));

			// An empty or inverted range returns maximum unchanged.
			if (minimum >= maximum)
				return maximum;

			if ( largeChange == 0 )
				return minimum;

			// We should never return a value that is greater than the
			// range from the minimum to the maximum
			int boundedLargeChange = Math.Min( largeChange, maximum - minimum + 1 );
			// Inverse of Initialize. Example: 0, 100, 10 gives 91.
			return maximum - boundedLargeChange + 1;
		}

		/// <summary>
		/// Scrolls to the top or the bottom of the track.
		/// </summary>
		/// <param name="button">The button determines 
		/// whether it's the thumb track down or thumb track
		/// up track</param>
		internal void ScrollToEnd(ScrollButton button)
		{
			int value = Value;

			// Buttons are swapped first in right-to-left layouts, so "Down"/"Right" always means
			// toward Maximum in value terms.
			button = GetButtonAfterConsideringReadingOrder(button);

			// Determine the step amount and direction
			ScrollEventType type;

			switch (button)
			{
                case ScrollButton.Down:
				case ScrollButton.Right:
					// Go to last "page", i.e. the value
					// of the last segment in the track
					value = Maximum + 1 - LargeChange;
					type = ScrollEventType.Last;
					break;

				default:
				case ScrollButton.Left:
				case ScrollButton.Up:
					value = Minimum;
					type = ScrollEventType.First;
					break;
			}

			// Normalize
			value = Math.Min(Math.Max(value, Minimum), Maximum);

			// Call scroll event handler
			OnScroll( new ScrollEventArgs( type, value ) );
		}

		/// <summary>
		/// Scrolls with a small change.
		/// </summary>
		/// <param name="button">The button which determines
		/// the direction to scroll.</param>
		internal void SmallScroll(ScrollButton button)
		{
			int value = Value;

			button = GetButtonAfterConsideringReadingOrder(button);

			// Determine the step amount and direction
			ScrollEventType type;

			switch (button)
			{
                case ScrollButton.Down:
				case ScrollButton.Right:
					// After stepping, anything past the last page start snaps to it, so the button
					// cannot scroll into the final page.
					if (value <= this.Maximum)
						value += SmallChange;
					type = ScrollEventType.SmallIncrement;
					break;

				default:
				case ScrollButton.Left:
				case ScrollButton.Up:
					if (value >= Minimum)
						value -= SmallChange;
					type = ScrollEventType.SmallDecrement;
					break;
			}

			// Leave at max or min as 
			if ( value > this.Maximum - LargeChange )
				value = Maximum - LargeChange + 1;
			if ( value < Minimum )
				value = Minimum;

			// Normalize
			value = Math.Min(Math.Max(value, Minimum), Maximum);

			// Call scroll event handler
			OnScroll( new ScrollEventArgs( type, value ) );
		}

		/// <summary>
		/// Scrolls with a large change.
		/// </summary>
		/// <param name="button">The button which determines
		/// the direction to scroll.</param>
		internal void LargeScroll(ScrollButton button)
		{
			int value = Value;

			button = GetButtonAfterConsideringReadingOrder(button);

			// Determine the step amount and direction
			ScrollEventType type;

			switch (button)
			{
                // The same clamping rules as SmallScroll apply after stepping by a page.
                case ScrollButton.Down:
				case ScrollButton.Right:
					if (value <= this.Maximum)
						value += LargeChange;

					type = ScrollEventType.LargeIncrement;
					break;

				default:
				case ScrollButton.Left:
				case ScrollButton.Up:
					if (value >= Minimum)
						value -= LargeChange;

					type = ScrollEventType.LargeDecrement;
					break;
			}
			
			// Leave at max or min as 
			if ( value > this.Maximum - LargeChange )
				value = Maximum - LargeChange + 1;
			if ( value < Minimum )
				value = Minimum;


			// Normalize
			value = Math.Min(Math.Max(value, Minimum), Maximum);

			// Only scroll if have changed the verticle
			// bar value, preventing odd painting
			if (this.Value == value)
				return;

			// Call scroll event handler
			this.OnScroll( new ScrollEventArgs( type, value ) );
		}

		/// <summary>
		/// Ends the current scroll operation.
		/// </summary>
		internal void EndScroll( )
		{
			// Call scroll event handler
			this.OnScroll(
				new ScrollEventArgs(
				ScrollEventType.EndScroll,
				this.Value ) );

			// Clean up drag offset
			this.dragOffset = 0;
		}

		/// <summary>
		/// Call this method to prepare a new thumb drag operation
		/// </summary>
		/// <param name="offsetX">The horizontal offset of the mouse relative to the thumb.</param>
		/// <param name="offsetY">The vertical offset of the mouse relative to the thumb.</param>
		internal void BeginThumbDrag(int offsetX, int offsetY)
		{
			// The start value is kept so an off-bar drag can snap back to it.
			this.dragPosition = this.Value;
			this.dragValueInternal = this.Value;

			// Set before the first ThumbTrack so painting during that event already uses the drag
			// value.
			this.isThumbInDrag = true;

			if (this.orientation == Orientation.Vertical)
				this.dragOffset = offsetY;
			else
				this.dragOffset = offsetX;

			// Call scroll event handler
			this.OnScroll(
				new ScrollEventArgs(
						ScrollEventType.ThumbTrack,
						this.Value));
		}


		/// <summary>
		/// Performs track scrolling based upon the track point/thumb position.
		/// </summary>
		/// <param name="scrollTrackUI">The scroll track UI element whose metrics
		/// are used to map the mouse location to a value.</param>
		/// <param name="x">Mouse location x</param>
		/// <param name="y">Mouse location y</param>
		internal void DragThumb(
			ScrollTrackUIElement scrollTrackUI,
			int x, int y)
		{
			if ( scrollTrackUI == null )
				return;

			ScrollBarUIElement scrollBarUI = scrollTrackUI.GetAncestor( typeof( ScrollBarUIElement ) ) as ScrollBarUIElement;
			if ( scrollBarUI == null )
				return;

			// Determine if outside the tracking area
			Rectangle exclusionRect = scrollBarUI.Rect;
			
			// We need to be able to allow outside value range exclusion detections
			// so that the user can drag the thumb all the
			// way to the min/max ...
			// so we inflate and force any point outside that...
			Point p = new Point(x, y);

			// Get the current track region and
			// the thumb rect
			if(this.orientation ==
				Orientation.Vertical)
				exclusionRect.Inflate(8*scrollBarUI.Rect.Width, 2 * SystemInformation.HorizontalScrollBarHeight);
			else
				exclusionRect.Inflate(2 * SystemInformation.VerticalScrollBarWidth, 8*scrollBarUI.Rect.Height);

			int dragValue;

			// Leaving the inflated area around the bar snaps back to the value held when the drag
			// started, like native scroll bars.
			if(!exclusionRect.Contains(p))
			{
				// Dragging the thumb offscreen should just return
				// the user to the position where the dragging began
				dragValue = this.dragPosition;

			}	
			else
			{
				Rectangle trackRect = scrollTrackUI.RectInsideBorders;

				// Determine the point and exclusion rect
				// and check whether we are using the orientation or not
				int mousePoint = 0;
				int trackPixels = 0;

				if(this.orientation == Orientation.Vertical)
				{
					// The grab offset is subtracted so the thumb keeps its position relative to
					// where the mouse first pressed it.
					p.Y = p.Y - dragOffset;

					// Uses the thumb size cached by the last CalcThumbRect, so the track
					// must have been laid out before dragging.
					trackPixels = trackRect.Height - this.thumbSize.Height;
					if( this.RightToLeft == RightToLeft.No )
						mousePoint = p.Y - trackRect.Top;
					else
						mousePoint = trackRect.Bottom - p.Y - this.thumbSize.Height;
				}
				else
				{
					p.X = p.X - dragOffset;

					if( this.RightToLeft == RightToLeft.No )
						mousePoint = p.X - trackRect.Left;
					else
						mousePoint = trackRect.Right - p.X - this.thumbSize.Width;

					trackPixels = trackRect.Width - this.thumbSize.Width;
				}

				// Keeps the mouse position within the thumb's travel, so dragging past either end
				// pins the value at the extreme.
				mousePoint = Math.Max(Math.Min(trackPixels, mousePoint), 0);

				int maxValue = Maximum + 1 - LargeChange;
				int minValue = Minimum;
				int totalValues = maxValue - minValue;

				// Maps the clamped pixel position linearly onto Minimum..(Maximum + 1 -
				// LargeChange). Example: 180 usable px, mouse at 90, values 0..91 gives 45.
				dragValue = (int)(totalValues * (((float)mousePoint) / ((float)trackPixels))) + Minimum;
				dragValue = Math.Min(Math.Max(dragValue, Minimum), Maximum);
			}


			// No event fires when the mouse moves without changing the value.
			if (dragValue == Value)
				return;

			// The drag value is stored before notifying, so a repaint triggered by ThumbReposition
			// draws the thumb at the new position even before Value changes.
			this.dragValueInternal = dragValue;

			// Repaint the thumb
			this.NotifyPropChange(ScrollBarPropertyIds.ThumbReposition);

			// Call scroll event handler
			this.OnScroll(
				new ScrollEventArgs(
						ScrollEventType.ThumbTrack,
						dragValue));

			// Synchronize
			if(this.OwningControl != null)
				this.OwningControl.Update();
		}


		/// <summary>
		/// Ends dragging and scrolling the thumb.
		/// </summary>
		internal void EndThumbDrag()
		{
			// Cleared first so the thumb paints from Value instead of the drag value from here on.
			this.isThumbInDrag = false;

			// Call scroll event handler
			this.OnScroll(
				new ScrollEventArgs(
				ScrollEventType.ThumbPosition,
				this.Value));

			// ThumbPosition reports the final value, then EndScroll closes the scroll and clears
			// the drag offset.
			this.EndScroll();
		}

        private ScrollButton GetButtonAfterConsideringReadingOrder(ScrollButton button)
        {
			if( this.RightToLeft == RightToLeft.Yes )
			{
				switch( button )
				{
					case ScrollButton.Right:
						return ScrollButton.Left;
					case ScrollButton.Left:
						return ScrollButton.Right;
					case ScrollButton.Down:
						return ScrollButton.Up;
					case ScrollButton.Up:
						return ScrollButton.Down;
				}
			}
            return button;
        }
		#endregion Internal Methods

		#region Methods

		#region Overrides

        /// <summary>
		/// Returns a boolean indicating whether or not any properties have
		/// been changed and should be serialized.
		/// </summary>
		/// <returns>True if any properties of the <see cref="ScrollBarInfo"/> have changed.</returns>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerialize()
		{
			return 
				this.ShouldSerializeLargeChange() ||
				this.ShouldSerializeMaximum() ||
				this.ShouldSerializeMinimum() ||
				this.ShouldSerializeOrientation() ||
				this.ShouldSerializeSmallChange() ||
				this.ShouldSerializeScrollBarLook() ||
				this.ShouldSerializeButtonStyle() ||
				this.ShouldSerializeValue() ||
				this.ShouldSerializeAutoDisable() ||
				this.AutoRepeatDelay != DefaultAutoRepeatDelay;
		}
		
		/// <summary>
		/// Resets the <see cref="ScrollBarInfo"/> such that the <see cref="ScrollBarInfo.ShouldSerialize"/>
		/// method will return false.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void Reset()
		{
			this.ResetOrientation();
			this.ResetButtonStyle();
			// Opens the range to the full int span before resetting, so ResetMinimum and
			// ResetMaximum cannot hit each other's cross-adjustments or the Value clamp with
			// leftover limits.
			this.minimum = int.MinValue;
			this.maximum = int.MaxValue;
			// Assigned directly because this class has no ResetAutoRepeatDelay.
			this.AutoRepeatDelay = DefaultAutoRepeatDelay;
			
			this.ResetMinimum();
			this.ResetMaximum();
			this.ResetValue();
			this.ResetLargeChange();
			this.ResetSmallChange();
			this.ResetAutoDisable();
		}

		#endregion Overrides
		/// <summary>
		/// Releases the owning control, the scroll bar look and system event hooks.
		/// </summary>		
		protected override void OnDispose()
		{
			// Unhooks the owner events so the owner no longer holds this object after disposal.
			if (this.owningControl != null)
			{
				this.owningControl.EnabledChanged -= this.EnableChangedHandler;
				this.owningControl.RightToLeftChanged -= this.RightToLeftChangedHandler;
				this.owningControl = null;
			}			

			if (this.scrollBarLook != null)
			{
				this.scrollBarLook.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.scrollBarLook.SubObjectDisposed -= this.SubObjectDisposedHandler;
				this.scrollBarLook = null;
			}
			
			try
			{
				// Removing the system event hook needs the window permission. Any failure is
				// swallowed so disposal always finishes.
				UIPermission permission = new UIPermission( UIPermissionWindow.AllWindows );
				permission.Assert( );
				this.RemoveUserPreferenceChangedEventHandler();
			}
			catch ( Exception )
			{
				// Ignore failures while unhooking the system event.
			}

			base.OnDispose();
		}
		#endregion Methods

        #region Private Methods

        private void OnSubObjectDisposed(SubObjectBase subObj)
		{
			if (subObj == this.scrollBarLook)
			{
				this.scrollBarLook.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
				this.scrollBarLook.SubObjectDisposed -= this.SubObjectDisposedHandler;
				this.scrollBarLook = null;

				// No notification fires while this object is itself being torn down.
				if (!this.Disposed)
					this.NotifyPropChange(ScrollBarPropertyIds.ScrollBarLook);
			}
		
		}

		private void RemoveUserPreferenceChangedEventHandler()
		{
			if ( this.userPreferenceChangedHandler != null )
			{
				SystemEvents.UserPreferenceChanged -= this.userPreferenceChangedHandler;
				this.userPreferenceChangedHandler = null;
			}
		}

		private void OnRightToLeftChanged(object sender, EventArgs e)
		{
			// Only the activated owner is honoured; stale subscriptions from other controls are
			// ignored.
			if (sender == this.owningControl)
			{
				this.rightToLeft = this.OwningControl.RightToLeft;
				this.NotifyPropChange(ScrollBarPropertyIds.RightToLeft);
			}
		}

		private void OnEnableChanged(object sender, EventArgs e)
		{
			if (sender == this.owningControl)
			{
				this.NotifyPropChange(ScrollBarPropertyIds.Enabled);
			}
		}

		#endregion Private Methods

		#region ScrollBarInfo [internal code dependencies]
		/// <summary>
		/// Parameterless overload that only invalidates the cached thumb geometry without raising a
		/// property change.
		/// </summary>
		internal void NotifyPropChange()
		{
			this.IncrementCachedPropChange();
		}
		/// <summary>
		/// Overridden. Called when any sub-object notifies of a prop change.
		/// </summary>
		protected override void OnSubObjectPropChanged( PropChangeInfo propChangeInfo )
		{			
			if ( propChangeInfo.PropId is ScrollBarPropertyIds )
			{
				switch ( (ScrollBarPropertyIds)propChangeInfo.PropId )
				{
					// These look properties change the button layout and so the track size, so
					// they invalidate the cached thumb size.
					case ScrollBarPropertyIds.MinMaxButtonsVisible:
					case ScrollBarPropertyIds.ScrollBarArrowStyle:					
						this.IncrementCachedPropChange();
						break;
				}

				this.NotifyPropChange( ScrollBarPropertyIds.ScrollBarLook, propChangeInfo );
			}

			base.OnSubObjectPropChanged( propChangeInfo );
		}

		/// <summary>
		/// Determines if there has been a 'geometry' change
		/// since acquiring the cachedrect, by a comparison
		/// of the cached identifier to the last geo change
		/// identifier
		/// </summary>
		/// <returns>Whether or not the cached items
		/// are currently 'dirty'</returns>
		private bool HasGeometryChanged()
		{
			return this.cachedPropChange != this.cachedPropChangeShown;
		}

		#endregion ScrollBarInfo [internal code dependencies]

		#region ScrollBar Activation

        /// <summary>
		/// Activates the <see cref="ScrollBarInfo"/> for the specified control. This method will register 
		/// event handlers, retrieve the default viewstyle appearance, etc. on the control as needed in order
		/// to provide support for the <see cref="ScrollBarInfo"/> functionality. Activation can only be
		/// performed once. After activation, the feature preferences and viewstyle are fixed.
		/// </summary>
		/// <param name="owningControl">The control with which this <see cref="ScrollBarInfo"/> is related.</param>
		public void Activate(System.Windows.Forms.Control owningControl)
		{
			// Activation is one-shot; a second call throws rather than re-hooking another control.
			if(this.owningControl != null)
				throw new NotSupportedException(SR.GetString("LE_NotSupportedException_114"));
				
			if (owningControl == null)
				return;

			this.owningControl = owningControl;
			// The reading order is copied on activation and then kept in sync through
			// RightToLeftChanged.
			this.rightToLeft = this.owningControl.RightToLeft;

			this.owningControl.RightToLeftChanged += this.RightToLeftChangedHandler;
			this.owningControl.EnabledChanged +=this.EnableChangedHandler;

		
		}
		#endregion ScrollBar Activation
        
        #region ScrollBar Visibility

        /// <summary>
		/// Makes the scroll bar visible.
		/// </summary>
		public void Show()
		{
			this.Visible = true;
		}

		/// <summary>
		/// Makes the scroll bar hidden.
		/// </summary>
		public void Hide()
		{
			this.Visible = false;
		}

		#endregion ScrollBar Visibility

        #region Scroll

        #region (methods) CancelScroll

        private void AddUserPreferenceChangedEventHandler()
		{			
			this.userPreferenceChangedHandler = new UserPreferenceChangedEventHandler( this.OnUserPreferenceChanged );
			SystemEvents.UserPreferenceChanged += this.userPreferenceChangedHandler;
		}

		/// <summary>
		/// Cancels an in-progress scroll operation.
		/// </summary>
		public void CancelScroll()
		{
			this.CancelScroll( true );
		}

		/// <summary>
		/// Cancels an in-progress scroll operation.
		/// </summary>
		/// <param name="preventScrollNotifications">Specifies whether to prevent scroll notifications for the operation.</param>
		public void CancelScroll( bool preventScrollNotifications )
		{
			// Cancelling outside an active scroll is ignored, so a cancel cannot carry over into
			// the next scroll.
			if ( this.IsScrollInProgress == false )
				return;

			// Takes effect on the next OnScroll call. That call and the rest of the scroll raise
			// no events and leave Value unchanged until EndScroll.
			this.preventScrollNotifications = preventScrollNotifications;
			this.cancelScroll = true;
			this.NotifyPropChange( ScrollBarPropertyIds.CancelScroll );
		}

		#endregion (methods) CancelScroll
		#endregion Scroll
	}
}
