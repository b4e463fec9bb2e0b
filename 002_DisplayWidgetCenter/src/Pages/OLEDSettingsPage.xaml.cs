/*
 * Reads a monitor's OLED care settings through VCPAPI and writes the user's changes back to that
 * monitor. The host passes a monitor handle to PagePreNavigate, which stores it and calls
 * LoadStatus. LoadStatus clears mainWindow.IsLoadAndSet while LoadOLEDSettings copies the
 * monitor's values onto the controls, then sets it again, so the checkbox handlers skip those
 * programmatic changes. The combo-box selection handlers do not consult that flag; they return
 * only when nothing is selected. TargetModeInitial supplies the window size and list index that
 * the target-mode handlers use. The language and theme methods rebuild the combo items and move
 * the rows.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;


/*
This file has following functions:
    1. Bind UI event and Device operation
*/


namespace DisplayWidgetCenter
{

    public partial class OLEDSettingsPage : BasePage
    {
        /// <summary>
        /// Host window whose IsLoadAndSet flag decides whether the checkbox handlers send commands
        /// to the monitor.
        /// </summary>
        private MainWindow mainWindow;
        private VCPAPI vcpAPI = new VCPAPI();
        /// <summary>
        /// Target of every VCP read and write on this page; it stays IntPtr.Zero until
        /// SetPresentMonitor or PagePreNavigate supplies a handle.
        /// </summary>
        private IntPtr hMonitor = IntPtr.Zero;
        /// <summary>
        /// Sends the usage count events raised by the target-mode and pixel-cleaning handlers.
        /// </summary>
        private AppEvent appEvent = new AppEvent();

        /// <summary>
        /// Size passed to each TargetModeWindow created in Target_Checked; set by
        /// TargetModeInitial.
        /// </summary>
        private int width_X;
        private int height_Y;
        /// <summary>
        /// Index into DisplayVariables.TargetmodeEnableList; it picks which entry this page reads
        /// and writes for target mode.
        /// </summary>
        private int selectIndex;
        /// <summary>
        /// Created anew on every Target_Checked and closed by Target_Unchecked or CloseTargetMode;
        /// it stays null until the first check.
        /// </summary>
        private TargetModeWindow targetWindow;

        public OLEDSettingsPage(MainWindow mainWin)
        {
            mainWindow = mainWin;
            // InitializeComponent must run before InitialMode, because SetComboBoxLanguage reads
            // and fills the combo boxes that it creates.
            InitializeComponent();
            InitialMode();
        }

        public void InitialMode()
        {
            SetComboBoxLanguage();
        }

        /// <summary>
        /// Rebuilds both combo item lists from the current language dictionary while keeping the
        /// user's selection. An item's position in each list is the value the selection handlers
        /// send to the monitor, and the value LoadOLEDSettings reads back as the index. Inserting
        /// or reordering entries would change what each value means.
        /// </summary>
        private void SetComboBoxLanguage()
        {
            var pixelItems = new List<string>();
            var scrMoveItems = new List<string>();
            string tag;

            // Indexes are saved first so they can be restored after ItemsSource is replaced below;
            // -1 (no selection) is restored as -1.
            var savedPixIndex = PixelReminderCombo.SelectedIndex;
            var savedScrMoveIndex = ScreenMoveCombo.SelectedIndex;

            //Pixel Reminder Frequency
            pixelItems.Clear();
            // The cast with as gives null for an entry that is not a string, and that null would
            // still be added as an item.
            tag = DeviceStatus.DeviceLanguageDictionary["CrosshairOFF_String"] as string;
            pixelItems.Add(tag);

            tag = DeviceStatus.DeviceLanguageDictionary["Hour1_String"] as string;
            pixelItems.Add(tag);

            tag = DeviceStatus.DeviceLanguageDictionary["Hour2_String"] as string;
            pixelItems.Add(tag);

            tag = DeviceStatus.DeviceLanguageDictionary["Hour3_String"] as string;
            pixelItems.Add(tag);

            tag = DeviceStatus.DeviceLanguageDictionary["Hour4_String"] as string;
            pixelItems.Add(tag);

            tag = DeviceStatus.DeviceLanguageDictionary["Hour5_String"] as string;
            pixelItems.Add(tag);

            tag = DeviceStatus.DeviceLanguageDictionary["Hour6_String"] as string;
            pixelItems.Add(tag);

            tag = DeviceStatus.DeviceLanguageDictionary["Hour7_String"] as string;
            pixelItems.Add(tag);

            tag = DeviceStatus.DeviceLanguageDictionary["Hour8_String"] as string;
            pixelItems.Add(tag);

            // Each item is added in order, so the OFF entry becomes index 0 and Hour1 through
            // Hour8 become indexes 1 to 8.
            PixelReminderCombo.ItemsSource = pixelItems;
            PixelReminderCombo.SelectedIndex = savedPixIndex;


            //Screen Move Reminder Frequency
            scrMoveItems.Clear();
            // The screen-move list reuses the same OFF string at index 0, followed by the Light,
            // Middle and Strong levels at indexes 1 to 3.
            tag = DeviceStatus.DeviceLanguageDictionary["CrosshairOFF_String"] as string;
            scrMoveItems.Add(tag);

            tag = DeviceStatus.DeviceLanguageDictionary["Light_String"] as string;
            scrMoveItems.Add(tag);

            tag = DeviceStatus.DeviceLanguageDictionary["Middle_String"] as string;
            scrMoveItems.Add(tag);

            tag = DeviceStatus.DeviceLanguageDictionary["Strong_String"] as string;
            scrMoveItems.Add(tag);

            ScreenMoveCombo.ItemsSource = scrMoveItems;
            ScreenMoveCombo.SelectedIndex = savedScrMoveIndex;
        }
        
        /// <summary>
        /// Sets the header font, apply-button height and combo colours for three themes; any other
        /// DeviceTheme value leaves these properties as they are. Each colour is parsed from a hex
        /// string into a new SolidColorBrush on every call.
        /// </summary>
        public void SetThemeStyle()
        {
            if(DeviceStatus.DeviceTheme == ThemeStyle.ROG)
            {
                OLEDSettingsLabel.FontFamily = new System.Windows.Media.FontFamily("SegoeUI");
                OLEDSettingsLabel.FontWeight = FontWeights.Bold;

                PixelApplyBtn.Height = 32;

                // Under ROG the combo foreground and background are both set to white.
                PixelReminderCombo.Foreground = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#ffffff"));
                PixelReminderCombo.Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#ffffff"));

                ScreenMoveCombo.Foreground = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#ffffff"));
                ScreenMoveCombo.Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#ffffff"));

            }
            else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
            {
                OLEDSettingsLabel.FontFamily = new System.Windows.Media.FontFamily("SegoeUI");
                OLEDSettingsLabel.FontWeight = FontWeights.Bold;

                PixelApplyBtn.Height = 36;

                PixelReminderCombo.Foreground= new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#000000"));
                PixelReminderCombo.Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#ffffff"));

                ScreenMoveCombo.Foreground = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#000000"));
                ScreenMoveCombo.Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#ffffff"));


            }

            else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
            {
                OLEDSettingsLabel.FontFamily = new System.Windows.Media.FontFamily("CenturyGothicPro");
                OLEDSettingsLabel.FontWeight = FontWeights.Normal;

                PixelApplyBtn.Height = 36;

                PixelReminderCombo.Foreground = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#ebebeb"));
                PixelReminderCombo.Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#ffffff"));

                ScreenMoveCombo.Foreground = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#ebebeb"));
                ScreenMoveCombo.Background = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)System.Windows.Media.ColorConverter.ConvertFromString("#ffffff"));

            }
        }

        /// <summary>
        /// Must be called before the target-mode checkbox is used, since Target_Checked builds its
        /// window from X and Y and both handlers index TargetmodeEnableList with deviceIndex.
        /// Example: (1920, 1080, 2) gives a window built with 1920 and 1080, and the page then
        /// works with entry 2 of the list.
        /// </summary>
        public void TargetModeInitial(int X, int Y, UInt32 deviceIndex)
        {
            width_X = X;
            height_Y = Y;
            selectIndex = (int)deviceIndex;
        }

        /// <summary>
        /// Closes the window from the last Target_Checked, if there was one; the field is not
        /// cleared afterwards.
        /// </summary>
        public void CloseTargetMode()
        {
            if(targetWindow != null)
            {
                targetWindow.Close();
            }
        }

        public void SetPresentMonitor(IntPtr monitor)
        {
            hMonitor = monitor;
        }

        /// <summary>
        /// The handle is stored before LoadStatus, because each read in LoadOLEDSettings is sent to
        /// hMonitor.
        /// </summary>
        public void PagePreNavigate(IntPtr displayPtr)
        {
            OLEDSettingsGrid.Visibility = Visibility.Visible;

            //set hMonitor which ready to send command to
            SetPresentMonitor(displayPtr);

            LoadStatus();
        }


        /// <summary>
        /// The dictionary is refreshed first, so the combo items and layout below use the strings
        /// of the newly selected language.
        /// </summary>
        public void SetLanguageAndStringUI()
        {
            SetLanguageDictionary();
            SetComboBoxLanguage();
            SetStringUI();
        }

        /// <summary>
        /// Chooses one of three fixed layouts by language. Italian and Dutch get two-line (56)
        /// display-saver and adjust-logo texts. The French group gets only a two-line adjust-logo
        /// text. Other languages keep both at one line (28). Each extra line pushes the rows below
        /// down by 16. Example: Grid2 sits at 160 by default, at 176 in the French group, and at
        /// 192 for Italian and Dutch, where Grid1 has also moved from 80 to 96.
        /// </summary>
        private void SetStringUI()
        {
            if (DeviceStatus.DeviceLanguageCode == (uint)BRIVERIAMonitorControlLanguage.Italian || DeviceStatus.DeviceLanguageCode == (uint)BRIVERIAMonitorControlLanguage.Dutch)
            {
                // Each margin below is absolute, so changing one row's height means shifting the
                // top margin of every row beneath it in this branch.
                DisplaySaverDescripte.Height = 56;
                DisplaySaverText.Height = 56;

                Grid1.Margin = new Thickness(0, 96, 0, 0);

                AdjustLogo.Margin = new Thickness(0, 114, 0, 0);
                AdjustLogoDescripte.Margin = new Thickness(0, 138, 0, 0);
                AdjustCB.Margin = new Thickness(0, 126, 12, 0);

                AdjustLogoDescripte.Height = 56;
                AdjustLogoText.Height = 56;

                Grid2.Margin = new Thickness(0, 192, 0, 0);

                UniformBrightness.Margin = new Thickness(0, 211, 0, 0);
                UniformBrightnessDescripte.Margin = new Thickness(0, 236, 0, 0);
                UniformCB.Margin = new Thickness(0, 223, 12, 0);

                Grid3.Margin = new Thickness(0, 273, 0, 0);

                TargetMode.Margin = new Thickness(0, 292, 0, 0);
                TargetModeDescripte.Margin = new Thickness(0, 317, 0, 0);
                TargetCB.Margin = new Thickness(0, 304, 12, 0);

                Grid4.Margin = new Thickness(0, 355, 0, 0);

                PixelCleaning.Margin = new Thickness(0, 373, 0, 0);
                PixelCleaningDescripte.Margin = new Thickness(0, 398, 0, 0);
                PixelApplyBtn.Margin = new Thickness(0, 379, 12, 0);

                Grid5.Margin = new Thickness(0, 443, 0, 0);

                PCReminder.Margin = new Thickness(0, 458, 0, 0);
                PCReminderDescripte.Margin = new Thickness(0, 483, 0, 0);
                // Combo boxes are also indented 5 on the left, unlike the labels.
                PixelReminderCombo.Margin = new Thickness(5, 515, 0, 0);

                Grid6.Margin = new Thickness(0,568, 0, 0);

                ScreenMove.Margin = new Thickness(0, 591, 0, 0);
                ScreenMoveDescripte.Margin = new Thickness(0, 616, 0, 0);
                ScreenMoveCombo.Margin = new Thickness(5, 648, 0, 0);
            }
            else if (DeviceStatus.DeviceLanguageCode == (uint)BRIVERIAMonitorControlLanguage.French || DeviceStatus.DeviceLanguageCode == (uint)BRIVERIAMonitorControlLanguage.German || DeviceStatus.DeviceLanguageCode == (uint)BRIVERIAMonitorControlLanguage.Portuguese ||
                DeviceStatus.DeviceLanguageCode == (uint)BRIVERIAMonitorControlLanguage.Russian || DeviceStatus.DeviceLanguageCode == (uint)BRIVERIAMonitorControlLanguage.Spanish || DeviceStatus.DeviceLanguageCode == (uint)BRIVERIAMonitorControlLanguage.Türkçe || 
                DeviceStatus.DeviceLanguageCode == (uint)BRIVERIAMonitorControlLanguage.Romanian || DeviceStatus.DeviceLanguageCode == (uint)BRIVERIAMonitorControlLanguage.Ukrainian)
            {
                // In this group only the adjust-logo text wraps, so the rows start 16 lower than
                // in the default layout from Grid2 onward.
                DisplaySaverDescripte.Height = 28;
                DisplaySaverText.Height = 28;

                Grid1.Margin = new Thickness(0, 80, 0, 0);

                AdjustLogo.Margin = new Thickness(0, 98, 0, 0);
                AdjustLogoDescripte.Margin = new Thickness(0, 122, 0, 0);
                AdjustCB.Margin = new Thickness(0, 110, 12, 0);

                AdjustLogoDescripte.Height = 56;
                AdjustLogoText.Height = 56;

                Grid2.Margin = new Thickness(0, 176, 0, 0);

                UniformBrightness.Margin = new Thickness(0, 195, 0, 0);
                UniformBrightnessDescripte.Margin = new Thickness(0, 220, 0, 0);
                UniformCB.Margin = new Thickness(0, 207, 12, 0);

                Grid3.Margin = new Thickness(0, 257, 0, 0);

                TargetMode.Margin = new Thickness(0, 276, 0, 0);
                TargetModeDescripte.Margin = new Thickness(0, 301, 0, 0);
                TargetCB.Margin = new Thickness(0, 288, 12, 0);

                Grid4.Margin = new Thickness(0, 339, 0, 0);

                PixelCleaning.Margin = new Thickness(0, 357, 0, 0);
                PixelCleaningDescripte.Margin = new Thickness(0, 382, 0, 0);
                PixelApplyBtn.Margin = new Thickness(0, 363, 12, 0);

                Grid5.Margin = new Thickness(0, 427, 0, 0);

                PCReminder.Margin = new Thickness(0, 442, 0, 0);
                PCReminderDescripte.Margin = new Thickness(0, 467, 0, 0);
                PixelReminderCombo.Margin = new Thickness(5, 499, 0, 0);

                Grid6.Margin = new Thickness(0, 552, 0, 0);

                ScreenMove.Margin = new Thickness(0, 575, 0, 0);
                ScreenMoveDescripte.Margin = new Thickness(0, 600, 0, 0);
                ScreenMoveCombo.Margin = new Thickness(5, 632, 0, 0);
            }
            else
            {
                // Default layout: every description is a single 28-high line.
                DisplaySaverDescripte.Height = 28;
                DisplaySaverText.Height = 28;

                Grid1.Margin = new Thickness(0, 80, 0, 0);

                AdjustLogo.Margin = new Thickness(0, 98, 0, 0);
                AdjustLogoDescripte.Margin = new Thickness(0, 122, 0, 0);
                AdjustCB.Margin = new Thickness(0, 110, 12, 0);

                AdjustLogoDescripte.Height = 28;
                AdjustLogoText.Height = 28;

                Grid2.Margin = new Thickness(0, 160, 0, 0);

                UniformBrightness.Margin = new Thickness(0, 179, 0, 0);
                UniformBrightnessDescripte.Margin = new Thickness(0, 204, 0, 0);
                UniformCB.Margin = new Thickness(0, 191, 12, 0);

                Grid3.Margin = new Thickness(0, 241, 0, 0);

                TargetMode.Margin = new Thickness(0, 260, 0, 0);
                TargetModeDescripte.Margin = new Thickness(0, 285, 0, 0);
                TargetCB.Margin = new Thickness(0, 272, 12, 0);

                Grid4.Margin = new Thickness(0, 323, 0, 0);

                PixelCleaning.Margin = new Thickness(0, 341, 0, 0);
                PixelCleaningDescripte.Margin = new Thickness(0, 366, 0, 0);
                PixelApplyBtn.Margin = new Thickness(0, 347, 12, 0);

                Grid5.Margin = new Thickness(0, 411, 0, 0);

                PCReminder.Margin = new Thickness(0, 426, 0, 0);
                PCReminderDescripte.Margin = new Thickness(0, 451, 0, 0);
                PixelReminderCombo.Margin = new Thickness(5, 483, 0, 0);

                Grid6.Margin = new Thickness(0, 536, 0, 0);

                ScreenMove.Margin = new Thickness(0, 559, 0, 0);
                ScreenMoveDescripte.Margin = new Thickness(0, 584, 0, 0);
                ScreenMoveCombo.Margin = new Thickness(5, 616, 0, 0);
            }
        }

        /// <summary>
        /// Keeps IsLoadAndSet false for the whole load, so checkbox events raised while the
        /// controls are set from device values do not echo those values back to the monitor.
        /// </summary>
        public void LoadStatus()
        {
            //Prevent device control events from being invoked during the page initialize
            mainWindow.IsLoadAndSet = false;

            LoadOLEDSettings();

            //Re-enable event responses
            mainWindow.IsLoadAndSet = true;
        }

        /// <summary>
        /// Reads the combined toggle byte, the reminder level, the screen-move level and the
        /// display-saver value, then applies them to the controls in one dispatcher call. The
        /// locals start at 0, so any value an API call does not fill in shows as unchecked or as
        /// the first combo item.
        /// </summary>
        public void LoadOLEDSettings()
        {
            UInt32 currentALL = 0;
            UInt32 currentAllMax = 0;
            UInt32 currentReminder = 0;
            UInt32 currentReminderMax = 0;
            UInt32 currentScreenMove = 0;
            UInt32 currentScreenMoveMax = 0;
            UInt32 currentSaver = 0;


            vcpAPI.GetToggleSettings2(hMonitor, ref currentALL, ref currentAllMax);
            vcpAPI.GetOLEDReminder(hMonitor, ref currentReminder, ref currentReminderMax);
            vcpAPI.GetOLEDScreenMove(hMonitor, ref currentScreenMove, ref currentScreenMoveMax);
            vcpAPI.GetOLEDDisplaySaver(hMonitor, ref currentSaver);

            // The saver, adjust-logo and uniform-brightness checkboxes come from bits 3, 5 and 6
            // of currentALL. Example: 0x68 sets bits 3, 5 and 6, so all three are checked; 0x28
            // checks saver and adjust and leaves uniform unchecked.
            Action uiUpdate = delegate {
                if (((currentALL & 0x08) >> 3) == 0x01)
                {
                    this.SaverCB.IsChecked = true;
                }
                else
                {
                    this.SaverCB.IsChecked = false;
                }

                if (((currentALL & 0x20) >> 5) == 0x01)
                {
                    this.AdjustCB.IsChecked = true;
                }
                else
                {
                    this.AdjustCB.IsChecked = false;
                }


                if (((currentALL & 0x40) >> 6) == 0x01)
                {
                    this.UniformCB.IsChecked = true;
                }
                else
                {
                    this.UniformCB.IsChecked = false;
                }

                // The level read from the monitor is used directly as the combo index, matching
                // the item order built in SetComboBoxLanguage.
                this.PixelReminderCombo.SelectedIndex = (int)currentReminder;
                this.ScreenMoveCombo.SelectedIndex = (int)currentScreenMove;

                this.TargetCB.IsEnabled = true;
                // Target mode is not read from the monitor; its state comes from the shared list
                // entry chosen by selectIndex.
                if (DisplayVariables.TargetmodeEnableList[selectIndex] == true)
                {
                    this.TargetCB.IsChecked = true;
                }
                else
                {
                    this.TargetCB.IsChecked = false;
                }
            };
            // Dispatcher.Invoke runs the update synchronously on the UI thread. LoadOLEDSettings
            // can therefore be called from another thread, and LoadStatus re-enables events only
            // after the controls have changed.
            this.Dispatcher.Invoke(uiUpdate);
        }


        /// <summary>
        /// Sends the selected position as the reminder level, e.g. the Hour3 item at index 3 sends
        /// 3; -1, seen while the items are being replaced, is ignored.
        /// </summary>
        private void PixelCleaning_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (PixelReminderCombo.SelectedIndex < 0)
            {
                return;
            }
            vcpAPI.SetOLEDReminder(hMonitor, (uint)PixelReminderCombo.SelectedIndex);
        }

        /// <summary>
        /// Sends the selected position as the screen-move level, from 0 for OFF to 3 for Strong.
        /// </summary>
        private void ScreenMove_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (ScreenMoveCombo.SelectedIndex < 0)
            {
                return;
            }
            vcpAPI.SetOLEDScreenMove(hMonitor, (uint)ScreenMoveCombo.SelectedIndex);
        }

        /// <summary>
        /// This and the other checkbox handlers send 1 when checked and 0 when unchecked, but only
        /// while IsLoadAndSet is true.
        /// </summary>
        private void Saver_Checked(object sender, RoutedEventArgs e)
        {
            if (mainWindow.IsLoadAndSet)
            {
                vcpAPI.SetOLEDDisplaySaver(hMonitor, 0x01);
            }

        }

        private void Saver_Unchecked(object sender, RoutedEventArgs e)
        {
            if (mainWindow.IsLoadAndSet)
            {
                vcpAPI.SetOLEDDisplaySaver(hMonitor, 0x00);
            }

        }

        private void Adjust_Checked(object sender, RoutedEventArgs e)
        {
            if (mainWindow.IsLoadAndSet)
            {
                vcpAPI.SetOLEDAdjustLogo(hMonitor, 0x01);
            }
        }

        private void Adjust_Unchecked(object sender, RoutedEventArgs e)
        {
            if (mainWindow.IsLoadAndSet)
            {
                vcpAPI.SetOLEDAdjustLogo(hMonitor, 0x00);
            }
        }

        private void Uniform_Checked(object sender, RoutedEventArgs e)
        {
            if (mainWindow.IsLoadAndSet)
            {
                vcpAPI.SetOLEDUniformBrightness(hMonitor, 0x01);
            }
        }

        private void Uniform_Unchecked(object sender, RoutedEventArgs e)
        {
            if (mainWindow.IsLoadAndSet)
            {
                vcpAPI.SetOLEDUniformBrightness(hMonitor, 0x00);
            }
        }

        /// <summary>
        /// Each check builds a new TargetModeWindow from the size given to TargetModeInitial,
        /// records the state in the shared list, starts the window's timer and shows the window.
        /// Setting IsChecked to true again does not raise Checked a second time, because the value
        /// does not change.
        /// </summary>
        private void Target_Checked(object sender, RoutedEventArgs e)
        {
            if (mainWindow.IsLoadAndSet)
            {
                targetWindow = new TargetModeWindow(width_X, height_Y);
                DisplayVariables.TargetmodeEnableList[selectIndex] = true;
                targetWindow.SetTargetModeTimer(true);
                targetWindow.Show();
                this.TargetCB.IsChecked = true;

                appEvent.SendCountEvent(DateType.Month, "click", "OLEDSettings", "TargetMode", "Enable", "", 1);
            }
        }

        /// <summary>
        /// Relies on targetWindow created by an earlier Target_Checked. The timer is stopped before
        /// the window is closed, and the shared list entry is cleared so the next LoadOLEDSettings
        /// shows the box unchecked.
        /// </summary>
        private void Target_Unchecked(object sender, RoutedEventArgs e)
        {
            if (mainWindow.IsLoadAndSet)
            {
                targetWindow.SetTargetModeTimer(false);
                DisplayVariables.TargetmodeEnableList[selectIndex] = false;
                this.TargetCB.IsChecked = false;
                targetWindow.Close();

                appEvent.SendCountEvent(DateType.Month, "click", "OLEDSettings", "TargetMode", "Disable", "", 1);
            }
        }

        /// <summary>
        /// Starts pixel cleaning with a single write of 1 on every click, whatever the state of
        /// IsLoadAndSet, then records one count event.
        /// </summary>
        private void PixelApply_Click(object sender, RoutedEventArgs e)
        {
            vcpAPI.SetOLEDPixelCleaning(hMonitor, 0x01);

            appEvent.SendCountEvent(DateType.Month, "click", "OLEDSettings", "PixelClearning", "", "", 1);
        }

    }
}
