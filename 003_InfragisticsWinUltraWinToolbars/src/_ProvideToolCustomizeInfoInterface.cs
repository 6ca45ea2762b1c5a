using System.Windows.Forms;


namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Interface implemented by tools that supply information used while customizing.
	/// </summary>
	public interface IProvideToolCustomizeInfo
	{

		/// <summary>
		/// Returns true if the owner is a toolbar.
		/// </summary>
		bool OwnerIsToolbar { get; }


		/// <summary>
		/// Returns true if the owner is a menu.
		/// </summary>
		bool OwnerIsMenu { get; }



		/// <summary>
		/// Returns the owning toolbar.
		/// </summary>
		/// <value>
		/// Returns the owning toolbar 
		/// </value>
		UltraToolbar OwningToolbar { get; }



		/// <summary>
		/// Returns the menu that owns the tool.
		/// </summary>
		PopupMenuTool OwningMenu { get; }


		/// <summary>
		/// Returns the UIElement associated with the tool.
		/// </summary>
		UIElement UIElement { get; }
	}

}
