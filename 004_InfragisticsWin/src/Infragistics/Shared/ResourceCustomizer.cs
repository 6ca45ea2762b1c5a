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
	}
}
