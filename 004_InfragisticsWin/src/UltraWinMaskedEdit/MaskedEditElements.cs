#region Using directives

using System;
using System.Windows.Forms;

using Infragistics.Win;

#endregion

namespace Infragistics.Win.UltraWinMaskedEdit
{
	#region MaskedEditUIElement Class

	/// <summary>
	/// The text area of an <see cref="EditorWithMaskEmbeddableUIElement"/>, holding the section elements.
	/// </summary>
	public class MaskedEditUIElement : EditAreaUIElement
	{
		internal MaskedEditUIElement( EditorWithMaskEmbeddableUIElement parent ) : base( parent )
		{
		}
	}

	#endregion

	#region MaskedEditSpinButtonUIElement Class

	/// <summary>
	/// The spin buttons of an <see cref="EditorWithMaskEmbeddableUIElement"/>: they spin the value of the section at the caret.
	/// </summary>
	public class MaskedEditSpinButtonUIElement : SpinButtonUIElement
	{
		private const int AutoRepeatDelay = 50;
		private const int InitialDelay = 500;

		internal MaskedEditSpinButtonUIElement( EditorWithMaskEmbeddableUIElement parent )
			: base( System.Windows.Forms.Orientation.Vertical, parent, AutoRepeatDelay, InitialDelay )
		{
		}

		private EditInfo EditInfo
		{
			get
			{
				EditorWithMaskEmbeddableUIElement element = (EditorWithMaskEmbeddableUIElement)this.GetAncestor( typeof( EditorWithMaskEmbeddableUIElement ) );

				return null != element ? element.EditInfo : null;
			}
		}

		/// <summary>
		/// Spins the section at the caret up or down.
		/// </summary>
		protected override void SpinButtonClick( ScrollButton direction )
		{
			EditInfo editInfo = this.EditInfo;

			if ( null != editInfo )
				editInfo.PerformAction( ScrollButton.Up == direction ? MaskedEditAction.UpKeyAction : MaskedEditAction.DownKeyAction, false, false );
		}

		/// <summary>
		/// Outside edit mode the buttons stay enabled; in edit mode they follow the section at the caret.
		/// </summary>
		protected override bool CanSpin( ScrollButton direction )
		{
			EditInfo editInfo = this.EditInfo;

			return null == editInfo || editInfo.CanSpin( ScrollButton.Up == direction );
		}
	}

	#endregion
}
