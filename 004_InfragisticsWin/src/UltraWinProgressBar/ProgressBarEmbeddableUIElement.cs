using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinProgressBar
{
	/// <summary>
    /// An <see cref="EmbeddableUIElementBase"/> object that renders a number as a progress bar, based on an <see cref="ProgressBarEditor"/> object.
	/// </summary>
	public class ProgressBarEmbeddableUIElement : EmbeddableUIElementBase, IProgressBarInfo
	{
		/// <summary>
		/// Initializes a new <see cref="ProgressBarEmbeddableUIElement"/>
		/// </summary>
		/// <param name="parentElement">The <see cref="UIElement"/> that will be the parent of this element.</param>
		/// <param name="owner">The <see cref="EmbeddableEditorOwnerBase"/> object that will be associated with this element.</param>
		/// <param name="editor">The <see cref="EmbeddableEditorBase"/> object that created this element. Several of the element's shared properties (like <see cref="EmbeddableUIElementBase.Value"/> and <see cref="EmbeddableUIElementBase.Multiline"/>) are retrieved from the associated editor.</param>
		/// <param name="ownerContext">The context object that can be passed into several methods on the <paramref name="owner"/> object.</param>
		/// <param name="includeEditElements">Indicates whether elements necessary for editing positioned inside the area like a down arrow or spin buttons</param>
		/// <param name="reserveSpaceForEditElements">Indicates whether space should be reserved for elements like dropdownbuttons or spinner buttons even if those elements are not going to be included (if <paramref name="includeEditElements"/> is False space is allocated depending on the value of this parameter).</param>
		/// <param name="drawOuterBorders">Indicates whether sthe editor should render its outer borders.</param>
		/// <param name="isToolTip">Indicates whether the editor is being displayed in a tooltip.</param>
        public ProgressBarEmbeddableUIElement( UIElement parentElement,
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

        #region IProgressBarInfo Implementation

        int IProgressBarInfo.SegmentWidth
        {
            get
            {
                // Without a ProgressBarEditor, -1 is returned, which means the segment width is
                // derived from the bar size.
                ProgressBarEditor editor = this.Editor as ProgressBarEditor;

                if (editor != null)
                    return editor.SegmentWidth;

                return UltraProgressBar.DefaultSegmentWidth;
            }
        }

        System.IFormatProvider IProgressBarInfo.FormatInfo
        {
            get
            {
                return null;
            }
        }

        AppearanceBase IProgressBarInfo.Appearance
        {
            get
            {
                return null;
            }
        }

        AppearanceBase IProgressBarInfo.FillAppearance
        {
            get
            {
                ProgressBarEditor editor = this.Editor as ProgressBarEditor;

                if (editor != null)
                    return editor.FillAppearance;

                return null;
            }
        }
        
        /// <summary>
        /// Converts any value to an int and never throws. A null value, or one that fails both
        /// conversions, gives 0.
        /// </summary>
        private int GetProgressBarNumericValue(object val)
        {
            if (val == null)
                return 0;

            // A boxed int is unboxed directly and skips both conversion attempts.
            if (val is int)
                return (int)val;

            try
            {
                // IConvertible covers the numeric primitives and string; Convert.ToInt32 rounds,
                // so 2.5 becomes 2 and 3.5 becomes 4. An out-of-range value such as a large long
                // throws and falls through.
                if (val is IConvertible)
                    return System.Convert.ToInt32(val);
                else
                {
                    // This unbox succeeds only for a boxed decimal. Any other type throws here and
                    // moves on to the type converter.
                    decimal dval = (decimal)val;
                    return decimal.ToInt32(dval);
                }
            }
            catch { }

            try
            {
                // This is the last attempt. If the int converter cannot convert the value, 0 is
                // returned.
                TypeConverter converter = TypeDescriptor.GetConverter(typeof(int));
                return (int)converter.ConvertFrom(val);
            }
            catch { return 0; }
        }


        int IProgressBarInfo.Minimum
        {
            get
            {
                object val = null;

                // The owner's value takes priority. The editor's Minimum is used only when there
                // is no owner or the owner returns null, and 0 is used if there is no editor
                // either.
                if (this.Owner != null)
                    val = this.Owner.GetMinValue(this.OwnerContext);

                if (val == null)
                {
                    ProgressBarEditor editor = this.Editor as ProgressBarEditor;

                    if (editor != null)
                        return editor.Minimum;
                    else
                        return 0;
                }
                else
                    return this.GetProgressBarNumericValue(val);
            }
        }

        int IProgressBarInfo.Maximum
        {
            get
            {
                object val = null;

                // The same priority applies as for Minimum, with 100 as the default when there is
                // neither owner nor editor.
                if (this.Owner != null)
                    val = this.Owner.GetMaxValue(this.OwnerContext);

                if (val == null)
                {
                    ProgressBarEditor editor = this.Editor as ProgressBarEditor;

                    if (editor != null)
                        return editor.Maximum;
                    else
                        return 100;
                }
                else
                    return this.GetProgressBarNumericValue(val);
            }
        }

        int IProgressBarInfo.Value
        {
            get
            {
                object val = null;

                if (this.Owner != null)
                    val = this.Owner.GetValue(this.OwnerContext);

                // When there is no owner, the value is null and converts to 0. The editor's own
                // Value is not read here.
                return this.GetProgressBarNumericValue(val);
            }
        }

        string IProgressBarInfo.Label
        {
            get
            {
                ProgressBarEditor editor = this.Editor as ProgressBarEditor;

                if (editor != null)
                    return editor.Label;

                return null;
            }
        }

        string IProgressBarInfo.PercentFormat
        {
            get
            {
                // If there is no owner, an empty format is returned, never null.
                string format = string.Empty;

                if (this.Owner != null)
                {
                    System.IFormatProvider dummy;
                    this.Owner.GetFormatInfo(this.OwnerContext, out format, out dummy);
                }

                return format;
            }
        }

        bool IProgressBarInfo.ShowLabel
        {
            get
            {
                ProgressBarEditor editor = this.Editor as ProgressBarEditor;

                // With no ProgressBarEditor, the label is shown by default.
                return (editor == null) || editor.LabelVisible;
            }
        }

        System.Windows.Forms.Orientation IProgressBarInfo.Orientation
        {
            get
            {
                if (this.Owner != null && this.Owner.IsVertical(this.OwnerContext))
                    return Orientation.Vertical;

                return Orientation.Horizontal;
            }
        }

        UIElementBorderStyle IProgressBarInfo.BorderStyle
        {
            get
            {
                UIElementBorderStyle borderStyle;
                // Borders are reported only when this element draws outer borders and the owner
                // supplies a style; in all other cases the result is None.
                if (this.DrawOuterBorders && this.Owner != null && this.Owner.GetBorderStyle(this.OwnerContext, out borderStyle))
                    return borderStyle;

                return UIElementBorderStyle.None;
            }
        }

        ProgressBarStyle IProgressBarInfo.Style
        {
            get
            {
                ProgressBarEditor editor = this.Editor as ProgressBarEditor;

                if (editor != null)
                    return editor.Style;

                return ProgressBarStyle.Continuous;
            }
        }

        void IProgressBarInfo.ResolveAppearance(ref AppearanceData appData, ref AppearancePropFlags flags)
        {
            if (this.Owner != null)
                this.Owner.ResolveAppearance(this.OwnerContext,
                                             ref appData,
                                             ref flags);

            // The control-level resolution runs after the owner, so the owner's values take
            // priority and the control fills only the properties still requested.
            UltraProgressBar.ResolveAppearance(this, ref appData, ref flags);
        }

        void IProgressBarInfo.ResolveFillAppearance(ref AppearanceData appData, ref AppearancePropFlags flags)
        {
            if (this.Owner != null)
            {
                // Only the font and text-alignment flags are picked out, so the label in the fill
                // takes its font from the owner's display appearance.
                AppearancePropFlags fontProps = flags & (AppearancePropFlags.FontName | AppearancePropFlags.TextHAlign | AppearancePropFlags.TextVAlign | AppearancePropFlags.FontBold | AppearancePropFlags.FontItalic | AppearancePropFlags.FontUnderline  | AppearancePropFlags.FontStrikeout | AppearancePropFlags.FontSize | AppearancePropFlags.TextTrimming);

                // first get font-related properties
                //
                AppearancePropFlags t = fontProps;                
                this.Owner.ResolveAppearance(this.OwnerContext, ref appData, ref fontProps);

                // The resolver clears the flags it satisfies, so t with those bits removed leaves
                // only the font flags that were resolved.
                fontProps = (AppearancePropFlags)((long)t & ~(long)fontProps);

                // the font-related properties that were resolved are no longer requested
                //
                flags = (AppearancePropFlags)((long)flags & ~(long)fontProps);

                this.Owner.ResolveAppearance(this.OwnerContext, ref appData, ref flags, EmbeddableEditorArea.Fill);
            }
            
            UltraProgressBar.ResolveFillAppearance(this, ref appData, ref flags);
        }
        #endregion IProgressBarInfo Implementation

        #region EmbeddableUIElementBase Overrides

        #region PositionChildElements

        private ProgressBarUIElement progressElement;

        private ProgressBarUIElement ProgressElement
        {
            get
            {
                // create the progress bar element
                //
                if ( this.progressElement == null
                     || this.progressElement.Disposed )
                    this.progressElement = new ProgressBarUIElement( this, this );

                return this.progressElement;
            }
        }

        /// <summary>
        /// Positions the element's immediate children.
        /// </summary>
        protected override void PositionChildElements()
        {
            // clear out any child elements since we're going to reposition existing ones and create new ones if necessary
            //
            this.ChildElements.Clear();

            Rectangle r = this.RectInsideBorders;
			
			// position the progress bar element
			//
			this.ProgressElement.Rect = r;
            this.ChildElements.Add(this.ProgressElement);
		}

        #endregion PositionChildElements

        /// <summary>
        /// Indicates whether borders should be drawn around the focus rectangle when the element has focus.
        /// </summary>
        protected override bool DrawsFocusRect
        {
            get
            {
                return this.Owner != null && this.Owner.ShouldDrawFocus(this.OwnerContext);
            }
        }

        #endregion //EmbeddableUIElementBase Overrides
    }
}
