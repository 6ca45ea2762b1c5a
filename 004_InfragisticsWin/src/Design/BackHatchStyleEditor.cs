namespace Infragistics.Win.Design
{
	/// <summary>
	/// A UI Type editor for the <see cref="BackHatchStyle"/> of an appearance.
	/// </summary>
	public class BackHatchStyleEditor : EnumUITypeEditor<BackHatchStyle>
	{
	}
}
