using System;
using System.Drawing;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinEditors
{
	/// <summary>
	/// The owner of the editors of an <see cref="UltraColorPicker"/>: its value is the colour of
	/// the control, its appearances those of the control.
	/// </summary>
	public class ColorPickerControlOwnerInfo : EmbeddableEditorOwnerBase
	{
		private UltraColorPicker colorPicker = null;

		/// <summary>
		/// Constructor.
		/// </summary>
		public ColorPickerControlOwnerInfo( UltraColorPicker colorPicker )
		{
			this.colorPicker = colorPicker;
		}

		/// <summary>
		/// Overridden. Indicates whether the owning control is in design mode.
		/// </summary>
		public override bool DesignMode
		{
			get { return this.colorPicker.IsDesignMode; }
		}

		/// <summary>
		/// Overridden. Returns the control that owns the editor.
		/// </summary>
		public override System.Windows.Forms.Control GetControl( object ownerContext )
		{
			return this.colorPicker;
		}

		/// <summary>
		/// Overridden. Returns the System.Type of the underlying data.
		/// </summary>
		public override System.Type GetDataType( object ownerContext )
		{
			return typeof( Color );
		}

		/// <summary>
		/// Overridden. Returns the colour of the control.
		/// </summary>
		public override object GetValue( object ownerContext )
		{
			return this.colorPicker.Color;
		}

		/// <summary>
		/// Overridden. Indicates if the owning control is enabled.
		/// </summary>
		public override bool IsEnabled( object ownerContext )
		{
			return this.colorPicker.Enabled;
		}

		/// <summary>
		/// Overridden. Resolves the drop-down button through the ButtonAppearance of the control,
		/// every other area through its Appearance.
		/// </summary>
		public override bool ResolveAppearance( object ownerContext,
			ref AppearanceData appearance,
			ref AppearancePropFlags requestedProps,
			EmbeddableEditorArea area,
			bool hotTracking,
			string customArea )
		{
			if ( EmbeddableEditorArea.Button == area )
				this.colorPicker.ResolveButtonAppearance( ref appearance, ref requestedProps );
			else
				this.colorPicker.ResolveAppearance( ref appearance, ref requestedProps );

			return true;
		}

		/// <summary>
		/// Overridden. Returns the editor of the control.
		/// </summary>
		public override EmbeddableEditorBase GetEditor( object ownerContext )
		{
			return this.colorPicker.Editor;
		}

		/// <summary>
		/// Overridden. Lets the control leave edit mode when the editor is left.
		/// </summary>
		public override void OnLeaveEditor( EmbeddableEditorBase editor )
		{
			this.colorPicker.OnLeaveEditor( editor );
		}
	}
}
