using System;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using Infragistics.Win;
using System.ComponentModel;

namespace Infragistics.Win.UltraWinToolbars.Design
{
	
	/// <summary>
	/// A UITypeEditor implementation that controls the editing of the a <see cref="OptionSetsCollection"/>.
	/// </summary>
	public sealed class OptionSetsCollectionTypeEditor : UITypeEditor
	{
		/// <summary>
		/// Returns the editing style of the Edit method. Required for UITypeEditor inheritors.
		/// </summary>		
		///<param name="context">An ITypeDescriptorContext that is associated with a component. This context object can be used to obtain more information about the environment from which this editor is invoked. This parameter can also be a null reference (Nothing in Visual Basic).</param>
		/// <returns>Returns UITypeEditorEditStyle.Modal.</returns>		
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}


		/// <summary>
		/// Called automatically by a property browser to display the editor dialog
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that is associated with a component. This context object can be used to obtain more information about the environment from which this editor is invoked. This parameter can also be a null reference (Nothing in Visual Basic).</param>
		/// <param name="provider">A service provider object through which editing services can be obtained from the designer.</param>
		/// <param name="value">Indicates the instance of the <see cref="OptionSetsCollection"/> to be edited.</param>
		/// <returns>If the function is successful, an <see cref="OptionSetsCollection"/> object is passed as the return value. If the function is unsuccessful, the return value is the original value passed in the value parameter.</returns>
		public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			// Without a context instance, a provider, or the editor service, the value is returned
			// untouched and no dialog appears.
			if (context != null && context.Instance != null && provider != null)
			{
				dialogSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

				if (dialogSvc != null)
				{
					OptionSetsCollection optionSets = value as OptionSetsCollection;

					if ( null == optionSets )
						return value;

					// The dialog edits the collection in place, which is why the same value object
					// is returned afterwards.
					form = new OptionSetEditorForm( optionSets.ToolbarsManager, string.Empty );

					dialogSvc.ShowDialog(form);

				}
			}

			return value;
		}

		private IWindowsFormsEditorService dialogSvc = null;
		private OptionSetEditorForm form = null;
	}
}
