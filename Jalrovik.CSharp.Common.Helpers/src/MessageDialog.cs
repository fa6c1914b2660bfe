using System.Windows;

namespace Jalrovik.CSharp.Common.Helpers
{
    /// <summary>
    /// Shows messages to the user in a message box.
    /// </summary>
    public static class MessageDialog
    {
        public static void ShowError(string message)
        {
            MessageBox.Show(message, string.Empty, MessageBoxButton.OK, MessageBoxImage.Error);
        }
    }
}
