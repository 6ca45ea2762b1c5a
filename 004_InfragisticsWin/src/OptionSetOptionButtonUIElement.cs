using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// Ehanced the OptionButton with an associated indentation indicator
	/// </summary>
	public class OptionSetOptionButtonUIElement : OptionButtonWithImageUIElement
	{

		private int valueListIndex = 0;

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="parent"></param>
		/// <param name="ValueListIndex"></param>
		public OptionSetOptionButtonUIElement( UIElement parent, int ValueListIndex ) : base( parent ) 
		{ 
			this.valueListIndex = ValueListIndex;
		}
		#endregion

		#region OptionSetEmbeddableUIElement

		private OptionSetEmbeddableUIElement OptionSetEmbeddableUIElement
		{
			get
			{
				// The parent must be an OptionSetEmbeddableUIElement; under any other parent this
				// is null and the members that use it throw.
				return this.parentElement as OptionSetEmbeddableUIElement;
			}
		}
		#endregion OptionSetEmbeddableUIElement

		#region Overrides

		/// <summary>
		/// Called to get the appearance for this element.
		/// </summary>
		/// <param name="appearance">The structure to copy appearance properties into.</param>
		/// <param name="requestedProps">Passed in by reference. The value of this flag will be modified
		/// to turn off all the properties whose values are resolved.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			this.OptionSetEmbeddableUIElement.ResolveOptionAppearance( this.valueListIndex, 
				ref appearance, 
				ref requestedProps );
		}

		/// <summary>
		/// Called when the element is about to be clicked.
		/// </summary>
		protected internal override void OnClick()
		{
			base.OnClick();
		}

		/// <summary>
		/// Called when a mouse down event happen within the element.
		/// </summary>
		/// <param name="adjustableArea">True if the location of the point is within the adjustable area
		/// (where adjustable border and splitter should call from), otherwise False.</param>
		/// <param name="e">Mouse event arguments.</param>
		/// <param name="captureMouseForElement">Whether has captureMouseForElement.</param>
		/// <returns>True if drag shouldn't perform even if the drag strategy conditions are met. False other wise.</returns>
		protected internal override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			this.OptionSetEmbeddableUIElement.RaiseMouseDownEvent( this, e, true );
			base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );

			// Returning false lets a drag still start even when the press is on an option button.
			return false;
		}

		/// <summary>
		/// When overridden in a derived class, gets a value indicating whether this instance draws a focus rectangle.
		/// </summary>
		/// <value></value>
		/// <returns>true if this instance draws a focus rectangle; otherwise, false.</returns>
		/// <remarks>
		/// <para class="body">You should override this property to control whether you want input focus draw to be managed by your UI element.</para>
		/// <para class="note"><b>Note:</b> If a UI element draws input focus then its children will not be passed any drawing parameters indicating that they have focus.</para>
		/// </remarks>
		protected override bool DrawsFocusRect
		{			
			get
			{
                if (this.OptionSetEmbeddableUIElement.FocusedIndex == this.valueListIndex)
				{
					// The focus rectangle is drawn only for the focused index, and only while this
					// element is the one being edited.
					if (this.OptionSetEmbeddableUIElement == this.OptionSetEmbeddableUIElement.Editor.ElementBeingEdited ||
                        this.OptionSetEmbeddableUIElement == this.OptionSetEmbeddableUIElement.OptionSetEditor.ElementBeingEdited)
						return true;
				}

				return false;
			}
		}

		#endregion Overrides

		#region Properties


        /// <summary>
        /// Reinitializes the element with the specified value list index
        /// so it can be recycled.
        /// </summary>
        public void Initialize( int ValueListIndex )
        {
            this.valueListIndex = ValueListIndex;
        }

		internal int ValueListIndex
		{
			get
			{
				return this.valueListIndex;
			}
		}

		#endregion //Properties		

		#region Base overrides

		/// <summary>
		/// Called when a mouse up event happens within the element.
		/// </summary>
		/// <param name="e">Mouse event arguments.</param>
		protected internal override bool OnMouseUp(MouseEventArgs e)
		{
			if( e.Button == MouseButtons.Left )
			{
				// Focus is stored without a layout pass, because DoCheck rechecks and the value
				// change dirties the layout.
				this.OptionSetEmbeddableUIElement.SetFocusIndex( this.valueListIndex );
				this.OptionSetEmbeddableUIElement.DoCheck( this.valueListIndex );
			}

			return base.OnMouseUp (e);
		}
		#endregion Base overrides
	}
}
