using System;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;

namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>
	/// A collection of ScrollBarkeyActionMapping objects. Provides a means for
	/// you to intelligently configure the scrollbars keyboard working and behavior.
	/// </summary>
	/// <seealso cref="ScrollBarKeyActionMapping"/>
	public class ScrollBarKeyActionMappings : KeyActionMappingsBase
	{
		#region CONSTRUCTOR

		/// <summary>
		/// Constructor
		/// </summary>
		public ScrollBarKeyActionMappings() : base(System.Enum.GetValues(typeof(ScrollBarAction)).Length)
		{
		}

		#endregion //CONSTRUCTOR


		#region PUBLIC METHODS

		#region LoadDefaultMappings

		/// <summary>
		/// Returns the <see cref="ScrollBarKeyActionMappings"/> to its initial state, which describes the a set 
		/// of mappings that indicate how keys are mapped to behaviors for the scrollbar control.
		/// </summary>
		public override void LoadDefaultMappings()
		{
			// Every default mapping is blocked while the thumb is being dragged or Alt is held,
			// and needs no state or modifier key. Up/Left and Down/Right share actions so the keys
			// work the same for both orientations.
			ScrollBarKeyActionMapping[] mappingsToAdd = 
				new ScrollBarKeyActionMapping[]
				{
					// KeyCode									Action Code			Disallowed States		  Required state		  Disallowed Special Keys	     Required Special Keys
					new ScrollBarKeyActionMapping( Keys.Left,		ScrollBarAction.SmallDecrement,		ScrollBarState.ThumbDrag,	ScrollBarState.Empty,	SpecialKeys.Alt,		SpecialKeys.Empty ),	
					new ScrollBarKeyActionMapping( Keys.Right,		ScrollBarAction.SmallIncrement,		ScrollBarState.ThumbDrag,	ScrollBarState.Empty,	SpecialKeys.Alt,		SpecialKeys.Empty ),		
					new ScrollBarKeyActionMapping( Keys.Up,			ScrollBarAction.SmallDecrement,		ScrollBarState.ThumbDrag,	ScrollBarState.Empty,	SpecialKeys.Alt,		SpecialKeys.Empty ),		
					new ScrollBarKeyActionMapping( Keys.Down,		ScrollBarAction.SmallIncrement,		ScrollBarState.ThumbDrag,	ScrollBarState.Empty,	SpecialKeys.Alt,		SpecialKeys.Empty ),		
					new ScrollBarKeyActionMapping( Keys.PageUp,		ScrollBarAction.LargeDecrement,		ScrollBarState.ThumbDrag,	ScrollBarState.Empty,	SpecialKeys.Alt,		SpecialKeys.Empty ),	
					new ScrollBarKeyActionMapping( Keys.PageDown,	ScrollBarAction.LargeIncrement,		ScrollBarState.ThumbDrag,	ScrollBarState.Empty,	SpecialKeys.Alt,		SpecialKeys.Empty ),		
					new ScrollBarKeyActionMapping( Keys.Home,		ScrollBarAction.First,				ScrollBarState.ThumbDrag,	ScrollBarState.Empty,	SpecialKeys.Alt,		SpecialKeys.Empty ),		
					new ScrollBarKeyActionMapping( Keys.End,		ScrollBarAction.Last,				ScrollBarState.ThumbDrag,	ScrollBarState.Empty,	SpecialKeys.Alt,		SpecialKeys.Empty )			
				};

			// Mappings are appended to whatever the collection already holds; nothing is cleared
			// here first.
			for ( int i = 0; i < mappingsToAdd.Length; i++ )
				this.Add( mappingsToAdd[ i ] );
		}

		#endregion //LoadDefaultMappings

		#region GetEnumerator

		/// <summary>
		/// Returns an enumerator that can be used to iterate through the collection.
		/// </summary>
		/// <returns>An <b>IEnumertor</b> that can be used to iterate through the collection.</returns>
		new public ScrollBarKeyActionMappingEnumerator GetEnumerator()
		{
			// Loads the mappings on first use so enumerating an untouched collection still sees
			// the defaults.
			this.VerifyMappingsAreLoaded();

			return new ScrollBarKeyActionMappingEnumerator( this );
		}

		#endregion //GetEnumerator

		#region IsActionAllowed
		/// <summary>
		/// Used to determine whether an action is currently allowed to occur. In the case of the scrollbar this
		/// routine is used internally by the controlUI to invoke behaviors.
		/// </summary>
		/// <param name="actionCode">The action to check.</param>
		/// <param name="currentState">Flags indicating the current scrollbar state</param>
		/// <returns>A bool indicating whether the action is allowed to execute.</returns>
		public bool IsActionAllowed( ScrollBarAction actionCode, ScrollBarState currentState )
		{
			// Without this, a collection that was never loaded would have no entries and every
			// action would be refused.
			this.VerifyMappingsAreLoaded();

			for ( int i = 0; i < this.Count; i++ )
			{
								
				// One matching mapping is enough: all required state bits must be set and no
				// disallowed bit may be. For example, with StateDisallowed = ThumbDrag, a state
				// holding ThumbDrag makes the AND non-zero, so that mapping fails.
				if ( this[i].ActionCode == actionCode &&						  
					(currentState & this[i].StateRequired) == this[i].StateRequired &&
					(currentState & this[i].StateDisallowed) == 0			  
					)
					return true;
			}

			// Reached for an action with no mapping at all, or when every mapping for it is
			// blocked by the current state.
			return false;
		}
		#endregion //IsActionAllowed

		#endregion //PUBLIC METHODS

		#region Indexor

		/// <summary>
		/// Gets or sets the specified element to the specified value.
		/// </summary>
		/// <param name="index"></param>
		/// <returns>A ScrollBarKeyActionMapping giving the values for the instance at the specified index.</returns>
		new public ScrollBarKeyActionMapping this[ int index ] 
		{
			get	
			{	
				this.VerifyMappingsAreLoaded();
				return (ScrollBarKeyActionMapping)base.GetItem( index ); 
			}
			set
			{	
				this.VerifyMappingsAreLoaded();
				// Writes straight to the list with no type check, so any object can be stored, and
				// the getter's cast fails on a later read.
				this.List[ index ] = value;
			}
		}
		#endregion //Indexor

		#region ScrollBarEnumerator

		/// <summary>
		/// Returns an enumerator that can be used to iterate through a ScrollBarKeyActionMappings collection.
		/// </summary>
		public class ScrollBarKeyActionMappingEnumerator : Infragistics.Shared.DisposableObjectEnumeratorBase
		{
			/// <summary>
			/// Constructor
			/// </summary>
			/// <param name="mappings">ScrollBarKeyActionMapings object to enumerate</param>
			public ScrollBarKeyActionMappingEnumerator( ScrollBarKeyActionMappings mappings ) : base( mappings )
			{
			}

			/// <summary>
			/// Gets the current element in the enumerator as a <see cref="ScrollBarKeyActionMapping"/> object.
			/// </summary>
			public new ScrollBarKeyActionMapping Current
			{
				get{ return (ScrollBarKeyActionMapping)base.Current; }
			}
		}

		#endregion		//ScrollBarEnumerator
	}
}
