#region Using directives

using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

#endregion // Using directives
	
namespace Infragistics.Win.Design
{
	/// <summary>
	/// A UI Type editor that supports value editing of an integer property through a slider-bar (<see cref="TrackBar"/>) UI.
	/// </summary>
	public class TrackBarEditor : System.Drawing.Design.UITypeEditor
	{
		#region Private Vars

		private MouseWheelDialog trackBarSlider = null;
		private System.ComponentModel.ITypeDescriptorContext	context = null;
		private System.IServiceProvider provider = null;

		#endregion // Private Vars
	
		/// <summary>
		/// Returns the style of editing experience provided by this editor. This is called to determine if the value editor
		/// supports propertybag-driven editing, or dropdown-style value picking.
		/// </summary>
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		/// <summary>
		/// Called to edit the specified value. The value returned from this method will be the new property's value.
		/// </summary>
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			if (null == provider)
				// No service provider, can't edit, so just return value
				return value;

			IWindowsFormsEditorService srv = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
			
			if (null == srv)
				// No edit service, so we can't edit this value parameter
				return value;

			// Kept only while the drop-down is open, so the Context and ServiceProvider properties
			// are null outside EditValue.
			this.provider = provider;
			this.context = context;

			// create our preview slider
			// 
			this.trackBarSlider = new MouseWheelDialog( this.PaintPreviewSupported );

			// create eventhandlers
			// 
			EventHandler cancelledHandler = new EventHandler(this.OnEditCancelled);
			// Held in locals so exactly the same delegates can be removed after the drop-down
			// closes.
			EventHandler valueChangedHandler = new EventHandler(this.OnValueChanged);
			PaintEventHandler paintPreviewHandler = new PaintEventHandler(this.OnPaintPreview);
			
			// Add the events
			// 
			this.trackBarSlider.EditCancelled += cancelledHandler;
			this.trackBarSlider.ValueChanged += valueChangedHandler;
			this.trackBarSlider.PaintPreview += paintPreviewHandler;

			// initialize the value
			// 
			this.InitializeTrackBar( this.trackBarSlider.TrackBar );

			// Convert.ToInt32 throws for a value that is not numeric and gives 0 for null.
			int tempValue = Convert.ToInt32( value );

			// set the value
			// 
			this.trackBarSlider.Value = Math.Max( Math.Min(this.trackBarSlider.TrackBar.Maximum, tempValue), 
				this.trackBarSlider.TrackBar.Minimum );
			

			// show the slider
			// 
			srv.DropDownControl(this.trackBarSlider);

			// Remove the events
			// 
			this.trackBarSlider.EditCancelled -= cancelledHandler;
			this.trackBarSlider.ValueChanged -= valueChangedHandler;
			this.trackBarSlider.PaintPreview -= paintPreviewHandler;
		
			// A cancelled edit returns the original object without converting it; otherwise the
			// result is the boxed int from the slider.
			if (!this.trackBarSlider.Cancelled)
				value = this.trackBarSlider.Value;
			
			this.trackBarSlider.Dispose();
			// Setting the field to null makes CurrentValue return -1 once editing is over.
			this.trackBarSlider = null;

			this.provider = null;
			this.context = null;

			return value;
		}

		#region Protected Interface

		#region Properties

		/// <summary>
		/// The value of the property as selected by the user. This could be referenced in
		/// overriden <see cref="OnPaintPreview"/>, et.c.
		/// </summary>
		/// <returns>The currently assigned value</returns>
		protected int CurrentValue
		{
			get 
			{ 
				// -1 means no edit is in progress, which may overlap a real slider value if the
				// range includes -1.
				if ( null == this.trackBarSlider  )
					return -1;

				return this.trackBarSlider.Value; 
			}
		}

		/// <summary>
		/// Provides information about the context of a value, such as a parent container and property descriptor.
		/// </summary>
		protected System.ComponentModel.ITypeDescriptorContext Context
		{
			get { return this.context; }
		}

		/// <summary>
		/// A service provider that can return service types associated with the context that the trackbar editor was created in.
		/// </summary>
		protected System.IServiceProvider ServiceProvider
		{
			get { return this.provider; }
		}

		/// <summary>
		/// True to provide facilities in derived classes for paint preview of a given value.
		/// </summary>
		/// <value>
		/// <p class="body">The base implementation returns true, which means the paint preview will be generated
		/// automagically for the developer. Normally, the base property should only return 
		/// false if the derived class explictly overritdes the editorbase's GetEditStyle method 
		/// and returns <b>UITypeEditorEditStyle.Modal</b>.</p>
		/// </value>
		protected virtual bool PaintPreviewSupported
		{
			get { return true; }
		}
		#endregion // Properties

		#region Methods

		#region InitializeTrackBar

		/// <summary>
		/// The TrackBarEditor will call this method to initialize the host <see cref="TrackBar"/>. overridable to provide
		/// predefined settings for the host track bar.
		/// </summary>
		/// <param name="trackBar">The host trackbar. May or may not have previous values.</param>
		protected virtual void InitializeTrackBar(TrackBar trackBar)
		{
		}
		#endregion // InitializeTrackBar

		#region OnEditCancelled

		/// <summary>
		/// Called when the user presses the Escape key. Allows the developer to handle this event differently. Returns nothing.
		/// </summary>
		/// <param name="sender">The <see cref="TrackBar"/> that raised the event.</param>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data</param>
		protected virtual void OnEditCancelled(object sender, EventArgs e)
		{
		}
		#endregion // OnEditCancelled

		#region OnValueChanged

		/// <summary>
		/// Called when the slider value changes. Allows the developer to handle this event differently. Returns nothing.
		/// </summary>
		/// <param name="sender">The <see cref="TrackBar"/> that raised the event.</param>
		/// <param name="e">An <see cref="EventArgs"/> that contains the event data</param>
		protected virtual void OnValueChanged(object sender, EventArgs e)
		{
		}
		#endregion // OnValueChanged

		#region OnPaintPreview

		/// <summary>
		/// Called when the preview area should be painted. Allows the developer to paint the
		/// trackbar preview area in any manner they see fit. Returns nothing.
		/// </summary>
		/// <param name="sender">The <see cref="TrackBar"/> that raised the event.</param>
		/// <param name="e">An <see cref="PaintEventArgs"/> that contains the event data</param>
		protected virtual void OnPaintPreview(object sender, PaintEventArgs e)
		{
		}
		#endregion // OnPaintPreview

		#endregion // Methods

		#endregion // Protected Interface
	}
}
