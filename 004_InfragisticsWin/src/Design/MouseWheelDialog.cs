/*
 * A user control for editing a percentage: a track bar sits between low and high labels, with a
 * title label that can be hidden. Value reads and writes the track bar directly. Three private
 * delegate fields back the ValueChanged, EditCancelled and PaintPreview events. Pressing Escape
 * calls OnEditCancelled and then continues with the normal dialog key handling.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Infragistics.Win;
using Infragistics.Shared;

namespace Infragistics.Win.Design
{
	// This is a dialog for editing a percentage
	//
    internal sealed partial class MouseWheelDialog : UserControl
	{
        private TrackBar trackBarPercent;
		private Label labelLow;
        private Label labelHigh;
        private Label labelTitle;
        private EventHandler valueChanged            = null;
        private EventHandler editCancelled           = null;
        private PaintEventHandler paintPreviewHandler = null;
		private bool			cancelled				= false;
		private System.ComponentModel.Container components = null;
		
		internal MouseWheelDialog()
		{
			InitializeComponent();

			// Make sure the border is the same color as the sysetm
			//
			this.BackColor = System.Drawing.SystemColors.Control;
		}

        /// <summary>
        /// Chaining to this() runs InitializeComponent first, so the controls exist before they are
        /// moved. Without preview painting, the title is hidden and its space is closed up. The
        /// offset is the distance from the title's left edge to the high label's. For example, with
        /// the title at 8 and the high label at 72, the offset is 64: both labels and the track bar
        /// move 64 left, and the control becomes 64 narrower.
        /// </summary>
        internal MouseWheelDialog(bool paintPreviewSupported) : this()
        {
            if (!paintPreviewSupported)
            {
                this.labelTitle.Visible = false;

                int offset = this.labelHigh.Left - this.labelTitle.Left;

                this.labelHigh.Left -= offset;
                this.labelLow.Left  -= offset;
                this.trackBarPercent.Left -= offset;
                this.Width -= offset;                
            }
        }


		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		internal TrackBar TrackBar
		{
			get{ return this.trackBarPercent;}
		}
		
		internal bool Cancelled
		{
			get{ return this.cancelled;}
		}

		internal int Value
        {
            get { return this.TrackBar.Value; }
            // There is no clamping here, so the value must fall within the track bar's Minimum and
            // Maximum, or TrackBar throws ArgumentOutOfRangeException.
            set { this.TrackBar.Value = value; }
        }
        
        internal event EventHandler ValueChanged
        {
            // Synchronized accessors lock on this instance, so concurrent subscribe and
            // unsubscribe calls cannot lose a handler from the shared delegate field.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.valueChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove 
            { 
                this.valueChanged -= value;
            }
        }
        internal event EventHandler EditCancelled
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.editCancelled += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove 
            { 
                this.editCancelled -= value;
            }
        }
        internal event PaintEventHandler PaintPreview
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.paintPreviewHandler += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove 
            { 
                this.paintPreviewHandler -= value;
            }
        }		      

		protected override bool ProcessDialogKey(Keys keyData)
		{
            // Escape only raises the cancel notification. The key is still passed to the base
            // handler, whose result decides whether it counts as processed.
            if (Keys.Escape == keyData)
                this.OnEditCancelled(System.EventArgs.Empty);

			return base.ProcessDialogKey (keyData);
		}
	}
}
