using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Win.UltraWinEditors;

namespace Infragistics.Win.UltraWinEditors.UltraWinCalc
{
	/// <summary>
	/// Represents a CalcDropDownUIElement.
	/// </summary>
	/// <remarks>
	/// <p class="body">The <b>EmbeddableCalcDropDownUIElement</b> is exposed as a property of the <i>UltraCalcDropDownElement</i> returned from <see cref="Infragistics.Win.ControlUIElementBase.ElementFromPoint(System.Drawing.Point)"/>.
	/// It is used to obtain information about the <i>UltraCalcDropDownEditor's</i> UI elements , position of elements etc.</p> 
	/// </remarks>
	public class EmbeddableCalcDropDownUIElement : Infragistics.Win.EmbeddableUIElementBase
	{
		private CalcDropDownButtonUIElement dropDownButtonElement = null;
		private TextUIElement textElement = null;

		/// <summary>
		/// The EmbeddableCalcDropDownUIElement constructor.
		/// </summary>
		/// <param name="parentElement">The parent UI element.</param>
		/// <param name="owner">An IEditorProvider object (typically the control).</param>
		/// <param name="editor">This EmbeddableCalcDropDownUIElement owners editor.</param>
		/// <param name="ownerContext">The context as defined by the owner.</param>
		/// <param name="includeEditElements">Whether to include edit elements or not.</param>
		/// <param name="reserveSpaceForEditElements">Whether to reserve space for the dropdown.</param>
		/// <param name="drawOuterBorders">Whether to draw the outline of the edit field.</param>
		/// <param name="isToolTip">True if this is to be drawn in a tooltip.</param>
		public EmbeddableCalcDropDownUIElement(UIElement parentElement, EmbeddableEditorOwnerBase owner, EmbeddableEditorBase editor, object ownerContext, bool includeEditElements, bool reserveSpaceForEditElements, bool drawOuterBorders, bool isToolTip)
			: base(parentElement, owner, editor, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip)
		{
		}

		#region GetDecimalValue

		internal decimal GetDecimalValue( )
		{
			return this.ReadOwnerDecimal( false );
		}


		internal decimal ReadOwnerDecimal( bool forceGet )
		{
			if ( ! forceGet 
				&& this.CalcDropDownEditor.IsInEditMode
				&& this.CalcDropDownEditor.ElementBeingEdited == this )
			{
				return this.CalcDropDownEditor.DecimalValue;
			}

			object val = this.Owner.GetValue( this.OwnerContext );
			decimal decVal = (decimal)0;

			try
			{
				if ( null != val && typeof( string ) == val.GetType( ) )
				{
					// Try to parse it as a decimal in the currently user-set Culture
					//
					System.ComponentModel.TypeConverter decimalConverter = System.ComponentModel.TypeDescriptor.GetConverter(typeof(decimal));
					decVal = (decimal)decimalConverter.ConvertFromString((string)val);
				}
				else if ( null != val && typeof( decimal ) == val.GetType( ) )
				{
					decVal = (decimal)val;
				}
				else if ( null != val && typeof( int ) == val.GetType( ) )
				{
					decVal = (decimal)(int)val;
				}
				else if ( null != val && typeof( long ) == val.GetType( ) )
				{
					decVal = (decimal)(long)val;
				}
				else if ( null != val && typeof( float ) == val.GetType( ) )
				{
					decVal = (decimal)(float)val;
				}
				else if ( null != val && typeof( double ) == val.GetType( ) )
				{
					decVal = (decimal)(double)val;
				}
			}
			catch
			{
				decVal = (decimal)0;
			}

			// Return a zero if DBNull.Value is given.
			//
			if ( null == val || DBNull.Value == val )
				return (decimal)0;

			return decVal;
		}

		#endregion // GetDecimalValue

        #region CalcDropDownEditor

        internal CalcDropDownEditor CalcDropDownEditor
        {
            get
            {
                return this.Editor as CalcDropDownEditor;
            }
        }

        #endregion // CalcDropDownEditor	

		internal void CloseDropDown( )
		{
			DropDownManager.CloseDropDown(this.Control);
		}

        internal void ShowDropDown()
        {
            CalcDropDownEditor editor = this.Editor as CalcDropDownEditor;

            editor.CalcDropDownHost.OnCancelClick += new EventHandler(editor.HandleCloseClick);
            editor.CalcDropDownHost.OnOkClick += new EventHandler(editor.HandleOkClick);


            Point p = this.Control.PointToScreen(new Point(this.Rect.Right, this.Rect.Bottom));
            p.Y += 2;

            // Set the initial value of the calulator to 0.
            this.CalcDropDownEditor.CalcDropDownHost.UltraCalculator.Text = "0.";

            Rectangle dropDownRect = this.Control.RectangleToScreen(this.RectInsideBorders);
            DropDownManager.DropDown(this.Control,
                this.CalcDropDownEditor.CalcDropDownHost,
                this.CalcDropDownEditor.TextBox,
                this.CloseUpEventHandler,
                dropDownRect,
                this.CalcDropDownEditor.CalcDropDownHost.Size,
                p,
                true,
                true,
                true,
                false,
                DropDownPosition.BelowExclusionRect);
        }




		/// <summary>
		/// Returns true if the dropdown is dropped down.
		/// </summary>
		internal bool IsDroppedDown
		{
			get
			{
				return DropDownManager.IsDroppedDown(this.Control);
			}
		}

        /// <summary>
        /// GetMinimumSize.
        /// </summary>
        /// <returns>A Size object.</returns>
        public System.Drawing.Size GetMinimumSize()
        {
            return new Size();
        }

		/// <summary>
		/// InitAppearance.
		/// </summary>
		/// <param name="appearance"></param>
		/// <param name="requestedProps"></param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( null != this.Owner )
				this.Owner.ResolveAppearance( this.OwnerContext, ref appearance, ref requestedProps );
		}

		/// <summary>
		/// OnMouseDown.
		/// </summary>
		/// <param name="e"></param>
		/// <param name="adjustableArea"></param>
		/// <param name="captureMouseForElement">The target UI element.</param>
		/// <returns>True if an element was clicked and the mouse was captured.</returns>
		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			// raise the event
			this.RaiseMouseDownEvent( this, e, true );

			return true;
		}

		internal void ResolveEditorAppearance(EmbeddableEditorArea element, ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			if ( null != this.Owner )
				this.Owner.ResolveAppearance( this.OwnerContext, ref appData, ref requestedProps, element, false );
		}

		/// <summary>
		/// PositionChildElements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// first clear the collection
			this.ChildElements.Clear();

			if ( null == this.textElement)
				this.textElement = new TextUIElement( this, "");

			if ( this.IncludeEditElements && null == this.dropDownButtonElement )
			{
				this.dropDownButtonElement
					 = new CalcDropDownButtonUIElement( this );

				this.dropDownButtonElement.ElementClick += this.ElementClickEventHandler;
			}

			// set the dropdown rect
			Rectangle dropDownRect = this.RectInsideBorders;

			if ( this.IncludeEditElements )
			{
				dropDownRect.Width = SystemInformation.VerticalScrollBarWidth;
				dropDownRect.X = this.RectInsideBorders.Right - dropDownRect.Width;

				this.dropDownButtonElement.Rect = dropDownRect;
			}

			Rectangle r = this.RectInsideBorders;

			if ( this.IncludeEditElements )
				r.Width -= dropDownRect.Width + 2;
			else
				r.Width = this.RectInsideBorders.Width;

			this.textElement.Rect = r;

			this.textElement.TextVAlign = VAlign.Middle;

			// get the format
			//
			string format;
			IFormatProvider formatProvider;
			this.Owner.GetFormatInfo( this.OwnerContext, out format, out formatProvider );
			this.textElement.Text = this.GetDecimalValue().ToString(format, formatProvider );

			if (this.CalcDropDownEditor.IsInEditMode && this.CalcDropDownEditor.ElementBeingEdited == this && !this.Owner.DesignMode)
			{
				EmbeddableTextBox embeddableTextBox = this.CalcDropDownEditor.TextBox;

				if ( !this.Control.Controls.Contains( embeddableTextBox ) )
					this.Control.Controls.Add( embeddableTextBox );

				embeddableTextBox.Initialize( this );

				int topAdjustment = ( r.Height - embeddableTextBox.Height ) / 2;
				r.Y += topAdjustment;                    
				
				embeddableTextBox.Location = new Point( this.textElement.Rect.Location.X, r.Y );
				embeddableTextBox.Size = this.textElement.Rect.Size;
				
				if ( !this.IsDroppedDown )
					embeddableTextBox.Visible = true;
				
				if (!embeddableTextBox.Focused && this.Control.Focused)
					embeddableTextBox.Focus();
			}

			// add the element to the collection
			this.ChildElements.Add(this.textElement);
			if ( this.IncludeEditElements )
				this.ChildElements.Add( this.dropDownButtonElement );
		}

		private void OnDropDownButtonClicked( object sender, UIElementEventArgs e )
		{
			this.ResetAndDropDown( );
		}

		internal void ResetAndDropDown( )
		{
			this.CalcDropDownEditor.CalcDropDownHost.UltraCalculator.Clear( );
			this.CalcDropDownEditor.CalcDropDownHost.UltraCalculator.SupportThemes = ((IUltraControl)this.Control).SupportThemes;
			this.CalcDropDownEditor.DropDown( );
		}

		private void OnCloseUp( object sender, EventArgs e )
		{
            CalcDropDownEditor editor = this.Editor as CalcDropDownEditor;
            editor.CalcDropDownHost.OnCancelClick -= new EventHandler(editor.HandleCloseClick);
            editor.CalcDropDownHost.OnOkClick -= new EventHandler(editor.HandleOkClick);

			if ( this.CalcDropDownEditor.ClosedThruOkPress )
			{
				this.CalcDropDownEditor.TextBox.Text = this.GetDecimalValue( ).ToString( );
			}

			this.DirtyChildElements();
			this.CalcDropDownEditor.CloseUp();
		}

		#region Event Handlers

		private UIElementEventHandler elementClickEventHandler = null;
		private UIElementEventHandler ElementClickEventHandler
		{
			get
			{
				// Lazy create 
				if ( null == this.elementClickEventHandler )
					this.elementClickEventHandler = new UIElementEventHandler( this.OnDropDownButtonClicked );
				
				return this.elementClickEventHandler;
			}
		}

		private EventHandler closeUpEventHandler = null;
		private EventHandler CloseUpEventHandler
		{
			get
			{
				// Lazy create 
				if ( null == this.closeUpEventHandler )
					this.closeUpEventHandler = new EventHandler( this.OnCloseUp );
				
				return this.closeUpEventHandler;
			}
		}
		#endregion // Event Handlers
	}
}
