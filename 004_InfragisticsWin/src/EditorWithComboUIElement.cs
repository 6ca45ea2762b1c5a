using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// The element of an <see cref="EditorWithCombo"/>: a text area (an <see cref="EditorWithTextUIElement"/>) and a
	/// drop-down button.
	/// </summary>
	public class EditorWithComboUIElement : EmbeddableUIElementBase, ISupportsActiveBorders
	{
		private bool mouseIsOver = false;

		/// <summary>
		/// Creates the element.
		/// </summary>
		public EditorWithComboUIElement( UIElement parentElement, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor,
			object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip )
			: base( parentElement, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip )
		{
		}

		#region Properties

		private EmbeddableElementDisplayStyle DisplayStyle
		{
			get { return this.Owner.GetDisplayStyle( this.OwnerContext ); }
		}

		// True if the drop-down button is shown, according to the ButtonDisplayStyle of the editor.
		private bool ShouldDisplayDropDownButton
		{
			get
			{
				EditorWithCombo editor = this.Editor as EditorWithCombo;

				if ( null == editor )
					return false;

				switch ( editor.ButtonDisplayStyle )
				{
					case ButtonDisplayStyle.Always:
						return true;
					case ButtonDisplayStyle.OnMouseEnter:
						return this.mouseIsOver || this.Owner.DesignMode || editor.ElementBeingEdited == this;
				}

				return false;
			}
		}

		/// <summary>
		/// Returns the border of the owner; in the Office display styles the border shows only while the element is
		/// active.
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return EditorWithTextUIElement.GetActiveBorderStyle( this, this.mouseIsOver ); }
			set { }
		}

		/// <summary>
		/// Returns the enabled state of the owner.
		/// </summary>
		public override bool Enabled
		{
			get { return this.Owner.IsEnabled( this.OwnerContext ); }
			set { base.Enabled = value; }
		}

		#endregion // Properties

		#region Overrides

		/// <summary>
		/// Resolves the owner's appearance, then the default text box colors.
		/// </summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags )
		{
			EditorWithTextUIElement.ResolveEditorAppearance( this, ref appearance, ref requestedPropFlags );
		}

		/// <summary>
		/// Places the drop-down button at the side of the editor's ButtonAlignment and the text area beside it.
		/// </summary>
		protected override void PositionChildElements()
		{
			EditorWithCombo editor = this.Editor as EditorWithCombo;
			UIElementsCollection oldElements = this.childElementsCollection;

			if ( null != this.childElementsCollection )
				this.childElementsCollection = null;

			Rectangle rect = this.RectInsideBorders;

			if ( EmbeddableElementDisplayStyle.Office2000 == this.DisplayStyle )
				rect.Inflate( -1, -1 );

			bool buttonOnLeft = null != editor && ButtonAlignment.Left == editor.ButtonAlignment;
			int reservedWidth = 0;

			if ( this.IncludeEditElements && this.ShouldDisplayDropDownButton )
			{
				EditorWithComboDropDownButtonUIElement button = (EditorWithComboDropDownButtonUIElement)
					UIElement.ExtractExistingElement( oldElements, typeof( EditorWithComboDropDownButtonUIElement ), true );

				if ( null == button )
					button = new EditorWithComboDropDownButtonUIElement( this );

				reservedWidth = Math.Min( button.ButtonWidth, rect.Width );
				button.Rect = new Rectangle( buttonOnLeft ? rect.Left : rect.Right - reservedWidth, rect.Top, reservedWidth, rect.Height );

				this.ChildElements.Add( button );
			}
			else if ( this.ReserveSpaceForEditElements )
			{
				reservedWidth = Math.Min( SystemInformation.VerticalScrollBarWidth, rect.Width );
			}

			EditorWithTextUIElement textElement = (EditorWithTextUIElement)
				UIElement.ExtractExistingElement( oldElements, typeof( EditorWithTextUIElement ), true );

			if ( null == textElement )
				textElement = new EditorWithTextUIElement( this, this.Owner, this.Editor, this.OwnerContext,
					this.IncludeEditElements, this.ReserveSpaceForEditElements, false, this.IsToolTip );
			else
				textElement.Initialize( this.Owner, this.Editor, this.OwnerContext,
					this.IncludeEditElements, this.ReserveSpaceForEditElements, false, this.IsToolTip );

			textElement.Rect = new Rectangle( buttonOnLeft ? rect.Left + reservedWidth : rect.Left, rect.Top, rect.Width - reservedWidth, rect.Height );

			this.ChildElements.Add( textElement );
		}

		/// <summary>
		/// Tracks the mouse for the active borders and the button shown on mouse enter.
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			this.mouseIsOver = true;
			base.OnMouseEnter();
			this.DirtyChildElements();
		}

		/// <summary>
		/// Tracks the mouse for the active borders and the button shown on mouse enter.
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			this.mouseIsOver = false;
			base.OnMouseLeave();
			this.DirtyChildElements();
		}

		#endregion // Overrides

		#region ISupportsActiveBorders

		EmbeddableElementDisplayStyle ISupportsActiveBorders.DisplayStyle
		{
			get { return this.DisplayStyle; }
		}

		bool ISupportsActiveBorders.IsMouseOver
		{
			get { return this.mouseIsOver; }
		}

		Color ISupportsActiveBorders.BackColor
		{
			get
			{
				AppearanceData appData = new AppearanceData();
				AppearancePropFlags flags = AppearancePropFlags.BackColor;
				this.InitAppearance( ref appData, ref flags );
				return appData.BackColor;
			}
		}

		void ISupportsActiveBorders.ResolveButtonAppearance( ref AppearanceData appData, ref AppearancePropFlags requestedProps )
		{
			this.Owner.ResolveAppearance( this.OwnerContext, ref appData, ref requestedProps, EmbeddableEditorArea.Button, this.IsHotTracking );
		}

		#endregion // ISupportsActiveBorders
	}
}
