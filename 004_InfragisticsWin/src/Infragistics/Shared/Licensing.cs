using System;
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>
	/// Gives the name under which a component is shown to the user.
	/// </summary>
	[AttributeUsage( AttributeTargets.Class )]
	public sealed class ComponentNameAttribute : Attribute
	{
		private string name;

		/// <summary>
		/// Initializes a new instance with the name of the component.
		/// </summary>
		/// <param name="name">The name of the component.</param>
		public ComponentNameAttribute( string name )
		{
			this.name = name;
		}

		/// <summary>
		/// The name of the component.
		/// </summary>
		public string Name { get { return this.name; } }
	}

	/// <summary>
	/// A component that holds the licence it was granted when it was created.
	/// </summary>
	public interface IUltraLicensedComponent
	{
		/// <summary>
		/// The licence granted to the component.
		/// </summary>
		UltraLicense License { get; }
	}

	/// <summary>
	/// Describes a product that a component can be licensed with.
	/// </summary>
	public abstract class UltraProductInfoBase
	{
		private string productName;

		/// <summary>
		/// Initializes a new instance with the name of the product.
		/// </summary>
		/// <param name="productName">The name of the product.</param>
		protected UltraProductInfoBase( string productName )
		{
			this.productName = productName;
		}

		/// <summary>
		/// The name of the product.
		/// </summary>
		public string ProductName { get { return this.productName; } }
	}

	/// <summary>
	/// A commercial product that needs a licence of its own. No licence for it exists here, so
	/// <see cref="UltraLicenseProvider"/> refuses every component licensed with it.
	/// </summary>
	public class UltraProductInfo : UltraProductInfoBase
	{
		private string productFullName;
		private string productCode;
		private Guid productId;
		private bool isCommercial;
		private byte majorVersion;
		private byte minorVersion;

		/// <summary>
		/// Initializes a new instance of the <see cref="UltraProductInfo"/> class.
		/// </summary>
		/// <param name="productName">The name of the product.</param>
		/// <param name="productFullName">The full name of the product.</param>
		/// <param name="productCode">The code of the product.</param>
		/// <param name="productId">The identifier of the product.</param>
		/// <param name="isCommercial">True for a product that is sold.</param>
		/// <param name="majorVersion">The major version of the product.</param>
		/// <param name="minorVersion">The minor version of the product.</param>
		public UltraProductInfo( string productName, string productFullName, string productCode, Guid productId, bool isCommercial, byte majorVersion, byte minorVersion )
			: base( productName )
		{
			this.productFullName = productFullName;
			this.productCode = productCode;
			this.productId = productId;
			this.isCommercial = isCommercial;
			this.majorVersion = majorVersion;
			this.minorVersion = minorVersion;
		}
	}

	/// <summary>
	/// A product that needs no licence: a component licensed only with such products is granted
	/// a licence by <see cref="UltraLicenseProvider"/>.
	/// </summary>
	public sealed class UnlicensedProductInfo : UltraProductInfoBase
	{
		/// <summary>
		/// Initializes a new instance with the name of the product.
		/// </summary>
		/// <param name="productName">The name of the product.</param>
		public UnlicensedProductInfo( string productName ) : base( productName )
		{
		}
	}

	/// <summary>
	/// Names the products that the component it is placed on is licensed with.
	/// </summary>
	[AttributeUsage( AttributeTargets.Class )]
	public abstract class UltraLicenseAttributeBase : Attribute
	{
		private string componentName;

		/// <summary>
		/// Initializes a new instance with the name of the component.
		/// </summary>
		/// <param name="componentName">The name of the licensed component.</param>
		protected UltraLicenseAttributeBase( string componentName )
		{
			this.componentName = componentName;
		}

		/// <summary>
		/// The name of the licensed component.
		/// </summary>
		public string ComponentName { get { return this.componentName; } }

		/// <summary>
		/// The products the component is licensed with.
		/// </summary>
		public abstract UltraProductInfoBase[] LicensedWithProducts { get; }
	}

	/// <summary>
	/// The licence granted by <see cref="UltraLicenseProvider"/> to a component.
	/// </summary>
	public class UltraLicense : License
	{
		private Type componentType;
		private UltraLicenseAttributeBase licenseAttribute;

		/// <summary>
		/// Initializes a new licence for the component type, granted through its licence attribute.
		/// </summary>
		/// <param name="componentType">The type of the licensed component.</param>
		/// <param name="licenseAttribute">The licence attribute of the type.</param>
		public UltraLicense( Type componentType, UltraLicenseAttributeBase licenseAttribute )
		{
			this.componentType = componentType;
			this.licenseAttribute = licenseAttribute;
		}

		/// <summary>
		/// The type of the licensed component.
		/// </summary>
		public Type ComponentType { get { return this.componentType; } }

		/// <summary>
		/// The products the component is licensed with.
		/// </summary>
		public UltraProductInfoBase[] LicensedWithProducts { get { return this.licenseAttribute.LicensedWithProducts; } }

		/// <summary>
		/// The licence has no key: it only records the products that need none.
		/// </summary>
		public override string LicenseKey { get { return string.Empty; } }

		/// <summary>
		/// Releases the licence; it holds nothing to release.
		/// </summary>
		public override void Dispose()
		{
		}
	}

	/// <summary>
	/// The licence check that <see cref="LicenseManager.Validate(Type, object)"/> reaches for the
	/// components marked with it. A licence is granted only to a component whose
	/// <see cref="UltraLicenseAttributeBase"/> names nothing but <see cref="UnlicensedProductInfo"/>
	/// products; every other component is refused, whatever the licence context.
	/// </summary>
	public class UltraLicenseProvider : LicenseProvider
	{
		/// <summary>
		/// Returns the licence of the component type, or refuses it: throws a
		/// <see cref="LicenseException"/> when allowExceptions is true, else returns null.
		/// </summary>
		public override License GetLicense( LicenseContext context, Type type, object instance, bool allowExceptions )
		{
			UltraLicenseAttributeBase licenseAttribute = null == type ? null :
				(UltraLicenseAttributeBase)Attribute.GetCustomAttribute( type, typeof( UltraLicenseAttributeBase ), true );

			if ( UltraLicenseProvider.NeedsNoLicense( licenseAttribute ) )
				return new UltraLicense( type, licenseAttribute );

			if ( allowExceptions )
				throw new LicenseException( type, instance, SR.GetString( "LE_LicenseException_NotLicensed", null == type ? string.Empty : type.FullName ) );

			return null;
		}

		private static bool NeedsNoLicense( UltraLicenseAttributeBase licenseAttribute )
		{
			UltraProductInfoBase[] products = null == licenseAttribute ? null : licenseAttribute.LicensedWithProducts;

			if ( null == products || products.Length == 0 )
				return false;

			foreach ( UltraProductInfoBase product in products )
			{
				if ( null == product || product.GetType() != typeof( UnlicensedProductInfo ) )
					return false;
			}

			return true;
		}
	}
}
