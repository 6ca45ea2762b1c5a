using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;


namespace Infragistics.Win
{
    #region EditorWithTextDisplayTextUIElement Class
	/// <summary>
	/// Represents the element that displays the text in an editor which has a text display area.
	/// </summary>
	/// <seealso cref="EditorWithTextUIElement"/>
    public class EditorWithTextDisplayTextUIElement : TextUIElement
    {
        /// <summary>
        /// Stays null when the parent is not an EditorWithTextUIElement; every member below reads
        /// it without a null check, so such a parent leads to a NullReferenceException on first
        /// use.
        /// </summary>
        EditorWithTextUIElement textUIElement = null;

        /// <summary>
        /// Initializes a new <see cref="TextUIElement"/>.
        /// </summary>
        /// <param name="parentElement">Element to which this element will be added as a child.</param>
        /// <param name="text">The text to display.</param>
		/// <remarks>
		/// <see cref="TextUIElement.Text"/> property will be initialized to <paramref name="text"/> parameter.
		/// </remarks>
        public EditorWithTextDisplayTextUIElement(UIElement parentElement, string text)
            : base(parentElement, text)
        {
			if ( parentElement is EditorWithTextUIElement )
                this.textUIElement = parentElement as EditorWithTextUIElement;
        }

		/// <summary>
		/// Invoked to get the appearance to determine the appearance of the element.
		/// </summary>
		/// <param name="appearance"><see cref="AppearanceData"/> instance that is to be modified.</param>
		/// <param name="requestedPropFlags">The properties that need to be resolved.</param>
		/// <seealso cref="TextUIElement.InitAppearance"/>
		/// <seealso cref="AppearanceData"/>
		/// <seealso cref="ColorUIElementBase.InitAppearance"/>
		/// <seealso cref="ControlUIElementBase.InitAppearance"/>
        protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags)
        {
            #region Instance based appearances

            // The owner resolves the text area first, so its settings take priority over the
            // tooltip colours and the element's own alignment below.
            this.textUIElement.Owner.ResolveAppearance
                 (this.textUIElement.OwnerContext, ref appearance, ref requestedPropFlags, EmbeddableEditorArea.Text);

            // Tooltips use the system tooltip colours with no gradient, filling only what the
            // owner left unresolved.
            if (this.textUIElement.HighestLevelEmbeddableElement.IsToolTip)
            {
                // Assigned without checking HasPropertyBeenSet, so these replace any back and fore
                // colour the owner just supplied.
                appearance.BackColor = SystemColors.Info;
                appearance.ForeColor = SystemColors.InfoText;
                appearance.BackGradientStyle = GradientStyle.None;

                // Clearing the flags stops the "SelectedText" and base steps from replacing the
                // tooltip colours.
                requestedPropFlags &= ~AppearancePropFlags.BackColor;
                requestedPropFlags &= ~AppearancePropFlags.ForeColor;
                requestedPropFlags &= ~AppearancePropFlags.BackGradientStyle;
            }

            bool isHotTracking = this.textUIElement.IsHotTracking;
            // When the owner resolves the custom "SelectedText" area, the element's own alignment
            // is skipped; it is applied only when that call returns false.
            if (!this.textUIElement.Owner.ResolveAppearance
                (this.textUIElement.OwnerContext, ref appearance,ref requestedPropFlags,
                EmbeddableEditorArea.Custom, isHotTracking,"SelectedText"))
            {
                base.InitAppearance(ref appearance, ref requestedPropFlags);
            }

            #endregion
        }

        /// <summary>
        /// Gets a value indicating whether focus rectangle should be drawn to indicate that the element is focussed.
        /// </summary>
        /// <remarks>
        /// <p class="body">Note that the element also needs to have focus. To ensure that the element has focus, 
		/// use the <see cref="ControlUIElementBase.HasFocus"/>.</p>
        /// </remarks>
        /// <seealso cref="ControlUIElementBase.HasFocus"/>
        protected override bool DrawsFocusRect
        {
            get { return this.textUIElement.Owner.ShouldDrawFocus(this.textUIElement.OwnerContext); }
        }

        /// <summary>
        /// Perfoms the default of drawing the back color.
        /// </summary>
        /// <param name="drawParams"><see cref="UIElementDrawParams"/> instance that contain information about the underlying device 
        /// and the current drawing context.</param>
        /// <remarks>
        /// <p class="body">
        /// This method by default just calls DrawBackColor method on the <see cref="DrawUtility"/> class. 
        /// It takes essentially the exact same parameters is this method takes. The <b>GradientStyle</b> property 
        /// of the appearance is taken into account. If it is not a None, then the back color of the element gets 
        /// drawn with the special effects. There might be situations were though you might want to not draw the element's 
        /// gradient style and instead use the <see cref="UltraControlBase.GradientPaintBrush"/> property to 
        /// get the brush that's used to draw the gradient by the Infragistics controls.
        /// </p>
        /// <p class="note">
        /// <b>Note:</b> If <see cref="UltraControlBase.Transparent"/> gets set to true or <b>DrawsBackColor</b> 
        /// property of the <see cref="UIElement"/> returns false, this method doesn't do anything.
        /// </p>
        /// <seealso cref="ColorUIElementBase.BackColor"/>
        /// <seealso cref="ColorUIElementBase.DrawsBackColor"/>
        /// <seealso cref="ControlUIElementBase.Transparent"/>
        /// 
        /// </remarks>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            // A fresh AppearanceData asking only for BackColor, so the back colour comes from the
            // "SelectedText" area alone and is not taken from the element's own appearance.
            AppearanceData blankSelectionTextAppdata = new AppearanceData();
            
            AppearancePropFlags blankSelectionTextPropFlags = AppearancePropFlags.BackColor;

            // If the owner does not resolve "SelectedText", no back colour is painted at all.
            if (!this.textUIElement.Owner.ResolveAppearance(this.textUIElement.OwnerContext, ref blankSelectionTextAppdata,
                                                            ref blankSelectionTextPropFlags,
                                                            EmbeddableEditorArea.Custom,false,"SelectedText"))
                return;
            // An empty colour would paint nothing, so Window is used instead.
            if (blankSelectionTextAppdata.BackColor.IsEmpty)
                blankSelectionTextAppdata.BackColor = SystemColors.Window;
            // Passing true draws in the enabled colour whatever the element's Enabled state.
            DrawUtility.DrawBackColor(drawParams.Graphics, ref blankSelectionTextAppdata,
                                      this.RectInsideBorders, this.RectInsideBorders, true);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the element is visually enabled.
        /// </summary>
        public override bool Enabled
        {
            get
            {
                // Read from the owner each time, so the value stored through the setter does not
                // change what this getter returns.
                return this.textUIElement.Owner.IsEnabled(textUIElement.OwnerContext);
            }
            set
            {
                base.Enabled = value;
            }
        }
    }
    #endregion
}
