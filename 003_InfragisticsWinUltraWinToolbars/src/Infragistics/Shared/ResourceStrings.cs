using System;
using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace Infragistics.Shared
{
	/// <summary>
	/// Retrieves the localized strings of this assembly from the string table named by
	/// <see cref="Strings.BaseName"/>.
	/// </summary>
	internal sealed class ResourceStrings
	{
		#region Private Variables

		private ResourceManager resourceManager = null;

		private static ResourceStrings instance = null;

		#endregion Private Variables

		#region Constructor

		private ResourceStrings()
		{
			this.resourceManager = new ResourceManager( Strings.BaseName, typeof( ResourceStrings ).Assembly );
		}

		#endregion Constructor

		#region GetInstance

		private static ResourceStrings GetInstance()
		{
			if ( instance == null )
			{
				lock ( typeof( ResourceStrings ) )
				{
					if ( instance == null )
						instance = new ResourceStrings();
				}
			}

			return instance;
		}

		#endregion GetInstance

		#region GetString

		/// <summary>
		/// Returns the localized string for the specified resource name in the current UI culture.
		/// </summary>
		/// <param name="name">The name of the resource string</param>
		/// <returns>The localized string, or null when the table has no such name.</returns>
		public static string GetString( string name )
		{
			return GetInstance().resourceManager.GetString( name, (CultureInfo)null );
		}

		/// <summary>
		/// Returns the localized string for the specified resource name, formatted with the specified arguments.
		/// </summary>
		/// <param name="name">The name of the resource string</param>
		/// <param name="args">The arguments used to format the resource string.</param>
		/// <returns>The formatted localized string, or null when the table has no such name.</returns>
		public static string GetString( string name, params object[] args )
		{
			string format = GetString( name );

			if ( format == null || args == null || args.Length == 0 )
				return format;

			return String.Format( format, args );
		}

		#endregion GetString
	}

	#region LocalizedDescriptionAttribute

	/// <summary>
	/// Description attribute whose text is a resource string name of this assembly.
	/// </summary>
	[AttributeUsage( AttributeTargets.All )]
	internal sealed class LocalizedDescriptionAttribute : DescriptionAttribute
	{
		private bool replaced = false;

		public LocalizedDescriptionAttribute( string description ) : base( description )
		{
		}

		public override string Description
		{
			get
			{
				if ( !this.replaced )
				{
					this.replaced = true;

					string text = ResourceStrings.GetString( base.Description );

					if ( text != null )
						this.DescriptionValue = text;
				}

				return base.Description;
			}
		}
	}

	#endregion LocalizedDescriptionAttribute

	#region LocalizedCategoryAttribute

	/// <summary>
	/// Category attribute whose name is a resource string name of this assembly.
	/// </summary>
	[AttributeUsage( AttributeTargets.All )]
	internal sealed class LocalizedCategoryAttribute : CategoryAttribute
	{
		public LocalizedCategoryAttribute( string category ) : base( category )
		{
		}

		protected override string GetLocalizedString( string value )
		{
			return ResourceStrings.GetString( value );
		}
	}

	#endregion LocalizedCategoryAttribute
}
