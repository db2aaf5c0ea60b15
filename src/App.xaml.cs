/*
 * Reads the results folder path from the current user's registry key and opens MainWindow on it
 * when that folder exists. Otherwise it shows an error and shuts the application down.
 */
using System.IO;
using System.Windows;
using Microsoft.Win32;

namespace WindowResView
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        public static string mainPathBC { get; private set; }

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            string myPath = @"SOFTWARE\DRADEREX\MESimage\";

            RegistryKey key = Registry.CurrentUser.OpenSubKey(myPath);
            if (key != null)
            {
                // A missing "Path" value becomes an empty string, which then triggers shutdown.
                mainPathBC = key.GetValue("Path") != null ? key.GetValue("Path").ToString() : "";
                key.Close();
                if (mainPathBC == "") Application.Current.Shutdown();
            }
            else
            {
                Application.Current.Shutdown();
            }

            if (Directory.Exists(mainPathBC))
            {
                // MainWindow loads the folder's PNG or BMP images in its constructor and closes
                // itself if it finds none.
                MainWindow mainWindow = new MainWindow(mainPathBC);
                mainWindow.Show();
            }
            else
            {
                MessageBox.Show("Błędna ścieżka do folderu wyników. Przerwano otwieranie okna.",
                    "BestPalRuszt", MessageBoxButton.OK, MessageBoxImage.Hand);
                Application.Current.Shutdown();
                return;
            }
        }
    }
}
