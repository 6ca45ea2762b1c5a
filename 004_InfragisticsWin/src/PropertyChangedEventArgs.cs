using System;
using System.ComponentModel;
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>
	/// Class used to hold info regarding a property changes event.
	/// </summary>
	public class PropertyChangedEventArgs : EventArgs
	{
		private Infragistics.Shared.PropChangeInfo changeInfo;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="propChangeInfo">The info structure describing the property change.</param>
		public PropertyChangedEventArgs( Infragistics.Shared.PropChangeInfo propChangeInfo )
		{
			this.changeInfo = propChangeInfo;
		}

		/// <summary>
		/// Returns the info structure passed to the constructor.
		/// </summary>
		public Infragistics.Shared.PropChangeInfo ChangeInfo
		{
			get {return this.changeInfo;}
		}
	}

    /// <summary>
    /// Class used to hold info regarding an element event.
    /// </summary>
    public class UIElementEventArgs : EventArgs
    {
        private UIElement element;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="element">The element to raise the event on.</param>
        public UIElementEventArgs( UIElement element )
        {
            // A null element is rejected, so Element never returns null.
            if ( null == element )
                throw new ArgumentNullException();

            this.element = element;
        }

        /// <summary>
        ///   Identifies the element related to this event.
        /// </summary>
        public UIElement Element
        {
            get {return this.element;}
        }

    }


    /// <summary>
    /// Class used to hold info regarding an AdjustableUIElement being resized.
    /// </summary>
    public class UIElementAdjustedEventArgs : UIElementEventArgs
    {
        private Point delta;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="element">The AdjustableUIElement element to raise the event on.</param>
        /// <param name="delta">Indicates how much the element was adjusted.</param>
        public UIElementAdjustedEventArgs( AdjustableUIElement element, Point delta )
            : base( element )
        {
            // The base constructor has already thrown for null, so this check only repeats that
            // guarantee.
            if ( null == element )
                throw new ArgumentNullException();

            this.delta = delta;
        }


        /// <summary>
        /// Identifies how much the element was adjusted as a result of the event.
        /// </summary>
        public Point Delta
        {
            get {return this.delta;}
        }
    }
}
