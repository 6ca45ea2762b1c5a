#region Using directives

using System;
using System.Windows.Forms;
using Infragistics.Shared;

#endregion // Using directives

namespace Infragistics.Win.UltraWinMaskedEdit
{

	#region DefaultContextMenu Class

	internal partial class DefaultContextMenu : System.Windows.Forms.ContextMenu
	{
		#region Member Varaiables

		private EditorWithMask maskedEdit = null;
		private System.Windows.Forms.MenuItem cutMenuItem = null;
		private System.Windows.Forms.MenuItem copyMenuItem = null;
		private System.Windows.Forms.MenuItem pasteMenuItem = null;
		private System.Windows.Forms.MenuItem selectAllMenuItem = null;

		#endregion // Member Varaiables

		#region Constructor

		internal DefaultContextMenu( EditorWithMask maskedEdit )
		{
			this.maskedEdit = maskedEdit;

			// Cut the selected text out and move it to the clip board
			this.cutMenuItem = new System.Windows.Forms.MenuItem( SR.GetString("EditContextMenuCut"), 
				new EventHandler(this.CutHandler ) );

			this.MenuItems.Add( this.cutMenuItem );

			// Copy the selected text to the clipboard
			this.copyMenuItem = new System.Windows.Forms.MenuItem( SR.GetString("EditContextMenuCopy"), 
				new EventHandler(this.CopyHandler ) );

			this.MenuItems.Add( this.copyMenuItem );

			// Paste the contents of the clipboard into the edit control
			this.pasteMenuItem = new System.Windows.Forms.MenuItem( SR.GetString("EditContextMenuPaste"), 
				new EventHandler(this.PasteHandler ) );

			this.MenuItems.Add( this.pasteMenuItem );

			// Add a spacer
			this.MenuItems.Add("-");

			// Select all text that is allowed to be modified
			this.selectAllMenuItem = new System.Windows.Forms.MenuItem( SR.GetString("EditContextMenuSelectAll"), 
				new EventHandler(this.SelectAllHandler ) );

			this.MenuItems.Add( this.selectAllMenuItem );
		}

		#endregion Constructor

		#region MaskedEdit

		private EditorWithMask MaskedEdit
		{
			get
			{
				return this.maskedEdit;
			}
		}
		#endregion // MaskedEdit

		#region OnPopup

		protected override void OnPopup( System.EventArgs e )
		{			
			// Paste is enabled only when the clipboard has data, the editor is in edit mode, and
			// the edited element is not read-only.
			IDataObject data = Clipboard.GetDataObject( );

			// Enable the paste menu item if the clipboard contains something
			if ( null != this.pasteMenuItem )
				this.pasteMenuItem.Enabled = null != data && this.MaskedEdit.IsInEditMode
					&& null != this.MaskedEdit.MaskedEditElementBeingEdited.EditInfo
					&& ! this.MaskedEdit.MaskedEditElementBeingEdited.EditInfo.ReadOnly;

			// Enable the copy menu item if we're in edit mode and there is at least 1
			// modifiable character selected
			if ( null != this.copyMenuItem )
				copyMenuItem.Enabled = this.MaskedEdit.IsInEditMode
					&& null != this.MaskedEdit.MaskedEditElementBeingEdited.EditInfo
					&& this.MaskedEdit.MaskedEditElementBeingEdited.EditInfo.IsAnyTextSelected;

			// Enable the cut menu item if we're in edit mode and there is at least 1
			// modifiable character selected
			if ( null != this.cutMenuItem )
				cutMenuItem.Enabled = this.MaskedEdit.IsInEditMode
					&& null != this.MaskedEdit.MaskedEditElementBeingEdited.EditInfo
					&& this.MaskedEdit.MaskedEditElementBeingEdited.EditInfo.IsAnyTextSelected
					&& ! this.MaskedEdit.MaskedEditElementBeingEdited.EditInfo.ReadOnly;

            // Select all is enabled only when something remains unselected: selection starts after
            // 0 or is shorter than the text, e.g. start 0 and length 5 of 8 chars enables it,
            // start 0 and length 8 disables it.
            if (null != this.selectAllMenuItem)                
                this.selectAllMenuItem.Enabled = this.MaskedEdit.IsInEditMode
                    && null != this.MaskedEdit.MaskedEditElementBeingEdited.EditInfo
                    && this.MaskedEdit.MaskedEditElementBeingEdited.EditInfo.IsInitialized
                    // Enable the select all menu item unless the whole text is already selected.
                    // 
                    && (this.MaskedEdit.MaskedEditElementBeingEdited.EditInfo.SelectionStart > 0
                        || this.MaskedEdit.MaskedEditElementBeingEdited.EditInfo.SelectionLength  
                        < this.MaskedEdit.MaskedEditElementBeingEdited.EditInfo.TextLength );

			// Enabled states are set before the base popup so the menu shows them.
			base.OnPopup ( e );
		}

		#endregion // OnPopup
	}

    #endregion // DefaultContextMenu Class
}
