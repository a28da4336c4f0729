/*
 * Plays tracks through an FMODNet SoundDevice and advances on its own. Each sound it starts gets a
 * callback near its end that asks PeoplesJukeboxService for the next track and plays it. All state
 * is static, so every FMODPlayer instance shares one device, one current sound and one current
 * track. Start and Skip both just move to the next track.
 */
using System;
using FMODNet;
using PeoplesJukebox.Core.Extensions;
using PeoplesJukebox.Core.Interfaces;
using PeoplesJukebox.Core.Logging;
using PeoplesJukebox.Core.MediaItems;

namespace PeoplesJukebox.Core.Players
{
    public class FMODPlayer : IMediaPlayer
    {
        private static Track _currentTrack;
        private static Sound _currentSound;
        private static int _mediaErrorCount;

        private static SoundDevice _player;

        /// <summary>
        /// Creates and initializes the shared device once, before any member is used.
        /// </summary>
        static FMODPlayer()
        {
            _mediaErrorCount = 0;

            _player = new SoundDevice();
            _player.Initialize();
        }

        #region IMediaPlayer Members

        public Track CurrentTrack
        {
            get { return _currentTrack; }
        }

        public void Start()
        {
            PlayNext();
        }

        public void Skip()
        {
            PlayNext();
        }

        public void Stop()
        {
            StopInternal();
        }

        #endregion

        private static void PlayNext()
        {
            var track = PeoplesJukeboxService.GetNextTrack();
            // With no next track nothing changes: the current sound keeps playing or stays
            // stopped.
            if (track != null)
            {
                try
                {
                    StopInternal();
                    PlayCallback(track);
                }
                catch (Exception ex)
                {
                    Log.Error("FMODPlayer.PlayNext errored: {0}", ex.Message);
                }
                // Set even when playback threw, because the assignment sits outside the try.
                _currentTrack = track;
            }
        }

        private static void PlayCallback(Track nextTrack)
        {
            _currentSound = _player.CreateSound(nextTrack.Uri);

            Log.Info("FMODPlayer.PlayCallback, new URL={0}", nextTrack.Uri);

            _currentSound.Play();

            Log.Info("FMODPlayer.PlayCallback, called Play()");

            // Fires 2000 before the sound's reported Length and chains into PlayNext, which keeps
            // playback going without any caller.
            _currentSound.AddCallback((uint) (_currentSound.Length - 2000), (s, x) => PlayNext());

            Log.Info("FMODPlayer.PlayCallback, added callbacks");
        }

        private static void StopInternal()
        {
            // _currentSound is not cleared, so a later StopInternal stops the same sound again.
            if (_currentSound != null)
            {
                _currentSound.Stop();
            }
        }
    }
}
