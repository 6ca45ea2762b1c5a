using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Simple holder class for a tool item.
    /// </summary>
    internal partial class ToolListItem : IComparable
    {
		#region Private variables
		/// <summary>
		/// Holds a reference to the ToolBase object this instance represents.
		/// </summary>
        private ToolBase tool = null;
		
		/// <summary>
		/// Flag indicating whether the key should be included when the ToString method is invoked.
		/// </summary>
		private bool includeKey = false;
		#endregion Private variables

		#region Constructors
		/// <summary>
		/// Initializes a new <see cref="ToolListItem"/>
		/// </summary>
		/// <param name="tool"></param>
        internal ToolListItem(ToolBase tool)
        {
            this.tool = tool;
        }
		#endregion Constructors

		#region Methods
		/// <summary>
		/// Returns a string representation of this instance.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			string text = tool.CustomizerCaptionResolved.Replace("&","");

			if (includeKey == true)
				text = text + "  [" + tool.Key + "]";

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
		/// Gets or sets whether the <see cref="ToolBase.Key"/> is included when converting this item to a string.
		/// </summary>
		internal bool IncludeKeyInToString
		{
			get { return includeKey; }
			set
			{
				includeKey = value;
			}
		}

		/// <summary>
		/// Returns the ToolBase object contained in this instance.
		/// </summary>
		internal ToolBase Tool
		{
			get	{ return tool; }
		}
		#endregion Properties
    }	
}
