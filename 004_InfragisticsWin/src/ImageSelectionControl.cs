using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Lists the images of an image list and lets the user pick one. The picked image is the index of the
	/// image in the list, as an appearance's Image property takes it.
	/// </summary>
	[ToolboxItem(false)]
	public class ImageSelectionControl : UserControl
	{
		private ListView listImages;
		private PictureBox picturePreview;

		private ImageList imageList = null;
		private object selectedImage = null;
		private bool showPreview = true;
		private bool initializing = false;

		/// <summary>
		/// Occurs when the user picks an image.
		/// </summary>
		public event EventHandler OnImageSelected;

		/// <summary>
		/// Constructor.
		/// </summary>
		public ImageSelectionControl()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Returns or sets whether the picked image is shown beside the list.
		/// </summary>
		[DefaultValue(true)]
		public bool ShowPreview
		{
			get { return this.showPreview; }
			set
			{
				this.showPreview = value;
				this.picturePreview.Visible = value;
			}
		}

		/// <summary>
		/// Returns the picked image: the index of an image of the list, the image set on the appearance, or null.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object SelectedImage
		{
			get { return this.selectedImage; }
		}

		/// <summary>
		/// Fills the list with the images of the image list and marks the current image.
		/// </summary>
		/// <param name="component">The component whose images are picked.</param>
		/// <param name="imageList">The images to pick from; null for none.</param>
		/// <param name="smallImages">True when the images are the small images of the component.</param>
		/// <param name="image">The current image: an index in the image list, an image, or null.</param>
		public void InitializeImages( IComponent component, ImageList imageList, bool smallImages, object image )
		{
			this.initializing = true;

			try
			{
				this.imageList = imageList;
				this.selectedImage = image;

				this.listImages.Items.Clear();
				this.listImages.LargeImageList = imageList;

				if ( null != imageList )
				{
					for ( int i = 0; i < imageList.Images.Count; i++ )
						this.listImages.Items.Add( new ListViewItem( i.ToString(), i ) );

					if ( image is int && (int)image >= 0 && (int)image < this.listImages.Items.Count )
						this.listImages.Items[ (int)image ].Selected = true;
				}

				this.picturePreview.SizeMode = smallImages ? PictureBoxSizeMode.CenterImage : PictureBoxSizeMode.Zoom;
				this.UpdatePreview();
			}
			finally
			{
				this.initializing = false;
			}
		}

		private void UpdatePreview()
		{
			Image image = this.selectedImage as Image;

			if ( this.selectedImage is int && null != this.imageList && (int)this.selectedImage >= 0 && (int)this.selectedImage < this.imageList.Images.Count )
				image = this.imageList.Images[ (int)this.selectedImage ];

			this.picturePreview.Image = image;
		}

		private void listImages_SelectedIndexChanged( object sender, EventArgs e )
		{
			if ( this.initializing || this.listImages.SelectedIndices.Count == 0 )
				return;

			this.selectedImage = this.listImages.SelectedIndices[ 0 ];
			this.UpdatePreview();

			if ( null != this.OnImageSelected )
				this.OnImageSelected( this, EventArgs.Empty );
		}

		private void InitializeComponent()
		{
			this.listImages = new System.Windows.Forms.ListView();
			this.picturePreview = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.picturePreview)).BeginInit();
			this.SuspendLayout();
			// 
			// listImages
			// 
			this.listImages.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listImages.HideSelection = false;
			this.listImages.MultiSelect = false;
			this.listImages.Name = "listImages";
			this.listImages.TabIndex = 0;
			this.listImages.View = System.Windows.Forms.View.LargeIcon;
			this.listImages.SelectedIndexChanged += new System.EventHandler(this.listImages_SelectedIndexChanged);
			// 
			// picturePreview
			// 
			this.picturePreview.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.picturePreview.Dock = System.Windows.Forms.DockStyle.Right;
			this.picturePreview.Name = "picturePreview";
			this.picturePreview.Size = new System.Drawing.Size(48, 48);
			this.picturePreview.TabStop = false;
			// 
			// ImageSelectionControl
			// 
			this.Controls.Add(this.listImages);
			this.Controls.Add(this.picturePreview);
			this.Name = "ImageSelectionControl";
			this.Size = new System.Drawing.Size(161, 159);
			((System.ComponentModel.ISupportInitialize)(this.picturePreview)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
