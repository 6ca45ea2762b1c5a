/*
 * Lays out and drives the grid of color swatches inside a CustomColorBox control. On each layout
 * pass PositionChildElements clears the children, InitElements builds a new swatch array for the
 * current display style, and the swatches are added back as children. The VisualStudio style is an
 * 8x8 grid of 24-pixel cells. The other style is an 8x5 grid of 18-pixel cells placed between an
 * "Automatic" button and a "More colors" button. One focused swatch is shared by keyboard
 * navigation, the SelectedColor property and painting, and its index is carried over each time the
 * array is rebuilt.
 */
using System.Drawing;
using Infragistics.Shared;
using Infragistics.Win;
using System.Windows.Forms;
namespace Infragistics.Win
{
    using System;


    /// <summary>
    /// The UIElement representing the embeddable color editor
    /// </summary>
    public class CustomColorBoxUIElement : ControlUIElementBase
    {
        /// <summary>
        /// Created on first access through ShowMoreColorsButton and then reused on every layout
        /// pass, unlike the swatches and the automatic button, which are rebuilt each time.
        /// OnDispose releases it.
        /// </summary>
        private CustomColorBoxHotTrackingButtonUIElement showMoreColorsButton = null;
        /// <summary>
        /// The swatch that counts as current. SelectedColor reads its color, arrow keys move it,
        /// and SetFocusedElement swaps it. It stays null until the first InitElements call.
        /// </summary>
        private CustomColorBoxHotTrackingButtonUIElement focusedElement = null;
        /// <summary>
        /// Swatches in row-major order, eight per row, so index = row * 8 + column.
        /// DoKeyboardNavigation and GetElementIndexForColor depend on this ordering. The array is
        /// replaced on every layout pass.
        /// </summary>
        private CustomColorBoxHotTrackingButtonUIElement[] colorElements = null;
        /// <summary>
        /// Created lazily by the ToolTip property and shared by every swatch that asks for it.
        /// </summary>
        private ToolTip toolTip = null;

        /// <summary>
        /// Creates an instance of the element
        /// </summary>
        /// <param name="colorChooser"></param>
        public CustomColorBoxUIElement(CustomColorBox colorChooser) : base(colorChooser, colorChooser)
        {
        }

        #region Private/Internal Methods

        /// <summary>
        /// Builds a new swatch array for the chosen style, gives each swatch its rectangle, and
        /// then restores focus. The counter i walks the array in the same order as the nested row
        /// and column loops, so the array length must match the grid size.
        /// </summary>
        private void InitElements(bool visualStudio)
        {
            int i = 0;
            // Records the focused swatch's position before the old array is discarded. For
            // example, if the swatch at index 50 has focus in the VisualStudio style and the style
            // switches to the 40-swatch grid, the mapping below moves focus to index 0. If
            // focusedElement is not in the old array, IndexOf gives -1.
            int oldIndex = this.colorElements != null ? Array.IndexOf(this.colorElements, this.focusedElement) : -1;

            // The VisualStudio array holds 64 entries, matching the 8x8 loop below. The last 16
            // entries come from CustomColorBox.CustomColors indexes 0 to 15, so they fill indexes
            // 48 to 63. That collection must therefore have at least 16 entries.
            if (visualStudio)
            {
                // create 64 color CustomColorBoxHotTrackingButtonUIElements
                this.colorElements = new CustomColorBoxHotTrackingButtonUIElement[]
                     {
                         new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.White)),
                         new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(255, 192, 192))),
                         new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(255, 224, 192))),
                         new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(223, 255, 192))),
                         new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(192, 255, 192))),
                         new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(192, 255, 255))),
                         new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(192, 192, 255))),
                         new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(255, 192, 255))),
                         new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(224, 224, 224))),

                         new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(255, 128, 128))),
                         new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(255, 192, 128))),
                         new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(255, 255, 128))),
                         new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(128, 255, 128))),
                         new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(128, 255, 255))),
                         new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(128, 128, 255))),
                         new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(255, 128, 255))),
                         new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.Silver)),

                         new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.Red)),
                         new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(255, 128, 0))),
                         new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.Yellow)),
                         new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.Lime)),
                         new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.Aqua)),
                         new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.Blue)),
                         new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.Magenta)),
                         new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.Gray)),

                         new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(192, 0, 0))),
                         new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(192, 64, 0))),
                         new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(192, 192, 0))),
                         new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(0, 192, 0))),
                         new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(0, 192, 192))),
                         new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(0, 0, 192))),
                         new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(192, 0, 192))),
                         new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(64, 64, 64))),

                         new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.Maroon)),
                         new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(128, 64, 0))),
                         new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.Olive)),
                         new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.Green)),
                         new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.Teal)),
                         new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.Navy)),
                         new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.Purple)),
                         new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.Black)),

                         new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(64, 0, 0))),
                         new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(128, 64, 64))),
                         new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(64, 64, 0))),
                         new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(0, 64, 0))),
                         new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(0, 64, 64))),
                         new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(0, 0, 64))),
                         new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(64, 0, 64))),

                         new CustomColorBoxHotTrackingButtonUIElement(this, this.CustomColorBox.CustomColors[0], true),
                         new CustomColorBoxHotTrackingButtonUIElement(this, this.CustomColorBox.CustomColors[1], true),
                         new CustomColorBoxHotTrackingButtonUIElement(this, this.CustomColorBox.CustomColors[2], true),
                         new CustomColorBoxHotTrackingButtonUIElement(this, this.CustomColorBox.CustomColors[3], true),
                         new CustomColorBoxHotTrackingButtonUIElement(this, this.CustomColorBox.CustomColors[4], true),
                         new CustomColorBoxHotTrackingButtonUIElement(this, this.CustomColorBox.CustomColors[5], true),
                         new CustomColorBoxHotTrackingButtonUIElement(this, this.CustomColorBox.CustomColors[6], true),
                         new CustomColorBoxHotTrackingButtonUIElement(this, this.CustomColorBox.CustomColors[7], true),
                         new CustomColorBoxHotTrackingButtonUIElement(this, this.CustomColorBox.CustomColors[8], true),
                         new CustomColorBoxHotTrackingButtonUIElement(this, this.CustomColorBox.CustomColors[9], true),
                         new CustomColorBoxHotTrackingButtonUIElement(this, this.CustomColorBox.CustomColors[10], true),
                         new CustomColorBoxHotTrackingButtonUIElement(this, this.CustomColorBox.CustomColors[11], true),
                         new CustomColorBoxHotTrackingButtonUIElement(this, this.CustomColorBox.CustomColors[12], true),
                         new CustomColorBoxHotTrackingButtonUIElement(this, this.CustomColorBox.CustomColors[13], true),
                         new CustomColorBoxHotTrackingButtonUIElement(this, this.CustomColorBox.CustomColors[14], true),
                         new CustomColorBoxHotTrackingButtonUIElement(this, this.CustomColorBox.CustomColors[15], true)
                     };

                // the color grid point
                const int offsetX = 4;
                // Both offsets push the grid 4 pixels in from the element's top-left corner.
                const int offsetY = 4;
                int cbXLoc, cbYLoc;
                Rectangle rect; 
                // The outer loop is the row and the inner loop is the column, which produces the
                // row-major order that keyboard navigation assumes.
                for (cbYLoc = 0; cbYLoc < 8; cbYLoc++)
                {
                    for (cbXLoc = 0; cbXLoc < 8; cbXLoc++)
                    {
                        // Each cell is 24 pixels square. For example, array index 9 is row 1,
                        // column 1, so its rectangle is (1*24+4, 1*24+4) = (28, 28) with size
                        // 24x24.
                        rect = new Rectangle(cbXLoc * 24 + offsetX, cbYLoc * 24 + offsetY, 24, 24);
                        this.colorElements[i].Rect = rect;
                        i++;
                    }
                }
            }
            else
            { 
                // The non-VisualStudio array holds exactly 40 fixed colors, filling the 5-row by
                // 8-column loop below. It has no user-customizable entries.
                this.colorElements = new CustomColorBoxHotTrackingButtonUIElement[]
                  {
                    new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.Black)),
                    new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(153, 51, 0))),
                    new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(51, 51, 0))),
                    new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(0, 51, 0))),
                    new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(0, 51, 102))),
                    new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(0, 0, 128))),
                    new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(51, 51, 153))),
                    new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(51, 51, 51))),

                    new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(128, 0, 0))),
                    new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(255, 102, 0))),
                    new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(128, 128, 0))),
                    new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(0, 128, 0))),
                    new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(0, 128, 128))),
                    new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(0, 0, 255))),
                    new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(102, 102, 153))),
                    new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(128, 128, 128))),

                    new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(255, 0, 0))),
                    new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(255, 153, 0))),
                    new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(153, 204, 0))),
                    new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(51, 153, 102))),
                    new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(51, 204, 204))),
                    new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(51, 102, 255))),
                    new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(128, 0, 128))),
                    new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(153, 153, 153))),

                    new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(255, 0, 255))),
                    new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(255, 204, 0))),
                    new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(255, 255, 0))),
                    new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(0, 255, 0))),
                    new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(0, 255, 255))),
                    new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(0, 204, 255))),
                    new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(153, 51, 102))),
                    new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(192, 192, 192))),

                    new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(255, 153, 204))),
                    new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(255, 204, 153))),
                    new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(255, 255, 153))),
                    new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(204, 255, 204))),
                    new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(204, 255, 255))),
                    new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(153, 204, 255))),
                    new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(204, 153, 255))),
                    new CustomColorBoxHotTrackingButtonUIElement(this, new CustomColor(Color.FromArgb(255, 255, 255)))
                  };			   

                // the color grid point
                const int left = 3;
                // A top of 26 leaves room for the automatic button at y 2 to 25. Five rows of 18
                // pixels end at 26 + 90 = 116, which is where PositionChildElements places the
                // more-colors button.
                const int top = 26;
                int cbXLoc = 0;
                int cbYLoc = 0;
                Rectangle rect; 
                for (cbYLoc = 0; cbYLoc < 5; cbYLoc++)
                {
                    for (cbXLoc = 0; cbXLoc < 8; cbXLoc++)
                    {
                        // For example, index 9 is row 1, column 1, giving (1*18+3, 1*18+26) = (21,
                        // 44) with size 18x18. Eight columns span 144 pixels, the same width as
                        // the two buttons.
                        rect = new Rectangle(cbXLoc * 18 + left, cbYLoc * 18 + top, 18, 18);
                        this.colorElements[i].Rect = rect;
                        i++;
                    }
                }
            }

            // Focus is kept across rebuilds by mapping the old swatch index onto the new array. On
            // the first build it defaults to the first swatch.
            if (oldIndex >= 0)
                this.focusedElement = this.colorElements[oldIndex < this.colorElements.Length ? oldIndex : 0];
            else if (this.focusedElement == null)
                this.focusedElement = this.colorElements[0];
        }

        /// <summary>
        /// Returns whether the UIElement handles the MouseDown message
        /// </summary>
        /// <param name="msgInfo">Message information</param>
        /// <returns>Whether the class handled the message</returns>
        protected override bool OnPreMouseDown(ref Infragistics.Win.MouseMessageInfo msgInfo)
        {
            // Takes keyboard focus on any mouse press inside the element, before the base class
            // handles the message, so the control has focus whenever a swatch is clicked.
            if (!this.CustomColorBox.Focused)
                this.CustomColorBox.Focus();
            return base.OnPreMouseDown(ref msgInfo);
        }
               
        /// <summary>
        /// Posiitions the child elements
        /// </summary>
        protected override void PositionChildElements()
        {
            // this call actually clears the collection and the child elements
            this.ChildElements.Clear();

            // create the actual elements that are run on demand
            if (this.CustomColorBox.DisplayStyle == CustomColorBoxDisplayStyle.VisualStudio)
            {
                // Swatches are rebuilt on every layout pass, so element objects from an earlier
                // pass are no longer in colorElements. Only the focus index survives the rebuild.
                InitElements(true);
            }
            else
            {
                InitElements(false);
                // The automatic button is created new on each pass with the system window-text
                // color. No field keeps it, so it exists only as a child element.
                CustomColorBoxAutomaticTrackingButtonUIElement el = 
                    new CustomColorBoxAutomaticTrackingButtonUIElement(this, SystemColors.WindowText);
                // Both buttons are 144 pixels wide, starting at x 2. The more-colors button sits
                // directly under the grid, which ends at y 116.
                this.ShowMoreColorsButton.Rect = new Rectangle(2, 116, 144, 23);
                el.Rect = new Rectangle(2, 2, 144, 23);
                
                // Button captions come from the localized resource strings and are reassigned on
                // each layout pass.
                this.ShowMoreColorsButton.Text = Shared.SR.GetString("LDR_CustomColorBoxUIElement_MoreColors");
                el.Text = Shared.SR.GetString("LDR_CustomColorBoxUIElement_Automatic");
                // The two buttons are added before the swatches, so they come first in
                // ChildElements.
                this.ChildElements.Add(this.ShowMoreColorsButton);
                this.ChildElements.Add(el);
            }
            // Runs for both styles after the array has been rebuilt.
            this.ChildElements.AddRange(this.colorElements);			
        }
                
        #endregion //Private/Internal Methods

        #region Properties composition

        /// <summary>
        /// Lazily creates the shared more-colors button. Because OnDispose sets the field back to
        /// null, a later access creates a new one.
        /// </summary>
        private CustomColorBoxHotTrackingButtonUIElement ShowMoreColorsButton
        {
            get
            {
                if (this.showMoreColorsButton == null)
                {
                    this.showMoreColorsButton = new CustomColorBoxHotTrackingButtonUIElement(this);
                }
                return this.showMoreColorsButton;
            }
        }

        internal CustomColorBox CustomColorBox
        {
            get
            {
                // The constructor passes the CustomColorBox as the control, so this cast matches
                // the object that was passed in.
                return (CustomColorBox)this.Control;
            }
        }
               
        /// <summary>
        /// Repaints the old focused swatch and then the new one, so that both redraw with their
        /// updated focus state. focusedElement must already be non-null, which means InitElements
        /// has run at least once.
        /// </summary>
        internal void SetFocusedElement(CustomColorBoxHotTrackingButtonUIElement value)
        {
            this.focusedElement.Invalidate();
            this.focusedElement = value;
            this.focusedElement.Invalidate();
        }

        /// <summary>
        /// Only acts on a customizable focused swatch. It sets the swatch's displayed Color back to
        /// the color held in its CustomColor.
        /// </summary>
        internal void RestoreSelectedColor()
        {
            if (this.focusedElement != null && this.focusedElement.IsCustomizable)
            {
                this.focusedElement.Color = this.focusedElement.CustomColor.Color;
            }
        }

        /// <summary>
        /// Moves focus one cell across the row-major grid and pushes the new color to the control.
        /// Keys other than the four arrows are ignored.
        /// </summary>
        internal void DoKeyboardNavigation(Keys keyCode)
        {
            if (keyCode != Keys.Right &&
                keyCode != Keys.Left &&
                keyCode != Keys.Up &&
                keyCode != Keys.Down)
                return;

            bool visualStudio = this.CustomColorBox.DisplayStyle == CustomColorBoxDisplayStyle.VisualStudio;

            // The arithmetic below assumes this index lies in the current array, with eight
            // columns per row.
            int index = System.Array.IndexOf(this.colorElements, this.focusedElement);
            switch (keyCode)
            {
                // Indexes 0 to 7 form the top row, so Up does nothing there. For example, Up moves
                // index 10 to index 2.
                case Keys.Up:
                    if (index < 8)
                        return;
                    index = index - 8;
                    break;
                // The limit is the last index that still has a row below it. In the 40-swatch
                // grid, 31 + 8 = 39 is the final cell, so pressing Down on 35 does nothing. In the
                // 64-swatch grid, 55 + 8 = 63.
                case Keys.Down:
                    int limit = 31;
                    if (visualStudio)
                        limit = 55;
                    if (index > limit)
                        return;
                    index = index + 8;
                    break;
                // A multiple of 8 is the first column. For example, Left on index 8 does nothing,
                // while Left on 9 moves to 8.
                case Keys.Left:
                    if (index <= 0 || index % 8 == 0)
                        return;
                    index--;
                    break;
                // Moving is blocked in the last column, where (index + 1) is a multiple of 8. For
                // example, Right on 15 does nothing, while Right on 14 moves to 15. Moving is also
                // blocked at or beyond rightLimit.
                case Keys.Right:
                    int rightLimit = 40;
                    if (visualStudio)
                        rightLimit = 63;
                    if (index >= rightLimit || (index + 1) % 8 == 0)
                        return;
                    index++;
                    break;
            }

            // Focus changes here without SetFocusedElement. The whole element is invalidated
            // instead of just the two swatches.
            this.focusedElement = this.colorElements[index];
            // Reports the newly focused swatch's color to the control as its value.
            this.CustomColorBox.SyncValue(this.focusedElement.CustomColor.Color);
            this.Invalidate();
        }


        internal Color SelectedColor
        {
            get
            {
                // Returns White when no swatch is focused yet or the focused swatch has no
                // CustomColor.
                if (this.focusedElement == null || this.focusedElement.CustomColor == null)
                    return Color.White;
                else
                    return this.focusedElement.CustomColor.Color;
            }
            set
            {
                // Before the first layout there are no swatches, so the assignment is ignored.
                if (this.colorElements != null)
                {
                    // The search loop covers every entry up to and including GetUpperBound(0).
                    for (int i = 0; i <= this.colorElements.GetUpperBound(0); i++)
                    {
                        // The first swatch whose ARGB values match takes focus. If no swatch
                        // matches, focus and the display stay unchanged.
                        if (ColorEquals(this.colorElements[i].CustomColor.Color, value))
                        {
                            this.focusedElement = this.colorElements[i];
                            this.Invalidate();
                            return;
                        }
                    }
                }
            }
        }	

        /// <summary>
        /// Compares the four channel values only. This means a named color such as Color.Red
        /// matches one built with FromArgb(255, 0, 0), which Color.Equals would not treat as equal.
        /// </summary>
        bool ColorEquals(Color first, Color second)
        {
            if (first.R == second.R &&
                first.G == second.G &&
                first.B == second.B &&
                first.A == second.A)
                return true;
            return false;
        }

        /// <summary>
        /// Exposes the current focus holder. It is null until the first layout pass.
        /// </summary>
        internal CustomColorBoxHotTrackingButtonUIElement FocusedElement
        {
            get
            {
                return this.focusedElement;
            }
        }

        internal System.Windows.Forms.ToolTip ToolTip
        {
            get
            {
                if (this.toolTip == null)
                {
                    // All three delays are zeroed. In WinForms, setting AutomaticDelay also
                    // recomputes the other delays, so AutoPopDelay is assigned after it to leave
                    // it at zero.
                    this.toolTip = new System.Windows.Forms.ToolTip();
                    this.toolTip.InitialDelay = 0;
                    this.toolTip.AutomaticDelay = 0;
                    this.toolTip.AutoPopDelay = 0;
                }
                return this.toolTip;
            }
        }

        /// <summary>
        /// Returns the row-major position of the given swatch. It returns -1 for an element from an
        /// earlier layout pass, since the array is rebuilt each time. colorElements is null until
        /// the first layout, and Array.IndexOf throws on a null array.
        /// </summary>
        internal int GetElementIndexForColor(CustomColorBoxHotTrackingButtonUIElement elementToFind)
        {
            return Array.IndexOf(colorElements, elementToFind);
        }

        #endregion //Properties composition

        #region Disposal

        /// <summary>
        /// Disposes of the element when it is removed from the collection
        /// </summary>
        protected override void OnDispose()
        {
            // Only the lazily created more-colors button is disposed here. Swatches and the
            // automatic button are cleared from ChildElements on each layout pass.
            if (this.showMoreColorsButton != null)
            {
                this.showMoreColorsButton.Dispose();
                this.showMoreColorsButton = null;
            }
            // The base disposal runs after the field has been cleared, so a disposed button is not
            // reused.
            base.OnDispose();
        }

        #endregion //Disposal
    }
}
