// Stand-in for Microsoft.DirectX.AudioVideoPlayback (Managed DirectX audio and video playback),
// which can't be had here. A sound device and a video renderer are not rebuilt: these players
// play nothing. They read the length of the file itself (through TagLibSharp), keep the play,
// pause and stop state, and move CurrentPosition with the clock while playing, up to the end of
// the clip, where they are no longer playing.
using System;
using System.Diagnostics;
using System.IO;

namespace Microsoft.DirectX.AudioVideoPlayback
{
	/// <summary>
	/// State and clock shared by Audio and Video.
	/// </summary>
	public abstract class MediaClock : IDisposable
	{
		private readonly double duration;
		private readonly Stopwatch horloge = new Stopwatch();
		private double positionDepart;

		protected MediaClock(double duration)
		{
			this.duration = duration;
		}

		/// <summary>Opens a media file; a missing file throws FileNotFoundException.</summary>
		protected static TagLib.Properties LireFichier(string fileName)
		{
			if (!File.Exists(fileName))
				throw new FileNotFoundException("Media file not found", fileName);
			using (TagLib.File f = TagLib.File.Create(fileName))
				return f.Properties;
		}

		/// <summary>Length in seconds.</summary>
		public double Duration { get { return duration; } }

		/// <summary>Position in seconds; it runs with the clock while playing and stops at Duration.</summary>
		public double CurrentPosition
		{
			get { return Math.Min(duration, positionDepart + horloge.Elapsed.TotalSeconds); }
			set
			{
				positionDepart = Math.Max(0.0, Math.Min(duration, value));
				if (horloge.IsRunning) horloge.Restart(); else horloge.Reset();
			}
		}

		/// <summary>True from Play until Pause, Stop or the end of the clip, where the position stays.</summary>
		public bool Playing { get { return horloge.IsRunning && CurrentPosition < duration; } }
		public bool Paused { get; private set; }

		/// <summary>Plays from the position; a clip that has played to its end starts again.</summary>
		public void Play()
		{
			if (CurrentPosition >= duration) CurrentPosition = 0.0;
			Paused = false;
			horloge.Start();
		}

		public void Pause()
		{
			positionDepart = CurrentPosition;
			horloge.Reset();
			Paused = true;
		}

		/// <summary>Stops and rewinds to the start.</summary>
		public void Stop()
		{
			positionDepart = 0.0;
			horloge.Reset();
			Paused = false;
		}

		public void Dispose()
		{
			Stop();
		}
	}

	/// <summary>
	/// An audio file (WAV, MP3...) or the sound track of a video.
	/// </summary>
	public class Audio : MediaClock
	{
		public Audio(string fileName) : base(LireFichier(fileName).Duration.TotalSeconds) { }

		internal Audio(double duration) : base(duration) { }

		/// <summary>Attenuation in hundredths of a decibel, from -10000 (silent) to 0 (full).</summary>
		public int Volume { get; set; }
	}

	/// <summary>
	/// A video file; it draws nothing into its Owner.
	/// </summary>
	public class Video : MediaClock
	{
		private readonly System.Drawing.Size size;
		private readonly Audio audio;

		public Video(string fileName) : this(LireFichier(fileName)) { }

		private Video(TagLib.Properties p) : base(p.Duration.TotalSeconds)
		{
			size = new System.Drawing.Size(p.VideoWidth, p.VideoHeight);
			audio = new Audio(p.Duration.TotalSeconds);
		}

		/// <summary>The control the video would draw into.</summary>
		public System.Windows.Forms.Control Owner { get; set; }

		public bool Fullscreen { get; set; }

		/// <summary>Native size of the pictures, from the file.</summary>
		public System.Drawing.Size Size { get { return size; } }

		/// <summary>The sound track, whose Volume the caller sets.</summary>
		public Audio Audio { get { return audio; } }
	}
}
