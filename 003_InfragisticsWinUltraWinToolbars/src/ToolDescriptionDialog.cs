using Infragistics.Shared;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	#region ToolDescriptionDialog

	/// <summary>
	/// Form that displays the text and description of a tool in the customize dialog.
	/// </summary>
	internal partial class ToolDescriptionDialog : System.Windows.Forms.Form
	{
		#region -------------------------- [ Private Vars ] --------------------------

		private System.Windows.Forms.Label lbl1;
		private System.Windows.Forms.Label lbl2;
		private System.Windows.Forms.Label lbl3;
		private System.ComponentModel.Container components = null;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;

		private Infragistics.Win.ShadowManager shadowWindow = null;

		#endregion // Private Vars

		#region Constructor

		internal ToolDescriptionDialog( string toolText, string toolDescription )
		{
			this.components = null;
			this.shadowWindow = null;
	
			this.InitializeComponent();

			// set the text for the labels
			this.lbl1.Text = ResourceStrings.GetString( "DescToolTipDlgNewWebPage" );
			this.lbl2.Text = ResourceStrings.GetString( "DescToolTipDlgNewBlankWeb" );
			this.lbl3.Text =  ResourceStrings.GetString( "DescToolTipDlgNoHelp" );

			// if either the text or description are empty we need to display the no help text
			if ( string.Empty == toolText || string.Empty == toolDescription )
			{
				this.lbl3.Visible = true;

				this.lbl2.Visible = false;
				this.lbl1.Visible = false;

                // This needs to be based on lbl3
                this.Size = new Size(this.Size.Width, lbl3.Top + lbl3.Bottom);
				return;
			}

			this.lbl3.Visible = false;

			this.lbl2.Text = toolDescription;
			this.lbl2.Visible = true;

			// set the text for the caption and make it visible
			this.lbl1.Text = toolText;
			this.lbl1.Visible = true;


			// Extra padding text is measured so the description label gets spare room to grow
			// taller than the bare text needs.
			Size textSize = this.MemMeasureText( toolDescription + "ggggg ggggg ggggg ggggg ggggg ggggg ggggg", this.lbl2.Width );
			lbl2.Height = textSize.Height;		

			// The height repeats the top margin of lbl1 below lbl2, plus one pixel.
			this.Height = lbl2.Bottom + lbl1.Top + 1;
		}

		#endregion // Constructor

		#region Dispose
		/// <summary>
		/// Dispose of any resources being used
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
				if ( this.shadowWindow != null )
				{
					// The shadow is hidden before it is disposed.
					this.shadowWindow.Hide();
					this.shadowWindow.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion End Dispose
	}

	#endregion ToolDescriptionDialog
}
