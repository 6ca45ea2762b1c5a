using System;
using System.Drawing;
using System.Windows.Forms;

namespace DidjEdit
{
	/// <summary>
	/// Small fixed dialog showing a text and an OK button; the base of the information dialogs
	/// (LangueRedemarrage, Crédits, Legende).
	/// </summary>
	public class DialogueTexte : System.Windows.Forms.Form
	{
		public DialogueTexte(string titre, string texte)
		{
			Label label = new Label();
			label.Text = texte;
			label.Location = new Point(12, 12);
			label.Size = new Size(376, 130);

			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.Location = new Point(162, 150);

			this.Text = titre;
			this.BackColor = Color.LightSkyBlue;
			this.ClientSize = new Size(400, 185);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.AcceptButton = ok;
			this.Controls.AddRange(new Control[] { label, ok });
		}
	}
}
