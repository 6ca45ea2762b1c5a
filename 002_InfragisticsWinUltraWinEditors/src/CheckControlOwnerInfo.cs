using System;
using System.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// CheckControlOwner info object.
	/// </summary>
	public class CheckControlOwnerInfo : EmbeddableEditorOwnerBase
	{
		private UltraCheckEditor checkEditor = null;
		
		/// <summary>
		/// Constructor.
		/// </summary>
		public CheckControlOwnerInfo( UltraCheckEditor checkEditor )
		{
			// The owner keeps its control for its whole life. Every overridden member reads from
			// it, so the reference must not be null.
			this.checkEditor = checkEditor;
		}

		/// <summary>
		/// Overridden. Indicates whether the owning control is in design mode.
		/// </summary>
		public override bool DesignMode 
		{ 
			get 
			{ 
				return this.CheckControl.IsDesignMode;
			} 
		}

		/// <summary>
		/// Overridden. Returns the control that owns the editor.
		/// </summary>
		public override System.Windows.Forms.Control GetControl( object ownerContext )
		{
			return this.CheckControl;
		}

		/// <summary>
		/// Overridden. Returns the System.Type of the underlying data. 
		/// </summary>
		public override System.Type GetDataType( object ownerContext )
		{
			// The editor always sees a boolean data type, whatever the check state is.
			return typeof( bool );
		}

		/// <summary>
		/// Overridden. Returns the format information; none is used.
		/// </summary>
		public override void GetFormatInfo( object ownerContext, out string format, out IFormatProvider provider )
		{
			format   = null;
			provider = null;
		}

		/// <summary>
		/// Overridden. Returns the current value of the editor.
		/// </summary>
		public override object GetValue( object ownerContext )
		{
			// The value comes from the state-holding editor on the control, not from the editor
			// that this owner serves.
			return this.CheckControl.CheckEditor.Value;
		}

		/// <summary>
		/// Overridden. Indicates if the owning control is enabled.
		/// </summary>
		public override bool IsEnabled( object ownerContext )
		{
			return this.CheckControl.Enabled;
		}

		#region ResolveAppearance

		/// <summary>
		/// Overridden. Resolves the appearance through the owning control.
		/// </summary>
		public override bool ResolveAppearance( object ownerContext,
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps, 
			EmbeddableEditorArea area,
			bool hotTracking,
			string customArea )
		{
			// Area, hot tracking and custom area are ignored, so every editor area resolves
			// through the control's single Appearance. Returning true reports that resolution took
			// place.
			this.CheckControl.ResolveAppearance( ref appearance, ref requestedProps );

			return true;
		}

		#endregion //ResolveAppearance

		/// <summary>
		/// Overridden. Returns whether the focus should be drawn.
		/// </summary>
		public override bool ShouldDrawFocus( object ownerContext )
		{
			return true;
		}

		/// <summary>
		/// Overridden. Indicates whether the underlying data can hold null values.
		/// </summary>
		public override bool IsNullable( object ownerContext )
		{
			// Nullable data lets the editor represent the indeterminate state.
			return true;
		}

		#region Properties

		private UltraCheckEditor CheckControl
		{
			get
			{
				return this.checkEditor;
			}
		}

		/// <summary>
		/// Overridden. Returns the editor object assigned to this control.
		/// </summary>
		public override EmbeddableEditorBase GetEditor( object ownerContext )
		{
			return this.CheckControl.Editor;
		}

		/// <summary>
		/// Overridden. Returns the image transparent color.
		/// </summary>
		public override Color GetImageTransparentColor( object ownerContext )
		{
			return this.CheckControl.ImageTransparentColor;
		}

		#endregion // Properties
	}
}
