/*
 * Lets the user pick a picture mode and adjust picture sliders on the page, sending each change to
 * the monitor through vcpAPI. A mode button's Checked handler turns the button into a mode number
 * for the current DeviceStatus.Series. SetBehaviorBySaveStatus then either asks for confirmation
 * through CheckApplyStatus or calls SetSplendidMode straight away. SetSplendidMode shows the mode
 * label, sends the mode, locks the controls and starts ModeHandler on a new thread, which reloads
 * every setting and then unlocks the page on the UI thread. CurrentSettings.InitialFlag,
 * isByPassCommand and UserVariables.UIsSettingsChanged are shared by all of these and decide
 * whether a handler writes to the monitor or only updates the screen.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using DisplayWidgetCenter;
using DisplayWidgetCenter.CalibrationReport;


namespace DisplayWidgetCenter
{
    /// <summary>
    /// GameVisualPage.xaml 的交互逻辑
    /// </summary>
    public partial class GameVisualPage : BasePage
    {


        /// <summary>
        /// Collapses every mode name label so that SetSplendidMode can then show at most one. For a
        /// mode that no case matches, and for the three HDR presets, all labels stay collapsed.
        /// </summary>
        private void SetAllModeNameOFF()
        {
            RTSModeName.Visibility = System.Windows.Visibility.Collapsed;
            FPSModeName.Visibility = System.Windows.Visibility.Collapsed;
            CinemaModeName.Visibility = System.Windows.Visibility.Collapsed;
            MOBAModeName.Visibility = System.Windows.Visibility.Collapsed;
            SceneryModeName.Visibility = System.Windows.Visibility.Collapsed;
            sRGBModeName.Visibility = System.Windows.Visibility.Collapsed;
            RACINGModeName.Visibility = System.Windows.Visibility.Collapsed;
            USERModeName.Visibility = System.Windows.Visibility.Collapsed;
            STDModeName.Visibility = System.Windows.Visibility.Collapsed;
            DarkModeName.Visibility = System.Windows.Visibility.Collapsed;
            NightModeName.Visibility = System.Windows.Visibility.Collapsed;
            TheaterModeName.Visibility = System.Windows.Visibility.Collapsed;
            GameModeName.Visibility = System.Windows.Visibility.Collapsed;
            ReadingModeName.Visibility = System.Windows.Visibility.Collapsed;
            NativeModeName.Visibility = System.Windows.Visibility.Collapsed;
            AdobeRGBModeName.Visibility = System.Windows.Visibility.Collapsed;
            Rec2020ModeName.Visibility = System.Windows.Visibility.Collapsed;
            DCIP3ModeName.Visibility = System.Windows.Visibility.Collapsed;
            DICOMModeName.Visibility = System.Windows.Visibility.Collapsed;
            Rec709ModeName.Visibility = System.Windows.Visibility.Collapsed;
            User1ModeName.Visibility = System.Windows.Visibility.Collapsed;
            User2ModeName.Visibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Runs on the UI thread and does three things in order: it records the mode, shows the
        /// matching label and sends the mode unless a reload is in progress, then locks the page
        /// and hands the reload to ModeHandler. The mode is not checked against a range. A value
        /// that no case matches, such as 0 from a button with no mapping, still locks the page and
        /// starts the reload. PresentMode is stored first because ModeHandler reads it from
        /// CurrentSettings.
        /// </summary>
        public void SetSplendidMode(uint mode)
        {
            //Set Current PresentMode
            CurrentSettings.PresentMode = mode;


            //Set All Name OFF
            SetAllModeNameOFF();


            //Set the Behavior When Click
            switch (DeviceStatus.Series)
            {
                // Gaming maps 0x01 to 0x08 to its own labels. For example, 0x06 shows RTSModeName
                // and, outside a reload, sends 6 to the monitor.
                case ProductLine.Gaming:
                    Trace.WriteLine("[DisplayWidgetCenter::Standard_Checked] ROG PresentMode: " + mode.ToString());
                    switch (mode)
                    {
                        case 0x01:
                            CinemaModeName.Visibility = System.Windows.Visibility.Visible;
                            // While InitialFlag is set, for example during ModeHandler's reload,
                            // only the label changes and no mode command is sent. The same check
                            // guards every case below.
                            if (!CurrentSettings.InitialFlag)
                            {
                                vcpAPI.SetSplendid(hMonitor, mode);
                            }
                            break;
                        case 0x02:
                            SceneryModeName.Visibility = System.Windows.Visibility.Visible;
                            if (!CurrentSettings.InitialFlag)
                            {
                                vcpAPI.SetSplendid(hMonitor, mode);
                            }
                            break;
                        case 0x03:
                            sRGBModeName.Visibility = System.Windows.Visibility.Visible;
                            if (!CurrentSettings.InitialFlag)
                            {
                                vcpAPI.SetSplendid(hMonitor, mode);
                            }
                            break;
                        case 0x04:
                            USERModeName.Visibility = System.Windows.Visibility.Visible;
                            if (!CurrentSettings.InitialFlag)
                            {
                                vcpAPI.SetSplendid(hMonitor, mode);
                            }
                            break;
                        case 0x05:
                            RACINGModeName.Visibility = System.Windows.Visibility.Visible;
                            // Mode 0x05 has two more conditions than the other modes: it is also
                            // not sent while ResetFlag is set or while HDR is enabled. MainStream
                            // and Portable apply the same rule to their 0x05 case.
                            if (!CurrentSettings.InitialFlag && !CurrentSettings.ResetFlag && DisplayVariables.IsEnableHDR == false)
                            {
                                vcpAPI.SetSplendid(hMonitor, mode);
                            }
                            break;
                        case 0x06:
                            RTSModeName.Visibility = System.Windows.Visibility.Visible;
                            if (!CurrentSettings.InitialFlag)
                            {
                                vcpAPI.SetSplendid(hMonitor, mode);
                            }
                            break;
                        case 0x07:
                            FPSModeName.Visibility = System.Windows.Visibility.Visible;
                            if (!CurrentSettings.InitialFlag)
                            {
                                vcpAPI.SetSplendid(hMonitor, mode);
                            }
                            break;
                        case 0x08:
                            MOBAModeName.Visibility = System.Windows.Visibility.Visible;
                            if (!CurrentSettings.InitialFlag)
                            {
                                vcpAPI.SetSplendid(hMonitor, mode);
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                // MainStream and Portable use the same number-to-label table. It differs from
                // Gaming at 0x01 (Theater), 0x04 (STD) and 0x05 to 0x08.
                case ProductLine.MainStream:
                    Trace.WriteLine("[DisplayWidgetCenter::Standard_Checked] MainStream PresentMode: " + mode.ToString());
                    switch (mode)
                    {
                        case 0x01:
                            TheaterModeName.Visibility = System.Windows.Visibility.Visible;
                            if (!CurrentSettings.InitialFlag)
                            {
                                vcpAPI.SetSplendid(hMonitor, mode);
                            }
                            break;
                        case 0x02:
                            SceneryModeName.Visibility = System.Windows.Visibility.Visible;
                            if (!CurrentSettings.InitialFlag)
                            {
                                vcpAPI.SetSplendid(hMonitor, mode);
                            }
                            break;
                        case 0x03:
                            sRGBModeName.Visibility = System.Windows.Visibility.Visible;
                            if (!CurrentSettings.InitialFlag)
                            {
                                vcpAPI.SetSplendid(hMonitor, mode);
                            }
                            break;
                        case 0x04:
                            STDModeName.Visibility = System.Windows.Visibility.Visible;
                            if (!CurrentSettings.InitialFlag)
                            {
                                vcpAPI.SetSplendid(hMonitor, mode);
                            }
                            break;
                        case 0x05:
                            GameModeName.Visibility = System.Windows.Visibility.Visible;
                            if (!CurrentSettings.InitialFlag && !CurrentSettings.ResetFlag && DisplayVariables.IsEnableHDR == false)
                            {
                                vcpAPI.SetSplendid(hMonitor, mode);
                            }
                            break;
                        case 0x06:
                            NightModeName.Visibility = System.Windows.Visibility.Visible;
                            if (!CurrentSettings.InitialFlag)
                            {
                                vcpAPI.SetSplendid(hMonitor, mode);
                            }
                            break;
                        case 0x07:
                            ReadingModeName.Visibility = System.Windows.Visibility.Visible;
                            if (!CurrentSettings.InitialFlag)
                            {
                                vcpAPI.SetSplendid(hMonitor, mode);
                            }
                            break;
                        case 0x08:
                            DarkModeName.Visibility = System.Windows.Visibility.Visible;
                            if (!CurrentSettings.InitialFlag)
                            {
                                vcpAPI.SetSplendid(hMonitor, mode);
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                // Same table and same conditions as MainStream, differing only in the trace text.
                case ProductLine.Portable:
                    Trace.WriteLine("[DisplayWidgetCenter::Standard_Checked] Portable PresentMode: " + mode.ToString());
                    switch (mode)
                    {
                        case 0x01:
                            TheaterModeName.Visibility = System.Windows.Visibility.Visible;
                            if (!CurrentSettings.InitialFlag)
                            {
                                vcpAPI.SetSplendid(hMonitor, mode);
                            }
                            break;
                        case 0x02:
                            SceneryModeName.Visibility = System.Windows.Visibility.Visible;
                            if (!CurrentSettings.InitialFlag)
                            {
                                vcpAPI.SetSplendid(hMonitor, mode);
                            }
                            break;
                        case 0x03:
                            sRGBModeName.Visibility = System.Windows.Visibility.Visible;
                            if (!CurrentSettings.InitialFlag)
                            {
                                vcpAPI.SetSplendid(hMonitor, mode);
                            }
                            break;
                        case 0x04:
                            STDModeName.Visibility = System.Windows.Visibility.Visible;
                            if (!CurrentSettings.InitialFlag)
                            {
                                vcpAPI.SetSplendid(hMonitor, mode);
                            }
                            break;
                        case 0x05:
                            GameModeName.Visibility = System.Windows.Visibility.Visible;
                            if (!CurrentSettings.InitialFlag && !CurrentSettings.ResetFlag && DisplayVariables.IsEnableHDR == false)
                            {
                                vcpAPI.SetSplendid(hMonitor, mode);
                            }
                            break;
                        case 0x06:
                            NightModeName.Visibility = System.Windows.Visibility.Visible;
                            if (!CurrentSettings.InitialFlag)
                            {
                                vcpAPI.SetSplendid(hMonitor, mode);
                            }
                            break;
                        case 0x07:
                            ReadingModeName.Visibility = System.Windows.Visibility.Visible;
                            if (!CurrentSettings.InitialFlag)
                            {
                                vcpAPI.SetSplendid(hMonitor, mode);
                            }
                            break;
                        case 0x08:
                            DarkModeName.Visibility = System.Windows.Visibility.Visible;
                            if (!CurrentSettings.InitialFlag)
                            {
                                vcpAPI.SetSplendid(hMonitor, mode);
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                case ProductLine.ProArt:
                    Trace.WriteLine("[DisplayWidgetCenter::Standard_Checked] ProArt PresentMode: " + mode.ToString());
                    // On this series any mode of 32 or less hides the three HDR sub-mode buttons
                    // before the switch runs, and larger values leave them as they are. For
                    // example, mode 5 hides them and mode 33 does not touch them.
                    if (mode <= 32)
                    {
                        SetHDRSubModeStatus(false);
                    }

                    switch (mode)
                    {
                        case (uint)Preset.Native:
                            NativeModeName.Visibility = System.Windows.Visibility.Visible;
                            if (!CurrentSettings.InitialFlag)
                            {
                                vcpAPI.SetSplendid(hMonitor, mode);
                            }
                            break;
                        case (uint)Preset.sRGB:
                            sRGBModeName.Visibility = System.Windows.Visibility.Visible;
                            if (!CurrentSettings.InitialFlag)
                            {
                                vcpAPI.SetSplendid(hMonitor, mode);
                            }
                            break;
                        case (uint)Preset.AdobeRGB:
                            AdobeRGBModeName.Visibility = System.Windows.Visibility.Visible;
                            if (!CurrentSettings.InitialFlag)
                            {
                                vcpAPI.SetSplendid(hMonitor, mode);
                            }
                            break;
                        case (uint)Preset.Rec2020:
                            Rec2020ModeName.Visibility = System.Windows.Visibility.Visible;
                            if (!CurrentSettings.InitialFlag)
                            {
                                vcpAPI.SetSplendid(hMonitor, mode);
                            }
                            break;
                        case (uint)Preset.DCIP3:
                            DCIP3ModeName.Visibility = System.Windows.Visibility.Visible;
                            if (!CurrentSettings.InitialFlag)
                            {
                                vcpAPI.SetSplendid(hMonitor, mode);
                            }
                            break;
                        case (uint)Preset.DICOM:
                            DICOMModeName.Visibility = System.Windows.Visibility.Visible;
                            if (!CurrentSettings.InitialFlag)
                            {
                                vcpAPI.SetSplendid(hMonitor, mode);
                            }
                            break;
                        case (uint)Preset.Rec709:
                            Rec709ModeName.Visibility = System.Windows.Visibility.Visible;
                            if (!CurrentSettings.InitialFlag)
                            {
                                vcpAPI.SetSplendid(hMonitor, mode);
                            }
                            break;
                        case (uint)Preset.UserMode1:
                            User1ModeName.Visibility = System.Windows.Visibility.Visible;
                            if (!CurrentSettings.InitialFlag)
                            {
                                vcpAPI.SetSplendid(hMonitor, mode);
                            }
                            break;
                        case (uint)Preset.UserMode2:
                            User2ModeName.Visibility = System.Windows.Visibility.Visible;
                            if (!CurrentSettings.InitialFlag)
                            {
                                vcpAPI.SetSplendid(hMonitor, mode);
                            }
                            break;
                        // The HDR presets have no name label, so after SetAllModeNameOFF no label
                        // is visible. Only the command is sent.
                        case (uint)Preset.HDRPQOptimized:
                            if (!CurrentSettings.InitialFlag)
                            {
                                vcpAPI.SetSplendid(hMonitor, mode);
                            }
                            break;
                        case (uint)Preset.HDRPQClip:
                            if (!CurrentSettings.InitialFlag)
                            {
                                vcpAPI.SetSplendid(hMonitor, mode);
                            }
                            break;
                        case (uint)Preset.HDRPQBasic:
                            if (!CurrentSettings.InitialFlag)
                            {
                                vcpAPI.SetSplendid(hMonitor, mode);
                            }
                            break;
                        default:
                            break;
                    }
                    break;
                default:
                    break;
            }

            // Locks the page while ModeHandler reloads. ModeHandler always shows ControlGrid and
            // ApplyBtn again, but it re-enables the eight mode buttons only under its power-saving
            // and HDR condition, so otherwise they stay disabled after the reload.
            ControlGrid.Visibility = Visibility.Collapsed;
            ApplyBtn.Visibility = Visibility.Collapsed;
            SetLoadingStyle(true);
            Cinema.IsEnabled = false;
            Scenery.IsEnabled = false;
            SRGB.IsEnabled = false;
            Racing.IsEnabled = false;
            RTS.IsEnabled = false;
            FPS.IsEnabled = false;
            MOBA.IsEnabled = false;
            User.IsEnabled = false;

            //增加一个线程
            Thread thread = new Thread(ModeHandler);
            // A new thread is created on each call. Threads created this way are foreground by
            // default, so a reload that is still running keeps the process alive until it ends.
            thread.Start();
        }

        private void BackUp_Checked(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Decides whether a mode change needs confirmation. If settings have changed and no power
        /// or HDR change is pending, UIsPreviousOrNextMode 0x01 opens the dialog, 0x02 or 0x00
        /// applies the mode at once, and any other value ignores the click. Otherwise it clears
        /// both flags, sets 0x01 and applies the mode. Example: the first click after loading takes
        /// the else branch, so after a later slider move (which sets UIsSettingsChanged) the next
        /// mode click goes through CheckApplyStatus.
        /// </summary>
        private void SetBehaviorBySaveStatus(uint mode)
        {
            if (UserVariables.UIsSettingsChanged && !DisplayVariables.IsPowerAndHDRChanged)
            {
                if (UserVariables.UIsPreviousOrNextMode == 0x01)
                {
                    CheckApplyStatus(mode);
                }
                else if (UserVariables.UIsPreviousOrNextMode == 0x02 || UserVariables.UIsPreviousOrNextMode == 0x00)
                {
                    SetSplendidMode(mode);
                }
            }
            else
            {
                // These are reset before applying so the new mode starts with no pending changes.
                // Setting 0x01 makes the next change-then-click sequence ask for confirmation.
                DisplayVariables.IsPowerAndHDRChanged = false;
                UserVariables.UIsSettingsChanged = false;
                UserVariables.UIsPreviousOrNextMode = 0x01;
                SetSplendidMode(mode);
            }
        }

        /// <summary>
        /// Shows a modal warning before a mode change discards unsaved slider changes. On OK the
        /// mode is applied. On cancel the page is restored to the current mode and the clicked mode
        /// is never sent.
        /// </summary>
        private void CheckApplyStatus(uint mode)
        {
            // isByPassCommand is true only inside the cancel branch below. Any call that arrives
            // while LoadMode runs there returns at once instead of opening a second dialog.
            if (isByPassCommand) { return; }
            string text = DeviceStatus.DeviceLanguageDictionary["Warning_String"] as string;
            string msg = DeviceStatus.DeviceLanguageDictionary["ApplySettings_String"] as string;
            string confirmBtn = DeviceStatus.DeviceLanguageDictionary["Confirm_String"] as string;

            // The dialog is sized from the main window. ShowDialog blocks the UI thread until the
            // user closes it, after which Result is read.
            OkCancelWindow window = new OkCancelWindow(mainWindow.Height, mainWindow.Width, OkCancelWindow.WindowId.ApplyWarning, text, msg);
            window.ButtonOk.Content = confirmBtn;
            window.ShowDialog();
            Trace.WriteLine("[DisplayWidgetCenter::CheckApplyStatus] Mode: " + mode.ToString() + ", Result: " + window.Result.ToString());
            if (window.Result == OkCancelWindow.ResultType.Ok)
            {
                SetSplendidMode(mode);
            }
            else
            {
                // The bypass flag is set only around LoadMode. This lets the controls be moved
                // back to the stored mode without the slider handlers and this method sending
                // commands or prompting again.
                isByPassCommand = true;
                LoadMode();
                isByPassCommand = false;
                // Cleared after LoadMode so that later slider and button handlers send their
                // commands again.
                CurrentSettings.InitialFlag = false;
            }
        }

        /// <summary>
        /// Runs on the worker thread started by SetSplendidMode. It sets InitialFlag to true first
        /// so that ValueChanged and Checked handlers fired while the Load calls update controls
        /// skip their monitor writes. The group enabling and the saving are marshalled through
        /// Dispatcher.Invoke, which blocks this thread until that delegate finishes.
        /// </summary>
        private void ModeHandler()
        {
            Trace.WriteLine("[DisplayWidgetCenter::ModeHandler] PresentMode: " + CurrentSettings.PresentMode.ToString());
            CurrentSettings.InitialFlag = true;

            LoadBrightness();
            LoadContrast();
            LoadSaturation();
            LoadHue();
            LoadOD();
            LoadBLFilter();
            LoadColorTemp();
            // ProductLine.ProArt reloads its extended set of gain, offset, gamma, signal and
            // backlight values. Other series reload ASCR and shadow boost, and reload the RGB
            // gains only when the colour temperature is set to user.
            if (DeviceStatus.Series == ProductLine.ProArt)
            {
                LoadSharpness();
                LoadGamma();
                LoadSignal();
                LoadBacklight();
                LoadInputRange();
                LoadRed();
                LoadGreen();
                LoadBlue();
                LoadRedOffset();
                LoadGreenOffset();
                LoadBlueOffset();
            }
            else
            {
                LoadASCR();
                LoadShadowBoost();
                if (DisplayVariables.IsColorTempUser)
                {
                    LoadRed();
                    LoadGreen();
                    LoadBlue();
                }
            }

            Dispatcher.Invoke(delegate ()
            {
                // Groups are enabled only outside power saving and when HDR is off, except on
                // ProArt, where HDR does not block them. Example: a Gaming monitor with HDR on
                // skips this block, but the grid is still shown and InitialFlag is still cleared
                // below.
                if (!DisplayVariables.IsPowerSavingMode && (!DisplayVariables.IsEnableHDR || DeviceStatus.Series == ProductLine.ProArt))
                {
                    SetAllSplendidModeEnable(true);
                    // Brightness stays disabled while the blue light filter is at its maximum.
                    // isBLFMaxValue is kept by CheckValue_MouseUp.
                    SetBrightnessGroup(!isBLFMaxValue);
                    SetContrastGroup(true);
                    SetSaturationGroup(true);
                    SetHueGroup(true);
                    SetODGroup(true);
                    SetBlueFilterGroup(true);
                    SetColorTempGroup(true);
                    if (DeviceStatus.Series == ProductLine.ProArt)
                    {
                        SetSharpnessGroup(true);
                        SetGammaGroup(true);
                        SetSignalGroup(true);
                        SetBacklightGroup(true);
                        SetInputRangeGroup(true);
                        SetRedColorGroup(true);
                        SetGreenColorGroup(true);
                        SetBlueColorGroup(true);
                        SetRedOffsetGroup(true);
                        SetGreenOffsetGroup(true);
                        SetBlueOffsetGroup(true);
                    }
                    else
                    {
                        SetASCRGroup(true);
                        SetShadowBoostGroup(true);
                        // On non-ProArt series the RGB gain groups follow the user colour
                        // temperature flag, matching which gains were reloaded above.
                        SetRedColorGroup(DisplayVariables.IsColorTempUser);
                        SetGreenColorGroup(DisplayVariables.IsColorTempUser);
                        SetBlueColorGroup(DisplayVariables.IsColorTempUser);
                    }
                }

                ControlGrid.Visibility = Visibility.Visible;
                ApplyBtn.Visibility = Visibility.Visible;
                SetLoadingStyle(false);
                // InitialFlag is cleared only after all loads and group updates. Handlers fired
                // during the reload therefore stay silent, and user edits after this point are
                // sent again.
                CurrentSettings.InitialFlag = false;

                // Saving runs last, on the UI thread, so it sees the values just loaded for the
                // new mode.
                SaveSettings();
                SaveCurrentSettingsToPreviousSettings();
            });
        }

        /// <summary>
        /// The same button stands for a different mode on each series: Gaming uses GameVisual.User,
        /// MainStream and Portable use Splendid.NightView, and ProArt uses Preset.UserMode1. An
        /// unknown series leaves mode at 0, which still goes through SetBehaviorBySaveStatus.
        /// </summary>
        private void User_Checked(object sender, RoutedEventArgs e)
        {
            uint mode = 0;
            switch (DeviceStatus.Series)
            {
                case ProductLine.Gaming:
                    mode = (uint)GameVisual.User;
                    break;
                case ProductLine.MainStream:
                    mode = (uint)Splendid.NightView;
                    break;
                case ProductLine.Portable:
                    mode = (uint)Splendid.NightView;
                    break;
                case ProductLine.ProArt:
                    mode = (uint)Preset.UserMode1;
                    // On ProArt an SDR preset turns HDR off first, before the mode is applied.
                    // This way SetSplendidMode and ModeHandler see IsEnableHDR as false. Every
                    // ProArt branch of the mode buttons below does the same.
                    if (isProArtHDREnable)
                    {
                        SetHDREnable(false);
                    }

                    break;
                default:
                    break;
            }

            SetBehaviorBySaveStatus(mode);
        }

        /// <summary>
        /// Only ProArt has a second user preset. Every other series passes 0, which changes no
        /// label and sends no mode but still locks the page and reloads it.
        /// </summary>
        private void User2_Checked(object sender, RoutedEventArgs e)
        {
            uint mode = 0;
            switch (DeviceStatus.Series)
            {
                case ProductLine.Gaming:
                    break;
                case ProductLine.MainStream:
                    break;
                case ProductLine.Portable:
                    break;
                case ProductLine.ProArt:
                    mode = (uint)Preset.UserMode2;
                    if (isProArtHDREnable)
                    {
                        SetHDREnable(false);
                    }

                    break;
                default:
                    break;
            }
            SetBehaviorBySaveStatus(mode);
        }

        /// <summary>
        /// Maps to GameVisual.Racing on Gaming, Splendid.Game on MainStream and Portable, and
        /// Preset.DCIP3 on ProArt.
        /// </summary>
        private void RACING_Checked(object sender, RoutedEventArgs e)
        {
            uint mode = 0;
            switch (DeviceStatus.Series)
            {
                case ProductLine.Gaming:
                    mode = (uint)GameVisual.Racing;
                    break;
                case ProductLine.MainStream:
                    mode = (uint)Splendid.Game;
                    break;
                case ProductLine.Portable:
                    mode = (uint)Splendid.Game;
                    break;
                case ProductLine.ProArt:
                    mode = (uint)Preset.DCIP3;
                    if (isProArtHDREnable)
                    {
                        SetHDREnable(false);
                    }
                    break;
                default:
                    break;
            }
            SetBehaviorBySaveStatus(mode);
        }

        /// <summary>
        /// Maps to GameVisual.RTS on Gaming, Splendid.Standard on MainStream and Portable, and
        /// Preset.Native on ProArt.
        /// </summary>
        private void RTS_Checked(object sender, RoutedEventArgs e)
        {
            uint mode = 0;
            switch (DeviceStatus.Series)
            {
                case ProductLine.Gaming:
                    mode = (uint)GameVisual.RTS;
                    break;
                case ProductLine.MainStream:
                    mode = (uint)Splendid.Standard;
                    break;
                case ProductLine.Portable:
                    mode = (uint)Splendid.Standard;
                    break;
                case ProductLine.ProArt:
                    mode = (uint)Preset.Native;
                    if (isProArtHDREnable)
                    {
                        SetHDREnable(false);
                    }

                    break;
                default:
                    break;
            }
            SetBehaviorBySaveStatus(mode);
        }

        /// <summary>
        /// Maps to GameVisual.FPS on Gaming, Splendid.Reading on MainStream and Portable, and
        /// Preset.sRGB on ProArt.
        /// </summary>
        private void FPS_Checked(object sender, RoutedEventArgs e)
        {
            uint mode = 0;
            switch (DeviceStatus.Series)
            {
                case ProductLine.Gaming:
                    mode = (uint)GameVisual.FPS;
                    break;
                case ProductLine.MainStream:
                    mode = (uint)Splendid.Reading;
                    break;
                case ProductLine.Portable:
                    mode = (uint)Splendid.Reading;
                    break;
                case ProductLine.ProArt:
                    mode = (uint)Preset.sRGB;
                    if (isProArtHDREnable)
                    {
                        SetHDREnable(false);
                    }
                    break;
                default:
                    break;
            }
            SetBehaviorBySaveStatus(mode);
        }

        /// <summary>
        /// Maps to GameVisual.Cinema on Gaming, Splendid.Theater on MainStream and Portable, and
        /// Preset.AdobeRGB on ProArt.
        /// </summary>
        private void Cinema_Checked(object sender, RoutedEventArgs e)
        {
            uint mode = 0;
            switch (DeviceStatus.Series)
            {
                case ProductLine.Gaming:
                    mode = (uint)GameVisual.Cinema;
                    break;
                case ProductLine.MainStream:
                    mode = (uint)Splendid.Theater;
                    break;
                case ProductLine.Portable:
                    mode = (uint)Splendid.Theater;
                    break;
                case ProductLine.ProArt:
                    mode = (uint)Preset.AdobeRGB;
                    if (isProArtHDREnable)
                    {
                        SetHDREnable(false);
                    }
                    break;
                default:
                    break;
            }
            SetBehaviorBySaveStatus(mode);

        }

        /// <summary>
        /// Maps to GameVisual.Scenery on Gaming, Splendid.Scenery on MainStream and Portable, and
        /// Preset.Rec2020 on ProArt.
        /// </summary>
        private void Scenery_Checked(object sender, RoutedEventArgs e)
        {
            uint mode = 0;
            switch (DeviceStatus.Series)
            {
                case ProductLine.Gaming:
                    mode = (uint)GameVisual.Scenery;
                    break;
                case ProductLine.MainStream:
                    mode = (uint)Splendid.Scenery;
                    break;
                case ProductLine.Portable:
                    mode = (uint)Splendid.Scenery;
                    break;
                case ProductLine.ProArt:
                    mode = (uint)Preset.Rec2020;
                    if (isProArtHDREnable)
                    {
                        SetHDREnable(false);
                    }

                    break;
                default:
                    break;
            }
            SetBehaviorBySaveStatus(mode);
        }

        /// <summary>
        /// Maps to GameVisual.sRGB on Gaming, Splendid.sRGB on MainStream and Portable, and
        /// Preset.DICOM on ProArt.
        /// </summary>
        private void SRGB_Checked(object sender, RoutedEventArgs e)
        {
            uint mode = 0;
            switch (DeviceStatus.Series)
            {
                case ProductLine.Gaming:
                    mode = (uint)GameVisual.sRGB;
                    break;
                case ProductLine.MainStream:
                    mode = (uint)Splendid.sRGB;
                    break;
                case ProductLine.Portable:
                    mode = (uint)Splendid.sRGB;
                    break;
                case ProductLine.ProArt:
                    mode = (uint)Preset.DICOM;
                    if (isProArtHDREnable)
                    {
                        SetHDREnable(false);
                    }

                    break;
                default:
                    break;
            }
            SetBehaviorBySaveStatus(mode);
        }

        /// <summary>
        /// Maps to GameVisual.MOBA on Gaming, Splendid.Darkroom on MainStream and Portable, and
        /// Preset.Rec709 on ProArt.
        /// </summary>
        private void MOBA_Checked(object sender, RoutedEventArgs e)
        {
            uint mode = 0;
            switch (DeviceStatus.Series)
            {
                case ProductLine.Gaming:
                    mode = (uint)GameVisual.MOBA;
                    break;
                case ProductLine.MainStream:
                    mode = (uint)Splendid.Darkroom;
                    break;
                case ProductLine.Portable:
                    mode = (uint)Splendid.Darkroom;
                    break;
                case ProductLine.ProArt:
                    mode = (uint)Preset.Rec709;
                    if (isProArtHDREnable)
                    {
                        SetHDREnable(false);
                    }

                    break;
                default:
                    break;
            }
            SetBehaviorBySaveStatus(mode);
        }

        /// <summary>
        /// Sends 1 or 0 for the device named in DeviceStatus. It then sets isProArtHDREnable and
        /// DisplayVariables.IsEnableHDR to the same value, so the page field and the shared flag
        /// never disagree after this call.
        /// </summary>
        private void SetHDREnable(bool isEnable)
        {
            if (isEnable)
            {
                getHDRInfo.SetDeviceHDRStatus(1, DeviceStatus.DeviceName);
                isProArtHDREnable = true;
                DisplayVariables.IsEnableHDR = true;
            }
            else
            {
                getHDRInfo.SetDeviceHDRStatus(0, DeviceStatus.DeviceName);
                isProArtHDREnable = false;
                DisplayVariables.IsEnableHDR = false;
            }
        }

        /// <summary>
        /// Shows or collapses the three HDR sub-mode buttons together. SetSplendidMode hides them
        /// for ProArt modes of 32 or less.
        /// </summary>
        private void SetHDRSubModeStatus(bool isEnable)
        {
            if (isEnable)
            {
                HDROptimal.Visibility = Visibility.Visible;
                HDROPTClip.Visibility = Visibility.Visible;
                HDRBasic.Visibility = Visibility.Visible;
            }
            else
            {
                HDROptimal.Visibility = Visibility.Collapsed;
                HDROPTClip.Visibility = Visibility.Collapsed;
                HDRBasic.Visibility = Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Enabling HDR bypasses SetBehaviorBySaveStatus, so no confirmation is asked here. The
        /// sub-mode buttons are shown and HDR is turned on before LoadMode refreshes the page.
        /// </summary>
        private void HDRSTD_Checked(object sender, RoutedEventArgs e)
        {
            SetHDRSubModeStatus(true);
            SetHDREnable(true);
            LoadMode();
        }

        /// <summary>
        /// The HDR sub-modes take the same confirmation path as the other mode buttons. In
        /// SetSplendidMode's ProArt branch these values send their command without showing a label.
        /// </summary>
        private void HDROptimal_Checked(object sender, RoutedEventArgs e)
        {
            SetBehaviorBySaveStatus((uint)Preset.HDRPQOptimized);
        }

        private void HDROPTClip_Checked(object sender, RoutedEventArgs e)
        {
            SetBehaviorBySaveStatus((uint)Preset.HDRPQClip);
        }

        private void HDRBasic_Checked(object sender, RoutedEventArgs e)
        {
            SetBehaviorBySaveStatus((uint)Preset.HDRPQBasic);
        }

        /// <summary>
        /// The ON text always updates, even during a reload. Outside a reload, the monitor is
        /// written only when mainWindow.IsLoadAndSet is true, but the change flag is set either
        /// way.
        /// </summary>
        private void ASCR_Checked(object sender, RoutedEventArgs e)
        {
            ASCRStatus.Text = DeviceStatus.DeviceLanguageDictionary["ON_String"] as String;

            if (!CurrentSettings.InitialFlag)
            {
                if (mainWindow.IsLoadAndSet)
                {
                    vcpAPI.SetASCR(hMonitor, 1);
                }
                UserVariables.UIsSettingsChanged = true;
            }

        }

        /// <summary>
        /// Mirror of ASCR_Checked, sending 0 and showing the OFF text.
        /// </summary>
        private void ASCR_Unchecked(object sender, RoutedEventArgs e)
        {
            ASCRStatus.Text = DeviceStatus.DeviceLanguageDictionary["OFF_String"] as String;
            if (!CurrentSettings.InitialFlag)
            {
                if (mainWindow.IsLoadAndSet)
                {
                    vcpAPI.SetASCR(hMonitor, 0);
                }
                UserVariables.UIsSettingsChanged = true;
            }

        }

        /// <summary>
        /// Applies the user settings only when isNewCompare is true; otherwise the click does
        /// nothing.
        /// </summary>
        private void SaveSettings_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (isNewCompare)
            {
                ApplyUserSettings();
            }
        }

        /// <summary>
        /// Reads back the blue light filter value after the slider is released and corrects the
        /// monitor if it differs. It then locks or unlocks brightness depending on whether the read
        /// value is the maximum. It runs on the UI thread, so the sleeps below block the page.
        /// </summary>
        private void CheckValue_MouseUp(object sender, MouseButtonEventArgs e)
        {
            uint currBLFValue = 0, blfDelay = 0;

            // adding retry due to I2CIO_ERR_UNEXPECTED_RESPONSE / I2CIO_ERR_UNKNOWN_ERROR happens, but VCP value is same.
            for (int i = 0; i <= 3; i++)
            {
                System.Threading.Thread.Sleep(MainWindow.PresentMonitor.Delay_Time + (50 * i));
                if (vcpAPI.GetBlueLightFilter(hMonitor, ref currBLFValue, ref blfDelay) == false)
                {
                    break;
                }
            }

            if (DeviceStatus.Series == ProductLine.ProArt)
            {
                // If the read-back value differs from the slider, the slider value is written
                // again. currBLFValue keeps the value read before this write, and it is what the
                // maximum check below uses.
                if (currBLFValue != (uint)ProArtBlueFilterSlider.Value)
                {
                    vcpAPI.SetBlueLightFilter(hMonitor, (uint)ProArtBlueFilterSlider.Value);
                    Trace.WriteLine("[DisplayWidgetCenter::CheckValue_MouseUp] Reset BLF Value: " + currBLFValue.ToString() + " to " + ProArtBlueFilterSlider.Value.ToString());
                }
            }
            else
            {
                if (currBLFValue != (uint)BlueFilterSlider.Value)
                {
                    vcpAPI.SetBlueLightFilter(hMonitor, (uint)BlueFilterSlider.Value);
                    Trace.WriteLine("[DisplayWidgetCenter::CheckValue_MouseUp] Reset BLF Value: " + currBLFValue.ToString() + " to " + BlueFilterSlider.Value.ToString());
                }
            }


            // At the maximum, brightness is locked and isBLFSetMax records that. When the value
            // later drops below the maximum, brightness is unlocked and reloaded once, then the
            // marker is cleared. For example, moving max→50 reloads brightness, and 50→40 does
            // not.
            if (currBLFValue == blfMaxValue)
            {
                isBLFMaxValue = true;
                SetBrightnessGroup(false);
                isBLFSetMax = true;

            }
            else
            {
                isBLFMaxValue = false;
                SetBrightnessGroup(true);
                if (isBLFSetMax)
                {
                    LoadBrightness();
                    isBLFSetMax = false;
                }
            }

            // The blue gain is reloaded whenever the blue gain controls are in use, either in user
            // colour temperature or on ProArt.
            if (DisplayVariables.IsColorTempUser || DeviceStatus.Series == ProductLine.ProArt)
            {
                LoadBlue();
            }
        }

        /// <summary>
        /// Of the slider handlers in this file, only this one still writes while HDR or power
        /// saving is active; only InitialFlag and isByPassCommand stop it. It writes on every value
        /// change and marks the settings as changed for SetBehaviorBySaveStatus.
        /// </summary>
        private void Brightness_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (CurrentSettings.InitialFlag) { return; } ;
            if (isByPassCommand) { return; } ;
            if (DeviceStatus.Series == ProductLine.ProArt)
            {
                vcpAPI.SetBrightness(hMonitor, (uint)ProArtBrightnessSlider.Value);
            }
            else
            {
                vcpAPI.SetBrightness(hMonitor, (uint)BrightnessSlider.Value);
            }
            UserVariables.UIsSettingsChanged = true;
        }

        /// <summary>
        /// Skipped during a reload, under HDR or power saving, and during the cancel restore. Each
        /// of the sliders below repeats these guards before its write.
        /// </summary>
        private void Contrast_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (CurrentSettings.InitialFlag) { return; } ;
            if (DisplayVariables.IsEnableHDR || DisplayVariables.IsPowerSavingMode) { return; }
            if (isByPassCommand) { return; } ;
            if (DeviceStatus.Series == ProductLine.ProArt)
            {
                vcpAPI.SetContrast(hMonitor, (uint)ProArtContrastSlider.Value);
            }
            else
            {
                vcpAPI.SetContrast(hMonitor, (uint)ContrastSlider.Value);
            }
            UserVariables.UIsSettingsChanged = true;

        }

        private void Saturation_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (CurrentSettings.InitialFlag) { return; }
            if (DisplayVariables.IsEnableHDR || DisplayVariables.IsPowerSavingMode) { return; }
            if (isByPassCommand) { return; }
            if (DeviceStatus.Series == ProductLine.ProArt)
            {
                vcpAPI.SetSaturation(hMonitor, (uint)ProArtSaturationSlider.Value);
            }
            else
            {
                vcpAPI.SetSaturation(hMonitor, (uint)SaturationSlider.Value);

            }
            UserVariables.UIsSettingsChanged = true;
        }

        private void Hue_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (CurrentSettings.InitialFlag) { return; }
            if (DisplayVariables.IsEnableHDR || DisplayVariables.IsPowerSavingMode) { return; }
            if (isByPassCommand) { return; }
            if (DeviceStatus.Series == ProductLine.ProArt)
            {
                vcpAPI.SetHue(hMonitor, (uint)ProArtHueSlider.Value);
            }
            else
            {
                vcpAPI.SetHue(hMonitor, (uint)HueSlider.Value);
            }
            UserVariables.UIsSettingsChanged = true;
        }

        /// <summary>
        /// The text is the slider value times 20 on ProArt, and on other series when the VCP is not
        /// new or the series is MainStream. Otherwise it is the raw value. The cast comes before
        /// the multiply, so a value of 3 shows "60" and 2.7 shows "40".
        /// </summary>
        private void OD_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (CurrentSettings.InitialFlag) { return; }
            if (DisplayVariables.IsEnableHDR || DisplayVariables.IsPowerSavingMode) { return; }
            if (isByPassCommand) { return; }
            if (DeviceStatus.Series == ProductLine.ProArt)
            {
                vcpAPI.SetOD(hMonitor, (uint)ProArtODSlider.Value);
                ProArtODValue.Text = Convert.ToString((int)ProArtODSlider.Value * 20);
            }
            else
            {
                vcpAPI.SetOD(hMonitor, (uint)ODSlider.Value);
                if (DisplayVariables.IsNewVCP == false || DeviceStatus.Series == ProductLine.MainStream)
                {
                    ODValue.Text = Convert.ToString((int)ODSlider.Value * 20);
                }
                else
                {
                    ODValue.Text = Convert.ToString((int)ODSlider.Value);
                }
            }
            UserVariables.UIsSettingsChanged = true;
        }

        /// <summary>
        /// The gain and offset handlers are also silenced by NotRestoreFlag, which the other
        /// sliders ignore.
        /// </summary>
        private void ColorR_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (CurrentSettings.InitialFlag || CurrentSettings.NotRestoreFlag) { return; }
            if (DisplayVariables.IsEnableHDR || DisplayVariables.IsPowerSavingMode) { return; }
            if (isByPassCommand) { return; }
            if (DeviceStatus.Series == ProductLine.ProArt)
            {
                vcpAPI.SetRedGain(hMonitor, (uint)ProArtColorRSlider.Value);
            }
            else
            {
                vcpAPI.SetRedGain(hMonitor, (uint)ColorRSlider.Value);
            }
            UserVariables.UIsSettingsChanged = true;
        }

        private void ColorG_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (CurrentSettings.InitialFlag || CurrentSettings.NotRestoreFlag) { return; }
            if (DisplayVariables.IsEnableHDR || DisplayVariables.IsPowerSavingMode) { return; }
            if (isByPassCommand) { return; } ;

            if (DeviceStatus.Series == ProductLine.ProArt)
            {
                vcpAPI.SetGreenGain(hMonitor, (uint)ProArtColorGSlider.Value);
            }
            else
            {
                vcpAPI.SetGreenGain(hMonitor, (uint)ColorGSlider.Value);
            }
            UserVariables.UIsSettingsChanged = true;
        }

        private void ColorB_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (CurrentSettings.InitialFlag || CurrentSettings.NotRestoreFlag) { return; }
            if (DisplayVariables.IsEnableHDR || DisplayVariables.IsPowerSavingMode) { return; }
            if (isByPassCommand) { return; } ;
            if (DeviceStatus.Series == ProductLine.ProArt)
            {
                vcpAPI.SetBlueGain(hMonitor, (uint)ProArtColorBSlider.Value);
            }
            else
            {
                vcpAPI.SetBlueGain(hMonitor, (uint)ColorBSlider.Value);
            }
            UserVariables.UIsSettingsChanged = true;
        }

        /// <summary>
        /// The offset handlers always read the ProArt sliders, whatever the series.
        /// </summary>
        private void OffsetR_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (CurrentSettings.InitialFlag || CurrentSettings.NotRestoreFlag) { return; }
            if (DisplayVariables.IsEnableHDR || DisplayVariables.IsPowerSavingMode) { return; }
            if (isByPassCommand) { return; } ;
            vcpAPI.SetBlackLevelRed(hMonitor, (uint)ProArtOffsetRSlider.Value);
            UserVariables.UIsSettingsChanged = true;
        }

        private void OffsetG_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (CurrentSettings.InitialFlag || CurrentSettings.NotRestoreFlag) { return; }
            if (DisplayVariables.IsEnableHDR || DisplayVariables.IsPowerSavingMode) { return; }
            if (isByPassCommand) { return; } ;
            vcpAPI.SetBlackLevelGreen(hMonitor, (uint)ProArtOffsetGSlider.Value);
            UserVariables.UIsSettingsChanged = true;
        }

        private void OffsetB_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (CurrentSettings.InitialFlag || CurrentSettings.NotRestoreFlag) { return; }
            if (DisplayVariables.IsEnableHDR||DisplayVariables.IsPowerSavingMode) { return; }
            if (isByPassCommand) { return; } ;
            vcpAPI.SetBlackLevelBlue(hMonitor, (uint)ProArtOffsetBSlider.Value);
            UserVariables.UIsSettingsChanged = true;
        }

        /// <summary>
        /// Writes on every change while dragging. CheckValue_MouseUp later reads the value back and
        /// handles the maximum.
        /// </summary>
        private void BlueFilter_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (CurrentSettings.InitialFlag) { return; }
            if (DisplayVariables.IsEnableHDR || DisplayVariables.IsPowerSavingMode) { return; }
            if (isByPassCommand) { return; } ;
            if (DeviceStatus.Series == ProductLine.ProArt)
            {
                vcpAPI.SetBlueLightFilter(hMonitor, (uint)ProArtBlueFilterSlider.Value);
                ProArtBlueFilterValue.Text = Convert.ToString((int)ProArtBlueFilterSlider.Value);
            }
            else
            {
                vcpAPI.SetBlueLightFilter(hMonitor, (uint)BlueFilterSlider.Value);
                BlueFilterValue.Text = Convert.ToString((int)BlueFilterSlider.Value);
            }
            UserVariables.UIsSettingsChanged = true;
        }

        /// <summary>
        /// The monitor gets the raw slider value, and the text shows it times 10. For example, 4
        /// shows "40".
        /// </summary>
        private void Sharpness_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (CurrentSettings.InitialFlag) { return; }
            if (DisplayVariables.IsEnableHDR || DisplayVariables.IsPowerSavingMode) { return; }
            if (isByPassCommand) { return; } ;
            vcpAPI.SetSharpness(hMonitor, (uint)ProArtSharpnessSlider.Value);
            ProArtSharpnessValue.Text = Convert.ToString((int)ProArtSharpnessSlider.Value * 10);
            UserVariables.UIsSettingsChanged = true;

        }

        /// <summary>
        /// Same scaling as sharpness: the raw value is sent and ten times it is shown.
        /// </summary>
        private void Signal_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (CurrentSettings.InitialFlag) { return; }
            if (DisplayVariables.IsEnableHDR || DisplayVariables.IsPowerSavingMode) { return; }
            if (isByPassCommand) { return; } ;
            vcpAPI.SetBlackLevelSignal(hMonitor, (uint)ProArtSignalSlider.Value);
            ProArtSignalValue.Text = Convert.ToString((int)ProArtSignalSlider.Value * 10);
            UserVariables.UIsSettingsChanged = true;
        }

        /// <summary>
        /// Swaps the signal slider in and the backlight combo out, and sends nothing. During a
        /// reload the swap is skipped, so the visibility stays as it was.
        /// </summary>
        private void Signal_Checked(object sender, RoutedEventArgs e)
        {
            if (CurrentSettings.InitialFlag) { return; }

            ProArtSignalSlider.Visibility = System.Windows.Visibility.Visible;
            ProArtSignalValue.Visibility = System.Windows.Visibility.Visible;
            ProArtBacklightCombo.Visibility = System.Windows.Visibility.Collapsed;
        }

        /// <summary>
        /// Opposite of Signal_Checked: the backlight combo is shown and the signal slider and its
        /// text are hidden. This is also skipped during a reload.
        /// </summary>
        private void Backlight_Checked(object sender, RoutedEventArgs e)
        {
            if (CurrentSettings.InitialFlag) { return; }

            ProArtSignalSlider.Visibility = System.Windows.Visibility.Collapsed;
            ProArtSignalValue.Visibility = System.Windows.Visibility.Collapsed;
            ProArtBacklightCombo.Visibility = System.Windows.Visibility.Visible;
        }

    }
}
