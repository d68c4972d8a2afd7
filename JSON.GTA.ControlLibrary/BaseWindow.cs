using System.Linq;
using System.Windows;

namespace JSON.GTA.ControlLibrary
{
    /// <summary>The window that the program's dialogs derive from.</summary>
    public class BaseWindow : Window
    {
    }

    public static class ApplicationExtensions
    {
        /// <summary>The application's active window, else its main window.</summary>
        public static Window GetActiveWindow(this Application application)
        {
            return application.Windows.OfType<Window>().FirstOrDefault(window => window.IsActive) ?? application.MainWindow;
        }
    }
}
