using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    #region Class FormatProviderEditor

    /// <summary>
    /// Provides a means of selecting a format provider.
    /// </summary>
    public class FormatProviderEditor : UITypeEditor
    {
        #region Private Members

        private IWindowsFormsEditorService edSvc = null;

        #endregion //Private Members

        #region GetEditStyle

        /// <summary>
        /// Method override to allow user to pick from a drop down or through a modal dialog.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that can be used to gain additional context information.</param>
        /// <returns>A UITypeEditorEditStyle enumeration value, indicating the provided editing style.</returns>
        public override
            UITypeEditorEditStyle GetEditStyle(
            ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        #endregion //GetEditStyle

        #region EditValue

        /// <summary>
        /// Method override to allow the user to select an item.
        /// </summary>
        /// <param name="context">An ITypeDescriptorContext that can be used to gain additional context information.</param>
        /// <param name="provider">An IServiceProvider that this editor can use to obtain services.</param>
        /// <param name="value">The object to edit.</param>
        /// <returns>The new value of the object.</returns>
        public override
            object EditValue
            (
            ITypeDescriptorContext context,
            IServiceProvider provider,
            object value
            )
        {
            edSvc = ( IWindowsFormsEditorService )provider.GetService(typeof(IWindowsFormsEditorService));

            // ----------------------------------------------
            // Create our form - passing
            // the existing value which may be null.
            // ----------------------------------------------
            IFormatProvider formatProvider = value as IFormatProvider;
            FormatProviderPropertyEditor aForm = new FormatProviderPropertyEditor( ref formatProvider );
            this.edSvc.ShowDialog( aForm );
            // ----------------------------------------------
            // Get the object back now.
            // It's just whatever the form puts into the
            // property at the end of the design session.
            // ----------------------------------------------
            value = aForm.FormatProvider;

            return value;
        }

        #endregion //EditValue
    }
    #endregion //Class FormatProviderEditor
}
