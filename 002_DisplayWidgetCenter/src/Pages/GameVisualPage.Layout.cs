/*
 * Lays out the game visual page for the connected monitor: it chooses slider heights and margins
 * from the theme, picks the colour-temperature combo and user-mode support from the product
 * series, and swaps in a theme resource dictionary before restyling the mode radio buttons.
 * SetGameVisualUI is the entry point. It runs all control changes on the dispatcher, and inside
 * that work SetThemeStyle loads the theme dictionary and then calls SetSliderHeight and
 * SetSliderBarPosition as a pair. Only after the UI work has finished does it save settings and
 * copy them to the previous settings. DeviceStatus's theme and series drive every choice, and
 * DisplayVariables flags are written along the way.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Windows.Interop;


namespace DisplayWidgetCenter
{
    /// <summary>
    /// GameVisualPage.xaml 的互動邏輯
    /// </summary>
    public partial class GameVisualPage : BasePage
    {

        /// <summary>
        /// The height comes only from the theme: 32 for ProArt and 25 otherwise. The series then
        /// picks which slider set gets that height: the fourteen ProArt-prefixed sliders for the
        /// ProArt series, or the nine standard ones for every other series. The other set keeps
        /// whatever height it had. Theme and series are checked separately, so a non-ProArt series
        /// under the ProArt theme still gets 32 on its standard sliders.
        /// </summary>
        private void SetSliderHeight()
        {
            // The starting 0 is never applied, because both branches overwrite it before any
            // slider is touched.
            int SliderHeight = 0;

            if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
            {
                SliderHeight = 32;
                if (DeviceStatus.Series != ProductLine.ProArt)
                {
                    BrightnessSlider.Height = SliderHeight;
                    ContrastSlider.Height = SliderHeight;
                    ODSlider.Height = SliderHeight;
                    BlueFilterSlider.Height = SliderHeight;

                    SaturationSlider.Height = SliderHeight;
                    HueSlider.Height = SliderHeight;
                    ColorRSlider.Height = SliderHeight;
                    ColorGSlider.Height = SliderHeight;
                    ColorBSlider.Height = SliderHeight;
                }
                else
                {
                    ProArtSharpnessSlider.Height = SliderHeight;
                    ProArtODSlider.Height = SliderHeight;
                    ProArtBlueFilterSlider.Height = SliderHeight;
                    ProArtBrightnessSlider.Height = SliderHeight;
                    ProArtContrastSlider.Height = SliderHeight;
                    ProArtSaturationSlider.Height = SliderHeight;
                    ProArtHueSlider.Height = SliderHeight;
                    ProArtColorRSlider.Height = SliderHeight;
                    ProArtColorGSlider.Height = SliderHeight;
                    ProArtColorBSlider.Height = SliderHeight;
                    ProArtOffsetRSlider.Height = SliderHeight;
                    ProArtOffsetGSlider.Height = SliderHeight;
                    ProArtOffsetBSlider.Height = SliderHeight;
                    ProArtSignalSlider.Height = SliderHeight;
                }
            }
            else
            {
                SliderHeight = 25;
                if (DeviceStatus.Series != ProductLine.ProArt)
                {
                    BrightnessSlider.Height = SliderHeight;
                    ContrastSlider.Height = SliderHeight;
                    ODSlider.Height = SliderHeight;
                    BlueFilterSlider.Height = SliderHeight;

                    SaturationSlider.Height = SliderHeight;
                    HueSlider.Height = SliderHeight;
                    ColorRSlider.Height = SliderHeight;
                    ColorGSlider.Height = SliderHeight;
                    ColorBSlider.Height = SliderHeight;
                }
                else
                {
                    ProArtSharpnessSlider.Height = SliderHeight;
                    ProArtODSlider.Height = SliderHeight;
                    ProArtBlueFilterSlider.Height = SliderHeight;
                    ProArtBrightnessSlider.Height = SliderHeight;
                    ProArtContrastSlider.Height = SliderHeight;
                    ProArtSaturationSlider.Height = SliderHeight;
                    ProArtHueSlider.Height = SliderHeight;
                    ProArtColorRSlider.Height = SliderHeight;
                    ProArtColorGSlider.Height = SliderHeight;
                    ProArtColorBSlider.Height = SliderHeight;
                    ProArtOffsetRSlider.Height = SliderHeight;
                    ProArtOffsetGSlider.Height = SliderHeight;
                    ProArtOffsetBSlider.Height = SliderHeight;
                    ProArtSignalSlider.Height = SliderHeight;
                }
            }
        }

        public void SetGameVisualUI()
        {
            // All control changes are bundled into one action. Dispatcher.Invoke runs it on the UI
            // thread and blocks until it finishes, so SaveSettings below only runs after these
            // changes are in place.
            Action action = () =>
            {
                if (DeviceStatus.Series == ProductLine.Gaming)
                {
                    // The name is upper-cased before the "VG" check, so the match ignores case.
                    // Both Gaming branches show GamingColorTempCombo; only user-mode support
                    // differs.
                    if (DeviceStatus.DeviceName.ToUpper().Contains("VG"))
                    {
                        User.IsEnabled = false;
                        // In every branch IsSupportUserMode is set to the same value as
                        // User.IsEnabled, so the flag and the button always agree.
                        DisplayVariables.IsSupportUserMode = false;
                        GamingColorTempCombo.Visibility = Visibility.Visible;
                        ColorTempCombo.Visibility = Visibility.Hidden;
                    }
                    else
                    {
                        User.IsEnabled = true;
                        DisplayVariables.IsSupportUserMode = true;
                        GamingColorTempCombo.Visibility = Visibility.Visible;
                        ColorTempCombo.Visibility = Visibility.Hidden;
                    }
                }
                else
                {
                    GamingColorTempCombo.Visibility = Visibility.Hidden;
                    ColorTempCombo.Visibility = Visibility.Visible;

                    // Outside Gaming, user mode is allowed only for the Portable, MainStream and
                    // ProArt series; any other series disables it.
                    if (DeviceStatus.Series == ProductLine.Portable || DeviceStatus.Series == ProductLine.MainStream || DeviceStatus.Series == ProductLine.ProArt)
                    {
                        User.IsEnabled = true;
                        DisplayVariables.IsSupportUserMode = true;
                    }
                    else
                    {
                        User.IsEnabled = false;
                        DisplayVariables.IsSupportUserMode = false;
                    }
                }

                // Which of these two controls is shown does not depend on series or theme.
                ASCRCB_STD.Visibility = Visibility.Visible;
                ASCRCB.Visibility = Visibility.Hidden;

                ControlGrid.Visibility = Visibility.Hidden;
                ApplyBtn.Visibility = Visibility.Hidden;

                SetLoadingStyle(true);
                // The rotation group is switched off first, so it ends up visible only in the
                // debug, Portable and ProArt cases below.
                SetRotationGroup(false);

                // Debug mode forces IsOledDevice to true and shows the rotation group whatever the
                // device reports.
                if (MainWindow.IsDebugMode)
                {
                    DisplayVariables.IsOledDevice = true;
                    SetRotationGroup(true);

                }

                // Portable devices also stop StatusTimer. ProArt devices only get the rotation
                // group.
                if (DeviceStatus.Series == ProductLine.Portable)
                {
                    StatusTimer.Stop();
                    SetRotationGroup(true);
                }
                else if (DeviceStatus.Series == ProductLine.ProArt)
                {
                    SetRotationGroup(true);
                   
                }

                // Styles are applied before the mode buttons are cleared. All nine buttons,
                // including User2, are unchecked, so no preset is shown as selected.
                SetThemeStyle();
                Cinema.IsChecked = false;
                Scenery.IsChecked = false;
                SRGB.IsChecked = false;
                User.IsChecked = false;
                Racing.IsChecked = false;
                RTS.IsChecked = false;
                FPS.IsChecked = false;
                MOBA.IsChecked = false;
                User2.IsChecked = false;
            };
            this.Dispatcher.Invoke(action);

            SaveSettings();

            SaveCurrentSettingsToPreviousSettings();
        }

        /// <summary>
        /// A fresh ResourceDictionary is loaded from the theme file for the ROG, Standard or ProArt
        /// theme. For any other theme its Source is never set. Each style is read by key with an
        /// "as Style" cast, which yields null rather than throwing when the entry is not a Style.
        /// </summary>
        public void SetThemeStyle()
        {
            ResourceDictionary dict = new ResourceDictionary();

            if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
            {
                dict.Source = new Uri("..\\Themes\\Theme_ROG.xaml", UriKind.Relative);
            }
            else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
            {
                dict.Source = new Uri("..\\Themes\\Theme_STD.xaml", UriKind.Relative);
            }
            else if(DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
            {
                dict.Source = new Uri("..\\Themes\\Theme_ProArt.xaml", UriKind.Relative);
            }

            // The same radio buttons carry different presets per series. For example, under
            // ProArt, RTS shows Native, FPS sRGB and Cinema ARGB, while the default branch puts
            // Standard on RTS and NightView on User. Only the ProArt branch styles User2; Gaming
            // and the default branch each style eight buttons.
            if (DeviceStatus.Series == ProductLine.Gaming)
            {
                var rtsStyle = dict["RadioButtonStyleRTS"] as Style;
                RTS.Style = rtsStyle;

                var fpsStyle = dict["RadioButtonStyleFPS"] as Style;
                FPS.Style = fpsStyle;

                var cinemaStyle = dict["RadioButtonStyleCinema"] as Style;
                Cinema.Style = cinemaStyle;

                var scenery = dict["RadioButtonStyleScenery"] as Style;
                Scenery.Style = scenery;

                var racing = dict["RadioButtonStyleRacing"] as Style;
                Racing.Style = racing;

                var srgb = dict["RadioButtonStyleSRGB"] as Style;
                SRGB.Style = srgb;

                var moba = dict["RadioButtonStyleMOBA"] as Style;
                MOBA.Style = moba;

                var user = dict["RadioButtonStyleUser"] as Style;
                User.Style = user;
            }
            else if (DeviceStatus.Series == ProductLine.ProArt)
            {
                var native = dict["RadioButtonStyleNative"] as Style;
                RTS.Style = native;

                var sRGB = dict["RadioButtonStyleProArtsRGB"] as Style;
                FPS.Style = sRGB;

                var argb = dict["RadioButtonStyleARGB"] as Style;
                Cinema.Style = argb;

                var rec2020 = dict["RadioButtonStyleRec2020"] as Style;
                Scenery.Style = rec2020;

                var dcip3 = dict["RadioButtonStyleDCIP3"] as Style;
                Racing.Style = dcip3;

                var DICOM = dict["RadioButtonStyleDICOM"] as Style;
                SRGB.Style = DICOM;

                var rec709 = dict["RadioButtonStyleRec709"] as Style;
                MOBA.Style = rec709;

                var user1 = dict["RadioButtonStyleUser1"] as Style;
                User.Style = user1;

                var user2 = dict["RadioButtonStyleUser2"] as Style;
                User2.Style = user2;
            }
            else
            {
                var reading = dict["RadioButtonStyleReading"] as Style;
                FPS.Style = reading;

                var theater = dict["RadioButtonStyleTheater"] as Style;
                Cinema.Style = theater;

                var sceneryMB = dict["RadioButtonStyleSceneryMB"] as Style;
                Scenery.Style = sceneryMB;

                var game = dict["RadioButtonStyleGame"] as Style;
                Racing.Style = game;

                var srgbMB = dict["RadioButtonStyleSRGBMB"] as Style;
                SRGB.Style = srgbMB;

                var darkroom = dict["RadioButtonStyleDarkroom"] as Style;
                MOBA.Style = darkroom;

                var nightView = dict["RadioButtonStyleNightView"] as Style;
                User.Style = nightView;

                var standard = dict["RadioButtonStyleStandard"] as Style;
                RTS.Style = standard;
            }

            // Index 0 of the application's merged dictionaries is replaced rather than added to,
            // so the previous theme is dropped. This requires at least one merged dictionary to
            // exist already. The two slider-bar style calls run after the swap.
            Application.Current.Resources.MergedDictionaries[0] = dict;
            SetSliderBarStyle();
            SetColorTempSliderBarStyle();

            // The blue filter label, slider and value are made visible every time a theme is
            // applied.
            BlueFilterLabel.Visibility = Visibility.Visible;
            BlueFilterSlider.Visibility = Visibility.Visible;
            BlueFilterValue.Visibility = Visibility.Visible;

            // Heights are set before margins, because SetSliderBarPosition's padding is sized to
            // the heights SetSliderHeight just chose.
            SetSliderHeight();
            SetSliderBarPosition();
        }

        /// <summary>
        /// One symmetric top-and-bottom margin is applied to all 23 sliders of both sets, whichever
        /// set is actually in use.
        /// </summary>
        private void SetSliderBarPosition()
        {
            // Keep every slider row as high as the ProArt theme's 32 px slider whatever SetSliderHeight chose.
            double vertical = (DeviceStatus.DeviceTheme == ThemeStyle.ProArt) ? 0 : (32 - 25) / 2.0;
            // For a 25 px slider, (32 - 25) / 2.0 gives 3.5 above and below, so 3.5 + 25 + 3.5 =
            // 32. The 2.0 keeps the division in floating point; integer division would give 3 and
            // a 31 px row. Under the ProArt theme the margin is 0 + 32 + 0.
            Thickness margin = new Thickness(0, vertical, 0, vertical);

            Slider[] sliders =
            {
                BrightnessSlider, ContrastSlider, SaturationSlider, HueSlider, ODSlider, BlueFilterSlider,
                ColorRSlider, ColorGSlider, ColorBSlider,
                ProArtBrightnessSlider, ProArtContrastSlider, ProArtSaturationSlider, ProArtHueSlider, ProArtODSlider,
                ProArtBlueFilterSlider, ProArtColorRSlider, ProArtColorGSlider, ProArtColorBSlider, ProArtSharpnessSlider,
                ProArtOffsetRSlider, ProArtOffsetGSlider, ProArtOffsetBSlider, ProArtSignalSlider
            };
            // Thickness is a struct, so each slider receives its own copy of the margin.
            foreach (Slider slider in sliders)
            {
                slider.Margin = margin;
            }
        }
    }

}
