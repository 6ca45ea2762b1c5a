using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Resources;
using System.Text;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win
{
	/// <summary>
	/// Container to hold the font name, size, and enumerated font styles (bold, italic, underline and strikeout). 
	/// </summary>
	/// <remarks>
	/// <p class="body">While this class has properties that are similar to <see cref="System.Drawing.Font"/>, it differs in that the properties of this class can be left 
	/// undefined, in which case the value of that particular font property is obtained from another <see cref="FontData"/> instance.</p>
	/// <p class="body">Usually FontData instances are obtain from an <see cref="Infragistics.Win.Appearance"/> instance through its <see cref="Infragistics.Win.Appearance.FontData"/> property.</p>
	/// <p class="body">Note that for every FontData instance obtained from an Appearance instance there is an internal System.Drawing.Font instance 
	/// that is obtained when needed for rendering.</p>
	/// </remarks>
	[Serializable()]
	[TypeConverter( typeof(System.ComponentModel.ExpandableObjectConverter) )]
	public sealed class FontData : Infragistics.Shared.SubObjectBase, ISerializable
	{
		#region Private Members

		private string				name			= null;
		private float				sizeInPoints	= 0;
		private DefaultableBoolean	bold			= DefaultableBoolean.Default;
		private DefaultableBoolean	italic			= DefaultableBoolean.Default;
		private DefaultableBoolean	strikeout		= DefaultableBoolean.Default;
		private DefaultableBoolean	underline		= DefaultableBoolean.Default;

		#endregion Private Members

		#region Constructors

		/// <summary>
		/// Constructor
		/// </summary>
		public FontData()
		{

		}

		/// <summary>
		/// Entries are matched by name, and unknown names are ignored. Absent entries keep the
		/// initializers: null name, zero size, Default flags.
		/// </summary>
		private FontData( SerializationInfo info, StreamingContext context )
		{
			SerializationInfoEnumerator enumerator = info.GetEnumerator();

			while ( enumerator.MoveNext() )
			{
				SerializationEntry entry = enumerator.Current;

				switch ( entry.Name )
				{
					case "Name":
						this.name = (string)Utils.DeserializeProperty( entry, typeof( string ), this.name );
						break;

					case "SizeInPoints":
						this.sizeInPoints = (float)Utils.DeserializeProperty( entry, typeof( float ), this.sizeInPoints );
						break;

					case "Bold":
						this.bold = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.bold );
						break;

					case "Italic":
						this.italic = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.italic );
						break;

					case "Strikeout":
						this.strikeout = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.strikeout );
						break;

					case "Underline":
						this.underline = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.underline );
						break;

					case "Tag":
						base.DeserializeTag( entry );
						break;
				}
			}
		}

		#endregion Constructors

		#region ISerializable Members

		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			info.AssemblyName = "Infragistics.Win";
			
			// Only defined values are written. On load, missing entries keep the field defaults,
			// so undefined stays undefined after a round trip.
			if ( this.name != null && this.name.Length > 0)
				Utils.SerializeProperty( info, "Name", this.name );

			if ( this.sizeInPoints > 0 )
				Utils.SerializeProperty( info, "SizeInPoints", this.sizeInPoints ); 

			if ( this.bold != DefaultableBoolean.Default )
				Utils.SerializeProperty( info, "Bold", this.bold ); 

			if ( this.italic != DefaultableBoolean.Default )
				Utils.SerializeProperty( info, "Italic", this.italic ); 

			if ( this.strikeout != DefaultableBoolean.Default )
				Utils.SerializeProperty( info, "Strikeout", this.strikeout ); 

			if ( this.underline != DefaultableBoolean.Default )
				Utils.SerializeProperty( info, "Underline", this.underline ); 

			// Tag
			base.SerializeTag( info );
			
		}

		#endregion ISerializable Members	
		
		#region Public Methods

		/// <summary>
		/// Resets the instance.
		/// </summary>
		/// <remarks>
		/// <para class="body">This method restores default values to all of the properties of the instance. Default values
		/// are as follows:</para>
		/// <para class="body"></para>
		/// <para class="body"><see cref="Name"/> - null</para>
		/// <para class="body"><see cref="SizeInPoints"/> - zero</para>
		/// <para class="body"><see cref="Bold"/> - DefaultableBoolean.Default</para>
		/// <para class="body"><see cref="Italic"/> - DefaultableBoolean.Default</para>
		/// <para class="body"><see cref="Strikeout"/> - DefaultableBoolean.Default</para>
		/// <para class="body"><see cref="Underline"/> - DefaultableBoolean.Default</para>
		/// </remarks>
		public void Reset()
		{
			this.name = null;
			this.sizeInPoints = 0;
			this.bold = DefaultableBoolean.Default;
			this.italic = DefaultableBoolean.Default;
			this.strikeout = DefaultableBoolean.Default;
			this.underline = DefaultableBoolean.Default;

			// A single FontData notification covers all six fields instead of one per property.
			base.NotifyPropChange( AppearancePropIds.FontData );
		}

		#endregion Public Methods	
	
		#region Private Methods

		/// <summary>
		/// Mirrors the conditions in GetObjectData. Keep both in step, or a designer may skip or
		/// emit state inconsistently.
		/// </summary>
		internal bool ShouldSerialize()
		{
			if ( this.name != null && this.name.Length > 0 )
				return true;

			if ( this.sizeInPoints > 0 )
				return true;

			if ( this.bold		!= DefaultableBoolean.Default ||
				this.italic		!= DefaultableBoolean.Default ||
				this.strikeout	!= DefaultableBoolean.Default ||
				this.underline	!= DefaultableBoolean.Default )
				return true;

			// Tag
			if ( base.ShouldSerializeTag() )
				return true;

			return false;
		}

		/// <summary>
		/// True when any font property (name, size, bold, italic, strikeout, underline) is set.
		/// </summary>
		internal bool HasFontData
		{
			get
			{
				return ( this.name != null && this.name.Length > 0 ) || this.sizeInPoints > 0 ||
					this.bold		!= DefaultableBoolean.Default ||
					this.italic		!= DefaultableBoolean.Default ||
					this.strikeout	!= DefaultableBoolean.Default ||
					this.underline	!= DefaultableBoolean.Default;
			}
		}

		internal Font CreateFont( Font currentFont )
		{
			return this.CreateFont( currentFont, 1f );
		}

		internal Font CreateFont( Font currentFont, float scaler )
		{
			// Every inherited attribute is read from currentFont, so a null font cannot be merged.
			if ( currentFont == null )
				throw new ArgumentNullException( SR.GetString("LE_ArgumentNullException_37"), SR.GetString("LE_ArgumentNullException_38") );

			// If the font will not produce a different result than the specified
			// font parameter, return null so that callers can react accordingly.
			if ( !this.IsFontBaseDifferent( currentFont, scaler ) )
				return null;

			FontStyle newFontStyle = FontStyle.Regular;

			// A Default flag inherits the flag from currentFont. True or False overrides it.
			if ( DefaultableBoolean.Default == this.bold )
			{
				if ( currentFont.Bold )
					newFontStyle |= FontStyle.Bold;
			}
			else if ( this.GetBoolean( this.bold ) )
				newFontStyle |= FontStyle.Bold;

			if ( DefaultableBoolean.Default == this.italic )
			{
				if ( currentFont.Italic )
					newFontStyle |= FontStyle.Italic;
			}
			else if ( this.GetBoolean( this.italic ) )
				newFontStyle |= FontStyle.Italic;

			if ( DefaultableBoolean.Default == this.strikeout )
			{
				if ( currentFont.Strikeout )
					newFontStyle |= FontStyle.Strikeout;
			}
			else if ( this.GetBoolean( this.strikeout ) )
				newFontStyle |= FontStyle.Strikeout;

			if ( DefaultableBoolean.Default == this.underline )
			{
				if ( currentFont.Underline )
					newFontStyle |= FontStyle.Underline;
			}
			else if ( this.GetBoolean( this.underline ) )
				newFontStyle |= FontStyle.Underline;

			// Get the font size if specified. Otherwise use the current font
			float newFontSize = currentFont.SizeInPoints;
			// The scaler applies only to an explicit size whose scaled value differs from
			// currentFont. An inherited size is taken as is, e.g. currentFont 8pt, sizeInPoints 10,
			// scaler 1.5 gives 15pt.
			if ( this.sizeInPoints * scaler > 0 && this.sizeInPoints * scaler != currentFont.SizeInPoints )
				newFontSize = this.sizeInPoints * scaler;

			string newName = null;

			if ( this.name != null && this.name.Length > 0 )
			{
				newName = this.name;

				// Ensure style support for the font family specified. If the style isn't
				// supported, fall back to the bold/italic combinations that are available.
				try
				{
					// An unknown family name throws here. The empty catch then keeps the requested
					// style unchanged, and the Font constructor below decides what to do with the
					// name.
					FontFamily fontFamily = new FontFamily( newName );

					if ( !fontFamily.IsStyleAvailable( newFontStyle ) )
					{
						// Style fallback: keep the bold and italic bits as the part to degrade.
						// Underline and strikeout stay in remainingFontStyle and are always added
						// back. For example, Bold|Italic|Underline on a family that has only
						// Regular and Bold gives Bold|Underline.
						FontStyle partialFontStyle = newFontStyle & ( FontStyle.Bold | FontStyle.Italic );
						FontStyle remainingFontStyle = newFontStyle & ~partialFontStyle;

						// First fallback: drop italic and try bold alone, or Regular if bold was
						// not asked for.
						if ( ( partialFontStyle & FontStyle.Italic ) != 0 )
							partialFontStyle ^= FontStyle.Italic;

						if ( !fontFamily.IsStyleAvailable( partialFontStyle ) )
						{
							// Second fallback: put italic back and drop bold, so italic alone is
							// tried.
							if ( ( newFontStyle & FontStyle.Italic ) != 0 )
								partialFontStyle |= FontStyle.Italic;

							if ( ( partialFontStyle & FontStyle.Bold ) != 0 )
								partialFontStyle ^= FontStyle.Bold;

							if ( !fontFamily.IsStyleAvailable( partialFontStyle ) )
							{
								// Third fallback: if any of bold or italic was requested, try
								// plain Italic.
								if ( ( newFontStyle & ( FontStyle.Bold | FontStyle.Italic ) ) != 0 )
									partialFontStyle = FontStyle.Italic;

								if ( !fontFamily.IsStyleAvailable( partialFontStyle ) )
								{
									// Last resort: Regular, replaced by Bold and then Italic if
									// the family offers them, so the result is a style the family
									// reports as available whenever it has Bold or Italic.
									partialFontStyle = FontStyle.Regular;

									if ( fontFamily.IsStyleAvailable( FontStyle.Bold ) )
										partialFontStyle = FontStyle.Bold;
									else if ( fontFamily.IsStyleAvailable( FontStyle.Italic ) )
										partialFontStyle = FontStyle.Italic;
								}
							}
						}

						// Recombine the degraded bold and italic part with the untouched underline
						// and strikeout bits.
						newFontStyle = partialFontStyle | remainingFontStyle;
					}

					// Dispose only runs on the success path. If IsStyleAvailable throws, the
					// family is left for the finalizer.
					fontFamily.Dispose();
				}
				catch
				{
				}
			}
			else
				newName = currentFont.Name;

			try
			{
				// Font construction failures are swallowed and reported as a null return. Callers
				// cannot tell this from the "no difference" null returned earlier.
				return new Font( newName, newFontSize, newFontStyle, GraphicsUnit.Point );
			}
			catch ( Exception )
			{
			}

			return null;
		}

		internal bool IsSameFont(FontData fontData)
		{
			// A null FontData counts as equal to one whose properties are all undefined and whose
			// tag would not be serialized.
			if (null == fontData)
				return !this.ShouldSerialize();

			return this.bold == fontData.bold &&
				this.italic == fontData.italic &&
				this.sizeInPoints == fontData.sizeInPoints &&
				this.strikeout == fontData.strikeout &&
				this.underline == fontData.underline &&
				0 == string.Compare(this.name, fontData.name, true);
		}

		internal bool IsSameFont(Font first, Font second)
		{
			return this.IsSameFont(first, second, 1f);
		}

		internal bool IsSameFont(Font first, FontData matchFontData)
		{
			// For each attribute where the two FontData differ, every side that defines the value
			// must agree with the font. A side left at Default is accepted whatever the font has.
			// For example, Bold=True against Bold=Default matches only when first.Bold is true.
			if (this.bold != matchFontData.bold)
				if (((DefaultableBoolean.Default != this.bold) && 
					(GetBoolean(this.bold) != first.Bold)) ||
					((DefaultableBoolean.Default != matchFontData.bold) && 
					(GetBoolean(matchFontData.bold) != first.Bold)))
					return false;

			if (this.italic != matchFontData.italic)
				if (((DefaultableBoolean.Default != this.italic) && 
					(GetBoolean(this.italic) != first.Italic)) ||
					((DefaultableBoolean.Default != matchFontData.italic) && 
					(GetBoolean(matchFontData.italic) != first.Italic)))
					return false;

			if (this.strikeout != matchFontData.strikeout)
				if (((DefaultableBoolean.Default != this.strikeout) && 
					(GetBoolean(this.strikeout) != first.Strikeout)) ||
					((DefaultableBoolean.Default != matchFontData.strikeout) && 
					(GetBoolean(matchFontData.strikeout) != first.Strikeout)))
					return false;

			if (this.underline != matchFontData.underline)
				if (((DefaultableBoolean.Default != this.underline) && 
					(GetBoolean(this.underline) != first.Underline)) ||
					((DefaultableBoolean.Default != matchFontData.underline) && 
					(GetBoolean(matchFontData.underline) != first.Underline)))
					return false;

			// Zero size counts as undefined, like Default for the flags.
			if (this.sizeInPoints != matchFontData.sizeInPoints)
				if (((0 < this.sizeInPoints) && 
					(this.sizeInPoints != first.SizeInPoints)) ||
					((0 < matchFontData.sizeInPoints) && 
					(matchFontData.sizeInPoints != first.SizeInPoints)))
					return false;

			// Null and empty names compare equal here, and names compare case-insensitively.
			if (0 != string.Compare((null != this.name ? this.name : string.Empty),
				(null != matchFontData.name ? matchFontData.name : string.Empty), true))
				if (((null != this.name) && (0 < this.name.Length)) &&
					(0 != string.Compare(this.name, first.Name, true)) ||
					((null != matchFontData.name) && (0 < matchFontData.name.Length)) &&
					(0 != string.Compare(matchFontData.name, first.Name, true)))
					return false;

			return true;
		}

		internal bool IsSameFont(Font first, Font second, float scaler)
		{
			// If this font data leaves an attribute undefined, the two fonts must agree
			// on it; otherwise the second font must match the defined value.
			if (DefaultableBoolean.Default == this.bold)
			{
				if (first.Bold != second.Bold)
					return false;
			}
			else if (this.GetBoolean(this.bold) != second.Bold)
				return false;

			if (DefaultableBoolean.Default == this.italic)
			{
				if (first.Italic != second.Italic)
					return false;
			}
			else if (this.GetBoolean(this.italic) != second.Italic)
				return false;

			if (DefaultableBoolean.Default == this.strikeout)
			{
				if (first.Strikeout != second.Strikeout)
					return false;
			}
			else if (this.GetBoolean(this.strikeout) != second.Strikeout)
				return false;

			if (DefaultableBoolean.Default == this.underline)
			{
				if (first.Underline != second.Underline)
					return false;
			}
			else if (this.GetBoolean(this.underline) != second.Underline)
				return false;

			// The scaled size is compared to the second font exactly as floats, so sizes that
			// differ only by rounding count as different.
			if (this.sizeInPoints * scaler > 0)
			{
				if (this.sizeInPoints * scaler != second.SizeInPoints)
					return false;
			}
			else if (first.SizeInPoints != second.SizeInPoints)
				return false;

			if (this.name != null && this.name.Length > 0)
			{
				// Unlike IsSameFont(FontData), this name comparison is ordinal and case-sensitive.
				if (this.name != second.Name)
					return false;
			}
			else if (second.Name != first.Name)
				return false;

			return true;
		}

		/// <summary>
		/// Displays a text representation of this instance.
		/// </summary>
		/// <returns>A string containing a text representation of this instance.</returns>
		public override string ToString()
		{
			// Also returns "Default" when only the tag is set, since ShouldSerialize then returns
			// true but no field is written, giving an empty string only in that case.
			if (!this.ShouldSerialize())
				return "Default";

			// The builder starts with the name, which may be null, and isFirstValue is true only
			// when something has already been written.
			StringBuilder builder		= new StringBuilder(this.name, 100);			
			bool			isFirstValue = null != this.name && this.name.Length > 0;

			if (this.sizeInPoints > 0)
			{
				// The flag means "a value precedes", so a comma is emitted before every item
				// except the first. Each appended item sets it back to true.
				this.AppendComma(builder, ref	isFirstValue);

				builder.Append( this.sizeInPoints );
				builder.Append("pt");

				// For example, Arial, 10pt and Bold=True render as "Arial, 10pt, Bold=True".
				isFirstValue = true;
			}

			if (DefaultableBoolean.Default != this.bold)
			{
				this.AppendComma(builder, ref isFirstValue);

				builder.Append("Bold=");
				builder.Append(this.GetBoolean(this.bold).ToString());

				isFirstValue = true;
			}

			if (DefaultableBoolean.Default != this.Italic)
			{
				this.AppendComma(builder, ref isFirstValue);

				builder.Append("Italic=");
				builder.Append(this.GetBoolean(this.italic).ToString());

				isFirstValue = true;
			}

			if (DefaultableBoolean.Default != this.underline)
			{
				this.AppendComma(builder, ref isFirstValue);

				builder.Append("Underline=");
				builder.Append(this.GetBoolean(this.underline).ToString());

				isFirstValue = true;
			}

			if (DefaultableBoolean.Default != this.strikeout)
			{
				this.AppendComma(builder, ref isFirstValue);

				builder.Append("Strikeout=");
				builder.Append(this.GetBoolean(this.strikeout).ToString());

				isFirstValue = true;
			}

			return builder.ToString();
		}

		private void AppendComma(StringBuilder builder, ref bool	isFirstValue)
		{
			if (isFirstValue)
			{
				builder.Append(", ");
				isFirstValue = false;
			}
		}		

		/// <summary>
		/// True when at least one defined property disagrees with the font. Undefined properties
		/// are ignored.
		/// </summary>
		internal bool IsFontBaseDifferent(Font font)
		{
			return this.IsFontBaseDifferent(font, 1f);
		}

		internal bool IsFontBaseDifferent(Font font, float scaler)
		{
			// The name test is ordinal and case-sensitive, so a case-only difference counts as
			// different and leads CreateFont to build a new font.
			if (this.name != null && this.name.Length > 0 && this.name != font.Name)
				return true;

			// A size of zero or less times the scaler is treated as undefined and never counts as
			// a difference.
			if (this.sizeInPoints * scaler > 0 && this.sizeInPoints * scaler != font.SizeInPoints)
				return true;

			if (DefaultableBoolean.Default != this.bold && font.Bold != this.GetBoolean(this.bold))
				return true;

			if (DefaultableBoolean.Default != this.italic && font.Italic != this.GetBoolean(this.italic))
				return true;

			if (DefaultableBoolean.Default != this.strikeout && font.Strikeout != this.GetBoolean(this.strikeout))
				return true;

			if (DefaultableBoolean.Default != this.underline && font.Underline != this.GetBoolean(this.underline))
				return true;

			return false;
		}

		/// <summary>
		/// Fills only undefined properties from the parent. Defined values are never overwritten.
		/// No change notification is raised, and the parent must not be null.
		/// </summary>
		internal void MergeDefault( FontData parentFontData )
		{
			// This is an internal method that will set any default attribute values in
			// this font data to the value of the corresponding attribute of the parent's font
			// data.
			if (parentFontData.name != null && parentFontData.name.Length > 0)
				if (this.name == null || this.name.Length < 1) 
					this.name = (string)parentFontData.name.Clone();

			// Only exactly zero counts as undefined here. A negative size is kept even though
			// other methods treat it as undefined.
			if (this.sizeInPoints == 0)
				this.sizeInPoints = parentFontData.sizeInPoints;

			if (DefaultableBoolean.Default == this.bold)
				this.bold = parentFontData.bold;

			if (DefaultableBoolean.Default == this.italic)
				this.italic = parentFontData.italic;

			if (DefaultableBoolean.Default == this.strikeout)
				this.strikeout = parentFontData.strikeout;

			if (DefaultableBoolean.Default == this.underline)
				this.underline = parentFontData.underline;
		}

		private bool GetBoolean( DefaultableBoolean value )
		{
			// Default maps to false, so callers test for Default first when it must mean
			// "inherit".
			return value == DefaultableBoolean.True;
		}
	
		#endregion Private Methods

		#region Properties

		/// <summary>
		/// Indiactes the font family name of the font represented by this instance. Defaults to null in which case the <see cref="Name"/> of the <see cref="System.Drawing.Font"/>  is used when this instance is used for rendering.
		/// </summary>
		[DefaultValue(null)]
		[NotifyParentProperty(true)]
		[Editor(typeof(FontNameEditor), typeof(UITypeEditor))]
		[Localizable( true )]
		[TypeConverter(typeof(System.Drawing.FontConverter.FontNameConverter))]
		public string Name
		{
			get
			{
				return this.name;
			}
			set
			{
				// Unlike the other setters, this one raises a notification even when the value is
				// unchanged.
				this.name = value;

				base.NotifyPropChange( FontDataPropIds.Name );
			}

		}

		/// <summary>
		/// Indicates the size of the font represented by this instance, in points. Defaults to zero in which case the <see cref="System.Drawing.Font.SizeInPoints"/> of the 
		/// <see cref="System.Drawing.Font"/>  is used when this instance is used for rendering.
		/// </summary>
		[DefaultValue(0f)]
		[NotifyParentProperty(true)]
		[Localizable( true )]
		public float SizeInPoints
		{
			get
			{
				return this.sizeInPoints;
			}
			set
			{
				// Zero means inherit. No range check is made, so negative values are stored.
				if (this.sizeInPoints != value)
				{
					this.sizeInPoints = value;

					base.NotifyPropChange( FontDataPropIds.SizeInPoints );
				}
			}
		}

		/// <summary>
		/// Indiactes if the font represented by this instance should rendered as bold font.
		/// </summary>
		/// <value>
		/// <p class="body">Returns/sets one of the following values.</p> 
		/// <p class="body"><see cref="Infragistics.Win.DefaultableBoolean.Default"/> - rendering as bold is 
		/// determine by the <see cref="System.Drawing.Font.Bold"/> attribute of the <see cref="System.Drawing.Font"/>  instance used in rendering.</p> 
		/// <p class="body"><see cref="Infragistics.Win.DefaultableBoolean.True"/> - rendering uses a bold font regardless of 
		/// the <see cref="System.Drawing.Font.Bold"/> attribute of the underlying <see cref="System.Drawing.Font"/>.</p> 
		/// <p class="body"><see cref="Infragistics.Win.DefaultableBoolean.False"/> - rendering uses a non-bold font regardless of 
		/// the <see cref="System.Drawing.Font.Bold"/> attribute of the underlying <see cref="System.Drawing.Font"/>.</p> 
		/// </value>
		[DefaultValue(DefaultableBoolean.Default)]
		[Localizable(true)]
		[NotifyParentProperty(true)]
		public DefaultableBoolean Bold
		{
			get
			{
				return this.bold;
			}
			set
			{
				if (this.bold != value)
				{
					// The range check runs only when the value changes, so setting an undefined
					// value equal to the current one is accepted silently.
					if(Enum.IsDefined(typeof(DefaultableBoolean), value) == false)
						throw new ArgumentException();

					this.bold = value;

					base.NotifyPropChange( FontDataPropIds.Bold );
				}
			}
		}

		/// <summary>
		/// Indiactes if the font represented by this instance should be rendered as italicized font.
		/// </summary>
		/// <value>
		/// <p class="body">Returns/sets one of the following values.</p> 
		/// <p class="body"><see cref="Infragistics.Win.DefaultableBoolean.Default"/> - rendering as italic is 
		/// determine by the <see cref="System.Drawing.Font.Italic"/> attribute of the <see cref="System.Drawing.Font"/>  instance used in rendering.</p> 
		/// <p class="body"><see cref="Infragistics.Win.DefaultableBoolean.True"/> - rendering uses an italic font regardless of 
		/// the <see cref="System.Drawing.Font.Italic"/> attribute of the underlying <see cref="System.Drawing.Font"/>.</p> 
		/// <p class="body"><see cref="Infragistics.Win.DefaultableBoolean.False"/> - rendering uses a non-italic font regardless of 
		/// the <see cref="System.Drawing.Font.Italic"/> attribute of the underlying <see cref="System.Drawing.Font"/>.</p> 
		/// </value>
		[NotifyParentProperty(true)]
		[Localizable(true)]
		[DefaultValue(DefaultableBoolean.Default)]
		public DefaultableBoolean Italic
		{
			get
			{
				return this.italic;
			}
			set
			{
				if (this.italic != value)
				{
					if(Enum.IsDefined(typeof(DefaultableBoolean), value) == false)
						throw new ArgumentException();

					this.italic = value;

					base.NotifyPropChange( FontDataPropIds.Italic );
				}
			}
		}

		/// <summary>
		/// Indiactes if the font represented by this instance should be rendered as struck out font.
		/// </summary>
		/// <value>
		/// <p class="body">Returns/sets one of the following values.</p> 
		/// <p class="body"><see cref="Infragistics.Win.DefaultableBoolean.Default"/> - rendering struck out is 
		/// determine by the <see cref="System.Drawing.Font.Strikeout"/> attribute of the <see cref="System.Drawing.Font"/>  instance used in rendering.</p> 
		/// <p class="body"><see cref="Infragistics.Win.DefaultableBoolean.True"/> - rendering uses a struck out font regardless of 
		/// the <see cref="System.Drawing.Font.Strikeout"/> attribute of the underlying <see cref="System.Drawing.Font"/>.</p> 
		/// <p class="body"><see cref="Infragistics.Win.DefaultableBoolean.False"/> - rendering uses a non struck out font regardless of 
		/// the <see cref="System.Drawing.Font.Strikeout"/> attribute of the underlying <see cref="System.Drawing.Font"/>.</p> 
		/// </value>
		[NotifyParentProperty(true)]
		[Localizable(true)]
		[DefaultValue(DefaultableBoolean.Default)]
		public DefaultableBoolean Strikeout
		{
			get
			{
				return this.strikeout;
			}
			set
			{
				if (this.strikeout != value)
				{
					if(Enum.IsDefined(typeof(DefaultableBoolean), value) == false)
						throw new ArgumentException();

					this.strikeout = value;

					base.NotifyPropChange( FontDataPropIds.Strikeout );
				}
			}
		}

		/// <summary>
		/// Indiactes if the font represented by this instance should be rendered as underlined font.
		/// </summary>
		/// <value>
		/// <p class="body">Returns/sets one of the following values.</p> 
		/// <p class="body"><see cref="Infragistics.Win.DefaultableBoolean.Default"/> - rendering underlined is 
		/// determine by the <see cref="System.Drawing.Font.Underline"/> attribute of the <see cref="System.Drawing.Font"/>  instance used in rendering.</p> 
		/// <p class="body"><see cref="Infragistics.Win.DefaultableBoolean.True"/> - rendering uses an underlined font regardless of 
		/// the <see cref="System.Drawing.Font.Underline"/> attribute of the underlying <see cref="System.Drawing.Font"/>.</p> 
		/// <p class="body"><see cref="Infragistics.Win.DefaultableBoolean.False"/> - rendering uses a non underlined font regardless of 
		/// the <see cref="System.Drawing.Font.Underline"/> attribute of the underlying <see cref="System.Drawing.Font"/>.</p> 
		/// </value>
		[NotifyParentProperty(true)]
		[Localizable(true)]
		[DefaultValue(DefaultableBoolean.Default)]
		public DefaultableBoolean Underline
		{
			get
			{
				return this.underline;
			}
			set
			{
				if (this.underline != value)
				{
					if(Enum.IsDefined(typeof(DefaultableBoolean), value) == false)
						throw new ArgumentException();

					this.underline = value;

					base.NotifyPropChange( FontDataPropIds.Underline );
				}
			}
		}

		#endregion Properties

		/// <summary>
		/// The copy goes through the property setters, so each non-default value fires a change
		/// notification on the new instance. The tag is not copied.
		/// </summary>
		internal FontData Clone()
		{
			FontData newFontData = new FontData();
			newFontData.Bold = this.bold;
			newFontData.Italic = this.Italic;
			newFontData.Name = this.name;
			newFontData.SizeInPoints = this.sizeInPoints;
			newFontData.Strikeout = this.strikeout;
			newFontData.Underline = this.underline;
			return newFontData;
		}	
	}
}
