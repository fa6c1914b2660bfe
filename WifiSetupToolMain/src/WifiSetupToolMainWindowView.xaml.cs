using System.Windows;

namespace WifiSetupToolMain
{
    /// <summary>
    /// Main window of the Wi-Fi Setup Tool; it shows the access point settings.
    /// </summary>
    public partial class WifiSetupToolMainWindowView : Window
    {
        public WifiSetupToolMainWindowView()
        {
            InitializeComponent();
        }
    }
}
