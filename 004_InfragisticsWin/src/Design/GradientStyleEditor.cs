namespace Infragistics.Win.Design
{
	/// <summary>
	/// A UI Type editor for the <see cref="GradientStyle"/> of an appearance.
	/// </summary>
	public class GradientStyleEditor : EnumUITypeEditor<GradientStyle>
	{
	}
}
