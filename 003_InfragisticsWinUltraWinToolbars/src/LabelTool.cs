#region Using directives

using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;

using Infragistics.Win;

#endregion // Using directives

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// A tool for simple text with borders around it.
	/// </summary>
	/// <remarks>
	/// <p class="body">A <b>LabelTool</b> is simple text with borders around it. The 
	/// <see cref="ButtonToolInstanceProps.ButtonStyle">ButtonStyle</see> of a 
	/// LabelTool instance is always ButtonOnly.</p>
	/// <p class="body">The text of a label is read from the <see cref="ToolProps.Caption">Caption</see> 
	/// property. The alignment and wrapping options of the text are controlled by the LabelTool's
	/// <see cref="ToolAppearances.TextHAlign">TextHAlign</see>, 
	/// <see cref="ToolAppearances.TextVAlign">TextVAlign</see>, 
	/// and <see cref="ToolAppearances.TextOrientation">TextOrientation</see> properties.</p>
	/// <p class="body">Additionally, the appearances of a label tool are controlled in a 
	/// slightly different way. To reduce clutter in the API and keep the 2 different kinds of appearances
	/// together, all appearance related properties are grouped under a single 
	/// <see cref="ToolProps.AppearancesSmall">AppearancesSmall</see> and 
	/// <see cref="ToolProps.AppearancesLarge">AppearancesLarge</see> properties.</p>
	/// <p class="body">Use the following table to determine which appearance to set:</p>
	/// <table class="indented">
	/// 	<tr>
	/// 		<th>Appearance</th>
	/// 		<th>Appearance property</th>
	/// 		<th>When the appearance is used</th>
	/// 	</tr>
	/// 	<tr>
	/// 		<td class="label">Normal Appearance</td>
	/// 		<td class="xml">AppearancesSmall.Appearance</td>
	/// 		<td class="body">When the tool instance is displayed in it's normal state.</td>
	/// 	</tr>
	/// 	<tr>
	/// 		<td class="label">Normal Appearance</td>
	/// 		<td class="xml">AppearancesLarge.Appearance</td>
	/// 		<td class="body">When the tool instance is displayed in it's normal state. 
	/// 		Used only if the 
	/// 		<see cref="UltraToolbarsManager.ToolbarDisplayStyle">ToolbarDisplayStyle</see>
	/// 		is other than Office2000.</td>
	/// 	</tr>
	/// 	<tr>
	/// 		<td class="label">HotTrack Appearance</td>
	/// 		<td class="xml">AppearancesSmall.HotTrackAppearance</td>
	/// 		<td class="body">When the mouse moves over the display area of the tool 
	/// 		instance and it is not in the pressed state.</td>
	/// 	</tr>
	/// 	<tr>
	/// 		<td class="label">HotTrack Appearance</td>
	/// 		<td class="xml">AppearancesLarge.HotTrackAppearance</td>
	/// 		<td class="body">When the mouse moves over the display area of the tool 
	/// 		instance and it is not in the pressed state. Used only if the 
	/// 		<see cref="UltraToolbarsManager.ToolbarDisplayStyle">ToolbarDisplayStyle</see>
	/// 		is other than Office2000.</td>
	/// 	</tr>
	/// 	<tr>
	/// 		<td class="label">Pressed Appearance</td>
	/// 		<td class="xml">AppearancesSmall.PressedAppearance</td>
	/// 		<td class="body">When the tool instance is in the pressed state.</td>
	/// 	</tr>
	/// 	<tr>
	/// 		<td class="label">Pressed Appearance</td>
	/// 		<td class="xml">AppearancesLarge.PressedAppearance</td>
	/// 		<td class="body">When the tool instance is in the pressed state. Used only 
	/// 		if the <see cref="UltraToolbarsManager.ToolbarDisplayStyle">
	/// 		ToolbarDisplayStyle</see> is other than Office2000.</td>
	/// 	</tr>
	/// 	<tr>
	/// 		<td class="label">Appearance on toolbars overrides</td>
	/// 		<td class="xml">ToolbarsManager.Tools[“ToolKey”].AppearancesSmall.AppearanceOnToolbar</td>
	/// 		<td class="body">When the tool is displayed directly on a toolbar. 
	/// 		Overrides the other appearances while used.</td>
	/// 	</tr>
	/// 	<tr>
	/// 		<td class="label">Appearance on toolbars overrides</td>
	/// 		<td class="xml">ToolbarsManager.Tools[“ToolKey”].AppearancesLarge.AppearanceOnToolbar</td>
	/// 		<td class="body">When the tool is displayed directly on a toolbar. 
	/// 		Overrides the other appearances while used. Used only if the 
	/// 		<see cref="UltraToolbarsManager.ToolbarDisplayStyle">ToolbarDisplayStyle</see>
	/// 		is other than Office2000.</td>
	/// 	</tr>
	/// 	<tr>
	/// 		<td class="label">Appearance on toolbars overrides</td>
	/// 		<td class="xml">ToolbarsManager.Tools[“ToolKey”]HotTrackAppearancesSmall.HotTrackAppearanceOnToolbar</td>
	/// 		<td class="body">When the mouse moves over the display area of the tool 
	/// 		instance on the toolbar and it is not in the pressed state. Overrides the 
	/// 		other appearances while used.</td>
	/// 	</tr>
	/// 	<tr>
	/// 		<td class="label">Appearance on toolbars overrides</td>
	/// 		<td class="xml">ToolbarsManager.Tools[“ToolKey”]HotTrackAppearancesLarge.HotTrackAppearanceOnToolbar</td>
	/// 		<td class="body">When the mouse moves over the display area of the tool 
	/// 		instance on the toolbar and it is not in the pressed state. Overrides the 
	/// 		other appearances while used. Used only if the 
	/// 		<see cref="UltraToolbarsManager.ToolbarDisplayStyle">ToolbarDisplayStyle</see>
	/// 		is other than Office2000.</td>
	/// 	</tr>
	/// 	<tr>
	/// 		<td class="label">Appearance on toolbars overrides</td>
	/// 		<td class="xml">ToolbarsManager.Tools[“ToolKey”]PressedAppearancesSmall.PressedAppearanceOnToolbar</td>
	/// 		<td class="body">When the tool modifier key instance is in the pressed 
	/// 		state on a toolbar. Overrides the other appearances while used.</td>
	/// 	</tr>
	/// 	<tr>
	/// 		<td class="label">Appearance on toolbars overrides</td>
	/// 		<td class="xml">ToolbarsManager.Tools[“ToolKey”]PressedAppearancesLarge.PressedAppearanceOnToolbar</td>
	/// 		<td class="body">When the tool modifier key instance is in the pressed 
	/// 		state on a toolbar. Overrides the other appearances while used. 
	/// 		Used only if the <see cref="UltraToolbarsManager.ToolbarDisplayStyle">
	/// 		ToolbarDisplayStyle</see> is other than Office2000.</td>
	/// 	</tr>
	/// </table>
	/// </remarks>
	[ Serializable() ]
	[ TypeConverter( typeof( LabelTool.LabelToolConverter ) )]
	public class LabelTool : ToolBase, ISerializable
	{
		/// <summary>
		/// A fixed width used by other code for labels; it is internal and readonly.
		/// </summary>
		internal static readonly int		DefaultLabelWidth	= 100;

		#region Constructor
		
		/// <summary>
		/// Creates a new instance of LabelTool.
		/// </summary>
		/// <param name="key">Key that identifies the tool in the Tools collection.</param>
		public LabelTool( string key )
			: base( key )
		{
		}

		#endregion //Constructor

		#region Serialization 

		/// <summary>
		/// ISerialization implementation.
		/// </summary>
		protected LabelTool(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
		
		/// <summary>
		/// ISerialization implementation.
		/// </summary>
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// Forwards to the base class's protected GetObjectData, so a label adds no entries of
			// its own and its deserialization constructor reads nothing beyond the base.
			this.GetObjectData( info, context );
		}

		#endregion // Serialization 
		
		#region Base Class Overrides

		#region CanActivate

		/// <summary>
		/// Overridden. Returns or sets a boolean indicating whether the tool can become active when you click it on a menu or toolbar.
		/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden ) ]
		public override bool CanActivate
		{
			// Labels only display text; they never take activation from a click.
			get {	return false; }
		}

		#endregion //CanActivate

		#region CanSetToolWidth

		/// <summary>
		/// Returns true if <see cref="ToolBase"/> supports "width" behaviour set, false otherwise.
		/// When specific ToolBase has no width behaviour we have a set of properties ("width"), 
		/// designed for the instances itself.
		/// </summary>
		protected internal override bool CanSetToolWidth
		{
			get 
			{ 
				// Lets the width properties on instance properties hold a label's own widths
				// instead of mirroring the tool's resolved width.
				return true;
			}
		}

		#endregion //CanSetToolWidth
		
		#region CalculateLogicalSizeOfToolInstance

			/// <summary>
				/// overridden.
				/// </summary>
				/// <returns>The logical size of the button tool instance.</returns>
		protected internal override Size CalculateLogicalSizeOfToolInstance()
				{
					Size logicalSize = ButtonTool.CalculateToolDisplaySize( this );

					// Strips the edge margin on both sides from the button measurement but never
					// goes below DefaultSize. For example, a measured width of 80 with an
					// EdgeMargin of 2 gives 76, which is then raised to DefaultSize.Width if that
					// is larger.
					logicalSize.Width =  Math.Max( this.DefaultSize.Width, logicalSize.Width - 2 * ToolBase.EdgeMargin );
					logicalSize.Height = Math.Max( this.DefaultSize.Height, logicalSize.Height - 2 * ToolBase.EdgeMargin );

					return logicalSize;
				}

			#endregion //CalculateLogicalSizeOfToolInstance
		
			#region CanSetDisplayStyle
		
			/// <summary>
				/// Returns a boolean indicating whether the DisplayStyle can be set for an instance of this tool.
				/// </summary>
		[ Browsable( false ) ]
		[ DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden ) ]
		protected internal override bool CanSetDisplayStyle
				{
					get { return true; }
				}

				#endregion //CanSetDisplayStyle
		
		#region Clone
				
		/// <summary>
				/// Returns a copy of the tool.
				/// </summary>
				/// <param name="cloneNewInstance">
				/// True to additionally clone the tool instance properties to the new tool object instance. This should be false when cloning tools at design-time.
				/// </param>
				/// <returns>A copy of the tool.</returns>
		protected internal override ToolBase Clone( bool cloneNewInstance )
		{
			// The key is reused, so the clone still needs its own collection entry. All other
			// state is copied by InitializeFrom.
			LabelTool newTool = new LabelTool( this.Key );

			newTool.InitializeFrom( this, cloneNewInstance );

			return newTool;
		}

				#endregion //Clone

		#region GetToolbarUIElement

        /// <summary>
		/// Returns the <see cref="LabelToolUIElement"/> object.
		/// </summary>
		/// <param name="tool">Associated tool.</param>
		/// <param name="parentElement">The parent of the requested <see cref="UIElement"/></param>
		/// <param name="previousElement">A cached <see cref="UIElement"/> of the same type that can be reused to help with performance instead of creating a new one.</param>
		/// <param name="drawAsActive">Indicates whether the associated popup menu is showing.</param>
		/// <param name="drawAsPressed">Indicates whether the associated popup menu is in a pressed state.</param>
		/// <returns>Returns the <see cref="LabelToolUIElement"/> object.</returns>
		protected override UIElement GetToolbarUIElement( ToolBase tool, UIElement parentElement, UIElement previousElement, bool drawAsActive, bool drawAsPressed )
		{
			LabelToolUIElement element = null;

			// Check if it is possible to reuse the cached element
			//
			if ( null != previousElement && previousElement.GetType() == typeof( LabelToolUIElement ) )
			{
				element = previousElement as LabelToolUIElement;
				// The reused element is pointed at the current tool, because its previous tool can
				// be a different one.
				element.SetPrimaryTool( tool );
			}
			else
				element = new LabelToolUIElement( parentElement, tool );
			
			return element;
		}

		#endregion //GetToolbarUIElement

		#region GetToolbarUIElementType

		/// <summary>
		/// Returns the <see cref="Type"/> of the <see cref="UIElement"/> that can be used to represent the tool when it's drawn directly on a <see cref="ToolbarBase"/>.
		/// </summary>
		/// <returns>Returns the <see cref="LabelToolUIElement"/> type.</returns>
		protected internal override System.Type GetToolbarUIElementType( )
		{
			return typeof( LabelToolUIElement );
		}
		#endregion //GetToolbarUIElementType

		#region InitializeFrom

		/// <summary>
				/// Copies the properties from one tool object to another.
				/// </summary>
				/// <param name="sourceTool"><see cref="ToolBase"/> object from which the properties should be copied from.</param>
                /// <param name="cloneNewInstance">True to additionally copy the tool instance properties.</param>
		protected internal override void InitializeFrom( ToolBase sourceTool, bool cloneNewInstance )
				{
			// First the object.
			base.InitializeFrom( sourceTool, cloneNewInstance );
		}
				#endregion //InitializeFrom

		#region DefaultInstanceDisplaysTextOnToolbars

		/// <summary>
		/// Returns true if the default instance of the tool shows text in addition to the image.
		/// </summary>
		protected internal override bool DefaultInstanceDisplaysTextOnToolbars
		{
			get
			{
				// Labels show their caption on toolbars by default, unlike image-only buttons.
				return true;
			}
		}

		#endregion //DefaultInstanceDisplaysTextOnToolbars

			#endregion Base Class Overrides  	

		#region LabelToolConverter
            /// <summary>
            /// Type converter that allows a <see cref="LabelTool"/> to be persisted as an <see cref="InstanceDescriptor"/>.
            /// </summary>
		public class LabelToolConverter : ExpandableObjectConverter
		{
			/// <summary>
				/// Returns whether this object supports properties
				/// </summary>
				/// <returns>true if the ConvertTo method can convert the object to the specified type, otherwise false</returns>
				public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
				{
					// Lets the designer emit constructor code for the tool instead of a
					// property-by-property copy.
					if ( destinationType == typeof( InstanceDescriptor ) )
						return true;
					
					// Always call the base to see if it can perform the conversion.
					return base.CanConvertTo( context, destinationType );
				}
					
				/// <summary>
				/// Converts the given object to another type. The most common types to convert
				/// are to and from a string object. . The ConvertTo method can convert this object
				/// to a String type.
				/// </summary>
				/// <returns>The converted object.</returns>
				public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType) 
				{
					if ( destinationType == typeof( InstanceDescriptor ) )
					{
						// The descriptor uses only the key constructor and is marked incomplete
						// (false), so the designer also writes out the remaining properties as
						// separate statements.
						ConstructorInfo ctor = typeof( LabelTool ).GetConstructor( new Type[] { typeof( string ) } );

						LabelTool labelTool = (LabelTool)value;
						return new InstanceDescriptor( ctor, new object [] { labelTool.Key }, false );
					}
					return base.ConvertTo( context, culture, value, destinationType );
				}  			
		}
		#endregion //LabelToolConverter
	}
}
