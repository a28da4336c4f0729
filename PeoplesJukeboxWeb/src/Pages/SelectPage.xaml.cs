/*
 * Lets the user choose where to go next, with each choice's Tag naming a page type.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using PeoplesJukebox.Web.Enums;

namespace PeoplesJukebox.Web.Pages
{
	public partial class SelectPage : PageBase
	{
        public override PageType PageType
        {
            get { return PageType.Select; }
        }

		public SelectPage()
		{
			InitializeComponent();
		}

		private void Button_Click(object sender, RoutedEventArgs e)
		{
            TextBlock t = ((TextBlock)sender);
            if (t != null)
            {
                PageType p;
                // Tag is matched to a PageType ignoring case, so "search" gives PageType.Search; a
                // tag that doesn't parse leaves the page where it is.
                if (Enum.TryParse(t.Tag.ToString(), true, out p))
                {
                    Completed(p);
                }
            }
           
            
		}
	}
}
