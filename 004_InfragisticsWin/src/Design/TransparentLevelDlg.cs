/*
 * Designer dialog whose track bar starts at the alpha level passed in. It also declares event
 * arguments that carry a 16-bit alpha level, and a matching change event.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.Design
{
	internal partial class TransparentLevelDlg : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TrackBar trackBar1;
		private System.Windows.Forms.Label label1;
		private System.ComponentModel.Container components = null;

		internal TransparentLevelDlg( int alphaLevel )
		{
			InitializeComponent();
            // Setting TrackBar.Value throws ArgumentOutOfRangeException when alphaLevel is outside
            // the bar's Minimum–Maximum range.
            this.trackBar1.Value = alphaLevel;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

        internal class AlphaLevelEventArgs : System.EventArgs
        {
            private Int16 alphaLevel;
            public AlphaLevelEventArgs( System.Int16 alphaLevel ) : base()
            {
                this.alphaLevel = alphaLevel;
            }

            public System.Int16 AlphaLevel
            {
                get
                {
                    return this.alphaLevel;
                }
            }
        }
        /// <summary>
        /// Handlers receive the new level through AlphaLevelEventArgs.AlphaLevel.
        /// </summary>
        public delegate void AlphaLevelChangedEventHandler(object sender, AlphaLevelEventArgs e);

        public event AlphaLevelChangedEventHandler OnAlphaLevelChanged;

	}
}
