namespace Infragistics.Win
{
	/// <summary>
	/// Names of this assembly for type names that attributes give as strings.
	/// </summary>
	internal sealed class AssemblyRef
	{
		private AssemblyRef()
		{
		}

		/// <summary>
		/// The name of the Infragistics.Win assembly.
		/// </summary>
		internal const string Infragistics_Win_AssemblyRef = "Infragistics.Win";
	}
}
