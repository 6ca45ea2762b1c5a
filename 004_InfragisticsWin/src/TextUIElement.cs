using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	#region TextUIElement Class

    /// <summary>
    /// Displays text in a UIElement
    /// </summary>
    public class TextUIElement : TextUIElementBase
    {
		#region Member Variables

		/// <summary>
		/// Set only after construction; the constructor leaves it false, and changing it does not
		/// invalidate the element.
		/// </summary>
		private bool vertical;
		private bool multiLine;
		private bool wrapped;
		/// <summary>
		/// Defaults to an empty size, so no padding is applied until it is assigned.
		/// </summary>
		private System.Drawing.Size padding;
		private string text;
		private UIElementBorderStyle borderStyle;
		private System.Windows.Forms.Border3DSide borderSides;
		private HAlign textHAlign;
		private VAlign textVAlign;
		private System.Drawing.Text.HotkeyPrefix hotkeyPrefix;

		#endregion //Member Variables

		#region Constructor

		/// <summary>
        /// Constructor
        /// </summary>
		/// <remarks>
		/// <p class="body">Use the <b>Text</b> property to get/set the formatted text to be displayed by the element.</p>
		/// <p class="body">Use the <b>TextHAlign</b> property to specify the horizontal alignment of text in the element.</p>
		/// <p class="body">Use the <b>TextVAlign</b> property to specify the vertical alignment of text in the element.</p>
		/// <p class="body">Use the <b>MultiLine</b> property to specify whether the text use be drawn as on one or more lines.</p>
		/// <p class="body">Use the <b>WrapText</b> property to specify whether text should wrap as its displayed.</p>
		/// <p class="body">Use the <b>Vertical</b> property to specify whether the text should stack vertically.</p>
		/// </remarks>
		/// <param name="parent">Element's parent.  This can not be null.</param>
        /// <param name="text">The formatted text associated with the UIElement</param>
        public TextUIElement( UIElement parent, string text ) : base( parent )
        {
            // Stored as given, null included; nothing here checks or copies it.
            this.text = text;
			this.borderStyle = UIElementBorderStyle.None;
			// All sides are bordered by default, but nothing is drawn while the border style stays
			// None.
			this.borderSides = System.Windows.Forms.Border3DSide.All;
			// Default means "no element override", so InitAppearance leaves alignment to the
			// resolved appearance until a real value is set.
			this.textHAlign = HAlign.Default;
            this.textVAlign = VAlign.Default;

			this.vertical = false;

            // Cached Hotkey prefix
            this.hotkeyPrefix = System.Drawing.Text.HotkeyPrefix.None;
		}

		#endregion //Constructor

		#region InitAppearance

		/// <summary>
		/// Returns the appearance that should be used by this element.
		/// </summary>
		/// <param name="appearance">Will contain the AppearanceData values appropriate
		/// for this UIElement</param>
        /// <param name="requestedProps">This enum's flags indicate which AppearanceData
        /// property values still need to be resolved</param>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
            // Apply element specific text alignment settings
            //
            if ((requestedProps & AppearancePropFlags.TextHAlign) != 0 &&
                !appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) &&
                this.textHAlign != HAlign.Default )
            {
                // An element setting only fills a slot still requested and unset, so an explicit
                // appearance value always wins over it.
                appearance.TextHAlign = this.textHAlign;
                // Clearing the flag marks TextHAlign as resolved so later resolution steps do not
                // overwrite it.
                requestedProps &= ~AppearancePropFlags.TextHAlign;
            }
            
            // Same rule as horizontal alignment: requested, not yet set and not Default.
            if ((requestedProps & AppearancePropFlags.TextVAlign) != 0 &&
                !appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) &&
                this.textVAlign != VAlign.Default )
            {
                appearance.TextVAlign = this.textVAlign;
                requestedProps &= ~AppearancePropFlags.TextVAlign;
            }
		}

		#endregion //InitAppearance

		#region TextHAlign Property

		/// <summary>
		/// Specifies horizontal alignment of text in the element.
		/// </summary>
		public HAlign TextHAlign
		{
			get 
			{ 
				return this.textHAlign; 
			}

			set
			{
				// Assigning the current value is a no-op, so it neither validates nor invalidates.
				if ( this.textHAlign != value )
				{
					// Rejects values outside HAlign, such as a cast integer, before they can reach
					// the appearance.
					if ( !System.Enum.IsDefined( typeof(HAlign), value ) )
						throw new System.ArgumentException();

					this.textHAlign = value;
                    // Invalidating while the parent paints would schedule another paint from
                    // inside the paint; the new value is used on the next draw anyway. Parent must
                    // not be null here.
                    if (!this.Parent.IsDrawing)
					    this.Invalidate();
				}
			}
		}
		#endregion //TextHAlign Property

		#region TextVAlign Property

		/// <summary>
		/// Specifies vertical alignment of text in the element.
		/// </summary>
		public VAlign TextVAlign
		{
			get 
			{ 
				return this.textVAlign; 
			}

			set
			{
				// Same rules as TextHAlign: equal values are ignored and undefined values throw
				// ArgumentException.
				if ( this.textVAlign != value )
				{
					if ( !System.Enum.IsDefined( typeof(VAlign), value ) )
						throw new System.ArgumentException();

					this.textVAlign = value;
					// Skipped during the parent's paint to avoid re-queuing a paint from within a
					// paint.
					if (!this.Parent.IsDrawing)
						this.Invalidate();
				}
			}
		}
		#endregion //TextVAlign Property

		#region Text Property

		/// <summary>
		/// The text associated with the UIElement.
		/// </summary>
		public override string Text
		{
			get
			{
				return this.text;
			}
			set
			{
                // Unlike the alignment setters, this always assigns and invalidates, even when the
                // value is unchanged.
                this.text = value;
                if (!this.Parent.IsDrawing)
    				this.Invalidate();
			}
		}
		#endregion //Text Property

        #region MultiLine Property

        /// <summary>
        /// Indicates whether text should draw multi line or single line.
        /// </summary>
        public override bool MultiLine
        {
            get 
            { 
                return this.multiLine; 
            }

            set
            {
                // Changes here do not invalidate; the caller must repaint to see the new layout.
                this.multiLine = value;
            }
        }
        #endregion //MultiLine Property

        #region WrapText Property

        /// <summary>
        /// Indicates whether text wrap for multiline text.
        /// </summary>
        public override bool WrapText
        {
            get 
            { 
                return this.wrapped; 
            }

            set
            {
                this.wrapped = value;
            }
        }
        #endregion //WrapText Property

        #region Vertical Property

        /// <summary>
        /// Indicates whether or not the text should stack vertically.
        /// </summary>
        public override bool Vertical
        {
            get 
            { 
                return this.vertical; 
            }

            set
            {
                this.vertical = value;
            }
        }
        #endregion //Vertical

        #region Padding Property

        /// <summary>
        /// Gets/Sets the amount that the text in the element should be padded right, bottom.
        /// </summary>
        public override System.Drawing.Size Padding
        {
            get 
            { 
                return this.padding; 
            }

            set
            {
                this.padding = value;
            }
        }
        #endregion //Padding Property

		#region BorderStyle Property

		/// <summary>
		/// Specifies how the UIElement should be drawn.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				return this.borderStyle;
			}

			set
			{
				// Validated on every set, even when unchanged, so an undefined style never reaches
				// the border drawing code.
				if ( !System.Enum.IsDefined( typeof(UIElementBorderStyle), value ) )
					throw new System.ArgumentException();

				this.borderStyle = value;
			}
		}
		#endregion //BorderStyle Property

        #region BorderSides Property

        /// <summary>
        /// Specifies which sides of the UIElement should have a border.
        /// </summary>
        public override System.Windows.Forms.Border3DSide BorderSides
        {
            get { return this.borderSides; }
            set { this.borderSides = value; }
        }
        #endregion //BorderSides Property

        #region HotkeyPrefix Property

        /// <summary>
        /// Gets or sets the hotkey prefix used to draw the text. When set to none, no formatting (such as underlining) is done 
        /// for the &amp; character in the string.  Set this to show or hide.
        /// </summary>
        public override System.Drawing.Text.HotkeyPrefix HotkeyPrefix
        {
            get { return this.hotkeyPrefix; }
            // Not validated and does not invalidate; the value applies from the next draw.
            set { this.hotkeyPrefix = value; }
        }
        #endregion //HotkeyPrefix	
    }
	#endregion
}
