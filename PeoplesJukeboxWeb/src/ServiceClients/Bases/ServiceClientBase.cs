/*
 * Downloads XML from addresses built on a derived client's BaseAddress and turns each MediaItem
 * element into a MediaItem object, sorted by name, for SearchComplete subscribers. Derived clients
 * call StartDownload with a format string and its arguments. Client creates the WebClient lazily
 * and wires its completion to SearchDownloadComplete, which parses the downloaded text and raises
 * the event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Xml.Linq;
using PeoplesJukebox.Web.Entities;

namespace PeoplesJukebox.Web.ServiceClients.Bases
{
    /// <summary>
    /// Base for HTTP clients returning media-item XML. Each instance holds one WebClient at a time;
    /// starting a request while another runs cancels the earlier one and takes a new WebClient.
    /// </summary>
    public abstract class ServiceClientBase
    {
        public delegate void SearchCompleteEventHandler(IEnumerable results);

        /// <summary>
        /// Prefix that relative addresses are appended to in GetUri; any concrete client must
        /// supply it.
        /// </summary>
        protected abstract string BaseAddress { get; }

        /// <summary>
        /// XML namespaces of the data contract elements that ParseDownloadResults reads.
        /// </summary>
        protected struct Namespace
        {
            public const string MediaItemBases =
                "http://schemas.datacontract.org/2004/07/PeoplesJukebox.Core.MediaItems.Bases";

            public const string MediaItems = "http://schemas.datacontract.org/2004/07/PeoplesJukebox.Core.MediaItems";
        }

        public event SearchCompleteEventHandler SearchComplete;

        private WebClient _client;
        protected WebClient Client
        {
            get
            {
                if (_client == null)
                {
                    _client = new WebClient();
                    // Each new WebClient gets the completion handler when it is created, so the
                    // replacement client from StartDownload reports results as well.
                    AddEventHandlers();
                }

                return _client;
            }
        }



        public void CancelRequest()
        {
            Client.CancelAsync();
        }

        protected virtual void AddEventHandlers()
        {
            if (_client == null)
            {
                _client = new WebClient();            
            }

            _client.DownloadStringCompleted += SearchDownloadComplete;
        }

        protected void RemoveEventHandlers()
        {
            _client.DownloadStringCompleted -= SearchDownloadComplete;
        }

        /// <summary>
        /// The relative address is appended to BaseAddress before formatting, so braces in either
        /// are format items. For example, "search/{0}" with "abba" gives BaseAddress followed by
        /// search/abba, returned as a relative Uri.
        /// </summary>
        protected Uri GetUri(string relativeAddress, params object[] args)
        {
            string uriString = string.Format(BaseAddress + relativeAddress, args);

            return new Uri(uriString, UriKind.Relative);
        }

        protected void StartDownload(string relativeAddress, params object[] args)
        {
            StartDownload(GetUri(relativeAddress, args));
        }

        /// <summary>
        /// A request still running is cancelled so the new one can replace it. The cancelled
        /// WebClient stays busy until its completion is raised, so the new request takes a new one.
        /// </summary>
        protected void StartDownload(Uri downloadUri)
        {
            if (Client.IsBusy)
            {
                Client.CancelAsync();
                // Detaching before dropping the client keeps the cancelled request's completion
                // from reaching SearchDownloadComplete.
                RemoveEventHandlers();
                _client = null;
            }

            Client.DownloadStringAsync(downloadUri);
        }

        protected virtual void SearchDownloadComplete(object sender, DownloadStringCompletedEventArgs e)
        {
            // A failed download raises nothing, so subscribers hear only about successful ones.
            if (SearchComplete != null && e.Error == null)
            {
                IEnumerable results = ParseDownloadResults(e);

                SearchComplete(results);
            }
        }

        protected IEnumerable ParseDownloadResults(DownloadStringCompletedEventArgs e)
        {
            return ParseDownloadResults(e.Result);
        }

        protected virtual IEnumerable ParseDownloadResults(string xmlResults)
        {
            XDocument document = XDocument.Parse(xmlResults);

            // The query is deferred, so elements are read and converted only when a subscriber
            // enumerates the results. A missing Id or an ItemType that doesn't parse throws at
            // that point, not here. ItemType is matched ignoring case.
            var itemsQuery = from item in document.Descendants(
                                 XName.Get("MediaItem", Namespace.MediaItemBases)
                                 )
                             orderby (string)item.Element(
                            XName.Get("Name", Namespace.MediaItemBases)
                            )

                        select new MediaItem
                        {
                            Id = (int)item.Element(XName.Get("Id", Namespace.MediaItemBases)),
                            Name = (string)item.Element(XName.Get("Name", Namespace.MediaItemBases)),
                            AlbumName = (string)item.Element(XName.Get("AlbumName", Namespace.MediaItemBases)),
                            ArtistName = (string)item.Element(XName.Get("ArtistName", Namespace.MediaItemBases)),
                            ItemType = (Enums.ItemType)Enum.Parse(typeof(Enums.ItemType), (string)item.Element(XName.Get("ItemType", Namespace.MediaItemBases)), true)

                        };

            return itemsQuery;


        }
    }
}
