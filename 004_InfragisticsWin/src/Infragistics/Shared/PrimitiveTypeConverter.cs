using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Globalization;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Infragistics.Shared
{
	/// <summary>
	/// Converter of a property of type object that holds a primitive value (a number, a string,
	/// a boolean, a date...): text typed in is converted to the type of the value the property
	/// holds now, so editing keeps the type.
	/// </summary>
	public class PrimitiveTypeConverter : TypeConverter
	{
		/// <summary>
		/// A value can be made from a string.
		/// </summary>
		public override bool CanConvertFrom( ITypeDescriptorContext context, Type sourceType )
		{
			return sourceType == typeof( string ) || base.CanConvertFrom( context, sourceType );
		}

		/// <summary>
		/// Converts the text to the type of the current value of the property; the text itself
		/// when there is no current value or it has another type than the primitive ones.
		/// </summary>
		public override object ConvertFrom( ITypeDescriptorContext context, CultureInfo culture, object value )
		{
			string text = value as string;

			if ( null == text )
				return base.ConvertFrom( context, culture, value );

			Type type = PrimitiveTypeConverter.GetCurrentValueType( context );

			if ( null == type || type == typeof( string ) || !PrimitiveTypeConverter.IsPrimitive( type ) )
				return text;

			return TypeDescriptor.GetConverter( type ).ConvertFromString( context, culture, text );
		}

		/// <summary>
		/// Gives the text of the value as the converter of its own type formats it.
		/// </summary>
		public override object ConvertTo( ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType )
		{
			if ( destinationType == typeof( string ) && null != value )
				return TypeDescriptor.GetConverter( value ).ConvertToString( context, culture, value );

			return base.ConvertTo( context, culture, value, destinationType );
		}

		internal static bool IsPrimitive( Type type )
		{
			return type.IsPrimitive || type == typeof( string ) || type == typeof( decimal ) || type == typeof( DateTime );
		}

		private static Type GetCurrentValueType( ITypeDescriptorContext context )
		{
			if ( null == context || null == context.PropertyDescriptor || null == context.Instance )
				return null;

			object current = context.PropertyDescriptor.GetValue( context.Instance );

			return null == current ? null : current.GetType();
		}
	}

	/// <summary>
	/// Editor of a property of type object that holds a primitive value: a drop-down list of the
	/// primitive types; choosing one converts the value to that type, or gives the type's
	/// default value when the value cannot be converted.
	/// </summary>
	public class PrimitiveTypeUITypeEditor : UITypeEditor
	{
		private static readonly Type[] types = new Type[]
		{
			typeof( string ), typeof( bool ), typeof( int ), typeof( long ), typeof( double ),
			typeof( decimal ), typeof( DateTime ), typeof( char ), typeof( byte )
		};

		/// <summary>
		/// The editor shows a drop-down list.
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle( ITypeDescriptorContext context )
		{
			return UITypeEditorEditStyle.DropDown;
		}

		/// <summary>
		/// Lets the user choose the type of the value and returns the value converted to it.
		/// </summary>
		public override object EditValue( ITypeDescriptorContext context, IServiceProvider provider, object value )
		{
			IWindowsFormsEditorService editorService = null != provider ?
				(IWindowsFormsEditorService)provider.GetService( typeof( IWindowsFormsEditorService ) ) : null;

			if ( null == editorService )
				return value;

			ListBox list = new ListBox();
			list.BorderStyle = BorderStyle.None;

			foreach ( Type type in PrimitiveTypeUITypeEditor.types )
			{
				list.Items.Add( type.Name );

				if ( null != value && value.GetType() == type )
					list.SelectedIndex = list.Items.Count - 1;
			}

			list.Height = list.ItemHeight * list.Items.Count;
			list.Click += delegate { editorService.CloseDropDown(); };
			editorService.DropDownControl( list );

			if ( list.SelectedIndex < 0 )
				return value;

			return PrimitiveTypeUITypeEditor.ChangeType( value, PrimitiveTypeUITypeEditor.types[ list.SelectedIndex ] );
		}

		private static object ChangeType( object value, Type type )
		{
			if ( null != value && value.GetType() == type )
				return value;

			try
			{
				if ( null != value )
					return Convert.ChangeType( value, type, CultureInfo.CurrentCulture );
			}
			catch ( Exception )
			{
			}

			return type == typeof( string ) ? string.Empty : Activator.CreateInstance( type );
		}
	}
}
