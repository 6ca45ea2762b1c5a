/*
 * Names the Windows visual-style color property ids; ThemedExplorer passes TextColor, with a part
 * and state, to GetColor to read group header text colors.
 */
namespace Infragistics.Win
{
	/// <summary>
	/// Ids of the color properties defined by the Windows visual styles.
	/// </summary>
	internal enum ThemeColorProperty
	{
		/// <summary>
		/// Each value is set explicitly, 3801 through 3823 in a row, so reordering names never
		/// changes the ids given to GetColor.
		/// </summary>
		BorderColor = 3801,
		FillColor = 3802,
		TextColor = 3803,
		EdgeLightColor = 3804,
		EdgeHighlightColor = 3805,
		EdgeShadowColor = 3806,
		EdgeDarkShadowColor = 3807,
		EdgeFillColor = 3808,
		TransparentColor = 3809,
		GradientColor1 = 3810,
		GradientColor2 = 3811,
		GradientColor3 = 3812,
		GradientColor4 = 3813,
		GradientColor5 = 3814,
		ShadowColor = 3815,
		GlowColor = 3816,
		TextBorderColor = 3817,
		TextShadowColor = 3818,
		GlyphTextColor = 3819,
		GlyphTransparentColor = 3820,
		FillColorHint = 3821,
		BorderColorHint = 3822,
		AccentColorHint = 3823,
	}
}
