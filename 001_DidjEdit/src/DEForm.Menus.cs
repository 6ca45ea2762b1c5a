/*
 * Handles the main window's menu and toolbar commands, all routed through one toolbar click
 * handler that switches on the tool key. The language handlers re-enable every language item,
 * disable the chosen one so it marks the active language, write that language into the application
 * configuration file and show a modal restart dialog. Single-rhythm import unpacks an archive,
 * scans the extracted XML into local values, appends one row to rythmeDS, saves the base and
 * reloads the data. Export does the reverse: it builds a one-row dataset, writes it to a temporary
 * XML file and packs it with the media files. Empty media and text fields travel as "_" so the
 * import can restore them as empty, and the metronome tempo is clamped to 10–300 before it drives
 * timerMetronome.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;
using System.Xml;
using Microsoft.DirectX.AudioVideoPlayback;
using Infragistics.Win.UltraWinToolbars;

namespace DidjEdit
{
	public partial class DEForm : System.Windows.Forms.Form
	{

		/// <summary>
		/// DecocheLangue must run before the chosen item is disabled, because it re-enables all six
		/// items; in the reverse order the current language would end up enabled again. Only the
		/// configuration value changes here, and the restart dialog is shown modally, so the
		/// handler returns after it closes.
		/// </summary>
		private void langue_portugais_Click(object sender, System.EventArgs e)
		{
			Infragistics.Win.UltraWinToolbars.PopupMenuTool menuLangue = ((Infragistics.Win.UltraWinToolbars.PopupMenuTool)(ultraToolbarsManager.Toolbars["MainMenuBar"].Tools["menuLangue"]));
			DecocheLangue();
			menuLangue.Tools["langue_portugais"].SharedProps.Enabled = false;
			EcritureFichierXMLConfig("Portuguese");
			LangueRedemarrage langue_redemarrage_portugais = new LangueRedemarrage();
			langue_redemarrage_portugais.ShowDialog();
		}

		/// <summary>
		/// Same sequence as the Portuguese handler, storing "Spanish" in the configuration.
		/// </summary>
		private void langue_espagnol_Click(object sender, System.EventArgs e)
		{
			Infragistics.Win.UltraWinToolbars.PopupMenuTool menuLangue = ((Infragistics.Win.UltraWinToolbars.PopupMenuTool)(ultraToolbarsManager.Toolbars["MainMenuBar"].Tools["menuLangue"]));
			DecocheLangue();
			menuLangue.Tools["langue_espagnol"].SharedProps.Enabled = false;
			EcritureFichierXMLConfig("Spanish");
			LangueRedemarrage langue_redemarrage_espagnol = new LangueRedemarrage();
			langue_redemarrage_espagnol.ShowDialog();
		}

		/// <summary>
		/// Same sequence as the Portuguese handler, storing "Italian" in the configuration.
		/// </summary>
		private void langue_italien_Click(object sender, System.EventArgs e)
		{
			Infragistics.Win.UltraWinToolbars.PopupMenuTool menuLangue = ((Infragistics.Win.UltraWinToolbars.PopupMenuTool)(ultraToolbarsManager.Toolbars["MainMenuBar"].Tools["menuLangue"]));
			DecocheLangue();
			menuLangue.Tools["langue_italien"].SharedProps.Enabled = false;
			EcritureFichierXMLConfig("Italian");
			LangueRedemarrage langue_redemarrage_italien = new LangueRedemarrage();
			langue_redemarrage_italien.ShowDialog();
		}

		/// <summary>
		/// Same sequence as the Portuguese handler, storing "German" in the configuration.
		/// </summary>
		private void langue_allemand_Click(object sender, System.EventArgs e)
		{
			Infragistics.Win.UltraWinToolbars.PopupMenuTool menuLangue = ((Infragistics.Win.UltraWinToolbars.PopupMenuTool)(ultraToolbarsManager.Toolbars["MainMenuBar"].Tools["menuLangue"]));
			DecocheLangue();
			menuLangue.Tools["langue_allemand"].SharedProps.Enabled = false;
			EcritureFichierXMLConfig("German");
			LangueRedemarrage langue_redemarrage_allemand = new LangueRedemarrage();
			langue_redemarrage_allemand.ShowDialog();
		}

		/// <summary>
		/// Resets the language menu so that no item is disabled; callers then disable one item to
		/// show the active language. The French and English items are reset here too, although
		/// their click handlers live elsewhere in the class.
		/// </summary>
		public void DecocheLangue()
		{
			Infragistics.Win.UltraWinToolbars.PopupMenuTool menuLangue = ((Infragistics.Win.UltraWinToolbars.PopupMenuTool)(ultraToolbarsManager.Toolbars["MainMenuBar"].Tools["menuLangue"]));
			menuLangue.Tools["langue_francais"].SharedProps.Enabled = true;
			menuLangue.Tools["langue_anglais"].SharedProps.Enabled = true;
			menuLangue.Tools["langue_espagnol"].SharedProps.Enabled = true;
			menuLangue.Tools["langue_italien"].SharedProps.Enabled = true;
			menuLangue.Tools["langue_allemand"].SharedProps.Enabled = true;
			menuLangue.Tools["langue_portugais"].SharedProps.Enabled = true;
		}

		private void im_credits_Click(object sender, System.EventArgs e)
		{
			// Shown modally, so the main form is blocked until the credits window closes.
			Form credits = new Crédits();
			credits.ShowDialog();
		}

		private void menu_legende_Click(object sender, System.EventArgs e)
		{
			Legende legende = new Legende();
			legende.ShowDialog();
		}

		/// <summary>
		/// ******************************************************************
		/// Cr&#233;ation du dataset
		/// </summary>
		/// <param name="nom">Nom du dataset cr&#233;&#233;</param>
		/// <returns>DataSet - Dataset cr&#233;&#233;</returns>
		public DataSet CreationDataSet(string nom)
		{
			// Builds an empty dataset named after nom, holding one table "rythme" with nine
			// nullable columns; niveau and indexDoc are decimal and the rest are strings. The
			// export fills this shape, and the names must match those read and written on
			// rythmeDS, because rows are addressed by column name.
			DataSet ds = new System.Data.DataSet(nom);
			DataTable myTable = new System.Data.DataTable("rythme"); 
			DataColumn nom1Column = new System.Data.DataColumn();
			nom1Column.DataType = System.Type.GetType("System.String");
			nom1Column.AllowDBNull = true;
			nom1Column.Caption = "nom";
			nom1Column.ColumnName = "nom";
			DataColumn texte1Column = new System.Data.DataColumn();
			texte1Column.DataType = System.Type.GetType("System.String");
			texte1Column.AllowDBNull = true;
			texte1Column.Caption = "texte";
			texte1Column.ColumnName = "texte";
			DataColumn son1Column = new System.Data.DataColumn();
			son1Column.DataType = System.Type.GetType("System.String");
			son1Column.AllowDBNull = true;
			son1Column.Caption = "son";
			son1Column.ColumnName = "son";
			DataColumn video1Column = new System.Data.DataColumn();
			video1Column.DataType = System.Type.GetType("System.String");
			video1Column.AllowDBNull = true;
			video1Column.Caption = "video";
			video1Column.ColumnName = "video";
			DataColumn image1Column = new System.Data.DataColumn();
			image1Column.DataType = System.Type.GetType("System.String");
			image1Column.AllowDBNull = true;
			image1Column.Caption = "image";
			image1Column.ColumnName = "image";
			DataColumn niveau1Column = new System.Data.DataColumn();
			niveau1Column.DataType = System.Type.GetType("System.Decimal");
			niveau1Column.AllowDBNull = true;
			niveau1Column.Caption = "niveau";
			niveau1Column.ColumnName = "niveau";
			DataColumn commentaire1Column = new System.Data.DataColumn();
			commentaire1Column.DataType = System.Type.GetType("System.String");
			commentaire1Column.AllowDBNull = true;
			commentaire1Column.Caption = "commentaire";
			commentaire1Column.ColumnName = "commentaire";
			DataColumn indexDoc1Column = new System.Data.DataColumn();
			indexDoc1Column.DataType = System.Type.GetType("System.Decimal");
			indexDoc1Column.AllowDBNull = true;
			indexDoc1Column.Caption = "indexDoc";
			indexDoc1Column.ColumnName = "indexDoc";
			DataColumn rtf1Column = new System.Data.DataColumn();
			rtf1Column.DataType = System.Type.GetType("System.String");
			rtf1Column.AllowDBNull = true;
			rtf1Column.Caption = "rtf";
			rtf1Column.ColumnName = "rtf";
			// Columns are added in this order, so their positional indexes run from nom at 0 to
			// rtf at 8.
			myTable.Columns.Add(nom1Column);
			myTable.Columns.Add(texte1Column);
			myTable.Columns.Add(son1Column);
			myTable.Columns.Add(video1Column);
			myTable.Columns.Add(image1Column);
			myTable.Columns.Add(niveau1Column);
			myTable.Columns.Add(commentaire1Column);
			myTable.Columns.Add(indexDoc1Column);
			myTable.Columns.Add(rtf1Column);
			ds.Tables.Add(myTable);
			return ds;
		}

		/// <summary>
		/// ******************************************************************
		/// ****** Fichier de Configuration
		/// *******************************************************************
		/// *******************************************************************
		/// </summary>
		public void EcritureFichierXMLConfig(String laLangue)
		{
			// Assumes fichierConfigDS is already loaded with at least two tables and a first row
			// in the second table; otherwise the indexer throws before anything is written. The
			// whole dataset then overwrites the file at the application's configuration path, and
			// only this one cell differs from what was loaded.
			fichierConfigDS.Tables[1].Rows[0][1] = laLangue;
			fichierConfigDS.WriteXml(AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
		}

		/// <summary>
		/// *******************************************************************
		/// Import de rythme
		/// </summary>
		private void menuRythmeImport_Click(object sender, System.EventArgs e)
		{

			// FileName is cleared so an earlier choice is not offered again. RestoreDirectory puts
			// the process working directory back after browsing, which matters because the export
			// writes its temporary XML relative to that directory.
			openFileDialogImport.FileName = "";
			openFileDialogImport.InitialDirectory = this._repertoire_rythme;
			openFileDialogImport.Filter = "Import files (*.rdata)|*.rdata";
			openFileDialogImport.FilterIndex = 2;
			openFileDialogImport.RestoreDirectory = true;

			if (openFileDialogImport.ShowDialog() == DialogResult.OK)
			{
				Stream myStream;
				// The stream is opened only to be closed again; the file is later used by its name
				// alone.
				if ((myStream = openFileDialogImport.OpenFile()) != null)
				{
					myStream.Close();
				}

				FileInfo fi = new FileInfo(openFileDialogImport.FileName);

				if (fi.Exists)
				{

					// ExtractZip receives the archive and the four destination folders and returns
					// the path of the extracted XML, which is parsed below and deleted at the end.
					String nouveauFichier = utilitaire.ExtractZip(fi.FullName, this._repertoire_rythme, this._repertoire_son, this._repertoire_video, this._repertoire_rtf);

					FileInfo fi2 = new FileInfo(nouveauFichier);

					// These defaults remain when an element is missing or empty, so a package
					// without niveau imports with level 0.
					String nom = "";
					String texte = "";
					String son = "";
					String video = "";
					String rtf = "";
					int niveau = 0;
					int indexdoc = 0;
					String commentaire = "";

					/// Recherche des nodes
					XmlTextReader reader = null;
					try
					{
						reader = new XmlTextReader(nouveauFichier);
						// With no resolver, no external DTD or entity is fetched while reading.
						// Skipping whitespace is what lets the single Read after a start tag land
						// on its text rather than on indentation.
						reader.XmlResolver = null;
						reader.WhitespaceHandling = WhitespaceHandling.None;
						while(reader.Read())
						{
							switch (reader.NodeType)
							{
									// The node is an element.
								case XmlNodeType.Element: 
									switch (reader.Name)
									{
										case "nom":
											// Each case advances one node past the start tag. For
											// <nom>Tala</nom> the reader stands on the text node
											// and Value is "Tala"; for <nom></nom> it stands on
											// the end tag and Value is "". If the next node is an
											// empty element, the value keeps its default.
											reader.Read();
											if(reader.IsEmptyElement) break;
											nom = reader.Value;
											break;
										case "texte":
											reader.Read();
											if(reader.IsEmptyElement) break;
											texte = reader.Value;
											break;
										case "son":
											reader.Read();
											if(reader.IsEmptyElement) break;
											son = reader.Value;
											break;
										case "video":
											reader.Read();
											if(reader.IsEmptyElement) break;
											video = reader.Value;
											break;
										case "rtf":
											reader.Read();
											if(reader.IsEmptyElement) break;
											rtf = reader.Value;
											break;
										case "commentaire":
											reader.Read();
											if(reader.IsEmptyElement) break;
											commentaire = reader.Value;
											break;
										case "indexDoc":
											reader.Read();
											if(reader.IsEmptyElement) break;
											// Convert.ToInt32 throws on non-numeric text. The
											// exception leaves the method after finally closes the
											// reader, so no row is added and nothing is saved.
											indexdoc = Convert.ToInt32(reader.Value);
											break;
										case "niveau":
											reader.Read();
											// Same guard as the other cases, written as a negated
											// condition; a text of "12" gives level 12.
											if(!reader.IsEmptyElement)
												niveau = Convert.ToInt32(reader.Value);
											break;
									}
									break;
								case  XmlNodeType.Text:
									switch (reader.Name)
									{
										case "nom":
											reader.Read();
											if(!reader.IsEmptyElement)
												nom = reader.Value;
											break;
									}
									break;
								case XmlNodeType.EndElement:
									break;
							}
						}
					}
					finally
					{
						// Runs on success and on a conversion failure alike, so the extracted file
						// is not left open.
						if (reader != null)
							reader.Close();
					}

					// The row is appended without checking names, so importing the same rhythm
					// twice gives two rows with the same nom.
					DataRow laRow = rythmeDS.Tables["rythme"].NewRow();
					laRow["nom"] = nom;
					// The "_" that the export writes for an empty text, sound, video or rtf is
					// stored back as empty.
					laRow["texte"] = texte == "_" ? "" : texte;
					laRow["son"] = son == "_" ? "" : son;
					laRow["video"] = video == "_" ? "" : video;
					// The package carries no image, so an imported rhythm always starts with an
					// empty image field.
					laRow["image"] = "";
					laRow["niveau"] = niveau;
					laRow["commentaire"] = commentaire;
					laRow["indexDoc"] = 0;
					laRow["rtf"] = rtf == "_" ? "" : rtf;
					rythmeDS.Tables["rythme"].Rows.Add(laRow);

					// The path is a plain concatenation, so _repertoire_rythme must end with a
					// directory separator. The base is saved before InitialisationDonnees is
					// called and before the extracted XML is deleted.
					rythmeDS.WriteXml(_repertoire_rythme + _nom_fichier_rythme);

					InitialisationDonnees();


					// The extracted XML is removed only after it has been read and the base saved,
					// unless it is the base itself (the package of a complete export holds it); the
					// sound, video and rtf files extracted next to it stay in their folders.
					if (fi2.FullName != new FileInfo(_repertoire_rythme + _nom_fichier_rythme).FullName)
						fi2.Delete();
					// Reached only when the chosen file still exists after the dialog; otherwise
					// the handler ends without any message.
					MessageBox.Show("Import - OK !","PlayDidj", MessageBoxButtons.OK);
				}
			}
		}

		/// <summary>
		/// ***************************************************************
		///  Export de rythme
		/// </summary>
		private void menuRythmeExport_Click(object sender, System.EventArgs e)
		{
			// Media paths are built by prefixing each folder to the stored file name. When a field
			// is empty the result is the bare folder path, and that path still goes into the list
			// handed to AddZip.
			string nom = rythmeActif.Nom;
			int niveau = rythmeActif.Niveau;
			string texte = rythmeActif.Texte;
			string son = this._repertoire_son + rythmeActif.Son;
			string video = this._repertoire_video + rythmeActif.Video;
			string rtf = this._repertoire_rtf + rythmeActif.Rtf;
			string commentaire = rythmeActif.Commentaire;
			
			DataSet ds = CreationDataSet("export");
			DataRow laRow = ds.Tables["rythme"].NewRow();
			string sonSav;
			string videoSav;
			string rtfSav;
			// Empty values become "_" so each element holds text in the XML; the import turns "_"
			// back into "". For example, a rhythm with no sound exports son as "_" and is imported
			// with son as "". nom and commentaire get no placeholder.
			if(rythmeActif.Son=="")
				sonSav = "_";
			else
				sonSav = rythmeActif.Son;
			if(rythmeActif.Video=="")
				videoSav = "_";
			else
				videoSav = rythmeActif.Video;
			if(rythmeActif.Rtf=="")
				rtfSav = "_";
			else
				rtfSav = rythmeActif.Rtf;
			if(rythmeActif.Texte=="")
				texte = "_";
			else
				texte = rythmeActif.Texte;
			laRow["nom"] = nom;
			laRow["texte"] = texte;
			laRow["son"] = sonSav;
			laRow["video"] = videoSav;
			// The int level is stored in the decimal column created by CreationDataSet.
			laRow["niveau"] = niveau;
			laRow["commentaire"] = commentaire;
			laRow["indexDoc"] = 0;
			laRow["rtf"] = rtfSav;
			ds.Tables["rythme"].Rows.Add(laRow);
			// The XML is written in the current working directory under the last part of the rhythm
			// name, so a name containing path characters stays in that folder; an existing file of
			// that name is overwritten and then deleted.
			string chemin = Path.GetFileName(nom) + ".xml";
			ds.WriteXml(chemin);
			// AddZip receives the rhythm name, the files in the order rtf, sound, video and then
			// the XML, and the rhythm folder.
			String[] laListe = {rtf, son, video, chemin};

			utilitaire.AddZip(nom, laListe, _repertoire_rythme);

			FileInfo fi = new FileInfo(chemin);
			// The temporary XML is deleted only after AddZip returns; if AddZip throws, the file
			// stays in the working directory.
			fi.Delete();

			MessageBox.Show("Export - OK !", "PlayDidj", MessageBoxButtons.OK);

		}

		/// <summary>
		/// *******************************************************************
		/// ******************************************************************
		/// Import de base
		/// </summary>
		private void menuRythmeImportComplet_Click(object sender, System.EventArgs e)
		{

			/// Import de base
			this.listeRythmeImportComplet();
		}

		/// <summary>
		/// **************************************************************
		/// Export de base
		/// </summary>
		private void menuRythmeExportComplet_Click(object sender, System.EventArgs e)
		{
			/// Export de base
			this.listeRythmeExportComplet();
		}

		/// <summary>
		/// *******************************************************************
		/// ****************************************************************'
		/// Remise a zero de la base
		/// </summary>
		private void menuRythmeMiseAZero_Click(object sender, System.EventArgs e)
		{
			string message = "Voulez-vous vraiment mettre à zéro la base ? (Tous les fichiers (audio, vidéo, ...) seront supprimés) - Do you really want to reset the rythm database ?";
			string caption = "PlayDidj";
			MessageBoxButtons buttons = MessageBoxButtons.YesNo;
			DialogResult result;
			// Only an explicit Yes continues to listRythmeRAZBase; No or closing the box leaves
			// the base untouched.
			result = MessageBox.Show(this, message, caption, buttons,
				MessageBoxIcon.Question, MessageBoxDefaultButton.Button1,
				MessageBoxOptions.RightAlign);
			if (result == DialogResult.Yes)
			{
				this.listeRythmeRAZBase();
			}
		}

		/// <summary>
		/// ***************************************************************
		/// Metronome
		/// </summary>
		private void im_metronome_start_Click(object sender, System.EventArgs e)
		{
			int valeurMetro = 0;
			// getMetronomeValeur already clamps the value, rewrites the box and sets the interval;
			// the interval is set again from the returned value before the timer starts.
			valeurMetro = getMetronomeValeur(((Infragistics.Win.UltraWinToolbars.TextBoxTool)ultraToolbarsManager.Toolbars["ToolBarMetronome"].Tools["MetronomeTempo"]).Text);	
			this.timerMetronome.Interval = this.utilitaire.BpmToMs(valeurMetro);
			this.timerMetronome.Start();

			// The running state is shown by swapping in the alternate play image; the stop handler
			// puts the normal image back.
			ultraToolbarsManager.Toolbars["ToolBarMetronome"].Tools["MetronomeStart"].SharedProps.AppearancesSmall.Appearance.Image = image_son_play_d;

		}

		private void im_metronome_stop_Click(object sender, System.EventArgs e)
		{
			// Stopping also clears the indicator's background to transparent, so it does not stay
			// coloured from the last tick.
			this.timerMetronome.Stop();
			ultraToolbarsManager.Toolbars["ToolBarMetronome"].Tools["MetronomeStart"].SharedProps.AppearancesSmall.Appearance.Image = image_son_play;
			ultraToolbarsManager.Toolbars["ToolBarMetronome"].Tools["VoyantMetronomeTB"].SharedProps.AppearancesSmall.AppearanceOnToolbar.BackColor = Color.Transparent;
		}

		/// <summary>
		/// Reads the tempo straight from the MetronomeTempo box rather than from valtxt, clamps it,
		/// writes any corrected value back to the box and sets the timer interval as a side effect.
		/// Examples: "5" gives 10 and the box shows "10"; "400" gives 300; "abc", "" or a number
		/// too large for an int throws inside the try, and the catch sets 100.
		/// </summary>
		public int getMetronomeValeur(string valtxt)
		{
			int returnVal = 0;
			int valeurMin = 10;
			int valeurMax = 300;
			int valeurDefaut = 100;

			try
			{
				returnVal = Convert.ToInt32(((Infragistics.Win.UltraWinToolbars.TextBoxTool)ultraToolbarsManager.Toolbars["ToolBarMetronome"].Tools["MetronomeTempo"]).Text);

				if(returnVal<valeurMin)
				{
					returnVal = valeurMin;
					((Infragistics.Win.UltraWinToolbars.TextBoxTool)ultraToolbarsManager.Toolbars["ToolBarMetronome"].Tools["MetronomeTempo"]).Text = valeurMin.ToString();
				}
				if(returnVal>valeurMax)
				{
					returnVal = valeurMax;
					((Infragistics.Win.UltraWinToolbars.TextBoxTool)ultraToolbarsManager.Toolbars["ToolBarMetronome"].Tools["MetronomeTempo"]).Text = valeurMax.ToString();
				}

				timerMetronome.Interval = this.utilitaire.BpmToMs(returnVal);

				return returnVal;
			}
			catch
			{
				timerMetronome.Interval = this.utilitaire.BpmToMs(valeurDefaut);
				((Infragistics.Win.UltraWinToolbars.TextBoxTool)ultraToolbarsManager.Toolbars["ToolBarMetronome"].Tools["MetronomeTempo"]).Text = valeurDefaut.ToString();

				return valeurDefaut;
			}

			
		}

		/// <summary>
		/// *************************************************************
		/// Volume
		/// </summary>
		private void tb_volume_Scroll(object sender, System.EventArgs e)
		{
			// The cast assumes the event comes from a TrackBar. The computed volume is kept in the
			// field as well as applied, so a player that does not exist yet can still pick it up
			// from volume.
			TrackBar trackbar = (TrackBar)sender;
			volume = this.utilitaire.CalculVolumeSon(trackbar.Value);
			if(audioPlayer != null)
				audioPlayer.Volume = volume;
			if(RythmeVideo != null)
				RythmeVideo.Audio.Volume = volume;
		}

		/// <summary>
		/// *************************************************************
		/// Menu
		/// </summary>
		private void ultraToolbarsManager_ToolClick(object sender, ToolClickEventArgs e)
		{
			// Menu items and toolbar buttons with different keys lead to the same handlers. The
			// Play and PlayContinu keys differ only in the loop flag, which must be set before the
			// shared play handler runs. Top-level menu keys and any unknown key do nothing.
			switch (e.Tool.Key)
			{
				case "menuRythme":
				case "menuSon":
				case "menuVideo":
				case "menuItem1":
					break;
				case "menuRythmeEditer":
					im_rythme_modif_Click(sender, e);
					break;
				case "menuRythmeNouveau":
					im_rythme_ajout_Click(sender, e);
					break;
				case "menuRythmeSupprimer":
					im_rythme_supprimer_Click(sender, e);
					break;
				case "menuRythmeImport":
					menuRythmeImport_Click(sender, e);
					break;
				case "menuRythmeExport":
					menuRythmeExport_Click(sender, e);
					break;
				case "menuRythmeImportComplet":
					menuRythmeImportComplet_Click(sender, e);
					break;
				case "menuRythmeExportComplet":
					menuRythmeExportComplet_Click(sender, e);
					break;
				case "menuRythmeMiseAZero":
					menuRythmeMiseAZero_Click(sender, e);
					break;
				case "menuSonPlay":
					enBoucleAudio = false;
					im_son_play_Click(sender, e);
					break;
				case "menuSonPlayContinu":
					enBoucleAudio = true;
					im_son_play_Click(sender, e);
					break;
				case "menuSonStop":
					im_son_stop_Click(sender, e);
					break;
				case "menuSonPause":
					im_son_pause_Click(sender, e);
					break;
				case "menuSonPlus":
					im_son_plus_Click(sender, e);
					break;
				case "menuSonMoins":
					im_son_moins_Click(sender, e);
					break;
				case "menuVideoPlay":
					enBoucleVideo = false;
					im_video_play_Click(sender, e);
					break;
				case "menuVideoPlayContinu":
					enBoucleVideo = true;
					im_video_play_Click(sender, e);
					break;
				case "menuVideoStop":
					im_video_stop_Click(sender, e);
					break;
				case "menuVideoPause":
					im_video_pause_Click(sender, e);
					break;
				case "menuVideoPlus":
					im_video_plus_Click(sender, e);
					break;
				case "menuVideoMoins":
					im_video_moins_Click(sender, e);
					break;
				case "menuVideoPleinEcran":
					bt_fullScreen_Click(sender, e);
					break;
				case "langue_francais":
					langue_francais_Click(sender, e);
					break;
				case "langue_anglais":
					langue_anglais_Click(sender, e);
					break;
				case "langue_espagnol":
					langue_espagnol_Click(sender, e);
					break;
				case "langue_italien":
					langue_italien_Click(sender, e);
					break;
				case "langue_allemand":
					langue_allemand_Click(sender, e);
					break;
				case "langue_portugais":
					langue_portugais_Click(sender, e);
					break;
				case "menuAide":
					AfficheAide();
					break;
				case "menuAideLegende":
					menu_legende_Click(sender, e);
					break;
				case "menuAideCredits":
					im_credits_Click(sender, e);
					break;
				case "menuAideAide":
					AfficheAide();
					break;
				case "Editer":
					im_rythme_modif_Click(sender, e);
					break;
				case "Nouveau":
					im_rythme_ajout_Click(sender, e);
					break;
				case "Supprimer":
					im_rythme_supprimer_Click(sender, e);
					break;
				case "Import":
					menuRythmeImport_Click(sender, e);
					break;
				case "Export":
					menuRythmeExport_Click(sender, e);
					break;
				case "SonMoins":
					im_son_moins_Click(sender, e);
					break;
				case "SonPlay":
					enBoucleAudio = false;
					im_son_play_Click(sender, e);
					break;
				case "SonPlayContinu":
					enBoucleAudio = true;
					im_son_play_Click(sender, e);
					break;
				case "SonPause":
					im_son_pause_Click(sender, e);
					break;
				case "SonStop":
					im_son_stop_Click(sender, e);
					break;
				case "SonPlus":
					im_son_plus_Click(sender, e);
					break;
				case "VideoMoins":
					im_video_moins_Click(sender, e);
					break;
				case "VideoPlay":
					enBoucleVideo = false;
					im_video_play_Click(sender, e);
					break;
				case "VideoPlayContinu":
					enBoucleVideo = true;
					im_video_play_Click(sender, e);
					break;
				case "VideoPause":
					im_video_pause_Click(sender, e);
					break;
				case "VideoStop":
					im_video_stop_Click(sender, e);
					break;
				case "VideoPlus":
					im_video_plus_Click(sender, e);
					break;
				case "VideoPleinEcran":
					bt_fullScreen_Click(sender, e);
					break;
				case "MetronomeStart":
					im_metronome_start_Click(sender, e);
					break;
				case "MetronomeStop":
					im_metronome_stop_Click(sender, e);
					break;
				case "MetronomeTempo":
					// Interacting with the tempo box re-clamps the value and updates the timer
					// interval, which also changes the rate of a metronome that is already
					// running.
					getMetronomeValeur(((Infragistics.Win.UltraWinToolbars.TextBoxTool)ultraToolbarsManager.Toolbars["ToolBarMetronome"].Tools["MetronomeTempo"]).Text);
					break;
				case "menuSonRecord":
					im_son_record_Click(sender, e);
					break;
				case "SonRecord":
					im_son_record_Click(sender, e);
					break;
				case "menuAideSite":
					AfficheSite();
					break;
			}
		}



		/// <summary>
		/// *************************************************************************
		/// Ouverture de la page Web
		/// </summary>
		/// <param name="webLink"></param>
		private void AppelPageWeb(string webLink)
		{
			try 
			{
				// Process.Start hands the link to the shell, so a web address opens in the default
				// browser and a file path opens with its associated program.
				Process.Start(webLink);
			}
			catch(System.ComponentModel.Win32Exception w32ex)
			{
				// Only a Win32Exception with this error code shows its message; any other
				// Win32Exception is swallowed without notice.
				if(w32ex.ErrorCode == -2147467259)
				{
					MessageBox.Show(w32ex.Message);
				}
			}
			catch(Exception ex) 
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// *************************************************************************
		/// Ouverture du site Web
		/// </summary>
		private void AfficheSite()
		{
			String lien = "http://www.rhythm-site.example";
			AppelPageWeb(lien);
		}

		/// <summary>
		/// Affichage de l'aide
		/// </summary>
		private void AfficheAide()
		{
			// Every backslash in the documentation folder is doubled before the page name is
			// appended, so C:\App\doc\ becomes C:\\App\\doc\\index-aide-Anglais.htm for English.
			// Any language without a case, including an unset one, falls back to the French page.
			String débutLien = @"\\";
			String racineLien = @"\";
			String copieLien = _repertoire_doc;
			copieLien = copieLien.Replace(racineLien,débutLien);
			switch(_language)
			{
				case "French" :
					copieLien += @"index-aide-Francais.htm";
					break;
				case "German" :
					copieLien += @"index-aide-Allemand.htm";
					break;
				case "English" :
					copieLien += @"index-aide-Anglais.htm";
					break;
				case "Italian" :
					copieLien += @"index-aide-Italien.htm";
					break;
				case "Spanish" :
					copieLien += @"index-aide-Espagnol.htm";
					break;
				case "Portuguese" :
					copieLien += @"index-aide-Portugais.htm";
					break;
				default:
					copieLien += @"index-aide-Francais.htm";
					break;
			}
			AppelPageWeb(copieLien);
		}

		/// <summary>
		/// Plain accessors over form fields with no validation; the folder value is later
		/// concatenated directly with file names, so it needs a trailing separator.
		/// </summary>
		public String RepertoireSon
		{
			set
			{
				this._repertoire_son = value;
			}
			get
			{
				return this._repertoire_son;
			}
		}
		public String RepertoireCourant
		{
			set
			{
				this.repertoire_courant = value;
			}
			get
			{
				return this.repertoire_courant;
			}
		}

		public Bitmap ImageSonPlay
		{
			set
			{
				this.image_son_play = value;
			}
			get
			{
				return this.image_son_play;
			}
		}
		/// <summary>
		/// The alternate play image is the one the metronome start handler shows while the timer
		/// runs.
		/// </summary>
		public Bitmap ImageSonPlayD
		{
			set
			{
				this.image_son_play_d = value;
			}
			get
			{
				return this.image_son_play_d;
			}
		}
		public Bitmap ImageSonStop
		{
			set
			{
				this.image_son_stop = value;
			}
			get
			{
				return this.image_son_stop;
			}
		}
		public Bitmap ImageSonStopD
		{
			set
			{
				this.image_son_stop_d = value;
			}
			get
			{
				return this.image_son_stop_d;
			}
		}
	}
}
