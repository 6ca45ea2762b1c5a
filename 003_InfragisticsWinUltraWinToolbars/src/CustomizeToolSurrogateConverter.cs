using System;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;

namespace Infragistics.Win.UltraWinToolbars
{
	#region CustomizeToolSurrogate

	/// <summary>
	/// A wrapper class to expose the properties of a button that should be 
	/// shown in the property grid.
	/// </summary>
	[TypeConverter(typeof(Infragistics.Win.UltraWinToolbars.CustomizeToolSurrogateConverter))]
	internal class CustomizeToolSurrogate
	{
		/// <summary>
		/// Instances are described in the grid only through CustomizeToolSurrogateConverter.
		/// </summary>
		private ToolBase tool = null;

		public CustomizeToolSurrogate( ToolBase tool )
		{
			this.tool = tool;
		}

		internal ToolBase Tool
		{
			get
			{
				return tool;
			}
		}
	}
	#endregion //CustomizeToolSurrogate

	#region CustomizeToolSurrogateConverter

	/// <summary>
	/// Summary description for CustomizeToolSurrogateConverter.
	/// </summary>
	[EditorBrowsable( EditorBrowsableState.Never )]
	public sealed class CustomizeToolSurrogateConverter : System.ComponentModel.TypeConverter
	{
		public CustomizeToolSurrogateConverter() : base()
		{
		}

		public  override bool GetPropertiesSupported( ITypeDescriptorContext context )
		{
			return true;
		}

		/// <summary>
		/// Returns null for anything that is not a CustomizeToolSurrogate.
		/// </summary>
		public override PropertyDescriptorCollection GetProperties
			( ITypeDescriptorContext context, object value, Attribute[] attributes )
		{
			PropertyDescriptorCollection props = null;

			CustomizeToolSurrogate surrogate = value as CustomizeToolSurrogate;
			if ( null != surrogate )
			{
				//Get the properties of the underlying tool instance
				PropertyDescriptorCollection surrogateProps = TypeDescriptor.GetProperties( surrogate.Tool );

				// first determine how many properties we should be exposing
				int propCount = 0;
				// The first pass counts the visible properties so that the array can be sized
				// exactly; both passes must use the same HiddenProperty test.
				foreach ( PropertyDescriptor propDescriptor in surrogateProps )
				{
					if ( false == this.HiddenProperty( propDescriptor ) )
						// we want to expose this property, so increment our count
						propCount++;
				}

				// now declare an array of PropertyDescriptors big enough to hold all the props we to expose
				PropertyDescriptor[] propsToReturn = new PropertyDescriptor[propCount];

				// Create a ToolPropertyDescriptor for each exposed property and place it
				// in the array	
				int index = 0;
				foreach ( PropertyDescriptor p in surrogateProps )
				{
					if ( false == this.HiddenProperty( p ) )
					{
						// Each descriptor reads and writes through the wrapped tool instead of the
						// component the grid passes in.
						propsToReturn[index] = new ToolPropertyDescriptor( p, p.DisplayName, surrogate.Tool );
						index++;
					}
				}

				//Replace the parameter instance with the instance of the underlying tool for the component
				props = new PropertyDescriptorCollection( propsToReturn );
			}

			return props;
		}

		/// <summary>
		/// Hides non-browsable properties and a fixed set of internal ones, matched by display
		/// name.
		/// </summary>
		private bool HiddenProperty( PropertyDescriptor prop )
		{
			if ( false == prop.IsBrowsable )
				return true;

			switch ( prop.DisplayName  )
			{
				case "InstanceProps":
				case "Key":
				case "SharedProps":
				case "Tag":
					return true;
			}

			return false;
		}
	}
	#endregion //CustomizeToolSurrogateConverter

	#region ToolPropertyDescriptor

	/// <summary>
	/// Forwards metadata and value access to the wrapped descriptor, always against the stored tool
	/// and ignoring the component argument.
	/// </summary>
	internal class ToolPropertyDescriptor : PropertyDescriptor
	{
		private PropertyDescriptor underlyingItem = null;
		private ToolBase tool = null;

		/// <summary>
		/// It is named by display name, so two underlying properties that share a display name
		/// produce duplicate names.
		/// </summary>
		public ToolPropertyDescriptor( PropertyDescriptor underlyingDescriptor, string name,
			ToolBase tool ) : base ( name, null )
		{
			this.underlyingItem = underlyingDescriptor;
			this.tool = tool;
		}

		public override string Category
		{
			get
			{
				return underlyingItem.Category;
			}
		}


		public override System.Type ComponentType
		{
			get
			{
				return underlyingItem.ComponentType;
			}
		}

		public override bool IsReadOnly
		{
			get
			{
				return underlyingItem.IsReadOnly;
			}
		}

		public override Type PropertyType
		{
			get
			{
				return underlyingItem.PropertyType;
			}
		}

		public override TypeConverter Converter
		{
			get
			{
				return underlyingItem.Converter;
			}
		}
		public override AttributeCollection Attributes
		{
			get
			{
				return underlyingItem.Attributes;
			}
		}

		public override bool CanResetValue(object component)
		{
			return this.underlyingItem.CanResetValue( tool );
		}

		public override object GetValue(object component)
		{
			//Return the value of the attribute from the underlying Tool
			return underlyingItem.GetValue( tool );
		}

		public override void ResetValue(object component)
		{
			this.underlyingItem.ResetValue( tool );
		}

		public override void SetValue(object component, object value)
		{
			// Always set value on the tool
			this.underlyingItem.SetValue( tool, value );
		}

		public override bool ShouldSerializeValue(object component)
		{
			return this.underlyingItem.ShouldSerializeValue( tool );
		}
	}
	#endregion ToolPropertyDescriptor
}
