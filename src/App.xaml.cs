using System.Linq;
using System.Windows;
using System.Configuration;

namespace StarSystemSimulator
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            // The opened configuration is unused; the call serves only to make a damaged
            // user.config throw here.
            try
            {
                //Open the configuration settings for this user.
                //It throws an error of "can not find the specified file"
                ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
            }
            catch (System.Configuration.ConfigurationErrorsException ex)
            {
                //Since the configuration file could not be found, we know that Settings.Default.SelectedLanguage
                //is receiving its value from App.Config (which is the default, in the settings designer file)
                //So, we need to remove "user.config" which contains the default settings
                // This causes Settings.Default.SelectedLanguage to retrieve its value from App.Config
                System.IO.File.Delete(ex.Filename);
            }

            // This runs after the delete, so reading SelectedLanguage avoids the failing file. A
            // value that is not a culture name throws.
            global::StarSystemSimulator.Properties.Resources.Culture = new System.Globalization.CultureInfo(global::StarSystemSimulator.Properties.Settings.Default.SelectedLanguage);
        }
    }
}
