using System;
using System.Drawing;
using System.Windows.Forms;

namespace DidjEdit
{
	/// <summary>
	/// Asks the name of a new RTF file (without its extension). Nom is empty when the dialog is
	/// cancelled.
	/// </summary>
	public class ChoixNomRTF : System.Windows.Forms.Form
	{
		private TextBox txt_bx_nom;

		/// <summary>
		/// The culture argument is accepted so callers can pass the same culture they pass to the
		/// other dialogs. The label is bilingual whatever the culture.
		/// </summary>
		public ChoixNomRTF(System.Globalization.CultureInfo laCulture)
		{
			Label label = new Label();
			label.Text = "Nom du nouveau fichier RTF - Name of the new RTF file";
			label.Location = new Point(12, 12);
			label.Size = new Size(316, 20);

			txt_bx_nom = new TextBox();
			txt_bx_nom.Location = new Point(12, 36);
			txt_bx_nom.Size = new Size(316, 20);

			Button ok = new Button();
			ok.Text = "OK";
			ok.DialogResult = DialogResult.OK;
			ok.Location = new Point(172, 70);
			Button annuler = new Button();
			annuler.Text = "Annuler";
			annuler.DialogResult = DialogResult.Cancel;
			annuler.Location = new Point(253, 70);

			this.Text = "DidjEdit";
			this.BackColor = Color.LightSkyBlue;
			this.ClientSize = new Size(340, 105);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			// Enter closes the form through the OK button and Escape through Annuler. The buttons'
			// DialogResult values become the form's result, so no click handler is needed.
			this.AcceptButton = ok;
			this.CancelButton = annuler;
			this.Controls.AddRange(new Control[] { label, txt_bx_nom, ok, annuler });
		}

		public string Nom
		{
			// Nom is empty on cancel, on the close box, and for text that is only spaces. For
			// example, "  rythme1 " gives "rythme1". Callers must treat an empty Nom as "no file".
			get { return DialogResult == DialogResult.OK ? txt_bx_nom.Text.Trim() : ""; }
		}
	}
}
