/*
 * Runs sound and video playback for the editor form. Toolbar click handlers first check that their
 * tool is enabled, then call public methods that act on the shared audioPlayer or RythmeVideo
 * objects. Those methods use the flags sonPlaying and videoPlaying to decide what to do. After
 * each action they enable, disable or swap images on the matching "ToolBarSon"/"ToolBarVideo"
 * tools and on the "MainMenuBar" popup menus, so both stay in step. A video must first be loaded
 * by initVideo, because ShowVideo plays the existing RythmeVideo object and does not create one.
 */
namespace DidjEdit
{
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.IO;
    using System.Windows.Forms;
    using Infragistics.Win;
    using Infragistics.Win.UltraWinToolbars;
    using Microsoft.DirectX.AudioVideoPlayback;

    public partial class DEForm : System.Windows.Forms.Form
    {
        //
        // SON
        //

        #region GESTION_SONORE

        private void im_son_pause_Click(object sender, System.EventArgs e)
        {
            // The tool's Enabled flag is the gate for this click, so clearing it elsewhere turns
            // the handler into a no-op without touching the event wiring.
            if (ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonPause"].SharedProps.Enabled == true)
            {
                PauseSound();
            }
        }

        /// <summary>
        /// Toggles between pause and resume, using the player's own Paused property as the state.
        /// The pause tool stays enabled on both branches, so pressing it a second time undoes the
        /// first press.
        /// </summary>
        public void PauseSound()
        {
            // The sound menu is a PopupMenuTool on the main menu bar, and its items are set next
            // to the toolbar tools so the two give the same choices.
            Infragistics.Win.UltraWinToolbars.PopupMenuTool menuSon = (Infragistics.Win.UltraWinToolbars.PopupMenuTool)(ultraToolbarsManager.Toolbars["MainMenuBar"].Tools["menuSon"]);

            // Nothing changes unless there is an active rhythm, a player exists and sonPlaying is
            // true, so pausing a stopped sound does nothing.
            if ((rythmeActif != null) && (audioPlayer != null) && (sonPlaying == true))
            {
                if (audioPlayer.Paused == true)
                {
                    // Resuming restores the normal pause image and re-enables the 10-second seek
                    // tools that the pause branch disabled.
                    audioPlayer.Play();

                    ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonPause"].SharedProps.Enabled = true;
                    ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonPause"].SharedProps.AppearancesSmall.Appearance.Image = image_son_pause;
                    ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonPlus"].SharedProps.Enabled = true;
                    ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonMoins"].SharedProps.Enabled = true;

                    menuSon.Tools["menuSonPause"].SharedProps.Enabled = true;
                    menuSon.Tools["menuSonPause"].SharedProps.AppearancesSmall.Appearance.Image = image_son_pause;
                    menuSon.Tools["menuSonPlus"].SharedProps.Enabled = true;
                    menuSon.Tools["menuSonMoins"].SharedProps.Enabled = true;
                }
                else
                {
                    // Pausing swaps in the "_d" pause image to mark the paused state. It disables
                    // seeking, which the seek handlers also refuse while Paused is true.
                    audioPlayer.Pause();

                    ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonPause"].SharedProps.AppearancesSmall.Appearance.Image = image_son_pause_d;
                    ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonPlus"].SharedProps.Enabled = false;
                    ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonMoins"].SharedProps.Enabled = false;

                    menuSon.Tools["menuSonPause"].SharedProps.AppearancesSmall.Appearance.Image = image_son_pause_d;
                    menuSon.Tools["menuSonPlus"].SharedProps.Enabled = false;
                    menuSon.Tools["menuSonMoins"].SharedProps.Enabled = false;
                }
            }
        }

        /// <summary>
        /// Gated on the SonStop tool, which StopSound itself disables, so a second stop click is
        /// ignored by this handler.
        /// </summary>
        private void im_son_stop_Click(object sender, System.EventArgs e)
        {
            if (ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonStop"].SharedProps.Enabled == true)
            {
                StopSound();
            }
        }

        /// <summary>
        /// Stops playback and returns the sound controls to the idle state: play and continuous
        /// play available; stop, pause and seek unavailable.
        /// </summary>
        public void StopSound()
        {
            Infragistics.Win.UltraWinToolbars.PopupMenuTool menuSon = (Infragistics.Win.UltraWinToolbars.PopupMenuTool)(ultraToolbarsManager.Toolbars["MainMenuBar"].Tools["menuSon"]);

            if (rythmeActif != null)
            {
                if (audioPlayer != null)
                {
                    if (sonPlaying == true)
                    {
                        // The interface is reset only when sound was actually playing. Otherwise
                        // the tools keep whatever state they already had.
                        audioPlayer.Stop();

                        // All three images are reset because pausing or playing may have left them
                        // on their "_d" variants.
                        ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonPause"].SharedProps.AppearancesSmall.Appearance.Image = image_son_pause;
                        ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonPlay"].SharedProps.AppearancesSmall.Appearance.Image = image_son_play;
                        ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonPlayContinu"].SharedProps.AppearancesSmall.Appearance.Image = image_son_play_continu;
                        ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonStop"].SharedProps.Enabled = false;
                        ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonPause"].SharedProps.Enabled = false;
                        ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonPlay"].SharedProps.Enabled = true;
                        ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonPlayContinu"].SharedProps.Enabled = true;
                        ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonPlus"].SharedProps.Enabled = false;
                        ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonMoins"].SharedProps.Enabled = false;

                        menuSon.Tools["menuSonPause"].SharedProps.AppearancesSmall.Appearance.Image = image_son_pause;
                        menuSon.Tools["menuSonPlay"].SharedProps.AppearancesSmall.Appearance.Image = image_son_play;
                        menuSon.Tools["menuSonPlayContinu"].SharedProps.AppearancesSmall.Appearance.Image = image_son_play_continu;
                        menuSon.Tools["menuSonStop"].SharedProps.Enabled = false;
                        menuSon.Tools["menuSonPause"].SharedProps.Enabled = false;
                        menuSon.Tools["menuSonPlay"].SharedProps.Enabled = true;
                        menuSon.Tools["menuSonPlayContinu"].SharedProps.Enabled = true;
                        menuSon.Tools["menuSonPlus"].SharedProps.Enabled = false;
                        menuSon.Tools["menuSonMoins"].SharedProps.Enabled = false;
                    }
                    // The flag is cleared whenever a player exists, even if it was not playing, so
                    // after this call sonPlaying is false for any non-null audioPlayer.
                    sonPlaying = false;
                }
            }
        }

        /// <summary>
        /// Skips forward 10 seconds, but only while sound plays unpaused. A jump past the end is
        /// dropped rather than clamped: at 85.0 s of a 100.0 s clip it goes to 95.0 s, while at
        /// 95.0 s the target of 105.0 s exceeds Duration and nothing happens.
        /// </summary>
        private void bt_son_plus_Click(object sender, System.EventArgs e)
        {
            if (rythmeActif != null)
            {
                if (audioPlayer != null)
                {
                    if ((sonPlaying == true) && (audioPlayer.Paused == false))
                    {
                        double originalPosition = audioPlayer.CurrentPosition;
                        double newPosition = originalPosition + 10.0;

                        if (newPosition <= audioPlayer.Duration)
                        {
                            // The player is stopped before CurrentPosition is set and restarted
                            // afterwards, so playback resumes from the new position.
                            audioPlayer.Stop();
                            audioPlayer.CurrentPosition = newPosition;
                            audioPlayer.Play();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Skips back 10 seconds under the same conditions. A target below zero is ignored rather
        /// than clamped: at 7.5 s the target of -2.5 s leaves playback where it is, while exactly
        /// 10.0 s goes to 0.
        /// </summary>
        private void bt_son_moins_Click(object sender, System.EventArgs e)
        {
            if (rythmeActif != null)
            {
                if (audioPlayer != null)
                {
                    if ((sonPlaying == true) && (audioPlayer.Paused == false))
                    {
                        double originalPosition = audioPlayer.CurrentPosition;
                        double newPosition = originalPosition - 10.0;

                        if (newPosition >= 0)
                        {
                            audioPlayer.Stop();
                            audioPlayer.CurrentPosition = newPosition;
                            audioPlayer.Play();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same backward seek as bt_son_moins_Click, with an extra gate on the SonMoins tool.
        /// PauseSound and StopSound clear that tool, so this handler does nothing while paused or
        /// stopped.
        /// </summary>
        private void im_son_moins_Click(object sender, System.EventArgs e)
        {
            if (ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonMoins"].SharedProps.Enabled == true)
            {
                if (rythmeActif != null)
                {
                    if (audioPlayer != null)
                    {
                        if ((sonPlaying == true) && (audioPlayer.Paused == false))
                        {
                            double originalPosition = audioPlayer.CurrentPosition;
                            double newPosition = originalPosition - 10.0;

                            if (newPosition >= 0)
                            {
                                audioPlayer.Stop();
                                audioPlayer.CurrentPosition = newPosition;
                                audioPlayer.Play();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Forward counterpart of im_son_moins_Click, gated on the SonPlus tool and using the same
        /// 10-second step and end-of-clip check.
        /// </summary>
        private void im_son_plus_Click(object sender, System.EventArgs e)
        {
            if (ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonPlus"].SharedProps.Enabled == true)
            {
                if (rythmeActif != null)
                {
                    if (audioPlayer != null)
                    {
                        if ((sonPlaying == true) && (audioPlayer.Paused == false))
                        {
                            double originalPosition = audioPlayer.CurrentPosition;
                            double newPosition = originalPosition + 10.0;

                            if (newPosition <= audioPlayer.Duration)
                            {
                                audioPlayer.Stop();
                                audioPlayer.CurrentPosition = newPosition;
                                audioPlayer.Play();
                            }
                        }
                    }
                }
            }
        }
        #endregion //GESTION_SONORE

        #region ENREGISTREMENT_SONORE
        /// <summary>
        /// Opens the recorder only while the SonRecord tool is enabled.
        /// </summary>
        private void im_son_record_Click(object sender, System.EventArgs e)
        {
            if (ultraToolbarsManager.Toolbars["ToolBarSon"].Tools["SonRecord"].SharedProps.Enabled == true)
            {
                RecordSound();
            }
        }

        /// <summary>
        /// Shows the recording dialog modally. It gets the form's culture, the sound directory, the
        /// current directory and the form itself, and the call returns only when the dialog closes.
        /// </summary>
        public void RecordSound()
        {
            EnregistrementSon enr = new EnregistrementSon(_culture);
            enr.Initialisation(this._repertoire_son, this.repertoire_courant, this);
            enr.ShowDialog();
        }
        #endregion //ENREGISTREMENT_SONORE

        //
        // IMAGE
        //

        #region GESTION_VIDEO
        private void initVideo(System.String fichier_video)
        {
            // Loads a video file into RythmeVideo, replacing any previous one, and sets the video
            // tools for either a loaded file or a missing file.
            Infragistics.Win.UltraWinToolbars.PopupMenuTool menuVideo = (Infragistics.Win.UltraWinToolbars.PopupMenuTool)(ultraToolbarsManager.Toolbars["MainMenuBar"].Tools["menuVideo"]);

            // The old player is torn down first: stopped if playing, then disposed and cleared.
            // Each step has its own try block, so a failed stop still lets disposal be attempted.
            if (RythmeVideo != null)
            {
                try
                {
                    if (RythmeVideo.Playing == true)
                    {
                        StopVideo();
                    }
                }
                catch (Exception)
                {
                    System.Windows.Forms.MessageBox.Show("Error : can't stop the video player !", "DidjEdit", System.Windows.Forms.MessageBoxButtons.OK);
                }
                try
                {
                    RythmeVideo.Dispose();
                    RythmeVideo = null;
                }
                catch (Exception)
                {
                    System.Windows.Forms.MessageBox.Show("Error : can't dispose the video player !", "DidjEdit", System.Windows.Forms.MessageBoxButtons.OK);
                }
            }

            FileInfo myFile = new FileInfo(fichier_video);
            // Only an existing file is opened. A missing path goes to the else branch, which
            // disables every video control.
            if (myFile.Exists)
            {
                try
                {
                    RythmeVideo = new Video(fichier_video);
                    // Setting Owner to videoPanel makes DirectX draw the video inside that panel
                    // instead of in a separate window.
                    RythmeVideo.Owner = videoPanel;
                    System.Drawing.Size mySize = RythmeVideo.Size;
                    double video_duration = RythmeVideo.Duration;

                    // Status bar panel 3 shows the loaded video's duration, formatted by
                    // utilitaire.secondeToString.
                    barreDeStatuts.Panels[3].Text = "Vidéo : " + utilitaire.secondeToString(video_duration);
                }
                catch (Exception e1)
                {
                    System.Windows.Forms.MessageBox.Show("Error : can't initialize the video file !" + e1.ToString(), "DidjEdit", System.Windows.Forms.MessageBoxButtons.OK);
                }

                // This is the loaded-but-idle state: play, continuous play and full screen are
                // available, while pause, stop and seek wait for playback. Play and pause images
                // are reset to their normal variants.
                ultraToolbarsManager.Toolbars["ToolBarVideo"].Tools["VideoPause"].SharedProps.Enabled = false;
                ultraToolbarsManager.Toolbars["ToolBarVideo"].Tools["VideoStop"].SharedProps.Enabled = false;
                ultraToolbarsManager.Toolbars["ToolBarVideo"].Tools["VideoPlay"].SharedProps.Enabled = true;
                ultraToolbarsManager.Toolbars["ToolBarVideo"].Tools["VideoPlayContinu"].SharedProps.Enabled = true;
                ultraToolbarsManager.Toolbars["ToolBarVideo"].Tools["VideoPlus"].SharedProps.Enabled = false;
                ultraToolbarsManager.Toolbars["ToolBarVideo"].Tools["VideoMoins"].SharedProps.Enabled = false;
                ultraToolbarsManager.Toolbars["ToolBarVideo"].Tools["VideoPleinEcran"].SharedProps.Enabled = true;
                ultraToolbarsManager.Toolbars["ToolBarVideo"].Tools["VideoPlay"].SharedProps.AppearancesSmall.Appearance.Image = image_video_play;
                ultraToolbarsManager.Toolbars["ToolBarVideo"].Tools["VideoPause"].SharedProps.AppearancesSmall.Appearance.Image = image_video_pause;

                menuVideo.Tools["menuVideoPause"].SharedProps.Enabled = false;
                menuVideo.Tools["menuVideoPause"].SharedProps.AppearancesSmall.Appearance.Image = image_video_pause;
                menuVideo.Tools["menuVideoStop"].SharedProps.Enabled = false;
                menuVideo.Tools["menuVideoPlay"].SharedProps.Enabled = true;
                menuVideo.Tools["menuVideoPlayContinu"].SharedProps.Enabled = true;
                menuVideo.Tools["menuVideoPlay"].SharedProps.AppearancesSmall.Appearance.Image = image_video_play;
                menuVideo.Tools["menuVideoPlus"].SharedProps.Enabled = false;
                menuVideo.Tools["menuVideoMoins"].SharedProps.Enabled = false;
                menuVideo.Tools["menuVideoPleinEcran"].SharedProps.Enabled = true;
            }
            else
            {
                // With no file, the status bar reports a zero duration and every toolbar and menu
                // video tool is disabled, so no handler gated on them can reach the player.
                barreDeStatuts.Panels[3].Text = "Vidéo : " + utilitaire.secondeToString(0.0);
                ultraToolbarsManager.Toolbars["ToolBarVideo"].Tools["VideoPause"].SharedProps.Enabled = false;
                ultraToolbarsManager.Toolbars["ToolBarVideo"].Tools["VideoStop"].SharedProps.Enabled = false;
                ultraToolbarsManager.Toolbars["ToolBarVideo"].Tools["VideoPlay"].SharedProps.Enabled = false;
                ultraToolbarsManager.Toolbars["ToolBarVideo"].Tools["VideoPlayContinu"].SharedProps.Enabled = false;
                ultraToolbarsManager.Toolbars["ToolBarVideo"].Tools["VideoPlus"].SharedProps.Enabled = false;
                ultraToolbarsManager.Toolbars["ToolBarVideo"].Tools["VideoMoins"].SharedProps.Enabled = false;
                ultraToolbarsManager.Toolbars["ToolBarVideo"].Tools["VideoPleinEcran"].SharedProps.Enabled = false;

                menuVideo.Tools["menuVideoPause"].SharedProps.Enabled = false;
                menuVideo.Tools["menuVideoStop"].SharedProps.Enabled = false;
                menuVideo.Tools["menuVideoPlay"].SharedProps.Enabled = false;
                menuVideo.Tools["menuVideoPlayContinu"].SharedProps.Enabled = false;
                menuVideo.Tools["menuVideoPlus"].SharedProps.Enabled = false;
                menuVideo.Tools["menuVideoMoins"].SharedProps.Enabled = false;
                menuVideo.Tools["menuVideoPleinEcran"].SharedProps.Enabled = false;
            }
        }

        /// <summary>
        /// Starts video only while the VideoPlay tool is enabled. In loop mode ShowVideo disables
        /// that tool during playback.
        /// </summary>
        private void im_video_play_Click(object sender, System.EventArgs e)
        {
            if (ultraToolbarsManager.Toolbars["ToolBarVideo"].Tools["VideoPlay"].SharedProps.Enabled == true)
            {
                PlayVideo();
            }
        }

        /// <summary>
        /// Restarts the active rhythm's video from its current player. Any running video is stopped
        /// and the flag is cleared first, because ShowVideo does nothing while videoPlaying is
        /// true.
        /// </summary>
        public void PlayVideo()
        {
            if (rythmeActif != null)
            {
                if (videoPlaying == true)
                {
                    RythmeVideo.Stop();
                    videoPlaying = false;
                }
                // Sound is stopped before the video starts, so the audio player and the video
                // never play at the same time.
                StopSound();
                videoPanel.Visible = true;
                ShowVideo(_repertoire_video + rythmeActif.Video);
            }
        }

        /// <summary>
        /// Starts the already-loaded RythmeVideo, applying the videoFullScreen setting before Play.
        /// It also starts timerVideo and marks the video as playing.
        /// </summary>
        public void ShowVideo(System.String fileToDisplay)
        {
            Infragistics.Win.UltraWinToolbars.PopupMenuTool menuVideo = (Infragistics.Win.UltraWinToolbars.PopupMenuTool)(ultraToolbarsManager.Toolbars["MainMenuBar"].Tools["menuVideo"]);

            // Acts only from the stopped state, so a second call while playing changes neither the
            // player nor the tools.
            if (videoPlaying == false)
            {
                try
                {
                    RythmeVideo.Fullscreen = videoFullScreen;
                    RythmeVideo.Play();
                    timerVideo.Start();
                    videoPlaying = true;

                    ultraToolbarsManager.Toolbars["ToolBarVideo"].Tools["VideoStop"].SharedProps.Enabled = true;
                    ultraToolbarsManager.Toolbars["ToolBarVideo"].Tools["VideoPause"].SharedProps.Enabled = true;

                    // In loop mode the continuous-play image switches to its "_d" variant and
                    // single Play is disabled. Otherwise the Play image is marked and continuous
                    // play is disabled, so only the active mode stays visible.
                    if (enBoucleVideo == true)
                    {
                        ultraToolbarsManager.Toolbars["ToolBarVideo"].Tools["VideoPlayContinu"].SharedProps.AppearancesSmall.Appearance.Image = image_video_play_continu_d;
                        ultraToolbarsManager.Toolbars["ToolBarVideo"].Tools["VideoPlay"].SharedProps.Enabled = false;
                        menuVideo.Tools["menuVideoPlay"].SharedProps.Enabled = false;
                        menuVideo.Tools["menuVideoPlayContinu"].SharedProps.AppearancesSmall.Appearance.Image = image_video_play_continu_d;
                    }
                    else
                    {
                        ultraToolbarsManager.Toolbars["ToolBarVideo"].Tools["VideoPlay"].SharedProps.AppearancesSmall.Appearance.Image = image_video_play_d;
                        ultraToolbarsManager.Toolbars["ToolBarVideo"].Tools["VideoPlayContinu"].SharedProps.Enabled = false;
                        menuVideo.Tools["menuVideoPlayContinu"].SharedProps.Enabled = false;
                        menuVideo.Tools["menuVideoPlay"].SharedProps.AppearancesSmall.Appearance.Image = image_video_play_d;
                    }

                    ultraToolbarsManager.Toolbars["ToolBarVideo"].Tools["VideoPlus"].SharedProps.Enabled = true;
                    ultraToolbarsManager.Toolbars["ToolBarVideo"].Tools["VideoMoins"].SharedProps.Enabled = true;

                    menuVideo.Tools["menuVideoStop"].SharedProps.Enabled = true;
                    menuVideo.Tools["menuVideoPause"].SharedProps.Enabled = true;
                    menuVideo.Tools["menuVideoPlus"].SharedProps.Enabled = true;
                    menuVideo.Tools["menuVideoMoins"].SharedProps.Enabled = true;
                }
                catch (Exception e)
                {
                    // A failure while starting playback, such as a missing codec, is reported in a
                    // message box. In that case videoPlaying stays false, because the exception is
                    // thrown before the flag is set.
                    System.Windows.Forms.MessageBox.Show("Error : can't read the video - you may need to install more codec ! - " + e.ToString(), "DidjEdit", System.Windows.Forms.MessageBoxButtons.OK);
                }
            }
        }

        /// <summary>
        /// Pauses or resumes only while the VideoPause tool is enabled. ShowVideo enables that tool
        /// and initVideo clears it.
        /// </summary>
        private void im_video_pause_Click(object sender, System.EventArgs e)
        {
            if (ultraToolbarsManager.Toolbars["ToolBarVideo"].Tools["VideoPause"].SharedProps.Enabled == true)
            {
                PauseVideo();
            }
        }

        /// <summary>
        /// Toggles the video between paused and playing, using RythmeVideo.Paused as the state, the
        /// same way PauseSound does for sound.
        /// </summary>
        public void PauseVideo()
        {
            Infragistics.Win.UltraWinToolbars.PopupMenuTool menuVideo = (Infragistics.Win.UltraWinToolbars.PopupMenuTool)(ultraToolbarsManager.Toolbars["MainMenuBar"].Tools["menuVideo"]);

            if ((rythmeActif != null) && (RythmeVideo != null))
            {
                // Nothing happens unless the video was started through ShowVideo, since that is
                // where videoPlaying becomes true.
                if (videoPlaying == true)
                {
                    if (RythmeVideo.Paused == true)
                    {
                        RythmeVideo.Play();

                        ultraToolbarsManager.Toolbars["ToolBarVideo"].Tools["VideoPause"].SharedProps.Enabled = true;
                        ultraToolbarsManager.Toolbars["ToolBarVideo"].Tools["VideoPlus"].SharedProps.Enabled = true;
                        ultraToolbarsManager.Toolbars["ToolBarVideo"].Tools["VideoMoins"].SharedProps.Enabled = true;
                        ultraToolbarsManager.Toolbars["ToolBarVideo"].Tools["VideoPause"].SharedProps.AppearancesSmall.Appearance.Image = image_video_pause;

                        menuVideo.Tools["menuVideoPause"].SharedProps.AppearancesSmall.Appearance.Image = image_video_pause;
                        menuVideo.Tools["menuVideoPlay"].SharedProps.Enabled = true;
                        menuVideo.Tools["menuVideoPlus"].SharedProps.Enabled = true;
                        menuVideo.Tools["menuVideoMoins"].SharedProps.Enabled = true;
                    }
                    else
                    {
                        // Pausing leaves the pause tool enabled so it can resume. It swaps in the
                        // "_d" pause image and disables the seek tools until playback resumes.
                        RythmeVideo.Pause();

                        ultraToolbarsManager.Toolbars["ToolBarVideo"].Tools["VideoPlus"].SharedProps.Enabled = false;
                        ultraToolbarsManager.Toolbars["ToolBarVideo"].Tools["VideoMoins"].SharedProps.Enabled = false;
                        ultraToolbarsManager.Toolbars["ToolBarVideo"].Tools["VideoPause"].SharedProps.AppearancesSmall.Appearance.Image = image_video_pause_d;

                        menuVideo.Tools["menuVideoPause"].SharedProps.AppearancesSmall.Appearance.Image = image_video_pause_d;
                        menuVideo.Tools["menuVideoPlus"].SharedProps.Enabled = false;
                        menuVideo.Tools["menuVideoMoins"].SharedProps.Enabled = false;
                    }
                }
            }
        }

        /// <summary>
        /// Stops the video only while the VideoStop tool is enabled. ShowVideo enables that tool
        /// when playback starts, and initVideo disables it on load.
        /// </summary>
        private void im_video_stop_Click(object sender, System.EventArgs e)
        {
            if (ultraToolbarsManager.Toolbars["ToolBarVideo"].Tools["VideoStop"].SharedProps.Enabled == true)
            {
                StopVideo();
            }
        }

        #endregion //GESTION_VIDEO
    }
}
