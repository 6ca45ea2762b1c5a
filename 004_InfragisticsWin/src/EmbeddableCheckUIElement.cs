namespace Infragistics.Win
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using System.ComponentModel;
	using Infragistics.Win;
	using Infragistics.Shared;

	/// <summary>
	/// CheckEditor Embeddable UI Element.
	/// </summary>
	public class EmbeddableCheckUIElement : EmbeddableUIElementBase
	{
        #region Private Vars
		
		/// <summary>
		/// Each style keeps its own cached child, so switching styles keeps the other children
		/// alive until disposal.
		/// </summary>
		private CheckEditorCheckBoxUIElement	checkEditorCheckBoxUIElement = null;
		private CheckEditorImageAndTextButtonUIElement	checkEditorButtonUIElement = null;
        private CustomToggleButton customToggleButton = null;

		#endregion Private Vars

		#region Constructor
        /// <summary>
        /// Initializes a new <see cref="EmbeddableCheckUIElement"/>
        /// </summary>
		/// <param name="parentElement">An <see cref="Infragistics.Win.UIElement"/> that is the parent of the element.</param>
		/// <param name="owner">The <see cref="EmbeddableEditorOwnerBase"/> that owns this element.</param>
		/// <param name="editor">The <see cref="EmbeddableEditorBase"/> whose values this element represents.</param>
		/// <param name="ownerContext">An object that represents the context that this element is being used for if the owner can be used for multiple contexts such as different cells in a grid.</param>
		/// <param name="includeEditElements"><c>true</c> if the element should include any elements needed to update the value.</param>
		/// <param name="reserveSpaceForEditElements"><c>true</c> if the element should reserve space in the element for edit mode elements such as drop down or spin buttons.</param>
		/// <param name="drawOuterBorders"><c>true</c> if outer borders should be drawn around this element.</param>
		/// <param name="isToolTip"><c>true</c> if the element is being used for a tooltip.</param>
		public EmbeddableCheckUIElement( UIElement parentElement,
			EmbeddableEditorOwnerBase owner,
			EmbeddableEditorBase editor,
			object ownerContext,
			bool includeEditElements,
			bool reserveSpaceForEditElements,
			bool drawOuterBorders,
			bool isToolTip) : base( parentElement, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip )
		{
		}
		#endregion // Constructor

		#region DrawFocus
        /// <summary>
        /// Called to draw the focus indicator for this element
        /// </summary>
        /// <param name="drawParams">An <see cref="Infragistics.Win.UIElementDrawParams"/> structure with relevant drawing parameters</param>
        protected override void DrawFocus(ref UIElementDrawParams drawParams)
		{
			Rectangle	rect = new Rectangle();

			// The Check style puts the focus rectangle around the text only, not around the box.
			if(EditCheckStyle.Check == this.CheckEditor.Style)
				rect = this.checkEditorCheckBoxUIElement.TextArea;
			else if( EditCheckStyle.Button == this.CheckEditor.Style )
			{
				rect = this.RectInsideBorders;
				// Example: a 40x20 inside rect becomes 34x14, moved 3 pixels in on every side, so
				// the focus line is drawn inside the button's border.
				rect.Inflate( -3, -3 );
			}
			else
				rect = this.RectInsideBorders;

			ControlPaint.DrawFocusRectangle( drawParams.Graphics,	rect,	drawParams.AppearanceData.GetForeColor( this.Enabled ),
				drawParams.AppearanceData.GetBackColor( this.Enabled ) );
		}

		#endregion // DrawFocus

		#region DrawsFocusRect
		/// <summary>
		/// Indicates whether the embeddable ui element has its own drawing logic for drawing the focus rect instead
		/// of letting the editor draw it. This is generally useful when the element is itself embedding a ui element
		/// and which displays a ui element representation of the value.
		/// </summary>
		protected override bool DrawsFocusRect
		{
			get
			{
				// Focus drawing follows the editor, which is focused only when the owner says to
				// draw focus for the element being edited.
				return this.Editor.Focused;
			}
		}

		#endregion //DrawsFocusRect	
        #region InitAppearance
		/// <summary>
		/// Called to initialize the appearance for this element.
		/// </summary>
		/// <param name="appearance">An <see cref="Infragistics.Win.AppearanceData"/> structure for this element</param>
		/// <param name="requestedProps">An <see cref="Infragistics.Win.AppearancePropFlags"/> enumeration used to track which properties to resolve</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
            // Editor state appearances are merged before the owner's, so they win for any property
            // both set.
            this.CheckEditor.ResolveAppearance(ref appearance, ref requestedProps, this.IsHotTracking);

			// Let the owner resolve the rest
			//
			if (null != this.Owner)
				this.Owner.ResolveAppearance(this.OwnerContext, ref appearance, ref requestedProps);
		}
		#endregion // InitAppearance

		#region PositionChildElements
		/// <summary>
		/// Positions the child elements of this element.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Clear any child elements we might have created before. We will
			// recreate child elements in this method.
			//
			this.ChildElements.Clear();

			// Passed to every style, but only the button styles use it.
			bool vertical = false;

			if (null != this.Owner)
				vertical = this.Owner.IsVertical( this.OwnerContext );

			// Unknown styles leave no child elements, since the list was cleared above.
			switch (this.CheckEditor.Style)
			{
				case EditCheckStyle.Check:
					this.SetupCheckStyle( vertical );
					break;
				case EditCheckStyle.Button:
					this.SetupImageAndTextButtonStyle( vertical );
					break;
				case EditCheckStyle.Custom:
					this.SetupCustomStyle( vertical );
					break;
			}
        }
        #endregion // PositionChildElements

		#region SetupCheckStyle
		private void SetupCheckStyle(bool vertical)
		{
			// create the UIElement
			//
            if ( null == this.checkEditorCheckBoxUIElement )
                this.checkEditorCheckBoxUIElement = new CheckEditorCheckBoxUIElement( this );

			// Initialize it
			//
			this.checkEditorCheckBoxUIElement.Rect = this.RectInsideBorders;
			// The read-only state is taken from the owner at every layout, so it follows changes
			// to the owner.
			this.checkEditorCheckBoxUIElement.ReadOnly = this.Owner.IsReadOnly(this.OwnerContext);
			// The parent paints the background, so the check box is told not to paint its own.
			this.checkEditorCheckBoxUIElement.DrawsBackColor = false;
			this.checkEditorCheckBoxUIElement.ThreeState = this.CheckEditor.ThreeState;
			this.checkEditorCheckBoxUIElement.CheckState = this.GetCheckState();
			this.checkEditorCheckBoxUIElement.CheckAlign = this.CheckEditor.CheckAlign;
			this.checkEditorCheckBoxUIElement.Text = this.CheckEditor.Text;

			// Retrieve the image from the owner
			//
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.AllRender;

			// The image comes from the owner's appearance only; the editor's state appearances are
			// not consulted here.
			this.Owner.ResolveAppearance( this.OwnerContext, ref appData, ref flags );

            // If the transparent color of the image Appearance is set, then
            // honor that.
            //
            Color backColor = this.Owner.GetImageTransparentColor( this.OwnerContext );
            // Transparent is the "not set" value; any other color is remapped to transparent in
            // the image.
            if ( Color.Transparent != backColor )
            {
                System.Drawing.Imaging.ColorMap[] colorMaps = new System.Drawing.Imaging.ColorMap[] { new System.Drawing.Imaging.ColorMap() };
                colorMaps[0].NewColor = Color.Transparent;
                colorMaps[0].OldColor = backColor;
                // Set on every layout, but when the transparent color is unset, maps from an
                // earlier layout stay in place.
                this.checkEditorCheckBoxUIElement.ImageElement.ColorMaps = colorMaps;
            }

			this.checkEditorCheckBoxUIElement.Image = (Image)appData.Image;
			this.checkEditorCheckBoxUIElement.ImageAlign = this.GetContentAlignment( appData );

			// Add the UIElement to the child UIElement collection
			//
			this.ChildElements.Add( this.checkEditorCheckBoxUIElement );
		}
		#endregion // SetupCheckStyle

		#region GetContentAlignment
        /// <summary>
        /// Returns the <see cref="System.Drawing.ContentAlignment"/> based on the elements <see cref="AppearanceData"/>
        /// </summary>
        /// <param name="appearance">An <see cref="Infragistics.Win.AppearanceData"/> structure of values used to determine the image alignment</param>
		private System.Drawing.ContentAlignment GetContentAlignment( AppearanceData appearance )
		{
			switch (appearance.ImageHAlign)
			{
				default:
					// Any horizontal alignment other than Center or Right is treated as Left.
					if (appearance.ImageVAlign == VAlign.Top)
						return ContentAlignment.TopLeft;
					else if (appearance.ImageVAlign == VAlign.Bottom)
						return ContentAlignment.BottomLeft;
					else
						return ContentAlignment.MiddleLeft;
				case HAlign.Center:
					if (appearance.ImageVAlign == VAlign.Top)
						return ContentAlignment.TopCenter;
					else if (appearance.ImageVAlign == VAlign.Bottom)
						return ContentAlignment.BottomCenter;
					else
						return ContentAlignment.MiddleCenter;
				case HAlign.Right:
					if (appearance.ImageVAlign == VAlign.Top)
						return ContentAlignment.TopRight;
					else if (appearance.ImageVAlign == VAlign.Bottom)
						return ContentAlignment.BottomRight;
					else
						return ContentAlignment.MiddleRight;
			}
		}
        #endregion // GetContentAlignment

		#region GetCheckState
        /// <summary>
        /// Returns the current checkstate for the element.
        /// </summary>
        internal System.Windows.Forms.CheckState GetCheckState()
        {
			// Without forcing, the element being edited reports the editor's cached state.
			return this.GetCheckState( false );
        }

		internal System.Windows.Forms.CheckState GetCheckState( bool force )
		{
			// The owner's value is read for elements not being edited, for read-only owners, or
			// when forced; otherwise the editor's edited state is returned.
			if(this.CheckEditor.ElementBeingEdited != this ||
				this.Owner.IsReadOnly(this.OwnerContext) || force )
			{

				System.Windows.Forms.CheckState cs;

				// get the current value from the owner
				//
				object val = this.Owner.GetValue(this.OwnerContext);
	
				// Values passed in might not be exactly of the type of the
				// data column, so convert strings to bool.
				//
				bool valBool = false;
				// String values are parsed with the bool converter; an unparsable string throws.
				if (val != null && val.GetType() == typeof(System.String))
				{
					System.ComponentModel.TypeConverter converter = TypeDescriptor.GetConverter(typeof(bool));
					valBool = (bool)converter.ConvertFrom(val);
				}

				// Values that are neither string nor bool leave valBool false and map to
				// Unchecked.
				if (val != null && typeof(bool) == val.GetType() )
				{
					valBool = (bool)val;				
				}

				// Only null and DBNull produce Indeterminate.
				if( null == val || val == System.DBNull.Value )
					cs = System.Windows.Forms.CheckState.Indeterminate;
				else
				{
					if (valBool)
						cs = System.Windows.Forms.CheckState.Checked;
					else
						cs = System.Windows.Forms.CheckState.Unchecked;
				}

				return cs;

			}
			else
				return this.CheckEditor.CheckState;
		}
		#endregion // GetCheckState

		#region SetupButtonStyle
		private void SetupImageAndTextButtonStyle(bool vertical)
		{
			// create the UIElement
			//
			if( null == this.checkEditorButtonUIElement )
				this.checkEditorButtonUIElement = new CheckEditorImageAndTextButtonUIElement( this, UIElementButtonType.Toggle );

			// Load image off appearance
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.AllRender;

			this.CheckEditor.ResolveAppearance( ref appData, ref flags, this.IsHotTracking );

			// Setup the button.
			//
			this.checkEditorButtonUIElement.ThreeState = this.CheckEditor.ThreeState;
			// The button's state is refreshed from the value on every layout.
			this.checkEditorButtonUIElement.CheckState = this.GetCheckState();
			// Turning the default appearance off lets the editor and owner appearances decide the
			// look.
			this.checkEditorButtonUIElement.UseDefaultAppearance = false;
			this.checkEditorButtonUIElement.Image = (Image)appData.Image;
			this.checkEditorButtonUIElement.Rect = this.RectInsideBorders;
			this.checkEditorButtonUIElement.Text = this.CheckEditor.Text;
			this.checkEditorButtonUIElement.Vertical = vertical;

			// Add the UIElement to the child UIElement collection
			//
			this.ChildElements.Add( this.checkEditorButtonUIElement );

		}
		#endregion // SetupButtonStyle

		#region SetupCustomStyle

		private void SetupCustomStyle( bool vertical )
		{
			// create the UIElement
			//
            if ( null == this.customToggleButton )
                this.customToggleButton = new CustomToggleButton( this, UIElementButtonType.Toggle ); 
            
			// Load image off appearance
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.AllRender;

			this.CheckEditor.ResolveAppearance( ref appData, ref flags, this.IsHotTracking );

			// Setup the button.
			//
			this.customToggleButton.ThreeState = this.CheckEditor.ThreeState;
            this.customToggleButton.UseDefaultAppearance = false;
			this.customToggleButton.Image = (Image)appData.Image;
			this.customToggleButton.Rect = this.RectInsideBorders;
			this.customToggleButton.Text = this.CheckEditor.Text;
			this.customToggleButton.Vertical = vertical;
            // UseTextPlacement is set to false for custom checks because by default text should
            // be centered in the check box.
            //
            this.customToggleButton.UseTextPlacement = false;

			// Add the UIElement to the child UIElement collection
			//
			this.ChildElements.Add( this.customToggleButton );
		}

		#endregion // SetupCustomStyle

		#region GetMinimumSize
		/// <summary>
		/// Returns the size of the smallest portion of the value that still renders the entire value.
		/// </summary>
		/// <returns>The minimum size of the element.</returns>
		public Size GetMinimumSize()
		{
			Rectangle minRect = new Rectangle( 0, 0, 0, 0 );

			// Walks the children as they were last positioned.
			for( int i = 0; i < this.ChildElements.Count; i++ )
			{
				minRect = minRect.IsEmpty ? this.ChildElements[i].Rect : Rectangle.Union( minRect, this.ChildElements[i].Rect );
			}
			return minRect.Size;
		}
		#endregion // GetMinimumSize

		#region CheckEditor
		internal CheckEditor CheckEditor
		{
			// Null when the editor is not a CheckEditor; every member that uses it assumes that it
			// is.
			get { return this.Editor as CheckEditor; }
		}
		#endregion // CheckEditor
		#region OnDispose
		/// <summary>
		/// Called when the object is disposed
		/// </summary>
		protected override void OnDispose()
		{
			if( null != this.checkEditorCheckBoxUIElement )
			{
				// Disposed even when not currently a child, because a style switch leaves the old
				// children cached.
				this.checkEditorCheckBoxUIElement.Dispose();
				this.checkEditorCheckBoxUIElement = null;
			}

			if( null != this.checkEditorButtonUIElement )
			{
				this.checkEditorButtonUIElement.Dispose();
				this.checkEditorButtonUIElement = null;
			}

            if ( null != this.customToggleButton )
            {
                this.customToggleButton.Dispose();
                this.customToggleButton = null;
            }

			base.OnDispose();
		}
		#endregion // OnDispose

		#region OnBeforeDraw
        /// <summary>
        /// Called before the element is drawn.
        /// </summary>
        /// <remarks>
        /// <p class="body">This call is made before the element is drawn.</p>
        /// <p class="body">Elements will be positioned during the drawing process interleaved with calls to BeforeDraw. In other words, a parent element will have BeforeDraw called on it followed by any child elements. Before any element is drawn the element hierarchy is positioned. Consequently, elements within a container element will have the same position information before drawing any of the child elements.</p>
        /// </remarks>
		protected override void OnBeforeDraw()
		{
			// The state of the check could be cached causing any changes to the underlying cell
			// value to not be picked up in the display unless the mouse was over the cells

			// Re clone the state of the check forcing the check to redraw itself if required.
			//
			if( this.GetCheckState() != this.CheckEditor.CheckState )
			{
				// False avoids repositioning immediately, since the draw pass positions the
				// children itself.
				this.DirtyChildElements( false );
			}

			base.OnBeforeDraw ();
		}
        #endregion // OnBeforeDraw
    }
}
