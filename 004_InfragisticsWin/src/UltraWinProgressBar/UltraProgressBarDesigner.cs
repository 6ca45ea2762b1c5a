using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Design;

using Infragistics.Shared;
using Infragistics.Win.UltraWinProgressBar;

namespace Infragistics.Win.UltraWinProgressBar
{
    /// <summary>
    /// Custom designer associated with UltraProgressbar control
    /// </summary>
    public class UltraProgressBarDesigner : UltraControlDesigner
    {

        /// <summary>
        /// Sets the component's defaults
        /// </summary>
        public override void OnSetComponentDefaults()
        {	
            // Call base class implementation first.
            base.OnSetComponentDefaults();

            // The type check limits the default text to progress bar controls.
            if ( this.Control != null && this.Control is Infragistics.Win.UltraWinProgressBar.UltraProgressBar )
            {
                // Default display text assigned when the control is first placed on a form.
                this.Control.Text = "[Formatted]";				
            }
        }
    }


	/// <summary>
	///	Define a type editor to associate with the Value property
	/// </summary>	
	public class ProgressBarValueTypeEditor : Infragistics.Win.Design.TrackBarEditor
	{
		/// <summary>
		/// Indicates whether paint preview is supported
		/// </summary>
		protected override bool PaintPreviewSupported { get { return false; } }

		/// <summary>
		/// Initializes the track bar
		/// </summary>
		/// <param name="trackBar">The track bar to initialize</param>
		protected override void InitializeTrackBar(System.Windows.Forms.TrackBar trackBar)
		{
			base.InitializeTrackBar (trackBar);

			IProgressBarInfo progressBar = Context as IProgressBarInfo;

			// When the edit context is not a progress bar, the track bar keeps the range set by
			// the base class.
			if (progressBar == null)
				return;

			// Runs after the base setup so the slider is bounded by the bar's own Minimum and
			// Maximum rather than the default range; a value picked outside those bounds could not
			// be assigned to the control.
			trackBar.SetRange(progressBar.Minimum, progressBar.Maximum);
		}
	}
}
