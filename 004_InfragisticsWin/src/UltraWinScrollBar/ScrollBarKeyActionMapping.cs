using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinScrollBar
{
    /// <summary>
	/// A subclass of <see cref="KeyActionMappingBase"/>. Provides addition <see cref="ActionCode"/> properties that are
	/// of type <see cref="ScrollBarAction"/>
	/// </summary>
	/// <seealso cref="ScrollBarKeyActionMappings"/>
    public class ScrollBarKeyActionMapping : KeyActionMappingBase 
    {

		#region Constructor
		/// <summary>
		/// Initializes a new instance of the <see cref="ScrollBarKeyActionMapping"/> class.
		/// </summary>
		/// <param name="keyCode"> scrollbar actions are typically invoked when the user presses one or more keys. Specify the 
		/// code of the key that invokes the associated action here. For a list of key codes that can be specified, consult
		/// the documentation on <see cref="System.Windows.Forms.Keys"/></param>
		/// <param name="actionCode">Specifies the action that should be associated with the specified <B>keyCode</B>.</param>
		/// <param name="stateDisallowed">A ScrollBarState that indicates the scrollbar states in which the 
		/// associated action is not valid.</param>
		/// <param name="stateRequired">This ScrollBarState indicates the scrollbar state that <U>must</U> be present
		/// in order for the associated action to execute. Typically, you will specify 'Empty' here to indicate that the
		/// action has no initial state requirements.</param>
		/// <param name="specialKeysDisallowed">Special system keys (ctrl, alt, shift, etc.) that may not be pressed
		/// in order for the associated action to execute.</param>
		/// <param name="specialKeysRequired">Special system keys (ctrl, alt, shift, etc.) that must be pressed in
		/// order for the associated action to execute.</param>
		public ScrollBarKeyActionMapping( System.Windows.Forms.Keys keyCode, ScrollBarAction actionCode, ScrollBarState stateDisallowed,  ScrollBarState stateRequired, SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired ) 
			: base(  keyCode, actionCode, (long)stateDisallowed,  (long)stateRequired, specialKeysDisallowed, specialKeysRequired)
		{
			
		}

		#endregion //Constructor

		#region ActionCode

		/// <summary>
		/// Gets or sets the value of the associated action. Returns a <see cref="ScrollBarAction"/>
		/// </summary>
		public new ScrollBarAction ActionCode	
		{  					  						 
			// The base holds the action as a general code; the cast gives it back as a
			// ScrollBarAction.
			get{ return (ScrollBarAction)base.ActionCode; }	
			set{ base.ActionCode = value; }
		}
		#endregion //ActionCode	

		#region StateDisallowed

		/// <summary>
		/// Gets or sets scrollbar states that are precluded from invoking the associated behavior. Returns a 
		/// <see cref="ScrollBarState"/>
		/// </summary>
		public new ScrollBarState StateDisallowed	
		{  					  						 
			// The base stores states as a plain number, and the cast turns them back into
			// ScrollBarState flags.
			get{ return (ScrollBarState)base.StateDisallowed; }	
			// The value is cast to int when stored, so only flags that fit in an int survive the
			// round trip.
			set{ base.StateDisallowed = (int)value; }
		}
		#endregion //StateDisallowed

		#region StateRequired

		/// <summary>
		/// Gets or sets states required to perform the example keyboard behavior. Returns a <see cref="ScrollBarState"/>
		/// </summary>
		public new ScrollBarState StateRequired	
		{  					  						 
			get{	return (ScrollBarState)base.StateRequired; }	
			// Same int cast as StateDisallowed; flags above the int range would be lost when
			// written.
			set{ base.StateRequired = (int)value; }
		}

		#endregion //StateRequired
	}
}
