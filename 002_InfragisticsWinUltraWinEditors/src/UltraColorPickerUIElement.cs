using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// A UIElement for a control that allows picking and displaying color values.
	/// </summary>
	public class UltraColorPickerUIElement : ControlUIElementBase
	{
		private EmbeddableColorPickerUIElement uiElementEmbeddable = null;

		/// <summary>
		/// Initializes a new <see cref="UltraColorPickerUIElement"/>
		/// </summary>
		/// <param name="control">The parent control</param>
		public UltraColorPickerUIElement( UltraColorPicker control )
			: base( control, control )
		{			
		}

		#region BorderStyle

		/// <summary>
		/// Returns the border style of the control.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get{ return this.ColorPickerControl.BorderStyleResolved; }
		}
		#endregion

		#region PositionChildElements

		/// <summary>
		/// <see cref="UIElement.PositionChildElements"/>
		/// </summary>		
		protected override void PositionChildElements()
		{
			// Children are cleared and re-added on every layout, so the embedded element is the
			// only child.
			this.ChildElements.Clear();				

			// Fills the area inside the resolved border.
			this.EmbeddableColorPickerElement.Rect = this.RectInsideBorders;

			// Layout can run after edit mode was exited, so edit mode is resumed here before the
			// element is shown.
			if ( ! this.ColorPickerControl.ColorPickerEditor.IsInEditMode )
				this.ColorPickerControl.ColorPickerEditor.EnterEditMode( this.EmbeddableColorPickerElement );

			// Add the embeddable element as a child.
			//
			this.ChildElements.Add( this.EmbeddableColorPickerElement );
		}
		#endregion

		#region EmbeddableColorPickerElement

		internal EmbeddableColorPickerUIElement EmbeddableColorPickerElement
		{
			get
			{
				// If the embeddable element is not created then
				// do so now.
				//

				if (null == this.uiElementEmbeddable)
				{	
					// Created once on first access and then reused, so the same embedded element
					// stays bound to the editor across layouts.
					this.uiElementEmbeddable = (EmbeddableColorPickerUIElement)this.ColorPickerControl.ColorPickerEditor.GetEmbeddableElement( 
						this, this.ColorPickerControl.OwnerInfo,
						this.ColorPickerControl, true, true, false, null );
 

				}

				return this.uiElementEmbeddable;
			}
		}
		#endregion
	
		#region ColorPickerControl

		private UltraColorPicker ColorPickerControl
		{
			get
			{
				return this.Control as UltraColorPicker;
			}
		}
		#endregion ColorPickerControl

		#region OnPreMouseDown

		/// <summary>
		/// <see cref="UIElement.OnPreMouseDown"/>
		/// </summary>
		protected override bool OnPreMouseDown( ref MouseMessageInfo msgInfo )
		{
			EmbeddableColorPickerUIElement element = this.GetDescendant( typeof(EmbeddableColorPickerUIElement) ) as EmbeddableColorPickerUIElement;

			// Don't need to call base Pre MouseDown procedure
			if ( null != element && ! element.Editor.IsInEditMode )
			{
				// Clicking while the editor is not editing re-enters edit mode, and the owner is
				// told about it. Returning false leaves the mouse message unhandled.
				element.Editor.EnterEditMode( element );
				element.Owner.OnEnterEditor( element.Editor );
			}

			return false;
		}
		#endregion       

	}
}
