using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Infragistics.Win.UltraWinToolbars
{
	#region MdiMergePlaceholderTool Class

	/// <summary>
	/// A tool that stands, in the parent form's manager, for a tool of the active MDI child form's manager
	/// while their toolbars are merged. It displays and acts through its <see cref="ToolBase.UnderlyingTool"/>,
	/// which is null, and the placeholder hidden, while no child tool is linked.
	/// </summary>
	[Serializable]
	[EditorBrowsable( EditorBrowsableState.Never )]
	public class MdiMergePlaceholderTool : ToolBase, ISerializable
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="MdiMergePlaceholderTool"/> class.
		/// </summary>
		/// <param name="key">The key of the child tool the placeholder stands for.</param>
		public MdiMergePlaceholderTool( string key ) : base( key )
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MdiMergePlaceholderTool"/> class during deserialization.
		/// </summary>
		/// <param name="info">Serialization info.</param>
		/// <param name="context">Streaming context.</param>
		protected MdiMergePlaceholderTool( SerializationInfo info, StreamingContext context ) : base( info, context )
		{
		}

		/// <summary>
		/// Forwards to the inherited GetObjectData.
		/// </summary>
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			this.GetObjectData( info, context );
		}

		#endregion // Constructors

		#region Base Class Overrides

		/// <summary>
		/// Returns a clone of this tool.
		/// </summary>
		/// <param name="cloneNewInstance">True to keep the link to the child tool and share the shared properties.</param>
		/// <returns>A new placeholder.</returns>
		protected internal override ToolBase Clone( bool cloneNewInstance )
		{
			MdiMergePlaceholderTool tool = new MdiMergePlaceholderTool( this.Key );
			tool.InitializeFrom( this, cloneNewInstance );

			return tool;
		}

		/// <summary>
		/// Returns the type of the element of the linked child tool, whose element represents the placeholder.
		/// </summary>
		/// <returns>The element type of the underlying tool.</returns>
		protected internal override Type GetToolbarUIElementType()
		{
			ToolBase underlyingTool = this.UnderlyingTool;

			if ( null == underlyingTool )
				return typeof( ToolUIElement );

			return underlyingTool.GetToolbarUIElementType();
		}

		#endregion // Base Class Overrides
	}

	#endregion // MdiMergePlaceholderTool Class
}
