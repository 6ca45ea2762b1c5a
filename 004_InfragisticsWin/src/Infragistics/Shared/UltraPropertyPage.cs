using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Shared
{
	/// <summary>
	/// Adds a tab to the property page dialog of the control it is placed on.
	/// </summary>
	[AttributeUsage( AttributeTargets.Class, AllowMultiple = true )]
	public class UltraPropertyPageAttribute : Attribute
	{
		private string tabCaption;

		/// <summary>
		/// Initializes an instance for the given tab caption and type.
		/// </summary>
		/// <param name="tabCaption">The caption for the tab on the tabbed property page.</param>
		/// <param name="ultraPropControlType">The type whose designable properties the page holds.</param>
		public UltraPropertyPageAttribute( string tabCaption, Type ultraPropControlType )
		{
			this.tabCaption = tabCaption;
		}

		/// <summary>
		/// Initializes an instance for the given tab caption and assembly qualified type name.
		/// </summary>
		/// <param name="tabCaption">The caption for the tab on the tabbed property page.</param>
		/// <param name="ultraPropControlType">The assembly qualified name of the type whose designable properties the page holds.</param>
		public UltraPropertyPageAttribute( string tabCaption, string ultraPropControlType )
		{
			this.tabCaption = tabCaption;
		}

		/// <summary>
		/// The caption of the tab.
		/// </summary>
		public virtual string TabCaption { get { return this.tabCaption; } }
	}

	/// <summary>
	/// The property grid of the property pages and customize dialogs, bound to the component whose
	/// site gives the grid its design services.
	/// </summary>
	[ToolboxItem( false )]
	public class UltraPropPagePropertyGrid : PropertyGrid
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="UltraPropPagePropertyGrid"/> class.
		/// </summary>
		public UltraPropPagePropertyGrid()
		{
		}

		/// <summary>
		/// Binds the grid to the component: when the component is sited, the grid takes its
		/// site, so edits made in the grid reach the component's designer.
		/// </summary>
		/// <param name="component">The component the edited objects belong to.</param>
		public void Initialize( IComponent component )
		{
			if ( null != component && null != component.Site )
				this.Site = component.Site;
		}
	}

	/// <summary>
	/// The dialog of the custom property pages of a control: one tab for each
	/// <see cref="UltraPropertyPageAttribute"/> of the control's type, holding a property grid
	/// on the control; a single grid when the type has none.
	/// </summary>
	public class UltraPropertyPageDialog : Form
	{
		/// <summary>
		/// Initializes the dialog for the given control.
		/// </summary>
		/// <param name="control">The control whose properties are edited.</param>
		public UltraPropertyPageDialog( Control control )
		{
			if ( null == control )
				throw new ArgumentNullException( "control" );

			this.Text = control.Site != null ? control.Site.Name : control.GetType().Name;
			this.Size = new Size( 440, 520 );
			this.StartPosition = FormStartPosition.CenterParent;
			this.ShowInTaskbar = false;
			this.MinimizeBox = false;
			this.MaximizeBox = false;

			object[] pages = control.GetType().GetCustomAttributes( typeof( UltraPropertyPageAttribute ), true );

			if ( pages.Length == 0 )
			{
				this.Controls.Add( UltraPropertyPageDialog.CreateGrid( control ) );
				return;
			}

			TabControl tabs = new TabControl();
			tabs.Dock = DockStyle.Fill;

			foreach ( UltraPropertyPageAttribute page in pages )
			{
				TabPage tab = new TabPage( page.TabCaption );
				tab.Controls.Add( UltraPropertyPageDialog.CreateGrid( control ) );
				tabs.TabPages.Add( tab );
			}

			this.Controls.Add( tabs );
		}

		private static UltraPropPagePropertyGrid CreateGrid( Control control )
		{
			UltraPropPagePropertyGrid grid = new UltraPropPagePropertyGrid();
			grid.Dock = DockStyle.Fill;
			grid.Initialize( control );
			grid.SelectedObject = control;
			return grid;
		}
	}
}
