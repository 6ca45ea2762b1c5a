using System;
using System.Text;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;
using Infragistics.Win.UltraWinToolbars.Design;
using System.Runtime.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
    #region OptionSetsCollection Class

    /// <summary>
    /// A collection of <see cref="OptionSet"/> objects.
    /// </summary>
    [SuppressMessage("Infragistics.Analyzers", "IG0011:Missing include pattern for overriden public member", Justification = "<Pending>")]
    [Serializable()]
    public class OptionSetsCollection : KeyedSubObjectsCollectionBase, ISerializable
    {

		#region Private Members

		/// <summary>
		/// Starting capacity for the keyed store; the deserialization constructor only ever raises
		/// it to the saved count, never below five.
		/// </summary>
		private int capacity = 5;
        private UltraToolbarsManager toolbarsManager = null;

        /// <summary>
        /// Holds option sets read by the deserialization constructor until
        /// RestoreDeserializedOptionSets adds them; null once they have been restored.
        /// </summary>
        private System.Collections.ArrayList deserializedOptionSets = null;

		#endregion Private Members
		
		#region Constructor

		/// <summary>
		/// The manager may be replaced later by RestoreDeserializedOptionSets, which is how a
		/// deserialized collection gets its owner.
		/// </summary>
		internal OptionSetsCollection( UltraToolbarsManager toolbarsManager )
		{
			this.toolbarsManager = toolbarsManager;
		}

        #endregion Constructor

        #region Serialization Constructor

        /// <summary>
        /// Constructs an instance from data in a SerializationInfo.
        /// </summary>
        /// <param name="info">A <see cref="System.Runtime.Serialization.SerializationInfo"/> object containing the information required to serialize the <see cref="UltraToolbarsManager"/>.</param>
        /// <param name="context">A <see cref="System.Runtime.Serialization.StreamingContext"/> structure containing the source and destination of the serialized stream associated with the <see cref="UltraToolbarsManager"/>.</param>
        protected OptionSetsCollection(SerializationInfo info, StreamingContext context)
        {
            SerializationEntry entry;

            // Go through the constructor info and deserialize all of the impostant
            // properties of this class.
            //
            foreach(SerializationEntry entryEnum in info)
            {
                // Each entry is tested by type first, so option set entries are recognised
                // whatever their name; GetObjectData writes them under their index ("0", "1",
                // ...).
                entry = entryEnum;

                if (entry.ObjectType == typeof(OptionSet))
                {
                    // Sets are only parked here, not added, because they cannot be initialized or
                    // hooked to change notification until the manager is known.
                    OptionSet serDeserOptionSet = (OptionSet)Utils.DeserializeProperty(entry, typeof(OptionSet), null);

                    if (null != serDeserOptionSet)
                        this.DeserializedOptionSets.Add(serDeserOptionSet);
                }
                else
                    switch (entry.Name)
                    {
                        case "Count":
                            // The saved count only sizes the initial capacity; for example a saved
                            // count of 12 gives capacity 12, while a count of 3 keeps 5.
                            this.capacity = Math.Max(this.capacity, (int)Utils.DeserializeProperty(entry, typeof(int), this.capacity));
                            break;
                        case "Tag":
                            // Let the base class deserialize it.
                            //
                            this.DeserializeTag(entry);
                            break;
                    }
            }
        }

        /// <summary>
        /// Gets object check data from the serialization info object.
        /// </summary>
        /// <param name="info">A <see cref="System.Runtime.Serialization.SerializationInfo"/> object containing the information required to serialize the <see cref="UltraToolbarsManager"/>.</param>
        /// <param name="context">A <see cref="System.Runtime.Serialization.StreamingContext"/> structure containing the source and destination of the serialized stream associated with the <see cref="UltraToolbarsManager"/>.</param>
        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Set the assembly name
            //
            info.AssemblyName = "Infragistics.Win.UltraWinToolbars";

            // Serialize our properties
            //
            // Write the count
            Utils.SerializeProperty(info, "Count", this.Count);

            for (int i = 0; i < this.Count; i++)
            {
                // Items are written under their index as name; the reader ignores the name and
                // picks them out by type, so the order here only matters for the order they are
                // restored.
                Utils.SerializeProperty(info, i.ToString(), this[i]);
            }

            // Give the base class a chance to serialize
            //
            this.SerializeTag(info);
        }
        #endregion Serialization Constructor

        #region Base Class Overrides

        #region All

        /// <summary>
        /// Sets/gets all of the items in the collection.
        /// </summary>
        public override Object[] All
        {
            set
            {
                // Bulk assignment is refused so every set goes through AddOptionSet or
                // RestoreDeserializedOptionSets and gets its change handler attached.
                throw new NotSupportedException();
            }
        }

        #endregion All 

        #region AllowDuplicateKeys

        /// <summary>
        /// Returns false
        /// </summary>
        public override bool AllowDuplicateKeys
        {
            get
            {
                // This collection does not allow for duplicate key values
                //
                return false;
            }
        }

        #endregion AllowDuplicateKeys

        #region AllowEmptyKeys

        /// <summary>
        /// Returns false
        /// </summary>
        public override bool AllowEmptyKeys
        {
            get
            {
                // This collection does not allow for empty keys values
                //
                return false;
            }
        }

        #endregion AllowEmptyKeys

        #region this[index]

        /// <summary>
        /// The <see cref="OptionSet"/> object at the specified integer index into the collection.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1061:DoNotHideBaseClassMethods", Justification = "<Pending>")]
        public new OptionSet this[int index]
        {
            get
            {
                // The cast relies on every stored item being an OptionSet, which Add and
                // AddOptionSet enforce.
                return (OptionSet)this.GetItem(index);
            }
        }

        #endregion this[int]

        #region this[string]

        /// <summary>
        /// The <see cref="OptionSet"/> object with the spepecifed Key.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1061:DoNotHideBaseClassMethods", Justification = "<Pending>")]
        public new OptionSet this[string key]
        {
            get
            {
                return (OptionSet)this.GetItem(key);
            }
        }

        #endregion this[string]

        #region InitialCapacity

        /// <summary>
        /// Returns 5
        /// </summary>
        protected override int InitialCapacity
        {
            get
            {
                // Usually 5, but larger after deserializing a collection that held more sets.
                return this.capacity;
            }
        }

        #endregion InitialCapacity

        #region IsReadOnly

        /// <summary>
        /// Always returns false
        /// </summary>
        public override bool IsReadOnly
        {
            get
            {
                return false;
            }
        }

        #endregion IsReadOnly

        #region ToolbarsManager

        /// <summary>
        /// Returns the controlling <see cref="UltraToolbarsManager"/>
        /// </summary>
        public UltraToolbarsManager ToolbarsManager
        {
            get
            {
                return this.toolbarsManager;
            }
        }

        #endregion ToolbarsManager

        #region OnDispose
        /// <summary>
        /// This method is called when the collection is disposed. Derived class can override this method to handle any additional actions.
        /// </summary>
        protected override void OnDispose()
        {
            foreach (OptionSet currentOptionSet in this)
            {
                // The handler is removed before Dispose so notifications raised while disposing do
                // not reach this collection.
                currentOptionSet.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
                currentOptionSet.Dispose();
            }

            // Cleared directly rather than through Clear, so tools keep their OptionSetKey and no
            // property change is raised during disposal.
            this.InternalClear();
        }
        #endregion //OnDispose

        #region OnSubObjectPropChanged

        /// <summary>
        /// This method is called when a property of a SubObject is modified.
        /// </summary>
        protected override void OnSubObjectPropChanged(PropChangeInfo propChange)
        {
            // Changes inside any set are passed up under the OptionSets id so the manager sees
            // them as a change of this collection.
            this.NotifyPropChange(PropertyIds.OptionSets, propChange);
        }
        #endregion // OnSubObjectPropChanged
        #endregion Base Class Overrides

        #region Methods

        #region Add

        /// <summary>
        /// Adds the specified OptionSet to the collection.
        /// </summary>
        /// <param name="obj">The <see cref="OptionSet"/> to add.</param>
        /// <returns>The index at which the <see cref="OptionSet"/> was added to the collection.</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [SuppressMessage("Microsoft.Design", "CA1061:DoNotHideBaseClassMethods", Justification = "<Pending>")]
        public new int Add(Object obj)
        {
            // Null is rejected before the type check so the message for a missing value differs
            // from the one for a wrong type.
            if (obj == null)
                throw new ArgumentException(ResourceStrings.GetString("LE_V2_Exception_33"));

            OptionSet optionSet = obj as OptionSet;

            if (optionSet == null)
                throw new ArgumentException(ResourceStrings.GetString("LER_Exception_6", new object[] { obj.GetType().Name }));

            return this.AddOptionSet(optionSet);
        }

        /// <summary>
        /// Creates and adds <see cref="OptionSet"/> to the collection from a given set of parameters.
        /// </summary>
        /// <param name="allowAllUp">True to allow no tools within the OptionSet to be in the 'Checked' state.</param>
        /// <param name="key">The string by which the OptionSet will be indexed in the Option Sets Collections of the manager.</param>
        public int Add(bool allowAllUp, string key)
        {
            // Create and initialize the new OptionSet
            //
            OptionSet optionSet = new OptionSet(allowAllUp, key);

            // Add the optionSet and return its index
            //
            return AddOptionSet(optionSet);
        }

        #endregion Add

        #region Clear

        /// <summary>
        /// <para>Clears all items from the collection.</para>
        /// <para class="note"><b>Note:</b> this also will clear the <see cref="OptionSet"/> key value from the <see cref="Tool"/>s controlled by the <see cref="OptionSet"/>.</para>
        /// </summary>
        public void Clear()
        {
            // Clean up all of the OptionSets from the collection
            //
            OptionSetEnumerator optionSetEnumerator = this.GetEnumerator();
            // Walks the live collection while RemoveOptionSet takes items out of it; any change to
            // this loop has to keep that safe with the base enumerator.
            while (optionSetEnumerator.MoveNext())
            {
                OptionSet optionSet = optionSetEnumerator.Current;
                // False suppresses a notification per set; one notification is raised after the
                // loop instead.
                this.RemoveOptionSet(optionSet, false);
            }
            this.NotifyPropChange(PropertyIds.OptionSets);
        }
        #endregion Clear

        #region GetEnumerator

        /// <summary>
        /// Returns a type-safe enumerator for the collection.
        /// </summary>
        public new OptionSetEnumerator GetEnumerator()
        {
            return new OptionSetEnumerator(this);
        }

        #endregion GetEnumerator

        #region Remove

        /// <summary>
        /// Removes the specified <see cref="OptionSet"/> from the collection.
        /// </summary>
        /// <param name="optionSet">The OptionSet to remove.</param>
        public void Remove(OptionSet optionSet)
        {
            if (optionSet == null)
                throw new ArgumentException(ResourceStrings.GetString("LE_V2_Exception_34"));

            this.RemoveOptionSet(optionSet, true);
        }
		
        #endregion Remove

        #region RemoveAt

        /// <summary>
        /// Removes the <see cref="OptionSet"/> from the collection at the specified index.
        /// </summary>
        /// <param name="index">Index of the OptionSet to remove</param>
        [SuppressMessage("Microsoft.Design", "CA1061:DoNotHideBaseClassMethods", Justification = "<Pending>")]
        public new void RemoveAt(int index)
        {
            // Index must be in 0..Count-1; out-of-range values raise ArgumentException rather than
            // the base class's behaviour.
            if (index >= this.Count || index < 0)
            {
                throw new ArgumentException(ResourceStrings.GetString("LE_V2_Exception_8"));
            }
            OptionSet optionSet = this[index];

            if (optionSet != null)
                this.RemoveOptionSet(optionSet, true);
        }

        #endregion RemoveAt

        #endregion Methods


        #region Internal Methods

        #region RestoreDeserializedOptionSets

        internal void RestoreDeserializedOptionSets(UltraToolbarsManager toolbarsManager)
        {
            // The manager is set before the sets are initialized, so their ToolbarsManager
            // resolves through this collection.
            this.toolbarsManager = toolbarsManager;

            foreach (OptionSet optionSet in this.DeserializedOptionSets)
            {
                // Sets with a null or empty key are silently dropped, since the collection does
                // not accept empty keys.
                if (optionSet.Key != null && optionSet.Key.Length >= 1)
                {
                    this.InternalAdd(optionSet);

                    // Initialize runs after InternalAdd so the set's primary collection is set
                    // once it is in this collection.
                    optionSet.Initialize(this);
                    optionSet.SubObjectPropChanged += this.SubObjectPropChangeHandler;
                }
            }

            // Released so a second call adds nothing and the parked list can be collected.
            this.deserializedOptionSets = null;
        }

        #endregion RestoreDeserializedOptionSets

        #region AddOptionSet

        /// <summary>
        /// Unlike the restore path, this does not call Initialize on the set.
        /// </summary>
        internal int AddOptionSet(OptionSet optionSet)
        {
            // Listen for changes to the option set
            optionSet.SubObjectPropChanged += this.SubObjectPropChangeHandler;

            // Call our base class' internal add
            int retVal = this.InternalAdd(optionSet);

            // make sure to notify that the optionsets have been changed so
            // the manager may add/remove associated fillin items.
            this.NotifyPropChange(PropertyIds.OptionSets);

            return retVal;
        }

        #endregion AddOptionSet

        #region RemoveOptionSet

        internal void RemoveOptionSet(OptionSet optionSet, bool raiseEvent)
        {			
            if (optionSet == null)
                return;

            // Notify our base class of this item's deletion
            this.InternalRemove(optionSet);

			// Tools are detached after the set leaves the collection, so each StateButtonTool no
			// longer names a key that is gone.
			foreach (ToolBase tool in optionSet.Tools)
			{
				StateButtonTool stateButtonTool = tool as StateButtonTool;
				if (stateButtonTool != null)
					stateButtonTool.OptionSetKey = string.Empty;
			}

            // Stop listening for changes to the option set
            optionSet.SubObjectPropChanged -= this.SubObjectPropChangeHandler;

            // Notify the toolbar manager of our change
            if ( raiseEvent )
                this.NotifyPropChange( PropertyIds.OptionSets );
        }

        #endregion RemoveOptionSet

		#endregion Internal Methods

		#region DeserializedOptionSets

		private System.Collections.ArrayList DeserializedOptionSets
		{
			get
			{
				// Created on first use; only the deserialization constructor fills it.
				if (this.deserializedOptionSets == null)
				{
					this.deserializedOptionSets = new System.Collections.ArrayList();
				}

				return this.deserializedOptionSets;
			}
		}
		#endregion //DeserializedOptionSets

		#region ToString

		/// <summary>
		/// Returns a description of the Collection.
		/// </summary>
		/// <returns>A description of the Collection.</returns>
		public override string ToString()
		{
			StringBuilder result = new StringBuilder();

			result.Append("Count: ");
			result.Append(this.Count);

			return result.ToString();
		}
		#endregion //ToString

		#region OptionSetEnumerator

		/// <summary>
				/// Enumerates the OptionSets
				/// </summary>
				public class OptionSetEnumerator : DisposableObjectEnumeratorBase
		{
			/// <summary>
			/// Initializes a new Enumerator instance.
			/// </summary>
			public OptionSetEnumerator( OptionSetsCollection optionSets ) : 
				base( optionSets )
			{
			}

			/// <summary>
			/// Gets the current item in the collection.
			/// </summary>
            public new OptionSet Current
			{
				get
				{
					// Casts the base enumerator's item, which holds because the collection only
					// stores OptionSets.
					return (OptionSet)( (System.Collections.IEnumerator) this ).Current;
				}
			}
		}
		#endregion OptionSetEnumerator
	}
    #endregion OptionSetsCollection Class
}
