using System;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Event handler type for the BeforeExitEditMode event.
	/// </summary>
	/// <param name="sender">The sender.</param>
	/// <param name="e">The BeforeExitEditMode event arguments.</param>
	public delegate void BeforeExitEditModeEventHandler( object sender, BeforeExitEditModeEventArgs e);

	/// <summary>
	/// Enumeration to indicate how to align buttons for an editor.
	/// </summary>
	public enum ButtonAlignment
	{
		/// <summary>
		/// Buttons are displayed at the right edge of the editor.
		/// </summary>
		Right = 0,

		/// <summary>
		/// Buttons are displayed at the left edge of the editor.
		/// </summary>
		Left = 1,
	}

	/// <summary>
	/// Determines when a button will be displayed.
	/// </summary>
	/// <remarks>
	/// The ButtonDisplayStyle property determines when a button is in it's most basic layout. Whether or not it is 
	/// drawn at all is determined by this enum and the ButtonVisibility of the piece.
	/// </remarks>
	public enum ButtonDisplayStyle
	{
		/// <summary>
		/// Never.
		/// </summary>
		/// <remarks>
		/// When set, the button will not be displayed.
		/// </remarks>
		Never = 0,

		/// <summary>
		/// Always.
		/// </summary>
		/// <remarks>
		/// When set, the button will always be displayed whenever the element is visible, even if the element is
		/// disabled or read-only.
		/// </remarks>
		Always = 1,

		/// <summary>
		/// On mouse enter.
		/// </summary>
		/// <remarks>
		/// When set, the element will only be displayed when the mouse is over the element.
		/// </remarks>
		OnMouseEnter = 2,
	}

	/// <summary>
	/// Ids corresponded to the properties of the CheckEditor object when
	/// exchanging property notifications.
	/// </summary>
	public enum CheckEditorPropertyIds
	{
		/// <summary>
		/// Property id of the Appearance property.
		/// </summary>
		Appearance,
	}

	/// <summary>
	/// Ids corresponded to the properties of the ColorPickerEditor object when
	/// exchanging property notifications.
	/// </summary>
	public enum ColorPickerEditorPropertyIds
	{
		/// <summary>
		/// Property id of the Appearance property.
		/// </summary>
		Appearance,

		/// <summary>
		/// Property id of the BorderStyle property.
		/// </summary>
		BorderStyle,
	}

	/// <summary>
	/// Enumeration of the available styles of colors in the ValueList.
	/// </summary>
	public enum ColorStyle
	{
		/// <summary>
		/// WebColors.
		/// </summary>
		WebColors = 1,

		/// <summary>
		/// SystemColors.
		/// </summary>
		SystemColors = 2
	}

	/// <summary>
	/// Enumeration of CustomColorPicker display modes.
	/// </summary>
	public enum CustomColorBoxDisplayStyle
	{
		/// <summary>
		/// Multiple cells; VS look.
		/// </summary>
		VisualStudio = 0,
		/// <summary>
		/// Multiple cells; similar to Office XP look.
		/// </summary>
		OfficeXP = 1,
		/// <summary>
		/// A single cell, as in Office 2000 and XP.
		/// </summary>
		Office2000 = 2,
		/// <summary>
		/// The default look: the same as VisualStudio.
		/// </summary>
		Default = VisualStudio,
		/// <summary>
		/// The look of the standard (Office XP) menus: the same as OfficeXP.
		/// </summary>
		Standard = OfficeXP,
		/// <summary>
		/// The look of the Office 2000 menus: the same as Office2000.
		/// </summary>
		Office2000Menu = Office2000,
	}

	/// <summary>
	/// Allows to have a 'Default' value in addition to True and False.
	/// </summary>
	public enum DefaultableBoolean
	{
		/// <summary>
		/// Default.
		/// </summary>
		Default = 0,

		/// <summary>
		/// True.
		/// </summary>
		True = 1,

		/// <summary>
		/// False.
		/// </summary>
		False = 2
	}

	/// <summary>
	/// A bitfield enum of different phases in an element's drawing process.
	/// </summary>
	/// <seealso cref="UIElement.DrawFilter"/>
	[Flags()]
	public enum DrawPhase
	{
		/// <summary>
		/// No phase (0 constant).
		/// </summary>
		None						= 0,
		/// <summary>
		/// The element is about to do whatever drawing it does.. this happens after the draw was cancelled due to the visibility or intersect checks etc.
		/// </summary>
		BeforeDrawElement			= 0x00001,
		/// <summary>
		/// The element is about to draw the theme
		/// </summary>
		BeforeDrawTheme				= 0x00002,
		/// <summary>
		/// The element has just drawn the theme
		/// </summary>
		AfterDrawTheme				= 0x00004,
		/// <summary>
		/// The element is about to draw the BackColor.
		/// </summary>
		BeforeDrawBackColor			= 0x00008,
		/// <summary>
		/// The element has just drawn the BackColor.
		/// </summary>
		AfterDrawBackColor			= 0x00010,
		/// <summary>
		///  The element is about to draw the BackgroundImage.
		/// </summary>
		BeforeDrawImageBackground	= 0x00020,
		/// <summary>
		///  The element has just drawn the BackgroundImage.
		/// </summary>
		AfterDrawImageBackground	= 0x00040,
		/// <summary>
		/// The element is about to draw the borders.
		/// </summary>
		BeforeDrawBorders			= 0x00080,
		/// <summary>
		/// The element has just drawn the borders.
		/// </summary>
		AfterDrawBorders			= 0x00100,
		/// <summary>
		/// The element is about to draw the image.
		/// </summary>
		BeforeDrawImage				= 0x00200,
		/// <summary>
		/// The element has just drawn the image.
		/// </summary>
		AfterDrawImage				= 0x00400,
		/// <summary>
		/// The element is about to draw the foreground
		/// </summary>
		BeforeDrawForeground		= 0x00800,
		/// <summary>
		/// The element has just drawn the foreground
		/// </summary>
		AfterDrawForeground			= 0x01000,
		/// <summary>
		/// The element is about to draw its children
		/// </summary>
		BeforeDrawChildElements		= 0x02000,
		/// <summary>
		/// The element has just drawn its children
		/// </summary>
		AfterDrawChildElements		= 0x04000,
		/// <summary>
		/// The element is about to draw the focus
		/// </summary>
		BeforeDrawFocus				= 0x08000,
		/// <summary>
		/// The element finished drawing.
		/// </summary>
		AfterDrawElement			= 0x10000,
	}

	/// <summary>
	/// Event handler type for the DrawValueListItem event.
	/// </summary>
	/// <param name="sender">The sender.</param>
	/// <param name="e">The DrawValueListItem event arguments.</param>
	public delegate void DrawValueListItemEventHandler ( object sender, DrawValueListItemEventArgs e );

	/// <summary>
	/// Enumeration to indicate how to align dropdown list for an editor.
	/// </summary>
	public enum DropDownListAlignment
	{
		/// <summary>
		/// List is left aligned.
		/// </summary>
		Left = 0,

		/// <summary>
		/// List is right aligned.
		/// </summary>
		Right = 1,

		/// <summary>
		/// List is center aligned.
		/// </summary>
		Center = 2,
	}

	/// <summary>
	/// Enumeration to indicate position of dropdown relative to specified exclusion rect.
	/// </summary>
	public enum DropDownPosition
	{
		/// <summary>
		/// Below exclusion rect.
		/// </summary>
		BelowExclusionRect = 0,

		/// <summary>
		/// To the left of the exclusion rect.
		/// </summary>
		LeftOfExclusionRect = 1,

		/// <summary>
		/// To the right of the exclusion rect.
		/// </summary>
		RightOfExclusionRect = 2
	}

	/// <summary>
	/// Determines the editing ability of the embeddable editor.
	/// </summary>
	/// <remarks>
	/// The setting controls the availability of editing capabilities of an embeddable editor. 
    /// <see cref="DropDown"/> is the default setting for embeddable editors.
    /// </remarks>
	public enum DropDownStyle
	{
		/// <summary>
		/// An embeddable editor can be edited and it will have a dropdown button.
		/// </summary>
		DropDown	= 0,

		/// <summary>
		/// An embeddable editor cannot be edited.
		/// </summary>
		DropDownList = 1,
	}

	/// <summary>
	/// Enumeration to represent the presentation of the check editor.
	/// </summary>
	public enum EditCheckStyle
	{
		/// <summary>
		/// The check control is presented as a check box when the check editor
		/// is embedded in a grid.
		/// </summary>
		Check = 0,

		/// <summary>
		/// The check control is presented as a button when the check editor
		/// is embedded in a grid.
		/// </summary>
		Button = 1,

		/// <summary>
		/// The check control is presented the way CheckBoxWithStyle's Style
		/// property is set to.
		/// </summary>
		Custom = 2 
	}

	/// <summary>
	/// The ClickEvent handler type used by an embeddable editor.
	/// </summary>
	/// <param name="sender">The sender of the event.</param>
	/// <param name="e">The event arguments.</param>
	public delegate void EmbeddableClickEventHandler ( object sender, EmbeddableClickEventArgs e );

	/// <summary>
	/// The various elements of an embeddable editor.
	/// </summary>
	public enum EmbeddableEditorArea
	{
		/// <summary>
		/// No area.
		/// </summary>
		Default = 0,

		/// <summary>
		/// The area of an editor that is typically occupied by text.
		/// </summary>
		Text = 1,

		/// <summary>
		/// The area of an editor that is typically occupied with a label.
		/// </summary>
		Label = 2,

		/// <summary>
		/// The area of an editor that is typically occupied with a prompt.
		/// </summary>
		Prompt = 3,

		/// <summary>
		/// The area of an editor that is typically occupied with a button.
		/// </summary>
		Button = 4,

		/// <summary>
		/// The area of an editor that is typically occupied with mask literal.
		/// </summary>
		MaskLiterals = 5,

		/// <summary>
		/// The area of an editor that is typically occupied with empty filler
		/// space between the edges and the other elements in the editor.
		/// </summary>
		Fill = 6,

		/// <summary>
		/// The area of an editor that is typically occupied with a drop down button element.
		/// </summary>
		DropDown = 7,

		/// <summary>
		/// The area of an editor that is occupied by custom elements added to the
		/// editor using <see cref="EmbeddableOwnerBase.CustomEditorElement"/>.
		/// </summary>
		Custom = 8,

		/// <summary>
		/// The items of an option set: the Custom area, resolved with the custom area name "ItemAppearance".
		/// </summary>
		ItemAppearance = Custom
	}

	/// <summary>
	/// Enumeration to indicate how to present element appearance for an embeddable element.
	/// </summary>
	public enum EmbeddableElementDisplayStyle
	{
		/// <summary>
		/// Presents element appearance based on standard Windows colors.
		/// </summary>
		Standard = 0,

		/// <summary>
		/// Presents element appearance in the Office 2000 style.
		/// </summary>
		Office2000 = 1,

		/// <summary>
		/// Presents element appearance in the Office XP style.
		/// </summary>
		OfficeXP = 2 
	}

	/// <summary>
	/// The MouseDown event handler used by an embeddable editor.
	/// </summary>
	/// <param name="sender">The event sender.</param>
	/// <param name="e">The event arguments.</param>
	public delegate void EmbeddableMouseDownEventHandler ( object sender, EmbeddableMouseDownEventArgs e );

	/// <summary>
	/// The various mouse event handler used by an embeddable editor.
	/// </summary>
	/// <param name="sender">The event sender.</param>
	/// <param name="e">The event arguments.</param>
	public delegate void EmbeddableMouseEventHandler ( object sender, EmbeddableMouseEventArgs e );
	
	/// <summary>
	/// Specifies the way gradients appear on backgrounds.
	/// </summary>
	public enum GradientStyle
	{
		///<summary>
		///Default
		///</summary>
		Default			= 0,

		///<summary>
		///No Gradient
		///</summary>
		None			= 1,

		///<summary>
		///Vertical Gradient.
		///</summary>
		Vertical		= 2,

        ///<summary>
		///Horizontal Gradient.
		///</summary>
		Horizontal		= 3,

        ///<summary>
		///BackwardDiagonal Gradient.
		///</summary>
		BackwardDiagonal	= 4,

        ///<summary>
		///ForwardDiagonal Gradient.
		///</summary>
		ForwardDiagonal		= 5,

		///<summary>
		///HorizontalBump Gradient.
		///</summary>
		HorizontalBump		= 6,

		///<summary>
		///VerticalBump Gradient.
		///</summary>
		VerticalBump		= 7,

		///<summary>
		///Circular Gradient
		///</summary>
		Circular			= 8,

		///<summary>
		///Rectangular Gradient
		///</summary>
		Rectangular			= 9,

        ///<summary>
		///EllipticalGradient
		///</summary>
		Elliptical			= 10,
	}

	/// <summary>
	/// Defines the horizontal alignment of an element.
	/// </summary>
	public enum HAlign
	{
		/// <summary>
		/// HAlign.Default
		/// </summary>
		Default = 0,

		/// <summary>
		/// HAlign.Left
		/// </summary>
		Left = 1,

		/// <summary>
		/// HAlign.Center
		/// </summary>
		Center = 2,

		/// <summary>
		/// HAlign.Right
		/// </summary>
		Right = 3
	}
}
