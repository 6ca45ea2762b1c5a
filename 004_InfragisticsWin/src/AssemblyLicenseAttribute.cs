using System;

namespace Infragistics.Win
{
    /// <summary>
    /// A custom attribute derived class which is added to classes that require
    /// licensing and use the standard Microsoft licensing support.
    /// </summary>
    /// <remarks>
    ///     <p class="note">
    ///     <b>Note:</b>
    ///     This attribute is used by the licensing support and is not to be
    ///     used for any other purpose.
    ///     </p>
    /// </remarks>
    [ AttributeUsage( AttributeTargets.Class ) ]
    internal sealed class AssemblyLicenseAttribute : Infragistics.Shared.UltraLicenseAttributeBase
    {
		/// <summary>
		/// Shared by every instance of the attribute and filled once by the static constructor.
		/// </summary>
		private static Infragistics.Shared.UltraProductInfoBase[] licensedWithProductsDefault;

		#region Constructor (internal)		
		/// <summary>
		/// The componentName argument is passed through to the base attribute unchanged.
		/// </summary>
		internal AssemblyLicenseAttribute(string componentName) : base(componentName)
		{
		}
		#endregion // Constructor

		#region LicensedWithProducts

		/// <summary>
		/// Gets the array of <see cref="Infragistics.Shared.UltraProductInfoBase"/> objects that are 'licensed' with this control
		/// </summary>
		public override Infragistics.Shared.UltraProductInfoBase[] LicensedWithProducts { get { return AssemblyLicenseAttribute.licensedWithProductsDefault; } }

		#endregion // LicensedWithProducts

        #region Static Constructor

        static AssemblyLicenseAttribute()
        { 
            // The array holds one UnlicensedProductInfo entry, and every instance of the attribute
            // returns this same array reference, so a change to an element through one instance is
            // seen by all.
            AssemblyLicenseAttribute.licensedWithProductsDefault = new Infragistics.Shared.UltraProductInfoBase[] { new Infragistics.Shared.UnlicensedProductInfo("Infragistics.Win") };
        }

        #endregion Static Constructor
    }
}
