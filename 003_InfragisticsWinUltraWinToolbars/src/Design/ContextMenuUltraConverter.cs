using System;
using System.Windows.Forms;
using System.Globalization;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinToolbars.Design

{
    #region ContextMenuUltraConverter
    /// <summary>
    /// <see cref="System.ComponentModel.TypeConverter"/> used to select the popup menu for a UltraPopupControlContainer
    /// </summary>
    public class ContextMenuUltraConverter : System.ComponentModel.TypeConverter
    {
        /// <summary>
        /// Returns GetStandardValuesSupported = true
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool GetStandardValuesSupported(System.ComponentModel.ITypeDescriptorContext context)
        {
            // The list shown by the property editor comes from GetStandardValues.
            return true;
        }

        /// <summary>
		/// GetStandardValuesExclusive is implemented and returns true.
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override bool GetStandardValuesExclusive(System.ComponentModel.ITypeDescriptorContext context)
        {
            // Exclusive: only values from the list are accepted, so free text cannot be typed.
            return true;
        }

        /// <summary>
        /// Returns the popup menu items on any forms in the context
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(System.ComponentModel.ITypeDescriptorContext context)
        {
            // The null entry always comes first, so the list is never empty even when there is no
            // context or manager.
            System.Collections.ArrayList list = new System.Collections.ArrayList();

            // Add a "null" value to the list to be returned which will display as "(none)" in the property editor
            //
            list.Add(null);

            // Without a context or a control instance, only the "(none)" entry is returned.
            if (context == null)
                return new StandardValuesCollection(list);

            Control control = context.Instance as Control;

            if (control == null)
                return new StandardValuesCollection(list);

            // See if we can find a form of any kind
            //
            Control parentForm = control.FindForm();

            // Without a form, the code climbs to the first UserControl, or to the topmost parent
            // when there is none.
            if (parentForm == null)
            {
                // Otherwise, find the ultraform or the usercontrol
                //
                while (control.Parent != null)
                {
                    // get the parent
                    //
                    control = control.Parent;

                    parentForm = control;

                    if (parentForm is UserControl)
                        break;
                }
            }

            // parentForm is still null when the control has no parent and no form.
            UltraToolbarsManager manager = UltraToolbarsManager.FromContainer(parentForm);

            if (manager == null)
                return new StandardValuesCollection(list);
        
            // loop through all of the toolbar tools find popup's
            //
            for (int i = 0; i < manager.Tools.Count; i++)
            {
				// We allow popup tool as well
				//
                if (manager.Tools[i] is PopupToolBase)
                    list.Add(manager.Tools[i].Key);
            }
        
            // Sort the list if required.
            //
            if (list.Count > 1)
                list.Sort();
			
			return new StandardValuesCollection(list);
        }

		/// <summary>
		/// Overridden. Returns the none literal for a null value when converting to a string; otherwise defers to the base implementation.
		/// </summary>
		/// <param name="context"></param>
		/// <param name="culture"></param>
		/// <param name="value"></param>
		/// <param name="destinationType"></param>
		/// <returns></returns>
		public override object ConvertTo (System.ComponentModel.ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, System.Type destinationType)
		{
			if (destinationType == typeof(string))
			{
				// null is shown as the none literal rather than an empty string.
				if ( value == null)
					return UltraToolbarsManager.NoneLiteral;
			}
			
			return base.ConvertTo (context, culture, value, destinationType);
		}
    }
    #endregion // ContextMenuUltraConverter
}
