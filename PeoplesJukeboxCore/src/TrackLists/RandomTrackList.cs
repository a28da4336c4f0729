using System;
using System.Collections.Generic;
using System.Linq;
using PeoplesJukebox.Core.Configuration;
using PeoplesJukebox.Core.MediaItems;
using PeoplesJukebox.Core.TrackLists.Bases;
using Track = PeoplesJukebox.Core.MediaItems.Track;

namespace PeoplesJukebox.Core.TrackLists
{
    /// <summary>
    /// Plays random tracks. When must-have tracks are configured, one is played after every
    /// MustHaveTrackFrequency random tracks, in configured order, until they run out.
    /// </summary>
    public class RandomTrackList : TrackListBase
    {
        private bool _includeMustHaves = false;
        private int _randomTrackCount = 0;
        private int _totalTrackCount = 0;
        private int _mustHaveTrackIndex = 0;

        public RandomTrackList() { }

        public override string Name
        {
            get { return "Random"; }
        }

        public override bool HasTracks
        {
            // The list is exhausted only once every catalogue track has been played, going by the
            // count captured in Load. The history is shared with lists that allow repeat play, so
            // distinct tracks are counted.
            get { return PlayedTracks.Distinct().Count() < _totalTrackCount; }
        }

        public override void Load()
        {
            base.Load();
            // This needs the catalogue to be loaded, which Container guarantees by creating it
            // first.
            _totalTrackCount = Container.Catalogue.Tracks.Count;
            _randomTrackCount = 0;
            // The history is cleared, so the must-haves start again from the first.
            _mustHaveTrackIndex = 0;
            _includeMustHaves = RandomTrackListConfiguration.Current != null && 
                RandomTrackListConfiguration.Current.MustHaveTracks.Count > 0;
        }

        public List<Track> GetRandomUnplayedTracks(int count)
        {
            // The dictionary keyed on track id stops one batch from holding the same track twice.
            Dictionary<int, Track> tracks = new Dictionary<int, Track>(count);
            
            // The loop keeps drawing at random until it has enough unplayed tracks. It stops early
            // once the batch holds every unplayed track, so the result may hold fewer than count tracks.
            while (tracks.Count < count && PlayedTracks.Distinct().Count() + tracks.Count < _totalTrackCount)
            {
                Track track = Container.Catalogue.GetRandomTrack();
                if (!PlayedTracks.Contains(track.Id) && !tracks.ContainsKey(track.Id))
                {
                    tracks.Add(track.Id, track);
                }
            }
            
            return tracks.Values.ToList();
        }

        protected override int GetNextTrackId()
        {
            int trackId = -1;

            // Must-haves are used in index order, once each. Once the index passes the last
            // must-have, only random tracks remain.
            if (_includeMustHaves && 
                _randomTrackCount >= RandomTrackListConfiguration.Current.MustHaveTrackFrequency && 
                RandomTrackListConfiguration.Current.MustHaveTracks.Count > _mustHaveTrackIndex)
            {
                trackId = GetConfiguredTrackId(RandomTrackListConfiguration.Current.MustHaveTracks, _mustHaveTrackIndex);

                _mustHaveTrackIndex++;

                // reset the random track count after a must have track has been added
                _randomTrackCount = 0;
            }

            // if must have track not yet selected, return a random track
            if (trackId == -1)
            {
                trackId = Container.Catalogue.GetRandomTrack().Id;
                _randomTrackCount++;
            }

            return trackId;
        }
    }
}
