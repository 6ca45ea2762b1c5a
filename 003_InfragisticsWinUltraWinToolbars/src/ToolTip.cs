using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	#region ToolTip

	/// <summary>
	/// The tool tip window of the <see cref="UltraToolbarsManager"/>: a small window, shown without
	/// taking the activation, that draws the tip text in its own font, colors and border.
	/// </summary>
	internal class ToolTip : Form
	{
		#region Member Variables

		private Control				owningControl;
		private string				toolTipText = string.Empty;
		private int					rightMargin = 0;
		private int					initialDelay = 0;
		private int					autoPopDelay = 0;
		private ToolTipBorderStyle	borderStyle = ToolTipBorderStyle.FixedSingle;

		#endregion Member Variables

		#region Constructor

		/// <summary>
		/// Creates the tool tip of the tools shown in the control.
		/// </summary>
		/// <param name="owningControl">The control whose tools show the tip.</param>
		internal ToolTip( Control owningControl )
		{
			this.owningControl		= owningControl;

			this.FormBorderStyle	= FormBorderStyle.None;
			this.ShowInTaskbar		= false;
			this.StartPosition		= FormStartPosition.Manual;
			this.ControlBox			= false;
			this.BackColor			= SystemColors.Info;
			this.ForeColor			= SystemColors.InfoText;

			// The tip takes no input, so it cannot take the keyboard focus from the form when it shows.
			this.Enabled			= false;

			this.SetStyle( ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true );
		}

		#endregion Constructor

		#region Properties

		/// <summary>
		/// The text shown by the tip.
		/// </summary>
		internal string ToolTipText
		{
			get { return this.toolTipText; }
			set { this.toolTipText = null != value ? value : string.Empty; this.Invalidate(); }
		}

		/// <summary>
		/// Extra pixels added to the right of the text.
		/// </summary>
		internal int RightMargin
		{
			get { return this.rightMargin; }
			set { this.rightMargin = value; }
		}

		/// <summary>
		/// Milliseconds before the tip is shown; 0 shows it at once.
		/// </summary>
		internal int InitialDelay
		{
			get { return this.initialDelay; }
			set { this.initialDelay = value; }
		}

		/// <summary>
		/// Milliseconds before the tip hides itself; 0 keeps it until it is hidden.
		/// </summary>
		internal int AutoPopDelay
		{
			get { return this.autoPopDelay; }
			set { this.autoPopDelay = value; }
		}

		/// <summary>
		/// The border drawn around the tip.
		/// </summary>
		internal ToolTipBorderStyle BorderStyle
		{
			get { return this.borderStyle; }
			set { this.borderStyle = value; this.Invalidate(); }
		}

		/// <summary>
		/// The font of the tip: a copy of the font given, which the caller may dispose at once.
		/// </summary>
		public override Font Font
		{
			get { return base.Font; }
			set { base.Font = null != value ? new Font( value.Name, value.Size, value.Style, value.Unit ) : null; }
		}

		/// <summary>
		/// The tip never takes the activation from the form.
		/// </summary>
		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}

		#endregion Properties

		#region Methods

		/// <summary>
		/// Sizes the tip to its text and shows it at the specified screen point, kept inside the
		/// screen's working area.
		/// </summary>
		/// <param name="screenPoint">The screen point of the tip's upper left corner.</param>
		internal void Show( Point screenPoint )
		{
			Size textSize = TextRenderer.MeasureText( this.toolTipText, this.Font );

			Size size = new Size( textSize.Width + 6 + this.rightMargin, textSize.Height + 4 );

			Rectangle workingArea = Screen.GetWorkingArea( screenPoint );

			if ( screenPoint.X + size.Width > workingArea.Right )
				screenPoint.X = workingArea.Right - size.Width;

			if ( screenPoint.Y + size.Height > workingArea.Bottom )
				screenPoint.Y = screenPoint.Y - size.Height - 24;

			this.Bounds = new Rectangle( screenPoint, size );

			if ( !this.Visible )
				this.Show();

			this.Invalidate();
		}

		#endregion Methods

		#region Base Class Overrides

		/// <summary>
		/// Draws the text and the border.
		/// </summary>
		protected override void OnPaint( PaintEventArgs e )
		{
			Rectangle rect = this.ClientRectangle;

			using ( Brush back = new SolidBrush( this.BackColor ) )
				e.Graphics.FillRectangle( back, rect );

			TextRenderer.DrawText( e.Graphics, this.toolTipText, this.Font, new Point( 3, 2 ), this.ForeColor );

			switch ( this.borderStyle )
			{
				case ToolTipBorderStyle.Solid:
					e.Graphics.DrawRectangle( SystemPens.WindowFrame, rect.X, rect.Y, rect.Width - 1, rect.Height - 1 );
					break;
				case ToolTipBorderStyle.Raised:
					ControlPaint.DrawBorder3D( e.Graphics, rect, Border3DStyle.RaisedInner );
					break;
			}
		}

		#endregion Base Class Overrides
	}

	#endregion ToolTip
}
