using System;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinProgressBar
{
	/// <summary>
	/// <see cref="EmbeddableEditorOwnerBase"/> derived class for 
	/// an <see cref="UltraProgressBar"/>.
	/// </summary>
	public class ProgressBarEmbeddableOwner : EmbeddableEditorOwnerBase
	{
		private UltraProgressBar progress = null;


		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="progressBar">Specified <see cref="UltraProgressBar"/>.</param>
		public ProgressBarEmbeddableOwner ( UltraProgressBar progressBar )
		{
			// Every override dereferences progress, so a null bar is rejected here and never
			// reaches them.
			if ( progressBar == null )
				throw new ArgumentNullException ( SR.GetString("LE_ArgumentNullException_146") ); 

			this.progress = progressBar;
		}


		/// <summary>
		/// Returns the enabled state of the <see cref="UltraProgressBar"/>.
		/// </summary>
		/// <param name="ownerContext">The context.</param>
		/// <returns>Returns the value of the <see cref="Control.Enabled"/> property.</returns>
		public  override bool IsEnabled( object ownerContext ) 
		{
			return this.progress.Enabled;
		}


		/// <summary>
		/// Returns false.
		/// </summary>
		/// <param name="ownerContext">The context.</param>
		/// <returns>Returns false.</returns>
		public override bool IsNullable ( object ownerContext )
		{
			return false;
		}
        
		/// <summary>
		/// Returns the resolved border style of the <see cref="UltraProgressBar"/>.
		/// </summary>
		/// <param name="ownerContext">The context.</param>
		/// <param name="borderStyle">Receives the resolved border style.</param>
		/// <returns>Returns true.</returns>
		public override bool GetBorderStyle( object ownerContext, out UIElementBorderStyle borderStyle ) 
		{
			borderStyle = this.progress.BorderStyleResolved;
			// Returns true even when the style is None, so the element always uses the control's
			// resolved style.
			return true;
		}

		/// <summary>
		/// Returns whether or not an <see cref="UltraProgressBar"/> is vertical.
		/// </summary>
		/// <param name="ownerContext">The context object. Can be null.</param>
		/// <returns>Returns true if the <see cref="UltraProgressBar"/> is vertical.</returns>
		public override bool IsVertical ( object ownerContext )
		{
			return this.progress.Orientation == Orientation.Vertical;
		}

		/// <summary>
		/// Returns the minimum value.
		/// </summary>
		/// <param name="ownerContext">The context.</param>
		/// <returns>Returns the value of the <see cref="UltraProgressBar.Minimum"/> property.</returns>
		public override object GetMinValue ( object ownerContext )
		{
			return (object)this.progress.Minimum;
		}

		/// <summary>
		/// Returns the maximum value.
		/// </summary>
		/// <param name="ownerContext">The context.</param>
		/// <returns>Returns the value of the <see cref="UltraProgressBar.Maximum"/> property.</returns>
		public override object GetMaxValue ( object ownerContext )
		{
			return (object)this.progress.Maximum;
		}

		/// <summary>
		/// Returns the value.
		/// </summary>
		/// <param name="ownerContext">The context.</param>
		/// <returns>Returns the value of the <see cref="UltraProgressBar.Value"/> property.</returns>
		public override object GetValue( object ownerContext ) 
		{
			return (object)this.progress.Value;
		}

		/// <summary>
		/// Returns the DataType of the underlying UltraProgressBar.
		/// </summary>
		/// <param name="ownerContext">The context.</param>
		/// <returns>Returns typeof(int).</returns>
		public override Type GetDataType( object ownerContext )
		{
			return typeof(int);
		}

		/// <summary>
		/// Returns the percent format and the format provider of the <see cref="UltraProgressBar"/>.
		/// </summary>
		/// <param name="ownerContext">The context.</param>
		/// <param name="format">Receives the percent format.</param>
		/// <param name="provider">Receives the format provider.</param>
		public override void GetFormatInfo( object ownerContext, out string format, out System.IFormatProvider provider )
		{
			format = this.progress.PercentFormat;
			provider = this.progress.FormatInfo;
		}

		/// <summary>
		/// Returns the underlying progress bar control.
		/// </summary>
		/// <param name="ownerContext">The context object. Can be null.</param>
		/// <returns>Returns the underlying progress bar control.</returns>
		public override System.Windows.Forms.Control GetControl(object ownerContext)
		{
			return this.progress;
		}


		/// <summary>
		/// Called when the <see cref="UltraProgressBar"/> needs to determine whether the control that contains the <see cref="UltraProgressBar"/> has focus.
		/// </summary>
		/// <param name="ownerContext">The context.</param>
		/// <returns>Returns true if the underlying progress bar control has the focus.</returns>
		public override bool ShouldDrawFocus ( object ownerContext )
		{
			return this.progress.Focused;
		}


		/// <summary>
		/// Indicates whether appearance properties should be resolved from the appearance infrastructure.
		/// </summary>
		/// <param name="ownerContext">The context object. Can be null.</param>
		/// <param name="appearance">The <see cref="AppearanceData"/> whose values (for properties indicated in the <paramref name="requestedProps"/>) should be initialized.</param>
		/// <param name="requestedProps">The <see cref="AppearancePropFlags"/> indicating which properties are of interest.</param>
		/// <param name="area">The <see cref="EmbeddableEditorArea"/> for which the appearance will apply. If that area can be highlighted (such as the Display or Fill area) the appearance will also be able to factor in whether or not the area should resolve to the HotTracking setting.</param>
		/// <param name="hotTracking">Indicates whether or not the area is currently hot-tracked (which may result in the HotTracking setting being applied to the resolved appearance). This parameter is ignored for non-highlightable areas.</param>
		/// <param name="customArea">If <paramref name="area"/> is <see cref="EmbeddableEditorArea.Custom"/>, indicates the custom area that should be resolved. Ignored for all other areas.</param>
		/// <returns>True if the appearance was resolved.</returns>
		/// <remarks>
		/// <p class="body">If an owner doesn't support the resolution of any appearance the overridden version of this method can simply return false.</p>
		/// </remarks>
		public override bool ResolveAppearance( 
			object ownerContext, 
			ref AppearanceData appearance, 
			ref AppearancePropFlags requestedProps, 
			EmbeddableEditorArea area, 
			bool hotTracking, 
			string customArea )
		{
			// handle the display area
			//
			if ( area == EmbeddableEditorArea.Default )
			{
				UltraProgressBar.ResolveAppearance( this.progress, ref appearance, ref requestedProps );
				return true;
			}
				// handle the fill element
			else if ( area == EmbeddableEditorArea.Fill )
			{
				UltraProgressBar.ResolveFillAppearance( this.progress, ref appearance, ref requestedProps );
				return true;
			}
			// Areas other than Display and Fill are not resolved by this owner.
			return false;
		}

		/// <summary>
		/// Returns whether the <see cref="UltraProgressBar"/> is in design mode.
		/// </summary>
		public override bool DesignMode 
		{
			get { return this.progress.IsDesignMode; }
		}

		/// <summary>
		/// Reference to a <see cref="ProgressBarEditor"/>.
		/// </summary>
		/// <param name="ownerContext">The context.</param>
		/// <returns>Returns the editor of the <see cref="UltraProgressBar"/>.</returns>
		public override EmbeddableEditorBase GetEditor( object ownerContext )
		{
			return this.progress.ProgressEditor;
		}
	}
}
