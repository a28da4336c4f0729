/*
 * Exposes the player over HTTP GET. Each operation forwards straight to the static
 * PeoplesJukeboxService, so every request works on the one shared player. The void operations
 * (Start, Stop, Skip and Reset) reply with an empty body, which the web client's parser treats as
 * no item.
 */
using System.ServiceModel;
using System.ServiceModel.Web;
using PeoplesJukebox.Core;
using PeoplesJukebox.Core.MediaItems;

namespace PeoplesJukebox.Host
{
    /// <summary>
    /// The player, for the web client's PlayerServiceClient.
    /// </summary>
    [ServiceContract]
    public class PlayerService
    {
        /// <summary>
        /// Nil before anything plays.
        /// </summary>
        [OperationContract, WebGet]
        public SelectedTrack GetCurrentTrack()
        {
            return PeoplesJukeboxService.GetCurrentTrack();
        }

        [OperationContract, WebGet]
        public void Start()
        {
            PeoplesJukeboxService.Start();
        }

        [OperationContract, WebGet]
        public void Stop()
        {
            PeoplesJukeboxService.Stop();
        }

        [OperationContract, WebGet]
        public void Skip()
        {
            PeoplesJukeboxService.Skip();
        }

        [OperationContract, WebGet]
        public void Reset()
        {
            PeoplesJukeboxService.Reset();
        }

        /// <summary>
        /// Path segments arrive as strings.
        /// </summary>
        [OperationContract, WebGet(UriTemplate = "AddSelectedTrack/{trackId}")]
        public bool AddSelectedTrack(string trackId)
        {
            // A segment that is not a whole number, such as "abc", makes int.Parse throw and the
            // request fails, while "42" asks for track 42. The bool reply is the "true" that
            // HostTests looks for.
            return PeoplesJukeboxService.AddSelectedTrack(int.Parse(trackId));
        }
    }
}
