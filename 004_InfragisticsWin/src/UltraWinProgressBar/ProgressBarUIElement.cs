using System;
using System.Drawing; 
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinProgressBar
{
	/// <summary>
	/// Drawing the background of a Progress Bar.
	/// </summary>
	public class ProgressBarUIElement : UIElement
	{
		private IProgressBarInfo prInfo = null;

		// elements
		private TextUIElement textElem = null;
        private ProgressBarFillUIElement fillElem = null;

		private Infragistics.Shared.SubObjectPropChangeEventHandler subObjPropChangeHandler = null;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="parent">Parent element.</param>
		/// <param name="info">Specified <see cref="IProgressBarInfo"/> object whose properties are displayed.</param>
		public ProgressBarUIElement( UIElement parent, IProgressBarInfo info ) : base( parent )
		{
			// A null info is rejected here; other members dereference ProgressInfo without
			// checking it.
			if ( info == null )
				throw new ArgumentNullException();

			this.prInfo = info;
		}

		/// <summary>
		/// Returns the <see cref="IProgressBarInfo"/> object for this element.
		/// </summary>
		protected internal IProgressBarInfo ProgressInfo
		{
			get { return this.prInfo; }
		}

		/// <summary>
		/// Returns the text of the percentage element. Read-only.
		/// </summary>
		public string Text
		{
			get 
			{ 
				return this.TextElement.Text; 
			}
		}

		/// <summary>
		/// Returns the current percentage value. Read-only.
		/// </summary>
		public int Percent
		{
			get 
			{ 
				IProgressBarInfo info = this.ProgressInfo;
				if (info == null) 
					return 0;
				
				// Computed in decimal, and a zero range gives 0%. For example, min 10, max 60 and
				// value 35 gives 25/50, which is 50%. The result is truncated and not clamped, so
				// a value outside the range gives a result below 0 or above 100.
				decimal diff = (info.Maximum-info.Minimum);
				decimal percent = (diff == 0) ? 0 : (decimal)((info.Value-info.Minimum))/diff;
				return (int)(percent*100);
			}
		}

		private TextUIElement TextElement
		{
			get
			{
				if ( this.textElem == null )
					this.textElem = new TextUIElement( this, string.Empty );

				return this.textElem;
			}
		}

		private ProgressBarFillUIElement FillElement
		{
			get
			{
				if ( this.fillElem == null )
					this.fillElem = new ProgressBarFillUIElement( this );

				return this.fillElem;
			}
		}

		private Infragistics.Shared.SubObjectPropChangeEventHandler SubObjectPropChangeHandler
		{
			get
			{
				// The handler is cached so that the same delegate instance can be used to both
				// subscribe and unsubscribe.
				if ( this.subObjPropChangeHandler == null )
					this.subObjPropChangeHandler = new Infragistics.Shared.SubObjectPropChangeEventHandler ( this.OnSubPropChanged );

				return this.subObjPropChangeHandler;
			}
		}


		#region Initialize

		/// <summary>
		/// Sets the progress bar info.
		/// </summary>
		/// <param name="progressInfo">The <see cref="IProgressBarInfo"/> object whose properties are displayed.</param>
		public void Initialize( IProgressBarInfo progressInfo )
		{
			if ( progressInfo == null )
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_147") );

			this.prInfo = progressInfo;
		}
		#endregion


		/// <summary>
		/// Notification for dirty elements.
		/// </summary>
		/// <param name="propChange">The property change information.</param>
		private void OnSubPropChanged( Infragistics.Shared.PropChangeInfo propChange )
		{
			this.DirtyChildElements();
		}

		/// <summary>
		/// Updates the text of the text element from the progress info.
		/// </summary>
		private void OnTextChanged()
		{
			this.TextElement.Text = UltraProgressBar.FormatText(this.ProgressInfo, null);
		}


		/// <summary>
		/// Overridden method to set the appearance for this element.
		/// </summary>
		/// <param name="appearance">The appearance reference.</param>
		/// <param name="requestedProps">The requested properties.</param>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if ( this.prInfo != null )
				this.prInfo.ResolveAppearance ( ref appearance, ref requestedProps );

			this.TextElement.TextHAlign = appearance.TextHAlign;
			this.TextElement.TextVAlign = appearance.TextVAlign;

			// The text is refreshed each time the appearance is resolved, so the label follows
			// value changes without an explicit notification.
			this.OnTextChanged();

			bool isVert = null != this.ProgressInfo && Orientation.Vertical == this.ProgressInfo.Orientation;
			this.TextElement.Vertical = isVert;
		}

		/// <summary>
		/// Position child elements of this element.
		/// </summary>
		protected override void PositionChildElements()
		{
			Rectangle r = this.RectInsideBorders;

			this.ChildElements.Clear( );
			// The text is added before the fill, so the fill and its own copy of the text draw
			// over it inside the progress area.
			this.TextElement.Rect = r;
			this.ChildElements.Add( this.TextElement );

			this.FillElement.Rect = r;
			this.ChildElements.Add( this.FillElement );
		}

        /// <summary>
        /// <see cref="UIElement.DrawTheme"/>
        /// </summary>
        protected override bool DrawTheme( ref UIElementDrawParams drawParams )
        {
            return XPThemes.ProgressBar.DrawProgressBarBorder( 
				this.ProgressInfo.Orientation, 
				ref drawParams, 
				this.Rect, 
				drawParams.InvalidRect );
        }

        /// <summary>
        /// <see cref="UIElement.BorderStyle"/>
        /// </summary>
		public override UIElementBorderStyle BorderStyle
        {
            get
            {
                return this.ProgressInfo.BorderStyle;
            }
		}

		#region DrawBackColor

		/// <summary>
		/// Draws the back color part of the progress bar.
		/// </summary>
		/// <param name="drawParams">Parameters and context information for the element being drawn.</param>
		protected override void DrawBackColor( ref UIElementDrawParams drawParams )
		{
			base.DrawBackColor( ref drawParams );
		}

		#endregion // DrawBackColor
	}
}
