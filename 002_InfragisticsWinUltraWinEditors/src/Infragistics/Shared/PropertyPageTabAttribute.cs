/*
 * Attribute that names a property page tab for a class; the caption stored by either constructor
 * is looked up through ResourceStrings on every read.
 */
using System;
using Infragistics.Shared;

namespace Infragistics.Shared
{
	#region PropertyPageTabAttribute Class
	/// <summary>
	/// A <see cref="UltraPropertyPageAttribute"/> whose tab caption is localized.
	/// </summary>
	[AttributeUsageAttribute( AttributeTargets.Class, AllowMultiple = true )]
	internal sealed class PropertyPageTabAttribute : UltraPropertyPageAttribute
	{
		public PropertyPageTabAttribute( string tabCaption, Type ultraPropControlType ) 
			: base( tabCaption, ultraPropControlType ) { }

		/// <summary>
		/// Takes the page control type as a string name rather than a Type.
		/// </summary>
		public PropertyPageTabAttribute( string tabCaption, string ultraPropControlType ) 
			: base( tabCaption, ultraPropControlType ) { }
	
		/// <summary>
		/// Wraps ResourceStrings.GetLocalizedString()
		/// </summary>
		public override string TabCaption
		{
			get
			{
				// The stored base caption is passed as the lookup key.
				return ResourceStrings.GetLocalizedString( base.TabCaption );
			}
		}
	}
	#endregion PropertyPageTabAttribute Class
}
