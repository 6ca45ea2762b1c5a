using System;
using System.Runtime.Serialization;

namespace Infragistics.Shared.Serialization
{
	/// <summary>
	/// Binds the types named in a serialization stream to the types loaded now. The types of
	/// namespace Infragistics.Shared, saved under the assembly name "Infragistics.Shared", are
	/// bound to this assembly, which holds them; derived binders map their own assemblies.
	/// </summary>
	public class Binder : SerializationBinder
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="Binder"/> class.
		/// </summary>
		public Binder()
		{
		}

		/// <summary>
		/// Returns the loaded type for the assembly and type name of the stream, or null to let
		/// the formatter resolve the name itself.
		/// </summary>
		/// <param name="assemblyName">The assembly name written in the stream.</param>
		/// <param name="typeName">The type name written in the stream.</param>
		public override Type BindToType( string assemblyName, string typeName )
		{
			if ( null == assemblyName || !assemblyName.StartsWith( "Infragistics.Shared" ) )
				return null;

			return typeof( Binder ).Assembly.GetType( typeName, false );
		}
	}
}
