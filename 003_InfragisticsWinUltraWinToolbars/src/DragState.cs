/*
 * Holds the state of one drag as a property bag. It stores the current drag point, the DragTarget
 * under that point, the DragTarget holding the insertion point, and flags for a far-end insertion
 * point, being over the dragged tool, being over a no-drop zone, and cancellation. Every property
 * is a plain get and set with no checks, so other code sets and reads them in whatever order it
 * needs.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Security.Permissions;

namespace Infragistics.Win.UltraWinToolbars
{
    internal class DragState
    {
        /// <summary>
        /// Targets start as null. Each DragTarget wraps either a ToolBase or an
        /// IProvideToolCustomizeInfo.
        /// </summary>
        private DragTarget vToolUnderDragPoint = null;
        /// <summary>
        /// Point.Empty, that is (0, 0), until a point is assigned.
        /// </summary>
        private Point dragPoint = Point.Empty;
        private DragTarget vToolContainingInsertionPoint = null;
        private bool drawInsertionPointAtFarEnd = false;
        private bool isOverToolBeingDragged = false;
        private bool isOverNoDropZone = false;
        private bool dragCancelled = false;

        internal DragState()
        {
        }
        internal bool DragCancelled
        {
            get{ return this.dragCancelled; }
            set{ this.dragCancelled = value ; }
        }
		
        internal Point DragPoint
        {
            get{ return this.dragPoint; }
            set{ this.dragPoint = value ; }
        }

        internal bool DrawInsertionPointAtFarEnd
        {
            get{ return this.drawInsertionPointAtFarEnd; }
            set{ this.drawInsertionPointAtFarEnd = value ; }
        }
        internal bool IsOverNoDropZone
        {
            get{ return this.isOverNoDropZone; }
            set{ this.isOverNoDropZone = value ; }
        }


        internal bool IsOverToolBeingDragged
        {
            get{ return this.isOverToolBeingDragged; }
            set{ this.isOverToolBeingDragged = value ; }
        }

        internal DragTarget VToolUnderDragPoint
        {
            get{ return this.vToolUnderDragPoint; }
            set{ this.vToolUnderDragPoint = value ; }
        }

        internal DragTarget VToolContainingInsertionPoint
        {
            get{ return this.vToolContainingInsertionPoint; }
            set{ this.vToolContainingInsertionPoint = value ; }
        }
    }
}
