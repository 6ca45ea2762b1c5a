using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Diagnostics;
using Infragistics.Shared;
using Infragistics.Win.Design;

namespace Infragistics.Win
{
	/// <summary>
	/// Data that describes an appearance.	
	/// </summary>
	[ Serializable() ]
	public struct AppearanceData
	{
		#region Private Vars

		// Hold onto the appearance object that owns us
		private Appearance appearanceOwner;

		private object image;
		private Alpha imageAlpha;
		private System.Drawing.Image imageBackground;
		private Alpha imageBackgroundAlpha;
		private HAlign imageHAlign;
		private VAlign imageVAlign;
		private HAlign textHAlign;
		private VAlign textVAlign;
        /// <summary>
        /// The owner is notified of each property change, and it gets no notice at all when it is
        /// null.
        /// </summary>
        internal Appearance Owner
        {
            get
            {
                return this.appearanceOwner;
            }

            set
            {
                // Only a change of owner does anything, so assigning the same owner twice dirties
                // nothing.
                if (this.appearanceOwner != value)
                {
                    this.appearanceOwner = value;

                    // We need to dirty the appearance cache when the font data has already been created because the
                    // FontData may have been retrieved without generating the appropriate PropChanged notification
                    if (this.HasFontDataBeenCreated && this.appearanceOwner != null)
                        this.appearanceOwner.DirtyAppearanceCache();
                }
            }
        }
        
        private System.Drawing.Color backColor;
		private System.Drawing.Color backColor2;
		private System.Drawing.Color backColorDisabled;
		private System.Drawing.Color backColorDisabled2;
		private System.Drawing.Color foreColor;
		private System.Drawing.Color foreColorDisabled;
		private System.Drawing.Color borderColor;
		private System.Drawing.Color borderColor3DBase;

		/// <summary>
		/// This stays null until FontData is first read or until one of the SetFontData methods
		/// installs a value.
		/// </summary>
		private FontData fontData;

        private System.Windows.Forms.Cursor cursor;

		private short alphaLevel;

		// These are enums, by default they will be int's so they'll take 4 bytes a piece
		//
		private ImageBackgroundOrigin imageBackgroundOrigin;
		private ImageBackgroundStyle imageBackgroundStyle;
		private Alpha backColorAlpha;
		private Alpha foregroundAlpha;
		private Alpha borderAlpha;

		private TextTrimming textTrimming;

		private GradientStyle backGradientStyle;

		private Alpha themedElementAlpha;

		private BackHatchStyle backHatchStyle;

		#endregion // Private Vars

		#region Utility Methods

        /// <summary>
        /// Gets the corresponding ContentAlignment based on the horizontal and vertical alighment
        /// </summary>
        /// <param name="halign">Horizontal alignment</param>
        /// <param name="valign">Vertical alignment</param>
        /// <returns>The corresponding content alignment</returns>
		public static System.Drawing.ContentAlignment ContentAlignmentFromHVAlign( HAlign halign, VAlign valign )
		{
			// Any HAlign other than Right or Center, Default included, falls to the left column,
			// and any VAlign other than Top or Bottom falls to the middle row.
			switch ( halign )
			{
				case HAlign.Right:
			switch ( valign )
			{
				case VAlign.Top:
				    return System.Drawing.ContentAlignment.TopRight;
				case VAlign.Bottom:
				    return System.Drawing.ContentAlignment.BottomRight;  // 1024
				default:
				    return System.Drawing.ContentAlignment.MiddleRight; // 64
			}
				case HAlign.Center:
			switch ( valign )
			{
				case VAlign.Top:
                    return System.Drawing.ContentAlignment.TopCenter; // 2
				case VAlign.Bottom:
                    return System.Drawing.ContentAlignment.BottomCenter; // 512
				default:
                    return System.Drawing.ContentAlignment.MiddleCenter; // 32
			}
				default:
			switch ( valign )
			{
				case VAlign.Top:
                    return System.Drawing.ContentAlignment.TopLeft; // 1
				case VAlign.Bottom:
                    return System.Drawing.ContentAlignment.BottomLeft; // 256
				default:
                    return System.Drawing.ContentAlignment.MiddleLeft; // 16
			}
			}
		}

        /// <summary>
        /// Converts from a .NET hatch style to the appropriate member of the Infragistics.Win.BackHatchStyle enum
        /// </summary>
        /// <param name="hatchStyle">The HatchStyle to convert</param>
        /// <returns></returns>
		public static BackHatchStyle ConvertFromHatchStyle( HatchStyle hatchStyle )
		{
			// BackHatchStyle values sit two above the matching HatchStyle values, leaving room for
			// two members of its own below them. For example, HatchStyle value 0 becomes
			// BackHatchStyle value 2.
			int converted = ( (int)hatchStyle + 2 );
			return (BackHatchStyle)converted;
		}

        /// <summary>
        /// Converts from a member of the Infragistics.Win.BackHatchStyle enum to a .NET hatch style
        /// </summary>
        /// <param name="backHatchStyle">The BackHatchStyle to convert</param>
        /// <returns></returns>
		public static HatchStyle ConvertToHatchStyle( BackHatchStyle backHatchStyle )
		{
			// The members below the offset of two have no HatchStyle counterpart, so zero and None
			// are rejected here rather than being cast to a negative HatchStyle.
			if ( ( 0 == (int)backHatchStyle ) || ( BackHatchStyle.None == backHatchStyle ) )
				throw( new ArgumentOutOfRangeException( Shared.SR.GetString( "LE_ArgumentOutOfRangeException_137" ) ) );

			// This is the inverse of ConvertFromHatchStyle: two is subtracted to get back the
			// HatchStyle value. For example, BackHatchStyle value 5 becomes HatchStyle value 3.
			int converted = ( (int)backHatchStyle -2 );
			return (HatchStyle)converted;
		}

        /// <summary>
        /// Converts from a ContentAlignment to the appropriate horizontal and vertical alignments
        /// </summary>
        /// <param name="contentAlignment">The content alignment to convert</param>
        /// <param name="halign">The horizontal alignment</param>
        /// <param name="valign">The vertical alignment</param>
		public static void HVAlignFromContentAlignment( System.Drawing.ContentAlignment contentAlignment, out HAlign halign, out VAlign valign )
		{
			// ContentAlignment values that are not defined, or that combine several flags, fall to
			// Middle and Left through the default branches.
			switch ( contentAlignment )
			{
                case ContentAlignment.TopLeft:
                case ContentAlignment.TopCenter:
                case ContentAlignment.TopRight:
				    valign = VAlign.Top;
				    break;
                case ContentAlignment.BottomLeft:
                case ContentAlignment.BottomCenter:
                case ContentAlignment.BottomRight:
				    valign = VAlign.Bottom;
				    break;
                case ContentAlignment.MiddleLeft:
			    default:
                    valign = VAlign.Middle;
				    break;
			}

			switch ( contentAlignment )
			{
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
				    halign = HAlign.Center;
				    break;
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
				    halign = HAlign.Right;
				    break;
                case ContentAlignment.TopLeft:
			    default:
                    halign = HAlign.Left;
					break;
			}
		}

        /// <summary>
        /// Merges the settings of the specified AppearanceData class to the target AppearanceData class.  The specified properties are merged
        /// </summary>
        /// <param name="target">Target AppearanceData to merge to</param>
        /// <param name="source">Source AppearanceData to merge settings from</param>
        /// <param name="requestedProps">Properties to be merged</param>
		public static void MergeAppearance( ref AppearanceData target, AppearanceData source, ref AppearancePropFlags requestedProps )
		{
			// A copy is walked so that the set of bits left to visit stays apart from
			// requestedProps, which MergeAppearanceProp clears as each prop is resolved.
			AppearancePropFlags loopProps = requestedProps;

			// Loop through the requestedProps flags and merge the ones that the target doesn't already contain
			// A bitmask tracks the props that were not looked at yet so we don't have to loop again
			// needlessly.
			//
			long shiftLeftAmount = 1;
			// The loop ends once every bit that was set in the starting flags has been visited.
			// High bits that were never requested are not walked, so a request holding only low
			// bits costs only a few passes.
			while ( (AppearancePropFlags)0 != loopProps )
			{
				// If its set in the requested props flags lets merge it (as long as the target doesnt' already have it)
				//
				if ( 0 != ( (long) requestedProps & shiftLeftAmount ) )
				{
					// Merge this prop
					//
					MergeAppearanceProp( (AppearancePropFlags)shiftLeftAmount, ref target, source, ref requestedProps );
				}
                
				// Get rid of the flag we just looked at
				//
				loopProps &= ~((AppearancePropFlags)shiftLeftAmount);
                
				// Shift the bit to the next position
				//
				shiftLeftAmount <<= 1;
			}
		}

        /// <summary>
        /// Helper method for merging individual properties
        /// </summary>
        /// <param name="requestedProp"></param>
        /// <param name="target"></param>
        /// <param name="source"></param>
        /// <param name="requestedProps"></param>
		private static void MergeAppearanceProp( AppearancePropFlags requestedProp, ref AppearanceData target, AppearanceData source, ref AppearancePropFlags requestedProps )
		{
			// If the target already has the prop, just remove it from the requested props list and return
			//
			if ( target.HasPropertyBeenSet( requestedProp ) )
			{
				// Remove the setting from the requested props flags
				//
				requestedProps &= ~requestedProp;

				return;
			}
			else if ( source.HasPropertyBeenSet( requestedProp ) )
			{
				// Remove the setting from the requested props flags
				//
				requestedProps &= ~requestedProp;
			}
			else
				return;

			// Each case copies straight into the field and skips the property setter. This means
			// no change notification reaches the target owner and no enum validation runs; the
			// exceptions are the three ImageBackground and AlphaLevel cases, which go through
			// their setters.
			switch ( requestedProp )
			{
				case AppearancePropFlags.BackColorAlpha:
					target.backColorAlpha = source.backColorAlpha;
					break;
                case AppearancePropFlags.BackHatchStyle:
        			target.backHatchStyle = source.backHatchStyle;
	        		break;
				case AppearancePropFlags.BackColor:
					target.backColor = source.backColor;
					break;
				case AppearancePropFlags.ForeColor:
					target.foreColor = source.foreColor;
					break;
				case AppearancePropFlags.ForeColorDisabled:
					target.foreColorDisabled = source.foreColorDisabled;
					break;
				case AppearancePropFlags.BorderColor:
					target.borderColor = source.borderColor;
					break;
				case AppearancePropFlags.BorderColor3DBase:
					target.borderColor3DBase = source.borderColor3DBase;
					break;
				case AppearancePropFlags.BorderAlpha:
					target.borderAlpha = source.borderAlpha;
					break;
				case AppearancePropFlags.TextHAlign:
					target.textHAlign = source.textHAlign;
					break;
				case AppearancePropFlags.TextVAlign:
					target.textVAlign = source.textVAlign;
					break;
                case AppearancePropFlags.TextTrimming:
					target.textTrimming = source.textTrimming;
					break;
				case AppearancePropFlags.ImageHAlign:
					target.imageHAlign = source.imageHAlign;
					break;
				case AppearancePropFlags.ImageVAlign:
					target.imageVAlign = source.imageVAlign;
					break;
				case AppearancePropFlags.Image:
					target.image = source.image;
					break;
				case AppearancePropFlags.ImageAlpha:
					target.imageAlpha = source.imageAlpha;
					break;
				case AppearancePropFlags.ImageBackgroundAlpha:
					target.imageBackgroundAlpha = source.imageBackgroundAlpha;
					break;
				case AppearancePropFlags.ImageBackground:
					target.imageBackground = source.imageBackground;
					break;
				case AppearancePropFlags.ImageBackgroundOrigin:
					target.ImageBackgroundOrigin = source.ImageBackgroundOrigin;
					break;
				case AppearancePropFlags.ImageBackgroundStyle:
					target.ImageBackgroundStyle = source.ImageBackgroundStyle;
					break;
				case AppearancePropFlags.AlphaLevel:
					target.AlphaLevel = source.AlphaLevel;
					break;
                case AppearancePropFlags.Cursor:
					target.cursor = source.cursor;
					break;
                case AppearancePropFlags.BackGradientStyle:
					target.backGradientStyle = source.backGradientStyle;
					break;
                case AppearancePropFlags.BackColor2:
					target.backColor2 = source.backColor2;
					break;
                case AppearancePropFlags.ThemedElementAlpha:
					target.themedElementAlpha = source.themedElementAlpha;
					break;
                // Font parts are copied one at a time into the target FontData. Reading
                // target.FontData creates that object if it does not exist yet, which also dirties
                // the owner's appearance cache.
                case AppearancePropFlags.FontName:
					if ( source.HasFontData )
						target.FontData.Name = source.FontData.Name;
					else
						Debug.Assert( false, "Font name is not on." );
					break;
                case AppearancePropFlags.FontSize:
					if ( source.HasFontData )
						target.FontData.SizeInPoints = source.FontData.SizeInPoints;
					else
						Debug.Assert( false, "Font Size is not on." );
					break;
                case AppearancePropFlags.FontBold:
					if ( source.HasFontData )
						target.FontData.Bold = source.FontData.Bold;
					else
						Debug.Assert( false, "Font Bold is not on." );
					break;
                case AppearancePropFlags.FontItalic:
					if ( source.HasFontData )
						target.FontData.Italic = source.FontData.Italic;
					else
						Debug.Assert( false, "Font Italic is not on." );
					break;
                case AppearancePropFlags.FontStrikeout:
					if ( source.HasFontData )
						target.FontData.Strikeout = source.FontData.Strikeout;
					else
						Debug.Assert( false, "Font Strikeout is not on." );
					break;
                case AppearancePropFlags.FontUnderline:
					if ( source.HasFontData )
						target.FontData.Underline = source.FontData.Underline;
					else
						Debug.Assert( false, "Font Underline is not on." );
					break;
				case AppearancePropFlags.BackColorDisabled:
					target.backColorDisabled = source.backColorDisabled;
					break;
				case AppearancePropFlags.BackColorDisabled2:
					target.backColorDisabled2 = source.backColorDisabled2;
					break;
				case AppearancePropFlags.ForegroundAlpha:
					target.foregroundAlpha = source.foregroundAlpha;
					break;
		        default:
					Debug.Assert( false, "AppearanceData.MergeAppearanceProp() propId is not valid" );
					break;
			}
		}

        #endregion // Utility Methods

        #region Properties

        #region Public Properties

        #region BackColorAlpha

        /// <summary>
		/// Alpha to apply to the back color.
		/// </summary>
		/// <remarks>
		/// <p class="body">The BackColorAlpha property determines the alpha transparency with which the Color specified
		/// in the BackColor property is displayed. By default,the BackColorAlpha property is set to Alpha.Default.</p>
		/// <p class="body">The Alpha enumeration includes the following states:</p>
		/// <p class="body"><b>Alpha.Default</b> - (0) The alpha blended setting is not applied.</p>
		/// <p class="body"><b>Alpha.Opaque</b> - (31) BackColor is displayed in its solid form. When Alpha.Opaque is
		/// specified, alpha blending is automatically turned off. The small performance benefit is gained, and colors
		/// appear more solid than they would if the color was drawn with alpha transparency values set on.</p>
		/// <p class="body"><b>Alpha.Transparent</b> - (0) BackColor is not visible. You can specify Alpha.Transparent if
		/// you want to temporarily turn off the display of the BackColor property, without actually changing the color
		/// setting in the BackColor property.</p>
		/// <p class="body">Alpha.Alpha75, Alpha.Alpha50, and Alpha.Alpha25 specify various alpha levels that can be
		/// applied to the color setting in the BackColor property. Alpha75 renders quite transparently, Alpha50 is about
		/// half way, and Alpha25 is quite translucent.</p></remarks>
		/// <seealso cref="BackColor"/>
		/// <seealso cref="Alpha"/>
		[ LocalizedDescription("LD_AppearanceData_P_BackColorAlpha") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ RefreshProperties( RefreshProperties.All ) ]		
		[ EditorAttribute(typeof(Design.EnumUITypeEditor<Alpha>), typeof(UITypeEditor)) ]
		public Alpha BackColorAlpha
		{
			get 
			{
				return this.backColorAlpha; 
			}
			set
			{
				if ( this.backColorAlpha != value )
				{
					// An undefined Alpha value is rejected only when it differs from the current
					// value. The same pattern runs through every enum setter in this record.
					if ( !Enum.IsDefined( typeof( Alpha ), value ) )
						throw new System.ArgumentException( );
                    this.backColorAlpha = value;
                    if (this.appearanceOwner != null)
                        this.appearanceOwner.NotifyPropChange(AppearancePropIds.BackColorAlpha);
				}
			}
		}

		#endregion // BackColorAlpha
		
		#region BackHatchStyle

        /// <summary>
		/// The hatch style to use for background.
		/// </summary>
		[ LocalizedDescription("LDR_BackHatchStyle")]
		[ LocalizedCategory("LC_Appearance") ]
		[ RefreshProperties( RefreshProperties.All ) ]
		[ EditorAttribute(typeof(Design.EnumUITypeEditor<BackHatchStyle>), typeof(UITypeEditor)) ]
		public BackHatchStyle BackHatchStyle
		{
			get
			{
				return this.backHatchStyle;
			}

			set
			{
				if ( this.backHatchStyle != value )
				{
					if ( !Enum.IsDefined( typeof( BackHatchStyle ), value ) )
						throw new ArgumentException( );

					this.backHatchStyle = value;

					if ( null != this.appearanceOwner )
						this.appearanceOwner.NotifyPropChange( AppearancePropIds.BackHatchStyle );					
				}
			}
		}

		#endregion // BackHatchStyle
		
		#region BackGradientStyle

        /// <summary>
		/// The color style used to compute gradients for the background area.
		/// </summary>
		[ LocalizedDescription("LD_AppearanceData_P_BackGradientStyle") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ RefreshProperties( RefreshProperties.All ) ]		
		[ EditorAttribute(typeof(Design.EnumUITypeEditor<GradientStyle>), typeof(UITypeEditor)) ]
		public GradientStyle BackGradientStyle
		{
			get 
			{
                return this.backGradientStyle; 
			}
			set
			{
				if ( this.backGradientStyle != value )
				{
					if ( !Enum.IsDefined( typeof( GradientStyle ), value ) )
						throw new System.ArgumentException( );

                    this.backGradientStyle = value;

                    if (this.appearanceOwner != null)
                        this.appearanceOwner.NotifyPropChange(AppearancePropIds.BackGradientStyle);
				}
			}
        }
		#endregion // BackGradientStyle

		#region BackColor

		/// <summary>
		/// The solid color of the background.
		/// </summary>
		[ LocalizedDescription("LD_AppearanceData_P_BackColor") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ RefreshProperties( RefreshProperties.All ) ]		
		[ EditorAttribute(typeof(Design.ColorUITypeEditor), typeof(UITypeEditor)) ]
		public System.Drawing.Color BackColor
		{
			get 
			{
				return this.backColor; 
			}
			set
			{
				if ( this.backColor != value )
				{
                    this.backColor = value;
                    if (this.appearanceOwner != null)
                        this.appearanceOwner.NotifyPropChange(AppearancePropIds.BackColor);
				}
			}
		}

		#endregion // BackColor
		
		#region BackColor2
		
		/// <summary>
		/// Second color used in gradient backgrounds.
		/// </summary>
		[ LocalizedDescription("LD_AppearanceData_P_BackColor2") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ RefreshProperties( RefreshProperties.All ) ]		
		[ EditorAttribute(typeof(Design.ColorUITypeEditor), typeof(UITypeEditor)) ]
		public System.Drawing.Color BackColor2		{
			get 
			{
				return this.backColor2; 
			}
			set
			{
				if ( this.backColor2 != value )
				{
                    this.backColor2 = value;
                    if (this.appearanceOwner != null)
                        this.appearanceOwner.NotifyPropChange(AppearancePropIds.BackColor2);
				}
			}
		}
		#endregion	// BackColor2

		#region BackColorDisabled

		/// <summary>
		/// Background color to use when the control is disabled.
		/// </summary>
		[ LocalizedDescription("LD_AppearanceData_P_BackColorDisabled") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ RefreshProperties( RefreshProperties.All ) ]		
		[ EditorAttribute(typeof(Design.ColorUITypeEditor), typeof(UITypeEditor)) ]
		public System.Drawing.Color BackColorDisabled
		{
			get 
			{
				return this.backColorDisabled; 
			}
			set
			{
				if ( this.backColorDisabled != value )
				{
                    this.backColorDisabled = value;
                    if (this.appearanceOwner != null)
                        this.appearanceOwner.NotifyPropChange(AppearancePropIds.BackColorDisabled);
				}
			}
		}
		#endregion	// BackColorDisabled
 
		#region BackColorDisabled2
		/// <summary>
		/// Second color used in gradient backgrounds when disabled.
		/// </summary>
		[ LocalizedDescription("LD_AppearanceData_P_BackColorDisabled2") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ RefreshProperties( RefreshProperties.All ) ]		
		[ EditorAttribute(typeof(Design.ColorUITypeEditor), typeof(UITypeEditor)) ]
		public System.Drawing.Color BackColorDisabled2
		{
			get 
			{
				return this.backColorDisabled2;
			}
			set
			{
				if ( this.backColorDisabled2 != value )
				{
                    this.backColorDisabled2 = value;
                    if (this.appearanceOwner != null)
                        this.appearanceOwner.NotifyPropChange(AppearancePropIds.BackColorDisabled2);
				}
			}
		}
		#endregion // BackColorDisabled2

		#region AlphaLevel
		/// <summary>
		/// Opacity of the background, the forecolor and the bordercolor.
		/// </summary>
		/// <remarks>
		/// <p class="body">The AlphaLevel property determines the level of alpha transparency for the various values
		/// set in the BackColor, ForeColor, and BorderColor properties.</p></remarks>
		[ LocalizedDescription("LD_AppearanceData_P_AlphaLevel") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ RefreshProperties( RefreshProperties.All ) ]
		public short AlphaLevel
		{
			get 
			{
				return this.alphaLevel; 
			}
			set
			{
				if ( this.alphaLevel != value )
				{
					// Alpha levels are held in the range 0 to 255, the range of one byte of colour
					// alpha. A value of 0 counts as unset in HasPropertyBeenSet.
					if ( ( value > 255 ) || ( value < 0 ) )
						throw new System.ArgumentOutOfRangeException( SR.GetString("LE_ArgumentOutOfRangeException_1"), value, SR.GetString("LE_ArgumentOutOfRangeException_2") );
                    this.alphaLevel = value;
                    if (this.appearanceOwner != null)
                        this.appearanceOwner.NotifyPropChange(AppearancePropIds.AlphaLevel);
				}
			}
		}
		#endregion //AlphaLevel

		#region ForegroundAlpha

		/// <summary>
		/// The alpha transparency level to draw the ForeColor with.
		/// </summary>
		/// <remarks>
		/// <p class="body">The ForegroundAlpha property determines the alpha transparency with which the Color specified
		/// in the ForeColor property is displayed. By default,the ForegroundAlpha property is set to Alpha.Default.</p>
		/// <p class="body">The Alpha enumeration includes the following states:</p>
		/// <p class="body"><b>Alpha.Default</b> - (0) The alpha blended setting is not applied.</p>
		/// <p class="body"><b>Alpha.Opaque</b> - (31) ForeColor is displayed in its solid form. When Alpha.Opaque is
		/// specified, alpha blending is automatically turned off. The small performance benefit is gained, and colors
		/// appear more solid than they would if the color was drawn with alpha transparency values set on.</p>
        /// <p class="body"><b>Alpha.Transparent</b> - ForeColor is not visible. You can specify Alpha.Transparent if
		/// you want to temporarily turn off the display of the ForeColor property, without actually changing the color
		/// setting in the ForeColor property.</p>
		/// <p class="body">Alpha.Alpha75, Alpha.Alpha50, and Alpha.Alpha25 specify various alpha levels that can be
		/// applied to the color setting in the ForeColor property. Alpha75 renders quite transparently, Alpha50 is about
		/// half way, and Alpha25 is quite translucent.</p></remarks>
		/// <seealso cref="ForeColor"/>
		/// <seealso cref="Alpha"/>
		[ LocalizedDescription("LD_AppearanceData_P_ForegroundAlpha") ]		
		[ LocalizedCategory("LC_Appearance") ]
		[ RefreshProperties( RefreshProperties.All ) ]
		[ EditorAttribute(typeof(Design.EnumUITypeEditor<Alpha>), typeof(UITypeEditor)) ]
		public Alpha ForegroundAlpha
		{
			get 
			{
				return this.foregroundAlpha; 
			}
			set
			{
				if ( this.foregroundAlpha != value )
				{
					if ( !Enum.IsDefined( typeof( Alpha ), value ) )
						throw new System.ArgumentException( );
                    this.foregroundAlpha = value;
                    if (this.appearanceOwner != null)
                        this.appearanceOwner.NotifyPropChange(AppearancePropIds.ForegroundAlpha);
				}
			}
		}
		#endregion //ForegroundAlpha

		#region ForeColor
		/// <summary>
		/// The color of the text.
		/// </summary>
		[ LocalizedDescription("LD_AppearanceData_P_ForeColor") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ RefreshProperties( RefreshProperties.All ) ]		
		[ EditorAttribute(typeof(Design.ColorUITypeEditor), typeof(UITypeEditor)) ]
		public System.Drawing.Color ForeColor
		{
			get 
			{
				return this.foreColor; 
			}
			set
			{
				if ( this.foreColor != value )
				{
                    this.foreColor = value;
                    if (this.appearanceOwner != null)
                        this.appearanceOwner.NotifyPropChange(AppearancePropIds.ForeColor);
				}
			}
		}
		#endregion //ForeColor

		#region ForeColorDisabled
		/// <summary>
		/// The color of the text when disabled.
		/// </summary>
		[ LocalizedDescription("LD_AppearanceData_P_ForeColorDisabled") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ RefreshProperties( RefreshProperties.All ) ]		
		[ EditorAttribute(typeof(Design.ColorUITypeEditor), typeof(UITypeEditor)) ]
		public System.Drawing.Color ForeColorDisabled
		{
			get 
			{
				return this.foreColorDisabled; 
			}
			set
			{
				if ( this.foreColorDisabled != value )
				{
                    this.foreColorDisabled = value;
                    if (this.appearanceOwner != null)
                        this.appearanceOwner.NotifyPropChange(AppearancePropIds.ForeColorDisabled);
				}
			}
		}
		#endregion //ForeColorDisabled

		#region BorderAlpha
		/// <summary>
		/// The alpha transparency level to draw the BorderColor with.
		/// </summary>
		/// <remarks>
		/// <p class="body">The BorderAlpha property determines the alpha transparency with which the Color specified
		/// in the BorderColor property is displayed. By default,the BorderAlpha property is set to Alpha.Default.</p>
		/// <p class="body">The Alpha enumeration includes the following states:</p>
		/// <p class="body"><b>Alpha.Default</b> - (0) The alpha blended setting is not applied.</p>
		/// <p class="body"><b>Alpha.Opaque</b> - (31) BorderColor is displayed in its solid form. When Alpha.Opaque is
		/// specified, alpha blending is automatically turned off. The small performance benefit is gained, and colors
		/// appear more solid than they would if the color was drawn with alpha transparency values set on.</p>
		/// <p class="body"><b>Alpha.Transparent</b> - (0) BorderColor is not visible. You can specify Alpha.Transparent if
		/// you want to temporarily turn off the display of the BorderColor property, without actually changing the color
		/// setting in the BorderColor property.</p>
		/// <p class="body">Alpha.Alpha75, Alpha.Alpha50, and Alpha.Alpha25 specify various alpha levels that can be
		/// applied to the color setting in the BorderColor property. Alpha75 renders quite transparently, Alpha50 is
		/// about half way, and Alpha25 is quite translucent.</p></remarks>
		/// <seealso cref="BorderColor"/>
		/// <seealso cref="Alpha"/>
		[ LocalizedDescription("LD_AppearanceData_P_BorderAlpha") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ RefreshProperties( RefreshProperties.All ) ]		
		[ EditorAttribute(typeof(Design.EnumUITypeEditor<Alpha>), typeof(UITypeEditor)) ]
		public Alpha BorderAlpha
		{
			get 
			{
				return this.borderAlpha; 
			}
			set
			{
				if ( this.borderAlpha != value )
				{
					if ( !Enum.IsDefined( typeof( Alpha ), value ) )
						throw new System.ArgumentException( );
                    this.borderAlpha = value;
                    if (this.appearanceOwner != null)
                        this.appearanceOwner.NotifyPropChange(AppearancePropIds.BorderAlpha);
				}
			}
		}
		#endregion //BorderAlpha

		#region BorderColor
		/// <summary>
		/// The color of the border.
		/// </summary>
		[ LocalizedDescription("LD_AppearanceData_P_BorderColor") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ RefreshProperties( RefreshProperties.All ) ]		
		[ EditorAttribute(typeof(Design.ColorUITypeEditor), typeof(UITypeEditor)) ]
		public System.Drawing.Color BorderColor
		{
			get 
			{
				return this.borderColor; 
			}
			set
			{
				// A colour equal to the current one returns without notifying the owner. The other
				// setters do the same through their inequality checks.
				if ( this.borderColor == value )
					return;

                this.borderColor = value;
                if (this.appearanceOwner != null)
                    this.appearanceOwner.NotifyPropChange(AppearancePropIds.BorderColor);
			}
		}
		#endregion //BorderColor

		#region BorderColor3DBase

		/// <summary>
		/// This color is used to calculate lighter or darker shades used to
		/// make borders look 3-D.
		/// </summary>
		[ LocalizedDescription("LD_AppearanceData_P_BorderColor3DBase") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ RefreshProperties( RefreshProperties.All ) ]		
		[ EditorAttribute(typeof(Design.ColorUITypeEditor), typeof(UITypeEditor)) ]
		public System.Drawing.Color BorderColor3DBase
		{
			get 
			{
				return this.borderColor3DBase; 
			}
			set
			{
				if ( this.borderColor3DBase != value )
				{
                    this.borderColor3DBase = value;
                    if (this.appearanceOwner != null)
                        this.appearanceOwner.NotifyPropChange(AppearancePropIds.BorderColor3DBase);
				}
			}
		}

		#endregion //BorderColor3DBase

		#region CreateFont

		/// <summary>
		/// Creates a font from the appearance's font data. Returns null if the font data has not been set.
		/// </summary>
		/// <param name="baseFont"></param>
		/// <returns></returns>
		/// <remarks>
		/// <p class="body">Call the CreateFont method to produce a modified version of the base font using the 
		/// attributes specified in the appearance's font data (if the appearance has font data set on it).</p>
		/// <p class="body">If there is no font data then this method returns null.</p>
		/// </remarks>
		public System.Drawing.Font CreateFont( System.Drawing.Font baseFont )
		{
			if ( !this.HasFontData )
				return null;

			return this.FontData.CreateFont( baseFont );
		}

		/// <summary>
		/// Creates a font from the appearance's font data. Returns null if the font data has not been set.
		/// </summary>
		/// <param name="baseFont"></param>
		/// <param name="scalingFactor"></param>
		/// <returns></returns>
		/// <remarks>
		/// <p class="body">Call the CreateFont method to produce a modified version of the base font using the 
		/// attributes specified in the appearance's font data (if the appearance has font data set on it).</p>
		/// <p class="body">If there is no font data and the scaling factor is 1 then this method returns null.</p>
		/// </remarks>
		public System.Drawing.Font CreateFont( System.Drawing.Font baseFont, float scalingFactor )
		{
			// A scaling factor other than 1 still produces a scaled font even when there is no
			// font data. That is why FontData is read here, which creates it if needed.
			if ( !this.HasFontData && ( 1f == scalingFactor ) )
				return null;

			return this.FontData.CreateFont( baseFont, scalingFactor );
		}

		#endregion // CreateFont

		#region IsSameFont
		
		/// <summary>
		/// Compares appData's font with this appearance's font. Returns true if they are same. False otherwise.
		/// </summary>
		/// <param name="appData"></param>
		/// <returns></returns>
		public bool IsSameFont( ref AppearanceData appData )
		{
			bool hasFontData = this.HasFontData;
			bool appDataHasFontData = appData.HasFontData;
			
			// A record with font data never matches one without it, even if the font data would
			// resolve to the base font.
			if ( hasFontData != appDataHasFontData )
				return false;

			if ( !hasFontData && !appDataHasFontData )
				// If neither one has fonts then return true.
				//
				return true;

			return this.FontData.IsSameFont( appData.FontData );
		}

		/// <summary>
		/// Compares passed in font with this appearance's font.
		/// </summary>
		/// <param name="baseFont"></param>
		/// <param name="font"></param>
		/// <returns></returns>
		public bool IsSameFont( System.Drawing.Font baseFont, System.Drawing.Font font )
		{
			return this.IsSameFont( baseFont, font, 1f );
		}

		/// <summary>
		/// Compares passed in font with this appearance's font.
		/// </summary>
		/// <param name="baseFont"></param>
		/// <param name="font"></param>
		/// <param name="scalingFactor"></param>
		/// <returns></returns>
		public bool IsSameFont( System.Drawing.Font baseFont, System.Drawing.Font font, float scalingFactor )
		{
			// With no font data and no scaling, the resolved font is the base font itself, so
			// reference equality is enough.
			if ( !this.HasFontData && ( 1f == scalingFactor ) )
				return baseFont == font;

			return this.FontData.IsSameFont( baseFont, font, scalingFactor );
		}

		/// <summary>
		/// Compares appData's resolved font with baseFont. Returns true if they are same. False otherwise.
		/// </summary>
		/// <param name="baseFont"></param>
		/// <param name="appData"></param>
		/// <returns></returns>
		public bool IsSameFont( System.Drawing.Font baseFont, ref AppearanceData appData )
		{
			bool hasFontData = this.HasFontData;
			bool appDataHasFontData = appData.HasFontData;

			// When exactly one side has font data, that side is compared against the base font,
			// since the other side resolves to the base font unchanged.
			if ( !hasFontData && !appDataHasFontData )
				// If neither one has fonts then return true.
				//
				return true;

			if ( hasFontData != appDataHasFontData )
			{
				if ( hasFontData )
					return !this.FontData.IsFontBaseDifferent( baseFont );
				else
					return !appData.FontData.IsFontBaseDifferent( baseFont );
			}

			return this.FontData.IsSameFont( baseFont, appData.FontData );
		}

		#endregion // IsSameFont

		#region FontData

		/// <summary>
		/// Provides access to the font data for the font setting
		/// </summary>
		/// <remarks>
		/// <p class="body">When you access the FontData property the runtime actually creates a FontData object 
		/// behind the scenes only if one has not already been created. This allows you to simply set an individual 
		/// font property value without having to first check if a FontData object exists.</p>
		/// <p class="body">Before any property has been set, reading the value of a FontData property 
		/// returns the uninitialized value, or in the case of defaultable properties a <b>DefaultableBoolean.Default</b> value.</p>
		/// </remarks>
		[ LocalizedDescription("LD_AppearanceData_P_FontData") ]		
		[ LocalizedCategory("LC_Appearance") ]
		public FontData FontData
		{
			get 
			{
				// The FontData object is created lazily on first read. Even a plain read therefore
				// leaves fontData non-null, which makes HasFontDataBeenCreated true from then on.
				if ( null == this.fontData )
				{
					this.fontData = new FontData( );

					// At any rate dirty the appearance cache since we are handing out
					// a direct reference to FontData.
					//
                    if (this.appearanceOwner != null)
                        this.appearanceOwner.DirtyAppearanceCache();
				}
				
				return this.fontData; 
			}
		}
		#endregion //FontData

		#region HasFontData

		/// <summary>
		/// Returns true if any properties on the FontData instance have been modified.
		/// </summary>
		public bool HasFontData
		{
			get 
			{
				// Font data that has been created but never modified reports false here, unlike
				// HasFontDataBeenCreated.
				return 
					null == this.fontData 
					? false : this.fontData.HasFontData;
                
			}
		}

        // We need to dirty the pre-calculated fonts only when the font is actually created.
        // We shouldn't be dirtying them when the font data is created but not actually modified.
        // HasFontDataBeenCreated makes it possible to check if the font data is created yet but
        // not modified.
        //
        internal bool HasFontDataBeenCreated
        {
            get
            {
                return null != this.fontData;
            }
        }

		#endregion // HasFontData

		#region ResetFontData

		/// <summary>
		/// Resets the FontData property
		/// </summary>
		public void ResetFontData( )
		{
			// Reset clears the existing object rather than dropping it, so any reference already
			// handed out through FontData stays attached to this record.
			if ( null != this.fontData )
				this.fontData.Reset( );
		}

		/// <summary>
		/// Unlike SetFontDataDirect, this does not dirty the owner's cache.
		/// </summary>
		internal void SetFontData( FontData val )
		{
			this.fontData = val;
		}

		#endregion // ResetFontData

		#region ImageBackgroundStyle

		/// <summary>
		/// Determines how the ImageBackground image is drawn.
		/// </summary>
		/// <remarks>
		/// <p class="body">The ImageBackgroundStyle property determines how an image is used as the background for 
		/// various elements displayed in the user interface. By default, the ImageBackgroundStyle property is set to 
		/// ImageBackgroundStyle.Default, which resolves to ImageBackgroundStyle.Stretched when the image is drawn.</p>
		/// <p class="body">The ImageBackgroundStyle enumeration includes the following states:</p>
		/// <p class="body"><b>ImageBackgroundStyle.Default</b> - The default style is applied. In most cases, this resolves to the 
		/// Stretched setting.</p>
		/// <p class="body"><b>ImageBackgroundStyle.Stretched</b> - Image is streached to fit the entire background area 
		/// without preserving aspect ratio.</p>
		/// <p class="body"><b>ImageBackgroundStyle.Centered</b> - Image is centered in vertically and horizontally within 
		/// the background area. The image aspect ratio is preserved and image maintains its original size.</p>
		/// <p class="body"><b>ImageBackgroundStyle.StretchedKeepAspectRatio</b> - Image aspect ratio is preserved while 
		/// fitting the entire background area or whichever dimension of the image fits the background first. This can 
		/// result in a partial image being displayed with an empty unfilled section in the background of the object.</p>
		/// <p class="body"><b>ImageBackgroundStyle.Tiled</b> - Image is repeated in a tiled fashion to fit the 
		/// background area.</p>
		/// <p class="body">For additional information for drawing images using an appearance, please see the <b>ImageBackground</b> property.</p>
		/// </remarks>		
		/// <seealso cref="ImageBackground"/>
		/// <seealso cref="ImageBackgroundAlpha"/>
		/// <seealso cref="ImageBackgroundOrigin"/>
		[ Browsable( false ) ]
		[ LocalizedDescription("LD_AppearanceData_P_ImageBackgroundStyle") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ RefreshProperties( RefreshProperties.All ) ]
		[ EditorAttribute(typeof(Design.EnumUITypeEditor<ImageBackgroundStyle>), typeof(UITypeEditor)) ]
		public ImageBackgroundStyle ImageBackgroundStyle
		{
			get 
			{
				return this.imageBackgroundStyle; 
			}
			set
			{
				if ( value != this.imageBackgroundStyle )
				{
					if ( !Enum.IsDefined( typeof( ImageBackgroundStyle ), value ) )
						throw new System.ArgumentException( );
                    this.imageBackgroundStyle = value;
	                if ( this.appearanceOwner != null )
		                this.appearanceOwner.NotifyPropChange( AppearancePropIds.ImageBackgroundStyle );
				}
			}
		}
		#endregion //ImageBackgroundStyle

		#region Cursor

		/// <summary>
		/// Gets/sets the cursor that is displayed when the mouse pointer moves over the element.
		/// </summary>
		/// <remarks>
		/// <p class="body">The Cursor value can be one of the predefined cursor objects in System.Windows.Forms.Cursors
		/// class or a custom cursor you create. </p>
		/// <seealso cref="System.Windows.Forms.Cursors"/>
		/// <seealso cref="System.Windows.Forms.Cursors.Arrow"/></remarks>
		[ LocalizedDescription("LD_AppearanceData_P_Cursor") ]		
		[ LocalizedCategory("LC_Appearance") ]
		public Cursor Cursor
		{
			get
			{
				return this.cursor;
			}

			set
			{
				// Cursors are compared by reference, so an equal but distinct Cursor instance
				// still raises a change.
				if ( value != this.cursor )
				{
					this.cursor = value;
					if ( this.appearanceOwner != null )
						this.appearanceOwner.NotifyPropChange( AppearancePropIds.Cursor );
				}
			}
		}

		#endregion

		#region TextTrimming

		/// <summary>
		/// Indicates how text should be trimmed when it exceeds the bounding rectangle. 
		/// </summary>
		[ LocalizedDescription("LD_AppearanceData_P_TextTrimming") ]
		[ LocalizedCategory("LC_Appearance") ]
		public TextTrimming TextTrimming
		{
			get
			{
				return this.textTrimming;
			}

			set
			{
				if ( value != this.textTrimming )
				{
					if ( ! Enum.IsDefined( typeof( TextTrimming ), value ) )
						throw new ArgumentException( );

					this.textTrimming = value;
					if ( this.appearanceOwner != null )
						this.appearanceOwner.NotifyPropChange( AppearancePropIds.TextTrimming );
				}
			}
		}
		
		#endregion // TextTrimming

        #region TextHAlign

        /// <summary>
        /// Horizontal alignment for the text
        /// </summary>
        [LocalizedDescription("LD_AppearanceData_P_TextHAlign")]
        [LocalizedCategory("LC_Appearance")]
        public HAlign TextHAlign
        {
            get
            {
                return this.textHAlign;
            }

            set
            {
                if (value != this.textHAlign)
                {
                    if (!Enum.IsDefined(typeof(HAlign), value))
                        throw new ArgumentException();

                    this.textHAlign = value;
                    if (this.appearanceOwner != null)
                        this.appearanceOwner.NotifyPropChange(AppearancePropIds.TextHAlign);
                }
            }
        }

        #endregion // TextHAlign

        #region TextVAlign
        /// <summary>
        /// Vertical alignment for the text
        /// </summary>
        [ LocalizedDescription("LD_AppearanceData_P_TextVAlign") ]
        [ LocalizedCategory("LC_Appearance") ]
        public VAlign TextVAlign
        {
            get 
            {
                return this.textVAlign; 
            }
            set
            {
                if ( value != this.textVAlign )
                {
                    if ( !Enum.IsDefined( typeof( VAlign ), value ) )
                        throw new ArgumentException( );
                    this.textVAlign = value;
                    if (this.appearanceOwner != null)
                        this.appearanceOwner.NotifyPropChange(AppearancePropIds.TextVAlign);
                }
            }
        }
		#endregion //TextVAlign

        #region ImageHAlign
        /// <summary>
        /// Horizontal alignment for the image
        /// </summary>
        [ LocalizedDescription("LD_AppearanceData_P_ImageHAlign") ]
        [ LocalizedCategory("LC_Appearance") ]
        public HAlign ImageHAlign
        {
            get 
            {
                return this.imageHAlign; 
            }
            set
            {
                if ( value != this.imageHAlign )
                {
                    if ( !Enum.IsDefined( typeof( HAlign ), value ) )
                        throw new ArgumentException( );
                    this.imageHAlign = value;
                    if (this.appearanceOwner != null)
                        this.appearanceOwner.NotifyPropChange(AppearancePropIds.ImageHAlign);
                }
            }
        }
		#endregion //ImageHAlign

        #region ImageVAlign
        /// <summary>
        /// Vertical alignment for the image
        /// </summary>
        [ LocalizedDescription("LD_AppearanceData_P_ImageVAlign") ]
        [ LocalizedCategory("LC_Appearance") ]
        public VAlign ImageVAlign
        {
            get 
            {
                return this.imageVAlign; 
            }
            set
            {
                if ( value != this.imageVAlign )
                {
                    if ( !Enum.IsDefined( typeof( VAlign ), value ) )
                        throw new ArgumentException( );
                    this.imageVAlign = value;
                    if (this.appearanceOwner != null)
                        this.appearanceOwner.NotifyPropChange(AppearancePropIds.ImageVAlign);
                }
            }
		}
		#endregion //ImageVAlign

        #region ImageBackground
        /// <summary>
        /// Background image to be drawn if the matching objects ImageBackgroundStyle is not set to ImageBackgroundStyle.None
        /// </summary>
        /// <remarks>
        /// <p class="body">The ImageBackground property determines an image that can be displayed as the background
        /// in an element in the user interface.</p></remarks>
        /// <seealso cref="ImageBackgroundStyle"/>
        /// <seealso cref="ImageBackgroundOrigin"/>
        /// <seealso cref="ImageBackgroundAlpha"/>
        /// <seealso cref="Image"/>
        [ Browsable( false ) ]
        [ LocalizedDescription("LD_AppearanceData_P_ImageBackground") ]
        [ LocalizedCategory("LC_Appearance") ]
        [ RefreshProperties( RefreshProperties.All ) ]
        [ EditorAttribute("ImagePickerUITypeEditorApp", typeof(UITypeEditor)) ]
        public System.Drawing.Image ImageBackground
        {
            get 
            {
                return this.imageBackground; 
            }
            set
            {
                if ( value != this.imageBackground )
                {
                    this.imageBackground = value;
                    if (this.appearanceOwner != null)
                        this.appearanceOwner.NotifyPropChange(AppearancePropIds.ImageBackground);
                }
            }
        }
		#endregion //ImageBackground

		#region ImageBackgroundAlpha

		/// <summary>
		/// Alpha for background image if any.
		/// </summary>
		/// <remarks>
		/// <p class="body">The ImageBackgroundAlpha property determines the alpha transparency with which the image 
		/// (if any), that is specified to be drawn in the background of the current element in the user interface,
		/// is rendered. By default,the ImageBackgroundAlpha property is set to Alpha.Default.</p>
		/// <p class="body">The Alpha enumeration includes the following states:</p>
		/// <p class="body"><b>Alpha.Default</b> - (0) The alpha blended setting is not applied.</p>
		/// <p class="body"><b>Alpha.Opaque</b> - (31) Background image is drawn in its original rendering. When 
		/// Alpha.Opaque is specified, alpha blending is automatically turned off and the image renders its original
		/// colors and levels of opacity. The small performance benefit is gained, and colors appear more solid than 
		/// they would if the image was rendered with alpha transparency values set on.</p>
		/// <p class="body"><b>Alpha.Transparent</b> - (0) The colors in background image are not visible. Only the 
		/// alpha blending values of the image are applied.</p>
		/// <p class="body">Alpha.Alpha75, Alpha.Alpha50, and Alpha.Alpha25 specify various alpha levels that can be
		/// applied to the background image that is set in the ImageBackground property. Alpha75 renders quite 
		/// transparently, Alpha50 is about half way, and Alpha25 is quite translucent.</p></remarks>
		/// <seealso cref="ImageBackground"/>
		/// <seealso cref="Alpha"/>		
		[ LocalizedDescription("LD_AppearanceData_P_ImageBackgroundAlpha") ]
		[ LocalizedCategory("LC_Appearance") ]
		[ RefreshProperties( RefreshProperties.All ) ]
		[ EditorAttribute(typeof(Design.EnumUITypeEditor<Alpha>), typeof(UITypeEditor)) ]
		public Alpha ImageBackgroundAlpha
		{
			get 
			{
				return this.imageBackgroundAlpha; 
			}
			set
			{
				if ( this.imageBackgroundAlpha != value )
				{
					if ( !Enum.IsDefined( typeof( Alpha ), value ) )
						throw new System.ArgumentException( );
                    this.imageBackgroundAlpha = value;
                    if (this.appearanceOwner != null)
                        this.appearanceOwner.NotifyPropChange(AppearancePropIds.ImageBackgroundAlpha);
				}
			}
		}
		#endregion //ImageBackgroundAlpha

        #region Image
        /// <summary>
        /// The image or index in the image list to render on the element determined by other image properties.  The image will be streached a fit the image area unless the ImageHAlign/ImageVAlign properties are set to something other than HAlign.Left, and/or VAlign.Top.  In that case the image will use it's original size a be alinged in as specified in the alignment properties
        /// </summary>
        /// <remarks>
        /// <p class="body">The Image property can be used to set an image that will be drawn in the user interface.
        /// The value for the property can be an Image object or a number representing an image in an ImageList.</p></remarks>
        /// <seealso cref="HAlign"/>
        /// <seealso cref="VAlign"/>
        [ LocalizedDescription("LD_AppearanceData_P_Image") ]
        [ LocalizedCategory("LC_Appearance") ]
        [ RefreshProperties( RefreshProperties.All ) ]
        public object Image
        {
            get 
            {
                return this.image; 
            }
            set
            {
                // Image is compared with object reference equality, so a boxed int index always
                // counts as a change, even when it holds the same number.
                if ( value != this.image )
                {
                    this.image = value;
                    if (this.appearanceOwner != null)
                        this.appearanceOwner.NotifyPropChange(AppearancePropIds.Image);
                }
            }
        }
        #endregion //Image

        #endregion // Public Properties

        #region ImageAlpha, ThemedElementAlpha

        /// <summary>
        /// Alpha to apply to the image.
        /// </summary>
        public Alpha ImageAlpha
        {
            get
            {
                return this.imageAlpha;
            }

            set
            {
                if (value != this.imageAlpha)
                {
                    if (!Enum.IsDefined(typeof(Alpha), value))
                        throw new System.ArgumentException();
                    this.imageAlpha = value;
                    if (this.appearanceOwner != null)
                        this.appearanceOwner.NotifyPropChange(AppearancePropIds.ImageAlpha);
                }
            }
        }

        /// <summary>
        /// Alpha to apply to themed elements.
        /// </summary>
        public Alpha ThemedElementAlpha
        {
            get
            {
                return this.themedElementAlpha;
            }

            set
            {
                if (value != this.themedElementAlpha)
                {
                    if (!Enum.IsDefined(typeof(Alpha), value))
                        throw new System.ArgumentException();
                    this.themedElementAlpha = value;
                    if (this.appearanceOwner != null)
                        this.appearanceOwner.NotifyPropChange(AppearancePropIds.ThemedElementAlpha);
                }
            }
        }

        #endregion // ImageAlpha, ThemedElementAlpha

        #endregion // Properties

        #region Methods

        #region Public Methods

		#region ImageBackgroundOrigin

        /// <summary>
		/// Determines the location used to draw the image.
		/// </summary>
		/// <remarks>
		/// <p class="body">The ImageBackgroundOrigin property determines how an image is drawn inside of an element 
		/// in the user interface. By default, ImageBackgroundOrigin property is set to <b>ImageBackgroundOrigin.Relative</b>, 
		/// but even with this setting the ImageBackgroundStyle property still determines how image is rendered and
		/// useful when you need to define image measurements relative to the clipping area.</p>
		/// <p class="body">By setting the ImageBackgroundOrigin property to ImageBackgroundOrigin.Window, you can create
		/// a intersecting image effect when two or more elements are drawn next to each other.</p>
		/// </remarks>
		/// <seealso cref="ImageBackground"/>
		/// <seealso cref="ImageBackgroundStyle"/>
		/// <seealso cref="ImageBackgroundAlpha"/>
		/// <seealso cref="Image"/>
		[Browsable(false)]
		[LocalizedDescription("LD_AppearanceData_P_ImageBackgroundOrigin")]		
		[LocalizedCategory("LC_Appearance")]
		[EditorAttribute(typeof(Design.EnumUITypeEditor<ImageBackgroundOrigin>), typeof(UITypeEditor))]
		public ImageBackgroundOrigin ImageBackgroundOrigin
		{
			get 
			{
                return this.imageBackgroundOrigin; 
			}
			set
			{
                if (value != this.imageBackgroundOrigin)
				{
					if ( !Enum.IsDefined( typeof( ImageBackgroundOrigin ), value ) )
						throw new System.ArgumentException( );
                    this.imageBackgroundOrigin = value;
                    if (this.appearanceOwner != null)
                        this.appearanceOwner.NotifyPropChange(AppearancePropIds.ImageBackgroundOrigin);
				}
			}
		}
		#endregion //ImageBackgroundOrigin

        #region GetBackColor

        /// <summary>
        /// Gets the back color.
        /// </summary>
        /// <param name="enabled">If false, backcolor used when the control is disabled is returned, if available.</param>
        /// <returns>Back color.</returns>
        public Color GetBackColor( bool enabled )
        {
            // When disabled, the normal BackColor is returned if BackColorDisabled is unset.
            if ( enabled )
                return this.BackColor;
            else if ( this.HasPropertyBeenSet( AppearancePropFlags.BackColorDisabled ) )
                return this.BackColorDisabled;
            else
                return this.BackColor;
        }

        #endregion // GetBackColor

        #region GetBackColor2

        /// <summary>
        /// Gets the BackColor2.
        /// </summary>
        /// <param name="enabled">If false, backcolor-2 used when the control is disabled is returned, if available.</param>
        /// <returns>Back color 2.</returns>
        /// <remarks>
        /// <p class="body">First, the BackColorDisabled2 is checked and if its set it is returned. If it is not
        /// BackColor2 is checked and it it is set it is returned. If neither is set, GetBackColor() is called and
        /// that is returned. This effectively and sequentially uses the overridable settings first and then 
        /// default settings if the overridable settings have not been specified.</p>
        /// </remarks>        
        /// <seealso cref="BackColor2"/>
        /// <seealso cref="BackColorDisabled2"/>
        /// <seealso cref="GetBackColor"/>
        public Color GetBackColor2( bool enabled )
        {
            // BackColor2 wins over the disabled fallback when BackColorDisabled2 is unset, even
            // when the element is disabled. Only when both are unset does it fall back to
            // GetBackColor.
            if ( !enabled && this.HasPropertyBeenSet( AppearancePropFlags.BackColorDisabled2 ) )
                return this.BackColorDisabled2;
            else if ( this.HasPropertyBeenSet( AppearancePropFlags.BackColor2 ) )
                return this.BackColor2;
            else
                return GetBackColor( enabled );
        }

        #endregion // GetBackColor2

        #region GetForeColor
        /// <summary>
        /// Gets the fore color.
        /// </summary>
        /// <param name="enabled">If false, uses ForeColorDisabled if available, otherwise uses gray color.</param>
        /// <returns>Fore color.</returns>
        public Color GetForeColor( bool enabled )
        {
            if ( enabled )
                return this.ForeColor;
            else
            {
                if ( this.HasPropertyBeenSet( AppearancePropFlags.ForeColorDisabled ) )
                    return this.ForeColorDisabled;
                else
                    return SystemColors.GrayText;
            }
        }

        #endregion // GetForeColor

        #region GetImage

        /// <summary>
        /// Returns an Image object. It may resolve from a number to an image entry within the appearance's ImageList if one is provided.
        /// </summary>
        /// <param name="imageList">ImageList from which the image defined in the Image property is retrieved from.</param>
        /// <returns></returns>
        /// <remarks>
        /// <p class="body">The GetImage method returns an image that is resolved by this appearance. The resolution is
        /// dependent on the specific implementation in other controls.</p>
        /// <p class="body">The method is called with an ImageList object (if images are going to be resolved from that list). 
        /// If the Image property is set to a System.Drawing.Image or is not set (Nothing), the property value is returned.
        /// If the Image property is an index into an ImageList, the GetImage method will return the image in the
        /// ImageList at the corresponding index value.</p></remarks>
        /// <seealso cref="Image"/>
        public System.Drawing.Image GetImage(System.Windows.Forms.ImageList imageList)
        {
            if ( null == this.image)
                return null;

            // try to cast it to an Image
            //
            Image image = this.image as Image;

            // if successful, return it
            //
            if (image != null)
                return image;


            // try to convert the it into an index
            // of the imagelist if its not a valid Image
            //
            if (imageList != null)
            {
                int i = -1;

                object obj = this.image;
                // An IConvertible value such as an int or a numeric string is converted with
                // Convert.ToInt32. A non-numeric string throws a FormatException here.
                if (this.image is System.IConvertible)
                    i = System.Convert.ToInt32(obj);
                else
                {
                    TypeConverter converter = TypeDescriptor.GetConverter(this.image.GetType());
                    if (converter.CanConvertTo(typeof(Int32)))
                        i = (Int32)converter.ConvertTo(this.image, typeof(Int32));
                }

                // Indexes that are negative or past the end of the list give null instead of
                // throwing.
                if ( (i > -1) && (i < imageList.Images.Count ))
                    image = imageList.Images[i];
            }

            // When imageList is null, or when the value cannot be turned into an index, null is
            // returned because the earlier cast failed.
            return image;
        }

        #endregion // GetImage

        #endregion // Public Methods

		#region Private/Internal Methods

		/// <summary>
		/// The cache is dirtied only when a non-null FontData is installed. Setting it to null
		/// leaves the cache as it was.
		/// </summary>
		internal void SetFontDataDirect( FontData val )
		{
			this.fontData = val;

            if (this.fontData != null && this.appearanceOwner != null)
                this.appearanceOwner.DirtyAppearanceCache();
		}

		#region HasPropertyBeenSet

		/// <summary>
		/// Returns a boolean indicating whether the specified property has been set to a non-default value
		/// </summary>
		/// <param name="requestedProp"></param>
		/// <returns></returns>
		public bool HasPropertyBeenSet( AppearancePropFlags requestedProp )
		{
			bool retVal = false;

			// A prop counts as set only when it differs from its default. This means a value
			// written back to its default, such as Color.Empty, Alpha.Default or an AlphaLevel of
			// 0, reads as unset, and a merge will then take it from the source. A flag with no
			// case here, or a combined flag, returns false.
			switch ( requestedProp )
			{
				case AppearancePropFlags.AlphaLevel:
					retVal = 0 != this.alphaLevel;
					break;
				case AppearancePropFlags.BackColor:
					retVal = Color.Empty != this.backColor;
					break;
				case AppearancePropFlags.BackColorDisabled:
					retVal = Color.Empty != this.backColorDisabled;
					break;
				case AppearancePropFlags.BackColor2:
					retVal = Color.Empty != this.backColor2;
					break;
				case AppearancePropFlags.BackColorDisabled2:
					retVal = Color.Empty != this.backColorDisabled2;
					break;
				case AppearancePropFlags.BackColorAlpha:
					retVal = this.backColorAlpha != Alpha.Default;
					break;
                case AppearancePropFlags.BackHatchStyle:
	                retVal = this.backHatchStyle != BackHatchStyle.Default;
	                break;
                case AppearancePropFlags.BackGradientStyle:
					retVal = this.backGradientStyle != GradientStyle.Default;
					break;
				case AppearancePropFlags.BorderColor:
					retVal = Color.Empty != this.borderColor;
					break;
				case AppearancePropFlags.BorderColor3DBase:
					retVal = Color.Empty != this.borderColor3DBase;
					break;
				case AppearancePropFlags.BorderAlpha:
					retVal = this.borderAlpha != Alpha.Default;
					break;
				case AppearancePropFlags.Cursor:
					retVal = null != this.cursor;
					break;
				case AppearancePropFlags.FontData:
					// HasFontData already checks fontData.HasFontData, so this second check
					// repeats the same test.
					retVal = this.HasFontData && this.fontData.HasFontData;
					break;
				case AppearancePropFlags.FontBold:
					retVal = this.HasFontData && DefaultableBoolean.Default != this.fontData.Bold;
					break;
				case AppearancePropFlags.FontUnderline:
					retVal = this.HasFontData && DefaultableBoolean.Default != this.fontData.Underline;
					break;
				case AppearancePropFlags.FontStrikeout:
					retVal = this.HasFontData && DefaultableBoolean.Default != this.fontData.Strikeout;
					break;
				case AppearancePropFlags.FontItalic:
					retVal = this.HasFontData && DefaultableBoolean.Default != this.fontData.Italic;
					break;
				case AppearancePropFlags.FontName:
					// An empty font name is treated the same as no name at all.
					retVal = this.HasFontData && null != this.fontData.Name && 0 != this.fontData.Name.Length;
					break;
				case AppearancePropFlags.FontSize:
					// A size of zero means the size was never set.
					retVal = this.HasFontData && 0 != this.fontData.SizeInPoints;
					break;
				case AppearancePropFlags.ForeColor:
					retVal = Color.Empty != this.foreColor;
					break;
				case AppearancePropFlags.ForeColorDisabled:
					retVal = Color.Empty != this.foreColorDisabled;
					break;
				case AppearancePropFlags.ForegroundAlpha:
					retVal = this.foregroundAlpha != Alpha.Default;
					break;
				case AppearancePropFlags.Image:
					retVal = null != this.image;
					break;
				case AppearancePropFlags.ImageAlpha:
					retVal = Alpha.Default != this.imageAlpha;
					break;
				case AppearancePropFlags.ImageBackgroundAlpha:
					retVal = Alpha.Default != this.imageBackgroundAlpha;
					break;
				case AppearancePropFlags.ImageBackground:
					retVal = null != this.imageBackground;
					break;
				case AppearancePropFlags.ImageBackgroundOrigin:
					// ImageBackgroundOrigin defaults to Relative, not to a Default member, so
					// Relative is what counts as unset here.
					retVal = ImageBackgroundOrigin.Relative != this.ImageBackgroundOrigin;
					break;
				case AppearancePropFlags.ImageBackgroundStyle:
					retVal = ImageBackgroundStyle.Default != this.ImageBackgroundStyle;
					break;
				case AppearancePropFlags.ImageHAlign:
					retVal = HAlign.Default != this.imageHAlign;
					break;
				case AppearancePropFlags.ImageVAlign:
					retVal = VAlign.Default != this.imageVAlign;
					break;
				case AppearancePropFlags.TextHAlign:
					retVal = HAlign.Default != this.textHAlign;
					break;
				case AppearancePropFlags.TextVAlign:
					retVal = VAlign.Default != this.textVAlign;
					break;
                case AppearancePropFlags.TextTrimming:
					retVal = TextTrimming.Default != this.textTrimming;
					break;
                case AppearancePropFlags.ThemedElementAlpha:
					retVal = Alpha.Default != this.themedElementAlpha;
					break;
			}	

			return retVal;		
		}

		#endregion // HasPropertyBeenSet

        /// <summary>
        /// This stores the owner without the cache dirtying that the Owner setter performs.
        /// </summary>
        internal void SetAppearance( Appearance val )
        {
            this.appearanceOwner = val;
        }

		#endregion // Private/Internal Methods

        #endregion // Methods
    }
}
