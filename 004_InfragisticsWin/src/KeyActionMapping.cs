#region Using directives

using System;
using System.Collections;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;

using Infragistics.Shared;
using Infragistics.Win;
#endregion

namespace Infragistics.Win
{
	#region KeyActionMappingBase Class

	/// <summary>
	/// Base Class containing information about key action mappings.
	/// </summary>
	/// <remarks>
	/// <para><see cref="Infragistics.Win.KeyActionMappingBase"/> object provides basic information about key action mappings.  A key action mapping specifies an action to be taken when a key is pressed and depends on the <see cref="UIElement"/> hierarchy.</para>
	/// </remarks>
	public abstract class KeyActionMappingBase : DisposableObject
	{
		#region Private Variables
		/// <summary>
		/// The key code is compared for exact equality, so modifiers must be kept in the
		/// special-keys fields, not in this value.
		/// </summary>
		private Keys			keyCode;
		private Enum			actionCode;
		private long			stateDisallowed;
		private long			stateRequired;
		private SpecialKeys		specialKeysDisallowed;
		private SpecialKeys		specialKeysRequired;
		private bool			byPassTrailingActions		= false;
		#endregion Private Variables		

		#region Constructor
		/// <summary>
		/// Contructs a new instance of the <see cref="KeyActionMappingBase"/> class.
		/// </summary>
		/// <param name="keyCode"></param>
		/// <param name="actionCode"></param>
		/// <param name="stateDisallowed"></param>
		/// <param name="stateRequired"></param>
		/// <param name="specialKeysDisallowed"></param>
		/// <param name="specialKeysRequired"></param>
		/// <param name="byPassTrailingActions"></param>
		public KeyActionMappingBase( Keys keyCode, Enum actionCode, long stateDisallowed, long stateRequired, 
									 SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired, 
									 bool byPassTrailingActions )
		{
			Initialize( keyCode, actionCode, 
						stateDisallowed, stateRequired, specialKeysDisallowed, specialKeysRequired, 
						byPassTrailingActions );
		}

		/// <summary>
		/// Contructs a new instance of the <see cref="KeyActionMappingBase"/> class.
		/// </summary>
		/// <param name="keyCode"></param>
		/// <param name="actionCode"></param>
		/// <param name="stateDisallowed"></param>
		/// <param name="stateRequired"></param>
		/// <param name="specialKeysDisallowed"></param>
		/// <param name="specialKeysRequired"></param>
		public KeyActionMappingBase( Keys keyCode, Enum actionCode, long stateDisallowed, long stateRequired, 
									 SpecialKeys specialKeysDisallowed, SpecialKeys specialKeysRequired )
		{
			Initialize( keyCode, actionCode, 
						stateDisallowed, stateRequired, specialKeysDisallowed, specialKeysRequired, 
						false );
		}

		private void Initialize( Keys keyCode, Enum actionCode, 
								 long stateDisallowed, long stateRequired, SpecialKeys specialKeysDisallowed, 
								 SpecialKeys specialKeysRequired, bool byPassTrailingActions )
		{
			this.keyCode				= keyCode;

			this.actionCode				= actionCode;

			this.stateDisallowed		= stateDisallowed;

			this.stateRequired			= stateRequired;

			this.specialKeysDisallowed	= specialKeysDisallowed;

			this.specialKeysRequired	= specialKeysRequired;

			this.byPassTrailingActions	= byPassTrailingActions;
		}
		#endregion // Constructor
		
		#region ByPassTrailingActions

		/// <summary>
		/// Returns or sets a value indicating if trailing mappings should be considered.
		/// </summary>
		/// <remarks>
		/// <p class="body">If multiple mappings are found for the same key, they will be evaluated in the order in which they respectively appear within the Mappings collection. When a mapping is found which applies, evaluation of the other mappings will be terminated and the action from the located mapping will be returned, by default, however, evaluation of additional mappings will continue and all actions found will be returned.</p>
		/// <p class="body">The ByPassTrailingActions property can be set true on any mapping to indicate that if it is found to be a match, evaluation of trailing mappings should be terminated.</p>
		/// </remarks>
		public bool ByPassTrailingActions
		{
			get{ return this.byPassTrailingActions; }
			set{ this.byPassTrailingActions = value; }
		}
		#endregion ByPassTrailingActions

		#region OnDispose

		/// <summary>
		/// Overridden. Called when Disposing the object.
		/// </summary>
		protected override void OnDispose()
		{
			
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets or sets a <see cref="System.Windows.Forms.Keys"/> value which specifies the keyboard key that this map applies to.
		/// </summary>
		/// <value>A <see cref="System.Windows.Forms.Keys"/> object that represents the desired key code and modifier code.</value>
		public virtual Keys KeyCode
		{
			get{ return this.keyCode; }
			set{ this.keyCode = value; }
		}

		/// <summary>
		/// Gets or sets the action to be taken when this map applies.
		/// </summary>
		/// <value>An enum specifying the action to be taken when this map applies.</value>
		/// <remarks>
		/// <p class="body">The ActionCode can be any enum value that is defined by the control owning this map or custom values that you have added for consumption by the control or the control's event handlers.</p>
		/// </remarks>
		public Enum ActionCode
		{
			get{ return this.actionCode; }
			set{ this.actionCode = value; }
		}

		/// <summary>
		/// Gets or sets a long integer value indicating the required state.
		/// </summary>
		/// <value>
		/// The value of StateRequired can be Zero, a single flag value or a bit-wise OR'ed combination of defined flag values.</value>
		public long StateRequired
		{
			get{ return this.stateRequired; }
			set{ this.stateRequired = value; }
		}

		/// <summary>
		/// Gets or sets a long integer value indicating the disallowed state.
		/// </summary>
		/// <value>
		/// The value of StateDisallowed can be Zero, a single flag value or a bit-wise OR'ed combination of defined flag values.</value>
		public long StateDisallowed
		{
			get{ return this.stateDisallowed; }
			set{ this.stateDisallowed = value; }
		}

		/// <summary>
		/// Gets or sets a <see cref="SpecialKeys"/> value specifying special keys that are disallowed.
		/// </summary>
		public SpecialKeys SpecialKeysDisallowed
		{
			get{ return this.specialKeysDisallowed; }
			set 
			{ 
				// The range check accepts any value from None up to Shift|Ctrl|Alt combined and
				// rejects anything outside it.
				if ( value < Infragistics.Win.SpecialKeys.None || value > ( Infragistics.Win.SpecialKeys.Shift | Infragistics.Win.SpecialKeys.Ctrl | Infragistics.Win.SpecialKeys.Alt ) )
					throw new ArgumentException();

				this.specialKeysDisallowed = value; 
			}
		}

		/// <summary>
		/// Gets or sets a <see cref="SpecialKeys"/> value specifying special keys required.
		/// </summary>
		public SpecialKeys SpecialKeysRequired
		{
			get{ return this.specialKeysRequired; }
			set
			{
				if ( value < Infragistics.Win.SpecialKeys.None || value > ( Infragistics.Win.SpecialKeys.Shift | Infragistics.Win.SpecialKeys.Ctrl | Infragistics.Win.SpecialKeys.Alt ) )
					throw new ArgumentException();

				this.specialKeysRequired = value; 
			}
		}

		#endregion // Properties
		
		#region DoesMappingApply
		
		/// <summary>
		/// Determines if a mapping applies based on a combination of key code, state and special key state.
		/// </summary>
		/// <param name="keyCode">The keyboard key code.</param>
		/// <param name="state">A long integer value indicating the state.</param>
		/// <param name="specialKeys">A <see cref="SpecialKeys"/> value indicating the state of the SHIFT, CTRL and ALT keys.</param>
		/// <returns>True if the mapping applies.</returns>
		public bool DoesMappingApply( Keys keyCode, long state, SpecialKeys specialKeys )
		{
			if ( keyCode != this.keyCode )
				return false;

			// Every required state bit must be present; a StateRequired of zero always passes.
			if ( (state & this.StateRequired) != this.StateRequired )
				return false;

			// A match fails if any disallowed state bit is present.
			if ( 0 != (state & this.StateDisallowed) )
				return false;

			// Required modifiers must all be down, but extra modifiers are allowed unless they are
			// disallowed.
			if ( (specialKeys & this.SpecialKeysRequired) != this.SpecialKeysRequired )
				return false;

			if ( 0 != (specialKeys & this.SpecialKeysDisallowed) )
				return false;		

			return true;
		}
		#endregion // DoesMappingApply
	}

	#endregion //KeyActionMappingBase Class
	
	#region KeyActionMappingsBase Class

	/// <summary>
	/// Contains instances of the <see cref="KeyActionMapping"/> class.
	/// </summary>
	/// <remarks>
	/// <para>The KeyActionMappingsBase class can contain a collection of KeyActionMapping objects, shown here as items. You can use the KeyActionMappingsBase class to specify event keys along with the proper actions to handle those events.</para>
	/// </remarks>
	public abstract class KeyActionMappingsBase : DisposableObjectCollectionBase
	{
		private int initialCapacity;

		/// <summary>
		/// Loads the default key/mapping pairs.
		/// </summary>
		/// <remarks>
		/// Implemented by derived classes to add their default key/mapping pairs to the collection.
		/// </remarks>
		public abstract void LoadDefaultMappings();

		/// <summary>
		/// When true, defaults are no longer auto-loaded. Clear sets it so an emptied collection
		/// stays empty; Reset clears it so defaults reload when the collection is next accessed.
		/// </summary>
		private bool loadedDefaults = false;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="initialCapacity">Initial capacity that will be allocated for the list.</param>
		public KeyActionMappingsBase( int initialCapacity )
		{ 
			this.initialCapacity = initialCapacity;
		}

		#region Count
		/// <summary>
		/// Gets the number of items in the collection.
		/// </summary>
		public override int Count
		{
			get
			{ 
				// Reading Count triggers the lazy load of the default mappings.
				this.VerifyMappingsAreLoaded( );
				return base.Count;
			}
		}
		#endregion

		#region InitialCapacity
		/// <summary>
		/// Returns initial capacity for the list.
		/// </summary>
		protected override int InitialCapacity 
		{ 
			get { return this.initialCapacity; } 
		}
		#endregion

		#region IsReadOnly

		/// <summary>
		/// Returns false indicating that the collection can be modified.
		/// </summary>
		public override bool IsReadOnly { get { return false; } }

		#endregion

		#region Add
		/// <summary>
		/// Adds the specified mapping to the collection.
		/// </summary>
		/// <param name="mapping">Instance of the <see cref="KeyActionMappingBase"/> class to add to the collection.</param>
		/// <returns>The zero-based index of the added <see cref="KeyActionMappingBase"/> item in the collection.</returns>
		public int Add( KeyActionMappingBase mapping )
		{
			this.VerifyMappingsAreLoaded( );
			return this.List.Add( mapping );
		}
		#endregion

		#region Clear

		/// <summary>
		/// Clears the contents of the collection.
		/// </summary>
		/// <remarks>
		/// <p class="body">When the Clear method is called, the collection will not be populated with defaults when accessed. Invoking the public Reset method on the collection causes it to be cleared and flagged for population with defaults when next accessed.</p>
		/// </remarks>
		public void Clear( )
		{
			this.List.Clear( );
			this.loadedDefaults = true;
		}
		#endregion

		#region GetActionMappings 
		/// <summary>
		/// Analyse a key event and return action mappings that apply.
		/// </summary>
		/// <param name="keyCode">Specifies the keyboard key code.</param>
		/// <param name="state">A long integer value indicating the state.</param>
		/// <param name="specialKeyState">A SpecialKeys value indicating the state of the SHIFT, CTRL and ALT keys.</param>
		/// <returns>An array containing a list of mappings that apply.</returns>
		public KeyActionMappingBase[] GetActionMappings( Keys keyCode, long state, SpecialKeys specialKeyState )
		{
			this.VerifyMappingsAreLoaded( );
			// An empty collection returns null, not an empty array.
			if ( this.Count < 1 )
				return null;

			System.Collections.ArrayList list = new ArrayList(3);

			// analyze key event, determine mapping that is to be applied 
			foreach ( KeyActionMappingBase map in this )
			{
				if ( map.DoesMappingApply( keyCode, state, specialKeyState ) )
				{
					list.Add( map );

					if ( map.ByPassTrailingActions )
						break;
				}
			}

			return (KeyActionMappingBase[])list.ToArray( typeof(KeyActionMappingBase) );
		}
		#endregion // GetActionMappings

		#region GetCurrentSpecialKeyState

		/// <summary>
		/// Returns the current modifier keys state.
		/// </summary>
		/// <returns>Value returned as a SpecialKeys bitfield.</returns>
		public static SpecialKeys GetCurrentSpecialKeyState( )
		{
			Keys state = Control.ModifierKeys;

			SpecialKeys specialKeyState = SpecialKeys.None;

			if ( ( state & Keys.Shift ) != 0 )
				specialKeyState |= SpecialKeys.Shift;

			if ( ( state & Keys.Control) != 0 )
				specialKeyState |= SpecialKeys.Ctrl;

			if ( ( state & Keys.Alt) != 0 )
				specialKeyState |= SpecialKeys.Alt;

			return specialKeyState;
		}
		#endregion

		#region Insert
		/// <summary>
		/// Inserts the specified mapping to the collection.
		/// </summary>
		/// <param name="index">The zero-based index at which value should be inserted.</param>
		/// <param name="mapping">Instance of the <see cref="KeyActionMappingBase"/> class to insert into the collection.</param>
		public void Insert( int index, KeyActionMappingBase mapping )
		{
			this.VerifyMappingsAreLoaded( );
			this.List.Insert(index, mapping);
		}
		#endregion

		#region IsKeyMapped

		/// <summary>
		/// Returns a boolean indicating if the specified keyboard key code is mapped in this collection.
		/// </summary>
		/// <param name="keyData">Keyboard key data.</param>
		/// <param name="state">long value indicating the state.</param>
		/// <returns>true if the specified keyboard key code is mapped</returns>
		public bool IsKeyMapped( Keys keyData, long state )
		{
			this.VerifyMappingsAreLoaded( );
			if ( this.Count < 1 )
				return false;

			// Modifier bits are moved out of keyData so it matches the bare key code stored in
			// mappings.
			SpecialKeys specialKeys = (SpecialKeys)0;

			// if the key data contains special key modifiers,
			// add them to the specialKeys flags and strip them from the
			// keycode
			if ( ( keyData & Keys.Control ) != 0 )
			{
				keyData &= ~Keys.Control;
				specialKeys |= SpecialKeys.Ctrl;
			}

			if ( ( keyData & Keys.Shift ) != 0 )
			{
				keyData &= ~Keys.Shift;
				specialKeys |= SpecialKeys.Shift;
			}

			if ( ( keyData & Keys.Alt ) != 0 )
			{
				keyData &= ~Keys.Alt;
				specialKeys |= SpecialKeys.Alt;
			}

			foreach ( KeyActionMappingBase map in this )
			{
				if ( map.DoesMappingApply( keyData, state, specialKeys ) )
					return true;
			}

			return false;
		}
		#endregion

		#region Reset
		/// <summary>
		/// Resets the state of the collection by clearing it and allowing it to be initialized with defaults when accessed.
		/// </summary>
		public void Reset( )
		{
			this.Clear();
			this.loadedDefaults = false;
		}

		#endregion

		#region Remove
		/// <summary>
		/// Removes the first occurrence of the mapping from the collection.
		/// </summary>
		/// <param name="mapping">Instance of the <see cref="KeyActionMappingBase"/> class to remove from the collection.</param>
		public void Remove(KeyActionMappingBase mapping )
		{
			// Unlike the other mutators, this does not trigger the lazy load of defaults.
			this.List.Remove(mapping);
		}

		/// <summary>
		/// Removes the mapping at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index of the item to remove.</param>
		public void Remove( int index )
		{
			this.VerifyMappingsAreLoaded( );
			this.List.RemoveAt(index);
		}

		/// <summary>
		/// Removes a range of elements from the collection.
		/// </summary>
		/// <param name="index">The zero-based index at which the range begins.</param>
		/// <param name="count">The number of elements to remove.</param>
		public void RemoveRange( int index, int count )
		{
			this.VerifyMappingsAreLoaded( );
			this.List.RemoveRange( index, count );
		}
		#endregion

		#region VerifyMappingsAreLoaded

		/// <summary>
		/// Loads the default mappings if not already loaded.
		/// </summary>
		protected void VerifyMappingsAreLoaded( )
		{
			if ( this.loadedDefaults )
				return;

			// Defaults load only into an empty list. Adding to an unloaded, empty collection loads
			// the defaults first, then appends the new item. The flag is set before loading so any
			// Add calls inside LoadDefaultMappings do not recurse.
			if ( base.Count < 1 )
			{
				this.loadedDefaults = true;

				this.LoadDefaultMappings();
			}
		}
		#endregion
	}

	#endregion // KeyActionMappingsBase Class
}
