using System;
using System.Collections.Generic;
using System.Configuration;
using System.Runtime.CompilerServices;
using System.ServiceModel.Web;
using PeoplesJukebox.Core;
using PeoplesJukebox.Core.Logging;

namespace PeoplesJukebox.Host
{
    /// <summary>
    /// The jukebox's start: loads the Core and serves its services and the web client's files.
    /// </summary>
    public static class Program
    {
        /// <summary>
        /// The address of the services and of the client's files, the appSettings' baseAddress.
        /// </summary>
        public static Uri BaseAddress
        {
            get { return new Uri(ConfigurationManager.AppSettings["baseAddress"]); }
        }

        public static void Main()
        {
            // Loads the configured catalogue, track lists and player; the catalogue logs how many
            // tracks it found.
            RuntimeHelpers.RunClassConstructor(typeof(Container).TypeHandle);

            List<WebServiceHost> hosts = OpenHosts();
            Log.Info("The People's Jukebox is at {0}", BaseAddress);

            Console.WriteLine("Press Enter to stop.");
            Console.ReadLine();

            hosts.ForEach(host => host.Close());
        }

        /// <summary>
        /// Opens the player and catalogue services below the base address, and the client's files
        /// at it.
        /// </summary>
        public static List<WebServiceHost> OpenHosts()
        {
            var hosts = new List<WebServiceHost>
                            {
                                new WebServiceHost(typeof(PlayerService), new Uri(BaseAddress, "PlayerService/")),
                                new WebServiceHost(typeof(CatalogueService), new Uri(BaseAddress, "CatalogueService/")),
                                new WebServiceHost(typeof(ClientBinService), BaseAddress)
                            };

            hosts.ForEach(host => host.Open());

            return hosts;
        }
    }
}
