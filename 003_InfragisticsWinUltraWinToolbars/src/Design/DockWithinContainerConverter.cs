using Infragistics.Shared;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System;

namespace Infragistics.Win.UltraWinToolbars.Design
{
	/// <summary>
	/// Custom TypeConverter for the DockWithinContainer property that allows us to exclude the
	/// manager itself from the list of values
	/// </summary>
	public class DockWithinContainerConverter : ReferenceConverter
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="type"></param>
		public DockWithinContainerConverter( Type type ) : base( type )
		{
		}

		/// <summary>
		/// Indicates whether the current value passed in is valid
		/// </summary>
		/// <param name="context"></param>
		/// <param name="value"></param>
		/// <returns></returns>
		protected override bool IsValueAllowed(ITypeDescriptorContext context, object value)
		{
			// When the instance is a manager, it decides which values it can dock in; otherwise
			// only null is allowed.
			UltraToolbarsManager mgr = context.Instance as UltraToolbarsManager;

			if ( null != mgr )
				return mgr.CanHostToolbarsManager( value, true );

			return null == value;
		}

	}
}
