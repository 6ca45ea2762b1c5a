/*
 * Dialog that records sound through csSound into temporary files under the sound directory, plays
 * the take back with DirectX Audio and saves it as an MP3 chosen in a file dialog. Initialisation
 * must run first, because it supplies the parent form whose images the handlers show and the
 * directories they use. Start deletes old temporary files and begins recording. Every stop path
 * (stop button, save, cancel, window closing) goes through SonStop, which writes the WAV, converts
 * it to MP3 and resets the button images. The sonRecording and sonPlaying flags keep recording and
 * playback from running together.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using System.Threading;
using System.IO;

using Microsoft.DirectX.AudioVideoPlayback;

using Mp3Sound;
using QuartzGraphEdit.DSUtils;

namespace DidjEdit
{
	/// <summary>
	/// Enregistrement du Son
	/// </summary>
	public class EnregistrementSon : System.Windows.Forms.Form
	{
		private System.Windows.Forms.PictureBox im_son_enregistrer_stop;
		private System.Windows.Forms.PictureBox im_son_enregistrer_start;
		private System.Windows.Forms.PictureBox im_son_enregistrer_save;
		private System.Windows.Forms.PictureBox im_son_enregistrer_annuler;

		/// <summary>
		/// True from a successful start of recording until SonStop saves it; while set, play is
		/// ignored.
		/// </summary>
		private bool			sonRecording;
		/// <summary>
		/// True while audioPlayer plays; while set, start is ignored.
		/// </summary>
		private bool			sonPlaying;
		/// <summary>
		/// Current recorder; on each start its MP3 thread is stopped and a new instance replaces
		/// it.
		/// </summary>
		private csSound			cs;
		/// <summary>
		/// Base name of the temporary files; ".wav" or ".mp3" is appended and the result is
		/// combined with _repertoire_son.
		/// </summary>
		private string			_fichierRecordTmp;
		private string			_fichierRecordTmpTotal;

		/// <summary>
		/// The directories come from pere's properties, not from the string arguments, and the
		/// result is always true.
		/// </summary>
		public bool	Initialisation(string rep_son, string rep_courant, DEForm pere)
		{
			parent = pere;
			_repertoire_son = parent.RepertoireSon;
			_repertoire_courant = parent.RepertoireCourant;

			return true;
		}
	
		private			string	_repertoire_son;
		private			string	_repertoire_courant;

		private System.Windows.Forms.PictureBox im_son_enregistrer_play;

		private		DEForm						parent;
		/// <summary>
		/// Created by initAudio and released by SonStop; null whenever nothing is loaded.
		/// </summary>
		private		Audio						audioPlayer;
		private System.Windows.Forms.Timer timerSonRecord;
		private System.ComponentModel.IContainer components;

		///<summary>
		///Constructor
		///</summary>
		public EnregistrementSon()
		{
			// Builds only the controls; the temporary name, the flags and the timer handler are
			// set only by the culture constructor.
			InitializeComponent();
		}

		///<summary>
		///Constructor
		///</summary>
		public EnregistrementSon(System.Globalization.CultureInfo	laCulture)
		{
			// Set before InitializeComponent so the ResourceManager loads text and layout for this
			// culture; it stays set for the whole UI thread.
			System.Threading.Thread.CurrentThread.CurrentUICulture = laCulture;

			InitializeComponent();

			_fichierRecordTmp = "_tmp_";
			// Pour enregistrement
			sonPlaying		= false;
			sonRecording	= false;
			// Runs before Initialisation, while _repertoire_son is still null, so this holds just
			// the file name; initAudio adds the directory itself.
			_fichierRecordTmpTotal = _repertoire_son + _fichierRecordTmp + ".mp3";
			// Time control var
			timerSonRecord.Tick +=new EventHandler(TimerEventProcessorSon);
			// Ticks every 100 ms once play starts the timer, letting TimerEventProcessorSon notice
			// the end of playback.
			timerSonRecord.Interval = 100;
		}

		
		protected override void Dispose(bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Code généré par le Concepteur Windows Form

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EnregistrementSon));
			this.im_son_enregistrer_stop = new System.Windows.Forms.PictureBox();
			this.im_son_enregistrer_start = new System.Windows.Forms.PictureBox();
			this.im_son_enregistrer_save = new System.Windows.Forms.PictureBox();
			this.im_son_enregistrer_annuler = new System.Windows.Forms.PictureBox();
			this.im_son_enregistrer_play = new System.Windows.Forms.PictureBox();
			this.timerSonRecord = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// im_son_enregistrer_stop
			// 
			this.im_son_enregistrer_stop.AccessibleDescription = ((string)(resources.GetObject("im_son_enregistrer_stop.AccessibleDescription")));
			this.im_son_enregistrer_stop.AccessibleName = ((string)(resources.GetObject("im_son_enregistrer_stop.AccessibleName")));
			this.im_son_enregistrer_stop.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("im_son_enregistrer_stop.Anchor")));
			this.im_son_enregistrer_stop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("im_son_enregistrer_stop.BackgroundImage")));
			this.im_son_enregistrer_stop.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("im_son_enregistrer_stop.Dock")));
			this.im_son_enregistrer_stop.Enabled = ((bool)(resources.GetObject("im_son_enregistrer_stop.Enabled")));
			this.im_son_enregistrer_stop.Font = ((System.Drawing.Font)(resources.GetObject("im_son_enregistrer_stop.Font")));
			this.im_son_enregistrer_stop.Image = ((System.Drawing.Bitmap)(resources.GetObject("im_son_enregistrer_stop.Image")));
			this.im_son_enregistrer_stop.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("im_son_enregistrer_stop.ImeMode")));
			this.im_son_enregistrer_stop.Location = ((System.Drawing.Point)(resources.GetObject("im_son_enregistrer_stop.Location")));
			this.im_son_enregistrer_stop.Name = "im_son_enregistrer_stop";
			this.im_son_enregistrer_stop.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("im_son_enregistrer_stop.RightToLeft")));
			this.im_son_enregistrer_stop.Size = ((System.Drawing.Size)(resources.GetObject("im_son_enregistrer_stop.Size")));
			this.im_son_enregistrer_stop.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("im_son_enregistrer_stop.SizeMode")));
			this.im_son_enregistrer_stop.TabIndex = ((int)(resources.GetObject("im_son_enregistrer_stop.TabIndex")));
			this.im_son_enregistrer_stop.TabStop = false;
			this.im_son_enregistrer_stop.Text = resources.GetString("im_son_enregistrer_stop.Text");
			this.im_son_enregistrer_stop.Visible = ((bool)(resources.GetObject("im_son_enregistrer_stop.Visible")));
			this.im_son_enregistrer_stop.Click += new System.EventHandler(this.im_son_enregistrer_stop_Click);
			// 
			// im_son_enregistrer_start
			// 
			this.im_son_enregistrer_start.AccessibleDescription = ((string)(resources.GetObject("im_son_enregistrer_start.AccessibleDescription")));
			this.im_son_enregistrer_start.AccessibleName = ((string)(resources.GetObject("im_son_enregistrer_start.AccessibleName")));
			this.im_son_enregistrer_start.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("im_son_enregistrer_start.Anchor")));
			this.im_son_enregistrer_start.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("im_son_enregistrer_start.BackgroundImage")));
			this.im_son_enregistrer_start.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("im_son_enregistrer_start.Dock")));
			this.im_son_enregistrer_start.Enabled = ((bool)(resources.GetObject("im_son_enregistrer_start.Enabled")));
			this.im_son_enregistrer_start.Font = ((System.Drawing.Font)(resources.GetObject("im_son_enregistrer_start.Font")));
			this.im_son_enregistrer_start.Image = ((System.Drawing.Bitmap)(resources.GetObject("im_son_enregistrer_start.Image")));
			this.im_son_enregistrer_start.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("im_son_enregistrer_start.ImeMode")));
			this.im_son_enregistrer_start.Location = ((System.Drawing.Point)(resources.GetObject("im_son_enregistrer_start.Location")));
			this.im_son_enregistrer_start.Name = "im_son_enregistrer_start";
			this.im_son_enregistrer_start.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("im_son_enregistrer_start.RightToLeft")));
			this.im_son_enregistrer_start.Size = ((System.Drawing.Size)(resources.GetObject("im_son_enregistrer_start.Size")));
			this.im_son_enregistrer_start.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("im_son_enregistrer_start.SizeMode")));
			this.im_son_enregistrer_start.TabIndex = ((int)(resources.GetObject("im_son_enregistrer_start.TabIndex")));
			this.im_son_enregistrer_start.TabStop = false;
			this.im_son_enregistrer_start.Text = resources.GetString("im_son_enregistrer_start.Text");
			this.im_son_enregistrer_start.Visible = ((bool)(resources.GetObject("im_son_enregistrer_start.Visible")));
			this.im_son_enregistrer_start.Click += new System.EventHandler(this.im_son_enregistrer_start_Click);
			// 
			// im_son_enregistrer_save
			// 
			this.im_son_enregistrer_save.AccessibleDescription = ((string)(resources.GetObject("im_son_enregistrer_save.AccessibleDescription")));
			this.im_son_enregistrer_save.AccessibleName = ((string)(resources.GetObject("im_son_enregistrer_save.AccessibleName")));
			this.im_son_enregistrer_save.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("im_son_enregistrer_save.Anchor")));
			this.im_son_enregistrer_save.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("im_son_enregistrer_save.BackgroundImage")));
			this.im_son_enregistrer_save.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("im_son_enregistrer_save.Dock")));
			this.im_son_enregistrer_save.Enabled = ((bool)(resources.GetObject("im_son_enregistrer_save.Enabled")));
			this.im_son_enregistrer_save.Font = ((System.Drawing.Font)(resources.GetObject("im_son_enregistrer_save.Font")));
			this.im_son_enregistrer_save.Image = ((System.Drawing.Bitmap)(resources.GetObject("im_son_enregistrer_save.Image")));
			this.im_son_enregistrer_save.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("im_son_enregistrer_save.ImeMode")));
			this.im_son_enregistrer_save.Location = ((System.Drawing.Point)(resources.GetObject("im_son_enregistrer_save.Location")));
			this.im_son_enregistrer_save.Name = "im_son_enregistrer_save";
			this.im_son_enregistrer_save.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("im_son_enregistrer_save.RightToLeft")));
			this.im_son_enregistrer_save.Size = ((System.Drawing.Size)(resources.GetObject("im_son_enregistrer_save.Size")));
			this.im_son_enregistrer_save.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("im_son_enregistrer_save.SizeMode")));
			this.im_son_enregistrer_save.TabIndex = ((int)(resources.GetObject("im_son_enregistrer_save.TabIndex")));
			this.im_son_enregistrer_save.TabStop = false;
			this.im_son_enregistrer_save.Text = resources.GetString("im_son_enregistrer_save.Text");
			this.im_son_enregistrer_save.Visible = ((bool)(resources.GetObject("im_son_enregistrer_save.Visible")));
			this.im_son_enregistrer_save.Click += new System.EventHandler(this.im_son_enregistrer_save_Click);
			// 
			// im_son_enregistrer_annuler
			// 
			this.im_son_enregistrer_annuler.AccessibleDescription = ((string)(resources.GetObject("im_son_enregistrer_annuler.AccessibleDescription")));
			this.im_son_enregistrer_annuler.AccessibleName = ((string)(resources.GetObject("im_son_enregistrer_annuler.AccessibleName")));
			this.im_son_enregistrer_annuler.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("im_son_enregistrer_annuler.Anchor")));
			this.im_son_enregistrer_annuler.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("im_son_enregistrer_annuler.BackgroundImage")));
			this.im_son_enregistrer_annuler.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("im_son_enregistrer_annuler.Dock")));
			this.im_son_enregistrer_annuler.Enabled = ((bool)(resources.GetObject("im_son_enregistrer_annuler.Enabled")));
			this.im_son_enregistrer_annuler.Font = ((System.Drawing.Font)(resources.GetObject("im_son_enregistrer_annuler.Font")));
			this.im_son_enregistrer_annuler.Image = ((System.Drawing.Bitmap)(resources.GetObject("im_son_enregistrer_annuler.Image")));
			this.im_son_enregistrer_annuler.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("im_son_enregistrer_annuler.ImeMode")));
			this.im_son_enregistrer_annuler.Location = ((System.Drawing.Point)(resources.GetObject("im_son_enregistrer_annuler.Location")));
			this.im_son_enregistrer_annuler.Name = "im_son_enregistrer_annuler";
			this.im_son_enregistrer_annuler.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("im_son_enregistrer_annuler.RightToLeft")));
			this.im_son_enregistrer_annuler.Size = ((System.Drawing.Size)(resources.GetObject("im_son_enregistrer_annuler.Size")));
			this.im_son_enregistrer_annuler.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("im_son_enregistrer_annuler.SizeMode")));
			this.im_son_enregistrer_annuler.TabIndex = ((int)(resources.GetObject("im_son_enregistrer_annuler.TabIndex")));
			this.im_son_enregistrer_annuler.TabStop = false;
			this.im_son_enregistrer_annuler.Text = resources.GetString("im_son_enregistrer_annuler.Text");
			this.im_son_enregistrer_annuler.Visible = ((bool)(resources.GetObject("im_son_enregistrer_annuler.Visible")));
			this.im_son_enregistrer_annuler.Click += new System.EventHandler(this.im_son_enregistrer_annuler_Click);
			// 
			// im_son_enregistrer_play
			// 
			this.im_son_enregistrer_play.AccessibleDescription = ((string)(resources.GetObject("im_son_enregistrer_play.AccessibleDescription")));
			this.im_son_enregistrer_play.AccessibleName = ((string)(resources.GetObject("im_son_enregistrer_play.AccessibleName")));
			this.im_son_enregistrer_play.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("im_son_enregistrer_play.Anchor")));
			this.im_son_enregistrer_play.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("im_son_enregistrer_play.BackgroundImage")));
			this.im_son_enregistrer_play.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("im_son_enregistrer_play.Dock")));
			this.im_son_enregistrer_play.Enabled = ((bool)(resources.GetObject("im_son_enregistrer_play.Enabled")));
			this.im_son_enregistrer_play.Font = ((System.Drawing.Font)(resources.GetObject("im_son_enregistrer_play.Font")));
			this.im_son_enregistrer_play.Image = ((System.Drawing.Bitmap)(resources.GetObject("im_son_enregistrer_play.Image")));
			this.im_son_enregistrer_play.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("im_son_enregistrer_play.ImeMode")));
			this.im_son_enregistrer_play.Location = ((System.Drawing.Point)(resources.GetObject("im_son_enregistrer_play.Location")));
			this.im_son_enregistrer_play.Name = "im_son_enregistrer_play";
			this.im_son_enregistrer_play.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("im_son_enregistrer_play.RightToLeft")));
			this.im_son_enregistrer_play.Size = ((System.Drawing.Size)(resources.GetObject("im_son_enregistrer_play.Size")));
			this.im_son_enregistrer_play.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("im_son_enregistrer_play.SizeMode")));
			this.im_son_enregistrer_play.TabIndex = ((int)(resources.GetObject("im_son_enregistrer_play.TabIndex")));
			this.im_son_enregistrer_play.TabStop = false;
			this.im_son_enregistrer_play.Text = resources.GetString("im_son_enregistrer_play.Text");
			this.im_son_enregistrer_play.Visible = ((bool)(resources.GetObject("im_son_enregistrer_play.Visible")));
			this.im_son_enregistrer_play.Click += new System.EventHandler(this.im_son_enregistrer_play_Click);
			// 
			// EnregistrementSon
			// 
			this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
			this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
			this.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("$this.Anchor")));
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackColor = System.Drawing.Color.LightSkyBlue;
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.im_son_enregistrer_play,
																		  this.im_son_enregistrer_annuler,
																		  this.im_son_enregistrer_save,
																		  this.im_son_enregistrer_stop,
																		  this.im_son_enregistrer_start});
			this.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("$this.Dock")));
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "EnregistrementSon";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.Visible = ((bool)(resources.GetObject("$this.Visible")));
			this.Closing += new System.ComponentModel.CancelEventHandler(this.EnregistrementSon_Closing);
			this.ResumeLayout(false);

		}
		#endregion

		//*****************************************************************
		// Lance l'enregistrement
		//*****************************************************************
		private void im_son_enregistrer_start_Click(object sender, System.EventArgs e)
		{
			// Ignored during playback, so recording never overlaps with the player.
			if( sonPlaying==false )
			{
				if(cs!=null)
				{
					cs.StopMp3Thread();
					cs = null;
				}

				FileInfo	fileRecordMp3 = new FileInfo( _repertoire_son + _fichierRecordTmp + ".mp3");
				FileInfo	fileRecordWav = new FileInfo( _repertoire_son + _fichierRecordTmp + ".wav");
				// Old takes are removed first; delete failures are swallowed so recording still
				// starts.
				if( fileRecordMp3.Exists )
				{
					try { fileRecordMp3.Delete(); } catch (Exception) { }
				}
				if( fileRecordWav.Exists )
				{
					try { fileRecordWav.Delete(); } catch (Exception) { }
				}
				try
				{
					// If creating the recorder or starting it throws, sonRecording stays false, so
					// a later stop skips the save and the conversion.
					cs = new csSound( _repertoire_son );
					cs.mciRecord(16, 2, 44100);
					sonRecording = true;
					this.im_son_enregistrer_start.Image = parent.image_son_record_d;
				}
				catch(Exception)
				{
				}
			}
		}
		//*****************************************************************
		// Stop Son Enregistreur
		//*****************************************************************
		private void SonStop()
		{
			// Playback is stopped before the player is disposed; the flags make repeated calls
			// harmless.
			if( sonPlaying==true )
			{
				this.audioPlayer.Stop();
				sonPlaying = false;
			}

			if( this.audioPlayer!=null )
			{
				this.audioPlayer.Dispose();
				this.audioPlayer = null;
			}

			// Mode enregistrement ?
			if( sonRecording==true )
			{
				// Cleared first so a second call, such as the one from Closing, does not save the
				// take again.
				sonRecording = false;
				string fichierWav = _fichierRecordTmp+ ".wav";
				// Order: write the WAV, stop the MP3 thread, convert with wait set, then close the
				// wave; a failed conversion is swallowed and the close still runs.
				cs.mciWaveSave(fichierWav);
				cs.StopMp3Thread();

				try
				{
					EncodeMP3(fichierWav, true, _repertoire_courant);
				}
				catch(Exception)
				{
				}
	
				cs.mciWaveClose();

				this.Focus();
			}

			// Both buttons return to their idle images on every call, even when nothing was
			// running.
			im_son_enregistrer_start.Image = parent.image_son_record;
			im_son_enregistrer_play.Image = parent.image_son_play;
		}

		//*****************************************************************
		// Stop
		//*****************************************************************
		private void im_son_enregistrer_stop_Click(object sender, System.EventArgs e)
		{
			SonStop();
		}
		//*****************************************************************
		// Encode MP3 du fichier temp.wav
		//*****************************************************************
		private void EncodeMP3(string fichierWav, bool wait, string rep)
		{
			cs.mciConvertWavMP3( fichierWav, wait, rep);
		}
		//*****************************************************************
		// Sauve l'enregistrement dans un fichier MP3
		//*****************************************************************
		private void im_son_enregistrer_save_Click(object sender, System.EventArgs e)
		{
			// Stopping first finishes the take and its MP3 conversion before the dialog asks where
			// to save it.
			im_son_enregistrer_stop_Click(sender, e);
			if( sonPlaying==true )
			{
				audioPlayer.Stop();
			}
	
			SaveRecord();
		}
		//*****************************************************************
		// Annule l'enregistrement
		//*****************************************************************
		private void im_son_enregistrer_annuler_Click(object sender, System.EventArgs e)
		{
			// Close then raises Closing, which calls SonStop again and releases any player left
			// open.
			if( sonRecording==true)
			{
				im_son_enregistrer_stop_Click(sender, e);
			}
			if( sonPlaying==true )
			{
				audioPlayer.Stop();
			}

			Close();
		}
		//*****************************************************************
		// Sauvegarde du fichier record
		//*****************************************************************
		private void SaveRecord()
		{
			SaveFileDialog saveFileDialog1 = new SaveFileDialog();
			saveFileDialog1.FileName = "";
			saveFileDialog1.InitialDirectory = _repertoire_son;
			saveFileDialog1.Filter = "mp3 files (*.mp3)|*.mp3";
			saveFileDialog1.FilterIndex = 2;
			saveFileDialog1.RestoreDirectory = true;
			saveFileDialog1.CheckFileExists = false;
			// On cancel nothing is copied or moved and the temporary MP3 stays.
			if ( saveFileDialog1.ShowDialog() == DialogResult.OK )
			{
				// Choix du fichier à sauver
				FileInfo fileSave = new FileInfo ( saveFileDialog1.FileName );
				// Fichier temp à sauver
				FileInfo fileRecord = new FileInfo ( _repertoire_son + _fichierRecordTmp + ".mp3");
				// An existing target is overwritten by a copy of the temp file, so the temp MP3
				// stays, and a missing temp file leaves the target as it was. Otherwise the temp
				// file is moved and is gone afterwards, so play finds nothing until the next
				// recording.
				if( fileSave.Exists==true )
				{
					string cheminSave = fileSave.FullName;
					// Remplace le fichier
					try
					{
						// Sauve l'enregistrement.
						fileRecord.CopyTo( cheminSave, true );
					}
					catch(Exception)
					{
						MessageBox.Show("Error : Impossible d'enregistrer le fichier !", "DidjEdit", MessageBoxButtons.OK);
					}
				}
				else
				{
					try
					{
						fileRecord.MoveTo(fileSave.FullName);
					}
					catch(Exception)
					{
						MessageBox.Show("Error : Impossible d'enregistrer le fichier !", "DidjEdit", MessageBoxButtons.OK);
					}
				}
				
			}
		}
		//*****************************************************************
		// Play
		//*****************************************************************
		private void im_son_enregistrer_play_Click(object sender, System.EventArgs e)
		{
			// Ignored while recording.
			if( sonRecording==false )
			{
				// initAudio leaves audioPlayer null when the temporary MP3 is missing, so the
				// click then does nothing.
				initAudio(_fichierRecordTmp + ".mp3");

				if(this.audioPlayer!=null)
				{
					audioPlayer.Play();
					timerSonRecord.Start();
					im_son_enregistrer_start.Image = parent.image_son_record;
					im_son_enregistrer_play.Image = parent.image_son_play_d;
					sonPlaying = true;
				}
			}
		}
		//*****************************************************************
		// Time control
		//*****************************************************************
		private void TimerEventProcessorSon(Object myObject, EventArgs myEventArgs) 
		{
			// Trace: at the end of playback SonStop disposes the player and the timer is
			// re-enabled below; the next tick finds audioPlayer null and returns before
			// re-enabling, so ticking stops until play starts it again.
			this.timerSonRecord.Stop();
			if( this.audioPlayer==null )
			{
				return;
			}

			double	t	= audioPlayer.CurrentPosition;
			double	d	= audioPlayer.Duration;

			// Fin vidéo
			if( audioPlayer.CurrentPosition == audioPlayer.Duration )
			{
				SonStop();
			}

			this.timerSonRecord.Enabled = true;
		}	
		//*****************************************************************
		// Ouvre le fichier audio
		//*****************************************************************
		void initAudio( string fichier_audio )
		{
			try
			{
				// Any previous player is stopped and disposed first; failures show a message box
				// but the new file is still opened.
				if(audioPlayer!=null)
				{
					try 
					{ 
						if( audioPlayer.Playing )
							audioPlayer.Stop(); 
					}
						catch (Exception) { MessageBox.Show("Error : Can't stop the audio player !", "DidjEdit", MessageBoxButtons.OK); }
					try 
					{ 
						audioPlayer.Dispose();
						audioPlayer = null;
					}
						catch (Exception) { MessageBox.Show("Error : can't dispose the audio player !", "DidjEdit", MessageBoxButtons.OK); }
				}

				// Path is _repertoire_son plus "_tmp_.mp3"; no player is created if that file is
				// absent.
				FileInfo	fileAudio = new FileInfo( _repertoire_son + _fichierRecordTmpTotal );
				if(fileAudio.Exists==true)
				{
					// Only FileNotFoundException is caught here; other errors from Audio reach the
					// play handler.
					audioPlayer = new Audio(DXUtil.FindMediaFile(_repertoire_son, fileAudio.Name));
				}
			}
			catch (System.IO.FileNotFoundException) 
			{
			}
		}
		//********************************************************************
		// Ferme la fenêtre
		//********************************************************************
		private void EnregistrementSon_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Stoppe le media en fermant la vidéo
			SonStop();
		}
	}
}
