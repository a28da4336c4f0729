using System;
using System.Collections.Generic;
using System.Linq;

using PeoplesJukebox.Core.Catalogues;
using PeoplesJukebox.Core.Catalogues.Bases;
using PeoplesJukebox.Core.Configuration;
using PeoplesJukebox.Core.Interfaces;
using PeoplesJukebox.Core.TrackLists;

namespace PeoplesJukebox.Core
{
   public static class Container
    {
       private static IMediaCatalogue _catalogue = null;
       private static IMediaPlayer _player;
       private static List<ITrackList> _trackLists;
       private static SelectedTrackList _selectedTrackList;
       private static RandomTrackList _randomTrackList;

       /// <summary>
       /// Returns an instance of the configured IMediaCatalogue type
       /// </summary>
       public static IMediaCatalogue Catalogue
       {
           get { return _catalogue; }
       }

       /// <summary>
       /// Returns an instance of the configured IMediaPlayer type
       /// </summary>
       public static IMediaPlayer Player
       {
           get { return _player; }
       }

       public static List<ITrackList> TrackLists
       {
           get { return _trackLists; }
       }

       public static SelectedTrackList SelectedTrackList
       {
           get { return _selectedTrackList; }
       }

       public static RandomTrackList RandomTrackList
       {
           get { return _randomTrackList; }
       }

        /// <summary>
        /// The static constructor creates the configured IMediaCatalogue, track lists and 
        /// IMediaPlayer from their assembly qualified type names.
        /// </summary>
        static Container()
        {
            // The catalogue is created first because the track lists' Load reads
            // Container.Catalogue, for example RandomTrackList counting its tracks.
            _catalogue = GetInstance<IMediaCatalogue>(PeoplesJukeboxConfiguration.Current.MediaCatalogue);

            // iterate through the configured trackLists, creating each from its Type property
            // and applying its ChosenByText
            _trackLists = new List<ITrackList>();

            // The lists are kept in configuration order. Priority is read from configuration but
            // not used here.
            foreach (TrackList trackListConfig in PeoplesJukeboxConfiguration.Current.TrackLists)
            {
                ITrackList trackList = GetInstance<ITrackList>(trackListConfig.Type);
                // Load runs before ChosenByText is set, so Load cannot see the configured text.
                trackList.Load();
                trackList.ChosenByText = trackListConfig.ChosenByText;
                _trackLists.Add(trackList);

                // If several lists of the same type are configured, the last one wins for the
                // typed shortcut properties.
                if (trackList is SelectedTrackList)
                    _selectedTrackList = (SelectedTrackList)trackList;
                else if (trackList is RandomTrackList)
                    _randomTrackList = (RandomTrackList)trackList;
            }

            // The player is created last, after every track list exists.
            _player = GetInstance<IMediaPlayer>(PeoplesJukeboxConfiguration.Current.MediaPlayer);
        }

        /// <summary>
        /// Creates T from an assembly qualified type name, which needs a public parameterless
        /// constructor. Any failure, including a type that cannot be found, is rethrown as
        /// ApplicationException with the type name, so it surfaces through the static constructor.
        /// </summary>
        private static T GetInstance<T>(string typeName)
        {
            T instance = default(T);

            try
            {
                // typeName is assembly qualified, so this should return a valid type
                Type type = Type.GetType(typeName);

                // create an instance of the configured type
                instance = (T)Activator.CreateInstance(type);
            }
            catch (Exception ex)
            {
                throw new ApplicationException(string.Format("Error loading type: {0}, {1}", typeName, ex.Message), ex);
            }

            return instance;
        }
    }
}
