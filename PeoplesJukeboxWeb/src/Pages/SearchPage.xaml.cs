/*
 * Searches the catalogue as the user types and lists the results. Picking a track sets it as the
 * page's DataContext and moves to the confirmation page. The on-screen key pad writes into the
 * search box, and clearing the key pad resets the page.
 */
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using PeoplesJukebox.Web.Entities;
using PeoplesJukebox.Web.Enums;

namespace PeoplesJukebox.Web.Pages
{
    public partial class SearchPage : PageBase
    {
        public override PageType PageType
        {
            get { return PageType.Search; }
        }

        public SearchPage()
        {
            InitializeComponent();

            CatalogueServiceClient.SearchComplete += CatalogueServiceClient_SearchComplete;

            resultsList.TrackSelected += resultsList_TrackSelected;

            keyPad.TextBox = txtSearchTerm;
            keyPad.KeypadCleared += keyPad_KeypadCleared;
        }

        /// <summary>
        /// Runs whenever the host shows this page, so each visit starts with an empty box and a
        /// hidden, empty result list.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
 
            txtSearchTerm.Text = string.Empty;
            resultsList.Clear();
            resultsList.Visibility = Visibility.Collapsed;
        }

        private void keyPad_KeypadCleared()
        {
            Reset();
        }

        private void resultsList_TrackSelected(MediaItem track)
        {
            this.DataContext = track;

            Completed(PageType.ConfirmTrackSelection);
        }

        private void CatalogueServiceClient_SearchComplete(IEnumerable results)
        {
            resultsList.Results = results;
            resultsList.Visibility = Visibility.Visible;
        }

        private void txtSearchTerm_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Runs on every change of the text; the client cancels any request still running when
            // this new one starts.
            CatalogueServiceClient.Search(txtSearchTerm.Text);
        }
    }
}
