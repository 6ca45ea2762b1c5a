using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Xunit;

// The tests show forms and build controls: one at a time, as a WinForms program runs.
[assembly: CollectionBehavior( DisableTestParallelization = true )]

namespace Infragistics.Win.UltraWinEditors.Tests
{
	/// <summary>
	/// Stands where the owner of a 002 control (CheckControlOwnerInfo, ColorPickerControlOwnerInfo,
	/// NumericEditorOwner, UltraOptionSetControlOwnerInfo) stands, since the licence refuses the controls:
	/// it gives the editor the value, data type and list the control would, and passes keys on.
	/// </summary>
	class EditorOwner : EmbeddableEditorOwnerBase
	{
		class HostControl : UltraControlBase
		{
			class MainElement : ControlUIElementBase { public MainElement( HostControl host ) : base( host, host ) { } }

			MainElement main;

			protected override ControlUIElementBase ControlUIElement { get { return this.main ?? ( this.main = new MainElement( this ) ); } }

			public UIElement Main { get { return this.ControlUIElement; } }
		}

		readonly HostControl control = new HostControl();
		readonly object value;
		readonly Type dataType;
		readonly IValueList valueList;
		EmbeddableEditorBase editor;

		public EditorOwner( object value, Type dataType, IValueList valueList = null )
		{
			this.value = value;
			this.dataType = dataType;
			this.valueList = valueList;
		}

		public Control Control { get { return this.control; } }
		public override bool DesignMode { get { return false; } }
		public override bool IsNullable( object ownerContext ) { return true; }
		public override object GetValue( object ownerContext ) { return this.value; }
		public override EmbeddableEditorBase GetEditor( object ownerContext ) { return this.editor; }
		public override Control GetControl( object ownerContext ) { return this.control; }
		public override Type GetDataType( object ownerContext ) { return this.dataType; }
		public override IValueList GetValueList( object ownerContext ) { return this.valueList; }

		/// <summary>Lays the editor's element out in the host control and puts the editor in edit mode on it.</summary>
		public T Edit<T>( T editor ) where T : EmbeddableEditorBase
		{
			this.editor = editor;
			EmbeddableUIElementBase element = editor.GetEmbeddableElement( this.control.Main, this, null, null );
			element.Rect = new Rectangle( 0, 0, 150, 60 );
			element.VerifyChildElements();
			if ( !editor.EnterEditMode( element ) )
				throw new InvalidOperationException( "edit mode refused" );
			return editor;
		}

		public void Press( Keys key )
		{
			this.RaiseKeyDown( new KeyEventArgs( key ) );
			this.RaiseKeyUp( new KeyEventArgs( key ) );
		}

		public void Type( string text )
		{
			foreach ( char c in text )
				this.RaiseKeyPress( new KeyPressEventArgs( c ) );
		}
	}
}
