#region Using directives
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Infragistics.Shared;
using System.Drawing;
#endregion

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
    /// <summary>
    /// A class that host an <see cref="UltraCalculator"/> for use in an <see cref="UltraCalculatorDropDown"/> drop down.
    /// </summary>
    [ToolboxItem(false)]
    public class CalcDropDownHost : UltraControlBase
    {
        #region Private Data

        private UIElementBorderStyle borderStyle;

        private UltraCalculatorDropDown dropDown;

        private Infragistics.Shared.SubObjectPropChangeEventHandler subObjectPropChangeHandler;
        private AppearanceHolder okButtonAppearanceHolder;
        private AppearanceHolder cancelButtonAppearanceHolder;
        /// <summary>
        /// The OK and Cancel strip: the space taken off the calculator's height, the pads between
        /// the buttons and under the calculator, and the size of each button.
        /// </summary>
        private readonly int DEFAULT_BUTTON_SPACE = 31;
        private readonly int DEFAULT_BUTTON_HPAD = 5;
        private readonly int DEFAULT_BUTTON_VPAD = 4;
        private readonly System.Drawing.Size DEFAULT_BUTTON_SIZE = new System.Drawing.Size(60, 23);
        /// <summary>
        /// Created by InitEvents, set to null on dispose; the layout and appearance code assumes it
        /// is not null.
        /// </summary>
        private UltraCalculator ultraCalculatorCtl = null;
        /// <summary>
        /// Read by OnLayoutCtl and PositionChildElements; changing it does not by itself trigger a
        /// relayout.
        /// </summary>
        private bool showOKCancel = false;
        private CalcDropDownHostUIElement calcDropDownHostUIElement = null;
        private System.ComponentModel.Container components;

        // Backing fields of the OnOkClick and OnCancelClick events, which users can hook into
        // to determine when the OK or Cancel buttons are clicked.
        //
        private System.EventHandler onOkClick = null;
        private System.EventHandler onCancelClick = null;
        #endregion

        #region Events
        /// <summary>
        /// Occurs when the OK button is clicked.
        /// </summary>
        public event System.EventHandler OnOkClick
        {
            add { this.onOkClick += value; }
            remove { this.onOkClick -= value; }
        }

        /// <summary>
        /// Occurs when the Cancel button is clicked.
        /// </summary>
        public event System.EventHandler OnCancelClick
        {
            add { this.onCancelClick += value; }
            remove { this.onCancelClick -= value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="CalcDropDownHost"/> class.
        /// </summary>
        /// <param name="dropDown">An ultraCalculatorDropDown.</param>
        public CalcDropDownHost(UltraCalculatorDropDown dropDown)
            : base()
        {
            // Must be stored before InitEvents, because the forwarding handlers call
            // UltraCalculatorDropDown.
            this.dropDown = dropDown;

            // Pass the UltraCalculatorDropDown to hook the events.
            this.InitEvents(dropDown);

            // Adds the calculator's button style and style set so this host resolves the same
            // themed look as the buttons.
            this.StyleResolver.AddStyle(UltraCalculator.STYLE_SHOW_BUTTONS);
            this.StyleSetResolver.AddStyleSet(UltraCalculator.STYLESET_SHOW_BUTTONS);
        }
        #endregion

        #region Private/Internal methods and properties
        internal UIElementBorderStyle BorderStyleResolved
        {
            get
            {
                // Default means never set; Solid is used so the host still draws a visible frame.
                if (this.borderStyle == UIElementBorderStyle.Default) // The value was never set.
                {
                    return UIElementBorderStyle.Solid;
                }
                return this.borderStyle;
            }
        }

        /// <summary>
        /// Accesses the calculator used by this drop down host.
        /// </summary>
        internal UltraCalculator UltraCalculator
        {
            get
            {
                return this.ultraCalculatorCtl;
            }
        }

        internal System.Drawing.Size DefaultButtonSize
        {
            get { return this.DEFAULT_BUTTON_SIZE; }
        }
        internal int DefaultButtonSpace
        {
            get { return this.DEFAULT_BUTTON_SPACE; }
        }
        internal int DefaultButtonHPad
        {
            get { return this.DEFAULT_BUTTON_HPAD; }
        }
        internal int DefaultButtonVPad
        {
            get { return this.DEFAULT_BUTTON_VPAD; }
        }

        internal UltraCalculatorDropDown UltraCalculatorDropDown
        {
            get { return this.dropDown; }
        }

        /// <summary>
        /// The names of the styles, and of the style sets, whose look this host takes.
        /// </summary>
        internal StyleNameList StyleResolver
        {
            get { return this.styleResolver; }
        }
        internal StyleNameList StyleSetResolver
        {
            get { return this.styleSetResolver; }
        }
        private StyleNameList styleResolver = new StyleNameList();
        private StyleNameList styleSetResolver = new StyleNameList();

        private void InitEvents(UltraCalculatorDropDown dropDown)
        {
            // The calculator is given the drop-down and added as the only child control. Every
            // calculator event is forwarded to the drop-down with this host as sender.
            this.ultraCalculatorCtl = new UltraCalculator(dropDown);
            this.ultraCalculatorCtl.BeforeCalculateImmediate += new BeforeCalculateImmediateEventHandler(ultraCalculatorCtl_BeforeCalculateImmediate);
            this.ultraCalculatorCtl.BeforeCalculatePending += new BeforeCalculatePendingEventHandler(ultraCalculatorCtl_BeforeCalculatePending);
            this.ultraCalculatorCtl.DefaultCalculationFail += new BeforeDefaultCalculationFailEventHandler(ultraCalculatorCtl_DefaultCalculationFail);
            this.ultraCalculatorCtl.AfterCalculateImmediate += new EventHandler(ultraCalculatorCtl_AfterCalculateImmediate);
            this.ultraCalculatorCtl.BeforeActionButtonPressed += new BeforeCalculateImmediateEventHandler(ultraCalculatorCtl_BeforeActionButtonPressed);
            this.ultraCalculatorCtl.AfterCalculatePending += new EventHandler(ultraCalculatorCtl_AfterCalculatePending);
            this.ultraCalculatorCtl.AfterActionButtonPressed += new EventHandler(ultraCalculatorCtl_AfterActionButtonPressed);
            this.ultraCalculatorCtl.AfterCalculationComplete += new EventHandler(ultraCalculatorCtl_AfterCalculationComplete);
            this.ultraCalculatorCtl.BeforeButtonClicked += new BeforeButtonClickedEventHandler(ultraCalculatorCtl_BeforeButtonClicked);

            this.Controls.AddRange(new Control[] { this.ultraCalculatorCtl });
            // Layout runs on every size change, so the calculator always fills the client area
            // less the button strip.
            this.SizeChanged += new EventHandler(this.OnLayoutCtl);
        }

        /// <summary>
        /// Gets the ControlUIElementBase instance associated with this control.
        /// </summary>
        protected override ControlUIElementBase ControlUIElement
        {
            get
            {
                // Created on first access; it is then kept for the host's lifetime.
                if (this.calcDropDownHostUIElement == null)
                {
                    this.calcDropDownHostUIElement = new CalcDropDownHostUIElement(this);
                }

                return this.calcDropDownHostUIElement;
            }
        }

        private CalcDropDownHostUIElement CalcDropDownHostUIElement
        {
            get { return this.ControlUIElement as CalcDropDownHostUIElement; }
        }

        /// <summary>
        /// Notification that a property of an object in the subobject heirarchy of the CalcDropDownHost has changed.
        /// </summary>
        /// <param name="propChangeInfo">Information about the change and the source of the change</param>
        protected void OnSubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChangeInfo)
        {
            // Changes before the handle exists are dropped; the first paint resolves appearances
            // anyway.
            if (this.Created == false)
                return;

            // We are only interested in changes to the appearances.
            PropertyID propId;
            // The sender is matched by reference against each root appearance, and only these two
            // holders cause a repaint and a forwarded notice.
            if (this.HasCancelButtonAppearance && this.cancelButtonAppearanceHolder.RootAppearance == propChangeInfo.Source)
            {
                propId = PropertyID.Appearance;
                // Dirtying the child elements makes the OK and Cancel buttons re-resolve their
                // appearance on the next paint.
                this.CalcDropDownHostUIElement.DirtyChildElements(true);
            }
            else if (this.HasOkButtonAppearance && this.okButtonAppearanceHolder.RootAppearance == propChangeInfo.Source)
            {
                propId = PropertyID.Appearance;
                this.CalcDropDownHostUIElement.DirtyChildElements(true);
            }
            else	
            {
                // It is neither the OK nor the Cancel button appearance
                //
                return;
            }

            // Forward the property change notification.
            this.NotifyPropChange(propId, propChangeInfo);
        }

        /// <summary>
        /// Called before the control is disposed.
        /// Cleans the container object within this form.
        /// </summary>
        /// <param name="disposing">Specifies whether the object is being disposed.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (null != this.components)
                    this.components.Dispose();

                // Handlers are removed with new delegates over the same methods, which delegate
                // equality matches, so the calculator keeps no reference to this host.
                if (null != this.ultraCalculatorCtl)
                {
                    this.ultraCalculatorCtl.BeforeCalculateImmediate -= new BeforeCalculateImmediateEventHandler(ultraCalculatorCtl_BeforeCalculateImmediate);
                    this.ultraCalculatorCtl.BeforeCalculatePending -= new BeforeCalculatePendingEventHandler(ultraCalculatorCtl_BeforeCalculatePending);
                    this.ultraCalculatorCtl.DefaultCalculationFail -= new BeforeDefaultCalculationFailEventHandler(ultraCalculatorCtl_DefaultCalculationFail);
                    this.ultraCalculatorCtl.AfterCalculateImmediate -= new EventHandler(ultraCalculatorCtl_AfterCalculateImmediate);
                    this.ultraCalculatorCtl.BeforeActionButtonPressed -= new BeforeCalculateImmediateEventHandler(ultraCalculatorCtl_BeforeActionButtonPressed);
                    this.ultraCalculatorCtl.AfterCalculatePending -= new EventHandler(ultraCalculatorCtl_AfterCalculatePending);
                    this.ultraCalculatorCtl.AfterActionButtonPressed -= new EventHandler(ultraCalculatorCtl_AfterActionButtonPressed);
                    this.ultraCalculatorCtl.AfterCalculationComplete -= new EventHandler(ultraCalculatorCtl_AfterCalculationComplete);
                    this.ultraCalculatorCtl.BeforeButtonClicked -= new BeforeButtonClickedEventHandler(ultraCalculatorCtl_BeforeButtonClicked);
                    this.ultraCalculatorCtl = null;
                }
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The forwarding handlers below pass this host as sender, not the calculator, so drop-down
        /// subscribers never see the inner control.
        /// </summary>
        private void ultraCalculatorCtl_AfterCalculationComplete(object sender, EventArgs e)
        {
            this.UltraCalculatorDropDown.OnAfterCalculationComplete(this, e);
        }
        private void ultraCalculatorCtl_BeforeButtonClicked(object sender, OnBeforeButtonClickedEventArgs e)
        {
            this.UltraCalculatorDropDown.OnBeforeButtonClicked(this, e);
        }
        private void ultraCalculatorCtl_AfterActionButtonPressed(object sender, EventArgs e)
        {
            this.UltraCalculatorDropDown.OnAfterActionButtonPressed(this, e);
        }
        private void ultraCalculatorCtl_AfterCalculateImmediate(object sender, EventArgs e)
        {
            this.UltraCalculatorDropDown.OnAfterCalculateImmediate(this, e);
        }
        private void ultraCalculatorCtl_AfterCalculatePending(object sender, EventArgs e)
        {
            this.UltraCalculatorDropDown.OnAfterCalculatePending(this, e);
        }
        private void ultraCalculatorCtl_DefaultCalculationFail(object sender, OnDefaultCalculationFailEventArgs e)
        {
            this.UltraCalculatorDropDown.OnDefaultCalculationFail(this, e);
        }
        private void ultraCalculatorCtl_BeforeActionButtonPressed(object sender, OnCalculateImmediateEventArgs e)
        {
            this.UltraCalculatorDropDown.OnBeforeActionButtonPressed(this, e);
        }
        private void ultraCalculatorCtl_BeforeCalculateImmediate(object sender, OnCalculateImmediateEventArgs e)
        {
            this.UltraCalculatorDropDown.OnBeforeCalculateImmediate(this, e);
        }
        private void ultraCalculatorCtl_BeforeCalculatePending(object sender, OnCalculatePendingEventArgs e)
        {
            this.UltraCalculatorDropDown.OnBeforeCalculatePending(this, e);
        }
        #endregion

        #region Public
        /// <summary>
        /// Accesses the OKButtonAppearance
        /// </summary>
        /// <remarks>
        /// <p class="body">
        /// OKButtonAppearance governs the appearance of the OK button within the UltraCalculatorDropDown. 
        /// This property is typically available whenever you enable the option that allows users to select either OK OR Cancel.  This property applied only to the OK button, and allows complete control over the button's appearance.  Appearances can be set individually for OK and Cancel buttons.
        /// </p>
        /// </remarks>
        /// <value>Appearance governing the Text and other general appearance settings for the button.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedDescription("LD_CalcDropDownHost_P_OKButtonAppearance")]
        [LocalizedCategory("LC_OK Button Appearance")]
        public AppearanceBase OKButtonAppearance
        {
            get
            {
                // Reading the property creates an empty holder; HasOkButtonAppearance stays false
                // until the holder actually has an appearance.
                if (null == this.okButtonAppearanceHolder)
                {
                    this.okButtonAppearanceHolder = new AppearanceHolder();

                    // Hook up the SubObjectPropChangeHander
                    this.okButtonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;

                }
                return this.okButtonAppearanceHolder.Appearance;
            }
            set
            {
                // Assigns when no holder exists, when the holder is empty, or when the value is a
                // different instance. Setting the same instance again does not raise a notice.
                if (null == this.okButtonAppearanceHolder || this.okButtonAppearanceHolder.HasAppearance == false || value != this.okButtonAppearanceHolder.Appearance)
                {
                    if (null == this.okButtonAppearanceHolder)
                    {
                        this.okButtonAppearanceHolder = new AppearanceHolder();

                        // Hook up the SubObjectPropChangeHander
                        this.okButtonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    this.okButtonAppearanceHolder.Appearance = value;
                    this.NotifyPropChange(PropertyID.Appearance);
                }
            }
        }

        /// <summary>
        /// Returns/sets a value that determines wheter the Cancel and OK buttons will be shown on the <see cref="UltraCalculatorDropDown"/>" />.
        /// </summary>
        public bool ShowOKCancel
        {
            get { return showOKCancel; }
            set
            {
                // Only the field changes; call for layout yourself so the button strip appears or
                // disappears.
                if (value != showOKCancel)
                {
                    showOKCancel = value;
                }
            }
        }

        #region OKButtonAppearance

        /// <summary>
        /// Returns a boolean value indicating whether any other control has a reference
        /// to the OK button's AppearanceHolder.  If this is the case the AppearanceHolder
        /// cannot be disposed.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasOkButtonAppearance
        {
            get
            {
                // False both when no holder exists and when the holder is still empty, so reading
                // it never creates a holder.
                return null != this.okButtonAppearanceHolder && this.okButtonAppearanceHolder.HasAppearance;
            }
        }

        /// <summary>
        /// Accesses the CancelButtonAppearance.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [LocalizedDescription("LD_CalcDropDownHost_P_CancelButtonAppearance")]
        [LocalizedCategory("LC_OK Button Appearance")]
        public AppearanceBase CancelButtonAppearance
        {
            get
            {
                if (null == this.cancelButtonAppearanceHolder)
                {
                    this.cancelButtonAppearanceHolder = new AppearanceHolder();

                    // Hook up the SubObjectPropChangeHander
                    this.cancelButtonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.cancelButtonAppearanceHolder.Appearance;
            }
            set
            {
                if (null == this.cancelButtonAppearanceHolder ||
                        this.cancelButtonAppearanceHolder.HasAppearance == false
                        || value != this.cancelButtonAppearanceHolder.Appearance)
                {
                    if (null == this.cancelButtonAppearanceHolder)
                    {
                        this.cancelButtonAppearanceHolder = new AppearanceHolder();

                        // Hook up the SubObjectPropChangeHander
                        this.cancelButtonAppearanceHolder.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                    }

                    this.cancelButtonAppearanceHolder.Appearance = value;
                    this.NotifyPropChange(PropertyID.Appearance);
                }
            }
        }
        
        /// <summary>
        /// Returns a boolean value indicating whether any other control has a reference
        /// to the Cancel button AppearanceHolder.  If this is the case the AppearanceHolder
        /// cannot be disposed.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool HasCancelButtonAppearance
        {
            get
            {
                return null != this.cancelButtonAppearanceHolder && this.cancelButtonAppearanceHolder.HasAppearance; 
            }
        }

        /// <summary>
        /// Provides access to the subObjectPropChangeHandler property.
        /// </summary>
        protected Infragistics.Shared.SubObjectPropChangeEventHandler SubObjectPropChangeHandler
        {
            get
            {
                // Cached so the same delegate instance is used for every subscription and can be
                // removed later.
                if (null == this.subObjectPropChangeHandler)
                {
                    this.subObjectPropChangeHandler
                        = new Infragistics.Shared.SubObjectPropChangeEventHandler(this.OnSubObjectPropChanged);
                }
                return this.subObjectPropChangeHandler;
            }
        }

        #endregion // OKButtonAppearance

        private void OnLayoutCtl(object sender, EventArgs e)
        {
            // The client rectangle is shrunk by 2 on each side and shifted 1 to the right.
            // Example: 200x150 gives a 196x146 rectangle at (3,2).
            System.Drawing.Rectangle r = new Rectangle(new Point(0,0), this.Size);
            r.Inflate(-2,-2);
            r.Offset(1,0);

            if (this.showOKCancel)
            {
                this.ultraCalculatorCtl.Location = r.Location;
                Size ss = r.Size;
                // The button strip height comes off the bottom only.
                ss.Height -= this.DEFAULT_BUTTON_SPACE;
                this.ultraCalculatorCtl.Size = ss;
            }
            else
            {
                this.ultraCalculatorCtl.Location = r.Location;
                this.ultraCalculatorCtl.Size = r.Size;
            }			
           
        }
        /// <summary>
        /// Resolves UltraCalculator's Cancel button appearance.
        /// </summary>
        /// <param name="appData">Appearance to which most derived appearance will be merged into.</param>
        /// <param name="requestedProps">Flags indicating the properties to resolve.</param>
        public void ResolveCancelButtonAppearance(ref AppearanceData appData,
                                                    ref AppearancePropFlags requestedProps)
        {
            // Explicit Cancel settings are merged first and take precedence; centred text is only
            // a fallback.
            if (HasCancelButtonAppearance)
            {
                AppearanceData.MergeAppearance(ref appData, cancelButtonAppearanceHolder.Appearance.Data, ref requestedProps);

                // Once every requested property is resolved, the defaults below are skipped.
                if (AppearancePropFlags.Empty == requestedProps)
                    return;
            }
            if ((requestedProps & AppearancePropFlags.TextHAlign) != 0)
            {
                if (appData.HasPropertyBeenSet(AppearancePropFlags.TextHAlign) == false)
                {
                    // set to default value for cancel button
                    appData.TextHAlign = HAlign.Center;

                    requestedProps &= ~AppearancePropFlags.TextHAlign;
                }
            }

            if ((requestedProps & AppearancePropFlags.TextVAlign) != 0)
            {
                if (appData.HasPropertyBeenSet(AppearancePropFlags.TextVAlign) == false)
                {
                    // set to default value for cancel button
                    appData.TextVAlign = VAlign.Middle;
                    requestedProps &= ~AppearancePropFlags.TextVAlign;
                }
            }
        }

        /// <summary>
        /// Resolves UltraCalculator's OK button appearance.
        /// </summary>
        /// <param name="appData">Appearance to which most derived appearance will be merged into.</param>
        /// <param name="requestedProps">Flags indicating the properties to resolve.</param>
        public void ResolveOkButtonAppearance(ref AppearanceData appData,
                                                ref AppearancePropFlags requestedProps)
        {
            // Same rule as the Cancel button: user settings first, then centre and middle as
            // defaults.
            if (HasOkButtonAppearance)
            {
                AppearanceData.MergeAppearance(ref appData, okButtonAppearanceHolder.Appearance.Data, ref requestedProps);

                if (AppearancePropFlags.Empty == requestedProps)
                    return;
            }

            if ((requestedProps & AppearancePropFlags.TextHAlign) != 0)
            {
                if (appData.HasPropertyBeenSet(AppearancePropFlags.TextHAlign) == false)
                {
                    // set to the default alignment for the OK button
                    appData.TextHAlign = HAlign.Center;

                    requestedProps &= ~AppearancePropFlags.TextHAlign;
                }
            }

            if ((requestedProps & AppearancePropFlags.TextVAlign) != 0)
            {
                if (appData.HasPropertyBeenSet(AppearancePropFlags.TextVAlign) == false)
                {
                    // set to the default v-alignment for the OK button
                    appData.TextVAlign = VAlign.Middle;

                    requestedProps &= ~AppearancePropFlags.TextVAlign;
                }
            }
        }



        /// <summary>
        /// Fires the OnOkClick Event. Called by the OK button element when it is clicked.
        /// </summary>
        /// <param name="buttonElement">The button that was clicked.</param>
        internal void RaiseOkClick(ButtonUIElement buttonElement)
        {
            // The element argument is not used; subscribers get this host and empty event
            // arguments.
            if (onOkClick != null)
            {
                onOkClick.Invoke(this, new System.EventArgs());
            }
        }

        /// <summary>
        /// Fires the OnCancelClick Event. Called by the Cancel button element when it is clicked.
        /// </summary>
        /// <param name="buttonElement">The button that was clicked.</param>
        internal void RaiseCancelClick(ButtonUIElement buttonElement)
        {
            if ( this.onCancelClick != null )
            {
                this.onCancelClick.Invoke( this, new System.EventArgs( ) );
            }
        }


        #endregion

    }
}
