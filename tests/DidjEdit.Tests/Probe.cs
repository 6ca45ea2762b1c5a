using System;
using System.Windows.Forms;
using Xunit;
using Xunit.Abstractions;
namespace DidjEdit.Tests
{
	public class Probe
	{
		readonly ITestOutputHelper o; public Probe(ITestOutputHelper o) { this.o = o; }
		[Fact]
		public void P()
		{
			var sw = System.Diagnostics.Stopwatch.StartNew();
			using (Session s = new Session())
			{
				o.WriteLine("start " + sw.ElapsedMilliseconds);
				o.WriteLine("config " + AppDomain.CurrentDomain.SetupInformation.ConfigurationFile);
				o.WriteLine("items " + s.List.Items.Count + " " + s.List.Items[0].SubItems[1].Text);
				s.Select(0);
				o.WriteLine("rtf " + s.Get<RichTextBox>("richTextBoxCentre").Text);
				var a = s.Get<Microsoft.DirectX.AudioVideoPlayback.Audio>("audioPlayer");
				var v = s.Get<Microsoft.DirectX.AudioVideoPlayback.Video>("RythmeVideo");
				o.WriteLine("dur " + a.Duration + " " + v.Duration);
				using (new Dialogs().Close("Legende").Close("Crédits")) { s.Click("menuAideLegende"); s.Click("menuAideCredits"); }
				o.WriteLine("dialogs " + sw.ElapsedMilliseconds);
			}
			o.WriteLine("end " + sw.ElapsedMilliseconds);
		}
	}
}
