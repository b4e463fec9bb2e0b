/*
 * Drives the tab strip on the left of the main window: a device list (MonitorName) plus a set of
 * radio-button tabs. Their visibility, position, enabled state and theme styling follow the
 * currently selected device. Choosing a device resets the shared static state in DeviceStatus,
 * DisplayVariables and related holders, then fills it from per-index lists and matching device
 * entries. It then lays out the tabs for the derived product line, asks the main window to refresh
 * every page and checks the default tab. Each tab's Checked handler forwards a request to
 * MainWindow.CallFromPage with the selected index and name, so the list must hold a selection
 * before any tab is checked, and theme or language changes rebuild the first application-wide
 * merged resource dictionary.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace DisplayWidgetCenter
{
    /// <summary>
    /// TabPage.xaml 互動邏輯
    /// </summary>
    public partial class TabPage : BasePage
    {
        /// <summary>
        /// Owner window passed in by the constructor; every tab switch, page refresh and theme
        /// request from this page goes through its CallFromPage method.
        /// </summary>
        MainWindow mainWindow;

        /// <summary>
        /// Tab page Constructor
        /// </summary>
        /// <param name="mainWin"></param>
        public TabPage(MainWindow mainWin)
        {
            // Stored before InitializeComponent, so it is already set if a handler wired in the
            // markup runs while the components are being created.
            mainWindow = mainWin;
            InitializeComponent();
        }

        /// <summary>
        /// Enable/Disable the device list and Tab button, if detection displaymate.
        /// </summary>
        /// <param name="isEnable"></param>
        public void LockDeviceList(bool isEnable)
        {
            // Disabling the list also disables every tab through LockTabButton, so while locked
            // the user can neither switch device nor change page; passing true re-enables all of
            // them, including tabs that SetSupportStatus or SetGamePlusTabByPowerFlag had
            // disabled.
            if (isEnable)
            {
                MonitorName.IsEnabled = true;
            }
            else
            {
                MonitorName.IsEnabled = false;
            }

            LockTabButton(isEnable);
        }

        /// <summary>
        /// Enable/Disable the Tab button.
        /// </summary>
        /// <param name="isEnable"></param>
        private void LockTabButton(bool isEnable)
        {
            // Sets one enabled state on every tab button and ignores any per-device or power-state
            // restriction; callers that need those restrictions must apply them again afterwards.
            if (isEnable)
            {
                GameVisual.IsEnabled = true;
                Splendid.IsEnabled = true;
                Preset.IsEnabled = true;
                LightBar.IsEnabled = true;
                GamePlus.IsEnabled = true;
                OLEDSettings.IsEnabled = true;
                EyeCare.IsEnabled = true;
                SystemSettings.IsEnabled = true;
                MultiScreen.IsEnabled = true;
                HotKey.IsEnabled = true;
                DeviceInfo.IsEnabled = true;
                ApplicationSettings.IsEnabled = true;
                Help.IsEnabled = true;
            }
            else
            {
                GameVisual.IsEnabled = false;
                Splendid.IsEnabled = false;
                Preset.IsEnabled = false;
                LightBar.IsEnabled = false;
                GamePlus.IsEnabled = false;
                OLEDSettings.IsEnabled = false;
                EyeCare.IsEnabled = false;
                SystemSettings.IsEnabled = false;
                MultiScreen.IsEnabled = false;
                HotKey.IsEnabled = false;
                DeviceInfo.IsEnabled = false;
                ApplicationSettings.IsEnabled = false;
                Help.IsEnabled = false;
            }
        }

        /// <summary>
        /// Adjusts the tabs for whether the selected device supports full control. True only
        /// re-enables MultiScreen and HotKey and leaves the other tabs as they are. False checks
        /// GameVisual, which raises its Checked handler and opens that page. Outside debug mode it
        /// then disables five tabs, and MultiScreen is enabled again when
        /// DisplayVariables.IsBRIVERIADisplay is set.
        /// </summary>
        public void SetSupportStatus(bool isSupport)
        {
            if (isSupport)
            {
                MultiScreen.IsEnabled = true;
                HotKey.IsEnabled = true;
            }
            else
            {
                GameVisual.IsChecked = true;

                if (MainWindow.IsDebugMode != true)
                {
                    GamePlus.IsEnabled = false;
                    OLEDSettings.IsEnabled = false;
                    SystemSettings.IsEnabled = false;
                    MultiScreen.IsEnabled = false;
                    HotKey.IsEnabled = false;
                }

                // The flag is refreshed per selection in SetDisplayPropertyByModelName, so this
                // check reflects the device that was selected when this method is called.
                if (DisplayVariables.IsBRIVERIADisplay == true)
                {
                    MultiScreen.IsEnabled = true;
                }
            }    
        }

        /// <summary>
        /// Set Lauguage Dictionary and UI.
        /// </summary>
        public void SetLanguageAndStringUI()
        {
            // The language dictionary is loaded first, then SetStringUI swaps in the theme
            // dictionary and the language-specific styles of the ApplicationSettings and Help
            // tabs.
            SetLanguageDictionary();
            SetStringUI();
        }

        /// <summary>
        /// Set string for UI.
        /// </summary>
        private void SetStringUI()
        {
            // Picks the theme resource file for DeviceStatus.DeviceTheme and, from it, the style
            // variants of the ApplicationSettings and Help tabs for the device language. spSP
            // takes the SP keys, deDE or de2DE take the DE keys in the second and third theme
            // branches, and everything else takes the plain keys, so German falls to the plain
            // keys in the first branch. A key not found in the dictionary makes "as Style" yield
            // null, which clears that tab's style.
            ResourceDictionary myResourceDictionary = new ResourceDictionary();

            if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
            {
                myResourceDictionary.Source = new System.Uri("..\\Themes\\Theme_ROG.xaml", UriKind.Relative);

                if (DeviceStatus.DeviceLanguageCode == (uint)DeviceStatus.LanguageCode.spSP)
                {
                    ApplicationSettings.Style = myResourceDictionary["RadioButtonStyleApplicationSP"] as Style;

                    Help.Style = myResourceDictionary["RadioButtonStyleHelpSP"] as Style;
                }
                else
                {
                    ApplicationSettings.Style = myResourceDictionary["RadioButtonStyleApplication"] as Style;

                    Help.Style = myResourceDictionary["RadioButtonStyleHelp"] as Style;
                }
            }
            else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
            {
                myResourceDictionary.Source = new System.Uri("..\\Themes\\Theme_STD.xaml", UriKind.Relative);

                if (DeviceStatus.DeviceLanguageCode == (uint)DeviceStatus.LanguageCode.spSP)
                {
                    ApplicationSettings.Style = myResourceDictionary["RadioButtonStyleApplicationSP"] as Style;

                    Help.Style = myResourceDictionary["RadioButtonStyleHelpSP"] as Style;
                }
                else if (DeviceStatus.DeviceLanguageCode == (uint)DeviceStatus.LanguageCode.deDE ||
                         DeviceStatus.DeviceLanguageCode == (uint)DeviceStatus.LanguageCode.de2DE)
                {
                    ApplicationSettings.Style = myResourceDictionary["RadioButtonStyleApplicationDE"] as Style;

                    Help.Style = myResourceDictionary["RadioButtonStyleHelpDE"] as Style;
                }
                else
                {
                    ApplicationSettings.Style = myResourceDictionary["RadioButtonStyleApplication"] as Style;

                    Help.Style = myResourceDictionary["RadioButtonStyleHelp"] as Style;
                }
            }
            else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
            {
                myResourceDictionary.Source = new System.Uri("..\\Themes\\Theme_ProArt.xaml", UriKind.Relative);

                if (DeviceStatus.DeviceLanguageCode == (uint)DeviceStatus.LanguageCode.spSP)
                {
                    ApplicationSettings.Style = myResourceDictionary["RadioButtonStyleApplicationSP"] as Style;

                    Help.Style = myResourceDictionary["RadioButtonStyleHelpSP"] as Style;
                }
                else if (DeviceStatus.DeviceLanguageCode == (uint)DeviceStatus.LanguageCode.deDE ||
                         DeviceStatus.DeviceLanguageCode == (uint)DeviceStatus.LanguageCode.de2DE)
                {
                    ApplicationSettings.Style = myResourceDictionary["RadioButtonStyleApplicationDE"] as Style;

                    Help.Style = myResourceDictionary["RadioButtonStyleHelpDE"] as Style;
                }
                else
                {
                    ApplicationSettings.Style = myResourceDictionary["RadioButtonStyleApplication"] as Style;

                    Help.Style = myResourceDictionary["RadioButtonStyleHelp"] as Style;
                }
            }

            // The new dictionary replaces slot 0 of the application's merged dictionaries, so at
            // least one merged dictionary must already exist or an ArgumentOutOfRangeException is
            // thrown. DynamicResource references then pick up the new theme. If the theme matched
            // none of the three branches, a dictionary with no Source and no entries is put in
            // slot 0.
            Application.Current.Resources.MergedDictionaries[0] = myResourceDictionary;
        }

        /// <summary>
        /// Set Theme style.
        /// </summary>
        public void SetThemeStyle()
        {
            // Sets the strip background for the theme, then reapplies the theme dictionary and tab
            // styles through SetStringUI; for any other theme value nothing changes.
            if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
            {
                TabGrid.Background = new SolidColorBrush(Colors.Transparent);
                SetStringUI();
            }
            else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
            {
                // Diagonal gradient in relative coordinates, from the top-left corner (0,0) to the
                // bottom-right corner (1,1), blending the first stop colour into the second.
                LinearGradientBrush linear = new LinearGradientBrush() { StartPoint = new Point(0, 0), EndPoint = new Point(1, 1) };
                linear.GradientStops.Add(new GradientStop((Color)ColorConverter.ConvertFromString("#0074ff"), 0));
                linear.GradientStops.Add(new GradientStop((Color)ColorConverter.ConvertFromString("#1452cc"), 1));

                TabGrid.Background = linear;
                SetStringUI();
            }
            else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
            {
                TabGrid.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000"));
                SetStringUI();
            }
        }

        /// <summary>
        /// Select device.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DeviceName_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // The event also fires when the selection is cleared; with no item there is
                // nothing to load, and the shared state from the previous device is left as it
                // was.
                if(MonitorName.SelectedItem == null)
                {
                    return;
                }

                // Clears every per-device flag first, so values from the previous device do not
                // carry over when a lookup below finds no match or a list is empty.
                SetDeviceVariableInitial();

                string deviceName = MonitorName.SelectedItem.ToString();
                DeviceStatus.DeviceName = deviceName;
                // The stored DeviceName keeps its original case; only the copy used for
                // product-line detection and model matching is upper-cased.
                deviceName = deviceName.ToUpper();
                DeviceStatus.Series = Utils.GetProductLine(deviceName);

                // Lightbars are matched against the HID device list for their serial number; every
                // other product line, NONE included, goes through the display lookup.
                if(DeviceStatus.Series != ProductLine.LightBar)
                {
                    SetDisplayPropertyByModelName(deviceName);
                }
                else if(DeviceStatus.Series == ProductLine.LightBar)
                {
                    SetLightBarPropertyByModelName(deviceName);
                }
                
                // The layout is set only once the series is known, and the main window refreshes
                // all pages before any tab is checked, so the page opened by SetTabInitial sees
                // the new device's state.
                SetTabItemsOrderByDevice(DeviceStatus.Series);
                mainWindow.CallFromPage(MainWindow.ControlBehavior.TabControl, MainWindow.ControlBehavior.SetAllPagesUI, (uint)MonitorName.SelectedIndex, MonitorName.SelectedItem.ToString(), true);

                // During the main window's first initialisation the theme is not switched by
                // series here.
                if(mainWindow.FirstInit != true)
                {
                    SetThemeBySeries();
                }

                // Checking the default tab last raises its Checked handler, which opens that page
                // for the new device.
                SetTabInitial();
            }
            catch
            {
                // Any exception is logged and swallowed; steps already done stay in effect, such
                // as the reset flags, so the shared state may then reflect only part of the new
                // device.
                Trace.WriteLine("[DisplayWidgetCenter::MonitorName_SelectionChanged] Error !");
            }
        }

        /// <summary>
        /// Resets the static per-device state to its empty values: series NONE, no physical monitor
        /// handle, an empty input source and every capability flag false.
        /// </summary>
        private void SetDeviceVariableInitial()
        {
            DeviceStatus.Series = ProductLine.NONE;

            MainWindow.PresentMonitor.ptr = IntPtr.Zero;
            DeviceWhiteList.IsPG27AQDM = false;
            DisplayVariables.InputSource = "";
            DisplayVariables.IsOledDevice = false;
            DisplayVariables.IsBRIVERIADisplay = false;
            DisplayVariables.IsNewCrosshair = false;
            DisplayVariables.IsSRGBCalibration = false;
            DisplayVariables.IsSupportGamePlusPosControl = false;
        }

        /// <summary>
        /// Set the matched model property by selected model name. (Gaming/Audio/Mainstream/Portable/ProArt)
        /// </summary>
        /// <param name="modelName"></param>
        private void SetDisplayPropertyByModelName(string modelName)
        {
            // Takes the first present monitor whose DeviceFriendName occurs inside the upper-cased
            // model name; string.Contains is case-sensitive, so a friendly name in lower case
            // never matches, and with no match ptr stays IntPtr.Zero from
            // SetDeviceVariableInitial.
            foreach (MainWindow.DeviceInfoToDDC display in MainWindow.PresentMonitor.DeviceList)
            {
                if (modelName.Contains(display.DeviceFriendName))
                {
                    MainWindow.PresentMonitor.ptr = display.PhyMonitorIntptr;
                    break;
                }
            }

            DisplayVariables.IsOledDevice = Utils.IsOledDevice(modelName);
            Utils.CheckModelWhiteList(modelName);
            
            // Set New Crosshair value by selected model.
            if (DisplayVariables.CrosshairTypeList.Count > 0)
            {
                // The capability lists are read at MonitorName.SelectedIndex, so they must be in
                // the same order as the list's items. The Count check only guards against an empty
                // list, and a non-empty list shorter than the index throws, which the selection
                // handler catches.
                DisplayVariables.IsNewCrosshair = DisplayVariables.CrosshairTypeList[MonitorName.SelectedIndex];
            }

            // Set IsSRGBCalibration value by selected model.
            if (DisplayVariables.SRGBTypeList.Count > 0)
            {
                DisplayVariables.IsSRGBCalibration = DisplayVariables.SRGBTypeList[MonitorName.SelectedIndex];
            }

            // Set Input source variable by selected model.
            if (DisplayVariables.InputSourceList.Count > 0)
            {
                DisplayVariables.InputSource = DisplayVariables.InputSourceList[MonitorName.SelectedIndex];
            }

            // Set IsBRIVERIADisplay value by selected model.
            if (DisplayVariables.IsBRIVERIADisplayList.Count > 0)
            {
                DisplayVariables.IsBRIVERIADisplay = DisplayVariables.IsBRIVERIADisplayList[MonitorName.SelectedIndex];
            }

            if (DisplayVariables.GamePlusPosControlList.Count > 0)
            {
                // Same positional lookup for Game Plus position-control support; an empty list
                // leaves the flag false.
                DisplayVariables.IsSupportGamePlusPosControl = DisplayVariables.GamePlusPosControlList[MonitorName.SelectedIndex];
            }

            // Series was set from the name before this method ran; in debug mode an unrecognised
            // name is treated as Gaming so the gaming tabs are shown.
            if (MainWindow.IsDebugMode && DeviceStatus.Series == ProductLine.NONE)
            {
                DeviceStatus.Series = ProductLine.Gaming;
            }

            if (DisplayVariables.IsOledDevice == true)
            {
                // OLED devices also take a cursor position from DisplayCursorX and DisplayCursorY
                // at the same index; unlike the lists above, these are read without a Count check.
                MainWindow.PresentMonitor.Left = DisplayVariables.DisplayCursorX[MonitorName.SelectedIndex];
                MainWindow.PresentMonitor.Top = DisplayVariables.DisplayCursorY[MonitorName.SelectedIndex];
            }
        }

        private void SetLightBarPropertyByModelName(string modelName)
        {
            // Keeps the serial number of the first lightbar whose ModelName occurs in the
            // upper-cased selection; with no match LightBarSN keeps its previous value, because
            // SetDeviceVariableInitial does not clear it.
            foreach (ScreenLightBar.ScreenLightBarDevice device in LightBarVariables.HIDDevices)
            {
                if (modelName.Contains(device.ModelName))
                {
                    LightBarVariables.LightBarSN = device.SerialNumber;
                    break;
                }
            }
        }

        private void SetThemeBySeries()
        {
            if (DeviceStatus.Series == ProductLine.LightBar)
            {
                // Before ThemeByModel is forced on and auto theme 1u is requested, the current
                // theme and ThemeByModel setting are saved in MainWindow.ThemeBackup and
                // ThemeByModelBackup.
                MainWindow.ThemeBackup = DeviceStatus.DeviceTheme;
                MainWindow.ThemeByModelBackup = MainWindow.ThemeByModel;
                MainWindow.ThemeByModel = true;
                mainWindow.CallFromPage(MainWindow.ControlBehavior.TabControl, MainWindow.ControlBehavior.SetAutoTheme, 1u, MonitorName.SelectedItem.ToString(), true);
            }
            else
            {
                // Other series change theme only when ThemeByModel is on; each series maps to an
                // auto-theme value, and MainStream shares 2u with the default branch, so Portable
                // and NONE get the same value as MainStream.
                if (MainWindow.ThemeByModel == true)
                {
                    switch (DeviceStatus.Series)
                    {
                        case ProductLine.Gaming:
                        case ProductLine.LightBar:
                            mainWindow.CallFromPage(MainWindow.ControlBehavior.TabControl, MainWindow.ControlBehavior.SetAutoTheme, 1u, MonitorName.SelectedItem.ToString(), true);
                            break;
                        case ProductLine.MainStream:
                            mainWindow.CallFromPage(MainWindow.ControlBehavior.TabControl, MainWindow.ControlBehavior.SetAutoTheme, 2u, MonitorName.SelectedItem.ToString(), true);
                            break;
                        case ProductLine.ProArt:
                            mainWindow.CallFromPage(MainWindow.ControlBehavior.TabControl, MainWindow.ControlBehavior.SetAutoTheme, 3u, MonitorName.SelectedItem.ToString(), true);
                            break;
                        default:
                            mainWindow.CallFromPage(MainWindow.ControlBehavior.TabControl, MainWindow.ControlBehavior.SetAutoTheme, 2u, MonitorName.SelectedItem.ToString(), true);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Set Game Visual Page to default UI.
        /// </summary>
        private void SetTabInitial()
        {
            // Checked events fire only on a change from unchecked to checked; NoShow is checked
            // before the series' default tab below, and that tab's Checked handler then opens its
            // page.
            NoShow.IsChecked = true;

            // Default tab per series: Gaming and unlisted values open GameVisual, MainStream and
            // Portable open Splendid, lightbars open LightBar, and the remaining named series
            // opens Preset.
            switch (DeviceStatus.Series)
            {
                case ProductLine.Gaming:
                    GameVisual.IsChecked = true;
                    break;
                case ProductLine.MainStream:
                    Splendid.IsChecked = true;
                    break;
                case ProductLine.Portable:
                    Splendid.IsChecked = true;
                    break;
                case ProductLine.ProArt:
                    Preset.IsChecked = true;
                    break;
                case ProductLine.LightBar:
                    LightBar.IsChecked = true;
                    break;
                default:
                    GameVisual.IsChecked = true;
                    break;
            }

            // Re-enables tabs that SetSupportStatus(false) or SetGamePlusTabByPowerFlag(true) may
            // have disabled; MultiScreen, HotKey and DeviceInfo are not touched here.
            GamePlus.IsEnabled = true;
            OLEDSettings.IsEnabled = true;
            EyeCare.IsEnabled = true;
            SystemSettings.IsEnabled = true;
            ApplicationSettings.IsEnabled = true;
            Help.IsEnabled = true;
        }

        /// <summary>
        /// Set UI visible and margin value for device.
        /// </summary>
        /// <param name="deviceSeries"></param>
        public void SetTabItemsOrderByDevice(ProductLine deviceSeries)
        {
            // Every series-specific tab is hidden and the three shared tabs shown, then the switch
            // reveals the series' own tabs and moves the shared ones beneath them. The tabs sit in
            // 48-unit slots, so the first shared tab's top margin is 150 + 48 × the number of
            // series tabs shown. For example, MainStream shows three tabs, giving MultiScreen 294,
            // HotKey 342 and SystemSettings 390.
            GameVisual.Visibility = System.Windows.Visibility.Hidden;
            Splendid.Visibility = System.Windows.Visibility.Hidden;
            Preset.Visibility = System.Windows.Visibility.Hidden;
            LightBar.Visibility = System.Windows.Visibility.Hidden;
            GamePlus.Visibility = System.Windows.Visibility.Hidden;
            EyeCare.Visibility = System.Windows.Visibility.Hidden;
            OLEDSettings.Visibility = System.Windows.Visibility.Hidden;
            SystemSettings.Visibility = System.Windows.Visibility.Visible;
            MultiScreen.Visibility = System.Windows.Visibility.Visible;
            HotKey.Visibility = System.Windows.Visibility.Visible;
            
            switch (deviceSeries)
            {
                case ProductLine.Gaming:
                    GameVisual.Visibility = System.Windows.Visibility.Visible;
                    GamePlus.Visibility = System.Windows.Visibility.Visible;
                    // Gaming margins come entirely from SetOLEDFunction: with two series tabs
                    // MultiScreen sits at 246, and with the OLED tab as a third it sits at 294.
                    SetOLEDFunction(DisplayVariables.IsOledDevice);
                    break;
                case ProductLine.MainStream:
                    Splendid.Visibility = System.Windows.Visibility.Visible;
                    GamePlus.Visibility = System.Windows.Visibility.Visible;
                    EyeCare.Visibility = System.Windows.Visibility.Visible;
                    MultiScreen.Margin = new Thickness(0, 294, 0, 0);
                    HotKey.Margin = new Thickness(0, 342, 0, 0);
                    SystemSettings.Margin = new Thickness(0, 390, 0, 0);
                    break;
                case ProductLine.Portable:
                    Splendid.Visibility = System.Windows.Visibility.Visible;
                    GamePlus.Visibility = System.Windows.Visibility.Visible;
                    MultiScreen.Margin = new Thickness(0, 246, 0, 0);
                    HotKey.Margin = new Thickness(0, 294, 0, 0);
                    SystemSettings.Margin = new Thickness(0, 342, 0, 0);
                    break;
                case ProductLine.ProArt:
                    Preset.Visibility = System.Windows.Visibility.Visible;
                    // The explicit margins that follow replace those SetOLEDFunction just set, so
                    // here it only decides whether the OLED tab is visible.
                    SetOLEDFunction(DisplayVariables.IsOledDevice);
                    MultiScreen.Margin = new Thickness(0, 198, 0, 0);
                    HotKey.Margin = new Thickness(0, 246, 0, 0);
                    SystemSettings.Margin = new Thickness(0, 294, 0, 0);
                    break;
                case ProductLine.LightBar:
                    LightBar.Visibility = System.Windows.Visibility.Visible;
                    LightBar.Margin = new Thickness(0, 151, 0, 0);

                    // Without DeviceStatus.isBRIVERIADisplayExist, MultiScreen and HotKey are
                    // hidden and SystemSettings moves up into the slot directly under the LightBar
                    // tab.
                    if (DeviceStatus.isBRIVERIADisplayExist)
                    {
                        MultiScreen.Margin = new Thickness(0, 198, 0, 0);
                        HotKey.Margin = new Thickness(0, 246, 0, 0);
                        SystemSettings.Margin = new Thickness(0, 294, 0, 0);
                    }
                    else
                    {
                        MultiScreen.Visibility = System.Windows.Visibility.Hidden;
                        HotKey.Visibility = System.Windows.Visibility.Hidden;
                        SystemSettings.Margin = new Thickness(0, 198, 0, 0);
                    }
                    break;
                case ProductLine.NONE:
                    // With no recognised series only Splendid is shown and all three shared tabs
                    // are hidden; their margins keep whatever an earlier call set.
                    Splendid.Visibility = System.Windows.Visibility.Visible;
                    MultiScreen.Visibility = System.Windows.Visibility.Hidden;
                    HotKey.Visibility = System.Windows.Visibility.Hidden;
                    SystemSettings.Visibility = System.Windows.Visibility.Hidden;
                    break;
                default:
                    // Unlisted series get the two-tab gaming layout without an OLED tab, so the
                    // shared tabs start at 246.
                    GameVisual.Visibility = System.Windows.Visibility.Visible;
                    GamePlus.Visibility = System.Windows.Visibility.Visible;
                    MultiScreen.Margin = new Thickness(0, 246, 0, 0);
                    HotKey.Margin = new Thickness(0, 294, 0, 0);
                    SystemSettings.Margin = new Thickness(0, 342, 0, 0);
                    break;
            }
        }

        /// <summary>
        /// Set OLED Tab by Bool Parameter. (isOLED = true, Show the OLED Tab)
        /// </summary>
        /// <param name="isOLED"></param>
        public void SetOLEDFunction(bool isOLED)
        {
            // When shown, the OLED tab takes one extra 48-unit slot, so the shared tabs move down
            // from 246/294/342 to 294/342/390; a caller that sets its own margins afterwards
            // overrides this part.
            if (isOLED == true)
            {
                OLEDSettings.Visibility = System.Windows.Visibility.Visible;
                MultiScreen.Margin = new Thickness(0, 294, 0, 0);
                HotKey.Margin = new Thickness(0, 342, 0, 0);
                SystemSettings.Margin = new Thickness(0, 390, 0, 0);
            }
            else
            {
                OLEDSettings.Visibility = System.Windows.Visibility.Hidden;
                MultiScreen.Margin = new Thickness(0, 246, 0, 0);
                HotKey.Margin = new Thickness(0, 294, 0, 0);
                SystemSettings.Margin = new Thickness(0, 342, 0, 0);
            }
        }

        /// <summary>
        /// Set GamePlus tab to enable/disable by bool Parameter. (if Power Flag true, disable this tab.)
        /// </summary>
        /// <param name="powerFlag"></param>
        public void SetGamePlusTabByPowerFlag(bool powerFlag)
        {
            // The change runs through Dispatcher.Invoke, so this can be called from a non-UI
            // thread; Invoke blocks the caller until the UI thread has run the action. True
            // disables GamePlus and OLEDSettings and false re-enables them.
            Action action = delegate ()
            {
                if (powerFlag == true)
                {
                    GamePlus.IsEnabled = false;
                    OLEDSettings.IsEnabled = false;
                }
                else
                {
                    GamePlus.IsEnabled = true;
                    OLEDSettings.IsEnabled = true;
                }
            };
            this.Dispatcher.Invoke(action);
        }

        private void GameVisual_Checked(object sender, RoutedEventArgs e)
        {
            // Each Checked handler forwards its page to the main window with the selected index
            // cast to uint and the item's text. They need a selected item, because
            // SelectedItem.ToString() throws NullReferenceException when nothing is selected.
            mainWindow.CallFromPage(MainWindow.ControlBehavior.TabControl, MainWindow.ControlBehavior.GameVisual, (uint)MonitorName.SelectedIndex, MonitorName.SelectedItem.ToString(), true);
        }

        private void LightBar_Checked(object sender, RoutedEventArgs e)
        {
            // Same forwarding as GameVisual_Checked, asking the main window for the lightbar page.
            mainWindow.CallFromPage(MainWindow.ControlBehavior.TabControl, MainWindow.ControlBehavior.LightBar, (uint)MonitorName.SelectedIndex, MonitorName.SelectedItem.ToString(), true);
        }

        private void GamePlus_Checked(object sender, RoutedEventArgs e)
        {
            mainWindow.CallFromPage(MainWindow.ControlBehavior.TabControl, MainWindow.ControlBehavior.GamePlus, (uint)MonitorName.SelectedIndex, MonitorName.SelectedItem.ToString(), true);
        }

        private void OLED_Checked(object sender, RoutedEventArgs e)
        {
            // Same forwarding, asking for the OLED settings page; this tab is only visible when
            // SetOLEDFunction was given true.
            mainWindow.CallFromPage(MainWindow.ControlBehavior.TabControl, MainWindow.ControlBehavior.OLEDSettings, (uint)MonitorName.SelectedIndex, MonitorName.SelectedItem.ToString(), true);
        }

        private void EyeCare_Checked(object sender, RoutedEventArgs e)
        {
            mainWindow.CallFromPage(MainWindow.ControlBehavior.TabControl, MainWindow.ControlBehavior.EyeCare, (uint)MonitorName.SelectedIndex, MonitorName.SelectedItem.ToString(), true);
        }

        private void System_Checked(object sender, RoutedEventArgs e)
        {
            mainWindow.CallFromPage(MainWindow.ControlBehavior.TabControl, MainWindow.ControlBehavior.SystemSettings, (uint)MonitorName.SelectedIndex, MonitorName.SelectedItem.ToString(), true);
        }

        private void MultiScreen_Checked(object sender, RoutedEventArgs e)
        {
            mainWindow.CallFromPage(MainWindow.ControlBehavior.TabControl, MainWindow.ControlBehavior.MultiScreen, (uint)MonitorName.SelectedIndex, MonitorName.SelectedItem.ToString(), true);
        }

        private void HotKey_Checked(object sender, RoutedEventArgs e)
        {
            mainWindow.CallFromPage(MainWindow.ControlBehavior.TabControl, MainWindow.ControlBehavior.HotKey, (uint)MonitorName.SelectedIndex, MonitorName.SelectedItem.ToString(), true);
        }

        private void DeviceInfo_Checked(object sender, RoutedEventArgs e)
        {
            // Same forwarding, asking for the device information page; this tab is shown for every
            // series.
            mainWindow.CallFromPage(MainWindow.ControlBehavior.TabControl, MainWindow.ControlBehavior.DeviceInfo, (uint)MonitorName.SelectedIndex, MonitorName.SelectedItem.ToString(), true);
        }

        private void Application_Checked(object sender, RoutedEventArgs e)
        {
            mainWindow.CallFromPage(MainWindow.ControlBehavior.TabControl, MainWindow.ControlBehavior.ApplicationSettings, (uint)MonitorName.SelectedIndex, MonitorName.SelectedItem.ToString(), true);
        }

        private void Help_Checked(object sender, RoutedEventArgs e)
        {
            try
            {
                // During the main window's first initialisation the click does nothing except
                // reset the button below.
                if (mainWindow.FirstInit != true)
                {
                    mainWindow.CallFromPage(MainWindow.ControlBehavior.TabControl, MainWindow.ControlBehavior.HelpPage, (uint)MonitorName.SelectedIndex, MonitorName.SelectedItem.ToString(), true);

                    // The support page is opened through the shell so the default browser handles
                    // the address; a URL needs UseShellExecute true, since without the shell
                    // Process.Start tries to run it as an executable. Any exception here or in
                    // CallFromPage is swallowed without logging.
                    Process.Start(new ProcessStartInfo
                    {
                        FileName = "https://www.vendor-support.example/support/FAQ/1050223",
                        UseShellExecute = true,
                    });
                }
            }
            catch
            {
            }

            // Help is unchecked on every path, so it behaves like a push button and a later click
            // raises Checked again.
            Help.IsChecked = false;
        }
    }
}
