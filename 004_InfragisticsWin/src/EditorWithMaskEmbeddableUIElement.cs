/*
 * Hosts a masked text editor inside another element. It lays out a masked-text child, an optional
 * spin button and an optional appearance image. It keeps a MaskedEditData object in step with the
 * owner's mask, data type and format settings. OnBeforeDraw, the MaskInfo getter and
 * PositionChildElements each run RecreateMaskedEditElementInternal, which either builds fresh mask
 * data, carrying over a value being edited, or resets the existing data in place. Border style,
 * themed drawing and hot-tracked activation depend on the display style the owner reports for the
 * owner context. Mouse-down and double-click events go up to the nearest ancestor of the editor's
 * embeddable element type, flagged with whether the pointer was over a button.
 */
namespace Infragistics.Win
{
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Drawing.Imaging;
	using Infragistics.Win.UltraWinMaskedEdit;

	/// <summary>
	/// Class representing an editor with mask embeddable ui element object.
	/// </summary>
	public partial class EditorWithMaskEmbeddableUIElement : Infragistics.Win.EmbeddableUIElementBase
	{
		#region Private Variables: EditorWithMaskEmbeddableUIElement
       
		// Mask data used by this element.
		private MaskedEditData maskInfo = null;

		// "Child" MaskedEditUIElement
		private MaskedEditUIElement maskedEditUIElement = null;

		// "Child" SpinButton element for the spin buttons.
        private MaskedEditSpinButtonUIElement spinButtonUIElement = null;

		/// <summary>
		/// True only while PositionChildElements runs. The mask rebuild path checks it so it does
		/// not dirty the child elements in the middle of laying them out.
		/// </summary>
		private bool isPositioningChildElements = false;

        #endregion Private Variables: EditorWithMaskEmbeddableUIElement

		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parentElement">The parent element.</param>
		/// <param name="owner">The owner of the editor.</param>
		/// <param name="editor">The editor.</param>
		/// <param name="ownerContext">The owner context.</param>
		/// <param name="includeEditElements">True to include the edit elements.</param>
		/// <param name="reserveSpaceForEditElements">True to reserve space for the edit elements.</param>
		/// <param name="drawOuterBorders">True to draw the outer borders.</param>
		/// <param name="isToolTip">True if the element is used in a tool tip.</param>
		public EditorWithMaskEmbeddableUIElement( UIElement parentElement,
			EmbeddableEditorOwnerBase owner,
			EmbeddableEditorBase editor,
			object ownerContext,
			bool includeEditElements,
			bool reserveSpaceForEditElements,
			bool drawOuterBorders,
			bool isToolTip )
			: base( parentElement, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip )
		{
		}

		#endregion Constructor
       
		#region SetMaskedEditUIElementParent
		/// <summary>
		/// Replaces the base element's parent reference directly. Nothing else, such as the child
		/// elements, is touched.
		/// </summary>
		internal void SetMaskedEditElementParent( UIElement parent )
		{
			this.parentElement = parent;
		}

		#endregion

		#region MaskedEdit

		/// <summary>
		/// Returns the EditorWithMask instance associated with
		/// this element.
		/// </summary>
		internal EditorWithMask MaskedEdit
		{
			get
			{
				// The editor given to the constructor must be an EditorWithMask. Any other editor
				// makes this cast throw, here and in every member that reads MaskedEdit.
				return (EditorWithMask)this.Editor;
			}
		}

		#endregion MaskedEdit

		#region EditInfo

		internal EditInfo EditInfo
		{
			get
			{
                // Edit state lives on the editor, so it is handed out only to the element the
                // editor is currently editing. Every other element gets null, which callers such
                // as OnAfterDraw check for.
                if( this == this.MaskedEdit.MaskedEditElementBeingEdited )
                    return this.MaskedEdit.EditInfo;
                else
                    return null;
			}
		}

		#endregion EditInfo

		#region MaskInfo

		internal MaskedEditData MaskInfo 
		{
			get 
			{
                // Lazy creation: a null field triggers OnBeforeDraw, which runs the mask rebuild
                // and assigns maskInfo. The first read of this property can therefore build the
                // mask data.
                if (this.maskInfo != null)
                    return this.maskInfo;

                if (this.maskInfo == null)
                    this.OnBeforeDraw();
            
				return this.maskInfo;
			}
		}

		#endregion MaskInfo

		#region DisplayStyle

		internal EmbeddableElementDisplayStyle DisplayStyle
		{
			get 
			{
				EmbeddableEditorOwnerBase editorOwner = this.Owner;			
				object ownerContext = this.OwnerContext;

				// Without an owner there is no context to ask, so the Standard style is assumed.
				if (editorOwner != null)
				{
					return editorOwner.GetDisplayStyle(ownerContext);
				}
			
				return EmbeddableElementDisplayStyle.Standard;
			}
		}

		#endregion DisplayStyle

		#region DrawAsActive

		internal bool DrawAsActive
		{
			get 
			{
                // See if this editor currently has the focus.                
                //
                EmbeddableEditorBase editor = this.Editor;

                // Only the Office2000 and OfficeXP styles have an active look. Standard and any
                // other style return false below.
                if ( editor == null )
                    return false;

                EmbeddableElementDisplayStyle displayStyle = this.DisplayStyle;

                if (EmbeddableElementDisplayStyle.Office2000 == displayStyle ||
                    EmbeddableElementDisplayStyle.OfficeXP   == displayStyle )
                {
                    bool drawActive = false;

                    // An explicit True or False from the owner wins. Any other value falls through
                    // to hot tracking, and with hot tracking off the result stays false.
                    DefaultableBoolean drawAsActive = this.Owner.DrawAsActive(this.OwnerContext);

                    if (DefaultableBoolean.True == drawAsActive)
                        drawActive = true;
                    else if (DefaultableBoolean.False == drawAsActive)
                        drawActive = false;
                    else if (this.Owner.IsHotTrackingEnabled(this.OwnerContext))  // The default is the mouse has to hover over it
                    {
                        // Use the MousePosition and convert it into the client coords of the control.
                        //
                        Point p = System.Windows.Forms.Control.MousePosition;

                        Control control = this.Owner.GetControl(this.OwnerContext);

                        if (control != null)
                        {
                            // Example: the mouse at screen (500, 300) over a control whose client
                            // origin is at screen (400, 250) becomes client point (100, 50). That
                            // point is then tested against the clip rectangle.
                            p = control.PointToClient(p);

                            // Tests the clip rectangle of the enclosing element of the editor's
                            // embeddable type when one exists, otherwise this element's own.
                            // Hovering anywhere over the outer element therefore counts as active.
                            UIElement elem = this.GetAncestor(editor.GetEmbeddableElementType());
                            if (elem == null)
                                elem = this;

                            if (elem.ClipRect.Contains(p))
                                drawActive = true;
                        }
                    }

                    return drawActive;
                }

                return false;                
			}
		}

		#endregion DrawAsActive

		#region GetImageHAlignAndVAlign

		internal void GetImageHAlignAndVAlign( out HAlign hAlign, out VAlign vAlign )
		{
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign;

			this.InitAppearance( ref appData, ref flags );

			// Default alignments resolve to Left and Middle, so callers always get a concrete
			// alignment.
			if ( appData.ImageHAlign == HAlign.Default )
				hAlign = HAlign.Left;
			else
				hAlign = appData.ImageHAlign;

			if ( appData.ImageVAlign == VAlign.Default )
				vAlign = VAlign.Middle;
			else
				vAlign = appData.ImageVAlign;
		}

		#endregion GetImageHAlignAndVAlign

		#region GetAppearanceImage

		internal Image GetAppearanceImage()
		{
			AppearanceData appData = new AppearanceData();
			AppearancePropFlags flags = AppearancePropFlags.Image;

			this.InitAppearance( ref appData, ref flags );

			// An Image value is returned directly. Any other set value is resolved through
			// AppearanceData.GetImage against the owner's image list. With no owner there is no
			// list, and null is returned.
			if ( appData.HasPropertyBeenSet( AppearancePropFlags.Image ) )
			{
				if ( appData.Image is Image )
					return appData.Image as Image;
				else
				{
					if (this.Owner == null)
						return null;
					ImageList imageList = this.Owner.GetImageList( this.OwnerContext );
					return appData.GetImage( imageList );
				}
			}

			return null;
		}   

		#endregion GetAppearanceImage

		#region GetContext

		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			// Answers for a null type, for EditorWithMask itself, or for any base class of it; for
			// example, a request for object returns the editor. Other types, or a null editor,
			// fall through to the base lookup.
			if (type == null || type == typeof(EditorWithMask) || typeof(EditorWithMask).IsSubclassOf(type))
			{
				if ( this.MaskedEdit != null )
					return this.MaskedEdit;
			}

			return base.GetContext (type, checkParentElementContexts);
		}

		#endregion GetContext

		#region InitAppearance 

		protected override void InitAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			EmbeddableElementDisplayStyle displayStyle = this.DisplayStyle;

            // The editor fills the appearance first. For OfficeXP the border color is then forced
            // to the system highlight color, and its bit is cleared from requestedProps so the
            // flags handed back no longer ask for a border color.
            this.MaskedEdit.GetAppearanceData( ref appData, ref requestedProps, this );				

			if ( EmbeddableElementDisplayStyle.OfficeXP == displayStyle )
			{
				appData.BorderColor = SystemColors.Highlight; 
				requestedProps &= ~AppearancePropFlags.BorderColor;
			}			
		}

		#endregion InitAppearance

		#region PositionChildElements
		protected override void PositionChildElements()
		{
			// The flag is cleared in finally. An exception from any step, including the mask
			// rebuild, therefore cannot leave later rebuilds believing layout is still in
			// progress.
			this.isPositioningChildElements = true;
			try
			{
                // force a callback for this because it's necessary to position the child elements
                //
                this.OnBeforeDraw();

                // Create the MaskedEditUIElement's rect child element.
                //
                if( this.maskedEditUIElement == null )
                    this.maskedEditUIElement = new MaskedEditUIElement( this );
            
				Rectangle rect = this.Rect;

				EditorWithMask  editor = this.MaskedEdit;
				object ownerContext = this.OwnerContext;
				EmbeddableEditorOwnerBase owner = this.Owner;
            
				EmbeddableElementDisplayStyle displayStyle = this.DisplayStyle;			

				// Insets the text area by display style: Standard uses the border-aware inner
				// rectangle, Office2000 shrinks each side by 2 and OfficeXP by 1. For example, a
				// 100x20 rect at (0,0) becomes (2,2,96,16) under Office2000.
				if ( EmbeddableElementDisplayStyle.Standard == displayStyle )
					rect = this.RectInsideBorders;
				else if ( EmbeddableElementDisplayStyle.Office2000 == displayStyle )					
					rect.Inflate( -2, -2 );
				else if ( EmbeddableElementDisplayStyle.OfficeXP == displayStyle )
					rect.Inflate( -1, -1 );
            
				// Children are rebuilt on every layout. The masked edit and spin button elements
				// are kept in fields and reused, while the image element is created anew each
				// time.
				this.ChildElements.Clear();

				this.maskedEditUIElement.Rect = rect;
				this.ChildElements.Add(this.maskedEditUIElement);

                // Should we show/create the spin button element.
                //
                if ( ( this.IncludeEditElements || ReserveSpaceForEditElements ) && 
                     ( SpinButtonDisplayStyle.OnLeft == this.MaskedEdit.SpinButtonDisplayStyle ||
                       SpinButtonDisplayStyle.OnRight == this.MaskedEdit.SpinButtonDisplayStyle ) )
                {
                    // With only ReserveSpaceForEditElements set, the space is still carved out
                    // below, but no spin button is created or added, leaving an empty strip.
                    if ( this.spinButtonUIElement == null && this.IncludeEditElements )
                    {
                        this.spinButtonUIElement = new MaskedEditSpinButtonUIElement( this );
                    }

                    // for now use the vertical scroll bar width
                    Rectangle spinButtonRect = rect;
                    // Continuing the example with a 17-pixel scroll bar width: OnRight places the
                    // button at X = 98 - 17 = 81 and narrows the text to 79. OnLeft keeps the
                    // button at X = 2 and moves the text to X = 19 with width 79.
                    spinButtonRect.Width = SystemInformation.VerticalScrollBarWidth;

                    if (SpinButtonDisplayStyle.OnRight == this.MaskedEdit.SpinButtonDisplayStyle)
                    {
                        spinButtonRect.X = rect.Right - spinButtonRect.Width;
                        rect.Width -= spinButtonRect.Width;
                    }
                    else
                    {
                        rect.Width -= spinButtonRect.Width;
                        rect.X += spinButtonRect.Width;
                    }

                    // position the masked edit
                    this.maskedEditUIElement.Rect = rect;

                    if (this.spinButtonUIElement != null && this.IncludeEditElements)
                    {
                        this.spinButtonUIElement.Rect = spinButtonRect;
                        this.ChildElements.Add(this.spinButtonUIElement);
                    }
                }
                else
                {
                    // A spin button kept from an earlier layout is not re-added here, and its rect
                    // is emptied.
                    if (this.spinButtonUIElement != null)
                        this.spinButtonUIElement.Rect = Rectangle.Empty;
                }

                // With no image, layout ends here; the finally block still clears the positioning
                // flag.
                Image imageOrIcon = this.GetAppearanceImage();

                if (imageOrIcon == null)
                    return;

                HAlign hImageAlign;
                VAlign vImageAlign;
				
                // init/get the appropriate alignment as well as the image
                //                                
                this.GetImageHAlignAndVAlign(out hImageAlign, out vImageAlign);            
				
                // if its aligned at the center the image will be drawn in edit mode so don't
                // try to either                
                EmbeddableUIElementBase be = this.GetAncestor(this.Editor.GetEmbeddableElementType()) as EmbeddableUIElementBase;
                // Skips only when all three hold: the image is centered, the editor is in edit
                // mode, and the enclosing element is the one being edited. A centered image
                // outside edit mode still gets an element.
                if (hImageAlign == HAlign.Center && this.Editor.IsInEditMode && this.Editor.ElementBeingEdited == be)
                    return;

                // create the image element
                //
                ImageUIElement imgElem = new ImageUIElement(this, imageOrIcon);

                // initialize the rectangle using the ideal size of the image
                //
                Size idealImageRectSize = Size.Empty; this.CalcIdealSizeofImage(imageOrIcon, out idealImageRectSize);                
                // The image starts at the top-left of the text element's inner rectangle at its
                // ideal size. The two Adjust calls then move it within that rectangle by the
                // resolved alignments.
                Rectangle ImageRect = new Rectangle(this.maskedEditUIElement.RectInsideBorders.Left, 
                    this.maskedEditUIElement.RectInsideBorders.Top, idealImageRectSize.Width, idealImageRectSize.Height );

                // adjust the image rectangle based on the desired hAlign and vAlign options
                //
                DrawUtility.AdjustHAlign(hImageAlign, ref ImageRect, this.maskedEditUIElement.RectInsideBorders);
                DrawUtility.AdjustVAlign(vImageAlign, ref ImageRect, this.maskedEditUIElement.RectInsideBorders);

                // if the image is left or right aligned within the cell, and it is so big
                // that it overlaps the text area, we must move the masked edit's rect so that
                // the text does not overlap the image
                //
                if (hImageAlign == HAlign.Left)
                {
                    // Example: an inner rect starting at X = 19 with a 16-pixel image puts the
                    // image at X = 20 after the 1-pixel offset, so its Right is 36. The text then
                    // starts at 37 and loses 16 + 3 = 19 pixels, going from 79 to 60 wide.
                    ImageRect.Offset(1, 0);
                    this.maskedEditUIElement.Rect = new Rectangle
                        (ImageRect.Right + 1, this.maskedEditUIElement.Rect.Top,
                        this.maskedEditUIElement.Rect.Width - (ImageRect.Width + 3),
                        this.maskedEditUIElement.Rect.Height);
                }
                else if (hImageAlign == HAlign.Right)
                {
                    // Right alignment keeps the text's left edge and only narrows it by the image
                    // width plus 3. The image is nudged 1 pixel left of its aligned spot.
                    ImageRect.Offset(-1, 0);
                    this.maskedEditUIElement.Rect = new Rectangle
                        (this.maskedEditUIElement.Rect.Left, this.maskedEditUIElement.Rect.Top,
                        this.maskedEditUIElement.Rect.Width - (ImageRect.Width + 3),
                        this.maskedEditUIElement.Rect.Height);
                }

                // create the array of colormaps for replacing transparent colors
                //
                Color colTransparent = this.Owner.GetImageTransparentColor(this.OwnerContext);
                ColorMap[] colorMaps;

                // A color map is attached only when the owner names a real color. Pixels of that
                // color are then mapped to transparent; Color.Transparent itself means no mapping.
                if (colTransparent != Color.Transparent)	
                {
                    colorMaps = new ColorMap[1];
                    colorMaps[0] = new ColorMap();
                    colorMaps[0].NewColor = Color.Transparent;
                    colorMaps[0].OldColor = colTransparent ;
                    imgElem.ColorMaps = colorMaps;
                }

                // set the image's rect and add it to the ChildElements collection
                //
                imgElem.Rect = ImageRect;			
                this.ChildElements.Add(imgElem);
			}
			finally
			{
				isPositioningChildElements = false;
			}
		}
     
		#endregion PositionChildElements

		#region IsDataFullyVisible
		public override bool IsDataFullyVisible 
		{
			get 
			{
				// Fully visible means the measured text fits the inner rect of the
				// MaskedEditUIElement descendant in both width and height. With no such descendant
				// or no control, the answer is false.
				MaskedEditUIElement textElement = this.GetDescendant(typeof(MaskedEditUIElement)) as MaskedEditUIElement;
				if (textElement == null)
					return false;

				Control control = this.Owner.GetControl( this.OwnerContext);

				if (control == null)
					return false;

				AppearanceData appData = new AppearanceData();
				AppearancePropFlags flags = AppearancePropFlags.FontData;

				this.InitAppearance(ref appData, ref flags);

				string text = string.Empty;
				
				// Text stays empty when there is no enclosing element of the editor's type.
				// Otherwise the editor's live value is measured while that element is being
				// edited, and the owner's stored value is measured at other times.
				EmbeddableUIElementBase mergedCellElement = (EmbeddableUIElementBase)this.GetAncestor(this.Editor.GetEmbeddableElementType() );

				if ( mergedCellElement != null )
				{
					if ( this.Editor.ElementBeingEdited == mergedCellElement )
						text = this.Editor.DataValueToText( this.Editor.Value, this.Owner, this.OwnerContext );
					else
						text = this.Editor.DataValueToText( this.Owner.GetValue( this.OwnerContext ), this.Owner, this.OwnerContext );
				}
				

				// The appearance font, if one can be created, is measured and then disposed.
				// Otherwise the control's own font is measured and left undisposed, since the
				// control holds it.
				Graphics graphics = control.CreateGraphics();
				Font font = appData.CreateFont(control.Font);
				Size stringSize = Size.Empty;

				if (font != null)
					stringSize = graphics.MeasureString(text, font).ToSize();
				else
					stringSize = graphics.MeasureString(text, control.Font).ToSize();

				Size padding;
				// When the owner reports padding, it is subtracted from the measured size before
				// comparing. For example, a 120x18 string with padding 4x2 is compared as 116x16.
				if (this.Owner.GetPadding( this.OwnerContext, out  padding))
				{
					stringSize.Width -= padding.Width;
					stringSize.Height -= padding.Height;
				}
                
                if (font != null)
                    font.Dispose();
                
				graphics.Dispose();

				if (stringSize.Width > textElement.RectInsideBorders.Width)
					return false;

				if (stringSize.Height > textElement.RectInsideBorders.Height)
					return false;

				return true;
			}
		}
		#endregion IsDataFullyVisible

        #region RecreateMaskedEditElement

        /// <summary>
        /// Returns true when the existing mask data still matches the owner's settings and can be
        /// reset in place. Returns false when it must be rebuilt: no mask data yet, a different
        /// data type, a different format provider, or a different input mask, with a null mask
        /// treated as an empty one.
        /// </summary>
        internal bool RecreateMaskedEditElement()
        {
            if (this.maskInfo == null)
                return false;

            MaskMode editMode, displayMode, promptMode;

            string inputMask = null;
            Type dataType = null;
            
            dataType = this.Owner.GetDataType( this.OwnerContext);
            if ( dataType != this.MaskInfo.DataType )
                return false;                
			
            this.Owner.GetMaskInfo(this.OwnerContext, out inputMask, out editMode, out displayMode, out promptMode);
			
            string formatString = null;
            IFormatProvider formatProvider = null;
            this.Owner.GetFormatInfo( this.OwnerContext, out formatString, out formatProvider );
            // Providers are compared by reference, so an equal but distinct provider object still
            // forces a rebuild.
            if (formatProvider != this.MaskInfo.FormatProvider)
                return false;
            
            if ( string.Compare(inputMask == null ? "" : inputMask, this.MaskInfo.InputMask == null ? "" : this.MaskInfo.InputMask) != 0 )
                return false;

            return true;
        }
        #endregion RecreateMaskedEditElement

        #region _ResetMaskedEditElement
        internal void RecreateMaskedEditElementInternal()
        {
            // A false result builds a brand-new MaskedEditData. A true result validates the
            // owner's settings and then resets the existing data.
            if (!this.RecreateMaskedEditElement())
            {
                if (!this.isPositioningChildElements)
                    this.DirtyChildElements(false);

                object textInTheElement = null;

                try
                {
                    MaskedEditData oldMaskInfo = this.maskInfo;

                    // A value is carried over only when the old mask data is in the middle of an
                    // edit. The typed value is tried first; if reading it throws, the text in
                    // MaskMode.IncludeBoth form is used instead, and an empty string counts as no
                    // value.
                    if ( oldMaskInfo != null && oldMaskInfo.IsBeingEdited )
                    {
                        try
                        {
                            textInTheElement = this.MaskedEdit.Value;
                        }
                        catch (Exception)
                        {
                            textInTheElement = this.MaskedEdit.GetText( MaskMode.IncludeBoth );
                            if ( textInTheElement != null && textInTheElement is string && ((string)textInTheElement).Length <= 0 )
                                textInTheElement = null;
                        }
                    }
                }
                catch (Exception)
                {
                }

                // The new data replaces the old one regardless; any failure while capturing the
                // old value above has only left textInTheElement null.
                this.maskInfo = new MaskedEditData( this.MaskedEdit, this.Owner, this.OwnerContext );

                try
                {
                    // Restores the captured value through EditInfo, which is null unless this
                    // element is the one being edited. Any exception here, including one from a
                    // null EditInfo, is discarded so the rebuild still completes.
                    if ( textInTheElement != null )
                        this.EditInfo.Value = textInTheElement;
                }
                catch (Exception)
                {
                }
            }
            else
            {
                // Make sure tha the current data Type is supported by the mask.
                // Throw if the data Type isn't supported.
                //
                Type dataType = this.Owner.GetDataType( this.OwnerContext );

                // From here the owner's settings are validated before the reset: a missing or
                // unsupported data type throws, and so does any mask mode that is not a defined
                // MaskMode value.
                if ( null == dataType )
                    throw new Exception( Shared.SR.GetString("LE_Exception_56") );

                if ( ! EditorWithMask.SupportsDataType( dataType ) )
                    throw new Exception( Shared.SR.GetString("LE_Exception_57") );
				
                MaskMode editMode, displayMode, promptMode;
				
                string mask = null;

                this.Owner.GetMaskInfo(this.OwnerContext, out mask, out editMode, out displayMode, out promptMode);

                // Make sure the mask modes are defined enumeration values.
                //
                if (!Enum.IsDefined(typeof(MaskMode), editMode))
                    throw new System.ComponentModel.InvalidEnumArgumentException(Shared.SR.GetString("LE_ArgumentException_58"), (int)editMode, typeof(MaskMode));
                if (!Enum.IsDefined(typeof(MaskMode), promptMode))
                    throw new System.ComponentModel.InvalidEnumArgumentException(Shared.SR.GetString("LE_ArgumentException_59"), (int)promptMode, typeof(MaskMode));
                if (!Enum.IsDefined(typeof(MaskMode), displayMode))
                    throw new System.ComponentModel.InvalidEnumArgumentException(Shared.SR.GetString("LE_ArgumentException_60"), (int)displayMode, typeof(MaskMode));

                // get/init the format info for the numbers and dates first before we create the mask info so
                // we can set it on the maskInfo
                //
                string formatString = null;
                IFormatProvider formatProvider = null;
				
                // Format info is fetched before the reset so that the format string reaches
                // ResetMaskedEditData. The provider itself is not passed on here.
                this.Owner.GetFormatInfo( this.OwnerContext, out formatString, out formatProvider );
				
                // create the instance of the masked edit data object
                //
                if ( this.maskInfo == null )
                {
                    this.maskInfo = new MaskedEditData( this.MaskedEdit, this.Owner, this.OwnerContext );
                    this.maskInfo.ResetMaskedEditData(
                        this.Owner, this.OwnerContext,
                        displayMode, promptMode, editMode,
                        dataType, formatString );
                }
                else
                {
                    // A display mode change dirties the children so they are laid out again,
                    // unless layout is already running.
                    if ( displayMode != this.maskInfo.DisplayMode && ( !this.isPositioningChildElements ) )
                        this.DirtyChildElements( false );

                    this.maskInfo.ResetMaskedEditData(
                        this.Owner, this.OwnerContext,
                        displayMode, promptMode, editMode,
                        dataType, formatString );
                }
            }

            // When the masked edit data object has terminated the autocompletion,
            // recalc things so that the element resizes itself properly.
            //
            if ( this.maskInfo != null && !this.maskInfo.IsBeingEdited && !this.maskInfo.DesignMode &&
                 this.maskInfo.ValidateTextAndCalcAutoCompleteResult() && !this.isPositioningChildElements )
                this.DirtyChildElements( false );
        }

        #endregion

		#region OnBeforeDraw

		/// <summary>
		/// Called before the control has been drawn.
		/// </summary>
		protected override void OnBeforeDraw() 
		{ 
			// Every draw pass first brings the mask data in line with the owner's current
			// settings.
			this.RecreateMaskedEditElementInternal();
		}

		#endregion OnBeforeDraw

		#region OnAfterDraw

		protected override void OnAfterDraw(ref UIElementDrawParams defaultDrawParams)
		{
			// Draw completion is reported only to the edit state of the element being edited.
			if (this.EditInfo != null)
				this.EditInfo.OnDrawCompleted(ref defaultDrawParams);
		}
		#endregion //OnAfterDraw

		#region OnDoubleClick
		/// <summary>
		/// Notification that a mouse double click occurred within the element.
		/// </summary>
		/// <param name="adjustableArea">True if the mouse event occurred within an adjustable area.</param>
		protected internal override void OnDoubleClick( bool adjustableArea )
		{						
			// No event args are given, so the current mouse position is read and converted to
			// client coordinates. A hit on any element with a spin button or button ancestor marks
			// the double click as over buttons. Reading MaskInfo here can also build the mask
			// data.
			bool occurredOverButtons = false;
			if (this.MaskInfo != null && this.MaskInfo.Owner != null)
			{
				Control control = this.MaskInfo.Owner.GetControl(this.MaskInfo.OwnerContext);
				if (control != null)
				{
					Point p = control.PointToClient(Control.MousePosition);
					UIElement elem = this.ElementFromPoint(p);
					SpinButtonUIElement spinButtonElem = elem != null ? (SpinButtonUIElement)elem.GetAncestor(typeof(SpinButtonUIElement)) : null;
					ButtonUIElementBase buttonElem = elem != null ? (ButtonUIElementBase)elem.GetAncestor(typeof(ButtonUIElementBase)) : null;

					if (spinButtonElem != null || buttonElem != null)
						occurredOverButtons = true;
				}
			}

            // The event is raised only when an enclosing element of the editor's type exists. It
            // is raised with this element as the source, unlike OnMouseDown, which passes the
            // ancestor.
            EmbeddableUIElementBase parent = (EmbeddableUIElementBase)this.GetAncestor(this.Editor.GetEmbeddableElementType());			
			if (parent != null)
				this.RaiseDoubleClickEvent(this, occurredOverButtons);
		}
		#endregion OnDoubleClick

		#region OnMouseDown

		/// <summary>
		/// Returns true if MouseDown processing should be discontinued, otherwise false.
		/// </summary>
		/// <param name="e">Arguments</param>
		/// <param name="adjustableArea">true if the point is within an adjustable area</param>
		/// <param name="captureMouseForElement">By setting this reference, a UIElement can capture the mouse.</param>
		protected internal override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			// Find out whether the mouse intersects the spin button or any other button.
			bool occurredOverButtons = false;

			// The event args already carry client coordinates, so they are hit-tested directly
			// without the conversion OnDoubleClick needs.
			Point mousePoint = new Point(e.X, e.Y);
			UIElement elem = this.ElementFromPoint(mousePoint);

			SpinButtonUIElement	spinButtonElem	= elem != null ? (SpinButtonUIElement)elem.GetAncestor( typeof(SpinButtonUIElement) ) : null;
			ButtonUIElementBase	buttonElem		= elem != null ? (ButtonUIElementBase)elem.GetAncestor( typeof(ButtonUIElementBase) ) : null;

			if ( spinButtonElem != null || buttonElem != null )
				occurredOverButtons = true;

			EmbeddableUIElementBase parent	= (EmbeddableUIElementBase) this.GetAncestor( this.Editor.GetEmbeddableElementType() );
			if (  parent != null )
			{
				// A true result from the parent ends mouse-down processing. captureMouseForElement
				// is never set by this element.
				if ( parent.RaiseMouseDownEvent( parent, e, occurredOverButtons ) )
				
					// Return true if we processed the mouse down event.
					return true;
			}

			// Otherwise return false.
			//
			return false;
		}

		#endregion OnMouseDown

		#region OnMouseEnter

		protected internal override void OnMouseEnter( )
		{
			base.OnMouseEnter();

			// Dirtying the children on enter and leave re-runs layout and drawing. Under hot
			// tracking, the active look and border depend on whether the mouse is over the
			// element.
			this.DirtyChildElements();	
		}

		#endregion OnMouseEnter
	
		#region OnMouseLeave

		protected internal override void OnMouseLeave( )
		{
			base.OnMouseLeave();
			
			this.DirtyChildElements();				
		}

		#endregion OnMouseLeave
      
		#region DrawTheme

		protected override bool DrawTheme( ref UIElementDrawParams drawParams )
		{
			
			// Themed drawing happens only when every check passes: the control supports themes,
			// this element is the enclosing element of the editor's type, outer borders are
			// wanted, and the style is Standard. Otherwise false is returned.
			UltraControlBase control = this.Control as UltraControlBase;

			if (control == null || !control.SupportThemes)
				return false;

			if (this.HighestLevelEmbeddableElement != this)
				return false;

			if (!this.DrawOuterBorders)
				return false;

			if (this.DisplayStyle != EmbeddableElementDisplayStyle.Standard)
				return false;
            
			ThemedEdit.EditState themedEditState = ThemedEdit.EditState.Normal;
            
			// Disabled is checked last, so a control that is both read-only and disabled draws as
			// disabled.
			if (this.Owner.IsReadOnly(this.OwnerContext))
				themedEditState = ThemedEdit.EditState.ReadOnly;

			if (!this.Owner.IsEnabled(this.OwnerContext))
				themedEditState = ThemedEdit.EditState.Disabled;

			return XPThemes.Edit.DrawEditArea(themedEditState, ref drawParams, this.Rect, drawParams.InvalidRect);
		} 
		#endregion DrawTheme

		#region BorderStyle
		public override UIElementBorderStyle BorderStyle
		{
			get
			{
				EmbeddableEditorBase editor = this.Editor;

				if (editor == null)
					return UIElementBorderStyle.None;

				// Only an element whose exact runtime type is the editor's embeddable element type
				// draws a border. Derived or other element types get None.
				if (this.GetType() != editor.GetEmbeddableElementType())
					return UIElementBorderStyle.None;

                EmbeddableElementDisplayStyle displayStyle = this.DisplayStyle;

				UIElementBorderStyle borderStyle = UIElementBorderStyle.None;

				if (displayStyle == EmbeddableElementDisplayStyle.Standard)
				{
					// Under Standard the owner decides, and a false return from the owner means no
					// border.
					bool success = this.Owner.GetBorderStyle(this.OwnerContext, out borderStyle);

                        if (!success)
                        borderStyle = UIElementBorderStyle.None;
				}
				else if (EmbeddableElementDisplayStyle.Office2000 == displayStyle ||
					EmbeddableElementDisplayStyle.OfficeXP == displayStyle )
				{
					// Office styles show a border only while active: RaisedSoft for Office2000 and
					// Raised for OfficeXP. When inactive, the result stays None.
					if (this.DrawAsActive)
                        borderStyle = EmbeddableElementDisplayStyle.Office2000 == displayStyle ? UIElementBorderStyle.RaisedSoft : UIElementBorderStyle.Raised;
				}
				return borderStyle;
			}
		}
		#endregion BorderStyle
      
		#region HighestLevelEmbeddableElement
		internal EmbeddableUIElementBase HighestLevelEmbeddableElement
		{
			get
			{
                EmbeddableUIElementBase retElement = null;

                // Null when no ancestor of the editor's embeddable element type exists. The
                // as-cast also yields null for an ancestor that is not an EmbeddableUIElementBase.
                retElement = this.GetAncestor(this.Editor.GetEmbeddableElementType()) as EmbeddableUIElementBase;
            
				return retElement;
			}
		}
		#endregion HighestLevelEmbeddableElement
	}
}
