/*
 * Implements the rhythm list part of the main form: choosing, showing, adding, editing, deleting,
 * importing and exporting rhythms, plus the video, audio and metronome controls tied to them. A
 * selection in RythmeLV reaches rythmeActivation, which sets rythmeActif and loads the rhythm's
 * comment, video, sound, RTF text and status bar. Each change to the list is first made on the
 * "rythme" table of rythmeDS, which is then written to the rhythm XML file and reloaded through
 * InitialisationDonnees. Row positions in that table are taken as a rhythm's Index minus 1, so
 * Index is 1-based and must follow row order. ResetAffichageRythme and InitAffichageRythme switch
 * the rhythm menu and toolbar between the "nothing selected" and "rhythm selected" states.
 */
using System;
using System.IO;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;
using System.Threading;

using Microsoft.DirectX.AudioVideoPlayback;
using Zip;

using Infragistics.Win.UltraWinToolbars;

namespace DidjEdit
{
	/// <summary>
	/// Description résumée de DEForm.
	/// </summary>
	
	public partial class DEForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Runs only when both a rhythm and a video player exist; otherwise the toolbar and menu
		/// are left as they are.
		/// </summary>
		public void StopVideo()
		{
			PopupMenuTool menuVideo = (PopupMenuTool)this.ultraToolbarsManager.Toolbars["MainMenuBar"].Tools["menuVideo"];
			if (rythmeActif != null && RythmeVideo != null)
			{
				// Cleared first so the seek handlers, which require videoPlaying, stop reacting
				// once the video is stopped.
				videoPlaying = false;								
				RythmeVideo.Stop();

				// After a stop only Play stays usable on the toolbar; Pause, Stop and the ±10
				// second seeks are disabled.
				ultraToolbarsManager.Toolbars["ToolBarVideo"].Tools["VideoPause"].SharedProps.Enabled = false;
				ultraToolbarsManager.Toolbars["ToolBarVideo"].Tools["VideoStop"].SharedProps.Enabled = false;
				ultraToolbarsManager.Toolbars["ToolBarVideo"].Tools["VideoPlay"].SharedProps.Enabled = true;
				
				// Resets the play, continuous-play and pause icons to their normal images.
				ultraToolbarsManager.Toolbars["ToolBarVideo"].Tools["VideoPlay"].SharedProps.AppearancesSmall.Appearance.Image = image_video_play;
				ultraToolbarsManager.Toolbars["ToolBarVideo"].Tools["VideoPlayContinu"].SharedProps.AppearancesSmall.Appearance.Image = image_video_play_continu;
				ultraToolbarsManager.Toolbars["ToolBarVideo"].Tools["VideoPause"].SharedProps.AppearancesSmall.Appearance.Image = image_video_pause;
				ultraToolbarsManager.Toolbars["ToolBarVideo"].Tools["VideoPlus"].SharedProps.Enabled = false;
				ultraToolbarsManager.Toolbars["ToolBarVideo"].Tools["VideoMoins"].SharedProps.Enabled = false;


				// Same state applied to the video menu, so menu and toolbar stay in step.
				menuVideo.Tools["menuVideoStop"].SharedProps.Enabled = false;
				menuVideo.Tools["menuVideoPause"].SharedProps.Enabled = false;

				menuVideo.Tools["menuVideoPause"].SharedProps.AppearancesSmall.Appearance.Image = image_video_pause;
				

				menuVideo.Tools["menuVideoPlay"].SharedProps.Enabled = true;
				menuVideo.Tools["menuVideoPlay"].SharedProps.AppearancesSmall.Appearance.Image = image_video_play; 
				menuVideo.Tools["menuVideoPlayContinu"].SharedProps.Enabled = true;
				menuVideo.Tools["menuVideoPlayContinu"].SharedProps.AppearancesSmall.Appearance.Image = image_video_play_continu; 
				menuVideo.Tools["menuVideoPlus"].SharedProps.Enabled = false;
				menuVideo.Tools["menuVideoMoins"].SharedProps.Enabled = false;
				
			}
		}
		
		/// <summary>
		/// Toggles the full-screen flag. Switching it on makes the player full screen at once only
		/// if a video is playing; switching it off changes only the flag.
		/// </summary>
		private void bt_fullScreen_Click(object sender, System.EventArgs e)
		{
			if (this.videoFullScreen == true)
				this.videoFullScreen = false;
			else
			{
				this.videoFullScreen = true;
				if (this.RythmeVideo.Playing == true)
				{
					this.RythmeVideo.Fullscreen = true;
				}
			}
		}

		/// <summary>
		/// Moves the video forward 10 seconds while it is playing and not paused. The jump is
		/// skipped when it would pass the end: at 55 s of a 60 s video the target 65 s exceeds
		/// Duration, so nothing happens.
		/// </summary>
		private void bt_video_plus_Click(object sender, System.EventArgs e)
		{
			if (rythmeActif != null && RythmeVideo != null && videoPlaying == true && RythmeVideo.Paused == false)
			{
				double val = RythmeVideo.CurrentPosition;
				double newVal = val + 10.0;
				if (newVal <= RythmeVideo.Duration)
				{
					// The player is stopped, repositioned and restarted rather than being moved
					// while it plays.
					RythmeVideo.Stop();
					RythmeVideo.CurrentPosition = newVal;
					RythmeVideo.Play();
				}
			}
		}

		/// <summary>
		/// Moves the video back 10 seconds under the same conditions; a target below zero is
		/// ignored, so at 4 s the call does nothing.
		/// </summary>
		private void bt_video_moins_Click(object sender, System.EventArgs e)
		{
			if (rythmeActif != null && RythmeVideo != null && videoPlaying == true && RythmeVideo.Paused == false)
			{
				double val = RythmeVideo.CurrentPosition;
				double newVal = val - 10.0;
				if (newVal >= 0.0)
				{
					RythmeVideo.Stop();
					RythmeVideo.CurrentPosition = newVal;
					RythmeVideo.Play();
				}
			}
		}

	
		/// <summary>
		/// Same backward seek as bt_video_moins_Click, but it also requires the toolbar's
		/// VideoMoins tool to be enabled, which StopVideo turns off.
		/// </summary>
		private void im_video_moins_Click(object sender, System.EventArgs e)
		{

			if (ultraToolbarsManager.Toolbars["ToolBarVideo"].Tools["VideoMoins"].SharedProps.Enabled && rythmeActif != null && RythmeVideo != null && videoPlaying == true && RythmeVideo.Paused == false)
			{
				double val = RythmeVideo.CurrentPosition;
				double newVal = val - 10.0;
				if (newVal >= 0.0)
				{
					RythmeVideo.Stop();
					RythmeVideo.CurrentPosition = newVal;
					RythmeVideo.Play();
				}
			}
		}

		/// <summary>
		/// Same forward seek as bt_video_plus_Click, with the added condition that the VideoPlus
		/// tool is enabled.
		/// </summary>
		private void im_video_plus_Click(object sender, System.EventArgs e)
		{
			if (ultraToolbarsManager.Toolbars["ToolBarVideo"].Tools["VideoPlus"].SharedProps.Enabled && rythmeActif != null && RythmeVideo != null && videoPlaying == true && RythmeVideo.Paused == false)
			{
				double val = RythmeVideo.CurrentPosition;
				double newVal = val + 10.0;
				if (newVal <= RythmeVideo.Duration)
				{
					RythmeVideo.Stop();
					RythmeVideo.CurrentPosition = newVal;
					RythmeVideo.Play();
				}
			}
		}

		/// <summary>
		/// Maps a level to its icon in imageListConfig: levels 1 to 5 take images 0 to 4 (level 3
		/// gives Images[2]), and any other value, including 0, negative numbers or 6 and above,
		/// takes image 5.
		/// </summary>
		public System.Drawing.Image NiveauImage(int niv)
		{
			System.Drawing.Image image;
		
			switch(niv)
			{
				case 1:
					image = imageListConfig.Images[0];
					break;
				case 2:
					image = imageListConfig.Images[1];
					break;
				case 3:
					image = imageListConfig.Images[2];
					break;
				case 4:
					image = imageListConfig.Images[3];
					break;
				case 5:
					image = imageListConfig.Images[4];
					break;
				default:
					image = imageListConfig.Images[5];
					break;
			}
			return image;
		}
	
		/// <summary>
		/// A double click opens the edit dialog, through the same path as the Editer tool.
		/// </summary>
		private void RythmeLV_DoubleClick(object sender, System.EventArgs e)
		{
			im_rythme_modif_Click(sender, e);
		}
	
		private void RythmeLV_Click(object sender, System.EventArgs e)
		{
			RythmeLV_RythmeSelection(sender, e);
		}
	
		/// <summary>
		/// Sorts the list on the clicked column: columns 0 and 2 are compared as integers, column 1
		/// and every other column as strings. A new comparer is set on each click before Sort is
		/// called.
		/// </summary>
		private void RythmeLV_ColumnClick(object sender, System.Windows.Forms.ColumnClickEventArgs e)
		{
			int colNum = e.Column;
    
			colNum.ToString();
			switch (colNum)
			{
				case 0:
					// Create an instance of the ListViewItemComparer class,
					// and assign it to the ListViewItemSorter property.
					this.RythmeLV.ListViewItemSorter = new ListViewItemComparerInt(e.Column);
					// Call the Sort method to manually sort.
					RythmeLV.Sort();
					break;
				case 1:
					// Create an instance of the ListViewItemComparer class,
					// and assign it to the ListViewItemSorter property.
					this.RythmeLV.ListViewItemSorter = new ListViewItemComparerString(e.Column);
					// Call the Sort method to manually sort.
					RythmeLV.Sort();
					break;
				case 2:
					// Create an instance of the ListViewItemComparer class,
					// and assign it to the ListViewItemSorter property.
					this.RythmeLV.ListViewItemSorter = new ListViewItemComparerInt(e.Column);
					// Call the Sort method to manually sort.
					RythmeLV.Sort();
					break;
				default:
					// Create an instance of the ListViewItemComparer class,
					// and assign it to the ListViewItemSorter property.
					this.RythmeLV.ListViewItemSorter = new ListViewItemComparerString(e.Column);
					// Call the Sort method to manually sort.
					RythmeLV.Sort();
					break;
			}
		}

		private void RythmeLV_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			RythmeLV_RythmeSelection(sender, e);
		}
  
		/// <summary>
		/// Enables the rhythm tools before checking the selection, so they are enabled even when
		/// nothing is selected. Shared by the click and selection-changed handlers; sender must be
		/// the ListView.
		/// </summary>
		private void RythmeLV_RythmeSelection(object sender, System.EventArgs e)
		{
      
			InitAffichageRythme();

			ListView listv = (ListView)sender;
			if (listv.SelectedItems.Count != 0)
			{
				ListViewItem lvItem = listv.SelectedItems[0];

				// The first column holds the 1-based rhythm number; it is turned into a 0-based
				// position, so a row showing "3" gives j = 2. Text that is not a number makes
				// Convert.ToInt32 throw.
				int j = (Convert.ToInt32(lvItem.SubItems[0].Text) - 1);
				// The video panel is hidden on every new selection.
				this.videoPanel.Visible = false;
							
				if (j >= 0)
				{
					// The rhythm is read at position j of listeDico and becomes the active one.
					Rythme leRythme = (Rythme)this.listeDico.GetByIndex(j);
					this.rythmeActif = leRythme;
					this.rythmeActivation(rythmeActif);
					this.rythmeActif = leRythme;
					this.rythmeActivation(rythmeActif);
				}
			
			}
		}

		/// <summary>
		/// Loads a rhythm into the display; null clears the display instead and leaves rythmeActif
		/// unchanged.
		/// </summary>
		private void rythmeActivation(Rythme leRythme)
		{
			if (leRythme == null)
			{
				ResetAffichageRythme();
				return;
			}

			this.rythmeActif = leRythme;

			//Mise a jour des controles graphiques
			this.lab_commentaire.Text  = leRythme.Commentaire;

			//Mise a jour du lecteur video
			String fichierVideo = this._repertoire_video + leRythme.Video;
			// The video file name is prefixed with the video directory, while the sound name below
			// is passed to initAudio as stored.
			this.initVideo(fichierVideo);

			//Mise a jour du lecteur audio
			String fichierSon = leRythme.Son;
			// The RTF text is loaded from the RTF directory. The box is cleared before loading, so
			// if loading throws, the exception is swallowed and the box stays empty.
			this.initAudio(fichierSon);

			//Mise à jour de l'editeur texte rythme didjeridoo
			try
			{
				String fichierRtf = this._repertoire_rtf + leRythme.Rtf;
				this.richTextBoxCentre.Clear();
				this.richTextBoxCentre.LoadFile(fichierRtf);
			}
			catch(Exception)
			{
			}

			//Configuration du focus
			this.RythmeLV.Focus();

			//Ecriture du nom du rtf dans la barre de statut
			this.barreDeStatuts.Panels[0].Text = leRythme.Nom;
			// Panel 0 shows the rhythm name and panel 1 the level text built by utilitaire.Niveau.
			this.barreDeStatuts.Panels[1].Text = " Niveau " + this.utilitaire.Niveau(leRythme.Niveau);

		}

		/// <summary>
		/// Overwrites the table row of the edited rhythm, found at ancienRythme.Index - 1, with the
		/// new values, then saves the XML file and reloads the data.
		/// </summary>
		private void listeRythmeModif(Rythme ancienRythme, Rythme nouveauRythme)
		{
			//Editeur de rythme
			this.rythmeDS.Tables["rythme"].Rows[ancienRythme.Index-1]["nom"] = nouveauRythme.Nom;
			this.rythmeDS.Tables["rythme"].Rows[ancienRythme.Index-1]["texte"] = nouveauRythme.Texte;
			this.rythmeDS.Tables["rythme"].Rows[ancienRythme.Index-1]["son"] = nouveauRythme.Son;
			this.rythmeDS.Tables["rythme"].Rows[ancienRythme.Index-1]["video"] = nouveauRythme.Video;
			// The image column is written back with its current value, so an edit keeps the row's
			// image unchanged.
			this.rythmeDS.Tables["rythme"].Rows[ancienRythme.Index-1]["image"] = this.rythmeDS.Tables["rythme"].Rows[ancienRythme.Index-1]["image"].ToString();
			this.rythmeDS.Tables["rythme"].Rows[ancienRythme.Index-1]["niveau"] = nouveauRythme.Niveau;
			this.rythmeDS.Tables["rythme"].Rows[ancienRythme.Index-1]["commentaire"] = nouveauRythme.Commentaire;
			// indexDoc is taken from the new rhythm's Index.
			this.rythmeDS.Tables["rythme"].Rows[ancienRythme.Index-1]["indexDoc"] = nouveauRythme.Index;
			this.rythmeDS.Tables["rythme"].Rows[ancienRythme.Index-1]["rtf"] = nouveauRythme.Rtf;

			//Save dans le fichier rythme
			this.rythmeDS.WriteXml(this._repertoire_rythme + this._nom_fichier_rythme);

			//Init des rythmes
			this.InitialisationDonnees();
		}
	
		/// <summary>
		/// Removes the row at leRythme.Index - 1 and saves at once; rows after it move up one
		/// position.
		/// </summary>
		private void listeRythmeSuppression(Rythme leRythme)
		{
		
			//Recup de la table
			DataTable tableRythme = this.rythmeDS.Tables["rythme"];

			//Suppression de l'indexe correspondant au Rythme
			tableRythme.Rows.RemoveAt(leRythme.Index-1);

			//Save dans le fichier rythme
			this.rythmeDS.WriteXml(this._repertoire_rythme + this._nom_fichier_rythme);

			// When the last row has gone the display is reset, since no rhythm is left to show.
			if (tableRythme.Rows.Count == 0)
			{
				this.rythmeActivation(null);
			}

			//Init des rythmes
			this.InitialisationDonnees();
		}
	
		/// <summary>
		/// Appends a new row built from the rhythm, saves the file, shows the rhythm and reloads
		/// the data. The row goes to the end of the table, which matches the Index of Count + 1
		/// given by im_rythme_ajout_Click: with 4 rows the new rhythm has Index 5 and lands at
		/// position 4.
		/// </summary>
		private void listeRythmeAjout(Rythme nouveauRythme)
		{
						
			//Recup de la table
			DataTable tableRythme = this.rythmeDS.Tables["rythme"];

			//CreationRow nouveauRythme
			DataRow rowRythme = tableRythme.NewRow();
			
			rowRythme["nom"] = nouveauRythme.Nom;
			rowRythme["texte"] = nouveauRythme.Texte;
			rowRythme["son"] = nouveauRythme.Son;
			rowRythme["video"] = nouveauRythme.Video;
			// New rows always start with an empty image.
			rowRythme["image"] = "";
			rowRythme["niveau"] = nouveauRythme.Niveau;
			rowRythme["commentaire"] = nouveauRythme.Commentaire;
			rowRythme["indexDoc"] = nouveauRythme.Index;
			rowRythme["rtf"] = nouveauRythme.Rtf;

			//Ajout nouveauRythme
			this.rythmeDS.Tables["rythme"].Rows.Add(rowRythme);

			//Save dans le fichier rythme
			this.rythmeDS.WriteXml(this._repertoire_rythme + this._nom_fichier_rythme);

			//Activation nouveauRythme
			this.rythmeActivation(nouveauRythme);

			//Init des rythmes
			this.InitialisationDonnees();
		}
	
		/// <summary>
		/// Clears the whole base: the display is reset, files in the sound, video and RTF
		/// directories are deleted, the table is emptied and written out, and the data is reloaded.
		/// </summary>
		private void listeRythmeRAZBase()
		{
			ResetAffichageRythme();

			//Suppression de tous les fichiers contenus dans la base son vidéo et rtf
			DirectoryInfo diSon = new DirectoryInfo(this._repertoire_son);
			// Only files directly inside each directory are deleted; subdirectories are not
			// visited.
			FileInfo[] fileSon = diSon.GetFiles();
			foreach (FileInfo fi in fileSon)
			{
				// The metronome file is kept in the sound directory so the metronome still works
				// after a reset.
				if (fi.Name != this.fichierMetronome)
					fi.Delete();
			}

			DirectoryInfo diVideo = new DirectoryInfo(this._repertoire_video);
			FileInfo[] fileVideo = diVideo.GetFiles();
			foreach (FileInfo fi in fileVideo)
			{
				// Every file in the video directory is deleted, with no exception.
				fi.Delete();
			}

			DirectoryInfo diRtf = new DirectoryInfo(this._repertoire_rtf);
			FileInfo[] fileRtf = diRtf.GetFiles();
			foreach (FileInfo fi in fileRtf)
			{
				fi.Delete();
			}

			//Remise à zéro du fichier de rythme à partir du ds courant
			rythmeDS.Tables["rythme"].Rows.Clear();
			// The emptied table is saved so the rhythm file matches the empty directories.
			this.rythmeDS.WriteXml(_repertoire_rythme + _nom_fichier_rythme);

			//Init rythme
			InitialisationDonnees();
		}

		/// <summary>
		/// Imports a .rdata archive: the archive is extracted into the rhythm, sound, video and RTF
		/// directories, and each row of the extracted XML is added to the current table.
		/// </summary>
		private void listeRythmeImportComplet()
		{
			//Ecriture du Chemin au DialogBox
			openFileDialogImport.FileName = "";
			// The dialog starts in the rhythm directory and shows only .rdata files.
			openFileDialogImport.InitialDirectory = _repertoire_rythme;
			openFileDialogImport.Filter = "Import files (*.rdata)|*.rdata";
			openFileDialogImport.FilterIndex = 2 ;
			openFileDialogImport.RestoreDirectory = true;
		
			Stream myStreamIn;

			//Recup de la ligne bd
			String nom = "";
			String text = "";
			String son = "";
			String video = "";
			String image = "";
			int niveau = 0;
			String comment = "";
			String rtf = "";

			//MessageEffacerBase Response
			String message = "Voulez-vous mettre à zéro la base avant l'import complet ? (Tous les fichiers (audio, vidéo, ...) seront supprimés) ?";
			String caption = "PlayDidj";
			System.Windows.Forms.MessageBoxButtons buttons = MessageBoxButtons.YesNo;
			DialogResult result;
			// The choice to empty the base is asked before the file dialog. If the user answers
			// Yes and then cancels the dialog, the base has already been emptied and nothing is
			// imported.
			result = System.Windows.Forms.MessageBox.Show(this, message, caption,buttons, System.Windows.Forms.MessageBoxIcon.Question,
				System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.RightAlign); 

			//Execution de la MessageBox
			if (result == DialogResult.Yes)
			{
				//Effacement de la base
				this.listeRythmeRAZBase();
			}

			// The display is reset whatever the answer.
			this.ResetAffichageRythme();

			//Selection du fichier à importer
			if (this.openFileDialogImport.ShowDialog()==DialogResult.OK)
			{
				// The selected file is opened once and closed at once; the import reads it again
				// through its path.
				if ((myStreamIn = openFileDialogImport.OpenFile()) != null)
				{
					myStreamIn.Close();
				}
				
				//Import et gestion des options d'import
				FileInfo fi = new FileInfo(openFileDialogImport.FileName);
				if (fi.Exists)
				{
					String nouveauFichier;
					// ExtractZip returns the path of the extracted XML file, which is read into a
					// separate dataset so the current table is only changed row by row.
					nouveauFichier = this.utilitaire.ExtractZip(fi.FullName, _repertoire_rythme, _repertoire_son, _repertoire_video, _repertoire_rtf);
					FileInfo fii = new FileInfo(nouveauFichier);

					//Lecture du fichier XML decompressé
					DataSet tmpds = this.CreationDataSet("tmpDataSet");	
					tmpds.ReadXml(nouveauFichier);
					
					if (tmpds.Tables["rythme"].Rows.Count != 0)
					{

						foreach (DataRow row in tmpds.Tables["rythme"].Rows)
						{
							nom = row["nom"].ToString();
							text = row["texte"].ToString();
							son = row["son"].ToString();
							video= row["video"].ToString();
							image = row["image"].ToString();
							// A level that is not a number makes Convert.ToInt32 throw and ends
							// the import.
							niveau = Convert.ToInt32(row["niveau"].ToString());
							comment = row["commentaire"].ToString();
							rtf = row["rtf"].ToString();

							//Creation de la ligne dans le ds
							DataRow rowRythme = this.rythmeDS.Tables["rythme"].NewRow();

							//Ajout dans la table rythme
							rowRythme["nom"] = nom;
							// A rhythm's own export writes "_" for an empty text, sound, video or
							// rtf; it is stored back as empty.
							rowRythme["texte"] = text == "_" ? "" : text;
							rowRythme["son"] = son == "_" ? "" : son;
							rowRythme["video"] = video == "_" ? "" : video;
							rowRythme["image"] = image;
							rowRythme["niveau"] = niveau;
							rowRythme["commentaire"] = comment;
							// Imported rows get an indexDoc of 0 whatever the archive held.
							rowRythme["indexDoc"] = 0;
							rowRythme["rtf"] = rtf == "_" ? "" : rtf;
							
							//Ajout de la ligne ds le ds
							this.rythmeDS.Tables["rythme"].Rows.Add(rowRythme);
							
							
						}
					}

					//Recopie et upDate du fichier
					//Recopie du ds dans le ds courant et sauvegarde dans le fichier xml courant
					this.rythmeDS.WriteXml(_repertoire_rythme + _nom_fichier_rythme);
					
					//Recharge le nouveau xml (avec les boites!)
					InitialisationDonnees();

					//Flag d'info
					System.Windows.Forms.MessageBox.Show("Import Complet - OK !", "PlayDidj", MessageBoxButtons.OK);
				}						
			}	
		}

		/// <summary>
		/// Builds a zip named "ExportComplet" in the rhythm directory, holding the rhythm XML file
		/// and the sound, video and RTF files that the rows refer to.
		/// </summary>
		private void listeRythmeExportComplet()
		{
			String fichierSon = "";
			String fichierVideo = "";
			String fichierRtf = "";
			// The array holds 5 slots per rhythm; j counts the filled slots. At most 1 + 3 per row
			// are used: the XML file, then up to three media files for each row.
			int nbrRythmes = this.rythmeDS.Tables["rythme"].Rows.Count;

			//Creation du string[] des nom des fichiers a importer
			int nbrFichierAExporter = nbrRythmes * 5 ;
			String[]fichiersAExporter = new String[nbrFichierAExporter];

			int j = 0;

			//Teste si le fichier neccessaire existe
			if (nbrFichierAExporter == 0)
			{
				//Aucun rythme a exporter
				System.Windows.Forms.MessageBox.Show("Aucun rythme a exporter !", "PlayDidj", MessageBoxButtons.OK);
				// With no rows the array is empty, so a message is shown and nothing is written.
				return;
			}
			else
			{
				//Recup du fichier zip
				fichiersAExporter[j++] = this._repertoire_rythme + this._nom_fichier_rythme;

				//Remplissage des rythmes liés à la base du Didj
				if (this.rythmeDS.Tables["rythme"].Rows.Count != 0)
				{
					foreach (DataRow row in this.rythmeDS.Tables["rythme"].Rows)
					{
						row["nom"].ToString();
						row["texte"].ToString();
						// Each file name is joined to its directory; an empty field leaves only
						// the directory path.
						fichierSon = this._repertoire_son + row["son"].ToString();
						fichierVideo= this._repertoire_video + row["video"].ToString();
						Convert.ToInt32(row["niveau"].ToString());
						row["commentaire"].ToString();
						fichierRtf =this._repertoire_rtf + row["rtf"].ToString();

						//Verif des valeurs de rangement
						if (fichierSon != _repertoire_son)
							fichiersAExporter[j++] = fichierSon;
						if (fichierVideo != _repertoire_video)
							fichiersAExporter[j++] = fichierVideo;
						if (fichierRtf != _repertoire_rtf)
							fichiersAExporter[j++] = fichierRtf;
					}
				}

				//Creation et sauvegarde du ZIP
				String nomFichier = "ExportComplet";
				// The zip is written to the rhythm directory under the fixed name.
				this.utilitaire.AddZip(nomFichier, fichiersAExporter, _repertoire_rythme);
				
				//Flag d'info
				System.Windows.Forms.MessageBox.Show("Export Complet - OK !", "PlayDidj", MessageBoxButtons.OK);

			}
		}

		/// <summary>
		/// Opens the edit dialog for the active rhythm, but only while the Editer tool is enabled.
		/// </summary>
		private void im_rythme_modif_Click(object sender, System.EventArgs e)
		{
			if (ultraToolbarsManager.Toolbars["ToolBar"].Tools["Editer"].SharedProps.Enabled)
			{

				RythmeEdit rythmeEdit = new RythmeEdit(_culture);
				//Chargement des info de l'edit box
				rythmeEdit.Initialisation(rythmeActif, _repertoire_son, _repertoire_video, _repertoire_image_config, _repertoire_rtf);

				//Ouverture de la fentre rythme edition
				rythmeEdit.ShowDialog();
				// The new rhythm is built from the dialog fields whatever the dialog result, but
				// it is only applied on OK. It keeps the active rhythm's Index, so it replaces the
				// same row.
				Rythme nouveauRythme = new Rythme(rythmeActif.Index, rythmeEdit.Nom, rythmeEdit.Texte, rythmeEdit.FichierSon, rythmeEdit.FichierVideo, rythmeEdit.Niveau, 
					rythmeEdit.Commentaire, rythmeEdit.IndexWord ,rythmeEdit.FichierRtf);

				//Mise a jour de la liste
				if (rythmeEdit.DialogResult == DialogResult.OK)
				{

					// A copy is stored in listeDico at Index - 1.
					Rythme nouveau2 = new Rythme(nouveauRythme);
					//Mise a jour de la liste locale
					this.listeDico[rythmeActif.Index - 1] = nouveau2;

					//Activation du rythme
					this.rythmeActivation(nouveau2);
					// rythmeActivation has already set rythmeActif to the copy; since the Index is
					// unchanged, listeRythmeModif still finds the right row.
					this.listeRythmeModif(rythmeActif, nouveau2);
					

					//Save dans le fichier rythme
					this.rythmeDS.WriteXml(_repertoire_rythme + _nom_fichier_rythme);

					//Init des rythmes
					this.InitialisationDonnees();
				}
			}
		}

		/// <summary>
		/// Creates a rhythm numbered Count + 1 with empty fields, opens it in the edit dialog, and
		/// on OK adds it to listeDico and to the table.
		/// </summary>
		private void im_rythme_ajout_Click(object sender, System.EventArgs e)
		{
			if (ultraToolbarsManager.Toolbars["ToolBar"].Tools["Nouveau"].SharedProps.Enabled)
			{

				RythmeEdit rythmeEdit = new RythmeEdit(_culture);
				//Allocation de la fentre rythme edition
				Rythme nouveauRythme = new Rythme(this.rythmeDS.Tables["rythme"].Rows.Count + 1,"","","","",0,"",0,"");

				//Chargement des info de l'edit box
				rythmeEdit.Initialisation(nouveauRythme, this._repertoire_son, this._repertoire_video, _repertoire_image_config, _repertoire_rtf);

				//Ouverture de la fentre rythme edition
				rythmeEdit.ShowDialog();

				//Mise a jour de la liste
				if (rythmeEdit.DialogResult == DialogResult.OK)
				{
					//Mise a jour de la liste locale
					Rythme nouveau = new Rythme(nouveauRythme.Index, rythmeEdit.Nom, rythmeEdit.Texte, rythmeEdit.FichierSon, rythmeEdit.FichierVideo,
						rythmeEdit.Niveau, rythmeEdit.Commentaire, rythmeEdit.IndexWord ,rythmeEdit.FichierRtf);
					// listeDico gets the rhythm under its Index, before the table row is added.
					this.listeDico.Add(nouveauRythme.Index, nouveau);

					//Activation du rythme
					this.listeRythmeAjout(nouveau);
					
				}
					
			}
		}

		/// <summary>
		/// Deletes the active rhythm after a Yes in the confirmation box, and only while the
		/// Supprimer tool is enabled.
		/// </summary>
		private void im_rythme_supprimer_Click(object sender, System.EventArgs e)
		{
			if (ultraToolbarsManager.Toolbars["ToolBar"].Tools["Supprimer"].SharedProps.Enabled)
			{
				if (this.RythmeLV.SelectedItems != null)
				{
					String message = "Suppression du rythme ?  -  Do you really want to delete the rythm ?";
					String caption = "PlayDidj";
					System.Windows.Forms.MessageBoxButtons buttons = MessageBoxButtons.YesNo;
					DialogResult result;
					result = System.Windows.Forms.MessageBox.Show(this, message, caption,buttons, System.Windows.Forms.MessageBoxIcon.Question,
						System.Windows.Forms.MessageBoxDefaultButton.Button1, System.Windows.Forms.MessageBoxOptions.RightAlign); 
					//Execution de la MessageBox
					if (result == DialogResult.Yes)
					{
						//Supprimer le rythme
						this.listeRythmeSuppression(rythmeActif);
					}
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("Error : No rythm selected !", "DidjEdit", MessageBoxButtons.OK);
				}
			}
		}

		/// <summary>
		/// Puts the form in the "nothing selected" state: only New and Import stay enabled in the
		/// menu and toolbar, the players are given fixed file names, and the status bar and comment
		/// are cleared.
		/// </summary>
		private void ResetAffichageRythme()
		{
			PopupMenuTool menuRythme = (PopupMenuTool)this.ultraToolbarsManager.Toolbars["MainMenuBar"].Tools["menuRythme"];
			menuRythme.Tools["MenuRythmeEditer"].SharedProps.Enabled = false;
			menuRythme.Tools["MenuRythmeNouveau"].SharedProps.Enabled = true;
			menuRythme.Tools["MenuRythmeSupprimer"].SharedProps.Enabled = false;
			menuRythme.Tools["MenuRythmeImport"].SharedProps.Enabled = true;
			menuRythme.Tools["MenuRythmeExport"].SharedProps.Enabled = false;

			ultraToolbarsManager.Toolbars["ToolBar"].Tools["Editer"].SharedProps.Enabled = false;
			ultraToolbarsManager.Toolbars["ToolBar"].Tools["Nouveau"].SharedProps.Enabled = true;
			ultraToolbarsManager.Toolbars["ToolBar"].Tools["Supprimer"].SharedProps.Enabled = false;
			ultraToolbarsManager.Toolbars["ToolBar"].Tools["Import"].SharedProps.Enabled = true;
			ultraToolbarsManager.Toolbars["ToolBar"].Tools["Export"].SharedProps.Enabled = false;

			//Init vidéo
			String fichierVideo = "_.mpg";
			// These fixed names are passed as they are, without the directory prefix used in
			// rythmeActivation.
			this.initVideo(fichierVideo);

			//Init au audio
			String fichierAudio = "_.mp3";
			this.initAudio(fichierAudio);

			//Mise à jour des controles graphiques
			this.barreDeStatuts.Panels[0].Text = "";
			this.barreDeStatuts.Panels[1].Text = "";
			this.lab_commentaire.Text  = "";
		}
	
		/// <summary>
		/// Enables every rhythm tool in the menu and toolbar; it undoes ResetAffichageRythme.
		/// </summary>
		private void InitAffichageRythme()
		{
			PopupMenuTool menuRythme = (PopupMenuTool)this.ultraToolbarsManager.Toolbars["MainMenuBar"].Tools["menuRythme"];
			menuRythme.Tools["MenuRythmeEditer"].SharedProps.Enabled = true;
			menuRythme.Tools["MenuRythmeNouveau"].SharedProps.Enabled = true;
			menuRythme.Tools["MenuRythmeSupprimer"].SharedProps.Enabled = true;
			menuRythme.Tools["MenuRythmeImport"].SharedProps.Enabled = true;
			menuRythme.Tools["MenuRythmeExport"].SharedProps.Enabled = true;

			ultraToolbarsManager.Toolbars["ToolBar"].Tools["Editer"].SharedProps.Enabled = true;
			ultraToolbarsManager.Toolbars["ToolBar"].Tools["Nouveau"].SharedProps.Enabled = true;
			ultraToolbarsManager.Toolbars["ToolBar"].Tools["Supprimer"].SharedProps.Enabled = true;
			ultraToolbarsManager.Toolbars["ToolBar"].Tools["Import"].SharedProps.Enabled = true;
			ultraToolbarsManager.Toolbars["ToolBar"].Tools["Export"].SharedProps.Enabled = true;
		}

		/// <summary>
		/// Audio timer tick. The timer is stopped at the start and enabled again at the end. When
		/// there is no audio player it returns early and the timer stays stopped.
		/// </summary>
		private void TimerEventProcessorSon(Object  myObject, EventArgs myEventArgs)
		{
			this.timerSon.Stop();

			//teste avant d'activer
			if (this.audioPlayer == null)
				return;

			double current = this.audioPlayer.CurrentPosition;
			double duration = this.audioPlayer.Duration;

			String seCurrent = utilitaire.secondeToString(current);
			String seDuration = utilitaire.secondeToString(duration - current);

			// At the end of the track the audio goes back to 0 and plays again when looping is on;
			// otherwise it stops.
			if(this.audioPlayer.CurrentPosition == this.audioPlayer.Duration)
				{
					if(this.enBoucleAudio)
					{
						this.audioPlayer.CurrentPosition =0;
						this.audioPlayer.Play();
					}
					else
						this.audioPlayer.Stop();
				}

			//Editer le Time
			barreDeStatuts.Panels[4].Text = "Audio Playing: " + seCurrent;

			this.timerSon.Enabled = true;
		}

		/// <summary>
		/// Video timer tick with the same pattern as the audio one: the timer stays stopped if no
		/// video player exists, and the end of the video loops or stops according to enBoucleVideo.
		/// </summary>
		private void TimerEventProcessorVideo(Object  myObject, EventArgs myEventArgs)
		{
			this.timerVideo.Stop();

			if (this.RythmeVideo == null)
				return;

			double current = this.RythmeVideo.CurrentPosition;
			double duration = this.RythmeVideo.Duration;

			String seCurrent = utilitaire.secondeToString(current);
			String seDuration = utilitaire.secondeToString(duration - current);

			if(this.RythmeVideo.CurrentPosition == this.RythmeVideo.Duration)
			{
				if(this.enBoucleVideo)
				{
					this.RythmeVideo.CurrentPosition =0;
					this.RythmeVideo.Play();
				}
				else
					this.RythmeVideo.Stop();
			}
				
			//Editer le Time
			barreDeStatuts.Panels[5].Text = "Vidéo : "+ seCurrent;

			this.timerVideo.Enabled = true;
		}

		/// <summary>
		/// Acts only while the MetronomeStart tool is enabled. Each tick plays the metronome sound
		/// and swaps the indicator between red and transparent, so it is red on every other tick.
		/// </summary>
		private void TimerEventProcessorMetronome(Object  myObject, EventArgs myEventArgs)
		{
			if (ultraToolbarsManager.Toolbars["ToolBarMetronome"].Tools["MetronomeStart"].SharedProps.Enabled)
			{
				PlaySoundMetronome();
				if (ultraToolbarsManager.Toolbars["ToolBarMetronome"].Tools["VoyantMetronomeTB"].SharedProps.AppearancesSmall.AppearanceOnToolbar.BackColor == Color.Red)
					ultraToolbarsManager.Toolbars["ToolBarMetronome"].Tools["VoyantMetronomeTB"].SharedProps.AppearancesSmall.AppearanceOnToolbar.BackColor = Color.Transparent;
				else
					ultraToolbarsManager.Toolbars["ToolBarMetronome"].Tools["VoyantMetronomeTB"].SharedProps.AppearancesSmall.AppearanceOnToolbar.BackColor = Color.Red;
			}
		}
		
		/// <summary>
		/// Unchecks the languages, disables the English item and applies the English UI culture to
		/// the current thread. It then saves "English" to the config file and shows the restart
		/// dialog.
		/// </summary>
		private void langue_anglais_Click(object sender, System.EventArgs e)
		{
			PopupMenuTool menuLangue = (PopupMenuTool)this.ultraToolbarsManager.Toolbars["MainMenuBar"].Tools["menuLangue"];
			this.DecocheLangue();									

			menuLangue.Tools["langue_anglais"].SharedProps.Enabled = false;
			Thread.CurrentThread.CurrentUICulture = _EnglishCulture;
			this.Refresh();

			EcritureFichierXMLConfig("English");

			LangueRedemarrage langueRedemarrage=new LangueRedemarrage();
			langueRedemarrage.ShowDialog();
		}

		/// <summary>
		/// Disables the French item, saves "French" to the config file and shows the restart
		/// dialog. Unlike the English handler, it leaves the current thread's UI culture unchanged.
		/// </summary>
		private void langue_francais_Click(object sender, System.EventArgs e)
		{
			PopupMenuTool menuLangue = (PopupMenuTool)this.ultraToolbarsManager.Toolbars["MainMenuBar"].Tools["menuLangue"];
			this.DecocheLangue();									

			menuLangue.Tools["langue_francais"].SharedProps.Enabled = false;

			EcritureFichierXMLConfig("French");

			LangueRedemarrage langueRedemarrage=new LangueRedemarrage();
			langueRedemarrage.ShowDialog();
		}
	}
}
