namespace Infragistics.Win
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.Windows.Forms;


	/// <summary>
	/// Object used to draw an <see cref="OptionSetEditor"/>
	/// </summary>
	public class OptionSetEmbeddableUIElement : EmbeddableUIElementBase
	{
		#region Constructor
		/// <summary>
		/// Initializes a new <see cref="OptionSetEmbeddableUIElement"/>
		/// </summary>
		/// <param name="parentElement">Parent element.</param>
		/// <param name="owner">Owner of the editor.</param>
		/// <param name="editor">The editor being rendered.</param>
		/// <param name="ownerContext">An object that identifies the context in which this
		/// drawing instance is perporming the render operation.</param>
		/// <param name="includeEditElements">True if the left/right edit buttons should be included.
		/// see <see cref="TextBoxEmbeddableUIElement.ReserveSpaceForEditElements"/>.</param>
		/// <param name="reserveSpaceForEditElements">True to include space for the left/right edit buttons.
		/// see <see cref="TextBoxEmbeddableUIElement.ReserveSpaceForEditElements"/>.</param>
		/// <param name="drawOuterBorders">True if the editor should draw outer borders if any.</param>
		/// <param name="isToolTip">True if this element is used to render the tooltip.</param>		
		public OptionSetEmbeddableUIElement( UIElement parentElement, 
			EmbeddableEditorOwnerBase owner,
			EmbeddableEditorBase editor,
			object ownerContext,
			bool includeEditElements,
			bool reserveSpaceForEditElements,
			bool drawOuterBorders,
			bool isToolTip )
			: base( parentElement,
			owner,
			editor,
			ownerContext,
			includeEditElements,
			reserveSpaceForEditElements,
			drawOuterBorders,
			isToolTip )
		{
		}
		#endregion Constructor

		#region Private Methods
		internal IValueList EnsureLoaded()
		{
			// Activation ties the value list to this editor so selection changes call back into
			// OnSelectedItemChanged.
			IValueList valueList = null;

			valueList = this.Owner.GetValueList( this.OwnerContext );			

			if( valueList != null )
				valueList.Activate( this.OptionSetEditor );

			return valueList;
		}

		internal void DoCheck( int index )
		{
			// Remove checked state from previous button.
			OptionSetOptionButtonUIElement prevButton = null;
			
			// All other buttons are unchecked first so at most one option is checked at once.
			for( int i = 0; i < this.ChildElements.Count; i++ )
			{
				if( i != index )
				{
					prevButton = GetOptionSetButtonFromIndex( i );
					
					if( prevButton != null && prevButton.CheckState != CheckState.Unchecked )
						prevButton.CheckState = CheckState.Unchecked;
				}
			}

			// The list selection is set before the value, so the value read next comes from the
			// item just chosen.
			this.EnsureLoaded( ).SelectedItemIndex = index;
			// Change value in owner, same as in editor.
			this.Editor.Value = this.EnsureLoaded( ).GetValue( index );
		}

		internal OptionSetEditor OptionSetEditor
		{
			get
			{
				return this.Editor as OptionSetEditor;
			}
		}

		internal void HandleDownPressed()
		{
			if( this.ChildElements.Count == 0 )
				return;

			int oldFI = this.FocusedIndex;

			// Down from no focus or from the last button wraps to the first button.
			if( this.FocusedIndex == -1 || this.FocusedIndex >= this.ChildElements.Count - 1 )
			{
				this.FocusedIndex = 0;
			}
			else
			{
				this.FocusedIndex += 1;
			}
			
			this.GetOptionSetButtonFromIndex( this.FocusedIndex ).Invalidate();
			// The previous button is redrawn as well so its focus rectangle goes away.
			if( oldFI != -1 )
				this.GetOptionSetButtonFromIndex( oldFI ).Invalidate();
		}

		internal void HandleUpPressed()
		{
			if( this.ChildElements.Count == 0 )
				return;

			int oldFI = this.FocusedIndex;

			// Up from the first button or from no focus wraps to the last laid-out button.
			if( this.FocusedIndex <= 0 )
			{
				this.FocusedIndex = this.ChildElements.Count - 1;
			}
			else
			{
				this.FocusedIndex -= 1;
			}		
		
			this.GetOptionSetButtonFromIndex( this.FocusedIndex ).Invalidate();
			if( oldFI != -1 )
				this.GetOptionSetButtonFromIndex( oldFI ).Invalidate();
		}

		internal void HandleSpaceKeyPressed()
		{
			// Space does nothing until an option has focus; FocusedIndex -1 means none.
			if( this.FocusedIndex >= 0 )
			{
				this.DoCheck( this.FocusedIndex );
				this.DirtyChildElements( );
			}
		}

		internal void SetFocusIndex( int index )
		{
			this.OptionSetEditor.LoadFocusedIndex( index );
		}

		internal int FocusedIndex
		{
			get
			{
				return this.OptionSetEditor.FocusedIndex;
			}
			set
			{
				this.OptionSetEditor.FocusedIndex = value;
			}
		}
		#endregion Private Methods

		#region Base Overrides
		/// <summary>
		/// Overriden. Returns the UI element associated with the text presenter.
		/// </summary>
		/// <param name="appearance">Current resolved appearance.</param>
		/// <param name="requestedProps">Specifies the initialization properties.</param>
		protected override void InitAppearance( ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps )
		{
			// Fonts are resolved per item, so the owner is not asked for font data here.
			requestedProps &= ( ~AppearancePropFlags.FontData );

			// Let the owner resolve all appearance properties it wants.
			this.Owner.ResolveAppearance( this.OwnerContext,
				ref appearance,
				ref requestedProps );
		}

		/// <summary>
		/// Called when the mouse is pressed over the element.
		/// </summary>
		/// <param name="e"></param>
		/// <param name="adjustableArea"></param>
		/// <param name="captureMouseForElement"></param>
		/// <returns></returns>
		protected internal override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			this.RaiseMouseDownEvent( this, e, true );
			return true;
		}

		/// <summary>
		/// Draws the input focus rectangle.
		/// </summary>
		/// <param name="drawParams">Parameters to use to draw the focus rect.</param>
		protected override void DrawFocus( ref UIElementDrawParams drawParams )
		{
			return; // no focus in these items
		}

		internal void ResolveOptionAppearance( int index, 
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps )
		{
			// Let the owner resolve everything but colors. We need to resolve colors using
			// this editor's state flags.
			//
			requestedProps &= ( ~AppearancePropFlags.FontData );
			//
			requestedProps &= ( ~AppearancePropFlags.BorderColor );

			this.EnsureLoaded( ).ResolveItemAppearance( index, ref appearance, ref requestedProps );
            this.Owner.ResolveAppearance(this.OwnerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.Custom, false, "ItemAppearance");

			
		}

		#endregion Base Overrides

		#region Position Child Elements

		/// <summary>
		/// Positions the child elements. Appropriate dividers will be inserted based upon the UIElement.BorderStyle of childElements. If a divider is not wanted between two adjacent child elements then set the UIElement.BorderStyle property of one of the two child elements to None. An incoming childElements value can be null at which point a new elements collection will be created.
		/// </summary>
		protected override void PositionChildElements()
		{
			// Buttons are recycled from the old collection by value list index, then the field is
			// cleared so Add builds a fresh collection.
			UIElementsCollection oldElements = this.childElementsCollection;

			// we need to set this to null so that the Add's can work. The set prop calls
			// the restore children stuff from the archived collection.
			if( this.childElementsCollection != null )
				this.childElementsCollection = null;

			int curChildIndex = 0;

			Size preferredSize = new Size( 0, 0 );

			OptionSetOptionButtonUIElement optBtn = null;
			int maxWidth = 0;

			// Initialize with a reference graphics so that we can use to measure the
			// preferred size of buttons.
			//
			Graphics g = DrawUtility.CreateReferenceGraphics( this.Control );

			// For performance of the loop below. If for some reason we get stuck in an
			// infinite loop because of an infinite loop in the positioning logic, then
			// that will have severe perf implications. When that happens there will be
			// a layout exception raised and we will simply opt out.
			//
			int lastLoopedOverItemIndex = -1;
			// A column overflow steps i back to retry the same item; after three retries of one
			// item the loop stops, so an item taller than the element cannot loop forever.
			int sameLoopedOverItemCount = 0;
			for( int i = 0; this.EnsureLoaded( ) != null && i < this.EnsureLoaded( ).ItemCount; i++ )
			{
				if( lastLoopedOverItemIndex == i )
					sameLoopedOverItemCount++;
				else
					sameLoopedOverItemCount = 0;

				if ( sameLoopedOverItemCount > 2 )
					break;

				lastLoopedOverItemIndex = i;

				AppearanceData appearance = new AppearanceData();
				AppearancePropFlags requestedProps = default(AppearancePropFlags);
				requestedProps = AppearancePropFlags.AllRender;

				this.EnsureLoaded( ).ResolveItemAppearance
					( i,
					ref appearance,
					ref requestedProps );


                 this.Owner.ResolveAppearance(this.OwnerContext, ref appearance, ref requestedProps, 
                                                EmbeddableEditorArea.Custom, false, "ItemAppearance");


				bool check = false;

				// Retrieve value.
				object ownerValue = null;

				// Check to see if we're in edit mode
				if (this.Editor.IsInEditMode &&
					this.Editor.ElementBeingEdited == this)
					ownerValue = this.Editor.Value;
				else
					ownerValue = this.Owner.GetValue( this.OwnerContext );

				ValueListItem vli = null;
				
				// A ValueListItem value is matched by its DataValue reference; any other value is
				// matched by comparing string forms.
				if( ownerValue != null )
				{
					vli = ownerValue as ValueListItem;

					if( vli != null )
					{
						if( this.EnsureLoaded( ).GetValue( i ) == vli.DataValue )
						{
							check = true;
						}
						else 
						{
							check = false;
						}
					}
					else if( this.EnsureLoaded( ).GetValue( i ).ToString() == ownerValue.ToString() )
					{
						check = true; 
					}
					else 
					{
						check = false;
					}
				}
				else
				{
					check = false;
				}
				
				int valueListIndex = i;

				optBtn = this.GetOptionSetOption( oldElements,
					this.EnsureLoaded( ).GetText( i ),
					(Image)appearance.Image,
					check,
					valueListIndex );

				// Apply the transparent color to the option button.
				Color transparentColor = this.Owner.GetImageTransparentColor( this.OwnerContext );
				if ( transparentColor != Color.Transparent )
				{
					// The owner's transparent color is mapped to fully transparent in the item
					// image.
					ColorMap[] cMaps = new ColorMap[1];

					cMaps[0] = new ColorMap( );
					cMaps[0].NewColor = Color.Transparent;
					cMaps[0].OldColor = transparentColor;

					optBtn.ImageElement.ColorMaps = cMaps;
				}

				// Apply image placement.
				//
				optBtn.ImageAlign = GetContentAlignmentFromAppearance( appearance );

				optBtn.TextIndentation = this.OptionSetEditor.TextIndentation;

				Font itemFont = appearance.FontData.CreateFont( this.Control.Font );
				// A font from the appearance is disposed after measuring; with none, the control
				// font is used and left alone.
				if ( null != itemFont )
				{
					preferredSize = optBtn.GetPreferredSize( itemFont, g );
					itemFont.Dispose( );
				}
				else
				{
					preferredSize = optBtn.GetPreferredSize( this.Control.Font, g );
				}
				
				Rectangle btnRect = new Rectangle();

				btnRect.Size = preferredSize;

				// Apply horiztonal spacing.
				// 
				btnRect.Width += this.OptionSetEditor.HorizontalItemSpacing;

				// The first item of a column starts at the item origin; later columns start at the
				// right edge of the previous column's top button.
				if( curChildIndex == i )
				{
					if( i == 0 )
					{
						btnRect.Location = new System.Drawing.Point( this.RectInsideBorders.Left + 
							this.OptionSetEditor.ItemOrigin.X,
							this.RectInsideBorders.Top +
							this.OptionSetEditor.ItemOrigin.Y );
					}
					else
					{
						int normalizedLeft = 
							( (OptionSetOptionButtonUIElement)this.ChildElements[curChildIndex - 1] ).Rect.Right - 
							this.RectInsideBorders.Left;

						btnRect.Location = new Point( this.RectInsideBorders.Left +
							this.OptionSetEditor.ItemOrigin.X +
							normalizedLeft,
							this.RectInsideBorders.Top +
							this.OptionSetEditor.ItemOrigin.Y );
					}
				}
				else
				{
					// Items inside a column sit below the previous item and share the left edge of
					// the last added button.
					btnRect.Location = new Point
						( ( (OptionSetOptionButtonUIElement)this.ChildElements[this.ChildElements.Count - 1] ).Rect.Left,
						( (OptionSetOptionButtonUIElement)this.ChildElements[i - 1] ).Rect.Bottom );
				}

				if( maxWidth < btnRect.Width )
					maxWidth = btnRect.Width;

				// Each button takes the widest width seen so far in its column, so buttons in a
				// column grow to the same width.
				btnRect.Width = maxWidth; // equalize widths of buttons

				if( btnRect.Bottom > RectInsideBorders.Bottom )
				{
					// The button doesn't fit in the current column. Specifically 1) set the
					// optBtn to null so we ignore it; 2) normalize the width to the maxWidth;
					// 3) reset the maxWidth; 4) start a new column at the current item and
					// decrement the counter so the item is positioned again.
					//
					optBtn = null;

					btnRect.Width = maxWidth;

					maxWidth = 0;

					curChildIndex = i;
					// The overflowing item is not added; the index steps back so it is laid out
					// again as the top of a new column.
					i--;
				}
				else
				{
					btnRect.Height += this.OptionSetEditor.VerticalItemSpacing; // apply vertical spacing.
					
					// this may be a tight fit; adjust width if necessary
					int offsetRight = btnRect.Right - RectInsideBorders.Right;

					if( offsetRight > 0 )
					{
						// A button that runs past the right edge is narrowed to end 2 pixels
						// inside it.
						btnRect.Width -= offsetRight + 2; 
					}
					
					optBtn.Rect = btnRect;
					if( optBtn.Rect.Left > RectInsideBorders.Right )
					{
						// skip it, it won't fit
						optBtn = null;
						// Once a column starts past the right edge, no later items are laid out.
						break;
					}
					else
						this.ChildElements.Add( optBtn );
				}
			}

			if( g != null )
				g.Dispose();
		}
		#endregion Position Child Elements

		#region GetContentAlignmentFromAppearance
		private ContentAlignment GetContentAlignmentFromAppearance( AppearanceData appearance )
		{
			// Any horizontal alignment that is not Center or Right is treated as left, and any
			// vertical one that is not Top or Bottom as middle.
			switch ( appearance.ImageHAlign )
			{
				case HAlign.Center: 
					if ( appearance.ImageVAlign == VAlign.Top )
						return ContentAlignment.TopCenter;
					else if ( appearance.ImageVAlign == VAlign.Bottom )
						return ContentAlignment.BottomCenter;
					else
						return ContentAlignment.MiddleCenter;
				case HAlign.Right: 
					if ( appearance.ImageVAlign == VAlign.Top )
						return ContentAlignment.TopRight;
					else if ( appearance.ImageVAlign == VAlign.Bottom )
						return ContentAlignment.BottomRight;
					else
						return ContentAlignment.MiddleRight;
				default: 
					if ( appearance.ImageVAlign == VAlign.Top )
						return ContentAlignment.TopLeft;
					else if ( appearance.ImageVAlign == VAlign.Bottom )
						return ContentAlignment.BottomLeft;
					else
						return ContentAlignment.MiddleLeft;
			}
		
		}
		#endregion GetContentAlignmentFromAppearance

		#region OptionSet Stuff
		private OptionSetOptionButtonUIElement GetOptionSetOption( UIElementsCollection collection, 
			string text, 
			Image image,
			bool check, int valueListIndex )
		{
			OptionSetOptionButtonUIElement result = null;

			// find option
			if ( null != collection )
			{
				for ( int i = 0; i < collection.Count; i++ )
				{
					if ( collection[i] != null )
					{
						result = (OptionSetOptionButtonUIElement) collection[i];

						if ( null != result && valueListIndex == result.ValueListIndex )
						{
							// Clearing the slot stops the same button from being taken twice in
							// one layout pass.
							collection[i] = null;

							result.Text = text;
							result.Image = image;
							if (check)
								result.CheckState = CheckState.Checked;
							else
								result.CheckState = CheckState.Unchecked;

							return result;
						}
					}
				}
			}

			result = new OptionSetOptionButtonUIElement( this, valueListIndex );
			result.Text = text;
			result.Image = image;
			
			if (check)
				result.CheckState = CheckState.Checked;
			else
				result.CheckState = CheckState.Unchecked;

			return result;
		}

		private OptionSetOptionButtonUIElement GetOptionSetButtonFromIndex( int i )
		{
			return this.ChildElements[i] as OptionSetOptionButtonUIElement;
		}

		#endregion OptionSet Stuff
	}
}
