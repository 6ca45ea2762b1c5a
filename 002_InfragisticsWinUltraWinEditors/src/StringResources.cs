/// <summary>
/// Holds one constant: the base name of the string resources.
/// </summary>
internal class StringResources
{
    public const string ResourceBaseName = "Infragistics.Win.UltraWinEditors.strings";
}
