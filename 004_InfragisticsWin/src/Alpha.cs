namespace Infragistics.Win
{
	/// <summary>
	/// Specifies how alpha blending is applied.
	/// </summary>
	public enum Alpha
	{
		/// <summary>
		/// Default.
		/// </summary>
		Default = 0,

		/// <summary>
		/// The alpha level setting is used.
		/// </summary>
		UseAlphaLevel = 1,

		/// <summary>
		/// Opaque.
		/// </summary>
		Opaque = 2,

		/// <summary>
		/// Transparent.
		/// </summary>
		Transparent = 3,
	}
}
