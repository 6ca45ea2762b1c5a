using System;
using Infragistics.Win;

namespace Infragistics.Win
{
    /// <summary>
    /// The UI element for the ColorPickerEditor.
    /// </summary>
	public class EmbeddableColorPickerUIElement : EmbeddableUIElementBase
    {
        // EVENT HANDLERS 
        private UIElementEventHandler eventHandlerElementDropDown = null;
        private EventHandler eventHandlerCloseUp = null;

        // memb vars
        private ColorPickerDropDownButtonUIElement elementDropDownButton = null;
        private TextUIElement elementText = null;
        private ColorBoxUIElement elementColorBox = null;
	
        /// <summary>
        /// Creates a new EmbeddableColorPickerUIElement instance.
        /// </summary>
        /// <param name="parentElement">Containing element</param>
        /// <param name="owner">Owner of the element.</param>
        /// <param name="editor">Color Picker embeddable editor </param>
        /// <param name="ownerContext">Context under which the operation is taking place</param>
        /// <param name="includeEditElements">Determines whether additional elements for editing should be displayed.</param>
        /// <param name="reserveSpaceForEditElements">Determines whether space should be reserved for additional editing elements.</param>
        /// <param name="drawOuterBorders">Specifies whether to draw any border(s).</param>
        /// <param name="isToolTip">Indicates whether this element is going to be used in a tooltip or not.</param>
        public EmbeddableColorPickerUIElement( UIElement parentElement, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip ) 
            : base( parentElement, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip )
        {
        }

        /// <summary>
        /// Returns null when the editor is not a ColorPickerEditor. Members below dereference it
        /// without a check, so this element must be used with that editor type.
        /// </summary>
        internal ColorPickerEditor ColorPickerEditor { get { return this.Editor as ColorPickerEditor; } }
		
        /// <summary>
        /// Returns the size of content in the element
        /// </summary>
        /// <returns>Size of content</returns>
        public System.Drawing.Size GetMinimumSize( ) 
        {	
			// The reference graphics is disposed at the end of this method. It may be null, and
			// the measuring method below returns Size.Empty in that case.
			System.Drawing.Graphics graphics = DrawUtility.CreateReferenceGraphics(this.Control);

			AppearanceData appEditor = new AppearanceData( );
            // The font comes from a fresh, empty AppearanceData over the control font and is
            // disposed after measuring. The control's own font is used only when no font is
            // returned.
            System.Drawing.Font font = appEditor.FontData.CreateFont( this.Control.Font) ;
            System.Drawing.Size minSize= new System.Drawing.Size(0,0);

            if ( null != font )
            {
                minSize = ColorPickerMeasureString( font, graphics );
                font.Dispose();
            }
            else
			{
                minSize = ColorPickerMeasureString(this.Control.Font, graphics);
			}

			if ( graphics != null )
				graphics.Dispose();

			return minSize;
        }

		private System.Drawing.Size ColorPickerMeasureString( System.Drawing.Font font, System.Drawing.Graphics graphics )
        {
            System.Drawing.StringFormat formatText = null;
            System.Drawing.Size minTextSize = System.Drawing.Size.Empty;
            
            try
            {
                if ( graphics == null )
                    return System.Drawing.Size.Empty;

                // NoWrap measures the color name as one line. Size.Ceiling rounds the result up,
                // for example 57.3 x 13.1 becomes 58 x 14.
                formatText = new System.Drawing.StringFormat( System.Drawing.StringFormatFlags.NoWrap );

                // Calculate minsize
                minTextSize = System.Drawing.Size.Ceiling(
                    graphics.MeasureString( this.GetColorName( GetCurrentColor() ),
                    font,
                    new System.Drawing.PointF(0, 0),
                    formatText ) );					

			}
			finally 
            {
                // cleanup
                if ( formatText != null )
                    formatText.Dispose();
			}

            // The color box width is added to the text width, and the color box is only set once
            // child elements have been positioned. Before that, the result is the text size alone.
            if ( null != elementColorBox )
                minTextSize.Width += elementColorBox.Rect.Width;

            return minTextSize;
        }

        #region Event handling

		/// <summary>
		/// Returning true marks the mouse down as handled without entering edit mode.
		/// </summary>
		protected internal override bool OnMouseDown(System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			// Can't put the editor in edit mode for color picker because it may not have any VS.Net like
			// edit mode features as the plain text editors are. Raise the mouse down event.
			// 
			this.RaiseMouseDownEvent( this, e, true );

			return true;
		}

		#region OnDispose

		/// <summary>
		/// Child elements are disposed and cleared, and the cached delegates are released, before
		/// the base dispose runs.
		/// </summary>
		protected override void OnDispose( )
        {
            if ( null != elementDropDownButton )
            {
                elementDropDownButton.Dispose();
                elementDropDownButton = null;
            }

            if ( null != elementColorBox )
            {
                elementColorBox.Dispose();
                elementColorBox = null;
            }
            if ( null != elementText )
            {
                elementText.Dispose();
                elementText = null;
            }

            eventHandlerElementDropDown = null;
            eventHandlerCloseUp = null;

            base.OnDispose ();
        }
        #endregion

        #endregion

        #region Init

        protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {			
			// Owner settings are resolved first and the editor's settings after, so the editor
			// fills only the properties that are still requested.
			if (Owner != null)
				Owner.ResolveAppearance(this.OwnerContext, ref appearance, ref requestedProps);

			this.ColorPickerEditor.ResolveAppearance( ref appearance, ref requestedProps );
		}

        internal void ResolveAppearance( EmbeddableEditorArea area, ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
        {
			if (Owner != null)
				Owner.ResolveAppearance(this.OwnerContext, ref appearance, ref requestedProps, area);
        }

        protected override void PositionChildElements()
        {
            // The child list is rebuilt on every layout pass. Child elements are created once and
            // reused, and the drop-down button is created only when edit elements are included.
            this.ChildElements.Clear();

            if ( null == this.elementText )
            {
                elementText = new TextUIElement( this , "");
            }
            if ( null == this.elementColorBox )
            {
                this.elementColorBox = new ColorBoxUIElement( this );                
            } 
            if ( null == this.elementDropDownButton && this.IncludeEditElements )
            {
                this.elementDropDownButton = new ColorPickerDropDownButtonUIElement(this);
                // The click handler is attached only once, when the button is first created,
                // because the property always returns the same cached delegate.
                this.elementDropDownButton.ElementClick += this.ElementClickEventHandler;
            }

            // Calc inner rect for the 'button'.
            //
            System.Drawing.Rectangle rectInside = this.RectInsideBorders;
            // The area shrinks by 1 on each side. The color box is then 20 pixels wide, so for
            // example inner borders at x=10 give a box at x=11 with width 20.
            rectInside.Inflate(-1, -1);

            // Position color box
            //
            rectInside.Width = 20;
            this.elementColorBox.Rect = rectInside;
            // Call GetCurrentColor instead of the getter version (ColorPickerEditor.Value).
            // See comments for GetCurrentColor for more info.
            // 
            this.elementColorBox.Color = this.GetCurrentColor();

            // Position dropdown button
            //
            System.Drawing.Rectangle dropDownButtonRect = this.RectInsideBorders;

            if ( this.IncludeEditElements )
            {
                // The button is as wide as a system vertical scroll bar and sits against the right
                // inner border.
                dropDownButtonRect.Width = System.Windows.Forms.SystemInformation.VerticalScrollBarWidth;
                dropDownButtonRect.X = this.RectInsideBorders.Right - dropDownButtonRect.Width;
                this.elementDropDownButton.Rect = dropDownButtonRect;
            }

            // Position Text
            System.Drawing.Rectangle textRect = this.RectInsideBorders;

            // The text starts 2 pixels after the color box and leaves 4 pixels of gap in total.
            // With a 20-pixel box at x=11 and a button at x=100, the text starts at 33 and is
            // 100-31-4=65 wide.
            textRect.X = rectInside.Right + 2;
            if ( this.IncludeEditElements )
            {
                textRect.Width = dropDownButtonRect.Left - rectInside.Right - 4;
            }
            else
            {
                textRect.Width = this.RectInsideBorders.Width - rectInside.Width - 4;
            }

            this.elementText.Rect = textRect;
            this.elementText.TextVAlign = VAlign.Middle;
            // Call GetCurrentColor instead of the getter version (ColorPickerEditor.Value).
            // See comments for GetCurrentColor for more info.
            // 
            this.elementText.Text = this.GetColorName( this.GetCurrentColor() );


            // Only the element being edited, outside design mode, hosts the real text box. In that
            // case the static text element is left out, so the text is not drawn twice.
            if ( this.ColorPickerEditor.IsInEditMode && this.ColorPickerEditor.ElementBeingEdited == this && !this.Owner.DesignMode )
            {
                EmbeddableTextBox textBox = this.ColorPickerEditor.TextBox;
                if ( !this.Control.Controls.Contains( textBox ) )
                    this.Control.Controls.Add( textBox );

                // Centers the text box vertically. For example, a rectangle 24 high and a box 20
                // high gives an offset of 2.
                int n = ( textRect.Height - textBox.Height ) / 2 ;
                textRect.Y += n;
                textBox.Size = textRect.Size;
                textRect.X += 2;
                textBox.Location = textRect.Location;
                textBox.Visible = true;
                // Focus moves to the text box only when the host control already has focus, so
                // that layout does not take focus from another control.
                if ( !textBox.Focused && this.Control.Focused )
                    textBox.Focus();

            }
            else
            {
                this.ChildElements.Add( this.elementText );
            }            
            if ( this.IncludeEditElements )
            {                
                this.ChildElements.Add( this.elementDropDownButton );
            }
            
            // The color box is added last, after the text and the button.
            this.ChildElements.Add( this.elementColorBox );
        }
        #endregion

        #region Get Methods

		internal System.Drawing.Color GetCurrentColor()
		{
			return GetCurrentColor(false);
		}

		// ColorPickerEditor has an overload of Value with the useDefault parameter,
		// so a similar overload of GetCurrentColor is needed here.
		// 
		internal System.Drawing.Color GetCurrentColor(bool useDefault)
		{
			//If we are in edit mode, return the value from the editor
			if ( !useDefault && this.ColorPickerEditor.IsInEditMode && this.ColorPickerEditor.ElementBeingEdited == this )
				return (System.Drawing.Color) this.ColorPickerEditor.Value;

			// Get data associated with the editor.
			object val = this.Owner.GetValue( this.OwnerContext );

			// The default color is used when the value is null, DBNull, of an unexpected type, or
			// fails to parse.
			System.Drawing.Color color = this.ColorPickerEditor.DefaultColor;

			try
			{
				// Exact type checks are used here, so a subclass of string would not match
				// (strings cannot be subclassed anyway) and boxed values of other types fall
				// through to the default.
				if ( val != null && val.GetType() == typeof( System.String ) )
				{
					// We need to suport the Color as Named colors and Colors as hex represented 
					// as strings in CLR style (for instance: #FF0000). So first see if the given
					// string is one of the string color values, otherwise let the Color type
					// converter parse the value.
					// 
					if ( this.ColorPickerEditor.IsHtmlColor( (string)val ) )
					{
						// Bare hex digits (such as "FF0000") are tried first, and the TypeConverter
						// handles named colors and hex strings such as "#FF0000".
						color = this.ColorPickerEditor.ConvertHtmlToColor( (string)val );
						return color;
					}

					System.ComponentModel.TypeConverter tc = System.ComponentModel.TypeDescriptor.GetConverter( typeof( System.Drawing.Color ) );
					color = (System.Drawing.Color) tc.ConvertFromString( val as string );
				}
				else if ( val != null && val.GetType() == typeof( System.Drawing.Color ) )
				{
					color = (System.Drawing.Color) val;
				}
			}
			catch ( Exception )
			{
				color = this.ColorPickerEditor.DefaultColor;
			}
			
			// This check runs after parsing, and a DBNull value always gives the default color.
			if (val == null || val == System.DBNull.Value)
				return this.ColorPickerEditor.DefaultColor;

			return color;
		}

        public string GetColorName( System.Drawing.Color color )
        {
            // Named, known and system colors show their name. Any other color shows its RGB
            // components, for example "255, 128, 0", and alpha is not shown.
            if(color.IsKnownColor || color.IsNamedColor || color.IsSystemColor)
            {
                return color.Name;
            }
            string str = color.R.ToString();
            str+=", ";
            str+=color.G.ToString();
            str+=", ";
            str+=color.B.ToString();
            return str;
        }

        #endregion

        #region Event Handlers

        private void OnElementDropDown( object sender, UIElementEventArgs e )
        {
            // The drop-down is anchored 2 pixels below the bottom-right corner of the element, in
            // screen coordinates.
            System.Drawing.Point p = this.Control.PointToScreen( new System.Drawing.Point ( this.Rect.Right, this.Rect.Bottom ) );
            p.Y+=2;

            // Push color into picker.
            // Call GetCurrentColor instead of the getter version (ColorPickerEditor.Value).
            // See comments for GetCurrentColor for more info.
            // 
            this.ColorPickerEditor.TabbedColorPicker.Color = this.GetCurrentColor( );

            
            // Drop down Tabbcolorpicker below the exclusion rect.
            //
			System.Drawing.Rectangle rectExclude = this.Control.RectangleToScreen(this.RectInsideBorders);
			DropDownManager.DropDown( this.Control, this.ColorPickerEditor.TabbedColorPicker, this.ColorPickerEditor.TextBox, 
				this.CloseUpEventHandler, rectExclude, this.ColorPickerEditor.TabbedColorPicker.Size, p, true, true, true, false, DropDownPosition.BelowExclusionRect );
        }

        private void OnCloseUp( object sender, EventArgs e )
        {            
            // The picker's choice is written to the editor first, so that GetCurrentColor in edit
            // mode returns the new color for the text box. The element is then marked dirty so
            // that it is positioned again.
            this.ColorPickerEditor.Color = this.ColorPickerEditor.TabbedColorPicker.Color;
            this.ColorPickerEditor.TextBox.Text = this.GetColorName( this.GetCurrentColor() );
            this.DirtyChildElements();
        }

        private UIElementEventHandler ElementClickEventHandler
        {
            get
            {
                // The delegate is created lazily and cached, so every subscription and
                // unsubscription uses the same instance.
                if ( null == eventHandlerElementDropDown )
                    eventHandlerElementDropDown = new UIElementEventHandler( this.OnElementDropDown );
                return eventHandlerElementDropDown;
            }
        }

        private EventHandler CloseUpEventHandler
        {
            get
            {
                if ( null == eventHandlerCloseUp )
                    eventHandlerCloseUp = new EventHandler( this.OnCloseUp );
                return eventHandlerCloseUp;
            }
        }        
        #endregion

       

    }
}
