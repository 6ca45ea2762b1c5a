using System;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Simple holder class for an item in the categories listbox.
    /// </summary>
    internal partial class ToolCategoryItem : IComparable
    {
		#region Private variables
		
		/// <summary>
		/// Text of the category this member represents.
		/// </summary>
		private string text = string.Empty;
		/// <summary>
		/// Helper flag, indicating which type of category this member represents.
		/// </summary>
		private ItemState type = default(ItemState);
		#endregion Private variables

		#region Constructors
		/// <summary>
		/// Constructor used to initialize an instance of <see cref="ToolCategoryItem"/>
		/// </summary>
		/// <param name="categoryText">Text of the category</param>
		/// <param name="categoryType">Identifies which type of category this member represents.</param>
		internal ToolCategoryItem(string categoryText, ItemState categoryType)
		{
			text = categoryText;
			type = categoryType;
		}
		#endregion Constructors

		#region Methods 

		/// <summary>
		/// Returns the string value of the member.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			return text;
		}

		/// <summary>
		/// Orders the items alphabetically by their text, as sorted lists show them.
		/// </summary>
		int IComparable.CompareTo( object obj )
		{
			return string.Compare( this.ToString(), null == obj ? null : obj.ToString(), StringComparison.CurrentCultureIgnoreCase );
		}
		#endregion Methods

		#region Properties

		/// <summary>
		/// Gets the text of the item.
		/// </summary>
		internal string Text
		{
			get	{ return text; }
		}

		/// <summary>
		/// Identifies which type of category item this member is.
		/// </summary>
		internal ItemState Type
		{
			get	{ return type; }
		}
		#endregion Properties
    }	
}
