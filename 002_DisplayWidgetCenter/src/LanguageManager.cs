using System;
using System.Diagnostics;
using System.Threading;
using System.Windows;

namespace DisplayWidgetCenter
{
    /// <summary>
    /// Picks the MutiLang\Dictionary_XX.xaml of the monitor's OSD language (VCP 0xCC) or of the language chosen in ApplicationSettings.
    /// </summary>
    public class LanguageManager
    {
        // In the order of ApplicationSettings' LanguageCombo.
        private static readonly BRIVERIAMonitorControlLanguage[] ComboBoxLanguages =
        {
            BRIVERIAMonitorControlLanguage.English, BRIVERIAMonitorControlLanguage.French, BRIVERIAMonitorControlLanguage.German,
            BRIVERIAMonitorControlLanguage.Spanish, BRIVERIAMonitorControlLanguage.Italian, BRIVERIAMonitorControlLanguage.Dutch,
            BRIVERIAMonitorControlLanguage.Russian, BRIVERIAMonitorControlLanguage.Polish, BRIVERIAMonitorControlLanguage.Czech,
            BRIVERIAMonitorControlLanguage.Croatian, BRIVERIAMonitorControlLanguage.Hungarian, BRIVERIAMonitorControlLanguage.Romanian,
            BRIVERIAMonitorControlLanguage.Portuguese, BRIVERIAMonitorControlLanguage.Türkçe, BRIVERIAMonitorControlLanguage.ChineseS,
            BRIVERIAMonitorControlLanguage.ChineseT, BRIVERIAMonitorControlLanguage.Japanese, BRIVERIAMonitorControlLanguage.Korean,
            BRIVERIAMonitorControlLanguage.Farsi, BRIVERIAMonitorControlLanguage.Thai, BRIVERIAMonitorControlLanguage.Ukrainian,
            BRIVERIAMonitorControlLanguage.Indonesia, BRIVERIAMonitorControlLanguage.Vietnamese
        };

        private static readonly string[] ComboBoxDictionaries =
        {
            "EN", "FR", "DE", "ES", "IT", "NL", "RU", "PL", "CS", "HR", "HU", "RO", "PT", "TR", "CN", "TW", "JA", "KO", "FA", "TH", "UK", "ID", "VI"
        };

        private VCPAPI vcpAPI = new VCPAPI();

        #region Language code
        public uint GetDisplayLanguageCode()
        {
            uint currentValue = 0, maxValue = 0;

            for (int temp = 0; temp <= 3; temp++)
            {
                Thread.Sleep(MainWindow.PresentMonitor.Delay_Time + (50 * temp));

                if (false == vcpAPI.GetLanguage(MainWindow.PresentMonitor.ptr, ref currentValue, ref maxValue))
                {
                    DeviceStatus.DeviceLanguageCode = currentValue;
                    break;
                }
            }
            Trace.WriteLine("[DisplayWidgetCenter::GetDisplayLanguageCode] Language code: " + DeviceStatus.DeviceLanguageCode);

            return DeviceStatus.DeviceLanguageCode;
        }
        #endregion

        #region Resource dictionary
        public void GetResourceDictionary()
        {
            int index = Array.IndexOf(ComboBoxLanguages, (BRIVERIAMonitorControlLanguage)DeviceStatus.DeviceLanguageCode);
            string name = ComboBoxDictionaries[Math.Max(index, 0)];

            DeviceStatus.DeviceLanguageDictionary = new ResourceDictionary
            {
                Source = new Uri("..\\MutiLang\\Dictionary_" + name + ".xaml", UriKind.Relative)
            };
        }

        public void GetResourceDictionaryByDisplay()
        {
            GetDisplayLanguageCode();
            GetResourceDictionary();
        }

        public ResourceDictionary GetResourceDictionaryByComboBoxIndex(int index)
        {
            DeviceStatus.DeviceLanguageCode = (uint)ComboBoxLanguages[Math.Max(index, 0)];
            GetResourceDictionary();

            return DeviceStatus.DeviceLanguageDictionary;
        }
        #endregion
    }
}
