using System;
using System.Reflection;

namespace Infragistics.Win.UltraWinToolbars.Serialization
{
	/// <summary>
	/// Class to handle version differences in assemblies.
	/// </summary>
	/// <seealso cref="Infragistics.Win.Serialization.SoapWithAssemblyFormatter"/>
	/// <seealso cref="Infragistics.Win.Serialization.BinaryWithAssemblyFormatter"/>
	public class Binder : Infragistics.Win.Serialization.Binder
	{
		#region BindToType
		/// <summary>
		/// Override to handle finding the serialized type in the assembly loaded
		/// in the current AppDomain instead of the version that was used when
		/// this object was serialized.
		/// </summary>
		/// <param name="assemblyName">The Assembly Name to use to find the serialized object's class in the current AppDomain.</param>
		/// <param name="typeName">The Type Name that the serialized object is mapped to in the serialization stream.</param>
		/// <returns></returns>
		public override System.Type BindToType( 
			string assemblyName, 
			string typeName )
		{
			// get the underlying type of the object that follows the 
			// element we just read off the binary reader
			//
			if ( assemblyName != "Infragistics.Win.UltraWinToolbars" )
				return base.BindToType( assemblyName, typeName );

			// Maps saved toolbar types to the toolbars assembly loaded now, so layouts saved with
			// another version still load; types from other assemblies go to the base binder.
			Type t = null;

			// Make sure that we can get the Assembly, if not
			// fall back to the versioned assembly name.
			//
			try
			{
				// The full name of the loaded assembly supplies the version, culture and public
				// key token of the running component.
				assemblyName = typeof(Infragistics.Win.UltraWinToolbars.UltraToolbarsManager).Assembly.FullName;
			}
			catch
			{
				// If the loaded assembly name cannot be read, the versioned name is formed by
				// adding the .v2 suffix.
				assemblyName = assemblyName + ".v2";
			}

			// Create the full type specification
			// this will allow us to get the type from the newly loaded
			// version of the toolbars assembly
			t = Type.GetType( String.Format( "{0}, {1}", typeName, assemblyName ) );
			// The result is null when Type.GetType cannot resolve the name, and callers have to
			// handle that.
			return t;
		} 
		#endregion BindToType
	}
}
