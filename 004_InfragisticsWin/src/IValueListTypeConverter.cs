using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using System.Drawing.Design;
using Infragistics.Shared;
using System.Windows.Forms.Design;

namespace Infragistics.Win
{
	/// <summary>
	/// Type converter that converts value lists to their string representation.
	/// </summary>
	public sealed class IValueListTypeConverter : TypeConverter
	{
		/// <summary>
		/// Determines if destinationType is supported
		/// </summary>
		/// <param name="context"></param>
		/// <param name="destinationType"></param>
		/// <returns></returns>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType) 
		{
			// String is the only target this converter adds; every other type is left to the base
			// converter.
			if  ( destinationType == typeof(string) ) 
			{
				return true;
			}
			return base.CanConvertTo(context, destinationType);
		}

		#region Base Class Overrides

		/// <summary>
		/// Converts to destinationType
		/// </summary>
		/// <param name="context"></param>
		/// <param name="culture"></param>
		/// <param name="value"></param>
		/// <param name="destinationType"></param>
		/// <returns></returns>
		public override object ConvertTo( 
			ITypeDescriptorContext context,
			CultureInfo culture,
			object value,
			Type destinationType) 
		{
			if (destinationType == null) 
			{
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_173"));
			}

			// A null value still converts to the localized null text, so the drop-down and the
			// property grid can show an entry for "no value list".
			if ( destinationType == typeof(string) ) 
			{
				if ( value == null ) 
				{
					return SR.GetString("ValueListNull");
				} 
				else 
				{
					if ( value is ValueList ) 
					{
						return ((ValueList)value).ToString();
					} 
					else if (value is Control) 
					{
						return ((Control)value).Name;
					}
					return value.ToString();
				}
			}

			return base.ConvertTo(context, culture, value, destinationType);
		}

		#endregion Base Class Overrides
	}
}
