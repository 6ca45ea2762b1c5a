using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Microsoft.Win32;
using Infragistics.Shared.Serialization;


namespace Infragistics.Win
{
	/// <summary>
	/// The AppearanceBase base class defines a collection of UI formatting properties which you provide to
	/// control the appearance of an object.
	/// </summary>
	[ TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))
	, Editor(typeof(Infragistics.Win.Design.AppearanceUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))
	]
	public abstract class AppearanceBase : Infragistics.Shared.KeyedSubObjectBase, ICloneable
	{

        /// <summary>
        /// The unique internal id for this instance.
        /// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[Browsable(false)]
		public int InternalID
		{
			get
			{
					// The value comes only from a constructor taking an id, or from a subclass
					// writing the protected field. It stays 0 when the parameterless or key-only
					// constructors are used.
					return this.internalIDValue;
				
			}
		}

		/// <summary>
		/// The unique internal id
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		protected int internalIDValue = 0;

		#region Data

		/// <summary>
		/// Returns the data object holding the property settings of this appearance.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
        [Browsable( false )]
        public abstract AppearanceData Data
		{
			 get;
			
		}


		#endregion Data

		#region Abstract Members

		/// <summary>
		/// Resets all properties to their default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public abstract void Reset();

		/// <summary>
		/// Creates a copy of this appearance.
		/// </summary>
		/// <returns>The copy of this appearance.</returns>
		public abstract object Clone();

		/// <summary>
		/// Gets or sets the background color.
		/// </summary>
		[LocalizedDescription("LD_AppearanceBase_P_BackColor")]
		public abstract Color BackColor
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the second background color used by gradients.
		/// </summary>
		[LocalizedDescription("LD_AppearanceBase_P_BackColor2")]
		public abstract Color BackColor2
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the background color used when disabled.
		/// </summary>
		[LocalizedDescription("LD_AppearanceBase_P_BackColorDisabled")]
		public abstract Color BackColorDisabled
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the second background color used by gradients when disabled.
		/// </summary>
		[LocalizedDescription("LD_AppearanceBase_P_BackColorDisabled2")]
		public abstract Color BackColorDisabled2
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the transparency of the background.
		/// </summary>
		[LocalizedDescription("LD_AppearanceBase_P_BackColorAlpha")]
		public abstract Alpha BackColorAlpha
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the hatch style of the background.
		/// </summary>
		[Editor(typeof(Infragistics.Win.Design.BackHatchStyleEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedDescription("LD_AppearanceBase_P_BackHatchStyle")]
		public abstract BackHatchStyle BackHatchStyle
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the gradient style of the background.
		/// </summary>
		[Editor(typeof(Infragistics.Win.Design.GradientStyleEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[LocalizedDescription("LD_AppearanceBase_P_BackGradientStyle")]
		public abstract GradientStyle BackGradientStyle
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the foreground color.
		/// </summary>
		[LocalizedDescription("LD_AppearanceBase_P_ForeColor")]
		public abstract Color ForeColor
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the foreground color used when disabled.
		/// </summary>
		[LocalizedDescription("LD_AppearanceBase_P_ForeColorDisabled")]
		public abstract Color ForeColorDisabled
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the transparency of the foreground.
		/// </summary>
		[LocalizedDescription("LD_AppearanceBase_P_ForegroundAlpha")]
		public abstract Alpha ForegroundAlpha
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the border color.
		/// </summary>
		[LocalizedDescription("LD_AppearanceBase_P_BorderColor")]
		public abstract Color BorderColor
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the base color of 3D borders.
		/// </summary>
		[LocalizedDescription("LD_AppearanceBase_P_BorderColor3DBase")]
		public abstract Color BorderColor3DBase
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the transparency of the border.
		/// </summary>
		[LocalizedDescription("LD_AppearanceBase_P_BorderAlpha")]
		public abstract Alpha BorderAlpha
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets how text is trimmed.
		/// </summary>
		[LocalizedDescription("LD_AppearanceBase_P_TextTrimming")]
		public abstract TextTrimming TextTrimming
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the horizontal alignment of the text.
		/// </summary>
		[LocalizedDescription("LD_AppearanceBase_P_TextHAlign")]
		public abstract HAlign TextHAlign
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the vertical alignment of the text.
		/// </summary>
		[LocalizedDescription("LD_AppearanceBase_P_TextVAlign")]
		public abstract VAlign TextVAlign
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the horizontal alignment of the image.
		/// </summary>
		[LocalizedDescription("LD_AppearanceBase_P_ImageHAlign")]
		public abstract HAlign ImageHAlign
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the vertical alignment of the image.
		/// </summary>
		[LocalizedDescription("LD_AppearanceBase_P_ImageVAlign")]
		public abstract VAlign ImageVAlign
		{
			get;
			set;
		}

		/// <summary>
		/// Returns the font settings.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[LocalizedDescription("LD_AppearanceBase_P_FontData")]
		public abstract FontData FontData
		{
			get;
		}

		/// <summary>
		/// Gets or sets the cursor.
		/// </summary>
		[LocalizedDescription("LD_AppearanceBase_P_Cursor")]
		public abstract Cursor Cursor
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the image, either an image object or an index or key into an image list.
		/// </summary>
		[LocalizedDescription("LD_AppearanceBase_P_Image")]
		[Editor(typeof(Infragistics.Win.Design.AppearanceImageEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[TypeConverter(typeof(Appearance.AppearanceImageTypeConverter))]
		public abstract object Image
		{
			get;
			set;
		}

		/// <summary>
		/// Resolves the Image property to get the Image object to be used.
		/// </summary>
		public abstract Image GetImage( ImageList imageList );

		/// <summary>
		/// Gets or sets the transparency of the image.
		/// </summary>
		[LocalizedDescription("LD_AppearanceBase_P_ImageAlpha")]
		public abstract Alpha ImageAlpha
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the background image.
		/// </summary>
		[LocalizedDescription("LD_AppearanceBase_P_ImageBackground")]
		public abstract Image ImageBackground
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the transparency of the background image.
		/// </summary>
		[LocalizedDescription("LD_AppearanceBase_P_ImageBackgroundAlpha")]
		public abstract Alpha ImageBackgroundAlpha
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the origin of the background image.
		/// </summary>
		[LocalizedDescription("LD_AppearanceBase_P_ImageBackgroundOrigin")]
		public abstract ImageBackgroundOrigin ImageBackgroundOrigin
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets how the background image is drawn.
		/// </summary>
		[LocalizedDescription("LD_AppearanceBase_P_ImageBackgroundStyle")]
		public abstract ImageBackgroundStyle ImageBackgroundStyle
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the alpha level.
		/// </summary>
		[Editor(typeof(Infragistics.Win.Design.AlphaLevelEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public abstract short AlphaLevel
		{
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the transparency of themed elements.
		/// </summary>
		[LocalizedDescription("LD_AppearanceBase_P_ThemedElementAlpha")]
		public abstract Alpha ThemedElementAlpha
		{
			get;
			set;
		}

		#endregion Abstract Members

		#region OnShouldSerialize

		#region ShouldSerialize

		/// <summary>
		/// Indicates whether this AppearanceBase object has any property settings that must be persisted..
		/// </summary>
		/// <returns>True if property settings have been saved. </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public abstract bool ShouldSerialize();
		

		/// <summary>
		/// Indicates whether the BackColor property values have been saved
		/// </summary>
		/// <returns>True if BackColor have been saved. </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeBackColor()
		{
				// Color.Empty marks an unset color. Every color reset method writes Color.Empty,
				// so a reset color is never persisted.
				return (this.BackColor != Color.Empty);
			
		}

		/// <summary>
		/// Indicates whether the BackColor2 property values have been saved
		/// </summary>
		/// <returns>True if BackColor2 have been saved. </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeBackColor2()
		{
			
				return (this.BackColor2 != Color.Empty);
			
		}

		/// <summary>
		/// Indicates whether the BackColorDisabled property values have been saved.
		/// </summary>
		/// <returns>True if BackColorDisabled have been saved. </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeBackColorDisabled()
		{
			return (this.BackColorDisabled != Color.Empty);	
		}

		/// <summary>
		/// Indicates whether the BackColorDisabled2 property values have been saved.
		/// </summary>
		/// <returns>True if BackColorDisabled2 property values have been saved. </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeBackColorDisabled2()
		{
			
			return (this.BackColorDisabled2 != Color.Empty);
		}

		/// <summary>
		/// Indicates whether the BackHatchStyle property values have been saved
		/// </summary>
		/// <returns>True if BackHatchStyle have been saved. </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeBackHatchStyle()
		{
				return ( this.BackHatchStyle != BackHatchStyle.Default );			
			
		}

        /// <summary>
        /// Indicates whether the BackGradientStyle property values have been saved
        /// </summary>
        /// <returns>True if BackGradientStyle have been saved. </returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeBackGradientStyle()
        {
            return (this.BackGradientStyle != GradientStyle.Default);
        }

		/// <summary>
		/// Indicates whether the ForeColor property values have been saved
		/// </summary>
		/// <returns>True if ForeColor have been saved. </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeForeColor()
		{
			
				return (this.ForeColor != Color.Empty);
			
		}

		/// <summary>
		/// Indicates whether the ForeColorDisabled property values have been saved
		/// </summary>
		/// <returns>True if ForeColorDisabled have been saved. </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeForeColorDisabled()
		{
			
				return (this.ForeColorDisabled != Color.Empty);
			
		}

		/// <summary>
		/// Indicates whether the ForegroundAlpha property values have been saved
		/// </summary>
		/// <returns>True if ForegroundAlpha have been saved. </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeForegroundAlpha()
		{
				return (this.ForegroundAlpha != Alpha.Default);
			
		}

		/// <summary>
		/// Indicates whether the BorderColor property values have been saved
		/// </summary>
		/// <returns>True if BorderColor have been saved. </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeBorderColor()
		{
				return (this.BorderColor != Color.Empty);
			
		}

		/// <summary>
		/// Indicates whether the BorderColor3DBase property values have been saved
		/// </summary>
		/// <returns>True if BorderColor3DBase have been saved. </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeBorderColor3DBase()
		{
			
				return (this.BorderColor3DBase != Color.Empty);
			
		}

		/// <summary>
		/// Indicates whether the BorderAlpha property values have been saved
		/// </summary>
		/// <returns>True if BorderAlpha have been saved. </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeBorderAlpha()
		{
				return (this.BorderAlpha != Alpha.Default);
			
		}

		/// <summary>
		/// Indicates whether the TextTrimming property values have been saved
		/// </summary>
		/// <returns>True if TextTrimming have been saved. </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeTextTrimming()
		{
				return ( this.TextTrimming != TextTrimming.Default );
			
		}

        /// <summary>
        /// Indicates whether the TextHAlign property values have been saved
        /// </summary>
        /// <returns>True if TextHAlign have been saved. </returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeTextHAlign()
        {
            return ( this.TextHAlign != HAlign.Default );			
        }

        /// <summary>
        /// Indicates whether the TextVAlign property values have been saved
        /// </summary>
        /// <returns>True if TextVAlign have been saved. </returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeTextVAlign()
        {
            return ( this.TextVAlign != VAlign.Default );			
        }

		/// <summary>
		/// Indicates whether the ImageHAlign property values have been saved
		/// </summary>
		/// <returns>True if ImageHAlign have been saved. </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeImageHAlign()
		{
				return ( this.ImageHAlign != HAlign.Default );			
			
		}

		/// <summary>
		/// Indicates whether the ImageVAlign property values have been saved
		/// </summary>
		/// <returns>True if ImageVAlign have been saved. </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeImageVAlign()
		{
				return ( this.ImageVAlign != VAlign.Default );			
			
		}

		/// <summary>
		/// Indicates whether the FontData property values have been saved
		/// </summary>
		/// <returns>True if FontData have been saved. </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public abstract bool ShouldSerializeFontData();
		
		/// <summary>
		/// Indicates whether the Cursor property values have been saved
		/// </summary>
		/// <returns>True if Cursor have been saved. </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeCursor()
		{
				// For Cursor, null is the default, matching ResetCursor.
				return (this.Cursor != null);
			
		}

        /// <summary>
        /// Indicates whether the Image property values have been saved
        /// </summary>
        /// <returns>True if Image have been saved. </returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeImage()
        {
            // Unlike the other checks, this one does not compare with a default value. Image can
            // hold an image object or an index or key into an image list, so the helper decides
            // whether the current value can be persisted. A null value is judged by the helper as
            // well.
            return Infragistics.Shared.Serialization.Utils.IsSafelySerializable(this.Image);
        }

		/// <summary>
		/// Indicates whether the ImageAlpha property values have been saved
		/// </summary>
		/// <returns>True if ImageAlpha have been saved. </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeImageAlpha()
		{
				return (this.ImageAlpha != Alpha.Default);
			
		}

		/// <summary>
		/// Indicates whether the ImageBackground property values have been saved
		/// </summary>
		/// <returns>True if ImageBackground have been saved. </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeImageBackground()
		{
			
				// For ImageBackground, null is the default, matching ResetImageBackground.
				return (this.ImageBackground != null);
			
		}

		/// <summary>
		/// Indicates whether the ImageBackgroundAlpha property values have been saved
		/// </summary>
		/// <returns>True if ImageBackgroundAlpha have been saved. </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeImageBackgroundAlpha()
		{
			
				return (this.ImageBackgroundAlpha != Alpha.Default);
			
		}

        /// <summary>
        /// Indicates whether the ImageBackgroundOrigin property values have been saved
        /// </summary>
        /// <returns>True if ImageBackgroundOrigin have been saved. </returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeImageBackgroundOrigin()
        {
            // For this property the default is Relative, not a Default member.
            // ResetImageBackgroundOrigin must set the same value, or the designer would keep
            // saving a value that was just reset.
            return (this.ImageBackgroundOrigin != ImageBackgroundOrigin.Relative);
        }

        /// <summary>
        /// Indicates whether the ImageBackgroundStyle property values have been saved
        /// </summary>
        /// <returns>True if ImageBackgroundStyle have been saved. </returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected bool ShouldSerializeImageBackgroundStyle()
        {
            return (this.ImageBackgroundStyle != ImageBackgroundStyle.Default);
        }

		/// <summary>
		/// Indicates whether the AlphaLevel property values have been saved
		/// </summary>
		/// <returns>True if AlphaLevel have been saved. </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeAlphaLevel()
		{
				// Only positive levels count as set, so a negative level is never saved.
				// ResetAlphaLevel sets 0, which keeps the two methods consistent.
				return ( this.AlphaLevel > 0 );
			
		}

		/// <summary>
		/// Indicates whether the ThemedElementAlpha property values have been saved
		/// </summary>
		/// <returns>True if ThemedElementAlpha have been saved. </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeThemedElementAlpha()
		{
				return (this.ThemedElementAlpha != Alpha.Default);
			
		}
		
		#endregion ShouldSerialize

		#region Reset

		/// <summary>
		/// Resets the BackColor property to its default value.	
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBackColor()
		{
				this.BackColor = Color.Empty;
		}

		/// <summary>
		/// Resets the BackColorDisabled property to its default value.	
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBackColorDisabled()
		{
				this.BackColorDisabled = Color.Empty;
			
		}

		/// <summary>
		/// Resets the BackColor2 property to its default value.	
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBackColor2()
		{
				this.BackColor2 = Color.Empty;
			
		}

		/// <summary>
		/// Resets the BackColorDisabled2 property to its default value.	
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBackColorDisabled2()
		{
				this.BackColorDisabled2 = Color.Empty;
			
		}

		/// <summary>
		/// Indicates whether the BackColorAlpha property values have been saved
		/// </summary>
		/// <returns>True if BackColorAlpha have been saved. </returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeBackColorAlpha()
		{
			// Any Alpha other than Default is persisted. ResetBackColorAlpha writes Default, so
			// the two stay paired.
			return Alpha.Default != this.BackColorAlpha;
		}

		/// <summary>
		/// Resets the BackColorAlpha property to its default value.	
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBackColorAlpha()
		{
			this.BackColorAlpha = Alpha.Default;
		}

		/// <summary>
		/// Resets the BackHatchStyle property to its default value.	
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBackHatchStyle()
		{
			this.BackHatchStyle = BackHatchStyle.Default;
		}

        /// <summary>
        /// Resets the BackGradientStyle property to its default value.	
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetBackGradientStyle()
        {
            this.BackGradientStyle = GradientStyle.Default;		
        }

		/// <summary>
		/// Resets the ForeColor property to its default value.	
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetForeColor()
		{
				this.ForeColor = Color.Empty;
		}

		/// <summary>
		/// Resets the ForeColorDisabled property to its default value.	
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetForeColorDisabled()
		{
				this.ForeColorDisabled = Color.Empty;
		}

		/// <summary>
		/// Resets the ForegroundAlpha property to its default value.	
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetForegroundAlpha()
		{
				this.ForegroundAlpha = Alpha.Default;
		}

		/// <summary>
		/// Resets the BorderColor property to its default value.	
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBorderColor()
		{
				this.BorderColor = Color.Empty;
		}

		/// <summary>
		/// Resets the BorderColor3DBase property to its default value.	
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBorderColor3DBase()
		{
				this.BorderColor3DBase = Color.Empty;
		}

		/// <summary>
		/// Resets the BorderAlpha property to its default value.	
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetBorderAlpha()
		{
				this.BorderAlpha = Alpha.Default;
		}

		/// <summary>
		/// Resets the TextTrimming property to its default value.	
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetTextTrimming()
		{
				this.TextTrimming = TextTrimming.Default;
		}

		/// <summary>
		/// Resets the TextHAlign property to its default value.	
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetTextHAlign()
		{
				this.TextHAlign = HAlign.Default;		
		}

		/// <summary>
		/// Resets the TextVAlign property to its default value.	
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetTextVAlign()
		{
				this.TextVAlign = VAlign.Default;		
		}

		/// <summary>
		/// Resets the ImageHAlign property to its default value.	
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetImageHAlign()
		{
				this.ImageHAlign = HAlign.Default;		
		}

		/// <summary>
		/// Resets the ImageVAlign property to its default value.	
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetImageVAlign()
		{
				this.ImageVAlign = VAlign.Default;		
		}

		/// <summary>
		/// Resets the FontData property to its default value.	
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public abstract void ResetFontData();
		
		/// <summary>
		/// Resets the Cursor property to its default value.	
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetCursor()
		{
				this.Cursor = null;
		}

		/// <summary>
		/// Resets the Image property to its default value.	
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetImage()
		{
                // Clears both forms the property can hold, an image object or an image list index
                // or key.
                this.Image = null;
		}

		/// <summary>
		/// Resets the ImageAlpha property to its default value.	
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetImageAlpha()
		{
				this.ImageAlpha = Alpha.Default;
		}

		/// <summary>
		/// Resets the ImageBackground property to its default value.	
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetImageBackground()
		{
				this.ImageBackground = null;
		}

		/// <summary>
		/// Resets the ImageBackgroundAlpha property to its default value.	
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetImageBackgroundAlpha()
		{
				this.ImageBackgroundAlpha = Alpha.Default;
		}

        /// <summary>
        /// Resets the ImageBackgroundOrigin property to its default value.	
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetImageBackgroundOrigin()
        {
            this.ImageBackgroundOrigin = ImageBackgroundOrigin.Relative;
        }

        /// <summary>
        /// Resets the ImageBackgroundStyle property to its default value.	
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetImageBackgroundStyle()
        {
            this.ImageBackgroundStyle = ImageBackgroundStyle.Default;
        }

		/// <summary>
		/// Resets the AlphaLevel property to its default value.	
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetAlphaLevel()
		{
				this.AlphaLevel = 0;
		}

		/// <summary>
		/// Resets the ThemedElementAlpha property to its default value.	
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetThemedElementAlpha()
		{
				this.ThemedElementAlpha = Alpha.Default;
		}

		#endregion Reset

		#endregion OnShouldSerialize

		#region Constructor

		/// <summary>
		/// Initializes a new instance of the AppearanceBase class. 
		/// </summary>
		public AppearanceBase()
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="key"></param>
		public AppearanceBase( string key ) : base( key ) 
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="key"></param>
		/// <param name="id"></param>
		public AppearanceBase( string key, int id ) : base( key ) 
		{
			// The key goes to the base class and the id is stored here. Nothing in this class
			// checks that ids are unique.
			this.internalIDValue = id;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="id"></param>
		public AppearanceBase( int id ) 
		{
			// No key is passed on, so Key keeps whatever default the base class gives.
			this.internalIDValue = id;
		}

		#endregion Constructor

        /// <summary>
        /// Gets or sets the <see cref="Infragistics.Win.AppearanceHolder"/> that owns this instance.
        /// </summary>
        internal AppearanceHolder Holder 
        {
            set 
            {
                // Only code in this assembly sets the owner, and nothing here checks whether an
                // owner is replaced or cleared.
                this.holder = value;
            }
            get 
            { 
                return this.holder;
            }
        }

        private AppearanceHolder holder = null;

        /// <summary>
        /// Returns or sets the unique key for this object.
        /// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Key
        {
            get
            {
                 return base.Key;
            }
            set
            {
                 // This override only hides Key from designer serialization. Reading and writing
                 // still go to the base implementation unchanged.
                 base.Key = value;
            }
        }

        /// <summary>
        /// Maps a value to the Appearance that stands for it in equality checks. A LinkedAppearance
        /// maps to its RootAppearance, or to null when it has no root. Anything else maps to itself
        /// when it is an Appearance, and to null otherwise, including for a null argument.
        /// </summary>
        private static Appearance GetParentAppearance(object appearanceData)
        {
            // LinkedAppearance is tested first, so a linked style is never compared by its own
            // reference but only through its root.
            if (appearanceData is LinkedAppearance)
            {
                LinkedAppearance apprData = ((LinkedAppearance)appearanceData);

                if (apprData.HasRootAppearance)
                {
                    return apprData.RootAppearance;
                }
            }
            else
                return appearanceData as Appearance;

            // Reached only by a LinkedAppearance without a root, so such an instance equals
            // nothing but itself.
            return null;
        }

        /// <summary>
        /// Determines whether the specified System.Object is equal to this AppearanceBase.
        /// </summary>
        /// <param name="obj">The System.Object to compare with this AppearanceBase.</param>
        /// <returns>true if the specified System.Object is equal to the current AppearanceBase; otherwise, false.</returns>
        public override bool Equals(object obj)
        {
            // This check must come first. A LinkedAppearance with no root maps to null below and
            // would otherwise compare unequal even to itself.
            if (System.Object.ReferenceEquals(this, obj))
                return true;            

            // If at least one of the them's is a Linked Appearance than 
            // we must compare their RootAppearances and not the 
            // LinkedAppearances themselves
            Appearance apprBase1 = GetParentAppearance(this);
            // obj may be null or of any type. GetParentAppearance then returns null, and the final
            // comparison yields false.
            Appearance apprBase2 = GetParentAppearance(obj);

            // Without this check, two unrelated values that both map to null would compare equal.
            // For example, two rootless LinkedAppearance instances would match each other.
            if (System.Object.ReferenceEquals(apprBase1, null))
                return false;

            // Two linked styles that share one root are equal, and a linked style also equals its
            // root Appearance itself. Equality is by reference, never by comparing property
            // values.
            return System.Object.ReferenceEquals(apprBase1, apprBase2);
        }

        /// <summary>
        /// Serves as a hash function for a particular type, suitable for use in hashing algorithms and data structures like a hash table.
        /// </summary>
        /// <returns>A hash code for the current AppearanceBase.</returns>
        public override int GetHashCode()
		{
            // The hash must agree with Equals. Every instance that maps to the same root returns
            // that root's hash, so equal objects hash alike.
            Appearance apprBase = GetParentAppearance(this);

            // When the mapped appearance is this instance, calling its GetHashCode would recurse
            // back into this method forever. The base hash is used instead, and the same happens
            // when there is no root.
            if (apprBase != null && apprBase != this)
                return apprBase.GetHashCode();

			// Used for a plain Appearance, for a rootless LinkedAppearance, and for any other
			// subclass. Each of these equals only itself, so a per-instance hash is consistent
			// with Equals.
			return base.GetHashCode ();
		}
	}
}
