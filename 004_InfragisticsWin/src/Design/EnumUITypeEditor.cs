#region Using directives

using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

#endregion // Using directives

namespace Infragistics.Win.Design
{
	/// <summary>
	/// A UI Type editor that picks a value of the enumeration <typeparamref name="T"/> from a drop-down list.
	/// </summary>
	public class EnumUITypeEditor<T> : UITypeEditor where T : struct
	{
		/// <summary>
		/// Returns the style of editing experience provided by this editor: a drop-down list.
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		/// <summary>
		/// Called to edit the specified value. The value returned from this method will be the new property's value.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if (null == provider)
				return value;

			IWindowsFormsEditorService srv = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;

			if (null == srv)
				return value;

			ListBox list = new ListBox();
			list.BorderStyle = BorderStyle.None;

			foreach (object item in Enum.GetValues(typeof(T)))
				list.Items.Add(item);

			list.Height = list.ItemHeight * Math.Min(list.Items.Count, 12) + 4;
			list.SelectedItem = value;

			// A click on an item picks it and closes the list.
			list.Click += delegate { srv.CloseDropDown(); };

			srv.DropDownControl(list);

			if (null != list.SelectedItem)
				value = list.SelectedItem;

			list.Dispose();

			return value;
		}
	}
}
