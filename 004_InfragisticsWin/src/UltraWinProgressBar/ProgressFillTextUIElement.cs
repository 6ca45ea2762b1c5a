namespace Infragistics.Win.UltraWinProgressBar
{
	/// <summary>
	/// Drawing the progress bar's fill's text
	/// </summary>
	public class ProgressFillTextUIElement : TextUIElement
	{
        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">The parent fill ui element.</param>
        /// <param name="text">The text of the element.</param>
		public ProgressFillTextUIElement(ProgressBarFillUIElement parent, string text) : base( parent, text )
		{
		}

        #endregion Constructor

        #region DrawForeground

        /// <summary>
        /// Draws the foreground of the element. <seealso cref="DrawBackColor"/>.
        /// </summary>
        /// <param name="drawParams">Parameters and context information for the element being drawn.</param>
        protected override void DrawForeground( ref UIElementDrawParams drawParams )
        {
            ProgressBarUIElement element = this.GetAncestor(typeof(ProgressBarUIElement)) as ProgressBarUIElement;
            // Only non-continuous styles change the clip. ProgressInfo is assumed to be non-null
            // here.
            if ( element != null && element.ProgressInfo.Style != ProgressBarStyle.Continuous )
            {
				// Since we cannot change the clip region in the paint event of the control,
				// we need to explicitly pass in the clip bounds.
				// 
                System.Drawing.Region region = drawParams.Graphics.Clip;

                // Replaces the complex segment region with its bounding rectangle, so the text is
                // not cut at gaps between segments.
                System.Drawing.Region clip = new System.Drawing.Region( drawParams.Graphics.ClipBounds );
                if ( null != clip )
                {
                    drawParams.Graphics.Clip = clip;
                    // Assigning to Graphics.Clip copies the region, so the local region can be
                    // disposed at once.
                    clip.Dispose( );
                }

                base.DrawForeground( ref drawParams );

				// Restore the region now.
				//
                if ( null != region )
                {
                    drawParams.Graphics.Clip = region;
                    region.Dispose( );
                }
			}
			else
                base.DrawForeground( ref drawParams );
        }

        #endregion DrawForeground
	}
}
