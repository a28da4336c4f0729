/*
 * Plays the tracks of TrackConfiguration in collection order, one per GetNextTrackId call, keeping
 * its place in _index.
 */
using PeoplesJukebox.Core.Configuration;
using PeoplesJukebox.Core.MediaItems;
using PeoplesJukebox.Core.TrackLists.Bases;

namespace PeoplesJukebox.Core.TrackLists
{
    public class ConfiguredTrackList : TrackListBase
    {
        private int _index = 0;

        public ConfiguredTrackList() { }
        
        public override string Name
        {
            get { return "Configured"; }
        }

        public override bool HasTracks
        {
            // False when no section exists or every configured track has been handed out; with 3
            // tracks it is true for _index 0 to 2.
            get { return TrackConfiguration.Current != null && TrackConfiguration.Current.ConfiguredTracks.Count > _index; }
        }

        protected override int GetNextTrackId()
        {
            int trackId = GetConfiguredTrackId(TrackConfiguration.Current.ConfiguredTracks, _index);

            _index++;

            return trackId;
        }

        public override void Load()
        {
            base.Load();
            // Load rewinds to the first configured track.
            _index = 0;
        }
    }
}
