namespace Infragistics.Win
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Drawing.Design;
	using Infragistics.Shared;

	/// <summary>
	/// Supplies an collection of options to a user that can only make one selection.
	/// </summary>
	/// <remarks>
	/// <p class="body">The items of the value list supplied by the owner are displayed as 
	/// option buttons, allowing the end user to make a selection from the list of valid options.</p>
	/// </remarks>
	public class OptionSetEditor : EmbeddableEditorBase, IValueListOwner
	{
		/// <summary>
		/// Verrical distance between the option buttons.
		/// </summary>
		private int verticalSpacing;

		/// <summary>
		/// Horizontal distance between the option buttons.
		/// </summary>
		private int horizontalSpacing;

		/// <summary>
		/// Location of the first option button.
		/// </summary>
		private Point itemOrigin;

		/// <summary>
		/// Padding between the left and the option buttons
		/// </summary>
		private int textIndentation;


		private int focusedIndex;

		private object value;

		/// <summary>
		/// Creates the editor without a default owner.
		/// </summary>
		public OptionSetEditor()
		{
		}

		/// <summary>
		/// Creates the editor with a default owner.
		/// </summary>
		/// <param name="defaultOwner">The owner that answers when no other owner does.</param>
		public OptionSetEditor( EmbeddableEditorOwnerBase defaultOwner ) : base( defaultOwner )
		{
		}

		#region IValueListOwner.OnCloseUp

		void IValueListOwner.OnCloseUp()
		{
		}
		#endregion //IValueListOwner.OnCloseUp
		
		#region IValueListOwner.OnSelectedItemChanged

		void IValueListOwner.OnSelectedItemChanged()
		{
			this.ElementBeingEdited.DirtyChildElements();
		}
		#endregion //IValueListOwner.OnSelectedItemChanged
		
		#region IValueListOwner.OnSelectionChangeCommitted

		void IValueListOwner.OnSelectionChangeCommitted()
		{
		}
		#endregion //IValueListOwner.OnSelectionChangeCommitted
		
		#region IValueListOwner.ResolveValueListAppearance

		void IValueListOwner.ResolveValueListAppearance(ref AppearanceData appearance, AppearancePropFlags requestedProps)
		{
		}
		#endregion //IValueListOwner.ResolveValueListAppearance

		#region IValueListOwner.Control

		System.Windows.Forms.Control IValueListOwner.Control
		{
			get
			{
				return null;
			}
		}
		#endregion //IValueListOwner.Control
		
		#region IValueListOwner.EditControl

		System.Windows.Forms.Control IValueListOwner.EditControl
		{
			get
			{
				return null;
			}
		}
		#endregion //IValueListOwner.EditControl
		
		#region IValueListOwner.ImageList

		System.Windows.Forms.ImageList IValueListOwner.ImageList
		{
			get
			{
				return null != this.ElementBeingEdited ?
					this.ElementBeingEdited.Owner.GetImageList( this.ElementBeingEdited.OwnerContext ) :
					null;
			}
		}
		#endregion //IValueListOwner.ImageList

		#region IValueListOwner.IsDropDownList

		bool IValueListOwner.IsDropDownList
		{
			get
			{
				return false;
			}
		}
		#endregion //IValueListOwner.IsDropDownList
		
		#region IValueListOwner.SizeOfImages

		System.Drawing.Size IValueListOwner.SizeOfImages
		{
			get
			{
				return new Size();
			}
		}
		#endregion //IValueListOwner.SizeOfImages

		#region IValueListOwner.ValueLists

		ValueListsCollection IValueListOwner.ValueLists
		{
			get
			{
				return null;
			}
		}
		#endregion //IValueListOwner.ValueLists

		#region IValueListOwner.OnListGotFocus

		void IValueListOwner.OnListGotFocus()
		{
		}
		#endregion //IValueListOwner.OnListGotFocus

		#region EmbeddableEditorBase Overrides

		#region CanEditType

		/// <summary>
		/// Overriden. Returns true, since the <see cref="OptionSetEditor"/> can edit any data type in the 
		/// sense that the underlying recognition engine can determine how to render the information 
		/// and provide basic editing functionality.
		/// </summary>
		/// <param name="type">Data type to check for.</param>
		/// <returns>True if the <see cref="OptionSetEditor"/> has logic to handle the specified 
		/// <b>Type</b>, otherwise False.</returns>
		public override bool CanEditType( System.Type type )
		{
			return true;
		}
		#endregion CanEditType

		#region CanFocus

		/// <summary>
		/// Returns true, since the <see cref="OptionSetEditor"/> control
		/// can take focus.
		/// </summary>
		public override bool CanFocus
		{
			get
			{
				return true;
			}
		}
		#endregion CanFocus
		
		#region CanRenderType

		/// <summary>
		/// Overriden. Above definitions are also true for CanDrawType method.
		/// </summary>
		/// <param name="type">Data type to check for.</param>
		/// <returns>True if the <see cref="OptionSetEditor"/> has logic to handle the specified 
		/// <b>Type</b>, otherwise False.</returns>
		public override bool CanRenderType( System.Type type )
		{
			return true;
		}
		#endregion CanRenderType

		#region Focus

		/// <summary>
		/// Returns false because the element
		/// cannot take focus from the user.
		/// </summary>
		public override bool Focus()
		{
			return false;
		}
		#endregion Focus

		#region Focused

		/// <summary>
		/// Always returns false since the element
		/// cannot take focus from the user.
		/// </summary>
		public override bool Focused
		{
			get
			{
				return false;
			}
		}
		#endregion Focused

		#region GetEmbeddableElementType
		/// <summary>
		/// Returns the type of drawStyle element drawed by this drawStyle
		/// </summary>
		public override System.Type GetEmbeddableElementType()
		{
			return typeof( OptionSetEmbeddableUIElement );
		}
		#endregion GetEmbeddableElementType

		#region GetEmbeddableElement
		/// <summary>
		/// Called by the owner to get an instance of EmbeddableUIElementBase.
		/// </summary>
		/// <param name="parentElement">Parent element.</param>
		/// <param name="owner">Owner of the editor.</param>
		/// <param name="ownerContext">Context in which the object is owned. For example,
		/// consider a row object in <b>UltraGrid</b>, it has an associated cell that is
		/// owned by it as far as the editor is concerned. In such a scenario, the owner
		/// context would be the cell object on which the editor must operate. Similarly,
		/// owner context could be an item in the grouped by region, column header, group header,
		/// etc... any type of object that is owned by the editor owner.</param>
		/// <param name="includeEditElements">True if the left/right edit buttons should be included.
		/// see <see cref="TextBoxEmbeddableUIElement.ReserveSpaceForEditElements"/>.</param>
		/// <param name="reserveSpaceForEditElements">True to include space for the left/right edit buttons.
		/// see <see cref="TextBoxEmbeddableUIElement.ReserveSpaceForEditElements"/>.</param>
		/// <param name="drawOuterBorders">True if the editor should draw outer borders if any.</param>
		/// <param name="isToolTip">True if this rendering is performed on a tool tip.</param>
		/// <param name="previousElement">Previously allocated element. The editor can reuse this element
		/// althgouh it is under no obligation to do so. If the editor can reuse this element it can just
		/// return it. Otherwise it should return a new instance.</param>
		/// <returns>An instance of EmbeddableUIElementBase.</returns>
		public override EmbeddableUIElementBase GetEmbeddableElement( UIElement parentElement,
			EmbeddableEditorOwnerBase owner,
			object ownerContext,
			bool includeEditElements,
			bool reserveSpaceForEditElements,
			bool drawOuterBorders,
			bool isToolTip,
			EmbeddableUIElementBase previousElement )
		{
			OptionSetEmbeddableUIElement newElement = null;
			// Only an element of exactly this type is reused; a derived type leaves newElement
			// null.
			if( previousElement != null && previousElement.GetType( ) == typeof( OptionSetEmbeddableUIElement ) )
				newElement = previousElement as OptionSetEmbeddableUIElement;



			// The element now being edited is always reinitialized and returned, so the editing
			// state on it is kept.
			if( previousElement != null && this.ElementBeingEdited == previousElement )
			{
				previousElement.Initialize( owner,
					this,
					ownerContext,
					includeEditElements,
					reserveSpaceForEditElements,
					drawOuterBorders,
					isToolTip );

				return previousElement as OptionSetEmbeddableUIElement;
			}

			if ( newElement != null &&
				newElement.Parent == parentElement )
			{
				previousElement.Initialize( owner,
					this,
					ownerContext,
					includeEditElements,
					reserveSpaceForEditElements,
					drawOuterBorders,
					isToolTip );

				return previousElement as OptionSetEmbeddableUIElement;
			}

			return new OptionSetEmbeddableUIElement( parentElement,
				owner,
				this,
				ownerContext,
				includeEditElements,
				reserveSpaceForEditElements,
				drawOuterBorders,
				isToolTip );
		}
		#endregion GetEmbeddableElement

		#region GetSize

		/// <summary>
		/// Overrides by returning an empty Size.
		/// </summary>
		/// <param name="owner">Owner of the editor.</param>
		/// <param name="ownerContext">Context in which the object is owned. For example,
		/// consider a row object in <b>UltraGrid</b>, it has an associated cell that is
		/// owned by it as far as the editor is concerned. In such a scenario, the owner
		/// context would be the cell object on which the editor must operate. Similarly,
		/// owner context could be an item in the grouped by region, column header, group header,
		/// etc... any type of object that is owned by the editor owner.</param>
		/// <param name="valueOnly">True to return the size that is adequate to fit the value only.</param>
		/// <param name="full">True to return full size of the edit box assuming all contained elements use preferred size.</param>
		/// <param name="borders">True to return false if outside borders should be included.</param>
		/// <returns>Returns an empty Size.</returns>
		public override Size GetSize( EmbeddableEditorOwnerBase owner, object ownerContext, bool valueOnly, bool full, bool borders )
		{			
			return new System.Drawing.Size( 0, 0 );
		}
		#endregion GetSize

		#region IsInputKey

		/// <summary>
		/// Called to check whether keyData is input key.
		/// </summary>
		/// <param name="keyData"><see cref="Keys"/> to test.</param>
		/// <returns>True if the keys should be pushed to the editor.</returns>
		public override bool IsInputKey( System.Windows.Forms.Keys keyData )
		{
			// Only the arrow and space keys are claimed; other keys stay with the owner.
			if( keyData == Keys.Down || keyData == Keys.Right ||
			    keyData == Keys.Up || keyData == Keys.Left ||
			    keyData == Keys.Space )
				return true;

			return false;
		}
		#endregion IsInputKey		

		#region IsValid

		/// <summary>
		/// Gets the validity of the value. The <see cref="OptionSetEditor"/> always returns true.
		/// </summary>
		public override bool IsValid 
		{ 
			get { return true; } 
		}

		#endregion IsValid
		#region Value

		/// <summary>
		/// Returns or sets the value of the OptionSetEditor.
		/// </summary>
		public override object Value
		{

			get
			{
				return this.value;
			}

			set
			{
				// With a stored null every assignment, even another null, counts as a change and
				// raises ValueChanged.
				if ( this.value == null || !( this.value.Equals( value ) ) ) 
				{					
					this.value = value;
					this.RaiseValueChangedEvent();

					if ( null != this.ElementBeingEdited )
						this.ElementBeingEdited.DirtyChildElements(true);
				}
			}
		}
		#endregion Value

		#region CurrentEditText

        /// <summary>
        /// Returns the display text of the current value.
        /// If the value is not valid returns null.
        /// </summary>
        public override string CurrentEditText
        {
            get
            {
                return null != this.value ? this.value.ToString() : null;
            }
        }

		#endregion CurrentEditText

        #region OnAfterEnterEditMode

        /// <summary>
        /// <see cref="EmbeddableEditorBase.OnAfterEnterEditMode"/> handler
        /// </summary>
        protected override void OnAfterEnterEditMode()
        {
            // Initialized the value with the owner value
            this.value = this.ElementBeingEdited.Owner.GetValue(this.ElementBeingEdited.OwnerContext);
            base.OnAfterEnterEditMode();
        }
        #endregion //OnAfterEnterEditMode

		#region OnOwnerKeyDown

		/// <summary>
		/// Called to notify the editor that the owner is processing <see cref="Control.KeyDown"/> event.
		/// Note: If the <see cref="WantsOwnerKeyEvents"/> is false, this method is not called.
		/// </summary>
		/// <param name="sender">The object as the origin of the call.</param>
		/// <param name="e">The <see cref="System.Windows.Forms.KeyEventArgs"/> instance containing the event data.</param>
		protected override void OnOwnerKeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			OptionSetEmbeddableUIElement oseElement = this.ElementBeingEdited as OptionSetEmbeddableUIElement;

			if( oseElement != null )
			{
                // Right acts like Down and Left like Up, since the buttons run down columns and
                // then across.
                if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Right)
                {
                    oseElement.HandleDownPressed();
                }
                else if (e.KeyCode == Keys.Up || e.KeyCode == Keys.Left)
                {
                    oseElement.HandleUpPressed();
                }
                else if (e.KeyCode == Keys.Space)
                {
                    oseElement.HandleSpaceKeyPressed();
                }
            } 

			base.OnOwnerKeyDown( sender, e );
		}

		#endregion //OnOwnerKeyDown
		#region WantsOwnerKeyEvents
		/// <summary>
		/// Indicates whether the editor wants to be informed by the owner when the latter is processing the KeyDown event.
		/// </summary>
		protected override bool WantsOwnerKeyEvents
		{
			get
			{
				// Editor wants to track KeyDown event from the owner.
				return true;
			}
		}
		#endregion //WantsOwnerKeyEvents

		#region SupportsValueList

		/// <summary>
		/// Overriden. Returns true.
		/// </summary>
		public override bool SupportsValueList
		{
			get
			{
				return true;
			}
		}
		#endregion SupportsValueList		
		#endregion EmbeddableEditorBase Overrides

		#region OptionSetEditor-specific items

		#region FocusedIndex
		/// <summary>
		/// The index of the item that currently has focus.
		/// </summary>
		public int FocusedIndex
		{
			get
			{ 
				return this.focusedIndex; 
			}
			set
			{
				this.focusedIndex = value;

				if ( null != this.ElementBeingEdited )
					this.ElementBeingEdited.DirtyChildElements(true);
			}
		}

		/// <summary>
		/// Unlike FocusedIndex, this does not dirty the child elements; it is used when a mouse
		/// click is about to recheck and redraw anyway.
		/// </summary>
		internal void LoadFocusedIndex( int index )
		{
			this.focusedIndex = index;
		}

		#endregion FocusedIndex
		#region HorizontalItemSpacing
		/// <summary>
		/// Horizontal distance between option buttons.
		/// </summary>
		public int HorizontalItemSpacing 
		{ 
			get
			{
				return this.horizontalSpacing;
			}
			set
			{
				this.horizontalSpacing = value;
			}
		}
		#endregion HorizontalItemSpacing
		#region VerticalItemSpacing
		/// <summary>
		/// Vertical distance between option buttons.
		/// </summary>
		public int VerticalItemSpacing 
		{ 
			get
			{
				return this.verticalSpacing;
			}
			set
			{
				this.verticalSpacing = value;
			}
		}
		#endregion VerticalItemSpacing
		#region TextIndentation
		/// <summary>
		/// Indentation applied to the text of the option buttons, as it is displayed within the
		/// element boundary.
		/// </summary>
		public int TextIndentation 
		{ 
			get
			{
				return this.textIndentation;
			}
			set
			{
				this.textIndentation = value;
			}
		}
		#endregion TextIndentation
		#region ItemOrigin
		/// <summary>
		/// Location of the first option button.
		/// </summary>
		public Point ItemOrigin 
		{ 
			get
			{
				return this.itemOrigin;
			}
			set
			{
				this.itemOrigin = value;
			}
		}

		#endregion ItemOrigin

		#region ShouldSerialize/Reset HorizontalItemSpacing

		/// <summary>
		/// Indicates whether the value of the HorizontalItemSpacing the property should be persisted.
		/// </summary>
		/// <returns>True if the value of the HorizontalItemSpacing property should be persisted.</returns>		
		public bool ShouldSerializeHorizontalItemSpacing() 
		{ 
			return 0 != this.HorizontalItemSpacing;
		}

		/// <summary>
		/// Resets the HorizontalItemSpacing to 0
		/// </summary>
		public void ResetHorizontalItemSpacing() 
		{ 
			this.HorizontalItemSpacing = 0;
		}

		#endregion ShouldSerialize/Reset HorizontalItemSpacing

		#region ShouldSerialize/Reset VerticalItemSpacing

		/// <summary>
		/// Indicates whether the value of the VerticalItemSpacing the property should be persisted.
		/// </summary>
		/// <returns>True if the value of the VerticalItemSpacing property should be persisted.</returns>		
		public bool ShouldSerializeVerticalItemSpacing() 
		{ 
			return 0 != this.VerticalItemSpacing;
		}

		/// <summary>
		/// Resets the VerticalItemSpacing to 0
		/// </summary>
		public void ResetVerticalItemSpacing() 
		{ 
			this.VerticalItemSpacing = 0;
		}

		#endregion ShouldSerialize/Reset VerticalItemSpacing

		#region ShouldSerialize/Reset ItemOrigin

		/// <summary>
		/// Indicates whether the value of the ItemOrigin the property should be persisted.
		/// </summary>
		/// <returns>True if the value of the ItemOrigin property should be persisted.</returns>		
		public bool ShouldSerializeItemOrigin() 
		{ 
			return false == this.ItemOrigin.IsEmpty;
		}

		/// <summary>
		/// Resets the ItemOrigin to empty.
		/// </summary>
		public void ResetItemOrigin() 
		{ 
			// Resetting the fields directly gives Point.Empty, which ShouldSerializeItemOrigin
			// then reports as not worth saving.
			this.itemOrigin.X = 0;
			this.itemOrigin.Y = 0;
		}

		#endregion ShouldSerialize/Reset ItemOrigin

		#region ShouldSerialize/Reset TextIndentation

		/// <summary>
		/// Indicates whether the value of the TextIndentation the property should be persisted.
		/// </summary>
		/// <returns>True if the value of the TextIndentation property should be persisted.</returns>		
		public bool ShouldSerializeTextIndentation() 
		{ 
			return 0 != this.TextIndentation;
		}

		/// <summary>
		/// Resets the TextIndentation to 0.
		/// </summary>
		public void ResetTextIndentation() 
		{ 
			this.TextIndentation = 0;
		}

		#endregion ShouldSerialize/Reset TextIndentation
		#endregion OptionSetEditor-specific items
	}
}
