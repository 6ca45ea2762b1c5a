using System;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Implemented by objects that own a tools collection; the collection asks through it whether
	/// it is read-only and whether a remove, reorder, clone or create is allowed, and reports each
	/// addition and removal.
	/// </summary>
	internal interface IToolsCollectionOwner
	{
		UltraToolbarsManager ToolbarsManager { get; }

		/// <summary>
		/// The owning object itself, as an untyped reference.
		/// </summary>
		object Object { get; }

		bool IsReadOnly( ToolsCollectionBase tools );

		bool CanRemoveTools( ToolsCollectionBase tools );

		bool CanReorderTools( ToolsCollectionBase tools );

		bool CanCloneTools( ToolsCollectionBase tools );

		void OnToolAdded( ToolBase tool, ToolsCollectionBase tools );

		void OnToolRemoved( ToolBase tool, ToolsCollectionBase tools );

		bool CanCreateTool( Type toolType, ToolsCollectionBase tools );
	}
}
