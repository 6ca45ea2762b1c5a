/*
 * Lays out the one child of an UltraCheckEditor's main element. On each layout pass, it detaches
 * the old child collection and hands any existing check element back to the editor as the previous
 * element. It then puts the editor into edit mode on the returned element and sizes that element
 * to the area inside the borders.
 */
#region Using directives

using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Shared;

#endregion Using directives

namespace Infragistics.Win.UltraWinEditors
{	
	/// <summary>
	/// The main UI element of an UltraCheckEditor control.
	/// </summary>
	public class UltraCheckControlUIElement : ControlUIElementBase
	{
		#region Constructor
		public UltraCheckControlUIElement(UltraCheckEditor checkControl)
			: base(checkControl, checkControl)
		{
			
		}
		#endregion Constructor

		#region PositionChildElements

		/// <summary>
		/// Calculates the positions of the child elements.
		/// </summary>
		protected override void PositionChildElements( )
		{
			// The old collection is kept locally while the field is cleared, so the existing check
			// element can still be pulled out of it below.
			UIElementsCollection tmpChildElements = this.childElementsCollection;

			if ( null != this.childElementsCollection )
				this.childElementsCollection = null;

			EmbeddableCheckUIElement embeddableCheckUIElement = (EmbeddableCheckUIElement)UIElement.ExtractExistingElement( tmpChildElements, typeof( EmbeddableCheckUIElement ), true );

			bool neededNewElement = null == embeddableCheckUIElement;

			EmbeddableUIElementBase element = CheckControl.CheckEditor.GetEmbeddableElement( this, CheckControl.OwnerInfo, CheckControl,
				true, true, false, embeddableCheckUIElement );

			if ( ! CheckControl.CheckEditor.IsInEditMode )
				CheckControl.CheckEditor.EnterEditMode( element );

			element.Rect = this.RectInsideBorders;
			this.ChildElements.Add( element );

			// Mouse-down hooking happens only when no earlier check element was found.
			if ( neededNewElement )
				CheckControl.HookEditorMouseDown( element );
		}

		#endregion // PositionChildElements

		#region CheckControl

		/// <summary>
		/// Uses 'as', so this is null when the control is not an UltraCheckEditor.
		/// </summary>
		private UltraCheckEditor CheckControl
		{
			get
			{
				return this.Control as UltraCheckEditor;
			}
		}

		#endregion // CheckControl
	}
}
