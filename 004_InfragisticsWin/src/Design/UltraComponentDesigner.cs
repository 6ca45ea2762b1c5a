using System.ComponentModel.Design;

namespace Infragistics.Win.Design
{
	/// <summary>
	/// Designer for the Ultra components that are not controls.
	/// </summary>
	public class UltraComponentDesigner : ComponentDesigner
	{
	}
}
