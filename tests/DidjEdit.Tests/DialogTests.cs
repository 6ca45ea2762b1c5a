using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace DidjEdit.Tests
{
	/// <summary>
	/// DidjEdit's window is refused at its start by the licence check of its toolbars manager; its
	/// jobs are tested behind it, through the dialogs that its handlers open, on a data folder that
	/// the test makes.
	/// </summary>
	public class DialogTests
	{
		static readonly CultureInfo French = new CultureInfo( "fr" );

		static T Find<T>( Form form, string name ) where T : Control { return (T)form.Controls.Find( name, true )[ 0 ]; }

		static void Type( Form form, string name, string text ) { Find<Control>( form, name ).Text = text; }

		/// <summary>Names the new RTF file in ChoixNomRTF and presses OK.</summary>
		static Dialogs.Step NameRtf( string name )
		{
			return Dialogs.On( "ChoixNomRTF", f => { Dialogs.Find<TextBox>( f, t => true ).Text = name; ( (Button)f.AcceptButton ).PerformClick(); } );
		}

		[Fact]
		public void TheWindowIsRefusedByTheLicenceCheckOfItsToolbarsManager()
		{
			using ( new Session() )
				Assert.Throws<LicenseException>( () => new DEForm() );
		}

		/// <summary>As Nouveau opens it: an empty rhythm, then what the window reads back from it.</summary>
		[Fact]
		public void NouveauGivesBackTheTypedFieldsThePickedSoundAndANewRtfAndCancelDeletesTheNewRtf()
		{
			using ( Session s = new Session() )
			{
				DEForm window = s.Settings();
				RythmeEdit edit = new RythmeEdit( French );
				edit.Initialisation( new Rythme( 2, "", "", "", "", 0, "", 0, "" ), window._repertoire_son, window._repertoire_video, s.Data + "images/", window._repertoire_rtf );
				s.Dialogs.Answer( () => edit.ShowDialog(), new[] {
					Dialogs.On( "RythmeEdit", f =>
					{
						Type( f, "txt_bx_edit_nom", "Nouveau" );
						Type( f, "txt_bx_edit_commentaire", "Lent" );
						Find<RadioButton>( f, "radioButtonNiveau3" ).Checked = true;
						Dialogs.Click( f, "im_son_dir" );
						Dialogs.Click( f, "im_rtf_nouveau" );
						Type( f, "richTextBoxRythme", "Dou - Ka" );
						Dialogs.Click( f, "im_edit_valider" );
					} ),
					Dialogs.File( s.Data + "son/rythme1.mp3" ),
					NameRtf( "neuf" ) } );

				Assert.Equal( DialogResult.OK, edit.DialogResult );
				Assert.Equal( "Nouveau", edit.Nom );
				Assert.Equal( "Lent", edit.Commentaire );
				Assert.Equal( 3, edit.Niveau );
				Assert.Equal( "rythme1.mp3", edit.FichierSon );
				Assert.Equal( "neuf.rtf", edit.FichierRtf );
				Assert.Contains( "Dou - Ka", File.ReadAllText( s.Data + "rtf/neuf.rtf" ) );

				RythmeEdit cancelled = new RythmeEdit( French );
				cancelled.Initialisation( new Rythme( 2, "", "", "", "", 0, "", 0, "" ), window._repertoire_son, window._repertoire_video, s.Data + "images/", window._repertoire_rtf );
				s.Dialogs.Answer( () => cancelled.ShowDialog(), new[] {
					Dialogs.On( "RythmeEdit", f => { Dialogs.Click( f, "im_rtf_nouveau" ); Dialogs.Click( f, "im_edit_annuler" ); } ),
					NameRtf( "autre" ) } );

				Assert.NotEqual( DialogResult.OK, cancelled.DialogResult );
				Assert.False( File.Exists( s.Data + "rtf/autre.rtf" ) );
			}
		}

		/// <summary>As Editer opens it: the selected rhythm with its files, then what the window reads back.</summary>
		[Fact]
		public void EditerShowsTheRhythmAndItsRtfAndGivesBackTheChangesAndSavesTheRtf()
		{
			using ( Session s = new Session() )
			{
				DEForm window = s.Settings();
				RythmeEdit edit = new RythmeEdit( French );
				edit.Initialisation( new Rythme( 1, "Pulsation de base", "Dou - Dou - Ka - Dou", "rythme1.mp3", "rythme1.avi", 1, "", 1, "rythme1.rtf" ),
					window._repertoire_son, window._repertoire_video, s.Data + "images/", window._repertoire_rtf );
				string shownRtf = null;
				s.Dialogs.Answer( () => edit.ShowDialog(), new[] {
					Dialogs.On( "RythmeEdit", f =>
					{
						RichTextBox rtf = Find<RichTextBox>( f, "richTextBoxRythme" );
						shownRtf = rtf.Text;
						Type( f, "txt_bx_edit_nom", "Modifié" );
						Find<RadioButton>( f, "radioButtonNiveau4" ).Checked = true;
						rtf.Text = "Ka - Ka - Dou";
						Dialogs.Click( f, "im_edit_valider" );
					} ) } );

				Assert.Contains( "Dou - Dou - Ka - Dou", shownRtf );
				Assert.Equal( DialogResult.OK, edit.DialogResult );
				Assert.Equal( "Modifié", edit.Nom );
				Assert.Equal( "Dou - Dou - Ka - Dou", edit.Texte );
				Assert.Equal( 4, edit.Niveau );
				Assert.Equal( "rythme1.mp3", edit.FichierSon );
				Assert.Equal( "rythme1.avi", edit.FichierVideo );
				Assert.Equal( "rythme1.rtf", edit.FichierRtf );
				Assert.Contains( "Ka - Ka - Dou", File.ReadAllText( s.Data + "rtf/rythme1.rtf" ) );
			}
		}

		/// <summary>As Editer opens it while its RTF file is locked, so it does not load: validating keeps the file.</summary>
		[Fact]
		public void EditerValidatedOnAnRtfThatDidNotLoadLeavesTheFileAsItWas()
		{
			using ( Session s = new Session() )
			{
				DEForm window = s.Settings();
				string before = File.ReadAllText( s.Data + "rtf/rythme1.rtf" );
				RythmeEdit edit = new RythmeEdit( French );
				using ( new FileStream( s.Data + "rtf/rythme1.rtf", FileMode.Open, FileAccess.ReadWrite, FileShare.None ) )
					edit.Initialisation( new Rythme( 1, "Pulsation de base", "Dou - Dou - Ka - Dou", "rythme1.mp3", "rythme1.avi", 1, "", 1, "rythme1.rtf" ),
						window._repertoire_son, window._repertoire_video, s.Data + "images/", window._repertoire_rtf );
				s.Dialogs.Answer( () => edit.ShowDialog(), new[] {
					Dialogs.On( "RythmeEdit", f => Dialogs.Click( f, "im_edit_valider" ) ) } );

				Assert.Equal( DialogResult.OK, edit.DialogResult );
				Assert.Equal( before, File.ReadAllText( s.Data + "rtf/rythme1.rtf" ) );
			}
		}

		/// <summary>As the window's RecordSound opens it: records, stops, and saves the recording as an MP3.</summary>
		[Fact]
		public void EnregistrementSonRecordsStopsAndSavesTheRecordingAsAnMp3()
		{
			using ( Session s = new Session() )
			{
				DEForm window = s.Settings();
				EnregistrementSon recorder = new EnregistrementSon( French );
				recorder.Initialisation( window._repertoire_son, window.repertoire_courant, window );
				bool encoded = false;
				s.Dialogs.Answer( () => recorder.ShowDialog(), new[] {
					Dialogs.On( "EnregistrementSon", f =>
					{
						Dialogs.Click( f, "im_son_enregistrer_start" );
						Thread.Sleep( 1000 );
						Dialogs.Click( f, "im_son_enregistrer_stop" );
						encoded = File.Exists( s.Data + "son/_tmp_.mp3" );
						Dialogs.Click( f, "im_son_enregistrer_save" );
						Dialogs.Click( f, "im_son_enregistrer_annuler" );
					} ),
					Dialogs.File( s.Data + "son/enregistrement.mp3" ) } );

				Assert.True( encoded );
				byte[] mp3 = File.ReadAllBytes( s.Data + "son/enregistrement.mp3" );
				// an MPEG audio frame header: eleven set sync bits
				Assert.True( mp3[ 0 ] == 0xFF && ( mp3[ 1 ] & 0xE0 ) == 0xE0 );
				Assert.False( File.Exists( s.Data + "son/_tmp_.mp3" ) );
			}
		}

		/// <summary>Saving with no recording made onto an existing sound: the failure is shown and the sound kept.</summary>
		[Fact]
		public void EnregistrementSonSavedWithoutARecordingOntoASoundKeepsTheSound()
		{
			using ( Session s = new Session() )
			{
				DEForm window = s.Settings();
				byte[] sound = File.ReadAllBytes( s.Data + "son/rythme1.mp3" );
				EnregistrementSon recorder = new EnregistrementSon( French );
				recorder.Initialisation( window._repertoire_son, window.repertoire_courant, window );
				s.Dialogs.Answer( () => recorder.ShowDialog(), new[] {
					Dialogs.On( "EnregistrementSon", f => { Dialogs.Click( f, "im_son_enregistrer_save" ); Dialogs.Click( f, "im_son_enregistrer_annuler" ); } ),
					Dialogs.File( s.Data + "son/rythme1.mp3" ),
					// the file dialog's question whether to overwrite, then the failure
					Dialogs.Press( "OK" ),
					Dialogs.Press( "OK" ) } );

				Assert.Equal( sound, File.ReadAllBytes( s.Data + "son/rythme1.mp3" ) );
			}
		}
	}
}
