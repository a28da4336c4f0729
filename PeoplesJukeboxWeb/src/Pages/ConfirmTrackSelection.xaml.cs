using System.Windows;
using PeoplesJukebox.Web.Entities;
using PeoplesJukebox.Web.Enums;

namespace PeoplesJukebox.Web.Pages
{
    /// <summary>
    /// Shows the track that arrives in the DataContext, from the search page, over that page, and
    /// requests it when confirmed.
    /// </summary>
    public partial class ConfirmTrackSelection : PageBase
    {
        public override PageType PageType
        {
            get { return PageType.ConfirmTrackSelection; }
        }

        public ConfirmTrackSelection()
        {
            InitializeComponent();
        }

        private void Confirm_Click(object sender, RoutedEventArgs e)
        {
            var track = (MediaItem) DataContext;

            PlayerServiceClient.AddSelectedTrack(track.Id);

            Completed(PageType.Home);
        }

        private void Cancel_Click(object sender, RoutedEventArgs e)
        {
            Cancel();
        }
    }
}
