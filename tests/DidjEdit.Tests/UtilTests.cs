/*
 * Checks the Util helpers against worked values: time formatting rounds to whole seconds, beats
 * per minute become whole milliseconds with the fraction dropped, and a 0 to 20 volume level maps
 * linearly onto -4000 to 0. Two tests write an archive with AddZip and unpack it with ExtractZip,
 * which sorts the files into folders by extension. Each archive test works in its own folder under
 * the temp path, named by a fresh GUID, and deletes that folder in finally, so runs never see each
 * other's files.
 */
using System;
using System.IO;
using Xunit;

namespace DidjEdit.Tests
{
	/// <summary>The rules of Util that the status bar, the metronome, the volume and the import rest on.</summary>
	public class UtilTests
	{
		readonly Util util = new Util();

		[Fact]
		public void SecondsShowAsMinutesAndSecondsOnTwoDigits()
		{
			// 44.6 shows as 00:45, so fractional seconds are rounded rather than truncated before
			// the minutes and seconds are split.
			Assert.Equal( "00:07", this.util.secondeToString( 7 ) );
			Assert.Equal( "00:45", this.util.secondeToString( 44.6 ) );
			Assert.Equal( "02:05", this.util.secondeToString( 125 ) );
			Assert.Equal( "12:40", this.util.secondeToString( 760 ) );
		}

		[Fact]
		public void BpmGivesTheBeatInWholeMilliseconds()
		{
			// The beat is 60000 / bpm with the fraction dropped: 90 gives 666.67, which comes out
			// as 666, not 667; 10 gives 6000.
			Assert.Equal( 500, this.util.BpmToMs( 120 ) );
			Assert.Equal( 666, this.util.BpmToMs( 90 ) );
			Assert.Equal( 6000, this.util.BpmToMs( 10 ) );
			Assert.Equal( 200, this.util.BpmToMs( 300 ) );
		}

		[Fact]
		public void TheVolumeScaleGoesFromMinus4000ToFull()
		{
			// The scale is linear in steps of 200 per level: -4000 + 200 * 10 = -2000, and 20
			// reaches 0.
			Assert.Equal( -4000, this.util.CalculVolumeSon( 0 ) );
			Assert.Equal( -2000, this.util.CalculVolumeSon( 10 ) );
			Assert.Equal( 0, this.util.CalculVolumeSon( 20 ) );
		}

		[Fact]
		public void ExtractZipPutsEachFileInTheFolderOfItsExtensionAndReturnsTheRhythmXml()
		{
			// The root ends in "/" so every path below can be built by plain concatenation.
			string root = Path.Combine( Path.GetTempPath(), Guid.NewGuid().ToString( "N" ) ) + "/";
			string previous = Environment.CurrentDirectory;
			string[] names = { "a.mp3", "b.avi", "c.mpg", "d.mpeg", "e.rtf", "f.xml", "g.txt" };
			try
			{
				foreach ( string folder in new[] { "in", "son", "video", "rtf", "rythmes", "ici" } )
					Directory.CreateDirectory( root + folder );
				foreach ( string name in names )
					File.WriteAllText( root + "in/" + name, name );
				// The archive is named from the first argument and written into the last one, here
				// root, which is why it is read back as root + "x.rdata".
				this.util.AddZip( "x", Array.ConvertAll( names, n => root + "in/" + n ), root );
				// a file of another type goes to the current folder
				Environment.CurrentDirectory = root + "ici";

				// the archive is read back under the name that the import dialogs' *.rdata filter lists
				string xml = this.util.ExtractZip( root + "x.rdata", root + "rythmes/", root + "son/", root + "video/", root + "rtf/" );

				// ExtractZip returns the full path of the extracted .xml file in the rhythm
				// folder.
				Assert.Equal( root + "rythmes/f.xml", xml );
				// Each file holds its own name as content, so reading it back proves where it
				// landed: .avi, .mpg and .mpeg all go to video, .mp3 to son, and .rtf to rtf.
				foreach ( string path in new[] { "son/a.mp3", "video/b.avi", "video/c.mpg", "video/d.mpeg", "rtf/e.rtf", "rythmes/f.xml", "ici/g.txt" } )
					Assert.Equal( Path.GetFileName( path ), File.ReadAllText( root + path ) );
			}
			finally
			{
				// CurrentDirectory is process-wide, so it is restored before the folder is
				// deleted; otherwise the folder would still be the current directory.
				Environment.CurrentDirectory = previous;
				Directory.Delete( root, true );
			}
		}

		[Fact]
		public void TheArchiveOfARhythmWhoseNameHoldsASlashLandsInItsFolderAndReadsBack()
		{
			string root = Path.Combine( Path.GetTempPath(), Guid.NewGuid().ToString( "N" ) ) + "/";
			try
			{
				Directory.CreateDirectory( root + "rythmes" );
				File.WriteAllText( root + "4.xml", "<export/>" );
				// as the rhythm export passes it: the rhythm's name and its XML
				this.util.AddZip( "Valse 3/4", new[] { root + "4.xml" }, root + "rythmes/" );

				// Only the text after the last slash names the archive: "Valse 3/4" gives 4.rdata
				// directly in rythmes, with no "3" subfolder.
				Assert.Equal( new[] { root + "rythmes/4.rdata" }, Directory.GetFiles( root + "rythmes" ) );
				Assert.Equal( root + "rythmes/4.xml", this.util.ExtractZip( root + "rythmes/4.rdata", root + "rythmes/", root, root, root ) );
			}
			finally
			{
				Directory.Delete( root, true );
			}
		}
	}
}
