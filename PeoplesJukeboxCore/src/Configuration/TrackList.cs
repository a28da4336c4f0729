/*
 * Describes one configured track list: Type names the type Container creates for it, Priority is
 * an integer setting, and ChosenByText is the label Container copies onto the created list.
 */
using System;
using System.Configuration;

namespace PeoplesJukebox.Core.Configuration
{
    public class TrackList : ConfigurationElement
    {
        private struct SettingName
        {
            public const string Type = "type";
            public const string Priority = "priority";
            public const string ChosenByText = "chosenByText";
        }

        [ConfigurationProperty(SettingName.Type)]
        public string Type
        {
            get { return (string)this[SettingName.Type]; }
            set { this[SettingName.Type] = value; }
        }

        [ConfigurationProperty(SettingName.Priority)]
        public int Priority
        {
            get { return (int)this[SettingName.Priority]; }
            set { this[SettingName.Priority] = value; }
        }

        /// <summary>
        /// When the attribute is left out, the text is "The People's Jukebox".
        /// </summary>
        [ConfigurationProperty(SettingName.ChosenByText, IsRequired = false, DefaultValue = "The People's Jukebox")]
        public string ChosenByText
        {
            get { return (string)this[SettingName.ChosenByText]; }
            set { this[SettingName.ChosenByText] = value; }
        }
    }
}
