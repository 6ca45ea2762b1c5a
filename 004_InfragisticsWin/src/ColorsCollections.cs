using System;
using System.Collections;
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// Read-only list of the named colors that a color list box offers.
	/// </summary>
	internal abstract class ColorsCollectionBase : IEnumerable
	{
		private Color[] colors;

		/// <summary>
		/// Creates the list with the known colors that the filter accepts, sorted by name.
		/// </summary>
		protected ColorsCollectionBase( bool systemColors )
		{
			ArrayList list = new ArrayList();

			foreach ( KnownColor knownColor in Enum.GetValues( typeof( KnownColor ) ) )
			{
				Color color = Color.FromKnownColor( knownColor );

				if ( color.IsSystemColor == systemColors )
					list.Add( color );
			}

			this.colors = (Color[])list.ToArray( typeof( Color ) );

			// Transparent stays first in the web colors; the others are in name order.
			Array.Sort( this.colors, delegate( Color x, Color y )
			{
				if ( x == y )
					return 0;
				if ( x == Color.Transparent )
					return -1;
				if ( y == Color.Transparent )
					return 1;
				return string.Compare( x.Name, y.Name, StringComparison.OrdinalIgnoreCase );
			} );
		}

		/// <summary>
		/// Returns the number of colors.
		/// </summary>
		public int Count
		{
			get { return this.colors.Length; }
		}

		/// <summary>
		/// Returns the color at the index.
		/// </summary>
		public Color this[int index]
		{
			get { return this.colors[index]; }
		}

		/// <summary>
		/// Returns an enumerator over the colors.
		/// </summary>
		public IEnumerator GetEnumerator()
		{
			return this.colors.GetEnumerator();
		}
	}

	/// <summary>
	/// The named web colors (the known colors that are not system colors).
	/// </summary>
	internal class WebColorsCollection : ColorsCollectionBase
	{
		public WebColorsCollection() : base( false )
		{
		}
	}

	/// <summary>
	/// The system colors.
	/// </summary>
	internal class SystemColorsCollection : ColorsCollectionBase
	{
		public SystemColorsCollection() : base( true )
		{
		}
	}
}
