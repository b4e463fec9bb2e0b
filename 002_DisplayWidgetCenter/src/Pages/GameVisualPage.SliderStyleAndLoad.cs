/*
 * Reads the current picture settings from the monitor through vcpAPI and shows them on the page,
 * and styles the page's sliders to match the product line and each slider's enabled state. Each
 * Load method follows the same path: it sleeps and reads one value up to four times, then uses one
 * Dispatcher.Invoke to set a slider's Maximum and Value, a radio button or a combo box, and copies
 * the result into CurrentSettings. The Thread.Sleep calls block whichever thread calls a Load
 * method, while every control write goes through the page's Dispatcher. DeviceStatus.Series picks
 * between the regular controls and the ProArt controls throughout. The two style methods read only
 * IsEnabled, so they must run after the controls have been enabled or disabled.
 */
using System;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;

using System.Windows.Threading;
using System.Threading;

using System.Drawing.Imaging;
using System.Resources;



using DisplayWidgetCenter;


namespace DisplayWidgetCenter
{
    /// <summary>
    /// GameVisualPage.xaml 的互動邏輯
    /// </summary>
    public partial class GameVisualPage : BasePage
    {
        /// <summary>
        /// Gives every picture slider of the active product line the normal "SliderStyle", then
        /// switches any disabled slider to "SliderStyleDisable". The style is set once per call and
        /// does not follow later IsEnabled changes, so the method has to be called again whenever a
        /// slider is enabled or disabled. Only the set of sliders that matches DeviceStatus.Series
        /// is touched; the other set keeps whatever style it had.
        /// </summary>
        private void SetSliderBarStyle()
        {

            //Set brightness,contrast slider bar color can't be blocked,because it show user as slidebar's value change.
            if (DeviceStatus.Series != ProductLine.ProArt)
            {
                // The normal style goes on first for all six sliders so that a slider enabled
                // again since the last call loses the disabled look; the checks below then
                // override only the sliders that are disabled now.
                BrightnessSlider.SetValue(StyleProperty, Application.Current.Resources["SliderStyle"]);
                ContrastSlider.SetValue(StyleProperty, Application.Current.Resources["SliderStyle"]);
                ODSlider.SetValue(StyleProperty, Application.Current.Resources["SliderStyle"]);
                BlueFilterSlider.SetValue(StyleProperty, Application.Current.Resources["SliderStyle"]);
                SaturationSlider.SetValue(StyleProperty, Application.Current.Resources["SliderStyle"]);
                HueSlider.SetValue(StyleProperty, Application.Current.Resources["SliderStyle"]);
                // A disabled slider ends up with the disable style no matter what was assigned
                // above, because this assignment comes last.
                if (BrightnessSlider.IsEnabled == false)
                {
                    BrightnessSlider.SetValue(StyleProperty, Application.Current.Resources["SliderStyleDisable"]);
                }
                if (ContrastSlider.IsEnabled == false)
                {
                    ContrastSlider.SetValue(StyleProperty, Application.Current.Resources["SliderStyleDisable"]);
                }
                if (ODSlider.IsEnabled == false)
                {
                    ODSlider.SetValue(StyleProperty, Application.Current.Resources["SliderStyleDisable"]);
                }
                if (BlueFilterSlider.IsEnabled == false)
                {
                    BlueFilterSlider.SetValue(StyleProperty, Application.Current.Resources["SliderStyleDisable"]);
                }
                if (SaturationSlider.IsEnabled == false)
                {
                    SaturationSlider.SetValue(StyleProperty, Application.Current.Resources["SliderStyleDisable"]);
                }
                if (HueSlider.IsEnabled == false)
                {
                    HueSlider.SetValue(StyleProperty, Application.Current.Resources["SliderStyleDisable"]);
                }
            }
            else
            {
                // ProArt pages use their own sliders, including Sharpness and Signal, which the
                // regular branch does not style; the order is the same: normal style first, then
                // the disable style for disabled sliders.
                ProArtSharpnessSlider.SetValue(StyleProperty, Application.Current.Resources["SliderStyle"]);
                ProArtODSlider.SetValue(StyleProperty, Application.Current.Resources["SliderStyle"]);
                ProArtBlueFilterSlider.SetValue(StyleProperty, Application.Current.Resources["SliderStyle"]);
                ProArtBrightnessSlider.SetValue(StyleProperty, Application.Current.Resources["SliderStyle"]);
                ProArtContrastSlider.SetValue(StyleProperty, Application.Current.Resources["SliderStyle"]);
                ProArtSaturationSlider.SetValue(StyleProperty, Application.Current.Resources["SliderStyle"]);
                ProArtHueSlider.SetValue(StyleProperty, Application.Current.Resources["SliderStyle"]);
                ProArtSignalSlider.SetValue(StyleProperty, Application.Current.Resources["SliderStyle"]);
                if (ProArtSharpnessSlider.IsEnabled == false)
                {
                    ProArtSharpnessSlider.SetValue(StyleProperty, Application.Current.Resources["SliderStyleDisable"]);
                }
                if (ProArtODSlider.IsEnabled == false)
                {
                    ProArtODSlider.SetValue(StyleProperty, Application.Current.Resources["SliderStyleDisable"]);
                }
                if (ProArtBlueFilterSlider.IsEnabled == false)
                {
                    ProArtBlueFilterSlider.SetValue(StyleProperty, Application.Current.Resources["SliderStyleDisable"]);
                }
                if (ProArtBrightnessSlider.IsEnabled == false)
                {
                    ProArtBrightnessSlider.SetValue(StyleProperty, Application.Current.Resources["SliderStyleDisable"]);
                }
                if (ProArtContrastSlider.IsEnabled == false)
                {
                    ProArtContrastSlider.SetValue(StyleProperty, Application.Current.Resources["SliderStyleDisable"]);
                }
                if (ProArtSaturationSlider.IsEnabled == false)
                {
                    ProArtSaturationSlider.SetValue(StyleProperty, Application.Current.Resources["SliderStyleDisable"]);
                }
                if (ProArtHueSlider.IsEnabled == false)
                {
                    ProArtHueSlider.SetValue(StyleProperty, Application.Current.Resources["SliderStyleDisable"]);
                }
                if (ProArtSignalSlider.IsEnabled == false)
                {
                    ProArtSignalSlider.SetValue(StyleProperty, Application.Current.Resources["SliderStyleDisable"]);
                }
            }
        }
        /// <summary>
        /// Styles the colour-temperature sliders so that each channel shows its own colour (red,
        /// green or blue style), and greys out any disabled slider in the same way as
        /// SetSliderBarStyle. On ProArt the black-level offset sliders get the same per-channel
        /// colours as the gain sliders.
        /// </summary>
        private void SetColorTempSliderBarStyle()
        {
            if (DeviceStatus.Series != ProductLine.ProArt)
            {
                // Each channel takes its own resource key, so a missing key affects only that
                // channel's slider.
                ColorRSlider.SetValue(StyleProperty, Application.Current.Resources["SliderStyleRed"]);
                ColorGSlider.SetValue(StyleProperty, Application.Current.Resources["SliderStyleGreen"]);
                ColorBSlider.SetValue(StyleProperty, Application.Current.Resources["SliderStyleBlue"]);
                if (ColorRSlider.IsEnabled == false)
                {
                    ColorRSlider.SetValue(StyleProperty, Application.Current.Resources["SliderStyleDisable"]);
                }
                if (ColorGSlider.IsEnabled == false)
                {
                    ColorGSlider.SetValue(StyleProperty, Application.Current.Resources["SliderStyleDisable"]);
                }
                if (ColorBSlider.IsEnabled == false)
                {
                    ColorBSlider.SetValue(StyleProperty, Application.Current.Resources["SliderStyleDisable"]);
                }
            }
            else
            {
                // The offset sliders take the same red, green and blue styles as the gain sliders,
                // so each channel looks the same across both rows.
                ProArtColorRSlider.SetValue(StyleProperty, Application.Current.Resources["SliderStyleRed"]);
                ProArtColorGSlider.SetValue(StyleProperty, Application.Current.Resources["SliderStyleGreen"]);
                ProArtColorBSlider.SetValue(StyleProperty, Application.Current.Resources["SliderStyleBlue"]);
                ProArtOffsetRSlider.SetValue(StyleProperty, Application.Current.Resources["SliderStyleRed"]);
                ProArtOffsetGSlider.SetValue(StyleProperty, Application.Current.Resources["SliderStyleGreen"]);
                ProArtOffsetBSlider.SetValue(StyleProperty, Application.Current.Resources["SliderStyleBlue"]);
                if (ProArtColorRSlider.IsEnabled == false)
                {
                    ProArtColorRSlider.SetValue(StyleProperty, Application.Current.Resources["SliderStyleDisable"]);
                }
                if (ProArtColorGSlider.IsEnabled == false)
                {
                    ProArtColorGSlider.SetValue(StyleProperty, Application.Current.Resources["SliderStyleDisable"]);
                }
                if (ProArtColorBSlider.IsEnabled == false)
                {
                    ProArtColorBSlider.SetValue(StyleProperty, Application.Current.Resources["SliderStyleDisable"]);
                }
                if (ProArtOffsetRSlider.IsEnabled == false)
                {
                    ProArtOffsetRSlider.SetValue(StyleProperty, Application.Current.Resources["SliderStyleDisable"]);
                }
                if (ProArtOffsetGSlider.IsEnabled == false)
                {
                    ProArtOffsetGSlider.SetValue(StyleProperty, Application.Current.Resources["SliderStyleDisable"]);
                }
                if (ProArtOffsetBSlider.IsEnabled == false)
                {
                    ProArtOffsetBSlider.SetValue(StyleProperty, Application.Current.Resources["SliderStyleDisable"]);
                }
            }
        }

        /// <summary>
        /// Reads the monitor's current preset and checks the matching preset radio button, with
        /// different code tables for SDR and HDR and for each product line. When HDR is on for a
        /// product that is not ProArt, no preset is read: Racing is checked and the preset buttons,
        /// picture groups, Reset and Compare are all disabled. The page's Dispatcher is used for
        /// every control change, so the method can run off the UI thread; its sleeps block the
        /// thread that calls it.
        /// </summary>
        private void LoadMode()
        {
            Trace.WriteLine("[DisplayWidgetCenter::LoadMode] Start !");
            // Both branches share the same steps (optional reset, retried read of the Splendid
            // value, then UI update); only the range check and the code table differ.
            if (DisplayVariables.IsEnableHDR == false)
            {
                //Get Current PresentMode
                uint currentPresentMode = 0;
                uint maxPresentMode = 0;

                // A pending reset request is consumed here: the flag is cleared before SetReset is
                // sent, so the reset goes out once even if LoadMode runs again. The one-second
                // sleep gives the monitor time to apply the reset before the preset is read back.
                if (CurrentSettings.ResetFlag == true)
                {
                    CurrentSettings.ResetFlag = false;
                    vcpAPI.SetReset(hMonitor, 1);
                    Thread.Sleep(1000);
                }
                //Check up to 4 times, there are some product can't issue 2SpecialCommands when ResetAll.
                for (int i = 0; i <= 3; i++)
                {
                    // Each attempt waits Delay_Time before the read and again after a failed
                    // check, so four failed attempts cost eight delays. If every read stays out of
                    // range, the value from the fourth read is used anyway.
                    Thread.Sleep(MainWindow.PresentMonitor.Delay_Time);
                    vcpAPI.GetSplendid(hMonitor, ref currentPresentMode, ref maxPresentMode);
                    // The loop ends on the first read that isSplendidValueOverRange accepts; the
                    // values stay in currentPresentMode and maxPresentMode, which are passed by
                    // ref.
                    if (vcpAPI.isSplendidValueOverRange(currentPresentMode) == false)
                    {
                        break;
                    }
                    Thread.Sleep(MainWindow.PresentMonitor.Delay_Time);
                }

                // The raw preset passes through CheckAndSetSRGBMode before it is stored, and every
                // switch below works on that stored result, not on the raw read.
                CurrentSettings.PresentMode = vcpAPI.CheckAndSetSRGBMode(currentPresentMode);
                // BackUp is checked in its own Invoke before the preset button below, so the two
                // radio-button changes happen in this order on the UI thread.
                Dispatcher.Invoke(delegate ()
                {
                    BackUp.IsChecked = true;
                });
                // Gaming codes: 1 Cinema, 2 Scenery, 3 sRGB, 4 User, 5 Racing, 6 RTS, 7 FPS, 8
                // MOBA; any other value, including 0, falls back to Racing.
                if (DeviceStatus.Series == ProductLine.Gaming)
                {
                    Dispatcher.Invoke(delegate ()
                    {
                        switch (CurrentSettings.PresentMode)
                        {
                            case 1:
                                Cinema.IsChecked = true;
                                break;
                            case 2:
                                Scenery.IsChecked = true;
                                break;
                            case 3:
                                SRGB.IsChecked = true;
                                break;
                            case 4:
                                User.IsChecked = true;
                                break;
                            case 5:
                                Racing.IsChecked = true;
                                break;
                            case 6:
                                RTS.IsChecked = true;
                                break;
                            case 7:
                                FPS.IsChecked = true;
                                break;
                            case 8:
                                MOBA.IsChecked = true;
                                break;
                            default:
                                Racing.IsChecked = true;
                                break;
                        }
                    });
                }
                else if (DeviceStatus.Series == ProductLine.MainStream || DeviceStatus.Series == ProductLine.Portable)
                {
                    // MainStream and Portable use the Gaming table except that codes 4 and 6 are
                    // swapped: 4 is RTS and 6 is User here. Any unknown code also falls back to
                    // Racing.
                    Dispatcher.Invoke(delegate ()
                    {
                        switch (CurrentSettings.PresentMode)
                        {
                            case 1:
                                Cinema.IsChecked = true;
                                break;
                            case 2:
                                Scenery.IsChecked = true;
                                break;
                            case 3:
                                SRGB.IsChecked = true;
                                break;
                            case 4:
                                RTS.IsChecked = true;
                                break;
                            case 5:
                                Racing.IsChecked = true;
                                break;
                            case 6:
                                User.IsChecked = true;
                                break;
                            case 7:
                                FPS.IsChecked = true;
                                break;
                            case 8:
                                MOBA.IsChecked = true;
                                break;
                            default:
                                Racing.IsChecked = true;
                                break;
                        }
                    });
                }
                else if (DeviceStatus.Series == ProductLine.ProArt)
                {
                    // PresentMode 跟前面的舊產品不一樣，這邊要進行處理
                    Dispatcher.Invoke(delegate ()
                    {
                        // On ProArt the preset number sits in the upper byte, so it is masked and
                        // shifted down, and the shifted value replaces
                        // CurrentSettings.PresentMode. Example: a stored 0x0B00 becomes 0x0B = 11,
                        // which checks SRGB. This runs inside the UI delegate, so PresentMode
                        // holds the unshifted value until the Invoke runs.
                        CurrentSettings.PresentMode = (CurrentSettings.PresentMode & 0xFF00) >> 8;
                        // ProArt codes are not contiguous: 1 RTS, 5 FPS, 8 Cinema, 9 Scenery, 10
                        // Racing, 11 sRGB, 14 MOBA, 22 User, 23 User2; anything else checks RTS.
                        switch (CurrentSettings.PresentMode)
                        {
                            case 1:
                                RTS.IsChecked = true;
                                break;
                            case 5:
                                FPS.IsChecked = true;
                                break;
                            case 8:
                                Cinema.IsChecked = true;
                                break;
                            case 9:
                                Scenery.IsChecked = true;
                                break;
                            case 10:
                                Racing.IsChecked = true;
                                break;
                            case 11:
                                SRGB.IsChecked = true;
                                break;
                            case 14:
                                MOBA.IsChecked = true;
                                break;
                            case 22:
                                User.IsChecked = true;
                                break;
                            case 23:
                                User2.IsChecked = true;
                                break;
                            default:
                                RTS.IsChecked = true;
                                break;
                        }
                    });
                }
            }
            else
            {   //Load Preset for HDR
                // Only ProArt reads an HDR preset; the read uses the same reset-then-retry pattern
                // as the SDR path.
                if (DeviceStatus.Series == ProductLine.ProArt)
                {
                    //Get Current HDR PresentMode
                    uint currentPresentMode = 0;
                    uint maxPresentMode = 0;

                    if (CurrentSettings.ResetFlag == true)
                    {
                        CurrentSettings.ResetFlag = false;
                        vcpAPI.SetReset(hMonitor, 1);
                        Thread.Sleep(1000);
                    }
                    //Check up to 4 times, there are some product can't issue 2SpecialCommands when ResetAll.
                    for (int i = 0; i <= 3; i++)
                    {
                        Thread.Sleep(MainWindow.PresentMonitor.Delay_Time);
                        vcpAPI.GetSplendid(hMonitor, ref currentPresentMode, ref maxPresentMode);
                        // The HDR read counts as good only when the raw value lies in 5120..5124
                        // inclusive. Unlike the SDR path, there is no isSplendidValueOverRange
                        // check, no CheckAndSetSRGBMode and no byte shift.
                        if (currentPresentMode >= 5120 && currentPresentMode <= 5124)
                        {
                            break;
                        }
                        Thread.Sleep(MainWindow.PresentMonitor.Delay_Time);
                    }

                    // The raw value is stored as-is and is matched directly against the Preset
                    // enum values cast to uint.
                    CurrentSettings.PresentMode = currentPresentMode;
                    Dispatcher.Invoke(delegate ()
                    {
                        // HDRBlank is checked in a separate Invoke before the matching HDR button,
                        // as BackUp is in the SDR path.
                        HDRBlank.IsChecked = true;
                    });
                    Dispatcher.Invoke(delegate ()
                    {
                        // Any value that matches none of the three HDR presets, including one left
                        // over when all four reads fell outside the range, shows HDR Optimal.
                        switch (CurrentSettings.PresentMode)
                        {
                            case (uint)Preset.HDRPQOptimized:
                                HDROptimal.IsChecked = true;
                                break;
                            case (uint)Preset.HDRPQClip:
                                HDROPTClip.IsChecked = true;
                                break;
                            case (uint)Preset.HDRPQBasic:
                                HDRBasic.IsChecked = true;
                                break;
                            default:
                                HDROptimal.IsChecked = true;
                                break;
                        }
                    });
                }
                else
                {
                    // HDR on a product that is not ProArt reads nothing from the monitor: Racing
                    // is checked as the only usable preset and CurrentSettings.PresentMode keeps
                    // its previous value.
                    Dispatcher.Invoke(delegate ()
                    {
                        Racing.IsChecked = true;
                    });
                    Dispatcher.Invoke(delegate ()
                    {
                        //Just Can Use Default Preset
                        Cinema.IsEnabled = false;
                        // Disables every SDR preset button (Racing included, after it was checked
                        // above), every picture-adjust group, Reset and Compare, so no setting can
                        // be changed while this mode is shown.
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
                    });
                }
            }
        }
        /// <summary>
        /// Reads brightness and its maximum and loads them into the slider of the active product
        /// line, then copies the slider's value into CurrentSettings.Brightness.
        /// </summary>
        private void LoadBrightness()
        {
            uint currentLocal = 0;
            uint maxLocal = 0;
            // Up to four reads, each waiting 50 ms longer than the last: with Delay_Time = 100 the
            // waits are 100, 150, 200 and 250 ms. The loop stops on the first call that returns
            // false; otherwise the values from the fourth call are used. Both values start at 0,
            // so they stay 0 if no call writes them.
            for (int i = 0; i <= 3; i++)
            {
                Thread.Sleep((MainWindow.PresentMonitor.Delay_Time + (50 * i)));
                if (vcpAPI.GetBrightness(hMonitor, ref currentLocal, ref maxLocal) == false)
                {
                    break;
                }
            }

            // Dispatcher.Invoke runs the delegate on the UI thread and waits for it, so
            // CurrentSettings is updated before this method returns.
            Dispatcher.Invoke(delegate ()
            {
                if (DeviceStatus.Series != ProductLine.ProArt)
                {
                    // Maximum is set before Value because a WPF Slider coerces Value into its
                    // Minimum..Maximum range; with the old maximum still in place, a larger
                    // reading would be cut down. CurrentSettings takes the slider's value after
                    // that coercion.
                    BrightnessSlider.Maximum = maxLocal;
                    BrightnessSlider.Value = currentLocal;
                    CurrentSettings.Brightness = BrightnessSlider.Value;
                }
                else
                {
                    ProArtBrightnessSlider.Maximum = maxLocal;
                    ProArtBrightnessSlider.Value = currentLocal;
                    CurrentSettings.Brightness = ProArtBrightnessSlider.Value;
                }
            });
        }
        /// <summary>
        /// Reads contrast with the same four-step growing delay as LoadBrightness, sets the Maximum
        /// and then the Value of the active line's slider, and stores the coerced value in
        /// CurrentSettings.Contrast.
        /// </summary>
        private void LoadContrast()
        {
            uint currentLocal = 0;
            uint maxLocal = 0;

            for (int i = 0; i <= 3; i++)
            {
                Thread.Sleep((MainWindow.PresentMonitor.Delay_Time + (50 * i)));
                if (vcpAPI.GetContrast(hMonitor, ref currentLocal, ref maxLocal) == false)
                {
                    break;
                }
            }

            Dispatcher.Invoke(delegate ()
            {
                if (DeviceStatus.Series != ProductLine.ProArt)
                {
                    ContrastSlider.Maximum = maxLocal;
                    ContrastSlider.Value = currentLocal;
                    CurrentSettings.Contrast = ContrastSlider.Value;
                }
                else
                {
                    ProArtContrastSlider.Maximum = maxLocal;
                    ProArtContrastSlider.Value = currentLocal;
                    CurrentSettings.Contrast = ProArtContrastSlider.Value;
                }
            });
        }
        /// <summary>
        /// Reads saturation with the same retry pattern and loads it into the regular or ProArt
        /// saturation slider, storing the slider's value in CurrentSettings.Saturation.
        /// </summary>
        private void LoadSaturation()
        {
            uint currentLocal = 0;
            uint maxLocal = 0;
            for (int i = 0; i <= 3; i++)
            {
                Thread.Sleep((MainWindow.PresentMonitor.Delay_Time + (50 * i)));

                if (vcpAPI.GetSaturation(hMonitor, ref currentLocal, ref maxLocal) == false)
                {
                    break;
                }
            }

            Dispatcher.Invoke(delegate ()
            {
                if (DeviceStatus.Series != ProductLine.ProArt)
                {
                    SaturationSlider.Maximum = maxLocal;
                    SaturationSlider.Value = currentLocal;
                    CurrentSettings.Saturation = SaturationSlider.Value;
                }
                else
                {
                    ProArtSaturationSlider.Maximum = maxLocal;
                    ProArtSaturationSlider.Value = currentLocal;
                    CurrentSettings.Saturation = ProArtSaturationSlider.Value;
                }
            });
        }

        /// <summary>
        /// Reads hue with the same retry pattern and loads it into the regular or ProArt hue
        /// slider, storing the slider's value in CurrentSettings.Hue.
        /// </summary>
        private void LoadHue()
        {
            uint currentLocal = 0;
            uint maxLocal = 0;
            for (int i = 0; i <= 3; i++)
            {
                Thread.Sleep((MainWindow.PresentMonitor.Delay_Time + (50 * i)));

                if (vcpAPI.GetHue(hMonitor, ref currentLocal, ref maxLocal) == false)
                {
                    break;
                }
            }

            Dispatcher.Invoke(delegate ()
            {
                if (DeviceStatus.Series != ProductLine.ProArt)
                {
                    HueSlider.Maximum = maxLocal;
                    HueSlider.Value = currentLocal;
                    CurrentSettings.Hue = HueSlider.Value;
                }
                else
                {
                    ProArtHueSlider.Maximum = maxLocal;
                    ProArtHueSlider.Value = currentLocal;
                    CurrentSettings.Hue = ProArtHueSlider.Value;
                }
            });
        }
        /// <summary>
        /// Reads the OD level and its maximum, loads them into the OD slider of the active line and
        /// shows the level as text next to it. The stored CurrentSettings.OD is always the raw
        /// slider value, not the scaled text.
        /// </summary>
        private void LoadOD()
        {
            uint currentLocal = 0;
            uint maxLocal = 0;

            for (int i = 0; i <= 3; i++)
            {
                Thread.Sleep((MainWindow.PresentMonitor.Delay_Time + (50 * i)));
                if (vcpAPI.GetOD(hMonitor, ref currentLocal, ref maxLocal) == false)
                {
                    break;
                }

            }

            Dispatcher.Invoke(delegate ()
            {
                if (DeviceStatus.Series != ProductLine.ProArt)
                {
                    // A reading of 0xFE in either value is replaced by level 0 on a 0..5 scale
                    // before the slider is set. This applies to regular products only; ProArt
                    // takes the read values unchanged.
                    if (currentLocal == 0xFE || maxLocal == 0xFE)
                    {
                        currentLocal = 0;
                        maxLocal = 5;
                    }

                    ODSlider.Maximum = maxLocal;
                    ODSlider.Value = currentLocal;
                    // On old-VCP monitors and on MainStream the level is shown in steps of 20, so
                    // a value of 3 displays "60". Other regular products show the raw level, so 3
                    // displays "3".
                    if (!DisplayVariables.IsNewVCP || DeviceStatus.Series == ProductLine.MainStream)
                    {
                        ODValue.Text = Convert.ToString((int)ODSlider.Value * 20);
                    }
                    else
                    {
                        ODValue.Text = Convert.ToString((int)ODSlider.Value);
                    }
                    CurrentSettings.OD = ODSlider.Value;
                }
                else
                {
                    ProArtODSlider.Maximum = maxLocal;
                    ProArtODSlider.Value = currentLocal;
                    // ProArt always shows the OD level times 20, whatever IsNewVCP says.
                    ProArtODValue.Text = Convert.ToString((int)ProArtODSlider.Value * 20);
                    CurrentSettings.OD = ProArtODSlider.Value;
                }
            });
        }
        /// <summary>
        /// Reads gamma and selects the matching entry in ProArtGammaCombo, storing that index in
        /// CurrentSettings.Gamma. Only the ProArt combo box is written, whatever the product line.
        /// </summary>
        private void LoadGamma()
        {
            uint currentLocal = 0;
            uint maxLocal = 0;

            for (int i = 0; i <= 3; i++)
            {
                Thread.Sleep((MainWindow.PresentMonitor.Delay_Time + (50 * i)));
                if (vcpAPI.GetGamma(hMonitor, ref currentLocal, ref maxLocal) == false)
                {
                    break;
                }
            }

            // The gamma code sits in the upper byte; example: a raw 0x7800 becomes 0x78, which
            // selects index 2.
            currentLocal = (currentLocal & 0xFF00) >> 8;
            maxLocal = (maxLocal & 0xFF00) >> 8;

            Dispatcher.Invoke(delegate ()
            {
                // Five codes, 0x50, 0x64, 0x78, 0x8C and 0xA0, map to indexes 0 through 4. Any
                // other value, including 0 when nothing was read, leaves the combo selection and
                // CurrentSettings.Gamma unchanged.
                switch (currentLocal)
                {
                    case 0x50:
                        ProArtGammaCombo.SelectedIndex = 0;
                        CurrentSettings.Gamma = 0;
                        break;
                    case 0x64:
                        ProArtGammaCombo.SelectedIndex = 1;
                        CurrentSettings.Gamma = 1;
                        break;
                    case 0x78:
                        ProArtGammaCombo.SelectedIndex = 2;
                        CurrentSettings.Gamma = 2;
                        break;
                    case 0x8C:
                        ProArtGammaCombo.SelectedIndex = 3;
                        CurrentSettings.Gamma = 3;
                        break;
                    case 0xA0:
                        ProArtGammaCombo.SelectedIndex = 4;
                        CurrentSettings.Gamma = 4;
                        break;
                }
            });
        }
        /// <summary>
        /// Reads sharpness into the ProArt sharpness slider only, with no product-line check, and
        /// shows the level in steps of 10. Example: level 4 displays "40" while
        /// CurrentSettings.Sharpness stores 4.
        /// </summary>
        private void LoadSharpness()
        {
            uint currentLocal = 0;
            uint maxLocal = 0;

            for (int i = 0; i <= 3; i++)
            {
                Thread.Sleep((MainWindow.PresentMonitor.Delay_Time + (50 * i)));
                if (vcpAPI.GetSharpness(hMonitor, ref currentLocal, ref maxLocal) == false)
                {
                    break;
                }
            }

            Dispatcher.Invoke(delegate ()
            {
                ProArtSharpnessSlider.Maximum = maxLocal;
                ProArtSharpnessSlider.Value = currentLocal;
                ProArtSharpnessValue.Text = Convert.ToString((int)ProArtSharpnessSlider.Value * 10);
                CurrentSettings.Sharpness = ProArtSharpnessSlider.Value;
            });
        }
        /// <summary>
        /// Reads the black-level signal into the ProArt signal slider with the same retry pattern.
        /// The text shows the level times 10, and CurrentSettings.Signal keeps the raw slider
        /// value.
        /// </summary>
        private void LoadSignal()
        {
            uint currentLocal = 0;
            uint maxLocal = 0;

            for (int i = 0; i <= 3; i++)
            {
                Thread.Sleep((MainWindow.PresentMonitor.Delay_Time + (50 * i)));
                if (vcpAPI.GetBlackLevelSignal(hMonitor, ref currentLocal, ref maxLocal) == false)
                {
                    break;
                }
            }
            Dispatcher.Invoke(delegate ()
            {
                ProArtSignalSlider.Maximum = maxLocal;
                ProArtSignalSlider.Value = currentLocal;
                ProArtSignalValue.Text = Convert.ToString((int)ProArtSignalSlider.Value * 10);
                CurrentSettings.Signal = ProArtSignalSlider.Value;
            });
        }
        /// <summary>
        /// Reads the red gain into the red slider of the active line and stores the slider's value
        /// in CurrentSettings.RedGain.
        /// </summary>
        private void LoadRed()
        {
            uint currentLocal = 0;
            uint maxLocal = 0;
            for (int i = 0; i <= 3; i++)
            {
                Thread.Sleep((MainWindow.PresentMonitor.Delay_Time + (50 * i)));
                if (vcpAPI.GetRedGain(hMonitor, ref currentLocal, ref maxLocal) == false)
                {
                    break;
                }
            }
            Dispatcher.Invoke(delegate ()
            {
                if (DeviceStatus.Series != ProductLine.ProArt)
                {
                    ColorRSlider.Maximum = maxLocal;
                    // NotRestoreFlag is true only while Value is assigned, so anything that reads
                    // the flag while the slider's value changes sees it set. It is cleared again
                    // before RedGain is stored. The other gain and offset loaders use the same
                    // bracket.
                    CurrentSettings.NotRestoreFlag = true;
                    ColorRSlider.Value = currentLocal;
                    CurrentSettings.NotRestoreFlag = false;
                    CurrentSettings.RedGain = ColorRSlider.Value;
                }
                else
                {
                    ProArtColorRSlider.Maximum = maxLocal;
                    CurrentSettings.NotRestoreFlag = true;
                    ProArtColorRSlider.Value = currentLocal;
                    CurrentSettings.NotRestoreFlag = false;
                    CurrentSettings.RedGain = ProArtColorRSlider.Value;
                }
            });

        }

        /// <summary>
        /// Same as LoadRed for the green channel: max, then value inside the NotRestoreFlag
        /// bracket, then CurrentSettings.GreenGain.
        /// </summary>
        private void LoadGreen()
        {
            uint currentLocal = 0;
            uint maxLocal = 0;

            for (int i = 0; i <= 3; i++)
            {
                Thread.Sleep((MainWindow.PresentMonitor.Delay_Time + (50 * i)));
                if (vcpAPI.GetGreenGain(hMonitor, ref currentLocal, ref maxLocal) == false)
                {
                    break;
                }
            }

            Dispatcher.Invoke(delegate ()
            {
                if (DeviceStatus.Series != ProductLine.ProArt)
                {
                    ColorGSlider.Maximum = maxLocal;
                    CurrentSettings.NotRestoreFlag = true;
                    ColorGSlider.Value = currentLocal;
                    CurrentSettings.NotRestoreFlag = false;
                    CurrentSettings.GreenGain = ColorGSlider.Value;
                }
                else
                {
                    ProArtColorGSlider.Maximum = maxLocal;
                    CurrentSettings.NotRestoreFlag = true;
                    ProArtColorGSlider.Value = currentLocal;
                    CurrentSettings.NotRestoreFlag = false;
                    CurrentSettings.GreenGain = ProArtColorGSlider.Value;
                }
            });
        }

        /// <summary>
        /// Same as LoadRed for the blue channel, ending in CurrentSettings.BlueGain.
        /// </summary>
        private void LoadBlue()
        {
            uint currentLocal = 0;
            uint maxLocal = 0;

            for (int i = 0; i <= 3; i++)
            {
                Thread.Sleep((MainWindow.PresentMonitor.Delay_Time + (50 * i)));
                if (vcpAPI.GetBlueGain(hMonitor, ref currentLocal, ref maxLocal) == false)
                {
                    break;
                }
            }

            Dispatcher.Invoke(delegate ()
            {
                if (DeviceStatus.Series != ProductLine.ProArt)
                {
                    ColorBSlider.Maximum = maxLocal;
                    CurrentSettings.NotRestoreFlag = true;
                    ColorBSlider.Value = currentLocal;
                    CurrentSettings.NotRestoreFlag = false;
                    CurrentSettings.BlueGain = ColorBSlider.Value;
                }
                else
                {
                    ProArtColorBSlider.Maximum = maxLocal;
                    CurrentSettings.NotRestoreFlag = true;
                    ProArtColorBSlider.Value = currentLocal;
                    CurrentSettings.NotRestoreFlag = false;
                    CurrentSettings.BlueGain = ProArtColorBSlider.Value;
                }
            });
        }

        /// <summary>
        /// Reads the red black-level offset and loads it into the ProArt red offset slider. The
        /// read happens only on ProArt; any other line leaves result false, so the loop stops after
        /// its first wait with both values still 0.
        /// </summary>
        private void LoadRedOffset()
        {
            bool result = false;

            uint currentLocal = 0;
            uint maxLocal = 0;

            for (int i = 0; i <= 3; i++)
            {
                Thread.Sleep((MainWindow.PresentMonitor.Delay_Time + (50 * i)));
                // Without this read, result stays false and the loop exits on its first pass,
                // after one sleep of Delay_Time.
                if (DeviceStatus.Series == ProductLine.ProArt)
                {
                    result = vcpAPI.GetBlackLevelRed(hMonitor, ref currentLocal, ref maxLocal);
                }
                if (result == false)
                {
                    break;
                }
            }

            //if returned value is 0 because of "not supported",then set it as maximum allowed
            if (maxLocal == 0x00)
            {
                maxLocal = 0x64;
            }

            Dispatcher.Invoke(delegate ()
            {
                // For products that are not ProArt, nothing was read, so this branch sets the red
                // gain slider to maximum 0x64 and value 0, and RedGain is stored as 0.
                if (DeviceStatus.Series != ProductLine.ProArt)
                {
                    ColorRSlider.Maximum = maxLocal;
                    CurrentSettings.NotRestoreFlag = true;
                    ColorRSlider.Value = currentLocal;
                    CurrentSettings.NotRestoreFlag = false;
                    CurrentSettings.RedGain = ColorRSlider.Value;
                }
                else
                {
                    // ProArt stores the reading in CurrentSettings.RedOffset; the NotRestoreFlag
                    // bracket works as in LoadRed.
                    ProArtOffsetRSlider.Maximum = maxLocal;
                    CurrentSettings.NotRestoreFlag = true;
                    ProArtOffsetRSlider.Value = currentLocal;
                    CurrentSettings.NotRestoreFlag = false;
                    CurrentSettings.RedOffset = ProArtOffsetRSlider.Value;
                }
            });
        }
        /// <summary>
        /// Same as LoadRedOffset for green: a black-level read on ProArt only, a maximum of 0x64
        /// when the device reports 0, and then either the ProArt green offset slider or, on other
        /// lines, the green gain slider.
        /// </summary>
        private void LoadGreenOffset()
        {
            bool result = false;

            uint currentLocal = 0;
            uint maxLocal = 0;

            for (int i = 0; i <= 3; i++)
            {
                Thread.Sleep((MainWindow.PresentMonitor.Delay_Time + (50 * i)));
                // On other product lines result stays false, so the loop stops after one sleep
                // with current and maximum still 0.
                if (DeviceStatus.Series == ProductLine.ProArt)
                {
                    result = vcpAPI.GetBlackLevelGreen(hMonitor, ref currentLocal, ref maxLocal);
                }
                if (result == false)
                {
                    break;
                }
            }

            //if returned value is 0 because of "not supported",then set it as maximum allowed
            if (maxLocal == 0x00)
            {
                maxLocal = 0x64;
            }

            Dispatcher.Invoke(delegate ()
            {
                // For products that are not ProArt, this branch writes 0 into the green gain
                // slider and CurrentSettings.GreenGain, with maximum 0x64.
                if (DeviceStatus.Series != ProductLine.ProArt)
                {
                    ColorGSlider.Maximum = maxLocal;
                    CurrentSettings.NotRestoreFlag = true;
                    ColorGSlider.Value = currentLocal;
                    CurrentSettings.NotRestoreFlag = false;
                    CurrentSettings.GreenGain = ColorGSlider.Value;
                }
                else
                {
                    ProArtOffsetGSlider.Maximum = maxLocal;
                    CurrentSettings.NotRestoreFlag = true;
                    ProArtOffsetGSlider.Value = currentLocal;
                    CurrentSettings.NotRestoreFlag = false;
                    CurrentSettings.GreenOffset = ProArtOffsetGSlider.Value;
                }
            });
        }
    }
}
