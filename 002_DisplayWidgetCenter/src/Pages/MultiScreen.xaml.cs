/*
 * Drives a settings page for a monitor's multi-window, PIP/PBP and KVM features, and keeps its
 * check boxes and radio buttons in step with stored user values and with modes read from the
 * display. The constructor builds the UI, restores the hotkey check boxes and builds the hotkey
 * label from them. Each time the page is shown, PagePreNavigate stores the monitor handle in
 * hMonitor and then calls LoadStatus, which loads the multi-frame layout and then queries the
 * display through vcpAPI for PIP/PBP and KVM modes. The VCP loaders hide sections or disable
 * choices when the device series or the returned values rule them out. The language setup sets the
 * label widths and margins for each language and rebuilds the hotkey highlight.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Shell;
using System.Windows.Threading;

namespace DisplayWidgetCenter
{
    /// <summary>
    /// MultiScreen.xaml 的互動邏輯
    /// </summary>
    public partial class MultiScreen : BasePage
    {
        /// <summary>
        /// Order matters here: controls must exist (InitializeComponent) before handlers are
        /// connected and before InitialMode ticks MultiFrame, and the four hotkey check boxes must
        /// be restored from UserVariables before SetHotKeySetLabel reads them to build the label
        /// text.
        /// </summary>
        public MultiScreen(MainWindow mainWin)
        {
            // Get the main window
            mainWindow = mainWin;
            // Makes the first LoadStatus call force the multi-frame switch on, once.
            isInitial = true;
            InitializeComponent();
            ConnectEventHandlers();
            InitialMode(true);
            DataContext = new MainViewModel();
            // The hook's key-down events go to KeyBoardHook_KeyDown until CloseMultiScreenWindow
            // stops the hook.
            keyBoardHook.KeyDownEvent += KeyBoardHook_KeyDown;
            CtrlCB.IsChecked = UserVariables.UCtrlFlag;
            AltCB.IsChecked = UserVariables.UAltFlag;
            ShiftCB.IsChecked = UserVariables.UShiftFlag;
            LeftCB.IsChecked = UserVariables.ULeftFlag;
            SetKVMKeyGroup();
            SetHotKeySetLabel();
        }

        /// <summary>
        /// Used to pass requests back to the host window through CallFromPage.
        /// </summary>
        MainWindow mainWindow;
        /// <summary>
        /// Read by LoadMultiFrameSettings and CloseMultiScreenWindow; it has to be assigned before
        /// LoadMultiFrameSettings runs, or SetControlFrameUI throws a NullReferenceException.
        /// </summary>
        MultiFrameWindow multiFrameWindow;
        /// <summary>
        /// Monitor handle passed to every vcpAPI query; set through SetHandler or
        /// SetPresentMonitor, which do the same thing.
        /// </summary>
        IntPtr hMonitor;
        bool isInitial;
        uint selectCount;
        bool isOverCount;
        bool isMultiFrameWindowShow;
        uint PIPPBPMode;
        uint Pre_PIPPBPMode;
        uint PIPPBPNumber;
        public int GVMode1;
        public int GVMode2;
        public int PIPPBPSource1;
        public int PIPPBPSource2;

        // KVMSwitch VcpAPI
        VCPAPI vcpAPI = new VCPAPI();
        AppEvent appEvent = new AppEvent();
        KeyBoardHook keyBoardHook = new KeyBoardHook();
        UserConfigClass userConfigClass = new UserConfigClass();
        /// <summary>
        /// Holds the triple {1, 2, 13}, the same layout that LoadMultiFrameSettings falls back to
        /// for the {1,13,13} and {2,13,13} cases.
        /// </summary>
        uint[] MultiFrameValue = new uint[3] { 1, 2, 13 };

        /// <summary>
        /// Casts DataContext, so it throws InvalidCastException if DataContext is ever set to
        /// something other than a MainViewModel.
        /// </summary>
        private MainViewModel ViewModel
        {
            get { return (MainViewModel)DataContext; }
        }

        /// <summary>
        /// Reapplies each switch's look from its current check state; a null (indeterminate)
        /// IsChecked counts as off.
        /// </summary>
        public void SetThemeStyle()
        {
            SetMultiFrameSwitchStatus(MultiFrameCB.IsChecked == true);
            SetPIPPBPSwitchStatus(PIPPBPCB.IsChecked == true);
            SetKVMSwitchStatus(KVMCB.IsChecked == true);
        }

        /// <summary>
        /// On the first call it only ticks MultiFrame. On later calls, a checked MultiFrameCB is
        /// cleared and set again so that its Unchecked and Checked events fire and their handlers
        /// reapply state. An unchecked box is left alone.
        /// </summary>
        public void InitialMode(bool isFirstInit)
        {
            if (isFirstInit) MultiFrame.IsChecked = true;
            else
            {
                if (MultiFrameCB.IsChecked == true)
                {
                    MultiFrameCB.IsChecked = false;
                    MultiFrameCB.IsChecked = true;
                }
            }
        }

        public void CloseMultiScreenWindow()
        {
            // The frame window is optional, so it is closed only if one exists; the keyboard hook
            // is stopped in every case.
            if (multiFrameWindow != null) multiFrameWindow.Close();
            keyBoardHook.Stop();
        }

        public void SetHandler(IntPtr monitor)
        {
            hMonitor = monitor;
        }

        /// <summary>
        /// Both branches send the same request to the main window and differ only in the final
        /// enable flag.
        /// </summary>
        public void Set_MainWindow_AutoCheckStartStop(bool isEnable)
        {
            if (isEnable)
            {
                mainWindow.CallFromPage(MainWindow.ControlBehavior.MultiScreen, MainWindow.ControlBehavior.SetAutoCheckStartStop, 0, "", true);
            }
            else
            {
                mainWindow.CallFromPage(MainWindow.ControlBehavior.MultiScreen, MainWindow.ControlBehavior.SetAutoCheckStartStop, 0, "", false);
            }
        }

        #region ----- CVCID : Initial & Load Settings -----
        //*************** CVCID : Initial & Load Settings ***************//
        public void LoadStatus()
        {
            // Only the first load forces multi-frame on; later loads keep whatever the user left
            // checked.
            if (isInitial)
            {
                MultiFrameCB.IsChecked = true;
                isInitial = false;
            }

            // The stored frame layout is applied only while multi-frame is on, but the PIP/PBP and
            // KVM queries below run on every call.
            if (MultiFrameCB.IsChecked == true) LoadMultiFrameSettings();

            LoadPIPPBP();

            LoadKVM();
        }

        private void LoadMultiFrameSettings()
        {
            // Each of the three stored values ticks its matching style radio button; a value
            // outside 1–13 ticks nothing.
            LoadAndSetMultiFrameSettings(UserVariables.UMFrameValue1);
            LoadAndSetMultiFrameSettings(UserVariables.UMFrameValue2);
            LoadAndSetMultiFrameSettings(UserVariables.UMFrameValue3);

            uint[] MFValues = new uint[3] { UserVariables.UMFrameValue1, UserVariables.UMFrameValue2, UserVariables.UMFrameValue3 };

            // Normalizes the three slot values before they go to the frame window. If the first
            // two are both 2, or the first and third are both 13, only slot 0 becomes 1: {2,2,7}
            // gives {1,2,7}, and {13,13,13} gives {1,13,13}.
            if ((MFValues[0] == 2 && MFValues[1] == 2) || (MFValues[0] == 13 && MFValues[2] == 13))
            {
                MFValues[0] = 1;
            }
            else if ((MFValues[0] == 1 && MFValues[1] == 13 && MFValues[2] == 13) 
                || (MFValues[0] == 2 && MFValues[1] == 13 && MFValues[2] == 13))
            {
                // {1,13,13} and {2,13,13} both become the fixed layout {1,2,13}.
                MFValues[0] = 1;
                MFValues[1] = 2;
                MFValues[2] = 13;
            }
            else if (MFValues[1] == 13 && MFValues[2] == 13)
            {
                // Any other {a,13,13} moves a into slot 1 before slot 0 is overwritten with 1, so
                // {5,13,13} becomes {1,5,13}. The order of these assignments matters.
                MFValues[1] = MFValues[0];
                MFValues[2] = 13;
                MFValues[0] = 1;
            }

            // Uses the normalized copy; the values in UserVariables are not changed.
            multiFrameWindow.SetControlFrameUI(MFValues);
            
        }

        private void LoadAndSetMultiFrameSettings(uint value)
        {
            switch (value)
            {
                case 1:
                    MultiFrameStyle1.IsChecked = true;
                    break;
                case 2:
                    MultiFrameStyle2.IsChecked = true;
                    break;
                case 3:
                    MultiFrameStyle3.IsChecked = true;
                    break;
                case 4:
                    MultiFrameStyle4.IsChecked = true;
                    break;
                case 5:
                    MultiFrameStyle5.IsChecked = true;
                    break;
                case 6:
                    MultiFrameStyle6.IsChecked = true;
                    break;
                case 7:
                    MultiFrameStyle7.IsChecked = true;
                    break;
                case 8:
                    MultiFrameStyle8.IsChecked = true;
                    break;
                case 9:
                    MultiFrameStyle9.IsChecked = true;
                    break;
                case 10:
                    MultiFrameStyle10.IsChecked = true;
                    break;
                case 11:
                    MultiFrameStyle11.IsChecked = true;
                    break;
                case 12:
                    MultiFrameStyle12.IsChecked = true;
                    break;
                case 13:
                    MultiFrameStyle13.IsChecked = true;
                    break;
            }
        }

        private void LoadPIPPBP()
        {
            // This local shadows the PIPPBPMode field, so the mode read here never reaches the
            // field.
            uint PIPPBPMode = 0;
            uint MAX = 0;
            // In debug mode nothing is queried and visibility and margins stay as they are.
            if (MainWindow.IsDebugMode) return;

            // Resets to the visible layout first so that a section hidden on an earlier load can
            // come back; KVM sits at 246 when PIP/PBP is shown and moves to 123 when it is hidden.
            PIPPBP.Visibility = Visibility.Visible;
            KVM.Margin = new Thickness(246, 37, 0, 0);

            // Any series other than NONE or ProArt hides PIP/PBP without querying the display and
            // falls back to multi-frame.
            if (DeviceStatus.Series != ProductLine.NONE && DeviceStatus.Series != ProductLine.ProArt)
            {
                PIPPBP.Visibility = Visibility.Hidden;
                MultiFrame.IsChecked = true;
                KVM.Margin = new Thickness(123, 37, 0, 0);
                return;
            }

            // Fills in the current mode and the MAX value from the display for the monitor in
            // hMonitor.
            vcpAPI.GetPIPPBPMode(hMonitor, ref PIPPBPMode, ref MAX);

            // A mode above 8, or MAX equal to 0, 100, 254 or 255, hides the section and selects
            // multi-frame. The method does not return here, so the radio buttons below are still
            // set from the values read.
            if (PIPPBPMode > 8 || MAX == 0 || MAX == 100 || MAX == 254 || MAX == 255)
            {
                PIPPBP.Visibility = Visibility.Hidden;
                MultiFrame.IsChecked = true;
                KVM.Margin = new Thickness(123, 37, 0, 0);
            }

            // Dispatcher.Invoke runs the delegate on the UI thread and waits for it, so the
            // control updates finish before the PIPPBPCB check further down.
            Dispatcher.Invoke(delegate ()
            {
                // Any nonzero mode except 254 turns the switch on. Mode 254 turns it off and
                // disables it. Modes 8 and up, other than 254, select style 1: for example, mode 8
                // gives the switch on and style 1.
                if (PIPPBPMode > 0 && PIPPBPMode != 254) PIPPBPCB.IsChecked = true;
                switch (PIPPBPMode)
                {
                    case 1:
                        PIPPBPStyle1.IsChecked = true;
                        break;
                    case 2:
                        PIPPBPStyle2.IsChecked = true;
                        break;
                    case 3:
                        PIPPBPStyle3.IsChecked = true;
                        break;
                    case 4:
                        PIPPBPStyle4.IsChecked = true;
                        break;
                    case 5:
                        PIPPBPStyle5.IsChecked = true;
                        break;
                    case 6:
                        PIPPBPStyle6.IsChecked = true;
                        break;
                    case 7:
                        PIPPBPStyle7.IsChecked = true;
                        break;
                    case 254:
                        PIPPBPCB.IsChecked = false;
                        PIPPBPCB.IsEnabled = false;
                        break;
                    case 0:
                        break;
                    default:
                        PIPPBPStyle1.IsChecked = true;
                        break;
                }
            });

            Dispatcher.Invoke(delegate ()
            {
                // MAX 5 disables styles 6 and 7, MAX 6 disables only style 7, and every other MAX
                // enables both.
                switch (MAX)
                {
                    case 5:
                        PIPPBPStyle6.IsEnabled = false;
                        PIPPBPStyle7.IsEnabled = false;
                        break;
                    case 6:
                        PIPPBPStyle6.IsEnabled = true;
                        PIPPBPStyle7.IsEnabled = false;
                        break;
                    case 7:
                        PIPPBPStyle6.IsEnabled = true;
                        PIPPBPStyle7.IsEnabled = true;
                        break;
                    default:
                        PIPPBPStyle6.IsEnabled = true;
                        PIPPBPStyle7.IsEnabled = true;
                        break;
                }
            });

            // Runs after a mode of 0 or 254 left the switch off: styles are disabled, config
            // buttons hidden and the switch drawn as off.
            if (PIPPBPCB.IsChecked == false)
            {
                SetPIPPBPStyleStatus(false);
                SetAllPIPPBPConfigBTNHide();
                SetPIPPBPSwitchStatus(false);
                PIPPBPBTN1.Visibility = Visibility.Hidden;
            }
        }

        private void LoadKVM()
        {
            // Mode and MAX are both filled in by GetKVMMode below.
            uint KVMMode = 0;
            uint MAX = 0;
            if (MainWindow.IsDebugMode) return;

            // Unlike PIP/PBP, KVM is hidden for every series except NONE, including ProArt, and no
            // query is made.
            if (DeviceStatus.Series != ProductLine.NONE)
            {
                KVM.Visibility = Visibility.Hidden;
                return;
            }

            vcpAPI.GetKVMMode(hMonitor, ref KVMMode, ref MAX);

            // Same rejection values as PIP/PBP, with the mode limit at 3. The section is hidden,
            // but the switch below is still set from the mode.
            if (KVMMode > 3 || MAX == 0 || MAX == 100 || MAX == 255 || MAX == 254)
            {
                KVM.Visibility = Visibility.Hidden;
                MultiFrame.IsChecked = true;
            }
            // Mode 1 turns KVM on; modes 2 and 3 turn it off; 254 turns it off and disables it; 0
            // and any other value leave the check box as it was.
            switch (KVMMode)
            {
                case 1:
                    KVMCB.IsChecked = true;
                    break;
                case 2:
                    KVMCB.IsChecked = false;
                    break;
                case 3:
                    KVMCB.IsChecked = false;
                    break;
                case 254:
                    KVMCB.IsChecked = false;
                    KVMCB.IsEnabled = false;
                    break;
                case 0:
                    break;
            }
        }

        public void SetPresentMonitor(IntPtr monitor)
        {
            hMonitor = monitor;
        }

        public void PagePreNavigate(IntPtr displayPtr)
        {
            // The handle is stored before LoadStatus so that the VCP queries go to the monitor
            // being navigated to.
            MultiScreenGrid.Visibility = Visibility.Visible;
            SetPresentMonitor(displayPtr);
            LoadStatus();
        }
        #endregion

        #region ----- CVCID : Change Page Setting -----
        //*************** CVCID : Change Page Setting ***************//
        public void SetLanguageAndStringUI()
        {
            // The language dictionary is loaded first, then the language-specific positions are
            // applied.
            SetLanguageDictionary();
            SetStringUI();
        }

        private void SetStringUI()
        {
            // For each language, HotkeySetLabel's left margin is SwitchHotkeyLabel's width plus
            // 25, so the hotkey text starts just after its caption: French width 160 gives margin
            // 185. The default case moves only SmartKVMBtn, to the English position, and leaves
            // both labels as they were.
            switch (DeviceStatus.DeviceLanguageCode)
            {
                case (uint)BRIVERIAMonitorControlLanguage.ChineseT:
                    SmartKVMBtn.Margin = new Thickness(0, 0, 770, 97);
                    SwitchHotkeyLabel.Width = 70;
                    HotkeySetLabel.Margin = new Thickness(95, 106, 0, 0);
                    break;
                case (uint)BRIVERIAMonitorControlLanguage.English:
                    SmartKVMBtn.Margin = new Thickness(0, 0, 720, 97);
                    SwitchHotkeyLabel.Width = 70;
                    HotkeySetLabel.Margin = new Thickness(95, 106, 0, 0);
                    break;
                case (uint)BRIVERIAMonitorControlLanguage.French:
                    SmartKVMBtn.Margin = new Thickness(0, 0, 660, 97);
                    SwitchHotkeyLabel.Width = 160;
                    HotkeySetLabel.Margin = new Thickness(185, 106, 0, 0);
                    break;
                case (uint)BRIVERIAMonitorControlLanguage.German:
                    SmartKVMBtn.Margin = new Thickness(0, 0, 600, 97);
                    SwitchHotkeyLabel.Width = 150;
                    HotkeySetLabel.Margin = new Thickness(175, 106, 0, 0);
                    break;
                case (uint)BRIVERIAMonitorControlLanguage.Italian:
                    SmartKVMBtn.Margin = new Thickness(0, 0, 680, 97);
                    SwitchHotkeyLabel.Width = 70;
                    HotkeySetLabel.Margin = new Thickness(95, 106, 0, 0);
                    break;
                case (uint)BRIVERIAMonitorControlLanguage.Japanese:
                    SmartKVMBtn.Margin = new Thickness(0, 0, 660, 97);
                    SwitchHotkeyLabel.Width = 80;
                    HotkeySetLabel.Margin = new Thickness(105, 106, 0, 0);
                    break;
                case (uint)BRIVERIAMonitorControlLanguage.Korean:
                    SmartKVMBtn.Margin = new Thickness(0, 0, 590, 97);
                    SwitchHotkeyLabel.Width = 70;
                    HotkeySetLabel.Margin = new Thickness(95, 106, 0, 0);
                    break;
                case (uint)BRIVERIAMonitorControlLanguage.Portuguese:
                    SmartKVMBtn.Margin = new Thickness(0, 0, 640, 97);
                    SwitchHotkeyLabel.Width = 120;
                    HotkeySetLabel.Margin = new Thickness(145, 106, 0, 0);
                    break;
                case (uint)BRIVERIAMonitorControlLanguage.Russian:
                    SmartKVMBtn.Margin = new Thickness(0, 0, 550, 97);
                    SwitchHotkeyLabel.Width = 150;
                    HotkeySetLabel.Margin = new Thickness(175, 106, 0, 0);
                    break;
                case (uint)BRIVERIAMonitorControlLanguage.Spanish:
                    SmartKVMBtn.Margin = new Thickness(0, 0, 610, 97);
                    SwitchHotkeyLabel.Width = 175;
                    HotkeySetLabel.Margin = new Thickness(200, 106, 0, 0);
                    break;
                case (uint)BRIVERIAMonitorControlLanguage.Türkçe:
                    SmartKVMBtn.Margin = new Thickness(0, 0, 670, 97);
                    SwitchHotkeyLabel.Width = 100;
                    HotkeySetLabel.Margin = new Thickness(125, 106, 0, 0);
                    break;
                case (uint)BRIVERIAMonitorControlLanguage.ChineseS:
                    SmartKVMBtn.Margin = new Thickness(0, 0, 740, 97);
                    SwitchHotkeyLabel.Width = 60;
                    HotkeySetLabel.Margin = new Thickness(85, 106, 0, 0);
                    break;
                case (uint)BRIVERIAMonitorControlLanguage.Croatian:
                    SmartKVMBtn.Margin = new Thickness(0, 0, 670, 97);
                    SwitchHotkeyLabel.Width = 70;
                    HotkeySetLabel.Margin = new Thickness(95, 106, 0, 0);
                    break;
                case (uint)BRIVERIAMonitorControlLanguage.Czech:
                    SmartKVMBtn.Margin = new Thickness(0, 0, 660, 97);
                    SwitchHotkeyLabel.Width = 140;
                    HotkeySetLabel.Margin = new Thickness(165, 106, 0, 0);
                    break;
                case (uint)BRIVERIAMonitorControlLanguage.Dutch:
                    SmartKVMBtn.Margin = new Thickness(0, 0, 710, 97);
                    SwitchHotkeyLabel.Width = 70;
                    HotkeySetLabel.Margin = new Thickness(95, 106, 0, 0);
                    break;
                case (uint)BRIVERIAMonitorControlLanguage.Hungarian:
                    SmartKVMBtn.Margin = new Thickness(0, 0, 660, 97);
                    SwitchHotkeyLabel.Width = 120;
                    HotkeySetLabel.Margin = new Thickness(145, 106, 0, 0);
                    break;
                case (uint)BRIVERIAMonitorControlLanguage.Polish:
                    SmartKVMBtn.Margin = new Thickness(0, 0, 610, 97);
                    SwitchHotkeyLabel.Width = 120;
                    HotkeySetLabel.Margin = new Thickness(145, 106, 0, 0);
                    break;
                case (uint)BRIVERIAMonitorControlLanguage.Romanian:
                    SmartKVMBtn.Margin = new Thickness(0, 0, 570, 97);
                    SwitchHotkeyLabel.Width = 160;
                    HotkeySetLabel.Margin = new Thickness(185, 106, 0, 0);
                    break;
                case (uint)BRIVERIAMonitorControlLanguage.Thai:
                    SmartKVMBtn.Margin = new Thickness(0, 0, 710, 97);
                    SwitchHotkeyLabel.Width = 60;
                    HotkeySetLabel.Margin = new Thickness(85, 106, 0, 0);
                    break;
                case (uint)BRIVERIAMonitorControlLanguage.Ukrainian:
                    SmartKVMBtn.Margin = new Thickness(0, 0, 660, 97);
                    SwitchHotkeyLabel.Width = 130;
                    HotkeySetLabel.Margin = new Thickness(155, 106, 0, 0);
                    break;
                case (uint)BRIVERIAMonitorControlLanguage.Vietnamese:
                    SmartKVMBtn.Margin = new Thickness(0, 0, 610, 97);
                    SwitchHotkeyLabel.Width = 90;
                    HotkeySetLabel.Margin = new Thickness(115, 106, 0, 0);
                    break;
                case (uint)BRIVERIAMonitorControlLanguage.Indonesia:
                    SmartKVMBtn.Margin = new Thickness(0, 0, 695, 97);
                    SwitchHotkeyLabel.Width = 80;
                    HotkeySetLabel.Margin = new Thickness(105, 106, 0, 0);
                    break;
                case (uint)BRIVERIAMonitorControlLanguage.Farsi:
                    SmartKVMBtn.Margin = new Thickness(0, 0, 630, 97);
                    SwitchHotkeyLabel.Width = 70;
                    HotkeySetLabel.Margin = new Thickness(95, 106, 0, 0);
                    break;
                default:
                    SmartKVMBtn.Margin = new Thickness(0, 0, 720, 97);
                    break;
            }
            // Runs after the layout change so the hotkey check box highlight is redrawn for the
            // new language.
            ResetHotKeyCheckedColor();
        }

        private void SetHotKeySetLabel()
        {
            // Clearing first makes the appends below build the text from nothing. Content is an
            // object, so += on it does string concatenation.
            HotkeySetLabel.Content = "";
            // Checked keys are joined with " + " in the fixed order Ctrl, Alt, Shift, Left, and
            // the first one has no prefix. With Alt and Left checked, the text goes "" → "Alt" →
            // "Alt + Left".
            if (CtrlCB.IsChecked == true)
            {
                HotkeySetLabel.Content += "Ctrl";
            }
            if (AltCB.IsChecked == true)
            {
                if (CtrlCB.IsChecked == true)
                {
                    HotkeySetLabel.Content += " + Alt";
                }
                else if(CtrlCB.IsChecked == false)
                {
                    HotkeySetLabel.Content += "Alt";
                }
            }
            if (ShiftCB.IsChecked == true)
            {
                if (AltCB.IsChecked == true || CtrlCB.IsChecked == true)
                {
                    HotkeySetLabel.Content += " + Shift";
                }
                else if(AltCB.IsChecked ==false && CtrlCB.IsChecked == false)
                {
                    HotkeySetLabel.Content += "Shift";
                }
            }
            if (LeftCB.IsChecked == true)
            {
                if (AltCB.IsChecked == true || CtrlCB.IsChecked == true || ShiftCB.IsChecked == true)
                {
                    HotkeySetLabel.Content += " + Left";
                }
                else if(AltCB.IsChecked == false && CtrlCB.IsChecked == false && ShiftCB.IsChecked == false)
                {
                    HotkeySetLabel.Content += "Left";
                }
            }
        }

        #endregion
    }
}
