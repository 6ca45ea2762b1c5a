/// <summary>
/// Holds the resource base name constant; the constructor does nothing.
/// </summary>
internal class SR
{
	public const string ResourceBaseName = "Infragistics.Win.strings";

	public SR()
	{
	}
}
