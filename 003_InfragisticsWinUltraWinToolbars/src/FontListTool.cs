using System;
using System.ComponentModel;
using System.Runtime.Serialization;

using Infragistics.Win;

namespace Infragistics.Win.UltraWinToolbars
{
	#region FontListTool Class

	/// <summary>
	/// A combo box tool that lists the installed font names, edited by the manager's <see cref="FontNameEditor"/>,
	/// with the most recently used fonts on top.
	/// </summary>
	[Serializable]
	public class FontListTool : ComboBoxTool
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="FontListTool"/> class.
		/// </summary>
		/// <param name="key">The key of the tool.</param>
		public FontListTool( string key ) : base( key )
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="FontListTool"/> class during deserialization.
		/// </summary>
		/// <param name="info">Serialization info.</param>
		/// <param name="context">Streaming context.</param>
		protected FontListTool( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
		}

		#endregion // Constructors

		#region Properties

		/// <summary>
		/// Returns the most recently used font names that the editor shows on top of its list. They are shared by every instance of the tool.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public ValueListItemsCollection MruItems
		{
			get
			{
				if ( null == this.GetExtraSharedProps( base.ExtraSharedPropsCount ) )
					this.SetExtraSharedProps( new ValueList(), base.ExtraSharedPropsCount );

				return ((ValueList)this.GetExtraSharedProps( base.ExtraSharedPropsCount )).ValueListItems;
			}
		}

		/// <summary>
		/// The font name editor of the manager, or of the MDI parent's manager while merged.
		/// </summary>
		protected internal override EmbeddableEditorBase Editor
		{
			get
			{
				UltraToolbarsManager tm = this.ToolbarsManager;

				if ( null == tm )
					return null;

				if ( null != tm.MdiParentManager && tm.IsMdiMerged )
					return tm.MdiParentManager.FontEditor;

				return tm.FontEditor;
			}
		}

		/// <summary>
		/// The extra shared props count.
		/// </summary>
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		[ Browsable( false ) ]
		protected override int ExtraSharedPropsCount
		{
			// One slot after the combo box slots, holding the list of the MruItems.
			get { return base.ExtraSharedPropsCount + 1; }
		}

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Returns a clone of this tool.
		/// </summary>
		/// <param name="cloneNewInstance">True to create a new instance sharing the shared properties of this tool.</param>
		/// <returns>A new tool.</returns>
		protected internal override ToolBase Clone( bool cloneNewInstance )
		{
			FontListTool tool = new FontListTool( this.Key );
			tool.InitializeFrom( this, cloneNewInstance );

			return tool;
		}

		#endregion // Methods
	}

	#endregion // FontListTool Class
}
