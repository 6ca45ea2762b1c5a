using System;
using System.Windows.Forms;

namespace Infragistics.Shared
{
	/// <summary>
	/// Property page attribute whose tab caption is resolved from the localized resources.
	/// </summary>
	[System.AttributeUsageAttribute(System.AttributeTargets.Class, AllowMultiple = true)]
	internal sealed class LocalizedUltraPropertyPageAttribute : UltraPropertyPageAttribute
	{
		/// <summary>
		/// Initializes an instance of an
		/// <see cref="Infragistics.Shared.UltraPropertyPageAttribute"/>
		/// </summary>
		/// <param name="tabCaption">The caption for the tab on the TabbedPropertyPage.</param>
		/// <param name="ultraPropControlType">Identifies the object that this page contains the designable properties for (typeof(SomeControlClass)).</param>
		public LocalizedUltraPropertyPageAttribute(
			String tabCaption,
			System.Type ultraPropControlType
			)
			: base(tabCaption, ultraPropControlType)
		{
		}

		/// <summary>
		/// Initializes an instance of an
		/// <see cref="Infragistics.Shared.UltraPropertyPageAttribute"/>
		/// </summary>
		/// <param name="tabCaption">The caption for the tab on the TabbedPropertyPage.</param>
		/// <param name="ultraPropControlType">Identifies the object that this page contains the designable properties for (AssemblyQualifiedClassName).</param>
		public LocalizedUltraPropertyPageAttribute(
			String tabCaption,
			String ultraPropControlType
			)
			: base(tabCaption, ultraPropControlType)
		{
		}

		/// <summary>
		/// Determines the localized caption of the tab on the tabbed property page.
		/// </summary>
		public override String TabCaption
		{
			// Nothing is cached, so every read of TabCaption repeats the call below and reflects
			// the result at that moment.
			get
			{
				// The base accessor is required here; reading TabCaption without it would call
				// this override again and recurse without end. Callers of this property never get
				// the raw constructor argument, only what SR.GetString returns for it.
				return SR.GetString(base.TabCaption);
			}
		}
	}
}
