/// <summary>
/// Exposes one constant base name; the empty public constructor creates instances that hold no
/// state.
/// </summary>
internal class Strings
{
	public const string BaseName = "Infragistics.Win.UltraWinToolbars.strings";

	public Strings()
	{}
}
