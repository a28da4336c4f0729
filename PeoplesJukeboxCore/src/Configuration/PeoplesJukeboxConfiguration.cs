/*
 * Loads the required peoplesJukeboxConfiguration section once and exposes it through Current. It
 * carries the player and catalogue names as strings, the configured track lists, and the search
 * mode that CatalogueBase.Search checks on each comparison. A missing section makes the static
 * constructor throw, so the type can't be used at all without it.
 */
using System;
using System.Configuration;
using PeoplesJukebox.Core.Enums;

namespace PeoplesJukebox.Core.Configuration
{
    public class PeoplesJukeboxConfiguration : ConfigurationSection
    {
        private static readonly PeoplesJukeboxConfiguration current;

        static PeoplesJukeboxConfiguration()
        {
            current = ConfigurationManager.GetSection("peoplesJukeboxConfiguration") as PeoplesJukeboxConfiguration;

            if (current == null)
            {
                throw new ConfigurationException("Expected configuration section: peoplesJukeboxConfiguration not found");
            }
        }

        public static PeoplesJukeboxConfiguration Current
        {
            get { return current; }
        }

        [ConfigurationProperty(SettingName.MediaPlayer)]
        public String MediaPlayer
        {
            get { return (String) this[SettingName.MediaPlayer]; }
        }

        [ConfigurationProperty(SettingName.MediaCatalogue)]
        public String MediaCatalogue
        {
            get { return (String) this[SettingName.MediaCatalogue]; }
        }

        /// <summary>
        /// A collection of trackList elements keyed by priority, as defined by TrackListCollection.
        /// </summary>
        [ConfigurationProperty(SettingName.TrackLists)]
        public TrackListCollection TrackLists
        {
            get { return (TrackListCollection) this[SettingName.TrackLists]; }
        }

        /// <summary>
        /// When the searchMode attribute is absent the value is StartsWith, which matches against
        /// the start of the whole name rather than the start of each word.
        /// </summary>
        [ConfigurationProperty(SettingName.SearchMode, IsRequired = false, DefaultValue = SearchMode.StartsWith)]
        public SearchMode SearchMode
        {
            get { return (SearchMode) this[SettingName.SearchMode]; }
        }

        #region Nested type: SettingName

        public struct SettingName
        {
            public const string MediaPlayer = "mediaPlayer";
            public const string MediaCatalogue = "mediaCatalogue";
            public const string TrackLists = "trackLists";
            public const string SearchMode = "searchMode";
        }

        #endregion
    }
}
