/*
 * Base form for a toolbar customization dialog. The constructor builds the designer controls,
 * keeps the UltraToolbarsManager it is given, and ends with a sizable tool-window frame that has a
 * control box but no maximize or minimize buttons. Dispose releases the designer component
 * container, then lets the base form finish its own cleanup.
 */
using System.ComponentModel;
using System.Windows.Forms;

using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>
	/// Customize Dialog form.
	/// </summary>
	internal partial class CustomizeDialogBase : System.Windows.Forms.Form
    {   
        #region Private Variables
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.RadioButton radioButton1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.Button button4;
        private System.Windows.Forms.Button button5;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.ListBox listBox1;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.ContextMenu contextMenu1;
        private System.Windows.Forms.MenuItem menuItem1;

        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.Splitter splitter1;
        private System.Windows.Forms.RadioButton radioButton2;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.MenuItem menuItem2;
        private System.Windows.Forms.PictureBox pictureBox1;
        /// <summary>
        /// Manager passed to the constructor and kept for the dialog's lifetime; Dispose does not
        /// dispose it, so its lifetime stays with the caller.
        /// </summary>
        private UltraToolbarsManager toolbarsManager = null;
        private bool flag = false;
        #endregion Private Variables

        #region Constructors
        /// <summary>
		/// Creates a new instance of <see cref="CustomizeDialogBase"/> 
		/// </summary>
		/// <param name="toolbarsManager">An instance of <see cref="UltraToolbarsManager"/></param>
        public CustomizeDialogBase(UltraToolbarsManager toolbarsManager)
        {
            // Runs first so the child control fields exist before the rest of the constructor
            // touches the form.
            this.InitializeComponent();
            this.toolbarsManager = toolbarsManager;
            this.MaximizeBox = true;
            this.MinimizeBox = true;		    
            this.ControlBox = true;
            // The frame style is applied here, and the next two lines leave MaximizeBox and
            // MinimizeBox false; the last assignments are the ones that hold.
            this.FormBorderStyle = FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
        }
		#endregion Constructors

		#region Methods
		/// <summary>Clean up any resources being used.</summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose call, not when the
			// finalizer path passes false.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Always reached, so the form's own resources are released whether or not disposing is
			// true.
			base.Dispose( disposing );			
		}
		#endregion Methods
    }
}
