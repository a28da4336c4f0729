/*
 * Exposes the fileSystemCatalogueConfiguration section of the application config as one static
 * instance. It holds two raw string settings, a root directory and a file-extension list, returned
 * exactly as written without parsing.
 */
using System;
using System.Configuration;

namespace PeoplesJukebox.Core.Configuration
{
    public class FileSystemCatalogueConfiguration : ConfigurationSection
    {
        private static readonly FileSystemCatalogueConfiguration current;

        static FileSystemCatalogueConfiguration()
        {
            // Runs once per app domain before the type is first used. A thrown
            // ConfigurationException reaches callers wrapped in a TypeInitializationException, and
            // every later use of the type fails the same way.
            current = ConfigurationManager.GetSection("fileSystemCatalogueConfiguration") 
                as FileSystemCatalogueConfiguration;

            if (current == null)
            {
                throw new ConfigurationException("Expected configuration section: fileSystemCatalogueConfiguration not found");
            }
        }

        public static FileSystemCatalogueConfiguration Current
        {
            get { return current; }
        }

        [ConfigurationProperty(SettingName.RootDirectory)]
        public String RootDirectory
        {
            get { return (String) this[SettingName.RootDirectory]; }
        }

        [ConfigurationProperty(SettingName.FileExtensions)]
        public String FileExtensions
        {
            get { return (String) this[SettingName.FileExtensions]; }
        }

        #region Nested type: SettingName

        /// <summary>
        /// Attribute names shared by the ConfigurationProperty declarations and the indexer reads,
        /// so the two stay in step.
        /// </summary>
        public struct SettingName
        {
            public const string RootDirectory = "rootDirectory";
            public const string FileExtensions = "fileExtensions";
        }

        #endregion
    }
}
