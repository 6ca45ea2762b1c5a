using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// The element of an <see cref="EditorWithText"/>: it shows the owner's value as text, and places the editor's
	/// text box over itself while it is being edited.
	/// </summary>
	public class EditorWithTextUIElement : EmbeddableUIElementBase
	{
		private bool mouseIsOver = false;

		/// <summary>
		/// Creates the element.
		/// </summary>
		public EditorWithTextUIElement( UIElement parentElement, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor,
			object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip )
			: base( parentElement, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip )
		{
		}

		#region Properties

		/// <summary>
		/// Returns the outermost element of the same editor that holds this one (the element that is put in edit
		/// mode), or this element.
		/// </summary>
		internal EmbeddableUIElementBase HighestLevelEmbeddableElement
		{
			get
			{
				EmbeddableUIElementBase highest = this;
				EmbeddableUIElementBase parent = this.Parent as EmbeddableUIElementBase;

				while ( null != parent && parent.Editor == this.Editor )
				{
					highest = parent;
					parent = parent.Parent as EmbeddableUIElementBase;
				}

				return highest;
			}
		}

		// True while the editor's text box stands over this element.
		private bool ShowsTextBox
		{
			get
			{
				return this.Editor.IsInEditMode && this.Editor.SupportsSelectableText &&
					this.Editor.ElementBeingEdited == this.HighestLevelEmbeddableElement;
			}
		}

		/// <summary>
		/// Returns the border of the owner; in the Office display styles the border shows only while the element is
		/// active (hot tracked or edited).
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return EditorWithTextUIElement.GetActiveBorderStyle( this, this.mouseIsOver ); }
			set { }
		}

		// The border of an editor element: the owner's in the Standard display style, else a border that shows while
		// the element is active.
		internal static UIElementBorderStyle GetActiveBorderStyle( EmbeddableUIElementBase element, bool mouseIsOver )
		{
			if ( !element.DrawOuterBorders )
				return UIElementBorderStyle.None;

			EmbeddableEditorOwnerBase owner = element.Owner;
			EmbeddableElementDisplayStyle displayStyle = owner.GetDisplayStyle( element.OwnerContext );

			if ( EmbeddableElementDisplayStyle.Standard == displayStyle )
			{
				UIElementBorderStyle borderStyle;

				if ( owner.GetBorderStyle( element.OwnerContext, out borderStyle ) )
					return borderStyle;

				return UIElementBorderStyle.Inset;
			}

			DefaultableBoolean drawAsActive = owner.DrawAsActive( element.OwnerContext );
			bool active = DefaultableBoolean.Default == drawAsActive
				? ( mouseIsOver && owner.IsHotTrackingEnabled( element.OwnerContext ) ) || element.Editor.ElementBeingEdited == element
				: DefaultableBoolean.True == drawAsActive;

			if ( !active )
				return UIElementBorderStyle.None;

			return EmbeddableElementDisplayStyle.Office2000 == displayStyle ? UIElementBorderStyle.Inset : UIElementBorderStyle.Solid;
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

		// The appearance of an editor element: the owner's, then the default text box colors.
		internal static void ResolveEditorAppearance( EmbeddableUIElementBase element, ref AppearanceData appearance, ref AppearancePropFlags requestedPropFlags )
		{
			element.Owner.ResolveAppearance( element.OwnerContext, ref appearance, ref requestedPropFlags, EmbeddableEditorArea.Default, element.IsHotTracking );

			EditorWithText editor = element.Editor as EditorWithText;

			if ( null != editor )
				editor.ResolveDefaultAppearance( ref appearance, ref requestedPropFlags );
		}

		/// <summary>
		/// Shows the text of the value, or gives its area to the editor's text box while the element is edited.
		/// </summary>
		protected override void PositionChildElements()
		{
			EditorWithText editor = this.Editor as EditorWithText;
			UIElementsCollection oldElements = this.childElementsCollection;

			if ( null != this.childElementsCollection )
				this.childElementsCollection = null;

			Rectangle textRect = this.RectInsideBorders;
			Size padding;

			if ( this.Owner.GetPadding( this.OwnerContext, out padding ) )
				textRect.Inflate( -padding.Width, -padding.Height );

			if ( null != editor && this.ShowsTextBox )
			{
				editor.TextBoxRect = textRect;
			}
			else
			{
				string text = null != editor ? editor.GetElementText( this.HighestLevelEmbeddableElement, false ) : string.Empty;

				EditorWithTextDisplayTextUIElement textElement = (EditorWithTextDisplayTextUIElement)
					UIElement.ExtractExistingElement( oldElements, typeof( EditorWithTextDisplayTextUIElement ), true );

				if ( null == textElement )
					textElement = new EditorWithTextDisplayTextUIElement( this, text );
				else
					textElement.Text = text;

				textElement.MultiLine = this.Owner.IsMultiLine( this.OwnerContext );
				textElement.WrapText = this.Owner.WrapText( this.OwnerContext );
				textElement.Rect = textRect;

				this.ChildElements.Add( textElement );
			}

			if ( null != editor && this.Editor.ElementBeingEdited == this.HighestLevelEmbeddableElement )
				editor.OnPositionChildElementsCompleted();
		}

		/// <summary>
		/// A left click puts the editor in edit mode when the owner allows it.
		/// </summary>
		protected internal override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( MouseButtons.Left != e.Button || !this.Owner.IsEnabled( this.OwnerContext ) )
				return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );

			if ( this.RaiseMouseDownEvent( this, e, false ) )
				return true;

			EmbeddableUIElementBase element = this.HighestLevelEmbeddableElement;

			if ( this.Editor.ElementBeingEdited != element && this.Owner.EnterEditModeOnClick( this.OwnerContext ) )
				this.Editor.EnterEditMode( element );

			if ( this.Editor.ElementBeingEdited != element )
				return false;

			this.Editor.Focus();
			return true;
		}

		/// <summary>
		/// Tracks the mouse for the active borders.
		/// </summary>
		protected internal override void OnMouseEnter()
		{
			this.mouseIsOver = true;
			base.OnMouseEnter();
			this.Invalidate();
		}

		/// <summary>
		/// Tracks the mouse for the active borders.
		/// </summary>
		protected internal override void OnMouseLeave()
		{
			this.mouseIsOver = false;
			base.OnMouseLeave();
			this.Invalidate();
		}

		#endregion // Overrides
	}
}
