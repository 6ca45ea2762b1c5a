using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
    using System.ComponentModel;
    using System.Reflection;
    using System.Reflection.Emit;
    using System.Windows.Forms.Design;
    using System.Globalization;
    using Infragistics.Shared;

    /// <summary>
    /// Converts MRU lists for display and serialization in the property grid of the designer.
    /// </summary>
    public sealed class MRUListTypeConverter : TypeConverter
    {
        /// <summary>
        /// Override of the base class method handling the conversion to InstanceDescriptors.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="destinationType">The System.Type to convert the current object to.</param>
        /// <returns></returns>
        public override
            bool
            CanConvertTo(
            ITypeDescriptorContext context,
            Type destinationType
            )
        {
            if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
                return true;

            return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        /// Override of the base class method handling the conversion to InstanceDescriptors.
        /// </summary>
        /// <param name="context"></param>
        /// <param name="culture"></param>
        /// <param name="value"></param>
        /// <param name="destinationType">The System.Type to convert the MRU list object to.</param>
        /// <returns>The InstanceDescriptor of the object.</returns>
        public override
            object
            ConvertTo(
			ITypeDescriptorContext context,
            CultureInfo culture,
            object value,
            Type destinationType
            )
        {
            if (null == destinationType )
                throw new System.ArgumentNullException( ResourceStrings.GetString( "LE_V2_Exception_0" ) );

            if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) && value is object[] )
            {
                    // An array has no constructor that takes its items, so the list is described
                    // as a copy of itself made by Enumerable.ToArray, which keeps the items.
                    MethodInfo toArray = typeof( System.Linq.Enumerable ).GetMethod( "ToArray" ).MakeGenericMethod( typeof( object ) );
                    return new System.ComponentModel.Design.Serialization.InstanceDescriptor(toArray, new object[] { value });
            }

            // If the sourceType object is an array, see if its empty. If not, return the Count
            object[] arrValueToConvert = value as object[];

            string strDisplayString = string.Empty;

			if (arrValueToConvert != null && arrValueToConvert.Length > 0)
            {
                strDisplayString = "Count = " + arrValueToConvert.Length;
            }
			else
			{
				strDisplayString += ResourceStrings.GetString( "LDR_NoItems" );
			}

            return base.ConvertTo(context, culture, strDisplayString, destinationType);
        }
    }
}
