/*
 * Supplies property-grid editors for appearance images and alpha levels. AppearanceImageEditor
 * chooses per context between the base image editor and its own modal dialog. IsValidContext makes
 * that choice and also stores any ImageList it finds in a field, which EditValue then hands to the
 * dialog, so the check must run before the dialog is built. The dialog's Closing handler copies
 * its selection into another field that EditValue reads once ShowDialog returns. PaintValue draws
 * one of two shared glyphs loaded once from embedded resources. AlphaLevelEditor hosts a level
 * control in a drop-down and takes the last level that control reports.
 */
using System;
using System.ComponentModel;
using System.Reflection;

using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Windows.Forms.Design;

namespace Infragistics.Win.Design
{
	public class AppearanceImageEditor : ImageEditor
	{
        /// <summary>
        /// Shared by all editor instances and loaded on first use by the properties below; nothing
        /// here clears them.
        /// </summary>
        private static Bitmap imageSetToImageGraphic = null;
        private static Bitmap imageSetToIndexGraphic = null;
        
        /// <summary>
        /// Editor service from the latest EditValue call; the dialog is shown through it.
        /// </summary>
        private IWindowsFormsEditorService es;
		/// <summary>
		/// Reset by every IsValidContext call and left null unless an ImageList was found.
		/// </summary>
		private ImageList imageList = null;
        private AppearanceImageImplDialog dlg = null;
        /// <summary>
        /// Written by dlg_Closing; when it is not null, EditValue returns it in place of the
        /// incoming value.
        /// </summary>
        private object dlgValue = null;

        /// <summary>
        /// Reads "ImageSetToImage.bmp" from the manifest resources of the assembly holding
        /// AppearanceUITypeEditor, scoped by Appearance's namespace; a missing stream leaves the
        /// field null, so the next call tries again.
        /// </summary>
        private Bitmap ImageSetToImageGraphic
        {
            get
            {
                if (imageSetToImageGraphic == null)
                {
                    System.IO.Stream s = typeof(AppearanceUITypeEditor).Module.Assembly.GetManifestResourceStream(typeof(Appearance), "ImageSetToImage.bmp");
                    if(s != null)
                        imageSetToImageGraphic = new Bitmap(s);
                }
                return imageSetToImageGraphic;
            }
        }

        /// <summary>
        /// Same lazy load as above, for "ImageSetToIndex.bmp".
        /// </summary>
        private Bitmap ImageSetToIndexGraphic
        {
            get
            {
                if (imageSetToIndexGraphic == null)
                {
                    System.IO.Stream s = typeof(AppearanceUITypeEditor).Module.Assembly.GetManifestResourceStream(typeof(Appearance), "ImageSetToIndex.bmp");
                    if(s != null)
                        imageSetToIndexGraphic = new Bitmap(s);
                }
                return imageSetToIndexGraphic;
            }
        }

        /// <summary>
        /// Gives null for a null context or an instance that is not an AppearanceBase.
        /// </summary>
        private AppearanceBase GetAppearanceInstance(ITypeDescriptorContext context)
        {
            if (context != null)
                return context.Instance as AppearanceBase;
            return null;
        }

        /// <summary>
        /// When IsValidContext finds no ImageList it returns true and the base editor's style
        /// applies; a found ImageList switches to the custom modal dialog.
        /// </summary>
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
            if(IsValidContext(context))
                return base.GetEditStyle(context);
            
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // IsValidContext refreshes imageList as a side effect, so this test has to precede
            // building the dialog.
            if (context != null && IsValidContext(context))
                return base.EditValue(context, provider, value);

            if (context != null && context.Instance != null && provider != null)
            {
                es = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                if (es == null)
                    return value;

                // Only null, a boxed Int32 or an Image opens the dialog; any other value comes
                // back unchanged.
                if ((value == null || value.GetType() == typeof(Int32) || value is Image))
                {
                    AppearanceBase appearance = this.GetAppearanceInstance(context);
                    if (appearance != null)
                    {
                        // The dialog receives the current value, the ImageList set by
                        // IsValidContext and the property's display name.
                        dlg = new AppearanceImageImplDialog(value, imageList, context.PropertyDescriptor.DisplayName);
                        dlg.Closing += new System.ComponentModel.CancelEventHandler(dlg_Closing);
                        // Blocks until the dialog closes, by which point dlg_Closing has stored
                        // the selection.
                        this.es.ShowDialog(dlg);

                        if (dlgValue != null)
                            value = dlgValue;
                    }
                }
            }

            return value;
        }

        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return true;
        }
	
	    /// <summary>
	    /// A null value paints nothing, Int32 gets the index glyph, Image gets the image glyph, and
	    /// any other type falls back to base painting.
	    /// </summary>
	    public override void PaintValue(PaintValueEventArgs e)
        {
            if (e.Value == null)
                return;

            Image imageToUse = null;
            if (e.Value is Int32)
                imageToUse = ImageSetToIndexGraphic;
            else if (e.Value is Image)
                imageToUse = ImageSetToImageGraphic;
            else
            {
                base.PaintValue(e);
                return;
            }

            // Remaps magenta pixels to transparent so the glyph's background does not show in the
            // grid.
            ImageAttributes ia = new ImageAttributes();
            ia.ClearColorKey();
            ColorMap cm = new ColorMap();
            cm.NewColor = Color.Transparent;
			cm.OldColor = Color.Magenta;
            ia.SetRemapTable(new ColorMap[] { cm});

            // The glyph is drawn at its own pixel size at (0, 0), not scaled to e.Bounds.
            Rectangle rectImage = new Rectangle(0, 0, imageToUse.Size.Width, imageToUse.Size.Height);
            e.Graphics.DrawImage(imageToUse, rectImage, 0, 0, rectImage.Width, rectImage.Height, GraphicsUnit.Pixel, ia);
        }

        /// <summary>
        /// Returns false only when an ImageList is found, meaning the custom dialog is used. The
        /// search tries the appearance's own collection, then its Holder's collection, and for a
        /// LinkedAppearance the same two steps on RootAppearance. Example: an Appearance with no
        /// Collection whose Holder.Collection provider has an ImageList gets that list and returns
        /// false.
        /// </summary>
        private bool IsValidContext(ITypeDescriptorContext context)
        {
            // Initialize
            imageList = null;

            // Get Appearance instance
            AppearanceBase appearance = GetAppearanceInstance(context);
            // A null context or a non-appearance instance keeps the base editor behaviour.
            if (appearance == null)
                return true;

            // Is this Appearance or LinkedAppearance?
            Appearance ap = appearance as Appearance;
            if (ap != null)
            {
                // Can we get an ImageList from where the Appearance is a part of, to pass to the image editor?
                if (ap.Collection != null && ap.Collection.ImagelistProvider != null && ap.Collection.ImagelistProvider.ImageList != null)
                {
                    imageList = ap.Collection.ImagelistProvider.ImageList;
                    return false;
                }
                else if (ap.Holder != null && ap.Holder.Collection != null && ap.Holder.Collection.ImagelistProvider != null && ap.Holder.Collection.ImagelistProvider.ImageList != null)
                {
                    imageList = ap.Holder.Collection.ImagelistProvider.ImageList;
                    return false;
                }
                return true;
            }
            // An AppearanceBase that is neither type falls through both casts and returns true.
            LinkedAppearance la = appearance as LinkedAppearance;
            if (la != null)
            {
                // Can we get an ImageList from where the RootAppearance of the LinkedAppearance is a part of, to pass to the image editor?
                if (la.RootAppearance != null && la.RootAppearance.Collection != null && la.RootAppearance.Collection.ImagelistProvider != null && la.RootAppearance.Collection.ImagelistProvider.ImageList != null)
                {
                    imageList = la.RootAppearance.Collection.ImagelistProvider.ImageList;
                    return false;
                }
                else if (la.RootAppearance != null && la.RootAppearance.Holder != null && la.RootAppearance.Holder.Collection != null && la.RootAppearance.Holder.Collection.ImagelistProvider != null && la.RootAppearance.Holder.Collection.ImagelistProvider.ImageList != null)
                {
                    imageList = la.RootAppearance.Holder.Collection.ImagelistProvider.ImageList;
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Runs while the dialog closes, so the selection is copied before ShowDialog returns in
        /// EditValue.
        /// </summary>
        private void dlg_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            this.dlgValue = dlg.SelectedImage;
        }
    }

    /// <summary>
    /// Drop-down editor for a short alpha level. The chosen level is kept in a field that each
    /// drop-down resets, so a drop-down closed without a choice leaves the value unchanged.
    /// </summary>
    public class AlphaLevelEditor : UITypeEditor
    {
        private IWindowsFormsEditorService edSvc = null;
        private TransparentLevelDlg imgLvlUserCntrl = null;
        /// <summary>
        /// -1 means no level chosen; only values above -1 replace the edited value.
        /// </summary>
        private short nAlphaLevelSelected = -1;

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            if (context != null && context.Instance != null && provider != null)
            {
                edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                if (edSvc == null)
                    return value;
                
                // Only a boxed short opens the drop-down; other types are returned unchanged.
                if (value.GetType() == typeof(System.Int16))
                {
                    nAlphaLevelSelected = -1;
                    imgLvlUserCntrl = new TransparentLevelDlg((Int16)value);
                    // With TopLevel cleared, the dialog can be hosted as a child inside the
                    // drop-down.
                    imgLvlUserCntrl.TopLevel = false;
                    imgLvlUserCntrl.OnAlphaLevelChanged += new TransparentLevelDlg.AlphaLevelChangedEventHandler(imgLvlUserCntrl_OnAlphaLevelChanged);
                    // Blocks until the drop-down closes; the change handler may fire several times
                    // meanwhile.
                    this.edSvc.DropDownControl(imgLvlUserCntrl);
                    
                    // Example: if the control reports 200 and then 128, value becomes 128, boxed
                    // as a short.
                    if(nAlphaLevelSelected > -1)
                        value = nAlphaLevelSelected;
                }
            }

            return value;
        }

        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            // No preview swatch is painted next to the value in the grid.
            return false;
        }

        private void imgLvlUserCntrl_OnAlphaLevelChanged(object sender, TransparentLevelDlg.AlphaLevelEventArgs e)
        {
            nAlphaLevelSelected = e.AlphaLevel;
        }
    }
}
