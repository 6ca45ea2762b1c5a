using System;
using System.ComponentModel;
using System.Drawing;

namespace Infragistics.Win.UltraWinToolbars
{
	public partial class UltraToolbarsManager
	{
		#region Constructors

		/// <summary>
		/// Initializes a new manager with the default property values.
		/// </summary>
		public UltraToolbarsManager()
		{
			// The four dock area slots, indexed by DockedPosition: Left, Right, Top, Bottom.
			this.dockAreas			= new UltraToolbarsDockArea[ 4 ];
			this.random				= new Random();

			// The defaults that the ShouldSerialize and Reset methods of the properties use.
			this.isContextMenuShown	= true;					// MdiMergeable
			this.isRightToLeftLayout	= true;				// ShowFontNamesInFont
			this.dockStartIndex		= 5000;					// ShowFullMenusDelay
			this.isDragging			= true;					// ShowQuickCustomizeButton
			this.isDockingChanged	= true;					// ShowToolTips
			this.minimumSize		= new Size( 32, 32 );	// ImageSizeLarge
			this.maximumSize		= new Size( 16, 16 );	// ImageSizeSmall
			this.highlightColor		= Color.Transparent;	// ImageTransparentColor
		}

		/// <summary>
		/// Initializes a new manager and adds it to the specified container, as the designer
		/// generated code of a form does.
		/// </summary>
		/// <param name="container">The container of the form's components.</param>
		public UltraToolbarsManager( IContainer container ) : this()
		{
			if ( null == container )
				throw new ArgumentNullException( "container" );

			container.Add( this );

			this.components = container;
		}

		#endregion Constructors

		#region ShouldSerialize

		/// <summary>
		/// Returns true if the <see cref="AlwaysShowFullMenus"/> property differs from its default (false).
		/// </summary>
		protected bool ShouldSerializeAlwaysShowFullMenus()
		{
			return this.AlwaysShowFullMenus;
		}

		/// <summary>
		/// Returns true if the <see cref="LockToolbars"/> property differs from its default (false).
		/// </summary>
		protected bool ShouldSerializeLockToolbars()
		{
			return this.LockToolbars;
		}

		/// <summary>
		/// Returns true if the <see cref="ShowShortcutsInToolTips"/> property differs from its default (false).
		/// </summary>
		protected bool ShouldSerializeShowShortcutsInToolTips()
		{
			return this.ShowShortcutsInToolTips;
		}

		/// <summary>
		/// Returns true if the <see cref="UseLargeImagesOnMenu"/> property differs from its default (false).
		/// </summary>
		protected bool ShouldSerializeUseLargeImagesOnMenu()
		{
			return this.UseLargeImagesOnMenu;
		}

		/// <summary>
		/// Returns true if the <see cref="UseLargeImagesOnToolbar"/> property differs from its default (false).
		/// </summary>
		protected bool ShouldSerializeUseLargeImagesOnToolbar()
		{
			return this.UseLargeImagesOnToolbar;
		}

		#endregion ShouldSerialize
	}
}
