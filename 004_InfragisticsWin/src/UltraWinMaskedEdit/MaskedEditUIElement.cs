#region Using directives

using System;
using System.Drawing;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Shared;

#endregion // Using directives

namespace Infragistics.Win.UltraWinMaskedEdit
{
	#region DisplayCharUIElement Class

	/// <summary>
	/// Represents the uiElement for a <see cref="DisplayCharBase"/>.
	/// </summary>
	public class DisplayCharUIElement : UIElement
	{
		#region Private Variables

		private int charHeight = 0;

		#endregion Private Variables

		#region Constructor

		/// <summary>
		/// The display char becomes the element's primary context, so DisplayChar and appearance
		/// resolution both read it back from there.
		/// </summary>
		internal DisplayCharUIElement( SectionUIElement parent, 
			DisplayCharBase displayChar ) : base(parent)
		{
			this.SetDisplayChar( displayChar );
		}

		#endregion // Constructor

		#region SetDisplayChar

		/// <summary>
		/// Reuses the element for another display char without recreating it; a null char is
		/// rejected because every draw path dereferences DisplayChar.
		/// </summary>
		internal void SetDisplayChar( DisplayCharBase displayCharToSet )
		{
			if ( displayCharToSet == null )
				throw new ArgumentNullException( Shared.SR.GetString("LE_ArgumentNullException_49") );

			this.PrimaryContext = displayCharToSet;
		}

		#endregion // SetDisplayChar
        
		#region MaskedEditEmbeddableElement

		internal EditorWithMaskEmbeddableUIElement MaskedEditEmbeddableElement
		{
			get 
			{
				return (EditorWithMaskEmbeddableUIElement) this.GetAncestor( typeof( EditorWithMaskEmbeddableUIElement ) );
			}
		}
		#endregion MaskedEditEmbeddableElement
        
		#region MaskedEdit
		
		internal EditorWithMask MaskedEdit
		{
			get 
			{
				return (EditorWithMask) this.GetContext( typeof( EditorWithMask ), true );
			}
		}
		#endregion MaskedEdit
        
		#region MaskInfo

		internal MaskInfo MaskInfo
		{
			get 
			{
				EditorWithMaskEmbeddableUIElement uiElement = this.MaskedEditEmbeddableElement;

				if ( null != uiElement )
					return uiElement.MaskInfo;

				return null;
			}
		}
		#endregion MaskInfo

		#region CharHeight

		internal int CharHeight
		{
			get
			{
				return this.charHeight;
			}
			set
			{
				this.charHeight = value;
			}
		}
		#endregion // CharHeight

		#region DisplayChar

		/// <summary>
		/// Returns the displayCharBase for this element.
		/// </summary>
		public DisplayCharBase DisplayChar
		{
			get 
			{
				return (DisplayCharBase)this.PrimaryContext;
			}
		}

		#endregion // DisplayChar
                
        #region InitAppearance

        /// <summary>
		/// Initializes the appearance that should be used to draw this element.
		/// </summary>
		/// <param name="appData">Reference to a structure that serves as a set of resolved appearance property settings.</param>
		/// <param name="requestedProps">Requested properties. This parameter specifies which properties should be resolved.</param>
        protected override void InitAppearance(ref AppearanceData appData, 
            ref AppearancePropFlags requestedProps)
        {  
            // Call the displayChar to resolve the appearance
            this.DisplayChar.ResolveAppearance( ref appData, ref requestedProps, 
                this.MaskedEditEmbeddableElement, false );
        }

        #endregion // InitAppearance

        #region DrawImageBackground

        /// <summary>
		/// Draws the background image of the uiElement into the given Graphics.
		/// </summary>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
			// Image background does not conceptually make sense for display chars
			// so do nothing.
			return;
		}

		#endregion // DrawImageBackground

		#region DrawBackColor
        
        /// <summary>
		/// Draws the background color into the specified graphics.
		/// </summary>
		/// <param name="drawParams">Structure containing info that's needed for drawing</param>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			AppearanceData backColorAppData = new AppearanceData( );
			AppearancePropFlags backColorFlags = AppearancePropFlags.BackColor;

			this.DisplayChar.ResolveAppearance( ref backColorAppData, ref backColorFlags, 
				this.MaskedEditEmbeddableElement, false );

			// Back colour is painted only when the display char explicitly resolves one, so an
			// unset colour lets the parent's background show through.
			if ( backColorAppData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				base.DrawBackColor( ref drawParams );
		}

		#endregion // DrawBackColor

		#region DrawCommaHelper
        
        private void DrawCommaHelper( ref UIElementDrawParams drawParams, 
            Rectangle rect, StringFormat format,
            Brush foreBrush, Brush selectedTextForeBrush, Font font )
        {
            // Set the foreground color and font
            AppearanceData appData = new AppearanceData();
            AppearancePropFlags requestedProps = AppearancePropFlags.AllRender;
            DisplayChar.ResolveAppearance( ref appData, ref requestedProps, this.MaskedEditEmbeddableElement, true );

            // Repaint the background using the resolved appearance if its back color differs
            // from the one the element was painted with.
            //
            if ( appData.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
            {
                AppearanceData appData2 = new AppearanceData( );
                AppearancePropFlags requestedProps2 = AppearancePropFlags.BackColor
                    | AppearancePropFlags.BackColor2 | AppearancePropFlags.BackGradientStyle;

                this.InitAppearance( ref appData2, ref requestedProps2 );

                // Use Equals instead of != cause it's most likely more reliable. Also note that order of params
                // is important because appData2 may have unset properties that would get resolved to default values.
                // 
                bool shouldRepaint = false;

                // Equals is called on the element's colour with the comma's colour as argument so
                // that unset properties of appData2 are not compared as defaults.
                if ( !appData2.HasPropertyBeenSet( AppearancePropFlags.BackColor )
                    || !appData2.BackColor.Equals( appData.BackColor ) )
                    shouldRepaint = true;

                if ( shouldRepaint )
                    DrawUtility.DrawBackColor( drawParams.Graphics, ref appData, rect, rect, true );
            }

            Font scriptActiveFont = font;
            // CreateFont may return null when no font properties differ; the passed font is then
            // used and nothing is disposed.
            Font tempElementFont = appData.CreateFont( font );
            if ( null != tempElementFont )
                scriptActiveFont = tempElementFont;

            bool disposeTempElementFore = false;
            Brush tempElementTextFore = null;
            
            // Use the forecolor from the resolved appearance if it has been set.
            // 
            if ( appData.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
            {
                tempElementTextFore = new SolidBrush( appData.ForeColor );
                if ( null != tempElementTextFore )
                {
                    disposeTempElementFore = true;
                    foreBrush = tempElementTextFore;
                }
            }

            string drawnChar = new string( DisplayChar.Section.CommaChar, 1 );

            if ( DisplayChar.DrawSelected )
            {
                if ( null != DisplayChar.NextDisplayChar && DisplayChar.NextDisplayChar.DrawSelected )
                {
                    format.FormatFlags |= StringFormatFlags.NoClip;
                    drawParams.Graphics.DrawString( drawnChar, scriptActiveFont, selectedTextForeBrush, rect, format );
                }
                else
                {
                    // Draw the char as normal - with the normal forecolor
                    format.FormatFlags |= StringFormatFlags.NoClip;
                    drawParams.Graphics.DrawString( drawnChar, scriptActiveFont, foreBrush, rect, format );

                    // Draw the char as selected - with the selected forecolor
                    format.FormatFlags &= ~StringFormatFlags.NoClip;
                    drawParams.Graphics.DrawString( drawnChar, scriptActiveFont, selectedTextForeBrush, rect, format );
                }
            }
            else
            {
                if ( null != DisplayChar.NextDisplayChar && DisplayChar.NextDisplayChar.DrawSelected )
                {
                    // Draw the char with the selected text foreground
                    format.FormatFlags |= StringFormatFlags.NoClip;
                    drawParams.Graphics.DrawString( drawnChar, scriptActiveFont, selectedTextForeBrush, rect, format );

                    // Draw the char normal - with the normal forecolor
                    format.FormatFlags &= ~StringFormatFlags.NoClip;
                    drawParams.Graphics.DrawString( drawnChar, scriptActiveFont, foreBrush, rect, format );
                }
                else
                {
                    // Draw the char as normal - with the normal forecolor
                    format.FormatFlags |= StringFormatFlags.NoClip;
                    drawParams.Graphics.DrawString( drawnChar, scriptActiveFont, foreBrush, rect, format );
                }
            }

            if ( null != tempElementFont )
                tempElementFont.Dispose( );

            tempElementFont = null;

            if ( disposeTempElementFore )
                foreBrush.Dispose( );

            foreBrush = null;
        }
		#endregion // DrawCommaHelper

		#region DrawForeground

		/// <summary>
		/// Draws the uiElment's foreground elements.
		/// </summary>
		/// <param name="drawParams">Structure containing info that is needed for drawing</param>
		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			Rectangle rectInsideBorders = this.RectInsideBorders;

            // A positive CharHeight smaller than the element bottom-aligns the glyph: with a 20
            // pixel rect and CharHeight 14, Y moves down by 6 and Height becomes 14. Zero or a
            // value at least the rect height leaves the rect unchanged.
            if ( this.CharHeight > 0 && this.CharHeight < rectInsideBorders.Height )
            {
                rectInsideBorders.Y = rectInsideBorders.Bottom - this.CharHeight;
                rectInsideBorders.Height = this.CharHeight;
            }

			char theChar = this.DisplayChar.DrawnChar;

			// If the DrawChar is 0, then don't draw anything
			if ( theChar == (char) 0 )
				return;
            
			Font fontToUse = drawParams.Font;
			// Falls back to the owning control's font when the draw params carry none.
			if ( null == fontToUse )
                fontToUse = this.MaskedEditEmbeddableElement.Owner.GetControl( this.MaskedEditEmbeddableElement.OwnerContext ).Font;
            
            // Clone to avoid any side effects.
            // 
            StringFormat localFormat = (StringFormat)StringFormat.GenericTypographic.Clone( );

            // GenericTypographic is cloned and these flags are cleared so the shared static format
            // is never altered and a single glyph is neither wrapped nor trimmed to its black box.
            localFormat.FormatFlags &= ~( StringFormatFlags.FitBlackBox );
            localFormat.FormatFlags &= ~( StringFormatFlags.LineLimit );
            localFormat.FormatFlags &= ~( StringFormatFlags.NoWrap );

            string charToDraw = new string( theChar, 1 );

            // Leave room for the comma for which this display char is responsible.
            // 
            int commaWidth = 0;
            // Only chars that own a comma measure it; commaWidth stays 0 otherwise, so the width
            // reduction below is a no-op.
            if ( this.DisplayChar.DrawComma )
            {
                Size maxDurationSize, maxCommaSize;
                this.DisplayChar.Section.CalculateTextSize( drawParams.Graphics, this.DisplayChar, 
                    out maxDurationSize, out maxCommaSize, out commaWidth, this.MaskInfo );
            }

            // The comma is drawn in the strip cut off here, so the char and its comma never
            // overlap.
            rectInsideBorders.Width -= commaWidth;

            Brush foreBrush = drawParams.TextBrush;
            // This brush is created per draw and disposed at the end; the text brush from
            // drawParams is not owned here and is never disposed.
            Brush selectedTextForeBrush = new SolidBrush( this.MaskedEdit.SelectedTextForeColor );

            // When a selected char is followed by an unselected one, it is drawn twice: first
            // unclipped in the normal colour, then clipped in the selected colour, so any overhang
            // past the selection edge keeps the normal colour.
            if ( this.DisplayChar.DrawSelected )
            {
                // If the char owns a comma, the selection edge falls after the comma, so the char
                // itself is drawn entirely in the selected colour.
                if ( this.DisplayChar.DrawComma 
                    || null != this.DisplayChar.NextDisplayChar && this.DisplayChar.NextDisplayChar.DrawSelected )
                {
                    localFormat.FormatFlags |= StringFormatFlags.NoClip;
                    drawParams.Graphics.DrawString( charToDraw, fontToUse, selectedTextForeBrush, rectInsideBorders, localFormat );
                }
                else
                {
                    // Draw the char as normal - with the normal forecolor
                    localFormat.FormatFlags |= StringFormatFlags.NoClip;
                    drawParams.Graphics.DrawString( charToDraw, fontToUse, foreBrush, rectInsideBorders, localFormat );

                    // Draw the char as selected - with the selected forecolor
                    localFormat.FormatFlags &= ~StringFormatFlags.NoClip;
                    drawParams.Graphics.DrawString( charToDraw, fontToUse, selectedTextForeBrush, rectInsideBorders, localFormat );
                }
            }
            else if ( !this.DisplayChar.DrawComma 
                && null != this.DisplayChar.NextDisplayChar && this.DisplayChar.NextDisplayChar.DrawSelected )
            {
                // Draw the char with the selected text foreground
                localFormat.FormatFlags |= StringFormatFlags.NoClip;
                drawParams.Graphics.DrawString( charToDraw, fontToUse, selectedTextForeBrush, rectInsideBorders, localFormat );

                // Draw the background char normal - with the normal forecolor
                localFormat.FormatFlags &= ~StringFormatFlags.NoClip;
                drawParams.Graphics.DrawString( charToDraw, fontToUse, foreBrush, rectInsideBorders, localFormat );
            }
            else
            {
                // Draw the char as normal - with the normal forecolor
                localFormat.FormatFlags |= StringFormatFlags.NoClip;
                drawParams.Graphics.DrawString( charToDraw, fontToUse, foreBrush, rectInsideBorders, localFormat );
            }

            // Call the DrawCommaHelper which will set all the env attributes (font,forecolor) and draw the comma
            //
            if ( this.DisplayChar.DrawComma )
            {
                // The full rect is re-read because the working rect was narrowed and possibly
                // bottom-aligned; the comma occupies the rightmost commaWidth pixels at full
                // height.
                rectInsideBorders = this.RectInsideBorders;
                rectInsideBorders.X = rectInsideBorders.Right - commaWidth;
                rectInsideBorders.Width = commaWidth;

                localFormat.Alignment = StringAlignment.Center;
                // The same selection-edge logic is applied to the comma, judged against the next
                // display char.
                this.DrawCommaHelper( ref drawParams, rectInsideBorders, localFormat, foreBrush, selectedTextForeBrush, fontToUse );
            }

            if ( null != selectedTextForeBrush )
                selectedTextForeBrush.Dispose( );

            if ( null != localFormat )
				localFormat.Dispose( );
		}

		#endregion // DrawForeground
	}

    #endregion // DisplayCharUIElement Class

    #region EditAreaUIElement Class

    /// <summary>
	/// Represents the UIElement for the EditAreaUIElement.
	/// </summary>
	public class EditAreaUIElement : UIElement
	{
		internal EditAreaUIElement( UIElement parent ) : base( parent )
		{
		}

		#region MaskedEdit

		internal EditorWithMask MaskedEdit
		{
			get 
			{
				return (EditorWithMask) this.GetContext( typeof( EditorWithMask ), true );
			}
		}
		#endregion MaskedEdit

		#region MaskedEditEmbeddableElement

		internal EditorWithMaskEmbeddableUIElement MaskedEditEmbeddableElement
		{
			get 
			{
				return (EditorWithMaskEmbeddableUIElement) this.GetAncestor( typeof( EditorWithMaskEmbeddableUIElement ) );
			}
		}
		#endregion MaskedEditEmbeddableElement

		#region MaskInfo

		internal MaskInfo MaskInfo
		{
			get 
			{
				EditorWithMaskEmbeddableUIElement uiElement = this.MaskedEditEmbeddableElement;

				if ( null != uiElement )
					return uiElement.MaskInfo;

				return null;
			}
		}
		#endregion MaskInfo

		#region CalculateTextSize
        
        internal Size CalculateTextSize( )
        {
			// Returns Empty when the mask has no sections; MaskInfo itself is assumed non-null
			// here.
			SectionsCollection info = this.MaskInfo.Sections;
            
			if ( null == info )
				return Size.Empty;

            // Initializes the mask before measuring so section sizes reflect its current state.
            this.MaskInfo.Initialize( );
            
            int width = 0;
            int height = 0;
		
            // Sections are laid side by side: widths add up and height is the tallest, e.g.
            // sections 30x14 and 20x16 give 50x16.
            for ( int i = 0; i < info.Count; i ++ )
            {
                SectionBase section = info[i];
				// Calling the CalculateTextSizeHelper since that call also initializes the section.
				// 
                Size size = section.CalculateTextSizeHelper( );
                width+=size.Width;

                if ( height < size.Height )
                    height = size.Height;
            }

            return new Size( width, height );
        }
		#endregion CalculateTextSize

		#region PositionChildElements

		/// <summary>
		/// Positions the section elements side by side within the edit area.
		/// </summary>
		protected override void PositionChildElements()
		{
			if ( null == this.MaskedEdit )
				return;

			SectionsCollection sections = null != this.MaskedEditEmbeddableElement.MaskInfo
				? this.MaskedEditEmbeddableElement.MaskInfo.Sections : null;

			if ( null == sections )
				return;

			// Old child elements are kept so section elements can be reused rather than recreated;
			// those not reused are cleared at the end.
			UIElementsCollection oldElements = this.ChildElements;
			this.childElementsCollection = null;

			Rectangle rect = this.RectInsideBorders;
			UIElementsCollection newElements = new UIElementsCollection( 1 + sections.Count );

			for ( int i = 0; i < sections.Count; i++ )
			{
				SectionBase section = sections[i];
				SectionUIElement sectionElement = (SectionUIElement)UIElement.ExtractExistingElement( oldElements, typeof( SectionUIElement ), true );

				Size size = section.CalculateTextSizeHelper( );
				int width = size.Width;

				// Skip empty sections unless the editor is being edited and has focus.
				// 
				if ( width != 0 || this.MaskInfo.IsBeingEditedAndFocused )
				{
					if ( null == sectionElement )
						sectionElement = new SectionUIElement( this, section );
					else
						sectionElement.AssociateWithSection( section );

					sectionElement.Rect = new Rectangle( rect.X, rect.Y, width, rect.Height );
					// Each section starts where the previous one ended, left to right inside the
					// borders.
					rect.Offset( width, 0 );

					newElements.Add( sectionElement );
				}
			}

			// Elements are added in reverse order of the sections.
			for ( int i = newElements.Count - 1; i >= 0; i-- )
			{
				if ( null != newElements[i] )
					this.ChildElements.Add( newElements[i] );
			}

			oldElements.Clear( );
		}

		#endregion PositionChildElements

		#region InitAppearance

        /// <summary>
		/// Initializes the appearance that should be used to draw this element.
		/// </summary>
		/// <param name="appData">Reference to a structure that serves as a set of resolved appearance property settings.</param>
		/// <param name="requestedProps">Requested properties. This parameter specifies which properties should be resolved.</param>
		protected override void InitAppearance(ref AppearanceData appData, 
			ref AppearancePropFlags requestedProps)
		{  
		}

		#endregion // InitAppearance

		#region DrawBackColor

		/// <summary>
		/// Draws the back color.
		/// </summary>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
		}

		#endregion // DrawBackColor

		#region DrawImageBackground
  
        /// <summary>
		/// Draws the background image of the uiElement into the given Graphics.
		/// </summary>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
			// Do not draw the image background at this level
			return;
		}

		#endregion DrawImageBackground

		#region BorderStyle
        
        /// <summary>
		/// Returns the border style for the uiElement derived from our associated context.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get 
			{
				return UIElementBorderStyle.None;
			}
		}

		#endregion // BorderStyle
	}
	#endregion // EditAreaUIElement Class
}
