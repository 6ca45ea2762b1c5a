// Stand-in for the Mp3Sound library (sound recording through the MCI wave device, then MP3
// encoding), which can't be had here. A recording device is not rebuilt: the recording is
// silence, as long as the time between mciRecord and mciWaveSave, written as a real RIFF WAV.
// The MP3 is made by the `lame` encoder (Debian package lame).
using System;
using System.Diagnostics;
using System.IO;

namespace Mp3Sound
{
	/// <summary>
	/// Records into a folder and converts the recording to MP3.
	/// </summary>
	public class csSound
	{
		private readonly string dossier;
		private Stopwatch enregistrement;
		private int bits;
		private int canaux;
		private int frequence;
		private Process encodeur;

		/// <param name="dossier">Folder where the WAV and MP3 files are written.</param>
		public csSound(string dossier)
		{
			this.dossier = dossier;
		}

		/// <summary>Starts recording in the given format.</summary>
		public void mciRecord(int bits, int channels, int rate)
		{
			this.bits = bits;
			canaux = channels;
			frequence = rate;
			enregistrement = Stopwatch.StartNew();
		}

		/// <summary>Ends the recording and writes it into the folder as a WAV file of that name.</summary>
		public void mciWaveSave(string fileName)
		{
			if (enregistrement == null)
				throw new InvalidOperationException("Nothing is being recorded");
			enregistrement.Stop();
			int bloc = canaux * bits / 8;
			int taille = (int)(enregistrement.Elapsed.TotalSeconds * frequence) * bloc;
			using (BinaryWriter w = new BinaryWriter(File.Create(Path.Combine(dossier, fileName))))
			{
				w.Write(new char[] { 'R', 'I', 'F', 'F' });
				w.Write(36 + taille);
				w.Write(new char[] { 'W', 'A', 'V', 'E', 'f', 'm', 't', ' ' });
				w.Write(16);
				w.Write((short)1);
				w.Write((short)canaux);
				w.Write(frequence);
				w.Write(frequence * bloc);
				w.Write((short)bloc);
				w.Write((short)bits);
				w.Write(new char[] { 'd', 'a', 't', 'a' });
				w.Write(taille);
				w.Write(new byte[taille]);
			}
		}

		/// <summary>
		/// Encodes the WAV file of the folder into an MP3 of the same name beside it. The encoder is
		/// taken from programFolder when it is there, else from the PATH; wait says whether to wait
		/// for it to finish.
		/// </summary>
		public void mciConvertWavMP3(string fileName, bool wait, string programFolder)
		{
			string wav = Path.Combine(dossier, fileName);
			string lame = Path.Combine(programFolder ?? "", "lame");
			ProcessStartInfo info = new ProcessStartInfo(File.Exists(lame) ? lame : "lame",
				"--quiet \"" + wav + "\" \"" + Path.ChangeExtension(wav, ".mp3") + "\"");
			info.UseShellExecute = false;
			info.CreateNoWindow = true;
			encodeur = Process.Start(info);
			if (wait)
			{
				encodeur.WaitForExit();
				if (encodeur.ExitCode != 0)
					throw new IOException("MP3 encoding of " + wav + " failed");
			}
		}

		/// <summary>Stops an encoding still running.</summary>
		public void StopMp3Thread()
		{
			if (encodeur != null && !encodeur.HasExited)
				encodeur.Kill();
			encodeur = null;
		}

		/// <summary>Closes the wave device.</summary>
		public void mciWaveClose()
		{
			enregistrement = null;
		}
	}
}
