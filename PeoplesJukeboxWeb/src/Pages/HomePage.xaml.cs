/*
 * Shows the track the player reports as playing. It asks the player service on construction and
 * then every five seconds while the page is active. Leaving for the select page cancels any
 * request in flight and stops polling, and Reset, called when the host shows the page again,
 * restarts the polling.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Threading;
using PeoplesJukebox.Web.Entities;
using PeoplesJukebox.Web.Enums;
using PeoplesJukebox.Web.ServiceClients.Bases;

namespace PeoplesJukebox.Web.Pages
{
	public partial class HomePage : PageBase
	{
	    private DispatcherTimer PollTimer { get; set; }

        public override PageType PageType
        {
            get { return PageType.Home; }
        }

		public HomePage()
		{
			this.InitializeComponent();

            PlayerServiceClient.SearchComplete += PlayerServiceClient_SearchComplete;

            PollTimer = new DispatcherTimer();
            PollTimer.Interval = new TimeSpan(0, 0, 5);
            PollTimer.Tick += PollTimer_Tick;
            PollTimer.Start();

            PlayerServiceClient.GetCurrentTrack();
		}

	    public override void Reset()
	    {
	        PollTimer.Start();
	    }


	    private void PlayerServiceClient_SearchComplete(IEnumerable results)
	    {
            // Only the first result is shown; null or empty results leave the current display as
            // it is.
            if (results != null)
            {
                var enumerator = results.GetEnumerator();

                if (enumerator.MoveNext())
                {
                    nowPlaying.DataContext = enumerator.Current;
                    nowPlaying.Visibility = Visibility.Visible;
                }
            }
	    }

	    private void PollTimer_Tick(object sender, EventArgs e)
	    {
	        PlayerServiceClient.GetCurrentTrack();
	    }

		private void Button_Click(object sender, RoutedEventArgs e)
		{
            PlayerServiceClient.CancelRequest();
		    PollTimer.Stop();

			Completed(PageType.Select);
		}
	}
}
