/*
 * Base for the prioritised track lists that PeoplesJukeboxService asks in turn for the next track.
 * A derived list supplies candidate ids through GetNextTrackId and reports through HasTracks
 * whether it can still supply any. GetNextTrack rejects ids already played, resolves the id
 * through Container.Catalogue and records it. The played-id list is static, so every track list
 * shares it, and it stays null until Load has run. GetConfiguredTrackId turns a position in a
 * configured TrackCollection into a catalogue track id by searching on its name.
 */
using System;
using System.Collections.Generic;
using PeoplesJukebox.Core.Configuration;
using PeoplesJukebox.Core.Extensions;
using PeoplesJukebox.Core.Interfaces;
using PeoplesJukebox.Core.Logging;
using PeoplesJukebox.Core.MediaItems;
using PeoplesJukebox.Core.MediaItems.Bases;
using PeoplesJukebox.Core.Enums;
using Track = PeoplesJukebox.Core.MediaItems.Track;


namespace PeoplesJukebox.Core.TrackLists.Bases
{
    public abstract class TrackListBase : ITrackList
    {
        /// <summary>
        /// One list serves all derived track lists, so an id played from any list counts as played
        /// for every list.
        /// </summary>
        private static List<int> _playedTracks;

        #region Virtual Methods

        /// <summary>
        /// Even when this is true, a chosen id is still added to PlayedTracks, so lists that don't
        /// allow repeats will skip it afterwards.
        /// </summary>
        public virtual bool AllowsRepeatPlay
        {
            get { return false; }
        }

        #endregion

        #region ITrackList Properties

        public abstract bool HasTracks { get; }

        #endregion

        #region Abstract Properties

        public abstract string Name { get; }

        #endregion

        #region Abstract Methods

        protected abstract int GetNextTrackId();

        #endregion

        #region Protected Static Properties

        protected static List<int> PlayedTracks
        {
            get { return _playedTracks; }
            set { _playedTracks = value; }
        }

        #endregion

        #region Public Properties

        public string ChosenByText { get; set; }

        #endregion

        #region ITrackList Methods

        public Track GetNextTrack()
        {
            Log.Info("{0}: GetNextTrack called", Name);

            Track track = null;

            // PlayedTracks must already have been created by Load, or Contains throws
            // NullReferenceException.
            if (HasTracks)
            {
                int trackId = GetNextTrackId();

                // Keep fetching a different track id until one is returned that hasn't been played before
                while (PlayedTracks.Contains(trackId) && !AllowsRepeatPlay)
                {
                    // For the loop to end, a derived list must either return an unplayed id or
                    // report HasTracks false. Running dry sets the id to -1.
                    if (HasTracks)
                    {
                        trackId = GetNextTrackId();
                        Log.Info("{0}: GetNextTrack returned trackId {1}", Name, trackId);
                    }
                    else
                    {
                        trackId = -1;
                        break;
                    }
                }

                // -1 means no usable id. An id missing from the catalogue also yields null and is
                // not recorded as played.
                if (trackId > -1)
                {
                    track = Container.Catalogue.GetTrack(trackId);

                    if (track != null)
                    {
                        Log.Info("{0} chose: {1}", Name, track.Name);

                        PlayedTracks.Add(trackId);
                    }
                }
            }

            return track;
        }

        public virtual void Load()
        {
            // Replaces the shared list, so loading any one track list clears the played history
            // for all of them; PeoplesJukeboxService.Reset calls Load on each list.
            PlayedTracks = new List<int>();
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// trackIndex is zero-based while configured positions start at one, so index 0 reads
        /// position 1. Returns -1 when the position is empty, when the search finds nothing, or
        /// when several tracks match and none has a name as long as the configured one.
        /// </summary>
        protected int GetConfiguredTrackId(TrackCollection configuredCollection, int trackIndex)
        {
            int trackId = -1;

            // Positions start at one.
            PeoplesJukebox.Core.Configuration.Track configuredTrack = 
                configuredCollection.GetConfiguredTrack(trackIndex + 1);

            if (configuredTrack != null)
            {
                // Search upper-cases the name and matches by prefix or by word prefix according to
                // SearchMode, so several tracks can match.
                List<MediaItem> foundTracks = Container.Catalogue.Search(configuredTrack.TrackName, MediaItemType.Track);

                if (foundTracks.Count == 1 && foundTracks[0] is Track)
                {
                    trackId = foundTracks[0].Id;
                }
                else if (foundTracks.Count > 1)
                {
                    // Look for an exact name match
                    foreach (var track in foundTracks)
                    {
                        // Only lengths are compared. For a configured "Angel" that matches "Angel"
                        // and "Angels", the 5-character "Angel" is picked, and the first result of
                        // equal length wins.
                        if (track.Name.Length == configuredTrack.TrackName.Length && track is Track)
                        {
                            trackId = track.Id;
                            break;
                        }
                    }
                }
            }

            return trackId;
        }

        #endregion
    }
}
