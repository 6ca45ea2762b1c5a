using System;
using System.Drawing.Drawing2D;
using System.Diagnostics.CodeAnalysis;

namespace Infragistics.Win
{
	/// <summary>
	/// Appearance prop id enum.
	/// </summary>
	public enum AppearancePropIds
	{	
		/// <summary>
		/// Prop id of BackColor property.
		/// </summary>
		BackColor = 1,

		/// <summary>
		/// Prop id of ForeColor property.
		/// </summary>
		ForeColor = 2,

		/// <summary>
		/// Prop id of BorderColor property.
		/// </summary>
		BorderColor = 3,

		/// <summary>
		/// Prop id of FontData property.
		/// </summary>
		FontData = 4,

		/// <summary>
		/// Prop id of TextHAlign property.
		/// </summary>
		TextHAlign = 5,

		/// <summary>
		/// Prop id of TextVAlign property.
		/// </summary>
		TextVAlign = 6,

		/// <summary>
		/// Prop id of ImageHAlign property.
		/// </summary>
		ImageHAlign = 7,

		/// <summary>
		/// Prop id of ImageVAlign property.
		/// </summary>
		ImageVAlign = 8,

		/// <summary>
		/// Prop id of Image property.
		/// </summary>
		Image = 9,

		/// <summary>
        /// Prop id of ImageBackgroundOrigin property.
		/// </summary>
        ImageBackgroundOrigin = 11,

		/// <summary>
        /// Prop id of ImageBackgroundStyle property.
		/// </summary>
        ImageBackgroundStyle = 12,

		/// <summary>
        /// Prop id of ImageBackground property.
		/// </summary>
        ImageBackground = 13,

		/// <summary>
        /// Prop id of ImageBackgroundAlpha property.
		/// </summary>
        ImageBackgroundAlpha = 14,

		/// <summary>
		/// Prop id of ImageAlpha property.
		/// </summary>
		ImageAlpha = 15,

		/// <summary>
		/// Prop id of AlphaLevel property.
		/// </summary>
		AlphaLevel = 16,

		/// <summary>
		/// Prop id of BackColorAlpha property.
		/// </summary>
		BackColorAlpha = 17,

		/// <summary>
		/// Prop id of ForegroundAlpha property.
		/// </summary>
		ForegroundAlpha = 18,

		/// <summary>
		/// Prop id of BorderAlpha property.
		/// </summary>
		BorderAlpha = 19,

		/// <summary>
		/// Prop id of Cursor property.
		/// </summary>
		Cursor = 20,

		/// <summary>
		/// Prop id of ForeColorDisabled property.
		/// </summary>
		ForeColorDisabled = 21,

		/// <summary>
		/// Prop id of BackColorDisabled property.
		/// </summary>
		BackColorDisabled = 22,

		/// <summary>
		/// Prop id of BackColor2 property.
		/// </summary>
		BackColor2 = 23,

		/// <summary>
		/// Prop id of BackColorDisabled2 property.
		/// </summary>
		BackColorDisabled2 = 24,

		/// <summary>
		/// Prop id of BackGradientStyle property.
		/// </summary>
		BackGradientStyle = 25,

		/// <summary>
		/// Prop id of TextTrimming property.
		/// </summary>
		TextTrimming = 26,

		/// <summary>
		/// Prop id of BorderColor3DBase property.
		/// </summary>
		BorderColor3DBase = 27,

		/// <summary>
		/// Prop id of ThemedElementAlpha property.
		/// </summary>
		ThemedElementAlpha = 28,

		/// <summary>
		/// Prop id of BackHatchStyle property.
		/// </summary>
		BackHatchStyle = 29,		

		/// <summary>
		/// Prop id of AppearancesCollection property. This is used to notify
		/// notify the listeners the changes made to the appearance object.
		/// Since the appearance holds all the appearance data, we'll send notifications
		/// if the appearance changes so that the controls can dirty the respective
		/// parts of themselves.
		/// </summary>
		AppearancesCollection = 1000,

        /// <summary>
        /// Prop id used for notifications from AppearanceData to AppearanceData that an appearance was changed.
        /// </summary>
        Appearance = 1001,
	}

	/// <summary>
	/// Specifies the properties that are overriden by the AppearanceBase object.
	/// </summary>
	[FlagsAttribute]
	public enum AppearancePropFlags : long
	{
		/// <summary>
		/// The BackColor
		/// </summary>
		BackColor				= 1,

		/// <summary>
		/// The ForeColor
		/// </summary>
		ForeColor				= 2,

		/// <summary>
		/// The BorderColor
		/// </summary>
		BorderColor				= 4,

		/// <summary>
		/// The FontName
		/// </summary>
		FontName				= 8,

		/// <summary>
		/// The TextHAlign
		/// </summary>
		TextHAlign				= 16, 

		/// <summary>
		/// The TextVAlign
		/// </summary>
		TextVAlign				= 32, 

		/// <summary>
		/// The ImageHAlign
		/// </summary>
		ImageHAlign				= 64, 

		/// <summary>
		/// The ImageVAlign
		/// </summary>
		ImageVAlign				= 128, 

		/// <summary>
		/// The Image
		/// </summary>
		Image					= 256,

		/// <summary>
		/// The point on the painting surface where our backgear image originates
		/// </summary>
		ImageBackgroundOrigin		= 1024,

		/// <summary>
		/// How to tile our image over our painting surface as background
		/// </summary>
		ImageBackgroundStyle		= 2048,

		/// <summary>
		/// The image to draw as background
		/// </summary>
		ImageBackground				= 4096,

		/// <summary>
		/// Effective alpha value of the image background
		/// </summary>
		ImageBackgroundAlpha		= 8192,

		/// <summary>
		/// The ImageAlpha
		/// </summary>
		ImageAlpha				= 16384,

		/// <summary>
		/// The AlphaLevel
		/// </summary>
		AlphaLevel				= 32768,

		/// <summary>
		/// The BackColorAlpha
		/// </summary>
		BackColorAlpha			= 65536,

		/// <summary>
		/// The ForeColorAlpha
		/// </summary>
		ForegroundAlpha			= 131072,

		/// <summary>
		/// The BorderAlpha
		/// </summary>
		BorderAlpha				= 262144, 

		/// <summary>
		/// The ForeColorDisabled
		/// </summary>
		ForeColorDisabled		= 524288,

		/// <summary>
		/// The BackColorDisabled
		/// </summary>
		BackColorDisabled		= 1048576,

		/// <summary>
		/// The FontBold
		/// </summary>
		FontBold				= 2097152,

		/// <summary>
		/// The FontItalic
		/// </summary>
		FontItalic				= 4194304, 

		/// <summary>
		/// The FontUnderline
		/// </summary>
		FontUnderline			= 8388608, 

		/// <summary>
		/// The FontStrikeout
		/// </summary>
		FontStrikeout			= 16777216,

		/// <summary>
		/// The FontSize
		/// </summary>
		FontSize				= 33554432, 

		/// <summary>
		/// The FontData
		/// </summary>
		FontData				= FontName | FontBold | FontItalic | FontUnderline | FontStrikeout | FontSize,

		/// <summary>
		/// The BackColor2
		/// </summary>
		BackColor2				= 67108864,

		/// <summary>
		/// The BackColorDisabled2
		/// </summary>
		BackColorDisabled2		= 134217728, 

		/// <summary>
		/// The BackGradientStyle
		/// </summary>
		BackGradientStyle		= 268435456, 

		/// <summary>
		/// The TextTrimming
		/// </summary>
		TextTrimming			= 536870912, 

		/// <summary>
		/// The BorderColor3DBase
		/// </summary>
		BorderColor3DBase		= 1073741824, 

		/// <summary>
		/// The ThemedElementAlpha
		/// </summary>
		ThemedElementAlpha			= (long)1 << 31,

		/// <summary>
		/// The BackHatchStyle
		/// </summary>
		BackHatchStyle			= (long)1 << 32,	

		/// <summary>
		/// This represents all the rendering properties for Appearance.
		/// </summary>
		AllRender				= ( (long)1 << 33 ) - 1,

		/// <summary>
		/// The Cursor
		/// </summary>
		Cursor					= (long)1 << 36,

		/// <summary>
		/// This represents all the rendering and cursor properties for Appearance.
		/// </summary>
		AllRenderAndCursor	=  AllRender | Cursor,
		/// <summary>
		/// No property.
		/// </summary>
		Empty					= 0,
		/// <summary>
		/// The back color behind an image. AppearanceData holds no such property, so it is never merged.
		/// </summary>
		ImageBackColor			= (long)1 << 37,
		/// <summary>
		/// The alpha of an image border. AppearanceData holds no such property, so it is never merged.
		/// </summary>
		ImageBorderAlpha		= (long)1 << 38,
		/// <summary>
		/// The TextHAlign as a string. AppearanceData holds no such property, so it is never merged.
		/// </summary>
		TextHAlignAsString		= (long)1 << 39,
		/// <summary>
		/// The TextVAlign as a string. AppearanceData holds no such property, so it is never merged.
		/// </summary>
		TextVAlignAsString		= (long)1 << 40,
		/// <summary>
		/// Asks a resolver to apply the requested properties. AppearanceData merges nothing for it.
		/// </summary>
		ForceApply				= (long)1 << 41,
	}

	/// <summary>
	/// Ids for the properties of the FontDataProps object.
	/// </summary>
	public enum FontDataPropIds
	{
		/// <summary>
		/// Name property prop id.
		/// </summary>
		Name			= 1,

		/// <summary>
		/// SizeInPoints property prop id.
		/// </summary>
		SizeInPoints	= 2,

		/// <summary>
		/// Bold property prop id.
		/// </summary>
		Bold			= 3,

		/// <summary>
		/// Italic property prop id.
		/// </summary>
		Italic			= 4,

		/// <summary>
		/// Strikeout property prop id.
		/// </summary>
		Strikeout		= 5,

		/// <summary>
		/// Underline property prop id.
		/// </summary>
		Underline		= 6,
	}
}
