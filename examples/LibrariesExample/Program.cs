using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors.UltraWinCalc;
using Infragistics.Win.UltraWinMaskedEdit;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.UltraWinToolbars;

namespace LibrariesExample
{
	/// <summary>
	/// The owner a caller writes to put a masked editor on a form: it gives the editor its value and
	/// mask, and hosts the editor's element in a control of the library's kind.
	/// </summary>
	class MaskedFieldOwner : EmbeddableEditorOwnerBase
	{
		/// <summary>The control: its main element draws the editor's element and passes it the mouse.</summary>
		class Field : UltraControlBase
		{
			class MainElement : ControlUIElementBase
			{
				EmbeddableUIElementBase editorElement;

				public MainElement( Field field ) : base( field, field ) { }

				protected override void PositionChildElements()
				{
					MaskedFieldOwner owner = ( (Field)this.Control ).owner;

					this.editorElement = owner.Editor.GetEmbeddableElement( this, owner, null, this.editorElement );
					this.editorElement.Rect = this.Rect;
					this.ChildElements.Clear();
					this.ChildElements.Add( this.editorElement );
				}

				public EmbeddableUIElementBase EditorElement
				{
					get
					{
						this.VerifyChildElements();
						return this.editorElement;
					}
				}
			}

			readonly MaskedFieldOwner owner;
			readonly MainElement main;

			public Field( MaskedFieldOwner owner )
			{
				this.owner = owner;
				this.main = new MainElement( this );
			}

			protected override ControlUIElementBase ControlUIElement { get { return this.main; } }

			protected override void OnGotFocus( EventArgs e )
			{
				this.owner.Editor.EnterEditMode( this.main.EditorElement );
				base.OnGotFocus( e );
			}

			protected override bool IsInputKey( Keys keyData )
			{
				return this.owner.Editor.IsInputKey( keyData ) || base.IsInputKey( keyData );
			}

			protected override void OnKeyDown( KeyEventArgs e )
			{
				this.owner.RaiseKeyDown( e );
				base.OnKeyDown( e );
			}

			protected override void OnKeyPress( KeyPressEventArgs e )
			{
				this.owner.RaiseKeyPress( e );
				base.OnKeyPress( e );
			}
		}

		readonly string mask;
		object value;

		public readonly EditorWithMask Editor = new EditorWithMask();
		public readonly Control Control;

		public MaskedFieldOwner( string mask )
		{
			this.mask = mask;
			this.Control = new Field( this );
			// the owner keeps the value typed
			this.Editor.ValueChanged += delegate { this.value = this.Editor.Value; };
		}

		public override bool DesignMode { get { return false; } }
		public override object GetValue( object ownerContext ) { return this.value; }
		public override EmbeddableEditorBase GetEditor( object ownerContext ) { return this.Editor; }
		public override Control GetControl( object ownerContext ) { return this.Control; }

		public override bool GetMaskInfo( object ownerContext, out string mask, out MaskMode dataMode, out MaskMode displayMode, out MaskMode clipMode )
		{
			mask = this.mask;
			dataMode = clipMode = MaskMode.Raw;
			displayMode = MaskMode.IncludeLiterals;
			return true;
		}
	}

	/// <summary>
	/// A form with the base library's scroll bar and a masked editor, and a label that shows their
	/// values; then the toolbars manager and the calculator, which the licence check refuses here.
	/// </summary>
	class Program : Form
	{
		readonly UltraScrollBar scrollBar = new UltraScrollBar();
		readonly MaskedFieldOwner maskedField = new MaskedFieldOwner( "###-##-####" );
		readonly Label values = new Label();

		Program()
		{
			this.Text = "Libraries example";
			this.ClientSize = new Size( 500, 200 );

			this.scrollBar.Bounds = new Rectangle( 10, 10, 300, 18 );
			this.scrollBar.ValueChanged += new EventHandler( this.ShowValues );
			this.maskedField.Control.Bounds = new Rectangle( 10, 40, 150, 22 );
			this.maskedField.Editor.ValueChanged += new EventHandler( this.ShowValues );
			this.values.Bounds = new Rectangle( 10, 75, 480, 20 );
			this.Controls.AddRange( new Control[] { this.scrollBar, this.maskedField.Control, this.values } );
			this.ShowValues( null, EventArgs.Empty );

			this.ShowRefusal( 105, delegate { new UltraToolbarsManager(); } );
			this.ShowRefusal( 150, delegate { new UltraCalculator(); } );
		}

		void ShowValues( object sender, EventArgs e )
		{
			this.values.Text = "Scroll bar: " + this.scrollBar.Value + "    masked field: " + this.maskedField.GetValue( null );
		}

		// creates a licensed component and shows the licence check's refusal
		void ShowRefusal( int top, MethodInvoker create )
		{
			Label label = new Label();
			label.Bounds = new Rectangle( 10, top, 480, 40 );

			try
			{
				create();
				label.Text = "granted";
			}
			catch ( LicenseException e )
			{
				label.Text = e.Message;
			}

			this.Controls.Add( label );
		}

		[STAThread]
		static void Main()
		{
			Application.Run( new Program() );
		}
	}
}
