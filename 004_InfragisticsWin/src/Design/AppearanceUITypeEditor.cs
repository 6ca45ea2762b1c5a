#region Using directives

using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

#endregion // Using directives

namespace Infragistics.Win.Design
{
	/// <summary>
	/// A UI Type editor for appearance properties: the property grid shows the back color of the appearance
	/// beside it, and the appearance is edited through its expanded properties.
	/// </summary>
	public class AppearanceUITypeEditor : UITypeEditor
	{
		/// <summary>
		/// Returns true: the value is painted.
		/// </summary>
		public override bool GetPaintValueSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		/// <summary>
		/// Fills the bounds with the back color of the appearance, when one is set.
		/// </summary>
		public override void PaintValue(PaintValueEventArgs e)
		{
			AppearanceBase appearance = e.Value as AppearanceBase;

			if (null == appearance || appearance.BackColor.IsEmpty)
				return;

			using (Brush brush = new SolidBrush(appearance.BackColor))
				e.Graphics.FillRectangle(brush, e.Bounds);
		}
	}
}
