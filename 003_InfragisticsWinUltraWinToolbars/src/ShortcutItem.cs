using Infragistics.Shared;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Simple holder class for a shortcut item.
    /// </summary>
    internal class ShortcutItem
    {
		#region Private variables
		
		/// <summary>
		/// Instance of the <see cref="Shortcut"/> this member represents.
		/// </summary>
		private System.Windows.Forms.Shortcut shortcut = System.Windows.Forms.Shortcut.None;
		#endregion Private variables

		#region Constructors
		/// <summary>
		/// Constructor used to initialize an instance of <see cref="ShortcutItem"/>
		/// </summary>
		/// <param name="shortcut"></param>
		internal ShortcutItem(System.Windows.Forms.Shortcut shortcut)
		{
			this.shortcut = shortcut;
		}
		#endregion Constructors

		#region Methods 

		/// <summary>
		/// Returns the string value of the member.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			if (this.shortcut == System.Windows.Forms.Shortcut.None) 
				return ResourceStrings.GetString("CustomizeShortcutNoneLiteral");
			
			return Utilities.GetLocalizedShortcutString(this.shortcut);
		}
		#endregion Methods

		#region Properties

		/// <summary>
		/// Gets the shortcut.
		/// </summary>
		internal System.Windows.Forms.Shortcut Shortcut
		{
			get	{ return this.shortcut; }
		}
		#endregion Properties
    }	
}
