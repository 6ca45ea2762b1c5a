namespace Infragistics.Win.Design
{
	/// <summary>
	/// A UI Type editor for the color properties of an appearance: the color picker of the framework.
	/// </summary>
	public class ColorUITypeEditor : System.Drawing.Design.ColorEditor
	{
	}
}
