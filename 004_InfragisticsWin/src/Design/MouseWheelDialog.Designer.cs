using System;
using System.Windows.Forms;

namespace Infragistics.Win.Design
{
	internal sealed partial class MouseWheelDialog
	{
		/// <summary>
		/// Raises EditCancelled; the value picked so far is not taken.
		/// </summary>
		private void OnEditCancelled( EventArgs e )
		{
			this.cancelled = true;

			if ( null != this.editCancelled )
				this.editCancelled( this.trackBarPercent, e );
		}

		private void OnTrackBarValueChanged( object sender, EventArgs e )
		{
			if ( null != this.valueChanged )
				this.valueChanged( this.trackBarPercent, e );

			// The preview shows the new value.
			this.labelTitle.Invalidate();
		}

		private void OnLabelTitlePaint( object sender, PaintEventArgs e )
		{
			if ( null != this.paintPreviewHandler )
				this.paintPreviewHandler( this.trackBarPercent, e );
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.trackBarPercent = new System.Windows.Forms.TrackBar();
			this.labelLow = new System.Windows.Forms.Label();
			this.labelHigh = new System.Windows.Forms.Label();
			this.labelTitle = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.trackBarPercent)).BeginInit();
			this.SuspendLayout();
			// 
			// trackBarPercent
			// 
			this.trackBarPercent.Location = new System.Drawing.Point(72, 20);
			this.trackBarPercent.Maximum = 100;
			this.trackBarPercent.Name = "trackBarPercent";
			this.trackBarPercent.Orientation = System.Windows.Forms.Orientation.Vertical;
			this.trackBarPercent.Size = new System.Drawing.Size(45, 104);
			this.trackBarPercent.TabIndex = 0;
			this.trackBarPercent.TickFrequency = 10;
			this.trackBarPercent.ValueChanged += new System.EventHandler(this.OnTrackBarValueChanged);
			// 
			// labelLow
			// 
			this.labelLow.Location = new System.Drawing.Point(72, 124);
			this.labelLow.Name = "labelLow";
			this.labelLow.Size = new System.Drawing.Size(45, 16);
			this.labelLow.TabIndex = 1;
			this.labelLow.Text = "0";
			this.labelLow.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelHigh
			// 
			this.labelHigh.Location = new System.Drawing.Point(72, 4);
			this.labelHigh.Name = "labelHigh";
			this.labelHigh.Size = new System.Drawing.Size(45, 16);
			this.labelHigh.TabIndex = 2;
			this.labelHigh.Text = "100";
			this.labelHigh.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelTitle
			// 
			this.labelTitle.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelTitle.Location = new System.Drawing.Point(4, 4);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Size = new System.Drawing.Size(64, 136);
			this.labelTitle.TabIndex = 3;
			this.labelTitle.Paint += new System.Windows.Forms.PaintEventHandler(this.OnLabelTitlePaint);
			// 
			// MouseWheelDialog
			// 
			this.Controls.Add(this.labelTitle);
			this.Controls.Add(this.labelHigh);
			this.Controls.Add(this.labelLow);
			this.Controls.Add(this.trackBarPercent);
			this.Name = "MouseWheelDialog";
			this.Size = new System.Drawing.Size(121, 144);
			((System.ComponentModel.ISupportInitialize)(this.trackBarPercent)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
