using System;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.Serialization;

namespace Infragistics.Shared.Serialization
{
	/// <summary>
	/// Helpers that write properties into a <see cref="SerializationInfo"/> and read them back
	/// from its entries. A value whose type cannot be serialized is written as its invariant
	/// string when its type converter can turn it into a string and back.
	/// </summary>
	public sealed class Utils
	{
		private Utils()
		{
		}

		/// <summary>
		/// Writes a property value under the given name.
		/// </summary>
		/// <param name="info">The serialization info to write into.</param>
		/// <param name="name">The entry name.</param>
		/// <param name="value">The value of the property.</param>
		public static void SerializeProperty( SerializationInfo info, string name, object value )
		{
			if ( null == value || IsSafelySerializable( value ) )
			{
				info.AddValue( name, value );
				return;
			}

			TypeConverter converter = TypeDescriptor.GetConverter( value );

			if ( converter.CanConvertTo( typeof( string ) ) && converter.CanConvertFrom( typeof( string ) ) )
				info.AddValue( name, converter.ConvertToInvariantString( value ) );
		}

		/// <summary>
		/// Reads a property value of the given type from an entry. A value written as a string,
		/// a number for an enumeration or a value of another convertible type is converted; a
		/// value that cannot be converted gives the default value.
		/// </summary>
		/// <param name="entry">The entry to read.</param>
		/// <param name="type">The type of the property.</param>
		/// <param name="defaultValue">The value returned when the entry cannot be read as the type.</param>
		public static object DeserializeProperty( SerializationEntry entry, Type type, object defaultValue )
		{
			bool isPresent;
			return DeserializeProperty( entry, type, defaultValue, out isPresent );
		}

		/// <summary>
		/// Reads a property value of the given type from an entry, as the overload without
		/// isPresent does.
		/// </summary>
		/// <param name="entry">The entry to read.</param>
		/// <param name="type">The type of the property.</param>
		/// <param name="defaultValue">The value returned when the entry cannot be read as the type.</param>
		/// <param name="isPresent">Set to true when the entry held a value of the type or one converted to it.</param>
		public static object DeserializeProperty( SerializationEntry entry, Type type, object defaultValue, out bool isPresent )
		{
			object value = entry.Value;
			isPresent = false;

			if ( null == value )
			{
				if ( type.IsValueType )
					return defaultValue;

				isPresent = true;
				return null;
			}

			if ( type.IsInstanceOfType( value ) )
			{
				isPresent = true;
				return value;
			}

			try
			{
				object converted = null;

				if ( type.IsEnum )
				{
					if ( value is string )
						converted = Enum.Parse( type, (string)value, true );
					else
						converted = Enum.ToObject( type, Convert.ChangeType( value, Enum.GetUnderlyingType( type ), CultureInfo.InvariantCulture ) );
				}
				else if ( value is string && TypeDescriptor.GetConverter( type ).CanConvertFrom( typeof( string ) ) )
					converted = TypeDescriptor.GetConverter( type ).ConvertFromInvariantString( (string)value );
				else if ( value is IConvertible && typeof( IConvertible ).IsAssignableFrom( type ) )
					converted = Convert.ChangeType( value, type, CultureInfo.InvariantCulture );

				if ( type.IsInstanceOfType( converted ) )
				{
					isPresent = true;
					return converted;
				}
			}
			catch ( Exception )
			{
			}

			return defaultValue;
		}

		/// <summary>
		/// Writes a property of type object under the given name, when its value can be
		/// serialized; otherwise nothing is written.
		/// </summary>
		/// <param name="info">The serialization info to write into.</param>
		/// <param name="name">The entry name.</param>
		/// <param name="value">The value of the property.</param>
		public static void SerializeObjectProperty( SerializationInfo info, string name, object value )
		{
			if ( IsSafelySerializable( value ) )
				info.AddValue( name, value );
		}

		/// <summary>
		/// Reads a property of type object written by <see cref="SerializeObjectProperty"/>.
		/// </summary>
		/// <param name="entry">The entry to read.</param>
		public static object DeserializeObjectProperty( SerializationEntry entry )
		{
			return entry.Value;
		}

		/// <summary>
		/// Returns true when the value is not null and its type can be serialized.
		/// </summary>
		/// <param name="value">The value to check.</param>
		public static bool IsSafelySerializable( object value )
		{
			if ( null == value )
				return false;

			return value.GetType().IsSerializable;
		}

		/// <summary>
		/// Returns the text of a value as its type converter gives it: an empty string for null
		/// or DBNull.
		/// </summary>
		/// <param name="value">The value to convert.</param>
		/// <param name="useCurrentCulture">True to format with the current culture, false with the invariant culture.</param>
		public static string ConvertToString( object value, bool useCurrentCulture )
		{
			if ( null == value || value is DBNull )
				return string.Empty;

			CultureInfo culture = useCurrentCulture ? CultureInfo.CurrentCulture : CultureInfo.InvariantCulture;

			try
			{
				TypeConverter converter = TypeDescriptor.GetConverter( value );

				if ( converter.CanConvertTo( typeof( string ) ) )
					return converter.ConvertToString( null, culture, value );
			}
			catch ( Exception )
			{
			}

			IFormattable formattable = value as IFormattable;

			return null != formattable ? formattable.ToString( null, culture ) : value.ToString();
		}
	}
}
