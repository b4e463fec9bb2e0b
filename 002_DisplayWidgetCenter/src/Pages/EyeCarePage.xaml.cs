/*
 * Shows and edits one monitor's eye-care settings: a blue-light filter slider, four
 * colour-saturation sliders (red, green, blue, yellow) and a rest-reminder combo box. LoadStatus
 * starts a worker thread that reads each value through vcpAPI from the monitor handle set by
 * SetPresentMonitor, then pushes it to the controls with Dispatcher.Invoke. While that load runs,
 * mainWindow.IsLoadAndSet is false, so the slider handlers only refresh their text and don't write
 * back. After the load it becomes true, and user changes are sent to the monitor. SetThemeStyle,
 * SetLoadingStyle and SetLanguageAndStringUI restyle the same controls for the ROG, Standard and
 * ProArt themes and the current language.
 */
using System;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using System.Windows.Markup;
using System.Windows.Resources;
using System.Threading;
using DisplayWidgetCenter;

namespace DisplayWidgetCenter
{
    public partial class EyeCarePage : BasePage
    {
        /// <summary>
        /// Every monitor read and write on this page goes through this one instance, always with
        /// hMonitor as the target.
        /// </summary>
        VCPAPI vcpAPI = new VCPAPI();
        private MainWindow mainWindow;
        /// <summary>
        /// Stays IntPtr.Zero until SetPresentMonitor or PagePreNavigate is called, so loading
        /// before either one queries a zero handle.
        /// </summary>
        private IntPtr hMonitor = IntPtr.Zero;
        /// <summary>
        /// Used only by LoadStatus, to send a usage count each time the settings are loaded.
        /// </summary>
        private AppEvent appEvent = new AppEvent();

        /// <summary>
        /// SetComboBoxLanguage needs the combo box that InitializeComponent creates, so it runs
        /// after it. The combo has no selection yet, so the restored index is whatever the combo
        /// box reports before any item is chosen.
        /// </summary>
        public EyeCarePage(MainWindow mainWin)
        {
            InitializeComponent();
            mainWindow = mainWin;
            SetComboBoxLanguage();
        }
        /// <summary>
        /// Only stores the handle. The controls keep their old values until LoadStatus reads from
        /// the new monitor.
        /// </summary>
        public void SetPresentMonitor(IntPtr monitor)
        {
            hMonitor = monitor;
        }
        /// <summary>
        /// Makes the grid visible and binds the monitor before LoadStatus, so the background read
        /// targets the newly chosen display.
        /// </summary>
        public void PagePreNavigate(IntPtr displayPtr)
        {
            EyeCareGrid.Visibility = Visibility.Visible;
            SetPresentMonitor(displayPtr);
            LoadStatus();
        }
        /// <summary>
        /// Shows the theme's loading indicator, blocks write-back, starts the background read and
        /// records a usage event. It returns without waiting for the worker thread to finish.
        /// </summary>
        public void LoadStatus()
        {
            Action UIActionLoading = delegate ()
            {
                SetLoadingStyle(true);
            };
            // Dispatcher.Invoke runs the delegate on the UI thread and waits, so the loading
            // indicator is in place before the worker starts.
            this.Dispatcher.Invoke(UIActionLoading);
            // Must be cleared before the thread starts. While it is false, setting slider values
            // during the load raises ValueChanged without sending those values back to the
            // monitor.
            mainWindow.IsLoadAndSet = false;
            // The reads sleep between retries, so they run off the UI thread. Each call to
            // LoadStatus starts a new thread, and nothing here waits for or cancels one still
            // running.
            Thread EyeCareThread = new Thread(LoadEyeCareSettings);
            EyeCareThread.Start();
            appEvent.SendCountEvent(DateType.Month, "click", "EyeCare", "", "", "", 1);
        }
        /// <summary>
        /// Runs on the worker thread. In sRGB mode it only disables the colour sliders and skips
        /// every read, including the blue filter and rest reminder. Those controls then keep their
        /// previous values. Otherwise it enables the colour sliders and reads all six settings in
        /// turn, then hides the loading indicator and sets IsLoadAndSet back to true.
        /// </summary>
        public void LoadEyeCareSettings()
        {
            bool isSRGB = CheckIsSRGBMode();
            // CheckIsSRGBMode does its own retry loop with sleeps, so this call alone takes at
            // least four delay periods when every read succeeds.
            if (isSRGB)
            {
                SetColorAugEnable(false);
            }
            else
            {
                SetColorAugEnable(true);

                // Each getter below sleeps, reads one value and blocks on Dispatcher.Invoke to
                // update its control. The total load time is the sum of every getter's sleeps.
                GetBlueFilter();

                GetRedSaturation();

                GetBlueSaturation();

                GetGreenSaturation();

                GetYellowSaturation();

                GetRestReminder();

            }
            Action UIActionLoading = delegate ()
            {
                SetLoadingStyle(false);
            };
            // The indicator is hidden before the flag is raised, so the controls become visible
            // while writes are still blocked. The flag follows immediately.
            this.Dispatcher.Invoke(UIActionLoading);
            // From here on, slider changes are written to the monitor.
            mainWindow.IsLoadAndSet = true;
        }
        /// <summary>
        /// Rebuilds the rest-reminder items so the first entry uses the current language's text.
        /// Item index n maps to device value n, as GetRestReminder and
        /// RestReminder_SelectionChanged expect.
        /// </summary>
        void SetComboBoxLanguage()
        {
            IList<string> comboBoxlist = new List<string>();
            String str = null;
            // Replacing ItemsSource clears the selection, so the index is read first and put back
            // at the end.
            int index = RestReminderCombo.SelectedIndex;    // save index

            comboBoxlist.Clear();
            // Looked up on every call, so a language change shows the new text after
            // SetLanguageDictionary has refreshed the dictionary.
            str = DeviceStatus.DeviceLanguageDictionary["CrosshairOFF_String"] as String;
            comboBoxlist.Add(str);
            // Items 1 to 12 are labelled 5 to 60 in steps of 5. For example, index 3 shows "15"
            // and is sent to the device as value 3.
            comboBoxlist.Add("5");
            comboBoxlist.Add("10");
            comboBoxlist.Add("15");
            comboBoxlist.Add("20");
            comboBoxlist.Add("25");
            comboBoxlist.Add("30");
            comboBoxlist.Add("35");
            comboBoxlist.Add("40");
            comboBoxlist.Add("45");
            comboBoxlist.Add("50");
            comboBoxlist.Add("55");
            comboBoxlist.Add("60");

            RestReminderCombo.ItemsSource = comboBoxlist;
            // Restoring a non-negative index raises SelectionChanged, which writes that index to
            // the monitor again.
            RestReminderCombo.SelectedIndex = index;      // restore index
        }
        /// <summary>
        /// Shows or hides the loading indicator for the current theme and hides the other two
        /// themes' indicators. EyeCareControlGrid is hidden while loading and shown afterwards. If
        /// the theme is none of the three, nothing changes. All paths set control properties
        /// directly, so callers on other threads must go through the Dispatcher.
        /// </summary>
        public void SetLoadingStyle(bool isVisible)
        {
            if (DeviceStatus.DeviceTheme == DisplayWidgetCenter.ThemeStyle.ROG)
            {
                if (isVisible)
                {
                    EyeCareControlGrid.Visibility = Visibility.Hidden;
                    Loading.Visibility = Visibility.Visible;
                }
                else
                {
                    Loading.Visibility = Visibility.Hidden;
                    EyeCareControlGrid.Visibility = Visibility.Visible;
                }
                // The other themes' indicators are hidden in both branches, so a theme switch
                // never leaves two indicators visible.
                STDLoading.Visibility = Visibility.Hidden;
                ProArtLoading.Visibility = Visibility.Hidden;
            }
            else if (DeviceStatus.DeviceTheme == DisplayWidgetCenter.ThemeStyle.Standard)
            {
                if (isVisible)
                {
                    EyeCareControlGrid.Visibility = Visibility.Hidden;
                    STDLoading.Visibility = Visibility.Visible;
                }
                else
                {
                    STDLoading.Visibility = Visibility.Hidden;
                    EyeCareControlGrid.Visibility = Visibility.Visible;
                }
                Loading.Visibility = Visibility.Hidden;
                ProArtLoading.Visibility = Visibility.Hidden;
            }
            else if (DeviceStatus.DeviceTheme == DisplayWidgetCenter.ThemeStyle.ProArt)
            {
                if (isVisible)
                {
                    EyeCareControlGrid.Visibility = Visibility.Hidden;
                    ProArtLoading.Visibility = Visibility.Visible;
                }
                else
                {
                    ProArtLoading.Visibility = Visibility.Hidden;
                    EyeCareControlGrid.Visibility = Visibility.Visible;
                }
                Loading.Visibility = Visibility.Hidden;
                STDLoading.Visibility = Visibility.Hidden;
            }
        }
        /// <summary>
        /// Applies fonts, colours, widths and margins for the current theme to the three setting
        /// cards: blue filter, colour and rest reminder. ROG uses a bitmap card background,
        /// full-width 968 cards without a left margin, and shows the Grid1/Grid2 elements. Standard
        /// and ProArt use 884-wide cards shifted 84 to the right, show the image borders and hide
        /// those grids. If the theme is none of the three, only the brush below is created.
        /// </summary>
        public void SetThemeStyle()
        {
            // Built before the theme check, but only the ROG branch uses it for the card outlines.
            SolidColorBrush ROGBackgroundColor = (SolidColorBrush)new BrushConverter().ConvertFromString("#212121");
            if (DeviceStatus.DeviceTheme == DisplayWidgetCenter.ThemeStyle.ROG)
            {
                EyeCareLabel.FontFamily = new FontFamily("SegoeUI");
                EyeCareLabel.FontWeight = FontWeights.Bold;

                RestReminderCombo.Foreground = new SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#ffffff"));
                RestReminderCombo.Background = new SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#ffffff"));

                // The three borders share one brush that decodes the bitmap from the application's
                // resource stream.
                ImageBrush myBrush = new ImageBrush();
                StreamResourceInfo iconSri = Application.GetResourceStream(new Uri("UIContent/ROG/Card Background@3x.png", UriKind.Relative));
                BitmapFrame iconFrame = BitmapFrame.Create(iconSri.Stream);

                myBrush.ImageSource = iconFrame;
                BLFItemBorder.Background = myBrush;
                ColorItemBorder.Background = myBrush;
                RestItemBorder.Background = myBrush;

                // ROG collapses the image borders, so the cards can take the full 968 width that
                // the other themes split into an 84 offset and an 884 card.
                BLFImageBorder.Visibility = Visibility.Collapsed;
                ColorImageBorder.Visibility = Visibility.Collapsed;
                RestImageBorder.Visibility = Visibility.Collapsed;

                // Sliders are 476 wide in ROG and 394 in the other themes. The label and value
                // margins below are set to match these widths.
                BLFItemBorder.Width = 968;
                ColorItemBorder.Width = 968;
                RestItemBorder.Width = 968;

                BLFBorder.BorderBrush = ROGBackgroundColor;
                ColorBorder.BorderBrush = ROGBackgroundColor;
                RestBorder.BorderBrush = ROGBackgroundColor;

                BLFBorder.BorderThickness = new Thickness(1);
                ColorBorder.BorderThickness = new Thickness(1);
                RestBorder.BorderThickness = new Thickness(1);

                BLFBorder.CornerRadius = new CornerRadius(0);
                ColorBorder.CornerRadius = new CornerRadius(0);
                RestBorder.CornerRadius = new CornerRadius(0);


                BLFItemBorder.Margin = new Thickness(0, 0, 0, 0);
                ColorItemBorder.Margin = new Thickness(0, 0, 0, 0);
                RestItemBorder.Margin = new Thickness(0, 0, 0, 0);

                // Blue Filter
                BlueFilterSlider.Width = 476;
                // Color Aug
                ColorRSlider.Width = 476;
                ColorGSlider.Width = 476;
                ColorBSlider.Width = 476;
                ColorYSlider.Width = 476;
                // Rest Reminder
                RestReminderCombo.Width = 474;

                // Blue Filter
                BlueFilterLabel.Margin = new Thickness(464, 22, 0, 0);
                // Color Aug
                ColorRLabel.Margin = new Thickness(464, 22, 0, 0);
                // The colour rows are stacked at top margins of about 22, 82, 143 and 203. The
                // value text boxes below use matching offsets, slightly larger per theme.
                ColorGLabel.Margin = new Thickness(464, 82, 0, 0);
                ColorYLabel.Margin = new Thickness(464, 143, 0, 0);
                ColorBLabel.Margin = new Thickness(464, 203, 0, 0);
                // Rest Reminder
                RestLabel.Margin = new Thickness(464, 24, 0, 0);

                // Blue Filter
                BlueFilterValue.Margin = new Thickness(0, 28, 24, 0);
                // Color Aug
                ColorRValue.Margin = new Thickness(0, 28, 24, 0);
                ColorGValue.Margin = new Thickness(0, 87, 24, 0);
                ColorYValue.Margin = new Thickness(0, 150, 24, 0);
                ColorBValue.Margin = new Thickness(0, 210, 24, 0);

                // Only ROG shows these grids. Standard and ProArt hide them.
                BLFGrid1.Visibility = Visibility.Visible;
                BLFGrid2.Visibility = Visibility.Visible;
                ColorGrid1.Visibility = Visibility.Visible;
                ColorGrid2.Visibility = Visibility.Visible;
                RestGrid1.Visibility = Visibility.Visible;
                RestGrid2.Visibility = Visibility.Visible;
            }
            else if (DeviceStatus.DeviceTheme == DisplayWidgetCenter.ThemeStyle.Standard)
            {
                // Same font as ROG, but with a white card background, a light blue image border,
                // no outline and corner radius 5.
                EyeCareLabel.FontFamily = new FontFamily("SegoeUI");
                EyeCareLabel.FontWeight = FontWeights.Bold;

                RestReminderCombo.Foreground = new SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#000000"));
                RestReminderCombo.Background = new SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#ffffff"));

                BLFItemBorder.Width = 884;
                ColorItemBorder.Width = 884;
                RestItemBorder.Width = 884;

                BLFItemBorder.Background = new SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#ffffff"));
                ColorItemBorder.Background = new SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#ffffff"));
                RestItemBorder.Background = new SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#ffffff"));

                BLFImageBorder.Visibility = Visibility.Visible;
                ColorImageBorder.Visibility = Visibility.Visible;
                RestImageBorder.Visibility = Visibility.Visible;

                BLFImageBorder.Background = new SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#cce4ff"));
                ColorImageBorder.Background = new SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#cce4ff"));
                RestImageBorder.Background = new SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#cce4ff"));

                // Transparent brush with zero thickness, so the outline takes no space in this
                // theme.
                BLFBorder.BorderBrush = new SolidColorBrush(System.Windows.Media.Colors.Transparent);
                ColorBorder.BorderBrush = new SolidColorBrush(System.Windows.Media.Colors.Transparent);
                RestBorder.BorderBrush = new SolidColorBrush(System.Windows.Media.Colors.Transparent);

                BLFBorder.BorderThickness = new Thickness(0);
                ColorBorder.BorderThickness = new Thickness(0);
                RestBorder.BorderThickness = new Thickness(0);

                BLFBorder.CornerRadius = new CornerRadius(5);
                ColorBorder.CornerRadius = new CornerRadius(5);
                RestBorder.CornerRadius = new CornerRadius(5);

                BLFItemBorder.BorderThickness = new Thickness(0);
                ColorItemBorder.BorderThickness = new Thickness(0);
                RestItemBorder.BorderThickness = new Thickness(0);

                // The 84 left margin leaves room for the now-visible image border beside each
                // card.
                BLFItemBorder.Margin = new Thickness(84, 0, 0, 0);
                ColorItemBorder.Margin = new Thickness(84, 0, 0, 0);
                RestItemBorder.Margin = new Thickness(84, 0, 0, 0);

                // Blue Filter
                BlueFilterSlider.Width = 394;
                // Color Aug
                ColorRSlider.Width = 394;
                ColorGSlider.Width = 394;
                ColorBSlider.Width = 394;
                ColorYSlider.Width = 394;
                // Rest Reminder
                RestReminderCombo.Width = 394;

                // Blue Filter
                BlueFilterLabel.Margin = new Thickness(466, 24, 0, 0);
                // Color Aug
                ColorRLabel.Margin = new Thickness(466, 25, 0, 0);
                ColorGLabel.Margin = new Thickness(466, 84, 0, 0);
                ColorYLabel.Margin = new Thickness(466, 145, 0, 0);
                ColorBLabel.Margin = new Thickness(466, 205, 0, 0);
                // Rest Reminder
                RestLabel.Margin = new Thickness(466, 24, 0, 0);

                // Blue Filter
                BlueFilterValue.Margin = new Thickness(0, 28, 24, 0);
                // Color Aug
                ColorRValue.Margin = new Thickness(0, 28, 24, 0);
                ColorGValue.Margin = new Thickness(0, 87, 24, 0);
                ColorYValue.Margin = new Thickness(0, 148, 24, 0);
                ColorBValue.Margin = new Thickness(0, 208, 24, 0);

                BLFGrid1.Visibility = Visibility.Hidden;
                BLFGrid2.Visibility = Visibility.Hidden;
                ColorGrid1.Visibility = Visibility.Hidden;
                ColorGrid2.Visibility = Visibility.Hidden;
                RestGrid1.Visibility = Visibility.Hidden;
                RestGrid2.Visibility = Visibility.Hidden;
            }
            else if (DeviceStatus.DeviceTheme == DisplayWidgetCenter.ThemeStyle.ProArt)
            {
                // The only theme that changes the label's font and uses normal weight.
                EyeCareLabel.FontFamily = new FontFamily("CenturyGothicPro");
                EyeCareLabel.FontWeight = FontWeights.Normal;

                RestReminderCombo.Foreground = new SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#ebebeb"));
                RestReminderCombo.Background = new SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#ffffff"));

                BLFItemBorder.Width = 884;
                ColorItemBorder.Width = 884;
                RestItemBorder.Width = 884;

                // Eight-digit colour strings are ARGB, so 1a here is the alpha and the card is a
                // faint black tint. The 26 in the image-border colour works the same way.
                BLFItemBorder.Background = new SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#1a000000"));
                ColorItemBorder.Background = new SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#1a000000"));
                RestItemBorder.Background = new SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#1a000000"));

                BLFImageBorder.Visibility = Visibility.Visible;
                ColorImageBorder.Visibility = Visibility.Visible;
                RestImageBorder.Visibility = Visibility.Visible;

                BLFImageBorder.Background = new SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#26cdac83"));
                ColorImageBorder.Background = new SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#26cdac83"));
                RestImageBorder.Background = new SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#26cdac83"));

                // ProArt keeps a thin 1-wide outline in a dark grey, with rounded corners like
                // Standard.
                BLFBorder.BorderBrush = new SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#343842"));
                ColorBorder.BorderBrush = new SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#343842"));
                RestBorder.BorderBrush = new SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#343842"));


                BLFBorder.BorderThickness = new Thickness(1);
                ColorBorder.BorderThickness = new Thickness(1);
                RestBorder.BorderThickness = new Thickness(1);

                BLFBorder.CornerRadius = new CornerRadius(5);
                ColorBorder.CornerRadius = new CornerRadius(5);
                RestBorder.CornerRadius = new CornerRadius(5);

                BLFItemBorder.BorderThickness = new Thickness(0);
                ColorItemBorder.BorderThickness = new Thickness(0);
                RestItemBorder.BorderThickness = new Thickness(0);

                BLFItemBorder.Margin = new Thickness(84, 0, 0, 0);
                ColorItemBorder.Margin = new Thickness(84, 0, 0, 0);
                RestItemBorder.Margin = new Thickness(84, 0, 0, 0);

                // Blue Filter
                BlueFilterSlider.Width = 394;
                // Color Aug
                ColorRSlider.Width = 394;
                ColorGSlider.Width = 394;
                ColorBSlider.Width = 394;
                ColorYSlider.Width = 394;
                // Rest Reminder
                RestReminderCombo.Width = 394;

                // Blue Filter
                BlueFilterLabel.Margin = new Thickness(466, 24, 0, 0);
                // Color Aug
                ColorRLabel.Margin = new Thickness(466, 25, 0, 0);
                ColorGLabel.Margin = new Thickness(466, 84, 0, 0);
                ColorYLabel.Margin = new Thickness(466, 145, 0, 0);
                ColorBLabel.Margin = new Thickness(466, 205, 0, 0);

                // Rest Reminder
                RestLabel.Margin = new Thickness(466, 24, 0, 0);

                // Blue Filter
                BlueFilterValue.Margin = new Thickness(0, 28, 24, 0);
                // Color Aug
                ColorRValue.Margin = new Thickness(0, 28, 24, 0);
                ColorGValue.Margin = new Thickness(0, 87, 24, 0);
                ColorYValue.Margin = new Thickness(0, 148, 24, 0);
                ColorBValue.Margin = new Thickness(0, 208, 24, 0);

                BLFGrid1.Visibility = Visibility.Hidden;
                BLFGrid2.Visibility = Visibility.Hidden;
                ColorGrid1.Visibility = Visibility.Hidden;
                ColorGrid2.Visibility = Visibility.Hidden;
                RestGrid1.Visibility = Visibility.Hidden;
                RestGrid2.Visibility = Visibility.Hidden;
            }
        }
        /// <summary>
        /// The order matters: the dictionary is refreshed first so the combo's first item is
        /// rebuilt from the new language, then the description font size is adjusted.
        /// </summary>
        public void SetLanguageAndStringUI()
        {
            SetLanguageDictionary();
            SetComboBoxLanguage();
            SetStringUI();
        }
        /// <summary>
        /// German, Russian and Ukrainian get font size 12 for the blue-filter description; every
        /// other language gets 14.
        /// </summary>
        private void SetStringUI()
        {
            if ((DeviceStatus.DeviceLanguageCode == (uint)BRIVERIAMonitorControlLanguage.German || DeviceStatus.DeviceLanguageCode == (uint)BRIVERIAMonitorControlLanguage.Russian || DeviceStatus.DeviceLanguageCode == (uint)BRIVERIAMonitorControlLanguage.Ukrainian))
            {
                BlueFilterDescripteText.FontSize = 12;
            }
            else
            {
                BlueFilterDescripteText.FontSize = 14;
            }
        }
        /// <summary>
        /// Reads the current picture mode and reports true only when it equals the sRGB value of
        /// GameVisualPage.Splendid. The result comes from the last value the read left in value; it
        /// starts at 0.
        /// </summary>
        private bool CheckIsSRGBMode()
        {
            bool isSRGB = false;
            uint value = 0;
            uint maxValue = 0;
            // Up to four reads, each after a wait 50 ms longer than the last: Delay_Time, then
            // Delay_Time plus 50, 100 and 150. The loop continues while reads succeed and leaves
            // at the first read that returns false.
            for (int i = 0; i <= 3; i++)
            {
                System.Threading.Thread.Sleep(MainWindow.PresentMonitor.Delay_Time + 50 * i);
                bool resultSplendid = vcpAPI.GetSplendid(hMonitor, ref value, ref maxValue);
                if (resultSplendid == false)
                {
                    break;
                }
            }
            if (value == (uint)GameVisualPage.Splendid.sRGB)
            {
                isSRGB = true;
            }
            return isSRGB;

        }
        /// <summary>
        /// Enables or disables the label, slider and value box of all four colour rows together.
        /// Invoke is used because LoadEyeCareSettings calls this from the worker thread.
        /// </summary>
        private void SetColorAugEnable(bool isEnable)
        {

            Action UIAction = delegate ()
            {
                ColorRLabel.IsEnabled = isEnable;
                ColorRSlider.IsEnabled = isEnable;
                ColorRValue.IsEnabled = isEnable;
                ColorGLabel.IsEnabled = isEnable;
                ColorGSlider.IsEnabled = isEnable;
                ColorGValue.IsEnabled = isEnable;
                ColorYLabel.IsEnabled = isEnable;
                ColorYSlider.IsEnabled = isEnable;
                ColorYValue.IsEnabled = isEnable;
                ColorBLabel.IsEnabled = isEnable;
                ColorBSlider.IsEnabled = isEnable;
                ColorBValue.IsEnabled = isEnable;

            };
            this.Dispatcher.Invoke(UIAction);
        }
        /// <summary>
        /// Reads the blue-light filter level and its maximum, then sets the slider range, position
        /// and text on the UI thread. Unlike the saturation values, this one is shown unscaled.
        /// </summary>
        private void GetBlueFilter()
        {
            uint currentLocal = 0;
            uint maxLocal = 0;

            // Same four-step retry with growing waits as CheckIsSRGBMode. Both locals start at 0
            // and keep whatever the last call left in them.
            for (int i = 0; i <= 3; i++)
            {
                System.Threading.Thread.Sleep(MainWindow.PresentMonitor.Delay_Time + 50 * i);
                bool result = vcpAPI.GetBlueLightFilter(hMonitor, ref currentLocal, ref maxLocal);
                if (result == false)
                {
                    break;
                }
            }

            Action UIAction = delegate ()
            {
                // Maximum is set before Value, so the new value is not clamped to the previous
                // range.
                BlueFilterSlider.Maximum = maxLocal;
                BlueFilterSlider.Value = currentLocal;
                BlueFilterValue.Text = currentLocal.ToString();
            }; 
            this.Dispatcher.Invoke(UIAction);

        }

        /// <summary>
        /// Reads red saturation and shows it multiplied by 10. For example, a device value of 7
        /// with maximum 10 becomes slider 70 of 100. ColorR_ValueChanged divides by 10 again before
        /// writing.
        /// </summary>
        private void GetRedSaturation()
        {
            uint currentLocal = 0;
            uint maxLocal = 0;

            for (int i = 0; i <= 3; i++)
            {
                System.Threading.Thread.Sleep(MainWindow.PresentMonitor.Delay_Time + 50 * i);
                bool result = vcpAPI.GetRedSaturation(hMonitor, ref currentLocal, ref maxLocal);
                if (result == false)
                {
                    break;
                }
            }

            // Scaling is done on the worker thread, before the UI delegate captures the locals.
            currentLocal = 10 * currentLocal;
            maxLocal = 10 * maxLocal;

            Action UIAction = delegate ()
            {
                ColorRSlider.Maximum = maxLocal;
                ColorRSlider.Value = currentLocal;
                ColorRValue.Text = currentLocal.ToString();
            }; 
            this.Dispatcher.Invoke(UIAction);
        }
        /// <summary>
        /// Same read, times-10 scaling and display as GetRedSaturation, for the green slider and
        /// text.
        /// </summary>
        private void GetGreenSaturation()
        {
            uint currentLocal = 0;
            uint maxLocal = 0;

            for (int i = 0; i <= 3; i++)
            {
                System.Threading.Thread.Sleep(MainWindow.PresentMonitor.Delay_Time + 50 * i);
                bool result = vcpAPI.GetGreenSaturation(hMonitor, ref currentLocal, ref maxLocal);
                if (result == false)
                {
                    break;
                }
            }

            currentLocal = 10 * currentLocal;
            maxLocal = 10 * maxLocal;

            Action UIAction = delegate ()
            {
                ColorGSlider.Maximum = maxLocal;
                ColorGSlider.Value = currentLocal;
                ColorGValue.Text = currentLocal.ToString();
            };
            this.Dispatcher.Invoke(UIAction);
        }
        /// <summary>
        /// Same read, times-10 scaling and display as GetRedSaturation, for the blue saturation
        /// slider.
        /// </summary>
        private void GetBlueSaturation()
        {
            uint currentLocal = 0;
            uint maxLocal = 0;

            for (int i = 0; i <= 3; i++)
            {
                System.Threading.Thread.Sleep(MainWindow.PresentMonitor.Delay_Time + 50 * i);
                bool result = vcpAPI.GetBlueSaturation(hMonitor, ref currentLocal, ref maxLocal);
                if (result == false)
                {
                    break;
                }
            }
            currentLocal = 10 * currentLocal;
            maxLocal = 10 * maxLocal;

            Action UIAction = delegate ()
            {
                ColorBSlider.Maximum = maxLocal;
                ColorBSlider.Value = currentLocal;
                ColorBValue.Text = currentLocal.ToString();
            }; 
            this.Dispatcher.Invoke(UIAction);
        }

        /// <summary>
        /// Same read, times-10 scaling and display as GetRedSaturation, for the yellow slider.
        /// </summary>
        private void GetYellowSaturation()
        {
            uint currentLocal = 0;
            uint maxLocal = 0;

            for (int i = 0; i <= 3; i++)
            {
                System.Threading.Thread.Sleep(MainWindow.PresentMonitor.Delay_Time + 50 * i);
                bool result = vcpAPI.GetYellowSaturation(hMonitor, ref currentLocal, ref maxLocal);
                if (result == false)
                {
                    break;
                }
            }
            currentLocal = 10 * currentLocal;
            maxLocal = 10 * maxLocal;

            Action UIAction = delegate ()
            {
                ColorYSlider.Maximum = maxLocal;
                ColorYSlider.Value = currentLocal;
                ColorYValue.Text = currentLocal.ToString();
            }; 
            this.Dispatcher.Invoke(UIAction);
        }
        /// <summary>
        /// Reads the rest-reminder setting and selects the matching combo item. The maximum it
        /// reads is not used.
        /// </summary>
        private void GetRestReminder()
        {
            uint currentLocal = 0;
            uint maxLocal = 0;

            for (int i = 0; i <= 3; i++)
            {
                System.Threading.Thread.Sleep(MainWindow.PresentMonitor.Delay_Time + 50 * i);
                bool result = vcpAPI.GetRestReminder(hMonitor, ref currentLocal, ref maxLocal);
                if (result == false)
                {
                    break;
                }
            }

            Action UIAction = delegate ()
            {
                // Device values 0 to 12 select the item at that same index, so 4 selects the item
                // labelled "20".
                switch (currentLocal)
                {
                    case 0x0:
                    case 0x1:
                    case 0x2:
                    case 0x3:
                    case 0x4:
                    case 0x5:
                    case 0x6:
                    case 0x7:
                    case 0x8:
                    case 0x9:
                        RestReminderCombo.SelectedIndex = (int)currentLocal;
                        break;
                    case 0xa:
                        RestReminderCombo.SelectedIndex = 10;
                        break;
                    case 0xb:
                        RestReminderCombo.SelectedIndex = 11;
                        break;
                    case 0xc:
                        RestReminderCombo.SelectedIndex = 12;
                        break;
                    // Any value above 12 selects the first item.
                    default:
                        RestReminderCombo.SelectedIndex = 0;
                        break;
                }
            };
            // Setting SelectedIndex here raises RestReminder_SelectionChanged, which writes the
            // selected index back to the monitor.
            this.Dispatcher.Invoke(UIAction);
        }
        /// <summary>
        /// Writes the slider value to the monitor only after loading has finished, but always
        /// updates the text. When HDR or power saving is on, it returns before either step, so the
        /// text can lag behind the slider.
        /// </summary>
        private void BlueFilter_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (DisplayVariables.IsEnableHDR == true || DisplayVariables.IsPowerSavingMode == true)
            {
                return;
            }
            if (mainWindow.IsLoadAndSet == true)
            {
                // The double is cast to uint, which drops any fraction, so 12.7 is sent as 12.
                vcpAPI.SetBlueLightFilter(hMonitor, (uint)(BlueFilterSlider.Value));
            }
            BlueFilterValue.Text = Convert.ToString((int)BlueFilterSlider.Value);
            return;
        }

        /// <summary>
        /// Converts the tenfold slider value back to the device scale before writing. Like the
        /// blue-filter handler, it skips everything under HDR or power saving and writes only after
        /// loading.
        /// </summary>
        private void ColorR_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {

            if (DisplayVariables.IsEnableHDR == true || DisplayVariables.IsPowerSavingMode == true)
            {
                return;
            }
            Action UIAction;
            if (mainWindow.IsLoadAndSet == true)
            {
                // Division then the uint cast truncate, so any slider position from 50 to 59.9
                // sends 5.
                uint RsetLocalValue = (uint)(ColorRSlider.Value / 10);
                vcpAPI.SetRedSaturation(hMonitor, RsetLocalValue);
            }
            // This handler already runs on the UI thread, so Invoke runs the update at once. The
            // text shows the slider's tenfold value as an integer.
            UIAction = delegate ()
            {
                ColorRValue.Text = Convert.ToString((int)ColorRSlider.Value);
            };
            this.Dispatcher.Invoke(UIAction);

        }

        /// <summary>
        /// Same rules as ColorR_ValueChanged, for green saturation.
        /// </summary>
        private void ColorG_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (DisplayVariables.IsEnableHDR == true || DisplayVariables.IsPowerSavingMode == true)
            {
                return;
            }
            Action UIAction;
            if (mainWindow.IsLoadAndSet == true)
            {
                uint GsetLocalValue = (uint)(ColorGSlider.Value / 10);
                vcpAPI.SetGreenSaturation(hMonitor, GsetLocalValue);
            }
            UIAction = delegate ()
            {
                ColorGValue.Text = Convert.ToString((int)ColorGSlider.Value);
            };
            this.Dispatcher.Invoke(UIAction);

        }

        /// <summary>
        /// Same rules as ColorR_ValueChanged, for blue saturation.
        /// </summary>
        private void ColorB_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (DisplayVariables.IsEnableHDR == true || DisplayVariables.IsPowerSavingMode == true)
            {
                return;
            }
            Action UIAction;
            if (mainWindow.IsLoadAndSet == true)
            {
                uint BsetLocalValue = (uint)(ColorBSlider.Value / 10);
                vcpAPI.SetBlueSaturation(hMonitor, BsetLocalValue);
            }
            UIAction = delegate ()
            {
                ColorBValue.Text = Convert.ToString((int)ColorBSlider.Value);
            };
            this.Dispatcher.Invoke(UIAction);
        }
        /// <summary>
        /// Same rules as ColorR_ValueChanged, for yellow saturation.
        /// </summary>
        private void ColorY_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (DisplayVariables.IsEnableHDR == true || DisplayVariables.IsPowerSavingMode == true)
            {
                return;
            }
            Action UIAction;
            if (mainWindow.IsLoadAndSet == true)
            {
                uint YsetLocalValue = (uint)(ColorYSlider.Value / 10);
                vcpAPI.SetYellowSaturation(hMonitor, YsetLocalValue);
            }
            UIAction = delegate ()
            {
                ColorYValue.Text = Convert.ToString((int)ColorYSlider.Value);
            };
            this.Dispatcher.Invoke(UIAction);
        }
        /// <summary>
        /// Sends the selected index to the monitor as the rest-reminder value. It doesn't check
        /// IsLoadAndSet, HDR or power saving, so selections set during loading or when the item
        /// list is rebuilt are written too.
        /// </summary>
        private void RestReminder_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Rebuilding ItemsSource clears the selection, which gives index -1. That case sends
            // nothing.
            if (RestReminderCombo.SelectedIndex < 0)
            {
                return;
            }

            // Every index from 0 to 12 is sent as the same number, so index 12 (labelled "60")
            // sends 12. Higher indexes match no case and send nothing.
            switch (RestReminderCombo.SelectedIndex)
            {
                case 0x0:
                case 0x1:
                case 0x2:
                case 0x3:
                case 0x4:
                case 0x5:
                case 0x6:
                case 0x7:
                case 0x8:
                case 0x9:
                    vcpAPI.SetRestReminder(hMonitor, (uint)RestReminderCombo.SelectedIndex);
                    break;
                case 0xa:
                    vcpAPI.SetRestReminder(hMonitor, 0xa);
                    break;
                case 0xb:
                    vcpAPI.SetRestReminder(hMonitor, 0xb);
                    break;
                case 0xc:
                    vcpAPI.SetRestReminder(hMonitor, 0xc);
                    break;
            }
        }
    }
}
