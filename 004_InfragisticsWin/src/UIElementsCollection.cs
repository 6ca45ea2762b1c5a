using System;
using System.Drawing.Design;
using System.Security.Permissions;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// Collection of UIElement objects.
	/// </summary>
	public class UIElementsCollection : System.Collections.ArrayList
	{
		/// <summary>
		/// Constructor. 
		/// </summary>
		/// <param name="initialCapacity">Initial number of elements</param>
		public UIElementsCollection( int initialCapacity ) : base( initialCapacity )
		{
		}

		/// <summary>
		/// Adds an element to the end of the UIElementsArray
		/// </summary>
		/// <param name="value">Element to add.  The Element must be a UIElement or a derived object (otherwise an ArgumentException will be thrown)</param>
		/// <returns>Index in the array where added</returns>
		public override int Add( object value )
		{
			// Non-UIElement values, null included, become null here and are rejected below; a null
			// value makes building the message throw a NullReferenceException instead.
			UIElement element = value as UIElement;

			if ( null == element )
				throw new System.ArgumentException( SR.GetString("LER_ArgumentException_133", value.GetType().Name) );

			// Stops an element from being added to its own child collection, which would make the
			// tree cycle.
			if ( element.HasChildElementsCollection && this == element.ChildElements )
				throw new System.ArgumentException( SR.GetString("LE_ArgumentException_19") );

			return base.Add( value );
		}

		/// <summary>
		/// Inserts an element into the UIElementsArray at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index where the element should be inserted.</param>
		/// <param name="value">The element to insert.  The Element must be a UIElement or a derived object (otherwise an ArgumentException will be thrown)</param>
		public override void Insert( int index, object value )
		{
			// Insert checks only the type; unlike Add, it does not check for an element's own
			// child collection.
			if ( !(value is UIElement) )
				throw new System.ArgumentException( SR.GetString("LE_ArgumentException_20", value.GetType().Name) );

			base.Insert (index, value);
		}

		/// <summary>
		/// Returns or sets a UIElement at the specified index.
		/// </summary>
		public UIElement this[ int index ] 
		{ 
			get { return (UIElement)base[index]; } 
			// The setter does not check the type, but the typed parameter keeps it to UIElement.
			set { base[index] = value; }
		}

		/// <summary>
		/// Returns the IEnumerator object to be used for iterating over the elements contained in the collection.
		/// </summary>
		/// <returns>IUIEnumerator</returns>
		public UIElementEnumerator GetEnumerator()
		{
			// This typed enumerator lets foreach return UIElement without a cast; it does not
			// detect changes made during iteration.
			return new UIElementEnumerator( this );
		}

		/// <summary>
		/// Enumerator for UIElementsArray
		/// </summary>
		public class UIElementEnumerator : System.Collections.IEnumerator
		{
			private int currentIndex = -1;
			private UIElementsCollection array;

			internal UIElementEnumerator( UIElementsCollection elements )
			{
				this.array = elements;
			}

			/// <summary>
			/// Moves enumerator to next element.
			/// </summary>
			/// <returns>True if successful false otherwise</returns>
			public bool MoveNext() 
			{
				// Count is read on every move, so items added during the loop are visited and
				// removal may end the loop early.
				if ( this.currentIndex < array.Count - 1 )
				{
					this.currentIndex++;
					return true;
				}
				return false;
			}

			/// <summary>
			/// Resets enumerator. Sets its current element pointer to just before the first element.
			/// </summary>
			public void Reset() 
			{
				this.currentIndex = -1;
			}

			/// <summary>
			/// Returns the current element in the enumerator
			/// </summary>
			public UIElement Current
			{
				get 
				{ 
					// Before the first MoveNext or after Reset, the index is -1 and this throws
					// ArgumentOutOfRangeException.
					return array[currentIndex];
				}
			}

			#region IEnumerator Interface Members

			object System.Collections.IEnumerator.Current 
			{
				get { return array[currentIndex]; }
			}

			#endregion
		}
	}
}
