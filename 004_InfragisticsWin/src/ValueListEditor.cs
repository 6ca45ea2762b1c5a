using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Collections;
using System.Text;
using Infragistics.Shared;
using System.Windows.Forms.Design;

namespace Infragistics.Win
{
	/// <summary>
	/// UI Type editor for the ValueList. Allows users to select a value list to be associated with a UIElement.
	/// </summary>
	public class ValueListEditor : UITypeEditor
	{
		/// <summary>
		/// Returns how this editor allows editing.
		/// </summary>
		/// <param name="context">Describes the context of a component with the ability to provide additional context information.</param>
		/// <returns>The UITypeEditorEditStyle value.</returns>
		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			// only style supported is a drop-down.
			return UITypeEditorEditStyle.DropDown;
		}

		// we're not going to support double-clickaction so we don't override
		// the paint methods.
		private System.Windows.Forms.Design.IWindowsFormsEditorService editorService = null;

		/// <summary>
		/// Edits the given value
		/// </summary>
		/// <param name="context">Describes the context of a component with the ability to provide additional context information.</param>
		/// <param name="provider">Provider for visual UI services</param>
		/// <param name="value">The value to edit</param>
		/// <returns></returns>
		public override object EditValue(	ITypeDescriptorContext context, 
											IServiceProvider provider, 
											object value ) 
		{
			// Without a context instance or a service provider there is no place to show the
			// drop-down, so the value comes back unchanged.
			if ( context != null
				&& context.Instance != null
				&& provider != null )
			{
				this.editorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

				if ( this.editorService != null ) 
				{
					IValueListOwner ivlOwner = context.Instance as IValueListOwner;
					// The provider holds the ValueListsCollection used when the instance
					// is not a value list owner.
					//
					IValueListsCollectionProvider icollectionProvider = context.Instance as IValueListsCollectionProvider;

					// The element's own owner takes priority. The collection provider is used only
					// when the owner is missing or incomplete, and if neither one supplies a
					// control and a collection the edit does nothing.
					if ( ivlOwner == null || ivlOwner.Control == null || ivlOwner.ValueLists == null ) 
					{
						if ( icollectionProvider == null || icollectionProvider.Control == null || icollectionProvider.ValueLists == null ) 
							return value;
					}

					string selected;
					
					// first check to see if the value is a valuelist object and that
					// we can convert it to a string
					//
					if ( value is IValueList )
						selected = (TypeDescriptor.GetConverter(typeof(IValueList)).ConvertTo(value, typeof(string)) as string);
					else
						selected = string.Empty;

					DropDownListBox dropDownListBox = null;

					// First try from ivlOwner - the element

					if ( ivlOwner != null && ivlOwner.Control != null && ivlOwner.ValueLists != null )
						dropDownListBox = this.CreateDropDown( ivlOwner.Control, ivlOwner.ValueLists, selected );
					else
						dropDownListBox = this.CreateDropDown( icollectionProvider.Control, icollectionProvider.ValueLists, selected );

					// This makes the list shorter when it has only a few items. It is never made
					// taller than the height it already has.
					if ( dropDownListBox.PreferredHeight < dropDownListBox.Height )
						dropDownListBox.Height = dropDownListBox.PreferredHeight;

					this.editorService.DropDownControl(dropDownListBox);

					// Moving the selection with the keyboard and then closing the drop-down does
					// not change the value. Only a click commits the chosen Union.
					if ( dropDownListBox.SelectedItem != null )
					{
						// get the value list of the clicked item
						//
                        if (dropDownListBox.WasItemClicked)
                        {
                            Union union = dropDownListBox.SelectedItem as Union;
                            // The "none" entry holds a null value list, so clicking it clears the
                            // property.
                            if (union != null)
                                value = union.Value;
                        }
					}
				}
			}
			return value;
		}		
		
		/// <summary>
		/// Creates the drop-down list and populates it with the valuelists available.
		/// </summary>
		/// <param name="control">Control to use as the target for events and the source for finding the parent form.</param>
		/// <param name="valueLists">A collection of valuelists to use to populate the drop-down list.</param>
		/// <param name="selected">The currently selected string.</param>
		/// <returns></returns>
		private DropDownListBox CreateDropDown( Control control, ValueListsCollection valueLists, string selected )
		{
			DropDownListBox dropDownListBox = null;

			object[] list = this.GetItems( control, valueLists );
			object selectedItem = this.GetSelected( list, selected );

			dropDownListBox = new DropDownListBox( list, selectedItem ); 

			// A click closes the drop-down, and this ends the modal DropDownControl call in
			// EditValue.
			dropDownListBox.Click += new EventHandler(this.list_Click);

			return dropDownListBox;
		}

		/// <summary>
		/// Determines if the given item is one of the list.
		/// </summary>
		/// <param name="list">Array of UValueListObjects</param>
		/// <param name="selected">The currently selected item.</param>
		/// <returns></returns>
		private object GetSelected( object[] list, string selected )
		{
			// if nothing is selected, return
			if ( null == list || 0 == list.Length || selected == string.Empty )
				return null;

			foreach ( object item in list )
			{
				// The first item whose text matches wins. Duplicate names therefore always resolve
				// to the earlier entry, and the element's own lists come before the lists found on
				// the form.
				if ( selected.Equals(item.ToString()) )
					return item;
			}

			// nothing in the array matched the item being edited.
			return null;
		}

		/// <summary>
		/// Enumerates through all forms available looking for valuelists. Also returns
		/// the specified valuelist.
		/// </summary>
		/// <param name="control"></param>
		/// <param name="valueLists"></param>
		/// <returns></returns>
		private object[] GetItems( Control control, ValueListsCollection valueLists )
		{
			ArrayList list = new ArrayList( 6 );

			// add the element's value list
			//
			foreach ( ValueList valueList in valueLists )
			{
				// The element's own lists are added first, ahead of the lists gathered from the
				// form.
				list.Add ( new Union( valueList ) );
			}
			
			Form parentForm;
			
			// find the form
			//
			try 
			{
				parentForm = control.FindForm();
				
				this.GetValueListsFromControls( list, parentForm.Controls );

			} 
			catch (System.Exception)
			{
			}

			// add this to allow them to not assign a valuelist
			//
			list.Add( new Union( null ) );

			return (object[])(list.ToArray( typeof( object ) ));
		}

		/// <summary>
		/// Enumerates the control collection looking for controls which implemenet IValueList interface
		/// or which have a BindableAttribute set to true derived from ValueList.ValueListBindableAttribute
		/// class. When the valuelist or the control containing the valuelist is deemed to be associated with
		/// the grid, all the value lists are collected and dumped into the ArrayList passed into this method.
		/// </summary>
		/// <param name="list">ArrayList used to store the valuelists collected.</param>
		/// <param name="controls">Control collection to enumerate.</param>
		/// <returns></returns>
		private void GetValueListsFromControls( ArrayList list, Control.ControlCollection controls )
		{
			if ( null == controls )
				return;
			
			// enumerate the controls
			//
			foreach ( Control control in controls )
			{
				// if this is a valuelist
				//
				bool bindable = control is IValueList;
				
				// or if this is a bindable container
				//
				if ( bindable )
				{
					ValueList.ValueListBindableAttribute attr = null;

					object[] attrs = control.GetType().GetCustomAttributes( true );

					if ( attrs != null )
					{
						for ( int index = 0; index < attrs.Length; index++ )
						{
							attr = attrs[ index ] as ValueList.ValueListBindableAttribute;

							if ( null != attr )
							{
								// The first ValueListBindableAttribute decides the result. If
								// there is no such attribute, an IValueList control stays
								// bindable.
								bindable = attr.Bindable;
								break;
							}
						}
					}
				}

				// add all of our valuelists
				if ( bindable )
				{
					list.Add( new Union( (IValueList)control ) );
				}
				else // look for valuelists
				{
					// A control that is not taken as a list is searched recursively, including an
					// IValueList control whose attribute says it is not bindable.
					this.GetValueListsFromControls( list, control.Controls );
				}
			}
		}

		/// <summary>
		/// Helper class used for drop-down list.
		/// </summary>
		private class Union
		{
			private IValueList valueList;

			// cache to improve performance.
			private string cachedResult;

			/// <summary>
			/// Instantiates a Union class.
			/// </summary>
			/// <param name="valueList">The valuelist to return when this is selected.</param>
			public Union( IValueList valueList )
			{
				this.valueList = valueList;

				// initialize.
				//
				if ( null == valueList )
					this.cachedResult = SR.GetString( "ValueListNull" );
				else
					this.cachedResult = TypeDescriptor.GetConverter(typeof(IValueList)).ConvertTo( valueList, typeof(string) ) as string;
			}

			/// <summary>
			/// The valuelist object.
			/// </summary>
			public IValueList Value
			{
				get
				{
					return this.valueList;
				}
			}

			/// <summary>
			/// Gets string representation of the object.
			/// </summary>
			/// <returns></returns>
			public override string ToString()
			{
				return this.cachedResult;
			}
		}

		/// <summary>
		/// This event is raised when an item in the drop-down list is selected. Closes the dropdown.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void list_Click(object sender, EventArgs e)
		{
			if ( null != this.editorService )
				this.editorService.CloseDropDown();
		}
	}

	/// <summary>
	/// Drop-down control - derives from combo box to enable us to paint custom items
	/// and store custom data with each element.
	/// </summary>
	internal class ValueListDropDown : ComboBox
	{
		#region Private Vars

		private const int cUpdateFrequency = 100;
		private EventHandler tickHandler;
		private System.Windows.Forms.Timer		timer = null;
		private ValueList valueList = null;

		#endregion Private Vars

		#region Constructor

		internal ValueListDropDown(ValueList valueList)
		{
			this.valueList = valueList;

			// need to hide it and make sure it's not visible
			this.Hide();

            if (this.ValueListOwner != null)
                this.Parent = this.ValueListOwner.Control;

			// DrawMode is taken from the value list. This must happen before CreateControl,
			// because owner-draw measurement depends on it.
			this.DrawMode = this.valueList.DrawMode;

			if ( ValueListOwner != null )
			{
				AppearanceData appearanceData = new AppearanceData();

				AppearancePropFlags requestedProps = AppearancePropFlags.FontData;
				
				// Only the font is resolved here. It sets the base font that item measuring later
				// falls back to.
				this.ValueListOwner.ResolveValueListAppearance( ref appearanceData, requestedProps );

				this.Font = appearanceData.FontData.CreateFont( this.Font ) ?? this.Font;
			}

			this.Visible = false;
			this.Bounds = new Rectangle(0,0,10,10);
			this.DropDownStyle = ComboBoxStyle.DropDownList;
			// The handle has to exist now, because AddInternal refuses to add items while Created
			// is false.
			this.CreateControl();
		}

		#endregion Constructor

		#region Properties

		internal IValueListOwner ValueListOwner
		{
			get
			{
				if (this.valueList == null)
					return null;

				return this.valueList.Owner;
			}
		}

		internal int	ContentsVersion
		{
			get { return this.contentsVersion; }
			set { this.contentsVersion = value; }
		}

		internal object ContentSupplier
		{
			get { return this.contentSupplier; }
			set { this.contentSupplier = value; }
		}
 
		#endregion Properties

		#region Methods

		internal bool AddItem(string txt, object data)
		{
			return AddInternal(txt, data);
		}

		internal Point ComputeRectPosition(Rectangle rect)
		{
			// The point at which we will move the dropdown
			// list with respect to the screen...
			// 
			Point	positionPoint = new Point(rect.Left, rect.Bottom);

			// Now make it the upper left corner of the drop down
			// list...
			// 
			positionPoint.Y -= this.Height;

			// Return the point to which the list will be offset...
			// 
			return positionPoint;
		}

		internal Size CalculateSizeToFitAllItems(Rectangle rect)
		{
			return CalculateSizeToFitAllItems( rect, false );
		}

		internal Size CalculateSizeToFitAllItems( Rectangle rect, bool dontLimitToNumberOfItemsDisplayed )
		{
			// calculate the size that we want ourselves to be for the drop down list.
			Size totalSize = new Size(0,0);

			// The list shows at most 10 items. For example, 25 items of 16 px each with a
			// Border3DSize width of 2 give 4×2 + 10×16 = 168. An empty list uses the larger of 20
			// and the current Height.
			int itemsToShow = this.Items.Count;

			// Calculate the height needed to show all of the items in
			// the list.
			// 
			int height = 0;

			// First return the height of the area to the left and right
			// of the items.  This corresponds to the border.
			// 
			height += SystemInformation.Border3DSize.Width * 4;

			// With the flag set, exactly 10 item heights are summed whatever the count.
			// GetItemHeight must then cope with indexes past the last item.
			if ( dontLimitToNumberOfItemsDisplayed )
				itemsToShow = 10;
			else
				itemsToShow = Math.Min( 10, itemsToShow != 0 ? itemsToShow : 0 );

			// Add the height of the items...
			// 
			int heightOfItems = 0;
			if ( itemsToShow > 0 )
			{
				for ( int i = 0; i < itemsToShow; i ++ )
					heightOfItems += this.GetItemHeight( i );
			}
			else
				heightOfItems = Math.Max( 20, this.Height );

			height += heightOfItems;

			// Now set size...
			// 
			totalSize.Width = rect.Width;
			totalSize.Height = height;

			return totalSize;
		}

		internal void AdjustSizePositionToFitAllItems(Rectangle rect)
		{
			AdjustSizePositionToFitAllItems( rect, false );
		}
		internal void AdjustSizePositionToFitAllItems(Rectangle rect, bool dontLimitToNumberOfItemsDisplayed )
		{
			// implements vb6 semantics

			// first compute the new position
			//
			int top = rect.Top - this.Height + rect.Height;

			int width = 0;

			// If DropDownListWidth is -1 then use the larger of the cell width and the
			// minimum control width; 0 means the cell width.
			//
			if ( this.valueList.DropDownListWidth == -1 )
				width = Math.Max( this.valueList.dropDownTextWidth, rect.Width );
			else if ( 0 == this.valueList.DropDownListWidth )
				width = rect.Width;
			else
				width = this.valueList.DropDownListWidth;

			// Any alignment other than Left, Right or Center leaves left at 0 in the parent's
			// coordinates.
			int left = 0;

			// since we're owner draw-fixed it's to the left
			if ( this.valueList.DropDownListAlignment == DropDownListAlignment.Left )
				left = rect.Left;
			else if ( this.valueList.DropDownListAlignment == DropDownListAlignment.Right )
				left = rect.Right - width;
			else if ( this.valueList.DropDownListAlignment == DropDownListAlignment.Center )
				left = rect.Left + rect.Width / 2 - width / 2;
				
			Size size = this.CalculateSizeToFitAllItems( rect, dontLimitToNumberOfItemsDisplayed );

			// set the new rect of the control
			rect = new Rectangle(left, rect.Top,width, size.Height);

			Point point = this.ComputeRectPosition(rect);

			// the next things we need to do is to scroll the thing into view

			// first lets make sure we're visible on the parent
			if ( null == this.Parent && null != this.ValueListOwner )
				this.Parent = this.ValueListOwner.Control;
			
			// check the screen
			Rectangle screenRect = this.Parent.RectangleToScreen(rect);
			
			// The work area is found in screen coordinates and then brought back into the parent's
			// client coordinates, so the clamping below stays in one coordinate space.
			Rectangle deskTopWorkArea = UIElement.GetDeskTopWorkArea(screenRect);

			deskTopWorkArea = this.Parent.RectangleToClient(deskTopWorkArea);
			
			// horz bounds
			Rectangle rectTotal = new Rectangle(left,top,width, size.Height);

			// the cell must be within the desktop workarea bounds
			//
			// check the bottom first
			if ( rectTotal.Bottom > deskTopWorkArea.Bottom )
			{
				// first just move it up until it's bottom
				// is in the right place ( attach it to the
				// top of the cell
				rectTotal.Y = rect.Y - size.Height;
				rectTotal.Height = size.Height;
			}

			// then check the top
			if ( rectTotal.Top < deskTopWorkArea.Top )
			{
				rectTotal.Offset(0, deskTopWorkArea.Top - rectTotal.Top);
			}

			// then check the right second
			if ( rectTotal.Right > deskTopWorkArea.Right )
			{
				rectTotal.Offset(deskTopWorkArea.Right - rectTotal.Right, 0);
			}

			// then the left
			if ( rectTotal.Left < deskTopWorkArea.Left )
			{
				rectTotal.Offset(deskTopWorkArea.Left - rectTotal.Left, 0);
			}			
			
			// set the final bounds
			this.SetBounds(rectTotal.Left, rectTotal.Top, width, size.Height);
		}

		internal bool AddString(string txt)
		{
			return AddInternal(txt, null);
		}
		
		/// <summary>
		/// Adds string to the list.
		/// </summary>
		/// <param name="text"></param>
		/// <param name="data"></param>
		/// <returns></returns>
		internal bool AddInternal(string text, object data)
		{
			// Items are not added before the handle exists, and false tells the caller this
			// happened.
			if ( this.Created == false )
				return false;

			this.Items.Add(new BoxItem( text, data ));

			return true;			
		}
				
		internal bool Clear()
		{
			this.Items.Clear();
			this.Text = string.Empty;

			// The combo box is shrunk to empty bounds so that a cleared list takes no space.
			this.Bounds = new Rectangle(0, 0, 0, 0);
			return true;
		}

		internal object GetSelectedData()
		{
			object item = this.SelectedItem;
			if ( item == null )
				return null;
			
			if (item is BoxItem)
				return ((BoxItem)item).Data;

			return item;
		}

		internal bool GetSelectedString(out string text, out object data)
		{
			text = null;
			data = null;

			// A hard cast is used here, so a selected item that is not a ValueListItem throws
			// instead of returning false.
			ValueListItem item = (ValueListItem)this.SelectedItem;
			if ( item == null )
				return false;

			text = item.DisplayString;
			data = item.DataValue;

			return true;
		}

		/// <summary>
		/// Handles the drop-down list SelectedValueChanged event and fires the ValueChanged event on the editor. This 
		/// permits property browser to change checkbox to update appropriately
		/// </summary>
		/// <param name="e"></param>
		protected override void OnSelectedItemChanged (EventArgs e)
		{
			// The owner is told only after the base class has raised its own event.
			base.OnSelectedItemChanged( e );

			if (this.ValueListOwner != null)
				this.ValueListOwner.OnSelectedItemChanged();
		}

		internal void RaiseSelectionChangeCommitted()
		{
            this.OnSelectionChangeCommitted(new EventArgs());
		}

		/// <summary>
		/// Called when the selection in the combobox list is changed.
		/// </summary>
        /// <param name="e"></param>
		protected override void OnSelectionChangeCommitted(EventArgs e)
		{
			base.OnSelectionChangeCommitted (e);

			int index = this.SelectedIndex;

			// The owner is notified only for a valid index. A committed selection with no item
			// selected does not reach it.
			if ( index >= 0 && index < this.Items.Count && ValueListOwner != null)
				ValueListOwner.OnSelectionChangeCommitted();

            #region MRU Support
            if (this.valueList.MRUListProvider != null && 
                this.valueList.MRUListProvider.SupportsMRUList &&
                this.SelectedItem != null)
            {
                ValueListItem item = this.SelectedItem as ValueListItem;
                this.valueList.MRUListProvider.OnSelectionChangeCommitted(item);

                // Increment contents version so we 
                // rebuild our contents in the event handling code
                // if the user does a drop down
                // 
                this.ContentsVersion++;
            }
            #endregion MRU Support
		}

		// Starts the timer that detects when the list has closed up.
		protected override void OnDropDown(System.EventArgs e)
		{
			if ( this.timer == null )
			{
				this.timer = new System.Windows.Forms.Timer();
				this.timer.Enabled = false;
				this.timer.Interval = cUpdateFrequency;
				this.tickHandler     = new System.EventHandler(OnTimerTick);
				this.timer.Tick	  += this.tickHandler;
				this.timer.Enabled = true;

			}
			
			base.OnDropDown(e);
		}

		// The method that handles the Tick event of the timer, notifying the owner once the list has closed up.
		protected void OnTimerTick(object source, System.EventArgs e)
		{
			if ( this.Disposing )
			{
				return ;
			}

			// The timer keeps running while the list is open. The owner is told only after the
			// list closes.
			if ( this.DroppedDown )
				return;
			
			// Disable the timer and clear the reference to it so they can be GC'ed
			//
			this.timer.Enabled = false;
			// The handler is unhooked and the timer dropped, so the next OnDropDown starts a new
			// one.
			this.timer.Tick  -= this.tickHandler;
			this.timer        = null;

			if ( ValueListOwner != null )
				ValueListOwner.OnCloseUp();

		}

		internal string GetText( int index )
		{
			// An index of −1 means no selection and gives empty text or null data. Any other index
			// reads the value list directly and must be in its range.
			if ( index == -1 )
				return string.Empty;

			return this.valueList.ValueListItems[index].DisplayString;
		}

		internal object GetData( int index )
		{
			if ( index == -1 )
				return null;

			return this.valueList.ValueListItems[index].DataValue;
		}

		/// <summary>
		/// Resolves the appearance passed in with the list item's custom appearance, item, valuelist and the wrapper.
		/// </summary>
		/// <param name="item">The list item for which you desire a resolved appearance.</param>
		public AppearanceData ResolveListItemAppearance( ValueListItem item )
		{
			AppearanceData data = new AppearanceData();

			if ( null == item )
				return data;

			// we are always going to want certain props resolved everytime
			AppearancePropFlags requestedProps = 
                                AppearancePropFlags.AllRender;

			// start with the item
			// we want to merge the item's onto the control itself
			//
			if ( item.HasAppearance )
				AppearanceData.MergeAppearance( ref data, item.Appearance.Data, ref requestedProps ); 
			
			ValueList valuelist = item.ValueList;

			// not sure it always has to be associated
			if ( valuelist != null && valuelist.HasAppearance )
				AppearanceData.MergeAppearance( ref data, valuelist.Appearance.Data, ref requestedProps ); 
						
			// now resolve the wrapper's appearance
			if ( this.ValueListOwner != null )
				this.ValueListOwner.ResolveValueListAppearance( ref data, requestedProps );

			return data;			
		}

		protected override void OnMeasureItem		(System.Windows.Forms.MeasureItemEventArgs e)
		{
			// let default handler go first
			base.OnMeasureItem (e);

			// The default item height from the base class acts as a minimum for every measured
			// height.
			int padding = e.ItemHeight;
			
			Size size = Size.Empty;
			
			// set the defaults
			Font font = this.Font;
			Font fontCreated = null;

            // Use the index into the items instead of a cast.
            //
			ValueListItem item = this.Items[ e.Index ] as ValueListItem;
			if ( null != item && null != this.ValueListOwner )
			{
				AppearanceData data = this.ResolveListItemAppearance( item );
			
				// Raise the ValueList level event.
				//
				// --------------------------------------------------------------------------
				MeasureValueListItemEventArgs measureEventArgs = new MeasureValueListItemEventArgs( e, item, data );
				this.valueList.FireMeasureValueListItemEvent( measureEventArgs );
				// A handler that sets DoDefaultMeasuring to false must set ItemWidth and
				// ItemHeight itself. Returning here also skips the font disposal below, but no
				// font has been created yet at this point.
				if ( ! measureEventArgs.DoDefaultMeasuring )
					return;
				// --------------------------------------------------------------------------

				if ( null != this.ValueListOwner )
				{
					// If the owner has no control then use the default font.
					//
					font = null != this.ValueListOwner.Control ? this.ValueListOwner.Control.Font : this.Font;
				}
				

				// this will be created, so don't forget to dispose of it.
				if ( data.HasFontData )
				{
					fontCreated = data.CreateFont( font );

					if ( null != fontCreated )
						font = fontCreated;
				}

				// use Wp in case it's empty, we don't want a zero width
				string text = item.DisplayString;
				// Empty text is measured as a sample string so the item never ends up with zero
				// width or height.
				if ( text.Length == 0 )
					text = "Wp"; // arbitrarily

				size = e.Graphics.MeasureString( text, font ).ToSize();

				e.ItemWidth = size.Width;

				// now get the picture
				if ( null != this.ValueListOwner && null != data.Image && null != item.ValueList && item.ValueList.DisplayPicture)
				{
					Image image = data.GetImage( this.ValueListOwner.ImageList );

					Size imageSize = Size.Empty;

					if ( null != image )
						imageSize = image.Size;
					else
						imageSize = this.ValueListOwner.SizeOfImages;

					// The image is scaled to fit within the default height minus 2. The row is
					// then as tall as the larger of the text, the image and the default.
					imageSize = this.GetActualImageSize( e.ItemHeight, imageSize );

					e.ItemHeight = Math.Max( size.Height, imageSize.Height );

					e.ItemHeight = Math.Max( e.ItemHeight, padding );
					
					e.ItemWidth += imageSize.Width;
				}
				else
				{
					e.ItemHeight = size.Height;
					e.ItemHeight = Math.Max( e.ItemHeight, padding );
				}
			}
			else
			{
				// Items that are not ValueListItems, or lists with no owner, get a height based on
				// one line of the font.
				size = e.Graphics.MeasureString("Wp", font).ToSize();

				e.ItemHeight = size.Height;
				e.ItemHeight = Math.Max( e.ItemHeight, padding );
				e.ItemWidth = size.Width;
			}
			
			// dispose of the font if we created one.
			if ( null != fontCreated )
				fontCreated.Dispose();
		}

		protected override void OnDrawItem(System.Windows.Forms.DrawItemEventArgs e)
		{
            // call default
			base.OnDrawItem (e);

            // we don't do any work here cause nothing is selected
            // in the dropdown
			if ( -1 == e.Index )
				return;
			
			// Get the rectangle for the list item...
			//
			Rectangle itemRect = e.Bounds;
			
			// Find the item
			//
			ValueListItem item = (ValueListItem)this.Items[e.Index];

            // this test should never happen, but what the heck, better safe than sorry
			if ( null != item )
			{
				// resolve the appearance
				AppearanceData data = this.ResolveListItemAppearance( item );
			
				// Raise the ValueList level event.
				//
				// --------------------------------------------------------------------------
				DrawValueListItemEventArgs drawEventArgs = new DrawValueListItemEventArgs( e, item, data );
				this.valueList.FireDrawValueListItemEvent( drawEventArgs );
				// When a handler sets DoDefaultDrawing to false, it has drawn the item itself, so
				// nothing more is painted.
				if ( ! drawEventArgs.DoDefaultDrawing )
					return;
				// --------------------------------------------------------------------------

				string text = item.DisplayString;

				// see if it's selected
				bool selected = 0 != ( e.State & DrawItemState.Selected );

				Graphics g = e.Graphics;

				Brush stringBrush = null;

				// A selected item ignores its own colours. The back colour is painted after the
				// background image, so the highlight stays visible.
				if ( selected )
				{
					data.ForeColor = SystemColors.HighlightText; 
					data.BackColor = SystemColors.Highlight;
				}

				stringBrush = new SolidBrush(data.ForeColor);
				
				// An unselected item has its back colour painted before the image. A selected item
				// is painted after it, so the background is drawn only once.
				if ( !selected )
					DrawUtility.DrawBackColor( g, ref data, e.Bounds, e.Bounds, true );

				// check to see if we should draw an image
				Image image = data.ImageBackground;
				
				if ( null != image )
				{
					// set up the imageattributes
					Size imageSize = image.Size;

					// the default is to center, since we don't expose this yet
					Rectangle destRect = Rectangle.Empty;
					destRect = e.Bounds;

					System.Drawing.Imaging.ImageAttributes imageAtt = new ImageAttributes();

					// now do the imagebackgroubd style

					switch  ( data.ImageBackgroundStyle )
					{
						case ImageBackgroundStyle.Centered:
						{
							// reset the destRect heigth and width based on the image size
							// we want to position the image so it's centered on the bounds
							// passed in.

							destRect.X += ( destRect.Width - imageSize.Width ) / 2;
							// A centered image is clipped to the item bounds. srcRect is the
							// matching part of the image. For example, a 40 px high image in a 20
							// px item gives destRect.Y = −10 relative to the item, and srcRect.Y =
							// 10.
							destRect.Y += ( destRect.Height - imageSize.Height) / 2;
							destRect.Width = imageSize.Width;
							destRect.Height = imageSize.Height;
							
							// then do the intersect

                            Rectangle intersectRec = Rectangle.Intersect(itemRect, destRect);
                            if (!intersectRec.IsEmpty)
                            {
                                Rectangle srcRect = Rectangle.Empty;

                                srcRect.X = intersectRec.X - destRect.X;
                                srcRect.Y = intersectRec.Y - destRect.Y;
                                srcRect.Width = intersectRec.Width;
                                srcRect.Height = intersectRec.Height; 

                                e.Graphics.DrawImage(image,
                                                     intersectRec,
                                                     srcRect,
                                                     GraphicsUnit.Pixel);
                            }
							
							break;
						}
						case ImageBackgroundStyle.Stretched:
						{
							// if its stretched, we want to adjust the formula such that
							// it copies the entire image onto the given rectangle (bounds)
							// instead of cropping it
							Rectangle sourceRect = new Rectangle( new Point( 0, 0 ), image.Size );
							e.Graphics.DrawImage( image, itemRect, sourceRect, GraphicsUnit.Pixel );

							break;
						}
						case ImageBackgroundStyle.Tiled:
						{
							// tiled is straight forward, just play with the attributes structure
							//
							imageAtt = new ImageAttributes();
						
							// make sure it's tiled
							imageAtt.SetWrapMode(WrapMode.Tile);

					        // The tiled source rectangle is destRect, which still equals e.Bounds.
					        // With WrapMode.Tile, this repeats the image across the whole item.
					        e.Graphics.DrawImage (	image,
													itemRect, // destination rectangle
													destRect.X, // upper left x source coordinate
													destRect.Y, // upper left y source coordinate
													destRect.Width, // width of source rectangle
													destRect.Height, // height of source rectangle
													GraphicsUnit.Pixel, 
													imageAtt );
							break;
						}
						default:
                            e.Graphics.DrawImage(image, itemRect, destRect, GraphicsUnit.Pixel);
							break;
					}
				}

				// call it again here so as not to double the
				// height of the custom background color, for example
				if ( selected )
					DrawUtility.DrawBackColor( g, ref data, e.Bounds, e.Bounds, true );

                // re-initialize the item rectangle after the image/image background
                itemRect = e.Bounds;
				
				// An item image is drawn only when the list's DisplayPicture is on and the image
				// resolves from the owner's ImageList.
				if ( null != this.ValueListOwner && null != data.Image && item.ValueList.DisplayPicture )
				{
					Image itemImage = data.GetImage( ValueListOwner.ImageList );

					if ( null != itemImage )
					{
						// continue reset the rect to the e.Bounds so we don't have an artifact
						// check
						//
						Rectangle imageRect = e.Bounds;
						// re-initialize the item rectangle after the image/image background
						itemRect = e.Bounds;

						Size size = this.GetActualImageSize( itemRect.Height, itemImage.Size );

						switch  ( data.ImageHAlign ) 
						{
							case HAlign.Left:
							{
								imageRect.Width = size.Width;
								// Only left alignment moves the text start past the image. Right
								// and centered images can overlap the text.
								itemRect.X += size.Width;
								break;
							}
							case HAlign.Right:
							{
								imageRect.X = imageRect.Right - size.Width;
								imageRect.Width = size.Width;
								break;
							}
							case HAlign.Center:
							{
								imageRect.X += ( imageRect.Width - size.Width ) / 2;
								imageRect.Width = size.Width;
								break;
							}
						}

						switch  ( data.ImageVAlign ) 
						{
							case VAlign.Bottom:
							{
								imageRect.Y = itemRect.Bottom - size.Height;
								break;
							}
							case VAlign.Middle:
							{
								imageRect.Y = itemRect.Top + ( itemRect.Height - size.Height ) / 2;
								break;
							}
							case VAlign.Top:
							{
								break;
							}
						}
						imageRect.Height = size.Height;

						ImageAttributes imageAttributes = new ImageAttributes();

						e.Graphics.DrawImage( itemImage, imageRect, 0, 0, itemImage.Width, itemImage.Height, GraphicsUnit.Pixel, imageAttributes );
					}
				}

				Font font = null;
				
				if ( null != this.ValueListOwner )
				{
					font = null != this.ValueListOwner.Control? this.ValueListOwner.Control.Font : this.Font;
				}

				Font fontCreated = data.CreateFont( font );

				if ( null != fontCreated )
					font = fontCreated;

				// now compute the average width of the string
				Size textSize = g.MeasureString(text, font).ToSize();

				// now do the text rectangle first
				//
				int	textStart = itemRect.Top + Math.Max( 0, (itemRect.Height - (textSize.Height + 2) ) / 2 );

				StringFormat stringFormat = new StringFormat();

				switch  ( data.TextVAlign )
				{
					case VAlign.Top:
					{
						stringFormat.LineAlignment = StringAlignment.Near;
						break;
					}
					case VAlign.Bottom:
					{
						stringFormat.LineAlignment = StringAlignment.Far;
						break;
					}

					// middle is default
					default:
					{
						stringFormat.LineAlignment = StringAlignment.Center;
						break;
					}
				}

				switch  ( data.TextHAlign )
				{
					case HAlign.Center:
					{
						stringFormat.Alignment = StringAlignment.Center;
						break;
					}
					case HAlign.Right:
					{
						stringFormat.Alignment = StringAlignment.Far;
						break;
					}
					default:
					{
						stringFormat.Alignment = StringAlignment.Near;
						break;
					}
				}

				g.DrawString
					( text, font, stringBrush, new RectangleF(itemRect.Left + 1, 
					textStart, 
					itemRect.Width - 2,
					itemRect.Height - ( textStart - itemRect.Top ) * 2 ), 
					stringFormat );

				if ( null != fontCreated )
					fontCreated.Dispose();

				if ( null != stringBrush )
					stringBrush.Dispose();

				stringBrush = null;

				// Use the static methods to draw the lines
				//				
				Pen backgroundPen;

				// Separator lines are drawn 2 px above the bottom edge or on the top edge. Both
				// use the ControlDark colour.
				if ( this.valueList.IsLastMRUItem( e.Index ) )
				{
					backgroundPen = new Pen(SystemColors.ControlDark, 1.0f );

					e.Graphics.DrawLine(
						backgroundPen, 
						e.Bounds.Left + 1,
						itemRect.Bottom - 2, 
						itemRect.Right,
						itemRect.Bottom - 2 );

					backgroundPen.Dispose();
				}
				
				if ( this.valueList.IsDividerItem( e.Index ) )
				{
					backgroundPen = new Pen(SystemColors.ControlDark, 1.0f );
				
					e.Graphics.DrawLine(
						backgroundPen, 
						e.Bounds.Left + 1,
						itemRect.Top, 
						itemRect.Right,
						itemRect.Top );

					backgroundPen.Dispose();
				}
			}
		}

		/// <summary>
		/// Scales the image size down so that it fits within the given item height.
		/// </summary>
		/// <param name="itemHeight">The height of the item.</param>
		/// <param name="imageSize">The size of the image.</param>
		/// <returns></returns>
		private Size GetActualImageSize( int itemHeight, Size imageSize )
		{
			Size size = imageSize;

			// An image taller than the item height minus 2 is scaled down, keeping its aspect
			// ratio. For example, a 32×32 image in an 18 px item becomes 16×16. An item height of
			// 2 or less leaves the image unscaled.
			if ( itemHeight > 2 && size.Height > itemHeight - 2 )
			{
				size.Width = (int)( size.Width * ( (double)( itemHeight - 2 ) / (double)size.Height ) );
				size.Height = itemHeight - 2;
			}

			return size;
		}

        internal bool ComputeItemWidthAndHeight(object item, Graphics g, Size cellSize, ref AppearanceData appearance, ref int width)
		{			
			return this.ComputeItemWidthAndHeight(item, g, cellSize, ref appearance, ref width, true);
		}

        internal bool ComputeItemWidthAndHeight(object item, Graphics g, Size cellSize, ref AppearanceData appearance, ref int width, bool drawText)
		{
			// default is 0
			width = 0;

			// A hard cast is used here, so anything that is not a ValueListItem throws before the
			// null check. A null item passes through and measures as width 0.
			ValueListItem cast = (ValueListItem)item;
			if ( null != cast )
			{
				string text = cast.DisplayString;
				if ( drawText && text.Length > 0 ) 
				{
					Font font = null;

					if ( null != this.ValueListOwner )
					{
						font = null != this.ValueListOwner.Control ? this.ValueListOwner.Control.Font : this.Font;
					}

					Font fontCreated = null;

					Size size;

                    AppearanceData resolvedAppearance = new AppearanceData();

					AppearancePropFlags requestedProps;

					if ( cast.HasAppearance )
					{						
						// Only the item's own font and image properties are merged. The appearance
						// passed in is used only when the item resolves no font or image.
						requestedProps = 
							AppearancePropFlags.FontName |
							AppearancePropFlags.Image | 
							AppearancePropFlags.FontBold |
							AppearancePropFlags.FontItalic |
							AppearancePropFlags.FontUnderline |
							AppearancePropFlags.FontStrikeout |
							AppearancePropFlags.FontSize;

						AppearanceData.MergeAppearance( ref resolvedAppearance, cast.Appearance.Data, ref requestedProps ); 
						fontCreated = resolvedAppearance.CreateFont( font );
					}

					// if the item has no font then use the font from
					// the appearance passed in
					//
					if ( null == fontCreated )
						fontCreated = appearance.CreateFont( font );

					// If the fontCreated is not null, then use it as the
					// default font. 
					//
					if ( null != fontCreated )
						font = fontCreated;
				
					size = g.MeasureString( text, font ).ToSize();
					
					// Add the vscroll bar width plus 2 times the border width plus some padding
					// extra.
					//
					int extraPadding = 0;
					extraPadding = SystemInformation.VerticalScrollBarWidth;
					// The width includes room for a vertical scroll bar, two 3D borders and 4 px
					// of padding, so the text is not clipped when the list scrolls.
					size.Width += 2 * SystemInformation.Border3DSize.Width + 4 + extraPadding;

					if ( null != this.ValueListOwner && cast.ValueList.DisplayPicture )
					{
						Image image = resolvedAppearance.GetImage( this.ValueListOwner.ImageList );
						
						// If the item has no image, use the image from the 
						// appearance passed in.
						//
						if ( null == image )
						{
							AppearancePropFlags flags = AppearancePropFlags.Image;

							AppearanceData.MergeAppearance( ref resolvedAppearance, appearance, ref flags ); 
							image = resolvedAppearance.GetImage( this.ValueListOwner.ImageList );
						}

						if ( image != null )
						{
							Size itemImageSize = this.GetActualImageSize( this.ItemHeight, image.Size );
							size.Width += itemImageSize.Width;
						}
					}

					// The combo box only ever grows here, to the widest item measured so far. It
					// never shrinks.
					if ( this.Width < size.Width )
						this.Bounds = new Rectangle(this.Left, this.Top, size.Width, this.Height );

					// just width is what we'll return
					width = size.Width;
					
					if ( null != fontCreated )
						fontCreated.Dispose();

					fontCreated = null;
					font = null;
				}
			}			
			
			// Every call adds the item to Items, whether or not it was measured. Calling twice for
			// the same item adds it twice.
			if ( null != item )
				this.Items.Add(item);

			return true;
		}


		/// <summary>
		/// Handles component dispose
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose (bool disposing)
		{
			// The timer is unhooked on dispose, so a pending tick cannot reach a disposed owner.
			if ( disposing && null != this.timer )
			{
				this.timer.Enabled = false;
				this.timer.Tick  -= this.tickHandler;
				this.timer        = null;
			}

			base.Dispose (disposing);
		}

        protected override void OnGotFocus(EventArgs e)
        {
            if (this.valueList != null && this.valueList.Owner != null)
                this.valueList.Owner.OnListGotFocus();

            base.OnGotFocus (e);
        }
		#endregion Methods

		#region Variables

		protected int			contentsVersion = 0;
		protected object		contentSupplier = null;
		#endregion Variables

		/// <summary>
		/// Item holding a display string and associated data.
		/// </summary>
		private class BoxItem
		{
			internal string Text;
			internal object Data;

			internal BoxItem( string str, object data )
			{
				this.Text = str;
				this.Data = data;
			}

			public override string ToString()
			{
				return this.Text;
			}
		}
	}

    /// <summary>
    /// Event arguments for the ValueList.DrawValueListItem event.
    /// </summary>
    public class DrawValueListItemEventArgs : System.EventArgs
    {
        private AppearanceData resolvedAppearance;
        private System.Windows.Forms.DrawItemEventArgs itemEventArgs;
        /// <summary>
        /// Defaults to true. A handler must set it to false to replace the built-in painting.
        /// </summary>
        private bool doDefaultDrawing = true;
        private ValueListItem valueListItem = null;

        /// <summary>
        /// Creates new DrawValueListItemEventArgs object.
        /// </summary>
        /// <param name="drawItemEventArgs">Standard DrawItemEventArgs associated with this operation.</param>
        /// <param name="valueListItem">Value List Item associated with this event.</param>
        /// <param name="resolvedAppearance">Appearance data resolved for this items.</param>
        public DrawValueListItemEventArgs(DrawItemEventArgs drawItemEventArgs, ValueListItem valueListItem, AppearanceData resolvedAppearance)
        {
            this.itemEventArgs = drawItemEventArgs;
            this.valueListItem = valueListItem;
            this.resolvedAppearance = resolvedAppearance;
        }

        /// <summary>
        /// Gets or sets whether the normal processingd should be performed. 
        /// </summary>
        /// <remarks><para>When this property is set to 'false' it is assumed the the listener to the DrawValueListItem event has fully rendered the item and no further action needs to be taken by the parent Cell.</para></remarks>
        public bool DoDefaultDrawing
        {
            get
            {
                return this.doDefaultDrawing;
            }
            set
            {
                this.doDefaultDrawing = value;
            }
        }

        /// <summary>
        /// Gets resolved appearance of the item being drawn.
        /// </summary>
        public AppearanceData ResolvedAppearance
        {
            get { return this.resolvedAppearance; }
        }

        /// <summary>
        /// Gets draw item event args with which the event handler was called.
        /// </summary>
        public System.Windows.Forms.DrawItemEventArgs DrawItemEventArgs
        {
            get { return this.itemEventArgs; }
        }

        /// <summary>
        /// Gets the ValueListItem associated with this draw event.
        /// </summary>
        public ValueListItem ValueListItem
        {
            get { return this.valueListItem; }
        }
    }

    /// <summary>
    /// Event arguments for the ValueList.ValueListChanged event.
    /// </summary>
    public class ValueListChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Creates new ValueListChangedEventArgs objects.
        /// </summary>
        public ValueListChangedEventArgs()
        {
        }
    }

    /// <summary>
    /// Event arguments for the ValueList.MeasureValueListItem event.
    /// </summary>
    public class MeasureValueListItemEventArgs : System.EventArgs
    {
        private AppearanceData resolvedAppearance;
        private System.Windows.Forms.MeasureItemEventArgs itemEventArgs;
        /// <summary>
        /// Defaults to true. A handler that sets it to false must supply the item width and height
        /// through MeasureItemEventArgs.
        /// </summary>
        private bool doDefaultMeasuring = true; 
        private ValueListItem valueListItem = null; 

        /// <summary>
        /// Creates new MeasureValueListItemEventArgs object.
        /// </summary>
        /// <param name="measureItemEventArgs">Standard MeasureItemEventArgs associated with this operation.</param>
        /// <param name="valueListItem">Value List Item associated with this event.</param>
        /// <param name="resolvedAppearance">Appearance data resolved for this items.</param>
        public MeasureValueListItemEventArgs(System.Windows.Forms.MeasureItemEventArgs measureItemEventArgs, 
            ValueListItem valueListItem,
            AppearanceData resolvedAppearance)
        {
            this.itemEventArgs = measureItemEventArgs;
            this.valueListItem = valueListItem;
            this.resolvedAppearance = resolvedAppearance;
        }

        /// <summary>
        /// Gets or sets whether the normal processingd should be performed. 
        /// </summary>
        /// <remarks><para>When this property is set to 'false' it is assumed the the listener to the MeasureValueListItem event has calculated the ItemMeasureEventArgs.ItemWidth and ItemMeasureEventArgs.ItemHeight properties and no further action needs to be taken by the parent valuelist.</para></remarks>
        public bool DoDefaultMeasuring
        {
            get
            {
                return this.doDefaultMeasuring;
            }
            set
            {
                this.doDefaultMeasuring = value;
            }
        }

        /// <summary>
        /// Gets resolved appearance of the item being measured.
        /// </summary>
        public AppearanceData ResolvedAppearance
        {
            get { return this.resolvedAppearance; }
        }

        /// <summary>
        /// Gets standard measure item event args for this item.
        /// </summary>
        public System.Windows.Forms.MeasureItemEventArgs MeasureItemEventArgs
        {
            get { return this.itemEventArgs; }
        }

        /// <summary>
        /// Gets the ValueListItem associated with this event.
        /// </summary>
        public ValueListItem ValueListItem
        {
            get { return this.valueListItem; }
        }
    }
}
