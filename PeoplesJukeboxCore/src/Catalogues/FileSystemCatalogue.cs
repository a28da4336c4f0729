/*
 * Builds the catalogue from a folder tree: each folder under the configured root is an artist,
 * each folder inside an artist is an album, and the album's files that match the configured search
 * patterns are its tracks. LoadItems walks the tree once, giving artists, albums and tracks
 * separate counters from zero and passing each item's parent id to AddItem. The final track count
 * bounds GetRandomTrackId.
 */
using System;
using System.Collections.Generic;
using System.IO;
using PeoplesJukebox.Core.Catalogues.Bases;
using PeoplesJukebox.Core.Configuration;
using PeoplesJukebox.Core.Enums;
using PeoplesJukebox.Core.Logging;

namespace PeoplesJukebox.Core.Catalogues
{
    public class FileSystemCatalogue : CatalogueBase
    {
        Random _random = new Random();
        /// <summary>
        /// Track ids run from zero, so after a load this is the number of tracks found.
        /// </summary>
        int _maxTrackId;

        private struct Constants
        {
            public const string MyMusic = "mymusic";
        }
        
        public FileSystemCatalogue() { }

        protected override void LoadItems()
        {
            int artistId = 0;
            int albumId = 0;
            int trackId = 0;

            AllItems.Clear();

            string rootDirectory = FileSystemCatalogueConfiguration.Current.RootDirectory;

            // special handling for "My Music" - if specified, get the actual users My Music folder
            if (rootDirectory.Replace(" ", string.Empty).ToLower() == Constants.MyMusic)
                rootDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyMusic);

            // Returning here leaves AllItems empty, since it was cleared above.
            if (!Directory.Exists(rootDirectory))
            {
                Log.Error("Unable to load catalogue. Specified root directory not found: {0}", rootDirectory);
                return;
            }

            string fileExtensions = FileSystemCatalogueConfiguration.Current.FileExtensions;
            Action<DirectoryInfo, List<FileInfo>> trackLoader = GetTrackLoader(fileExtensions);
            Log.Info("Loading catalogue. Root directory: {0}, file extensions: {1}", rootDirectory, fileExtensions);
            
            // get the root directory (artist is first folder down)
            DirectoryInfo rootDirInfo = new DirectoryInfo(rootDirectory);

            // Only folders exactly two levels below the root are albums; files in the root or an
            // artist folder, and deeper subfolders, are never read.
            foreach (DirectoryInfo artistFolder in rootDirInfo.GetDirectories())
            {
                // Artists get parent id -1, albums take the current artist id and tracks the
                // current album id.
                AddItem(artistId, -1, artistFolder.Name, string.Empty, string.Empty, artistFolder.FullName, 
                    MediaItemType.Artist);

                foreach (DirectoryInfo albumFolder in artistFolder.GetDirectories())
                {
                    AddItem(albumId, artistId, albumFolder.Name, string.Empty, artistFolder.Name, albumFolder.FullName, 
                        MediaItemType.Album);

                    List<FileInfo> tracks = new List<FileInfo>();
                    trackLoader(albumFolder, tracks);

                    foreach (FileInfo track in tracks)
                    {
                        AddItem(trackId++, albumId, GetTrackName(track.Name), albumFolder.Name, artistFolder.Name, track.FullName, 
                            MediaItemType.Track);
                    }

                    // This advances even for an album with no tracks, so album ids stay unique
                    // across artists.
                    albumId++;
                }

                artistId++;
            }

            _maxTrackId = trackId;
        }

        protected override int GetRandomTrackId()
        {
            // Next(n) returns 0 to n-1, matching the track ids from LoadItems; with 3 tracks it
            // picks 0, 1 or 2.
            return _random.Next(_maxTrackId);
        }

        private string GetTrackName(string filename)
        {
            string trackName = Path.GetFileNameWithoutExtension(filename);

            // strip off any two-digit track number
            bool numbered = Char.IsDigit(filename, 0) && Char.IsDigit(filename, 1);
            // "07_Intro.mp3" gives "Intro", "12. Intro.mp3" gives "Intro", and "7 Intro.mp3" stays
            // "7 Intro".
            if (numbered && filename.Substring(2, 1) == "_")
                trackName = trackName.Substring(3);
            else if (numbered && filename.Substring(2, 2) == ". ")
                trackName = trackName.Substring(4);

            return trackName;
        }

        private Action<DirectoryInfo, List<FileInfo>> GetTrackLoader(string extensions)
        {
            Action<DirectoryInfo, List<FileInfo>> loader = null;

            // A comma means several patterns, such as "*.mp3, *.wma"; each is trimmed and its
            // matches are appended in turn, so tracks come grouped by pattern.
            if (extensions.IndexOf(',') > -1)
            {
                loader = (album, tracks) =>
                {
                    string[] extArray = FileSystemCatalogueConfiguration.Current.FileExtensions.Split(new char[] { ',' });
                    foreach (string ext in extArray)
                        tracks.AddRange(album.GetFiles(ext.Trim()));
                };
            }
            else
                loader = (album, tracks) => tracks.AddRange(album.GetFiles(extensions.Trim()));

            return loader;
        }
    }
}
