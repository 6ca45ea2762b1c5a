/*
 * Shows a fixed-size picker with three tabs (a custom color box, a web color list and a system
 * color list) and keeps one selected color for all of them. A choice in any tab goes through
 * OnColorChanged, which stores the color and raises ColorChanged; setting Color works the other
 * way, picking the tab from the kind of color and pushing the color into that tab's control. Key
 * and mouse-up events from the inner controls are raised again as this control's own events.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using Infragistics.Shared;

namespace Infragistics.Win
{
	/// <summary>
	/// Control containing tabs for color selection from a custom, system and HTML
	/// windows colors.
	/// </summary>
	[ToolboxItem(false)]
	public class TabbedColorPicker : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public TabbedColorPicker()
		{
			// Must run first: it creates the tab pages and gives them designer captions, which the
			// resource strings below then replace.
			this.InitializeComponent();
			
			// Prepopulate text from Resource Manager
			//
			this.tabCustom.Text = SR.GetString("ColorEditorTabCustom");
			this.tabWeb.Text    = SR.GetString("ColorEditorTabWeb");
			this.tabSystem.Text = SR.GetString("ColorEditorTabSystem");
		}

		/// <summary>
		///	Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Forms Designer generated code
		private System.Windows.Forms.TabPage tabCustom;
		private Infragistics.Win.CustomColorBox customColorBox;
		private System.Windows.Forms.TabPage tabWeb;
		private Infragistics.Win.ColorListBox webColorListBox;
		private System.Windows.Forms.TabPage tabSystem;
		private Infragistics.Win.ColorListBox systemColorListBox;
		private System.Windows.Forms.TabControl tabContainer;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private void InitializeComponent()
		{
			this.tabContainer = new System.Windows.Forms.TabControl();
			this.tabCustom = new System.Windows.Forms.TabPage();
			this.customColorBox = new Infragistics.Win.CustomColorBox();
			this.tabWeb = new System.Windows.Forms.TabPage();
			this.webColorListBox = new Infragistics.Win.ColorListBox();
			this.tabSystem = new System.Windows.Forms.TabPage();
			this.systemColorListBox = new Infragistics.Win.ColorListBox();
			this.tabContainer.SuspendLayout();
			this.tabCustom.SuspendLayout();
			this.tabWeb.SuspendLayout();
			this.tabSystem.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabContainer
			// 
			this.tabContainer.Controls.AddRange(new System.Windows.Forms.Control[] {
																					   this.tabCustom,
																					   this.tabWeb,
																					   this.tabSystem});
			this.tabContainer.Name = "tabContainer";
			this.tabContainer.SelectedIndex = 0;
			this.tabContainer.Size = new System.Drawing.Size(205, 223);
			this.tabContainer.TabIndex = 2;
			this.tabContainer.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleTabContainerKeyPress);
			this.tabContainer.KeyUp += new System.Windows.Forms.KeyEventHandler(this.HandleTabContainerKeyUp);
			this.tabContainer.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleTabPageKeyDown);
			// 
			// tabCustom
			// 
			this.tabCustom.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.customColorBox});
			this.tabCustom.Location = new System.Drawing.Point(4, 22);
			this.tabCustom.Name = "tabCustom";
			this.tabCustom.Size = new System.Drawing.Size(197, 197);
			this.tabCustom.TabIndex = 0;
			this.tabCustom.Text = "Custom";
			// 
			// customColorBox
			// 
			this.customColorBox.Color = System.Drawing.Color.White;
			this.customColorBox.Name = "customColorBox";
			this.customColorBox.TabIndex = 0;
			this.customColorBox.Text = "customColorBox1";
			this.customColorBox.ColorChanged += new System.EventHandler(this.HandleCustomColorBoxColorChanged);
			this.customColorBox.MouseUpOnColor += new System.Windows.Forms.MouseEventHandler(this.HandleMouseUpOnColor);
			// 
			// tabWeb
			// 
			this.tabWeb.Controls.AddRange(new System.Windows.Forms.Control[] {
																				 this.webColorListBox});
			this.tabWeb.Location = new System.Drawing.Point(4, 22);
			this.tabWeb.Name = "tabWeb";
			this.tabWeb.Size = new System.Drawing.Size(197, 197);
			this.tabWeb.TabIndex = 1;
			this.tabWeb.Text = "Web";
			// 
			// webColorListBox
			// 
			this.webColorListBox.Color = System.Drawing.Color.White;
			this.webColorListBox.ColorStyle = Infragistics.Win.ColorStyle.WebColors;
			this.webColorListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.webColorListBox.ItemHeight = 14;
			this.webColorListBox.Name = "webColorListBox";
			this.webColorListBox.Size = new System.Drawing.Size(200, 200);
			this.webColorListBox.TabIndex = 0;
			this.webColorListBox.SelectedIndexChanged += new System.EventHandler(this.HandleWebColorListSelectedIndexChanged);
			this.webColorListBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.HandleMouseUpOnColor);
			// 
			// tabSystem
			// 
			this.tabSystem.Controls.AddRange(new System.Windows.Forms.Control[] {
																					this.systemColorListBox});
			this.tabSystem.Location = new System.Drawing.Point(4, 22);
			this.tabSystem.Name = "tabSystem";
			this.tabSystem.Size = new System.Drawing.Size(197, 197);
			this.tabSystem.TabIndex = 2;
			this.tabSystem.Text = "System";
			// 
			// systemColorListBox
			// 
			this.systemColorListBox.Color = System.Drawing.Color.White;
			this.systemColorListBox.ColorStyle = Infragistics.Win.ColorStyle.SystemColors;
			this.systemColorListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.systemColorListBox.ItemHeight = 14;
			this.systemColorListBox.Name = "systemColorListBox";
			this.systemColorListBox.Size = new System.Drawing.Size(200, 200);
			this.systemColorListBox.TabIndex = 0;
			this.systemColorListBox.SelectedIndexChanged += new System.EventHandler(this.HandleSystemColorListSelectedIndexChanged);
			this.systemColorListBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.HandleMouseUpOnColor);
			// 
			// TabbedColorPicker
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.tabContainer});
			this.Name = "TabbedColorPicker";
			this.Size = new System.Drawing.Size(205, 223);
			this.tabContainer.ResumeLayout(false);
			this.tabCustom.ResumeLayout(false);
			this.tabWeb.ResumeLayout(false);
			this.tabSystem.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Default size (used from Designer).
		/// </summary>
		protected override Size DefaultSize
		{
			get { return new Size(205,223); }
		}

		/// <summary>
		/// Color changed event.
		/// </summary>
		public event EventHandler ColorChanged;

		/// <summary>
		/// Mouse up event for mouse when released over a color item.
		/// </summary>
		public event MouseEventHandler MouseUpOnColor;

		/// <summary>
		/// The custom colors to display.
		/// </summary>
		public CustomColor[] CustomColors
		{
			get { return this.customColorBox.CustomColors; }
			set { this.customColorBox.CustomColors = value; }
		}

		/// <summary>
		/// Sets the bounds of the control, keeping its fixed size.
		/// </summary>
		/// <param name="x"></param>
		/// <param name="y"></param>
		/// <param name="width"></param>
		/// <param name="height"></param>
		/// <param name="specified"></param>
		protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
		{
			// Width and height are replaced with 205 x 223, the same as DefaultSize, so a caller
			// cannot resize the control.
			base.SetBoundsCore(x, y, 205, 223, specified);
		}

		private void HandleCustomColorBoxColorChanged(object sender, System.EventArgs e)
		{
			this.OnColorChanged(this.customColorBox.Color);
		}

		private void HandleWebColorListSelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.OnColorChanged(this.webColorListBox.Color);
		}

		private void HandleSystemColorListSelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.OnColorChanged(this.systemColorListBox.Color);
		}

		private void HandleTabContainerKeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			this.OnKeyPress(e);
		}

		private void HandleTabContainerKeyUp(object sender, KeyEventArgs e)
		{
			this.OnKeyUp(e);
		}

		/// <summary>
		/// The MouseEventArgs are passed on unchanged, so their coordinates stay relative to the
		/// inner control that was clicked.
		/// </summary>
		private void HandleMouseUpOnColor(object sender, MouseEventArgs e)
		{
			this.OnMouseUp(e);
			if (this.MouseUpOnColor != null)
				this.MouseUpOnColor(this, e);
		}

		private void HandleTabPageKeyDown(object sender, KeyEventArgs e)
		{
			this.OnKeyDown(e);
			// Each page holds exactly one control, added in InitializeComponent, so Controls[0] is
			// the selected tab's color control and gets the focus.
			this.tabContainer.TabPages[this.tabContainer.SelectedIndex].Controls[0].Focus();
		}

		/// <summary>
		/// No equality check here, so choosing the same color again still raises ColorChanged, with
		/// this control as the sender.
		/// </summary>
		private void OnColorChanged(Color value)
		{
			this.color = value;
			if (this.ColorChanged != null)
				this.ColorChanged(this, new EventArgs());
		}

		/// <summary>
		/// Starts as SystemColors.Control while the inner controls start as White, so the getter
		/// returns Control until a choice is made or Color is set.
		/// </summary>
		private Color color = SystemColors.Control;

		/// <summary>
		/// The color that is selected.
		/// </summary>
		public Color Color
		{
			get
			{
				return this.color;
			}
			set
			{
				// Only the assignment is guarded; the tab selection and push below also run for an
				// unchanged value.
				if (value != this.color)
				{
					this.color = value;
				}

				// System colors are also known colors, so this test must come first. For example,
				// SystemColors.Control goes to tab 2, Color.Red to tab 1, and Color.FromArgb(1, 2,
				// 3) to tab 0.
				if (this.color.IsSystemColor)
				{
					this.tabContainer.SelectedIndex = 2;
					this.systemColorListBox.Color = color;
				}
				else if (this.color.IsKnownColor || this.color.IsNamedColor)
				{
					this.tabContainer.SelectedIndex = 1;
					this.webColorListBox.Color = color;
				}
				else
				{
					this.tabContainer.SelectedIndex = 0;
					this.customColorBox.Color = color;
				}

				this.Invalidate();			
			}
		}
	}
}
