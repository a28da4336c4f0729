/*
 * Reads the optional "trackConfiguration" section into a list of tracks, each a name with a
 * position. TrackConfiguration loads the section once in its static constructor. Its tracks
 * collection is keyed by position, and a track can be fetched either by its place in the
 * collection or by that key.
 */
using System;
using System.Configuration;

namespace PeoplesJukebox.Core.Configuration
{
    public class TrackConfiguration : ConfigurationSection
    {
        private struct SettingName
        {
            public const string Tracks = "tracks";
        }

        private static TrackConfiguration current;

        static TrackConfiguration()
        {
            // The "as" cast leaves current null when the section is absent or of another type, so
            // Current can be null; ConfiguredTrackList.HasTracks checks for this.
            current = ConfigurationManager.GetSection("trackConfiguration") as TrackConfiguration;
        }

        public static TrackConfiguration Current
        {
            get { return current; }
        }

        [ConfigurationProperty("tracks")]
        public TrackCollection ConfiguredTracks
        {
            get
            {
                return (TrackCollection)base[SettingName.Tracks];
            }
        }
    }

    [ConfigurationCollection(typeof(Track), AddItemName = "track", 
        CollectionType = ConfigurationElementCollectionType.BasicMap)]
    public class TrackCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new Track();
        }

        protected override Object GetElementKey(ConfigurationElement element)
        {
            // Position is the map key, so GetConfiguredTrack looks tracks up by it.
            return ((Track)element).Position;
        }

        protected override string ElementName
        {
            get
            {
                return "track";
            }
        }

        public override ConfigurationElementCollectionType CollectionType
        {
            get
            {
                return ConfigurationElementCollectionType.BasicMap;
            }
        }

        /// <summary>
        /// This takes the element's place in the collection, counting from zero, not its Position.
        /// </summary>
        public Track this[int index]
        {
            get
            {
                return (Track)BaseGet(index);
            }
        }

        /// <summary>
        /// Looks the track up by its Position key; null when no track has that position.
        /// </summary>
        public Track GetConfiguredTrack(int position)
        {
            // The cast to object selects the key-based BaseGet overload instead of the index-based
            // one.
            return (Track)BaseGet((object)position);
        }
    }

    public class Track : ConfigurationElement
    {
        private struct SettingName
        {
            public const string TrackName = "trackName";
            public const string Position = "position";
        }

        [ConfigurationProperty(SettingName.TrackName)]
        public string TrackName
        {
            get { return (string)this[SettingName.TrackName]; }
            set { this[SettingName.TrackName] = value; }
        }

        [ConfigurationProperty(SettingName.Position)]
        public int Position
        {
            get { return (int)this[SettingName.Position]; }
            set { this[SettingName.Position] = value; }
        }
    }
}
