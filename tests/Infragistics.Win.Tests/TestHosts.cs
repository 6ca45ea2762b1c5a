using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinMaskedEdit;
using Xunit;

namespace Infragistics.Win.Tests
{
	/// <summary>A control of the library's own kind, whose main element hosts the editors' elements.</summary>
	class HostControl : UltraControlBase
	{
		class MainElement : ControlUIElementBase { public MainElement( HostControl host ) : base( host, host ) { } }

		MainElement main;

		protected override ControlUIElementBase ControlUIElement { get { return this.main ?? ( this.main = new MainElement( this ) ); } }

		public UIElement Main { get { return this.ControlUIElement; } }
	}

	/// <summary>An editor owner: gives the editor its value, data type, mask and value list, and passes typed keys on.</summary>
	class TestOwner : EmbeddableEditorOwnerBase
	{
		public object Value;
		public Type DataType = typeof( object );
		public string Mask;
		public IValueList ValueList;
		public EmbeddableEditorBase Editor;
		public readonly HostControl Control = new HostControl();

		public override bool DesignMode { get { return false; } }
		public override object GetValue( object ownerContext ) { return this.Value; }
		public override EmbeddableEditorBase GetEditor( object ownerContext ) { return this.Editor; }
		public override Control GetControl( object ownerContext ) { return this.Control; }
		public override Type GetDataType( object ownerContext ) { return this.DataType; }
		public override IValueList GetValueList( object ownerContext ) { return this.ValueList; }

		public override void GetFormatInfo( object ownerContext, out string format, out IFormatProvider provider )
		{
			format = null;
			provider = System.Globalization.CultureInfo.InvariantCulture;
		}

		public override bool GetMaskInfo( object ownerContext, out string mask, out MaskMode dataMode, out MaskMode displayMode, out MaskMode clipMode )
		{
			mask = this.Mask;
			dataMode = MaskMode.Raw;
			displayMode = clipMode = MaskMode.IncludeLiterals;
			return null != this.Mask;
		}

		/// <summary>Lays the editor's element out in the host control and puts the editor in edit mode on it.</summary>
		public T Edit<T>( T editor, object value, Type dataType ) where T : EmbeddableEditorBase
		{
			this.Editor = editor;
			this.Value = value;
			this.DataType = dataType;
			EmbeddableUIElementBase element = editor.GetEmbeddableElement( this.Control.Main, this, null, null );
			element.Rect = new Rectangle( 0, 0, 150, 22 );
			element.VerifyChildElements();
			Assert.True( editor.EnterEditMode( element ) );
			return editor;
		}

		public void Type( string text )
		{
			foreach ( char c in text )
				this.RaiseKeyPress( new KeyPressEventArgs( c ) );
		}

		public void Key( Keys key )
		{
			this.RaiseKeyDown( new KeyEventArgs( key ) );
		}
	}
}
