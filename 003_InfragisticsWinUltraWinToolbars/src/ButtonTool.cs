using System;
using System.Runtime.Serialization;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Security.Permissions;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
	#region ButtonTool Class

	/// <summary>
	/// Provides a tool with the functionality of a button.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ButtonTool.ButtonToolConverter))]
	public class ButtonTool : ToolBase, ISerializable
	{
		#region Constructors
		/// <summary>
		/// Initializes a new instance of the <see cref="ButtonTool"/> class.
		/// </summary>
		/// <param name="key">The value to be associated with the Key property and used to index a tool within a collection.</param>
		public ButtonTool( string key ) : base( key )
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ButtonTool"/> class.
		/// </summary>
		/// <param name="info"></param>
		/// <param name="context"></param>
		protected ButtonTool( SerializationInfo info, StreamingContext context ) : base( info, context ) { }
		/// <summary>
		/// Explicit interface implementation that forwards to the inherited GetObjectData, so
		/// serialization uses the base class logic.
		/// </summary>
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.GetObjectData( info, context );
		}
		#endregion //Constructors

		#region Base Class Overrides

		/// <summary>
		/// Works out the logical size of a tool from its image and caption and from the owning
		/// toolbar's caption placement. Any of the parts may be zero-sized when it isn't displayed.
		/// </summary>
		internal static Size CalculateToolDisplaySize( ToolBase tool ) 
		{
			Size imageSize = new Size( 0, 0 );
			Size textSize = new Size( 0, 0 );

			if ( tool.OwnerIsToolbar )
			{
				UltraToolbar owner = tool.OwningToolbar;

				if ( tool.InstanceDisplaysImage )
				{
					// On a vertical toolbar the image size is swapped so that width and height
					// stay in the toolbar's own orientation.
					if ( owner.IsVertical )
					{
						imageSize.Width	 = tool.ToolbarsManager.ImageSizeToolbarResolved.Height;
						imageSize.Height = tool.ToolbarsManager.ImageSizeToolbarResolved.Width;
					}
					else
					{
						imageSize.Width	= tool.ToolbarsManager.ImageSizeToolbarResolved.Width;
						imageSize.Height = tool.ToolbarsManager.ImageSizeToolbarResolved.Height;
					}
				}

				if ( tool.InstanceDisplaysText )
					textSize = tool.GetAppearanceTextSize( );

				int logicalWidth = 0;

				if ( owner.SettingsResolved.CaptionPlacementResolved == TextPlacement.Right 
					|| owner.SettingsResolved.CaptionPlacementResolved == TextPlacement.Left )
				{
					// Caption beside the image: widths add, padded by EdgeMargin on both sides.
					// With DefaultSize.Width 23, a 16 wide image and 40 wide text, and EdgeMargin
					// 2, this gives max(23, 56) + 4 = 60 before the content margins.
					logicalWidth = Math.Max( tool.DefaultSize.Width, imageSize.Width + textSize.Width ) + 2 * ToolBase.EdgeMargin;
					// The extra margin depends on which parts are present: an image alone gets
					// ContentPadding on both sides, text alone gets OuterMargin on both sides, and
					// both get one OuterMargin plus two ContentPadding. With neither present,
					// nothing is added.
					if ( imageSize.Width > 0 && textSize.Width == 0 )
						logicalWidth += 2 * ToolBase.ContentPadding;
					else if ( imageSize.Width == 0 && textSize.Width > 0 )
						logicalWidth += 2 * ToolBase.OuterMargin;
					else if ( imageSize.Width > 0 && textSize.Width > 0 )
						logicalWidth += ToolBase.OuterMargin + 2 * ToolBase.ContentPadding;
				}
				else
				{
					// Caption stacked above or below the image: only the wider part sets the
					// width, and the margin type follows whichever part that is. If the two are
					// equal, the text margin is used.
					if ( imageSize.Width > textSize.Width )
						logicalWidth = Math.Max( tool.DefaultSize.Width, imageSize.Width ) + 2 * ToolBase.ContentPadding;
					else
						logicalWidth = Math.Max( tool.DefaultSize.Width, textSize.Width ) + 2 * ToolBase.OuterMargin;

					logicalWidth += 2 * ToolBase.EdgeMargin;
				}

				int logicalHeight = 0;

				if ( owner.SettingsResolved.CaptionPlacementResolved == TextPlacement.Above
					|| owner.SettingsResolved.CaptionPlacementResolved == TextPlacement.Below )
				{
					// Caption stacked above or below: the heights add, with the same rules for the
					// extra margin as the width has in the side-by-side case.
					logicalHeight = Math.Max( tool.DefaultSize.Height, imageSize.Height + textSize.Height ) + 2 * ToolBase.EdgeMargin;
					if ( imageSize.Height > 0 && textSize.Height == 0 )
						logicalHeight += 2 * ToolBase.ContentPadding;
					else if ( imageSize.Height == 0 && textSize.Height > 0 )
						logicalHeight += 2 * ToolBase.OuterMargin;
					else if ( imageSize.Height > 0 && textSize.Height > 0 )
						logicalHeight += ToolBase.OuterMargin + 2 * ToolBase.ContentPadding;
				}
				else
				{
					// Caption beside the image: the taller part sets the height. This mirrors the
					// stacked width case, so width and height are never both summed.
					if ( imageSize.Height > textSize.Height )
						logicalHeight = Math.Max( tool.DefaultSize.Height, imageSize.Height ) + 2 * ToolBase.ContentPadding;
					else
						logicalHeight = Math.Max( tool.DefaultSize.Height, textSize.Height ) + 2 * ToolBase.OuterMargin;

					logicalHeight += 2 * ToolBase.EdgeMargin;
				}

				return new Size( logicalWidth, logicalHeight );
			}
			else
			{
				// Outside a toolbar only the width follows the caption. The height stays
				// DefaultSize.Height, and no margins or image size are applied.
				Size retVal = tool.DefaultSize;

				if ( tool.InstanceDisplaysText )
					retVal.Width = tool.GetAppearanceTextSize( ).Width;

				return retVal;
			}
		}

		/// <summary>
		/// Calculates the size of this tool in logical units. The base class implementation returns DefaultSize. ButtonTool overrides this to account for whether or not text and images are displayed.
		/// </summary>
		/// <returns></returns>
		protected internal override Size CalculateLogicalSizeOfToolInstance( )
		{
			return CalculateToolDisplaySize( this );			
		}

		/// <summary>
		/// Indicates whether the display style can be initialized on the tool.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		protected internal override bool CanSetDisplayStyle
		{
			get 
			{ 
				return true;
			}
		}

		/// <summary>
		/// Returns a clone of this tool.
		/// </summary>
		/// <param name="cloneNewInstance">If true, a new instance is created; otherwise all properties of the current object are copied to the new object.</param>
		/// <returns>A new tool.</returns>
		protected internal override ToolBase Clone(bool cloneNewInstance)
		{
			// Key is passed to the constructor, and all other state comes from InitializeFrom.
			ButtonTool button = new ButtonTool(this.Key);
			button.InitializeFrom(this, cloneNewInstance);

			return button;
		}

		/// <summary>
		/// Gets or creates a UIElement for the specified tool. This method ensures that only one element will be created for the tool.
		/// </summary>
		/// <param name="tool">The tool.</param>
		/// <param name="parentElement">The parent element which will contain the tool element.</param>
		/// <param name="previousElement">The previous element which is being reused where possible.</param>
		/// <param name="drawAsActive">Indicates that the tool is in an active state within the current toolbar.</param>
		/// <param name="drawAsPressed">Indicates whether the button should be drawn as currently pressed.</param>
		/// <returns>An initialized UIElement used to draw the specified tool in a toolbar.</returns>
		protected override UIElement GetToolbarUIElement( ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed)
		{

			UltraToolbar ownerToolbar = this.OwningToolbar;

			// Building a toolbar element needs an owning toolbar. Without one this throws an
			// exception and creates no element.
			if ( null == ownerToolbar )
				throw new InvalidOperationException( ResourceStrings.GetString("LE_V2_Exception_1") );

			ButtonToolUIElement buttonElem = null;
			// An element is reused only if it is exactly a ButtonToolUIElement (not a subclass)
			// whose bound tool has the same underlying type as this tool. Otherwise a new element
			// is built.
			if ( null != previousElement && previousElement.GetType() == typeof( ButtonToolUIElement ) )
			{
				ToolBase prevTool = previousElement.GetContext() as ToolBase;
				if ( prevTool != null && prevTool.UnderlyingTool != null && prevTool.UnderlyingTool.GetType() == this.GetType() )
					buttonElem = previousElement as ButtonToolUIElement;
			}

			// see if we should create a state button
			// or reuse the existing button
			bool isStateTool = this is StateButtonTool;
			// An element under a different parent is not rebound; a fresh one is created, so an
			// element never moves between parents.
			if ( buttonElem == null || buttonElem.Parent != parentElement )
			{
				buttonElem = new ButtonToolUIElement( parentElement, tool, isStateTool ? UIElementButtonType.State : UIElementButtonType.Normal );
			}
			else 
			{
				// The mouse is already down on the reused element, so draw it as pressed.
				// 
				if ( buttonElem.IsMouseDownAndOver )
					drawAsPressed = true;

				// re-use the existing element
				buttonElem.BindTool( tool );

				// The button type is set again on every reuse, because a reused element may have
				// been built for a normal button and now serve a state button, or the other way
				// round.
				buttonElem.ButtonType = isStateTool ? UIElementButtonType.State : UIElementButtonType.Normal ;
			}

			buttonElem.UseTextPlacement = this.InstanceDisplaysText;

			buttonElem.ImageAndTextElement.TranslateAlignments = ownerToolbar.IsVertical;

			if ( InstanceDisplaysText )
			{
				buttonElem.Text = this.CaptionResolved;				
				buttonElem.TextPlacement = ownerToolbar.SettingsResolved.CaptionPlacementResolved;
				buttonElem.HotkeyPrefix = System.Drawing.Text.HotkeyPrefix.Show;
				buttonElem.Vertical	    = ownerToolbar.IsVertical;
			}
			else
				buttonElem.Text = null;
			
			// The image is cleared first so that a reused element doesn't keep the previous tool's
			// image when this tool resolves no image.
			buttonElem.Image = null;

			if ( this.InstanceDisplaysImage )
			{
				AppearanceData appData = new AppearanceData( );
				AppearancePropFlags requestedProps = AppearancePropFlags.Image | AppearancePropFlags.ImageHAlign | AppearancePropFlags.ImageVAlign;
				Image image = null;
				this.ResolveAppearance( ref appData, ref requestedProps, drawAsActive, drawAsPressed );
				if ( appData.Image != null )
					image = appData.GetImage( this.ImageList );

				// The default image is used only when no text is shown, so that a tool always
				// shows either text or an image.
				if ( image == null && ! this.InstanceDisplaysText )
					image = this.DefaultImage;

				if ( null != image )
				{

					buttonElem.Image = image;

					buttonElem.ImagePadding = new Size( ToolBase.ContentPadding, ToolBase.ContentPadding );
					buttonElem.ReserveShadowSpace			 = this.ToolbarsManager.Style == ToolbarStyle.OfficeXP;

					buttonElem.ScaledImageSize = this.ToolbarsManagerInControl.ImageSizeToolbarResolved;
					
					// Images that IsImageSizeFit accepts for the toolbar image size are always
					// scaled. Any others are scaled only when their size differs.
					buttonElem.ScaleImage = this.ToolbarsManager.IsImageSizeFit( image.Size, buttonElem.ScaledImageSize ) 
						? ScaleImage.Always : ScaleImage.OnlyIfDifferent;

					// setup color mapping
					buttonElem.ImageAndTextElement.ImageElement.ColorMaps = this.ToolbarsManager.GetColorMaps( appData.Image, true );
				}

			}

			return buttonElem;
		}

		/// <summary>
		/// Returns the type of UIElement Used to draw an instance of this tool on a docked or floating toolbar. By default the type ToolbarToolBaseUIElement is returned.
		/// </summary>
		/// <returns></returns>
		protected internal override Type GetToolbarUIElementType()
		{
			return typeof(ButtonToolUIElement);
		}

		/// <summary>
		/// Initializes one tool from another.
		/// </summary>
		/// <param name="sourceTool">Specifies the tool from which to base this tool.</param>
		/// <param name="cloneNewInstance">If set to true, the sourceTool is cloned and <paramref name="sourceTool"/> is ignored;
		///  otherwise, all properties of the source tool will match those of the destination tool.</param>
		protected internal override void InitializeFrom( ToolBase sourceTool, bool cloneNewInstance)
		{
			base.InitializeFrom( sourceTool, cloneNewInstance );
		}

		/// <summary>
		/// Called when the enter key is pressed while this tool is active.
		/// </summary>
		/// <returns>Returns true if the key should be suppressed; false otherwise.</returns>
		protected internal override bool OnEnterKeyPressed()
		{
			// Enter acts as a click, and returning true suppresses the key afterwards.
			this.OnToolClick();

			return true;
		}
		#endregion Base Class Overrides

		#region ButtonToolConverter class
		/// <summary>
		/// Type converter for the ButtonTool type.
		/// </summary>
		public class ButtonToolConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Determines whether this converter can convert an object of the given source type to the type of this converter, using the specified context.
			/// </summary>
			/// <param name="context"></param>
			/// <param name="destinationType"></param>
			/// <returns></returns>
			public override bool CanConvertTo(System.ComponentModel.ITypeDescriptorContext context, System.Type destinationType)
			{
				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
					return true;

				return base.CanConvertTo( context, destinationType );
			}

			/// <summary>
			/// Converts the given value object to the specified type, using the specified context and culture information.
			/// </summary>
			/// <param name="context"></param>
			/// <param name="culture"></param>
			/// <param name="value"></param>
			/// <param name="destinationType"></param>
			/// <returns></returns>
			public override object ConvertTo( ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
				{
					// The designer recreates the tool through the single-string constructor,
					// passing only Key. Other properties must therefore be serialized separately.
					System.Reflection.ConstructorInfo ctor = typeof(ButtonTool).GetConstructor( new Type[] { typeof(string) } );

					ButtonTool tool = (ButtonTool)value;

					return new System.ComponentModel.Design.Serialization.InstanceDescriptor( ctor, new object[] { tool.Key }, false);
				}

				return base.ConvertTo( context, culture, value, destinationType );
			}
		}
		#endregion	// ButtonToolConverter class
	}
	#endregion	// ButtonTool class
}
