/*
 * Edits one rhythm record in a modal form. Initialisation copies a Rythme and four directory paths
 * into the controls. The user then changes fields and picks or creates sound, video and RTF files.
 * The Valider picture copies the results into public properties and sets DialogResult.OK for the
 * caller to read. File references are kept as bare names and turned into paths by prefixing the
 * matching directory, so Initialisation has to run before any button handler. The form writes the
 * RTF text to disk itself, while a file made by the new-RTF button is deleted again on cancel.
 */
namespace DidjEdit
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.IO;

	/// <summary>
	/// Description résumée de RythmeEdit.
	/// </summary>
	public class RythmeEdit : System.Windows.Forms.Form
	{
		/// <summary>
		/// Set only by Initialisation; each directory is glued straight onto a file name with no
		/// separator added, so it must already end with one.
		/// </summary>
		string _repertoire_son;
		string _repertoire_video;
		string _repertoire_rtf;
		string _nom;
		/// <summary>
		/// 0 stands for the sixth radio button; any level outside 1..5 read by Initialisation ends
		/// up here as 0 after validation.
		/// </summary>
		int _niveau;
		string _texte;
		string _commentaire;
		string _fichier_son;
		string _fichier_video;
		string _fichier_rtf;
		string _repertoire_image_config;
		int _indexWord;
		private System.Globalization.CultureInfo maCulture;

		//classe utilitaire
		public Util utilitaire = new Util();

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox txt_bx_edit_nom;
		private System.Windows.Forms.OpenFileDialog openFileDialog_all;
		private System.Windows.Forms.TextBox txt_bx_edit_texte;
		private System.Windows.Forms.TextBox txt_bx_edit_commentaire;
		private System.Windows.Forms.TextBox txt_bx_edit_son;
		private System.Windows.Forms.TextBox txt_bx_edit_video;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.PictureBox pictureBox5;
		private System.Windows.Forms.PictureBox pictureBox4;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.RadioButton radioButtonNiveau6;
		private System.Windows.Forms.RadioButton radioButtonNiveau5;
		private System.Windows.Forms.RadioButton radioButtonNiveau4;
		private System.Windows.Forms.RadioButton radioButtonNiveau3;
		private System.Windows.Forms.RadioButton radioButtonNiveau2;
		private System.Windows.Forms.RadioButton radioButtonNiveau1;
		private System.Windows.Forms.Label lb_niveau;
		private System.Windows.Forms.GroupBox groupBoxNiveau;
		private System.Windows.Forms.PictureBox im_edit_valider;
		private System.Windows.Forms.PictureBox im_son_dir;
		private System.Windows.Forms.PictureBox im_video_dir;
		private System.Windows.Forms.PictureBox im_edit_annuler;
		private System.Windows.Forms.RichTextBox richTextBoxRythme;
		private System.Windows.Forms.TextBox txt_bx_edit_rtf;
		private System.Windows.Forms.PictureBox im_rtf_dir;
		private System.Windows.Forms.PictureBox im_rtf_nouveau;
		/// <summary>
		/// Variable nécessaire au concepteur.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public RythmeEdit()
		{
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();

		}

		/// <summary>
		/// The UI culture is set before InitializeComponent so the ResourceManager there loads the
		/// localized texts and layout; the culture is also passed on to the new-RTF name dialog,
		/// and stays null with the parameterless constructor.
		/// </summary>
		public RythmeEdit(System.Globalization.CultureInfo laCulture)
		{
			//redéfinition de la culture 
			maCulture = laCulture;
			System.Threading.Thread.CurrentThread.CurrentUICulture =  maCulture; 
			//
			// Requis pour la prise en charge du Concepteur Windows Forms
			//
			InitializeComponent();
		}

		/// <summary>
		/// Nom through FichierVideo hold the edited values; Valider writes them just before
		/// closing, so the caller should read them after ShowDialog returns OK.
		/// </summary>
		public string Nom
		{
			get {return _nom;}
			set {_nom = value;}
		}

		public int Niveau
		{
			get {return _niveau;}
			set {_niveau = value;}
		}

		public string Texte
		{
			get {return _texte;}
			set {_texte = value;}
		}

		public string Commentaire{
			get {return _commentaire;}
			set {_commentaire = value;}
		}

		public string FichierSon
		{
			get {return _fichier_son;}
			set {_fichier_son = value;}
		}

		public string FichierVideo
		{
			get {return _fichier_video;}
			set {_fichier_video = value;}
		}

		public string FichierRtf
		{
			get {return _fichier_rtf;}
			set {_fichier_rtf = value;}
		}

		public int IndexWord
		{
			get {return _indexWord;}
			set {_indexWord = value;}
		}


		public bool Initialisation(Rythme leRythme, 
								   String rep_son, String rep_video, String rep_config, String rep_rtf)
		{
			_repertoire_son = rep_son;
			_repertoire_video = rep_video;
			_repertoire_rtf = rep_rtf;
			_repertoire_image_config = rep_config;

			// Levels 1 to 5 pick their own button, and every other value falls to the sixth, which
			// Valider maps to 0: a stored level of 7 comes back as 0.
			switch(leRythme.Niveau)
			{
				case 1:
				{
					this.radioButtonNiveau1.Checked = true;
					break;
				}
				case 2:
				{
					this.radioButtonNiveau2.Checked = true;
					break;
				}
				case 3:
				{
					this.radioButtonNiveau3.Checked = true;
					break;
				}
				case 4:
				{
					this.radioButtonNiveau4.Checked = true;
					break;
				}
				case 5:
				{
					this.radioButtonNiveau5.Checked = true;
					break;
				}
				default:
				{
					this.radioButtonNiveau6.Checked = true;
					break;
				}
			}

			// Setting Checked above already fired a radio handler; this overwrites its text with
			// the label for the stored value, so a level of 7 shows Niveau(7) rather than
			// Niveau(0).
			this.lb_niveau.Text = utilitaire.Niveau(leRythme.Niveau);

			this.txt_bx_edit_nom.Text = leRythme.Nom;
			this.txt_bx_edit_commentaire.Text = leRythme.Commentaire;
			this.txt_bx_edit_texte.Text = leRythme.Texte;

			// Paths are rebuilt as directory plus stored name; a name whose file is missing is not
			// copied into its box.
			String son = rep_son + leRythme.Son ;
			String video = rep_video + leRythme.Video;
			String rtf = rep_rtf + leRythme.Rtf;
			FileInfo info_son = new FileInfo(son);
			FileInfo info_video = new FileInfo(video);
			FileInfo info_rtf = new FileInfo(rtf);

			if (info_son.Exists)
			{
				this.txt_bx_edit_son.Text = leRythme.Son;
			}
			// The RTF editor is enabled only when its file exists, and Valider saves it back only
			// while enabled.
			if (info_rtf.Exists)
			{
				this.txt_bx_edit_rtf.Text = leRythme.Rtf;
				this.richTextBoxRythme.Enabled = true;
			}
			else
			{
				this.richTextBoxRythme.Enabled = false;
			}
			if (info_video.Exists)
			{
				this.txt_bx_edit_video.Text = leRythme.Video;
			}
			// This runs even when the file is missing or the box is disabled. A load failure
			// leaves the box empty and disabled, so it is not saved over the file.
			try
			{
				this.richTextBoxRythme.Clear();
				this.richTextBoxRythme.LoadFile(rtf);
			}
			catch(Exception)
			{
				this.richTextBoxRythme.Enabled = false;
			}
			return true;
		}

		/// <summary>
		/// Nettoyage des ressources utilisées.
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

		#region Code généré par le Concepteur Windows Form
		/// <summary>
		/// Méthode requise pour la prise en charge du concepteur - ne modifiez pas
		/// le contenu de cette méthode avec l'éditeur de code.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RythmeEdit));
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.txt_bx_edit_nom = new System.Windows.Forms.TextBox();
			this.txt_bx_edit_texte = new System.Windows.Forms.TextBox();
			this.txt_bx_edit_commentaire = new System.Windows.Forms.TextBox();
			this.openFileDialog_all = new System.Windows.Forms.OpenFileDialog();
			this.txt_bx_edit_son = new System.Windows.Forms.TextBox();
			this.txt_bx_edit_rtf = new System.Windows.Forms.TextBox();
			this.txt_bx_edit_video = new System.Windows.Forms.TextBox();
			this.groupBoxNiveau = new System.Windows.Forms.GroupBox();
			this.label9 = new System.Windows.Forms.Label();
			this.radioButtonNiveau6 = new System.Windows.Forms.RadioButton();
			this.radioButtonNiveau5 = new System.Windows.Forms.RadioButton();
			this.radioButtonNiveau4 = new System.Windows.Forms.RadioButton();
			this.radioButtonNiveau3 = new System.Windows.Forms.RadioButton();
			this.radioButtonNiveau2 = new System.Windows.Forms.RadioButton();
			this.radioButtonNiveau1 = new System.Windows.Forms.RadioButton();
			this.pictureBox5 = new System.Windows.Forms.PictureBox();
			this.pictureBox4 = new System.Windows.Forms.PictureBox();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.lb_niveau = new System.Windows.Forms.Label();
			this.im_edit_valider = new System.Windows.Forms.PictureBox();
			this.im_son_dir = new System.Windows.Forms.PictureBox();
			this.im_rtf_dir = new System.Windows.Forms.PictureBox();
			this.im_video_dir = new System.Windows.Forms.PictureBox();
			this.im_edit_annuler = new System.Windows.Forms.PictureBox();
			this.richTextBoxRythme = new System.Windows.Forms.RichTextBox();
			this.im_rtf_nouveau = new System.Windows.Forms.PictureBox();
			this.groupBoxNiveau.SuspendLayout();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
			this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
			this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
			this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
			this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
			this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
			this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
			this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
			this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
			this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
			this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
			this.label1.Name = "label1";
			this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
			this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
			this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
			this.label1.Text = resources.GetString("label1.Text");
			this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
			this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
			// 
			// label2
			// 
			this.label2.AccessibleDescription = resources.GetString("label2.AccessibleDescription");
			this.label2.AccessibleName = resources.GetString("label2.AccessibleName");
			this.label2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label2.Anchor")));
			this.label2.AutoSize = ((bool)(resources.GetObject("label2.AutoSize")));
			this.label2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label2.Dock")));
			this.label2.Enabled = ((bool)(resources.GetObject("label2.Enabled")));
			this.label2.Font = ((System.Drawing.Font)(resources.GetObject("label2.Font")));
			this.label2.Image = ((System.Drawing.Image)(resources.GetObject("label2.Image")));
			this.label2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.ImageAlign")));
			this.label2.ImageIndex = ((int)(resources.GetObject("label2.ImageIndex")));
			this.label2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label2.ImeMode")));
			this.label2.Location = ((System.Drawing.Point)(resources.GetObject("label2.Location")));
			this.label2.Name = "label2";
			this.label2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label2.RightToLeft")));
			this.label2.Size = ((System.Drawing.Size)(resources.GetObject("label2.Size")));
			this.label2.TabIndex = ((int)(resources.GetObject("label2.TabIndex")));
			this.label2.Text = resources.GetString("label2.Text");
			this.label2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label2.TextAlign")));
			this.label2.Visible = ((bool)(resources.GetObject("label2.Visible")));
			// 
			// label3
			// 
			this.label3.AccessibleDescription = resources.GetString("label3.AccessibleDescription");
			this.label3.AccessibleName = resources.GetString("label3.AccessibleName");
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label3.Anchor")));
			this.label3.AutoSize = ((bool)(resources.GetObject("label3.AutoSize")));
			this.label3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label3.Dock")));
			this.label3.Enabled = ((bool)(resources.GetObject("label3.Enabled")));
			this.label3.Font = ((System.Drawing.Font)(resources.GetObject("label3.Font")));
			this.label3.Image = ((System.Drawing.Image)(resources.GetObject("label3.Image")));
			this.label3.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label3.ImageAlign")));
			this.label3.ImageIndex = ((int)(resources.GetObject("label3.ImageIndex")));
			this.label3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label3.ImeMode")));
			this.label3.Location = ((System.Drawing.Point)(resources.GetObject("label3.Location")));
			this.label3.Name = "label3";
			this.label3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label3.RightToLeft")));
			this.label3.Size = ((System.Drawing.Size)(resources.GetObject("label3.Size")));
			this.label3.TabIndex = ((int)(resources.GetObject("label3.TabIndex")));
			this.label3.Text = resources.GetString("label3.Text");
			this.label3.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label3.TextAlign")));
			this.label3.Visible = ((bool)(resources.GetObject("label3.Visible")));
			// 
			// label4
			// 
			this.label4.AccessibleDescription = resources.GetString("label4.AccessibleDescription");
			this.label4.AccessibleName = resources.GetString("label4.AccessibleName");
			this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label4.Anchor")));
			this.label4.AutoSize = ((bool)(resources.GetObject("label4.AutoSize")));
			this.label4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label4.Dock")));
			this.label4.Enabled = ((bool)(resources.GetObject("label4.Enabled")));
			this.label4.Font = ((System.Drawing.Font)(resources.GetObject("label4.Font")));
			this.label4.Image = ((System.Drawing.Image)(resources.GetObject("label4.Image")));
			this.label4.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label4.ImageAlign")));
			this.label4.ImageIndex = ((int)(resources.GetObject("label4.ImageIndex")));
			this.label4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label4.ImeMode")));
			this.label4.Location = ((System.Drawing.Point)(resources.GetObject("label4.Location")));
			this.label4.Name = "label4";
			this.label4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label4.RightToLeft")));
			this.label4.Size = ((System.Drawing.Size)(resources.GetObject("label4.Size")));
			this.label4.TabIndex = ((int)(resources.GetObject("label4.TabIndex")));
			this.label4.Text = resources.GetString("label4.Text");
			this.label4.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label4.TextAlign")));
			this.label4.Visible = ((bool)(resources.GetObject("label4.Visible")));
			// 
			// label5
			// 
			this.label5.AccessibleDescription = resources.GetString("label5.AccessibleDescription");
			this.label5.AccessibleName = resources.GetString("label5.AccessibleName");
			this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label5.Anchor")));
			this.label5.AutoSize = ((bool)(resources.GetObject("label5.AutoSize")));
			this.label5.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label5.Dock")));
			this.label5.Enabled = ((bool)(resources.GetObject("label5.Enabled")));
			this.label5.Font = ((System.Drawing.Font)(resources.GetObject("label5.Font")));
			this.label5.Image = ((System.Drawing.Image)(resources.GetObject("label5.Image")));
			this.label5.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label5.ImageAlign")));
			this.label5.ImageIndex = ((int)(resources.GetObject("label5.ImageIndex")));
			this.label5.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label5.ImeMode")));
			this.label5.Location = ((System.Drawing.Point)(resources.GetObject("label5.Location")));
			this.label5.Name = "label5";
			this.label5.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label5.RightToLeft")));
			this.label5.Size = ((System.Drawing.Size)(resources.GetObject("label5.Size")));
			this.label5.TabIndex = ((int)(resources.GetObject("label5.TabIndex")));
			this.label5.Text = resources.GetString("label5.Text");
			this.label5.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label5.TextAlign")));
			this.label5.Visible = ((bool)(resources.GetObject("label5.Visible")));
			// 
			// label6
			// 
			this.label6.AccessibleDescription = resources.GetString("label6.AccessibleDescription");
			this.label6.AccessibleName = resources.GetString("label6.AccessibleName");
			this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label6.Anchor")));
			this.label6.AutoSize = ((bool)(resources.GetObject("label6.AutoSize")));
			this.label6.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label6.Dock")));
			this.label6.Enabled = ((bool)(resources.GetObject("label6.Enabled")));
			this.label6.Font = ((System.Drawing.Font)(resources.GetObject("label6.Font")));
			this.label6.Image = ((System.Drawing.Image)(resources.GetObject("label6.Image")));
			this.label6.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label6.ImageAlign")));
			this.label6.ImageIndex = ((int)(resources.GetObject("label6.ImageIndex")));
			this.label6.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label6.ImeMode")));
			this.label6.Location = ((System.Drawing.Point)(resources.GetObject("label6.Location")));
			this.label6.Name = "label6";
			this.label6.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label6.RightToLeft")));
			this.label6.Size = ((System.Drawing.Size)(resources.GetObject("label6.Size")));
			this.label6.TabIndex = ((int)(resources.GetObject("label6.TabIndex")));
			this.label6.Text = resources.GetString("label6.Text");
			this.label6.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label6.TextAlign")));
			this.label6.Visible = ((bool)(resources.GetObject("label6.Visible")));
			// 
			// label7
			// 
			this.label7.AccessibleDescription = resources.GetString("label7.AccessibleDescription");
			this.label7.AccessibleName = resources.GetString("label7.AccessibleName");
			this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label7.Anchor")));
			this.label7.AutoSize = ((bool)(resources.GetObject("label7.AutoSize")));
			this.label7.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label7.Dock")));
			this.label7.Enabled = ((bool)(resources.GetObject("label7.Enabled")));
			this.label7.Font = ((System.Drawing.Font)(resources.GetObject("label7.Font")));
			this.label7.Image = ((System.Drawing.Image)(resources.GetObject("label7.Image")));
			this.label7.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label7.ImageAlign")));
			this.label7.ImageIndex = ((int)(resources.GetObject("label7.ImageIndex")));
			this.label7.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label7.ImeMode")));
			this.label7.Location = ((System.Drawing.Point)(resources.GetObject("label7.Location")));
			this.label7.Name = "label7";
			this.label7.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label7.RightToLeft")));
			this.label7.Size = ((System.Drawing.Size)(resources.GetObject("label7.Size")));
			this.label7.TabIndex = ((int)(resources.GetObject("label7.TabIndex")));
			this.label7.Text = resources.GetString("label7.Text");
			this.label7.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label7.TextAlign")));
			this.label7.Visible = ((bool)(resources.GetObject("label7.Visible")));
			// 
			// txt_bx_edit_nom
			// 
			this.txt_bx_edit_nom.AccessibleDescription = resources.GetString("txt_bx_edit_nom.AccessibleDescription");
			this.txt_bx_edit_nom.AccessibleName = resources.GetString("txt_bx_edit_nom.AccessibleName");
			this.txt_bx_edit_nom.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txt_bx_edit_nom.Anchor")));
			this.txt_bx_edit_nom.AutoSize = ((bool)(resources.GetObject("txt_bx_edit_nom.AutoSize")));
			this.txt_bx_edit_nom.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txt_bx_edit_nom.BackgroundImage")));
			this.txt_bx_edit_nom.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txt_bx_edit_nom.Dock")));
			this.txt_bx_edit_nom.Enabled = ((bool)(resources.GetObject("txt_bx_edit_nom.Enabled")));
			this.txt_bx_edit_nom.Font = ((System.Drawing.Font)(resources.GetObject("txt_bx_edit_nom.Font")));
			this.txt_bx_edit_nom.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txt_bx_edit_nom.ImeMode")));
			this.txt_bx_edit_nom.Location = ((System.Drawing.Point)(resources.GetObject("txt_bx_edit_nom.Location")));
			this.txt_bx_edit_nom.MaxLength = ((int)(resources.GetObject("txt_bx_edit_nom.MaxLength")));
			this.txt_bx_edit_nom.Multiline = ((bool)(resources.GetObject("txt_bx_edit_nom.Multiline")));
			this.txt_bx_edit_nom.Name = "txt_bx_edit_nom";
			this.txt_bx_edit_nom.PasswordChar = ((char)(resources.GetObject("txt_bx_edit_nom.PasswordChar")));
			this.txt_bx_edit_nom.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txt_bx_edit_nom.RightToLeft")));
			this.txt_bx_edit_nom.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txt_bx_edit_nom.ScrollBars")));
			this.txt_bx_edit_nom.Size = ((System.Drawing.Size)(resources.GetObject("txt_bx_edit_nom.Size")));
			this.txt_bx_edit_nom.TabIndex = ((int)(resources.GetObject("txt_bx_edit_nom.TabIndex")));
			this.txt_bx_edit_nom.Text = resources.GetString("txt_bx_edit_nom.Text");
			this.txt_bx_edit_nom.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txt_bx_edit_nom.TextAlign")));
			this.txt_bx_edit_nom.Visible = ((bool)(resources.GetObject("txt_bx_edit_nom.Visible")));
			this.txt_bx_edit_nom.WordWrap = ((bool)(resources.GetObject("txt_bx_edit_nom.WordWrap")));
			// 
			// txt_bx_edit_texte
			// 
			this.txt_bx_edit_texte.AccessibleDescription = resources.GetString("txt_bx_edit_texte.AccessibleDescription");
			this.txt_bx_edit_texte.AccessibleName = resources.GetString("txt_bx_edit_texte.AccessibleName");
			this.txt_bx_edit_texte.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txt_bx_edit_texte.Anchor")));
			this.txt_bx_edit_texte.AutoSize = ((bool)(resources.GetObject("txt_bx_edit_texte.AutoSize")));
			this.txt_bx_edit_texte.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txt_bx_edit_texte.BackgroundImage")));
			this.txt_bx_edit_texte.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txt_bx_edit_texte.Dock")));
			this.txt_bx_edit_texte.Enabled = ((bool)(resources.GetObject("txt_bx_edit_texte.Enabled")));
			this.txt_bx_edit_texte.Font = ((System.Drawing.Font)(resources.GetObject("txt_bx_edit_texte.Font")));
			this.txt_bx_edit_texte.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txt_bx_edit_texte.ImeMode")));
			this.txt_bx_edit_texte.Location = ((System.Drawing.Point)(resources.GetObject("txt_bx_edit_texte.Location")));
			this.txt_bx_edit_texte.MaxLength = ((int)(resources.GetObject("txt_bx_edit_texte.MaxLength")));
			this.txt_bx_edit_texte.Multiline = ((bool)(resources.GetObject("txt_bx_edit_texte.Multiline")));
			this.txt_bx_edit_texte.Name = "txt_bx_edit_texte";
			this.txt_bx_edit_texte.PasswordChar = ((char)(resources.GetObject("txt_bx_edit_texte.PasswordChar")));
			this.txt_bx_edit_texte.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txt_bx_edit_texte.RightToLeft")));
			this.txt_bx_edit_texte.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txt_bx_edit_texte.ScrollBars")));
			this.txt_bx_edit_texte.Size = ((System.Drawing.Size)(resources.GetObject("txt_bx_edit_texte.Size")));
			this.txt_bx_edit_texte.TabIndex = ((int)(resources.GetObject("txt_bx_edit_texte.TabIndex")));
			this.txt_bx_edit_texte.Text = resources.GetString("txt_bx_edit_texte.Text");
			this.txt_bx_edit_texte.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txt_bx_edit_texte.TextAlign")));
			this.txt_bx_edit_texte.Visible = ((bool)(resources.GetObject("txt_bx_edit_texte.Visible")));
			this.txt_bx_edit_texte.WordWrap = ((bool)(resources.GetObject("txt_bx_edit_texte.WordWrap")));
			// 
			// txt_bx_edit_commentaire
			// 
			this.txt_bx_edit_commentaire.AccessibleDescription = resources.GetString("txt_bx_edit_commentaire.AccessibleDescription");
			this.txt_bx_edit_commentaire.AccessibleName = resources.GetString("txt_bx_edit_commentaire.AccessibleName");
			this.txt_bx_edit_commentaire.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txt_bx_edit_commentaire.Anchor")));
			this.txt_bx_edit_commentaire.AutoSize = ((bool)(resources.GetObject("txt_bx_edit_commentaire.AutoSize")));
			this.txt_bx_edit_commentaire.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txt_bx_edit_commentaire.BackgroundImage")));
			this.txt_bx_edit_commentaire.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txt_bx_edit_commentaire.Dock")));
			this.txt_bx_edit_commentaire.Enabled = ((bool)(resources.GetObject("txt_bx_edit_commentaire.Enabled")));
			this.txt_bx_edit_commentaire.Font = ((System.Drawing.Font)(resources.GetObject("txt_bx_edit_commentaire.Font")));
			this.txt_bx_edit_commentaire.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txt_bx_edit_commentaire.ImeMode")));
			this.txt_bx_edit_commentaire.Location = ((System.Drawing.Point)(resources.GetObject("txt_bx_edit_commentaire.Location")));
			this.txt_bx_edit_commentaire.MaxLength = ((int)(resources.GetObject("txt_bx_edit_commentaire.MaxLength")));
			this.txt_bx_edit_commentaire.Multiline = ((bool)(resources.GetObject("txt_bx_edit_commentaire.Multiline")));
			this.txt_bx_edit_commentaire.Name = "txt_bx_edit_commentaire";
			this.txt_bx_edit_commentaire.PasswordChar = ((char)(resources.GetObject("txt_bx_edit_commentaire.PasswordChar")));
			this.txt_bx_edit_commentaire.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txt_bx_edit_commentaire.RightToLeft")));
			this.txt_bx_edit_commentaire.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txt_bx_edit_commentaire.ScrollBars")));
			this.txt_bx_edit_commentaire.Size = ((System.Drawing.Size)(resources.GetObject("txt_bx_edit_commentaire.Size")));
			this.txt_bx_edit_commentaire.TabIndex = ((int)(resources.GetObject("txt_bx_edit_commentaire.TabIndex")));
			this.txt_bx_edit_commentaire.Text = resources.GetString("txt_bx_edit_commentaire.Text");
			this.txt_bx_edit_commentaire.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txt_bx_edit_commentaire.TextAlign")));
			this.txt_bx_edit_commentaire.Visible = ((bool)(resources.GetObject("txt_bx_edit_commentaire.Visible")));
			this.txt_bx_edit_commentaire.WordWrap = ((bool)(resources.GetObject("txt_bx_edit_commentaire.WordWrap")));
			// 
			// openFileDialog_all
			// 
			this.openFileDialog_all.Filter = resources.GetString("openFileDialog_all.Filter");
			this.openFileDialog_all.Title = resources.GetString("openFileDialog_all.Title");
			// 
			// txt_bx_edit_son
			// 
			this.txt_bx_edit_son.AccessibleDescription = resources.GetString("txt_bx_edit_son.AccessibleDescription");
			this.txt_bx_edit_son.AccessibleName = resources.GetString("txt_bx_edit_son.AccessibleName");
			this.txt_bx_edit_son.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txt_bx_edit_son.Anchor")));
			this.txt_bx_edit_son.AutoSize = ((bool)(resources.GetObject("txt_bx_edit_son.AutoSize")));
			this.txt_bx_edit_son.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txt_bx_edit_son.BackgroundImage")));
			this.txt_bx_edit_son.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txt_bx_edit_son.Dock")));
			this.txt_bx_edit_son.Enabled = ((bool)(resources.GetObject("txt_bx_edit_son.Enabled")));
			this.txt_bx_edit_son.Font = ((System.Drawing.Font)(resources.GetObject("txt_bx_edit_son.Font")));
			this.txt_bx_edit_son.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txt_bx_edit_son.ImeMode")));
			this.txt_bx_edit_son.Location = ((System.Drawing.Point)(resources.GetObject("txt_bx_edit_son.Location")));
			this.txt_bx_edit_son.MaxLength = ((int)(resources.GetObject("txt_bx_edit_son.MaxLength")));
			this.txt_bx_edit_son.Multiline = ((bool)(resources.GetObject("txt_bx_edit_son.Multiline")));
			this.txt_bx_edit_son.Name = "txt_bx_edit_son";
			this.txt_bx_edit_son.PasswordChar = ((char)(resources.GetObject("txt_bx_edit_son.PasswordChar")));
			this.txt_bx_edit_son.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txt_bx_edit_son.RightToLeft")));
			this.txt_bx_edit_son.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txt_bx_edit_son.ScrollBars")));
			this.txt_bx_edit_son.Size = ((System.Drawing.Size)(resources.GetObject("txt_bx_edit_son.Size")));
			this.txt_bx_edit_son.TabIndex = ((int)(resources.GetObject("txt_bx_edit_son.TabIndex")));
			this.txt_bx_edit_son.Text = resources.GetString("txt_bx_edit_son.Text");
			this.txt_bx_edit_son.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txt_bx_edit_son.TextAlign")));
			this.txt_bx_edit_son.Visible = ((bool)(resources.GetObject("txt_bx_edit_son.Visible")));
			this.txt_bx_edit_son.WordWrap = ((bool)(resources.GetObject("txt_bx_edit_son.WordWrap")));
			// 
			// txt_bx_edit_rtf
			// 
			this.txt_bx_edit_rtf.AccessibleDescription = resources.GetString("txt_bx_edit_rtf.AccessibleDescription");
			this.txt_bx_edit_rtf.AccessibleName = resources.GetString("txt_bx_edit_rtf.AccessibleName");
			this.txt_bx_edit_rtf.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txt_bx_edit_rtf.Anchor")));
			this.txt_bx_edit_rtf.AutoSize = ((bool)(resources.GetObject("txt_bx_edit_rtf.AutoSize")));
			this.txt_bx_edit_rtf.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txt_bx_edit_rtf.BackgroundImage")));
			this.txt_bx_edit_rtf.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txt_bx_edit_rtf.Dock")));
			this.txt_bx_edit_rtf.Enabled = ((bool)(resources.GetObject("txt_bx_edit_rtf.Enabled")));
			this.txt_bx_edit_rtf.Font = ((System.Drawing.Font)(resources.GetObject("txt_bx_edit_rtf.Font")));
			this.txt_bx_edit_rtf.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txt_bx_edit_rtf.ImeMode")));
			this.txt_bx_edit_rtf.Location = ((System.Drawing.Point)(resources.GetObject("txt_bx_edit_rtf.Location")));
			this.txt_bx_edit_rtf.MaxLength = ((int)(resources.GetObject("txt_bx_edit_rtf.MaxLength")));
			this.txt_bx_edit_rtf.Multiline = ((bool)(resources.GetObject("txt_bx_edit_rtf.Multiline")));
			this.txt_bx_edit_rtf.Name = "txt_bx_edit_rtf";
			this.txt_bx_edit_rtf.PasswordChar = ((char)(resources.GetObject("txt_bx_edit_rtf.PasswordChar")));
			this.txt_bx_edit_rtf.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txt_bx_edit_rtf.RightToLeft")));
			this.txt_bx_edit_rtf.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txt_bx_edit_rtf.ScrollBars")));
			this.txt_bx_edit_rtf.Size = ((System.Drawing.Size)(resources.GetObject("txt_bx_edit_rtf.Size")));
			this.txt_bx_edit_rtf.TabIndex = ((int)(resources.GetObject("txt_bx_edit_rtf.TabIndex")));
			this.txt_bx_edit_rtf.Text = resources.GetString("txt_bx_edit_rtf.Text");
			this.txt_bx_edit_rtf.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txt_bx_edit_rtf.TextAlign")));
			this.txt_bx_edit_rtf.Visible = ((bool)(resources.GetObject("txt_bx_edit_rtf.Visible")));
			this.txt_bx_edit_rtf.WordWrap = ((bool)(resources.GetObject("txt_bx_edit_rtf.WordWrap")));
			// 
			// txt_bx_edit_video
			// 
			this.txt_bx_edit_video.AccessibleDescription = resources.GetString("txt_bx_edit_video.AccessibleDescription");
			this.txt_bx_edit_video.AccessibleName = resources.GetString("txt_bx_edit_video.AccessibleName");
			this.txt_bx_edit_video.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("txt_bx_edit_video.Anchor")));
			this.txt_bx_edit_video.AutoSize = ((bool)(resources.GetObject("txt_bx_edit_video.AutoSize")));
			this.txt_bx_edit_video.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("txt_bx_edit_video.BackgroundImage")));
			this.txt_bx_edit_video.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("txt_bx_edit_video.Dock")));
			this.txt_bx_edit_video.Enabled = ((bool)(resources.GetObject("txt_bx_edit_video.Enabled")));
			this.txt_bx_edit_video.Font = ((System.Drawing.Font)(resources.GetObject("txt_bx_edit_video.Font")));
			this.txt_bx_edit_video.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("txt_bx_edit_video.ImeMode")));
			this.txt_bx_edit_video.Location = ((System.Drawing.Point)(resources.GetObject("txt_bx_edit_video.Location")));
			this.txt_bx_edit_video.MaxLength = ((int)(resources.GetObject("txt_bx_edit_video.MaxLength")));
			this.txt_bx_edit_video.Multiline = ((bool)(resources.GetObject("txt_bx_edit_video.Multiline")));
			this.txt_bx_edit_video.Name = "txt_bx_edit_video";
			this.txt_bx_edit_video.PasswordChar = ((char)(resources.GetObject("txt_bx_edit_video.PasswordChar")));
			this.txt_bx_edit_video.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("txt_bx_edit_video.RightToLeft")));
			this.txt_bx_edit_video.ScrollBars = ((System.Windows.Forms.ScrollBars)(resources.GetObject("txt_bx_edit_video.ScrollBars")));
			this.txt_bx_edit_video.Size = ((System.Drawing.Size)(resources.GetObject("txt_bx_edit_video.Size")));
			this.txt_bx_edit_video.TabIndex = ((int)(resources.GetObject("txt_bx_edit_video.TabIndex")));
			this.txt_bx_edit_video.Text = resources.GetString("txt_bx_edit_video.Text");
			this.txt_bx_edit_video.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("txt_bx_edit_video.TextAlign")));
			this.txt_bx_edit_video.Visible = ((bool)(resources.GetObject("txt_bx_edit_video.Visible")));
			this.txt_bx_edit_video.WordWrap = ((bool)(resources.GetObject("txt_bx_edit_video.WordWrap")));
			// 
			// groupBoxNiveau
			// 
			this.groupBoxNiveau.AccessibleDescription = resources.GetString("groupBoxNiveau.AccessibleDescription");
			this.groupBoxNiveau.AccessibleName = resources.GetString("groupBoxNiveau.AccessibleName");
			this.groupBoxNiveau.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxNiveau.Anchor")));
			this.groupBoxNiveau.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxNiveau.BackgroundImage")));
			this.groupBoxNiveau.Controls.AddRange(new System.Windows.Forms.Control[] {
																						  this.label9,
																						  this.radioButtonNiveau6,
																						  this.radioButtonNiveau5,
																						  this.radioButtonNiveau4,
																						  this.radioButtonNiveau3,
																						  this.radioButtonNiveau2,
																						  this.radioButtonNiveau1,
																						  this.pictureBox5,
																						  this.pictureBox4,
																						  this.pictureBox3,
																						  this.pictureBox2,
																						  this.pictureBox1});
			this.groupBoxNiveau.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxNiveau.Dock")));
			this.groupBoxNiveau.Enabled = ((bool)(resources.GetObject("groupBoxNiveau.Enabled")));
			this.groupBoxNiveau.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxNiveau.Font")));
			this.groupBoxNiveau.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxNiveau.ImeMode")));
			this.groupBoxNiveau.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxNiveau.Location")));
			this.groupBoxNiveau.Name = "groupBoxNiveau";
			this.groupBoxNiveau.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxNiveau.RightToLeft")));
			this.groupBoxNiveau.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxNiveau.Size")));
			this.groupBoxNiveau.TabIndex = ((int)(resources.GetObject("groupBoxNiveau.TabIndex")));
			this.groupBoxNiveau.TabStop = false;
			this.groupBoxNiveau.Text = resources.GetString("groupBoxNiveau.Text");
			this.groupBoxNiveau.Visible = ((bool)(resources.GetObject("groupBoxNiveau.Visible")));
			// 
			// label9
			// 
			this.label9.AccessibleDescription = resources.GetString("label9.AccessibleDescription");
			this.label9.AccessibleName = resources.GetString("label9.AccessibleName");
			this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label9.Anchor")));
			this.label9.AutoSize = ((bool)(resources.GetObject("label9.AutoSize")));
			this.label9.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label9.Dock")));
			this.label9.Enabled = ((bool)(resources.GetObject("label9.Enabled")));
			this.label9.Font = ((System.Drawing.Font)(resources.GetObject("label9.Font")));
			this.label9.Image = ((System.Drawing.Image)(resources.GetObject("label9.Image")));
			this.label9.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label9.ImageAlign")));
			this.label9.ImageIndex = ((int)(resources.GetObject("label9.ImageIndex")));
			this.label9.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label9.ImeMode")));
			this.label9.Location = ((System.Drawing.Point)(resources.GetObject("label9.Location")));
			this.label9.Name = "label9";
			this.label9.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label9.RightToLeft")));
			this.label9.Size = ((System.Drawing.Size)(resources.GetObject("label9.Size")));
			this.label9.TabIndex = ((int)(resources.GetObject("label9.TabIndex")));
			this.label9.Text = resources.GetString("label9.Text");
			this.label9.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label9.TextAlign")));
			this.label9.Visible = ((bool)(resources.GetObject("label9.Visible")));
			// 
			// radioButtonNiveau6
			// 
			this.radioButtonNiveau6.AccessibleDescription = resources.GetString("radioButtonNiveau6.AccessibleDescription");
			this.radioButtonNiveau6.AccessibleName = resources.GetString("radioButtonNiveau6.AccessibleName");
			this.radioButtonNiveau6.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonNiveau6.Anchor")));
			this.radioButtonNiveau6.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonNiveau6.Appearance")));
			this.radioButtonNiveau6.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonNiveau6.BackgroundImage")));
			this.radioButtonNiveau6.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonNiveau6.CheckAlign")));
			this.radioButtonNiveau6.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonNiveau6.Dock")));
			this.radioButtonNiveau6.Enabled = ((bool)(resources.GetObject("radioButtonNiveau6.Enabled")));
			this.radioButtonNiveau6.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonNiveau6.FlatStyle")));
			this.radioButtonNiveau6.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonNiveau6.Font")));
			this.radioButtonNiveau6.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonNiveau6.Image")));
			this.radioButtonNiveau6.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonNiveau6.ImageAlign")));
			this.radioButtonNiveau6.ImageIndex = ((int)(resources.GetObject("radioButtonNiveau6.ImageIndex")));
			this.radioButtonNiveau6.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonNiveau6.ImeMode")));
			this.radioButtonNiveau6.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonNiveau6.Location")));
			this.radioButtonNiveau6.Name = "radioButtonNiveau6";
			this.radioButtonNiveau6.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonNiveau6.RightToLeft")));
			this.radioButtonNiveau6.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonNiveau6.Size")));
			this.radioButtonNiveau6.TabIndex = ((int)(resources.GetObject("radioButtonNiveau6.TabIndex")));
			this.radioButtonNiveau6.Text = resources.GetString("radioButtonNiveau6.Text");
			this.radioButtonNiveau6.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonNiveau6.TextAlign")));
			this.radioButtonNiveau6.Visible = ((bool)(resources.GetObject("radioButtonNiveau6.Visible")));
			this.radioButtonNiveau6.CheckedChanged += new System.EventHandler(this.radioButtonNiveau6_CheckedChanged);
			// 
			// radioButtonNiveau5
			// 
			this.radioButtonNiveau5.AccessibleDescription = resources.GetString("radioButtonNiveau5.AccessibleDescription");
			this.radioButtonNiveau5.AccessibleName = resources.GetString("radioButtonNiveau5.AccessibleName");
			this.radioButtonNiveau5.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonNiveau5.Anchor")));
			this.radioButtonNiveau5.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonNiveau5.Appearance")));
			this.radioButtonNiveau5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonNiveau5.BackgroundImage")));
			this.radioButtonNiveau5.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonNiveau5.CheckAlign")));
			this.radioButtonNiveau5.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonNiveau5.Dock")));
			this.radioButtonNiveau5.Enabled = ((bool)(resources.GetObject("radioButtonNiveau5.Enabled")));
			this.radioButtonNiveau5.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonNiveau5.FlatStyle")));
			this.radioButtonNiveau5.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonNiveau5.Font")));
			this.radioButtonNiveau5.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonNiveau5.Image")));
			this.radioButtonNiveau5.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonNiveau5.ImageAlign")));
			this.radioButtonNiveau5.ImageIndex = ((int)(resources.GetObject("radioButtonNiveau5.ImageIndex")));
			this.radioButtonNiveau5.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonNiveau5.ImeMode")));
			this.radioButtonNiveau5.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonNiveau5.Location")));
			this.radioButtonNiveau5.Name = "radioButtonNiveau5";
			this.radioButtonNiveau5.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonNiveau5.RightToLeft")));
			this.radioButtonNiveau5.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonNiveau5.Size")));
			this.radioButtonNiveau5.TabIndex = ((int)(resources.GetObject("radioButtonNiveau5.TabIndex")));
			this.radioButtonNiveau5.Text = resources.GetString("radioButtonNiveau5.Text");
			this.radioButtonNiveau5.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonNiveau5.TextAlign")));
			this.radioButtonNiveau5.Visible = ((bool)(resources.GetObject("radioButtonNiveau5.Visible")));
			this.radioButtonNiveau5.CheckedChanged += new System.EventHandler(this.radioButtonNiveau5_CheckedChanged);
			// 
			// radioButtonNiveau4
			// 
			this.radioButtonNiveau4.AccessibleDescription = resources.GetString("radioButtonNiveau4.AccessibleDescription");
			this.radioButtonNiveau4.AccessibleName = resources.GetString("radioButtonNiveau4.AccessibleName");
			this.radioButtonNiveau4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonNiveau4.Anchor")));
			this.radioButtonNiveau4.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonNiveau4.Appearance")));
			this.radioButtonNiveau4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonNiveau4.BackgroundImage")));
			this.radioButtonNiveau4.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonNiveau4.CheckAlign")));
			this.radioButtonNiveau4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonNiveau4.Dock")));
			this.radioButtonNiveau4.Enabled = ((bool)(resources.GetObject("radioButtonNiveau4.Enabled")));
			this.radioButtonNiveau4.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonNiveau4.FlatStyle")));
			this.radioButtonNiveau4.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonNiveau4.Font")));
			this.radioButtonNiveau4.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonNiveau4.Image")));
			this.radioButtonNiveau4.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonNiveau4.ImageAlign")));
			this.radioButtonNiveau4.ImageIndex = ((int)(resources.GetObject("radioButtonNiveau4.ImageIndex")));
			this.radioButtonNiveau4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonNiveau4.ImeMode")));
			this.radioButtonNiveau4.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonNiveau4.Location")));
			this.radioButtonNiveau4.Name = "radioButtonNiveau4";
			this.radioButtonNiveau4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonNiveau4.RightToLeft")));
			this.radioButtonNiveau4.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonNiveau4.Size")));
			this.radioButtonNiveau4.TabIndex = ((int)(resources.GetObject("radioButtonNiveau4.TabIndex")));
			this.radioButtonNiveau4.Text = resources.GetString("radioButtonNiveau4.Text");
			this.radioButtonNiveau4.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonNiveau4.TextAlign")));
			this.radioButtonNiveau4.Visible = ((bool)(resources.GetObject("radioButtonNiveau4.Visible")));
			this.radioButtonNiveau4.CheckedChanged += new System.EventHandler(this.radioButtonNiveau4_CheckedChanged);
			// 
			// radioButtonNiveau3
			// 
			this.radioButtonNiveau3.AccessibleDescription = resources.GetString("radioButtonNiveau3.AccessibleDescription");
			this.radioButtonNiveau3.AccessibleName = resources.GetString("radioButtonNiveau3.AccessibleName");
			this.radioButtonNiveau3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonNiveau3.Anchor")));
			this.radioButtonNiveau3.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonNiveau3.Appearance")));
			this.radioButtonNiveau3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonNiveau3.BackgroundImage")));
			this.radioButtonNiveau3.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonNiveau3.CheckAlign")));
			this.radioButtonNiveau3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonNiveau3.Dock")));
			this.radioButtonNiveau3.Enabled = ((bool)(resources.GetObject("radioButtonNiveau3.Enabled")));
			this.radioButtonNiveau3.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonNiveau3.FlatStyle")));
			this.radioButtonNiveau3.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonNiveau3.Font")));
			this.radioButtonNiveau3.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonNiveau3.Image")));
			this.radioButtonNiveau3.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonNiveau3.ImageAlign")));
			this.radioButtonNiveau3.ImageIndex = ((int)(resources.GetObject("radioButtonNiveau3.ImageIndex")));
			this.radioButtonNiveau3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonNiveau3.ImeMode")));
			this.radioButtonNiveau3.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonNiveau3.Location")));
			this.radioButtonNiveau3.Name = "radioButtonNiveau3";
			this.radioButtonNiveau3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonNiveau3.RightToLeft")));
			this.radioButtonNiveau3.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonNiveau3.Size")));
			this.radioButtonNiveau3.TabIndex = ((int)(resources.GetObject("radioButtonNiveau3.TabIndex")));
			this.radioButtonNiveau3.Text = resources.GetString("radioButtonNiveau3.Text");
			this.radioButtonNiveau3.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonNiveau3.TextAlign")));
			this.radioButtonNiveau3.Visible = ((bool)(resources.GetObject("radioButtonNiveau3.Visible")));
			this.radioButtonNiveau3.CheckedChanged += new System.EventHandler(this.radioButtonNiveau3_CheckedChanged);
			// 
			// radioButtonNiveau2
			// 
			this.radioButtonNiveau2.AccessibleDescription = resources.GetString("radioButtonNiveau2.AccessibleDescription");
			this.radioButtonNiveau2.AccessibleName = resources.GetString("radioButtonNiveau2.AccessibleName");
			this.radioButtonNiveau2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonNiveau2.Anchor")));
			this.radioButtonNiveau2.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonNiveau2.Appearance")));
			this.radioButtonNiveau2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonNiveau2.BackgroundImage")));
			this.radioButtonNiveau2.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonNiveau2.CheckAlign")));
			this.radioButtonNiveau2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonNiveau2.Dock")));
			this.radioButtonNiveau2.Enabled = ((bool)(resources.GetObject("radioButtonNiveau2.Enabled")));
			this.radioButtonNiveau2.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonNiveau2.FlatStyle")));
			this.radioButtonNiveau2.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonNiveau2.Font")));
			this.radioButtonNiveau2.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonNiveau2.Image")));
			this.radioButtonNiveau2.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonNiveau2.ImageAlign")));
			this.radioButtonNiveau2.ImageIndex = ((int)(resources.GetObject("radioButtonNiveau2.ImageIndex")));
			this.radioButtonNiveau2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonNiveau2.ImeMode")));
			this.radioButtonNiveau2.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonNiveau2.Location")));
			this.radioButtonNiveau2.Name = "radioButtonNiveau2";
			this.radioButtonNiveau2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonNiveau2.RightToLeft")));
			this.radioButtonNiveau2.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonNiveau2.Size")));
			this.radioButtonNiveau2.TabIndex = ((int)(resources.GetObject("radioButtonNiveau2.TabIndex")));
			this.radioButtonNiveau2.Text = resources.GetString("radioButtonNiveau2.Text");
			this.radioButtonNiveau2.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonNiveau2.TextAlign")));
			this.radioButtonNiveau2.Visible = ((bool)(resources.GetObject("radioButtonNiveau2.Visible")));
			this.radioButtonNiveau2.CheckedChanged += new System.EventHandler(this.radioButtonNiveau2_CheckedChanged);
			// 
			// radioButtonNiveau1
			// 
			this.radioButtonNiveau1.AccessibleDescription = resources.GetString("radioButtonNiveau1.AccessibleDescription");
			this.radioButtonNiveau1.AccessibleName = resources.GetString("radioButtonNiveau1.AccessibleName");
			this.radioButtonNiveau1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("radioButtonNiveau1.Anchor")));
			this.radioButtonNiveau1.Appearance = ((System.Windows.Forms.Appearance)(resources.GetObject("radioButtonNiveau1.Appearance")));
			this.radioButtonNiveau1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("radioButtonNiveau1.BackgroundImage")));
			this.radioButtonNiveau1.CheckAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonNiveau1.CheckAlign")));
			this.radioButtonNiveau1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("radioButtonNiveau1.Dock")));
			this.radioButtonNiveau1.Enabled = ((bool)(resources.GetObject("radioButtonNiveau1.Enabled")));
			this.radioButtonNiveau1.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("radioButtonNiveau1.FlatStyle")));
			this.radioButtonNiveau1.Font = ((System.Drawing.Font)(resources.GetObject("radioButtonNiveau1.Font")));
			this.radioButtonNiveau1.Image = ((System.Drawing.Image)(resources.GetObject("radioButtonNiveau1.Image")));
			this.radioButtonNiveau1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonNiveau1.ImageAlign")));
			this.radioButtonNiveau1.ImageIndex = ((int)(resources.GetObject("radioButtonNiveau1.ImageIndex")));
			this.radioButtonNiveau1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("radioButtonNiveau1.ImeMode")));
			this.radioButtonNiveau1.Location = ((System.Drawing.Point)(resources.GetObject("radioButtonNiveau1.Location")));
			this.radioButtonNiveau1.Name = "radioButtonNiveau1";
			this.radioButtonNiveau1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("radioButtonNiveau1.RightToLeft")));
			this.radioButtonNiveau1.Size = ((System.Drawing.Size)(resources.GetObject("radioButtonNiveau1.Size")));
			this.radioButtonNiveau1.TabIndex = ((int)(resources.GetObject("radioButtonNiveau1.TabIndex")));
			this.radioButtonNiveau1.Text = resources.GetString("radioButtonNiveau1.Text");
			this.radioButtonNiveau1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("radioButtonNiveau1.TextAlign")));
			this.radioButtonNiveau1.Visible = ((bool)(resources.GetObject("radioButtonNiveau1.Visible")));
			this.radioButtonNiveau1.CheckedChanged += new System.EventHandler(this.radioButtonNiveau1_CheckedChanged);
			// 
			// pictureBox5
			// 
			this.pictureBox5.AccessibleDescription = resources.GetString("pictureBox5.AccessibleDescription");
			this.pictureBox5.AccessibleName = resources.GetString("pictureBox5.AccessibleName");
			this.pictureBox5.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBox5.Anchor")));
			this.pictureBox5.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox5.BackgroundImage")));
			this.pictureBox5.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureBox5.Dock")));
			this.pictureBox5.Enabled = ((bool)(resources.GetObject("pictureBox5.Enabled")));
			this.pictureBox5.Font = ((System.Drawing.Font)(resources.GetObject("pictureBox5.Font")));
			this.pictureBox5.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBox5.Image")));
			this.pictureBox5.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureBox5.ImeMode")));
			this.pictureBox5.Location = ((System.Drawing.Point)(resources.GetObject("pictureBox5.Location")));
			this.pictureBox5.Name = "pictureBox5";
			this.pictureBox5.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBox5.RightToLeft")));
			this.pictureBox5.Size = ((System.Drawing.Size)(resources.GetObject("pictureBox5.Size")));
			this.pictureBox5.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBox5.SizeMode")));
			this.pictureBox5.TabIndex = ((int)(resources.GetObject("pictureBox5.TabIndex")));
			this.pictureBox5.TabStop = false;
			this.pictureBox5.Text = resources.GetString("pictureBox5.Text");
			this.pictureBox5.Visible = ((bool)(resources.GetObject("pictureBox5.Visible")));
			// 
			// pictureBox4
			// 
			this.pictureBox4.AccessibleDescription = resources.GetString("pictureBox4.AccessibleDescription");
			this.pictureBox4.AccessibleName = resources.GetString("pictureBox4.AccessibleName");
			this.pictureBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBox4.Anchor")));
			this.pictureBox4.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox4.BackgroundImage")));
			this.pictureBox4.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureBox4.Dock")));
			this.pictureBox4.Enabled = ((bool)(resources.GetObject("pictureBox4.Enabled")));
			this.pictureBox4.Font = ((System.Drawing.Font)(resources.GetObject("pictureBox4.Font")));
			this.pictureBox4.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBox4.Image")));
			this.pictureBox4.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureBox4.ImeMode")));
			this.pictureBox4.Location = ((System.Drawing.Point)(resources.GetObject("pictureBox4.Location")));
			this.pictureBox4.Name = "pictureBox4";
			this.pictureBox4.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBox4.RightToLeft")));
			this.pictureBox4.Size = ((System.Drawing.Size)(resources.GetObject("pictureBox4.Size")));
			this.pictureBox4.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBox4.SizeMode")));
			this.pictureBox4.TabIndex = ((int)(resources.GetObject("pictureBox4.TabIndex")));
			this.pictureBox4.TabStop = false;
			this.pictureBox4.Text = resources.GetString("pictureBox4.Text");
			this.pictureBox4.Visible = ((bool)(resources.GetObject("pictureBox4.Visible")));
			// 
			// pictureBox3
			// 
			this.pictureBox3.AccessibleDescription = resources.GetString("pictureBox3.AccessibleDescription");
			this.pictureBox3.AccessibleName = resources.GetString("pictureBox3.AccessibleName");
			this.pictureBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBox3.Anchor")));
			this.pictureBox3.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox3.BackgroundImage")));
			this.pictureBox3.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureBox3.Dock")));
			this.pictureBox3.Enabled = ((bool)(resources.GetObject("pictureBox3.Enabled")));
			this.pictureBox3.Font = ((System.Drawing.Font)(resources.GetObject("pictureBox3.Font")));
			this.pictureBox3.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBox3.Image")));
			this.pictureBox3.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureBox3.ImeMode")));
			this.pictureBox3.Location = ((System.Drawing.Point)(resources.GetObject("pictureBox3.Location")));
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBox3.RightToLeft")));
			this.pictureBox3.Size = ((System.Drawing.Size)(resources.GetObject("pictureBox3.Size")));
			this.pictureBox3.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBox3.SizeMode")));
			this.pictureBox3.TabIndex = ((int)(resources.GetObject("pictureBox3.TabIndex")));
			this.pictureBox3.TabStop = false;
			this.pictureBox3.Text = resources.GetString("pictureBox3.Text");
			this.pictureBox3.Visible = ((bool)(resources.GetObject("pictureBox3.Visible")));
			// 
			// pictureBox2
			// 
			this.pictureBox2.AccessibleDescription = resources.GetString("pictureBox2.AccessibleDescription");
			this.pictureBox2.AccessibleName = resources.GetString("pictureBox2.AccessibleName");
			this.pictureBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBox2.Anchor")));
			this.pictureBox2.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox2.BackgroundImage")));
			this.pictureBox2.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureBox2.Dock")));
			this.pictureBox2.Enabled = ((bool)(resources.GetObject("pictureBox2.Enabled")));
			this.pictureBox2.Font = ((System.Drawing.Font)(resources.GetObject("pictureBox2.Font")));
			this.pictureBox2.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureBox2.ImeMode")));
			this.pictureBox2.Location = ((System.Drawing.Point)(resources.GetObject("pictureBox2.Location")));
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBox2.RightToLeft")));
			this.pictureBox2.Size = ((System.Drawing.Size)(resources.GetObject("pictureBox2.Size")));
			this.pictureBox2.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBox2.SizeMode")));
			this.pictureBox2.TabIndex = ((int)(resources.GetObject("pictureBox2.TabIndex")));
			this.pictureBox2.TabStop = false;
			this.pictureBox2.Text = resources.GetString("pictureBox2.Text");
			this.pictureBox2.Visible = ((bool)(resources.GetObject("pictureBox2.Visible")));
			// 
			// pictureBox1
			// 
			this.pictureBox1.AccessibleDescription = resources.GetString("pictureBox1.AccessibleDescription");
			this.pictureBox1.AccessibleName = resources.GetString("pictureBox1.AccessibleName");
			this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("pictureBox1.Anchor")));
			this.pictureBox1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("pictureBox1.BackgroundImage")));
			this.pictureBox1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("pictureBox1.Dock")));
			this.pictureBox1.Enabled = ((bool)(resources.GetObject("pictureBox1.Enabled")));
			this.pictureBox1.Font = ((System.Drawing.Font)(resources.GetObject("pictureBox1.Font")));
			this.pictureBox1.Image = ((System.Drawing.Bitmap)(resources.GetObject("pictureBox1.Image")));
			this.pictureBox1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("pictureBox1.ImeMode")));
			this.pictureBox1.Location = ((System.Drawing.Point)(resources.GetObject("pictureBox1.Location")));
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("pictureBox1.RightToLeft")));
			this.pictureBox1.Size = ((System.Drawing.Size)(resources.GetObject("pictureBox1.Size")));
			this.pictureBox1.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("pictureBox1.SizeMode")));
			this.pictureBox1.TabIndex = ((int)(resources.GetObject("pictureBox1.TabIndex")));
			this.pictureBox1.TabStop = false;
			this.pictureBox1.Text = resources.GetString("pictureBox1.Text");
			this.pictureBox1.Visible = ((bool)(resources.GetObject("pictureBox1.Visible")));
			// 
			// lb_niveau
			// 
			this.lb_niveau.AccessibleDescription = resources.GetString("lb_niveau.AccessibleDescription");
			this.lb_niveau.AccessibleName = resources.GetString("lb_niveau.AccessibleName");
			this.lb_niveau.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lb_niveau.Anchor")));
			this.lb_niveau.AutoSize = ((bool)(resources.GetObject("lb_niveau.AutoSize")));
			this.lb_niveau.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lb_niveau.Dock")));
			this.lb_niveau.Enabled = ((bool)(resources.GetObject("lb_niveau.Enabled")));
			this.lb_niveau.Font = ((System.Drawing.Font)(resources.GetObject("lb_niveau.Font")));
			this.lb_niveau.Image = ((System.Drawing.Image)(resources.GetObject("lb_niveau.Image")));
			this.lb_niveau.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lb_niveau.ImageAlign")));
			this.lb_niveau.ImageIndex = ((int)(resources.GetObject("lb_niveau.ImageIndex")));
			this.lb_niveau.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lb_niveau.ImeMode")));
			this.lb_niveau.Location = ((System.Drawing.Point)(resources.GetObject("lb_niveau.Location")));
			this.lb_niveau.Name = "lb_niveau";
			this.lb_niveau.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lb_niveau.RightToLeft")));
			this.lb_niveau.Size = ((System.Drawing.Size)(resources.GetObject("lb_niveau.Size")));
			this.lb_niveau.TabIndex = ((int)(resources.GetObject("lb_niveau.TabIndex")));
			this.lb_niveau.Text = resources.GetString("lb_niveau.Text");
			this.lb_niveau.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("lb_niveau.TextAlign")));
			this.lb_niveau.Visible = ((bool)(resources.GetObject("lb_niveau.Visible")));
			// 
			// im_edit_valider
			// 
			this.im_edit_valider.AccessibleDescription = resources.GetString("im_edit_valider.AccessibleDescription");
			this.im_edit_valider.AccessibleName = resources.GetString("im_edit_valider.AccessibleName");
			this.im_edit_valider.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("im_edit_valider.Anchor")));
			this.im_edit_valider.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("im_edit_valider.BackgroundImage")));
			this.im_edit_valider.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("im_edit_valider.Dock")));
			this.im_edit_valider.Enabled = ((bool)(resources.GetObject("im_edit_valider.Enabled")));
			this.im_edit_valider.Font = ((System.Drawing.Font)(resources.GetObject("im_edit_valider.Font")));
			this.im_edit_valider.Image = ((System.Drawing.Bitmap)(resources.GetObject("im_edit_valider.Image")));
			this.im_edit_valider.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("im_edit_valider.ImeMode")));
			this.im_edit_valider.Location = ((System.Drawing.Point)(resources.GetObject("im_edit_valider.Location")));
			this.im_edit_valider.Name = "im_edit_valider";
			this.im_edit_valider.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("im_edit_valider.RightToLeft")));
			this.im_edit_valider.Size = ((System.Drawing.Size)(resources.GetObject("im_edit_valider.Size")));
			this.im_edit_valider.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("im_edit_valider.SizeMode")));
			this.im_edit_valider.TabIndex = ((int)(resources.GetObject("im_edit_valider.TabIndex")));
			this.im_edit_valider.TabStop = false;
			this.im_edit_valider.Text = resources.GetString("im_edit_valider.Text");
			this.im_edit_valider.Visible = ((bool)(resources.GetObject("im_edit_valider.Visible")));
			this.im_edit_valider.Click += new System.EventHandler(this.im_edit_valider_Click);
			// 
			// im_son_dir
			// 
			this.im_son_dir.AccessibleDescription = resources.GetString("im_son_dir.AccessibleDescription");
			this.im_son_dir.AccessibleName = resources.GetString("im_son_dir.AccessibleName");
			this.im_son_dir.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("im_son_dir.Anchor")));
			this.im_son_dir.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("im_son_dir.BackgroundImage")));
			this.im_son_dir.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("im_son_dir.Dock")));
			this.im_son_dir.Enabled = ((bool)(resources.GetObject("im_son_dir.Enabled")));
			this.im_son_dir.Font = ((System.Drawing.Font)(resources.GetObject("im_son_dir.Font")));
			this.im_son_dir.Image = ((System.Drawing.Bitmap)(resources.GetObject("im_son_dir.Image")));
			this.im_son_dir.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("im_son_dir.ImeMode")));
			this.im_son_dir.Location = ((System.Drawing.Point)(resources.GetObject("im_son_dir.Location")));
			this.im_son_dir.Name = "im_son_dir";
			this.im_son_dir.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("im_son_dir.RightToLeft")));
			this.im_son_dir.Size = ((System.Drawing.Size)(resources.GetObject("im_son_dir.Size")));
			this.im_son_dir.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("im_son_dir.SizeMode")));
			this.im_son_dir.TabIndex = ((int)(resources.GetObject("im_son_dir.TabIndex")));
			this.im_son_dir.TabStop = false;
			this.im_son_dir.Text = resources.GetString("im_son_dir.Text");
			this.im_son_dir.Visible = ((bool)(resources.GetObject("im_son_dir.Visible")));
			this.im_son_dir.Click += new System.EventHandler(this.im_son_dir_Click);
			// 
			// im_rtf_dir
			// 
			this.im_rtf_dir.AccessibleDescription = resources.GetString("im_rtf_dir.AccessibleDescription");
			this.im_rtf_dir.AccessibleName = resources.GetString("im_rtf_dir.AccessibleName");
			this.im_rtf_dir.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("im_rtf_dir.Anchor")));
			this.im_rtf_dir.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("im_rtf_dir.BackgroundImage")));
			this.im_rtf_dir.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("im_rtf_dir.Dock")));
			this.im_rtf_dir.Enabled = ((bool)(resources.GetObject("im_rtf_dir.Enabled")));
			this.im_rtf_dir.Font = ((System.Drawing.Font)(resources.GetObject("im_rtf_dir.Font")));
			this.im_rtf_dir.Image = ((System.Drawing.Bitmap)(resources.GetObject("im_rtf_dir.Image")));
			this.im_rtf_dir.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("im_rtf_dir.ImeMode")));
			this.im_rtf_dir.Location = ((System.Drawing.Point)(resources.GetObject("im_rtf_dir.Location")));
			this.im_rtf_dir.Name = "im_rtf_dir";
			this.im_rtf_dir.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("im_rtf_dir.RightToLeft")));
			this.im_rtf_dir.Size = ((System.Drawing.Size)(resources.GetObject("im_rtf_dir.Size")));
			this.im_rtf_dir.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("im_rtf_dir.SizeMode")));
			this.im_rtf_dir.TabIndex = ((int)(resources.GetObject("im_rtf_dir.TabIndex")));
			this.im_rtf_dir.TabStop = false;
			this.im_rtf_dir.Text = resources.GetString("im_rtf_dir.Text");
			this.im_rtf_dir.Visible = ((bool)(resources.GetObject("im_rtf_dir.Visible")));
			this.im_rtf_dir.Click += new System.EventHandler(this.im_rtf_dir_Click);
			// 
			// im_video_dir
			// 
			this.im_video_dir.AccessibleDescription = resources.GetString("im_video_dir.AccessibleDescription");
			this.im_video_dir.AccessibleName = resources.GetString("im_video_dir.AccessibleName");
			this.im_video_dir.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("im_video_dir.Anchor")));
			this.im_video_dir.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("im_video_dir.BackgroundImage")));
			this.im_video_dir.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("im_video_dir.Dock")));
			this.im_video_dir.Enabled = ((bool)(resources.GetObject("im_video_dir.Enabled")));
			this.im_video_dir.Font = ((System.Drawing.Font)(resources.GetObject("im_video_dir.Font")));
			this.im_video_dir.Image = ((System.Drawing.Bitmap)(resources.GetObject("im_video_dir.Image")));
			this.im_video_dir.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("im_video_dir.ImeMode")));
			this.im_video_dir.Location = ((System.Drawing.Point)(resources.GetObject("im_video_dir.Location")));
			this.im_video_dir.Name = "im_video_dir";
			this.im_video_dir.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("im_video_dir.RightToLeft")));
			this.im_video_dir.Size = ((System.Drawing.Size)(resources.GetObject("im_video_dir.Size")));
			this.im_video_dir.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("im_video_dir.SizeMode")));
			this.im_video_dir.TabIndex = ((int)(resources.GetObject("im_video_dir.TabIndex")));
			this.im_video_dir.TabStop = false;
			this.im_video_dir.Text = resources.GetString("im_video_dir.Text");
			this.im_video_dir.Visible = ((bool)(resources.GetObject("im_video_dir.Visible")));
			this.im_video_dir.Click += new System.EventHandler(this.im_video_dir_Click);
			// 
			// im_edit_annuler
			// 
			this.im_edit_annuler.AccessibleDescription = resources.GetString("im_edit_annuler.AccessibleDescription");
			this.im_edit_annuler.AccessibleName = resources.GetString("im_edit_annuler.AccessibleName");
			this.im_edit_annuler.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("im_edit_annuler.Anchor")));
			this.im_edit_annuler.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("im_edit_annuler.BackgroundImage")));
			this.im_edit_annuler.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("im_edit_annuler.Dock")));
			this.im_edit_annuler.Enabled = ((bool)(resources.GetObject("im_edit_annuler.Enabled")));
			this.im_edit_annuler.Font = ((System.Drawing.Font)(resources.GetObject("im_edit_annuler.Font")));
			this.im_edit_annuler.Image = ((System.Drawing.Bitmap)(resources.GetObject("im_edit_annuler.Image")));
			this.im_edit_annuler.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("im_edit_annuler.ImeMode")));
			this.im_edit_annuler.Location = ((System.Drawing.Point)(resources.GetObject("im_edit_annuler.Location")));
			this.im_edit_annuler.Name = "im_edit_annuler";
			this.im_edit_annuler.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("im_edit_annuler.RightToLeft")));
			this.im_edit_annuler.Size = ((System.Drawing.Size)(resources.GetObject("im_edit_annuler.Size")));
			this.im_edit_annuler.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("im_edit_annuler.SizeMode")));
			this.im_edit_annuler.TabIndex = ((int)(resources.GetObject("im_edit_annuler.TabIndex")));
			this.im_edit_annuler.TabStop = false;
			this.im_edit_annuler.Text = resources.GetString("im_edit_annuler.Text");
			this.im_edit_annuler.Visible = ((bool)(resources.GetObject("im_edit_annuler.Visible")));
			this.im_edit_annuler.Click += new System.EventHandler(this.im_edit_annuler_Click);
			// 
			// richTextBoxRythme
			// 
			this.richTextBoxRythme.AcceptsTab = true;
			this.richTextBoxRythme.AccessibleDescription = resources.GetString("richTextBoxRythme.AccessibleDescription");
			this.richTextBoxRythme.AccessibleName = resources.GetString("richTextBoxRythme.AccessibleName");
			this.richTextBoxRythme.AllowDrop = true;
			this.richTextBoxRythme.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("richTextBoxRythme.Anchor")));
			this.richTextBoxRythme.AutoSize = ((bool)(resources.GetObject("richTextBoxRythme.AutoSize")));
			this.richTextBoxRythme.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("richTextBoxRythme.BackgroundImage")));
			this.richTextBoxRythme.BulletIndent = ((int)(resources.GetObject("richTextBoxRythme.BulletIndent")));
			this.richTextBoxRythme.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("richTextBoxRythme.Dock")));
			this.richTextBoxRythme.Enabled = ((bool)(resources.GetObject("richTextBoxRythme.Enabled")));
			this.richTextBoxRythme.Font = ((System.Drawing.Font)(resources.GetObject("richTextBoxRythme.Font")));
			this.richTextBoxRythme.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("richTextBoxRythme.ImeMode")));
			this.richTextBoxRythme.Location = ((System.Drawing.Point)(resources.GetObject("richTextBoxRythme.Location")));
			this.richTextBoxRythme.MaxLength = ((int)(resources.GetObject("richTextBoxRythme.MaxLength")));
			this.richTextBoxRythme.Multiline = ((bool)(resources.GetObject("richTextBoxRythme.Multiline")));
			this.richTextBoxRythme.Name = "richTextBoxRythme";
			this.richTextBoxRythme.RightMargin = ((int)(resources.GetObject("richTextBoxRythme.RightMargin")));
			this.richTextBoxRythme.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("richTextBoxRythme.RightToLeft")));
			this.richTextBoxRythme.ScrollBars = ((System.Windows.Forms.RichTextBoxScrollBars)(resources.GetObject("richTextBoxRythme.ScrollBars")));
			this.richTextBoxRythme.Size = ((System.Drawing.Size)(resources.GetObject("richTextBoxRythme.Size")));
			this.richTextBoxRythme.TabIndex = ((int)(resources.GetObject("richTextBoxRythme.TabIndex")));
			this.richTextBoxRythme.Text = resources.GetString("richTextBoxRythme.Text");
			this.richTextBoxRythme.Visible = ((bool)(resources.GetObject("richTextBoxRythme.Visible")));
			this.richTextBoxRythme.WordWrap = ((bool)(resources.GetObject("richTextBoxRythme.WordWrap")));
			this.richTextBoxRythme.ZoomFactor = ((float)(resources.GetObject("richTextBoxRythme.ZoomFactor")));
			// 
			// im_rtf_nouveau
			// 
			this.im_rtf_nouveau.AccessibleDescription = resources.GetString("im_rtf_nouveau.AccessibleDescription");
			this.im_rtf_nouveau.AccessibleName = resources.GetString("im_rtf_nouveau.AccessibleName");
			this.im_rtf_nouveau.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("im_rtf_nouveau.Anchor")));
			this.im_rtf_nouveau.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("im_rtf_nouveau.BackgroundImage")));
			this.im_rtf_nouveau.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("im_rtf_nouveau.Dock")));
			this.im_rtf_nouveau.Enabled = ((bool)(resources.GetObject("im_rtf_nouveau.Enabled")));
			this.im_rtf_nouveau.Font = ((System.Drawing.Font)(resources.GetObject("im_rtf_nouveau.Font")));
			this.im_rtf_nouveau.Image = ((System.Drawing.Bitmap)(resources.GetObject("im_rtf_nouveau.Image")));
			this.im_rtf_nouveau.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("im_rtf_nouveau.ImeMode")));
			this.im_rtf_nouveau.Location = ((System.Drawing.Point)(resources.GetObject("im_rtf_nouveau.Location")));
			this.im_rtf_nouveau.Name = "im_rtf_nouveau";
			this.im_rtf_nouveau.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("im_rtf_nouveau.RightToLeft")));
			this.im_rtf_nouveau.Size = ((System.Drawing.Size)(resources.GetObject("im_rtf_nouveau.Size")));
			this.im_rtf_nouveau.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("im_rtf_nouveau.SizeMode")));
			this.im_rtf_nouveau.TabIndex = ((int)(resources.GetObject("im_rtf_nouveau.TabIndex")));
			this.im_rtf_nouveau.TabStop = false;
			this.im_rtf_nouveau.Text = resources.GetString("im_rtf_nouveau.Text");
			this.im_rtf_nouveau.Visible = ((bool)(resources.GetObject("im_rtf_nouveau.Visible")));
			this.im_rtf_nouveau.Click += new System.EventHandler(this.im_rtf_nouveau_Click);
			// 
			// RythmeEdit
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor = System.Drawing.Color.LightSkyBlue;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.im_rtf_nouveau,
																		  this.richTextBoxRythme,
																		  this.im_edit_annuler,
																		  this.im_video_dir,
																		  this.im_rtf_dir,
																		  this.im_son_dir,
																		  this.im_edit_valider,
																		  this.lb_niveau,
																		  this.groupBoxNiveau,
																		  this.txt_bx_edit_video,
																		  this.txt_bx_edit_rtf,
																		  this.txt_bx_edit_son,
																		  this.txt_bx_edit_commentaire,
																		  this.txt_bx_edit_texte,
																		  this.txt_bx_edit_nom,
																		  this.label7,
																		  this.label6,
																		  this.label5,
																		  this.label4,
																		  this.label3,
																		  this.label2,
																		  this.label1});
			this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "RythmeEdit";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Visible = ((bool)(resources.GetObject("$this.Visible")));
			this.groupBoxNiveau.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Empty override without a base call, so Paint handlers on this form are not raised;
		/// background painting goes through OnPaintBackground and still happens.
		/// </summary>
		protected override void OnPaint(PaintEventArgs mesArguments)
		{
		}			
		private void bt_edit_annuler_Click(object sender, System.EventArgs e)
		{
			this.Close();		
		}

		/// <summary>
		/// CheckedChanged fires both when a button becomes checked and when it is cleared.
		/// </summary>
		private void radioButtonNiveau1_CheckedChanged(object sender, System.EventArgs e)
		{
			this.lb_niveau.Text = utilitaire.Niveau(1);
		}

		private void radioButtonNiveau2_CheckedChanged(object sender, System.EventArgs e)
		{
			this.lb_niveau.Text = utilitaire.Niveau(2);
		}

		private void radioButtonNiveau3_CheckedChanged(object sender, System.EventArgs e)
		{
			this.lb_niveau.Text = utilitaire.Niveau(3);
		}

		private void radioButtonNiveau4_CheckedChanged(object sender, System.EventArgs e)
		{
			this.lb_niveau.Text = utilitaire.Niveau(4);
		}

		private void radioButtonNiveau5_CheckedChanged(object sender, System.EventArgs e)
		{
			this.lb_niveau.Text = utilitaire.Niveau(5);
		}

		/// <summary>
		/// The sixth button stands for level 0, matching the value Valider stores for it.
		/// </summary>
		private void radioButtonNiveau6_CheckedChanged(object sender, System.EventArgs e)
		{
			this.lb_niveau.Text = utilitaire.Niveau(0);
		}

		private void im_edit_valider_Click(object sender, System.EventArgs e)
		{
			//récupération des paramètres de l'utilisateur
			this.Nom = this.txt_bx_edit_nom.Text;
			this.Commentaire = this.txt_bx_edit_commentaire.Text;
			this.Texte = this.txt_bx_edit_texte.Text;
			this.FichierRtf = this.txt_bx_edit_rtf.Text;
			this.FichierSon = this.txt_bx_edit_son.Text;
			this.FichierVideo = this.txt_bx_edit_video.Text;
			
			//récupération du niveau sélectionné
			if(this.radioButtonNiveau1.Checked)
				this.Niveau = 1;
			// The buttons share one group, so at most one test succeeds; if none is checked,
			// Niveau keeps its previous value.
			if(this.radioButtonNiveau2.Checked)
				this.Niveau = 2;
			if(this.radioButtonNiveau3.Checked)
				this.Niveau = 3;
			if(this.radioButtonNiveau4.Checked)
				this.Niveau = 4;
			if(this.radioButtonNiveau5.Checked)
				this.Niveau = 5;
			if(this.radioButtonNiveau6.Checked)
				this.Niveau = 0;

			//on peut sauver le rtf de l'utilisateur
			//pour ne pas l'effacer si il annule
			if(this.FichierRtf != "" && this.richTextBoxRythme.Enabled)
			{
				// Only the stored name and the RTF directory form the target, so text loaded
				// through the RTF picker from another folder is saved into the RTF directory under
				// that name.
				String rtf = _repertoire_rtf + this.FichierRtf;
				this.richTextBoxRythme.SaveFile(rtf);
			}
			//on ferme
			this.DialogResult = DialogResult.OK;
			// The owner tells validation from cancel by this DialogResult; the cancel handler
			// closes without setting it.
			this.Close();
		}

		private void im_son_dir_Click(object sender, System.EventArgs e)
		{
			//choix du fichier son
			this.openFileDialog_all.FileName = "";
			// RestoreDirectory puts the process current directory back after the dialog, so later
			// relative paths are not affected.
			this.openFileDialog_all.InitialDirectory = _repertoire_son;
			this.openFileDialog_all.Filter = "mp3 files (*.mp3)|*.mp3";
			this.openFileDialog_all.FilterIndex = 2 ;
			this.openFileDialog_all.RestoreDirectory = true ;

			if(this.openFileDialog_all.ShowDialog() == DialogResult.OK) 
			{
				Stream flux;
				// The stream is closed at once; only the chosen file name is used below.
				if((flux = this.openFileDialog_all.OpenFile()) != null)
				{
					flux.Close();
				}
				FileInfo info = new FileInfo(this.openFileDialog_all.FileName);
				if(info.Exists)
				{
					// Only the bare name is kept, not its folder, so a later path is resolved
					// against the sound directory.
					this.txt_bx_edit_son.Text = info.Name;
				}
				else
				{
					this.txt_bx_edit_son.Text = "";
				}
			}
		}

		private void im_rtf_dir_Click(object sender, System.EventArgs e)
		{
			//choix du fichier RTF
			this.openFileDialog_all.FileName = "";
			this.openFileDialog_all.InitialDirectory = _repertoire_rtf;
			this.openFileDialog_all.Filter = "rtf files (*.rtf)|*.rtf";
			this.openFileDialog_all.FilterIndex = 2 ;
			this.openFileDialog_all.RestoreDirectory = true ;

			if(this.openFileDialog_all.ShowDialog() == DialogResult.OK) 
			{
				Stream flux;
				if((flux = this.openFileDialog_all.OpenFile()) != null)
				{
					flux.Close();
				}
				FileInfo info = new FileInfo(this.openFileDialog_all.FileName);
				if(info.Exists)
				{
					this.txt_bx_edit_rtf.Text = info.Name;
					try
					{
						// Enabled first so the box accepts the loaded content; a load failure
						// disables it again so Valider does not save over the file.
						this.richTextBoxRythme.Enabled = true;
						this.richTextBoxRythme.Clear();
						this.richTextBoxRythme.LoadFile(info.FullName);
					}
					catch(Exception)
					{
						this.richTextBoxRythme.Enabled = false;
					}
				}
				else
				{
					// A vanished selection clears the name and disables the editor, so nothing is
					// saved.
					this.txt_bx_edit_rtf.Text = "";
					this.richTextBoxRythme.Enabled = false;
				}
			}
		}

		private void im_video_dir_Click(object sender, System.EventArgs e)
		{
			//choix du fichier vidéo
			this.openFileDialog_all.FileName = "";
			this.openFileDialog_all.InitialDirectory = _repertoire_video;
			this.openFileDialog_all.Filter =
				"Video files (*.mpg;*.mpeg;*.avi;*.asf)|*.mpg;*.mpeg;*.avi;*.asf";
			this.openFileDialog_all.FilterIndex = 2 ;
			this.openFileDialog_all.RestoreDirectory = true ;

			if(this.openFileDialog_all.ShowDialog() == DialogResult.OK) 
			{
				Stream flux;
				if((flux = this.openFileDialog_all.OpenFile()) != null)
				{
					flux.Close();
				}
				FileInfo info = new FileInfo(this.openFileDialog_all.FileName);
				if(info.Exists)
				{
					this.txt_bx_edit_video.Text = info.Name;
				}
				else
				{
					this.txt_bx_edit_video.Text = "";
				}
			}
		}

		private void im_edit_annuler_Click(object sender, System.EventArgs e)
		{
			//effacement du FichierRtf de l'utilisateur
			FileInfo file_rtf = new FileInfo(_repertoire_rtf + this.FichierRtf);
			if(file_rtf.Exists)
			{
				file_rtf.Delete();
			}
			this.Close();		
		}

		private void im_rtf_nouveau_Click(object sender, System.EventArgs e)
		{
			//choix d'un nom pour le nouveau fichier rtf
			ChoixNomRTF cnr = new ChoixNomRTF(maCulture);
			cnr.ShowDialog();
			String nom = cnr.Nom;
			// An empty name from the dialog aborts without creating anything.
			if(nom == "")
			{
				return;
			}
			//si le fichier existe déjà -> re choix
			FileInfo info = new FileInfo(_repertoire_rtf + nom + ".rtf");
			if(info.Exists)
			{
				MessageBox.Show("Vous devez saisir un nouveau nom pour le fichier RTF !",
								"DidjEdit",
								MessageBoxButtons.OK);
				// Re-prompts by calling itself; the return keeps the outer call from going on with
				// the rejected name, and each retry adds a stack frame.
				this.im_rtf_nouveau_Click(sender, e);
				return;
			}
			//sinon on peut modifier les propriétés de l'objet
			//pour cela qu'il soit effacé quand l'utilisateur annule

			this.FichierRtf = nom + ".rtf";
			this.txt_bx_edit_rtf.Text = this.FichierRtf;
			String rtf = _repertoire_rtf + this.FichierRtf;
			this.richTextBoxRythme.Text = "";
			// Saving the empty box creates the file on disk at once, before validation; the cancel
			// handler deletes it if the user backs out.
			this.richTextBoxRythme.SaveFile(rtf);
			this.richTextBoxRythme.Enabled = true;
		}
	}
}
