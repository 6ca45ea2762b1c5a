using System;

namespace Infragistics.Win.Design
{
	internal partial class TransparentLevelDlg
	{
		/// <summary>
		/// Each move of the track bar reports the new level.
		/// </summary>
		private void trackBar1_ValueChanged( object sender, EventArgs e )
		{
			this.label1.Text = this.trackBar1.Value.ToString();

			if ( null != this.OnAlphaLevelChanged )
				this.OnAlphaLevelChanged( this, new AlphaLevelEventArgs( (Int16)this.trackBar1.Value ) );
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.trackBar1 = new System.Windows.Forms.TrackBar();
			this.label1 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
			this.SuspendLayout();
			// 
			// trackBar1
			// 
			this.trackBar1.Location = new System.Drawing.Point(4, 4);
			this.trackBar1.Maximum = 255;
			this.trackBar1.Name = "trackBar1";
			this.trackBar1.Size = new System.Drawing.Size(160, 45);
			this.trackBar1.TabIndex = 0;
			this.trackBar1.TickFrequency = 16;
			this.trackBar1.ValueChanged += new System.EventHandler(this.trackBar1_ValueChanged);
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(168, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(32, 16);
			this.label1.TabIndex = 1;
			this.label1.Text = "0";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// TransparentLevelDlg
			// 
			this.ClientSize = new System.Drawing.Size(204, 52);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.trackBar1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "TransparentLevelDlg";
			this.ShowInTaskbar = false;
			((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
