/*
 * Acts as the drop-down button inside a color picker element. Mouse presses are first reported
 * through the parent color picker element. Appearance is resolved from that parent's button area,
 * and back color falls back to the system control color when nothing set it.
 */
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	public class ColorPickerDropDownButtonUIElement : DropDownButtonUIElement
	{
		#region Constructors

		public ColorPickerDropDownButtonUIElement ( UIElement parent ) : base( parent )
		{ }

		#endregion Constructors

		#region Base Overrides

		protected internal override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			// Reported through the parent before the base button handling runs, so the parent's
			// mouse-down processing sees the press first.
			this.EmbeddableColorPickerUIElement.RaiseMouseDownEvent( this, e, true );

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			this.EmbeddableColorPickerUIElement.ResolveAppearance( EmbeddableEditorArea.Button, ref appearance, ref requestedProps );

			// Default the back color to the control color so the button doesn't appear white.
			// 
			if ( ( requestedProps & AppearancePropFlags.BackColor ) > 0 && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
			{
				appearance.BackColor = SystemColors.Control;
				// Clearing the flag marks back color as resolved, so later resolution steps leave
				// the control color in place.
				requestedProps &= (~AppearancePropFlags.BackColor);
			}
		}

		#endregion Base Overrides

		#region Private/Internal Properties

		private EmbeddableColorPickerUIElement EmbeddableColorPickerUIElement
		{
			get
			{
				// Both overrides rely on the parent being an EmbeddableColorPickerUIElement; for
				// any other parent this returns null.
				return this.parentElement as EmbeddableColorPickerUIElement;
			}
		}

		#endregion Private/Internal Properties
	}
}
