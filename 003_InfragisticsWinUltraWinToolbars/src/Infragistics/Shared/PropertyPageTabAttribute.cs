using System;

namespace Infragistics.Shared
{
	/// <summary>
	/// Declares an <see cref="IMultiplePropertyPageUserControl"/> tab that is to be added to the property page
	/// </summary>
	#if !WINFORMS_LIGHT && !PocketPC_CF && !UNDER_CF
	#pragma warning disable 0436
	#endif
	[AttributeUsage(AttributeTargets.Class, AllowMultiple=true)]
	#if !WINFORMS_LIGHT && !PocketPC_CF && !UNDER_CF
	#pragma warning restore 0436
	#endif
	internal sealed class PropertyPageTabAttribute : Infragistics.Shared.UltraPropertyPageAttribute
	{
		public PropertyPageTabAttribute( string tabCaption, Type ultraPropControlType ) 
			: base(tabCaption, ultraPropControlType)
		{
		}

		public PropertyPageTabAttribute( string tabCaption, string ultraPropControlType ) 
			: base(tabCaption, ultraPropControlType)
		{
		}

		public override string TabCaption
		{
			get
			{
				return Infragistics.Shared.ResourceStrings.GetString( base.TabCaption );
			}
		}
	}
}
