namespace Infragistics.Win
{
		/// <summary>
        /// A specialized <see cref="Infragistics.Win.EmbeddableEditorBase"/> that provides a checkbox rendering
		/// of a check state.
		/// </summary>
        public class CheckEditor : EmbeddableEditorBase
        {
            #region Private Members

            /// <summary>
            /// Created lazily by the CheckedAppearance getter or setter, so null means no checked
            /// appearance was ever requested or assigned.
            /// </summary>
            private AppearanceHolder checkedAppearanceHolder = null;
            private AppearanceHolder indeterminateAppearanceHolder = null;
            private AppearanceHolder hotTrackingAppearanceHolder = null;
            /// <summary>
            /// Text is drawn beside the check or on the button; it is copied into the child element
            /// each time the child elements are positioned.
            /// </summary>
            private string text = "";
            private EditCheckStyle style = EditCheckStyle.Check;
            private System.Drawing.ContentAlignment checkAlign = System.Drawing.ContentAlignment.MiddleLeft;
            /// <summary>
            /// The editor keeps one check state, which is only meaningful while an element is being
            /// edited; elements that are not being edited read their state from the owner's value.
            /// </summary>
            private System.Windows.Forms.CheckState checkState = System.Windows.Forms.CheckState.Unchecked;
            /// <summary>
            /// When false, a toggle never produces Indeterminate, though Indeterminate can still
            /// arrive through Value or CheckState.
            /// </summary>
            private bool threeState = false;

            #endregion // Private Members

            #region Events

            public delegate void BeforeCheckStateChangedHandler(object sender, System.ComponentModel.CancelEventArgs e);
            public delegate void AfterCheckStateChangedHandler(object sender, System.EventArgs e);

            /// <summary>
            /// Called before the <see cref="CheckState"/> property is changed
            /// </summary>
            /// <seealso cref="CheckState"/>
            /// <seealso cref="AfterCheckStateChanged"/>
            public event BeforeCheckStateChangedHandler BeforeCheckStateChanged;

            /// <summary>
            /// Called after the <see cref="CheckState"/> property has changed
            /// </summary>
            /// <seealso cref="CheckState"/>
            /// <seealso cref="BeforeCheckStateChanged"/>
            public event AfterCheckStateChangedHandler AfterCheckStateChanged;

            #endregion // Events

            #region Constructor
            /// <summary>
            /// Initializes a new <see cref="CheckEditor"/>
            /// </summary>
            public CheckEditor()
            {
            }

            /// <summary>
            /// Initializes a new <see cref="CheckEditor"/> with a specified owner. 
            /// </summary>
            /// <param name="defaultOwner">An <see cref="Infragistics.Win.EmbeddableEditorOwnerBase"/> that will own this editor.</param>
            public CheckEditor(EmbeddableEditorOwnerBase defaultOwner)
                : base(defaultOwner)
            {
            }
            #endregion

            #region FiringValueChange
            /// <summary>
            /// Cleared only while the Value setter assigns CheckState, so one Value assignment
            /// raises a single value-changed event instead of two.
            /// </summary>
            private bool firingValueChange = true;
            #endregion // FiringValueChange

            #region OnAfterEnterEditMode
            /// <summary>
            /// Called after entering edit mode
            /// </summary>
            protected override void OnAfterEnterEditMode()
            {
                // Forcing the read pulls the owner's current value into the editor, because on
                // entry the editor's cached CheckState may still belong to a previously edited
                // cell.
                this.CheckState = ((EmbeddableCheckUIElement)this.ElementBeingEdited).GetCheckState(true);
                // The base call comes after the state is loaded so that anything it triggers sees
                // the new cell's state.
                base.OnAfterEnterEditMode();
            }
            #endregion // OnAfterEnterEditMode

            #region CanEditType
            /// <summary>
            /// Returns True if the specified type is supported.
            /// </summary>
            /// <param name="type">Type to be checked</param>
            /// <returns>True if the specified type is supported.</returns>
            /// <remarks>
            /// <p class="body">This method will returns True for booleans, strings and types
			/// for which a converter to boolean is available.
            /// </p>
            /// </remarks>
            public override bool CanEditType(System.Type type)
            {
                // If the type is a bool return true
                if (typeof(bool) == type)
                    return true;

                // If the type is a string return true
                if (typeof(string) == type)
                    return true;

                // Try to get type-converter
                //
                if (type != null)
                {
                    // A bool or string type returns before this point, so the converter lookup
                    // runs only for other types, such as a nullable or custom wrapper.
                    System.ComponentModel.TypeConverter converter = System.ComponentModel.TypeDescriptor.GetConverter(type);

                    // A converter that cannot convert to bool makes the type unsupported even
                    // though a converter exists.
                    if (null != converter && converter.CanConvertTo(typeof(bool)))
                    {
                        return true;
                    }
                }
                // A null type falls through to here and is treated as unsupported.
                return false;
            }
            #endregion // CanEditType

            #region OnOwnerKeyUp

            /// <summary>
            /// Called after the owner receives a key up message and key events are being forwarded to the editor
            /// </summary>
            /// <param name="sender">The owner object.</param>
            /// <param name="e">A <see cref="System.Windows.Forms.KeyEventArgs"/> that contains the event data.</param>
            protected override void OnOwnerKeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
            {
                // The base runs first; the toggle then fires on key up, so holding Space toggles
                // once rather than once per repeated key down.
                base.OnOwnerKeyUp(sender, e);

                // Only a Space key up toggles here; other forwarded keys leave the state alone.
                if (e.KeyCode == System.Windows.Forms.Keys.Space)
                    this.UpdateCheckState();
            }


            #endregion //OnOwnerKeyUp

            #region CanFocus
            /// <summary>
            /// Returns True if the editor can receive focus.
            /// </summary>
            /// <remarks>
            /// <p class="body">The <see cref="Infragistics.Win.CheckEditor"/> always returns false.</p>
            /// </remarks>
            public override bool CanFocus
            {
                // The editor never takes focus itself; clicks and keys reach it through the owner
                // instead.
                get { return false; }
            }

            #endregion CanFocus

            #region CanRenderType
            /// <summary>
            /// Returns true if the editor can be used to render the specified type.
            /// </summary>
            /// <param name="type">A type to compare support types against.</param>
            /// <returns>True if the editor can render.</returns>
            /// <remarks>
            /// <p class="body">This method will returns True for booleans, strings and types
			/// for which a converter to boolean is available.
            /// </p>
            /// </remarks>
            public override bool CanRenderType(System.Type type)
            {
                // If the type is a bool return true
                if (typeof(bool) == type)
                    return true;

                // If the type is a string return true
                if (typeof(string) == type)
                    return true;

                // Try to get type-converter
                //
                if (type != null)
                {
                    // Mirrors CanEditType so that any type the editor can render it can also edit.
                    System.ComponentModel.TypeConverter converter = System.ComponentModel.TypeDescriptor.GetConverter(type);

                    if (null != converter && converter.CanConvertTo(typeof(bool)))
                    {
                        return true;
                    }
                }
                return false;
            }
            #endregion // CanRenderType

            #region Focus()
            /// <summary>
            /// Attempts to give focus for the associated element. Returns true if succesful.
            /// </summary>
            /// <returns>Returns True if the attempt to focus the element was succesful.</returns>
            /// <remarks>
            /// <p class="body">If <see cref="Infragistics.Win.CheckEditor.CanFocus"/> returns false always returns false. When 
			/// <see cref="Style"/> is set to Check always returns false.
            /// </p>
            /// </remarks>
            public override bool Focus()
            {
                // Consistent with CanFocus: focus stays with the owner.
                return false;
            }
            #endregion Focus

            #region Focused
            /// <summary>
            /// Returns true if the Editor is being edited and the element being edited has focus.
            /// </summary>
            public override bool Focused
            {
                get
                {
                    // Outside edit mode there is no element whose focus could be asked about.
                    if (this.ElementBeingEdited == null)
                        return false;

                    // The owner decides whether focus is drawn for this context, for example
                    // whether the grid cell is active.
                    return this.ElementBeingEdited.Owner.ShouldDrawFocus(this.ElementBeingEdited.OwnerContext);
                }
            }
            #endregion

            #region GetSize
            /// <summary>
            /// Returns the size of the actual element being edited.
            /// </summary>
            /// <param name="owner">The owner of the element.</param>
            /// <param name="ownerContext">The owner Context.</param>
            /// <param name="valueOnly"><c>true</c> if only the size for the value is needed.</param>
            /// <param name="full">
			/// <p class="body"><c>true</c> if the full size or the compressed size for the largest value possible should be returned.</p>
			/// <p class="body">The compressed size is the minimum size for the element that will still render the entire value.</p>
			/// </param>
            /// <param name="includeBorders"><c>true</c> if the size should include borders.</param>
            /// <returns>A size object that is the size for the element being edited.</returns>
            public override System.Drawing.Size GetSize(EmbeddableEditorOwnerBase owner, 
                                                        object ownerContext, 
                                                        bool valueOnly, 
                                                        bool full,
                                                        bool includeBorders)
            {
                // Only the element being edited has a measured size; the owner, context and flags
                // are not consulted.
                if (this.ElementBeingEdited != null)
                    return ((EmbeddableCheckUIElement)this.ElementBeingEdited).GetMinimumSize();

                // Outside edit mode the editor reports an empty size and leaves sizing to the
                // owner.
                return new System.Drawing.Size(0, 0);
            }
            #endregion

            #region IsInputKey
            /// <summary>
            /// Returns true if the keyData should be forwarded to the <see cref="Infragistics.Win.EmbeddableEditorBase"/> for processing.
            /// </summary>
            /// <param name="keyData">The key being considered.</param>
            /// <returns>True if the key should be forwardes. False otherwise.</returns>
            /// <remarks>
            /// <p class="body">If this method returns true, then ProcessKeyDown will be called on the editor with the same keyData.</p>
            /// </remarks>
            public override bool IsInputKey(System.Windows.Forms.Keys keyData)
            {
                // Space is the only key the editor claims, and only during edit mode; every other
                // key stays with the owner.
                if (this.IsInEditMode && keyData == System.Windows.Forms.Keys.Space)
                    return true;

                return false;
            }
            #endregion

            #region IsValid
            /// <summary>
			/// Returns True if the value has been validated and determined to be valid. When the <see cref="Infragistics.Win.CheckEditor"/>
			/// is in EditMode always returns valid since it always returns valid data. If it isn't in EditMode it will throw an 
			/// exception because it won't be able to return a data value.
            /// </summary>
			/// <exception cref="System.NotSupportedException">Throws a <see cref="System.NotSupportedException"/> if the 
			/// editor is not in EditMode.</exception>
            public override bool IsValid
            {
                get 
                {
                    // Validity is undefined without an element being edited, so this throws
                    // instead of returning false.
                    if (this.IsInEditMode == false)
                        throw new System.NotSupportedException(Shared.SR.GetString("LE_System.NotSupportedException_5"));
                    
                    // Any check state maps to a valid value, so in edit mode the data is always
                    // valid.
                    return true; 
                }
            }
            #endregion

            #region Value
            /// <summary>
			/// Gets or sets the value represented by the object. If the editor is not in EditMode or 
			/// not properly initialized, then it will throw an exception.
            /// </summary>
            /// <remarks>
            /// <p class="body">This method always returns a bool object. If the CheckState property is set
            /// to <see cref="System.Windows.Forms.CheckState.Indeterminate"/>, or is not one of the 
            /// <see cref="System.Windows.Forms.CheckState"/> members, the value returned will be null, or <see cref="System.DBNull.Value"/>.
            /// </p>
            /// <p class="body">
            /// When setting this property, if the type of object being set is a bool, then the 
            /// <see cref="CheckState"/> property will be set accordingly. If the object being set is a string then 
            /// it will attempt to convert the string to a bool value. In this case, the string must be a valid string 
            /// representation for a bool value.</p>
            /// </remarks>
			/// <exception cref="System.NotSupportedException">Throws a <see cref="System.NotSupportedException"/> if the 
			/// editor is not in EditMode.</exception>
			/// <seealso cref="CheckState"/>
            public override object Value
            {
                get
                {
                    // Without an element being edited there is no owner context to convert the
                    // value for.
                    if (this.IsInEditMode == false)
                        throw new System.NotSupportedException(Shared.SR.GetString("LE_System.NotSupportedException_5"));

                    // Indeterminate is stored as DBNull, which ValueToDataValue may turn into the
                    // owner's null representation.
                    if (this.checkState == System.Windows.Forms.CheckState.Indeterminate)
                        return ValueToDataValue(System.DBNull.Value, ElementBeingEdited);

                    if (this.checkState == System.Windows.Forms.CheckState.Checked)
                        return ValueToDataValue(true, ElementBeingEdited);

                    // Unchecked, and any value outside the CheckState members, both become false.
                    return ValueToDataValue(false, ElementBeingEdited);
                }
                set
                {
                    if (this.IsInEditMode == false)
                        throw new System.NotSupportedException(Shared.SR.GetString("LE_System.NotSupportedException_5"));

                    // Written only by the string branch; every other branch sets cs directly.
                    bool dataValue = false;

                    // convert value to a check state
                    System.Windows.Forms.CheckState cs = this.CheckState;

                    // The exact type is compared, so subclasses and other objects skip string
                    // parsing. Strings go through the bool converter: "True" and "false" parse,
                    // while an empty or unrecognised string throws out of the setter.
                    if (value != null && value.GetType() == typeof(string))
                    {
                        // The converter used here is the one for bool, not for the value's own
                        // type.
                        System.ComponentModel.TypeConverter converter = System.ComponentModel.TypeDescriptor.GetConverter(typeof(bool));
                        dataValue = (bool)converter.ConvertFrom(value);
                        // A string never yields Indeterminate; a null value is handled by the
                        // later branch instead.
                        cs = dataValue ? System.Windows.Forms.CheckState.Checked : System.Windows.Forms.CheckState.Unchecked;
                    }
                    else if (value != null && value.GetType() == typeof(System.Windows.Forms.CheckState))
                        cs = (System.Windows.Forms.CheckState)value;
                    else if (value == null || value == System.DBNull.Value)
                        cs = System.Windows.Forms.CheckState.Indeterminate;
                    else if (value is bool && (bool)value)
                        cs = System.Windows.Forms.CheckState.Checked;
                    else
                        cs = System.Windows.Forms.CheckState.Unchecked;

                    // Since we are altering the CheckState property set the
                    // firingValueChange flag to false so it doesn't cause a
                    // 2nd value change event to fire
                    this.firingValueChange = false;
                    // If a BeforeCheckStateChanged handler cancels, CheckState stays as it was,
                    // but the value-changed event below is still raised.
                    this.CheckState = cs;

                    // Restored before raising the event so that later CheckState changes report
                    // their own value changes again.
                    this.firingValueChange = true;
                    // Raised once per set, including when cs equals the current state and
                    // CheckState did nothing.
                    this.RaiseValueChangedEvent();
                }
            }
            #endregion

            #region Editor Methods

            #region GetEmbeddableElementType
            /// <summary>
            /// Returns the type of element created when <see cref="Infragistics.Win.CheckEditor.GetEmbeddableElement"/> 
            /// is called. This is the type that should be passed as the previousElement to <see cref="Infragistics.Win.CheckEditor.GetEmbeddableElement"/>
            /// </summary>
            /// <returns>A type object that represents the type of element created by <see cref="Infragistics.Win.CheckEditor.GetEmbeddableElement"/></returns>
            public override System.Type GetEmbeddableElementType()
            {
                // GetEmbeddableElement reuses a previous element only when its exact type matches
                // this one.
                return typeof(EmbeddableCheckUIElement);
            }
            #endregion

            #region GetEmbeddableElement
            /// <summary>
            /// Called to create or reset a previously created <see cref="Infragistics.Win.EmbeddableUIElementBase"/> that displays the 
			/// value from an owner and allows the editor to edit the value.
            /// </summary>
            /// <param name="parentElement">The element that will be the parent of the element returned.</param>
            /// <param name="owner">The <see cref="Infragistics.Win.EmbeddableEditorOwnerBase"/> that is requesting the element.</param>
            /// <param name="ownerContext">A context used by the owner in managing the instance when it might be used by more than one context such as different cells in a grid.</param>
            /// <param name="includeEditElements">True, to include any elements needed to edit the value.</param>
            /// <param name="reserveSpaceForEditElements">True to reserve space in the element for edit mode elements such as drop down or spin buttons.</param>
            /// <param name="drawOuterBorders">Indicates that outer borders of editor are to be drawn</param>
            /// <param name="isToolTip">True if the element is being used for a tooltip.</param>
            /// <param name="previousElement">An <see cref="Infragistics.Win.EmbeddableUIElementBase"/> that represents the element that was previously created on a call to GetEmbeddableElement. This allows the editor to reuse that element instead of always creating a new element. This argument can be a null reference ("Nothing" in Visual Basic) and the editor will always create a new element. In addition, the element will only be reused if it is the type of element returned by GetEmbeddableElementType. Otherwise, it will create a new instance.</param>
            /// <returns>The created or initialized <see cref="Infragistics.Win.EmbeddableUIElementBase"/>. This method should never return a null ("Nothing" in Visual Basic) value.</returns>
            public override EmbeddableUIElementBase GetEmbeddableElement(UIElement parentElement, 
                                                                          EmbeddableEditorOwnerBase owner, 
                                                                          object ownerContext, 
                                                                          bool includeEditElements, 
                                                                          bool reserveSpaceForEditElements,
                                                                          bool drawOuterBorders,
                                                                          bool isToolTip,
                                                                          EmbeddableUIElementBase previousElement)
            {
                // The exact type is compared, so a subclass of EmbeddableCheckUIElement is never
                // reused.
                EmbeddableCheckUIElement checkUIElement = null;
                // The exact type is compared, so a subclass of EmbeddableCheckUIElement is never
                // reused.
                if (previousElement != null && previousElement.GetType() == typeof(EmbeddableCheckUIElement))
                    checkUIElement = previousElement as EmbeddableCheckUIElement;

                // If this is an edit element, then just initialize it. Don't change the parents.
                if (previousElement != null && this.ElementBeingEdited == previousElement)
                {
                    // The element being edited keeps its parent and identity, so edit mode is not
                    // lost when the owner asks for the element again.
                    previousElement.Initialize(owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
                    return previousElement as EmbeddableCheckUIElement;
                }
                else if (checkUIElement != null && checkUIElement.Parent == parentElement)
                {
                    // Reused only under the same parent; moving the element to another parent
                    // would need the element tree rebuilt, so a new element is made instead.
                    previousElement.Initialize(owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);
                    return previousElement as EmbeddableCheckUIElement;
                }
                else
                    return new EmbeddableCheckUIElement(parentElement, owner, this, ownerContext, 
                                                        includeEditElements, reserveSpaceForEditElements, 
                                                        drawOuterBorders, isToolTip);
            }
            #endregion

            #region CurrentEditText
            /// <summary>
            /// Retrieves the text for the current value.
            /// </summary>
            public override string CurrentEditText
            {
                get
                {
                    // This reads Value, which throws outside edit mode, so this property is usable
                    // only while editing.
                    return DataValueToText(this.Value, this.ElementBeingEdited.Owner, this.ElementBeingEdited.OwnerContext);
                }
            }
            #endregion

			#region OnDispose
			/// <summary>
			/// Called when the object is disposed
			/// </summary>
			protected override void OnDispose()
			{
				// Only the references are dropped; the SubObjectPropChanged hookups are left on
				// the holders.
				if (this.checkedAppearanceHolder != null)
					this.checkedAppearanceHolder = null;

				if (this.indeterminateAppearanceHolder != null)
					this.indeterminateAppearanceHolder = null;

				if (this.hotTrackingAppearanceHolder != null)
					this.hotTrackingAppearanceHolder = null;

				// The base runs last so that its own disposal sees the holders already released.
				base.OnDispose();
			}
			#endregion // OnDispose

			#region CheckedAppearance

			/// <summary>
			/// Gets or sets the <see cref="AppearanceBase"/> to use to draw elements
			/// that are checked.
			/// </summary>
			/// <seealso cref="ShouldSerializeCheckedAppearance"/>
			/// <seealso cref="ResetCheckedAppearance"/>
			/// <seealso cref="HasCheckedAppearance"/>
			public AppearanceBase CheckedAppearance
			{
				get 
				{ 
					// Reading the property creates the holder, which is why HasCheckedAppearance
					// checks the holder's HasAppearance rather than only whether the holder is
					// null.
					if (this.checkedAppearanceHolder == null)
					{
						this.checkedAppearanceHolder = new AppearanceHolder();
						// Hooked once, when the holder is created, so that changes made inside the
						// appearance reach this editor.
						this.checkedAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					return this.checkedAppearanceHolder.Appearance; 

				}
				// Assigning the same appearance that is already held does nothing and sends no
				// notification.
				set 
				{
					// SubObjectPropChange handler must be hooked-up even when
					// a appearance is assigned from the designer
					if (this.checkedAppearanceHolder == null ||
						!this.checkedAppearanceHolder.HasAppearance ||
						value != this.checkedAppearanceHolder.Appearance)
					{
						if (this.checkedAppearanceHolder == null)
						{
							this.checkedAppearanceHolder = new AppearanceHolder();
							this.checkedAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
						}

						this.checkedAppearanceHolder.Appearance = value;

						// All three state appearances report the same property id, so listeners
						// cannot tell which one changed.
						this.NotifyPropChange(CheckEditorPropertyIds.Appearance);
					}
				}
			}

			#endregion CheckedAppearance

			#region HotTrackingAppearance

			/// <summary>
			/// Gets or sets the <see cref="AppearanceBase"/> to use to draw elements
			/// that are hot tracked.
			/// </summary>
			/// <seealso cref="ShouldSerializeHotTrackingAppearance"/>
			/// <seealso cref="ResetHotTrackingAppearance"/>
			/// <seealso cref="HasHotTrackingAppearance"/>
			public AppearanceBase HotTrackingAppearance
			{
				get 
				{ 
					// Same lazy creation and hookup as CheckedAppearance.
					if (this.hotTrackingAppearanceHolder == null)
					{
						this.hotTrackingAppearanceHolder = new AppearanceHolder();
                        this.hotTrackingAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					return this.hotTrackingAppearanceHolder.Appearance; 

				}
				set 
				{
					// SubObjectPropChange handler must be hooked-up even when
					// a appearance is assigned from the designer
					if (this.hotTrackingAppearanceHolder == null ||
						!this.hotTrackingAppearanceHolder.HasAppearance ||
						value != this.hotTrackingAppearanceHolder.Appearance)
					{
						if (this.hotTrackingAppearanceHolder == null)
						{
							this.hotTrackingAppearanceHolder = new AppearanceHolder();
							this.hotTrackingAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
						}

						this.hotTrackingAppearanceHolder.Appearance = value;

						// Reported under the shared Appearance id, like the other state
						// appearances.
						this.NotifyPropChange(CheckEditorPropertyIds.Appearance);
					}
				}
			}

			#endregion HotTrackingAppearance

			#region IndeterminateAppearance

			/// <summary>
			/// Gets or sets the <see cref="AppearanceBase"/> to use to draw elements
			/// that are indeterminate.
			/// </summary>
			/// <seealso cref="ShouldSerializeIndeterminateAppearance"/>
			/// <seealso cref="ResetIndeterminateAppearance"/>
			/// <seealso cref="HasIndeterminateAppearance"/>
			public AppearanceBase IndeterminateAppearance
			{
				get 
				{ 
					// Same lazy creation and hookup as CheckedAppearance.
					if (this.indeterminateAppearanceHolder == null)
					{
						this.indeterminateAppearanceHolder = new AppearanceHolder();
						this.indeterminateAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
					}

					return this.indeterminateAppearanceHolder.Appearance; 

				}
				set 
				{
					// SubObjectPropChange handler must be hooked-up even when
					// a appearance is assigned from the designer
					if (this.indeterminateAppearanceHolder == null ||
						!this.indeterminateAppearanceHolder.HasAppearance ||
						value != this.indeterminateAppearanceHolder.Appearance)
					{
						if (this.indeterminateAppearanceHolder == null)
						{
							this.indeterminateAppearanceHolder = new AppearanceHolder();
							this.indeterminateAppearanceHolder.SubObjectPropChanged += new Infragistics.Shared.SubObjectPropChangeEventHandler(this.SubObjectPropChangeHandler);
						}

						this.indeterminateAppearanceHolder.Appearance = value;

						// Reported under the shared Appearance id, like the other state
						// appearances.
						this.NotifyPropChange(CheckEditorPropertyIds.Appearance);
					}
				}
			}

			#endregion IndeterminateAppearance

			#region HasHotTrackingAppearance

			/// <summary>
			/// Returns <b>true</b> if the <see cref="HotTrackingAppearance"/> has been set.
			/// </summary>
			/// <seealso cref="ResetHotTrackingAppearance"/>
			/// <seealso cref="ShouldSerializeHotTrackingAppearance"/>
			/// <seealso cref="HotTrackingAppearance"/>
			public bool HasHotTrackingAppearance
			{
				get
				{
					// Does not touch the HotTrackingAppearance getter, so asking never allocates a
					// holder.
					return this.hotTrackingAppearanceHolder != null && 
						this.hotTrackingAppearanceHolder.HasAppearance;
				}
			}

			#endregion HasHotTrackingAppearance

			#region HasCheckedAppearance
			/// <summary>
			/// Returns <b>true</b> if the <see cref="CheckedAppearance"/> has been set.
			/// </summary>
			/// <seealso cref="ResetCheckedAppearance"/>
			/// <seealso cref="ShouldSerializeCheckedAppearance"/>
			/// <seealso cref="CheckedAppearance"/>
			public bool HasCheckedAppearance
			{
				get
				{
					// Does not touch the CheckedAppearance getter, so asking never allocates a
					// holder.
					return this.checkedAppearanceHolder != null && 
						this.checkedAppearanceHolder.HasAppearance;
				}
			}
			#endregion // HasCheckedAppearance

			#region HasIndeterminateAppearance
			/// <summary>
			/// Returns <b>true</b> if the <see cref="IndeterminateAppearance"/> has been set.
			/// </summary>
			/// <seealso cref="ResetIndeterminateAppearance"/>
			/// <seealso cref="ShouldSerializeIndeterminateAppearance"/>
			/// <seealso cref="IndeterminateAppearance"/>
			public bool HasIndeterminateAppearance
			{
				get
				{
					// Does not touch the IndeterminateAppearance getter, so asking never allocates
					// a holder.
					return this.indeterminateAppearanceHolder != null && 
						this.indeterminateAppearanceHolder.HasAppearance;
				}
			}
			#endregion // HasIndeterminateAppearance

			#region Text	
			/// <summary>
			/// Gets/sets the text used to draw the check box if the 
			/// <see cref="Style"/> is set to one of the button presets.
			/// </summary>
			public string Text
			{
				get { return this.text; }
				// Nothing is invalidated here; the new text appears only when the child elements
				// are next positioned.
				set { this.text = value; }
			}
			#endregion Text

			#region Style	
			/// <summary>
			/// Gets/sets the <see cref="EditCheckStyle"/>
			/// </summary>
			public EditCheckStyle Style
			{
				get { return this.style; }
				// Changing the style takes effect on the next PositionChildElements, which picks
				// the child element from it.
				set { this.style = value; }
			}
			#endregion Style

			#region CheckAlign	
			/// <summary>
			/// Gets/sets the <see cref="System.Drawing.ContentAlignment"/> of the check box if the 
			/// <see cref="Style"/> is set to <b>Check</b>.
			/// </summary>
			public System.Drawing.ContentAlignment CheckAlign
			{
				get { return this.checkAlign; }
				// Used only by the Check style; the button styles ignore it.
				set { this.checkAlign = value; }
			}
			#endregion Check

			#region WantsOwnerKeyEvents
			/// <summary>
			/// Indicates whether or not this editor should be supplied with 
			/// KeyUp and KeyDown events from the owner.
			/// </summary>
			protected override bool WantsOwnerKeyEvents
			{
				// Without owner key events, OnOwnerKeyUp never runs and Space could not toggle.
				get { return true; }
			}
			#endregion // WantsOwnerKeyEvents

			#region CheckState	
			/// <summary>
			/// Gets/sets the <see cref="System.Windows.Forms.CheckState"/> for this <see cref="Infragistics.Win.CheckEditor"/>
			/// </summary>
			/// <seealso cref="Value"/>
			/// <seealso cref="System.Windows.Forms.CheckState"/>
			public System.Windows.Forms.CheckState CheckState
			{
				get { return this.checkState; }
				set 
				{ 
					// Assigning the current state raises no events at all.
					if ( value != this.checkState )
					{
						if ( this.BeforeCheckStateChanged != null )
						{
							System.ComponentModel.CancelEventArgs e = new System.ComponentModel.CancelEventArgs(false);
							// Handlers see the old state still in CheckState; the new value is not
							// passed to them.
							this.BeforeCheckStateChanged( this, e );

							if ( e.Cancel )
							{
								// On cancel the children are dirtied anyway, so a check box that
								// already flipped visually redraws from the unchanged state.
								if( this.ElementBeingEdited != null )
									this.ElementBeingEdited.DirtyChildElements( this.ElementBeingEdited.IsDrawing == false );

								return;
							}
						}

						// The field changes before the value-changed event so that handlers
						// reading Value see the new state.
						this.checkState = value;

						if (this.firingValueChange == true)
						{
							// Raise the value changed event
							this.RaiseValueChangedEvent();
						}

						// Dirtying makes the child check or button rebuild from the new state on
						// the next position pass.
						if( this.ElementBeingEdited != null )
							this.ElementBeingEdited.DirtyChildElements( this.ElementBeingEdited.IsDrawing == false );

						// Raised last, after the value-changed event and the redraw request.
						if ( this.AfterCheckStateChanged != null )
							this.AfterCheckStateChanged( this, new System.EventArgs() );
					}
				}
			}
			#endregion CheckState

			#region ThreeState	
			/// <summary>
			/// Gets/sets a value indicating whether the <see cref="Infragistics.Win.CheckEditor"/> is a three-state checkbox.
			/// </summary>
			public bool ThreeState
			{
				get { return this.threeState; }
				// Read into the child element each time it is positioned, so a change appears on
				// the next layout.
				set { this.threeState = value; }
			}
			#endregion ThreeState

            #region ResolveAppearance

            
            /// <summary>
            /// Called to resolve the appearance based on the specified props.
            /// </summary>
            /// <param name="appearance"><see cref="AppearanceData"/> to be resolved</param>
            /// <param name="requestedProps">Indicates which properties should be resolved</param>
			/// <param name="hotTracking">When <b>true</b> indicates that this will be used to draw an item that is hot tracking.</param>
            public void ResolveAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps, bool hotTracking)
            {
                // Merge in the appropriate appearances if they are non-default.
                if (hotTracking && this.HasHotTrackingAppearance)
                    AppearanceData.MergeAppearance(ref appearance, this.HotTrackingAppearance.Data, ref requestedProps);
                
                // The hot-tracking appearance is merged first; merging fills only the properties
                // still requested, so hot tracking takes precedence over the state appearances.
                if (this.CheckState == System.Windows.Forms.CheckState.Checked)
                {
                    // Unchecked has no appearance of its own; it falls through to whatever the
                    // owner resolves.
                    if (this.HasCheckedAppearance)
                        AppearanceData.MergeAppearance(ref appearance, this.CheckedAppearance.Data, ref requestedProps);
                }
				else if (this.CheckState == System.Windows.Forms.CheckState.Indeterminate)
				{
					if (this.HasIndeterminateAppearance)
						AppearanceData.MergeAppearance(ref appearance, this.IndeterminateAppearance.Data, ref requestedProps);
				}
            }
            #endregion // ResolveAppearance

			#region UpdateCheckState
            /// <summary>
            /// Process the CheckState gestures.
            /// </summary>
			internal void UpdateCheckState()
			{
				// The state starts from the live element when it belongs to this editor, and
				// otherwise from the editor's cache.
				System.Windows.Forms.CheckState cs = System.Windows.Forms.CheckState.Unchecked;

				bool readOnly = true;

				// Don't allow the state to be changed when the owner is read-only
				if (this.ElementBeingEdited != null && this.ElementBeingEdited.Owner != null &&
					this.ElementBeingEdited.Owner.IsReadOnly(this.ElementBeingEdited.OwnerContext))
				{
					readOnly = false;
				} // end if ...

				// The element's own state is used only when this editor is the one editing it.
				if (this.ElementBeingEdited != null && this.ElementBeingEdited.Editor == this)
				{
					cs = ((EmbeddableCheckUIElement) this.ElementBeingEdited).GetCheckState();
				}
				else
				{
					cs = this.CheckState;
				}

				// Only allow the state to be changed if the owner is not read-only
				if (readOnly)
				{
					// Three-state order is Unchecked, then Checked, then Indeterminate, then back
					// to Unchecked.
					if (this.ThreeState)
					{
						switch (cs)
						{
							case System.Windows.Forms.CheckState.Checked:
								cs= System.Windows.Forms.CheckState.Indeterminate;
								break;
							case System.Windows.Forms.CheckState.Indeterminate:
								cs= System.Windows.Forms.CheckState.Unchecked;
								break;
							case System.Windows.Forms.CheckState.Unchecked:
								cs= System.Windows.Forms.CheckState.Checked;
								break;
						}
					}
					else
					{
						if (this.CheckState == System.Windows.Forms.CheckState.Checked ||
							this.CheckState == System.Windows.Forms.CheckState.Indeterminate)
							cs = System.Windows.Forms.CheckState.Unchecked;
						else
							cs = System.Windows.Forms.CheckState.Checked;
					}
				} // end if ()
				else 
				{
					// Now, set the cs back to the current CheckState so we don't change it
					cs = this.CheckState;
				} // end if-else ...
				// This goes through Value, so the value-changed event is raised even when the
				// state does not change.
				this.SetCheckState(cs);

				// Forces a redraw even when the state was left unchanged.
				if( this.ElementBeingEdited != null )
					this.ElementBeingEdited.DirtyChildElements( this.ElementBeingEdited.IsDrawing == false );
			}
			#endregion UpdateCheckState

			#region SetCheckState
			/// <summary>
			/// Routes through Value rather than CheckState so that one value-changed event is
			/// raised and the edit-mode rule applies: this throws outside edit mode.
			/// </summary>
			internal void SetCheckState(System.Windows.Forms.CheckState cs)
			{
				this.Value = cs;
			}
			#endregion // SetCheckState

			#region ShouldSerializeHotTrackingAppearance

			/// <summary>
			/// Determines whether the <see cref="HotTrackingAppearance"/> should be serialized.
			/// </summary>
			/// <seealso cref="ResetHotTrackingAppearance"/>
			/// <seealso cref="HasHotTrackingAppearance"/>
			/// <seealso cref="HotTrackingAppearance"/>
			public bool ShouldSerializeHotTrackingAppearance()
			{
				// A holder that exists but is empty is never serialized.
				return this.HasHotTrackingAppearance && this.hotTrackingAppearanceHolder.ShouldSerialize();
			}
            #endregion HotTrackingAppearance

			#region ShouldSerializeCheckedAppearance
			/// <summary>
			/// Determines whether the <see cref="CheckedAppearance"/> should be serialized.
			/// </summary>
			/// <seealso cref="ResetCheckedAppearance"/>
			/// <seealso cref="HasCheckedAppearance"/>
			/// <seealso cref="CheckedAppearance"/>
			public bool ShouldSerializeCheckedAppearance()
			{
				// A holder that exists but is empty is never serialized.
				return this.HasCheckedAppearance && this.checkedAppearanceHolder.ShouldSerialize();
			}
			#endregion // ShouldSerializeCheckedAppearance

			#region ShouldSerializeIndeterminateAppearance
			/// <summary>
			/// Determines whether the <see cref="IndeterminateAppearance"/> should be serialized.
			/// </summary>
			/// <seealso cref="ResetIndeterminateAppearance"/>
			/// <seealso cref="HasIndeterminateAppearance"/>
			/// <seealso cref="IndeterminateAppearance"/>
			public bool ShouldSerializeIndeterminateAppearance()
			{
				// A holder that exists but is empty is never serialized.
				return this.HasIndeterminateAppearance && this.indeterminateAppearanceHolder.ShouldSerialize();
			}
			#endregion ShouldSerializeIndeterminateAppearance
 
			#region ResetCheckedAppearance

			/// <summary>
			/// Resets the <see cref="CheckedAppearance"/>
			/// </summary>
			/// <seealso cref="ShouldSerializeCheckedAppearance"/>
			/// <seealso cref="HasCheckedAppearance"/>
			/// <seealso cref="CheckedAppearance"/>
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
			public void ResetCheckedAppearance()
			{
				// Resetting an appearance that is not set does nothing and raises no notification.
				if (this.HasCheckedAppearance)
				{
					this.checkedAppearanceHolder.Reset();
					this.NotifyPropChange( CheckEditorPropertyIds.Appearance );

					// Only the element being edited is invalidated; other elements that use this
					// editor redraw when their owner repaints.
					if (this.ElementBeingEdited != null)
						this.ElementBeingEdited.Invalidate();
				}
			}

			#endregion // ResetCheckedAppearance

			#region ResetHotTrackingAppearance
			
			/// <summary>
			/// Resets the <see cref="HotTrackingAppearance"/>
			/// </summary>
			/// <seealso cref="ShouldSerializeHotTrackingAppearance"/>
			/// <seealso cref="HasHotTrackingAppearance"/>
			/// <seealso cref="HotTrackingAppearance"/>
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
			public void ResetHotTrackingAppearance()
			{
				if (this.HasHotTrackingAppearance)
				{
					this.hotTrackingAppearanceHolder.Reset();
					this.NotifyPropChange( CheckEditorPropertyIds.Appearance );

					// Only the element being edited is invalidated; other elements redraw when
					// their owner repaints.
					if (this.ElementBeingEdited != null)
						this.ElementBeingEdited.Invalidate();
				}
			}

			#endregion ResetHotTrackingAppearance

			#region ResetIndeterminateAppearance
			
			/// <summary>
			/// Resets the <see cref="IndeterminateAppearance"/>
			/// </summary>
			/// <seealso cref="ShouldSerializeIndeterminateAppearance"/>
			/// <seealso cref="HasIndeterminateAppearance"/>
			/// <seealso cref="IndeterminateAppearance"/>
			[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Advanced)]
			public void ResetIndeterminateAppearance()
			{
				if (this.HasIndeterminateAppearance)
				{
					this.indeterminateAppearanceHolder.Reset();
					this.NotifyPropChange( CheckEditorPropertyIds.Appearance );

					// Only the element being edited is invalidated; other elements redraw when
					// their owner repaints.
					if (this.ElementBeingEdited != null)
						this.ElementBeingEdited.Invalidate();
				}
			}

			#endregion ResetIndeterminateAppearance

			#region OnBeforeExitEditMode
			/// <summary>
			/// Called before exiting edit mode
			/// </summary>
			/// <param name="cancel">
			/// <p class="body">If set to true, the editor will not exit edit mode.</p>
			/// <p class="body">The editor will call <see cref="Infragistics.Win.EmbeddableEditorOwnerBase.OnRejectValueChanges"/>.</p>
			/// </param>
			/// <param name="forceExit">True if the editor is being forced to exit edit mode.</param>
			/// <param name="applyChanges">True if the owner should commit any pending changes.</param>
			protected override void OnBeforeExitEditMode(ref bool cancel, bool forceExit, bool applyChanges)
			{
				// Adds nothing to the base; cancel and commit behaviour is decided entirely there.
				base.OnBeforeExitEditMode (ref cancel, forceExit, applyChanges);
			}
			#endregion // OnBeforeExitEditMode
            #endregion Editor Methods
        }
    }
