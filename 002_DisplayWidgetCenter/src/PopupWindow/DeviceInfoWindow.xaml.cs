/*
 * Builds and shows a themed, resizable info panel listing every connected display and USB light
 * bar. Loading starts a worker thread that reads each display's picture mode, brightness, input,
 * firmware and HDR state over VCP with a pause before each read, plus its resolution and refresh
 * rate. For light bars it takes values from LightBarVariables. Each device becomes a
 * DeviceViewModel; the rows get their layout, icons, label positions and color-report button state
 * on the UI thread through the Dispatcher before DataContext is set. Per-row buttons either open
 * or fetch a PDF color report or write the row's values to a text file on the Desktop.
 * DeviceStatus supplies the theme and language and records whether the window is showing.
 */
using static DisplayWidgetCenter.DeviceInfoWindow;
using static DisplayWidgetCenter.MainWindow;

using ScreenRotate;

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Packaging;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml.Linq;
using System.Threading.Tasks;



using System.Windows.Shapes;
using System.Threading;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Imaging;

namespace DisplayWidgetCenter
{
    /// <summary>
    /// DeviceInfoWindow.xaml 的互動邏輯
    /// </summary>
    public partial class DeviceInfoWindow : Window
    {
        /// <summary>
        /// Owning main window; its Height and Width are passed to the popups opened from here.
        /// </summary>
        private MainWindow mainWindow;
        private VCPAPI vcpAPI;
        private HDRInfo getHDRInfo;
        private ColorReportChecker colorReportChecker;
        private DisplayManager displayManager;
        /// <summary>
        /// Becomes true only after the worker thread has filled DeviceViewModels and the UI pass
        /// has run. SetThemeStyle reads it so it never walks a collection that is still null.
        /// </summary>
        private bool isDeviceListReady;
        /// <summary>
        /// True from a sizing-grip mouse-down until its mouse-up; Resizing_Form ignores mouse moves
        /// while it is false.
        /// </summary>
        private bool ResizeInProcess = false;

        // 用於綁定的數據集合
        public ObservableCollection<DeviceViewModel> DeviceViewModels { get; set; }

        /// <summary>
        /// Used by both button handlers to record one click count per press.
        /// </summary>
        private AppEvent appEvent = new AppEvent();
        /// <summary>
        /// Reused for each display in turn while CollectDeviceData runs. The Get* helpers take
        /// their own hMonitor parameter, which shadows this field.
        /// </summary>
        private IntPtr hMonitor = IntPtr.Zero;

        /// <summary>
        /// InitializeComponent must come first because InitUI touches named XAML elements. The VCP,
        /// HDR, display and report helpers are created before any data is gathered.
        /// </summary>
        public DeviceInfoWindow(MainWindow mainWin)
        {
            InitializeComponent();
            isDeviceListReady = false;
            mainWindow = mainWin;

            InitMethod();
            InitUI();
        }

        /// <summary>
        /// Gathering runs on a separate thread so the sleeps and VCP reads in CollectDeviceData do
        /// not freeze the window while the loading animation shows.
        /// </summary>
        private void DeviceInfoWindow_Loaded(object sender, RoutedEventArgs e)
        {
            Thread thread_DeviceListGenerator = new Thread(DeviceListGenerator);
            thread_DeviceListGenerator.Start();
        }

        /// <summary>
        /// Creates the helper objects once per window; every later query reuses them, except the
        /// color-report validity check, which makes its own checker.
        /// </summary>
        private void InitMethod()
        {
            vcpAPI = new VCPAPI();
            getHDRInfo = new HDRInfo();
            displayManager = new DisplayManager();
            colorReportChecker = new ColorReportChecker();
        }

        private void InitUI()
        {
            // 設定TopBar, Panel , SizeGrip Color and Style
            SetThemeStyle();

            // Set Loading
            Action action = () =>
            {
                MainDeviceListGrid.Visibility = Visibility.Hidden;
                SetLoadingStyle(true);
            };

            // Runs on the thread that owns the window, so the delegate executes at once and the
            // list is hidden before the window first appears.
            Dispatcher.Invoke(action);
        }

        /// <summary>
        /// Worker-thread entry point. Data collection happens off the UI thread, and everything
        /// that touches controls or bound properties is wrapped in one Dispatcher.Invoke.
        /// </summary>
        private void DeviceListGenerator()
        {
            // Collect data
            CollectDeviceData();

            // show DataGrid
            Action action = () =>
            {
                // Sync DataGrid with the Device Info List
                SyncDeviceListToItemsSource();

                // Set Language
                SetLanguageDictionary();

                // Set Data Border's background
                AdjustBorderItemsProperties();

                SetLoadingStyle(false);
                MainDeviceListGrid.Visibility = Visibility.Visible;

                DeviceStatus.isDeviceInfoWindowShow = true;
            };

            // Invoke blocks this worker until the UI work finishes, so the ready flag below is set
            // only after the list is visible and styled.
            Dispatcher.Invoke(action);

            // From here on, a theme change through SetThemeStyle also restyles the existing cards.
            isDeviceListReady = true;
        }

        /// <summary>
        /// Produces exactly one DeviceViewModel per entry in DeviceInfo.ModelName, in the same
        /// order, and replaces any earlier collection. DeviceInfo's parallel lists (DeviseType,
        /// DisplayIntptr, ScreenIndex, SerialNumber) are read at the same index, so they must be at
        /// least as long as ModelName.
        /// </summary>
        private void CollectDeviceData()
        {
            DEVMODE devMode;
            ProductLine productLine;
            string resolution = "";
            string refreshRate = "";
            string gameVisual = "";
            string inputSelect = "";
            string brightnessLevel = "";
            string fwVersion = "";
            string hdr = "";

            // Made on the worker thread and not yet bound. Adding to it here raises no UI updates,
            // because DataContext is set only later, on the UI thread.
            DeviceViewModels = new ObservableCollection<DeviceViewModel>();

            // Collect display data
            for (int index = 0; index < DeviceInfo.ModelName.Count; index++)
            {
                if (DeviceInfo.DeviseType[index] == DeviseType.Display)
                {
                    hMonitor = DeviceInfo.DisplayIntptr[index];
                    // HDR state is read first because GetSplendidMode needs it to choose the
                    // ProArt HDR picture-mode table.
                    hdr = GetHDRStatus(DeviceInfo.ModelName[index]);
                    productLine = Utils.GetProductLine(DeviceInfo.ModelName[index]);

                    gameVisual = GetSplendidMode(hMonitor, productLine, hdr);
                    brightnessLevel = GetBrightnessValue(hMonitor);
                    inputSelect = GetInputSource(hMonitor);
                    fwVersion = GetFWVersion(hMonitor);

                    // Resolution and refresh rate come from the Windows display mode, not from
                    // VCP. For example, 2560 by 1440 at 144 becomes "2560 x 1440" and "144".
                    devMode = displayManager.GetDisplayData(DeviceInfo.ScreenIndex[index]);
                    resolution = devMode.dmPelsWidth.ToString() + " x " + devMode.dmPelsHeight.ToString();
                    refreshRate = devMode.dmDisplayFrequency.ToString();
                }
                else if (DeviceInfo.DeviseType[index] == DeviseType.USB)
                {
                    // Light bars have no VCP handle; mode, brightness and serial come from shared
                    // LightBarVariables. The first serial in LightBarSNList is shown in the
                    // firmware column, and the remaining fields are set to the literal "No
                    // Support".
                    gameVisual = LightBarVariables.LightBarMode.ToString();
                    brightnessLevel = LightBarVariables.LightBarBrightness.ToString();
                    fwVersion = LightBarVariables.LightBarSNList[0];// Light bar's Serialnumber
                    inputSelect = "No Support";
                    hdr = "No Support";
                    resolution = "No Support";
                    refreshRate = "No Support";
                }

                // The displayed number is one-based, so the first device gets 1. CalculateMargins
                // places cards based on this number.
                AddDeviceData(
                      index + 1
                    , DeviceInfo.ModelName[index], DeviceInfo.SerialNumber[index]
                    , resolution, refreshRate
                    , gameVisual, inputSelect, brightnessLevel, hdr, fwVersion
                    );
            }
        }

        /// <summary>
        /// Reads the raw Splendid VCP value and maps it to a display name through vcpAPI's table
        /// for the given product line. The maximum value the read returns is not used.
        /// </summary>
        private string GetSplendidMode(IntPtr hMonitor, ProductLine deviceType, string hdrMode)
        {
            uint caVCP_SplendidMode = 0;
            uint maxValue = 0;

            bool isProArtHDR10_ON = false;

            // Each of the four per-display VCP reads waits PresentMonitor.Delay_Time before
            // talking to the monitor. One display therefore costs four delays, all spent on the
            // worker thread.
            Thread.Sleep(PresentMonitor.Delay_Time);

            vcpAPI.GetSplendid(hMonitor, ref caVCP_SplendidMode, ref maxValue);

            // hdrMode is either "ON" or "OFF" from GetHDRStatus. The ordinal Contains check
            // matches only "ON", and only ProArt models use the HDR variant of the table.
            if (deviceType == ProductLine.ProArt && hdrMode.Contains("ON"))
            {
                isProArtHDR10_ON = true;
            }

            return vcpAPI.GetSplendidModeFromTable(caVCP_SplendidMode, deviceType, isProArtHDR10_ON);
        }

        /// <summary>
        /// Returns the raw brightness VCP value as text; for example, 50 becomes "50". It is not
        /// scaled against the maximum that the read also returns.
        /// </summary>
        private string GetBrightnessValue(IntPtr hMonitor)
        {
            uint luminance = 0;
            uint maxValue = 0;

            Thread.Sleep(PresentMonitor.Delay_Time);

            vcpAPI.GetBrightness(hMonitor, ref luminance, ref maxValue);

            return luminance.ToString();
        }

        /// <summary>
        /// Maps the raw input-source VCP code to a name through vcpAPI's table.
        /// </summary>
        private string GetInputSource(IntPtr hMonitor)
        {
            uint sourceType = 0;
            uint maxValue = 0;

            Thread.Sleep(PresentMonitor.Delay_Time);

            vcpAPI.GetInputSelect(hMonitor, ref sourceType, ref maxValue);

            return vcpAPI.GetSourceTypeFromTable(sourceType);
        }

        /// <summary>
        /// Returns the firmware value as a plain unsigned number in text form, with no version
        /// formatting applied.
        /// </summary>
        private string GetFWVersion(IntPtr hMonitor)
        {
            uint fWVersion = 0;
            uint maxValue = 0;

            Thread.Sleep(PresentMonitor.Delay_Time);

            vcpAPI.GetFWVersion(hMonitor, ref fWVersion, ref maxValue);

            // Return FW Version Number (Uint)
            return fWVersion.ToString();
        }

        /// <summary>
        /// Reduces the HDR check for this model name to "ON" or "OFF". GetSplendidMode tests those
        /// exact strings, and they are also what the copied text shows.
        /// </summary>
        private string GetHDRStatus(string modelName)
        {
            string status = "OFF";

            if (getHDRInfo.CheckDeviceHDRStatus(modelName))
            {
                status = "ON";
            }

            return status;
        }

        /// <summary>
        /// Wraps one device's strings in a view model and appends it. Layout, visibility and theme
        /// fields are filled in later by SyncDeviceListToItemsSource and
        /// AdjustBorderItemsProperties.
        /// </summary>
        private void AddDeviceData(int displayCount, string displayName, string serialNumber, string resolution, string refreshRate, string gameVisual, string inputSelect, string brightnessLevel, string hdr, string fwVersion)
        {
            var deviceViewModel = new DeviceViewModel()
            {
                DisplayCount = displayCount,
                DisplayName = displayName,
                SerialNumber = serialNumber,
                Resolution = resolution,
                RefreshRate = refreshRate,
                GameVisual = gameVisual,
                InputSelect = inputSelect,
                BrightnessLevel = brightnessLevel,
                HDR = hdr,
                FWVersion = fwVersion
            };

            DeviceViewModels.Add(deviceViewModel);
        }

        /// <summary>
        /// Must run on the UI thread. Cards sit two per row, so the grid height is ceil(count / 2)
        /// × 230 using integer division: 1 device gives 230, 3 give 460, 4 give 460, and 0 gives 0.
        /// </summary>
        private void SyncDeviceListToItemsSource()
        {
            // Set Display list's height
            DeviceListGrid.Height = ((DeviceViewModels.Count + 1) / 2) * 230;

            // The plain auto-properties set in this loop raise no change notification. They must
            // therefore all be set before DataContext is assigned at the end, which is when
            // bindings first read them.
            foreach (var viewModel in DeviceViewModels)
            {
                // Set display Margin
                CalculateMargins(viewModel);

                // Set ColorReport Button
                SetColorReportVisibility(viewModel);

                // Set Device Display Image visibility and Label visibility
                SetDeviceImageStyle(viewModel);

                // Set Device Image
                SetImageResourceByTheme(viewModel);

                // Set GameVisual, Brightness and FWVersion Label position
                SetLabelPositionByDevice(viewModel);
            }

            // Bind the DeviceViewModels collection to the DataContext
            this.DataContext = this;
        }

        /// <summary>
        /// Picks icon paths for the current theme; both the monitor and light-bar paths are set on
        /// every card. If the theme is none of the three, the sources stay null.
        /// </summary>
        private void SetImageResourceByTheme(DeviceViewModel deviceViewModel)
        {
            if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
            {
                deviceViewModel.DisplayImageSource = "../UIContent/ROG/briveria_dwc_rog_icon_monitor@3x.png";
                deviceViewModel.USBImageSource = "../UIContent/ROG/briveria_dwc_rog_icon_lighting@3x.png";
            }
            else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
            {
                deviceViewModel.DisplayImageSource = "../UIContent/STD/briveria_icon_monitor_n@3x.png";
                deviceViewModel.USBImageSource = "../UIContent/STD/briveria_dwc_rog_icon_lighting@3x.png";
            }
            else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
            {
                deviceViewModel.DisplayImageSource = "../UIContent/ProArt/briveria_icon_monitor_n@3x.png";
                deviceViewModel.USBImageSource = "../UIContent/ProArt/briveria_dwc_rog_icon_lighting@3x.png";
            }
        }

        /// <summary>
        /// Card 1 gets margins (0, 0). An even-numbered card gets left 615 and top −208, placing it
        /// beside the card before it. An odd card after the first gets left 0 and top 22, starting
        /// a new row. So card 2 gets (615, −208) and card 3 gets (0, 22).
        /// </summary>
        private void CalculateMargins(DeviceViewModel deviceViewModel)
        {
            double topMargin = 0;
            double leftMargin = 0;

            int displayCount = deviceViewModel.DisplayCount;

            if (displayCount == 1)
            {
                leftMargin = 0;
            }
            else if (displayCount % 2 == 0)
            {
                leftMargin = 615;
            }
            else if (displayCount % 2 != 0)
            {
                leftMargin = 0;
            }

            // Set Group Height
            if (displayCount == 1)
            {
                topMargin = 0;
            }
            else if (displayCount % 2 == 0)
            {
                topMargin = -208;
            }
            else if (displayCount % 2 != 0)
            {
                topMargin = 22;
            }

            deviceViewModel.TopMargin = topMargin;
            deviceViewModel.LeftMargin = leftMargin;
        }

        /// <summary>
        /// Passes the upper-cased model name and serial to the shared checker.
        /// </summary>
        private bool IsSupportColorReport(string deviceName, string serial)
        {
            return colorReportChecker.IsSupportColorReport(deviceName, serial);
        }

        /// <summary>
        /// Awaits the checker's validity check, then reads its isDataValid flag. The result is true
        /// only if that flag was set during the await.
        /// </summary>
        private async Task<bool> IsColorReportDataValid(string serial)
        {
            // One checker per call: the checks of several monitors overlap
            ColorReportChecker checker = new ColorReportChecker();
            await checker.CheckIfColorReportDataValid(serial);
            return checker.isDataValid;
        }

        /// <summary>
        /// Called without await from the sync loop. It hides the button at once and may show it
        /// later, after the download check finishes. ButtonVisibility raises PropertyChanged, so a
        /// late result still updates the bound button.
        /// </summary>
        private async void SetColorReportVisibility(DeviceViewModel deviceViewModel)
        {
            string deviceName = deviceViewModel.DisplayName;
            deviceName = deviceName.ToUpper();

            // Name declaim limit
            deviceViewModel.ButtonVisibility = Visibility.Hidden;

            // The match is case-insensitive because the name was upper-cased. Any model name
            // containing "VG", "PG" or "XG" anywhere passes; all other names keep the button
            // hidden without any file or network check.
            if (!deviceName.Contains("VG") && !deviceName.Contains("PG") && !deviceName.Contains("XG"))
            {
                return;
            }

            // If the report is already prepared
            if (CheckReportIsExist(deviceViewModel.DisplayName, deviceViewModel.SerialNumber))
            {
                deviceViewModel.ButtonVisibility = Visibility.Visible;
            }
            else
            {
                // Check if the device is supported color report
                if (!IsSupportColorReport(deviceName, deviceViewModel.SerialNumber))
                {
                    return;
                }

                // Check if the report is avaible to download
                bool isReportValid = await IsColorReportDataValid(deviceViewModel.SerialNumber);

                // A PDF already present in the local ColorReport folder shows the button right
                // away. Otherwise the button is shown only if the model is supported and the
                // report data checks as valid.
                if (isReportValid)
                {
                    deviceViewModel.ButtonVisibility = Visibility.Visible;
                }
                else
                {
                    deviceViewModel.ButtonVisibility = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Names containing "ALB", in any case, are shown with the light-bar icon and without the
        /// display label. Every other name shows the monitor icon and label. Both images are hidden
        /// first so only one ends up visible.
        /// </summary>
        private void SetDeviceImageStyle(DeviceViewModel deviceViewModel)
        {
            string deviceName = deviceViewModel.DisplayName.ToUpper();

            deviceViewModel.USBImageVisibility = Visibility.Hidden;
            deviceViewModel.DisplayImageVisibility = Visibility.Hidden;

            // The same "ALB" test is used by SetLabelPositionByDevice, so the icon and label
            // layout always agree.
            if (deviceName.Contains("ALB"))
            {
                deviceViewModel.USBImageVisibility = Visibility.Visible;
                deviceViewModel.DisplayLabelVisibility = Visibility.Hidden;
            }
            else
            {
                deviceViewModel.DisplayImageVisibility = Visibility.Visible;
                deviceViewModel.DisplayLabelVisibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Sets fixed margins for the mode, brightness and firmware labels and values. For "ALB"
        /// devices the rows sit higher: at 116 and 92 instead of 164 and 116.
        /// </summary>
        private void SetLabelPositionByDevice(DeviceViewModel deviceViewModel)
        {
            // Label start position
            if (deviceViewModel.DisplayName.ToUpper().Contains("ALB"))
            {
                deviceViewModel.GameVisualLabelMargin = new Thickness(96, 116, 0, 0);
                deviceViewModel.GameVisualMargin = new Thickness(220, 116, 0, 0);

                deviceViewModel.BrightnessLevelLabelMargin = new Thickness(389, 92, 0, 0);
                deviceViewModel.BrightnessLevelMargin = new Thickness(505, 92, 0, 0);

                deviceViewModel.FWVersionLabelMargin = new Thickness(389, 116, 0, 0);
                deviceViewModel.FWVersionMargin = new Thickness(470, 116, 0, 0);
            }
            else
            {
                deviceViewModel.GameVisualLabelMargin = new Thickness(96, 164, 0, 0);
                deviceViewModel.GameVisualMargin = new Thickness(220, 164, 0, 0);

                deviceViewModel.BrightnessLevelLabelMargin = new Thickness(389, 116, 0, 0);
                deviceViewModel.BrightnessLevelMargin = new Thickness(505, 116, 0, 0);

                deviceViewModel.FWVersionLabelMargin = new Thickness(389, 164, 0, 0);
                deviceViewModel.FWVersionMargin = new Thickness(470, 164, 0, 0);
            }
        }

        /// <summary>
        /// The clicked element's DataContext is the card's DeviceViewModel, which identifies the
        /// device. A sender without that data context does nothing.
        /// </summary>
        private void OnReportButtonClick(object sender, RoutedEventArgs e)
        {
            var button = sender as FrameworkElement;

            if (button != null)
            {
                var deviceViewModel = button.DataContext as DeviceViewModel;
                if (deviceViewModel != null)
                {
                    Console.WriteLine("----------- DeviceInfoWindow's Report Button Clicked for " + deviceViewModel.DisplayName);

                    // If the PDF is already in the local ColorReport folder it is opened directly;
                    // otherwise a ColorReportWindow is shown for this model and serial.
                    if (CheckReportIsExist(deviceViewModel.DisplayName, deviceViewModel.SerialNumber))
                    {
                        ProcessColorReport(deviceViewModel.DisplayName, deviceViewModel.SerialNumber);
                    }
                    else
                    {
                        // Owned by this window and centered on it; it receives the main window's
                        // current size.
                        var window = new ColorReportWindow(deviceViewModel.DisplayName, deviceViewModel.SerialNumber, mainWindow.Height, mainWindow.Width)
                        {
                            WindowStartupLocation = WindowStartupLocation.CenterOwner,
                            Owner = this
                        };

                        window.Show();
                    }

                    // The click is counted whether the report was opened or requested.
                    appEvent.SendCountEvent(DateType.Month, "click", "ColorReportButton", deviceViewModel.DisplayName, "", "", 1);
                }
            }
        }

        /// <summary>
        /// Despite its name, this writes the card's values to a text file rather than the
        /// clipboard. Each line is a label followed by the value in double quotes.
        /// </summary>
        private void OnCopyButtonClick(object sender, RoutedEventArgs e)
        {
            var button = sender as FrameworkElement;

            if (button != null)
            {
                var deviceViewModel = button.DataContext as DeviceViewModel;
                if (deviceViewModel != null)
                {
                    Console.WriteLine("----------- DeviceInfoWindow's Copy Button Clicked for " + deviceViewModel.DisplayName);
                    var displayName = "DisplayName:";
                    // Labels come from the current language dictionary, so the file text follows
                    // the UI language. "DisplayName:" and "HDR:" are fixed and not translated.
                    var serialNumber = DeviceStatus.DeviceLanguageDictionary["SerialNumber_String"] as string;
                    var resolution = DeviceStatus.DeviceLanguageDictionary["Resolution_String"] as string;
                    var refreshRate = DeviceStatus.DeviceLanguageDictionary["ResfreshRate_String"] as string;
                    var gameVisual = DeviceStatus.DeviceLanguageDictionary["GameVisual2_String"] as string;
                    var inputSelect = DeviceStatus.DeviceLanguageDictionary["InputSelect_String"] as string;
                    var brightnessLevel = DeviceStatus.DeviceLanguageDictionary["BrightnessLevel_String"] as string;
                    var fwVersion = DeviceStatus.DeviceLanguageDictionary["FWVersion_String"] as string;
                    var hdr = "HDR:";

                    // For example, a model "M1" produces a first line of DisplayName:"M1". The
                    // lines are joined with Environment.NewLine, and the last line has no trailing
                    // newline.
                    var content = displayName + "\"" + deviceViewModel.DisplayName + "\"" + Environment.NewLine +
                                  serialNumber + "\"" + deviceViewModel.SerialNumber + "\"" + Environment.NewLine +
                                  resolution + "\"" + deviceViewModel.Resolution + "\"" + Environment.NewLine +
                                  refreshRate + "\"" + deviceViewModel.RefreshRate + "\"" + Environment.NewLine +
                                  gameVisual + "\"" + deviceViewModel.GameVisual + "\"" + Environment.NewLine +
                                  inputSelect + "\"" + deviceViewModel.InputSelect + "\"" + Environment.NewLine +
                                  brightnessLevel + "\"" + deviceViewModel.BrightnessLevel + "\"" + Environment.NewLine +
                                  fwVersion + "\"" + deviceViewModel.FWVersion + "\"" + Environment.NewLine +
                                  hdr + "\"" + deviceViewModel.HDR + "\"";

                    // One file per model name. Two devices with the same DisplayName map to the
                    // same path.
                    var txtPath = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop), "BRIVERIA_DeviceInfo_" + deviceViewModel.DisplayName + ".txt");
                    // File.WriteAllText replaces any existing file with the same name.
                    File.WriteAllText(txtPath, content);

                    // The completion popup is owned by the application's main window, not by this
                    // one.
                    PopupCompleteWindow();

                    appEvent.SendCountEvent(DateType.Month, "click", "CopyButton", deviceViewModel.DisplayName, "", "", 1);
                }
            }
        }

        // check if the colorReport is ready
        private bool CheckReportIsExist(string displayName, string serial)
        {
            // Relative to the process's current directory, not the executable's folder. Checking
            // for a report also creates the ColorReport folder if it is missing.
            string path = System.IO.Path.Combine(Directory.GetCurrentDirectory(), "ColorReport");

            // Create Directory
            if (!Directory.Exists(path))
            {
                // Created so that later saves into this folder find it already in place.
                Directory.CreateDirectory(path);
            }

            // Check file
            return File.Exists(System.IO.Path.Combine(path, displayName + "_" + serial + ".pdf"));
        }

        // open colorReport
        private void ProcessColorReport(string displayName, string serial)
        {
            // Builds the same "<DisplayName>_<serial>.pdf" path that CheckReportIsExist tests,
            // then hands it to Process.Start.
            string reportPath;

            reportPath = System.IO.Path.Combine(System.IO.Path.Combine(Directory.GetCurrentDirectory(), "ColorReport"), displayName + "_" + serial + ".pdf");
            Process.Start(reportPath);
        }

        /// <summary>
        /// Shows the "saved" message from the language dictionary once the device text file is
        /// written.
        /// </summary>
        private void PopupCompleteWindow()
        {
            var reportLanguageMessage = DeviceStatus.DeviceLanguageDictionary["SaveDeviceData_String"] as string;

            var window = new CompleteWindow(false, false, "", mainWindow.Height, mainWindow.Width, reportLanguageMessage)
            {
                WindowStartupLocation = WindowStartupLocation.CenterOwner,
                Owner = Application.Current.MainWindow
            };

            window.Show();
        }

        /// <summary>
        /// Sets this window's size directly to the given width and height.
        /// </summary>
        public void ResetSize(Double mainWidth, Double mainHeight)
        {
            this.Width = mainWidth;
            this.Height = mainHeight;
        }

        /// <summary>
        /// Public entry point that re-applies the current language dictionary.
        /// </summary>
        public void SetLanguageAndStringUI()
        {
            SetLanguageDictionary();
        }

        private void SetLanguageDictionary()
        {
            // Each call appends another merged dictionary. WPF resolves keys from the last-added
            // merged dictionary first, so the newest language takes effect.
            Resources.MergedDictionaries.Add(DeviceStatus.DeviceLanguageDictionary);
        }

        /// <summary>
        /// Only the loading element for the current theme can become visible; the other two are
        /// always hidden. If the theme matches none of the three branches, no loading element
        /// changes.
        /// </summary>
        public void SetLoadingStyle(bool isVisible)
        {
            if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
            {
                if (isVisible)
                {
                    Loading.Visibility = Visibility.Visible;
                }
                else
                {
                    Loading.Visibility = Visibility.Hidden;
                }

                STDLoading.Visibility = Visibility.Hidden;
                ProArtLoading.Visibility = Visibility.Hidden;
            }
            else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
            {
                if (isVisible)
                {
                    STDLoading.Visibility = Visibility.Visible;
                }
                else
                {
                    STDLoading.Visibility = Visibility.Hidden;
                }

                Loading.Visibility = Visibility.Hidden;
                ProArtLoading.Visibility = Visibility.Hidden;
            }
            else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
            {
                if (isVisible)
                {
                    ProArtLoading.Visibility = Visibility.Visible;
                }
                else
                {
                    ProArtLoading.Visibility = Visibility.Hidden;
                }

                Loading.Visibility = Visibility.Hidden;
                STDLoading.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Applies title bar, heading font and background for the current theme. It can be called
        /// again after load; the ready flag then restyles the existing cards too.
        /// </summary>
        public void SetThemeStyle()
        {
            if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
            {
                //10 Label
                DeviceInfoLabel.FontFamily = new FontFamily("SegoeUI");
                DeviceInfoLabel.FontWeight = FontWeights.Bold;

                //TopBar
                TitleName.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));

                TitleGrid.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000"));

                // Main Background
                ImageBrush imgBrush = new ImageBrush();
                // The ROG background is loaded from an application resource stream as an image
                // brush; the other themes use solid colors.
                BitmapFrame frame = BitmapFrame.Create(Application.GetResourceStream(new Uri("UIContent/ROG/briveria_dwc_rog_bg_new_window@3x.png", UriKind.Relative)).Stream);
                imgBrush.ImageSource = frame;
                DeviceInfoMainGrid.Background = imgBrush;
            }
            else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
            {
                //10 Label
                DeviceInfoLabel.FontFamily = new FontFamily("SegoeUI");
                DeviceInfoLabel.FontWeight = FontWeights.Bold;

                // Main Panel Background
                DeviceInfoMainGrid.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#F1F3F7"));

                //TopBar
                TitleGrid.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFFF"));
                TitleName.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000"));
            }
            else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
            {
                //10 Label
                DeviceInfoLabel.FontFamily = new FontFamily("CenturyGothicPro");
                DeviceInfoLabel.FontWeight = FontWeights.Normal;

                // Main Panel Background
                DeviceInfoMainGrid.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000"));

                //TopBar
                TitleGrid.Background = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#7D17191E"));
                TitleName.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFFF"));
            }

            // Before the worker finishes, DeviceViewModels may still be null. The cards are styled
            // by DeviceListGenerator in that case.
            if (isDeviceListReady)
            {
                AdjustBorderItemsProperties();
            }
        }

        /// <summary>
        /// Sets per-card border, corner radius, background and decoration image for the current
        /// theme. These properties raise PropertyChanged, so bound cards update even after the list
        /// is showing.
        /// </summary>
        private void AdjustBorderItemsProperties()
        {
            foreach (var viewModel in DeviceViewModels)
            {
                if (viewModel != null)
                {
                    var vm = viewModel;

                    if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                    {
                        vm.ImageVisibility = System.Windows.Visibility.Visible;
                        vm.MainBorderCornerRadius = new CornerRadius(0, 0, 0, 0);

                        ImageBrush imgBrush = new ImageBrush();
                        // ROG cards each get a new brush built from the resource stream, so the
                        // image is read once per card.
                        BitmapFrame frame = BitmapFrame.Create(Application.GetResourceStream(new Uri("UIContent/ROG/GamePlus_Card Background@3x.png", UriKind.Relative)).Stream);
                        imgBrush.ImageSource = frame;
                        vm.MainBorderBackground = imgBrush;
                        vm.MainBorderBorderBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#212121"));
                    }
                    else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
                    {
                        vm.ImageVisibility = System.Windows.Visibility.Hidden;
                        vm.MainBorderCornerRadius = new CornerRadius(10, 10, 10, 10);
                        vm.MainBorderBackground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#FFFFFF"));
                        vm.MainBorderBorderBrush = new SolidColorBrush(Colors.Transparent);
                    }
                    else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
                    {
                        vm.ImageVisibility = System.Windows.Visibility.Hidden;
                        vm.MainBorderCornerRadius = new CornerRadius(10, 10, 10, 10);
                        vm.MainBorderBackground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000"));
                        vm.MainBorderBorderBrush = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#343842"));
                    }
                }
            }
        }

        /// <summary>
        /// Lets the title bar drag the window while the left button is held.
        /// </summary>
        private void bdrWindowTitle_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        /// <summary>
        /// Clears the shared shown flag before closing; DeviceListGenerator is what sets it true.
        /// </summary>
        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            DeviceStatus.isDeviceInfoWindowShow = false;
            this.Close();
        }

        private void btnMinimize_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = WindowState.Minimized;
        }

        #region Zise 邏輯處理
        /// <summary>
        /// Capturing the mouse on the grip rectangle keeps mouse-move and mouse-up events arriving
        /// even when the pointer leaves the grip.
        /// </summary>
        private void Resize_Init(object sender, MouseButtonEventArgs e)
        {
            Rectangle senderRect = sender as Rectangle;
            if (senderRect != null)
            {
                ResizeInProcess = true;
                // Capture stays held until Resize_End releases it.
                senderRect.CaptureMouse();
            }
        }

        /// <summary>
        /// Ends the resize and releases the capture taken in Resize_Init.
        /// </summary>
        private void Resize_End(object sender, MouseButtonEventArgs e)
        {
            Rectangle senderRect = sender as Rectangle;
            if (senderRect != null)
            {
                ResizeInProcess = false;
                senderRect.ReleaseMouseCapture();
            }
        }

        /// <summary>
        /// The window being sized is the grip rectangle's Tag. The grip is chosen by a lower-case
        /// substring of the rectangle's name, and each branch keeps the width-to-height ratio near
        /// 1 : 0.639; note that 1.5647 ≈ 1 / 0.639.
        /// </summary>
        private void Resizing_Form(object sender, MouseEventArgs e)
        {
            if (ResizeInProcess)
            {
                var senderRect = sender as Rectangle;

                // This local hides the mainWindow field; everything below sizes the Tag window.
                var mainWindow = senderRect.Tag as Window;
                if (senderRect != null)
                {
                    double tmpWidth = e.GetPosition(mainWindow).X;
                    double tmpHeight = e.GetPosition(mainWindow).Y;

                    senderRect.CaptureMouse();
                    if (senderRect.Name.ToLower().Contains("bottomrightsizegrip"))
                    {
                        // Mouse X relative to the window plus 5 becomes the new width. For
                        // example, X = 995 gives width 1000 and height 639.
                        tmpWidth += 5;
                        if (tmpWidth > 0)
                        {
                            mainWindow.Width = tmpWidth;
                            mainWindow.Height = mainWindow.Width * 0.639;
                        }
                    }

                    if (senderRect.Name.ToLower().Contains("bottomleftsizegrip"))
                    {
                        // Dragging left gives a negative X. For example, X = −45 gives −50, so
                        // Left moves by −50 and width grows from 1000 to 1050, with height 670.95.
                        tmpWidth -= 5;
                        mainWindow.Left += tmpWidth;
                        tmpWidth = mainWindow.Width - tmpWidth;
                        if (tmpWidth > 0)
                        {
                            mainWindow.Width = tmpWidth;
                            mainWindow.Height = mainWindow.Width * 0.639;
                        }
                    }

                    if (senderRect.Name.ToLower().Contains("toprightsizegrip"))
                    {
                        // Dragging up gives a negative Y. For example, Y = −15 gives −20, so Top
                        // moves up by 20, height goes from 639 to 659, and width becomes 659 ×
                        // 1.5647 ≈ 1031.1.
                        tmpHeight -= 5;
                        mainWindow.Top += tmpHeight;
                        tmpHeight = mainWindow.Height - tmpHeight;


                        if (tmpHeight > 0)
                        {
                            mainWindow.Height = tmpHeight;
                            mainWindow.Width = mainWindow.Height * 1.5647;
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// One card's data. Only the eight border and visibility properties with backing fields
        /// raise PropertyChanged; the rest are read once, when DataContext is set.
        /// </summary>
        public class DeviceViewModel : INotifyPropertyChanged
        {
            private Brush _mainBorderBackground;
            private Brush _mainBorderBorderBrush;
            private CornerRadius _mainBorderCornerRadius;
            private Visibility _imageVisibility;
            private Visibility _buttonVisibility;
            private Visibility _displayImageVisibility;
            private Visibility _usbImageVisibility;
            private Visibility _displayLabelVisibility;


            /// <summary>
            /// Plain auto-properties with no change notification. Changing them after binding does
            /// not update the UI.
            /// </summary>
            public string DisplayName { get; set; }
            public string SerialNumber { get; set; }
            public string Resolution { get; set; }
            public string RefreshRate { get; set; }
            public string GameVisual { get; set; }
            public string InputSelect { get; set; }
            public string BrightnessLevel { get; set; }
            public string HDR { get; set; }
            public string FWVersion { get; set; }
            public int DisplayCount { get; set; }
            public double TopMargin { get; set; }        // Top vertical  Margin for each display information
            public double LeftMargin { get; set; }       // Left horizontal Margin for each display information

            public string DisplayImageSource { get; set; }
            public string USBImageSource { get; set; }

            // Labels and Values' position
            public Thickness GameVisualLabelMargin { get; set; }
            public Thickness GameVisualMargin { get; set; }

            public Thickness BrightnessLevelLabelMargin { get; set; }
            public Thickness BrightnessLevelMargin { get; set; }

            public Thickness FWVersionLabelMargin { get; set; }
            public Thickness FWVersionMargin { get; set; }


            /// <summary>
            /// Set once in the constructor. These commands only write to the console; the window's
            /// click handlers of the same names are separate methods.
            /// </summary>
            public ICommand ReportButtonClickCommand { get; private set; }
            public ICommand CopyButtonClickCommand { get; private set; }

            public DeviceViewModel()
            {
                ReportButtonClickCommand = new DelegateCommand(OnReportButtonClick);
                CopyButtonClickCommand = new DelegateCommand(OnCopyButtonClick);
            }

            private void OnReportButtonClick()
            {
                Console.WriteLine("Report Button Clicked for " + DisplayName);
            }

            private void OnCopyButtonClick()
            {
                Console.WriteLine("Copy Button Clicked for " + DisplayName);
            }

            /// <summary>
            /// Raises PropertyChanged only when the value actually changes, so re-applying an
            /// identical value does not rebind. All seven properties below follow this same
            /// pattern.
            /// </summary>
            public Brush MainBorderBackground
            {
                get => _mainBorderBackground;
                set
                {
                    if (_mainBorderBackground != value)
                    {
                        _mainBorderBackground = value;
                        OnPropertyChanged(nameof(MainBorderBackground));
                    }
                }
            }

            public Brush MainBorderBorderBrush
            {
                get => _mainBorderBorderBrush;
                set
                {
                    if (_mainBorderBorderBrush != value)
                    {
                        _mainBorderBorderBrush = value;
                        OnPropertyChanged(nameof(MainBorderBorderBrush));
                    }
                }
            }

            public CornerRadius MainBorderCornerRadius
            {
                get => _mainBorderCornerRadius;
                set
                {
                    if (_mainBorderCornerRadius != value)
                    {
                        _mainBorderCornerRadius = value;
                        OnPropertyChanged(nameof(MainBorderCornerRadius));
                    }
                }
            }

            public Visibility ImageVisibility
            {
                get => _imageVisibility;
                set
                {
                    if (_imageVisibility != value)
                    {
                        _imageVisibility = value;
                        OnPropertyChanged(nameof(ImageVisibility));
                    }
                }
            }

            /// <summary>
            /// Notification matters here because SetColorReportVisibility can set this value after
            /// its await, once the card is already bound.
            /// </summary>
            public Visibility ButtonVisibility
            {
                get => _buttonVisibility;
                set
                {
                    if (_buttonVisibility != value)
                    {
                        _buttonVisibility = value;
                        OnPropertyChanged(nameof(ButtonVisibility));
                    }
                }
            }

            public Visibility DisplayImageVisibility
            {
                get => _displayImageVisibility;
                set
                {
                    if (_displayImageVisibility != value)
                    {
                        _displayImageVisibility = value;
                        OnPropertyChanged(nameof(DisplayImageVisibility));
                    }
                }
            }

            public Visibility USBImageVisibility
            {
                get => _usbImageVisibility;
                set
                {
                    if (_usbImageVisibility != value)
                    {
                        _usbImageVisibility = value;
                        OnPropertyChanged(nameof(USBImageVisibility));
                    }
                }
            }

            public Visibility DisplayLabelVisibility
            {
                get => _displayLabelVisibility;
                set
                {
                    if (_displayLabelVisibility != value)
                    {
                        _displayLabelVisibility = value;
                        OnPropertyChanged(nameof(DisplayLabelVisibility));
                    }
                }
            }

            public event PropertyChangedEventHandler PropertyChanged;

            /// <summary>
            /// The setters pass nameof explicitly, so the CallerMemberName default is not used by
            /// them.
            /// </summary>
            protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
            {
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
