namespace Infragistics.Win
{
	/// <summary>
	/// Specifies the hatch pattern drawn on backgrounds.
	/// </summary>
	public enum BackHatchStyle
	{
		/// <summary>
		/// Default.
		/// </summary>
		Default = 0,
		/// <summary>
		/// No hatching.
		/// </summary>
		None = 1,
		/// <summary>
		/// Horizontal.
		/// </summary>
		Horizontal = 2,
		/// <summary>
		/// Vertical.
		/// </summary>
		Vertical = 3,
		/// <summary>
		/// ForwardDiagonal.
		/// </summary>
		ForwardDiagonal = 4,
		/// <summary>
		/// BackwardDiagonal.
		/// </summary>
		BackwardDiagonal = 5,
		/// <summary>
		/// LargeGrid.
		/// </summary>
		LargeGrid = 6,
		/// <summary>
		/// Cross.
		/// </summary>
		Cross = 6,
		/// <summary>
		/// DiagonalCross.
		/// </summary>
		DiagonalCross = 7,
		/// <summary>
		/// Percent05.
		/// </summary>
		Percent05 = 8,
		/// <summary>
		/// Percent10.
		/// </summary>
		Percent10 = 9,
		/// <summary>
		/// Percent20.
		/// </summary>
		Percent20 = 10,
		/// <summary>
		/// Percent25.
		/// </summary>
		Percent25 = 11,
		/// <summary>
		/// Percent30.
		/// </summary>
		Percent30 = 12,
		/// <summary>
		/// Percent40.
		/// </summary>
		Percent40 = 13,
		/// <summary>
		/// Percent50.
		/// </summary>
		Percent50 = 14,
		/// <summary>
		/// Percent60.
		/// </summary>
		Percent60 = 15,
		/// <summary>
		/// Percent70.
		/// </summary>
		Percent70 = 16,
		/// <summary>
		/// Percent75.
		/// </summary>
		Percent75 = 17,
		/// <summary>
		/// Percent80.
		/// </summary>
		Percent80 = 18,
		/// <summary>
		/// Percent90.
		/// </summary>
		Percent90 = 19,
		/// <summary>
		/// LightDownwardDiagonal.
		/// </summary>
		LightDownwardDiagonal = 20,
		/// <summary>
		/// LightUpwardDiagonal.
		/// </summary>
		LightUpwardDiagonal = 21,
		/// <summary>
		/// DarkDownwardDiagonal.
		/// </summary>
		DarkDownwardDiagonal = 22,
		/// <summary>
		/// DarkUpwardDiagonal.
		/// </summary>
		DarkUpwardDiagonal = 23,
		/// <summary>
		/// WideDownwardDiagonal.
		/// </summary>
		WideDownwardDiagonal = 24,
		/// <summary>
		/// WideUpwardDiagonal.
		/// </summary>
		WideUpwardDiagonal = 25,
		/// <summary>
		/// LightVertical.
		/// </summary>
		LightVertical = 26,
		/// <summary>
		/// LightHorizontal.
		/// </summary>
		LightHorizontal = 27,
		/// <summary>
		/// NarrowVertical.
		/// </summary>
		NarrowVertical = 28,
		/// <summary>
		/// NarrowHorizontal.
		/// </summary>
		NarrowHorizontal = 29,
		/// <summary>
		/// DarkVertical.
		/// </summary>
		DarkVertical = 30,
		/// <summary>
		/// DarkHorizontal.
		/// </summary>
		DarkHorizontal = 31,
		/// <summary>
		/// DashedDownwardDiagonal.
		/// </summary>
		DashedDownwardDiagonal = 32,
		/// <summary>
		/// DashedUpwardDiagonal.
		/// </summary>
		DashedUpwardDiagonal = 33,
		/// <summary>
		/// DashedHorizontal.
		/// </summary>
		DashedHorizontal = 34,
		/// <summary>
		/// DashedVertical.
		/// </summary>
		DashedVertical = 35,
		/// <summary>
		/// SmallConfetti.
		/// </summary>
		SmallConfetti = 36,
		/// <summary>
		/// LargeConfetti.
		/// </summary>
		LargeConfetti = 37,
		/// <summary>
		/// ZigZag.
		/// </summary>
		ZigZag = 38,
		/// <summary>
		/// Wave.
		/// </summary>
		Wave = 39,
		/// <summary>
		/// DiagonalBrick.
		/// </summary>
		DiagonalBrick = 40,
		/// <summary>
		/// HorizontalBrick.
		/// </summary>
		HorizontalBrick = 41,
		/// <summary>
		/// Weave.
		/// </summary>
		Weave = 42,
		/// <summary>
		/// Plaid.
		/// </summary>
		Plaid = 43,
		/// <summary>
		/// Divot.
		/// </summary>
		Divot = 44,
		/// <summary>
		/// DottedGrid.
		/// </summary>
		DottedGrid = 45,
		/// <summary>
		/// DottedDiamond.
		/// </summary>
		DottedDiamond = 46,
		/// <summary>
		/// Shingle.
		/// </summary>
		Shingle = 47,
		/// <summary>
		/// Trellis.
		/// </summary>
		Trellis = 48,
		/// <summary>
		/// Sphere.
		/// </summary>
		Sphere = 49,
		/// <summary>
		/// SmallGrid.
		/// </summary>
		SmallGrid = 50,
		/// <summary>
		/// SmallCheckerBoard.
		/// </summary>
		SmallCheckerBoard = 51,
		/// <summary>
		/// LargeCheckerBoard.
		/// </summary>
		LargeCheckerBoard = 52,
		/// <summary>
		/// OutlinedDiamond.
		/// </summary>
		OutlinedDiamond = 53,
		/// <summary>
		/// SolidDiamond.
		/// </summary>
		SolidDiamond = 54,
	}
}
