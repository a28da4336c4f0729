/*
 * Reads the optional randomTrackListConfiguration section, which holds a must-have track frequency
 * and a collection of must-have tracks.
 */
using System.Configuration;

namespace PeoplesJukebox.Core.Configuration
{
    public class RandomTrackListConfiguration : ConfigurationSection
    {
        private static readonly RandomTrackListConfiguration current;

        static RandomTrackListConfiguration()
        {
            // There is no null check here, so a missing section leaves Current null and reading
            // any of its properties throws NullReferenceException.
            current = ConfigurationManager.GetSection("randomTrackListConfiguration") as RandomTrackListConfiguration;
        }

        public static RandomTrackListConfiguration Current
        {
            get { return current; }
        }

        [ConfigurationProperty(SettingName.MustHaveTrackFrequency)]
        public int MustHaveTrackFrequency
        {
            get { return (int) this[SettingName.MustHaveTrackFrequency]; }
        }

        /// <summary>
        /// A TrackCollection, the type from which TrackListBase.GetConfiguredTrackId resolves
        /// positions.
        /// </summary>
        [ConfigurationProperty(SettingName.MustHaveTracks)]
        public TrackCollection MustHaveTracks
        {
            get { return (TrackCollection) this[SettingName.MustHaveTracks]; }
        }

        #region Nested type: SettingName

        public struct SettingName
        {
            public const string MustHaveTrackFrequency = "mustHaveTrackFrequency";
            public const string MustHaveTracks = "mustHaveTracks";
        }

        #endregion
    }
}
