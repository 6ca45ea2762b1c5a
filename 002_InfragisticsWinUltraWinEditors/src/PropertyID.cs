namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// Identifies the properties of the controls of this assembly in their property change
	/// notifications.
	/// </summary>
	public enum PropertyID
	{
		/// <summary>An appearance of the control.</summary>
		Appearance = 1,

		/// <summary>The BorderStyle property.</summary>
		BorderStyle,

		/// <summary>The buttons of the calculator.</summary>
		Buttons,

		/// <summary>The ImageTransparentColor property.</summary>
		ImageTransparentColor,

		/// <summary>The MaxValue property.</summary>
		MaxValue,

		/// <summary>The MinValue property.</summary>
		MinValue,

		/// <summary>The NullText property.</summary>
		NullText,

		/// <summary>The Nullable property.</summary>
		Nullable,

		/// <summary>The NumericType property.</summary>
		NumericType,

		/// <summary>The SelectedIndex property.</summary>
		SelectedIndex,

		/// <summary>The ShowCustomButtons property.</summary>
		ShowCustomButtons,

		/// <summary>The ShowMemoryButtons property.</summary>
		ShowMemoryButtons,

		/// <summary>The Value property.</summary>
		Value,
	}
}
