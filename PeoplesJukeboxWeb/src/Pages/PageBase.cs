/*
 * Base for every page shown by the host. It gives each page a PageType (Start unless overridden),
 * a Reset hook the host calls when it shows the page, and Complete and Cancelled events the host
 * listens to. Completed and Cancel stop any timeout timer before raising their event, and raise it
 * only when something has subscribed.
 */
using System.Windows.Threading;
using PeoplesJukebox.Web.Bases;
using PeoplesJukebox.Web.Enums;

namespace PeoplesJukebox.Web.Pages
{
    public class PageBase : UserControlBase
    {
        public delegate void OnCompleteEventHandler(PageType nextPage);
        public delegate void OnCancelledEventHandler();

        public virtual PageType PageType
        {
            get { return PageType.Start; }
        }

        private DispatcherTimer _timeout;

        public virtual void Reset()
        {
        }

        public event OnCompleteEventHandler Complete;
        public event OnCancelledEventHandler Cancelled;

        protected void Completed(PageType nextPage)
        {
            ResetTimer();

            if (Complete != null)
            {
                Complete(nextPage);
            }
        }

        protected void Cancel()
        {
            ResetTimer();
            
            if (Cancelled != null)
            {
                Cancelled();
            }
        }

        private void _timeout_Tick(object sender, System.EventArgs e)
        {
            Complete(PageType.Home);
        }

        /// <summary>
        /// Stops and detaches the timer so it cannot tick after the page has already moved on.
        /// </summary>
        private void ResetTimer()
        {
            if (_timeout != null)
            {
                _timeout.Stop();
                _timeout.Tick -= _timeout_Tick;
                _timeout = null;
            }
        }
    }
}
