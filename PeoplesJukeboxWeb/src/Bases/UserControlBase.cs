/*
 * Gives each derived control its own player and catalogue service clients, each created on the
 * first read of its property and then reused, so handlers a page attaches in its constructor stay
 * on the same client that its later requests go through.
 */
using PeoplesJukebox.Web.ServiceClients;

namespace PeoplesJukebox.Web.Bases
{
    public class UserControlBase : System.Windows.Controls.UserControl
    {
        private PlayerServiceClient _playerServiceClient;

        protected PlayerServiceClient PlayerServiceClient
        {
            get
            {
                if (_playerServiceClient == null)
                {
                    _playerServiceClient = new PlayerServiceClient();
                }

                return _playerServiceClient;
            }
        }

        private CatalogueServiceClient _catalogueServiceClient;

        protected CatalogueServiceClient CatalogueServiceClient
        {
            get
            {
                if (_catalogueServiceClient == null)
                {
                    _catalogueServiceClient = new CatalogueServiceClient();
                }

                return _catalogueServiceClient;
            }
        }
    }
}
