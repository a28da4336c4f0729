using PeoplesJukebox.Web.ServiceClients.Bases;

namespace PeoplesJukebox.Web.ServiceClients
{
    /// <summary>
    /// Calls the catalogue service; results arrive through SearchComplete as MediaItems.
    /// </summary>
    public class CatalogueServiceClient : ServiceClientBase
    {
        protected override string BaseAddress
        {
            get { return "CatalogueService/"; }
        }

        /// <summary>
        /// Asks for the tracks whose names start with the term.
        /// </summary>
        public void Search(string searchTerm)
        {
            StartDownload("Search/{0}", searchTerm);
        }
    }
}
