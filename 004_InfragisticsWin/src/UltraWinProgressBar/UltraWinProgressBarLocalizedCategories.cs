namespace Infragistics.Win.UltraWinProgressBar
{
	/// <summary>
	/// The property grid categories of the <see cref="UltraProgressBar"/> properties.
	/// </summary>
	internal static class UltraWinProgressBarLocalizedCategories
	{
		internal const string About = "About";
		internal const string Appearance = "Appearance";
		internal const string Behavior = "Behavior";
	}
}
