using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win
{
	/// <summary>
	/// Abstract base element for buttons with text UI elements. Derives from ButtonUIElementBase. 
    /// You cannot create instances of this class. 
    /// <seealso cref="Infragistics.Win.ButtonUIElementBase"/>
	/// </summary>
	public abstract class ButtonWithTextUIElementBase : ButtonUIElementBase
	{
                
		// The element that will draw the text in the button element
		//
		/// <summary>
		/// (Internal) Content of the button element.
		/// </summary>
        protected TextUIElement	textElement = null;



		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">The UIElement containing this instance. </param>
		public ButtonWithTextUIElementBase( UIElement parent ) : base( parent )
		{
		}

      #region UIElement overrides

        /// <summary>
        /// (virtual) Used to update the UIElement's appearance.
        /// </summary>
		/// <param name="appearance">AppearanceData struct to merge 
		/// the  new properties into.</param>
		/// <param name="requestedProps">Flags indicating which 
		/// properties the caller is interested in.</param>
		/// <remarks>
		/// <p class="body">
		/// Derived classes must implement this function. The implementation must modify 
		/// the <b>appearance</b> object, merging its own appearance data with the <b>appearance</b> 
		/// object that is passed in.
		/// </p>
		/// <p class="body">
		/// The implementation must update the <b>requestedProps</b> to indicate which properties 
		/// have been resolved.  Usually, this will get set to the same value the caller 
		/// originally requested, but this must be set by the derived class if the derived 
		/// class has merged in any settings which might not have been already set in the 
		/// <b>appearance</b> object that was passed in.
		/// </p>
		/// <p class="body">
		/// An efficient implementation usually has the following structure:
		/// <code>
		/// <pre>
		///		if ( (AppearancePropFlags.ForeColor &amp; requestedProps) &amp;&amp;
		///			this.appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )    
		///			{
		///				appearance.ForeColor = this.appearance.ForeColor;  
		///				requestedProps = requestedProps &amp; ~(AppearancePropFlags.ForeColor) );
		///			}
		///		// ...repeat for each relevant property...
		/// </pre>
		/// </code>
		/// This example will merge in the appearance information of this UIElement's appearance 
		///	setting only if that setting has had a non-default value set for the requested 
		///	and unresolved properties, otherwise it will keep searching its parentage chain.
		/// </p>
		/// <p class="body">
		///	There is a useful helper class called AppearanceData that can assist 
		///	with this merging.
		/// </p>
		/// </remarks>
		/// <seealso cref="Infragistics.Win.AppearancePropFlags"/>
 		/// <seealso cref="Infragistics.Win.AppearanceData"/>
        protected override void InitAppearance( ref AppearanceData appearance,
                                    ref AppearancePropFlags requestedProps )
        {
			// Centred only when no earlier source set TextHAlign; clearing the flag marks it as
			// resolved.
			if ( ( requestedProps & AppearancePropFlags.TextHAlign ) != 0
				&& !appearance.HasPropertyBeenSet( AppearancePropFlags.TextHAlign ) )
            {
                appearance.TextHAlign = HAlign.Center;
                requestedProps &= ~AppearancePropFlags.TextHAlign;
            }

			// Same default for vertical alignment: Middle unless something already set it.
			if ( ( requestedProps & AppearancePropFlags.TextVAlign ) != 0
				&& !appearance.HasPropertyBeenSet( AppearancePropFlags.TextVAlign ) )
            {
                appearance.TextVAlign = VAlign.Middle;
                requestedProps &= ~AppearancePropFlags.TextVAlign;
            }

            // The base call fills BackColor and ForeColor after the alignment defaults.
            base.InitAppearance( ref appearance, ref requestedProps );
        }

        /// <summary>
        /// (protected virtual) Positions all the child elements
        /// </summary>
        protected override void PositionChildElements()
        {
            // The child list is rebuilt from scratch on each pass; the text element is the only
            // child ever added.
            if ( this.childElementsCollection != null )
                this.childElementsCollection.Clear();

            // Without text the button has no child elements.
            if ( this.textElement == null )
                return;
            
            // Add the text element to the child element collection
            //
            this.ChildElements.Add( this.textElement );

            // Placement comes from the abstract TextRect, so each derived class decides where the
            // text goes.
            this.textElement.Rect = this.TextRect;
        }

  		/// <summary>
		/// Called when this element receives a click. Fires the ElementClick event
		/// if the left mouse button was pressed.
		/// </summary>
		protected internal override void OnClick()
		{
			// Replaces the base OnClick entirely: no toggle handling, no ButtonClick, and no base
			// call. Only ElementClick is raised, and only after a left press.
			if ( this.leftButtonDown )
				this.FireClickEvent();
		}

		/// <summary>
		/// Text used for the button.
		/// </summary>
		public string Text
		{
			get 
			{ 
                if ( this.textElement != null )
				    return this.textElement.Text; 

                return null;
			}
			set
			{
                // Null discards the text element; any non-null string keeps or creates one.
                if ( value == null )
                    this.textElement = null;
                else 
                {
                    if ( this.textElement == null )
                        this.textElement = new TextUIElement( this, value );
                    else
				        this.textElement.Text = value;
                }

                // Marks the child list for rebuild so the text element is added or removed on the
                // next layout.
                this.childElementsCollectionDirty = true;

				// re-cache if the object isn't currently drawn
				// by setting InvalidateParent to false, we 
				// avoid stack overflows if this button is a child ui elements 
				// of a larger cell (eg. the scroller button).
				if ( !this.Parent.IsDrawing )
					this.Invalidate( false );
			}
		}
        
        /// <summary>
        /// Flag to indicate whether to vertically draw the text.
        /// </summary>
        public bool Vertical
        {
            get
            { 
                // False when there is no text element.
                return this.textElement == null ? false : this.textElement.Vertical;
            }
            set
            {
                // Without a text element the value is discarded, not kept for later text.
                if ( this.textElement != null)
                {
                    this.textElement.Vertical = value;

                    this.childElementsCollectionDirty = true;

                    // re-cache if the object isn't currently drawn
                    // by setting InvalidateParent to false, we 
                    // avoid stack overflows if this button is a child ui elements 
                    // of a larger cell (eg. the scroller button).
                    if ( !this.Parent.IsDrawing )
                        this.Invalidate( false );
                }
            }
        }


		/// <summary>
		/// Horizontal text alignment.
		/// </summary>
		public HAlign TextHAlign
		{
			get
			{ 
				if ( this.textElement != null)
					return this.textElement.TextHAlign; 

				return HAlign.Default;
			}
			set
			{
				// Changes apply only when a text element exists and the value differs. An
				// undefined HAlign then throws ArgumentException.
				if ( this.textElement != null
					&& value != this.textElement.TextHAlign )
				{
					if ( !Enum.IsDefined( typeof(HAlign), value ) )
						throw new ArgumentException();

					this.textElement.TextHAlign = value;

					this.childElementsCollectionDirty = true;

					// re-cache if the object isn't currently drawn
					if ( !this.Parent.IsDrawing )
						this.Invalidate();
				}
			}
		}

		/// <summary>
		/// Vertical text alignment.
		/// </summary>
		public VAlign TextVAlign
		{
			get
			{ 
				if ( this.textElement != null)
					return this.textElement.TextVAlign; 

				return VAlign.Default;
			}
			set
			{
				// Same rules as TextHAlign: text element required, value must differ, undefined
				// VAlign throws.
				if ( this.textElement != null 
					&& value != this.textElement.TextVAlign )
				{
					if ( !Enum.IsDefined( typeof(VAlign), value ) )
						throw new ArgumentException();

					this.textElement.TextVAlign = value;

					this.childElementsCollectionDirty = true;

					// re-cache if the object isn't currently drawn
					if ( !this.Parent.IsDrawing )
						this.Invalidate();
				}
			}
		}

        /// <summary>
        /// (read-only) Rect where the text should be drawn.
        /// </summary>
        /// <value>Rect where the text should be drawn.</value> 
        public abstract Rectangle TextRect { get; }

      #endregion // UIElement overrides
	}
}
