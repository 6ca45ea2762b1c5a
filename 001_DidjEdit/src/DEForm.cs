/*
 * Sets up the main window. The constructor turns the language read by Configuration into a
 * CultureInfo and makes it the thread's UI culture before InitializeComponent builds the controls.
 * It then loads the application's XML configuration file into a DataSet, attaches the sound, video
 * and metronome timer handlers, and runs the data and metronome set-up. The order matters: the
 * culture has to be in place before the controls exist, and the timers have no handlers until the
 * constructor has run. The fields hold folders, playback flags, players, button images and the
 * controls that the other parts of this partial class share.
 */
namespace DidjEdit {
	using System.Drawing;
	using System.Collections;
	using System.ComponentModel;
	using System.Windows.Forms;
	using System.Data;
	using System.Resources;
	using System.IO.Compression;
	using System.Globalization;

	using Microsoft.DirectX.AudioVideoPlayback;
	using Infragistics.Win.UltraWinToolbars;	
	
	public partial class DEForm : System.Windows.Forms.Form {
		
		// Ressource
		
		private System.Resources.ResourceManager rm;
		
		// Language
		
		private string _language;
		
		// Repertoires
		
		public string _repertoire_doc;
		public string _repertoire_rythme;
		public string _repertoire_son;
		public string _repertoire_video;
		public string _repertoire_rtf;
		
		/// <summary>
		/// Static, so one value is shared by every DEForm instance rather than held per window.
		/// </summary>
		private static string _repertoire_image_config;
		
		
		public string repertoire_courant;
		
		// Fichier associe Rythme
		
		private  string _nom_fichier_rythme;
		private  DataSet rythmeDS;
		private  Rythme rythmeActif;		

		// Video		

		private Microsoft.DirectX.AudioVideoPlayback.Video RythmeVideo;

		/// <summary>
		/// Playback and loop flags; each starts as false, the default for a bool field, until other
		/// code sets it.
		/// </summary>
		private bool videoPlaying;
		private bool sonPlaying;	
		private bool videoFullScreen;	
		private bool enBoucleVideo;	
		private bool enBoucleAudio;		

		private System.Drawing.Size tailleInitiale;
		
		// Volume
		
		private int volume;
		
		// Utilitaire
		
		private Microsoft.DirectX.AudioVideoPlayback.Audio audioPlayer;
		private Microsoft.DirectX.AudioVideoPlayback.Audio audioPlayerMetronome;		

		public Util utilitaire;

		public string fichierMetronome;
		
		private System.Collections.SortedList listeDico;
		private System.Windows.Forms.Label lab_commentaire;
		private System.Windows.Forms.Panel videoPanel;

		
		private System.Windows.Forms.Panel DEForm_Fill_Panel;
		private System.Windows.Forms.Timer timerSon;
		private System.ComponentModel.IContainer components;
		public System.Drawing.Bitmap image_son_play = null ;
		public System.Drawing.Bitmap image_son_play_d;
		public System.Drawing.Bitmap image_son_play_continu = null;
		public System.Drawing.Bitmap image_son_play_continu_d;
		public System.Drawing.Bitmap image_son_pause = null;
		public System.Drawing.Bitmap image_son_pause_d;
		public System.Drawing.Bitmap image_son_stop = null;
		public System.Drawing.Bitmap image_son_stop_d;
		public System.Drawing.Bitmap image_son_record = null;
		public System.Drawing.Bitmap image_son_record_d;
		public System.Drawing.Bitmap image_video_play = null;
		public System.Drawing.Bitmap image_video_play_d;
		public System.Drawing.Bitmap image_video_play_continu = null;
		public System.Drawing.Bitmap image_video_play_continu_d;
		public System.Drawing.Bitmap image_video_pause = null;
		public System.Drawing.Bitmap image_video_pause_d;
		public System.Drawing.Bitmap image_video_stop = null;
		private System.Windows.Forms.Timer timerVideo;
		private System.Windows.Forms.ImageList imageListConfig;
		private System.Windows.Forms.ToolTip infoBulle;
		public System.Drawing.Bitmap image_video_stop_d;
		/// <summary>
		/// Neutral cultures (language only, no region), built at the start of the constructor; one
		/// of them becomes _culture.
		/// </summary>
		private System.Globalization.CultureInfo _EnglishCulture;
		private System.Globalization.CultureInfo _SpanishCulture;
		private System.Globalization.CultureInfo _GermanCulture;
		private System.Globalization.CultureInfo _ItalianCulture;
		private System.Globalization.CultureInfo _FrenchCulture;
		private System.Globalization.CultureInfo _PortugueseCulture;
		/// <summary>
		/// Filled from the application's configuration file in the constructor, after
		/// InitializeComponent has run.
		/// </summary>
		private System.Data.DataSet fichierConfigDS;

		
		// Panels et composants
		private System.Windows.Forms.TrackBar tb_volume;
		private System.Windows.Forms.OpenFileDialog openFileDialogImport;
		private System.Windows.Forms.Timer timerMetronome;
		private System.Windows.Forms.StatusBar barreDeStatuts;
		private System.Windows.Forms.ImageList imageListBarreMenu;
		private System.Windows.Forms.StatusBarPanel statusBarPanelNom;
		private System.Windows.Forms.StatusBarPanel statusBarPanelNiveau;
		private System.Windows.Forms.StatusBarPanel statusBarPanelDureeAudio;
		private System.Windows.Forms.StatusBarPanel statusBarPanelDureeVideo;
		private System.Windows.Forms.StatusBarPanel statusBarPanelAudioPasse;
		private System.Windows.Forms.StatusBarPanel statusBarPanelVideoPasse;
		private System.Windows.Forms.GroupBox groupBox1;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsManager ultraToolbarsManager;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DEForm_Toolbars_Dock_Area_Left;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DEForm_Toolbars_Dock_Area_Right;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DEForm_Toolbars_Dock_Area_Top;
		private Infragistics.Win.UltraWinToolbars.UltraToolbarsDockArea _DEForm_Toolbars_Dock_Area_Bottom;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.ListView RythmeLV;
		private System.Windows.Forms.ColumnHeader nom;
		private System.Windows.Forms.ColumnHeader niveau;
		private System.Windows.Forms.ColumnHeader index;
		/// <summary>
		/// Culture picked from _language in the constructor and also installed as the current
		/// thread's UI culture.
		/// </summary>
		private System.Globalization.CultureInfo _culture;
		private System.Windows.Forms.RichTextBox richTextBoxCentre;

		/// <summary>
		/// Reads the folders and the language from the settings, builds the window in that
		/// language, then loads the rhythm base and the metronome sound.
		/// </summary>
		public DEForm() {
			_FrenchCulture = new CultureInfo("fr");
			_EnglishCulture = new CultureInfo("en");
			_SpanishCulture = new CultureInfo("es");
			_ItalianCulture = new CultureInfo("it");
			_GermanCulture = new CultureInfo("de");
			_PortugueseCulture = new CultureInfo("pt");

			// Repertoires, langue et images des boutons
			Configuration();
			// _language comes from Configuration, so that call has to come first. Any value not
			// listed here, including null, reaches default and gives French. For example, "German"
			// selects the "de" culture, while "german" in lower case falls through to French
			// because the string comparison is case-sensitive.
			switch (_language) {
				case "English" : _culture = _EnglishCulture; break;
				case "Spanish" : _culture = _SpanishCulture; break;
				case "Italian" : _culture = _ItalianCulture; break;
				case "German" : _culture = _GermanCulture; break;
				case "Portuguese" : _culture = _PortugueseCulture; break;
				default : _culture = _FrenchCulture; break;
			}
			// Set before InitializeComponent, because resource lookups use CurrentUICulture by
			// default and the controls should be built in the chosen language. Setting it
			// afterwards would not change lookups that were already made.
			System.Threading.Thread.CurrentThread.CurrentUICulture = _culture;

			InitializeComponent();

			utilitaire = new Util();
			// EcritureFichierXMLConfig writes the language back through this DataSet
			fichierConfigDS.ReadXml(System.AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);

			// Each handler is attached once, here. A Windows Forms timer raises Tick only while it
			// is enabled, so none of these handlers runs until some other code starts its timer.
			// Attaching a handler a second time would make it run twice on each tick.
			timerSon.Tick += new System.EventHandler(TimerEventProcessorSon);
			timerVideo.Tick += new System.EventHandler(TimerEventProcessorVideo);
			timerMetronome.Tick += new System.EventHandler(TimerEventProcessorMetronome);

			InitialisationDonnees();

			// The metronome sound stays in the sound folder (listeRythmeRAZBase keeps it)
			fichierMetronome = "metronome.wav";
			initAudioMetronome(fichierMetronome);
		}

	}
	
}
