/*
 * Exercises the UI library's controls and shared helpers without a visible form: appearance
 * merging, scroll bar key steps, tab selection, licence validation, flat button borders, keyed
 * collections and two editors. Small nested subclasses expose protected members such as OnKeyDown,
 * OnMouseDown and ControlUIElement, so a test can press keys or click directly. TabHost builds a
 * one-element tree holding a tab group over its own TabInfo, so a click goes through the library's
 * own hit testing. Each test builds its own objects, and the culture test restores the thread
 * culture in finally.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win;
using Infragistics.Win.UltraWinProgressBar;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.UltraWinTabs;
using Xunit;

namespace Infragistics.Win.Tests
{
	public class ControlTests
	{
		[Fact]
		public void AppearancesMergeASetPropertyOverAnUnsetOne()
		{
			ScrollBarLook look = new ScrollBarLook();
			look.ThumbAppearance.BackColor = Color.Red;
			look.Appearance.BackColor = Color.Blue;
			look.Appearance.ForeColor = Color.Green;

			AppearanceData data = new AppearanceData();
			AppearancePropFlags requested = AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor | AppearancePropFlags.BorderColor;
			// Resolve fills each requested flag from the most specific appearance that sets it and
			// clears that flag: the thumb's Red beats the look's Blue, ForeColor falls back to the
			// look's Green, and BorderColor, set by neither, stays requested.
			look.ResolveScrollThumbAppearance( ref data, ref requested );

			Assert.Equal( Color.Red, data.BackColor );
			Assert.Equal( Color.Green, data.ForeColor );
			Assert.Equal( AppearancePropFlags.BorderColor, requested );
		}

		/// <summary>
		/// Exposes OnKeyDown so a key can be sent without focus or a window handle.
		/// </summary>
		class KeyedScrollBar : UltraScrollBar
		{
			public void Press( Keys key ) { this.OnKeyDown( new KeyEventArgs( key ) ); }
		}

		[Fact]
		public void ScrollBarMovesBySmallAndLargeChangeWithinItsBounds()
		{
			KeyedScrollBar bar = new KeyedScrollBar();
			bar.Minimum = 10;
			bar.Maximum = 50;
			bar.SmallChange = 3;
			bar.LargeChange = 15;
			bar.Value = 10;

			// Arrows move by SmallChange and pages by LargeChange, clamped to Minimum and to
			// Maximum - LargeChange + 1: 10, 13, 28, then 43 and 39 both clamp to 36; going back,
			// 21, then 6 and 7 both clamp to 10.
			bar.Press( Keys.Right );
			Assert.Equal( 13, bar.Value );
			bar.Press( Keys.PageDown );
			Assert.Equal( 28, bar.Value );
			bar.Press( Keys.PageDown );
			bar.Press( Keys.Right );
			Assert.Equal( 36, bar.Value );	// Maximum - LargeChange + 1
			bar.Press( Keys.PageUp );
			bar.Press( Keys.PageUp );
			bar.Press( Keys.Left );
			Assert.Equal( 10, bar.Value );
		}

		/// <summary>
		/// A minimal control whose single main element holds a tab group drawn from Info.
		/// </summary>
		class TabHost : UltraControlBase
		{
			public readonly TabInfo Info = new TabInfo();
			ControlUIElementBase main;

			class MainElement : ControlUIElementBase
			{
				public MainElement( TabHost host ) : base( host, host ) { }

				/// <summary>
				/// The existing group is taken out of the children and reused, so its tab elements
				/// persist across layouts; a new one is made only on the first layout, and the
				/// group always fills the whole main element.
				/// </summary>
				protected override void PositionChildElements()
				{
					TabGroupUIElement group = (TabGroupUIElement)UIElement.ExtractExistingElement( this.ChildElements, typeof( TabGroupUIElement ), true )
						?? new TabGroupUIElement( this, ( (TabHost)this.Control ).Info );
					this.ChildElements.Clear();
					group.Rect = this.Rect;
					this.ChildElements.Add( group );
				}
			}

			/// <summary>
			/// Created on first access and cached in main, so every caller gets the same element
			/// tree.
			/// </summary>
			protected override ControlUIElementBase ControlUIElement { get { return this.main ?? ( this.main = new MainElement( this ) ); } }

			public void Click( UIElement element )
			{
				// Clicks the centre of the element with a down followed by an up, the pair that
				// makes up one click.
				Point p = new Point( element.Rect.X + element.Rect.Width / 2, element.Rect.Y + element.Rect.Height / 2 );
				this.OnMouseDown( new MouseEventArgs( MouseButtons.Left, 1, p.X, p.Y, 0 ) );
				this.OnMouseUp( new MouseEventArgs( MouseButtons.Left, 1, p.X, p.Y, 0 ) );
			}

			public TabItemUIElement TabElement( TabItemBase tab )
			{
				// Sizes and lays out the tree first, because tab elements and their rects exist
				// only after VerifyChildElements.
				this.ControlUIElement.Rect = new Rectangle( 0, 0, 300, 30 );
				this.ControlUIElement.VerifyChildElements( true );
				return (TabItemUIElement)this.ControlUIElement.GetDescendant( typeof( TabItemUIElement ), tab );
			}
		}

		[Fact]
		public void ClickingATabSelectsItAndNotifies()
		{
			TabHost host = new TabHost();
			host.Size = new Size( 300, 30 );
			TabItemBase one = new TabItemBase(), two = new TabItemBase();
			one.Text = "One";
			two.Text = "Two";
			host.Info.Tabs.All = new object[] { one, two };
			int notified = 0;
			// Counts only notifications that carry SelectedTab, so a count of 1 means exactly one
			// selection change per click.
			host.Info.SubObjectPropChanged += pc => { if ( null != pc.FindPropId( TabPropertyIds.SelectedTab ) ) notified++; };
			// The first tab is selected as soon as the tabs are assigned.
			Assert.Same( one, host.Info.SelectedTab );

			host.Click( host.TabElement( two ) );

			Assert.Same( two, host.Info.SelectedTab );
			Assert.True( two.IsSelected );
			Assert.Equal( 1, notified );
		}

		[AttributeUsage( AttributeTargets.Class )]
		class FreeAttribute : UltraLicenseAttributeBase
		{
			UltraProductInfoBase[] products;
			/// <summary>
			/// The attribute lists the unlicensed "Free" product, plus a paid product when
			/// alsoLicensed is true.
			/// </summary>
			public FreeAttribute( bool alsoLicensed ) : base( "Free" )
			{
				this.products = alsoLicensed
					? new UltraProductInfoBase[] { new UnlicensedProductInfo( "Free" ), new UltraProductInfo( "Paid", "Paid", "P", Guid.Empty, true, 1, 0 ) }
					: new UltraProductInfoBase[] { new UnlicensedProductInfo( "Free" ) };
			}
			public override UltraProductInfoBase[] LicensedWithProducts { get { return this.products; } }
		}

		[LicenseProvider( typeof( UltraLicenseProvider ) ), Free( false )]
		class FreeComponent : Component { }

		[LicenseProvider( typeof( UltraLicenseProvider ) ), Free( true )]
		class MixedComponent : Component { }

		[Fact]
		public void LicenceIsGrantedOnlyToComponentsThatNeedNone()
		{
			// FreeComponent, listing only the free product, gets an UltraLicense; MixedComponent,
			// which also lists a paid product, is refused; the stock progress bar's constructor
			// throws the same way.
			Assert.IsType<UltraLicense>( LicenseManager.Validate( typeof( FreeComponent ), new FreeComponent() ) );
			Assert.Throws<LicenseException>( () => LicenseManager.Validate( typeof( MixedComponent ), new MixedComponent() ) );
			Assert.Throws<LicenseException>( () => new UltraProgressBar() );
		}

		[Fact]
		public void ScrollTrackTakesTheScrollBarColourOrALightTintOfTheBackColour()
		{
			ScrollBarLook look = new ScrollBarLook();
			AppearanceData data = new AppearanceData();
			AppearancePropFlags requested = AppearancePropFlags.BackColor;
			look.Appearance.BackColor = SystemColors.Control;
			// With the system Control colour as back colour, the track takes the system ScrollBar
			// colour; with Navy it takes ControlPaint.LightLight of Navy.
			look.ResolveScrollTrackAppearance( ref data, ref requested );
			Assert.Equal( SystemColors.ScrollBar, data.BackColor );

			data = new AppearanceData();
			requested = AppearancePropFlags.BackColor;
			look.Appearance.BackColor = Color.Navy;
			look.ResolveScrollTrackAppearance( ref data, ref requested );
			Assert.Equal( ControlPaint.LightLight( Color.Navy ), data.BackColor );
		}

		[Fact]
		public void AFlatButtonShowsItsBorderOnlyWhileHotPressedOrChecked()
		{
			HostControl host = new HostControl();
			ImageAndTextButtonUIElement button = new ImageAndTextButtonUIElement( host.Main, UIElementButtonType.Toggle );
			button.Style = UIElementButtonStyle.FlatButton;
			button.Rect = new Rectangle( 0, 0, 40, 20 );

			// Paints into a fresh 40 x 20 bitmap and reads pixel (0, 10), the middle of the left
			// edge where a border would be drawn.
			Func<Color> left = delegate
			{
				using ( Bitmap bitmap = new Bitmap( 40, 20 ) )
				using ( Graphics graphics = Graphics.FromImage( bitmap ) )
				{
					button.Draw( graphics, button.Rect, false, false );
					return bitmap.GetPixel( 0, 10 );
				}
			};

			// Normal and unchecked, the edge shows the plain Control fill; hovering, or being
			// checked while Normal, draws a WindowFrame border there.
			Assert.Equal( SystemColors.Control.ToArgb(), left().ToArgb() );
			button.ButtonState = UIElementButtonState.MouseOver;
			Assert.Equal( SystemColors.WindowFrame.ToArgb(), left().ToArgb() );
			button.ButtonState = UIElementButtonState.Normal;
			button.InitializeCheckState( true );
			Assert.Equal( SystemColors.WindowFrame.ToArgb(), left().ToArgb() );
		}

		[Fact]
		public void HiddenTabDoesNotShiftTheSelection()
		{
			TabInfo info = new TabInfo();
			TabItemBase hidden = new TabItemBase(), second = new TabItemBase(), last = new TabItemBase();
			info.Tabs.All = new object[] { hidden, second, last };
			// Hiding the first tab must not move the selection, and SelectedTabIndex still counts
			// hidden tabs: last sits at index 2 of all tabs, not 1 of the visible ones.
			hidden.Visible = false;

			info.SelectedTab = last;

			Assert.Same( last, info.SelectedTab );
			Assert.Equal( 2, info.SelectedTabIndex );
		}

		[Fact]
		public void SelectingPastTheEndTabKeepsTheSelection()
		{
			TabInfo info = new TabInfo();
			TabItemBase first = new TabItemBase(), last = new TabItemBase();
			info.Tabs.All = new object[] { first, last };

			// Previous from the first tab and Next from the last tab do nothing rather than wrap
			// around.
			info.SelectTab( SelectTabDirection.PreviousVisibleTab );
			Assert.Same( first, info.SelectedTab );

			info.SelectTab( SelectTabDirection.NextVisibleTab );
			info.SelectTab( SelectTabDirection.NextVisibleTab );
			Assert.Same( last, info.SelectedTab );
		}

		[Fact]
		public void KeyedCollectionRefusesDuplicateAndMissingKeysAndFreesARemovedKey()
		{
			AppearancesCollection appearances = new AppearancesCollection( null );
			Appearance bold = appearances.Add( "Bold" );
			Appearance other = appearances.Add( "Other" );

			// Keys compare without regard to case: "BOLD" clashes on Add, "bold" clashes on
			// renaming, and an unknown key throws instead of returning null.
			Assert.Throws<ArgumentException>( () => appearances.Add( "BOLD" ) );
			Assert.Throws<ArgumentException>( () => other.Key = "bold" );
			Assert.Throws<ArgumentException>( () => appearances[ "Missing" ] );
			Assert.Same( bold, appearances[ "bold" ] );

			// Removing an item frees its key, so another item can be renamed to it.
			appearances.Remove( bold );

			Assert.False( appearances.Exists( "Bold" ) );
			other.Key = "Bold";
			Assert.Same( other, appearances[ "Bold" ] );
		}

		[Fact]
		public void OptionSetWithoutItemsLaysOutAndTakesArrowKeys()
		{
			TestOwner owner = new TestOwner();
			// With no value list the option set lays out with no child elements; with an empty
			// list, arrow keys must not throw and still add none.
			OptionSetEditor editor = owner.Edit( new OptionSetEditor( owner ), null, typeof( int ) );
			Assert.Equal( 0, editor.ElementBeingEdited.ChildElements.Count );
			editor.ExitEditMode( true, false );

			owner.ValueList = new ValueList();
			editor = owner.Edit( new OptionSetEditor( owner ), null, typeof( int ) );
			owner.Key( Keys.Down );
			owner.Key( Keys.Up );
			Assert.Equal( 0, editor.ElementBeingEdited.ChildElements.Count );
		}

		[Fact]
		public void FractionSpinsUnderACommaDecimalCulture()
		{
			System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
			// de-DE writes decimals with a comma while the mask writes a point; End then Up steps
			// the last fraction digit, so 1.25 becomes 1.26.
			System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo( "de-DE" );
			try
			{
				TestOwner owner = new TestOwner();
				owner.Mask = "nnn.nn";
				EditorWithMask editor = owner.Edit( new EditorWithMask( owner ), 1.25, typeof( double ) );
				owner.Key( Keys.End );
				owner.Key( Keys.Up );
				Assert.Equal( 1.26, editor.Value );
			}
			finally
			{
				// Restored in finally so a failed assertion cannot leave the culture set for other
				// tests.
				System.Threading.Thread.CurrentThread.CurrentCulture = culture;
			}
		}
	}
}
