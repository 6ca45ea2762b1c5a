using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinProgressBar
{
	/// <summary>
	/// An <see cref="EmbeddableEditorBase"/> object that renders a number as a progress bar. This editor does not support user entry.
	/// </summary>
	public class ProgressBarEditor : EmbeddableEditorBase, ICloneable
	{
        #region Private Members

        /// <summary>
        /// Minimum and Maximum are used only when the owner's GetMinValue or GetMaxValue returns
        /// null.
        /// </summary>
        private int		minimum		    = 0;
        private int		maximum		    = 100;
        private ProgressBarStyle style    = ProgressBarStyle.Continuous;
        private bool    showLabel       = true;
        private string  label           = string.Empty;

        private object value;

        private AppearanceBase fillAppearance = null;
        /// <summary>
        /// The value -1 means no explicit width, so the segment width is derived from the bar size.
        /// </summary>
        private int segmentWidth = UltraProgressBar.DefaultSegmentWidth;

        #endregion //Private Members

        #region Constructor

        /// <summary>
        /// Initializes a new <see cref="ProgressBarEditor"/> object.
        /// </summary>
        public ProgressBarEditor()
        {                     
        }

        /// <summary>
        /// Initializes a new <see cref="ProgressBarEditor"/> object.
        /// </summary>
        /// <param name="defaultOwner">An <see cref="EmbeddableEditorOwnerBase"/> object that will be used in cases where an owner isn't explicitly passed in (such as when calling <see cref="EmbeddableEditorBase.GetSize(EmbeddableEditorOwnerBase, object, bool, bool, bool)"/>).</param>
        public ProgressBarEditor(EmbeddableEditorOwnerBase defaultOwner)
            : base(defaultOwner)
        {          
        }

        #endregion //Constructor

        #region Base Class Overrides

        #region CanEditType

        /// <summary>
        /// Determines whether the editor can edit objects of the specified type.
        /// </summary>
        /// <param name="type">The <see cref="System.Type"/> of the object.</param>
        /// <returns>True if the editor can edit objects of the specified type.</returns>
        public override bool CanEditType( Type type )
		{
			// This editor never edits values; it only renders them, so no type is editable.
			return false;
		}

		#endregion //CanEditType

        #region CanFocus

		/// <summary>
		/// Indicates whether editor supports receiving focus.
		/// </summary>
		public override bool CanFocus
		{
			get { return false; }
		}

		#endregion //CanFocus

        #region CanRenderType

        /// <summary>
        /// Determines whether the editor can render objects of the specified type.
        /// </summary>
        /// <param name="type">The <see cref="System.Type"/> of the object.</param>
        /// <returns>True if the editor can render objects of the specified type.</returns>
        public override bool CanRenderType( Type type )
		{
			// only supports primitive numeric types
			//
			if ( type == null || !type.IsValueType && type != typeof( string ) )
				return false;

			// Only built-in numeric primitives are accepted, since the element converts the value
			// to an int before drawing.
			return type == typeof( int )
				|| type == typeof( uint )
				|| type == typeof( long )
				|| type == typeof( ulong )
				|| type == typeof( double )
				|| type == typeof( float )
				|| type == typeof( short )
				|| type == typeof( ushort )
				|| type == typeof( decimal )
				|| type == typeof( byte )
				|| type == typeof( sbyte );
		}

        #endregion //CanRenderType

        #region CurrentEditText
  
		/// <summary>
		/// Returns the text being edited or displayed for active editor.
		/// </summary>
		public override string CurrentEditText
		{
			get { return null; }
		}

		#endregion //CurrentEditText

		#region Focus

		/// <summary>
		/// Attempts to set focus to the embeddable element that displays the value being edited.
		/// </summary>
		/// <returns>
		/// Always false since progress bars don't support focus.
		/// </returns>
		/// <seealso cref="GetEmbeddableElement"/> 
		/// <seealso cref="GetEmbeddableElementType"/>
		/// <seealso cref="CanFocus"/>
		public override bool Focus()
		{
			// progress bars don't support focus
			//
			return false;
		}

		#endregion //Focus

        #region Focused
        
		/// <summary>
		/// Returns true if the embeddable element that displays the value being edited has focus.
		/// </summary>
		public override bool Focused
		{
			get 
			{ 
				// progress bars don't support focus
				//
				return false;
			}
		}

		#endregion //Focused

        #region GetEmbeddableElement

        /// <summary>
        /// See <see cref="EmbeddableEditorBase.GetEmbeddableElement"/> for details.
        /// </summary>
        /// <param name="parentElement">The <see cref="UIElement"/> that will be the parent of the returned embeddable element.</param>
        /// <param name="owner">The <see cref="EmbeddableEditorOwnerBase"/> object that will be associated with the returned embeddable element.</param>
        /// <param name="ownerContext">The context that will be passed into various methods on <paramref name="owner"/>.</param>
        /// <param name="includeEditElements">Indicates whether elements necessary for editing positioned inside the area like a down arrow or spin buttons</param>
        /// <param name="reserveSpaceForEditElements">Indicates whether space should be reserved for elements like dropdownbuttons or spinner buttons even if those elements are not going to be included (if <paramref name="includeEditElements"/> is False space is allocated depending on the value of this parameter).</param>
        /// <param name="drawOuterBorders">Indicates whether sthe editor should render its outer borders.</param>
        /// <param name="isToolTip">Indicates whether the editor is being displayed in a tooltip.</param>
        /// <param name="previousElement">The previous element that was returned by this method or null if no previous element was created. When possible, existing elements will be reused.</param>
        /// <returns>An embeddable element.</returns>
        public override EmbeddableUIElementBase GetEmbeddableElement(UIElement parentElement,
                                                                     EmbeddableEditorOwnerBase owner,
                                                                     object ownerContext,
                                                                     bool includeEditElements,
                                                                     bool reserveSpaceForEditElements,
                                                                     bool drawOuterBorders,
                                                                     bool isToolTip,
                                                                     EmbeddableUIElementBase previousElement)
        {
            // only reuse existing elements if they are of the right type
            //
            ProgressBarEmbeddableUIElement progressBarElement = null;
            // A previous element of another editor type cannot be reinitialized, so a new element
            // is created instead.
            if (previousElement is ProgressBarEmbeddableUIElement)
                progressBarElement = (ProgressBarEmbeddableUIElement)previousElement;

            if (progressBarElement == null)
                progressBarElement = new ProgressBarEmbeddableUIElement(parentElement, // the element that will parent this one
                                                                        owner,        // the owner interface
                                                                        this,         // the editor being used to handle the element
                                                                        ownerContext, // context object
                                                                        includeEditElements,
                                                                        reserveSpaceForEditElements,
                                                                        drawOuterBorders,
                                                                        isToolTip);
            else
                progressBarElement.Initialize(owner, this, ownerContext, includeEditElements, reserveSpaceForEditElements, drawOuterBorders, isToolTip);

            return progressBarElement;
        }

        #endregion //GetEmbeddableElement

        #region GetEmbeddableElementType
  
        /// <summary>
        /// Returns the type of embeddable element or null if no embeddable element will be used.
        /// </summary>
        /// <returns>The type of <see cref="EmbeddableUIElementBase"/> that will be used by the editor to display the underlying value or null if no embeddable element will be used to display the value.</returns>
        public override Type GetEmbeddableElementType()
		{
            return typeof( ProgressBarEmbeddableUIElement );
        }

		#endregion //GetEmbeddableElementType

        #region IsInputKey
  
		/// <summary>
		/// Determines whether the specified key should be treated as an input key.
		/// </summary>
		/// <param name="keyData">The key to check.</param>
		/// <returns>True if the key is an input key.</returns>
		public override bool IsInputKey(Keys keyData)
		{
			// Progress bars don't support focus so always return false
			// 
			return false;
		}

		#endregion IsInputKey

        #region IsValid

		/// <summary>
		/// Indicates whether the current <see cref="Value"/> is valid.
		/// </summary>
		public override bool IsValid
		{
			get { return true; }
		}

		#endregion //IsValid
        
        #region Value

		/// <summary>
        /// Value to be rendered.
		/// </summary>
		public override object Value
		{
			get { return this.value; }
			set 
			{ 
				this.value = value; 
			}
		}

		#endregion //Value

        #region GetSize

        /// <summary>
        /// Returns the default size of the editor instance.
        /// </summary>
        /// <param name="owner">The <see cref="EmbeddableEditorOwnerBase"/> object that will own the instance (can not be null).</param>
        /// <param name="ownerContext">The context object that will be used when calling methods on <paramref name="owner"/>.</param>
        /// <param name="valueOnly">Included only the part of the object that displays the value in the returned Size: Only applicable when UIElementBorderStyle is other than None.</param>
        /// <param name="full">Indicates, if multiline is True, whether the return size should be big enough to display all the lines of the multiline text.</param>
        /// <param name="borders">Indicates whether room should be included for the borders.</param>
        /// <returns>Always returns an empty size.</returns>
        public override System.Drawing.Size GetSize(EmbeddableEditorOwnerBase owner, object ownerContext, bool valueOnly, bool full, bool borders)
        {
            // Returning an empty size means the editor asks for no preferred size, so the host
            // decides the bar's dimensions.
            return Size.Empty;
        }

        #endregion //GetSize

        #region InitializeFrom
        
			
			
			/// <summary>
			/// Called to initialize's this objects's properties to match those of the specified <paramref name="source"/>.
			/// </summary>
			/// <param name="source">The <see cref="EmbeddableEditorBase"/> whose properties should be used.</param>
			protected override void InitializeFrom(EmbeddableEditorBase source)
			{
				base.InitializeFrom(source);

				// Only a ProgressBarEditor source copies the range, style and label settings;
				// other editors pass on only the base settings.
				ProgressBarEditor asProgressBar = source as ProgressBarEditor;
                if( asProgressBar != null )
                {
                    // FillAppearance, SegmentWidth and Value are not copied, so clones keep their
                    // default fill, a segment width of -1 and a null value.
                    this.minimum = asProgressBar.minimum;
                    this.maximum = asProgressBar.maximum;
                    this.style = asProgressBar.style;
                    this.label = asProgressBar.label;
                    this.showLabel = asProgressBar.showLabel;
                }
			}
			
			#endregion //InitializeFrom

        #endregion //Base Class Overrides

        #region Properties

        #region Public Properties

        /// <summary>
        /// Returns or sets the minimum value of the range for the lower bound of progress. This can be overridden be the <see cref="EmbeddableEditorOwnerBase.GetMinValue"/> method of an <see cref="EmbeddableEditorOwnerBase"/> object that owns the editor.
        /// </summary>
        [LocalizedDescription("LD_ProgressBarEditor_P_Minimum")]
        [LocalizedCategory("LC_Behavior")]
        [DefaultValue(0)]
		[RefreshProperties(RefreshProperties.All)]
		public int Minimum
        {
            get { return this.minimum; }
            set 
            {
                // No check against Maximum is made, so Minimum may exceed Maximum.
                this.minimum = value;
            }
        }
        
		/// <summary>
        /// Returns or sets the maximum value of the range. This can be overridden be the <see cref="EmbeddableEditorOwnerBase.GetMaxValue"/> method of an <see cref="EmbeddableEditorOwnerBase"/> object that owns the editor.
        /// </summary>
        [LocalizedCategory("LC_Behavior")]
        [LocalizedDescription("LD_ProgressBarEditor_P_Maximum")]
        [DefaultValue(100)]
		[RefreshProperties(RefreshProperties.All)]
		public int Maximum
        {
            get { return this.maximum; }
            set 
            {
                this.maximum = value;
            }
        }

        
		/// <summary>
		/// Returns or sets a value indicating the way in which progress will be displayed.
		/// </summary>
		[DefaultValue(ProgressBarStyle.Continuous)]
		[LocalizedCategory("LC_Appearance")]
		[LocalizedDescription("LD_ProgressBarEditor_P_Style")]
		public ProgressBarStyle Style
		{
			get
			{
				return this.style;
			}
			set
			{
				this.style = value;
			}
		}

		/// <summary>
		/// Gets or sets a user-definable string.
		/// </summary>
		/// <remarks>
		/// The text may contain '%', and '%' will be replaced the value of value/max.
		/// </remarks>
		[LocalizedDescription("LD_ProgressBarEditor_P_Label")]
        [LocalizedCategory("LC_Appearance")]
		[DefaultValue("")]
		public string Label
		{
			get
			{
				return this.label;
			}
			set
			{
				this.label = value;
			}
		}

		/// <summary>
		/// Determines if the <see cref="UltraProgressBar"/> shows the label.
		/// </summary>
        [DefaultValue(true)]
		[LocalizedDescription("LD_ProgressBarEditor_P_LabelVisible")]
        [LocalizedCategory("LC_Appearance")]
		public bool LabelVisible
		{
			get { return this.showLabel; }
			set { this.showLabel = value; }
		}            

		/// <summary>
		/// Returns or sets an <see cref="AppearanceBase"/> that will be used for the progress bar display area.
		/// </summary>
		public AppearanceBase FillAppearance
		{
			get { return this.fillAppearance; }
			set { this.fillAppearance = value; }
		}

		/// <summary>
		/// Returns or sets an int that will be used to specify the size of individual progress bar segments when the '<see cref="Style"/>' is set <em>Segmented</em>.
		/// </summary>
		public int SegmentWidth
		{
			get { return this.segmentWidth; }
			set { this.segmentWidth = value; }
		}

        #endregion //Public Properties

		#endregion //Properties

		#region ICloneable Members

		object System.ICloneable.Clone()
		{
			// A clone made this way has no default owner; CloneWithOwner supplies one.
			ProgressBarEditor clone = new ProgressBarEditor();
			clone.InitializeFrom( this );

			return clone;
		}

		#endregion ICloneable Members
        
        #region CloneWithOwner
        
        /// <summary>
		/// Method to return a ProgressBarEditor with an environment that will allow the object to work without called methods on an owner.
		/// </summary>
		/// <param name="defaultOwner">The default <see cref="EmbeddableEditorOwnerBase"/> that internal methods called by the editor will call back through instead of {null}.</param>
		/// <remarks>
		/// <p class="body">This method will return a ProgressBarEditor object whose settings are a duplicate of this ProgressBarEditor but with the added inclusion of setting a default owner to associate with the editor for functions such as resolving appearance, or getting min/max values.</p>
		/// <p class="note"><b>Note:</b> No event hookups or actual modification of this object's owner will be done. Instead you will be given a copy to work with.</p>
		/// </remarks>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
        public ProgressBarEditor CloneWithOwner( EmbeddableEditorOwnerBase defaultOwner )
        {
			ProgressBarEditor clone = new ProgressBarEditor( defaultOwner );
			clone.InitializeFrom( this );

			return clone;
        }
        
        #endregion //CloneWithOwner
    }
}
