/*
 * Declares the shared contracts and value sets of a WinForms control library: interfaces that
 * controls, editors, value lists, progress bars and selection logic implement, plus enums,
 * delegates and two plain structs, with no method bodies. The interfaces connect through their
 * signatures: IUltraControl hands out the draw, creation and cursor filters and an
 * ISelectionManager, which in turn picks an ISelectionStrategy per item; IValueList is activated
 * and deactivated against an IValueListOwner and raises ListChanged through a delegate declared
 * here. Enum members carry explicit numbers, several enums define alias names that share a value,
 * and the [Flags] enums combine by bitwise OR.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
    /// <summary>
    /// Receives four notifications from an embedded text box; KeyEventArgs is a reference type, so
    /// anything a listener sets on it, such as Handled, is seen by the code that raised the event.
    /// </summary>
    public interface IEmbeddableTextBoxListener
    {
        void OnKeyDown(KeyEventArgs e);
        void OnKeyUp(KeyEventArgs e);
        void OnTextChanged();
        void OnLeave();
    }

    /// <summary>
    /// At design time, editors that honour EditorBrowsableState.Advanced hide this type from
    /// completion lists unless advanced members are shown; compiling and calling it are unaffected.
    /// </summary>
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    public interface IImageListProvider
    {
        ImageList ImageList { get; }
    }

    /// <summary>
    /// Attaches the same converter type that IValueList names, so design-time code that reads
    /// TypeConverterAttribute finds one converter for both contracts.
    /// </summary>
    [System.ComponentModel.TypeConverterAttribute(typeof(IValueListTypeConverter))]
    public interface IMRUListProvider
    {
        bool SupportsMRUList { get; }
        /// <summary>
        /// A non-generic ArrayList, so entries come back as object and need a cast; nothing in this
        /// interface ties its length to MaxItems.
        /// </summary>
        System.Collections.ArrayList MRUList { get; }
        int MaxItems { get; }
        void OnSelectionChangeCommitted(ValueListItem item);
    }

    public interface IProvidesEmbeddableEditor
    {
        EmbeddableEditorBase Editor { get; }
    }

    /// <summary>
    /// Item-level selection contract; its methods take Shared.ISelectableItem and most report
    /// success through a bool, so callers can tell whether a request took effect.
    /// </summary>
    public interface ISelectionManager
    {
        bool ActivateItem(Shared.ISelectableItem item);
        bool SelectItem(Shared.ISelectableItem item, bool forceToggle);
        bool UnselectItem(Shared.ISelectableItem item, bool forceToggle);
        bool SelectRange(Shared.ISelectableItem item, bool forceToggle);
        bool UnselectRange(Shared.ISelectableItem item, bool forceToggle);
        void SetPivotItem(Shared.ISelectableItem item, bool isRangeSelect);
        Shared.ISelectableItem GetPivotItem(Shared.ISelectableItem item);
        bool IsMaxSelectedItemsExceeded(Shared.ISelectableItem item);
        void ClearInitialSelection();
        void SetInitialSelection(Shared.ISelectableItem item);
        /// <summary>
        /// By ref, so the implementer can replace the caller's item with another and the caller
        /// goes on with the replacement.
        /// </summary>
        void TranslateItem(ref Shared.ISelectableItem item);
        bool OnDragStart(Shared.ISelectableItem item, Point mousePosition);
        /// <summary>
        /// By ref, so the implementer can change or reassign the caller's message info before the
        /// caller uses it again.
        /// </summary>
        void OnDragMove(ref MouseMessageInfo msginfo);
        void OnDragEnd(bool cancelled);
        void OnMouseUp(ref MouseMessageInfo msginfo);
        /// <summary>
        /// Chooses a strategy per item, so different items under one manager can follow different
        /// selection rules; the signature matches ISelectionStrategyFilter.GetSelectionStrategy.
        /// </summary>
        ISelectionStrategy GetSelectionStrategy(Shared.ISelectableItem item);
        bool IsItemSelectableWithCurrentSelection(Shared.ISelectableItem item);
        System.Windows.Forms.Control GetControl();
        Shared.ISelectableItem ItemNearestPoint(Point point, Shared.ISelectableItem item);
        void DoDragScrollVertical(int timerInterval);
        void DoDragScrollHorizontal(int timerInterval);
        /// <summary>
        /// Pairs with DoDragScrollVertical: the bool says whether to scroll and the ref interval
        /// lets this method hand back the interval that the Do call then takes as its argument; the
        /// horizontal pair has the same shape.
        /// </summary>
        bool DoesDragNeedScrollVertical(Point MouseLoc, ref int timerInterval);
        bool DoesDragNeedScrollHorizontal(Point MouseLoc, ref int timerInterval);
        void EnterSnakingMode(Shared.ISelectableItem item);
    }

    /// <summary>
    /// IsMultiSelect and IsSingleSelect are separate properties, so nothing here forces them to be
    /// opposites; the three-argument ProcessKeyBoardItem is the same call without the forceToggle
    /// flag.
    /// </summary>
    public interface ISelectionStrategy
    {
        bool OnMouseMessage(Shared.ISelectableItem item, ref MouseMessageInfo msginfo);
        bool ProcessKeyBoardItem(Shared.ISelectableItem item, bool shift, bool control);
        bool ProcessKeyBoardItem(Shared.ISelectableItem item, bool shift, bool control, bool forceToggle);
        void OnCancelMode();
        bool IsMultiSelect { get; }
        bool IsSingleSelect { get; }
        bool CanItemBeNavigatedTo(Shared.ISelectableItem selectableItem, bool shiftKeyDown, bool ctlKeyDown);
    }

    /// <summary>
    /// Same signature as ISelectionManager.GetSelectionStrategy, so a class implementing both
    /// interfaces satisfies them with one public method.
    /// </summary>
    public interface ISelectionStrategyFilter
    {
        ISelectionStrategy GetSelectionStrategy(Shared.ISelectableItem item);
    }

    public interface ISilentTextBoxOwner
    {
        void OnKeyDown(KeyEventArgs e);
        void OnKeyPress(KeyPressEventArgs e);
        void OnKeyUp(KeyEventArgs e);
        /// <summary>
        /// Keys keyData is the WinForms combined value: a key code ORed with modifier bits such as
        /// Keys.Shift or Keys.Control.
        /// </summary>
        bool ShouldProcessDialogKey(Keys keyData);
    }

    public interface IStatusBar
    {
        bool AutoSense { get; set; }
        string StatusText { get; set; }
    }

    public interface ISupportsActiveBorders
    {
        EmbeddableElementDisplayStyle DisplayStyle { get; }
        bool IsMouseOver { get; }
        Color BackColor { get; }
        /// <summary>
        /// Both arguments are by ref, so the implementer fills the caller's appearance data and can
        /// also change which properties the caller sees as still requested.
        /// </summary>
        void ResolveButtonAppearance(ref AppearanceData appData, ref AppearancePropFlags requestedProps);
    }

    public interface ISupportsAutoSize
    {
        /// <summary>
        /// Start and max sizes are plain ints; this interface sets no relation or lower bound among
        /// them.
        /// </summary>
        bool AutoSize { get; set; }
        int StartWidth { get; set; }
        int StartHeight { get; set; }
        int MaxWidth { get; set; }
        int MaxHeight { get; set; }
    }

    public interface IUIElementCreationFilter
    {
        bool BeforeCreateChildElements(UIElement parent);
        void AfterCreateChildElements(UIElement parent);
    }

    public interface IUIElementCursorFilter
    {
        void BeforeSetCursor(UIElement element, bool adjustableCursor, ref Cursor cursor);
    }

    public interface IUIElementDrawFilter
    {
        DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams);
        bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams);
    }

    /// <summary>
    /// Extends IUIElementProvider, so an implementer must also supply the four border, cursor and
    /// appearance members declared there.
    /// </summary>
    public interface IUIElementImageAndTextProvider : IUIElementProvider
    {
        Size GetScaledImageSize(ImageAndTextUIElement element);
        TextPlacement GetTextPlacement(ImageAndTextUIElement element);
        ScaleImage ScaleImage(ImageAndTextUIElement element);
        bool ShadowImage(ImageAndTextUIElement element);
        bool ReserveShadowSpace(ImageAndTextUIElement element);
        Image GetImage(ImageAndTextUIElement element);
        string GetText(ImageAndTextUIElement element);
        bool IsMultiLine(ImageAndTextUIElement element);
        Size GetTextPadding(ImageAndTextUIElement element);
        Size GetImagePadding(ImageAndTextUIElement element);
        Size GetPadding(ImageAndTextUIElement element);
        /// <summary>
        /// Rectangle is a struct, so only the ref lets the implementer's adjustment reach the
        /// caller; without it the change would land on a copy.
        /// </summary>
        void AdjustTextDisplayRect(ImageAndTextUIElement element, ref Rectangle displayRect);
        void AdjustImageDisplayRect(ImageAndTextUIElement element, ref Rectangle displayRect);
        bool IsVertical(ImageAndTextUIElement element);
        /// <summary>
        /// System.Drawing.Text.HotkeyPrefix chooses how an ampersand in the text is drawn: None
        /// shows it literally, Show underlines the next character, Hide drops the ampersand without
        /// underlining.
        /// </summary>
        System.Drawing.Text.HotkeyPrefix HotkeyPrefix(ImageAndTextUIElement element);
        bool WrapText(ImageAndTextUIElement element);
        bool UseTextPlacement(ImageAndTextUIElement element);
        bool RotateText(ImageAndTextUIElement element);
    }

    /// <summary>
    /// GetImage and AdjustImageDisplayRect share names with IUIElementImageAndTextProvider members
    /// but take DependentImageUIElement, so a class implementing both gets overloads rather than a
    /// clash.
    /// </summary>
    public interface IUIElementImageProvider : IUIElementProvider
    {
        Image GetImage(DependentImageUIElement element);
        void AdjustImageDisplayRect(DependentImageUIElement element, ref Rectangle displayRect);
    }

    /// <summary>
    /// Base contract of the text, image, and image-and-text providers; Border3DSide is a WinForms
    /// flags enum, so one return value can name several sides at once.
    /// </summary>
    public interface IUIElementProvider
    {
        UIElementBorderStyle GetBorderStyle(UIElement element);
        Border3DSide GetBorderSides(UIElement element);
        Cursor GetCursor(UIElement element);
        void InitElementAppearance(UIElement element, ref AppearanceData appearance, ref AppearancePropFlags requestedProps);
    }

    public interface IUIElementTextProvider : IUIElementProvider
    {
        string GetText(DependentTextUIElement element);
        bool IsMultiLine(DependentTextUIElement element);
        /// <summary>
        /// Unlike the image-and-text version, which returns a Size, this writes into the caller's
        /// Size, so the implementer sees the caller's starting value and may keep or change it.
        /// </summary>
        void GetTextPadding(DependentTextUIElement element, ref Size padding);
        void AdjustTextDisplayRect(DependentTextUIElement element, ref Rectangle displayRect);
        bool IsVertical(DependentTextUIElement element);
        System.Drawing.Text.HotkeyPrefix HotkeyPrefix(DependentTextUIElement element);
        bool WrapText(DependentTextUIElement element);
    }

    /// <summary>
    /// Lets code holding only the control reach its draw, creation and cursor filters and its
    /// selection manager.
    /// </summary>
    public interface IUltraControl
    {
        bool IsFlatMode { get; }
        bool SupportThemes { get; }
        IUIElementDrawFilter DrawFilter { get; }
        IUIElementCreationFilter CreationFilter { get; }
        IUIElementCursorFilter CursorFilter { get; }
        ISelectionManager SelectionManager { get; }
        Cursor DefaultCursor { get; }
        void FireMouseEnterElement(UIElementEventArgs e);
        void FireMouseLeaveElement(UIElementEventArgs e);
    }

    public interface IUltraControlElement
    {
        ControlUIElementBase MainUIElement { get; }
    }

    /// <summary>
    /// A value list is driven through an owner passed to Activate and DeActivate; the ref index on
    /// the lookup overloads lets a search report a position that GetText(int) and GetValue(int)
    /// then accept directly.
    /// </summary>
    [System.ComponentModel.TypeConverterAttribute(typeof(IValueListTypeConverter))]
    public interface IValueList
    {
        event ValueListChangedEventHandler ListChanged;
        void CloseUp();
        void Activate(IValueListOwner owner);
        void DeActivate(IValueListOwner owner);
        bool DropDown(Rectangle editAreaInScreenCoords, int index, string text);
        string GetText(Object dataValue, ref int index);
        string GetText(int index);
        Object GetValue(string text, ref int index);
        /// <summary>
        /// Extends the two-argument lookup with a starting position and a partial-match flag; index
        /// is still by ref for the result.
        /// </summary>
        Object GetValue(string text, ref int index, int beginAtIndex, bool partial);
        Object GetValue(int index);
        bool IsDroppedDown { get; }
        int SelectedItemIndex { get; set; }
        int ItemCount { get; }
        void ScrollPageUpPageDown(bool pageUp);
        void ResolveItemAppearance(int itemIndex, ref AppearanceData appData, ref AppearancePropFlags flags);
        bool ShouldDisplayText { get; }
        bool ShouldDisplayImage { get; }
        bool SortByValue { get; }
        void MoveNextItemPreviousItem(bool previous);
        void MoveFirstItemLastItem(bool last);
    }

    /// <summary>
    /// Counterpart handed to IValueList.Activate; it supplies the controls, images and value lists
    /// the list draws from and receives the close-up and selection callbacks.
    /// </summary>
    public interface IValueListOwner
    {
        System.Windows.Forms.Control Control { get; }
        System.Windows.Forms.Control EditControl { get; }
        System.Windows.Forms.ImageList ImageList { get; }
        bool IsDropDownList { get; }
        void OnCloseUp();
        void OnSelectedItemChanged();
        void OnSelectionChangeCommitted();
        Size SizeOfImages { get; }
        /// <summary>
        /// Unlike the other appearance resolvers in this file, requestedProps is passed by value,
        /// so the implementer cannot reassign the caller's variable.
        /// </summary>
        void ResolveValueListAppearance(ref AppearanceData appData, AppearancePropFlags requestedProps);        
        Infragistics.Win.ValueListsCollection ValueLists { get; }
        void OnListGotFocus();
    }

    /// <summary>
    /// ValueLists and Control match IValueListOwner's signatures exactly, so one class can
    /// implement both interfaces with a single pair of properties.
    /// </summary>
    public interface IValueListsCollectionProvider
    {
        Infragistics.Win.ValueListsCollection ValueLists { get; }
        System.Windows.Forms.Control Control { get; }
    }

    /// <summary>
    /// Values are explicit, so code that stores or compares them as integers keeps working only
    /// while the numbers stay the same; this holds for every numbered enum here.
    /// </summary>
    public enum ImageBackgroundOrigin
    {
        Relative = 0,
        Form = 1,
        Container = 2,
        Client = 3,
    }

    public enum ImageBackgroundStyle
    {
        Default = 0,
        Centered = 1,
        Stretched = 2,
        Tiled = 3,
    }

    public delegate void MeasureValueListItemEventHandler(object sender, MeasureValueListItemEventArgs e);
    public enum MouseMessageType
    {
        Down = 0,
        Move = 1,
        Up = 2,
    }

    public delegate void PropertyChangedEventHandler(object sender, PropertyChangedEventArgs e);
    /// <summary>
    /// No equals Never (0) and OnlyIfDifferent equals OnlyWhenNeeded (2); aliases compare equal,
    /// and ToString on a value with two names may print either name.
    /// </summary>
    public enum ScaleImage
    {
        Never = 0,
        Always = 1,
        OnlyWhenNeeded = 2,
        No = Never,
        OnlyIfDifferent = OnlyWhenNeeded,
    }

    /// <summary>
    /// These are bit flags: Shift is 1, Ctrl is 2 and Alt is 4, and each combined member is the sum
    /// of its parts, e.g. AltCtrl is 6 and All is 7. (keys &amp; Shift) != 0 is also true for
    /// ShiftCtrl, AltShift and All. None (also named Empty) is 0.
    /// </summary>
    [Flags]
    public enum SpecialKeys
    {
        None = 0,
        Empty = None,
        Shift = 1,
        Ctrl = 2,
        ShiftCtrl = Shift | Ctrl,
        Alt = 4,
        AltShift = Alt | Shift,
        AltCtrl = Alt | Ctrl,
        All = Shift | Ctrl | Alt,
    }

    public enum SpinButtonDisplayStyle
    {
        None = 0,
        OnLeft = 1,
        OnRight = 2,
    }

    /// <summary>
    /// Default is 0, so a field of this type that is never assigned holds Default; Above, Below,
    /// Left and Right are aliases for 1 to 4.
    /// </summary>
    public enum TextPlacement
    {
        Default = 0,
        AboveImage = 1,
        BelowImage = 2,
        LeftOfImage = 3,
        RightOfImage = 4,
        Above = AboveImage,
        Below = BelowImage,
        Left = LeftOfImage,
        Right = RightOfImage,
    }

    /// <summary>
    /// None is 1, not 0, so a zero-initialized field means Default rather than no trimming.
    /// </summary>
    public enum TextTrimming
    {
        Default = 0,
        None = 1,
        Character = 2,
        EllipsisCharacter = 3,
        EllipsisPath = 4,
        EllipsisWord = 5,
        Word = 6,
    }

    /// <summary>
    /// FixedSingle is another name for Solid, value 1.
    /// </summary>
    public enum ToolTipBorderStyle
    {
        None = 0,
        Solid = 1,
        Raised = 2,
        FixedSingle = Solid,
    }

    public delegate void UIElementAdjustedEventHandler(object sender, UIElementAdjustedEventArgs e);
    /// <summary>
    /// A mutable struct with public fields: assigning it copies all six values, so a method must
    /// take it by ref for its changes to reach the caller.
    /// </summary>
    public struct UIElementAdjustmentRangeParams
    {
        public int maxDeltaLeft;
        public int maxDeltaUp;
        public int maxDeltaDown;
        public int maxDeltaRight;
        public Rectangle upDownAdjustmentBar;
        public Rectangle leftRightAdjustmentBar;
    }

    public enum UIElementBorderStyle
    {
        Default = 0,
        None = 1,
        Dotted = 2,
        Dashed = 3,
        Solid = 4,
        Inset = 5,
        Raised = 6,
        InsetSoft = 7,
        RaisedSoft = 8,
        Etched = 9,
        RaisedSoftFill = 10,
    }

    /// <summary>
    /// All four widths are 0 in default(UIElementBorderWidths).
    /// </summary>
    public struct UIElementBorderWidths
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }

    /// <summary>
    /// These are bit flags, and MouseDownAndOver is 1 | 2 = 3. (state &amp; MouseDownAndOver) != 0
    /// is true when either bit is set; requiring both needs (state &amp; MouseDownAndOver) ==
    /// MouseDownAndOver. Normal is 0, the state with no bits set.
    /// </summary>
    [Flags]
    public enum UIElementButtonState
    {
        Normal = 0,
        MouseDown = 1,
        MouseOver = 2,
        MouseDownAndOver = MouseDown | MouseOver,
        Inactive = 4,
        StateButtonDown = 8,
        Indeterminate = 16,
        /// <summary>
        /// Bits run 1, 2, 4, 8, 16, 32 with no gap, so every combination is a distinct number from
        /// 0 to 63; a hovered, pressed-in toggle is MouseOver | StateButtonDown = 2 + 8 = 10.
        /// </summary>
        Activated = 32,
    }

    /// <summary>
    /// Not a flags enum: the twenty styles number 0 to 19 in sequence and are not meant to be ORed.
    /// </summary>
    public enum UIElementButtonStyle
    {
        Default = 0,
        Button = 1,
        ButtonSoft = 2,
        Flat = 3,
        FlatBorderless = 4,
        PopupSoft = 5,
        PopupSoftBorderless = 6,
        Popup = 7,
        PopupBorderless = 8,
        Borderless = 9,
        Button3D = 10,
        ButtonSoftExtended = 11,
        OfficeXPToolbarButton = 12,
        Button3DOldStyle = 13,
        FlatButton = 14,
        OfficeXPButtonDistinct = 15,
        OnBarOrCustomizableButton = 16,
        ToolStackButton = 17,
        VisualStudioButton = 18,
        WindowsXPCommandButton = 19,
    }

    /// <summary>
    /// Normal and State are aliases for PushButton (0) and Toggle (1); Flat is 2 though declared
    /// after the aliases.
    /// </summary>
    public enum UIElementButtonType
    {
        PushButton = 0,
        Toggle = 1,
        Normal = PushButton,
        State = Toggle,
        Flat = 2,
    }

    public enum UIElementDisplayStyle
    {
        Default = 0,
        Standard = 1,
        Flat = 2,
    }

    public delegate void UIElementEventHandler(object sender, UIElementEventArgs e);
    public enum UltraComponentPropIds
    {
        Visible = 0,
        Enabled = 1,
    }

    /// <summary>
    /// Starts at 1, so default(UltraControlPropIds), which is 0, matches no named member and
    /// Enum.IsDefined returns false for it.
    /// </summary>
    public enum UltraControlPropIds
    {
        AlphaBlendEnabled = 1,
        CreationFilter = 2,
        CursorFilter = 3,
        DrawFilter = 4,
        FlatMode = 5,
        SupportThemes = 6,
    }

    public enum VAlign
    {
        Default = 0,
        Top = 1,
        Middle = 2,
        Bottom = 3,
    }

    public delegate void ValueListChangedEventHandler(object sender, ValueListChangedEventArgs e);
    /// <summary>
    /// Not a flags enum: DataValueAndPicture is its own value 2, while DataValue | Picture would be
    /// 1 | 5 = 5, which is Picture.
    /// </summary>
    public enum ValueListDisplayStyle
    {
        Default = 0,
        DataValue = 1,
        DataValueAndPicture = 2,
        DisplayText = 3,
        DisplayTextAndPicture = 4,
        Picture = 5,
    }

    public enum ValueListPropIds
    {
        Appearance = 0,
        Add = 1,
        Clear = 2,
        DataValue = 3,
        DisplayStyle = 4,
        DisplayText = 5,
        Remove = 6,
        SortStyle = 7,
        Value = 8,
        ValueList = 9,
        ValueLists = 10,
        ValueListItem = 11,
        ValueListItems = 12,
    }

    public enum ValueListSortStyle
    {
        None = 0,
        Ascending = 1,
        Descending = 2,
        AscendingByValue = 3,
        DescendingByValue = 4,
    }
}

namespace Infragistics.Win.UltraWinDock
{
    public interface IDockingArea
    {
        int PriorityLevel { get; }
    }
}

namespace Infragistics.Win.UltraWinMaskedEdit
{
    /// <summary>
    /// Internal, so only this assembly, or one it names with InternalsVisibleTo, can use it; the
    /// same holds for MaskTokenKind.
    /// </summary>
    internal enum MaskParseState
    {
        Initial = 0,
        InSection = 1,
        Done = 2,
    }

    internal enum MaskTokenKind
    {
        Digit = 0,
        Letter = 1,
        AlphaNumeric = 2,
        AnyCharacter = 3,
        Literal = 4,
        Separator = 5,
        Placeholder = 6,
    }

    public enum DisplayCharIncludeMethod
    {
        Default = 0,
        Always = 1,
        Never = 2,
    }

    public enum FilterType
    {
        Unchanged = 0,
        LowerCase = 1,
        UpperCase = 2,
    }

    /// <summary>
    /// No [Flags], yet IncludeBoth is 3 = IncludeLiterals (1) + IncludePromptChars (2); a bit test
    /// (mode &amp; IncludeLiterals) != 0 is true for 1 and 3 but false for
    /// IncludeLiteralsWithPadding (4).
    /// </summary>
    public enum MaskMode
    {
        Raw = 0,
        IncludeLiterals = 1,
        IncludePromptChars = 2,
        IncludeBoth = 3,
        IncludeLiteralsWithPadding = 4,
    }

    /// <summary>
    /// Starts at 1, so 0 is not a named action.
    /// </summary>
    public enum MaskedEditAction
    {
        NextCharacter = 1,
        PrevCharacter = 2,
        FirstCharacter = 3,
        AfterLastCharacter = 4,
        NextSection = 5,
        PrevSection = 6,
        Delete = 7,
        Backspace = 8,
        Copy = 9,
        Cut = 10,
        Paste = 11,
        ToggleInsertionMode = 12,
        SetPivot = 13,
        SelectSection = 14,
        UpKeyAction = 15,
        DownKeyAction = 16,
        NextControl = 17,
        PrevControl = 18,
    }

    /// <summary>
    /// Single bits from 1 up to 524288 (2 to the 19th), with 128 unused; e.g. Character |
    /// FirstCharacter | FirstSection is 1 + 2 + 8 = 11. No member is 0, so an empty state prints as
    /// "0".
    /// </summary>
    [Flags]
    public enum MaskedEditState
    {
        Character = 1,
        FirstCharacter = 2,
        LastCharacter = 4,
        FirstSection = 8,
        LastSection = 16,
        FirstCharacterInSection = 32,
        LastCharacterInSection = 64,
        AfterLastCharacter = 256,
        Selected = 512,
        UnInitialized = 1024,
        FirstEditSection = 2048,
        LastEditSection = 4096,
        NotInEditMode = 8192,
        NotSelected = 16384,
        EntirelySelected = 32768,
        TextSelected = 65536,
        FirstSectionSelected = 131072,
        AutoFillSelected = 262144,
        MultiSectionsSelected = 524288,
    }

    /// <summary>
    /// Shares its name with System.Windows.Forms.Orientation; a file importing both namespaces has
    /// to qualify whichever one it means.
    /// </summary>
    public enum Orientation
    {
        LeftToRight = 0,
        RightToLeft = 1,
    }

    public enum PropertyIds
    {
        Appearance = 1,
        Appearances = 2,
        DisplayChar = 3,
        DisplayChars = 4,
        Section = 5,
        Sections = 6,
        PadChar = 7,
        PromptChar = 8,
        AutoSize = 9,
        InsertMode = 10,
        InputMask = 11,
        Nullable = 12,
        SelectedTextBackColor = 13,
        SelectedTextForeColor = 14,
        BorderStyle = 15,
        ClipMode = 16,
        DataMode = 17,
        DisplayMode = 18,
        EditAs = 19,
        Padding = 20,
        Text = 21,
        Value = 22,
        SelectedText = 23,
        SelectionStart = 24,
        SelectionLength = 25,
        MaskLiteralsAppearance = 26,
        PromptCharacterAppearance = 27,
        SpinButtonDisplayStyle = 28,
        SpinButtonStyle = 29,
        DisplayStyle = 30,
    }
}

namespace Infragistics.Win.UltraWinProgressBar
{
    /// <summary>
    /// Read-only view of a progress bar; nothing in the interface requires Value to lie between
    /// Minimum and Maximum, and FormatInfo is an IFormatProvider that can accompany PercentFormat.
    /// </summary>
    public interface IProgressBarInfo
    {
        AppearanceBase Appearance { get; }
        AppearanceBase FillAppearance { get; }
        int Minimum { get; }
        int Maximum { get; }
        int Value { get; }
        string Label { get; }
        string PercentFormat { get; }
        bool ShowLabel { get; }
        /// <summary>
        /// WinForms' Horizontal/Vertical Orientation, not the LeftToRight/RightToLeft enum declared
        /// for masked edit.
        /// </summary>
        System.Windows.Forms.Orientation Orientation { get; }
        UIElementBorderStyle BorderStyle { get; }
        ProgressBarStyle Style { get; }
        void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps);
        void ResolveFillAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps);
        System.IFormatProvider FormatInfo { get; }
        int SegmentWidth { get; }
    }

    public enum ProgressBarPropertyIds
    {
        BorderStyle = 0,
        TextVisible = 1,
        Orientation = 2,
        Minimum = 3,
        Maximum = 4,
        Value = 5,
        Appearance = 6,
        FillAppearance = 7,
        Appearances = 8,
        Text = 9,
        Step = 10,
        PercentFormat = 11,
        Style = 12,
        FormatInfo = 13,
        SegmentWidth = 14,
    }

    public enum ProgressBarStyle
    {
        Continuous = 0,
        Segmented = 1,
        SegmentedPartial = 2,
    }
}

namespace Infragistics.Win.UltraWinScrollBar
{
    /// <summary>
    /// Increments and decrements come in adjacent pairs: 2 and 3 for small steps, 4 and 5 for large
    /// ones.
    /// </summary>
    public enum ScrollBarAction
    {
        First = 0,
        Last = 1,
        SmallIncrement = 2,
        SmallDecrement = 3,
        LargeIncrement = 4,
        LargeDecrement = 5,
    }

    public enum ScrollBarArrowStyle
    {
        OneAtEachEnd = 0,
        BothAtLeftTop = 1,
        BothAtRightBottom = 2,
        BothAtEachEnd = 3,
        None = 4,
    }

    public enum ScrollBarPropertyIds
    {
        MinMaxButtonsVisible = 0,
        Orientation = 1,
        ScrollBarArrowStyle = 2,
        Minimum = 3,
        Maximum = 4,
        Value = 5,
        SmallChange = 6,
        LargeChange = 7,
        Appearance = 8,
        NonAutoSize = 9,
        AutoSize = 10,
        ThumbAppearance = 11,
        ButtonAppearance = 12,
        TrackAppearance = 13,
        ButtonStyle = 14,
        UseDefaultContextMenu = 15,
        Owner = 16,
        ScrollBarLook = 17,
        ScrollBarInfo = 18,
        ScrollButtonSize = 19,
        RightToLeft = 20,
        Appearances = 21,
        Enabled = 22,
        ShowsFocus = 23,
        Visible = 24,
        ThumbReposition = 25,
        AutoDisable = 26,
        CancelScroll = 27,
        AutoRepeatDelay = 28,
        PriorityScrolling = 29,
    }

    /// <summary>
    /// ThumbDrag, Vertical and Horizontal are separate bits, so dragging the thumb of a vertical
    /// bar is 1 | 2 = 3; the type itself does not stop Vertical | Horizontal = 6.
    /// </summary>
    [Flags]
    public enum ScrollBarState
    {
        Empty = 0,
        ThumbDrag = 1,
        Vertical = 2,
        Horizontal = 4,
    }

    public enum UltraScrollBarEventIds
    {
        MouseEnterElement = 0,
        MouseLeaveElement = 1,
        ValueChanged = 2,
        Scroll = 3,
    }
}

namespace Infragistics.Win.UltraWinTabs
{
    /// <summary>
    /// Not flags: the three Default-based rotations are separate values 5 to 7, not Default (0)
    /// ORed with a Horizontal rotation.
    /// </summary>
    public enum CaptionOrientation
    {
        Default = 0,
        Horizontal = 1,
        HorizontalPlus90 = 2,
        HorizontalPlus180 = 3,
        HorizontalPlus270 = 4,
        DefaultPlus90 = 5,
        DefaultPlus180 = 6,
        DefaultPlus270 = 7,
    }

    public enum ScrollArrowStyle
    {
        Standard = 0,
        VisualStudio = 1,
    }

    public enum SelectTabDirection
    {
        FirstVisibleTab = 0,
        NextVisibleTab = 1,
        PreviousVisibleTab = 2,
        LastVisibleTab = 3,
    }

    public enum TabLineType
    {
        BeforeSelectedTab = 0,
        AfterSelectedTab = 1,
        Complete = 2,
    }

    public enum TabLocation
    {
        Top = 0,
        Bottom = 1,
        Left = 2,
        Right = 3,
    }

    public enum TabPropertyIds
    {
        TabItem = 0,
        Text = 1,
        Enabled = 2,
        ToolTip = 3,
        Appearance = 4,
        HotTrackAppearance = 5,
        SelectedAppearance = 6,
        TabWidth = 7,
        Appearances = 8,
        HotTracking = 9,
        TabAreaAppearance = 10,
        TabSizing = 11,
        SelectedTabIndex = 12,
        FirstDisplayedTabIndex = 13,
        FirstDisplayedTab = 14,
        SelectedTab = 15,
        Visible = 16,
        Settings = 17,
        Tabs = 18,
        TabInfo = 19,
        TabButtonStyle = 20,
        TabStyle = 21,
        ShowToolTips = 22,
        AutoSelect = 23,
        AutoSelectDelay = 24,
        SelectedTabAppearance = 25,
        HotTrackTabAppearance = 26,
        TabAppearance = 27,
        TabLocation = 28,
        ShowCloseButton = 29,
        ScrollButtons = 30,
        ShowButtonSeparators = 31,
        InterTabSpacing = 32,
        CaptionOrientation = 33,
        ButtonStyle = 34,
        TabItemSize = 35,
        TabHeight = 36,
        ImageSize = 37,
        ScaleImages = 38,
        HotkeyPrefix = 39,
        ImageList = 40,
        ScrollArrowStyle = 41,
        Padding = 42,
        TabsPerRow = 43,
        MaxTabWidth = 44,
    }

    public enum TabScrollButtons
    {
        None = 0,
        Always = 1,
        Automatic = 2,
    }

    /// <summary>
    /// TabsPerRow here is 5 and has no numeric link to TabPropertyIds.TabsPerRow, which is 43.
    /// </summary>
    public enum TabSizing
    {
        Default = 0,
        Fixed = 1,
        Justified = 2,
        AutoSize = 3,
        Compressed = 4,
        TabsPerRow = 5,
    }

    /// <summary>
    /// Selected and Hot are separate bits, so a selected tab under the mouse is 1 | 2 = 3, and
    /// Normal (0) can only be tested with ==.
    /// </summary>
    [Flags]
    public enum TabState
    {
        Normal = 0,
        Selected = 1,
        Hot = 2,
    }

    public enum TabStyle
    {
        Default = 0,
        PropertyPage = 1,
        StateButtons = 2,
        VisualStudio = 3,
        Flat = 4,
        Wizard = 5,
    }
}
