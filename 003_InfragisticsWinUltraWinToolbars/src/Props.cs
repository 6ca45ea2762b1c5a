#region Using directives

using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Drawing.Design;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

#endregion // Using directives
namespace Infragistics.Win.UltraWinToolbars
{
    #region ToolPropsBase

    /// <summary>
    /// Base class for tool properties.
    /// </summary>
    public abstract class ToolPropsBase : SubObjectBase
    {
        #region Member Variables

        /// <summary>
        /// Allocated lazily by the AppearancesSmall getter; null means no small look was ever set,
        /// and the serializer and appearance resolution both treat null as "nothing to write or
        /// merge".
        /// </summary>
        private ToolAppearances			appearancesSmall		= null;
        private ToolAppearances			appearancesLarge		= null;
        private string					caption					= string.Empty;
        private ToolDisplayStyle		displayStyle			= ToolDisplayStyle.Default;
        /// <summary>
        /// -1 means the width was never set. ShouldSerializeWidth writes it only when it is 0 or
        /// more, so any negative value is treated as unset.
        /// </summary>
        private int						widthResolved			= -1;
        /// <summary>
        /// -1 means no minimum. ShouldSerializeMinWidth skips exactly -1, so other negative values
        /// would still be written out.
        /// </summary>
        private int						minWidth				= -1;
        private int						maxWidth				= -1;    

        #endregion //Member Variables

        #region Constructor

        /// <summary>
        /// Internal so that only derived types in this assembly can create properties objects; each
        /// one must supply Tool and ToolbarsManager.
        /// </summary>
        internal ToolPropsBase()
        {
		}

        #endregion //Constructor

        #region Abstract Members

        /// <summary>
        /// Returns the tool that the properties belong to.
        /// </summary>
        protected internal abstract ToolBase Tool
        {
            get;
        }

        /// <summary>
        /// Returns the <see cref="UltraToolbarsManager"/> that the properties belong to.
        /// </summary>
        protected internal abstract UltraToolbarsManager ToolbarsManager
        {
            get;
        }

        #endregion //Abstract Members

            #region Serialization

        /// <summary>
        /// Entries are matched by name and unknown names are ignored, so a stream with extra or
        /// missing entries still loads and any absent field keeps its initializer default. No Tool
        /// is known at this point, which is why the width fields are read straight into storage
        /// without the Tool checks the public setters make.
        /// </summary>
        protected ToolPropsBase( SerializationInfo info, StreamingContext context )
        {
			foreach( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "AppearancesSmall":
						// A null default means a missing or unreadable entry leaves the small look
						// unallocated rather than creating an empty one.
						appearancesSmall = (ToolAppearances)Utils.DeserializeProperty( entry, typeof(ToolAppearances), null );
						break;
					case "AppearancesLarge":
						appearancesLarge = (ToolAppearances)Utils.DeserializeProperty( entry, typeof(ToolAppearances), null );
						break;
					case "Caption":
						// The current field value is the fallback, so a bad entry keeps
						// string.Empty.
						caption = (string)Utils.DeserializeProperty( entry, typeof(string), this.caption );
						break;
					case "DisplayStyle":
						this.displayStyle = (ToolDisplayStyle)Utils.DeserializeProperty( entry, typeof(ToolDisplayStyle), this.displayStyle );
						break;
					case "MaxWidth":
						this.maxWidth = (int)Utils.DeserializeProperty(entry, typeof(int), this.maxWidth);
						break;
					case "MinWidth":
						this.minWidth = (int)Utils.DeserializeProperty( entry, typeof(int), this.minWidth );
						break;
					case "Tag":
						// Tag handling is left to the base class, which reads its own entry
						// format.
						this.DeserializeTag( entry );
						break;
					case "Width":
						// Stored under the name "Width" even though the field is widthResolved;
						// the writer below uses the same name, and both must change together.
						this.widthResolved = (int)Utils.DeserializeProperty(entry, typeof(int), this.widthResolved);
						break;
				}
			}
		}

		/// <summary>
			/// Writes the persisted properties into the serialization info.
			/// </summary>
			/// <param name="info">Serialization info to fill.</param>
			/// <param name="context">Streaming context.</param>
			protected virtual void GetObjectData( SerializationInfo info, StreamingContext context )
			{
				// Forces the assembly name written to the stream, so the data loads back under
				// this name whatever assembly a derived type lives in.
				info.AssemblyName = "Infragistics.Win.UltraWinToolbars";

				// Each value is written only when it differs from its default, which keeps the
				// stream small. The matching constructor falls back to defaults for any missing
				// entry, so omitted values load back as the same values.
				if ( this.ShouldSerializeAppearancesSmall() )
					Utils.SerializeProperty( info, "AppearancesSmall", this.appearancesSmall );

				if ( this.ShouldSerializeAppearancesLarge() )
					Utils.SerializeProperty( info, "AppearancesLarge", this.appearancesLarge );

				if ( this.ShouldSerializeCaption() )
					Utils.SerializeProperty( info, "Caption", this.caption );

				if ( this.ShouldSerializeDisplayStyle() )
					Utils.SerializeProperty( info, "DisplayStyle", this.displayStyle );

				// The width values are written only when the tool supports its own widths. These
				// checks dereference Tool without a null test, so serializing requires an attached
				// tool.
				if ( this.ShouldSerializeMaxWidth() )
					Utils.SerializeProperty(info, "MaxWidth", this.maxWidth);

				if ( this.ShouldSerializeMinWidth() )
					Utils.SerializeProperty( info, "MinWidth", this.minWidth );

				if ( this.ShouldSerializeWidth() )
					Utils.SerializeProperty(info, "Width", this.widthResolved);

				// Written unconditionally; the base class decides whether a tag is present.
				this.SerializeTag( info );
			}

			#endregion				
		
			#region Base Class Overrides

			#region OnSubObjectPropChanged
		
		/// <summary>
				/// Invoked when a property changes on a sub-object.
				/// </summary>
				/// <param name="propChange">A reference to a PropChangeInfo object that contains information about the change </param>
				protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
				{
					// Both looks feed the same handler, so the sender is compared by reference to
					// decide which property id to raise. A change from any other sub-object is not
					// forwarded.
					if ( this.appearancesSmall == propChange.Source )
					{
						this.NotifyPropChange( PropertyIds.AppearancesSmall, propChange );
						return;
					}
					
					if ( this.appearancesLarge == propChange.Source )
					{
						this.NotifyPropChange( PropertyIds.AppearancesLarge, propChange );
						return;
					}
				}
		
				#endregion //OnSubObjectPropChanged
			
				#region ToString

        /// <summary>
		/// Returns the string representation of this instance.
		/// </summary>
		/// <returns>The string representation of this instance.</returns>
		public override string ToString()
		{
			// Returns empty on purpose so that property grids show no summary text for the
			// expandable object.
			return string.Empty;
		}

				#endregion ToString

			#endregion Base Class Overrides	
		
			#region Public Properties
		
				#region AppearancesSmall

		/// <summary>
				/// An instance of the <see cref="ToolAppearances"/> object that contains formatting settings that are applied to appearances of the tool when it is small.
				/// </summary>
				/// <remarks><para class="body">By default, the <see cref="ToolAppearances.BorderStyle"/> property is set to <b>UIElementBorderStyle.Default</b> in the <b>AppearanceSmall</b>, <see cref="ToolProps.AppearancesSmall"/> and <see cref="PopupMenuProps.AppearancesSmall"/> appearances objects. If you want to have no tool border, set the <b>BorderStyle</b> property to <b>UIElementBorderStyle.None</b> in these objects. Setting the <b>BorderStyle</b> to <b>UIElementBorderStyle.None</b> in the <b>Control</b> or any other appearances object will not result in no tool border when any of these three appearance objects border style is <b>Default</b> as the tool border will take precedence because it is the deepest in the hierarchy.</para></remarks>
				[ DesignerSerializationVisibility ( DesignerSerializationVisibility.Content ) ]
				[ LocalizedDescription("LD_ToolPropsBase_P_AppearancesSmall") ]
				[ LocalizedCategory( "LC_Appearance" ) ]
		public ToolAppearances AppearancesSmall
				{
					get 
					{
						if ( this.appearancesSmall == null )
						{
							// Created on first read and hooked to the change handler, so edits
							// made inside the look reach this object's listeners. Reading the
							// property, even in a getter, allocates it, so use HasAppearancesSmall
							// to test without allocating.
							this.appearancesSmall = new ToolAppearances( this );
							this.appearancesSmall.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						}
						return this.appearancesSmall;
					}
				}

				/// <summary>
				/// Returns whether the associated <see cref="ToolAppearances"/> object has been allocated.
				/// </summary>
				/// <remarks>
				/// <p class="body">Accessing an unallocated <see cref="ToolAppearances"/> object via its associated property allocates the object and enables properties to be set on the object.</p>
				/// </remarks>
				[ DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden ) ]
				[ Browsable( false ) ]
		public bool HasAppearancesSmall
				{
					get	{ return null != this.appearancesSmall; }
				}

				/// <summary>
				/// Indicates whether the <see cref="AppearancesSmall"/> property should be persisted.
				/// </summary>
				/// <returns>A boolean value indicating whether the <see cref="AppearancesSmall"/> property should be persisted.</returns>
				/// <remarks>
				/// <p class="body">This property is used at design-time by the Microsoft Visual Studio code generator. It is not intended to be called directly from your code.</p>
				/// </remarks>
				protected bool ShouldSerializeAppearancesSmall()
				{
					// An allocated look that has no non-default settings is not persisted.
					return this.appearancesSmall != null && this.appearancesSmall.ShouldSerialize();
				}

			/// <summary>
				/// Resets the <see cref="AppearancesSmall"/> property to its default state.
				/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
				public void ResetAppearancesSmall()
				{
					// Does nothing when the look is unallocated, so a reset never allocates and
					// raises no change notification.
					if ( this.appearancesSmall != null )
					{
						this.appearancesSmall.Reset();
						this.NotifyPropChange( PropertyIds.AppearancesSmall );
					}
				}

				#endregion //AppearancesSmall
		
				#region AppearancesLarge
		
		/// <summary>
				/// An instance of the <see cref="ToolAppearances"/> object that contains formatting settings that are applied to appearances of the tool when it is large.
				/// </summary>
				/// <remarks><para class="body">By default, the <see cref="ToolAppearances.BorderStyle"/> property is set to <b>UIElementBorderStyle.Default</b> in the <b>AppearanceLarge</b>, <see cref="ToolProps.AppearancesLarge"/> and <see cref="PopupMenuProps.AppearancesLarge"/> appearances objects. If you want to have no tool border, set the <b>BorderStyle</b> property to <b>UIElementBorderStyle.None</b> in these objects. Setting the <b>BorderStyle</b> to <b>UIElementBorderStyle.None</b> in the <b>Control</b> or any other appearances object will not result in no tool border when any of these three appearance objects border style is <b>Default</b> as the tool border will take precedence because it is the deepest in the hierarchy.</para></remarks>
				[ DesignerSerializationVisibility ( DesignerSerializationVisibility.Content ) ]
				[ LocalizedDescription("LD_ToolPropsBase_P_AppearancesLarge") ]
				[ LocalizedCategory( "LC_Appearance" ) ]
		public ToolAppearances AppearancesLarge
				{
					get 
					{
						if ( this.appearancesLarge == null )
						{
							// Same lazy creation and subscription rule as for AppearancesSmall.
							this.appearancesLarge = new ToolAppearances( this );
							this.appearancesLarge.SubObjectPropChanged += this.SubObjectPropChangeHandler;
						}
						return this.appearancesLarge;
					}
				}

				/// <summary>
				/// Returns whether the associated <see cref="ToolAppearances"/> object has been allocated.
				/// </summary>
				/// <remarks>
				/// <p class="body">Accessing an unallocated <see cref="ToolAppearances"/> object via its associated property allocates the object and enables properties to be set on the object.</p>
				/// </remarks>
				[ DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden ) ]
				[ Browsable( false ) ]
		public bool HasAppearancesLarge
				{
					get	{ return null != this.appearancesLarge; }
				}

				/// <summary>
				/// Indicates whether the <see cref="AppearancesLarge"/> property should be persisted.
				/// </summary>
				/// <returns>A boolean value indicating whether the <see cref="AppearancesLarge"/> property should be persisted.</returns>
				/// <remarks>
				/// <p class="body">This property is used at design-time by the Microsoft Visual Studio code generator. It is not intended to be called directly from your code.</p>
				/// </remarks>
				protected bool ShouldSerializeAppearancesLarge()
				{
					// An allocated look with only default settings is not persisted.
					return this.appearancesLarge != null && this.appearancesLarge.ShouldSerialize();
				}

			/// <summary>
				/// Resets the <see cref="AppearancesLarge"/> property to its default state.
				/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
				public void ResetAppearancesLarge()
				{
					// Does nothing when the look is unallocated, so it never allocates or raises a
					// notification.
					if ( this.appearancesLarge != null )
					{
						this.appearancesLarge.Reset();
						this.NotifyPropChange( PropertyIds.AppearancesLarge );
					}
				}

				#endregion //AppearancesLarge

				#region Caption
		
				/// <summary>
				/// Gets/sets the text to be displayed on or next to the tool instance.
				/// </summary>
				/// <remarks>
				/// <p class="body">To be applicable, the <see cref="ToolProps.DisplayStyle"/> property of the tool must be displaying text and the <see cref="ButtonToolInstanceProps.ButtonStyle"/> property must be either <b>Button</b> or <b>ToggleButton</b>. Text is always displayed for <see cref="LabelTool"/> instances. Tool instances with a <b>DisplayStyle</b> as <b>ImageOnlyOnToolbar</b>, <b>TextOnlyOnMenus</b>, <b>ImageAndTextOnPopupMenus</b>, and <b>ImageAndTextOnHoverPopupMenus</b> display their <see cref="Caption"/> property text in tooltips when shown either on menus or toolbars.</p>
				/// </remarks>
				[ LocalizedCategory( "LC_Data" ) ]
				[ LocalizedDescription("LD_ToolPropsBase_P_Caption") ]
				[ Localizable(true) ]
		public string Caption
				{
					get
					{
						return this.caption;
					}

					set
					{
						if ( this.caption != value )
						{
							// Checked before the value changes, so if the tool rejects the change
							// the field stays as it was.
							this.NotifyToolChanging();

							this.caption = value;
							this.NotifyPropChange( PropertyIds.Caption );
						}
					}
				}

				/// <summary>
				/// Indicates whether the <see cref="Caption"/> property should be persisted.
				/// </summary>
				/// <returns>A boolean value indicating whether the <see cref="Caption"/> property should be persisted.</returns>
				/// <remarks>
				/// <p class="body">This property is used at design-time by the Microsoft Visual Studio code generator. It is not intended to be called directly from your code.</p>
				/// </remarks>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		protected internal bool ShouldSerializeCaption()
				{
					// Compares against string.Empty only, so a null caption counts as non-default
					// and would be written.
					return this.caption != string.Empty;
				}

				/// <summary>
				/// Resets the <see cref="Caption"/> property to its default state.
				/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
				public void ResetCaption()
				{
					this.Caption = string.Empty;
				}

				#endregion //Caption

				#region DisplayStyle
					
		/// <summary>
				/// Determines whether the tool instance uses both its image and displays text.
				/// </summary>
				/// <remarks>
				/// <p class="body">This property is located on the <see cref="ToolBase"/> object that is directly accessible via the <see cref="UltraToolbarsManager.Tools"/> collection, and also on the <see cref="ToolInstanceProps.ToolBase"/> and <see cref="PopupMenuItemInstanceProps.ToolBase"/> objects that are locate on toolbars or menus to enable a different display style for each instance.</p>
				/// <p class="body">If a tool instance with a <b>DisplayStyle</b> of <b>ImageOnlyOnToolbar</b> or <b>ImageAndTextOnHoverPopupMenus</b> is displayed directly on a toolbar, the image may be scaled differently than other tool images on that same toolbar in the case where one or more tool instances in the toolbar display both text and image.</p>
				/// <p class="body">One tool instance can have its <b>DisplayStyle</b> differ from other instance of the same tool. For example, the My &amp;Documents button instance on this toolbar displays text in addition to an image, whereas the other instances only display images.</p>
				/// <p class="body"><image src="createtoolbar16.gif"/></p>
				/// </remarks>
				[ LocalizedCategory( "LC_Appearance" ) ]
				[ LocalizedDescription("LD_ToolPropsBase_P_DisplayStyle") ]
		public ToolDisplayStyle DisplayStyle
				{
					get
					{
						return this.displayStyle;
					}

					set
					{
						if ( value != this.displayStyle )
						{
							// The tool's check runs before the enum validation, so an undefined
							// value is first passed to the tool's check and only then rejected
							// with InvalidEnumArgumentException.
							this.NotifyToolChanging();

							if ( !System.Enum.IsDefined( typeof( ToolDisplayStyle ), value ) )
								throw new InvalidEnumArgumentException( ResourceStrings.GetString("LE_V2_Exception_45") );

							this.displayStyle = value;
							this.NotifyPropChange( PropertyIds.DisplayStyle );
						}
					}
				}
		
				/// <summary>
				/// Indicates whether the <see cref="DisplayStyle"/> property should be persisted.
				/// </summary>
				/// <returns>A boolean value indicating whether the <see cref="DisplayStyle"/> property should be persisted.</returns>
				/// <remarks>
				/// <p class="body">This property is used at design-time by the Microsoft Visual Studio code generator. It is not intended to be called directly from your code.</p>
				/// </remarks>
		protected internal bool ShouldSerializeDisplayStyle()
				{
					return this.displayStyle != ToolDisplayStyle.Default;
				}

				/// <summary>
				/// Resets the <see cref="DisplayStyle"/> property to its default state.
				/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
				public void ResetDisplayStyle()
				{
					this.DisplayStyle = ToolDisplayStyle.Default;
				}

				#endregion //DisplayStyle

				#region MaxWidth

		/// <summary>
				/// An Integer value indicating the maximum width (relative to the width property) that the <see cref="ToolBase"/> is allowed when being resized at run-time by the end user.
				/// </summary>
				/// <remarks>
				/// <p class="body">The <see cref="MaxWidth"/> property only applies when the <b>ToolBase</b> is a <see cref="PopupMenuTool"/> or <see cref="ComboBoxTool"/>. The <b>MaxWidth</b> is measured in pixels and is only applicable to instances of these tools.  The first instance of these tools in their respective main toolbar or popup menu will be given the specified <b>MaxWidth</b> setting and any repeated instances of the popup menu or combo box in the same main toolbar or popup menu will be given the same relative width on the respective toolbar/popup menu. An application can apply a specific <b>Width</b> setting to any specific instance of a popup menu or combo box tool. A MaxWidth of -1 is the default and indicates that this property hasn't been set. When MaxWidth is -1, there is no restriction on the maximum width that the tool can become at run-time by the end user.</p>
				/// </remarks>
				[ LocalizedCategory( "LC_Appearance" ) ]
				[ LocalizedDescription("LD_ToolPropsBase_P_MaxWidth") ]
		public int MaxWidth
				{
					get
					{
						// When the tool does not keep its own width settings, all three width
						// properties report the tool's resolved width instead of the stored
						// values.
						if(this.Tool != null && false == this.Tool.ShouldSerializeWidthProperties)
							return this.Tool.WidthResolved;

						return this.maxWidth;
					}
					set
					{
						// Setting is refused outright for such tools rather than silently ignored.
						// This also makes the Reset methods guard on the same flag before
						// assigning -1.
						if(this.Tool != null && false == this.Tool.ShouldSerializeWidthProperties)
							throw new InvalidOperationException(ResourceStrings.GetString("LER_Exception_7", this.Tool.GetType().ToString()));

						if(value != this.maxWidth)
						{
							this.NotifyToolChanging();

							this.maxWidth = value ;
							this.NotifyPropChange( PropertyIds.MaxWidth );
						}
					}
				}
		
				/// <summary>
				/// Indicates whether the <see cref="MaxWidth"/> property should be persisted.
				/// </summary>
				/// <returns>A boolean value indicating whether the <see cref="MaxWidth"/> property should be persisted.</returns>
				/// <remarks>
				/// <p class="body">This property is used at design-time by the Microsoft Visual Studio code generator. It is not intended to be called directly from your code.</p>
				/// </remarks>
		protected internal bool ShouldSerializeMaxWidth()
				{
					// Tool is dereferenced without a null check here, so this must only be called
					// once a tool is attached.
					return this.Tool.ShouldSerializeWidthProperties && this.maxWidth != -1;
				}

				/// <summary>
				/// Resets the <see cref="MaxWidth"/> property to its default state.
				/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
				public void ResetMaxWidth()
				{
					// Skipped for tools without their own widths, because the setter would throw.
					if(this.Tool.ShouldSerializeWidthProperties)
						this.MaxWidth = -1;
				}

				#endregion //MaxWidth

				#region MinWidth
		
				/// <summary>
				/// An Integer value indicating the minimum width (relative to the width property) that the <see cref="ToolBase"/> is allowed when being resized at run-time by the end user.
				/// </summary>
				/// <remarks>
				/// <p class="body">The <see cref="MinWidth"/> property only applies when the <b>ToolBase</b> is a <see cref="PopupMenuTool"/> or <see cref="ComboBoxTool"/>. The <b>MinWidth</b> is measured in pixels and is only applicable to instances of these tools.  The first instance of these tools in their respective main toolbar or popup menu will be given the specified <b>MinWidth</b> setting and any repeated instances of the popup menu or combo box in the same main toolbar or popup menu will be given the same relative width on the respective toolbar/popup menu. An application can apply a specific <b>Width</b> setting to any specific instance of a popup menu or combo box tool. A MinWidth of -1 is the default and indicates that this property hasn't been set. When MinWidth is -1, there is no restriction on the minimum width that the tool can become at run-time by the end user; the tool can be minimized right down to where only the display icon is showing.</p>
				/// <p class="note"><b>Note:</b> if the user shrinks a tool that is embedded in the application to less that the size of the texts shown, then the user will see 3 dots at the end of the text to indicate that there isn't enough space to show the full text. Here is an example where a user has chosen a font that is too large for the Name tool at its current size:<br/> <image src="toolbarsimages/toolbarsmanagerconceptsamples_4.jpg"/></p>
				/// <p class="body">You can turn off the display of the 3 dots by setting the <see cref="UltraToolbarsManager.DefaultAppearance"/> appearance object's Flags to AppearanceFlags.TextTrimming.</p>
				/// </remarks>
				[ LocalizedCategory( "LC_Appearance" ) ]
				[ LocalizedDescription("LD_ToolPropsBase_P_MinWidth") ]
		public int MinWidth
				{
					get
					{
						if(this.Tool != null && false == this.Tool.ShouldSerializeWidthProperties)
							return this.Tool.WidthResolved;
						
						return this.minWidth;
					}
					set
					{
						if(this.Tool != null && false == this.Tool.ShouldSerializeWidthProperties)
							throw new InvalidOperationException(ResourceStrings.GetString("LER_Exception_8", this.Tool.GetType().ToString()));
						
						if(value != this.minWidth)
						{
							this.NotifyToolChanging();

							this.minWidth = value ;
							this.NotifyPropChange( PropertyIds.MinWidth );
						}
					}
				}

				/// <summary>
				/// Indicates whether the <see cref="MinWidth"/> property should be persisted.
				/// </summary>
				/// <returns>A boolean value indicating whether the <see cref="MinWidth"/> property should be persisted.</returns>
				/// <remarks>
				/// <p class="body">This property is used at design-time by the Microsoft Visual Studio code generator. It is not intended to be called directly from your code.</p>
				/// </remarks>
		protected internal bool ShouldSerializeMinWidth()
				{
					return this.Tool.ShouldSerializeWidthProperties && this.minWidth != -1;
				}

				/// <summary>
				/// Resets the <see cref="MinWidth"/> property to its default state.
				/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
				public void ResetMinWidth()
				{
					// Guarded for the same reason as ResetMaxWidth; the setter throws for tools
					// without their own widths.
					if(this.Tool.ShouldSerializeWidthProperties)
						this.MinWidth = -1;
				}

				#endregion //MinWidth

				#region Width
		
		/// <summary>
				/// An Integer value indicating the width that the <see cref="ToolBase"/> will be at load-time when it is a <see cref="PopupMenuTool"/> or a <see cref="ComboBoxTool"/>.
				/// </summary>
				[ LocalizedCategory( "LC_Appearance" ) ]
				[ LocalizedDescription("LD_ToolPropsBase_P_Width") ]
		public int Width
				{
					get
					{
						if(this.Tool != null && false == this.Tool.ShouldSerializeWidthProperties)
							return this.Tool.WidthResolved;


						return this.widthResolved;
					}
					set
					{
						if(this.Tool != null && false == this.Tool.ShouldSerializeWidthProperties)
							throw new InvalidOperationException(ResourceStrings.GetString("LER_Exception_9", this.Tool.GetType().ToString()));

						if(value != this.widthResolved)
						{
							this.NotifyToolChanging();

							this.widthResolved = value ;
							this.NotifyPropChange( PropertyIds.Width );
						}
					}
				}

		/// <summary>
				/// Indicates whether the <see cref="Width"/> property should be persisted.
				/// </summary>
				/// <returns>A boolean value indicating whether the <see cref="Width"/> property should be persisted.</returns>
				/// <remarks>
				/// <p class="body">This property is used at design-time by the Microsoft Visual Studio code generator. It is not intended to be called directly from your code.</p>
				/// </remarks>
		protected internal bool ShouldSerializeWidth()
				{
					// Uses >= 0 rather than != -1, so 0 is a persisted width while every negative
					// value counts as unset.
					return this.Tool.ShouldSerializeWidthProperties && this.widthResolved >= 0;
				}

				/// <summary>
				/// Resets the <see cref="Width"/> property to its default state.
				/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
				public void ResetWidth()
				{
					if(this.Tool.ShouldSerializeWidthProperties)
						this.Width = -1;
				}

				#endregion //Width
		
			#endregion //Public Properties

			#region Methods

		#region Reset

		/// <summary>
		/// Resets properties to their default values.
		/// </summary>
		public virtual void Reset()
		{
            // Each reset goes through its public setter where one exists, so validation and change
            // notifications fire per property. The width resets are skipped for tools without
            // their own widths.
            ResetAppearancesSmall();
            ResetAppearancesLarge();
            this.ResetCaption();
            this.ResetDisplayStyle();
            this.ResetMaxWidth();
            this.ResetMinWidth();
            this.ResetTag();
            this.ResetWidth();
		}

		#endregion // Reset

		#region ShouldSerialize

		/// <summary>
				/// Returns whether any properties have non-default values.
				/// </summary>
		/// <returns>True if any property has been changed, otherwise returns false.</returns>
				/// <remarks>
				/// <p class="body">This method is used to determine whether to serialize the properties.  It will return true if any property has been modified from its default value.</p>
				/// </remarks>
		protected internal virtual bool ShouldSerialize()
				{
					// Short-circuit OR; the width checks touch Tool, so this needs an attached
					// tool unless an earlier check already returned true.
					return this.ShouldSerializeAppearancesSmall() ||
							this.ShouldSerializeAppearancesLarge() ||
							this.ShouldSerializeCaption() ||
							this.ShouldSerializeDisplayStyle() ||
							this.ShouldSerializeMaxWidth() ||
							this.ShouldSerializeMinWidth() ||
							this.ShouldSerializeTag() ||
							this.ShouldSerializeWidth();
				}

				#endregion //ShouldSerialize		
		
		/// <summary>
		/// Tool instance is initialized.
		/// </summary>
		/// <param name="tool">Tool.</param>
		protected internal virtual void Initialize( ToolBase tool )
		{
			// Re-attaches only the looks that already exist, for example those restored by
			// deserialization, so they point back at this object; nothing new is allocated.
			if ( this.appearancesSmall != null )
				this.appearancesSmall.AttachToolProps( this );

			if ( this.appearancesLarge != null )
				this.appearancesLarge.AttachToolProps( this );
		}

		/// <summary>
		/// Writes the fields directly instead of using the setters, so no change notifications or
		/// tool checks fire during the copy.
		/// </summary>
		internal void CopyFrom( ToolPropsBase source )
		{
			// First the object.
			if ( source.HasAppearancesSmall )
				this.AppearancesSmall.CopyFrom( source.AppearancesSmall );

			if ( source.HasAppearancesLarge )
				this.AppearancesLarge.CopyFrom( source.AppearancesLarge );

			this.displayStyle = source.DisplayStyle;

			// The width values are only copied when the source tool supports its own width settings.
			//
			if(source.Tool == null || source.Tool.ShouldSerializeWidthProperties)
			{
				this.maxWidth = source.MaxWidth;
				this.minWidth = source.MinWidth;
				this.widthResolved = source.Width;
			}

			// Copy values.
			this.caption			= source.Caption;
		}

        /// <summary>
        /// Merges at most one of this object's looks into appData. Menu placement is checked before
        /// toolbar placement, and the plain look is used only when the tool is on neither.
        /// MergeAppearance fills in only the values that flags do not already mark as set, so looks
        /// merged earlier in the resolution take precedence.
        /// </summary>
        internal void ResolveAppearance( ToolBase.AppearanceResolutionPhase phase,
			ref AppearanceData appData, ref AppearancePropFlags flags, bool isLarge, bool isOnMenus, bool isOnToolbars )
        {
			switch ( phase )
			{
				case ToolBase.AppearanceResolutionPhase.Tool:

					// Merge "on menu" and "on toolbar" tool appearances.
					//
					if ( isOnMenus ) 
					{
						if ( isLarge )
						{
							// The Has checks avoid allocating empty looks during painting, since
							// reading AppearancesLarge or AppearanceOnMenu directly would create
							// them.
							if ( this.HasAppearancesLarge && this.appearancesLarge.HasAppearanceOnMenu )
								AppearanceData.MergeAppearance( ref appData, this.appearancesLarge.AppearanceOnMenu.Data, ref flags );
						}
						else
						{
							if ( this.HasAppearancesSmall && this.appearancesSmall.HasAppearanceOnMenu )
								AppearanceData.MergeAppearance( ref appData, this.appearancesSmall.AppearanceOnMenu.Data, ref flags );
						}
					}
					else if ( isOnToolbars )
					{
						if ( isLarge )
						{
							if ( this.HasAppearancesLarge && this.appearancesLarge.HasAppearanceOnToolbar )
								AppearanceData.MergeAppearance( ref appData, this.appearancesLarge.AppearanceOnToolbar.Data, ref flags );
						}
						else
						{
							if ( this.HasAppearancesSmall && this.appearancesSmall.HasAppearanceOnToolbar )
								AppearanceData.MergeAppearance( ref appData, this.appearancesSmall.AppearanceOnToolbar.Data, ref flags );
						}
					}
						
					// Merge non "on menu" and non "on toolbar" tool appearances.
					//
					else			
					{
						if ( isLarge )
						{
							if ( this.HasAppearancesLarge && this.appearancesLarge.HasAppearance )
								AppearanceData.MergeAppearance( ref appData, this.appearancesLarge.Appearance.Data, ref flags );
						}
						else
						{
							if ( this.HasAppearancesSmall && this.appearancesSmall.HasAppearance )
								AppearanceData.MergeAppearance( ref appData, this.appearancesSmall.Appearance.Data, ref flags );
						}
					}
					break;

				// Same menu, then toolbar, then plain order as the Tool phase, using the hot-track
				// looks.
				case ToolBase.AppearanceResolutionPhase.HotTrack:

					// Merge "on popup menu" and "on toolbar" tool hot track appearances.
					//
					if ( isOnMenus ) 
					{
						if ( isLarge )
						{
							if ( this.HasAppearancesLarge && this.appearancesLarge.HasHotTrackAppearanceOnMenu )
								AppearanceData.MergeAppearance( ref appData, this.appearancesLarge.HotTrackAppearanceOnMenu.Data, ref flags );
						}
						else
						{
							if ( this.HasAppearancesSmall && this.appearancesSmall.HasHotTrackAppearanceOnMenu )
								AppearanceData.MergeAppearance( ref appData, this.appearancesSmall.HotTrackAppearanceOnMenu.Data, ref flags );
						}
					}
					else if ( isOnToolbars )
					{
						if ( isLarge )
						{
							if ( this.HasAppearancesLarge && this.appearancesLarge.HasHotTrackAppearanceOnToolbar )
								AppearanceData.MergeAppearance( ref appData, this.appearancesLarge.HotTrackAppearanceOnToolbar.Data, ref flags );
						}
						else
						{
							if ( this.HasAppearancesSmall && this.appearancesSmall.HasHotTrackAppearanceOnToolbar )
								AppearanceData.MergeAppearance( ref appData, this.appearancesSmall.HotTrackAppearanceOnToolbar.Data, ref flags );
						}
					}
						
					// Merge non "on popup menu" and non "on toolbar" tool hot track appearances.
					else			
					{
						if ( isLarge )
						{
							if ( this.HasAppearancesLarge && this.appearancesLarge.HasHotTrackAppearance )
								AppearanceData.MergeAppearance( ref appData, this.appearancesLarge.HotTrackAppearance.Data, ref flags );
						}
						else
						{
							if ( this.HasAppearancesSmall && this.appearancesSmall.HasHotTrackAppearance )
								AppearanceData.MergeAppearance( ref appData, this.appearancesSmall.HotTrackAppearance.Data, ref flags );
						}
					}
					break;

				// Same order again, using the pressed looks. Any other phase value merges nothing.
				case ToolBase.AppearanceResolutionPhase.Pressed:

					// Merge "on popup menu" and "on toolbar" tool pressed appearances.
					//
					if ( isOnMenus ) 
					{
						if ( isLarge )
						{
							if ( this.HasAppearancesLarge && this.appearancesLarge.HasPressedAppearanceOnMenu )
								AppearanceData.MergeAppearance( ref appData, this.appearancesLarge.PressedAppearanceOnMenu.Data, ref flags );
						}
						else
						{
							if ( this.HasAppearancesSmall && this.appearancesSmall.HasPressedAppearanceOnMenu )
								AppearanceData.MergeAppearance( ref appData, this.appearancesSmall.PressedAppearanceOnMenu.Data, ref flags );
						}
					}
					else if ( isOnToolbars )
					{
						if ( isLarge )
						{
							if ( this.HasAppearancesLarge && this.appearancesLarge.HasPressedAppearanceOnToolbar )
								AppearanceData.MergeAppearance( ref appData, this.appearancesLarge.PressedAppearanceOnToolbar.Data, ref flags );
						}
						else
						{
							if ( this.HasAppearancesSmall && this.appearancesSmall.HasPressedAppearanceOnToolbar )
								AppearanceData.MergeAppearance( ref appData, this.appearancesSmall.PressedAppearanceOnToolbar.Data, ref flags );
						}
					}
						
					// Merge non "on popup menu" and non "on toolbar" tool pressed appearances.
					//
					else			
					{
						if ( isLarge )
						{
							if ( this.HasAppearancesLarge && this.appearancesLarge.HasPressedAppearance )
								AppearanceData.MergeAppearance( ref appData, this.appearancesLarge.PressedAppearance.Data, ref flags );
						}
						else
						{
							if ( this.HasAppearancesSmall && this.appearancesSmall.HasPressedAppearance )
								AppearanceData.MergeAppearance( ref appData, this.appearancesSmall.PressedAppearance.Data, ref flags );
						}
					}
					break;
			}
		}

        /// <summary>
        /// Called by every setter before it assigns a value. It is a no-op when no tool is
        /// attached, for example during deserialization or before Initialize runs.
        /// </summary>
        internal void NotifyToolChanging()
		{
			if ( null != this.Tool )
				this.Tool.ValidateKeyChange();
		}
		#endregion //Methods
	}

    #endregion //ToolPropsBase

	#region InstanceProps

	/// <summary>
	/// Object used to store instance behavior properties.
	/// </summary>
	[ Serializable() ]
	[ TypeConverter( typeof( ExpandableObjectConverter ) ) ]
	public partial class InstanceProps : ToolPropsBase, ISerializable
	{
		#region Member Variables

		private ToolBase			tool					= null;
		/// <summary>
		/// The default is true; ShouldSerializeRecentlyUsed and ResetRecentlyUsed hard-code the
		/// same value, and all three must agree.
		/// </summary>
		private bool				recentlyUsed			= true;
		private bool				isFirstInGroup			= false;
		private DefaultableBoolean	visible					= DefaultableBoolean.Default;
		private DefaultableBoolean	spring					= DefaultableBoolean.Default;

		#endregion //Member Variables

		#region Constructor

		internal InstanceProps( ToolBase tool )
			: base()
        {
			this.tool = tool;
        }

		#endregion //Constructor

		#region Serialization 

		/// <summary>
		/// ISerialization implementation.
		/// </summary>
		protected InstanceProps(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
			// The field initializers already set these values; they are assigned again here so
			// that any entry missing from the stream leaves a known default. The tool is attached
			// later through Initialize.
			this.tool					= null;
			this.recentlyUsed			= true;
			this.isFirstInGroup			= false;
			this.visible				= DefaultableBoolean.Default;
			this.spring					= DefaultableBoolean.Default;

			foreach ( SerializationEntry entry in info )
			{
				switch ( entry.Name )
				{
					case "IsFirstInGroup":
						this.isFirstInGroup = (bool)Utils.DeserializeProperty( entry, typeof(bool), this.isFirstInGroup );
						break;
					case "RecentlyUsed":
						this.recentlyUsed = (bool)Utils.DeserializeProperty( entry, typeof(bool), this.recentlyUsed );
						break;
					case "Spring":
						this.spring = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof(DefaultableBoolean), this.spring );
						break;
					case "Visible":
						this.visible = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof(DefaultableBoolean), this.visible );
						break;
				}
			}
		}
		

		/// <summary>
		/// Explicit implementation. It writes the base entries first and then the instance entries,
		/// all into one flat set of names, so a name must not repeat between the two levels.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context ) 
		{
			base.GetObjectData( info, context );

			if ( this.ShouldSerializeIsFirstInGroup() )
				Utils.SerializeProperty( info, "IsFirstInGroup", this.isFirstInGroup );

			if ( this.ShouldSerializeRecentlyUsed() )
				Utils.SerializeProperty( info, "RecentlyUsed", this.recentlyUsed );

			if ( this.ShouldSerializeSpring() )
				Utils.SerializeProperty( info, "Spring", this.spring );

			if ( this.ShouldSerializeVisible() )
				Utils.SerializeProperty( info, "Visible", this.visible );
		}

		#endregion // Serialization 
		
		#region Initialize

		/// <summary>
		/// Initializes the object that implements this interface.
		/// </summary>
		/// <param name="tool">Tool tool.</param>
		protected internal override void Initialize( ToolBase tool )
		{
			// Set before the base call, because base initialization can reach Tool through the
			// looks it re-attaches.
			this.tool = tool;

			base.Initialize( tool );
		}

		#endregion //Initialize

		#region Public Properties

		#region IsFirstInGroup

		/// <summary>
		/// Indicates whether the tool instance will use a separator in its display to offset itself from the previous tool instance on the menu/toolbar.
		/// </summary>
		/// <remarks>
		/// <p class="body">For popup menus, only instances in the Popups collection or Subtools collection of the <see cref="PopupMenuTool"/> have this property. For toolbars, only instances in the <see cref="ToolbarBase.Tools"/> collection have this property. For comboboxes, only instances in the <see cref="ComboBoxTool.Subtools"/> collection have this property.</p>
		/// </remarks>
		[ LocalizedCategory( "LC_Behavior" ) ]
		[ LocalizedDescription("LD_InstanceProps_P_IsFirstInGroup") ]
		public bool IsFirstInGroup
		{
			get
			{
				return this.isFirstInGroup;
			}

			set
			{
				if ( value != this.isFirstInGroup )
				{
					this.NotifyToolChanging();

					this.isFirstInGroup = value;
					this.NotifyPropChange( PropertyIds.IsFirstInGroup );
				}
			}
		}

		/// <summary>
		/// Returns true if the <see cref="IsFirstInGroup"/> property differs from its default (false).
		/// </summary>
		protected internal bool ShouldSerializeIsFirstInGroup()
		{
			return this.isFirstInGroup;
		}

		/// <summary>
		/// Resets the <see cref="IsFirstInGroup"/> property to its default state.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetIsFirstInGroup()
		{
			this.IsFirstInGroup = false;
		}

		#endregion //IsFirstInGroup

		#region RecentlyUsed

		/// <summary>
		/// Indicates whether the tool instance will be displayed by default if the <see cref="PopupMenuTool"/> has its <see cref="PopupMenuTool.ShowOnlyRecentlyUsedItems"/> set to true.
		/// </summary>
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ LocalizedDescription("LD_InstanceProps_P_RecentlyUsed") ]
		public bool RecentlyUsed
		{
			get
			{
				return this.recentlyUsed ;
			}

			set
			{
				if ( value != this.recentlyUsed )
				{
					this.NotifyToolChanging();

					this.recentlyUsed = value;
					this.NotifyPropChange( PropertyIds.RecentlyUsed );
				}
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="RecentlyUsed"/> property should be persisted.
		/// </summary>
		/// <returns>A boolean value indicating whether the <see cref="RecentlyUsed"/> property should be persisted.</returns>
		/// <remarks>
		/// <p class="body">This property is used at design-time by the Microsoft Visual Studio code generator. It is not intended to be called directly from your code.</p>
		/// </remarks>
		protected bool ShouldSerializeRecentlyUsed()
		{
			// Must match the field initializer and ResetRecentlyUsed; otherwise a reset value
			// would still be persisted.
			bool defaultValue = true;

			return this.recentlyUsed != defaultValue;
		}

		/// <summary>
		/// Resets the <see cref="RecentlyUsed"/> property to its default state.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetRecentlyUsed()
		{
			this.RecentlyUsed = true;
		}

		#endregion //RecentlyUsed

		#region Spring

		/// <summary>
		/// Indicates whether the tool instance will be pushed as far as possible to the right on the menu/toolbar.
		/// </summary>
		/// <remarks>
		/// <p class="body">Using this property provides a quick way to align tools on a toolbar to the left and to the right of the toolbar using only spring tools. For example, to position tools on the toolbar as follows:</p><p class="body"><image src="createtoolbar13.gif"/></p><p class="body">the New Folder and Views tools were set with their <see cref="Spring"/> property set to <b>True</b>. In this way, the Views group of tools will be aligned to the right of the toolbar as the user resizes the main application form.</p>
		/// </remarks>
		[ LocalizedCategory( "LC_Behavior" ) ]
		[ LocalizedDescription("LD_InstanceProps_P_Spring") ]
		public DefaultableBoolean Spring
		{
			get
			{
				return this.spring ;
			}

			set
			{
				if ( value != this.spring )
				{
					this.NotifyToolChanging();

					// Validation comes after NotifyToolChanging, the same order used by
					// DisplayStyle.
					if ( !System.Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new InvalidEnumArgumentException( ResourceStrings.GetString("LE_V2_Exception_9") );

					this.spring = value;
					this.NotifyPropChange( PropertyIds.Spring );
				}
			}
		}

		/// <summary>
		/// Indicates whether the <see cref="Spring"/> property should be persisted.
		/// </summary>
		/// <returns>A boolean value indicating whether the <see cref="Spring"/> property should be persisted.</returns>
		/// <remarks>
		/// <p class="body">This property is used at design-time by the Microsoft Visual Studio code generator. It is not intended to be called directly from your code.</p>
		/// </remarks>
        protected internal bool ShouldSerializeSpring()
		{
			return this.spring != DefaultableBoolean.Default;

		}

		/// <summary>
		/// Resets the <see cref="Spring"/> property to its default state.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetSpring()
		{
			this.Spring = DefaultableBoolean.Default;
		}

		#endregion //Spring

        #region Tool

		/// <summary>
		/// Returns an <see cref="ToolBase"/> derived object that represents the tool that the instance is using.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		protected internal override ToolBase Tool
		{
			get
			{
				return this.tool;
			}
		}

		#endregion //Tool

		#region Visible

		/// <summary>
		/// Determines whether the tool instance displays on toolbars and/or menus or not.
		/// </summary>
		[ LocalizedCategory( "LC_Appearance" ) ]
		[ LocalizedDescription("LD_InstanceProps_P_Visible") ]
		public DefaultableBoolean Visible
		{
			get
			{
				return this.visible ;
			}

			set
			{
				if ( value != this.visible )
				{
					this.NotifyToolChanging();

					if ( !System.Enum.IsDefined( typeof( DefaultableBoolean ), value ) )
						throw new InvalidEnumArgumentException( ResourceStrings.GetString("LE_V2_Exception_10") );

					this.visible = value;
					this.NotifyPropChange( PropertyIds.Visible );
				}
			}
		}
		
		/// <summary>
		/// Indicates whether the <see cref="Visible"/> property should be persisted.
		/// </summary>
		/// <returns>A boolean value indicating whether the <see cref="Visible"/> property should be persisted.</returns>
		/// <remarks>
		/// <p class="body">This property is used at design-time by the Microsoft Visual Studio code generator. It is not intended to be called directly from your code.</p>
		/// </remarks>
        protected internal bool ShouldSerializeVisible()
		{
			return this.visible != DefaultableBoolean.Default;
		}

		/// <summary>
		/// Resets the <see cref="Visible"/> property to its default state.
		/// </summary>
		[EditorBrowsableAttribute(EditorBrowsableState.Never)]
		public void ResetVisible()
		{
			this.Visible = DefaultableBoolean.Default;
		}

		#endregion //Visible

		#endregion //Public Properties		

		#region Base Class Overrides
		
		#region ToolbarsManager

        /// <summary>
		/// Returns the <see cref="UltraToolbarsManager"/> object that is associated with the instance properties object.
		/// </summary>
		protected internal override UltraToolbarsManager ToolbarsManager
		{
			get
			{
				// Null until a tool is attached, which happens either through the constructor or
				// through Initialize.
				return null != this.tool ? this.tool.ToolbarsManager : null;
			}
		}
		#endregion //ToolbarsManager

		#region Reset

		/// <summary>
		/// Resets properties to their default values.
		/// </summary>
		public override void Reset()
		{
            // base first
            //
            base.Reset();

            // Runs after the base reset, so the shared properties are already at their defaults
            // when these notifications fire.
            this.ResetIsFirstInGroup();
            this.ResetRecentlyUsed();
            this.ResetSpring();
            this.ResetVisible();
		}

		#endregion Reset
		
		#endregion Base Class Overrides

		#region Methods

		internal InstanceProps Clone( ToolBase tool )
		{
			// The new properties are bound to the tool that is passed in, not to this object's
			// tool. Their width copy then depends on whether this object's tool supports widths.
			InstanceProps newInstance = new InstanceProps( tool );

			newInstance.CopyInstanceFrom( this );

			return newInstance;
		}

		/// <summary>
		/// Copies the properties from another InstanceProps object.
		/// </summary>
		/// <param name="source"><see cref="InstanceProps"/> from which to copy from.</param>
		internal void CopyInstanceFrom( InstanceProps source )
		{
			// First base things.
			base.CopyFrom( source );
			
			this.isFirstInGroup = source.IsFirstInGroup;
			this.recentlyUsed = source.RecentlyUsed;
            this.spring = source.Spring;
			this.visible = source.Visible;
		}

		/// <summary>
		/// Returns whether any properties have non-default values.
				/// </summary>
		/// <returns>True if any property has been changed, otherwise returns false.</returns>
				/// <remarks>
				/// <p class="body">This method is used to determine whether to serialize the properties.  It will return true if any property has been modified from its default value.</p>
				/// </remarks>
		protected internal override bool ShouldSerialize()
		{
					return base.ShouldSerialize()		||
							this.ShouldSerializeIsFirstInGroup()	||
							this.ShouldSerializeRecentlyUsed()		||
							this.ShouldSerializeSpring()			||
							this.ShouldSerializeVisible();
		}		
		
		#endregion //Methods
	}
	#endregion //InstanceProps
}
