using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// Abstract base implementation of a EmbeddableEditorOwner that exists to make it easier to implement an EmbeddableEditorOwner.
	/// </summary>
	public abstract class EmbeddableEditorOwnerBase
	{
		#region Events

		/// <summary>
		/// Occurs when a key is pressed while the associated editor has the focus.
		/// </summary>
		public event KeyEventHandler KeyDown;

		/// <summary>
		/// Occurs when a key is pressed while the associated editor has the focus.
		/// </summary>
		public event KeyPressEventHandler KeyPress;

		/// <summary>
		/// Occurs when a key is released while the associated editor has the focus.
		/// </summary>
		public event KeyEventHandler KeyUp;

		#endregion Events

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the owner.
		/// </summary>
		public EmbeddableEditorOwnerBase() { }

		#endregion Constructor

		#region Methods

		#region Public

		/// <summary>
		/// Determines whether the editor should enter edit mode when a mouse down is over the embeddable element
		/// and that embeddable element is clicked
		/// </summary>
		/// <param name="ownerContext">The OwnerContext over which the click occurs</param>
		/// <returns>True if the mouse should cause the editor to enter edit mode; otherwise, false. Default is True</returns>
		public virtual bool EnterEditModeOnClick(object ownerContext)
		{
			return true;
		}

		/// <summary>
		/// Returns the control that the editor should be associated with.
		/// </summary>
		/// <param name="ownerContext">The OwnerContext over which the click occurs</param>
		/// <returns>The control.</returns>
		public virtual Control GetControl(object ownerContext)
		{
			// Every virtual query here follows one pattern: ask the editor's default owner for the
			// answer, and fall back to a fixed value only when no other owner exists. A derived
			// owner overrides the queries it wants to answer itself and leaves the rest to this
			// delegation.
			EmbeddableEditorOwnerBase owner = this.DetermineOwner(ownerContext);

			if (owner != null)
				return owner.GetControl(ownerContext);

			return null;
		}

		/// <summary>
		/// Retrieves the data type of the value being edited.
		/// </summary>
		/// <param name="ownerContext">OwnerContext over which the operations takes place</param>
		/// <returns>Data type</returns>
		public virtual Type GetDataType(object ownerContext)
		{
			EmbeddableEditorOwnerBase owner = this.DetermineOwner(ownerContext);

			if (owner != null)
				return owner.GetDataType(ownerContext);

			return typeof(String);
		}

		/// <summary>
		/// Returns information about the format. 
		/// </summary>
		/// <param name="ownerContext">OwnerContext over which the operations takes place</param>
		/// <param name="format">Format string or null if no format has been specified</param>
		/// <param name="provider">Format provider or null if no format is available</param>
		public virtual void GetFormatInfo(object ownerContext, out string format, out System.IFormatProvider provider)
		{
			EmbeddableEditorOwnerBase owner = this.DetermineOwner(ownerContext);

			if (owner != null)
				owner.GetFormatInfo(ownerContext, out format, out provider);
			else
			{
				format = null;
				provider = null;
			}
		}

		/// <summary>
		/// Determines whether the element a rendered in an enabled or disabled state. 
		/// </summary>
		/// <param name="ownerContext">OwnerContext over which the operations takes place</param>
		/// <returns>True if element is enabled</returns>
		public virtual bool IsEnabled(object ownerContext)
		{
			EmbeddableEditorOwnerBase owner = this.DetermineOwner(ownerContext);
			
			// With no other owner the element is treated as enabled, so the fallback for IsEnabled
			// is true rather than false.
			return owner == null || owner.IsEnabled(ownerContext);
		}

		/// <summary>
		/// Specifies whether the value could be null(nothing)
		/// </summary>
		/// <param name="ownerContext">OwnerContext over which the operations takes place</param>
		/// <returns>True if null is allowed</returns>
		public virtual bool IsNullable(object ownerContext)
		{
			EmbeddableEditorOwnerBase owner = this.DetermineOwner(ownerContext);

			// With no owner to ask, null values are allowed by default.
			return owner == null || owner.IsNullable(ownerContext);
		}

		/// <summary>
		/// Resolves the appearance associated with the owner and given ownercontext. This version of the method can be used when the editor can be
		/// in different states and the owner may have special appearances for those states. For example a cell of a grid can have its own special
		/// appearance for eact of the edit mode states of the cell.
		/// </summary>
		/// <param name="ownerContext">Context under which the operation takes place. For example a cell may use the row as the context.</param>
		/// <param name="appearance">Appearance object that will contain the settings</param>
		/// <param name="requestedProps">Requested properties</param>
		/// <returns>True if some properties on appearance have been set.</returns>
		public bool ResolveAppearance(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			// Each shorter overload passes default values down to the six-argument virtual method,
			// so a subclass only has to override that one method.
			return this.ResolveAppearance(ownerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.Default);
		}

		/// <summary>
		/// Resolves the appearance associated with the owner and given ownercontext. This version of the method can be used when the editor can be
		/// in different states and the owner may have special appearances for those states. For example a cell of a grid can have its own special
		/// appearance for eact of the edit mode states of the cell.
		/// </summary>
		/// <param name="ownerContext">Context under which the operation takes place. For example a cell may use the row as the context.</param>
		/// <param name="appearance">Appearance object that will contain the settings</param>
		/// <param name="requestedProps">Requested properties</param>
		/// <param name="hotTracking">Indicates whether the "hot tracking" effect is desired (value is true).</param>
		/// <returns>True if some properties on appearance have been set.</returns>
		public bool ResolveAppearance(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool hotTracking)
		{
			return this.ResolveAppearance(ownerContext, ref appearance, ref requestedProps, EmbeddableEditorArea.Default, hotTracking);
		}

		/// <summary>
		/// Resolves the appearance associated with the owner and given ownercontext. This version of the method can be used when the editor can be
		/// in different states and the owner may have special appearances for those states. For example a cell of a grid can have its own special
		/// appearance for eact of the edit mode states of the cell.
		/// </summary>
		/// <param name="ownerContext">Context under which the operation takes place. For example a cell may use the row as the context.</param>
		/// <param name="appearance">Appearance object that will contain the settings</param>
		/// <param name="requestedProps">Requested properties</param>
		/// <param name="area">Identifies the area of the element whose appearance should be resolved.</param>
		/// <param name="hotTracking">Indicates whether the "hot tracking" effect is desired (value is true).</param>
		/// <returns>True if some properties on appearance have been set.</returns>
		public bool ResolveAppearance(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking)
		{
			// A null customArea is passed because it is only read when area is
			// EmbeddableEditorArea.CustomArea.
			return this.ResolveAppearance(ownerContext, ref appearance, ref requestedProps, area, hotTracking, null);
		}

		/// <summary>
		/// Resolves the appearance associated with the owner and given ownercontext.
		/// </summary>
		/// <param name="ownerContext">Context under which the operation takes place. For example a cell may use the row as the context.</param>
		/// <param name="appearance">Appearance object that will contain the settings</param>
		/// <param name="requestedProps">Requested properties</param>
		/// <param name="area">Identifies the area of the element whose appearance should be resolved.</param>
		/// <returns>True if some properties on appearance have been set.</returns>
		public bool ResolveAppearance(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area)
		{
			// Hot tracking is off in this overload, unlike the one that takes a hotTracking flag.
			return this.ResolveAppearance(ownerContext, ref appearance, ref requestedProps, area, false, null);
		}

		/// <summary>
		/// Resolves the appearance associated with the owner and given ownercontext.
		/// </summary>
		/// <param name="ownerContext">Context under which the operation takes place. For example a cell may use the row as the context.</param>
		/// <param name="appearance">Appearance object that will contain the settings</param>
		/// <param name="requestedProps">Requested properties</param>
		/// <param name="area">Identifies the area of the element whose appearance should be resolved.</param>
		/// <param name="hotTracking">Indicates whether the "hot tracking" effect is desired (value is true).</param>
		/// <param name="customArea">Identifies a specific area. This param is ignored if <paramref name="area"/> is not set to <tt>EmbeddableEditorArea.CustomArea</tt>.</param>
		/// <returns>True if some properties on appearance have been set.</returns>
		public virtual bool ResolveAppearance(object ownerContext, ref AppearanceData appearance, ref AppearancePropFlags requestedProps, EmbeddableEditorArea area, bool hotTracking, string customArea)
		{
			EmbeddableEditorOwnerBase owner = this.DetermineOwner(ownerContext);

			// The && keeps the delegate call from running when there is no owner, and it reports
			// that no appearance properties were set.
			return owner != null && owner.ResolveAppearance(ownerContext, ref appearance, ref requestedProps, area, hotTracking, customArea);
		}

		/// <summary>
		/// Determines whether the element associated with the editor should draw an indicator when it has the focus.
		/// </summary>
		/// <param name="ownerContext">OwnerContext over which the operations takes place</param>
		/// <returns>True if a focus indicator should be drawn.</returns>
		public virtual bool ShouldDrawFocus(object ownerContext)
		{
			EmbeddableEditorOwnerBase owner = this.DetermineOwner(ownerContext);

			return owner != null && owner.ShouldDrawFocus(ownerContext);
		}

		/// <summary>
		/// Retrieves character casing value by the owner object
		/// </summary>
		/// <param name="ownerContext">OwnerContext over which the operations takes place</param>
		/// <returns>Character case</returns>
		public virtual CharacterCasing GetCharacterCasing(object ownerContext)
		{
			EmbeddableEditorOwnerBase owner = this.DetermineOwner(ownerContext);

			if (owner != null)
				return owner.GetCharacterCasing(ownerContext);

			return CharacterCasing.Normal;
		}

		/// <summary>
		/// Retrieves masking info for the editor.
		/// </summary>
		/// <param name="ownerContext">Context under which the operation is taking place</param>
		/// <param name="mask">Mask string</param>
		/// <param name="dataMode">Data masking mode</param>
		/// <param name="displayMode">Display masking mode</param>
		/// <param name="clipMode">Clip masking mode</param>
		/// <returns>
		/// True if when masking is in force.
		/// </returns>
		public virtual bool GetMaskInfo(object ownerContext, out string mask, out MaskMode dataMode, out MaskMode displayMode, out MaskMode clipMode)
		{
			EmbeddableEditorOwnerBase owner = this.DetermineOwner(ownerContext);

			if (owner != null)
				return owner.GetMaskInfo(ownerContext, out mask, out dataMode, out displayMode, out clipMode);

			// Out parameters must be assigned on every path. Raw modes with a null mask, together
			// with the false return, tell the caller that no masking applies.
			mask = null;
			dataMode = MaskMode.Raw;
			displayMode = MaskMode.Raw;
			clipMode = MaskMode.Raw;

			return false;
		}

		/// <summary>
		/// Retrieves the maximum characters that can be entered in the editor.
		/// </summary>
		/// <param name="ownerContext">OwnerContext over which the operations takes place</param>
		/// <param name="maxLength">Maximum characters that can be entered.</param>
		/// <returns>Boolean that specifies that MaxLength has been returned.</returns>
		public virtual bool GetMaxLength(object ownerContext, out int maxLength)
		{
			EmbeddableEditorOwnerBase owner = this.DetermineOwner(ownerContext);

			if (owner != null)
				return owner.GetMaxLength(ownerContext, out maxLength);

			// maxLength is 0 here only because it must be assigned, and the false return tells the
			// caller to ignore it. The 0 must not be read as a length limit.
			maxLength = 0;
			return false;
		}

		/// <summary>
		/// Retrieves the maximum value that can be associated with the value.
		/// </summary>
		/// <param name="ownerContext">OwnerContext over which the operations takes place</param>
		/// <returns>Maximum value or null if no max value exists</returns>
		public virtual object GetMaxValue(object ownerContext)
		{
			EmbeddableEditorOwnerBase owner = this.DetermineOwner(ownerContext);

			if (owner != null)
				return owner.GetMaxValue(ownerContext);

			// If no owner was specified return null
			return null;
		}

		/// <summary>
		/// Retrieves the minimum value that can be associated with the value.
		/// </summary>
		/// <param name="ownerContext">OwnerContext over which the operations takes place</param>
		/// <returns>Minimum value or null if no min value exists</returns>
		public virtual object GetMinValue(object ownerContext)
		{
			EmbeddableEditorOwnerBase owner = this.DetermineOwner(ownerContext);

			if (owner != null)
				return owner.GetMinValue(ownerContext);

			// If no owner was specified return null
			return null;
		}

		/// <summary>
		/// Retrieves the string to be displayed when the value is Nothing or null.
		/// </summary>
		/// <param name="ownerContext">OwnerContext over which the operations takes place</param>
		/// <param name="nullText">null string</param>
		/// <returns>True if null text has been set by the owner</returns>
		public virtual bool GetNullText(object ownerContext, out string nullText)
		{
			EmbeddableEditorOwnerBase owner = this.DetermineOwner(ownerContext);

			if (owner != null)
				return owner.GetNullText(ownerContext, out nullText);

			// nullText is an empty string rather than null, so a caller that ignores the false
			// return can still use the value without a null check.
			nullText = string.Empty;
			return false;
		}

		/// <summary>
		/// Retrieves the pad character
		/// </summary>
		/// <param name="ownerContext">OwnerContext over which the operations takes place</param>
		/// <param name="padChar">Pad character</param>
		/// <returns>True if pad char has been set by the owner</returns>
		public virtual bool GetPadChar(object ownerContext, out char padChar)
		{
			EmbeddableEditorOwnerBase owner = this.DetermineOwner(ownerContext);

			if (owner != null)
				return owner.GetPadChar(ownerContext, out padChar);

			// The '\0' char only satisfies the out parameter, and the false return marks it as not
			// set. The prompt and password methods below follow the same rule.
			padChar = '\0';
			return false;
		}

		/// <summary>
		/// Retrieves prompt character
		/// </summary>
		/// <param name="ownerContext">OwnerContext over which the operations takes place</param>
		/// <param name="promptChar">Prompt character</param>
		/// <returns>True if prompt char has been set by the owner</returns>
		public virtual bool GetPromptChar(object ownerContext, out char promptChar)
		{
			EmbeddableEditorOwnerBase owner = this.DetermineOwner(ownerContext);

			if (owner != null)
				return owner.GetPromptChar(ownerContext, out promptChar);

			promptChar = '\0';
			return false;
		}

		/// <summary>
		/// Retrieves password character
		/// </summary>
		/// <param name="ownerContext">OwnerContext over which the operations takes place</param>
		/// <param name="passwordChar">Password character</param>
		/// <returns>True if password char has been set by the owner</returns>
		public virtual bool GetPasswordChar(object ownerContext, out char passwordChar)
		{
			EmbeddableEditorOwnerBase owner = this.DetermineOwner(ownerContext);

			if (owner != null)
				return owner.GetPasswordChar(ownerContext, out passwordChar);

			passwordChar = '\0';

			return false;
		}

		/// <summary>
		/// Retrieves the value list associated with this element
		/// </summary>
		/// <param name="ownerContext">OwnerContext over which the operations takes place</param>
		/// <returns>Value list associated with the owner</returns>
		public virtual IValueList GetValueList(object ownerContext)
		{
			EmbeddableEditorOwnerBase owner = this.DetermineOwner(ownerContext);

			if (owner != null)
				return owner.GetValueList(ownerContext);

			return null;
		}

		/// <summary>
		/// Determines whether the embeddable element wants the indicated key processed by the editor associated
		/// with the element. If an embeddable element wants an editor to process certain keys like up arrow, down arrow, 
		/// enter or other keys may be specific to the element.
		/// </summary>
		/// <param name="keyData">Sent with a KeyEventArgs object in the KeyDown and KeyUp events.</param>
		/// <param name="element">Embeddable element that needs the editor to process the key</param>
		/// <returns>True if the indicated key should be processed by the editor; false if the key should NOT be</returns>
		public virtual bool IsKeyMapped(Keys keyData, EmbeddableUIElementBase element)
		{
			// By default no key is claimed for the editor. An owner that needs arrow or Enter keys
			// handled must override this method.
			return false;
		}

		/// <summary>
		/// Indicates whether the text element contains multiline data.
		/// </summary>
		/// <param name="ownerContext">OwnerContext over which the operations takes place</param>
		/// <returns>True if multi line</returns>
		public virtual bool IsMultiLine(object ownerContext)
		{
			EmbeddableEditorOwnerBase owner = this.DetermineOwner(ownerContext);

			return owner != null && owner.IsMultiLine(ownerContext);
		}

		/// <summary>
		/// Indicates whether the text is rendered vertically.
		/// </summary>
		/// <param name="ownerContext">OwnerContext over which the operations takes place</param>
		/// <returns>True if editor should be rendered vertically</returns>
		public virtual bool IsVertical(object ownerContext)
		{
			EmbeddableEditorOwnerBase owner = this.DetermineOwner(ownerContext);

			return owner != null && owner.IsVertical(ownerContext);
		}

		/// <summary>
		/// Determines if an editor is in read only mode
		/// </summary>
		/// <param name="ownerContext">Context under which the operation is taking place</param>
		/// <returns>True if the editor should be read-only.</returns>
		public virtual bool IsReadOnly(object ownerContext)
		{
			EmbeddableEditorOwnerBase owner = this.DetermineOwner(ownerContext);
			return owner != null && owner.IsReadOnly(ownerContext);
		}

		/// <summary>
		/// Determines if an editor must select from value list
		/// </summary>
		/// <param name="ownerContext">OwnerContext over which the operations takes place</param>
		/// <returns>True if editor must select from value list</returns>
		public virtual bool MustSelectFromList(Object ownerContext)
		{
			EmbeddableEditorOwnerBase owner = this.DetermineOwner(ownerContext);

			return owner != null && owner.MustSelectFromList(ownerContext);
		}

		/// <summary>
		/// Determines if an editor must display from value list
		/// </summary>
		/// <param name="ownerContext">OwnerContext over which the operations takes place</param>
		/// <returns>True if editor must display from value list</returns>
		public virtual bool MustDisplayFromList(Object ownerContext)
		{
			EmbeddableEditorOwnerBase owner = this.DetermineOwner(ownerContext);
			if (owner != null)
				return owner.MustDisplayFromList(ownerContext);

			// With no owner, the display-from-list flag follows MustSelectFromList. A subclass
			// that overrides MustSelectFromList also changes this result.
			if (!this.MustSelectFromList(ownerContext))
				return false;

			return true;
		}

		/// <summary>
		/// Determines whether the value should be contained in the value list instead of simply assuming that it is.
		/// </summary>
		/// <param name="ownerContext">OwnerContext over which the operations takes place</param>
		/// <returns>True if value has to be contained inside value list</returns>
		public virtual bool EnsureValueIsInList(Object ownerContext)
		{
			EmbeddableEditorOwnerBase owner = this.DetermineOwner(ownerContext);
			return owner != null && owner.EnsureValueIsInList(ownerContext);
		}

		/// <summary>
		/// Indicates whether text will wrap.
		/// </summary>
		/// <param name="ownerContext">OwnerContext over which the operations takes place</param>
		/// <returns>True if will wrap.</returns>
		public virtual bool WrapText(Object ownerContext)
		{
			EmbeddableEditorOwnerBase owner = this.DetermineOwner(ownerContext);

			if (owner != null)
				return owner.WrapText(ownerContext);

			// To make teh object work as expected.
			return this.IsMultiLine(ownerContext);
		}

		/// <summary>
		/// Retrieves value for offset of drop down list from the drop down button.
		/// </summary>
		/// <param name="ownerContext">OwnerContext over which the operations takes place</param>
		/// <returns>Drop down list offset</returns>
		public virtual Size GetDropDownListOffset(object ownerContext)
		{
			EmbeddableEditorOwnerBase owner = this.DetermineOwner(ownerContext);

			if (owner != null)
				return owner.GetDropDownListOffset(ownerContext);

			return Size.Empty;
		}

		/// <summary>
		/// Retrieves the additional width to be applied to the drop down list.
		/// </summary>
		/// <param name="ownerContext">OwnerContext over which the operations takes place</param>
		/// <returns>Additional width of the drop down list</returns>
		public virtual int GetDropDownListAdditionalWidth(object ownerContext)
		{
			EmbeddableEditorOwnerBase owner = this.DetermineOwner(ownerContext);

			if (owner != null)
				return owner.GetDropDownListAdditionalWidth(ownerContext);

			return 0;
		}

		/// <summary>
		/// Retrieves image list to be displayed by the text element
		/// </summary>
		/// <param name="ownerContext">OwnerContext over which the operations takes place</param>
		/// <returns>Image List</returns>
		public virtual ImageList GetImageList(object ownerContext)
		{
			EmbeddableEditorOwnerBase owner = this.DetermineOwner(ownerContext);

			if (owner != null)
				return owner.GetImageList(ownerContext);


			return null;
		}

		/// <summary>
		/// Retrieves the value lists collection associated with this element
		/// </summary>
		/// <param name="ownerContext">OwnerContext over which the operations takes place</param>
		/// <returns>Value lists collection associated with the owner</returns>
		public virtual ValueListsCollection GetValueListsCollection(object ownerContext)
		{
			EmbeddableEditorOwnerBase owner = this.DetermineOwner(ownerContext);

			if (owner != null)
				return owner.GetValueListsCollection(ownerContext);


			return null;
		}

		/// <summary>
		/// Retrieves the size of each image to be displayed
		/// </summary>
		/// <param name="ownerContext">OwnerContext over which the operations takes place</param>
		/// <param name="sizeOfImages"></param>
		/// <returns>True if size of images needs to be returned</returns>
		public virtual bool GetSizeOfImages(object ownerContext, out Size sizeOfImages)
		{
			EmbeddableEditorOwnerBase owner = this.DetermineOwner(ownerContext);

			if (owner != null)
				return owner.GetSizeOfImages(ownerContext, out sizeOfImages);

			sizeOfImages = Size.Empty;
			return false;
		}

		/// <summary>
		/// Returns the border style.
		/// </summary>
		/// <param name="ownerContext">OwnerContext over which the operations takes place</param>
		/// <param name="borderStyle">Border styles</param>
		/// <returns>True if border style has been set</returns>
		public virtual bool GetBorderStyle(object ownerContext, out UIElementBorderStyle borderStyle)
		{
			EmbeddableEditorOwnerBase owner = this.DetermineOwner(ownerContext);

			if (owner != null)
				return owner.GetBorderStyle(ownerContext, out borderStyle);

			borderStyle = UIElementBorderStyle.Default;
			return false;
		}

		/// <summary>
		/// Returns the button style.
		/// </summary>
		/// <param name="ownerContext">OwnerContext over which the operations takes place</param>
		/// <param name="buttonStyle">Button style</param>
		/// <returns>True if button style has been set</returns>
		public virtual bool GetButtonStyle(object ownerContext, out UIElementButtonStyle buttonStyle)
		{
			EmbeddableEditorOwnerBase owner = this.DetermineOwner(ownerContext);

			if (owner != null)
				return owner.GetButtonStyle(ownerContext, out buttonStyle);
	
			buttonStyle = UIElementButtonStyle.Default;
			return false;
		}

		/// <summary>
		/// Determines the style of element to draw.
		/// </summary>
		/// <param name="ownerContext">OwnerContext over which the operations takes place</param>
		/// <returns>Element display style</returns>
		public virtual EmbeddableElementDisplayStyle GetDisplayStyle(object ownerContext)
		{
			EmbeddableEditorOwnerBase owner = this.DetermineOwner(ownerContext);

			if (owner != null)
				return owner.GetDisplayStyle(ownerContext);

			return EmbeddableElementDisplayStyle.Standard;
		}

		/// <summary>
		/// Indicates if the editors in the association with this object should have hot tracking enabled
		/// </summary>
		/// <param name="ownerContext">OwnerContext over which the operations takes place</param>
		/// <returns>True if hot tracking should be enabled</returns>
		public virtual bool IsHotTrackingEnabled(object ownerContext)
		{
			EmbeddableEditorOwnerBase owner = this.DetermineOwner(ownerContext);

			// Hot tracking defaults to enabled when no other owner exists.
			return owner == null || owner.IsHotTrackingEnabled(ownerContext);
		}

		/// <summary>
		/// Determines whether the appearance of the elment should render as if it had the input focus.
		/// </summary>
		/// <param name="ownerContext">OwnerContext over which the operations takes place</param>
		/// <returns>True if the element should be rendered as if it's active.</returns>
		public virtual DefaultableBoolean DrawAsActive(object ownerContext)
		{
			EmbeddableEditorOwnerBase owner = this.DetermineOwner(ownerContext);

			if (owner != null)
				return owner.DrawAsActive(ownerContext);

			// Default leaves the choice of active rendering to the caller rather than forcing true
			// or false.
			return DefaultableBoolean.Default;
		}

		/// <summary>
		/// Determines if the an editor should be put into edit mode automatically when activated
		/// </summary>
		/// <param name="ownerContext">OwnerContext over which the operations takes place</param>
		/// <returns>True if editors should be in edit mode whenever activated on the owner</returns>
		public virtual bool GetAutoEdit(object ownerContext)
		{
			EmbeddableEditorOwnerBase owner = this.DetermineOwner(ownerContext);

			return owner != null && owner.GetAutoEdit(ownerContext);
		}

		/// <summary>
		/// Determines the padding to be used.
		/// </summary>
		/// <param name="ownerContext">OwnerContext over which the operations takes place</param>
		/// <param name="padding">Size of image should be returned</param>
		/// <returns>True if size of images needs to be returned</returns>
		public virtual bool GetPadding(object ownerContext, out Size padding)
		{
			EmbeddableEditorOwnerBase owner = this.DetermineOwner(ownerContext);

			if (owner != null)
				return owner.GetPadding(ownerContext, out padding);

			padding = Size.Empty;
			return false;
		}

		/// <summary>
		/// Notifies the owner that an editor is now active.
		/// </summary>
		/// <param name="editor">Active editor</param>
		public virtual void OnEnterEditor(EmbeddableEditorBase editor)
		{
		}

		/// <summary>
		/// Notifies the owner that an editor has been deactivated.
		/// </summary>
		/// <param name="editor">Deactivated editor</param>
		public virtual void OnLeaveEditor(EmbeddableEditorBase editor)
		{
		}


		#region Raise Event Methods
		/// <summary>
		/// Called by an editor to raise the KeyDown event on the EmbeddableEditorOwnerBase
		/// </summary>
		public void RaiseKeyDown(KeyEventArgs e)
		{
			// The null check is needed because invoking an event with no subscribers throws a
			// NullReferenceException.
			if (KeyDown != null)
				KeyDown(this, e);
		}

		/// <summary>
		/// Called by an editor to raise the KeyUp event on the EmbeddableEditorOwnerBase
		/// </summary>
		public void RaiseKeyUp(KeyEventArgs e)
		{
			if (KeyUp != null)
				KeyUp(this, e);
		}

		/// <summary>
		/// Called by an editor to raise the KeyPress event on the EmbeddableEditorOwnerBase
		/// </summary>
		public void RaiseKeyPress(KeyPressEventArgs e)
		{
			if (KeyPress != null)
				KeyPress(this, e);
		}

		#endregion // Raise Event Methods
		
		/// <summary>
		/// Gets the transparent color in the <see cref=" Infragistics.Win.EmbeddableImageUIElement"/>
		/// </summary>
		/// <param name="ownerContext">OwnerContext over which the operations takes place</param>
		/// <returns>Returns a transparent color in an <see cref="Infragistics.Win.EmbeddableImageUIElement"/></returns>
		public virtual Color GetImageTransparentColor(Object ownerContext)
		{
			EmbeddableEditorOwnerBase owner = this.DetermineOwner(ownerContext);

			if (owner != null)
				return owner.GetImageTransparentColor(ownerContext);

			return Color.Transparent;
		}

		/// <summary>
		/// Returns the context menu associated with the editor
		/// </summary>
		/// <param name="ownerContext">OwnerContext over which the operations takes place</param>
		/// <returns>ContextMenu</returns>
		public virtual System.Windows.Forms.ContextMenu GetContextMenu(object ownerContext)
		{
			EmbeddableEditorOwnerBase owner = this.DetermineOwner(ownerContext);

			if (owner != null)
				return owner.GetContextMenu(ownerContext);

			return null;
		}

		/// <summary>
		/// Determines whether the editor should resize by the owner.
		/// </summary>
		/// <param name="ownerContext">Context under which the operation is taking place</param>
		/// <param name="autoSizeEdit">Boolean indicating whether to resize</param>
		/// <param name="startSize">Initial size of the editor</param>
		/// <param name="maxSize">Size that this editor can be resized to.</param>
		/// <returns>
		/// Boolean indicating whether owner has resized the editor.
		/// </returns>
		public virtual bool GetAutoSizeEditInfo(object ownerContext, out bool autoSizeEdit, out Size startSize, out Size maxSize)
		{
			EmbeddableEditorOwnerBase owner = this.DetermineOwner(ownerContext);

			if (owner != null)
				return owner.GetAutoSizeEditInfo(ownerContext, out autoSizeEdit, out startSize, out maxSize);

			autoSizeEdit = false;
			startSize = Size.Empty;
			maxSize = Size.Empty;

			return false;
		}

		/// <summary>
		/// Retrieves the extended information associated with this element.
		/// </summary>
		/// <param name="ownerContext">OwnerContext over which the operations takes place</param>
		/// <param name="info">Extended information object</param>
		/// <returns>True if owner has set the extended information object, false otherwise</returns>
		public virtual bool GetExtendedInfo(object ownerContext, ref object info)
		{
			// Like most members here, GetExtendedInfo is virtual, so a derived owner can
			// replace this delegation.
			EmbeddableEditorOwnerBase owner = this.DetermineOwner(ownerContext);

			if (owner != null)
				return owner.GetExtendedInfo(ownerContext, ref info);

			// Because info is passed by ref, the caller's variable is cleared to null whenever no
			// owner exists.
			info = null;
			return false;
		}

		/// <summary>
		/// Determines whether the editor will draw the defauld cursor or uses a custom cursor.
		/// </summary>
		/// <param name="ownerContext">OwnerContext over which the operations takes place</param>
		/// <returns>True if default cursor should be drawn.</returns>
		public virtual bool UseDefaultEditorCursor(object ownerContext)
		{
			EmbeddableEditorOwnerBase owner = this.DetermineOwner(ownerContext);

			// The default cursor is used when no owner can say otherwise.
			return owner == null || owner.UseDefaultEditorCursor(ownerContext);
		}

		/// <summary>
		/// Determines the visible scroll bars when the editor is multi-line.
		/// </summary>
		/// <param name="ownerContext">OwnerContext over which the operations takes place</param>
		/// <returns>Scroll bars</returns>
		public virtual System.Windows.Forms.ScrollBars GetTextBoxScrollBars(object ownerContext)
		{
			EmbeddableEditorOwnerBase owner = DetermineOwner(ownerContext);

			if (null != owner)
				return owner.GetTextBoxScrollBars(ownerContext);

			return System.Windows.Forms.ScrollBars.None;
		}

		#endregion Public

		#region Private

		/// <summary>
		/// Determines the owner to be used in all operations.
		/// </summary>
		/// <param name="ownerContext">Context that is requesting the operation</param>
		private EmbeddableEditorOwnerBase DetermineOwner(object ownerContext)
		{
			// The editor comes from the abstract GetEditor, so a derived class decides which
			// editor serves a given context; a null editor or a null default owner both end in the
			// fallback path.
			EmbeddableEditorBase editor = this.GetEditor(ownerContext);

			if (editor != null && editor.DefaultOwner != null)
			{
				// When the editor's default owner is this same object, returning it would make
				// every delegating method call itself without end. Returning null here sends the
				// caller to its own fallback instead.
				if (editor.DefaultOwner != this)
					return editor.DefaultOwner;
			}

			return null;
		}

		#endregion Private

		#endregion Methods 
		
		#region Properties

        /// <summary>
        /// Returns true if we are in design mode
        /// </summary>
		public abstract bool DesignMode
		{
			// Used by the color picker element to avoid placing the live text box on the control
			// at design time.
			get;
		}
        
        #endregion Properties

		#region Abstract Methods
		/// <summary>
		/// Retrieves the value associated with the OwnerContext
		/// </summary>
		/// <param name="ownerContext">OwnerContext over which the operations takes place</param>
		/// <returns>Value associated with the OwnerContext. Typically the value of a property.</returns>
		public abstract object GetValue(object ownerContext);

		/// <summary>
		/// Retrieves editor associated with this OwnerContext
		/// </summary>
		/// <param name="ownerContext">OwnerContext over which the operations takes place</param>
		/// <returns>Embeddable editor</returns>
		public abstract EmbeddableEditorBase GetEditor(object ownerContext);
		#endregion Abstract Methods
	}

	#region EmbeddableClickEventArgs

	#region EmbeddableClickEventArgs
	/// <summary>
	/// Defines the event arguments for an embeddable element click event.
	/// </summary>
	public class EmbeddableClickEventArgs : EventArgs
	{
		/// <summary>
		/// Both fields are set only in the constructor and have no setters.
		/// </summary>
		private EmbeddableUIElementBase embeddableElement;
		private bool isButton;

		/// <summary>
		/// EmbeddableClickEventArguments
		/// </summary>
		/// <param name="embeddableElement">Embeddable Ui element in which the event takes place</param>
		/// <param name="isButton">Indicates if the element is button</param>
		public EmbeddableClickEventArgs(EmbeddableUIElementBase embeddableElement, bool isButton)
		{
			this.embeddableElement = embeddableElement;
			this.isButton = isButton;
		}

		/// <summary>
		/// Element against which the event is recorded
		/// </summary>
		public EmbeddableUIElementBase EmbeddableElement
		{
			get
			{
				return this.embeddableElement;
			}
		}

		/// <summary>
		/// Determines whether the element is a button.
		/// </summary>
		public bool IsButton
		{
			get
			{
				return this.isButton;
			}
		}
	}
	#endregion // ElementClickEventArgs

	#region EmbeddableMouseEventArgs
	/// <summary>
	/// Defines the event arguments for an embeddable element mouse event.
	/// </summary>
	public class EmbeddableMouseEventArgs : EmbeddableClickEventArgs
	{
		private MouseEventArgs mouseArgs;

		/// <summary>
		/// EmbeddableMouseEventArguments
		/// </summary>
		/// <param name="embeddableElement">Embeddable Ui element in which the event takes place</param>
		/// <param name="isButton">Indicates if the element is button</param>
		/// <param name="mouseArgs">Mouse arguments associated with mouse event.</param>
		public EmbeddableMouseEventArgs(EmbeddableUIElementBase embeddableElement, bool isButton, MouseEventArgs mouseArgs)
			: base(embeddableElement, isButton)
		{
			this.mouseArgs = mouseArgs;
		}

		/// <summary>
		/// Mouse event arguments
		/// </summary>
		public MouseEventArgs MouseArgs
		{
			get
			{
				return this.mouseArgs;
			}
		}
	}
	#endregion // EmbeddableMouseEventArgs
	
	#region EmbeddableMouseDownEventArgs

	/// <summary>
	/// Arguments passed to the EmbeddableElementMouseDown event. Contains MouseEventArgs as well.
	/// </summary>
	///
	///	<summary>
	///	Defines the event arguments for an embeddable element mouse down event.
	///	</summary>
	public class EmbeddableMouseDownEventArgs : EmbeddableMouseEventArgs
	{
		/// <summary>
		/// This is the only writable flag in the click argument types, so handlers can decide
		/// whether the mouse message is suppressed.
		/// </summary>
		private bool eatMessage;

		/// <summary>
		/// EmbeddableMouseDownEventArguments
		/// </summary>
		/// <param name="embeddableElement">Embeddable Ui element in which the event takes place</param>
		/// <param name="isButton">Indicates if the element is button</param>
		/// <param name="mouseArgs">Mouse arguments associated with mouse event.</param>
		/// <param name="eatMessage">Indicates whether the mouse message should be eaten.</param>
		public EmbeddableMouseDownEventArgs(EmbeddableUIElementBase embeddableElement, bool isButton, MouseEventArgs mouseArgs, bool eatMessage)
			: base(embeddableElement, isButton, mouseArgs)
		{
			this.eatMessage = eatMessage;
		}

		/// <summary>
		/// Determines if the message for this event should be suppressed.
		/// </summary>
		public bool EatMessage
		{
			get { return this.eatMessage; }
			set {this.eatMessage = value;}
		}
	}
	#endregion // EmbeddableMouseDownEventArgs

	#endregion // EmbeddableClickEventArgs

	#region BeforeExitEditModeEventArgs

	/// <summary>
	/// Arguments supplies by the BeforeExitEditMode event.
	/// </summary>
	public class BeforeExitEditModeEventArgs : System.ComponentModel.CancelEventArgs
	{
		private bool applyChanges;

		/// <summary>
		/// BeforeExitEditModeEventArgs
		/// </summary>
		/// <param name="applyChanges">Determines if changes should be applied</param>
		public BeforeExitEditModeEventArgs(bool applyChanges)
		{
			// ApplyChanges is fixed at construction, and the Cancel property comes from
			// CancelEventArgs.
			this.applyChanges = applyChanges;
		}

		/// <summary>
		/// Determines whether the changes made should be applied.
		/// </summary>
		public bool ApplyChanges
		{
			get { return applyChanges; }
		}
	}
	#endregion // BeforeExitEditModeEventArgs

}
