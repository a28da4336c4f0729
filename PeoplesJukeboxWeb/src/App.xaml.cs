using System.Windows;

namespace PeoplesJukebox.Web
{
    /// <summary>
    /// The Silverlight application; the .xap's entry point. It shows the Page when it starts.
    /// </summary>
    public partial class App : Application
    {
        public App()
        {
            this.Startup += this.Application_Startup;

            InitializeComponent();
        }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            this.RootVisual = new Page();
        }
    }
}
