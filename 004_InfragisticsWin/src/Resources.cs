#region Using directives
using Infragistics.Shared;

#endregion Using directives

/// <summary>
/// Holds the shared resource customizer of the assembly.
/// </summary>
internal class ResourceCustomizerHolder
{
	/// <summary>
	/// A single customizer is created once per application domain and shared by every caller of
	/// Resources.Customizer.
	/// </summary>
	internal static readonly Infragistics.Shared.ResourceCustomizer Customizer = new Infragistics.Shared.ResourceCustomizer();
}

namespace Infragistics.Win
{
	/// <summary>
	/// Provides access to the resource customizer of the assembly.
	/// </summary>
	public class Resources
	{
		/// <summary>
		/// Returns the <see cref="ResourceCustomizer"/> used to customize the strings of the assembly.
		/// </summary>
		public static ResourceCustomizer Customizer
		{
			get { return global::ResourceCustomizerHolder.Customizer; }
		}
	}
}
