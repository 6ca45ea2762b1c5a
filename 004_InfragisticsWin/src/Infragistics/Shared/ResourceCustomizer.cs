using System;
using System.Collections;

namespace Infragistics.Shared
{
	/// <summary>
	/// Holds strings that replace the texts of an assembly's string resources, by resource key.
	/// </summary>
	public class ResourceCustomizer
	{
		private Hashtable customizedStrings = new Hashtable();

		/// <summary>
		/// Initializes a new instance of the <see cref="ResourceCustomizer"/> class.
		/// </summary>
		public ResourceCustomizer()
		{
		}

		/// <summary>
		/// Returns the string that replaces the resource with the given key, or null when the
		/// resource is not customized.
		/// </summary>
		/// <param name="key">The resource key.</param>
		public string GetCustomizedString( string key )
		{
			if ( null == key )
				return null;

			lock ( this.customizedStrings.SyncRoot )
				return (string)this.customizedStrings[ key ];
		}

		/// <summary>
		/// Replaces the text of the resource with the given key; null restores the resource text.
		/// </summary>
		/// <param name="key">The resource key.</param>
		/// <param name="customizedText">The text to use instead, or null.</param>
		public void SetCustomizedString( string key, string customizedText )
		{
			if ( null == key )
				throw new ArgumentNullException( "key" );

			lock ( this.customizedStrings.SyncRoot )
			{
				if ( null == customizedText )
					this.customizedStrings.Remove( key );
				else
					this.customizedStrings[ key ] = customizedText;
			}
		}
	}
}
