using System;

namespace Infragistics.Win.UltraWinToolbars
{
    /// <summary>
    /// Simple holder class for a toolbar item.
    /// </summary>
    internal class ToolbarLabelFormatter
    {
		#region Private Variables

		private UltraToolbar toolbar = null;

		#endregion Private Variables

		#region Constructors

		internal ToolbarLabelFormatter(UltraToolbar toolbar)
        {
            this.toolbar = toolbar;
        }
		#endregion Constructors

		#region Methods
		/// <summary>
		/// Returns a string representation of this instance.
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			int			currentStart = 0;
			string		text = this.toolbar.Text;

			if (text == null || text.Length < 1)
				text = this.toolbar.Key;

			while (currentStart < text.Length)
			{
				int i = text.IndexOf("&", currentStart);
				if (i < 0) 
					break;
		
				if (i < text.Length - 1 && text.Substring(i + 1, 1) != " ")
				{
					text = text.Remove(i, 1);
					currentStart = i;
				}
				else
				{
					currentStart = i + 1;
				}
			}

			return text;
		}

		#endregion Methods

		#region Properties

		/// <summary>
		/// Returns the toolbar this instance represents.
		/// </summary>
		internal UltraToolbar Toolbar
		{
			get	{ return toolbar; }
		}
		#endregion Properties

    }	

}
