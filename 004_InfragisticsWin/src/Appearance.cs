#region Using directives

using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Design;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Resources;
using System.Windows.Forms;
using System.Globalization;
using System.Runtime.Serialization;

using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using Infragistics.Win.Design;

#endregion // Using directives

namespace Infragistics.Win
{
    #region AppearanceClass

    /// <summary>
    /// Appearance
    /// </summary>
    [ SerializableAttribute() ]
    [ TypeConverterAttribute( typeof(Appearance.AppearanceTypeConverter) ) ]
    public class Appearance : AppearanceBase, ISerializable
	{	
		#region Private Members

        /// <summary>
        /// Contains all the Appearance properties.
        /// </summary>
		protected AppearanceData dataValue;

		#endregion Private Members
        
        #region Data

        /// <summary>
		/// Returns the AppearanceData structure
		/// </summary>
        /// <remarks>
		/// <p class="body">This property is provided for internal use by the UltraGrid.  It is 
		/// provided as an optimization to increase performance</p>
        /// </remarks>
        [EditorBrowsableAttribute( EditorBrowsableState.Never )]
        [Browsable( false )]        
        public override AppearanceData Data
        {
            // AppearanceData is a structure, so callers get a copy. Changing that copy does not
            // change this instance.
            get { return this.dataValue; }
        }

        #endregion Data  
    
		#region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Infragistics.Win.Appearance"/> class.
        /// </summary>
        public Appearance() : base()
		{
			// set our Owner reference
			this.dataValue.Owner = this;
		}

        /// <summary>
        /// Initializes a new instance of the <see cref="Infragistics.Win.Appearance"/> class.
        /// </summary>
        /// <param name="sourceData">A reference to an <see cref="Infragistics.Win.AppearanceData"/> structure</param>
        public Appearance( ref AppearanceData sourceData )
        {
			// The structure is copied from the source. Owner is then set to this instance, so the
			// copy no longer names the source's owner.
			this.dataValue = sourceData;
            this.dataValue.Owner = this;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Infragistics.Win.Appearance"/> class.
        /// </summary>
        /// <param name="key">The key used to identify this element in the collection.</param>
        public Appearance(string key) : base( key )
        {
			// set our Owner reference
			this.dataValue.Owner = this;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Infragistics.Win.Appearance"/> class.
        /// </summary>
        /// <param name="key">Key for this Appearance</param>
        /// <param name="id">Appearance ID</param>
        public Appearance(string key, int id)  : base( key, id )
        {
			// set our Owner reference
			this.dataValue.Owner = this;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Infragistics.Win.Appearance"/> class.
        /// </summary>
        /// <param name="id">Appearance ID </param>
        public Appearance(int id)  : base( id )
        {
			// set our Owner reference
			this.dataValue.Owner = this;
        }

        #endregion Constructors

        #region ShouldSerialize

		/// <summary>
        /// Determines if any appearance data in this instance is non
        /// default and should be serialized.
		/// </summary>
		/// <returns>True if any data should be serialized</returns>
        [EditorBrowsableAttribute( EditorBrowsableState.Never )]
        public override bool ShouldSerialize()
        {
			// Key, Tag and Id are not checked, so an appearance that has only a key still returns
			// false. The whole expression is true as soon as one property differs from its
			// default.
			return	this.ShouldSerializeBackColor()				||
					this.ShouldSerializeBackColor2()			||
					this.ShouldSerializeBackColorDisabled()		||
					this.ShouldSerializeBackColorDisabled2()	||
					this.ShouldSerializeBackColorAlpha()		||
					this.ShouldSerializeBackHatchStyle()		||
					this.ShouldSerializeBackGradientStyle()		||
					this.ShouldSerializeBorderColor()			||
					this.ShouldSerializeBorderColor3DBase()		||
					this.ShouldSerializeBorderAlpha()			||
					this.ShouldSerializeForeColor()				||
					this.ShouldSerializeForeColorDisabled()		||
					this.ShouldSerializeForegroundAlpha()		||
					this.ShouldSerializeCursor()				||
					this.ShouldSerializeFontData()				||
					this.ShouldSerializeImage()					||
					this.ShouldSerializeImageAlpha()			||
					this.ShouldSerializeImageBackground()		||
					this.ShouldSerializeImageBackgroundAlpha()	||
					this.ShouldSerializeImageHAlign()			||
					this.ShouldSerializeImageVAlign()			||
					this.ShouldSerializeTextTrimming()			||
					this.ShouldSerializeTextHAlign()			||
					this.ShouldSerializeTextVAlign()			||
 					this.ShouldSerializeImageBackgroundOrigin() ||
                    this.ShouldSerializeImageBackgroundStyle()  ||
                    this.ShouldSerializeAlphaLevel()            || 
                    this.ShouldSerializeThemedElementAlpha();               
		}

        /// <summary>
		/// This method is called whenever a property change notification is received from a <see cref="AppearanceBase.FontData"/> object.
		/// </summary>
		/// <param name="propChange">The <b>PropChangeInfo</b> object which contains internal information about the change as it progresses through the object 
		/// model.  New <b>PropChangeInfo</b> objects can be added to the source <b>PropChangeInfo</b> to add more information to be consumed by the listener.</param>        
        protected override void OnSubObjectPropChanged( PropChangeInfo propChange )
        {
			// HasFontDataBeenCreated is checked first, so a FontData that was never created is not
			// compared with the change source. Only changes that come from this appearance's own
			// FontData are passed on, under the FontData id.
			if ( this.Data.HasFontDataBeenCreated  &&  
				 propChange.Source == this.Data.FontData ) 
			{
				this.NotifyPropChange( AppearancePropIds.FontData, propChange );      
			}
        }
		#endregion ShouldSerialize

        #region Clone

		/// <summary>
        /// Returns a copy of the object
		/// </summary>
		/// <remarks>
        /// <p class="body">When a property such as the <see cref="SectionBase.Appearance"/> of an element is returned, a copy is returned rather than a direct 
		/// reference to the appearance object. That way changes can be made to that appearance object without having to 
		/// call the Refresh method on the control.</p>
		/// <p class="note"><B>Note:</b> If the Appearance is isnided of an Appearance collection then it's HolderCollection will not be copied to 
		/// this new instance so that the clone is not part of the collection. This will allow the clone to be added to an Appearances collection 
		/// and have it's id reset to non zero without throwing an error.</p>
		/// </remarks>
        public override object Clone()
		{
            // The clone starts from a fresh default instance, so it has no PrimaryCollection; only
            // Key, Tag and the id are carried over below, and the data, font data and Owner are
            // replaced in the steps that follow.
            Appearance appNew = new Appearance();

            // clone the data structure
            appNew.dataValue = this.dataValue;

            // check for an existing font
            if ( this.dataValue.HasFontData )
                appNew.CloneFontData( appNew, this.FontData.Clone() );
            else
                appNew.CloneFontData( appNew, null );

			// Don't associate the new instance to the
            // same collection since that shouldn't
            // happen since there is an id associated
            // with the new instance.
			//
			appNew.Key = this.Key;
			appNew.tagValue = this.Tag;
			// The id is kept while the collection is not. The Collection setter only assigns a new
			// id when the id is zero, so the clone keeps this id if it is later added to an
			// Appearances collection.
			appNew.internalIDValue = this.internalIDValue;
            
            return appNew;
		}

        /// <summary>
        /// This runs on the clone, so dataValue here is the clone's copy. SetAppearance is called
        /// before SetFontDataDirect, so the cloned font is applied to data that already belongs to
        /// the clone.
        /// </summary>
        private void CloneFontData(Appearance clone, FontData source)
        {
            this.dataValue.SetAppearance( clone );
            this.dataValue.SetFontDataDirect( source );
        } //CloneFontData

		#endregion Clone

        #region Serialization

		/// <summary>
		/// This constructor is used when the object is deserialized. Each entry is matched by the
		/// name GetObjectData wrote, so those names must stay the same in both places. Names that
		/// do not match a case are ignored. Properties that have no entry keep their default
		/// values.
		/// </summary>
		private Appearance( SerializationInfo info, StreamingContext context )
		{
			// set our Owner reference
			this.dataValue.Owner = this;

            foreach (SerializationEntry siEntry in info)
            {
                switch (siEntry.Name)
                {
                case "Key":
			        // The current value is passed as the fallback for DeserializeProperty. Every
			        // case below follows the same pattern.
			        this.Key = (string)Utils.DeserializeProperty( siEntry, typeof( string ), Key );
                    break;
                case "AlphaLevel":                    
                    this.AlphaLevel = (short) Utils.DeserializeProperty( siEntry, typeof( short ), AlphaLevel );
                    break;
                case "BackColor":
                    this.BackColor = (System.Drawing.Color) Utils.DeserializeProperty( siEntry, typeof( System.Drawing.Color ), BackColor );
			        break;
                case "BackColor2":
				    this.BackColor2 = (System.Drawing.Color) Utils.DeserializeProperty( siEntry, typeof( System.Drawing.Color ), BackColor2 );
			        break;
                case "BackColorDisabled":
					this.BackColorDisabled = (System.Drawing.Color) Utils.DeserializeProperty( siEntry, typeof( System.Drawing.Color ), BackColorDisabled );
			        break;
                case "BackColorDisabled2":
					this.BackColorDisabled2 = (System.Drawing.Color) Utils.DeserializeProperty( siEntry, typeof( System.Drawing.Color ), BackColorDisabled2 );
			        break;
                case "BackColorAlpha":
					this.BackColorAlpha = (Alpha) Utils.DeserializeProperty( siEntry, typeof( Alpha ), BackColorAlpha );
			        break;
                case "BackHatchStyle":
                    this.BackHatchStyle = (BackHatchStyle) Utils.DeserializeProperty(siEntry, typeof(BackHatchStyle), this.BackHatchStyle);
			        break;
                case "BackGradientStyle":
					this.BackGradientStyle = (GradientStyle) Utils.DeserializeProperty( siEntry, typeof( GradientStyle ), BackGradientStyle );
			        break;
                case "BorderAlpha":
					this.BorderAlpha = (Alpha) Utils.DeserializeProperty( siEntry, typeof( Alpha ), BorderAlpha );
			        break;
                case "BorderColor":
					this.BorderColor = (System.Drawing.Color)Utils.DeserializeProperty( siEntry, typeof( System.Drawing.Color ), BorderColor );
			        break;
                case "BorderColor3DBase":
					this.BorderColor3DBase = (System.Drawing.Color)Utils.DeserializeProperty( siEntry, typeof( System.Drawing.Color ), BorderColor3DBase );
			        break;
                case "Cursor":
					this.Cursor = (System.Windows.Forms.Cursor)Utils.DeserializeProperty( siEntry, typeof( System.Windows.Forms.Cursor ), Cursor );
			        break;
                case "FontData":
					// FontData has no setter, so it is restored through the data structure.
					this.dataValue.SetFontData( (FontData)Infragistics.Shared.Serialization.Utils.DeserializeProperty( siEntry, typeof( FontData ), this.FontData ) );
			        break;
                case "ForeColor":
					this.ForeColor = (System.Drawing.Color) Utils.DeserializeProperty( siEntry, typeof( System.Drawing.Color ), ForeColor );
			        break;
                case "ForeColorDisabled":
					this.ForeColorDisabled = (System.Drawing.Color) Utils.DeserializeProperty( siEntry, typeof( System.Drawing.Color ), ForeColorDisabled );
			        break;
                case "ForegroundAlpha":
					this.ForegroundAlpha = (Alpha) Utils.DeserializeProperty( siEntry, typeof( Alpha ), ForegroundAlpha );
			        break;
                case "Id":
					// The id is restored directly into the field and does not go through the
					// Collection setter, so no new id is assigned here.
					this.internalIDValue = (int)Utils.DeserializeProperty( siEntry, typeof( int ), internalIDValue );
			        break;
                case "Image":
					// Image can hold an Image or an image-list index, so it is read as an untyped
					// object. GetObjectData writes it with SerializeObjectProperty to match.
					this.Image = Utils.DeserializeObjectProperty( siEntry );
			        break;
                case "ImageAlpha":
					this.ImageAlpha = (Alpha) Utils.DeserializeProperty( siEntry, typeof( Alpha ), ImageAlpha );
			        break;
                case "ImageBackground":
					this.ImageBackground = (System.Drawing.Image) Utils.DeserializeProperty( siEntry, typeof( System.Drawing.Image ), ImageBackground );
			        break;
                case "ImageBackgroundAlpha":
					this.ImageBackgroundAlpha = (Alpha) Utils.DeserializeProperty( siEntry, typeof( Alpha ), ImageBackgroundAlpha );
			        break;
                case "ImageBackgroundOrigin":
					this.ImageBackgroundOrigin = (ImageBackgroundOrigin)Utils.DeserializeProperty( siEntry, typeof( ImageBackgroundOrigin ), this.ImageBackgroundOrigin );
			        break;
                case "ImageBackgroundStyle":
					this.ImageBackgroundStyle = (ImageBackgroundStyle)Utils.DeserializeProperty( siEntry, typeof( ImageBackgroundStyle ), this.ImageBackgroundStyle );
			        break;
                case "ImageHAlign":
					this.ImageHAlign = (HAlign) Utils.DeserializeProperty( siEntry, typeof( HAlign ), ImageHAlign );
			        break;
                case "ImageVAlign":
					this.ImageVAlign = (VAlign) Utils.DeserializeProperty( siEntry, typeof( VAlign ), ImageVAlign );
			        break;
                case "TextTrimming":
					this.TextTrimming = (TextTrimming)Utils.DeserializeProperty( siEntry, typeof( TextTrimming ), this.TextTrimming );
					break;
                case "TextHAlign":
					this.TextHAlign = (HAlign)Utils.DeserializeProperty( siEntry, typeof( HAlign ), TextHAlign );
					break;
                case "TextVAlign":
					this.TextVAlign = (VAlign) Utils.DeserializeProperty( siEntry, typeof( VAlign ), TextVAlign );
					break;
                case "Tag":
					this.DeserializeTag(siEntry);
					break;
                case "ThemedElementAlpha":
                    this.ThemedElementAlpha = (Alpha)Utils.DeserializeProperty(siEntry, typeof(Alpha), ThemedElementAlpha);
                    break;                    
                    
                }
            }
		}
		
		/// <summary>
		/// Each property is written only when its ShouldSerialize method says it differs from the
		/// default. The entry names must match the cases in the deserialization constructor.
		/// </summary>
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// The assembly name is fixed, so deserialization resolves this type by that name
			// rather than by the assembly that did the writing.
			info.AssemblyName = "Infragistics.Win";
			if (this.ShouldSerializeKey())
				Utils.SerializeProperty( info, "Key", this.Key );
            if (this.ShouldSerializeAlphaLevel())
                Utils.SerializeProperty( info, "AlphaLevel", this.AlphaLevel );
			if (this.ShouldSerializeBackColor())
				Utils.SerializeProperty( info, "BackColor", this.BackColor );
			if (this.ShouldSerializeBackColor2())
				Utils.SerializeProperty( info, "BackColor2", this.BackColor2 );
			if (this.ShouldSerializeBackColorDisabled())
				Utils.SerializeProperty( info, "BackColorDisabled", this.BackColorDisabled );
			if (this.ShouldSerializeBackColorDisabled2())
				Utils.SerializeProperty( info, "BackColorDisabled2", this.BackColorDisabled2 );
			if (this.ShouldSerializeBackColorAlpha())
				Utils.SerializeProperty( info, "BackColorAlpha", this.BackColorAlpha );
			if (this.ShouldSerializeBackHatchStyle())
				Utils.SerializeProperty(info, "BackHatchStyle", this.BackHatchStyle);
			if (this.ShouldSerializeBackGradientStyle())
				Utils.SerializeProperty( info, "BackGradientStyle", this.BackGradientStyle );
			if (this.ShouldSerializeBorderAlpha())
				Utils.SerializeProperty( info, "BorderAlpha", this.BorderAlpha );
			if (this.ShouldSerializeBorderColor())
				Utils.SerializeProperty( info, "BorderColor", this.BorderColor );
			if (this.ShouldSerializeBorderColor3DBase())
				Utils.SerializeProperty( info, "BorderColor3DBase", this.BorderColor3DBase );
			if (this.ShouldSerializeCursor())
				Utils.SerializeProperty( info, "Cursor", this.Cursor );
			if (this.ShouldSerializeFontData())
				Utils.SerializeProperty( info, "FontData", this.FontData );
			if (this.ShouldSerializeForeColor())
				Utils.SerializeProperty( info, "ForeColor", this.ForeColor );
			if (this.ShouldSerializeForeColorDisabled())
				Utils.SerializeProperty( info, "ForeColorDisabled", this.ForeColorDisabled );
			if (this.ShouldSerializeForegroundAlpha())
				Utils.SerializeProperty( info, "ForegroundAlpha", this.ForegroundAlpha );
			if (this.ShouldSerializeImage())
				Utils.SerializeObjectProperty( info, "Image", this.Image );
			if (this.ShouldSerializeImageAlpha())
				Utils.SerializeProperty( info, "ImageAlpha", this.ImageAlpha );
			if (this.ShouldSerializeImageBackground())
				Utils.SerializeProperty( info, "ImageBackground", this.ImageBackground );
			if (this.ShouldSerializeImageBackgroundAlpha())
				Utils.SerializeProperty( info, "ImageBackgroundAlpha", this.ImageBackgroundAlpha );
			if (this.ShouldSerializeImageBackgroundOrigin())
				Utils.SerializeProperty( info, "ImageBackgroundOrigin", this.ImageBackgroundOrigin );
			if (this.ShouldSerializeImageBackgroundStyle())
				Utils.SerializeProperty( info, "ImageBackgroundStyle", this.ImageBackgroundStyle );
			if (this.ShouldSerializeImageHAlign())
				Utils.SerializeProperty( info, "ImageHAlign", this.ImageHAlign );
			if (this.ShouldSerializeImageVAlign())
				Utils.SerializeProperty( info, "ImageVAlign", this.ImageVAlign );
			if (this.ShouldSerializeTextTrimming())
				Utils.SerializeProperty( info, "TextTrimming", this.TextTrimming );
			if (this.ShouldSerializeTextHAlign())
				Utils.SerializeProperty( info, "TextHAlign", this.TextHAlign );
			if (this.ShouldSerializeTextVAlign())
				Utils.SerializeProperty( info, "TextVAlign", this.TextVAlign );
			// Tag is always passed to SerializeTag, whatever its value. Its own handling decides
			// what gets written.
			this.SerializeTag(info);
			if (this.ShouldSerializeThemedElementAlpha())
				Utils.SerializeProperty( info, "ThemedElementAlpha", this.ThemedElementAlpha );
 			// Id is always written, even when it is zero, so the restored instance has exactly the
 			// id it had when saved.
 			Utils.SerializeProperty( info, "Id", this.internalIDValue );
		}
		#endregion Serialization

        #region Misc Public Methods...
        
        #region IndexInCollection

        /// <summary>
        /// The primary collection is checked first, then the holder's collection. The result is -1
        /// when the instance is in neither.
        /// </summary>
        internal int IndexInCollection
		{
			get			
			{
				if (this.Collection != null)
					return this.Collection.IndexOf( this );

				if (this.Holder != null && this.Holder.Collection != null)
					return this.Holder.Collection.IndexOf( this );

				return -1;
			}
		}

		#endregion IndexInCollection

		#region ToString
		/// <summary>
        /// Returns a String representation, the key or Index of this instance. 
        /// </summary>
        /// <returns>A String representation of this instance, the key or Index of this instance.</returns>
		public override string ToString()
		{
			// The order is the key if it is non-empty, then the index in a collection, then an
			// empty string. For example, an unkeyed appearance at index 3 gives "3".
			string key = this.Key;

			if ( key != null && key.Length > 0 )
				return key;
			
			int index = this.IndexInCollection;

			if ( index >= 0 )
				return index.ToString();

			return string.Empty;
		}

		#endregion ToString

		#endregion Misc Public Methods..

		#region Collection

        internal AppearancesCollection Collection
        {
            get
            {
                return this.PrimaryCollection as AppearancesCollection;
            }
            set
            {
                this.PrimaryCollection = value;

                // An id is assigned only the first time the instance joins a collection. An
                // existing non-zero id, such as one kept by Clone or restored from serialized
                // data, is never replaced. Setting null clears the collection and leaves the id as
                // it was.
                if ( value != null && this.internalIDValue == 0 )
					this.internalIDValue = value.GetNextID();
            }
        }
			
		#endregion Collection

		#region DirtyAppearanceCache

		private FontData listenedFontData = null;

		/// <summary>
		/// Called when the font data held by the appearance was created or replaced: the
		/// appearance listens to that font data, so a change of a font property is passed on as a
		/// FontData change of the appearance.
		/// </summary>
		internal void DirtyAppearanceCache()
		{
			FontData fontData = this.dataValue.HasFontDataBeenCreated ? this.dataValue.FontData : null;

			if ( fontData == this.listenedFontData )
				return;

			if ( null != this.listenedFontData )
				this.listenedFontData.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

			this.listenedFontData = fontData;

			if ( null != fontData )
				fontData.SubObjectPropChanged += this.SubObjectPropChangeHandler;
		}

		#endregion DirtyAppearanceCache
    
        #region Reset

		/// <summary>
		/// Resets all data members to default values.
		/// </summary>
        [EditorBrowsableAttribute( EditorBrowsableState.Never )]
        public override void Reset()
		{
		    // The whole structure is replaced rather than each property being reset. Owner has to
		    // be set again because a new structure has none. A single notification for the whole
		    // appearance is sent instead of one for each property.
		    this.dataValue = new AppearanceData();
		    this.dataValue.Owner = this;

			this.NotifyPropChange( AppearancePropIds.Appearance );
		}

        #endregion Reset

        #region Public Properties       

        #region BackColor

		/// <summary>
		/// Returns or sets the BackColor to use
		/// </summary>
        [LocalizedDescription("LD_Appearance_P_BackColor")]
		public override Color BackColor
		{
			get { return this.dataValue.BackColor; }

			set { this.dataValue.BackColor = value; }
		}

        #endregion BackColor

        #region BackColor2

		/// <summary>
		/// Returns or sets a second gradient BackColor to use.
		/// </summary>
        /// <remarks>
        /// <p class="body">The BackColor2 property indicates a second gradient color to draw.  If this property is set, the BackGradientStyle
        /// property has not been set to the <see cref="GradientStyle.None"/> setting then all of the element's background will be filled with 
        /// a gradient between the <see cref="AppearanceBase.BackColor"/> and this color.
        /// </p>
        /// </remarks>
        [LocalizedDescription("LD_Appearance_P_BackColor2")]
		public override Color BackColor2
		{
            get { return this.dataValue.BackColor2; }

            set { this.dataValue.BackColor2 = value; }
		}

        #endregion BackColor2

		#region BackColorDisabled

		/// <summary>
		/// Returns or sets the BackColor to use when the element is in a disabled state.
		/// </summary>
        [LocalizedDescription("LD_Appearance_P_BackColorDisabled")]
		public override Color BackColorDisabled
		{
            get { return this.dataValue.BackColorDisabled; }

            set { this.dataValue.BackColorDisabled = value; }
		}

		#endregion BackColorDisabled

		#region BackColorDisabled2

		/// <summary>
		/// Returns or sets a second gradient BackColor to use when the element is in a disabled state.
		/// </summary>
		/// <remarks>
		/// <p class="body">The BackColor2 property indicates a second gradient color to draw.  If this property is set, the BackGradientStyle
		/// property has not been set to the <see cref="GradientStyle.None"/> setting then all of the element's disabled background will be 
        /// filled with a gradient between the <see cref="AppearanceBase.BackColorDisabled"/> and this color.
		/// </p>
		/// </remarks>
        [LocalizedDescription("LD_Appearance_P_BackColorDisabled2")]
		public override Color BackColorDisabled2
		{
			get { return this.dataValue.BackColorDisabled2; }

			set { this.dataValue.BackColorDisabled2 = value; }
		}

		#endregion BackColorDisabled2

		#region BackColorAlpha

		/// <summary>
		/// Returns or sets a value indicating the BackColorAlpha to apply to the BackColor value when the element is not in an disabled state.
		/// </summary>
        [LocalizedDescription("LD_Appearance_P_BackColorAlpha")]
		public override Alpha BackColorAlpha
		{
			get { return this.dataValue.BackColorAlpha; }

			set { this.dataValue.BackColorAlpha = value; }
		}

		#endregion BackColorAlpha

        #region BackHatchStyle

        /// <summary>
        /// Returns or sets a setting that indicates one of the crosshatch patterns to use when the <see cref="AppearanceBase.BackColor"/>
        /// and <see cref="AppearanceBase.BackColor2"/> properties are set.
        /// </summary>
        /// <remarks>
        /// <p class="body">The BackHatchStyle property can be set to a variety of predefined values that will tell the AppearanceBase object
        /// to draw the background area with a crosshatch pattern. The pattern will be rendered with forground color using the <see cref="AppearanceBase.ForeColor"/> color at 
        /// <see cref="AppearanceBase.ForegroundAlpha"/> level of opacity.  The opacity of the back color being drawn can be controlled using the <see cref="AppearanceBase.BackColorAlpha"/> property.</p>
        /// </remarks>
        [LocalizedDescription("LD_Appearance_P_BackHatchStyle")]
        public override BackHatchStyle BackHatchStyle
		{
            get { return this.dataValue.BackHatchStyle; }

            set { this.dataValue.BackHatchStyle = value; }
		}

        #endregion BackHatchStyle

        #region BackGradientStyle

		/// <summary>
		/// Returns or sets a value indicating the BackGradientStyle to use.
		/// </summary>
        [LocalizedDescription("LD_Appearance_P_BackGradientStyle")]
		public override GradientStyle BackGradientStyle
		{
			get { return this.dataValue.BackGradientStyle; }

			set { this.dataValue.BackGradientStyle = value; }
		}

        #endregion BackGradientStyle

        #region ForeColor

		/// <summary>
		/// Returns or sets the ForeColor to use for drawing text.
		/// </summary>
        [LocalizedDescription("LD_Appearance_P_ForeColor")]
		public override Color ForeColor
		{
			get { return this.dataValue.ForeColor; }

			set { this.dataValue.ForeColor = value; }
		}

        #endregion ForeColor

        #region ForeColorDisabled

		/// <summary>
		/// Returns or sets the ForeColorDisabled to use for drawing text when the element is in a disabled state.
		/// </summary>
        [LocalizedDescription("LD_Appearance_P_ForeColorDisabled")]
		public override Color ForeColorDisabled
		{
			get { return this.dataValue.ForeColorDisabled; }

			set { this.dataValue.ForeColorDisabled = value; }
		}

        #endregion ForeColorDisabled

        #region ForegroundAlpha

		/// <summary>
		/// Returns or sets a value indicating the ForegroundAlpha to apply to the ForeColor value when the element is not in an disabled state.
		/// </summary>
        [LocalizedDescription("LD_Appearance_P_ForegroundAlpha")]
		public override Alpha ForegroundAlpha
		{
			get { return this.dataValue.ForegroundAlpha; }

			set { this.dataValue.ForegroundAlpha = value; }
		}

        #endregion ForegroundAlpha

        #region BorderColor

		/// <summary>
		/// Returns or sets the BorderColor to use.
		/// </summary>
        [LocalizedDescription("LD_Appearance_P_BorderColor")]
		public override Color BorderColor
		{
			get { return this.dataValue.BorderColor; }

			set { this.dataValue.BorderColor = value; }
		}

        #endregion BorderColor

        #region BorderColor3DBase

		/// <summary>
		/// Returns or sets color that should be used as the basis for culcuating the highlight and shadow color of the border.
		/// </summary>
		/// <remarks>
		/// <p class="body">Normally, the border drawn is drawn with a  highlight and a shadow set of colors for the inner and outer border. Those shadow and highlight colors are culclated from the BorderColor.  
		/// In some cases there is a need to draw the culculated from another base color.  This property lets you set that color to some other color to be used instead of the border color when doing 
		/// the highlight and shadow culculation.</p>
		/// </remarks>
        [LocalizedDescription("LD_Appearance_P_BorderColor3DBase")]
		public override Color BorderColor3DBase
		{
			get { return this.dataValue.BorderColor3DBase; }

			set { this.dataValue.BorderColor3DBase = value; }
		}

        #endregion BorderColor3DBase

        #region BorderAlpha

		/// <summary>
		/// Returns or sets the BorderAlpha
		/// </summary>
        [LocalizedDescription("LD_Appearance_P_BorderAlpha")]
		public override Alpha BorderAlpha
		{
			get { return this.dataValue.BorderAlpha; }

			set { this.dataValue.BorderAlpha = value; }
		}

        #endregion BorderAlpha
        
        #region TextTrimming

        /// <summary>
		/// Returns or sets a value indicating how text is trimmed.
		/// </summary>
        [LocalizedDescription("LD_Appearance_P_TextTrimming")]
        public override TextTrimming TextTrimming
		{
			get { return this.dataValue.TextTrimming; }

			set { this.dataValue.TextTrimming = value; }
        }

        #endregion TextTrimming

        #region TextHAlign

		/// <summary>
		/// Returns or sets a value indicating the horizontal alignment for text.
		/// </summary>
        [LocalizedDescription("LD_Appearance_P_TextHAlign")]
		public override HAlign TextHAlign
		{
			get { return this.dataValue.TextHAlign; }

			set { this.dataValue.TextHAlign = value; }
        }

        #endregion TextHAlign

        #region TextVAlign

		/// <summary>
		/// Returns or sets a value indicating the verticalalignment for text.
		/// </summary>
        [LocalizedDescription("LD_Appearance_P_TextVAlign")]
		public override VAlign TextVAlign
		{
			get { return this.dataValue.TextVAlign; }

			set { this.dataValue.TextVAlign = value; }
        }

        #endregion TextVAlign

        #region ImageHAlign

		/// <summary>
		/// ImageHAlign
		/// </summary> 
        [LocalizedDescription("LD_Appearance_P_ImageHAlign")]
		public override HAlign ImageHAlign
		{
			get { return this.dataValue.ImageHAlign; }

			set { this.dataValue.ImageHAlign = value; }
        }

        #endregion ImageHAlign

        #region ImageVAlign

		/// <summary>
		/// ImageVAlign
		/// </summary>
        [LocalizedDescription("LD_Appearance_P_ImageVAlign")]
		public override VAlign ImageVAlign
		{
			get { return this.dataValue.ImageVAlign; }

			set { this.dataValue.ImageVAlign = value; }
		}     		
        #endregion ImageVAlign

        #region FontData

		/// <summary>
		/// Returns or sets the FontData property.
		/// </summary>
		[ LocalizedDescription("LD_Appearance_P_FontData") ]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )] 
		public override FontData FontData
		{
			// There is no setter. Deserialization restores the font through SetFontData on the
			// data structure.
			get { return this.dataValue.FontData; }
		}

		/// <summary>
		/// Specifies if the <see cref="FontData"/> property has changed from it's default value
		/// and thus, must be serialized
		/// </summary>
		/// <returns>True if the property should be serialized, false if the property has it's default value</returns>
		[EditorBrowsableAttribute( EditorBrowsableState.Never )]
		public override bool ShouldSerializeFontData()
		{
			// This depends only on whether the structure holds font data, not on what that data
			// contains.
			return this.dataValue.HasFontData;
		}

		/// <summary>
		/// Resets the property to null.
		/// </summary>
		[EditorBrowsableAttribute( EditorBrowsableState.Never )]
		public override void ResetFontData()
		{
			this.dataValue.ResetFontData();
		}

		#endregion FontData

        #region Cursor

		/// <summary>
		/// Returns or sets the <see cref="System.Windows.Forms.Cursor"/> to use when over the element.
		/// </summary>
        [LocalizedDescription("LD_Appearance_P_Cursor")]
		public override System.Windows.Forms.Cursor Cursor
		{
			get { return this.dataValue.Cursor; }

			set { this.dataValue.Cursor = value; }
        }

        #endregion Cursor

        #region Image

		/// <summary>
        /// Returns or sets the image that is drawn inside the Background of the element. 
		/// </summary>
        /// <remarks>
        /// <p class="body">The Image property can be set to an object of any type. Normally the object is assumed to be an <see cref="System.Drawing.Image"/> value; however,
        /// it may represent index of an image from the image list.
        /// </p>
        /// </remarks>
        [EditorAttribute(typeof(Infragistics.Win.Design.AppearanceImageEditor), typeof(System.Drawing.Design.UITypeEditor))]
        [TypeConverterAttribute(typeof(AppearanceImageTypeConverter))]
        [LocalizedDescription("LD_Appearance_P_Image")]
		public override object Image
		{
			// The value can be an Image or an int image-list index. GetImage works out which image
			// to draw from it.
			get { return this.dataValue.Image; }

			set { this.dataValue.Image = value; }
		}
        #endregion Image

		#region GetImage

		/// <summary>
		/// Returns the image applicable to the specified image list. 
		/// </summary>
		/// <returns>Image that can be drawn directly or null if no image exists.</returns>
		/// <seealso cref="AppearanceBase.Image"/>
		public override System.Drawing.Image GetImage( System.Windows.Forms.ImageList imageList )
		{
			return this.dataValue.GetImage( imageList );
		}

		#endregion GetImage

		#region ImageAlpha

		/// <summary>
		/// Returns or sets a value that determines the opacity of the Image.
		/// </summary>
        [LocalizedDescription("LD_Appearance_P_ImageAlpha")]
		public override Alpha ImageAlpha
		{
			get { return this.dataValue.ImageAlpha; }

			set { this.dataValue.ImageAlpha = value; }
        }

        #endregion ImageAlpha				
        
        #region ImageBackground

		/// <summary>
		/// Returns or sets the image that drawn as the backgound the Image in this appearance.
		/// </summary>
        [LocalizedDescription("LD_Appearance_P_ImageBackground")]
        public override Image ImageBackground
		{
			get { return this.dataValue.ImageBackground; }

			set { this.dataValue.ImageBackground = value; }
        }

        #endregion ImageBackground

		#region ImageBackgroundAlpha

		/// <summary>
		/// Returns or sets a value that determines the opacity of the ImageBackground.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The ImageBackgroundAlpha value works in the same fashion as the <see cref="AppearanceBase.ForegroundAlpha"/>.
		/// </p>
		/// </remarks>
        [LocalizedDescription("LD_Appearance_P_ImageBackgroundAlpha")]
		public override Alpha ImageBackgroundAlpha
		{
			get { return this.dataValue.ImageBackgroundAlpha; }

			set { this.dataValue.ImageBackgroundAlpha = value; }
		}

		#endregion ImageBackgroundAlpha

		#region ImageBackgroundOrigin

		/// <summary>
		/// Returns or sets a value indicating whether the Image should be tiled or in the middle of the element's area.
		/// </summary>
        [LocalizedDescription("LD_Appearance_P_ImageBackgroundOrigin")]
		public override ImageBackgroundOrigin ImageBackgroundOrigin
		{
			get { return this.dataValue.ImageBackgroundOrigin; }

			set { this.dataValue.ImageBackgroundOrigin = value; }
        }

        #endregion ImageBackgroundOrigin

        #region ImageBackgroundStyle

		/// <summary>
		/// Returns or sets a value indicating whether the ImageBackground should be tiled or centered in the element's area.
		/// </summary>
        [LocalizedDescription("LD_Appearance_P_ImageBackgroundStyle")]
		public override ImageBackgroundStyle ImageBackgroundStyle
		{
			get { return this.dataValue.ImageBackgroundStyle; }

			set { this.dataValue.ImageBackgroundStyle = value; }
		}

        #endregion ImageBackgroundStyle

        #region AlphaLevel
				
        /// <summary>
        /// Returns or sets the overall level of alpha blending that should be applied to the image.
        /// </summary>		
        /// <remarks>
        /// <p class="body">The AlphaLevel property indicates the degree that images should be blended against their
        /// background before being drawn onto the screen. The value should be between
        /// 0 and 255. Zero will cause the image to not be drawn(i.e not visible), 
        /// where as 255 (the default) will cause the image to be drawn onto the background
        /// with full intensity causing the image to be fully visible.
        /// </p>
        /// <p class="body">Other values can be used to acheive a desired result.  For instance, using a
        /// value of 128 would cause an image to be rendered such that the background behind 
        /// the image showed through the image with a ratio of 50%. 
        /// </p>
        /// </remarks>
        [EditorAttribute(typeof(Infragistics.Win.Design.AlphaLevelEditor), typeof(System.Drawing.Design.UITypeEditor))]
        public override short AlphaLevel 
		{
		    // Values run from 0 to 255. For example, 128 blends at about 128/255, which is roughly
		    // 50%.
		    get { return this.dataValue.AlphaLevel; }
		    set { this.dataValue.AlphaLevel = value; }
		}

        #endregion AlphaLevel

        #region ThemedElementAlpha

        /// <summary>
        /// Returns or sets a value that determines the opacity of the ThemedElement.
        /// </summary>
        [LocalizedDescription("LD_Appearance_P_ThemedElementAlpha")]
        public override Alpha ThemedElementAlpha
        {
            get { return this.dataValue.ThemedElementAlpha; }

            set { this.dataValue.ThemedElementAlpha = value; }
        }

        #endregion ThemedElementAlpha

        #endregion Public Properties

        #region AppearanceTypeConverter
        /// <summary> 
        /// Type converter for Appearance class. 
		/// </summary>
		public sealed class AppearanceTypeConverter : ExpandableObjectConverter
		{
			/// <summary>
			/// Called to determine if this Converter can convert an object to another type using the <see cref="System.ComponentModel.Design.Serialization.InstanceDescriptor"/> class.
			/// </summary>
			/// <param name="context"><see cref="System.ComponentModel.ITypeDescriptorContext"/> to use.</param>
			/// <param name="destinationType"><see cref="System.Type"/> to convert to.</param>
			/// <returns>True if destinationType is <see cref="System.ComponentModel.Design.Serialization.InstanceDescriptor"/>, False otherwise.</returns>
			public override bool CanConvertTo( ITypeDescriptorContext context, Type destinationType )
			{
				if ( destinationType == typeof( InstanceDescriptor ) )
					return true;

				return base.CanConvertTo( context, destinationType );
			}

			/// <summary>
			/// Converts the given value object to the specified type, using the specified context and culture information.
			/// </summary>
			/// <param name="context">A <see cref="System.ComponentModel.ITypeDescriptorContext"/> that provides a format context. You can use this object to get additional information about the environment this converter is being invoked from. This may be a null reference (Nothing in Visual Basic), so you should always check. Also, properties on the context object may also return null reference (Nothing in Visual Basic).</param>
			/// <param name="culture">A <see cref="System.Globalization.CultureInfo"/>. If a null reference (Nothing in Visual Basic) is passed, the current culture is assumed. </param>
			/// <param name="value">The  <see cref="System.Object"/> to convert.</param>
			/// <param name="destinationType">The <see cref="System.Type"/> to convert the value parameter to.</param>
			/// <returns>An <see cref="System.Object"/> that represents the converted value.</returns>
			public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
			{
				if ( destinationType == null )
					throw new ArgumentNullException(Shared.SR.GetString("LE_ArgumentNullException_0"));

				if ( destinationType == typeof( System.ComponentModel.Design.Serialization.InstanceDescriptor ) && value is Appearance )
				{
					// A key is only counted when it is non-empty, and an id only when it is
					// non-zero. The four cases below pick the public constructor that takes
					// exactly those values, so the designer code passes both the key and the id
					// when both are set.
					Appearance app = (Appearance)value;

					// If Key is set and ID is set - we need a constructor that can
					// take both - this way settings the ID of an element that has 
					// been added to the Appearances collection (e.g. Prints settings)
					// won't conflict with the Key that is added to the collection.
					//
					bool hasKey = app.Key != null && app.Key.Length > 0;
					bool hasId = app.internalIDValue != 0;
					ConstructorInfo ci;

					if ( hasId && hasKey)
						ci = typeof( Appearance ).GetConstructor( new Type[] { typeof( string ), typeof( int ) } );
					else if ( hasId )
						ci = typeof( Appearance ).GetConstructor( new Type[] { typeof( int ) } );
					else if ( hasKey )
						ci = typeof( Appearance ).GetConstructor( new Type[] { typeof( string ) } );
					else 
						ci = typeof( Appearance ).GetConstructor( new Type[] { } );

					// If no matching constructor is found, the base converter handles the value
					// instead.
					if ( ci != null )
					{
						if (hasId)
						{
							if (hasKey)
								return new InstanceDescriptor( ci, new object[] { app.Key, app.InternalID }, false );
						}

						if (hasId )
							return new InstanceDescriptor( ci, new object[] { app.InternalID }, false );
						else if ( hasKey )
							return new InstanceDescriptor( ci, new object[] { app.Key }, false );
						else
							return new InstanceDescriptor( ci, new object[] { }, false );
					}
					
				}

				// This is also reached when the value is not an Appearance or the destination is
				// not an InstanceDescriptor.
				return base.ConvertTo( context, culture, value, destinationType );
			}
		}
	
		#endregion AppearanceTypeConverter

		#region AppearanceImageTypeConverter
		/// <summary> 
		/// Type converter for Appearnace.Image property 
		/// </summary>
		public sealed class AppearanceImageTypeConverter : ImageConverter
		{
			/// <summary>
			/// Determines whether this instance can convert the specified object to the specified type using the specified context.
			/// </summary>
			/// <param name="context">An <see cref="System.ComponentModel.ITypeDescriptorContext"/> that provides a format context. You can use this object to get additional information about the environment from which this converter is being invoked. This may be a null reference (Nothing in Visual Basic), so you should always check. Also, properties on the context object may also return null reference (Nothing in Visual Basic).</param>
			/// <param name="destinationType">The <see cref="System.Type"/> to convert the value parameter to.</param>
			/// <returns><b>true</b> if this converter can perform the conversion; otherwise, <b>false</b>.</returns>
			public override bool CanConvertTo( ITypeDescriptorContext context, System.Type destinationType  )
			{
				if ( destinationType == typeof( string ) )
					return true;

				return base.CanConvertTo( context, destinationType );
			}

			/// <summary>
			/// Converts the given value object to the specified type, using the specified context and culture information.
			/// </summary>
			/// <param name="context">An <see cref="System.ComponentModel.ITypeDescriptorContext"/> that provides a format context. You can use this object to get additional information about the environment from which this converter is being invoked. This may be a null reference, so you should always check. Also, properties on the context object may also return null.</param>
			/// <param name="culture">The <see cref="System.Globalization.CultureInfo"/> to use as the current culture. </param>
			/// <param name="value">The <see cref="System.Object"/> to convert.</param>
			/// <param name="destinationType">The <see cref="System.Type"/> to convert the value parameter to.</param>
			/// <returns>An <see cref="System.Object"/> that represents the converted value.</returns>
			public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
			{
				if ( destinationType == null )
					throw new ArgumentNullException(Shared.SR.GetString("LE_ArgumentNullException_0"));

				if ( destinationType == typeof( string ) )
				{
					if ( value == null )
					{
						// Null is shown as the localized "none" text rather than as an empty
						// string.
						return Shared.SR.GetString("AppearanceImageConverter_None");
					}
					else if ( value is int )
					{
						// An int in Image is an image-list index and is shown with the localized
						// index text.
						return Shared.SR.GetString("AppearanceImageConverter_ImagelistIndexLiteral", value.ToString()); 
					}
					else if ( value is Image )
					{											
						// An Image is shown only by its runtime type name, for example "Bitmap".
						return value.GetType().Name;
					}
					
				}

				// Values of other types, and destinations other than string, go to ImageConverter.
				return base.ConvertTo( context, culture, value, destinationType );
			}
		}

		#endregion AppearanceImageTypeConverter

	}
	#endregion AppearanceClass
}
