/*
 * Draws a label tool and handles its mouse input as a UI element, laying out an optional caption
 * and image inside its bounds. The tool is stored as the element's primary context, and the Tool
 * and ToolbarsManager properties read through it, so nearly every member relies on that context
 * being set. A mouse down records whether the left button was pressed. The click that follows
 * fires the tool's click only when that flag is set, the manager isn't customizing and the tool is
 * enabled. Layout reads the owning toolbar's orientation and resolved caption placement to put the
 * caption and image at opposite ends. The adjustable area and resize info follow the same
 * orientation.
 */
using Infragistics.Shared;

using Infragistics.Win;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Element used to display a LabelTool.
	/// </summary>
	public class LabelToolUIElement : UIElement, IProvideToolElementResizeInfo
	{
		/// <summary>
		/// Set by OnMouseDown and read by OnClick. It is overwritten on each mouse down, so a
		/// right-button press suppresses the click that follows it.
		/// </summary>
		private bool mouseDown;

		internal LabelToolUIElement( UIElement parent, ToolBase labelTool ) : base( parent )
		{
			// The primary context is assigned only for tools owned by a toolbar; otherwise the
			// constructor returns first, and SetPrimaryTool can supply a tool later.
			if( false == labelTool.OwnerIsToolbar )
				return;

			this.PrimaryContext = labelTool;
		}

		protected override void OnDoubleClick( bool adjustableArea )
		{
			// Let the double click propagate to the toolbar if the tool is on a toolbar.
			//
			if ( null != this.Tool && this.Tool.OwnerIsToolbar )
				return;

			// Only an element without a tool, or one whose tool is not on a toolbar, reaches the
			// base handling.
			base.OnDoubleClick( adjustableArea );
		}

		#region InitAppearance

		protected override void InitAppearance(
			ref AppearanceData  appearance, ref AppearancePropFlags    requestedProps )
		{
			// Appearance comes entirely from the tool's resolution; PositionChildElements also
			// calls this to fetch the image and its alignments.
			this.Tool.ResolveAppearance( ref appearance, ref requestedProps, false, false );
		}
		#endregion //InitAppearance

		#region OnAfterDraw

		protected override void OnAfterDraw(
			ref UIElementDrawParams drawParams )
		{
			// While the tool is being customized, the manager draws its border on top of the
			// already drawn element.
			if ( this.ToolbarsManager.IsToolBeingCustomized( this.Tool ) )
				this.ToolbarsManager.DrawToolBorder( this, ref drawParams );

			// Draw the dragging indicator.
			//
			if ( this.ToolbarsManager.IsToolBeingDragged( ) &&
				this.ToolbarsManager.ToolBeingDragged != this.Tool &&
				null != this.ToolbarsManager.ToolDragPointInfo.VToolContainingInsertionPoint &&
				this.ToolbarsManager.ToolDragPointInfo.VToolContainingInsertionPoint.UIElement == this )
			{
				// Reached only when a different tool is being dragged and the insertion point's
				// element is this one. The handle is horizontal unless the toolbar is vertical,
				// and is drawn at the far end when the drag info asks for it.
				UltraToolbarsManager.DrawGripHandle( !this.Tool.OwningToolbar.IsVertical,
					this.ToolbarsManager.ToolDragPointInfo.DrawInsertionPointAtFarEnd,
					this, ref drawParams );
			}
		}

		#endregion //OnAfterDraw

		#region OnClick

		protected override void OnClick()
		{
			// The click is only processed when the left mouse button went down on this element.
			//
			if ( ! this.mouseDown )
				return;
			
			if ( this.ToolbarsManager.Customizing )
				return;
            
			if ( ! this.Tool.EnabledResolved )
				return;

			// The count is incremented just before the click is raised, and only for enabled tools
			// outside customize mode.
			this.Tool.IncrementClickCount( );

			this.Tool.OnToolClick( );
		}

		#endregion // OnClick
		
		#region OnMouseDown

		protected override bool OnMouseDown(MouseEventArgs e, 
			bool adjustableArea, 
			ref UIElement captureMouseForElement)
		{
			// The button value is a flags enum, so masking with Left still detects the left button
			// when another is held too: Left|Right gives true, Right alone gives false.
			this.mouseDown = 0 != ( (int)MouseButtons.Left & (int) e.Button );
			
			// Returns true only in customize mode and false otherwise.
			if ( this.ToolbarsManager.Customizing )
				return true;

			return false;			
		}

		#endregion // OnMouseDown

		#region PointInAdjustableArea

		public override bool PointInAdjustableArea( Point point )
		{
			// Vertical toolbars make the top and bottom edges adjustable. Every other case uses
			// the left and right edges, including a tool that is not on a toolbar.
			if ( this.Tool.OwnerIsToolbar && this.Tool.OwningToolbar.IsVertical )
				return UltraToolbarsManager.PointInAdjustableArea( ToolOptions.Top | ToolOptions.Bottom, this.Rect, point );
			else
				return UltraToolbarsManager.PointInAdjustableArea( ToolOptions.Left | ToolOptions.Right, this.Rect, point );
		}

		#endregion // PointInAdjustableArea
		
		#region PositionChildElements

		protected override void PositionChildElements()
		{			
			// An active tool lays out over its full rectangle, an inactive one only inside its
			// borders.
			Rectangle rect = this.Tool.DrawAsActive ? this.Rect : this.RectInsideBorders;

			Rectangle captionRect = Rectangle.Empty;
			Rectangle imageRect = Rectangle.Empty;

			// Take over the existing child elements so they can be reused.
			//
			UIElementsCollection oldElements = this.ChildElements;
			// Clearing the field lets the later ChildElements calls start from a new collection.
			// The old text and image elements are taken out of oldElements and reused rather than
			// rebuilt.
			this.childElementsCollection = null;

			TextUIElement captionElem = null;
			ImageUIElement imageElem = null;

			if (this.Tool.InstanceDisplaysText == true)
			{
				captionElem =
					(TextUIElement)ExtractExistingElement( oldElements, typeof(TextUIElement), true );

				if ( null == captionElem )
					captionElem = new TextUIElement( this, this.Tool.CaptionResolved );
				else
					captionElem.Text = this.Tool.CaptionResolved;

				// Strip the ampersand and underline the hotkey character.
				//
				captionElem.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
                
				// On vertical toolbars the caption text is drawn vertically.
				captionElem.Vertical = this.Tool.OwningToolbar.IsVertical;
			}

			if ( this.Tool.InstanceDisplaysImage )
			{
				AppearanceData appearance = new AppearanceData();
				// Only the image and its two alignments are requested from the appearance
				// resolution.
				AppearancePropFlags resolvedProps = AppearancePropFlags.Image | AppearancePropFlags.ImageVAlign | AppearancePropFlags.ImageHAlign;
				Image image = null;
			
				this.InitAppearance(ref appearance, ref resolvedProps);

				if ( appearance.Image != null )
					image = appearance.GetImage( this.Tool.ImageList );
					
				// If no image was set and the text isn't displayed, then use the default image of the tool.
				//
				if ( null == image && !this.Tool.InstanceDisplaysText )
					image = this.Tool.DefaultImage;

				if (null != image)
				{
					imageElem =
						(ImageUIElement)ExtractExistingElement( oldElements, typeof(ImageUIElement), true );

					if ( null == imageElem )
						imageElem = new ImageUIElement( this, image );
					else
						imageElem.Image = image;

					// Color maps are looked up from the appearance's image setting, not from the
					// resolved Image object.
					imageElem.ColorMaps = this.ToolbarsManager.GetColorMaps( appearance.Image, true );
				}
			}

			// Caption in vertically oriented or horizontal menu or toolbar.
			//
			if ( null != captionElem )
			{
				// The caption starts as the whole layout rect. If the placement is none of Above,
				// Below, Left or Right, it keeps that size and position.
				captionRect = rect;

				Size textSize = this.Tool.GetAppearanceTextSize( );

				if ( this.Tool.OwningToolbar.IsVertical )
				{
					if ( this.Tool.OwningToolbar.SettingsResolved.CaptionPlacementResolved == TextPlacement.Above ||
						this.Tool.OwningToolbar.SettingsResolved.CaptionPlacementResolved == TextPlacement.Below )
					{
						// Vertical captions are rotated, so the text height becomes the width and
						// the text width the height. The +1 rounds the centering up: rect width 24
						// and text height 13 give an offset of (1+24-13)/2 = 6.
						captionRect.X += ( 1 + rect.Width - textSize.Height ) / 2;
						captionRect.Width = textSize.Height;
						captionRect.Height = textSize.Width;

						// If there's no image, then place the caption dead center.
						//
						if ( null == imageElem )
							captionRect.Y += ( rect.Height - captionRect.Height ) / 2;
						else if ( this.Tool.OwningToolbar.SettingsResolved.CaptionPlacementResolved == TextPlacement.Below )
							captionRect.Y = rect.Bottom - captionRect.Height - ToolBase.OuterMargin;
						else
							captionRect.Y += ToolBase.OuterMargin;
					}
					else if ( this.Tool.OwningToolbar.SettingsResolved.CaptionPlacementResolved == TextPlacement.Left ||
						this.Tool.OwningToolbar.SettingsResolved.CaptionPlacementResolved == TextPlacement.Right )
					{
						// With Left placement the caption is pushed to the right edge and with
						// Right to the left edge, leaving the other side for the image.
						captionRect.Y += ( rect.Height - textSize.Width ) / 2;
						captionRect.Height = textSize.Width;
						captionRect.Width = textSize.Height;

						if ( null == imageElem )
							captionRect.X += ( 1 + rect.Width - textSize.Height ) / 2;
						else if ( this.Tool.OwningToolbar.SettingsResolved.CaptionPlacementResolved == TextPlacement.Left )
							captionRect.X = rect.Right - textSize.Height - ToolBase.OuterMargin;
						else
							captionRect.X += ToolBase.OuterMargin;
					}
				}
				else
				{
					if ( this.Tool.OwningToolbar.SettingsResolved.CaptionPlacementResolved == TextPlacement.Above ||
						this.Tool.OwningToolbar.SettingsResolved.CaptionPlacementResolved == TextPlacement.Below )
					{
						// Here the caption keeps its measured size: Below puts it at the right
						// edge and Above at the left, each inset by OuterMargin.
						captionRect.Y += ( 1 + rect.Height - textSize.Height ) / 2;
						captionRect.Height = textSize.Height;
						captionRect.Width = textSize.Width;

						if ( null == imageElem )
							captionRect.X += ( rect.Width - captionRect.Width ) / 2;
						else if ( this.Tool.OwningToolbar.SettingsResolved.CaptionPlacementResolved == TextPlacement.Below )
							captionRect.X = rect.Right - captionRect.Width - ToolBase.OuterMargin;
						else
							captionRect.X += ToolBase.OuterMargin;
					}
					else if ( this.Tool.OwningToolbar.SettingsResolved.CaptionPlacementResolved == TextPlacement.Left ||
						this.Tool.OwningToolbar.SettingsResolved.CaptionPlacementResolved == TextPlacement.Right )
					{
						// The caption is centered horizontally: Left puts it at the top and Right
						// at the bottom.
						captionRect.X += ( rect.Width - textSize.Width ) / 2;
						captionRect.Width = textSize.Width;
						captionRect.Height = textSize.Height;

						if ( null == imageElem )
							captionRect.Y += ( 1 + rect.Height - textSize.Height ) / 2;
						else if ( this.Tool.OwningToolbar.SettingsResolved.CaptionPlacementResolved == TextPlacement.Left )
							captionRect.Y += ToolBase.OuterMargin;
						else
							captionRect.Y = rect.Bottom - captionRect.Height - ToolBase.OuterMargin;
					}
				}
			}

            // The image slot uses the manager's resolved toolbar image size rather than the
            // image's own size.
            Size resolvedImageSize = this.ToolbarsManager.ImageSizeToolbarResolved;

			// Image in vertically oriented menu or toolbar.
			//
			if ( null != imageElem )
			{
				// Each branch places the image at the end opposite the caption, inset by
				// ContentPadding rather than OuterMargin, or centers it when there is no caption.
				imageRect = rect;

				// Vertically oriented menu or toolbar.
				//
				if ( this.Tool.OwningToolbar.IsVertical )
				{
					if ( this.Tool.OwningToolbar.SettingsResolved.CaptionPlacementResolved == TextPlacement.Above ||
						this.Tool.OwningToolbar.SettingsResolved.CaptionPlacementResolved == TextPlacement.Below )
					{
						// For example, rect width 24 and image width 16 give an X offset of
						// (24-16)/2 = 4.
						imageRect.X += ( rect.Width - resolvedImageSize.Width ) / 2;
						imageRect.Width = resolvedImageSize.Width;
						imageRect.Height = resolvedImageSize.Height;

						// If there's no caption, then place the image dead center.
						// Otherwise place it near the caption.
						//
						if ( null == captionElem )
							imageRect.Y += ( rect.Height - imageRect.Height ) / 2;
						else if ( this.Tool.OwningToolbar.SettingsResolved.CaptionPlacementResolved == TextPlacement.Above )
							imageRect.Y = rect.Bottom - imageRect.Height - ToolBase.ContentPadding;
						else
							imageRect.Y += ToolBase.ContentPadding;
					}
					else if ( this.Tool.OwningToolbar.SettingsResolved.CaptionPlacementResolved == TextPlacement.Left ||
						this.Tool.OwningToolbar.SettingsResolved.CaptionPlacementResolved == TextPlacement.Right )
					{
						imageRect.Y += ( rect.Height - resolvedImageSize.Height ) / 2;
						imageRect.Height = resolvedImageSize.Height;
						imageRect.Width = resolvedImageSize.Width;

						// If there's no caption, then place the image dead center.
						// Otherwise place it near the caption.
						//
						if ( null == captionElem )
							imageRect.X += ( rect.Width - imageRect.Width ) / 2;
						else if ( this.Tool.OwningToolbar.SettingsResolved.CaptionPlacementResolved == TextPlacement.Left )
							imageRect.X += ToolBase.ContentPadding;
						else
							imageRect.X = rect.Right - imageRect.Width - ToolBase.ContentPadding;
					}
				}
				// Horizontal menu or toolbar.
				//
				else
				{
					if ( this.Tool.OwningToolbar.SettingsResolved.CaptionPlacementResolved == TextPlacement.Above ||
						this.Tool.OwningToolbar.SettingsResolved.CaptionPlacementResolved == TextPlacement.Below )
					{
						imageRect.Y += ( rect.Height - resolvedImageSize.Height ) / 2;
						imageRect.Height = resolvedImageSize.Height;
						imageRect.Width = resolvedImageSize.Width;

						// If there's no caption then place the image dead center.
						// Otherwise place it near the caption and don't forget to
						// consider padding.
						//
						if ( null == captionElem )
							imageRect.X += ( rect.Width - imageRect.Width ) / 2;
						else if ( this.Tool.OwningToolbar.SettingsResolved.CaptionPlacementResolved == TextPlacement.Below )
							imageRect.X += ToolBase.ContentPadding;
						else
							imageRect.X = rect.Right - imageRect.Width - ToolBase.ContentPadding;
					}
					else if ( this.Tool.OwningToolbar.SettingsResolved.CaptionPlacementResolved == TextPlacement.Left ||
						this.Tool.OwningToolbar.SettingsResolved.CaptionPlacementResolved == TextPlacement.Right )
					{
						imageRect.X += ( rect.Width - resolvedImageSize.Width ) / 2;
						imageRect.Width = resolvedImageSize.Width;
						imageRect.Height = resolvedImageSize.Height;

						// If there's no caption then place the image dead center.
						// Otherwise place it near the caption and don't forget to
						// consider padding.
						//
						if ( null == captionElem )
							imageRect.Y += ( rect.Height - imageRect.Height ) / 2;
						else if ( this.Tool.OwningToolbar.SettingsResolved.CaptionPlacementResolved == TextPlacement.Left )
							imageRect.Y = rect.Bottom - imageRect.Height - ToolBase.ContentPadding;
						else
							imageRect.Y += ToolBase.ContentPadding;
					}
				}
			}

			// Rects are assigned before the elements join the new collection. The caption is added
			// first, then the image.
			if ( null != captionElem )
				captionElem.Rect = captionRect;

			if ( null != imageElem )
				imageElem.Rect = imageRect;

			if ( null != captionElem )
				this.ChildElements.Add( captionElem );

			if ( null != imageElem )
				this.ChildElements.Add( imageElem );
		}

		#endregion // PositionChildElements

		#region Tool

		public ToolBase Tool
		{
			get
			{
				// A context that isn't a ToolBase yields null here.
				return this.PrimaryContext as ToolBase;
			}
		}

		#endregion // Tool

		#region ToolbarsManager

		public UltraToolbarsManager ToolbarsManager
		{
			// Reads through Tool, so it only works once a tool is set.
			get { return this.Tool.ToolbarsManager; }
		}

		#endregion // ToolbarsManager

		#region SetPrimaryTool
		internal void SetPrimaryTool( ToolBase tool )
        {
			// Unlike the constructor, this assigns the context without checking OwnerIsToolbar.
			this.PrimaryContext = tool;
		}
		#endregion // SetPrimaryTool

		#region IProvideToolElementResizeInfo Interface Implementation

		/// <summary>
		/// A tool off a toolbar reports neither direction as resizable, and a toolbar tool reports
		/// exactly one.
		/// </summary>
		bool IProvideToolElementResizeInfo.CanResizeHeight
		{
			get
			{
				// Vertical labels can be resized vertically.
				return this.Tool.OwnerIsToolbar && this.Tool.OwningToolbar.IsVertical;
			}
		}

		/// <summary>
		/// For toolbar tools this is always the opposite of CanResizeHeight.
		/// </summary>
		bool IProvideToolElementResizeInfo.CanResizeWidth
		{
			get
			{
				// Horizontal labels can be resized horizontally.
				return this.Tool.OwnerIsToolbar && ! this.Tool.OwningToolbar.IsVertical;				
			}
		}

		#endregion // IProvideToolElementResizeInfo Interface Implementation
	}
}
