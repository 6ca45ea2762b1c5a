using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections;
using System.Drawing.Design;
using Infragistics.Shared;

namespace Infragistics.Win.Design
{
	/// <summary>
	/// UltraComponentManager design time UI.
	/// </summary>
	public class UltraComponentManagerDesigner : UltraComponentDesigner
	{
		/// <summary>
		/// The designer stores Visible in shadow properties, so toggling it at design time does not
		/// hide the controls on the design surface, while the value is still serialized.
		/// </summary>
		private bool Visible
		{
			get{return( bool )this.ShadowProperties["Visible"];}
			set{this.ShadowProperties["Visible"] = value;}
		}

		/// <summary>
		/// The designer stores Enabled in shadow properties, so disabling at design time does not
		/// disable the design surface, while the value is still serialized.
		/// </summary>
		private bool Enabled
		{
			get{return( bool )this.ShadowProperties["Enabled"];}
			set{this.ShadowProperties["Enabled"] = value;}
		}

		/// <summary>
		/// Adjusts the set of properties the component will expose through 
		/// a TypeDescriptor. This method is called immediately before its 
		/// corresponding "Get" method. Inheriting classes can override 
		/// this method to make any changes they need to the set of 
		/// properties exposed for the client.
		/// </summary>
		/// <param name="properties"></param>
		protected override void PreFilterProperties( IDictionary properties ) 
		{
			// The base method called here is PreFilterProperties, and it is given the property
			// dictionary.
			base.PreFilterProperties( properties );

			// Deal with Visible.
			//
			this.MarkPropertyBrowsable( properties, "Visible" );

			// Deal with Enabled.
			//
			this.MarkPropertyBrowsable( properties, "Enabled" );
		}

		/// <summary>
		/// Replaces the named property with one that is bound to this designer,
		/// keeping the property's attributes.
		/// </summary>
		/// <param name="properties">Property collection.</param>
		/// <param name="propName">Name of the property to replace.</param>
		private void MarkPropertyBrowsable( IDictionary properties, string propName ) 
		{
			// Assumes the property is present; a missing name gives null and the Attributes access
			// throws.
			PropertyDescriptor pdVisible = (PropertyDescriptor)properties[ propName ];
			AttributeCollection attrsVisible = pdVisible.Attributes;
			Attribute[] attrsArrayVisible = new Attribute[ attrsVisible.Count ];

			// The original attributes are copied so the replacement keeps its category,
			// description and default value.
			attrsVisible.CopyTo( attrsArrayVisible, 0 );

			// The new descriptor is bound to the designer type, so property grid reads and writes
			// go to the designer's shadow-backed property of the same name.
			properties[ propName ] = 
				TypeDescriptor.CreateProperty( 
				typeof( UltraComponentManagerDesigner ),
				   				pdVisible, attrsArrayVisible );
		}
	}
}
