/*
 * Reads monitor settings through the vcpAPI getters and pushes them into the page's sliders, combo
 * boxes and CurrentSettings. It also switches groups of adjustment controls on or off. Each Load
 * method polls its getter on the calling thread with growing Thread.Sleep pauses, then passes the
 * final raw values to a lambda that Dispatcher.Invoke runs on the UI thread, so those control
 * writes all happen there. DeviceStatus.Series chooses between the ProArt controls and the other
 * series' controls throughout. The Set...Group methods share the isByPassCommand field, and
 * LoadBLFilter leaves blfMaxValue and isBLFMaxValue behind for SetBrightnessGroup to read;
 * isEnableGameVisual(false) chains the group setters to lock the page at once.
 */
using System;
using System.Threading;
using System.Windows;
using System.Windows.Media;
using Microsoft.Win32;
using System.Windows.Controls;
using System.Windows.Media.Effects;
using System.Security.Cryptography;

namespace DisplayWidgetCenter
{
    /// <summary>
    /// Interaction logic for GameVisualPage.xaml
    /// </summary>
    public partial class GameVisualPage : BasePage
    {
        /// <summary>
        /// Reads the blue black-level value and its maximum, then shows them on the blue offset
        /// slider for ProArt or on the blue gain slider otherwise. The getter is called only for
        /// ProArt. For any other series retVal stays false, so the loop exits after its first
        /// sleep, and the gain slider ends with value 0 and maximum 100.
        /// </summary>
        private void LoadBlueOffset() // ProArt
        {
            bool retVal = false;
            uint currentLocal = 0;
            uint maxLocal = 0;
            // Up to four passes, sleeping Delay_Time + 50*i ms before each; with a Delay_Time of
            // 100 the waits are 100, 150, 200 and 250 ms, 700 ms in all. The loop stops at the
            // first false return, but after a success it keeps going, so the values used are the
            // ones left by the last call made.
            for (int i = 0; i <= 3; i++)
            {
                Thread.Sleep(MainWindow.PresentMonitor.Delay_Time + 50 * i);
                if (DeviceStatus.Series == ProductLine.ProArt)
                    retVal = vcpAPI.GetBlackLevelBlue(hMonitor, ref currentLocal, ref maxLocal);
                if (retVal == false)
                    break;
            }

            // A maximum of 0, which is what remains when no read took place, is replaced with 100
            // before it becomes the slider's Maximum.
            if(maxLocal == 0)
                maxLocal = 100;

            // Runs on the UI thread; Dispatcher.Invoke waits for it to finish, so the captured
            // locals are read before LoadBlueOffset returns.
            Action action = () =>
            {
                if (DeviceStatus.Series == ProductLine.ProArt)
                {
                    // Maximum is set before Value because WPF range controls coerce Value into
                    // Minimum..Maximum; in the other order, a reading of 80 against an older
                    // maximum of 50 would be clipped to 50.
                    ProArtOffsetBSlider.Maximum = maxLocal;

                    // NotRestoreFlag is true only for this one programmatic Value assignment, so
                    // any ValueChanged handler that runs synchronously during it sees true and all
                    // later changes see false.
                    CurrentSettings.NotRestoreFlag = true;
                    ProArtOffsetBSlider.Value = currentLocal;
                    CurrentSettings.NotRestoreFlag = false;

                    // Reads back the slider rather than currentLocal, so the stored setting is the
                    // coerced value; a reading above Maximum is stored as Maximum.
                    CurrentSettings.BlueOffset = ProArtOffsetBSlider.Value;
                }
                else
                {
                    // Same order for the blue gain slider; on this path the getter was never
                    // called, so currentLocal is still 0.
                    ColorBSlider.Maximum = maxLocal;

                    CurrentSettings.NotRestoreFlag = true;
                    ColorBSlider.Value = currentLocal;
                    CurrentSettings.NotRestoreFlag = false;

                    CurrentSettings.BlueGain = ColorBSlider.Value;
                }
            };
            Dispatcher.Invoke(action);
        }
        /// <summary>
        /// Decides whether ASCR is on and reflects it in the checkbox, the localized ON/OFF status
        /// text and CurrentSettings.ASCR.
        /// </summary>
        private void LoadASCR()
        {
            var NewString = "";
            uint currentLocal = 0;
            uint maxLocal = 0;
            bool isEnable = false;
            
            // Newer VCP devices report ASCR as one bit of the toggle-settings word; older ones use
            // a dedicated getter.
            if(DisplayVariables.IsNewVCP)
            {
                // Same four-pass, growing-delay polling as LoadBlueOffset; the loop stops early
                // only on a false return.
                for (int i = 0; i <= 3; i++)
                {
                    Thread.Sleep(MainWindow.PresentMonitor.Delay_Time + 50 * i);
                    if (vcpAPI.GetToggleSettings2(hMonitor, ref currentLocal, ref maxLocal) == false)
                        break;
                }

                // Bit 1 of the toggle word is the ASCR state: 0x3 gives (0x3 & 0x2) >> 1 = 1,
                // which means on, and 0x5 gives 0, which means off. Other bits are ignored.
                uint flag = (currentLocal & 0x2) >> 1;

                if (flag == 1)
                    isEnable = true;
                else
                    isEnable = false;
            }
            else
            {
                // A single call with no retry and no check of its result; whatever it leaves in
                // currentLocal decides the state.
                vcpAPI.GetASCR(hMonitor, ref currentLocal);

                // Only an exact 1 counts as on; 0 or any other value shows off.
                if (currentLocal == 1)
                    isEnable = true;
                else
                    isEnable = false;
            }

            // isEnable is settled before the hop to the UI thread, so the lambda only reads
            // captured locals.
            Action action = () =>
            {
                if (isEnable)
                {
                    ASCRCB_STD.IsChecked = true;
                    CurrentSettings.ASCR = true;
                    // The status text comes from the device language dictionary; the as-cast gives
                    // null when the entry is not a string.
                    NewString = DeviceStatus.DeviceLanguageDictionary["ON_String"] as string;
                    ASCRStatus.Text = NewString;
                }
                else
                {
                    ASCRCB_STD.IsChecked = false;
                    CurrentSettings.ASCR = false;
                    NewString = DeviceStatus.DeviceLanguageDictionary["OFF_String"] as string;
                    ASCRStatus.Text = NewString;
                }
            };
            Dispatcher.Invoke(action);
        }
        /// <summary>
        /// Reads the backlight mode and selects the matching ProArt combo entry, using the raw
        /// value directly as the combo index.
        /// </summary>
        private void LoadBacklight()
        {
            uint currentLocal = 0;
            uint maxLocal = 0;

            // Same polling as LoadBlueOffset; the values from the last call made are used, and if
            // nothing writes them they stay 0.
            for (int i = 0; i <= 3; i++)
            {
                Thread.Sleep(MainWindow.PresentMonitor.Delay_Time + 50 * i);
                if (vcpAPI.GetBacklight(hMonitor, ref currentLocal, ref maxLocal) == false)
                    break;
            }
            Action action = () =>
            {
                // Only 0 and 1 are mapped; any other reading leaves both the combo selection and
                // CurrentSettings.Backlight unchanged.
                switch (currentLocal)
                {
                    case 0:
                        ProArtBacklightCombo.SelectedIndex = 0;
                        CurrentSettings.Backlight = 0;
                        break;
                    case 1:
                        ProArtBacklightCombo.SelectedIndex = 1;
                        CurrentSettings.Backlight = 1;
                        break;
                    default: break;
                }
            };
            Dispatcher.Invoke(action);
        }
        /// <summary>
        /// Reads the ProArt input range. Raw values 0 to 4 map one-to-one onto combo indices and
        /// CurrentSettings.InputRange, and anything else changes nothing.
        /// </summary>
        private void LoadInputRange()
        {
            uint currentLocal = 0;
            uint maxLocal = 0;
            for (int i = 0; i <= 3; i++)
            {
                Thread.Sleep(MainWindow.PresentMonitor.Delay_Time + 50 * i);
                if (vcpAPI.GetProArtInputRange(hMonitor, ref currentLocal, ref maxLocal) == false)
                    break;
            }
            Action action = () =>
            {
                switch (currentLocal)
                {
                    case 0:
                        ProArtInputRangeCombo.SelectedIndex = 0;
                        CurrentSettings.InputRange = 0;
                        break;
                    case 1:
                        ProArtInputRangeCombo.SelectedIndex = 1;
                        CurrentSettings.InputRange = 1;
                        break;
                    case 2:
                        ProArtInputRangeCombo.SelectedIndex = 2;
                        CurrentSettings.InputRange = 2;
                        break;
                    case 3:
                        ProArtInputRangeCombo.SelectedIndex = 3;
                        CurrentSettings.InputRange = 3;
                        break;
                    case 4:
                        ProArtInputRangeCombo.SelectedIndex = 4;
                        CurrentSettings.InputRange = 4;
                        break;
                    default: break;
                }
            };
            Dispatcher.Invoke(action);
        }
        /// <summary>
        /// Reads shadow boost. Raw values 0 to 3 become the combo index and
        /// CurrentSettings.ShadowBoost, and any other value leaves both unchanged.
        /// </summary>
        private void LoadShadowBoost()
        {
            uint currentLocal = 0;
            uint maxLocal = 0;
            for (int i = 0; i <= 3; i++)
            {
                Thread.Sleep(MainWindow.PresentMonitor.Delay_Time + 50 * i);
                if (vcpAPI.GetShadowBoost(hMonitor, ref currentLocal, ref maxLocal) == false)
                    break;
            }
            Action action = () =>
            {
                switch (currentLocal)
                {
                    case 0:
                        ShadowBoostCombo.SelectedIndex = 0;
                        CurrentSettings.ShadowBoost = 0;
                        break;
                    case 1:
                        ShadowBoostCombo.SelectedIndex = 1;
                        CurrentSettings.ShadowBoost = 1;
                        break;
                    case 2:
                        ShadowBoostCombo.SelectedIndex = 2;
                        CurrentSettings.ShadowBoost = 2;
                        break;
                    case 3:
                        ShadowBoostCombo.SelectedIndex = 3;
                        CurrentSettings.ShadowBoost = 3;
                        break;
                    default: break;
                }
            };
            Dispatcher.Invoke(action);
        }
        /// <summary>
        /// Reads the blue light filter level, shows it on the series' slider and value text, and
        /// records whether it sits at the top of the reported range.
        /// </summary>
        private void LoadBLFilter()
        {
            uint currentLocal = 0;
            uint maxLocal = 0;
            for (int i = 0; i <= 3; i++)
            {
                Thread.Sleep(MainWindow.PresentMonitor.Delay_Time + 50 * i);
                var retVal = vcpAPI.GetBlueLightFilter(hMonitor, ref currentLocal, ref maxLocal);
                // blfMaxValue is written on every pass, including one whose call fails, so it
                // holds the maximum left by the last call made. Being a field, it outlives this
                // method.
                blfMaxValue = maxLocal;
                if (retVal == false)
                    break;
            }

            Action action = () =>
            {
                // Both series branches write the same CurrentSettings.BlueFilter field; only the
                // target controls differ.
                if (DeviceStatus.Series == ProductLine.ProArt)
                {
                    ProArtBlueFilterSlider.Maximum = maxLocal;
                    // Value follows Maximum so it is not clipped by an older, smaller maximum. The
                    // text shows the raw reading, while CurrentSettings stores the slider's
                    // coerced value.
                    ProArtBlueFilterSlider.Value = currentLocal;
                    ProArtBlueFilterValue.Text = currentLocal.ToString();
                    CurrentSettings.BlueFilter = ProArtBlueFilterSlider.Value;
                }
                else
                {
                    BlueFilterSlider.Maximum = maxLocal;
                    BlueFilterSlider.Value = currentLocal;
                    BlueFilterValue.Text = currentLocal.ToString();
                    CurrentSettings.BlueFilter = BlueFilterSlider.Value;
                }

                // SetBrightnessGroup checks isBLFMaxValue before zeroing the brightness slider. A
                // reading of 4 with a maximum of 4 sets it true; if the reads leave both at 0, 0
                // equals 0 and it is also true.
                if (currentLocal == blfMaxValue)
                    isBLFMaxValue = true;
                else
                    isBLFMaxValue = false;
            };
            Dispatcher.Invoke(action);
        }
        /// <summary>
        /// Turns the raw colour temperature code into a combo index from a per-series table and
        /// records whether the user entry is active in DisplayVariables.IsColorTempUser.
        /// </summary>
        private void LoadColorTemp()
        {
            uint currentLocal = 0;
            uint maxLocal = 0;
            // The getter is called for every series; only the mapping below depends on
            // DeviceStatus.Series.
            for (int i = 0; i <= 3; i++)
            {
                Thread.Sleep(MainWindow.PresentMonitor.Delay_Time + 50 * i);
                if (vcpAPI.GetColorTemp(hMonitor, ref currentLocal, ref maxLocal) == false)
                    break;
            }

            // The same raw code means different entries per series: 0x8 selects index 5 on Gaming,
            // 3 on ProArt and 0 otherwise, while 0x5 is index 2 in all three.
            if (DeviceStatus.Series == ProductLine.Gaming)
            {
                Action action = () =>
                {
                    // The user flag is cleared first, so every code except 0xB ends with it false.
                    // That includes an unknown code, which leaves the combo and
                    // CurrentSettings.ColorTemp untouched.
                    DisplayVariables.IsColorTempUser = false;
                    switch (currentLocal)
                    {
                        case 0x3:
                            GamingColorTempCombo.SelectedIndex = 0;
                            CurrentSettings.ColorTemp = 0;
                            break;
                        case 0x4:
                            GamingColorTempCombo.SelectedIndex = 1;
                            CurrentSettings.ColorTemp = 1;
                            break;
                        case 0x5:
                            GamingColorTempCombo.SelectedIndex = 2;
                            CurrentSettings.ColorTemp = 2;
                            break;
                        case 0x6:
                            GamingColorTempCombo.SelectedIndex = 3;
                            CurrentSettings.ColorTemp = 3;
                            break;
                        case 0x7:
                            GamingColorTempCombo.SelectedIndex = 4;
                            CurrentSettings.ColorTemp = 4;
                            break;
                        case 0x8:
                            GamingColorTempCombo.SelectedIndex = 5;
                            CurrentSettings.ColorTemp = 5;
                            break;
                        case 0x9:
                            GamingColorTempCombo.SelectedIndex = 6;
                            CurrentSettings.ColorTemp = 6;
                            break;
                        // 0xB selects the last Gaming entry, index 7, and is the only Gaming code
                        // that sets IsColorTempUser.
                        case 0xB:
                            // When the stored setting is 11, the selection passes through index 1
                            // before 7. The assignment to 7 is then a real change, even if the
                            // combo already showed 7.
                            if (CurrentSettings.ColorTemp == 11)
                                GamingColorTempCombo.SelectedIndex = 1;
                            GamingColorTempCombo.SelectedIndex = 7;
                            CurrentSettings.ColorTemp = 7;
                            DisplayVariables.IsColorTempUser = true;
                            break;
                        default: break;
                    }
                };
                Dispatcher.Invoke(action);
            }
            else if (DeviceStatus.Series == ProductLine.ProArt)
            {
                Action action = () =>
                {
                    // The ProArt table has no 0xB entry, so IsColorTempUser stays false for every
                    // code here; its codes do not rise with the index.
                    DisplayVariables.IsColorTempUser = false;
                    switch (currentLocal)
                    {
                        case 0x4:
                            ProArtColorTempCombo.SelectedIndex = 0;
                            CurrentSettings.ColorTemp = 0;
                            break;
                        case 0xe:
                            ProArtColorTempCombo.SelectedIndex = 1;
                            CurrentSettings.ColorTemp = 1;
                            break;
                        case 0x5:
                            ProArtColorTempCombo.SelectedIndex = 2;
                            CurrentSettings.ColorTemp = 2;
                            break;
                        case 0x8:
                            ProArtColorTempCombo.SelectedIndex = 3;
                            CurrentSettings.ColorTemp = 3;
                            break;
                        case 0xf:
                            ProArtColorTempCombo.SelectedIndex = 4;
                            CurrentSettings.ColorTemp = 4;
                            break;
                        default: break;
                    }
                };
                Dispatcher.Invoke(action);
            }
            else
            {
                Action action = () =>
                {
                    // The remaining series maps four codes. 0xB again takes the last entry, index
                    // 3, and sets the user flag; the same pass through index 1 applies when the
                    // stored setting is 11.
                    DisplayVariables.IsColorTempUser = false;
                    switch (currentLocal)
                    {
                        case 0x8:
                            ColorTempCombo.SelectedIndex = 0;
                            CurrentSettings.ColorTemp = 0;
                            break;
                        case 0x6:
                            ColorTempCombo.SelectedIndex = 1;
                            CurrentSettings.ColorTemp = 1;
                            break;
                        case 0x5:
                            ColorTempCombo.SelectedIndex = 2;
                            CurrentSettings.ColorTemp = 2;
                            break;
                        case 0xB:
                            if (CurrentSettings.ColorTemp == 11)
                                ColorTempCombo.SelectedIndex = 1;
                            ColorTempCombo.SelectedIndex = 3;
                            CurrentSettings.ColorTemp = 3;
                            DisplayVariables.IsColorTempUser = true;
                            break;
                        default: break;
                    }
                };
                Dispatcher.Invoke(action);
            }
        }

        /// <summary>
        /// Only false does anything; true leaves every control as it is. The preset buttons are
        /// disabled, then the loading style is turned off and the control grid and Apply button are
        /// shown. Thirteen groups are then disabled, and Reset, Compare and Apply are disabled
        /// last. The sharpness, signal and three offset groups are not touched here.
        /// </summary>
        public void isEnableGameVisual(bool isEnable)
        {
            if (isEnable == false)
            {
                Cinema.IsEnabled = false;
                Scenery.IsEnabled = false;
                SRGB.IsEnabled = false;
                User.IsEnabled = false;
                Racing.IsEnabled = false;
                RTS.IsEnabled = false;
                FPS.IsEnabled = false;
                MOBA.IsEnabled = false;
                SetLoadingStyle(false);

                // Visibility and IsEnabled are separate, so ApplyBtn is made visible here and
                // disabled a few steps later.
                ControlGrid.Visibility = Visibility.Visible;
                ApplyBtn.Visibility = Visibility.Visible;

                // Each setter below picks ProArt or other controls by itself, so this sequence
                // works for any series. SetBrightnessGroup decides whether to zero brightness from
                // isBLFMaxValue as LoadBLFilter left it.
                SetBrightnessGroup(false);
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
                SetRotationGroup(false);

                Reset.IsEnabled = false;
                Compare.IsEnabled = false;
                ApplyBtn.IsEnabled = false;
            }
        }

        /// <summary>
        /// Enabling only turns IsEnabled on for the label, slider and value. Disabling also drops
        /// the slider to 0, except when isBLFMaxValue is set, in which case the slider keeps its
        /// position.
        /// </summary>
        public void SetBrightnessGroup(bool isEnable)
        {
            if (DeviceStatus.Series == ProductLine.ProArt)
            {
                if (isEnable)
                {
                    ProArtBrightnessLabel.IsEnabled = true;
                    ProArtBrightnessSlider.IsEnabled = true;
                    ProArtBrightnessValue.IsEnabled = true;
                }
                else
                {
                    // isByPassCommand is true for exactly the span in which the slider is reset
                    // and disabled, so a ValueChanged handler running synchronously in that span
                    // sees it. Every disabling branch in this file that resets a slider uses the
                    // same bracket.
                    isByPassCommand = true;
                    ProArtBrightnessLabel.IsEnabled = false;
                    if (!isBLFMaxValue)
                        ProArtBrightnessSlider.Value = 0.0;
                    ProArtBrightnessSlider.IsEnabled = false;
                    ProArtBrightnessValue.IsEnabled = false;
                    isByPassCommand = false;
                }
            }
            else
            {
                if (isEnable)
                {
                    BrightnessLabel.IsEnabled = true;
                    BrightnessSlider.IsEnabled = true;
                    BrightnessValue.IsEnabled = true;
                }
                else
                {
                    isByPassCommand = true;
                    BrightnessLabel.IsEnabled = false;
                    if (!isBLFMaxValue)
                        BrightnessSlider.Value = 0.0;
                    BrightnessSlider.IsEnabled = false;
                    BrightnessValue.IsEnabled = false;
                    isByPassCommand = false;
                }
            }
        }
        /// <summary>
        /// Same pattern as brightness, but the slider is always zeroed on disable, with no blue
        /// filter exception.
        /// </summary>
        public void SetContrastGroup(bool isEnable)
        {
            if (DeviceStatus.Series == ProductLine.ProArt)
            {
                if (isEnable)
                {
                    ProArtContrastLabel.IsEnabled = true;
                    ProArtContrastSlider.IsEnabled = true;
                    ProArtContrastValue.IsEnabled = true;
                }
                else
                {
                    isByPassCommand = true;
                    ProArtContrastLabel.IsEnabled = false;
                    ProArtContrastSlider.Value = 0.0;
                    ProArtContrastSlider.IsEnabled = false;
                    ProArtContrastValue.IsEnabled = false;
                    isByPassCommand = false;
                }
            }
            else
            {
                if (isEnable)
                {
                    ContrastLabel.IsEnabled = true;
                    ContrastSlider.IsEnabled = true;
                    ContrastValue.IsEnabled = true;
                }
                else
                {
                    isByPassCommand = true;
                    ContrastLabel.IsEnabled = false;
                    ContrastSlider.Value = 0.0;
                    ContrastSlider.IsEnabled = false;
                    ContrastValue.IsEnabled = false;
                    isByPassCommand = false;
                }
            }
        }
        /// <summary>
        /// Disabling also writes "0" to the value text, which the brightness, contrast, saturation,
        /// hue and colour groups do not do.
        /// </summary>
        public void SetODGroup(bool isEnable)
        {
            if (DeviceStatus.Series == ProductLine.ProArt)
            {
                if (isEnable)
                {
                    ProArtODLabel.IsEnabled = true;
                    ProArtODSlider.IsEnabled = true;
                    ProArtODValue.IsEnabled = true;
                }
                else
                {
                    isByPassCommand = true;
                    ProArtODLabel.IsEnabled = false;
                    ProArtODSlider.Value = 0.0;
                    ProArtODSlider.IsEnabled = false;
                    ProArtODValue.Text = "0";
                    ProArtODValue.IsEnabled = false;
                    isByPassCommand = false;
                }
            }
            else
            {
                // On other series the group is enabled only when enabling is requested, the device
                // is not OLED and it supports OD. An OLED device given isEnable true falls into
                // the else branch and is reset and disabled.
                if (isEnable && !DisplayVariables.IsOledDevice && DisplayVariables.IsSupportOD)
                {
                    ODLabel.IsEnabled = true;
                    ODSlider.IsEnabled = true;
                    ODValue.IsEnabled = true;
                }
                else
                {
                    isByPassCommand = true;
                    ODLabel.IsEnabled = false;
                    ODSlider.Value = 0.0;
                    ODSlider.IsEnabled = false;
                    ODValue.Text = "0";
                    ODValue.IsEnabled = false;
                    isByPassCommand = false;
                }
            }
        }
        /// <summary>
        /// Disabling zeroes the slider and sets the value text to "0"; enabling restores only
        /// IsEnabled, not the earlier value.
        /// </summary>
        public void SetBlueFilterGroup(bool isEnable)
        {
            if (DeviceStatus.Series == ProductLine.ProArt)
            {
                if (isEnable)
                {
                    ProArtBlueFilterLabel.IsEnabled = true;
                    ProArtBlueFilterSlider.IsEnabled = true;
                    ProArtBlueFilterValue.IsEnabled = true;
                }
                else
                {
                    isByPassCommand = true;
                    ProArtBlueFilterLabel.IsEnabled = false;
                    ProArtBlueFilterSlider.Value = 0.0;
                    ProArtBlueFilterSlider.IsEnabled = false;
                    ProArtBlueFilterValue.Text = "0";
                    ProArtBlueFilterValue.IsEnabled = false;
                    isByPassCommand = false;
                }
            }
            else
            {
                if (isEnable)
                {
                    BlueFilterLabel.IsEnabled = true;
                    BlueFilterSlider.IsEnabled = true;
                    BlueFilterValue.IsEnabled = true;

                }
                else
                {
                    isByPassCommand = true;
                    BlueFilterLabel.IsEnabled = false;
                    BlueFilterSlider.Value = 0.0;
                    BlueFilterSlider.IsEnabled = false;
                    BlueFilterValue.Text = "0";
                    BlueFilterValue.IsEnabled = false;
                    isByPassCommand = false;
                }
            }
        }
        /// <summary>
        /// Same pattern as contrast for the saturation controls: on disable the slider goes to 0
        /// inside the bypass bracket and the value text is left alone.
        /// </summary>
        public void SetSaturationGroup(bool isEnable)
        {
            if (DeviceStatus.Series == ProductLine.ProArt)
            {
                if (isEnable)
                {
                    ProArtSaturationLabel.IsEnabled = true;
                    ProArtSaturationSlider.IsEnabled = true;
                    ProArtSaturationValue.IsEnabled = true;
                }
                else
                {
                    isByPassCommand = true;
                    ProArtSaturationLabel.IsEnabled = false;
                    ProArtSaturationSlider.Value = 0.0;
                    ProArtSaturationSlider.IsEnabled = false;
                    ProArtSaturationValue.IsEnabled = false;
                    isByPassCommand = false;
                }
            }
            else
            {
                if (isEnable)
                {
                    SaturationLabel.IsEnabled = true;
                    SaturationSlider.IsEnabled = true;
                    SaturationValue.IsEnabled = true;
                }
                else
                {
                    isByPassCommand = true;
                    SaturationLabel.IsEnabled = false;
                    SaturationSlider.Value = 0.0;
                    SaturationSlider.IsEnabled = false;
                    SaturationValue.IsEnabled = false;
                    isByPassCommand = false;
                }
            }
        }
        /// <summary>
        /// Same pattern as contrast for the hue controls.
        /// </summary>
        public void SetHueGroup(bool isEnable)
        {
            if (DeviceStatus.Series == ProductLine.ProArt)
            {
                if (isEnable)
                {
                    ProArtHueLabel.IsEnabled = true;
                    ProArtHueSlider.IsEnabled = true;
                    ProArtHueValue.IsEnabled = true;
                }
                else
                {
                    isByPassCommand = true;
                    ProArtHueLabel.IsEnabled = false;
                    ProArtHueSlider.Value = 0.0;
                    ProArtHueSlider.IsEnabled = false;
                    ProArtHueValue.IsEnabled = false;
                    isByPassCommand = false;
                }
            }
            else
            {
                if (isEnable)
                {
                    HueLabel.IsEnabled = true;
                    HueSlider.IsEnabled = true;
                    HueValue.IsEnabled = true;
                }
                else
                {
                    isByPassCommand = true;
                    HueLabel.IsEnabled = false;
                    HueSlider.Value = 0.0;
                    HueSlider.IsEnabled = false;
                    HueValue.IsEnabled = false;
                    isByPassCommand = false;
                }
            }
        }
        /// <summary>
        /// Has no series check and always acts on the ProArt sharpness controls; disabling zeroes
        /// the slider within the bypass bracket.
        /// </summary>
        public void SetSharpnessGroup(bool isEnable)
        {
            if (isEnable)
            {
                ProArtSharpnessLabel.IsEnabled = true;
                ProArtSharpnessSlider.IsEnabled = true;
                ProArtSharpnessValue.IsEnabled = true;
            }
            else
            {
                isByPassCommand = true;
                ProArtSharpnessLabel.IsEnabled = false;
                ProArtSharpnessSlider.Value = 0.0;
                ProArtSharpnessSlider.IsEnabled = false;
                ProArtSharpnessValue.IsEnabled = false;
                isByPassCommand = false;
            }
        }
        /// <summary>
        /// Only the slider and its value belong to this group, with no label. The slider goes to 0
        /// on disable.
        /// </summary>
        public void SetSignalGroup(bool isEnable)
        {
            if (isEnable)
            {
                ProArtSignalSlider.IsEnabled = true;
                ProArtSignalValue.IsEnabled = true;
            }
            else
            {
                isByPassCommand = true;
                ProArtSignalSlider.Value = 0.0;
                ProArtSignalSlider.IsEnabled = false;
                ProArtSignalValue.IsEnabled = false;
                isByPassCommand = false;
            }
        }
        /// <summary>
        /// The red, green and blue gain groups follow the contrast pattern: the slider goes to 0
        /// inside the bypass bracket, and the value text is left alone.
        /// </summary>
        public void SetRedColorGroup(bool isEnable)
        {
            if (DeviceStatus.Series == ProductLine.ProArt)
            {
                if (isEnable)
                {
                    ProArtColorRLabel.IsEnabled = true;
                    ProArtColorRSlider.IsEnabled = true;
                    ProArtColorRValue.IsEnabled = true;
                }
                else
                {
                    isByPassCommand = true;
                    ProArtColorRLabel.IsEnabled = false;
                    ProArtColorRSlider.Value = 0.0;
                    ProArtColorRSlider.IsEnabled = false;
                    ProArtColorRValue.IsEnabled = false;
                    isByPassCommand = false;
                }
            }
            else
            {
                if (isEnable)
                {
                    ColorRLabel.IsEnabled = true;
                    ColorRSlider.IsEnabled = true;
                    ColorRValue.IsEnabled = true;
                }
                else
                {
                    isByPassCommand = true;
                    ColorRLabel.IsEnabled = false;
                    ColorRSlider.Value = 0.0;
                    ColorRSlider.IsEnabled = false;
                    ColorRValue.IsEnabled = false;
                    isByPassCommand = false;
                }
            }
        }
        public void SetGreenColorGroup(bool isEnable)
        {
            if (DeviceStatus.Series == ProductLine.ProArt)
            {
                if (isEnable)
                {
                    ProArtColorGLabel.IsEnabled = true;
                    ProArtColorGSlider.IsEnabled = true;
                    ProArtColorGValue.IsEnabled = true;
                }
                else
                {
                    isByPassCommand = true;
                    ProArtColorGLabel.IsEnabled = false;
                    ProArtColorGSlider.Value = 0.0;
                    ProArtColorGSlider.IsEnabled = false;
                    ProArtColorGValue.IsEnabled = false;
                    isByPassCommand = false;
                }
            }
            else
            {
                if (isEnable)
                {
                    ColorGSlider.IsEnabled = true;
                    ColorGLabel.IsEnabled = true;
                    ColorGValue.IsEnabled = true;
                }
                else
                {
                    isByPassCommand = true;
                    ColorGLabel.IsEnabled = false;
                    ColorGSlider.Value = 0.0;
                    ColorGSlider.IsEnabled = false;
                    ColorGValue.IsEnabled = false;
                    isByPassCommand = false;
                }
            }
        }
        public void SetBlueColorGroup(bool isEnable)
        {
            if (DeviceStatus.Series == ProductLine.ProArt)
            {
                if (isEnable)
                {
                    ProArtColorBLabel.IsEnabled = true;
                    ProArtColorBSlider.IsEnabled = true;
                    ProArtColorBValue.IsEnabled = true;
                }
                else
                {
                    isByPassCommand = true;
                    ProArtColorBLabel.IsEnabled = false;
                    ProArtColorBSlider.Value = 0.0;
                    ProArtColorBSlider.IsEnabled = false;
                    ProArtColorBValue.IsEnabled = false;
                    isByPassCommand = false;
                }
            }
            else
            {
                if (isEnable)
                {
                    ColorBLabel.IsEnabled = true;
                    ColorBSlider.IsEnabled = true;
                    ColorBValue.IsEnabled = true;
                }
                else
                {
                    isByPassCommand = true;
                    ColorBLabel.IsEnabled = false;
                    ColorBSlider.Value = 0.0;
                    ColorBSlider.IsEnabled = false;
                    ColorBValue.IsEnabled = false;
                    isByPassCommand = false;
                }
            }
        }
        /// <summary>
        /// The offset groups exist only as ProArt controls and, like sharpness, have no series
        /// check. LoadBlueOffset is what fills the blue one.
        /// </summary>
        public void SetRedOffsetGroup(bool isEnable)
        {
            if (isEnable)
            {
                ProArtOffsetRLabel.IsEnabled = true;
                ProArtOffsetRSlider.IsEnabled = true;
                ProArtOffsetRValue.IsEnabled = true;
            }
            else
            {
                isByPassCommand = true;
                ProArtOffsetRLabel.IsEnabled = false;
                ProArtOffsetRSlider.Value = 0.0;
                ProArtOffsetRSlider.IsEnabled = false;
                ProArtOffsetRValue.IsEnabled = false;
                isByPassCommand = false;
            }
        }
        public void SetGreenOffsetGroup(bool isEnable)
        {
            if (isEnable)
            {
                ProArtOffsetGLabel.IsEnabled = true;
                ProArtOffsetGSlider.IsEnabled = true;
                ProArtOffsetGValue.IsEnabled = true;
            }
            else
            {
                isByPassCommand = true;
                ProArtOffsetGLabel.IsEnabled = false;
                ProArtOffsetGSlider.Value = 0.0;
                ProArtOffsetGSlider.IsEnabled = false;
                ProArtOffsetGValue.IsEnabled = false;
                isByPassCommand = false;
            }
        }
        public void SetBlueOffsetGroup(bool isEnable)
        {
            if (isEnable)
            {
                ProArtOffsetBLabel.IsEnabled = true;
                ProArtOffsetBSlider.IsEnabled = true;
                ProArtOffsetBValue.IsEnabled = true;
            }
            else
            {
                isByPassCommand = true;
                ProArtOffsetBLabel.IsEnabled = false;
                ProArtOffsetBSlider.Value = 0.0;
                ProArtOffsetBSlider.IsEnabled = false;
                ProArtOffsetBValue.IsEnabled = false;
                isByPassCommand = false;
            }
        }
        /// <summary>
        /// Enabled only when enabling is requested, the device is not OLED and ASCR is supported;
        /// otherwise all three controls are disabled. Unlike the slider groups, it changes no value
        /// and does not raise isByPassCommand, so the checkbox keeps its state.
        /// </summary>
        public void SetASCRGroup(bool isEnable)
        {
            if (isEnable && !DisplayVariables.IsOledDevice && DisplayVariables.IsSupportASCR)
            {
                ASCRStatus.IsEnabled = true;
                ASCRLabel.IsEnabled = true;
                ASCRCB_STD.IsEnabled = true;
            }
            else
            {
                ASCRStatus.IsEnabled = false;
                ASCRLabel.IsEnabled = false;
                ASCRCB_STD.IsEnabled = false;
            }
        }
        /// <summary>
        /// Enabling also recolours the combo text by theme. A theme other than ROG, Standard or
        /// ProArt keeps whatever foreground it had, including the grey set on disable.
        /// </summary>
        public void SetShadowBoostGroup(bool isEnable)
        {
            if (isEnable)
            {
                ShadowBoostLabel.IsEnabled = true;
                ShadowBoostCombo.IsEnabled = true;
                // ColorConverter parses each hex string into a Color, and a new brush is created
                // on every call.
                if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                    ShadowBoostCombo.Foreground = new System.Windows.Media.SolidColorBrush(
                        (Color)ColorConverter.ConvertFromString("#ffffff"));
                else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
                    ShadowBoostCombo.Foreground = new SolidColorBrush(
                        (Color)ColorConverter.ConvertFromString("#000000"));
                else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
                    ShadowBoostCombo.Foreground = new SolidColorBrush(
                        (Color)ColorConverter.ConvertFromString("#ebebeb"));
            }
            else
            {
                ShadowBoostLabel.IsEnabled = false;
                // In power saving or HDR mode the disabled combo shows the stored
                // CurrentSettings.ShadowBoost; otherwise it is forced to index 0. This selection
                // change is not wrapped in isByPassCommand.
                if (DisplayVariables.IsPowerSavingMode || DisplayVariables.IsEnableHDR)
                    ShadowBoostCombo.SelectedIndex = (int)CurrentSettings.ShadowBoost;
                else
                    ShadowBoostCombo.SelectedIndex = 0;
                ShadowBoostCombo.IsEnabled = false;
                // The grey text marks the combo as disabled and stays until a later enable under
                // one of the three handled themes replaces it.
                ShadowBoostCombo.Foreground = new SolidColorBrush(
                    (Color)ColorConverter.ConvertFromString("#5e5e5e"));
            }

        }
    }
}
