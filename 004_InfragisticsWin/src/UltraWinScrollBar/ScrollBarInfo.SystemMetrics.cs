using System;
using System.ComponentModel;
using Microsoft.Win32;

namespace Infragistics.Win.UltraWinScrollBar
{
	public partial class ScrollBarInfo
	{
		/// <summary>
		/// Returns a boolean indicating whether or not the <see cref="ScrollBarInfo.AutoDisable"/>
		/// should be serialized.
		/// </summary>
		/// <returns>True if the <see cref="ScrollBarInfo.AutoDisable"/> should be serialized.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerializeAutoDisable()
		{
			return this.autoDisable != DefaultAutoDisable;
		}

		/// <summary>
		/// Called before the scroll bar elements are laid out. The track may have a new size, so the
		/// cached thumb size is dropped; the system metrics are watched from the first layout on.
		/// </summary>
		internal void InitializeMetrics()
		{
			if ( this.userPreferenceChangedHandler == null )
				this.AddUserPreferenceChangedEventHandler();

			this.NotifyPropChange();
		}

		/// <summary>
		/// The scroll bar sizes come from the system metrics, so a change of the user preferences
		/// lays the scroll bar out again.
		/// </summary>
		private void OnUserPreferenceChanged( object sender, UserPreferenceChangedEventArgs e )
		{
			this.NotifyPropChange();
			base.NotifyPropChange( ScrollBarPropertyIds.ScrollButtonSize );
		}
	}
}
