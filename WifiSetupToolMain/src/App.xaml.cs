/*
 * Starts the WPF application. It configures logging, logs the assembly version and sets the UI
 * culture from the first command-line argument, falling back to English. It then builds the main
 * window, mirrors it for Arabic or Hebrew, and checks the registry for .NET Framework 4.5 or later
 * before showing the window. The version string feeds both the log banner and the window title.
 */
using HelperClasses.Properties;
using Jalrovik.CSharp.Common.Helpers;
using Jalrovik.CSharp.Common.Services;
using Jalrovik.CSharp.Common.Views;
using log4net.Config;
using Microsoft.Win32;
using System;
using System.Globalization;
using System.Reflection;
using System.Threading;
using System.Windows;

namespace WifiSetupToolMain
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        #region Fields (1)

        private LoggerService Log;

        #endregion Fields

        #region Methods (3)

        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);

            // Configured before any message is logged so that the startup banner goes through the
            // application's log4net configuration.
            XmlConfigurator.Configure();

            Log = new LoggerService(typeof(App));
            // Stays empty if reading the assembly version throws, leaving the title with no
            // version after it.
            string Version = string.Empty;

            try
            {
                Version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                Log.Info(string.Format("############# Starting Wi-Fi Setup Tool (v{0}) #############", Version));
            }
            catch (Exception ex)
            {
                Log.Info("############# Starting Wi-Fi Setup Tool #############");
                Log.Error(ex);
            }

            string LanguageCode = "en";
            if (e.Args.Length > 0)
            {
                LanguageCode = e.Args[0];
            }

            try
            {
                Log.Info("Culture Language: " + LanguageCode);
                // An unknown culture name makes the CultureInfo constructor throw, and the catch
                // falls back to "en"; with no arguments the culture is "en", and "fr-FR" as the
                // first argument gives French.
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(LanguageCode);
            }
            catch (Exception)
            {
                Log.Error("Culture Language supplied not supported. Using English as fallback.");
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en");
            }

            Log.Info("Language used: " + Thread.CurrentThread.CurrentUICulture.EnglishName);

            WifiSetupToolMainWindowView view = new WifiSetupToolMainWindowView();
            // The title text comes from the resources for the culture set above, so the culture
            // must be chosen first.
            view.Title = string.Format("{0} {1}", HelperClasses.Properties.Resources.Title, Version);

            // Only cultures whose English name is exactly "Arabic" or "Hebrew", such as "ar" or
            // "he", get right-to-left layout.
            if (Thread.CurrentThread.CurrentUICulture.EnglishName == "Arabic" ||
                Thread.CurrentThread.CurrentUICulture.EnglishName == "Hebrew")
            {
                Log.Info("Changing FlowDirection to: RightToLeft");
                view.FlowDirection = FlowDirection.RightToLeft;
            }

            try
            {
                bool EqualOrLaterThan4_5;
                Get45or451FromRegistry(out EqualOrLaterThan4_5);

                if (!EqualOrLaterThan4_5)
                {
                    MessageDialog.ShowError(HelperClasses.Properties.Resources.ERR_DOTNETREQUIRED);

                    Log.Info("############# Shuting down Wi-Fi Setup Tool #############");
                    // Exits the process before the window is ever shown.
                    System.Environment.Exit(System.Environment.ExitCode);
                }
            }
            catch (Exception ex)
            {
                Log.Info("############# Shuting Wi-Fi Setup Tool #############");
                Log.Error(ex);
            }

            view.Show();
        }

        private void Get45or451FromRegistry(out bool FourPointFiveOrLater)
        {
            // Opens the 32-bit registry view of HKEY_LOCAL_MACHINE whatever the bitness of the
            // process.
            using (RegistryKey ndpKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry32).OpenSubKey("SOFTWARE\\Microsoft\\NET Framework Setup\\NDP\\v4\\Full\\"))
            {
                // Convert.ToInt32 turns a missing value (null) into 0, which is below every
                // threshold and reports false.
                int releaseKey = Convert.ToInt32(ndpKey.GetValue("Release"));

                Log.Info(".NET Framework Version: " + CheckFor45DotVersion(releaseKey, out FourPointFiveOrLater));
            }
        }
        
        private string CheckFor45DotVersion(int releaseKey, out bool OrLater)
        {
            // Thresholds are tested from highest to lowest, so the first match names the newest
            // version; 379893 fails the first test and returns "4.5.2 or later", and any value of
            // at least 378389 sets the flag.
            if (releaseKey >= 393295)
            {
                OrLater = true;
                return "4.6 or later";
            }
            if (releaseKey >= 379893)
            {
                OrLater = true;
                return "4.5.2 or later";
            }
            if (releaseKey >= 378675)
            {
                OrLater = true;
                return "4.5.1 or later";
            }
            if (releaseKey >= 378389)
            {
                OrLater = true;
                return "4.5 or later";
            }
            OrLater = false;
            return "No 4.5 or later version detected";
        }

        #endregion Methods
    }
}
