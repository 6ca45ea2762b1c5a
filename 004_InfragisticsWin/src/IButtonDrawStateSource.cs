using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// An interface that defines the state of an object at a higher level than <see cref="UIElementButtonState"/>.
	/// </summary>
	public interface IButtonDrawStateSource
	{
        /// <summary>
        /// The ButtonState for the element.
        /// </summary>
		ButtonState ButtonDrawState { get; }
        
        /// <summary>
        /// The CheckState for the element.
        /// </summary>
		CheckState CheckState { get; }
		
        /// <summary>
        /// The ElementButtonState for the element.
        /// </summary>
		UIElementButtonState ElementButtonState { get; }
	}
}
