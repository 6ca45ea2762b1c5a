using System;
using System.Drawing;

namespace Infragistics.Win.UltraWinToolbars
{
	public partial class UltraToolbar
	{
		internal sealed partial class RowMetrics
		{
			/// <summary>
			/// Adds the tools of this group to the rows of the layout: the group starts a new row
			/// and wraps to a further row when a tool would make the row wider than the width. The
			/// first row of every group but the first is marked as needing a separator above it.
			/// </summary>
			internal void ArrangeTools( int width )
			{
				bool separator = this.layout.GetRows().Length > 0;
				ToolRow row = null;

				for ( int i = 0; i < this.toolsInRow.Length; i++ )
				{
					ToolBase tool = this.toolsInRow[ i ];

					if ( null == tool )
						continue;

					Size size = this.toolSizes[ i ];

					if ( null == row || ( row.ToolCount > 0 && row.Size.Width + size.Width > width ) )
						row = this.layout.AddRow();

					row.AddTool( tool, size, separator );
					separator = false;
				}
			}
		}
	}
}
