/*
 * Builds a dialog for setting up picture-in-picture or picture-by-picture on one monitor. It
 * chooses layout icons, colors and titles from the device theme and product line, then fills two
 * picture-mode lists and two input-source lists. Next it reads the monitor's current packed mode
 * and source words through VCPAPI and preselects matching entries. Picture-mode codes become list
 * indexes in GetGameVisualIndexByValue and turn back into codes in CheckGameVisualMode, so the two
 * tables must stay inverse for each product line. Confirm writes the chosen codes into the
 * MultiScreen object it was given and closes, without sending anything to the monitor itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using DisplayWidgetCenter.CalibrationReport;

namespace DisplayWidgetCenter
{
    /// <summary>
    /// PIPPBPWindow.xaml 的互動邏輯
    /// </summary>
    public partial class PIPPBPWindow : Window
    {
        /// <summary>
        /// Receives the four chosen codes when Confirm is pressed. The shown code only writes to it
        /// and never reads from it.
        /// </summary>
        private MultiScreen multiScreen;
        /// <summary>
        /// Handle of the monitor whose current mode and source words are read by
        /// LoadPIPPBPSettings; SetPresentMonitor can replace it.
        /// </summary>
        private IntPtr hMonitor;
        /// <summary>
        /// Number of entries SetComboBoxLanguage put into the source lists, one for each input code
        /// found in DisplayVariables.InputSource.
        /// </summary>
        private uint sourceCount;
        /// <summary>
        /// Used in this file only to read the monitor's PIP/PBP color-setting and source words.
        /// </summary>
        VCPAPI vcpAPI = new VCPAPI();
        /// <summary>
        /// Layout number from the caller. LoadMode maps values 1 to 7 to an icon pair; any other
        /// value leaves both images as the XAML defines them.
        /// </summary>
        private uint number=0;
        /// <summary>
        /// Window size from the caller. SetThemeStyle applies it only under the Standard theme.
        /// </summary>
        private double mainHeight, mainWidth;


        /// <summary>
        /// Codes read from the monitor for the large and small picture. Each pair comes from one
        /// packed word: the low byte is the large picture and the remaining upper bits are the
        /// small one.
        /// </summary>
        private uint LargeSource = 0, SmallSource = 0, LargeMode = 0, SmallMode = 0;

        /// <summary>
        /// The call order is required. mainHeight and mainWidth must be set before SetThemeStyle
        /// reads them. SetLanguageDictionary must fill the combo boxes before LoadPIPPBPSettings,
        /// because that step selects entries by index and searches the source lists by text.
        /// </summary>
        public PIPPBPWindow(MultiScreen MultiWindow, IntPtr monitor, uint functionNumber, double height, double width)
        {
            InitializeComponent();
            this.multiScreen = MultiWindow;
            this.hMonitor = monitor;
            mainHeight = height;
            mainWidth = width;
            this.number = functionNumber;
            LoadMode();
            SetThemeStyle();
            SetModeNameByDevice();
            SetLanguageDictionary();
            LoadPIPPBPSettings();
        }

        /// <summary>
        /// Only stores the new handle. In this file hMonitor is read only by LoadPIPPBPSettings,
        /// which runs from the constructor, so the lists shown are not reloaded by this call.
        /// </summary>
        public void SetPresentMonitor(IntPtr monitor)
        {
            this.hMonitor = monitor;
        }

        /// <summary>
        /// Reads both packed words from the monitor and turns each half into a selection in the
        /// matching combo box. A code with no table entry leaves that box at the index 0 set
        /// earlier.
        /// </summary>
        private void LoadPIPPBPSettings()
        {
            uint tempValue = 0, pCurrentMode = 0;
            // pCurrentMode is passed only because the API signature needs it; tempValue is what
            // gets unpacked.
            vcpAPI.GetPIPPBPColorSetting(hMonitor, ref tempValue, ref pCurrentMode);
            // The low byte is the large picture and everything above it is the small picture. For
            // example, tempValue 0x0305 gives LargeMode 5 and SmallMode 3.
            LargeMode = tempValue & 0xFF;
            SmallMode = tempValue >> 8;

            // For picture modes, 0 targets GameVisualCombo1 and 1 targets GameVisualCombo2.
            GetGameVisualIndexByValue(0, LargeMode);
            GetGameVisualIndexByValue(1, SmallMode);

            // The same tempValue is reused for the second word, so the mode word must be unpacked
            // before this read.
            vcpAPI.GetPIPPBPSource(hMonitor, ref tempValue, ref pCurrentMode);
            LargeSource = tempValue & 0xFF;
            SmallSource = tempValue >> 8;

            // For sources the selector works differently: 1 targets SourceCombo1 and any other
            // value, here 2, targets SourceCombo2.
            GetInputSourceIndexByValue(1, LargeSource);
            GetInputSourceIndexByValue(2, SmallSource);
        }





        /// <summary>
        /// Sets the large and small layout images from the theme folder (ROG, STD or ProArt) and
        /// the layout number. The three branches use the same file names in different folders, so a
        /// change to one number-to-icon mapping has to be made in all three.
        /// </summary>
        private void LoadMode()
        {
            if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
            {
                switch (number)
                {
                    // Layout 1 uses the pip_02 images, and layout 2 below uses pip_01.
                    case 1:
                        BitmapImage pipLarge = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_standard_mode_style_icon_pip_02_a@3x.png", UriKind.Relative));
                        PIPPBPLarge.Source = pipLarge;

                        BitmapImage pipSmall = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_standard_mode_style_icon_pip_02_b@3x.png", UriKind.Relative));
                        PIPPBPSmall.Source = pipSmall;
                        break;
                    case 2:
                        BitmapImage pip2Large = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_standard_mode_style_icon_pip_01_a@3x.png", UriKind.Relative));
                        PIPPBPLarge.Source = pip2Large;

                        BitmapImage pip2Small = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_standard_mode_style_icon_pip_01_b@3x.png", UriKind.Relative));
                        PIPPBPSmall.Source = pip2Small;
                        break;
                    // Layouts 3 and 4 use the pip_03 and pip_04 images.
                    case 3:
                        BitmapImage pip3Large = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_standard_mode_style_icon_pip_03_a@3x.png", UriKind.Relative));
                        PIPPBPLarge.Source = pip3Large;

                        BitmapImage pip3Small = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_standard_mode_style_icon_pip_03_b@3x.png", UriKind.Relative));
                        PIPPBPSmall.Source = pip3Small;
                        break;
                    case 4:
                        BitmapImage pip4Large = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_standard_mode_style_icon_pip_04_a@3x.png", UriKind.Relative));
                        PIPPBPLarge.Source = pip4Large;

                        BitmapImage pip4Small = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_standard_mode_style_icon_pip_04_b@3x.png", UriKind.Relative));
                        PIPPBPSmall.Source = pip4Small;
                        break;
                    // Layout 5 uses the pbp_05 images.
                    case 5:
                        BitmapImage pbp5Large = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_standard_mode_style_icon_pbp_05_a@3x.png", UriKind.Relative));
                        PIPPBPLarge.Source = pbp5Large;

                        BitmapImage pbp5Small = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_standard_mode_style_icon_pbp_05_b@3x.png", UriKind.Relative));
                        PIPPBPSmall.Source = pbp5Small;
                        break;
                    // Layout 6 loads the pbp_07 images and layout 7 loads pbp_06. Keep this
                    // pairing in step with the other two themes.
                    case 6:
                        BitmapImage pbp7Large = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_standard_mode_style_icon_pbp_07_a@3x.png", UriKind.Relative));
                        PIPPBPLarge.Source = pbp7Large;

                        BitmapImage pbp7Small = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_standard_mode_style_icon_pbp_07_b@3x.png", UriKind.Relative));
                        PIPPBPSmall.Source = pbp7Small;
                        break;
                    case 7:
                        BitmapImage pbp6Large = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_standard_mode_style_icon_pbp_06_a@3x.png", UriKind.Relative));
                        PIPPBPLarge.Source = pbp6Large;

                        BitmapImage pbp6Small = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_standard_mode_style_icon_pbp_06_b@3x.png", UriKind.Relative));
                        PIPPBPSmall.Source = pbp6Small;
                        break;
                }
            }
            else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
            {
                // Same number-to-image table as the ROG branch, read from the STD folder.
                switch (number)
                {
                    case 1:
                        BitmapImage pipLarge = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_mode_style_icon_pip_02_a@3x.png", UriKind.Relative));
                        PIPPBPLarge.Source = pipLarge;

                        BitmapImage pipSmall = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_mode_style_icon_pip_02_b@3x.png", UriKind.Relative));
                        PIPPBPSmall.Source = pipSmall;
                        break;
                    case 2:
                        BitmapImage pip2Large = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_mode_style_icon_pip_01_a@3x.png", UriKind.Relative));
                        PIPPBPLarge.Source = pip2Large;

                        BitmapImage pip2Small = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_mode_style_icon_pip_01_b@3x.png", UriKind.Relative));
                        PIPPBPSmall.Source = pip2Small;
                        break;
                    case 3:
                        BitmapImage pip3Large = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_mode_style_icon_pip_03_a@3x.png", UriKind.Relative));
                        PIPPBPLarge.Source = pip3Large;

                        BitmapImage pip3Small = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_mode_style_icon_pip_03_b@3x.png", UriKind.Relative));
                        PIPPBPSmall.Source = pip3Small;
                        break;
                    case 4:
                        BitmapImage pip4Large = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_mode_style_icon_pip_04_a@3x.png", UriKind.Relative));
                        PIPPBPLarge.Source = pip4Large;

                        BitmapImage pip4Small = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_mode_style_icon_pip_04_b@3x.png", UriKind.Relative));
                        PIPPBPSmall.Source = pip4Small;
                        break;
                    case 5:
                        BitmapImage pbp5Large = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_mode_style_icon_pbp_05_a@3x.png", UriKind.Relative));
                        PIPPBPLarge.Source = pbp5Large;

                        BitmapImage pbp5Small = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_mode_style_icon_pbp_05_b@3x.png", UriKind.Relative));
                        PIPPBPSmall.Source = pbp5Small;
                        break;
                    case 6:
                        BitmapImage pbp7Large = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_mode_style_icon_pbp_07_a@3x.png", UriKind.Relative));
                        PIPPBPLarge.Source = pbp7Large;

                        BitmapImage pbp7Small = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_mode_style_icon_pbp_07_b@3x.png", UriKind.Relative));
                        PIPPBPSmall.Source = pbp7Small;
                        break;
                    case 7:
                        BitmapImage pbp6Large = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_mode_style_icon_pbp_06_a@3x.png", UriKind.Relative));
                        PIPPBPLarge.Source = pbp6Large;

                        BitmapImage pbp6Small = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_mode_style_icon_pbp_06_b@3x.png", UriKind.Relative));
                        PIPPBPSmall.Source = pbp6Small;
                        break;
                }
            }
            else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
            {
                // Same number-to-image table again, read from the ProArt folder. A theme outside
                // these three leaves both images unchanged.
                switch (number)
                {
                    case 1:
                        BitmapImage pipLarge = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_mode_style_icon_pip_02_a@3x.png", UriKind.Relative));
                        PIPPBPLarge.Source = pipLarge;

                        BitmapImage pipSmall = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_mode_style_icon_pip_02_b@3x.png", UriKind.Relative));
                        PIPPBPSmall.Source = pipSmall;
                        break;
                    case 2:
                        BitmapImage pip2Large = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_mode_style_icon_pip_01_a@3x.png", UriKind.Relative));
                        PIPPBPLarge.Source = pip2Large;

                        BitmapImage pip2Small = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_mode_style_icon_pip_01_b@3x.png", UriKind.Relative));
                        PIPPBPSmall.Source = pip2Small;
                        break;
                    case 3:
                        BitmapImage pip3Large = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_mode_style_icon_pip_03_a@3x.png", UriKind.Relative));
                        PIPPBPLarge.Source = pip3Large;

                        BitmapImage pip3Small = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_mode_style_icon_pip_03_b@3x.png", UriKind.Relative));
                        PIPPBPSmall.Source = pip3Small;
                        break;
                    case 4:
                        BitmapImage pip4Large = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_mode_style_icon_pip_04_a@3x.png", UriKind.Relative));
                        PIPPBPLarge.Source = pip4Large;

                        BitmapImage pip4Small = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_mode_style_icon_pip_04_b@3x.png", UriKind.Relative));
                        PIPPBPSmall.Source = pip4Small;
                        break;
                    case 5:
                        BitmapImage pbp5Large = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_mode_style_icon_pbp_05_a@3x.png", UriKind.Relative));
                        PIPPBPLarge.Source = pbp5Large;

                        BitmapImage pbp5Small = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_mode_style_icon_pbp_05_b@3x.png", UriKind.Relative));
                        PIPPBPSmall.Source = pbp5Small;
                        break;
                    case 6:
                        BitmapImage pbp7Large = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_mode_style_icon_pbp_07_a@3x.png", UriKind.Relative));
                        PIPPBPLarge.Source = pbp7Large;

                        BitmapImage pbp7Small = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_mode_style_icon_pbp_07_b@3x.png", UriKind.Relative));
                        PIPPBPSmall.Source = pbp7Small;
                        break;
                    case 7:
                        BitmapImage pbp6Large = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_mode_style_icon_pbp_06_a@3x.png", UriKind.Relative));
                        PIPPBPLarge.Source = pbp6Large;

                        BitmapImage pbp6Small = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_mode_style_icon_pbp_06_b@3x.png", UriKind.Relative));
                        PIPPBPSmall.Source = pbp6Small;
                        break;
                }
            }
        }

        /// <summary>
        /// All four title labels are hidden first, so only the pair for the current product line
        /// becomes visible. MainStream, Portable and any other line show none of them.
        /// </summary>
        private void SetModeNameByDevice()
        {
            GameVisualTitle1.Visibility = Visibility.Hidden;
            GameVisualTitle2.Visibility = Visibility.Hidden;
            PresetTitle1.Visibility = Visibility.Hidden;
            PresetTitle2.Visibility = Visibility.Hidden;

            // Gaming devices show the game-visual titles; the next branch shows the preset titles
            // for ProArt.
            if (DeviceStatus.Series == ProductLine.Gaming)
            {
                GameVisualTitle1.Visibility = Visibility.Visible;
                GameVisualTitle2.Visibility = Visibility.Visible;
            }
            else if (DeviceStatus.Series == ProductLine.ProArt)
            {
                PresetTitle1.Visibility = Visibility.Visible;
                PresetTitle2.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// 設定UI主題樣式為ASUS:ROG,Standard or ProArt
        /// </summary>
        private void SetThemeStyle()
        {
            //為ROG主題的樣式
            if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
            {
                //視窗樣式
                this.Height = 368;
                this.Width = 640;

                // The back border takes the same fixed 640 by 368 size as the ROG window, ignoring
                // mainHeight and mainWidth.
                BackBorder.Height = 368;
                BackBorder.Width = 640;

                // ROG uses square corners on both the title bar and the window frame.
                TitleBorder.CornerRadius = new CornerRadius(0, 0, 0, 0);
                TitleBorder.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#181818"));
                WindowBorder.CornerRadius = new CornerRadius(0, 0, 0, 0);
                WindowBorder.BorderBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#5b5b5b"));
                WindowGrid.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#181818"));

                //文字樣式
                PIPPBPTitle.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                // All four combo boxes get the same text color as the title under this theme.
                GameVisualCombo1.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                GameVisualCombo2.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                SourceCombo1.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                SourceCombo2.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));

                //外框樣式
                CornerUL.Visibility=Visibility.Visible;
                // Only the ROG theme shows the four corner decorations; the Standard and ProArt
                // branches hide them.
                CornerUR.Visibility = Visibility.Visible;
                CornerDL.Visibility = Visibility.Visible;
                CornerDR.Visibility = Visibility.Visible;
            }
            //為Standard主題的樣式
            else if(DeviceStatus.DeviceTheme==ThemeStyle.Standard)
            {
                // Standard is the one theme that uses the size the caller passed in, which is why
                // the constructor stores it before calling this method.
                this.Height = mainHeight;
                this.Width = mainWidth;

                BackBorder.Height = mainHeight;
                BackBorder.Width = mainWidth;

                TitleBorder.CornerRadius = new CornerRadius(0, 0, 0, 0);
                TitleBorder.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                // Standard and ProArt round the window frame with a radius of 5.
                WindowBorder.CornerRadius = new CornerRadius(5, 5, 5, 5);
                WindowBorder.BorderBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                WindowGrid.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));

                //文字樣式
                PIPPBPTitle.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000"));
                GameVisualCombo1.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000"));
                GameVisualCombo2.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000"));
                SourceCombo1.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000"));
                SourceCombo2.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000"));

                //外框樣式
                CornerUL.Visibility = Visibility.Hidden;
                // Corner decorations are hidden for Standard.
                CornerUR.Visibility = Visibility.Hidden;
                CornerDL.Visibility = Visibility.Hidden;
                CornerDR.Visibility = Visibility.Hidden;
            }
            //為ProArt主題的樣式
            else if(DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
            {
                //視窗樣式
                 this.Height = 368;
                // ProArt returns to the fixed 640 by 368 size that ROG uses.
                this.Width = 640;

                BackBorder.Height = 368;
                BackBorder.Width = 640;

                // CornerRadius takes top-left, top-right, bottom-right and bottom-left in that
                // order, so only the title bar's top-left and bottom-right corners are rounded
                // here.
                TitleBorder.CornerRadius = new CornerRadius(5, 0, 5, 0);
                TitleBorder.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#1a1e25"));
                WindowBorder.CornerRadius = new CornerRadius(5, 5, 5, 5);
                WindowBorder.BorderBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#333845"));
                WindowGrid.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#23272f"));

                //文字樣式
                PIPPBPTitle.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#cdac83"));
                // The list text uses one color while the title above uses another.
                GameVisualCombo1.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ebebeb"));
                GameVisualCombo2.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ebebeb"));
                SourceCombo1.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ebebeb"));
                SourceCombo2.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ebebeb"));

                //外框樣式
                CornerUL.Visibility = Visibility.Hidden;
                // Corner decorations are hidden for ProArt as well.
                CornerUR.Visibility = Visibility.Hidden;
                CornerDL.Visibility = Visibility.Hidden;
                CornerDR.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Builds the picture-mode list for the current product line and the input-source list for
        /// the current monitor. Both lists are bound to their pair of combo boxes and start at
        /// index 0. The position of each mode string is the index that GetGameVisualIndexByValue
        /// and CheckGameVisualMode use, so reordering the adds breaks both tables.
        /// </summary>
        private void SetComboBoxLanguage()
        {
            string languageString = null;
            IList<string> items = new List<string>();
            IList<string> sourceItems = new List<string>();

            // MainStream and Portable get eight entries, indexes 0 to 7, in the order the tables
            // use.
            if (DeviceStatus.Series == ProductLine.MainStream || DeviceStatus.Series == ProductLine.Portable)
            {
                items.Clear();
                // The "as string" cast gives null when the dictionary entry is not a string, and
                // that null is still added as an item.
                languageString = DeviceStatus.DeviceLanguageDictionary["STDMode_String"] as string;
                items.Add(languageString);
                languageString = DeviceStatus.DeviceLanguageDictionary["ReadingMode_String"] as string;
                items.Add(languageString);
                languageString = DeviceStatus.DeviceLanguageDictionary["TheaterMode_String"] as string;
                items.Add(languageString);
                languageString = DeviceStatus.DeviceLanguageDictionary["SceneryMBMode_String"] as string;
                items.Add(languageString);
                languageString = DeviceStatus.DeviceLanguageDictionary["GameMode_String"] as string;
                items.Add(languageString);
                languageString = DeviceStatus.DeviceLanguageDictionary["sRGB_String"] as string;
                items.Add(languageString);
                languageString = DeviceStatus.DeviceLanguageDictionary["DarkMode_String"] as string;
                items.Add(languageString);
                languageString = DeviceStatus.DeviceLanguageDictionary["NightMode_String"] as string;
                items.Add(languageString);
            }
            else if (DeviceStatus.Series == ProductLine.Gaming)
            {
                // Gaming uses two fixed English labels, RTS/RPG and FPS, at indexes 0 and 1,
                // followed by six translated names.
                items.Clear();
                items.Add("RTS/RPG");
                items.Add("FPS");
                languageString = DeviceStatus.DeviceLanguageDictionary["CinemaMode_String"] as string;
                items.Add(languageString);
                languageString = DeviceStatus.DeviceLanguageDictionary["SceneryMode_String"] as string;
                items.Add(languageString);
                languageString = DeviceStatus.DeviceLanguageDictionary["RACING_String"] as string;
                items.Add(languageString);
                languageString = DeviceStatus.DeviceLanguageDictionary["sRGB_String"] as string;
                items.Add(languageString);
                languageString = DeviceStatus.DeviceLanguageDictionary["MOBAMode_String"] as string;
                items.Add(languageString);
                languageString = DeviceStatus.DeviceLanguageDictionary["USERMode_String"] as string;
                items.Add(languageString);
            }
            else if (DeviceStatus.Series == ProductLine.ProArt)
            {
                // ProArt gets nine entries, indexes 0 to 8, matching the nine codes in the ProArt
                // tables. A product line outside these three leaves the list empty.
                items.Clear();
                languageString = DeviceStatus.DeviceLanguageDictionary["NativeMode_String"] as string;
                items.Add(languageString);
                languageString = DeviceStatus.DeviceLanguageDictionary["sRGB_String"] as string;
                items.Add(languageString);
                languageString = DeviceStatus.DeviceLanguageDictionary["ARGBMode_String"] as string;
                items.Add(languageString);
                languageString = DeviceStatus.DeviceLanguageDictionary["Rec2020Mode_String"] as string;
                items.Add(languageString);
                languageString = DeviceStatus.DeviceLanguageDictionary["DCIP3Mode_String"] as string;
                items.Add(languageString);
                languageString = DeviceStatus.DeviceLanguageDictionary["DICOMMode_String"] as string;
                items.Add(languageString);
                languageString = DeviceStatus.DeviceLanguageDictionary["Rec709Mode_String"] as string;
                items.Add(languageString);
                languageString = DeviceStatus.DeviceLanguageDictionary["User1Mode_String"] as string;
                items.Add(languageString);
                languageString = DeviceStatus.DeviceLanguageDictionary["User2Mode_String"] as string;
                items.Add(languageString);
            }

            // Both picture-mode boxes share one list instance, so the same names sit at the same
            // indexes in each box.
            GameVisualCombo1.ItemsSource = items;
            GameVisualCombo2.ItemsSource = items;

            // The count and list are rebuilt from scratch on every call.
            sourceCount = 0;
            sourceItems.Clear();
            // Each known input code present in DisplayVariables.InputSource adds one label, always
            // in this fixed order. The labels must stay exactly as CheckInputSource and
            // GetInputSourceIndexByValue search for them, because sources are matched back by
            // text.
            if (DisplayVariables.InputSource.Contains("01")) { sourceItems.Add("Analog video(R/G/B) 1"); ++sourceCount; }
            if (DisplayVariables.InputSource.Contains("0F")) { sourceItems.Add("DisplayPort 1"); ++sourceCount; }
            if (DisplayVariables.InputSource.Contains("10")) { sourceItems.Add("DisplayPort 2"); ++sourceCount; }
            if (DisplayVariables.InputSource.Contains("11")) { sourceItems.Add("HDMI 1"); ++sourceCount; }
            if (DisplayVariables.InputSource.Contains("12")) { sourceItems.Add("HDMI 2"); ++sourceCount; }
            if (DisplayVariables.InputSource.Contains("13")) { sourceItems.Add("HDMI 3"); ++sourceCount; }
            if (DisplayVariables.InputSource.Contains("14")) { sourceItems.Add("HDMI 4"); ++sourceCount; }
            if (DisplayVariables.InputSource.Contains("15")) { sourceItems.Add("Thunderbolt 1"); ++sourceCount; }
            if (DisplayVariables.InputSource.Contains("16")) { sourceItems.Add("Thunderbolt 2"); ++sourceCount; }
            if (DisplayVariables.InputSource.Contains("17")) { sourceItems.Add("Thunderbolt 3"); ++sourceCount; }
            if (DisplayVariables.InputSource.Contains("18")) { sourceItems.Add("Thunderbolt 4"); ++sourceCount; }
            if (DisplayVariables.InputSource.Contains("1A")) { sourceItems.Add("USB Type-C 1"); ++sourceCount; }
            if (DisplayVariables.InputSource.Contains("1B")) { sourceItems.Add("USB Type-C 2"); ++sourceCount; }
            if (DisplayVariables.InputSource.Contains("1C")) { sourceItems.Add("USB Type-C 3"); ++sourceCount; }
            if (DisplayVariables.InputSource.Contains("1D")) { sourceItems.Add("USB Type-C 4"); ++sourceCount; }
                  
            // Both source boxes also share a single list instance.
            SourceCombo1.ItemsSource = sourceItems;
            SourceCombo2.ItemsSource = sourceItems;

            // These index 0 defaults remain whenever a code read from the monitor has no table
            // entry.
            GameVisualCombo1.SelectedIndex = 0;
            GameVisualCombo2.SelectedIndex = 0;

            SourceCombo1.SelectedIndex = 0;
            SourceCombo2.SelectedIndex = 0;

        }



        /// <summary>
        /// Adds the device language dictionary to this window's resources and then fills the lists.
        /// The lists pull their mode names from the same dictionary.
        /// </summary>
        private void SetLanguageDictionary()
        {
            this.Resources.MergedDictionaries.Add(DeviceStatus.DeviceLanguageDictionary);
            SetComboBoxLanguage();
        }


        /// <summary>
        /// Turns a picture-mode code into a list index and selects it. mSize 0 targets
        /// GameVisualCombo1, 1 targets GameVisualCombo2, and any other value does nothing. A code
        /// with no case leaves the current selection unchanged.
        /// </summary>
        private void GetGameVisualIndexByValue(uint mSize, uint value)
        {
            if (DeviceStatus.Series == ProductLine.MainStream || DeviceStatus.Series == ProductLine.Portable)
            {
                // MainStream and Portable table, the inverse of CheckGameVisualMode. For example,
                // code 0x4 selects index 0, the first entry added, and 0x8 selects index 6.
                switch (value)
                {
                    case 0x1:
                        if (mSize == 0)
                            GameVisualCombo1.SelectedIndex = 2;
                        else if (mSize == 1)
                            GameVisualCombo2.SelectedIndex = 2;
                        break;
                    case 0x2:
                        if (mSize == 0)
                            GameVisualCombo1.SelectedIndex = 3;
                        else if (mSize == 1)
                            GameVisualCombo2.SelectedIndex = 3;
                        break;
                    case 0x3:
                        if (mSize == 0)
                            GameVisualCombo1.SelectedIndex = 5;
                        else if (mSize == 1)
                            GameVisualCombo2.SelectedIndex = 5;
                        break;
                    case 0x4:
                        if (mSize == 0)
                            GameVisualCombo1.SelectedIndex = 0;
                        else if (mSize == 1)
                            GameVisualCombo2.SelectedIndex = 0;
                        break;
                    case 0x5:
                        if (mSize == 0)
                            GameVisualCombo1.SelectedIndex = 4;
                        else if (mSize == 1)
                            GameVisualCombo2.SelectedIndex = 4;
                        break;
                    case 0x6:
                        if (mSize == 0)
                            GameVisualCombo1.SelectedIndex = 7;
                        else if (mSize == 1)
                            GameVisualCombo2.SelectedIndex = 7;
                        break;
                    case 0x7:
                        if (mSize == 0)
                            GameVisualCombo1.SelectedIndex = 1;
                        else if (mSize == 1)
                            GameVisualCombo2.SelectedIndex = 1;
                        break;
                    case 0x8:
                        if (mSize == 0)
                            GameVisualCombo1.SelectedIndex = 6;
                        else if (mSize == 1)
                            GameVisualCombo2.SelectedIndex = 6;
                        break;
                }
            }
            else if (DeviceStatus.Series == ProductLine.Gaming)
            {
                // Gaming table. Code 0x6 selects index 0 (RTS/RPG), 0x7 selects index 1 (FPS) and
                // 0x4 selects index 7, the last entry.
                switch (value)
                {
                    case 0x1:
                        if (mSize == 0)
                            GameVisualCombo1.SelectedIndex = 2;
                        else if (mSize == 1)
                            GameVisualCombo2.SelectedIndex = 2;
                        break;
                    case 0x2:
                        if (mSize == 0)
                            GameVisualCombo1.SelectedIndex = 3;
                        else if (mSize == 1)
                            GameVisualCombo2.SelectedIndex = 3;
                        break;
                    case 0x3:
                        if (mSize == 0)
                            GameVisualCombo1.SelectedIndex = 5;
                        else if (mSize == 1)
                            GameVisualCombo2.SelectedIndex = 5;
                        break;
                    case 0x4:
                        if (mSize == 0)
                            GameVisualCombo1.SelectedIndex = 7;
                        else if (mSize == 1)
                            GameVisualCombo2.SelectedIndex = 7;
                        break;
                    case 0x5:
                        if (mSize == 0)
                            GameVisualCombo1.SelectedIndex = 4;
                        else if (mSize == 1)
                            GameVisualCombo2.SelectedIndex = 4;
                        break;
                    case 0x6:
                        if (mSize == 0)
                            GameVisualCombo1.SelectedIndex = 0;
                        else if (mSize == 1)
                            GameVisualCombo2.SelectedIndex = 0;
                        break;
                    case 0x7:
                        if (mSize == 0)
                            GameVisualCombo1.SelectedIndex = 1;
                        else if (mSize == 1)
                            GameVisualCombo2.SelectedIndex = 1;
                        break;
                    case 0x8:
                        if (mSize == 0)
                            GameVisualCombo1.SelectedIndex = 6;
                        else if (mSize == 1)
                            GameVisualCombo2.SelectedIndex = 6;
                        break;
                }
            }
            else if (DeviceStatus.Series == ProductLine.ProArt)
            {
                // The value is shifted left by 8 and compared with constants scaled the same way.
                // Values from LoadPIPPBPSettings fit in 24 bits, so no bits are lost: code 0x16
                // becomes 0x1600 and selects index 7, and 0x17 selects index 8.
                switch (value << 8)
                {
                    case 0x100:
                        if (mSize == 0)
                            GameVisualCombo1.SelectedIndex = 0;
                        else if (mSize == 1)
                            GameVisualCombo2.SelectedIndex = 0;
                        break;
                    case 0x500:
                        if (mSize == 0)
                            GameVisualCombo1.SelectedIndex = 1;
                        else if (mSize == 1)
                            GameVisualCombo2.SelectedIndex = 1;
                        break;
                    case 0x800:
                        if (mSize == 0)
                            GameVisualCombo1.SelectedIndex = 2;
                        else if (mSize == 1)
                            GameVisualCombo2.SelectedIndex = 2;
                        break;
                    case 0x900:
                        if (mSize == 0)
                            GameVisualCombo1.SelectedIndex = 3;
                        else if (mSize == 1)
                            GameVisualCombo2.SelectedIndex = 3;
                        break;
                    case 0xA00:
                        if (mSize == 0)
                            GameVisualCombo1.SelectedIndex = 4;
                        else if (mSize == 1)
                            GameVisualCombo2.SelectedIndex = 4;
                        break;
                    case 0xB00:
                        if (mSize == 0)
                            GameVisualCombo1.SelectedIndex = 5;
                        else if (mSize == 1)
                            GameVisualCombo2.SelectedIndex = 5;
                        break;
                    case 0xE00:
                        if (mSize == 0)
                            GameVisualCombo1.SelectedIndex = 6;
                        else if (mSize == 1)
                            GameVisualCombo2.SelectedIndex = 6;
                        break;
                    case 0x1600:
                        if (mSize == 0)
                            GameVisualCombo1.SelectedIndex = 7;
                        else if (mSize == 1)
                            GameVisualCombo2.SelectedIndex = 7;
                        break;
                    case 0x1700:
                        if (mSize == 0)
                            GameVisualCombo1.SelectedIndex = 8;
                        else if (mSize == 1)
                            GameVisualCombo2.SelectedIndex = 8;
                        break;
                }
            }
        }

        /// <summary>
        /// Turns a list index back into the device code for the current product line, using the
        /// inverse of the GetGameVisualIndexByValue table. It returns 0 for an index with no case,
        /// such as -1 when nothing is selected, or for a product line outside the three handled.
        /// </summary>
        private int CheckGameVisualMode(int GVMode)
        {
            int getGVMode = 0;
            // MainStream and Portable: for example, index 0 returns 0x04, which
            // GetGameVisualIndexByValue maps back to index 0.
            if (DeviceStatus.Series == ProductLine.MainStream || DeviceStatus.Series == ProductLine.Portable)
            {
                switch (GVMode)
                {
                    case 0:
                        {
                            getGVMode = 0x04;
                            break;
                        }
                    case 1:
                        {
                            getGVMode = 0x07;
                            break;
                        }
                    case 2:
                        {
                            getGVMode = 0x01;
                            break;
                        }
                    case 3:
                        {
                            getGVMode = 0x02;
                            break;
                        }
                    case 4:
                        {
                            getGVMode = 0x05;
                            break;
                        }
                    case 5:
                        {
                            getGVMode = 0x03;
                            break;
                        }
                    case 6:
                        {   //Dark Mode 
                            getGVMode = 0x08;
                            break;
                        }
                    case 7:
                        {
                            getGVMode = 0x06;
                            break;
                        }

                }
            }
            else if (DeviceStatus.Series == ProductLine.Gaming)
            {
                // Gaming: index 0 returns 0x06 and index 7 returns 0x04, matching the reverse
                // table.
                switch (GVMode)
                {
                    case 0:
                        {   //RTS/RPG
                            getGVMode = 0x06;
                            break;
                        }
                    case 1:
                        {   //FPS
                            getGVMode = 0x07;
                            break;
                        }
                    case 2:
                        {
                            getGVMode = 0x01;
                            break;
                        }
                    case 3:
                        {
                            getGVMode = 0x02;
                            break;
                        }
                    case 4:
                        {
                            getGVMode = 0x05;
                            break;
                        }
                    case 5:
                        {
                            getGVMode = 0x03;
                            break;
                        }
                    case 6:
                        {
                            getGVMode = 0x08;
                            break;
                        }
                    case 7:
                        {   //User
                            getGVMode = 0x04;
                            break;
                        }

                }
            }
            else if (DeviceStatus.Series == ProductLine.ProArt)
            {
                // ProArt: the nine indexes map to nine non-contiguous codes from 0x1 to 0x17.
                // Index 8 is only reachable because the ProArt list has nine entries.
                switch (GVMode)
                {
                    case 0:
                        {   //Native 
                            getGVMode = 0x1;
                            break;
                        }
                    case 1:
                        {   //sRGB 
                            getGVMode = 0x5;
                            break;
                        }
                    case 2:
                        {   //ARGB
                            getGVMode = 0x8;
                            break;
                        }
                    case 3:
                        {   // Rec.2020 
                            getGVMode = 0x9;
                            break;
                        }
                    case 4:
                        {   //DCI-P3
                            getGVMode = 0xa;
                            break;
                        }
                    case 5:
                        {   //DICOM 
                            getGVMode = 0xb;
                            break;
                        }
                    case 6:
                        {   //Rec.709 
                            getGVMode = 0xe;
                            break;
                        }
                    case 7:
                        {   //User 1
                            getGVMode = 0x16;
                            break;
                        }
                    case 8:
                        {   //User 2 
                            getGVMode = 0x17;
                            break;
                        }

                }
            }
            // Stays 0 when no branch or case matched.
            return getGVMode;
        }

        /// <summary>
        /// Turns a source code into its label and selects the first list item whose text contains
        /// it. mSize 1 targets SourceCombo1 and any other value targets SourceCombo2. An unknown
        /// code leaves the label empty, and every string contains the empty string, so the first
        /// item, index 0, is selected.
        /// </summary>
        private void GetInputSourceIndexByValue(uint mSize, uint value)
        {
            string sourceName = "";
            switch (value)
            {
                case 0x1:
                    {
                        sourceName = "Analog video(R/G/B) 1";
                        break;
                    }
                case 0x0F:
                    {
                        sourceName = "DisplayPort 1";
                        break;
                    }
                case 0x10:
                    {
                        sourceName = "DisplayPort 2";
                        break;
                    }
                case 0x11:
                    {
                        sourceName = "HDMI 1";
                        break;
                    }
                case 0x12:
                    {
                        sourceName = "HDMI 2";
                        break;
                    }
                case 0x13:
                    {
                        sourceName = "HDMI 3";
                        break;
                    }
                case 0x14:
                    {
                        sourceName = "HDMI 4";
                        break;
                    }
                case 0x15:
                    {
                        sourceName = "Thunderbolt 1";
                        break;
                    }
                case 0x16:
                    {
                        sourceName = "Thunderbolt 2";
                        break;
                    }
                case 0x17:
                    {
                        sourceName = "Thunderbolt 3";
                        break;
                    }
                case 0x18:
                    {
                        sourceName = "Thunderbolt 4";
                        break;
                    }
                case 0x1A:
                    {
                        sourceName = "USB Type-C 1";
                        break;
                    }
                case 0x1B:
                    {
                        sourceName = "USB Type-C 2";
                        break;
                    }
                case 0x1C:
                    {
                        sourceName = "USB Type-C 3";
                        break;
                    }
                case 0x1D:
                    {
                        sourceName = "USB Type-C 4";
                        break;
                    }
            }
            // The search returns at the first match. If the label is not in the list, the box
            // keeps its current selection.
            if (mSize == 1)
            {
                // Items are the label strings added by SetComboBoxLanguage, so ToString gives back
                // the label itself.
                for (int i = 0; i < SourceCombo1.Items.Count; i++)
                    if (SourceCombo1.Items[i].ToString().Contains(sourceName))
                    {
                        SourceCombo1.SelectedIndex = i;
                        return;
                    }
            }
            else
            {
                for (int i = 0; i < SourceCombo2.Items.Count; i++)
                    if (SourceCombo2.Items[i].ToString().Contains(sourceName))
                    {
                        SourceCombo2.SelectedIndex = i;
                        return;
                    }
            }
        }



        /// <summary>
        /// Turns a source label back into its code by checking substrings in a fixed order and
        /// taking the first hit. No label in this set contains another, so each one maps to a
        /// single code. Text matching none of them returns 0.
        /// </summary>
        private int CheckInputSource(string ISMode)
        {
            int getISMode = 0;
            if (ISMode.Contains("Analog video(R/G/B) 1"))
            {   //Analog 1
                getISMode = 0x01;
            }
            else if (ISMode.Contains("DisplayPort 1"))
            {   //DP1
                getISMode = 0x0F;
            }
            else if (ISMode.Contains("DisplayPort 2"))
            {   //DP2
                getISMode = 0x10;
            }
            else if (ISMode.Contains("HDMI 1"))
            {   //HDMI1
                getISMode = 0x11;
            }
            else if (ISMode.Contains("HDMI 2"))
            {   //HDMI2
                getISMode = 0x12;
            }
            else if (ISMode.Contains("HDMI 3"))
            {   //HDMI3
                getISMode = 0x13;
            }
            else if (ISMode.Contains("HDMI 4"))
            {   //HDMI4
                getISMode = 0x14;
            }
            else if (ISMode.Contains("Thunderbolt 1"))
            {   //Thunderbolt1
                getISMode = 0x15;
            }
            else if (ISMode.Contains("Thunderbolt 2"))
            {   //Thunderbolt2
                getISMode = 0x16;
            }
            else if (ISMode.Contains("Thunderbolt 3"))
            {   //Thunderbolt3
                getISMode = 0x17;
            }
            else if (ISMode.Contains("Thunderbolt 4"))
            {   //Thunderbolt4
                getISMode = 0x18;
            }
            else if (ISMode.Contains("USB Type-C 1"))
            {   //USB-C1
                getISMode = 0x1A;
            }
            else if (ISMode.Contains("USB Type-C 2"))
            {   //USB-C2
                getISMode = 0x1B;
            }
            else if (ISMode.Contains("USB Type-C 3"))
            {   //USB-C3
                getISMode = 0x1C;
            }
            else if (ISMode.Contains("USB Type-C 4"))
            {   //USB-C4
                getISMode = 0x1D;
            }
            return getISMode;
        }


        /// <summary>
        /// Converts the four current selections into device codes and stores them on the
        /// MultiScreen object before closing. Nothing is written to the monitor here.
        /// </summary>
        private void BtnConfirm_Click(object sender, RoutedEventArgs e)
        {
            int gameVisualMode1 = 0;
            int gameVisualMode2 = 0;
            int source1 = 0;
            int source2 = 0;

            // A selection index of -1 would give code 0 from CheckGameVisualMode.
            gameVisualMode1 = CheckGameVisualMode(GameVisualCombo1.SelectedIndex);
            gameVisualMode2 = CheckGameVisualMode(GameVisualCombo2.SelectedIndex);

            // SelectedItem must be set. SetComboBoxLanguage sets index 0, which gives a selection
            // whenever at least one source was found.
            source1 = CheckInputSource(SourceCombo1.SelectedItem.ToString());
            source2 = CheckInputSource(SourceCombo2.SelectedItem.ToString());

            // These values are handed to the MultiScreen object as they are. Any use of them
            // happens outside this window.
            multiScreen.GVMode1 = gameVisualMode1;
            multiScreen.GVMode2 = gameVisualMode2;

            multiScreen.PIPPBPSource1 = source1;
            multiScreen.PIPPBPSource2 = source2;

            this.Close();
        }

        /// <summary>
        /// Closing without assigning leaves the MultiScreen values as they were before the dialog
        /// opened.
        /// </summary>
        private void BtnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Selection changes need no handling, because the selections are only read when Confirm is
        /// clicked.
        /// </summary>
        private void GV1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //ComboBox ItemChanged
        }

        private void Source1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //ComboBox ItemChanged
        }

        private void GV2_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //ComboBox ItemChanged
        }

        private void Source2_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            //ComboBox ItemChanged
        }
    }
}
