namespace PeoplesJukebox.Web.Pages
{
	public partial class ListPage : PageBase
	{
		/// <summary>
		/// PageType is not overridden, so this page reports the base default, Start.
		/// </summary>
		public ListPage()
		{
			// Required to initialize variables
			InitializeComponent();
		}
	}
}
