#region Using directives

using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using Infragistics.Shared;

#endregion
namespace Infragistics.Win {
    /// <summary>
    /// The ImagePreview class displays a high-resolution image that can be scaled to any specific size using the nearest neighbor algorithm. The nearest neighbor algorithm is a scaling model that tries to preserve clarity and integrity of the original image when scaling.
    /// </summary>
    [ToolboxItem(false)]
    public class ImagePreview : Control, ISupportInitialize {
        // Over all styles
        private const BorderStyle DefaultBorderStyle = BorderStyle.None;
        private const bool DefaultDrawGrid = true;
        private const bool DefaultAutoSize = true;

        private static readonly Size DefaultImageSize = new Size(13, 13);

        private BorderStyle borderStyle = BorderStyle.None;
        private Image image = null;
        private bool drawGrid = true;
        private Size needImageSize = DefaultImageSize;
        private bool isInitializing = false;
        private bool autoSize = true;

        /// <summary>
        /// FixedWidth and FixedHeight keep the size from following the layout, and ResizeRedraw
        /// repaints the whole client area on resize because the cell size depends on the full image
        /// rectangle.
        /// </summary>
        public ImagePreview() : base() {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);
            this.SetStyle(ControlStyles.FixedHeight, true);
            this.SetStyle(ControlStyles.FixedWidth, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.Selectable, false);
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, false);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.UpdateStyles();
        }

        private bool IsInitializing {
            get {
                return this.isInitializing;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether control's auto-sizing is enabled.
        /// </summary>
        [DefaultValue(true)]
        public bool AutoSize {
            get {
                return this.autoSize;
            }
            set {
                if (this.autoSize == value) {
                    return;
                }

                this.autoSize = value;
                if (this.autoSize) {
                    this.PerformAutoSize();
                }
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets the bounding rectangle of the image, with respects to the border style.
        /// </summary>
        protected Rectangle ImageRectangle {
            get {
                Rectangle imageRect = this.DisplayRectangle;
                switch (this.BorderStyle) {
                    case BorderStyle.Fixed3D:
                        imageRect.Inflate(-2, -2);
                        break;
                    case BorderStyle.FixedSingle:
                        imageRect.Inflate(-1, -1);
                        break;
                }

                return imageRect;
            }
        }

        /// <summary>
        /// Gets or sets the border style of the ImagePreview.
        /// </summary>
        [RefreshProperties(RefreshProperties.Repaint)]
        [DefaultValue(DefaultBorderStyle)]
        public BorderStyle BorderStyle {
            get {
                return this.borderStyle;
            }
            set {
                if (this.borderStyle == value) {
                    return;
                }

                // While initializing, the size is left alone; EndInit recalculates it once every
                // property has been set.
                if (this.IsInitializing) {
                    this.borderStyle = value;
                    return;
                }

                // The image rectangle is captured under the old border so the current scale
                // carries over. With a 13x13 image at scale 4 and no border the area is 52x52, and
                // switching to Fixed3D gives 52+4 = 56x56.
                Rectangle imageRect = this.ImageRectangle;
                this.borderStyle = value;
                this.Size = this.CalculatePreferredSize(value, this.ImageSize, imageRect.Size);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether simulated bounds of the image is drawn. This setting is ignored if <see cref="ImageSize"/> == <see cref="ImagePreview.Image"/>.<see cref="Image.Size">Size</see>
        /// </summary>
        [DefaultValue(true)]
        public bool DrawGrid {
            get {
                return this.drawGrid;
            }
            set {
                if (this.drawGrid == value) {
                    return;
                }

                this.drawGrid = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets the size of the desired image.
        /// </summary>
        [RefreshProperties(RefreshProperties.Repaint)]
        public Size ImageSize {
            get {
                if (this.image != null) {
                    return this.image.Size;
                }

                return this.needImageSize;
            }
            set {
                if (this.needImageSize == value) {
                    return;
                }

                this.needImageSize = value;
                this.PerformAutoSize();
            }
        }

        /// <summary>
        /// Gets or sets the image that will be drawn.
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
        public Image Image {
            get {
                return this.image;
            }
            set {
                if (this.image == value) {
                    return;
                }

                this.image = value;
                if (this.image != null) {
                    this.needImageSize = this.image.Size;
                    this.PerformAutoSize();
                }

                this.Invalidate();
            }
        }

        /// <summary>
        /// Calculates control's size based on a specified scale.
        /// </summary>
        /// <param name="borderStyle">A control's border style.</param>
        /// <param name="imageSize">A natural image size (without any scaling).</param>
        /// <param name="scaleX">Horizontal scaling parameter.</param>
        /// <param name="scaleY">Vertical scaling parameter.</param>
        /// <returns>A control's required size.</returns>
        public Size CalculateRequiredSize(BorderStyle borderStyle, Size imageSize, int scaleX, int scaleY) {
            // The minimum scale is 1:1
            if (scaleX <= 1) {
                scaleX = 1;
            }
            if (scaleY <= 1) {
                scaleY = 1;
            }

            // Example: a 13x13 image at scale 5 with FixedSingle gives 65+2 = 67x67.
            Size size = new Size(imageSize.Width * scaleX, imageSize.Height * scaleY);
            switch (borderStyle) {
                case BorderStyle.Fixed3D:
                    size.Width += 4;
                    size.Height += 4;
                    break;
                case BorderStyle.FixedSingle:
                    size.Width += 2;
                    size.Height += 2;
                    break;
            }

            return size;
        }

        /// <summary>
        /// Calculates the preferred size of the ImagePrevew.
        /// </summary>
        /// <param name="borderStyle">The border style being used.</param>
        /// <param name="imageSize">The size of the image being used.</param>
        /// <param name="imageAreaSize">The size of the area available from the image, i.e. pass in imageRectangle.Size.</param>
        /// <returns>Returns an empty Size if it could not be determined, or the preferred size of the ImagePreview.</returns>
        public Size CalculatePreferredSize(BorderStyle borderStyle, Size imageSize, Size imageAreaSize) {
            // An empty or zero-sized image yields Size.Empty, which collapses the control to
            // nothing.
            if (imageSize.Width <= 0 || imageSize.Height <= 0) {
                return Size.Empty;
            }

            if (imageAreaSize.Width <= 0 || imageAreaSize.Height <= 0) {
                return Size.Empty;
            }

            // Integer division keeps the largest whole scale that fits. A 70-pixel area over a
            // 13-pixel image gives 5, so 5 leftover pixels are dropped.
            int scaleX = imageAreaSize.Width / imageSize.Width;
            int scaleY = imageAreaSize.Height / imageSize.Height;
            return this.CalculateRequiredSize(borderStyle, imageSize, scaleX, scaleY);
        }

        /// <summary>
        /// If the AutoSize property is true, causes the ImagePreview to calculate its auto size, and if necessary, resize itself as required based on this.
        /// </summary>
        public void PerformAutoSize() {
            // This skips while initializing or when auto-sizing is off; the size is left as set.
            if (this.IsInitializing || !this.AutoSize) {
                return;
            }

            // This sizes the control from the current image rectangle.
            this.Size = this.CalculatePreferredSize(this.borderStyle, this.ImageSize, this.ImageRectangle.Size);
        }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified) {
            if (this.AutoSize) {
                // The requested bounds are treated as the available area and snapped down to a
                // whole multiple of the image size. The border is not subtracted first, so a
                // bordered control can gain its border width on each call.
                Size r = this.CalculatePreferredSize(this.borderStyle, this.ImageSize, new Size(width, height));
                width = r.Width;
                height = r.Height;
            }
            base.SetBoundsCore(x, y, width, height, specified);
        }

        /// <summary>
        /// Paint the image (scaling if necessary) and border.
        /// </summary>
        /// <param name="e">Self descriptive.</param>
        protected override void OnPaint(PaintEventArgs e) {
            // in all styles: base.OnPaint() draws the background and fires 
            // on paint event.
            base.OnPaint(e);

            // Paint surrounding border with the respect to the 
            // specified border style
            switch (this.BorderStyle) {
                case BorderStyle.Fixed3D:
                    ControlPaint.DrawBorder(e.Graphics, this.DisplayRectangle, this.BackColor, ButtonBorderStyle.Inset);
                    break;
                case BorderStyle.FixedSingle:
                    ControlPaint.DrawBorder(e.Graphics, this.DisplayRectangle, this.ForeColor, ButtonBorderStyle.Solid);
                    break;
            }

            Image drawnImage = this.image;
            if (drawnImage == null) {
                return;
            }

            int imageWidth = drawnImage.Width;
            int imageHeight = drawnImage.Height;

            Rectangle imageRect = this.ImageRectangle;

            // When auto-sizing, scale the image to the image rectangle.
            if (this.AutoSize) {
                // The cell size is the integer scale. When the rectangle is not an exact multiple,
                // the right and bottom leftover strips stay unpainted.
                int scaleX = imageRect.Width / imageWidth;
                int scaleY = imageRect.Height / imageHeight;
                Size cellSize = new Size(scaleX, scaleY);
                Rectangle cellRect = new Rectangle(imageRect.Location, cellSize);

                // At 1:1 the image is drawn directly with no per-pixel work.
                if (imageRect.Size == drawnImage.Size) {
                    e.Graphics.DrawImage(drawnImage, imageRect, 0, 0, imageWidth, imageHeight, GraphicsUnit.Pixel);
                }
                else {
                    // Only 32bpp ARGB bitmaps take the per-cell path. Every other format is scaled
                    // by GDI+ with nearest-neighbour interpolation and pixel offset set so edges
                    // stay sharp.
                    bool imageIsArgbBitmap = drawnImage is Bitmap && drawnImage.PixelFormat == PixelFormat.Format32bppArgb;
                    if (!imageIsArgbBitmap) {
                        e.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
                        e.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                        e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
                        e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                        e.Graphics.DrawImage(this.image, imageRect.Left, imageRect.Top, imageRect.Width, imageRect.Height);
                    }
                    else {
                        Bitmap bmp = (Bitmap)drawnImage;

                        // This is not 100% nearest neighbor algorigthm since imageRect may not be divided by
                        // image size evenly.
                        using (SolidBrush sb = new SolidBrush(SystemColors.Control)) {
                            for (int i = 0; i < imageHeight; i++) {
                                cellRect.Y = (i * scaleY) + imageRect.Y;
                                cellRect.X = imageRect.X;
                                for (int j = 0; j < imageWidth; j++) {
                                    // Cells outside the clip rectangle are skipped to avoid a
                                    // GetPixel call for each invisible cell.
                                    if (e.ClipRectangle.IntersectsWith(cellRect)) {
                                        Color curColor = bmp.GetPixel(j, i);
                                        // The comparison is against the named Transparent color,
                                        // so other colors with zero alpha are still filled.
                                        if (curColor != Color.Transparent) {
                                            sb.Color = curColor;
                                            e.Graphics.FillRectangle(sb, cellRect);
                                        }
                                    }

                                    cellRect.X += scaleX;
                                }
                            }
                        }
                    }

                    // Draw grid.
                    if (this.drawGrid && scaleX > 2 && scaleY > 2 &&
                        // Via modulo division, ensure that scaling wont cause off by one errors
                        Math.IEEERemainder(imageRect.Width, scaleX) == 0 && Math.IEEERemainder(imageRect.Height, scaleY) == 0) {
                        // The origin moves to the image's top-left so the grid starts at a cell
                        // corner.
                        e.Graphics.TranslateTransform(imageRect.Left, imageRect.Top);
                        imageRect.Offset(-imageRect.Left, -imageRect.Top);

                        ControlPaint.DrawGrid(e.Graphics, imageRect, cellSize, Color.Transparent);
                    }
                }
            }
            else {
                e.Graphics.DrawImage(drawnImage, imageRect, 0, 0, imageWidth, imageHeight, GraphicsUnit.Pixel);
            }
        }

        #region ISupportInitialize Interface

        void ISupportInitialize.BeginInit() {
            this.isInitializing = true;
        }

        /// <summary>
        /// The deferred auto-size runs here, after every property has been set.
        /// </summary>
        void ISupportInitialize.EndInit() {
            this.isInitializing = false;

            this.PerformAutoSize();
        }

        #endregion ISupportInitialize Interface
    }
}
