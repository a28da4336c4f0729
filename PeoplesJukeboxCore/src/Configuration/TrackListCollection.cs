/*
 * Maps the child trackList elements of the trackLists setting to TrackList objects, keyed by each
 * element's Priority.
 */
using System;
using System.Configuration;

namespace PeoplesJukebox.Core.Configuration
{
    [ConfigurationCollection(typeof (TrackList), AddItemName = "trackList",
        CollectionType = ConfigurationElementCollectionType.BasicMap)]
    public class TrackListCollection : ConfigurationElementCollection
    {
        protected override ConfigurationElement CreateNewElement()
        {
            return new TrackList();
        }

        protected override Object GetElementKey(ConfigurationElement element)
        {
            // Priority is the map key, so it identifies an element within the collection.
            return ((TrackList) element).Priority;
        }

        protected override string ElementName
        {
            get { return "trackList"; }
        }

        public override ConfigurationElementCollectionType CollectionType
        {
            get { return ConfigurationElementCollectionType.BasicMap; }
        }

        /// <summary>
        /// The index is the position in the collection as read, not a Priority value.
        /// </summary>
        public TrackList this[int index]
        {
            get { return (TrackList) BaseGet(index); }
        }
    }
}
