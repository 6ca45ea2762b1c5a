#region Using directives

using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

#endregion //Using directives

namespace Infragistics.Win 
{
	/// <summary>
	/// A specialized <see cref="System.Windows.Forms.Form"/> class that is used to show and provide user interface for the panning mode of scrolling.
	/// </summary>
	/// <remarks>
	/// This form class should not be uses in user applications.
	/// </remarks>
	internal class PanningFormInternal : System.Windows.Forms.Form
	{
		/// <summary>
		/// This is both the window's width and height in pixels; the form is centred on the pan
		/// point using half of this value.
		/// </summary>
		internal const int PanningWindowSize = 28;

		private bool supportsVerticalPanning = false, supportsHorizontalPanning = false;

		private UltraControlBase owner = null;

		// The form is shown and hidden once before it is first displayed.
		//
		private bool isFirstDisplay = true;
		
		internal PanningFormInternal( UltraControlBase owningControl, bool supportsVerticalPanning, bool supportsHorizontalPanning )
		{
			// prepare this form
			//
			this.Hide();
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.FormBorderStyle = FormBorderStyle.None;

			// the size should be the same as the cursor bitmap size
			//
			this.Size = new Size( PanningWindowSize, PanningWindowSize );

			this.owner = owningControl;

			this.supportsVerticalPanning = supportsVerticalPanning;
			this.supportsHorizontalPanning = supportsHorizontalPanning;

			// white parts of the form are rendered transparent
			//
			this.TransparencyKey = Color.White;

			this.BackColor = Color.White;

			// Setting only the size first keeps the form's minimum size handling from changing the
			// 28 by 28 bounds before it is positioned.
			this.SetBoundsCore( 0, 0, PanningWindowSize, PanningWindowSize, BoundsSpecified.Size );

			this.SetBounds( Cursor.Position.X, Cursor.Position.Y, PanningWindowSize, PanningWindowSize );

			// Throws if neither direction is supported, because no bitmap is chosen in that case.
			this.SetCursorBackgrounImage( );
		}

		/// <summary>
		/// Indicates whether the user can pan vertically.
		/// </summary>
		internal bool SupportsVerticalPanning
		{
			set
			{
				// The bitmap is reloaded only when the flag actually changes.
				if ( this.supportsVerticalPanning != value )
				{
					this.supportsVerticalPanning = value;
					this.SetCursorBackgrounImage( );
				}
			}
		}

		/// <summary>
		/// Indicates whether the user can pan horizontally.
		/// </summary>
		internal bool SupportsHorizontalPanning
		{
			set
			{
				if ( this.supportsHorizontalPanning != value )
				{
					this.supportsHorizontalPanning = value;
					this.SetCursorBackgrounImage( );
				}
			}
		}

		private void SetCursorBackgrounImage( )		
		{
			Type t = typeof( UltraControlBase );
			Stream s = null;
			
			if ( this.supportsHorizontalPanning && this.supportsVerticalPanning )
				s = t.Module.Assembly.GetManifestResourceStream ( t, "2DPanning.bmp" );
			else if ( this.supportsHorizontalPanning )
				s = t.Module.Assembly.GetManifestResourceStream ( t, "HorizontalOnlyPanning.bmp" );
			else if ( this.supportsVerticalPanning )
				s = t.Module.Assembly.GetManifestResourceStream ( t, "VerticalOnlyPanning.bmp" );

			if ( null != s )
			{
				this.BackgroundImage = new Bitmap ( s );
				return;
			}

			// Reached when no direction is enabled or the resource is missing.
			throw new System.Exception( SR.GetString( "LE_Exception_91" ) );
		}

		internal void SetCursorWithPoint ( Point screenPoint )
		{
			// The first call shows and hides the form once so that its window exists before it is
			// placed and shown.
			if ( this.isFirstDisplay )
			{
				this.Show( );
				this.Hide( );
				this.isFirstDisplay = false;
			}

			Point topLeftCorner = screenPoint;
			// Offsets by half the window size so the 28-pixel window is centred on the point,
			// moving its corner by 14 in each direction.
			topLeftCorner.X -= PanningWindowSize / 2;
			topLeftCorner.Y -= PanningWindowSize / 2;
			this.SetBounds( topLeftCorner.X, topLeftCorner.Y, PanningWindowSize, PanningWindowSize, 
				BoundsSpecified.Height | BoundsSpecified.Location | BoundsSpecified.Width );
			this.Show( );
		}

		// When the panning form gets activated, the owner's form is activated again
		// so that it doesn't lose focus.
		//	
		protected override void OnActivated(EventArgs e)
		{
			
			if ( null == this.owner )
				return;
			Form mainForm = this.owner.FindForm( );
			if ( null == mainForm )
				return;

			// Activation is given back to the owner's form so that clicking the panning window
			// does not take focus away. The panning window is then brought to the front so it
			// stays visible.
			mainForm.Activate( );
			this.BringToFront( );
		}
	}
}
