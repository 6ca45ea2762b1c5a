/*
 * Starts the form and prepares its data and playback. Configuration reads the install folder from
 * the chemin value under HKLM\SOFTWARE\DidjEdit, appends app settings to it to build the rhythm,
 * sound, video, rtf, doc and image folders, and loads the button bitmaps that the later methods
 * read, so it must run before them. InitialisationXML fills rythmeDS from the rhythm XML file, and
 * InitialisationLV then turns each row into a Rythme kept in listeDico and a numbered ListView
 * row; InitialisationDonnees runs them in that order. initAudio and initAudioMetronome build
 * DirectX Audio players from files in the sound folder and set toolbar and menu states, which
 * PlaySound then switches while rythmeActif's sound plays, and the sonPlaying and videoPlaying
 * flags tell Dispose which players to stop.
 */
using System;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Configuration;
using System.Net.Mime;

using Microsoft.Win32;



using Infragistics.Win.UltraWinToolbars;

using QuartzTypeLib;
using QuartzGraphEdit.DSUtils;


namespace DidjEdit
{
	/// <summary>
	/// Classe DEForm.
	/// </summary>
	public partial class DEForm : Form
	{

		//------------
		protected override void Dispose(bool disposing)
		{
			// Players are stopped only on an explicit dispose, not when called from the finalizer,
			// because other managed objects may already be gone in that case.
			if( disposing )
			{
				// The flag is checked as well as the reference, so a video player that exists but
				// is idle is not sent a Stop call.
				if (RythmeVideo != null && videoPlaying)
				{
					RythmeVideo.Stop();
				}

				// Same rule for the sound player: sonPlaying is set by PlaySound, so Stop is only
				// called after playback was started there.
				if (audioPlayer != null && sonPlaying)
				{
					audioPlayer.Stop();
				}

				// The designer's component container may be null when no designer components were
				// added, hence the check before disposing it.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// The base class disposal always runs, whatever the disposing flag, so the form's own
			// window resources are released in both paths.
			base.Dispose( disposing );
		}

        //--------
		[STAThread]
		static void Main() 
		{
			// The single-threaded apartment set on Main is needed by Windows Forms and by the COM
			// media types this form uses; Run blocks until the form is closed.
			Application.Run( new DEForm() );
		}


        //---------------
		protected override void OnPaint(PaintEventArgs mesArguments) 
		{


		}
		#region Autres méthodes de la classe
		//------------------
        public void Configuration()
        {

            // The key and its chemin value must exist, as nothing in this method handles their
            // absence before ToString is called.
            Microsoft.Win32.RegistryKey regKey;
            Microsoft.Win32.RegistryKey racine = Registry.LocalMachine;
            regKey = racine.OpenSubKey(@"SOFTWARE\DidjEdit");
            // Every folder below is built by plain string concatenation, so chemin must end with a
            // path separator, for example "C:\DidjEdit\" plus "rythme\" gives
            // "C:\DidjEdit\rythme\".
            repertoire_courant = (regKey.GetValue("chemin")).ToString();

            string configFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile;

            // AppSettings returns null for a missing key; in the += lines below null concatenates
            // as nothing, so a missing folder setting leaves that folder equal to the install
            // folder.
            _language = ConfigurationSettings.AppSettings["Language"];
            _repertoire_doc = repertoire_courant;
            _repertoire_rythme = repertoire_courant;
            _repertoire_son = repertoire_courant;
            _repertoire_video = repertoire_courant;
            _repertoire_rtf = repertoire_courant;
            _repertoire_image_config = repertoire_courant;

            // Each folder starts from the install path set just above and gets its own relative
            // part from the config file.
            _repertoire_rythme += ConfigurationSettings.AppSettings["rythme"];
            _repertoire_son += ConfigurationSettings.AppSettings["son"];
            _repertoire_video += ConfigurationSettings.AppSettings["video"];
            _repertoire_rtf += ConfigurationSettings.AppSettings["rtf"];
            _repertoire_image_config += ConfigurationSettings.AppSettings["image config"];
            _repertoire_doc += ConfigurationSettings.AppSettings["doc"];

            // Only a file name is kept here; InitialisationXML joins it to the rhythm folder when
            // reading.
            _nom_fichier_rythme = ConfigurationSettings.AppSettings["rythmeXML"];

            // l'interface utilisateur


            image_son_play = new System.Drawing.Bitmap(_repertoire_image_config + "play couleur.bmp");
            // Each control gets two bitmaps: the couleur file for the idle state and the clair
            // file, held in the _d field, which PlaySound puts on the button of the mode that is
            // playing; the video set loads the same files as separate Bitmap objects.
            image_son_play_d = new System.Drawing.Bitmap(_repertoire_image_config + "play clair.bmp");
            image_son_play_continu = new System.Drawing.Bitmap(_repertoire_image_config + "play continu couleur.bmp");
            image_son_play_continu_d = new System.Drawing.Bitmap(_repertoire_image_config + "play continu clair.bmp");
            image_son_pause = new System.Drawing.Bitmap(_repertoire_image_config + "pause couleur.bmp");
            image_son_pause_d = new System.Drawing.Bitmap(_repertoire_image_config + "pause clair.bmp");
            image_son_stop = new System.Drawing.Bitmap(_repertoire_image_config + "stop couleur.bmp");
            image_son_stop_d = new System.Drawing.Bitmap(_repertoire_image_config + "stop clair.bmp");
            image_son_record = new System.Drawing.Bitmap(_repertoire_image_config + "record couleur.bmp");
            image_son_record_d = new System.Drawing.Bitmap(_repertoire_image_config + "record clair.bmp");
            image_video_play = new System.Drawing.Bitmap(_repertoire_image_config + "play couleur.bmp");
            image_video_play_d = new System.Drawing.Bitmap(_repertoire_image_config + "play clair.bmp");
            image_video_play_continu = new System.Drawing.Bitmap(_repertoire_image_config + "play continu couleur.bmp");
            image_video_play_continu_d = new System.Drawing.Bitmap(_repertoire_image_config + "play continu clair.bmp");
            image_video_pause = new System.Drawing.Bitmap(_repertoire_image_config + "pause couleur.bmp");
            image_video_pause_d = new System.Drawing.Bitmap(_repertoire_image_config + "pause clair.bmp");
            image_video_stop = new System.Drawing.Bitmap(_repertoire_image_config + "stop couleur.bmp");
            image_video_stop_d = new System.Drawing.Bitmap(_repertoire_image_config + "stop clair.bmp");

        }

        //-----------------
        /// <summary>
        /// Initialisation du DataSet à partir du XML si le fichier de rythmes existe
        /// </summary>
        public void InitialisationXML()
        {
            // effacement du dataSet
            rythmeDS.Clear();
            // ETAPE 1 : si le fichier existe on initilaise le DataSet avec le XML
            DirectoryInfo di = new DirectoryInfo(_repertoire_rythme);
            // A missing rhythm folder is reported and the form is asked to close, but the method
            // itself goes on to the read below, whose failure the catch then reports.
            if (!di.Exists)
            {
                MessageBox.Show("Error : Init - the rythm directory doesn't exist", "DidjEdit", MessageBoxButtons.OK);
                Close();
            }
            try
            {
                // Adding a string to a DirectoryInfo uses its ToString, the path it was built
                // from, so this reads _repertoire_rythme followed by the file name; InferSchema
                // builds the tables from the XML elements with string columns, which is why
                // InitialisationLV converts numbers itself.
                rythmeDS.ReadXml(di + _nom_fichier_rythme, XmlReadMode.InferSchema);
            }
            catch (Exception e)
            {
                // The error is only shown; the DataSet keeps whatever was read, possibly nothing,
                // and the table check below rebuilds it when the rythme table is missing.
                MessageBox.Show("DataSet Init Error -- Exception  : " + e.ToString(), "DidjEdit", MessageBoxButtons.OK);
            }
            // A base emptied by Mise à zéro holds no "rythme" element to infer the table from.
            if (rythmeDS.Tables["rythme"] == null)
                rythmeDS = CreationDataSet(rythmeDS.DataSetName);
        }

        //------------------
        /// <summary>
        /// Initialisation de la table du dictionnaire et de la ListView
        /// à partir du dataSet
        /// </summary>
        ///
        public void InitialisationLV()
        {


            // recupere Popup menu
            PopupMenuTool MenuRythme= (PopupMenuTool)ultraToolbarsManager.Toolbars["MainMenuBar"].Tools["menuRythme"];
            // The ListView and the dictionary are both rebuilt from scratch, so calling this again
            // after an edit leaves no stale rows.
            RythmeLV.Items.Clear();
            // listeDico maps the zero-based row position to its Rythme, the same position as the
            // ListView item, which lets a selected item index find its rhythm.
            listeDico = new SortedList();

            // index counts rows read so far; it is both the dictionary key and, plus one, the
            // number shown in the first column.
            int index = 0;
            // s'il y a des rythmes dans rythmeDS
            Rythme rythme;
            // Relies on InitialisationXML having run, which leaves a rythme table in rythmeDS.
            if ( rythmeDS.Tables["rythme"].Rows.Count != 0)
            {
                // ETAPE 2 : on lit le DataSet
                foreach (DataRow rythmeRow in rythmeDS.Tables["rythme"].Rows)
                {
                    // Each row becomes a Rythme numbered from 1; niveau and indexDoc come from
                    // string columns, so text that is not a whole number, an empty cell included,
                    // makes Convert.ToInt32 throw a FormatException.
                    rythme = new Rythme(index+1,
                        rythmeRow["nom"].ToString(),
                        rythmeRow["texte"].ToString(),
                        rythmeRow["son"].ToString(),
                        rythmeRow["video"].ToString(),
                        Convert.ToInt32(rythmeRow["niveau"].ToString()),
                        rythmeRow["commentaire"].ToString(),
                        Convert.ToInt32(rythmeRow["indexDoc"].ToString()),
                        rythmeRow["rtf"].ToString());


                    // ETAPE 3 : on le met dans la listView et le dictionnaire

                    int idItemLV = index+1;
                    // Rows alternate background color by position: index 0 and 2 are even and get
                    // DeepSkyBlue, index 1 and 3 get LightSkyBlue; for the third row, index 2
                    // gives remainder 0, shows number "3" and is stored under key 2.
                    bool evenBool = false;
                    int number_remainder = index % 2;

                    if (number_remainder == 0)
                        evenBool = true;
                    else
                        evenBool = false;
                    // c1 and c2 are the two alternating colors, and c starts as c1 before the
                    // parity check picks one.
                    Color c1 =Color.DeepSkyBlue;

                    Color c2 = Color.LightSkyBlue;
                    Color c = Color.DeepSkyBlue;
                    if (evenBool)
                        c = c1;
                    else
                        c=c2;

                    // recupere les valeurs de nom et niveau de rythme courrant
                    String[] nom_niveau = new String[]{(idItemLV).ToString(),
                            rythmeRow["nom"].ToString(),
                            rythmeRow["niveau"].ToString()};


                    // The string array fills the number, name and level columns; -1 means no
                    // image, Color.Empty keeps the default text color and a null font keeps the
                    // ListView's font.
                    ListViewItem rythmeItemLV = new ListViewItem(nom_niveau, -1, Color.Empty, c, null);
                     RythmeLV.Items.Add(rythmeItemLV);

                     // SortedList.Add throws on a duplicate key, which cannot happen here because
                     // index grows by one for each row.
                     listeDico.Add(index, rythme);
                    // After the loop index equals the number of rows read.
                    index++;

                }// end foreach

                // activation des menu et boutons
                MenuRythme.Tools["MenuRythmeEditer"].SharedProps.Enabled = true;
                // Edit, new, delete, import and export are switched on in both the Rythme menu and
                // the toolbar only when at least one rhythm was loaded.
                MenuRythme.Tools["MenuRythmeNouveau"].SharedProps.Enabled = true;
                MenuRythme.Tools["MenuRythmeSupprimer"].SharedProps.Enabled = true;
                MenuRythme.Tools["MenuRythmeImport"].SharedProps.Enabled = true;
                MenuRythme.Tools["MenuRythmeExport"].SharedProps.Enabled = true;
                ultraToolbarsManager.Toolbars["ToolBar"].Tools["Editer"].SharedProps.Enabled = true;
                ultraToolbarsManager.Toolbars["ToolBar"].Tools["Nouveau"].SharedProps.Enabled = true;
                ultraToolbarsManager.Toolbars["ToolBar"].Tools["Supprimer"].SharedProps.Enabled = true;
                ultraToolbarsManager.Toolbars["ToolBar"].Tools["Import"].SharedProps.Enabled = true;
                ultraToolbarsManager.Toolbars["ToolBar"].Tools["Export"].SharedProps.Enabled = true;
            }
            else
            {
                // With no rows the list stays empty and the menu states are not touched here; the
                // display is reset instead.
                ResetAffichageRythme();
            }

        }

        //--------------
        public void InitialisationDonnees()
        {
            // Reading the XML must come first because InitialisationLV reads rythmeDS.
            InitialisationXML();
            InitialisationLV();
            // The rhythm display is reset after the list is rebuilt, so no rhythm shows as
            // selected until the user picks one.
            ResetAffichageRythme();
        }

        //-----------------
        private void initAudioMetronome(string fichier_audio)
        {
            // Only a FileNotFoundException is caught here; any other failure while creating the
            // player goes to the caller.
            try
            {
                // creation du lecteur audio
                audioPlayerMetronome =
                    new Microsoft.DirectX.AudioVideoPlayback.Audio(DXUtil.FindMediaFile(_repertoire_son,fichier_audio));


                // The play and stop images are set in both paths, so the metronome buttons always
                // look the same whether or not the file was found.
                ultraToolbarsManager.Toolbars["ToolBarMetronome"].Tools["MetronomeStart"].SharedProps.AppearancesSmall.Appearance.Image = image_son_play;
                ultraToolbarsManager.Toolbars["ToolBarMetronome"].Tools["MetronomeStop"].SharedProps.AppearancesSmall.Appearance.Image = image_son_stop;


                // Start and stop are enabled only once the player was created, since
                // PlaySoundMetronome uses audioPlayerMetronome.
                ultraToolbarsManager.Toolbars["ToolBarMetronome"].Tools["MetronomeStart"].SharedProps.Enabled = true;
                ultraToolbarsManager.Toolbars["ToolBarMetronome"].Tools["MetronomeStop"].SharedProps.Enabled = true;

            }
            catch (FileNotFoundException)
            {
                // on affecte image
                ultraToolbarsManager.Toolbars["ToolBarMetronome"].Tools["MetronomeStart"].SharedProps.AppearancesSmall.Appearance.Image = image_son_play;
                ultraToolbarsManager.Toolbars["ToolBarMetronome"].Tools["MetronomeStop"].SharedProps.AppearancesSmall.Appearance.Image = image_son_stop;


                // Without the file the buttons stay visible but disabled, so PlaySoundMetronome
                // cannot be reached from them.
                ultraToolbarsManager.Toolbars["ToolBarMetronome"].Tools["MetronomeStart"].SharedProps.Enabled = false;
                ultraToolbarsManager.Toolbars["ToolBarMetronome"].Tools["MetronomeStop"].SharedProps.Enabled = false;
            }

        }

        //-------------
		private void initAudio(string fichier_audio)
		{

            // recupere Popup menu
            PopupMenuTool MenuSon= (PopupMenuTool)ultraToolbarsManager.Toolbars["MainMenuBar"].Tools["menuSon"];



            // A FileNotFoundException anywhere in this block switches every sound control off;
            // other exceptions are not caught here.
            try
            {

                // s'il y a déja un lecteur audio (arrete et disposition)
                if (audioPlayer != null)
                {
                    // Stop and Dispose each have their own try so that a failure in one is
                    // reported and the other still runs before the new player is created.
                    try
                    {
                        if (audioPlayer.Playing)
                        {
                            audioPlayer.Stop();
                        }
                    }
                    catch (System.Exception)
                    {
                        MessageBox.Show("Error : Can't stop the audio player !", "DidjEdit", MessageBoxButtons.OK);

                    }
                    // The reference is cleared only when Dispose succeeds; it is replaced by the
                    // new player below in either case.
                    try
                    {
                        audioPlayer.Dispose();
                        audioPlayer = null;
                    }
                    catch (System.Exception)
                    {
                        MessageBox.Show("Error : can't dispose the audio player !", "DidjEdit", MessageBoxButtons.OK);

                    }
                }

                // A new player is created for each file, so switching rhythms always replaces the
                // previous sound rather than reusing it.
                audioPlayer = new Microsoft.DirectX.AudioVideoPlayback.Audio(DXUtil.FindMediaFile (_repertoire_son,fichier_audio));



                // Duration is in seconds and is shown in the third status panel, for example 83.5
                // seconds passed to secondeToString.
                double dureeAudio = audioPlayer.Duration;
                // This panel always gets a value, with 0.0 used in the missing file path below, so
                // it never keeps the previous rhythm's length.
                barreDeStatuts.Panels[2].Text = "Audio : " + utilitaire.secondeToString(dureeAudio);

                // activation des boutons sauf stop et pause
                ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonPause"].SharedProps.Enabled = false;
                // A freshly loaded sound is idle: play and continuous play are enabled, while
                // pause, stop and the plus and minus buttons wait for PlaySound to enable them.
                ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonStop"].SharedProps.Enabled = false;
                ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonPlay"].SharedProps.Enabled = true;
                ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonPlayContinu"].SharedProps.Enabled = true;
                ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonPlus"].SharedProps.Enabled = false;
                ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonMoins"].SharedProps.Enabled = false;

                // on affecte image
                ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonPlay"].SharedProps.AppearancesSmall.Appearance.Image = image_son_play;
                ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonPlayContinu"].SharedProps.AppearancesSmall.Appearance.Image = image_son_play_continu;
                ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonPause"].SharedProps.AppearancesSmall.Appearance.Image = image_son_pause;

                // idem pour les menus
                MenuSon.Tools["menuSonPause"].SharedProps.Enabled = false;
                MenuSon.Tools["menuSonPause"].SharedProps.AppearancesSmall.Appearance.Image = image_son_pause;

                MenuSon.Tools["menuSonStop"].SharedProps.Enabled = false;


                MenuSon.Tools["menuSonPlay"].SharedProps.AppearancesSmall.Appearance.Image = image_son_play;
                MenuSon.Tools["menuSonPlay"].SharedProps.Enabled = true;
                MenuSon.Tools["menuSonPlayContinu"].SharedProps.AppearancesSmall.Appearance.Image = image_son_play_continu;
                MenuSon.Tools["menuSonPlayContinu"].SharedProps.Enabled = true;
                MenuSon.Tools["menuSonPlus"].SharedProps.Enabled = false;
                MenuSon.Tools["menuSonMoins"].SharedProps.Enabled = false;

            }
            catch (FileNotFoundException)
            {
                // on desactive les boutons
                ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonPause"].SharedProps.Enabled = false;
                ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonStop"].SharedProps.Enabled = false;
                ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonPlay"].SharedProps.Enabled = false;
                ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonPlayContinu"].SharedProps.Enabled = false;
                ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonPlus"].SharedProps.Enabled = false;
                ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonMoins"].SharedProps.Enabled = false;

                MenuSon.Tools["menuSonPause"].SharedProps.Enabled = false;
                MenuSon.Tools["menuSonStop"].SharedProps.Enabled = false;
                MenuSon.Tools["menuSonPlay"].SharedProps.Enabled = false;
                MenuSon.Tools["menuSonPlayContinu"].SharedProps.Enabled = false;
                MenuSon.Tools["menuSonPlus"].SharedProps.Enabled = false;
                MenuSon.Tools["menuSonMoins"].SharedProps.Enabled = false;

                barreDeStatuts.Panels[2].Text = "Audio : "+utilitaire.secondeToString(0.0);
            }


		}

        //----------------
        #region méthodes de gestion des events
        private void im_son_play_Click(object sender, System.EventArgs e)
        {
            // The click on the image only plays when the toolbar button is enabled, so the image
            // follows the same rule as the button itself.
            if (ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonPlay"].SharedProps.Enabled == true)
            {
                PlaySound();
            }
        }

        //-------------
        public void PlaySound()
        {
            // recupere Popup menu
            PopupMenuTool MenuSon = (PopupMenuTool)ultraToolbarsManager.Toolbars["MainMenuBar"].Tools["menuSon"];

            // Nothing happens without an active rhythm, since its Son value is the file shown in
            // the error messages.
            if (rythmeActif != null)
            {
                // On a second call while sound is playing, the current playback is stopped before
                // starting again.
                if (!sonPlaying)
                {
                    sonPlaying = true;
                }
                else
                {
                    // sonPlaying stays true in this branch because playback restarts below.
                    audioPlayer.Stop();
                }
                string audio = rythmeActif.Son;
                try
                {

                    // enBoucleAudio picks the mode: the chosen play button shows its clair image
                    // and the other play mode is disabled in both toolbar and menu, so only one
                    // mode is active at a time.
                    if (enBoucleAudio)
                    {
                        ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonPlayContinu"].SharedProps.AppearancesSmall.Appearance.Image = image_son_play_continu_d;
                        ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonPlay"].SharedProps.Enabled = false;
                        MenuSon.Tools["menuSonPlay"].SharedProps.Enabled = false;
                        MenuSon.Tools["menuSonPlayContinu"].SharedProps.AppearancesSmall.Appearance.Image = image_son_play_continu_d;
                    }
                    else
                    {

                        ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonPlay"].SharedProps.AppearancesSmall.Appearance.Image = image_son_play_d;
                        ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonPlayContinu"].SharedProps.Enabled = false;
                        MenuSon.Tools["menuSonPlayContinu"].SharedProps.Enabled = false;
                        MenuSon.Tools["menuSonPlay"].SharedProps.AppearancesSmall.Appearance.Image = image_son_play_d;
                    }

                    // change etat image pour boutique + activation des boutons
                    ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonStop"].SharedProps.Enabled = true;
                    // Once playback starts, stop, pause, plus and minus become usable in both the
                    // toolbar and the Son menu.
                    ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonPause"].SharedProps.Enabled = true;
                    ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonPlus"].SharedProps.Enabled = true;
                    ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonMoins"].SharedProps.Enabled = true;

                    MenuSon.Tools["menuSonStop"].SharedProps.Enabled = true;
                    MenuSon.Tools["menuSonPause"].SharedProps.Enabled = true;
                    MenuSon.Tools["menuSonPlus"].SharedProps.Enabled = true;
                    MenuSon.Tools["menuSonMoins"].SharedProps.Enabled = true;

                    // A playing video is stopped first, so sound and video never play together
                    // from here.
                    if (RythmeVideo != null)
                    {
                        if (RythmeVideo.Playing)
                        {
                            StopVideo();
                        }
                    }

                    // si un audio est deja en cours on l'arrete
                    if (audioPlayer.Playing)
                    {
                        audioPlayer.Stop();
                    }
                    // Play is preceded by a Stop when the player is already running, so playback
                    // restarts from the player's Stop state rather than continuing.
                    audioPlayer.Play();

                    // timerSon is started only after Play succeeds; an exception above skips it.
                    timerSon.Start();


                }
                catch (FileNotFoundException)
                {
                    // A missing file clears sonPlaying and puts the controls back in the idle
                    // state that initAudio sets, with both play modes enabled and their normal
                    // images.
                    MessageBox.Show("Error : " + audio + " doesn't exist !", "DidjEdit", MessageBoxButtons.OK);
                    sonPlaying = false;


                    ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonStop"].SharedProps.Enabled = false;
                    ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonPause"].SharedProps.Enabled = false;
                    ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonPlay"].SharedProps.Enabled = true;
                    ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonPlay"].SharedProps.AppearancesSmall.Appearance.Image = image_son_play;
                    ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonPlayContinu"].SharedProps.Enabled = true;
                    ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonPlayContinu"].SharedProps.AppearancesSmall.Appearance.Image = image_son_play_continu;
                    ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonPlus"].SharedProps.Enabled = false;
                    ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonMoins"].SharedProps.Enabled = false;

                    MenuSon.Tools["menuSonStop"].SharedProps.Enabled = false;
                    MenuSon.Tools["menuSonPlay"].SharedProps.Enabled = false;
                    MenuSon.Tools["menuSonPlay"].SharedProps.Enabled = true;
                    MenuSon.Tools["menuSonPlay"].SharedProps.AppearancesSmall.Appearance.Image = image_son_play;
                    MenuSon.Tools["menuSonPlayContinu"].SharedProps.Enabled = true;
                    MenuSon.Tools["menuSonPlayContinu"].SharedProps.AppearancesSmall.Appearance.Image = image_son_play_continu;

                    MenuSon.Tools["menuSonPlus"].SharedProps.Enabled = false;
                    MenuSon.Tools["menuSonMoins"].SharedProps.Enabled = false;


                }
                catch (Exception)
                {
                    // Any other playback error is treated the same way: the message names the
                    // file, sonPlaying is cleared and both play buttons are enabled again with
                    // their couleur images.
                    MessageBox.Show("Error : can't read :" + audio, "DidjEdit", MessageBoxButtons.OK);
                    sonPlaying = false;

                    ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonStop"].SharedProps.Enabled = false;
                    ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonPause"].SharedProps.Enabled = false;
                    ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonPlay"].SharedProps.Enabled = true;
                    ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonPlayContinu"].SharedProps.Enabled = true;
                    ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonPlayContinu"].SharedProps.AppearancesSmall.Appearance.Image = image_son_play_continu;
                    ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonPlay"].SharedProps.AppearancesSmall.Appearance.Image = image_son_play;
                    ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonPlus"].SharedProps.Enabled = false;
                    ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonMoins"].SharedProps.Enabled = false;

                    MenuSon.Tools["menuSonStop"].SharedProps.Enabled = false;
                    // variante play pour regler pb image
                    MenuSon.Tools["menuSonStop"].SharedProps.Enabled = true;
                    MenuSon.Tools["menuSonPlay"].SharedProps.Enabled = false;
                    MenuSon.Tools["menuSonPlay"].SharedProps.Enabled = true;
                    MenuSon.Tools["menuSonPlay"].SharedProps.AppearancesSmall.Appearance.Image = image_son_play;
                    MenuSon.Tools["menuSonPlayContinu"].SharedProps.Enabled = true;
                    MenuSon.Tools["menuSonPlayContinu"].SharedProps.AppearancesSmall.Appearance.Image = image_son_play_continu;

                    MenuSon.Tools["menuSonPlus"].SharedProps.Enabled = false;
                    MenuSon.Tools["menuSonMoins"].SharedProps.Enabled = false;



                }

            }
        }

        //------------
        public void PlaySoundMetronome()
        {

            // The metronome toggles: a call while it is playing stops it, otherwise it starts, so
            // the same command serves for start and stop.
            try
            {
                // un son est deja en cours on l'arrete
                if (audioPlayerMetronome.Playing)
                {
                    audioPlayerMetronome.Stop();
                }
                else
                {
                    // audioPlayerMetronome is only set by initAudioMetronome, which must have
                    // found the file first.
                    audioPlayerMetronome.Play();
                }
            }
            catch (FileNotFoundException)
            {
                // Errors are only shown; the metronome's button states are not changed here.
                MessageBox.Show("Error : Metronom audio file doesn't exist !", "DidjEdit", MessageBoxButtons.OK);
            }
            catch (Exception)
            {
                MessageBox.Show("Error : cant' read the metronome audio file !", "DidjEdit", MessageBoxButtons.OK);
            }

        }
        #endregion
        #endregion










    }
}
