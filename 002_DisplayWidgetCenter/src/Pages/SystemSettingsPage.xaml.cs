/*
 * Backs the system settings page, which mirrors and changes monitor HDR and power-saving mode, the
 * Windows system and app light/dark theme, and taskbar auto-hide. Load methods read the current
 * state from DisplayVariables flags, a power-line check, the HKCU Personalize registry values and
 * the shell's app bar state, then set the controls. The Checked/Unchecked handlers push user
 * choices back out through VCPAPI, HDRInfo, the registry or SHAppBarMessage. Registry and taskbar
 * writes are read back after a short sleep and sent once more if the value did not stick. The
 * isfirstInit flag holds back the power-saving confirmation dialog until the first mode check has
 * been handled.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Runtime.InteropServices;
using DisplayWidgetCenter;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Microsoft.Win32;
using Button = System.Windows.Controls.Button;
using CheckBox = System.Windows.Controls.CheckBox;

namespace DisplayWidgetCenter
{
    /// <summary>
    /// SystemSettingsPage.xaml 的互動邏輯
    /// </summary>
    public partial class SystemSettingsPage : BasePage
    {
        /// <summary>
        /// isfirstInit is set true after InitializeComponent, so a PowerMode check during start-up
        /// shows no confirmation dialog. The HDR box is then set from power and native-HDR state.
        /// hMonitor is not set here and stays IntPtr.Zero until SetPresentMonitor or
        /// PagePreNavigate runs.
        /// </summary>
        public SystemSettingsPage(MainWindow mainWin)
        {
            mainWindow = mainWin;

            InitializeComponent();

            isfirstInit = true;

            LoadHDRSupport();
        }

        /// <summary>
        /// Win32 shell app bar call. With ABM_GETSTATE it returns the taskbar state bits, where 1
        /// means auto-hide. With ABM_SETSTATE it applies the state given in pData.lParam.
        /// </summary>
        [DllImport("SHELL32", CallingConvention = CallingConvention.StdCall)]
        static extern uint SHAppBarMessage(int dwMessage, ref APPBARDATA pData);
        /// <summary>
        /// vcpAPI writes the power-saving value to hMonitor, and getHDRInfo turns HDR on or off for
        /// DeviceStatus.DeviceName.
        /// </summary>
        VCPAPI vcpAPI = new VCPAPI();
        HDRInfo getHDRInfo = new HDRInfo();

        /// <summary>
        /// Stays true from construction until the first STDMode or PowerMode check is handled.
        /// While it is true, PowerMode_Checked only records the mode: it neither asks the user nor
        /// sends anything to the monitor.
        /// </summary>
        bool isfirstInit = true;
        /// <summary>
        /// Shell message codes passed to SHAppBarMessage: 4 reads the taskbar state and 10 writes
        /// it.
        /// </summary>
        int ABM_GETSTATE = 4;
        int ABM_SETSTATE = 10;

        /// <summary>
        /// When supported, both power buttons are re-enabled and the one matching
        /// DisplayVariables.IsPowerSavingMode is checked. The HDR box is enabled only for a
        /// native-HDR panel, and its check state is left alone. When unsupported,
        /// isEnableSystemSettingsPage(false) does the locking. Setting IsChecked raises the WPF
        /// Checked event, so any mode handler on these boxes runs as a side effect.
        /// </summary>
        public void SetSupportStatus(bool isSupport)
        {
            if (isSupport)
            {
                STDMode.IsEnabled = true;
                PowerMode.IsEnabled = true;

                if (DisplayVariables.IsPowerSavingMode)
                {
                    STDMode.IsChecked = false;
                    PowerMode.IsChecked = true;
                }
                else
                {
                    STDMode.IsChecked = true;
                    PowerMode.IsChecked = false;
                }

                if (DisplayVariables.IsHDRNative)
                {
                    HDRCB.IsEnabled = true;
                }
                else
                {
                    HDRCB.IsEnabled = false;
                }
            }
            else
            {
                isEnableSystemSettingsPage(false);
            }
        }

        /// <summary>
        /// Only the chosen box is set here. STDMode_Checked and PowerMode_Checked are where the
        /// opposite box gets cleared.
        /// </summary>
        public void SetNormalPowerMode(bool isNormal)
        {
            if (isNormal)
            {
                STDMode.IsChecked = true;
            }
            else
            {
                PowerMode.IsChecked = true;
            }
        }

        public void SetLanguageAndStringUI()
        {
            SetLanguageDictionary();
        }

        /// <summary>
        /// Runs synchronously on the UI thread. ROG and Standard get the same bold SegoeUI heading
        /// and ProArt gets a normal-weight CenturyGothicPro. Any other theme leaves the label font
        /// unchanged.
        /// </summary>
        public void SetThemeStyle()
        {
            Action updateUIAction = () =>
            {
                if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                {
                    SystemSettingsLabel.FontFamily = new FontFamily("SegoeUI");
                    SystemSettingsLabel.FontWeight = FontWeights.Bold;
                }
                else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
                {
                    SystemSettingsLabel.FontFamily = new FontFamily("SegoeUI");
                    SystemSettingsLabel.FontWeight = FontWeights.Bold;
                }
                else if(DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
                {
                    SystemSettingsLabel.FontFamily = new FontFamily("CenturyGothicPro");
                    SystemSettingsLabel.FontWeight = FontWeights.Normal;
                }
            };
            this.Dispatcher.Invoke(updateUIAction);
        }

        /// <summary>
        /// Only the false case does anything: standard mode is checked first, then both power
        /// buttons and the HDR box are disabled. Passing true leaves every control as it is.
        /// </summary>
        public void isEnableSystemSettingsPage(bool isEnable)
        {
            if(!isEnable)
            {
                STDMode.IsChecked = true;
                STDMode.IsEnabled = false;
                PowerMode.IsEnabled = false;

                HDRCB.IsEnabled = false;
            }
        }

        #region Variable
        /// <summary>
        /// Owner window, whose Height and Width size the power-saving confirmation dialog.
        /// </summary>
        private MainWindow mainWindow;

        /// <summary>
        /// Monitor handle used for every VCP power-saving write. It is IntPtr.Zero until
        /// SetPresentMonitor runs.
        /// </summary>
        private IntPtr hMonitor;
        #endregion

        #region ======== Provide for Other Class =========
        public void SetPresentMonitor(IntPtr monitor)
        {
            hMonitor = monitor;
        }

        /// <summary>
        /// The handle is stored before LoadStatus, so any VCP write from this point on targets the
        /// newly shown monitor.
        /// </summary>
        public void PagePreNavigate(IntPtr displayPtr)
        {
            SystemSettingsGrid.Visibility = Visibility.Visible;

            SetPresentMonitor(displayPtr);
            LoadStatus();
        }

        /// <summary>
        /// Mode 0 reports HDR, mode 1 reports power saving, and any other mode changes nothing.
        /// Example: (0, true) checks HDR, forces standard mode and locks both power buttons. (1,
        /// true) selects power saving and locks that button, so only standard can be picked.
        /// Whichever button is selected is disabled so it cannot be clicked again. The work runs
        /// through the dispatcher, so callers on other threads are allowed.
        /// </summary>
        public void SetHDRAndPowerMode(uint mode, bool isEnable)
        {
            Action updateUIAction = () =>
            {
                if (mode == 0)
                {
                    if (isEnable)
                    {
                        HDRCB.IsChecked = true;
                        STDMode.IsChecked = true;
                        STDMode.IsEnabled = false;
                        PowerMode.IsEnabled = false;
                    }
                    else
                    {
                        HDRCB.IsChecked = false;
                        STDMode.IsChecked = true;
                        PowerMode.IsEnabled = true;
                    }
                }
                else if(mode == 1)
                {
                    if (isEnable)
                    {
                        STDMode.IsChecked = false;
                        STDMode.IsEnabled = true;
                        PowerMode.IsChecked = true;
                        PowerMode.IsEnabled = false;
                    }
                    else
                    {
                        STDMode.IsChecked = true;
                        STDMode.IsEnabled = false;
                        PowerMode.IsChecked = false;
                        PowerMode.IsEnabled = true;
                    }
                }
            };
            this.Dispatcher.Invoke(updateUIAction);
        }

        public void SetPowerSavingFunction(ProductLine deviceSeries)
        {
            // Portable and LightBar lines have no power-saving section, so all nine related
            // controls are hidden. Hidden, unlike Collapsed, keeps their layout space.
            if (deviceSeries == ProductLine.Portable || deviceSeries == ProductLine.LightBar)
            {
                PowerSettings.Visibility = Visibility.Hidden;
                SelectPowerMode.Visibility = Visibility.Hidden;
                STDModeLabel.Visibility = Visibility.Hidden;
                STDModeDescripte.Visibility = Visibility.Hidden;
                STDMode.Visibility = Visibility.Hidden;
                PowerMode.Visibility = Visibility.Hidden;
                PowerModeLabel.Visibility = Visibility.Hidden;
                PowerModeDescripte.Visibility = Visibility.Hidden;
                PowerLine.Visibility = Visibility.Hidden;
            }
            else
            {
                PowerSettings.Visibility = Visibility.Visible;
                SelectPowerMode.Visibility = Visibility.Visible;
                STDModeLabel.Visibility = Visibility.Visible;
                STDModeDescripte.Visibility = Visibility.Visible;
                STDMode.Visibility = Visibility.Visible;
                PowerMode.Visibility = Visibility.Visible;
                PowerModeLabel.Visibility = Visibility.Visible;
                PowerModeDescripte.Visibility = Visibility.Visible;
                PowerLine.Visibility = Visibility.Visible;

                string label;

                // MainStream and ProArt use level-style wording (normal/deep), and every other
                // visible line uses the standard/power-saving strings. SetResourceReference binds
                // to the resource key instead of copying the text, so a later swap of the language
                // dictionary updates these labels.
                if(deviceSeries == ProductLine.MainStream || deviceSeries == ProductLine.ProArt)
                {
                    label = "NormalLevel_String";
                    STDModeLabel.SetResourceReference(Label.ContentProperty, label);
                    label = "DeepLevel_String";
                    PowerModeLabel.SetResourceReference(Label.ContentProperty, label);

                    label = "MainStreamPowerSettings_String";
                    PowerSettings.SetResourceReference(Label.ContentProperty, label);
                    label = "MainStreamPowerSettingsDescript_String";
                    SelectPowerMode.SetResourceReference(Label.ContentProperty, label);
                    label = "MainStreamStandardModeDescript_String";
                    STDModeDescripte.SetResourceReference(Label.ContentProperty, label);
                    label = "MainStreamPowerSavingDescript_String";
                    PowerModeDescripte.SetResourceReference(Label.ContentProperty, label);
                }
                else
                {
                    label = "StandardMode_String";
                    STDModeLabel.SetResourceReference(Label.ContentProperty, label);
                    label = "PowerSaving_String";
                    PowerModeLabel.SetResourceReference(Label.ContentProperty, label);

                    label = "PowerSettings_String";
                    PowerSettings.SetResourceReference(Label.ContentProperty, label);
                    label = "PowerSettingsDescript_String";
                    SelectPowerMode.SetResourceReference(Label.ContentProperty, label);
                    label = "StandardModeDescript_String";
                    STDModeDescripte.SetResourceReference(Label.ContentProperty, label);
                    label = "PowerSavingDescript_String";
                    PowerModeDescripte.SetResourceReference(Label.ContentProperty, label);
                }
                
            }
        }

        /// <summary>
        /// Re-reads each external state this page mirrors. The three loads do not depend on one
        /// another.
        /// </summary>
        public void LoadStatus()
        {
            LoadHDRSupport();
            LoadBackgroundColor();
            LoadTaskBar();
        }
        #endregion

        #region ======== Provide Status =========
        /// <summary>
        /// HDR is offered only when the power line reports Online and the panel supports HDR
        /// natively; in that case the box mirrors DisplayVariables.IsEnableHDR. On any other power
        /// status the box is unchecked and disabled. Unchecking a box that was checked raises
        /// Unchecked, so HDR_Unchecked may send an HDR-off request from here.
        /// </summary>
        public void LoadHDRSupport()
        {
            var Power_Status = new PowerStatus();

            PowerStatus.PowerLineStatus cableStatus = Power_Status.powerLineStatus;

            Trace.WriteLine("[DisplayWidgetCenter::LoadHDRSupport] Power Cable Status: " + cableStatus.ToString() + "  IsHDRNative: " + DisplayVariables.IsHDRNative.ToString());

            if (cableStatus == PowerStatus.PowerLineStatus.Online && DisplayVariables.IsHDRNative)
            {
                HDRCB.IsEnabled = true;

                if (DisplayVariables.IsEnableHDR)
                {
                    HDRCB.IsChecked = true;
                }
                else
                {
                    HDRCB.IsChecked = false;
                }
            }
            else
            {
                HDRCB.IsChecked = false;
                HDRCB.IsEnabled = false;
            }
        }

        public void LoadBackgroundColor()
        {
            // This read runs on the calling thread, while the apps read below runs inside the
            // dispatcher action. For both values, a missing value returns the -1 default, which is
            // not 0 and therefore shows as light.
            int Winres = (int)Registry.GetValue(@"HKEY_CURRENT_USER\SOFTWARE\Microsoft\Windows\CurrentVersion\Themes\Personalize", "SystemUsesLightTheme", -1);

            Action updateUIAction = () =>
            {
                if (Winres == 0)
                {
                    WinDark.IsChecked = true;
                }
                else
                {
                    WinLight.IsChecked = true;
                }

                int Appres = (int)Registry.GetValue(@"HKEY_CURRENT_USER\SOFTWARE\Microsoft\Windows\CurrentVersion\Themes\Personalize", "AppsUseLightTheme", -1);
                if (Appres == 0)
                {
                    AppDark.IsChecked = true;
                }
                else
                {
                    AppLight.IsChecked = true;
                }
            };
            this.Dispatcher.Invoke(updateUIAction);
        }

        public void LoadTaskBar()
        {
            // cbSize must hold the managed struct size so the shell accepts pData. No other field
            // is needed for a state query.
            APPBARDATA pData = new APPBARDATA();
            pData.cbSize = Marshal.SizeOf(typeof(APPBARDATA));
            Trace.WriteLine("[DisplayWidgetCenter::TaskBar] TaskBar Status: " + SHAppBarMessage(ABM_GETSTATE, ref pData).ToString());

            // The state is queried again for each test instead of being reused. Only 0 and 1
            // change the box, so a result with other bits set matches neither branch and leaves
            // the box as it was.
            if (SHAppBarMessage(ABM_GETSTATE, ref pData) == 1)
            {
                Action updateUIAction = () =>
                {
                    AutoHideCB.IsChecked = true;
                };
                this.Dispatcher.Invoke(updateUIAction);
            }
            else if (SHAppBarMessage(ABM_GETSTATE, ref pData) == 0)
            {
                Action updateUIAction = () =>
                {
                    AutoHideCB.IsChecked = false;
                };
                this.Dispatcher.Invoke(updateUIAction);
            }
        }
        #endregion

        #region ======== AutoHide =========
        /// <summary>
        /// Writes auto-hide (lParam 1) to the taskbar, then waits half of Delay_Time on the UI
        /// thread. If the state read back is not exactly 1, it resends once. Integer division
        /// rounds the wait down, for example 301 becomes 150 ms.
        /// </summary>
        private void AutoHide_Checked(object sender, RoutedEventArgs e)
        {
            APPBARDATA pData = new APPBARDATA();
            pData.cbSize = Marshal.SizeOf(typeof(APPBARDATA));

            pData.lParam = 1;   //1: checked, 0: unchecked
            SHAppBarMessage(ABM_SETSTATE, ref pData);
            Trace.WriteLine("[DisplayWidgetCenter::TaskBar] Set TaskBar: " + pData.lParam + ", TaskBar Status: " + SHAppBarMessage(ABM_GETSTATE, ref pData).ToString());
            Thread.Sleep(MainWindow.PresentMonitor.Delay_Time/2);
            if (SHAppBarMessage(ABM_GETSTATE, ref pData) != 1)
            {
                Trace.WriteLine("[DisplayWidgetCenter::TaskBar] Re-Set TaskBar: " + pData.lParam + ", TaskBar Status: " + SHAppBarMessage(ABM_GETSTATE, ref pData).ToString());
                pData.lParam = 1;   //1: checked, 0: unchecked
                SHAppBarMessage(ABM_SETSTATE, ref pData);
            }
        }

        /// <summary>
        /// Mirror of AutoHide_Checked: lParam 0 turns auto-hide off, with one resend if the
        /// read-back state is not 0.
        /// </summary>
        private void AutoHide_Unchecked(object sender, RoutedEventArgs e)
        {
            APPBARDATA pData = new APPBARDATA();
            pData.cbSize = Marshal.SizeOf(typeof(APPBARDATA));

            pData.lParam = 0;   //1: checked, 0: unchecked
            SHAppBarMessage(ABM_SETSTATE, ref pData);
            Trace.WriteLine("[DisplayWidgetCenter::TaskBar] Set TaskBar: " + pData.lParam + ", TaskBar Status: " + SHAppBarMessage(ABM_GETSTATE, ref pData).ToString());
            Thread.Sleep(MainWindow.PresentMonitor.Delay_Time / 2);
            if (SHAppBarMessage(ABM_GETSTATE, ref pData) != 0)
            {
                Trace.WriteLine("[DisplayWidgetCenter::TaskBar] Re-Set TaskBar: " + pData.lParam + ", TaskBar Status: " + SHAppBarMessage(ABM_GETSTATE, ref pData).ToString());
                pData.lParam = 0;   //1: checked, 0: unchecked
                SHAppBarMessage(ABM_SETSTATE, ref pData);
            }
        }
        #endregion

        #region ======== HDR =========
        /// <summary>
        /// Sends HDR on (1) for the current device name, then forces standard mode and locks both
        /// power buttons, so power saving cannot be chosen while HDR is on.
        /// </summary>
        private void HDR_Checked(object sender, RoutedEventArgs e)
        {

            getHDRInfo.SetDeviceHDRStatus(1, DeviceStatus.DeviceName);

            // go to HDR mode
            STDMode.IsChecked = true;
            STDMode.IsEnabled = false;
            PowerMode.IsEnabled = false;
        }

        /// <summary>
        /// Sends HDR off (0) only. The power buttons stay locked here; SetHDRAndPowerMode(0, false)
        /// is the path in this class that re-enables PowerMode.
        /// </summary>
        private void HDR_Unchecked(object sender, RoutedEventArgs e)
        {
            getHDRInfo.SetDeviceHDRStatus(0, DeviceStatus.DeviceName);
        }
        #endregion

        #region ======== StandardMode / PowerSavingMode =========
        /// <summary>
        /// Tells the monitor to leave power saving (VCP value 0). Clearing isfirstInit makes later
        /// PowerMode checks ask for confirmation. The now-selected standard button is disabled and
        /// PowerMode is enabled.
        /// </summary>
        private void STDMode_Checked(object sender, RoutedEventArgs e)
        {
            PowerMode.IsChecked = false;
            vcpAPI.SetPowerSaving(hMonitor, 0);

            isfirstInit = false;

            STDMode.IsEnabled = false;
            PowerMode.IsEnabled = true;

            DisplayVariables.IsPowerSavingMode = false;
        }

        /// <summary>
        /// The UI and the DisplayVariables flag switch to power saving before the user answers. On
        /// first init nothing more happens and nothing is sent to the monitor. Otherwise a modal
        /// OkCancelWindow asks for confirmation, and MainStream/ProArt use their own message text.
        /// Ok sends VCP 1. Cancel sends VCP 0 and re-checks STDMode, and the Checked event this
        /// raises is how the flag can return to false.
        /// </summary>
        private void PowerMode_Checked(object sender, RoutedEventArgs e)
        {
            STDMode.IsChecked = false;
            STDMode.IsEnabled = true;
            PowerMode.IsEnabled = true;
            DisplayVariables.IsPowerSavingMode = true;

            if (!isfirstInit)
            {
                string PsTitle = DeviceStatus.DeviceLanguageDictionary["PowerSaving_String"] as string;
                string PsText = DeviceStatus.DeviceLanguageDictionary["SwitchMode_String"] as string;
                if (DeviceStatus.Series == ProductLine.MainStream || DeviceStatus.Series == ProductLine.ProArt)
                {
                    PsText = DeviceStatus.DeviceLanguageDictionary["MainStreamSwitchMode_String"] as string;
                }
                string BtnText = DeviceStatus.DeviceLanguageDictionary["Confirm_String"] as string;
                OkCancelWindow wPsWnd = new OkCancelWindow(mainWindow.Height, mainWindow.Width, OkCancelWindow.WindowId.PowerSavingWindow, PsTitle, PsText);
                wPsWnd.ButtonOk.Content = BtnText;
                wPsWnd.ShowDialog();

                if (wPsWnd.Result == OkCancelWindow.ResultType.Ok)
                {
                    // Ok
                    SetPowerSavingMode();
                }
                else
                {
                    // Cancel
                    SetNormalMode();
                }
            }

            isfirstInit = false;
        }

        /// <summary>
        /// A failing VCP write is logged and swallowed. PowerMode is already checked at this point,
        /// so setting it again raises no new event.
        /// </summary>
        private void SetPowerSavingMode()
        {
            try
            {
                vcpAPI.SetPowerSaving(hMonitor, 1);
                PowerMode.IsChecked = true;
            }
            catch
            {
                Trace.WriteLine("[DisplayWidgetCenter::BtnConfirm_Click] Set PowerSaving Crash !");
            }
        }

        /// <summary>
        /// VCP 0 is sent first and STDMode is checked only if that write returns. If the write
        /// throws, the log line is the only trace and the UI stays in power saving.
        /// </summary>
        private void SetNormalMode()
        {
            try
            {
                vcpAPI.SetPowerSaving(hMonitor, 0);
                STDMode.IsChecked = true;
                Trace.WriteLine("[DisplayWidgetCenter::BtnCancel_Click] Back to STD Mode !!");
            }
            catch
            {
                Trace.WriteLine("[DisplayWidgetCenter::BtnCancel_Click] Back to STD Mode Crash !");
            }
        }
        #endregion

        #region ======== LightDark =========
        /// <summary>
        /// Clears and unlocks the dark option and locks the light one so it cannot be re-clicked,
        /// then writes SystemUsesLightTheme = 1 as a DWORD. After half of Delay_Time the value is
        /// read back and written once more only if it reads 0. A missing value reads -1 and is not
        /// retried.
        /// </summary>
        private void WinLight_Checked(object sender, RoutedEventArgs e)
        {
            WinDark.IsChecked = false;
            WinDark.IsEnabled = true;
            WinLight.IsEnabled = false;

            Registry.SetValue(@"HKEY_CURRENT_USER\SOFTWARE\Microsoft\Windows\CurrentVersion\Themes\Personalize", "SystemUsesLightTheme", 1);

            // Set again!
            Thread.Sleep(MainWindow.PresentMonitor.Delay_Time / 2);
            if ((int)Registry.GetValue(@"HKEY_CURRENT_USER\SOFTWARE\Microsoft\Windows\CurrentVersion\Themes\Personalize", "SystemUsesLightTheme", -1) == 0)
            {
                Registry.SetValue(@"HKEY_CURRENT_USER\SOFTWARE\Microsoft\Windows\CurrentVersion\Themes\Personalize", "SystemUsesLightTheme", 1);
            }
        }

        /// <summary>
        /// Same sequence for dark: the value is 0, with one rewrite if it reads back 1.
        /// </summary>
        private void WinDark_Checked(object sender, RoutedEventArgs e)
        {
            WinLight.IsEnabled = true;
            WinLight.IsChecked = false;
            WinDark.IsEnabled = false;

            Registry.SetValue(@"HKEY_CURRENT_USER\SOFTWARE\Microsoft\Windows\CurrentVersion\Themes\Personalize", "SystemUsesLightTheme", 0);

            // Set again!
            Thread.Sleep(MainWindow.PresentMonitor.Delay_Time / 2);
            if ((int)Registry.GetValue(@"HKEY_CURRENT_USER\SOFTWARE\Microsoft\Windows\CurrentVersion\Themes\Personalize", "SystemUsesLightTheme", -1) == 1)
            {
                Registry.SetValue(@"HKEY_CURRENT_USER\SOFTWARE\Microsoft\Windows\CurrentVersion\Themes\Personalize", "SystemUsesLightTheme", 0);
            }
        }

        /// <summary>
        /// Same sequence for the apps theme value AppsUseLightTheme, set to 1 and rewritten once if
        /// it reads back 0.
        /// </summary>
        private void AppLight_Checked(object sender, RoutedEventArgs e)
        {
            AppDark.IsChecked = false;
            AppDark.IsEnabled = true;
            AppLight.IsEnabled = false;

            Registry.SetValue(@"HKEY_CURRENT_USER\SOFTWARE\Microsoft\Windows\CurrentVersion\Themes\Personalize", "AppsUseLightTheme", 1);

            // Set again!
            Thread.Sleep(MainWindow.PresentMonitor.Delay_Time / 2);
            if ((int)Registry.GetValue(@"HKEY_CURRENT_USER\SOFTWARE\Microsoft\Windows\CurrentVersion\Themes\Personalize", "AppsUseLightTheme", -1) == 0)
            {
                Registry.SetValue(@"HKEY_CURRENT_USER\SOFTWARE\Microsoft\Windows\CurrentVersion\Themes\Personalize", "AppsUseLightTheme", 1);
            }
        }

        /// <summary>
        /// AppsUseLightTheme is set to 0 and rewritten once if it reads back 1.
        /// </summary>
        private void AppDark_Checked(object sender, RoutedEventArgs e)
        {
            AppLight.IsEnabled = true;
            AppLight.IsChecked = false;
            AppDark.IsEnabled = false;
            Registry.SetValue(@"HKEY_CURRENT_USER\SOFTWARE\Microsoft\Windows\CurrentVersion\Themes\Personalize", "AppsUseLightTheme", 0);

            // Set again!
            Thread.Sleep(MainWindow.PresentMonitor.Delay_Time / 2);
            if ((int)Registry.GetValue(@"HKEY_CURRENT_USER\SOFTWARE\Microsoft\Windows\CurrentVersion\Themes\Personalize", "AppsUseLightTheme", -1) == 1)
            {
                Registry.SetValue(@"HKEY_CURRENT_USER\SOFTWARE\Microsoft\Windows\CurrentVersion\Themes\Personalize", "AppsUseLightTheme", 0);
            }
        }
        #endregion


        /// <summary>
        /// Act like SHARDAPPBARDATA Struct
        /// </summary>
        private struct APPBARDATA
        {
            /// <summary>
            /// Field order follows the native APPBARDATA, because the struct is marshalled by
            /// reference in this sequential layout. cbSize tells the shell how large the caller's
            /// struct is.
            /// </summary>
            public int cbSize;
            public IntPtr hWnd;
            public int uCallbackMessage;
            public int uEdge;
            public RECT rc;
            /// <summary>
            /// For ABM_SETSTATE this carries the new state: 1 for auto-hide, 0 for off.
            /// </summary>
            public int lParam;   //message specific
        }

        /// <summary>
        /// Act like RECT Struct
        /// </summary>
        private struct RECT
        {
            /// <summary>
            /// Same four-int left, top, right, bottom order as the Win32 RECT. Here it is used only
            /// inside APPBARDATA.
            /// </summary>
            public int left;
            public int top;
            public int right;
            public int bottom;
        }
    }
}
