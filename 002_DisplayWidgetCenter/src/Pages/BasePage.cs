/*
 * Base for pages: when constructed it merges the current language dictionary into the page's
 * resources, and it keeps a settable reference to the owning MainWindow.
 */
using System.Windows.Controls;

namespace DisplayWidgetCenter
{
     public class BasePage : Page
    {
        private MainWindow _parentWindow;
        LanguageManager languageManager = new LanguageManager();

        public BasePage()
        {
            Initiate();
        }

        public void Initiate()
        {
            SetLanguageDictionary();
        }

        // BasePage
        public void GetLanguageDictionary()
        {
            languageManager.GetDisplayLanguageCode();
        }

        public void SetLanguageDictionary()
        {
            languageManager.GetResourceDictionary();

            // Runs from the base constructor, so a derived page's resources already hold the
            // language strings when its own constructor runs.
            this.Resources.MergedDictionaries.Add(DeviceStatus.DeviceLanguageDictionary);
        }

        // BasePage
        public MainWindow parentWindow
        {
            get { return _parentWindow; }
            set { _parentWindow = value; }
        }
    }
}
