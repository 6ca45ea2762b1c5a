using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;
using System.Security.Permissions;
using Microsoft.Win32; 
using Infragistics.Win;


namespace Infragistics.Win
{
	#region FontNameEditor Class
	/// <summary>
	/// Control used to edit by the UltraGrid for editing Font names.  
	/// </summary>
	public class FontNameEditor : EditorWithCombo, IEmbeddableTextBoxListener, System.ICloneable
	{
		/// <summary>
		/// Used whenever a resolved font size comes back as zero, so measuring and drawing never
		/// work with a zero-point font.
		/// </summary>
		private const float FallBackFontSize = 12f;

		/// <summary>
		/// Sorted installed font family names, built lazily and cleared to null when the installed
		/// fonts change.
		/// </summary>
		private ArrayList fonts = null; 
		private EventHandler installedFontsChangedEventHandler = null;
		private bool showInFont = true;
		private Bitmap trueTypeFontImage = null;
		private bool showTTFontTypeIndicator = true;
		/// <summary>
		/// Starts true so the first refresh or idle pass builds the item list; any setting that
		/// changes how items draw sets it again.
		/// </summary>
		private bool listDirty = true;
		/// <summary>
		/// Minus one means "not yet measured"; the width is computed once and reset only when the
		/// installed fonts change.
		/// </summary>
		private int longestItemWidth = -1;
		private ValueList internalValueList = null;
		/// <summary>
		/// Selected index captured at drop-down time so Escape can put the selection back.
		/// </summary>
		private int oldIndex = -1;
		private DrawValueListItemEventHandler drawValueListItemEvent = null;

		#region Construction

		/// <summary>
		/// Initializes a new <see cref="FontNameEditor"/>
		/// </summary>
		public FontNameEditor()
		{
			this.Init();
		}

		/// <summary>
		/// Initializes a new <see cref="FontNameEditor"/>
		/// </summary>
		/// <param name="defaultOwner"></param>
		public FontNameEditor(EmbeddableEditorOwnerBase defaultOwner) : base(defaultOwner)
		{
			this.Init();
		}

		#endregion Construction

		#region Dispose

		/// <summary>
		/// Called when the control is being disposed.
		/// </summary>
		protected override void OnDispose()
		{
			// Unhooking the system event may throw during shutdown; disposal must still go on to
			// detach the draw handler.
			try
			{
				this.SetInstalledFontsHandler(false);
			}
			catch
			{
			}

			this.InternalValueList.DrawValueListItem -= this.DrawValueListItemEventHandler;
			this.drawValueListItemEvent = null;

			base.OnDispose();
		}

		#endregion Dispose

		#region GetFontNames
		/// <summary>
		/// Returns the cached sorted list; an empty font collection yields an empty list rather
		/// than null.
		/// </summary>
		internal System.Collections.ArrayList GetFontNames()
		{
			// Get a list of system fonts
			//
			if (this.fonts == null)
			{
				this.fonts = new System.Collections.ArrayList( 50 );
				System.Drawing.Text.InstalledFontCollection col = new System.Drawing.Text.InstalledFontCollection();
				foreach( System.Drawing.FontFamily f in col.Families )  
				{   
					this.fonts.Add( f.Name ); 
				}
				//
				// We must sort the font names here so that we can do a 
				// binary search later to find specific font names.
				//
				this.fonts.Sort();
			}
			return this.fonts;
		}
		#endregion GetFontNames	  

		#region GetInstalledFontsLength
		/// <summary>
		/// Creates a fresh collection on each call so the count reflects fonts installed since the
		/// cached list was built.
		/// </summary>
		internal int GetInstalledFontsLength()
		{
			System.Drawing.Text.InstalledFontCollection col = new System.Drawing.Text.InstalledFontCollection();
			if (col != null)
				return col.Families.GetLength( 0 );
				
			return 0;
		}
		#endregion GetInstalledFontsLength

		#region RefreshValueList

		/// <summary>
		/// Does nothing unless the list is dirty, and clears the flag before rebuilding so a
		/// re-entrant call cannot rebuild twice.
		/// </summary>
		internal void RefreshValueList()
		{
			if ( !this.listDirty )
				return;

			this.listDirty = false;

			ArrayList fontNames = this.GetFontNames();

			// If this is the first time we're intializing the font
			// collection then we'll cache all of the names.
			//
			if ( this.InternalValueList.ValueListItems.Count == fontNames.Count )
			{
				// We need to bump the contents version of the item collection to refresh the visible list
				// up in the editor combo
				this.InternalValueList.BumpContentsVersion();

				return;
			}

			this.InternalValueList.ValueListItems.Clear();
			
			ValueListItem vli = null;

			// Get a list of strings and use the created names to build a values list
			//
			foreach ( string name in fontNames )
			{
				vli = this.InternalValueList.ValueListItems.Add(name);

				// Each item's own font is set to the family it names, which is what the drop-down
				// uses to draw it in its own typeface.
				if (this.showInFont)
					vli.Appearance.FontData.Name = name;
			}

			// We need to bump the contents version of the item collection to refresh the visible list
			// up in the editor combo
			this.InternalValueList.BumpContentsVersion();
		}
		#endregion RefreshValueList

		#region IsSymbolFont
		/// <summary>
		/// Indicates if a font name is a symbol font that cannot be used for Unicode text.
		/// </summary>
		/// <param name="fontName"></param>
		/// <returns></returns>
		public bool IsSymbolFont(string fontName)
		{
			// Any font that fails the Unicode check counts as a symbol font, including one whose
			// check fell back to the charset test.
			return !this.CanFontDisplayUnicodeText(fontName);
		}
		#endregion IsSymbolFont

		#region CanFontDisplayUnicodeText
		internal bool CanFontDisplayUnicodeText(string fontName)
		{
			try
			{
				SecurityPermission p = new SecurityPermission( SecurityPermissionFlag.UnmanagedCode);
				// The native check needs unmanaged-code permission; asserting it lets partially
				// trusted callers still use the editor.
				p.Assert();

				return DrawUtility.CanFontDisplayUnicodeText( fontName );
			}
			catch
			{
				// odd.. but if the call to the native code failed, try to set the font and use the gdi char
				// info to detetmine if it is a standard font or not.
				System.Drawing.Font test = new System.Drawing.Font(fontName, 8.25f);
				if ( test == null )
                    return false;
				int charSet = test.GdiCharSet;

				bool ret = (charSet != 2);
				test.Dispose();
				return ret;
			}
		}
		#endregion CanFontDisplayUnicodeText

		#region ComputeImageRect
		/// <summary>
		/// Fits the image into the cell with a one-pixel margin, keeping aspect ratio and never
		/// enlarging; e.g. a 32x16 image in an 18-pixel-high cell gives 32x16, and in a 10-pixel
		/// cell gives 16x8, centred vertically.
		/// </summary>
		private Rectangle ComputeImageRect( Rectangle cellRect, ref System.Drawing.Image img)
		{
			if ( img == null )
                return Rectangle.Empty;

			float aspect = (float) img.Width / (float) img.Height;
			// Set the imagesize to the developer-defined size
			Size imgSize = new Size( img.Width, img.Height );
			Size widthHeight = new Size( (int)( ( cellRect.Height - 2 ) * aspect ), cellRect.Height - 2 );

			imgSize.Width  = Math.Min( widthHeight.Width,  imgSize.Width  );
			imgSize.Height = Math.Min( widthHeight.Height, imgSize.Height );

			return new Rectangle( cellRect.Left + 1, 
								  cellRect.Top + cellRect.Height/2 - imgSize.Height/2, 
								  imgSize.Width, 
								  imgSize.Height );
		}

		#endregion ComputeImageRect

		#region LongestItemWidth

		/// <summary>
		/// Widest item in pixels, including the symbol-font prefix, the type icon and a scrollbar
		/// when needed; returns -1 while no control exists to measure with.
		/// </summary>
		private int LongestItemWidth
		{
			get
			{
				if ( this.longestItemWidth >= 0 )
					return this.longestItemWidth;

				if ( this.InternalValueList.Owner.Control == null )
					return -1;

				Graphics graphics	= this.InternalValueList.Owner.Control.CreateGraphics();

				Font mouseFont		= new Font( FontFamily.GenericSansSerif.Name, 8.25f );

				Font itemFont		= null;

				int nameHeight	= 0;
				int totalWidth	= 0;

				foreach ( ValueListItem vli in this.InternalValueList.ValueListItems )
				{
					totalWidth	= 0;
					nameHeight	= 0;

					string strOut = vli.DisplayString;

					if ( this.ShowFontNamesInFont )
					{
						// does this font have a unicode repertoire?
						if ( this.CanFontDisplayUnicodeText( strOut )  == false )
						{
							// get the in-line width of the text without the ttf indicator
							Size size = graphics.MeasureString( strOut, mouseFont).ToSize();

							totalWidth += size.Width + 2;

							// use a sample name to compute the height of the text
							strOut = "AbCdEfGhIj";

							// save off the name height
							nameHeight = size.Height;
						}
					}

					AppearanceData appData = vli.Appearance.Data;
					AppearancePropFlags flags = AppearancePropFlags.FontData;
					this.InternalValueList.Owner.ResolveValueListAppearance( ref appData, flags );

					if (appData.HasFontData)
					{
						// A zero size would make CreateFont and MeasureString produce an empty
						// measure, so the fallback size is substituted.
						if (appData.FontData.SizeInPoints == 0)
							appData.FontData.SizeInPoints = FontNameEditor.FallBackFontSize;

						itemFont = appData.FontData.CreateFont( this.InternalValueList.Owner.Control.Font );
					}

					string sampleText = strOut;
					// If this is a symbol font or the font is not defined, compute the 
					// width using the mouse font.
					Font currentFont = itemFont != null ? itemFont : this.InternalValueList.Owner.Control.Font;
					Size computedTextSize = graphics.MeasureString( sampleText, currentFont ).ToSize();
			
					totalWidth += computedTextSize.Width;
					
					// Pick the max of the two font's heights (one of which will always be 0)
					//
					nameHeight = Math.Max( nameHeight, computedTextSize.Height );

					if ( itemFont != null )
						itemFont.Dispose();
			
					// Keeps the running maximum; starts from -1, so the first item always replaces
					// it.
					this.longestItemWidth = Math.Max( totalWidth, this.longestItemWidth );
				}

				if ( this.ShowFontTypeIndicator )
				{
					int ttWidth = this.TrueTypeFontImage.Width;
					// The icon is capped at the last measured text height plus two, matching how
					// ComputeImageRect shrinks it to the row.
					ttWidth	= Math.Min( ttWidth, nameHeight + 2 );
					this.longestItemWidth += ttWidth;
				}

				graphics.Dispose();
				mouseFont.Dispose();

				// More items than MaxDropDownItems means a vertical scrollbar appears, which would
				// otherwise cover the widest text.
				if ( this.InternalValueList != null && this.InternalValueList.ValueListItems.Count > this.InternalValueList.MaxDropDownItems )
					this.longestItemWidth += SystemInformation.VerticalScrollBarWidth;

				return this.longestItemWidth;
			}
		}

		#endregion LongestItemWidth

		#region OnKeyDown
		/// <summary>
		/// Method called when the attached textbox gets a Keydown. 
		/// </summary>
		/// <param name="e"><see cref="KeyEventArgs"/> object that contains information as to what key was pressed.</param>
		protected internal override void InternalOnEmbeddableTextBoxListenerKeyDown(KeyEventArgs e)
		{
			// With an empty list, navigation keys first fill it so the key has items to move
			// through.
			if ( this.InternalValueList.ValueListItems.Count == 0 )
			{
				if ( this.DropDownStyle == DropDownStyle.DropDownList && ( e.KeyData == Keys.Right || e.KeyData == Keys.Left) )
				{
					this.RefreshList();
				}

				if (e.KeyData == Keys.Up || e.KeyData == Keys.Down ||
					e.KeyData == Keys.PageUp || e.KeyData == Keys.PageDown ||
					e.KeyData == Keys.Home || e.KeyData == Keys.End)
				{
					this.RefreshList();
				}
			}
			// Escape - cancel editing and retrieve the original value (do not worry about
			// the situation where original and new values are the same - the text box will look like
			// nothing is happenning while user presses the 'ESC' key :-).
			//
			if ( e.KeyData == Keys.Escape && 
				this.IsDroppedDown && 
				this.ValueList != null )
			{
				// Escape restores the index saved in DoDropDown before closing, so the selection
				// made while browsing is discarded.
				this.ValueList.SelectedItemIndex = this.oldIndex;
				this.ValueList.CloseUp();
				e.Handled = true;				
				return;
			}
			
			// Enter - in case the selection has changed, we need to call
			// 'kill_focus' on the combo text box.
			//
			if ( e.KeyData == Keys.Enter && this.HasMRUList && !this.IsDroppedDown)
			{
				// With the list closed, Enter commits the current item to the MRU list and bumps
				// the version so the MRU section redraws.
				IMRUListProvider provider = this;
				
				ValueListItem item = this.InternalValueList.SelectedItem as ValueListItem;

				if ( provider != null && item != null )
				{					
					// Notify MRU
					// 
					provider.OnSelectionChangeCommitted( item );
					this.InternalValueList.BumpContentsVersion();

					// All done
					// 
					e.Handled = true;
					return;
				}
			}
			// .. bubble to base
			//
			base.InternalOnEmbeddableTextBoxListenerKeyDown(e);
		}
		#endregion // OnKeyDown

		#region Init
		/// <summary>
		/// Errors are swallowed so a failure to hook system events or set up the list never stops
		/// the editor from being built.
		/// </summary>
		internal void Init()
		{
			try
			{
				try
				{
					this.SetInstalledFontsHandler(true);
					this.SetApplicationIdleHandler(true);
				}
				catch
				{
				}

				// The MRU list must be on before MaxMRUItems and the provider are set, since both
				// only matter with it enabled.
				this.HasMRUList = true;
				this.InternalValueList.MaxDropDownItems = 12;
				this.DrawMode = DrawMode.OwnerDrawFixed;
				this.InternalValueList.DrawMode = this.DrawMode;
				this.MaxMRUItems = 10;
				// A width of -1 makes DropDownListWidthResolved measure the longest item instead
				// of using a fixed width.
				this.InternalValueList.DropDownListWidth = -1;

				this.InternalValueList.DrawMode = DrawMode.OwnerDrawFixed;
				this.InternalValueList.DropDownListAlignment = DropDownListAlignment.Left;

				this.InternalValueList.MRUListProvider = this;			
				this.InternalValueList.DrawValueListItem += this.DrawValueListItemEventHandler;
			}
			catch
			{
			}
		}
		#endregion Init

		#region SetInstalledFontsHandler
		private void SetInstalledFontsHandler( bool bHook )
		{
			// Hook/Unhook the installed fonts changed event for the current computer.
			//
			if ( bHook )
			{
				SystemEvents.InstalledFontsChanged += this.InstalledFontsChangedEventHandler;
			}
			else
			{
				SystemEvents.InstalledFontsChanged	-= this.InstalledFontsChangedEventHandler;
				// Clearing the cached delegate lets a later hook create a fresh one; unhooking
				// must use the same instance that was added.
				this.installedFontsChangedEventHandler = null;
			}
		}
		#endregion SetInstalledFontsHandler	
	
		#region SetApplicationIdleHandler
		private void SetApplicationIdleHandler( bool bHook )
		{
			// Hook/Unhook the application idle event.
			//
			if ( bHook )
			{
				Application.Idle += new EventHandler(this.OnApplicationIdle);
			}
			else
			{
				Application.Idle -= new EventHandler(this.OnApplicationIdle);
			}
		}
		#endregion SetApplicationIdleHandler
			
		#region ResizeFontToFitAvailableArea

		/// <summary>
		/// Shrinks the item font in half-point steps until the text is shorter than the row, never
		/// below one point, then grows it back in 0.05-point steps to fill the row. Returns true
		/// when the caller owns the returned font and must dispose it.
		/// </summary>
		private bool ResizeFontToFitAvailableArea( FontData appFontData, DrawValueListItemEventArgs e, out Font font, out int textWidth  )
		{
			Font itemFont = appFontData.CreateFont( this.InternalValueList.Owner.Control.Font );

			// With no item font, the control's own font is returned and false tells the caller not
			// to dispose it.
			if (itemFont == null)
			{
				font = this.InternalValueList.Owner.Control.Font;
				Graphics testGraphics = this.InternalValueList.Owner.Control.CreateGraphics();
				textWidth = testGraphics.MeasureString( e.ValueListItem.DisplayText, font ).ToSize().Width;
				testGraphics.Dispose();

				return false;
			}

			Graphics graphics		= this.InternalValueList.Owner.Control.CreateGraphics();
			bool doneFittingFont	= false;
			textWidth = 0;
			float fontSize = itemFont.SizeInPoints;

			int itemHeight = e.DrawItemEventArgs.Bounds.Height;

			while ( !doneFittingFont )
			{
				Size textSize = graphics.MeasureString( e.ValueListItem.DisplayText, itemFont ).ToSize();

				textWidth = textSize.Width;

				float fontSizeInPoints	= itemFont.SizeInPoints;
				FontStyle fontStyle		= itemFont.Style;
				string fontName			= itemFont.Name;

				if ( textSize.Height >= itemHeight )
				{
					// Decrease the font, but never below one point.
					fontSizeInPoints -= 0.5f;

					if ( fontSizeInPoints < 1f )
					{
						fontSizeInPoints = 1f;
						doneFittingFont = true;
					}

					if ( itemFont != null )
						itemFont.Dispose();

					itemFont = new Font( fontName, fontSizeInPoints, fontStyle );
				}
				else
				{
					// Ok, we're at a good height.  Let's try a few more to maximize the use of the area.
					doneFittingFont = true;
					// The grow-back pass only runs when shrinking happened; a font that already
					// fitted keeps its original size.
					if ( fontSize != fontSizeInPoints )
					{
						for ( float i = fontSizeInPoints; i < fontSizeInPoints + 0.5f; i += 0.05f )
						{
							if ( itemFont != null )
								itemFont.Dispose();

							itemFont = new Font( fontName, i, fontStyle );

							textSize = graphics.MeasureString( e.ValueListItem.DisplayText, itemFont ).ToSize();

							if ( textSize.Height >= itemHeight )
							{
								if ( itemFont != null )
									itemFont.Dispose();

								itemFont = new Font( fontName, i - 0.05f, fontStyle );

								break;
							}
						}
					}
				}
			}
			font = itemFont;

			if ( graphics != null )
				graphics.Dispose();

			return true;
		}
		#endregion ResizeFontToFitAvailableArea

		#region DoDropDown
		/// <summary>
		/// Drops down the list of installed fonts.
		/// </summary>
		/// <returns>TRUE if DropDown work was done</returns>
		protected override bool DoDropDown()
		{
			// Saved before the list is activated or refreshed so Escape can return to the
			// selection as it was when opened.
			this.oldIndex = this.ValueList.SelectedItemIndex;

			this.ValueList.Activate(this);

			this.RefreshValueList();

			// Width resolves to the measured longest item unless a fixed width is set, then widens
			// to at least the edited element plus the owner's extra width.
			this.InternalValueList.DropDownListWidth = this.DropDownListWidthResolved;

			int newWidth = this.ElementBeingEdited.Owner.GetDropDownListAdditionalWidth( this.ElementBeingEdited.OwnerContext ) + this.ElementBeingEdited.Rect.Width;

			this.InternalValueList.DropDown.Parent = this.ElementBeingEdited.Owner.GetControl( this.ElementBeingEdited.OwnerContext );


			this.InternalValueList.DropDownListWidth = Math.Max( this.InternalValueList.DropDownListWidth, newWidth );
			this.InternalValueList.DropDown.DrawMode = this.DrawMode;

			if (this.showInFont)
			{
				AppearanceData appData				= new AppearanceData();
				AppearancePropFlags requestedProps	= AppearancePropFlags.FontSize;

				IValueListOwner fontNameEditor = this;
				fontNameEditor.ResolveValueListAppearance( ref appData, requestedProps );

				// Only the size is resolved here; a zero size falls back to FallBackFontSize so
				// rows get a usable height.
				if ( appData.FontData.SizeInPoints == 0 )
					appData.FontData.SizeInPoints = FontNameEditor.FallBackFontSize;


				this.InternalValueList.DropDown.Font = new Font(FontFamily.GenericSansSerif,appData.FontData.SizeInPoints);
			}
			else
			{
				IValueListOwner iValueListOwner = this;
				if (iValueListOwner != null)
				{
					AppearanceData appData	= new AppearanceData();

					// We should only get the FontData properties, not everything
					AppearancePropFlags requestedProps = AppearancePropFlags.FontData;

					iValueListOwner.ResolveValueListAppearance( ref appData, requestedProps );

					if (appData.HasFontData)
					{
						Font itemFont = appData.CreateFont(this.InternalValueList.DropDown.Font );

						if (itemFont != null )
							this.InternalValueList.DropDown.Font = itemFont;
					}
					else
					{
						// This should resolve to the grid's font, not the control's
						Control grid = this.ElementBeingEdited.Owner.GetControl( this.ElementBeingEdited.OwnerContext );
						if ( grid != null )
							this.InternalValueList.DropDown.Font = grid.Font;
					}
				}
			}
			
			return base.DoDropDown();
		}
		#endregion DoDropDown
	
		#region ResolveValueListAppearance
		/// <summary>
		/// Resolves an appearance for the combo ValueList and its items
		/// </summary>
		/// <param name="appData">The appearance to resolve.</param>
		/// <param name="requestedProps">The properties being requested.</param>
		protected internal override void InternalResolveValueListAppearance( ref AppearanceData appData, AppearancePropFlags requestedProps )
		{
			if ( this.ElementBeingEdited != null )
			{
				this.ElementBeingEdited.Owner.ResolveAppearance( this.ElementBeingEdited.OwnerContext,
					ref appData, ref requestedProps);

				this.ResolveDefaultValueListAppearance( ref appData, requestedProps );
			}
			else
			{
				this.ResolveDefaultValueListAppearance( ref appData, requestedProps );
			}
		}
		#endregion ResolveValueListAppearance
	
		#region ShowFontNamesInFont

		/// <summary>
		/// Gets/sets if the font names should be drawn using the font they represent.
		/// </summary>
		public bool ShowFontNamesInFont
		{
			get
			{
				return this.showInFont;
			}
			set
			{
				if ( value != this.showInFont )
				{
					this.showInFont = value;

					// Depending on the setting adjust the font on all
					// of the list items.
					//
					if ( this.showInFont == false )
					{
						foreach ( ValueListItem vli in this.InternalValueList.ValueListItems )
							vli.Appearance.FontData.Reset();
					}
					else
					{
						foreach ( ValueListItem vli in this.InternalValueList.ValueListItems )
							vli.Appearance.FontData.Name = vli.DisplayText;
					}
					// Marking the list dirty makes the next refresh or idle pass rebuild items
					// with the new font setting.
					listDirty = true;
				}
			}
		}

		#endregion

		#region ShowFontTypeIndicator

		/// <summary>
		/// Gets/sets if the font type should be indicated in the editor.
		/// </summary>
		public bool ShowFontTypeIndicator
		{
			get
			{
				return this.showTTFontTypeIndicator;
			}
			set
			{
				if ( value != this.showTTFontTypeIndicator )
				{
					this.showTTFontTypeIndicator = value;
					this.listDirty = true;
				}
			}
		}

		#endregion

		#region TrueTypeFontImage

		internal Bitmap TrueTypeFontImage
		{
			get
			{
				if ( this.trueTypeFontImage == null )
				{
					// The icon is loaded once from the embedded resource and cached for every item
					// that is drawn.
					System.IO.Stream directions = this.GetType().Module.Assembly.GetManifestResourceStream(this.GetType(),"TrueTypeFont.ico");
					this.trueTypeFontImage = (Bitmap)Bitmap.FromStream(directions);
					directions.Close();
				}

				return this.trueTypeFontImage ;
			}
		}

		#endregion

		#region InternalValueList

		/// <summary>
		/// Gets a reference to the <see cref="ValueList"/> associated with the editor.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		public virtual ValueList InternalValueList
		{
			get
			{
				if (this.internalValueList == null)
				{
					this.internalValueList = new ValueList();
					IValueList valueList = this.internalValueList;
					valueList.Activate( this ); 
				}

				return this.internalValueList;
			}
		}

		#endregion

		#region ValueList
		/// <summary>
		/// The <see cref="ValueList"/> associated with the editor.
		/// </summary>
		public override IValueList ValueList
		{
			get
			{
				return this.InternalValueList;
			}
		}
		#endregion ValueList

		#region DropDownListWidthResolved
		internal int DropDownListWidthResolved
		{
			get
			{
				// -1 is the marker set in Init for "size to the longest item".
				if (this.InternalValueList.DropDownListWidth == -1)
					return this.LongestItemWidth;
				else
					return this.InternalValueList.DropDownListWidth;
			}
		}
		#endregion DropDownListWidthResolved

		#region RefreshList
		public void RefreshList()
		{
			this.listDirty = true;
			this.RefreshValueList();
		}
		#endregion RefreshList
	
		#region Event Handling

		#region InstalledFontsChangedEventHandler
		protected EventHandler InstalledFontsChangedEventHandler
		{
			get
			{
				if ( this.installedFontsChangedEventHandler == null )
				{
					this.installedFontsChangedEventHandler = new EventHandler(this.OnInstalledFontsChanged);
				}

				return this.installedFontsChangedEventHandler;
			}
		}

		#endregion InstalledFontsChangedEventHandler

		#region OnInstalledFontsChanged
		/// <summary>
		/// Drops the cached names and width so the next refresh re-enumerates fonts and
		/// re-measures; the idle handler then picks the change up.
		/// </summary>
		protected virtual void OnInstalledFontsChanged(object sender, EventArgs e)
		{
			if ( this.fonts != null )
				this.fonts.Clear();
			this.fonts = null;
			this.listDirty = true;
			this.longestItemWidth = -1;
		}
		#endregion OnInstalledFontsChanged

		#region OnApplicationIdle

		/// <summary>
		/// Stays hooked only while the list is dirty; once clean it unhooks so idle processing
		/// costs nothing afterwards.
		/// </summary>
		protected virtual void OnApplicationIdle( object sender, EventArgs e )
		{
			if ( this.listDirty == false )
			{
                try
                {
                    this.SetApplicationIdleHandler( false );
                }
                catch
                {
                }

				return;
			}
				
			int fontsSize = this.GetInstalledFontsLength();

			// Rebuilds only when the item count differs from the installed font count; otherwise
			// the list is taken as current.
			if (this.InternalValueList != null && 
				this.InternalValueList.ValueListItems.Count != fontsSize )
			{
				this.RefreshValueList();
			}
			else
				this.listDirty = false;
		}

		#endregion OnApplicationIdle
		
		#region DrawValueListItemEventHandler
		/// <summary>
		/// Event handler for <see cref="ValueList.DrawValueListItem"/>
		/// </summary>
		protected DrawValueListItemEventHandler DrawValueListItemEventHandler
		{
			get
			{
				if ( this.drawValueListItemEvent == null )
					this.drawValueListItemEvent = new DrawValueListItemEventHandler( this.OnDrawValueListItem );

				return this.drawValueListItemEvent;
			}
		}
		#endregion DrawValueListItemEventHandler

		#region OnDrawValueListItem
		/// <summary>
		/// Event handler for <see cref="ValueList.DrawValueListItem"/>
		/// </summary>
		/// <param name="sender"><see cref="ValueList"/></param>
		/// <param name="e"><see cref="DrawValueListItemEventArgs"/></param>
		internal void OnDrawValueListItem( object sender, DrawValueListItemEventArgs e )
		{
			// When names are not shown in their own font, the value list's default drawing is used
			// instead.
			if (this.ShowFontNamesInFont == false)
				return;

			int textStart = 0;
			e.DoDefaultDrawing = false;

			DrawItemEventArgs itemEvent = e.DrawItemEventArgs;
			AppearanceData appData = e.ResolvedAppearance;
			bool isSelected	= ( ( itemEvent.State & DrawItemState.Selected ) == DrawItemState.Selected );

			Graphics graphics	= itemEvent.Graphics;
			
			// first set up the colors
			//
			if ( isSelected )
			{
				// Highlight colours are forced because the drop-down area may be changed from the
				// control's colours.
				appData.ForeColor = SystemColors.HighlightText;

				// Always use the SystemColors.Highlight. Sometimes the drop down area is changed from the control
				appData.BackColor = SystemColors.Highlight;
			}

			DrawUtility.DrawBackColor( itemEvent.Graphics, ref appData, itemEvent.Bounds, itemEvent.Bounds, true );

			int remainingWidth	= 1;
			Image itemImage		= null;

			if ( this.ShowFontTypeIndicator )
			{
				itemImage = this.TrueTypeFontImage;
			}
			else if ( appData.Image != null )
			{
				ImageList imageList = null;
				
				IValueListOwner iValueListOwner = this;

				if (iValueListOwner != null)
				{
					imageList = iValueListOwner.ImageList;
				}
				
				itemImage = DrawUtility.GetImageFromObject(appData, imageList);
			}

			if (itemImage != null)
			{
				Rectangle imageRect = this.ComputeImageRect( itemEvent.Bounds, ref itemImage);
				ImageAttributes imageAttributes = new ImageAttributes();
				itemEvent.Graphics.DrawImage(itemImage, imageRect, 
											0,0, 
											imageRect.Width, 
											imageRect.Height, 
											GraphicsUnit.Pixel, imageAttributes );

				// Text starts one pixel past the image; with no image it starts at x = 1.
				remainingWidth	= imageRect.Right + 1;
				textStart += imageRect.Width + 1;

			}

			// check to see if this is a TrueType font
			Font mouseFont		= null; // when we can't drawn in the glyph set
			Brush t = new SolidBrush (appData.ForeColor) ;

			// in case we're not drawing this font in its native glyph set
			//
			int textHeightOffset	= 0;

			// localize cell string to use standard characters
			//
			string strOut			= e.ValueListItem.DisplayString;
			//
			// this must be created here since it's possible these may now be TrueType
			//
			StringFormat format		= new StringFormat();
			format.LineAlignment	= StringAlignment.Near;

			// A symbol font's name is drawn first in a sans serif font, then a sample string is
			// drawn in the symbol font after it.
			if ( this.CanFontDisplayUnicodeText( e.ValueListItem.DisplayString)  == false )
			{
				// draw a sample font
				mouseFont = new Font(FontFamily.GenericSansSerif.Name, 8.25f );
				Size size				= graphics.MeasureString (e.ValueListItem.DisplayString, mouseFont).ToSize();
				textHeightOffset		= ( itemEvent.Bounds.Top + itemEvent.Bounds.Height/2 ) - size.Height/2;

				// Initial version.. since this is a True Type font.. let's draw the font name in the editor.
				//
				graphics.DrawString (e.ValueListItem.DisplayString, mouseFont, t, 
									new Rectangle(remainingWidth, textHeightOffset, itemEvent.Bounds.Width-2, size.Height),
									format);

				remainingWidth += size.Width + 2;

				// way it for drawing below
				//
				strOut					= "AbCdEfGhIj";
				textStart				+= size.Width + 2;
			}

			if (appData.FontData.SizeInPoints == 0)
				appData.FontData.SizeInPoints = FontNameEditor.FallBackFontSize;
			
			// Determine the size of the Unicode character we wish to 
			// draw. The font will be resized so that the character is 
			// about 95% of the total height of the list
			//
			Font itemFont		= null;
			int textWidth		= 0;
			
			bool disposeFontAtTheEnd = this.ResizeFontToFitAvailableArea( appData.FontData, e,
				out itemFont, out textWidth );

			// Vertical centre uses the fitted font's height, so the text stays centred even after
			// the font was shrunk.
			textHeightOffset		= ( itemEvent.Bounds.Top + itemEvent.Bounds.Height/2 ) - itemFont.Height/2;

			// Initial version.. since this is a True Type font.. let's draw the font name in the editor.
			//
			graphics.DrawString (strOut, itemFont, t, 
				new Rectangle(remainingWidth, textHeightOffset,itemEvent.Bounds.Width-2, itemEvent.Bounds.Height),
				format);

			textStart += textWidth;
			
			if ( disposeFontAtTheEnd == true )
				itemFont.Dispose();

			// Divider lines mark the edges of the MRU section; the bottom one sits two pixels
			// above the row's lower edge.
			if ( this.HasMRUList == true && this.InternalValueList.IsLastMRUItem( itemEvent.Index ) == true )
			{
				Pen divider = new Pen (SystemColors.ControlDark, 1.0f);

				graphics.DrawLine(divider, 
					itemEvent.Bounds.Left + 1, itemEvent.Bounds.Bottom - 2, 
					itemEvent.Bounds.Right, itemEvent.Bounds.Bottom - 2);

				divider.Dispose();
			}

			if ( this.HasMRUList == true && this.InternalValueList.IsDividerItem( itemEvent.Index ) == true )
			{
				Pen divider = new Pen (SystemColors.ControlDark, 1.0f);

				graphics.DrawLine(divider, 
					itemEvent.Bounds.Left + 1, itemEvent.Bounds.Top, 
					itemEvent.Bounds.Right, itemEvent.Bounds.Top);

				divider.Dispose();
			}

			if ( mouseFont != null )
				mouseFont.Dispose();

			if ( t != null )
				t.Dispose();
		}
		#endregion OnDrawValueListItem

		#endregion Event Handling
		
		#region ICloneable Members

		/// <summary>
		/// The new editor is passed to InitializeFrom, which copies this editor's settings and
		/// value list into it.
		/// </summary>
		object System.ICloneable.Clone()
		{
			FontNameEditor newOne = new FontNameEditor();

			this.InitializeFrom( newOne );

			return newOne;
		}

		#endregion
		
		#region InitializeFrom

		/// <summary>
		/// Initializes the state of a new <b>Editor</b> from an existing one.
		/// </summary>
		/// <param name="source">The source instance from which the values will be cloned.</param>
		protected override void InitializeFrom( EmbeddableEditorBase source )
		{
			base.InitializeFrom (source);
			
			FontNameEditor sourceEditor = source as FontNameEditor;
			
			// The value list is shared by reference, not copied, so both editors use the same
			// list.
			sourceEditor.internalValueList = this.internalValueList;
			sourceEditor.showInFont = this.showInFont;
			sourceEditor.showTTFontTypeIndicator = this.showTTFontTypeIndicator;
		}
		#endregion // InitializeFrom

	}

	#endregion // FontNameEditor Class
}
