using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.DirectX.AudioVideoPlayback;
using Xunit;

namespace DidjEdit.Tests
{
	/// <summary>
	/// The program's jobs, each driven through DEForm's own handlers as the toolbars manager raises
	/// ToolClick, on a data folder that the test makes.
	/// </summary>
	public class DEFormTests
	{
		const string Sample = "Pulsation de base";

		static string[] Names( Session s ) { return s.List.Items.Cast<ListViewItem>().Select( i => i.SubItems[ 1 ].Text ).ToArray(); }

		static string[] Files( Session s, string folder ) { return Directory.GetFiles( s.Data + folder ).Select( Path.GetFileName ).OrderBy( f => f ).ToArray(); }

		static void Type( Form form, string name, string text ) { form.Controls.Find( name, true )[ 0 ].Text = text; }

		[Fact]
		public void TheWindowListsTheSampleShowsItsTextWhenSelectedAndOpensLegendAndCredits()
		{
			using ( Session s = new Session() )
			{
				Assert.Equal( new[] { Sample }, Names( s ) );
				s.Select( 0 );
				Assert.Contains( "Dou - Dou - Ka - Dou", s.Get<RichTextBox>( "richTextBoxCentre" ).Text );

				s.Click( "menuAideLegende", Dialogs.Close( "Legende" ) );
				s.Click( "menuAideCredits", Dialogs.Close( "Crédits" ) );
			}
		}

		[Fact]
		public void NouveauAndEditerGoThroughRythmeEditToTheListAndTheBaseAndSupprimerRemoves()
		{
			using ( Session s = new Session() )
			{
				s.Click( "Nouveau", Dialogs.On( "RythmeEdit", f => { Type( f, "txt_bx_edit_nom", "Nouveau" ); Dialogs.Click( f, "im_edit_valider" ); } ) );
				Assert.Equal( new[] { Sample, "Nouveau" }, Names( s ) );
				Assert.Contains( "<nom>Nouveau</nom>", s.Base );

				s.Select( 0 );
				s.Click( "Editer", Dialogs.On( "RythmeEdit", f => { Type( f, "txt_bx_edit_nom", "Modifié" ); Dialogs.Click( f, "im_edit_valider" ); } ) );
				Assert.Equal( new[] { "Modifié", "Nouveau" }, Names( s ) );
				Assert.Contains( "<nom>Modifié</nom>", s.Base );
				Assert.Contains( "<son>rythme1.mp3</son>", s.Base );
				Assert.Contains( "Dou - Dou - Ka - Dou", File.ReadAllText( s.Data + "rtf/rythme1.rtf" ) );

				s.Select( 1 );
				s.Click( "Supprimer", Dialogs.Press( "Yes" ) );
				Assert.Equal( new[] { "Modifié" }, Names( s ) );
				Assert.DoesNotContain( "Nouveau", s.Base );
			}
		}

		[Fact]
		public void ARhythmExportedToAnRdataFileComesBackByImportAfterMiseAZeroEmptiedTheBase()
		{
			using ( Session s = new Session() )
			{
				byte[] sound = File.ReadAllBytes( s.Data + "son/rythme1.mp3" );
				s.Select( 0 );
				s.Click( "Export", Dialogs.Press( "OK" ) );

				s.Click( "menuRythmeMiseAZero", Dialogs.Press( "Yes" ) );
				Assert.Empty( Names( s ) );
				Assert.DoesNotContain( "<rythme>", s.Base );
				Assert.Equal( new[] { "metronome.wav" }, Files( s, "son" ) );
				Assert.Empty( Files( s, "video" ).Concat( Files( s, "rtf" ) ) );

				s.Click( "Import", Dialogs.File( s.Data + "rythmes/" + Sample + ".rdata" ), Dialogs.Press( "OK" ) );
				Assert.Equal( new[] { Sample }, Names( s ) );
				Assert.Contains( "<son>rythme1.mp3</son>", s.Base );
				Assert.Equal( sound, File.ReadAllBytes( s.Data + "son/rythme1.mp3" ) );
				Assert.Equal( new[] { "rythme1.avi" }, Files( s, "video" ) );
				Assert.Equal( new[] { "rythme1.rtf" }, Files( s, "rtf" ) );
			}
		}

		[Fact]
		public void TheWholeBaseExportedToAnRdataFileComesBackByImportComplet()
		{
			using ( Session s = new Session() )
			{
				s.Click( "Nouveau", Dialogs.On( "RythmeEdit", f => { Type( f, "txt_bx_edit_nom", "Second" ); Dialogs.Click( f, "im_edit_valider" ); } ) );
				s.Click( "menuRythmeExportComplet", Dialogs.Press( "OK" ) );

				// Yes: the base is emptied before the import
				s.Click( "menuRythmeImportComplet", Dialogs.Press( "Yes" ), Dialogs.File( s.Data + "rythmes/ExportComplet.rdata" ), Dialogs.Press( "OK" ) );
				Assert.Equal( new[] { Sample, "Second" }, Names( s ) );
				Assert.Equal( new[] { "metronome.wav", "rythme1.mp3" }, Files( s, "son" ) );
				Assert.Equal( new[] { "rythme1.avi" }, Files( s, "video" ) );
				Assert.Equal( new[] { "rythme1.rtf" }, Files( s, "rtf" ) );
			}
		}

		[Fact]
		public void SoundAndVideoButtonsMoveThePlayersAndTheMetronomeStartsAndStops()
		{
			using ( Session s = new Session() )
			{
				// The sample lasts 4 s and a seek moves by 10 s: the test's copy is made 16 s long
				// (the sound's frames four times, the video's frame count times four).
				File.WriteAllBytes( s.Data + "son/rythme1.mp3", Enumerable.Repeat( File.ReadAllBytes( s.Data + "son/rythme1.mp3" ), 4 ).SelectMany( b => b ).ToArray() );
				byte[] avi = File.ReadAllBytes( s.Data + "video/rythme1.avi" );
				int frames = System.Text.Encoding.ASCII.GetString( avi ).IndexOf( "avih" ) + 8 + 16;
				BitConverter.GetBytes( BitConverter.ToInt32( avi, frames ) * 4 ).CopyTo( avi, frames );
				File.WriteAllBytes( s.Data + "video/rythme1.avi", avi );
				s.Select( 0 );

				Audio sound = s.Get<Audio>( "audioPlayer" );
				s.Click( "SonPlay" );
				Assert.True( sound.Playing );
				s.Click( "SonPlus" );
				Assert.InRange( sound.CurrentPosition, 10, 11 );
				s.Click( "SonMoins" );
				Assert.InRange( sound.CurrentPosition, 0, 1 );
				s.Click( "SonPause" );
				Assert.True( sound.Paused );
				s.Click( "SonPause" );
				Assert.True( sound.Playing );
				TrackBar volume = s.Get<TrackBar>( "tb_volume" );
				volume.Value = 15;
				typeof( TrackBar ).GetMethod( "OnScroll", BindingFlags.Instance | BindingFlags.NonPublic ).Invoke( volume, new object[] { EventArgs.Empty } );
				Assert.Equal( -1000, sound.Volume );
				Assert.Equal( -1000, s.Get<Video>( "RythmeVideo" ).Audio.Volume );
				s.Click( "SonStop" );
				Assert.False( sound.Playing );

				Video video = s.Get<Video>( "RythmeVideo" );
				s.Click( "VideoPlay" );
				Assert.True( video.Playing );
				s.Click( "VideoPlus" );
				Assert.InRange( video.CurrentPosition, 10, 11 );
				s.Click( "VideoMoins" );
				Assert.InRange( video.CurrentPosition, 0, 1 );
				s.Click( "VideoPause" );
				Assert.True( video.Paused );
				s.Click( "VideoStop" );
				Assert.False( video.Playing || video.Paused );

				Timer metronome = s.Get<Timer>( "timerMetronome" );
				s.Click( "MetronomeStart" );
				Assert.True( metronome.Enabled );
				Assert.Equal( 600, metronome.Interval );
				DateTime end = DateTime.Now.AddSeconds( 3 );
				while ( !s.Get<Audio>( "audioPlayerMetronome" ).Playing && DateTime.Now < end )
					Application.DoEvents();
				Assert.True( s.Get<Audio>( "audioPlayerMetronome" ).Playing );
				s.Click( "MetronomeStop" );
				Assert.False( metronome.Enabled );
			}
		}

		[Fact]
		public void RecordOpensEnregistrementSonWhichRecordsAndSavesAnMp3()
		{
			using ( Session s = new Session() )
			{
				string saved = s.Data + "son/enregistrement.mp3";
				s.Click( "SonRecord",
					Dialogs.On( "EnregistrementSon", f => Dialogs.Click( f, "im_son_enregistrer_start" ) ),
					Dialogs.On( "EnregistrementSon", f => Dialogs.Click( f, "im_son_enregistrer_save" ) ),
					Dialogs.File( saved ),
					Dialogs.Close( "EnregistrementSon" ) );

				// an MPEG audio frame header
				byte[] mp3 = File.ReadAllBytes( saved );
				Assert.True( mp3[ 0 ] == 0xFF && ( mp3[ 1 ] & 0xE0 ) == 0xE0 );
			}
		}

		[Fact]
		public void ALanguageChoiceWritesTheConfigShowsTheRestartDialogAndTheNextStartIsInThatLanguage()
		{
			// each start of the program is an application domain of its own, with a copy of the settings
			string config = Path.Combine( Path.GetTempPath(), Guid.NewGuid().ToString( "N" ) + ".config" );
			File.Copy( AppDomain.CurrentDomain.SetupInformation.ConfigurationFile, config );
			try
			{
				Assert.Equal( "Nom", Start.In( config, "langue_anglais" ) );
				Assert.Contains( "value=\"English\"", File.ReadAllText( config ) );
				Assert.Equal( "Name", Start.In( config, null ) );
			}
			finally
			{
				File.Delete( config );
			}
		}

		/// <summary>A start of the program, in an application domain that reads the given settings.</summary>
		class Start : MarshalByRefObject
		{
			/// <summary>Clicks the tool of the key, if any, and answers the restart dialog; returns the list's name column.</summary>
			public string Run( string key )
			{
				using ( Session s = new Session() )
				{
					if ( key != null )
						s.Click( key, Dialogs.Close( "LangueRedemarrage" ) );
					return s.List.Columns[ 1 ].Text;
				}
			}

			public static string In( string config, string key )
			{
				AppDomainSetup setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config };
				AppDomain domain = AppDomain.CreateDomain( "DidjEdit", null, setup );
				try
				{
					return ( (Start)domain.CreateInstanceAndUnwrap( typeof( Start ).Assembly.FullName, typeof( Start ).FullName ) ).Run( key );
				}
				finally
				{
					AppDomain.Unload( domain );
				}
			}
		}
	}
}
