using System;
using System.Drawing;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	/// <summary>
	/// The display element representing an individual section.
	/// </summary>
	public sealed class SectionUIElement : UIElement
	{
		private SectionBase	section	= null;

		internal SectionUIElement( UIElement parent, SectionBase section ) : base( parent )
		{
			this.AssociateWithSection( section );
		}

		/// <summary>
		/// A null section throws. Setting PrimaryContext lets GetContext on this element find the
		/// section.
		/// </summary>
		internal void AssociateWithSection( SectionBase section )
		{
			if( null == section )
			{
				throw new ArgumentNullException( Shared.SR.GetString( "LE_ArgumentNullException_90" ) );
			}

			this.section = section;
			this.PrimaryContext = section;
		}

		internal EditorWithMaskEmbeddableUIElement MaskedEditEmbeddableElement
		{
			get
			{
				return (EditorWithMaskEmbeddableUIElement)this.GetAncestor( typeof( EditorWithMaskEmbeddableUIElement ) );
			}
		}

		internal EditorWithMask MaskedEdit
		{
			get { return (EditorWithMask)this.GetContext( typeof( EditorWithMask ), true ); }
		}

		/// <summary>
		/// Returns the associated <see cref="SectionBase"/>.
		/// </summary>
		public SectionBase Section
		{
			get{ return this.section; }
		}

		/// <summary>
		/// Called when the element's back color is being drawn.
		/// Overridden to allow for the case where the editor is embedded and the back color was already drawn by the parent.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams ) 
		{
		}

		/// <summary>
		/// Called when the element's background image is being drawn.
		/// Overridden to allow for the case where the editor is embedded and the back color was already drawn by the parent.
		/// </summary>
		/// <param name="drawParams"></param>
		protected override void DrawImageBackground( ref UIElementDrawParams drawParams ) 
		{ 
		}

		/// <summary>
		/// Called to position child elements
		/// </summary>
		protected override void PositionChildElements() 
		{ 
			EditorWithMask maskedEdit = this.MaskedEdit;

			// Without an editor the existing children are left as they are.
			if ( maskedEdit == null )
				return;

			// The old children are set aside so that matching DisplayCharUIElements can be pulled
			// out and reused below.
			UIElementsCollection oldChildElements = this.ChildElements;
			this.childElementsCollection = null;

			Rectangle[] charRects = this.Section.GetCharacterUIRects();
			int nDisplayCharCounter = 0;

			UIElementsCollection allowableElements = new UIElementsCollection( this.Section.DisplayChars.Count + 1 );	// + 1 for buffer space. If you want to increase this buffer, increase the +1

			int count = section.DisplayChars.Count;
			for ( int i = 0; i < count; i++ )
			{
				DisplayCharBase	dispChar = this.section.DisplayChars[ i ];

				// skip characters that have nothing to display
				if ( dispChar.GetCharAtFocus() == '\0' )
				{
					continue;
				}

				// Chars beyond the available rects get no element.
				if ( nDisplayCharCounter >= charRects.Length )
				{
					break;
				}

				Rectangle		charRect		= charRects[ nDisplayCharCounter++ ];
				DisplayCharUIElement charElem = null;
				
				// try to find an existing matching DisplayCharUIElement. Don't verify a match yet as we have cache data to clean up first.
				charElem = (DisplayCharUIElement)UIElement.ExtractExistingElement( oldChildElements, typeof(DisplayCharUIElement ), true );

				if ( null == charElem )
				{					
					charElem = new DisplayCharUIElement( this, dispChar );
				}
				else
				{
					// found it - associate it with the currect DisplayChar
					charElem.SetDisplayChar( dispChar );
				}

				// ok to tweak the rect
				charRect.Offset( this.RectInsideBorders.X, this.RectInsideBorders.Y - charRect.Y );

				// cache off the height
				int charHeight = charRect.Height;

				// make sure the char occupies all the available vertical space, otherwise we will have
				// areas the user can't do mouse downs and presumably drag and drop on
				if ( charRect.Height < this.RectInsideBorders.Height )
				{
					charRect.Height = this.RectInsideBorders.Height;
				}

				charElem.Rect				= charRect;
				charElem.CharHeight			= charHeight;

				allowableElements.Add( charElem );
			}


			// Unparent the elements set to the ChildElements of 
			// this element are readded automatically when the elements
			// are added to this children collection.
			//
			for ( int i = allowableElements.Count - 1; i >= 0; i-- )
			{
				if( allowableElements[ i ] != null ) 
					this.ChildElements.Add( allowableElements[ i ] );
			}

			allowableElements.Clear();

			// now see if any no longer are needed and release them
			oldChildElements.Clear();
		}

		/// <summary>
		/// Returns the <see cref="Win.UIElementBorderStyle"/>.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{ 
			get
			{
				return UIElementBorderStyle.None;
			}
		}


		/// <summary>
		/// Applies app data under certain conditions.
		/// Overriden. All UIElement-derived classes must implement this method.
		/// If this is a border element (BorderStyle != None), the method
		/// should only apply the border colors appropriate for the element,
		/// taking into account the state of this and any parent elements.
		/// If this is not a border element, the method should apply all
		/// the element specific properties (e.g. text, image, etc.).
		/// </summary>
		/// <param name="appData">The AppearanceData instance to apply the properties to.</param>
		/// <param name="requestedProps">The AppearancePropExFlags enumeration used to specify the properties to apply.</param>
		protected override void InitAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			this.Section.ResolveAppearance( ref appData, ref requestedProps, this.MaskedEditEmbeddableElement, false );
		}

		/// <summary>
		/// Returns true if the element should clip out child elements when drawing itself (Default is false).
		/// </summary>
		protected override bool ClipChildren { get { return false; } }
	}
}
