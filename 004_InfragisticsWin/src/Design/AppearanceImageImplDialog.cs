using System;
using System.Windows.Forms;

namespace Infragistics.Win.Design
{
	/// <summary>
	/// Picks the image of an appearance from an image list. Closed with OK, it gives the picked image;
	/// otherwise the image it was opened with.
	/// </summary>
	internal class AppearanceImageImplDialog : Form
	{
		private ImageSelectionControl imageSelection;
		private Button buttonOK;
		private Button buttonCancel;
		private Panel panelButtons;

		private object originalImage;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="image">The current image: an index in the image list, an image, or null.</param>
		/// <param name="imageList">The images to pick from.</param>
		/// <param name="propertyName">The name of the edited property, shown as the title.</param>
		internal AppearanceImageImplDialog( object image, ImageList imageList, string propertyName )
		{
			this.originalImage = image;

			this.InitializeComponent();

			this.Text = propertyName;
			this.imageSelection.InitializeImages( null, imageList, false, image );
		}

		/// <summary>
		/// Returns the picked image when the dialog was closed with OK, else the image it was opened with.
		/// </summary>
		internal object SelectedImage
		{
			get
			{
				return this.DialogResult == DialogResult.OK ? this.imageSelection.SelectedImage : this.originalImage;
			}
		}

		private void InitializeComponent()
		{
			this.imageSelection = new Infragistics.Win.ImageSelectionControl();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.panelButtons = new System.Windows.Forms.Panel();
			this.panelButtons.SuspendLayout();
			this.SuspendLayout();
			// 
			// imageSelection
			// 
			this.imageSelection.Dock = System.Windows.Forms.DockStyle.Fill;
			this.imageSelection.Name = "imageSelection";
			this.imageSelection.ShowPreview = true;
			this.imageSelection.TabIndex = 0;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(128, 6);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Text = "OK";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(209, 6);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = "Cancel";
			// 
			// panelButtons
			// 
			this.panelButtons.Controls.Add(this.buttonOK);
			this.panelButtons.Controls.Add(this.buttonCancel);
			this.panelButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelButtons.Name = "panelButtons";
			this.panelButtons.Size = new System.Drawing.Size(292, 35);
			this.panelButtons.TabIndex = 1;
			// 
			// AppearanceImageImplDialog
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(292, 240);
			this.Controls.Add(this.imageSelection);
			this.Controls.Add(this.panelButtons);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AppearanceImageImplDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.panelButtons.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
