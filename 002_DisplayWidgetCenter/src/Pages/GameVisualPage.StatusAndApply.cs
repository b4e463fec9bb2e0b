/*
 * Polls the monitor for HDR and power-saving state on a worker thread and mirrors each change onto
 * this page's mode buttons and slider groups. It also copies the page's control values into the
 * saved setting records when the user applies them. StatusTimer's tick hands the work to a new
 * thread, and an interlocked flag lets only one poll run at a time. CheckHDRPowerStatus reads the
 * device, reacts to an HDR edge, and always ends by calling CheckPowerSaving. Both methods act
 * only when a state changes, tracked by DisplayVariables.IsSetHDRDone and IsSetPowerModeDone. The
 * two _Procedure methods must attach the tick handlers before SetAllAutoCheckStartStop starts the
 * timers.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Timers;
using System.Threading;
using Microsoft.Win32;
using static DisplayWidgetCenter.MainWindow;
using Image = System.Windows.Controls.Image;
using System.Windows.Interop;
using System.Drawing;
using System.Security.Cryptography;
using Point = System.Windows.Point;

namespace DisplayWidgetCenter
{
    public partial class GameVisualPage : BasePage
    {
        /// <summary>
        /// Only sets a 3 s interval and subscribes EnableAutoPivot to PivotTimer.Tick; it does not
        /// start the timer. Each call adds another subscription, so calling it twice would run
        /// EnableAutoPivot twice per tick.
        /// </summary>
        private void CheckOrientation_Procedure()
        {
            PivotTimer.Interval = TimeSpan.FromSeconds(3);
            PivotTimer.Tick += (EnableAutoPivot);
        }

        /// <summary>
        /// Prepares the 5 s status poll the same way: nothing runs until StatusTimer is started,
        /// and a second call would attach the handler twice.
        /// </summary>
        private void HDR_PowerMode_CheckStatus_Procedure()
        {
            StatusTimer.Interval = TimeSpan.FromSeconds(5);
            StatusTimer.Tick += (HDR_PowerMode_CheckStatus);
        }

        /// <summary>
        /// Starts (true) or stops (false) the status poll and auto-pivot together. The pivot timer
        /// is touched only while RotationCombo is at index 4; for any other index its state is left
        /// as it is.
        /// </summary>
        public void SetAllAutoCheckStartStop(bool isEnable)
        {
            if (isEnable)
            {
                if (DeviceStatus.Series != ProductLine.Portable)
                {
                    // Portable devices never start the status poll, so their HDR and power-saving
                    // changes are not tracked by this page's timer.
                    StatusTimer.Start();
                }
                if (RotationCombo.SelectedIndex == 4)
                {
                    AutoPivot_Start();
                }
            }
            else
            {
                // Stopping uses the same conditions as starting, so a timer started above is
                // stopped here only if the series and the combo index are still the same.
                if (DeviceStatus.Series != ProductLine.Portable)
                {
                    StatusTimer.Stop();
                }
                if (RotationCombo.SelectedIndex == 4)
                {
                    AutoPivot_Stop();
                }
            }
        }

        // 1 while a check started by the timer is still running: a tick does not start a second one
        private int isCheckingHDRPowerStatus = 0;

        /// <summary>
        /// Tick handler. It runs the check only while the main window is in the Normal state and
        /// only when it can flip the gate from 0 to 1. A check can take many seconds because of its
        /// sleeps, and ticks that arrive meanwhile are dropped, not queued. The check runs on its
        /// own thread so the UI thread stays free; the check sends its UI work back through
        /// Dispatcher.Invoke. The empty catch swallows any error raised while starting the thread,
        /// so a failure there does not escape the tick.
        /// </summary>
        private void HDR_PowerMode_CheckStatus(object sender, EventArgs e)
        {
            try
            {
                // The && short-circuits, so the gate is taken only when the window is Normal; a
                // minimized or maximized window skips the poll without touching the flag.
                if (mainWindow.WindowState == WindowState.Normal && Interlocked.CompareExchange(ref isCheckingHDRPowerStatus, 1, 0) == 0)
                {
                    // A new thread is created for each accepted tick, and the gate keeps at most
                    // one check running at a time.
                    Thread HDR_PowerMode_CheckStatusProc = new Thread(() =>
                    {
                        try
                        {
                            CheckHDRPowerStatus();
                        }
                        finally
                        {
                            // Releasing the gate in finally reopens it even if CheckHDRPowerStatus
                            // throws, so one failed poll does not block every later tick.
                            Interlocked.Exchange(ref isCheckingHDRPowerStatus, 0);
                        }
                    });
                    HDR_PowerMode_CheckStatusProc.Start();
                }
            }
            catch { }
        }

        /// <summary>
        /// Reads the HDR state, and the power-saving state only when HDR is off, then reacts to an
        /// HDR edge. On entering HDR it selects an HDR preset on ProArt, or disables the standard
        /// picture modes and slider groups on other series. On leaving HDR it re-enables them,
        /// waits for the monitor to report a mode within range, and checks the matching button. It
        /// runs on the worker thread, so it may sleep, but it touches controls only inside
        /// Dispatcher.Invoke.
        /// </summary>
        private void CheckHDRPowerStatus()
        {
            bool isGetInfoSuccess = false;
            uint CurSpldMode = 0;
            uint MaxSpldMode = 0;
            // While either loading overlay is visible the device is not read. The rest of the
            // method still runs on the previous DisplayVariables values, which normally match
            // IsSetHDRDone and IsSetPowerModeDone, so no edge fires.
            if (Dispatcher.Invoke(() => Loading.Visibility == Visibility.Hidden && STDLoading.Visibility == Visibility.Hidden))
            {
                // ***Check HDR***
                DisplayVariables.IsEnableHDR = getHDRInfo.CheckDeviceHDRStatus(DeviceStatus.DeviceName);

                // Power saving is read only with HDR off. With HDR on, IsPowerSavingMode keeps its
                // previous value unless the non-ProArt HDR entry below clears it.
                if (DisplayVariables.IsEnableHDR == false)
                {
                    // Waits the monitor's Delay_Time between the HDR query and the VCP
                    // power-saving read.
                    Thread.Sleep(MainWindow.PresentMonitor.Delay_Time);
                    isGetInfoSuccess = vcpAPI.GetPowerSaving(hMonitor, ref CurSpldMode, ref MaxSpldMode);

                    // Only a reported value of exactly 1 counts as power saving. isGetInfoSuccess
                    // is not consulted, so the flag depends only on what GetPowerSaving leaves in
                    // CurSpldMode.
                    if (CurSpldMode == 1)
                    {
                        DisplayVariables.IsPowerSavingMode = true;
                    }
                    else
                    {
                        DisplayVariables.IsPowerSavingMode = false;
                    }
                }
            }

            // ***Enable HDR***
            if (DisplayVariables.IsEnableHDR)
            {
                // ***If Previous Status was not HDR or power saving mode***
                if (DisplayVariables.IsSetHDRDone == false)
                {
                    Trace.WriteLine("[DisplayWidgetCenter::CheckStatus] HDR ON: " + DisplayVariables.IsEnableHDR.ToString());
                    // The same three assignments appear on every edge in this file: mark that HDR
                    // or power state changed, clear the pending-edit flag, and set
                    // UIsPreviousOrNextMode to 1.
                    DisplayVariables.IsPowerAndHDRChanged = true;
                    UserVariables.UIsSettingsChanged = false;
                    UserVariables.UIsPreviousOrNextMode = 1;

                    // ProArt keeps its mode buttons and sliders enabled and instead selects one of
                    // three HDR presets; other series disable the standard controls.
                    if (DeviceStatus.Series == ProductLine.ProArt)
                    {
                        Action SetOSDCheckedAction = () =>
                        {
                            BackUp.IsChecked = true;
                        };
                        // Dispatcher.Invoke blocks this worker until the UI thread has run the
                        // action, so BackUp is checked before the mode polling starts.
                        Dispatcher.Invoke(SetOSDCheckedAction);

                        // Polls for up to four rounds of two reads 1.5 s apart, stopping once the
                        // high byte of the mode equals 20. The worst case is eight reads and 12 s
                        // of sleep. Example: 0x1403 gives (0x1403 & 0xFF00) >> 8 = 0x14 = 20, so
                        // the loop ends. If no read matches, CurSpldMode keeps the last value
                        // read.
                        for (int i = 0; i < 4; i++)
                        {
                            Thread.Sleep(1500);
                            isGetInfoSuccess = vcpAPI.GetSplendid(hMonitor, ref CurSpldMode, ref MaxSpldMode);
                            Trace.WriteLine("[DisplayWidgetLite::EnableAutoGetHDR] Read Previous Mode: " + CurSpldMode.ToString() + ", " + isGetInfoSuccess.ToString());

                            if (((CurSpldMode & 0xFF00) >> 8) == 20)
                            {
                                break;
                            }
                            else
                            {
                                Thread.Sleep(1500);
                                isGetInfoSuccess = vcpAPI.GetSplendid(hMonitor, ref CurSpldMode, ref MaxSpldMode);
                                Trace.WriteLine("[DisplayWidgetLite::EnableAutoGetHDR] Delay 2sec, Re-Read Previous Mode: " + CurSpldMode.ToString() + ", " + isGetInfoSuccess.ToString());

                                if (((CurSpldMode & 0xFF00) >> 8) == 20)
                                {
                                    break;
                                }
                            }
                        }

                        // Compares the whole last-read value, not just its high byte, against the
                        // three presets. Any other value, including one left by a poll that never
                        // matched, falls back to HDROptimal.
                        Action SetHDRProMode = () =>
                        {
                            HDR.IsChecked = true;
                            switch (CurSpldMode)
                            {
                                case (uint)Preset.HDRPQOptimized: HDROptimal.IsChecked = true; break;
                                case (uint)Preset.HDRPQClip: HDROPTClip.IsChecked = true; break;
                                case (uint)Preset.HDRPQBasic: HDRBasic.IsChecked = true; break;
                                default: HDROptimal.IsChecked = true; break;
                            }
                        };
                        Dispatcher.Invoke(SetHDRProMode);
                    }
                    else
                    {
                        // Gaming checks Racing and MainStream checks RTS before everything is
                        // disabled; other series, Portable included, get no checked mode here.
                        if (DeviceStatus.Series == ProductLine.Gaming)
                        {
                            Action SetOSDCheckedAction = () =>
                            {
                                Racing.IsChecked = true;
                            };
                            Dispatcher.Invoke(SetOSDCheckedAction);
                        }
                        else if (DeviceStatus.Series == ProductLine.MainStream)
                        {
                            Action SetOSDCheckedAction = () =>
                            {
                                RTS.IsChecked = true;
                            };
                            Dispatcher.Invoke(SetOSDCheckedAction);
                        }


                        // Disables all eight mode buttons and the listed slider groups. It clears
                        // IsPowerSavingMode, so CheckPowerSaving at the end takes its
                        // not-power-saving path, and it tells the main window through CallFromPage
                        // (argument 0) that HDR is on.
                        Action DisableStandardWidgetAction = () =>
                        {
                            Cinema.IsEnabled = false;
                            Scenery.IsEnabled = false;
                            SRGB.IsEnabled = false;
                            User.IsEnabled = false;
                            Racing.IsEnabled = false;
                            RTS.IsEnabled = false;
                            FPS.IsEnabled = false;
                            MOBA.IsEnabled = false;
                            SetBrightnessGroup(false);
                            SetContrastGroup(false);
                            SetSaturationGroup(false);
                            SetHueGroup(false);
                            SetBlueFilterGroup(false);
                            SetRedColorGroup(false);
                            SetGreenColorGroup(false);
                            SetBlueColorGroup(false);
                            SetASCRGroup(false);
                            SetShadowBoostGroup(false);
                            SetColorTempGroup(false);
                            Reset.IsEnabled = false;
                            Compare.IsEnabled = false;
                            DisplayVariables.IsPowerSavingMode = false;

                            // CallFromPage is called inside the UI action, so the main window
                            // receives it on the UI thread.
                            mainWindow.CallFromPage(
                            ControlBehavior.GameVisual,
                            ControlBehavior.SystemSettings,
                            0,
                            null,
                            DisplayVariables.IsEnableHDR);
                        };
                        // Invoke is synchronous, so the flag cleared inside the action is already
                        // false when CheckPowerSaving reads it at the end of this method.
                        Dispatcher.Invoke(DisableStandardWidgetAction);
                    }
                }

                // Set on every HDR-on poll, not just the first, so the block above runs once per
                // edge.
                DisplayVariables.IsSetHDRDone = true;
            }
            // ***Disable HDR***
            else
            {
                // Runs only on the edge from HDR on to HDR off; while HDR stays off nothing in
                // this block runs.
                if (DisplayVariables.IsSetHDRDone == true)
                {
                    Trace.WriteLine("[DisplayWidgetCenter::EnableAutoGetHDR] Device HDR OFF: " + DisplayVariables.IsEnableHDR.ToString());
                    DisplayVariables.IsPowerAndHDRChanged = true;
                    UserVariables.UIsSettingsChanged = false;
                    UserVariables.UIsPreviousOrNextMode = 1;

                    Action EnableStandardWidgetAction = () =>
                    {
                        SetAllSplendidModeEnable(true);

                        // Both branches enable the same groups and leave Saturation, Hue and ASCR
                        // disabled. The OD group is not touched here, whereas the power-saving
                        // restore below enables it.
                        if (DeviceStatus.Series == ProductLine.ProArt)
                        {
                            SetBrightnessGroup(true);
                            SetContrastGroup(true);
                            SetSaturationGroup(false);
                            SetHueGroup(false);
                            SetBlueFilterGroup(true);
                            SetRedColorGroup(true);
                            SetGreenColorGroup(true);
                            SetBlueColorGroup(true);
                            SetASCRGroup(false);
                            SetShadowBoostGroup(true);
                            SetColorTempGroup(true);
                        }
                        else
                        {
                            SetBrightnessGroup(true);
                            SetContrastGroup(true);
                            SetSaturationGroup(false);
                            SetHueGroup(false);
                            SetBlueFilterGroup(true);
                            SetRedColorGroup(true);
                            SetGreenColorGroup(true);
                            SetBlueColorGroup(true);
                            SetASCRGroup(false);
                            SetShadowBoostGroup(true);
                            SetColorTempGroup(true);
                        }

                        Reset.IsEnabled = true;
                        Compare.IsEnabled = true;

                        // Reports the new HDR state to the main window with argument 0;
                        // IsEnableHDR is false on this path.
                        mainWindow.CallFromPage(
                        ControlBehavior.GameVisual,
                        ControlBehavior.SystemSettings,
                        0,
                        null,
                        DisplayVariables.IsEnableHDR);
                    };
                    Dispatcher.Invoke(EnableStandardWidgetAction);

                    Action SetOSDCheckedAction = () =>
                    {
                        BackUp.IsChecked = true;
                    };
                    Dispatcher.Invoke(SetOSDCheckedAction);

                    // Upper bound for an acceptable mode value in each series: 10 for Gaming, 9
                    // for other non-ProArt series, and 23 << 8 = 5888 for ProArt, whose mode sits
                    // in the high byte. The ProArt test compares the full value, so anything from
                    // 1 up to 0x1700 passes, for example 0x0A00 = 2560.
                    int modeLimitation = 0;
                    if (DeviceStatus.Series == ProductLine.ProArt)
                    {
                        modeLimitation = 23 << 8;
                    }
                    else if (DeviceStatus.Series == ProductLine.Gaming)
                    {
                        modeLimitation = 10;
                    }
                    else
                    {
                        modeLimitation = 9;
                    }

                    // Uses the same eight-read poll as the HDR entry, stopping once the value
                    // falls in 1..modeLimitation; for an unsigned value the two range tests are
                    // equivalent. Example for Gaming: a read of 0 or 12 keeps polling, while 5
                    // stops.
                    for (int i = 0; i < 4; i++)
                    {
                        Thread.Sleep(1500);
                        isGetInfoSuccess = vcpAPI.GetSplendid(hMonitor, ref CurSpldMode, ref MaxSpldMode);
                        Trace.WriteLine("[DisplayWidgetLite::EnableAutoGetHDR] Read Previous Mode: " + CurSpldMode.ToString() + ", " + isGetInfoSuccess.ToString());

                        if (CurSpldMode >= 1 && CurSpldMode <= modeLimitation)
                        {
                            break;
                        }
                        else
                        {
                            Thread.Sleep(1500);
                            isGetInfoSuccess = vcpAPI.GetSplendid(hMonitor, ref CurSpldMode, ref MaxSpldMode);
                            Trace.WriteLine("[DisplayWidgetLite::EnableAutoGetHDR] Delay 2sec, Re-Read Previous Mode: " + CurSpldMode.ToString() + ", " + isGetInfoSuccess.ToString());

                            if (CurSpldMode > 0 && CurSpldMode <= modeLimitation)
                            {
                                break;
                            }
                        }
                    }


                    // The mapping below uses the value returned by CheckAndSetSRGBMode rather than
                    // the raw read.
                    CurSpldMode = vcpAPI.CheckAndSetSRGBMode(CurSpldMode);

                    if (DeviceStatus.Series == ProductLine.Gaming)
                    {
                        Action SetOSDAction = () =>
                        {
                            // Gaming numbering puts User at 4 and RTS at 6, the reverse of
                            // MainStream. Outside 1..8 nothing is checked unless IsDebugMode is
                            // set, in which case Racing is; the break after the if runs either
                            // way.
                            switch (CurSpldMode)
                            {
                                case 1: Cinema.IsChecked = true; break;
                                case 2: Scenery.IsChecked = true; break;
                                case 3: SRGB.IsChecked = true; break;
                                case 4: User.IsChecked = true; break;
                                case 5: Racing.IsChecked = true; break;
                                case 6: RTS.IsChecked = true; break;
                                case 7: FPS.IsChecked = true; break;
                                case 8: MOBA.IsChecked = true; break;
                                default:
                                    if (IsDebugMode == true)
                                        Racing.IsChecked = true; break;
                            }
                        };
                        Dispatcher.Invoke(SetOSDAction);
                    }
                    else if (DeviceStatus.Series == ProductLine.MainStream
                          || DeviceStatus.Series == ProductLine.Portable)
                    {
                        Action SetOSDAction = () =>
                        {
                            // MainStream and Portable numbering; here the debug fallback is RTS.
                            switch (CurSpldMode)
                            {
                                case 1: Cinema.IsChecked = true; break;
                                case 2: Scenery.IsChecked = true; break;
                                case 3: SRGB.IsChecked = true; break;
                                case 4: RTS.IsChecked = true; break;
                                case 5: Racing.IsChecked = true; break;
                                case 6: User.IsChecked = true; break;
                                case 7: FPS.IsChecked = true; break;
                                case 8: MOBA.IsChecked = true; break;
                                default:
                                    if (IsDebugMode == true)
                                        RTS.IsChecked = true; break;
                            }
                        };
                        Dispatcher.Invoke(SetOSDAction);
                    }
                    else if (DeviceStatus.Series == ProductLine.ProArt)
                    {
                        Action SetOSDAction = () =>
                        {
                            // Runs on the UI thread but writes the captured local, keeping only
                            // the high byte; for example 0x0B00 becomes 11 and checks SRGB. Here
                            // any unlisted value falls back to RTS whether or not debug mode is
                            // on.
                            CurSpldMode = (CurSpldMode & 0xFF00) >> 8;
                            switch (CurSpldMode)
                            {
                                case 1: RTS.IsChecked = true; break;
                                case 5: FPS.IsChecked = true; break;
                                case 8: Cinema.IsChecked = true; break;
                                case 9: Scenery.IsChecked = true; break;
                                case 10: Racing.IsChecked = true; break;
                                case 11: SRGB.IsChecked = true; break;
                                case 14: MOBA.IsChecked = true; break;
                                case 22: User.IsChecked = true; break;
                                case 23: User2.IsChecked = true; break;
                                default: RTS.IsChecked = true; break;
                            }
                        };
                        Dispatcher.Invoke(SetOSDAction);
                    }
                    else
                    {
                        Action SetOSDAction = () =>
                        {
                            // Series without their own branch use the Gaming numbering.
                            switch (CurSpldMode)
                            {
                                case 1: Cinema.IsChecked = true; break;
                                case 2: Scenery.IsChecked = true; break;
                                case 3: SRGB.IsChecked = true; break;
                                case 4: User.IsChecked = true; break;
                                case 5: Racing.IsChecked = true; break;
                                case 6: RTS.IsChecked = true; break;
                                case 7: FPS.IsChecked = true; break;
                                case 8: MOBA.IsChecked = true; break;
                                default:
                                    if (IsDebugMode == true)
                                        Racing.IsChecked = true; break;
                            }
                        };
                        Dispatcher.Invoke(SetOSDAction);
                    }
                }

                // Cleared on every HDR-off poll, so the next HDR-on reading counts as a new edge.
                DisplayVariables.IsSetHDRDone = false;
            }

            // Runs on every poll, HDR on or off, with whatever IsPowerSavingMode holds at this
            // point.
            CheckPowerSaving(DisplayVariables.IsPowerSavingMode);
        }
        /// <summary>
        /// Handles power saving the way the code above handles HDR. On the edge into power saving
        /// it notifies the main window and its tab control (argument 1), selects Racing or RTS,
        /// disables the mode buttons and reloads brightness. On the edge out it re-enables
        /// controls, waits for a valid mode and checks its button. IsReCheckPowerStatus forces
        /// either path to run without an edge, and it is cleared at the end, so each request causes
        /// one pass.
        /// </summary>
        private void CheckPowerSaving(bool powerFlag)
        {
            uint CurSpldMode = 0;
            uint MaxSpldMode = 0;

            // ***Power Saving or not***
            if (powerFlag == true)
            {
                // IsSetPowerModeDone being false means the last pass saw power saving off; the
                // recheck flag forces this branch again even when it is true.
                if (DisplayVariables.IsSetPowerModeDone == false || IsReCheckPowerStatus == true)
                {
                    DisplayVariables.IsPowerAndHDRChanged = true;
                    UserVariables.UIsSettingsChanged = false;
                    UserVariables.UIsPreviousOrNextMode = 1;
                    Trace.WriteLine("[DisplayWidgetCenter::EnableAutoGetHDR] Power Mode Change: " + powerFlag.ToString());

                    // These two notifications are called directly from the worker thread, not
                    // through Dispatcher.Invoke.
                    mainWindow.CallFromPage(
                    ControlBehavior.GameVisual,
                    ControlBehavior.SystemSettings,
                    1,
                    null,
                    powerFlag);

                    mainWindow.CallFromPage(
                    ControlBehavior.GameVisual,
                    ControlBehavior.TabControl,
                    1,
                    null,
                    powerFlag);

                    // Gaming keeps the Brightness group enabled and disables OD and the other
                    // groups. MainStream disables only the mode buttons and leaves the slider
                    // groups as they are. Other series change no controls here.
                    if (DeviceStatus.Series == ProductLine.Gaming)
                    {
                        Action SetOSDAction = () =>
                        {
                            BackUp.IsChecked = true;
                            Racing.IsChecked = true;
                        };
                        Dispatcher.Invoke(SetOSDAction);

                        Action DisableStandardWidgetAction = () =>
                        {
                            Cinema.IsEnabled = false;
                            Scenery.IsEnabled = false;
                            SRGB.IsEnabled = false;
                            User.IsEnabled = false;
                            Racing.IsEnabled = false;
                            RTS.IsEnabled = false;
                            FPS.IsEnabled = false;
                            MOBA.IsEnabled = false;
                            SetBrightnessGroup(true);      // *** Brightness enable for Power Mode ***
                            SetContrastGroup(false);
                            SetSaturationGroup(false);
                            SetHueGroup(false);
                            SetODGroup(false);
                            SetBlueFilterGroup(false);
                            SetRedColorGroup(false);
                            SetGreenColorGroup(false);
                            SetBlueColorGroup(false);
                            SetASCRGroup(false);
                            SetShadowBoostGroup(false);
                            SetColorTempGroup(false);
                        };
                        Dispatcher.Invoke(DisableStandardWidgetAction);
                    }
                    else if (DeviceStatus.Series == ProductLine.MainStream)
                    {
                        Action SetOSDAction = () =>
                        {
                            RTS.IsChecked = true;
                        };
                        Dispatcher.Invoke(SetOSDAction);


                        Action DisableStandardWidgetAction = () =>
                        {
                            Cinema.IsEnabled = false;
                            Scenery.IsEnabled = false;
                            SRGB.IsEnabled = false;
                            User.IsEnabled = false;
                            Racing.IsEnabled = false;
                            RTS.IsEnabled = false;
                            FPS.IsEnabled = false;
                            MOBA.IsEnabled = false;
                        };
                        Dispatcher.Invoke(DisableStandardWidgetAction);
                    }

                    // Runs for every series, after the control changes above.
                    LoadBrightness();        // *** Only change Brightness for Power Mode ***
                }
                // Set on every power-saving poll, so the block above runs only on the edge or on a
                // forced recheck.
                DisplayVariables.IsSetPowerModeDone = true;
            }
            else
            {
                if (DisplayVariables.IsSetPowerModeDone == true || IsReCheckPowerStatus == true)
                {
                    DisplayVariables.IsPowerAndHDRChanged = true;
                    UserVariables.UIsSettingsChanged = false;
                    UserVariables.UIsPreviousOrNextMode = 1;
                    Trace.WriteLine("[DisplayWidgetCenter::EnableAutoGetHDR] Power Mode Change: " + powerFlag.ToString());

                    mainWindow.CallFromPage(
                    ControlBehavior.GameVisual,
                    ControlBehavior.SystemSettings,
                    1,
                    null,
                    powerFlag);

                    mainWindow.CallFromPage(
                    ControlBehavior.GameVisual,
                    ControlBehavior.TabControl,
                    1,
                    null,
                    powerFlag);

                    // Re-enables the mode buttons and the same groups as the HDR restore, and also
                    // the OD group, which Gaming disables on entering power saving.
                    Action ResetWidgetAction = () =>
                    {
                        SetAllSplendidModeEnable(true);
                        if (DeviceStatus.Series == ProductLine.ProArt)
                        {
                            SetBrightnessGroup(true);
                            SetContrastGroup(true);
                            SetSaturationGroup(false);
                            SetHueGroup(false);
                            SetODGroup(true);
                            SetBlueFilterGroup(true);
                            SetRedColorGroup(true);
                            SetGreenColorGroup(true);
                            SetBlueColorGroup(true);
                            SetASCRGroup(false);
                            SetShadowBoostGroup(true);
                            SetColorTempGroup(true);
                        }
                        else
                        {
                            SetBrightnessGroup(true);
                            SetContrastGroup(true);
                            SetSaturationGroup(false);
                            SetHueGroup(false);
                            SetODGroup(true);
                            SetBlueFilterGroup(true);
                            SetRedColorGroup(true);
                            SetGreenColorGroup(true);
                            SetBlueColorGroup(true);
                            SetASCRGroup(false);
                            SetShadowBoostGroup(true);
                            SetColorTempGroup(true);
                        }
                    };
                    Dispatcher.Invoke(ResetWidgetAction);

                    Action setOSDAction = () =>
                    {
                        BackUp.IsChecked = true;
                    };
                    Dispatcher.Invoke(setOSDAction);

                    // Up to four rounds, each sleeping Delay_Time before a read and again after it
                    // if the value is over range. It stops once isSplendidValueOverRange reports
                    // false. The read's success result is ignored, and if no read passes, the last
                    // value read is used.
                    for (int i = 0; i < 4; i++)
                    {
                        Thread.Sleep(MainWindow.PresentMonitor.Delay_Time);
                        vcpAPI.GetSplendid(hMonitor, ref CurSpldMode, ref MaxSpldMode);

                        if (vcpAPI.isSplendidValueOverRange(CurSpldMode) == false) break;
                        Thread.Sleep(MainWindow.PresentMonitor.Delay_Time);
                    }


                    CurSpldMode = vcpAPI.CheckAndSetSRGBMode(CurSpldMode);
                    // Only Gaming, MainStream or Portable, and other non-ProArt series get a
                    // checked mode and a brightness reload; for ProArt nothing follows the poll.
                    if (DeviceStatus.Series == ProductLine.Gaming)
                    {
                        Action SetOSDAction = () =>
                        {
                            switch (CurSpldMode)
                            {
                                case 1: Cinema.IsChecked = true; break;
                                case 2: Scenery.IsChecked = true; break;
                                case 3: SRGB.IsChecked = true; break;
                                case 4: User.IsChecked = true; break;
                                case 5: Racing.IsChecked = true; break;
                                case 6: RTS.IsChecked = true; break;
                                case 7: FPS.IsChecked = true; break;
                                case 8: MOBA.IsChecked = true; break;
                                default:
                                    if (IsDebugMode == true)
                                        Racing.IsChecked = true; break;
                            }
                        };
                        Dispatcher.Invoke(SetOSDAction);

                        LoadBrightness();
                    }
                    else if (DeviceStatus.Series == ProductLine.MainStream
                          || DeviceStatus.Series == ProductLine.Portable)
                    {
                        Action SetOSDAction = () =>
                        {
                            switch (CurSpldMode)
                            {
                                case 1: Cinema.IsChecked = true; break;
                                case 2: Scenery.IsChecked = true; break;
                                case 3: SRGB.IsChecked = true; break;
                                case 4: RTS.IsChecked = true; break;
                                case 5: Racing.IsChecked = true; break;
                                case 6: User.IsChecked = true; break;
                                case 7: FPS.IsChecked = true; break;
                                case 8: MOBA.IsChecked = true; break;
                                default:
                                    // In this MainStream and Portable mapping the debug fallback
                                    // is Racing.
                                    if (IsDebugMode == true)
                                        Racing.IsChecked = true; break;
                            }
                        };
                        Dispatcher.Invoke(SetOSDAction);

                        LoadBrightness();
                    }
                    else if (DeviceStatus.Series != ProductLine.ProArt)
                    {
                        Action SetOSDAction = () =>
                        {
                            switch (CurSpldMode)
                            {
                                case 1: Cinema.IsChecked = true; break;
                                case 2: Scenery.IsChecked = true; break;
                                case 3: SRGB.IsChecked = true; break;
                                case 4: User.IsChecked = true; break;
                                case 5: Racing.IsChecked = true; break;
                                case 6: RTS.IsChecked = true; break;
                                case 7: FPS.IsChecked = true; break;
                                case 8: MOBA.IsChecked = true; break;
                                default:
                                    if (IsDebugMode == true)
                                        Racing.IsChecked = true; break;
                            }
                        };
                        Dispatcher.Invoke(SetOSDAction);

                        LoadBrightness();
                    }

                }
                // Cleared on every poll without power saving, so the next power-saving reading
                // counts as a new edge.
                DisplayVariables.IsSetPowerModeDone = false;
            }
            // Clears the forced recheck after one pass, whichever branch ran.
            IsReCheckPowerStatus = false;
        }
        /// <summary>
        /// Copies the page's control values into PreviousSettings, then marks the settings as
        /// unchanged. ProArt reads its own controls, including sharpness, input range, gamma and
        /// RGB offsets, but not ASCR or shadow boost. Other series read the shared controls and
        /// their series' color-temperature combo. Signal and backlight are not copied here, though
        /// SaveSettings stores them.
        /// </summary>
        private void ApplyUserSettings()
        {
            if (DeviceStatus.Series == ProductLine.ProArt)
            {
                PreviousSettings.Sharpness = ProArtSharpnessSlider.Value;
                PreviousSettings.OD = ProArtODSlider.Value;
                PreviousSettings.BlueFilter = ProArtBlueFilterSlider.Value;
                // Combo choices are stored as SelectedIndex cast to uint.
                PreviousSettings.InputRange = (uint)ProArtInputRangeCombo.SelectedIndex;
                PreviousSettings.Orient = (uint)ProArtRotationCombo.SelectedIndex;
                PreviousSettings.Brightness = ProArtBrightnessSlider.Value;
                PreviousSettings.Contrast = ProArtContrastSlider.Value;
                PreviousSettings.Saturation = ProArtSaturationSlider.Value;
                PreviousSettings.Hue = ProArtHueSlider.Value;
                PreviousSettings.ColorTemp = (uint)ProArtColorTempCombo.SelectedIndex;
                PreviousSettings.Gamma = (uint)ProArtGammaCombo.SelectedIndex;
                PreviousSettings.RedGain = ProArtColorRSlider.Value;
                PreviousSettings.GreenGain = ProArtColorGSlider.Value;
                PreviousSettings.BlueGain = ProArtColorBSlider.Value;
                PreviousSettings.RedOffset = ProArtOffsetRSlider.Value;
                PreviousSettings.GreenOffset = ProArtOffsetGSlider.Value;
                PreviousSettings.BlueOffset = ProArtOffsetBSlider.Value;
            }
            else
            {
                PreviousSettings.Brightness = BrightnessSlider.Value;
                PreviousSettings.Contrast = ContrastSlider.Value;
                PreviousSettings.OD = ODSlider.Value;
                PreviousSettings.BlueFilter = BlueFilterSlider.Value;
                PreviousSettings.ShadowBoost = (uint)ShadowBoostCombo.SelectedIndex;
                PreviousSettings.Orient = (uint)RotationCombo.SelectedIndex;
                PreviousSettings.Saturation = SaturationSlider.Value;
                PreviousSettings.Hue = HueSlider.Value;
                // ASCR is stored as a plain bool; an unset (null) IsChecked counts as false.
                if (ASCRCB_STD.IsChecked == true)
                {
                    PreviousSettings.ASCR = true;
                }
                else { PreviousSettings.ASCR = false; }
                if (DeviceStatus.Series == ProductLine.Gaming)
                {
                    PreviousSettings.ColorTemp = (uint)GamingColorTempCombo.SelectedIndex;
                }
                else if (DeviceStatus.Series == ProductLine.ProArt)
                {
                    PreviousSettings.ColorTemp = (uint)ProArtColorTempCombo.SelectedIndex;
                }
                else
                {
                    PreviousSettings.ColorTemp = (uint)ColorTempCombo.SelectedIndex;
                }

                PreviousSettings.RedGain = ColorRSlider.Value;
                PreviousSettings.GreenGain = ColorGSlider.Value;
                PreviousSettings.BlueGain = ColorBSlider.Value;
            }
            
            UserVariables.UIsSettingsChanged = false;
            UserVariables.UIsPreviousOrNextMode = 1;
        }

        /// <summary>
        /// Does the same as ApplyUserSettings but fills CurrentSettings, and for ProArt also stores
        /// signal and backlight. Sharpness is cast to uint, which drops any fractional slider
        /// value, for example 7.6 becomes 7.
        /// </summary>
        private void SaveSettings()
        {
            if (DeviceStatus.Series == ProductLine.ProArt)
            {
                CurrentSettings.Sharpness = (uint)ProArtSharpnessSlider.Value;
                CurrentSettings.OD = ProArtODSlider.Value;
                CurrentSettings.BlueFilter = ProArtBlueFilterSlider.Value;
                CurrentSettings.InputRange = (uint)ProArtInputRangeCombo.SelectedIndex;
                CurrentSettings.Orient = (uint)ProArtRotationCombo.SelectedIndex;
                CurrentSettings.Brightness = ProArtBrightnessSlider.Value;
                CurrentSettings.Contrast = ProArtContrastSlider.Value;
                CurrentSettings.Saturation = ProArtSaturationSlider.Value;
                CurrentSettings.Hue = ProArtHueSlider.Value;
                CurrentSettings.ColorTemp = (uint)ProArtColorTempCombo.SelectedIndex;
                CurrentSettings.Gamma = (uint)ProArtGammaCombo.SelectedIndex;
                CurrentSettings.RedGain = ProArtColorRSlider.Value;
                CurrentSettings.GreenGain = ProArtColorGSlider.Value;
                CurrentSettings.BlueGain = ProArtColorBSlider.Value;
                CurrentSettings.RedOffset = ProArtOffsetRSlider.Value;
                CurrentSettings.GreenOffset = ProArtOffsetGSlider.Value;
                CurrentSettings.BlueOffset = ProArtOffsetBSlider.Value;
                CurrentSettings.Signal = ProArtSignalSlider.Value;
                CurrentSettings.Backlight = (uint)ProArtBacklightCombo.SelectedIndex;
            }
            else
            {
                CurrentSettings.Brightness = BrightnessSlider.Value;
                CurrentSettings.Contrast = ContrastSlider.Value;
                CurrentSettings.OD = ODSlider.Value;
                CurrentSettings.BlueFilter = BlueFilterSlider.Value;
                CurrentSettings.ShadowBoost = (uint)ShadowBoostCombo.SelectedIndex;
                CurrentSettings.Orient = (uint)RotationCombo.SelectedIndex;
                CurrentSettings.Saturation = SaturationSlider.Value;
                CurrentSettings.Hue = HueSlider.Value;
                if (ASCRCB_STD.IsChecked == true)
                {
                    CurrentSettings.ASCR = true;
                }
                else { CurrentSettings.ASCR = false; }
                // Non-ProArt series other than Gaming, Portable included, take their color
                // temperature from ColorTempCombo.
                if (DeviceStatus.Series == ProductLine.Gaming)
                {
                    CurrentSettings.ColorTemp = (uint)GamingColorTempCombo.SelectedIndex;
                }
                else
                {
                    CurrentSettings.ColorTemp = (uint)ColorTempCombo.SelectedIndex;
                }
                CurrentSettings.RedGain = ColorRSlider.Value;
                CurrentSettings.GreenGain = ColorGSlider.Value;
                CurrentSettings.BlueGain = ColorBSlider.Value;

                if (DeviceStatus.Series == ProductLine.Portable)
                {
                    CurrentSettings.Orient = (uint)RotationCombo.SelectedIndex;
                }

            }

            UserVariables.UIsSettingsChanged = false;
            UserVariables.UIsPreviousOrNextMode = 1;
        }

        /// <summary>
        /// Copies the common fields for every series and the ProArt-only fields only for ProArt.
        /// For other series PreviousSettings keeps its old sharpness, input range, gamma, offsets,
        /// signal and backlight.
        /// </summary>
        private void SaveCurrentSettingsToPreviousSettings()
        {
            PreviousSettings.Brightness = CurrentSettings.Brightness;
            PreviousSettings.Contrast = CurrentSettings.Contrast;
            PreviousSettings.OD = CurrentSettings.OD;
            PreviousSettings.BlueFilter = CurrentSettings.BlueFilter;
            PreviousSettings.ShadowBoost = CurrentSettings.ShadowBoost;
            PreviousSettings.Orient = CurrentSettings.Orient;
            PreviousSettings.Saturation = CurrentSettings.Saturation;
            PreviousSettings.Hue = CurrentSettings.Hue;
            PreviousSettings.ASCR = CurrentSettings.ASCR;
            PreviousSettings.ColorTemp = CurrentSettings.ColorTemp;
            PreviousSettings.RedGain = CurrentSettings.RedGain;
            PreviousSettings.GreenGain = CurrentSettings.GreenGain;
            PreviousSettings.BlueGain = CurrentSettings.BlueGain;
            PreviousSettings.Orient = CurrentSettings.Orient;

            if (DeviceStatus.Series == ProductLine.ProArt)
            {
                PreviousSettings.Sharpness = CurrentSettings.Sharpness;
                PreviousSettings.InputRange = CurrentSettings.InputRange;
                PreviousSettings.Gamma = CurrentSettings.Gamma;
                PreviousSettings.RedOffset = CurrentSettings.RedOffset;
                PreviousSettings.GreenOffset = CurrentSettings.GreenOffset;
                PreviousSettings.BlueOffset = CurrentSettings.BlueOffset;
                PreviousSettings.Signal = CurrentSettings.Signal;
                PreviousSettings.Backlight = CurrentSettings.Backlight;
            }
        }
        /// <summary>
        /// Apply handler. SaveSettings must fill CurrentSettings from the controls before it is
        /// copied into PreviousSettings; with the calls reversed, the values from before this click
        /// would be copied. It then reports a usage count of 1 with DateType.Month.
        /// </summary>
        private void Apply_Click(object sender, RoutedEventArgs e)
        {
            SaveSettings();
            SaveCurrentSettingsToPreviousSettings();
            appEvent.SendCountEvent(DateType.Month, "click", "SaveButton", "GameVisual", "", "", 1);
        }
    }
}
