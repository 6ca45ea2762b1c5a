#region Using directives

using System;
using System.Windows.Forms;
using Infragistics.Shared;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Globalization;
using System.Drawing;
using System.ComponentModel.Design.Serialization;

#endregion // Using directives

// Suppress warnings between '#pragma warning disable 1591' and '#pragma warning restore 1591'
// These warnings are for missing xmlcomments, for which we don't want to enforce a standard.
#region Infragistics Source Cleanup (Region)

#pragma warning disable 1591


namespace Infragistics.Win
{
    [TypeConverter( typeof( LinkedAppearance.LinkedAppearanceTypeConverter ) )]
    public class LinkedAppearance : AppearanceBase
    {
        // reference to root appearance
        private Appearance rootAppearance = null;

        /// <summary>
        /// Constructor.
        /// </summary>
        public LinkedAppearance( int id )
            : base( id )
        {
            // nothing to do...
        }

        /// <summary>
        /// Returns the key of the root appearance, or an empty string if there is no root appearance.
        /// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Key
        {
            get
            {
                // Reads the field so that asking for the key never creates a root.
                if ( this.rootAppearance != null )
                    return this.rootAppearance.Key;

                return string.Empty;
            }
        }

		/// <summary>
		/// Returns True if this appearance is serialized.
		/// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public override bool ShouldSerialize()
        {
            // With no root there is nothing to save, and checking the field rather than
            // RootAppearance avoids creating an empty root just to answer this question.
            if ( this.rootAppearance == null )
                return false;

            // Serialize when the root belongs to a collection, even if it holds no changed values,
            // so the link itself survives; a root outside any collection is written only when it
            // has values of its own.
            return ( this.rootAppearance.IndexInCollection >= 0 ) || this.rootAppearance.ShouldSerialize();
        }

        [EditorBrowsable( EditorBrowsableState.Advanced )]
		[Browsable( false )]
        public Appearance RootAppearance
        {
            get
            {
                if ( this.rootAppearance == null )
                {
                    // The getter creates a fresh root on first access and subscribes to its
                    // changes, so every property read or write below allocates a root when none
                    // exists. Use HasRootAppearance to test for a root without creating one.
                    this.rootAppearance = new Appearance();

                    // hook up the prop change notification
                    this.rootAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }

                return this.rootAppearance;
            }
        }

        [EditorBrowsable( EditorBrowsableState.Advanced )]
        [Browsable( false )]
        public bool HasRootAppearance
        {
            get
            {
                return this.rootAppearance != null;
            }
        }

        internal void SetRootAppearance( Appearance appearance )
        {
            // Unhook the old root before replacing it, otherwise it would keep raising change
            // notifications through this object after the switch.
            if ( this.rootAppearance != null )
            {
                // remove the prop change notification
                this.rootAppearance.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
            }

            // set the reference
            this.rootAppearance = appearance;

            // Passing null clears the link; the next access to RootAppearance will then create a
            // new, unshared root.
            if ( this.rootAppearance != null )
            {
                // hook up the prop change notification
                this.rootAppearance.SubObjectPropChanged += this.SubObjectPropChangeHandler;
            }
        }

        [EditorBrowsable( EditorBrowsableState.Advanced )]
        [Browsable( false )]
        public override AppearanceData Data
        {
            get
            {
                // Data comes from the root, creating one if necessary, so it is never taken from
                // this object's own storage.
                return this.RootAppearance.Data;
            }
        }

        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            // Changes raised by the root are forwarded as this object's own property changes, so
            // listeners attached to the linked appearance are told when the shared root changes.
            this.NotifyPropChange(propChange);
        }

        /// <summary>
        /// Returns the key, or if there is no key, returns the collection index.
        /// </summary>
        /// <returns>A string which identifies this appearance.</returns>
        public override string ToString()
        {
            // An empty key falls through to the collection index, and then to a fixed label. For
            // example key "Header" gives "[Header]", no key at index 3 gives "[3]", and a root
            // outside any collection gives "[Appearance]".
            string s = this.Key;

            // if there is a key, return it
            //
            if (s != null && s.Length > 0)
                return "[" + s + "]";

			// return the collection index
			//
            if ( this.rootAppearance != null )
            {
                // A negative index means the root is not in a collection, so it cannot identify
                // the appearance.
                int index = this.rootAppearance.IndexInCollection;
                if (index >= 0)
                    return "[" + index.ToString() + "]";
            }
            
            return "[Appearance]";        
        }

        /// <summary>
		/// Resets all the property values to their initial state
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public override void Reset()
        {
            // Without a root there are no values to reset; the check avoids creating a root only
            // to reset it.
            if ( this.rootAppearance != null )
                this.rootAppearance.Reset();
        }

        #region ICloneable Support

        public override object Clone()
        {
            // The clone keeps the same internal id as the source.
            LinkedAppearance appearance = new LinkedAppearance( this.internalIDValue );

            // Key is read from the root; the assignment is handed to the base class setter.
            appearance.Key = this.Key;
            appearance.tagValue = this.Tag;
            // The clone shares the same root object rather than copying it, so changes made
            // through either instance show up in both. Testing the field first keeps a clone of an
            // unlinked appearance unlinked.
            if ( this.rootAppearance != null )
                appearance.SetRootAppearance( this.RootAppearance );

            return appearance;
        }
        #endregion ICloneable Support

        #region Appearance Properties

        /// <summary>
        /// Gets or sets the color that is displayed as the background behind any text or images.
        /// </summary>
        [LocalizedDescription("LD_LinkedAppearance_P_BackColor")]
        public override Color BackColor
        {
            // Every appearance property below passes straight through to the root, so setting one
            // changes the look of every element that shares that root.
            get { return this.RootAppearance.BackColor; }
            set { this.RootAppearance.BackColor = value; }
        }

        /// <summary>
        /// Color used with the BackColor to create gradient effects.
        /// </summary>
        [LocalizedDescription("LD_LinkedAppearance_P_BackColor2")]
        public override Color BackColor2
        {
            get { return this.RootAppearance.BackColor2; }
            set { this.RootAppearance.BackColor2 = value; }
        }

        /// <summary>
        /// Color used for the BackColor when the object is disabled.
        /// </summary>
        [LocalizedDescription("LD_LinkedAppearance_P_BackColorDisabled")]
        public override Color BackColorDisabled
        {
            get { return this.RootAppearance.BackColorDisabled; }
            set { this.RootAppearance.BackColorDisabled = value; }
        }
        
        /// <summary>
        /// Color used for the BackColorDisabled when the object is disabled.
        /// </summary>
        [LocalizedDescription("LD_LinkedAppearance_P_BackColorDisabled2")]
        public override Color BackColorDisabled2
        {
            get { return this.RootAppearance.BackColorDisabled2; }
            set { this.RootAppearance.BackColorDisabled2 = value; }
        }

        /// <summary>
        /// Use Apha to make a control's background partially transparent.
        /// </summary>
        [LocalizedDescription("LD_LinkedAppearance_P_BackColorAlpha")]
        public override Alpha BackColorAlpha
        {
            get { return this.RootAppearance.BackColorAlpha; }
            set { this.RootAppearance.BackColorAlpha = value; }
        }
        
        [LocalizedDescription("LD_LinkedAppearance_P_BackHatchStyle")]
        public override BackHatchStyle BackHatchStyle
        {
            get { return this.RootAppearance.BackHatchStyle; }
            set { this.RootAppearance.BackHatchStyle = value; }
        }

        /// <summary>
        /// Gradient style used to draw the control's background color.
        /// </summary>
        [LocalizedDescription("LD_LinkedAppearance_P_BackGradientStyle")]
        public override GradientStyle BackGradientStyle
        {
            get { return this.RootAppearance.BackGradientStyle; }
            set { this.RootAppearance.BackGradientStyle = value; }
        }
        
        /// <summary>
        /// The text color.
        /// </summary>
        [LocalizedDescription("LD_LinkedAppearance_P_ForeColor")]
        public override Color ForeColor
        {
            get { return this.RootAppearance.ForeColor; }
            set { this.RootAppearance.ForeColor = value; }
        }

        /// <summary>
        /// Color used for the text when the control is disabled.
        /// </summary>
        [LocalizedDescription("LD_LinkedAppearance_P_ForeColorDisabled")]
        public override Color ForeColorDisabled
        {
            get { return this.RootAppearance.ForeColorDisabled; }
            set { this.RootAppearance.ForeColorDisabled = value; }
        }
        
        /// <summary>
        /// Use Apha to make a control's text partially transparent.
        /// </summary>
        [LocalizedDescription("LD_LinkedAppearance_P_ForegroundAlpha")]
        public override Alpha ForegroundAlpha
        {
            get { return this.RootAppearance.ForegroundAlpha; }
            set { this.RootAppearance.ForegroundAlpha = value; }
        }
		        
		/// <summary>
		/// The color used for an element's borders and edges. This color's effects may not be immediately visible for all elements.
		/// </summary>
        [LocalizedDescription("LD_LinkedAppearance_P_BorderColor")]
        public override Color BorderColor
        {
            get { return this.RootAppearance.BorderColor; }
            set { this.RootAppearance.BorderColor = value; }
        }

        /// <summary>
        /// The base color used for an element's borders that have a three-dimenional appearance.
        /// </summary>
        [LocalizedDescription("LD_LinkedAppearance_P_BorderColor3DBase")]
        public override Color BorderColor3DBase
        {
            get { return this.RootAppearance.BorderColor3DBase; }
            set { this.RootAppearance.BorderColor3DBase = value; }
        }

        /// <summary>
        /// Use Apha to make an element's border partially transparent.
        /// </summary>
        [LocalizedDescription("LD_LinkedAppearance_P_BorderAlpha")]
        public override Alpha BorderAlpha
        {
            get { return this.RootAppearance.BorderAlpha; }
            set { this.RootAppearance.BorderAlpha = value; }
        }
        
        [LocalizedDescription("LD_LinkedAppearance_P_TextTrimming")]
        public override TextTrimming TextTrimming
        {
            get { return this.RootAppearance.TextTrimming; }
            set { this.RootAppearance.TextTrimming = value; }
        }

        /// <summary>
        /// Text's horizontal alignment within its element.
        /// </summary>
        [LocalizedDescription("LD_LinkedAppearance_P_TextHAlign")]
        public override HAlign TextHAlign
        {
            get { return this.RootAppearance.TextHAlign; }
            set { this.RootAppearance.TextHAlign = value; }
        }
        
        [LocalizedDescription("LD_LinkedAppearance_P_TextVAlign")]
        public override VAlign TextVAlign
        {
            get { return this.RootAppearance.TextVAlign; }
            set { this.RootAppearance.TextVAlign = value; }
        }
        
        [LocalizedDescription("LD_LinkedAppearance_P_ImageHAlign")]
        public override HAlign ImageHAlign
        {
            get { return this.RootAppearance.ImageHAlign; }
            set { this.RootAppearance.ImageHAlign = value; }
        }

        [LocalizedDescription("LD_LinkedAppearance_P_ImageVAlign")]
        public override VAlign ImageVAlign
        {
            get { return this.RootAppearance.ImageVAlign; }
            set { this.RootAppearance.ImageVAlign = value; }
        }
        
        /// <summary>
        /// Font information associated with this appearance.  Fonts may inherit font information from parent font's or the control's font.
        /// </summary>
        [LocalizedDescription("LD_LinkedAppearance_P_FontData")]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
        public override FontData FontData
        {
            // FontData has only a getter; its content is saved via
            // DesignerSerializationVisibility.Content, so changes go into the root's FontData
            // object instead of replacing it.
            get { return this.RootAppearance.FontData; }
        }
        
        /// <summary>
        /// Method that returns true if the FontData property should be serialized.
        /// </summary>
        /// <returns>Returns true if the FontData property should be serialized.</returns>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public override bool ShouldSerializeFontData()
        {
            // Going through RootAppearance creates a root if none exists, unlike ShouldSerialize,
            // which returns false in that case.
            return this.RootAppearance.ShouldSerializeFontData();
        }

        /// <summary>
        /// Resets the FontData to its initial state.
        /// </summary>
        [EditorBrowsable( EditorBrowsableState.Advanced )]
        public override void ResetFontData()
        {
            this.RootAppearance.ResetFontData();
        }
        
        /// <summary>
        /// The cursor that is displayed when the mouse passes over the control.
        /// </summary>
        [LocalizedDescription("LD_LinkedAppearance_P_Cursor")]
        public override Cursor Cursor
        {
            get { return this.RootAppearance.Cursor; }
            set { this.RootAppearance.Cursor = value; }
        }

        [TypeConverter(typeof(Appearance.AppearanceImageTypeConverter)), 
         Editor("Infragistics.Win.Design.AppearanceImageEditor, " + AssemblyRef.Infragistics_Win_AssemblyRef, typeof(System.Drawing.Design.UITypeEditor))]
        [LocalizedDescription("LD_LinkedAppearance_P_Image")]
        public override object Image
        {
            get { return this.RootAppearance.Image; }
            set { this.RootAppearance.Image = value; }
        }
    
        public override Image GetImage( ImageList imageList )
        {
            // Image resolution is left to the root, which is handed the image list it needs for
            // the lookup.
            return this.RootAppearance.GetImage( imageList );
        }

        /// <summary>
        /// Use Apha to make an element's image partially transparent.
        /// </summary>
        [LocalizedDescription("LD_LinkedAppearance_P_ImageAlpha")]
        public override Alpha ImageAlpha
        {
            get { return this.RootAppearance.ImageAlpha; }
            set { this.RootAppearance.ImageAlpha = value; }
        }

        [LocalizedDescription("LD_LinkedAppearance_P_ImageBackground")]
        public override Image ImageBackground
        {
            get { return this.RootAppearance.ImageBackground; }
            set { this.RootAppearance.ImageBackground = value; }
        }
        
        [LocalizedDescription("LD_LinkedAppearance_P_ImageBackgroundAlpha")]
        public override Alpha ImageBackgroundAlpha
        {
            get { return this.RootAppearance.ImageBackgroundAlpha; }
            set { this.RootAppearance.ImageBackgroundAlpha = value; }
        }

        [LocalizedDescription("LD_LinkedAppearance_P_ImageBackgroundOrigin")]
        public override ImageBackgroundOrigin ImageBackgroundOrigin
        {
            get { return this.RootAppearance.ImageBackgroundOrigin; }
            set { this.RootAppearance.ImageBackgroundOrigin = value; }
        }

        [LocalizedDescription("LD_LinkedAppearance_P_ImageBackgroundStyle")]
        public override ImageBackgroundStyle ImageBackgroundStyle
        {
            get { return this.RootAppearance.ImageBackgroundStyle; }
            set { this.RootAppearance.ImageBackgroundStyle = value; }
        }
        
        [Editor("Infragistics.Win.Design.AlphaLevelEditor, " + AssemblyRef.Infragistics_Win_AssemblyRef, typeof(System.Drawing.Design.UITypeEditor))]
        public override short AlphaLevel
        {
            get { return this.RootAppearance.AlphaLevel; }
            set { this.RootAppearance.AlphaLevel = value; }
        }

		/// <summary>
		/// Use Alpha to make a theme related UI element partially transparent.
		/// </summary>
        [LocalizedDescription("LD_LinkedAppearance_P_ThemedElementAlpha")]
        public override Alpha ThemedElementAlpha
        {
            get { return this.RootAppearance.ThemedElementAlpha; }
            set { this.RootAppearance.ThemedElementAlpha = value; }
        }
        #endregion // Appearance Properties

        /// <summary>
        /// A class to that controls the formatting of properties in the property tool grid for the LinkedAppearance object.
        /// </summary>
        [ SuppressMessage( "Microsoft.Usage", "CA2302:FlagServiceProvidersAsIUnknown",
            Justification="Infragistics checked" ) ]        
        public sealed class LinkedAppearanceTypeConverter : ExpandableObjectConverter
        {
            /// <summary>
            /// Determines if the object can be converted to the specified type. Returns true for an InstanceDescriptor.
            /// </summary>
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                // Claiming InstanceDescriptor support lets the designer emit constructor code for
                // this object.
                if ( destinationType == typeof( InstanceDescriptor ) )
                    return true;

                return base.CanConvertTo( context, destinationType );
            }

            /// <summary>
            /// Converts the object to the specified type.  If the destinationType is an InstanceDescriptor then a
            /// descriptor for the LinkedAppearance constructor is returned.
            /// </summary>
            public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, System.Type destinationType )
            {
                // Checked before the type comparison so a missing target type fails with a clear
                // argument error.
                if ( destinationType == null )
                {
                    throw new ArgumentNullException( SR.GetString( "LE_ArgumentNullException_0" ) );
                }

                // is this being serialized as code?
                if ( destinationType == typeof( InstanceDescriptor ) && value is LinkedAppearance )
                {
                    LinkedAppearance ap = (LinkedAppearance)value;

                    System.Reflection.ConstructorInfo constructorInfo;

                    // A root that sits in a collection (index zero or above) is written as a
                    // reference by id with a complete descriptor; otherwise the constructor is
                    // emitted with id 0 and marked incomplete, so the designer serializer also
                    // writes out the individual property values.
                    bool serializeByKey = ap.rootAppearance != null && ap.rootAppearance.IndexInCollection >= 0;

                    // Looks up the LinkedAppearance(int) constructor shown above; if it were not
                    // found, conversion falls back to the base converter.
                    constructorInfo = typeof( LinkedAppearance ).GetConstructor( new Type[] { typeof( int ) } );

                    if ( constructorInfo != null )
                    {
                        if ( serializeByKey )
                            return new InstanceDescriptor( constructorInfo, new object[] { ap.InternalID }, true );
                        else
                            return new InstanceDescriptor( constructorInfo, new object[] { 0 }, false );
                    }
                }

                // Other target types, and values that are not LinkedAppearance, are handled by the
                // base expandable converter.
                return base.ConvertTo( context, culture, value, destinationType );
            }
        }
    }
}

#pragma warning restore 1591
#endregion // Infragistics Source Cleanup (Region)
