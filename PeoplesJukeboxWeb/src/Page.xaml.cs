/*
 * Hosts every jukebox page and switches between them. Each page raises Complete with the type of
 * page to go to, or Cancelled to step back, and this control hides and shows pages, hands the
 * leaving page's DataContext to the next one and resets it. One page is current and one is
 * previous at a time, and the home button is hidden on the home and start pages.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using PeoplesJukebox.Web.Enums;
using PeoplesJukebox.Web.Pages;

namespace PeoplesJukebox.Web
{
    public partial class Page : UserControl
    {
        public Page()
        {
            InitializeComponent();

            // Pages is read only after InitializeComponent, because the named page fields it lists
            // are set there.
            foreach (var page in Pages)
            {
                page.Complete += PageComplete;
                page.Cancelled += PageCancelled;
            }

            CurrentPage = ucStartPage;
        }

        private void PageCancelled()
        {
            CurrentPage.Visibility = Visibility.Collapsed;
            PreviousPage.Visibility = Visibility.Visible;

            CurrentPage = PreviousPage;
        }


        private PageBase PreviousPage { get; set; }
        private PageBase CurrentPage { get; set; }

        private List<PageBase> Pages
        {
            get
            {
                if (_pages == null)
                {
                    _pages = new List<PageBase>();
                    _pages.Add(ucHomePage);
                    _pages.Add(ucListPage);
                    _pages.Add(ucSearchPage);
                    _pages.Add(ucSelectPage);
                    _pages.Add(ucStartPage);
                    _pages.Add(ucSuggestPage);
                    _pages.Add(ucConfirmTrackSelection);
                }
                return _pages;
            }
        }

        List<PageBase> _pages;

        #region Page Events

        private void PageComplete(PageType nextPageType)
        {
            btnHome.Visibility = nextPageType == PageType.Home || nextPageType == PageType.Start ? Visibility.Collapsed : Visibility.Visible;  
                
            // Leaving the home page clears PreviousPage, so the home page is never the page that
            // data is copied from.
            if (CurrentPage == ucHomePage)
            {
                PreviousPage = null;
            }
            else
            {
                PreviousPage = CurrentPage;
            }

            CurrentPage = GetNextPage(nextPageType);
            // The confirmation page is shown without collapsing the others, so the page that chose
            // the track stays visible along with it.
            if (CurrentPage.PageType != PageType.ConfirmTrackSelection)
            {
                Pages.ForEach(delegate(PageBase page)
                {
                    page.Visibility = Visibility.Collapsed;
                });
            }

            if (PreviousPage != null)
            {
                // Copies the leaving page's DataContext to the next page, such as the track
                // SearchPage sets when one is picked.
                CurrentPage.DataContext = PreviousPage.DataContext;
            }

            CurrentPage.Visibility = Visibility.Visible;
            CurrentPage.Reset();

        }

        #endregion

        #region Private Methods

        private PageBase GetCurrentPage()
        {
            PageBase page = null;
            foreach (PageBase p in Pages)
            {
                if (p.Visibility == Visibility.Visible)
                {
                    page = p;
                    break;
                }
            }

            return page;
        }

        /// <summary>
        /// Returns the first page, in the order Pages lists them, whose PageType matches, or null
        /// if none does.
        /// </summary>
        private PageBase GetNextPage(PageType pageType)
        {
            PageBase page = null;
            foreach (PageBase p in Pages)
            {
                if (p.PageType == pageType)
                {
                    page = p;
                    break;
                }
            }

            return page;
        }

        #endregion

        /// <summary>
        /// Goes through PageComplete, so going home also hides the home button and updates
        /// PreviousPage.
        /// </summary>
        private void btnHome_Click(object sender, RoutedEventArgs e)
        {
            PageComplete(PageType.Home);
        }

    }
}
