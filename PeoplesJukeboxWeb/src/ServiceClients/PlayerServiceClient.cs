/*
 * Sends player commands as GET requests relative to PlayerService/ through the base class's
 * StartDownload. Each XML reply is turned into SelectedTrack objects.
 */
using System.Collections;
using System.Linq;
using System.Xml.Linq;
using PeoplesJukebox.Web.Entities;
using PeoplesJukebox.Web.ServiceClients.Bases;

namespace PeoplesJukebox.Web.ServiceClients
{
    /// <summary>
    /// Calls the player service; replies arrive through SearchComplete as SelectedTracks.
    /// </summary>
    public class PlayerServiceClient : ServiceClientBase
    {
        /// <summary>
        /// The XML Schema instance namespace, which holds the nil attribute that marks a null data
        /// contract.
        /// </summary>
        private const string SchemaInstance = "http://www.w3.org/2001/XMLSchema-instance";

        protected override string BaseAddress
        {
            get { return "PlayerService/"; }
        }

        public void GetCurrentTrack()
        {
            StartDownload("GetCurrentTrack");
        }

        public void Start()
        {
            StartDownload("Start");
        }

        public void AddSelectedTrack(int trackId)
        {
            // The id travels as text in the path, so 7 becomes "AddSelectedTrack/7", and the host
            // parses it back.
            StartDownload("AddSelectedTrack/{0}", trackId);
        }

        /// <summary>
        /// A nil SelectedTrack, before anything plays, or an empty reply, such as Start's, gives no
        /// item.
        /// </summary>
        protected override IEnumerable ParseDownloadResults(string xmlResults)
        {
            // An empty reply gives an empty array, because XDocument.Parse would throw on an empty
            // string.
            if (string.IsNullOrEmpty(xmlResults))
            {
                return new SelectedTrack[0];
            }

            XNamespace mediaItems = Namespace.MediaItems;

            // Parse runs now, but Where and Select run only when the caller enumerates the result.
            // A SelectedTrack element with xsi:nil="true" is skipped, so a reply sent when nothing
            // is playing gives an empty sequence.
            return from track in XDocument.Parse(xmlResults).Descendants(mediaItems + "SelectedTrack")
                   where (string) track.Attribute(XName.Get("nil", SchemaInstance)) != "true"
                   select new SelectedTrack
                              {
                                  // Casting a missing XElement to string gives null, so an absent
                                  // field becomes null and does not throw.
                                  Title = (string) track.Element(mediaItems + "Title"),
                                  AlbumTitle = (string) track.Element(mediaItems + "AlbumTitle"),
                                  ArtistName = (string) track.Element(mediaItems + "ArtistName"),
                                  ChosenBy = (string) track.Element(mediaItems + "ChosenBy")
                              };
        }
    }
}
