/*
 * Opening page that starts the player. On construction it asks for the current track. If one comes
 * back, the button reads Restart and a five-second timer moves on to the home page by itself.
 * Pressing the button starts the player and moves on at once.
 */
using System;
using System.Collections;
using System.Windows;
using System.Windows.Threading;
using PeoplesJukebox.Web.ServiceClients.Bases;
using PeoplesJukebox.Web.Entities;
using PeoplesJukebox.Web.Enums;

namespace PeoplesJukebox.Web.Pages
{
	public partial class StartPage : PageBase
	{
        public override PageType PageType
        {
            get { return PageType.Start; }
        }

        private DispatcherTimer WaitTimer { get; set; }
 
		public StartPage()
		{
			this.InitializeComponent();

            PlayerServiceClient.SearchComplete += PlayerServiceClient_SearchComplete;

            PlayerServiceClient.GetCurrentTrack();
		}

        private void PlayerServiceClient_SearchComplete(IEnumerable results)
        {
            if (results != null)
            {
                var enumerator = results.GetEnumerator();

                if (enumerator.MoveNext())
                {
                    startButton.Text = "Restart";
                    WaitTimer = new DispatcherTimer();
                    WaitTimer.Interval = new TimeSpan(0, 0, 5);
                    WaitTimer.Tick += WaitTimer_Tick;
                    WaitTimer.Start();
                }
            }
        }

        private void WaitTimer_Tick(object sender, EventArgs e)
        {
            // Calls the private Complete method below, which hides the inherited Complete event
            // inside this class.
            Complete();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            PlayerServiceClient.Start();

            Complete();
        }

        private void Complete()
        {
            // Stopping and dropping the timer keeps it from ticking again once the page has moved
            // on.
            if (WaitTimer != null)
            {
                WaitTimer.Stop();
                WaitTimer = null;
            }

            Completed(PageType.Home);
        }
	}
}
