using System;

namespace Infragistics.Win.UltraWinMaskedEdit
{
	internal partial class DefaultContextMenu
	{
		private void CutHandler( object sender, EventArgs e )
		{
			// Each handler ignores its sender and arguments and passes one menu command to
			// MaskedEdit.
			this.MaskedEdit.SimulateCut();
		}

		private void CopyHandler( object sender, EventArgs e )
		{
			this.MaskedEdit.SimulateCopy();
		}

		private void PasteHandler( object sender, EventArgs e )
		{
			this.MaskedEdit.SimulatePaste();
		}

		private void SelectAllHandler( object sender, EventArgs e )
		{
			this.MaskedEdit.SimulateSelectAll();
		}
	}
}
