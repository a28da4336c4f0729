using System.Collections.Generic;
using System.ServiceModel;
using System.ServiceModel.Web;
using PeoplesJukebox.Core;
using PeoplesJukebox.Core.Enums;
using PeoplesJukebox.Core.MediaItems.Bases;

namespace PeoplesJukebox.Host
{
    /// <summary>
    /// The catalogue, for the web client's CatalogueServiceClient.
    /// </summary>
    [ServiceContract]
    public class CatalogueService
    {
        /// <summary>
        /// Tracks only: the client's results list offers them to request.
        /// </summary>
        [OperationContract, WebGet(UriTemplate = "Search/{searchTerm}")]
        public List<MediaItem> Search(string searchTerm)
        {
            return Container.Catalogue.Search(searchTerm, MediaItemType.Track);
        }
    }
}
