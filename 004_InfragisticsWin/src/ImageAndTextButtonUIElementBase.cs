namespace Infragistics.Win
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

    #region ImageAndTextButtonUIElementBase
    /// <summary>
    /// A UIElement representing a button that displays an image and text. It derives from ButtonUIElementBase and
    /// hosts a child ImageAndTextUIElement that renders the image and text supplied by the <see cref="Provider"/>.
    /// The <see cref="UseDefaultAppearance"/> property determines whether the default appearance resolution is used,
    /// and the <see cref="Style"/> property determines the style of the button.
    /// </summary>
    public abstract class ImageAndTextButtonUIElementBase : ButtonUIElementBase
	{
		#region Data Members
		private ImageAndTextUIElement imageAndTextElement = null;
		private	UIElementButtonStyle style = UIElementButtonStyle.Button;
		private bool useDefaultAppearance = true;
		#endregion // Data Members

		#region Constructor

		/// <summary>
		/// Initializes a new ImageAndTextButtonUIElementBase class.
		/// </summary>
		/// <param name="parent">The UIElement that contains this element.</param>
		protected ImageAndTextButtonUIElementBase(UIElement parent) : base(parent) 
		{
		}

		/// <summary>
		/// Initializes a new ImageAndTextButtonUIElementBase class.
		/// </summary>
		/// <param name="parent">The UIElement that contains this element.</param>
		/// <param name="buttonType">A <see cref="UIElementButtonType"/> that indicates whether this button is an push button or a toggle.</param>
		protected ImageAndTextButtonUIElementBase(UIElement parent, UIElementButtonType buttonType) : base(parent) 
		{
			// Buttons built with this constructor are toggle or push buttons depending on
			// buttonType; the other constructor leaves the base default.
			ButtonType = buttonType;
		}

		#endregion //Constructor

		#region Public Properties

		#region UseDefaultAppearance

		/// <summary>
		/// Determines whether the object uses its default formatting or is using values defined in the appearance.
		/// </summary>
		/// <remarks>
		/// <p class="body">Indicates whether the object should be drawn based on its own formatting or use the formatting defined in the appearance.</p>
		/// </remarks>
		public bool UseDefaultAppearance
		{
			get { return this.useDefaultAppearance; }
			set { this.useDefaultAppearance = value; }
		}
		#endregion //UseDefaultAppearance	
    
		#region Style

		/// <summary>
		/// Returns or sets the UIElementButtonStyle enum that determines the style of the button.
		/// </summary>
		public UIElementButtonStyle Style
		{
			get { return this.style; }

			set 
			{ 
				// Setting the same style again does not trigger a relayout.
				if ( this.style != value )
				{
					this.style = value;

					// Only dirty if we are not in the middle of drawing
					if (false == this.IsDrawing)
						this.DirtyChildElements();
				}
			}
		}
		#endregion // Style

		#region ButtonStyle

        /// <summary>
        /// Returns the <see cref="UIElementButtonStyle"/> of the button element. In this class it defaults to <see cref="Infragistics.Win.UIElementButtonStyle.Button"/>
        /// </summary>
		public override UIElementButtonStyle ButtonStyle
		{
			get { return this.Style; }
		}
		#endregion // ButtonStyle

		#region ImageAndTextElement

		/// <summary>
		/// Returns the child ImageAndTextUIElement element
		/// </summary>
		public ImageAndTextUIElement ImageAndTextElement
		{
			get 
			{
				// The element is recreated after disposal, because a disposed element cannot be
				// re-added as a child.
				if (null == this.imageAndTextElement || this.imageAndTextElement.Disposed )
					this.imageAndTextElement = new ImageAndTextUIElementEx( this, this.Provider, this );
					else
						// Image and text element is cached, but the provider is not, so
						// reinitialize the provider each time.
						// 
						this.imageAndTextElement.InitProvider( this.Provider );

				return this.imageAndTextElement;
			}
		}

		#endregion // ImageAndTextElement

		#endregion // Public Properties

		#region Private Classes

		private sealed class ImageAndTextUIElementEx : ImageAndTextUIElement
		{
			private ImageAndTextButtonUIElementBase owner;

			internal ImageAndTextUIElementEx( ImageAndTextButtonUIElementBase owner,
				IUIElementImageAndTextProvider imageAndtextProvider, UIElement parent )
				: base( imageAndtextProvider, parent )
			{
				// The reference is kept so that image attribute adjustment goes back to the
				// button, which holds the state.
				this.owner = owner;
			}	
		
			#region AdjustImageAttributes

			/// <summary>
			/// Called to adjust that image attributes to use when rendering
			/// the image.
			/// </summary>
			/// <param name="drawParams">UIElementDrawParams structure with relevant drawing parameters.</param>
			/// <param name="attributes">Image attributes to adjust</param>
			protected internal override void AdjustImageAttributes( ref UIElementDrawParams drawParams, System.Drawing.Imaging.ImageAttributes attributes )
			{
				// This lets subclasses of the button change image drawing, for example for pressed
				// or disabled states.
				this.owner.AdjustImageAttributes( ref drawParams, attributes );
			}

			#endregion // AdjustImageAttributes
		}
		#endregion // Private Classes

		#region Base Class Overrides

		#region PositionChildElements
		/// <summary>
		/// Positions the child elements of this element.
		/// </summary>
		protected override void PositionChildElements()
		{
			// The child is re-added on every layout, since the list is cleared first.
			this.ChildElements.Clear();

			// The child sits inside the button borders, so it never draws over the border.
			Rectangle childRect = this.RectInsideButtonBorders;

			this.ImageAndTextElement.Rect = childRect;

			this.ChildElements.Add( this.ImageAndTextElement);
		}
		#endregion // PositionChildElements

		#region InitAppearance

		/// <summary>
		/// called to initialize the appearance for this element.
		/// </summary>
		/// <param name="appearance">An AppearanceData structure that should be initialized.</param>
		/// <param name="requestedProps">Flags indicating which properties should be resolved.</param>
		protected override void InitAppearance( ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps )
		{
			// When false, the base appearance is skipped entirely; whatever the parent resolved
			// stands.
			if (!this.UseDefaultAppearance)
				return;

			base.InitAppearance( ref appearance, ref requestedProps );
		}

		#endregion // InitAppearance

		#region Provider

		/// <summary>
		/// Provides access to image and various tooltip related apperances.
		/// </summary>
		protected abstract IUIElementImageAndTextProvider Provider
		{
			get;
		}

		#endregion // Provider 
		#endregion Base Class Overrides

		#region AdjustImageAttributes

		/// <summary>
		/// Called to adjust that image attributes to use when rendering
		/// the image.
		/// </summary>
		/// <param name="drawParams">UIElementDrawParams structure with relevant drawing parameters.</param>
		/// <param name="attributes">Image attributes to adjust</param>
		protected internal virtual void AdjustImageAttributes( ref UIElementDrawParams drawParams, System.Drawing.Imaging.ImageAttributes attributes )
		{
		}

		#endregion // AdjustImageAttributes
	}
	#endregion // ImageAndTextButtonUIElementBase
}
