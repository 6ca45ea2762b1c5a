using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinProgressBar
{
	/// <summary>
	/// Draws the ultra progress bar.
	/// </summary>
	public class ProgressBarControlUIElement : ControlUIElementBase
	{
        private ProgressBarEmbeddableUIElement progressBarElem = null;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="progress">The <see cref="UltraProgressBar"/> that owns this element.</param>
		public ProgressBarControlUIElement( UltraProgressBar progress )
            : base(progress, progress)
		{
		}

		/// <summary>
		/// Returns the <see cref="UltraProgressBar">UltraProgressBar</see>.
		/// </summary>
		[Browsable(false)]
		public UltraProgressBar UltraProgressBar
		{
			get 
			{
				return (UltraProgressBar)this.Control;
			}
		}

        private ProgressBarEmbeddableUIElement ProgressBarElement
        {
            get
            {
                // The embedded element is created once on first use and reused, so its state
                // survives repeated layout passes.
                if (this.progressBarElem == null)
                    this.progressBarElem = new ProgressBarEmbeddableUIElement(this, this.UltraProgressBar.ProgressBarOwner, this.UltraProgressBar.ProgressEditor, null, false, false, true, false);

                return this.progressBarElem;
            }
        }

		/// <summary>
		/// Position the child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
            Rectangle r = this.RectInsideBorders;

            // Cleared first so that repeated layout passes never add the same child twice.
            this.ChildElements.Clear();

            UIElement progress = this.ProgressBarElement;
            progress.Rect = this.RectInsideBorders;
            this.ChildElements.Add(progress);
		}
	}
}
