using System;
using System.Reflection;

namespace Infragistics.Shared
{
	/// <summary>
	/// Base class of the objects that release their resources once, through <see cref="Dispose"/>.
	/// </summary>
	public abstract class DisposableObject : IDisposable
	{
		private bool disposed;

		/// <summary>
		/// Initializes a new instance of the <see cref="DisposableObject"/> class.
		/// </summary>
		protected DisposableObject()
		{
		}

		/// <summary>
		/// Returns true once the object has been disposed.
		/// </summary>
		[System.ComponentModel.Browsable( false )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden )]
		public bool Disposed { get { return this.disposed; } }

		/// <summary>
		/// Disposes the object. Only the first call calls <see cref="OnDispose"/>.
		/// </summary>
		public void Dispose()
		{
			if ( this.disposed )
				return;

			this.disposed = true;
			this.OnDispose();
			GC.SuppressFinalize( this );
		}

		/// <summary>
		/// Called once when the object is disposed; derived classes release their resources here.
		/// </summary>
		protected virtual void OnDispose()
		{
		}

		/// <summary>
		/// Returns true when the assembly of the given type is signed with the same public key
		/// as this assembly; an unsigned assembly has no key to share.
		/// </summary>
		/// <param name="type">The type whose assembly is compared.</param>
		public static bool HasSamePublicKey( Type type )
		{
			if ( null == type )
				return false;

			byte[] ownKey = typeof( DisposableObject ).Assembly.GetName().GetPublicKey();
			byte[] otherKey = type.Assembly.GetName().GetPublicKey();

			int ownLength = null == ownKey ? 0 : ownKey.Length;
			int otherLength = null == otherKey ? 0 : otherKey.Length;

			if ( ownLength == 0 || ownLength != otherLength )
				return false;

			for ( int i = 0; i < ownLength; i++ )
			{
				if ( ownKey[i] != otherKey[i] )
					return false;
			}

			return true;
		}
	}
}
