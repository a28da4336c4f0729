namespace PeoplesJukebox.Web.Pages
{
	public partial class SuggestPage : PageBase
	{
		/// <summary>
		/// PageType is not overridden, so this page reports the base default, Start.
		/// </summary>
		public SuggestPage()
		{
			// Required to initialize variables
			InitializeComponent();
		}
	}
}
