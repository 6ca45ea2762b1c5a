using System;
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// A class used to define a Color for an Appearance property.
	/// </summary>
	[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public class CustomColor
	{
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="color">The color.</param>
		public CustomColor( System.Drawing.Color color )
		{
			this.index = -1;
			this.color = color;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="index">The index.</param>
		public CustomColor( int index )
		{
			this.index = index;
			// An index-only color defaults to FromArgb(0xFFFFFF), which has alpha 0.
			// ColorShouldSerialize treats that value as unset.
			this.color = System.Drawing.Color.FromArgb(0xFFFFFF);
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="color">The color.</param>
		/// <param name="index">The index.</param>
		public CustomColor( System.Drawing.Color color,  int index )
		{
			this.index = index;
			this.color = color;
		}

		/// <summary>
		/// The color to use for the AppearanceData property.
		/// </summary>
		public System.Drawing.Color Color
		{
			get
			{
				return this.color;
			}
			set
			{
				this.color = value;
			}
		}

		/// <summary>
		/// The index associated with this color.
		/// </summary>
		internal int Index
		{
			get
			{
				return this.index;
			}
			set
			{
				this.index = value;
			}
		}

		internal void Reset()
		{
			this.color = System.Drawing.Color.FromArgb(0xFFFFFF);
		}

		internal bool ColorShouldSerialize
		{
			get
			{
				// Serialized only when the color differs from the default that Reset restores.
				return this.Color != System.Drawing.Color.FromArgb(0xFFFFFF);
			}
		}

		private System.Drawing.Color color = System.Drawing.Color.Empty;
		private int index = -1;

	}
}
