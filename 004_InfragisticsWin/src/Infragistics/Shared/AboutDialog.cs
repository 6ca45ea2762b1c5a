using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Infragistics.Shared
{
	/// <summary>
	/// Shows the name and version of a licensed component and the products its licence names.
	/// </summary>
	public class AboutDialog : Form
	{
		/// <summary>
		/// Initializes the dialog for the given component.
		/// </summary>
		/// <param name="component">The licensed component.</param>
		public AboutDialog( IUltraLicensedComponent component )
		{
			if ( null == component )
				throw new ArgumentNullException( "component" );

			Type type = component.GetType();
			ComponentNameAttribute nameAttribute = (ComponentNameAttribute)Attribute.GetCustomAttribute( type, typeof( ComponentNameAttribute ), true );
			string name = null != nameAttribute ? nameAttribute.Name : type.Name;

			System.Text.StringBuilder text = new System.Text.StringBuilder();
			text.AppendLine( name );
			text.AppendLine( SR.GetString( "AboutDialog_Version", type.Assembly.GetName().Version ) );

			UltraLicense license = component.License;

			if ( null != license && null != license.LicensedWithProducts )
			{
				foreach ( UltraProductInfoBase product in license.LicensedWithProducts )
					text.AppendLine( product.ProductName );
			}
			else
				text.AppendLine( SR.GetString( "AboutDialog_NotLicensed" ) );

			Label label = new Label();
			label.Dock = DockStyle.Fill;
			label.Padding = new Padding( 12 );
			label.Text = text.ToString();

			Button ok = new Button();
			ok.Text = SR.GetString( "AboutDialog_OK" );
			ok.DialogResult = DialogResult.OK;
			ok.Dock = DockStyle.Bottom;

			this.Text = SR.GetString( "AboutDialog_Caption", name );
			this.ClientSize = new Size( 320, 160 );
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			this.ShowInTaskbar = false;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.AcceptButton = ok;
			this.Controls.Add( label );
			this.Controls.Add( ok );
		}
	}

	/// <summary>
	/// The editor of the About property of the licensed components: shows the
	/// <see cref="AboutDialog"/> of the component.
	/// </summary>
	public class AboutDialogEditor : UITypeEditor
	{
		/// <summary>
		/// The editor opens a modal dialog.
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
		{
			return UITypeEditorEditStyle.Modal;
		}

		/// <summary>
		/// Shows the About dialog of the component being edited; the value is returned unchanged.
		/// </summary>
		public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
		{
			IUltraLicensedComponent component = null != context ? context.Instance as IUltraLicensedComponent : null;

			if ( null == component )
				return value;

			using ( AboutDialog dialog = new AboutDialog( component ) )
			{
				IWindowsFormsEditorService editorService = null != provider ?
					(IWindowsFormsEditorService)provider.GetService( typeof( IWindowsFormsEditorService ) ) : null;

				if ( null != editorService )
					editorService.ShowDialog( dialog );
				else
					dialog.ShowDialog();
			}

			return value;
		}
	}
}
