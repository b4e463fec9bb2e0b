/*
 * Enables or disables groups of settings controls on the visual page, and restyles them to match
 * the active theme and device series. Each Set…Group method takes a flag. When enabling, it turns
 * the label and combo box on and sets the combo's text colour for the ROG, Standard or ProArt
 * theme. When disabling, it turns them off, greys the text, and moves the selection to the stored
 * setting when power saving or HDR is active, or to a fixed index otherwise. All methods read
 * shared state from DeviceStatus, DisplayVariables and CurrentSettings rather than returning
 * values, so those must be up to date before any call. The remaining methods show or hide the
 * splendid mode buttons, swap in the HDR mode buttons, and pick which themed loading indicator is
 * visible.
 */
using System.Security.Principal;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Media.Effects;
using System.Windows.Media.Imaging;
using System.Xml.Serialization;

namespace DisplayWidgetCenter
{
    /// <summary>
    /// GameVisualPage.xaml 的互動邏輯
    /// </summary>
    public partial class GameVisualPage : BasePage
    {
        /// <summary>
        /// This fuction will set color temperature group's availability.
        /// </summary>
        /// <param name="isEnable"> true or false</param>
        public void SetColorTempGroup(bool isEnable)
        {
            // ProArt devices have their own set of colour temperature controls; every other series
            // uses the shared label with a Gaming or a generic combo.
            if (DeviceStatus.Series == ProductLine.ProArt)
            {
                if (isEnable)
                {
                    ProArtColorTempLabel.IsEnabled = true;
                    ProArtColorTempCombo.IsEnabled = true;
                    // Text colour follows the theme: white for ROG, black for Standard, light grey
                    // for ProArt. A theme outside these three leaves the foreground unchanged, so
                    // after an earlier disable it would still be the grey set below.
                    if(DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                    {
                        ProArtColorTempCombo.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                    }
                    else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
                    {
                        ProArtColorTempCombo.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000"));
                    }
                    else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
                    {
                        ProArtColorTempCombo.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ebebeb"));
                    }
                }
                else
                {
                    ProArtColorTempLabel.IsEnabled = false;
                    // While power saving or HDR is on, the combo mirrors the stored colour
                    // temperature, cast straight to an index, so that enum value must line up with
                    // the combo's item order. Otherwise it falls back to index 2, which differs
                    // from the index 1 used for the non-ProArt combos below.
                    if ((DisplayVariables.IsPowerSavingMode == true) || (DisplayVariables.IsEnableHDR == true))
                    {
                        ProArtColorTempCombo.SelectedIndex = (int) CurrentSettings.ColorTemp;
                    }
                    else
                    {
                        ProArtColorTempCombo.SelectedIndex = 2;
                    }
                    // Disabling happens after the selection is moved, and the grey foreground is
                    // what marks the combo as unavailable across all themes.
                    ProArtColorTempCombo.IsEnabled = false;
                    ProArtColorTempCombo.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#5e5e5e"));
                }
            }
            else {
                // Only one of the two combos is active at a time: Gaming devices use
                // GamingColorTempCombo, and every other non-ProArt series uses ColorTempCombo, so
                // enabling one explicitly disables the other.
                if (isEnable)
                {
                    if (DeviceStatus.Series == ProductLine.Gaming)
                    {
                        GamingColorTempCombo.IsEnabled = true;
                        ColorTempCombo.IsEnabled = false;
                        ColorTempLabel.IsEnabled = true;
                    }
                    else
                    {
                        GamingColorTempCombo.IsEnabled = false;
                        ColorTempCombo.IsEnabled = true;
                        ColorTempLabel.IsEnabled = true;
                    }
                    // Both combos are recoloured whichever one is enabled, so the hidden or
                    // inactive one already matches the theme if the series check later picks it.
                    if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                    {
                        GamingColorTempCombo.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                        ColorTempCombo.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                    }
                    else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
                    {
                        GamingColorTempCombo.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000"));
                        ColorTempCombo.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000"));
                    }
                    else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
                    {
                        GamingColorTempCombo.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ebebeb"));
                        ColorTempCombo.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ebebeb"));
                    }
                }
                else
                {
                    // Both combos receive the same selection so they stay in step. Only the combo
                    // belonging to the current series is disabled and greyed; the other keeps
                    // whatever enabled state it already had.
                    ColorTempLabel.IsEnabled = false;
                    if ((DisplayVariables.IsPowerSavingMode == true) || (DisplayVariables.IsEnableHDR == true))
                    {
                        GamingColorTempCombo.SelectedIndex = (int)CurrentSettings.ColorTemp;
                        ColorTempCombo.SelectedIndex = (int)CurrentSettings.ColorTemp;
                    }
                    else
                    {
                        // The fallback here is index 1 for both combos, compared with index 2 for
                        // the ProArt combo above.
                        GamingColorTempCombo.SelectedIndex = 1;
                        ColorTempCombo.SelectedIndex = 1;
                    }
                    if (DeviceStatus.Series == ProductLine.Gaming)
                    {
                        GamingColorTempCombo.IsEnabled = false;
                        GamingColorTempCombo.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#5e5e5e"));
                    }
                    else
                    {
                        ColorTempCombo.IsEnabled = false;
                        ColorTempCombo.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#5e5e5e"));
                    }
                }
            }
        }

        /// <summary>
        /// This fuction will set Rotation group's availability.
        /// </summary>
        /// <param name="isEnable"> true or false</param>
        public void SetRotationGroup(bool isEnable)
        {
            // Follows the same pattern as the colour temperature group. ProArt uses its own
            // rotation label and combo, and every other series uses the shared rotation controls.
            if (DeviceStatus.Series == ProductLine.ProArt)
            {
                if (isEnable)
                {
                    ProArtRotationLabel.IsEnabled = true;
                    ProArtRotationCombo.IsEnabled = true;
                    if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                    {
                        ProArtRotationCombo.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                    }
                    else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
                    {
                        ProArtRotationCombo.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000"));
                    }
                    else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
                    {
                        ProArtRotationCombo.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ebebeb"));
                    }
                }
                else
                {
                    ProArtRotationLabel.IsEnabled = false;
                    // During power saving or HDR the rotation combo shows the stored orientation
                    // cast to an index; otherwise it resets to the first item.
                    if ((DisplayVariables.IsPowerSavingMode == true) || (DisplayVariables.IsEnableHDR == true))
                    {
                        ProArtRotationCombo.SelectedIndex = (int)CurrentSettings.Orient;
                    }
                    else
                    {
                        ProArtRotationCombo.SelectedIndex = 0;
                    }
                    ProArtRotationCombo.IsEnabled = false;
                    ProArtRotationCombo.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#5e5e5e"));
                }
            }
            else {
                // Non-ProArt rotation has a single combo, so no Gaming split is needed, unlike the
                // colour temperature group.
                if (isEnable)
                {
                    RotationLabel.IsEnabled = true;
                    RotationCombo.IsEnabled = true;
                    if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                    {
                        RotationCombo.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                    }
                    else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
                    {
                        RotationCombo.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000"));
                    }
                    else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
                    {
                        RotationCombo.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ebebeb"));
                    }
                }
                else
                {
                    RotationLabel.IsEnabled = false;
                    // This mirrors the ProArt branch: the stored orientation is used under power
                    // saving or HDR, and index 0 is used otherwise.
                    if ((DisplayVariables.IsPowerSavingMode == true) || (DisplayVariables.IsEnableHDR == true))
                    {
                        RotationCombo.SelectedIndex = (int)CurrentSettings.Orient;
                    }
                    else
                    {
                        RotationCombo.SelectedIndex = 0;
                    }
                    RotationCombo.IsEnabled = false;
                    RotationCombo.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#5e5e5e"));
                }
            }
        }


        /// <summary>
        /// This fuction will set Gamma group's availability.
        /// </summary>
        /// <param name="isEnable"> true or false</param>
        public void SetGammaGroup(bool isEnable)
        {
            // No series check is made here. The ProArt gamma controls are toggled regardless of
            // DeviceStatus.Series.
            if (isEnable)
            {
                ProArtGammaLabel.IsEnabled = true;
                ProArtGammaCombo.IsEnabled = true;
                if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                {
                    ProArtGammaCombo.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                }
                else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
                {
                    ProArtGammaCombo.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000"));
                }
                else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
                {
                    ProArtGammaCombo.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ebebeb"));
                }
            }
            else
            {
                ProArtGammaLabel.IsEnabled = false;
                if ((DisplayVariables.IsPowerSavingMode == true) || (DisplayVariables.IsEnableHDR == true))
                {
                    // Only a gamma strictly between 0 and 5 is used as an index, and the cast
                    // truncates the fraction. For example, 2.2 becomes index 2 and 4.9 becomes
                    // index 4, while 0.0, 5.0 or a negative value falls back to index 0.
                    if ((CurrentSettings.Gamma > 0.0) && (CurrentSettings.Gamma < 5.0))
                    {
                        ProArtGammaCombo.SelectedIndex = (int)CurrentSettings.Gamma;
                    }
                    else
                    {
                        ProArtGammaCombo.SelectedIndex = 0;
                    }
                }
                else
                {
                    ProArtGammaCombo.SelectedIndex = 0;
                }
                // Like the other groups, the combo is disabled only after its selection has been
                // adjusted.
                ProArtGammaCombo.IsEnabled = false;
                ProArtGammaCombo.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#5e5e5e"));
            }
        }

        /// <summary>
        /// This fuction will set backlight group's availability.
        /// </summary>
        /// <param name="isEnable"> true or false</param>
        public void SetBacklightGroup(bool isEnable)
        {
            // The backlight group has only a combo and no label, so only the combo's enabled state
            // and colour are changed.
            if (isEnable)
            {
                ProArtBacklightCombo.IsEnabled = true;
                if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                {
                    ProArtBacklightCombo.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                }
                else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
                {
                    ProArtBacklightCombo.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000"));
                }
                else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
                {
                    ProArtBacklightCombo.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ebebeb"));
                }
            }
            else
            {
                // Under power saving or HDR the stored backlight value, cast to int, becomes the
                // selected index; otherwise the first item is selected.
                if ((DisplayVariables.IsPowerSavingMode == true) || (DisplayVariables.IsEnableHDR == true))
                {
                    ProArtBacklightCombo.SelectedIndex = (int)CurrentSettings.Backlight;
                }
                else
                {
                    ProArtBacklightCombo.SelectedIndex = 0;
                }
                ProArtBacklightCombo.IsEnabled = false;
                ProArtBacklightCombo.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#5e5e5e"));
            }
        }


        /// <summary>
        /// This fuction will set input range group's availability.
        /// </summary>
        /// <param name="isEnable"> true or false</param>
        public void SetInputRangeGroup(bool isEnable)
        {
            // The input range group follows the same enable, recolour, reselect and grey-out
            // pattern as gamma, and likewise has no series check.
            if (isEnable)
            {
                ProArtInputRangeLabel.IsEnabled = true;
                ProArtInputRangeCombo.IsEnabled = true;
                if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                {
                    ProArtInputRangeCombo.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                }
                else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
                {
                    ProArtInputRangeCombo.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#000000"));
                }
                else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
                {
                    ProArtInputRangeCombo.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ebebeb"));
                }
            }
            else
            {
                ProArtInputRangeLabel.IsEnabled = false;
                // The stored input range, cast to int, is used as the index only while power
                // saving or HDR is active; otherwise index 0 is used.
                if ((DisplayVariables.IsPowerSavingMode == true) || (DisplayVariables.IsEnableHDR == true))
                {
                    ProArtInputRangeCombo.SelectedIndex = (int)CurrentSettings.InputRange;
                }
                else
                {
                    ProArtInputRangeCombo.SelectedIndex = 0;
                }
                ProArtInputRangeCombo.IsEnabled = false;
                ProArtInputRangeCombo.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#5e5e5e"));
            }
        }

        /// <summary>
        /// This function will set all visual splendid mode's availability.
        /// </summary>
        /// <param name="isEnable"> true or false</param>
        public void SetAllSplendidModeEnable(bool isEnable)
        {
            // Enabling turns on the seven fixed mode buttons unconditionally. User depends on
            // user-mode support, and User2 is changed only on ProArt devices.
            if (isEnable)
            {
                Cinema.IsEnabled = true;
                Scenery.IsEnabled = true;
                SRGB.IsEnabled = true;
                Racing.IsEnabled = true;
                RTS.IsEnabled = true;
                FPS.IsEnabled = true;
                MOBA.IsEnabled = true;
                // When user mode is unsupported, User is actively disabled rather than left alone,
                // so a previous enable cannot leave it clickable.
                if (DisplayVariables.IsSupportUserMode == true)
                {
                    User.IsEnabled = true;
                }
                else
                {
                    User.IsEnabled = false;
                }

                // User2 is left untouched on non-ProArt series in both branches, so its state
                // there comes from elsewhere.
                if (DeviceStatus.Series == ProductLine.ProArt)
                {
                    User2.IsEnabled = true;
                }
            }
            else
            {
                Cinema.IsEnabled = false;
                Scenery.IsEnabled = false;
                SRGB.IsEnabled = false;
                Racing.IsEnabled = false;
                RTS.IsEnabled = false;
                FPS.IsEnabled = false;
                MOBA.IsEnabled = false;
                // Disabling turns User off whether or not user mode is supported, so no support
                // check is needed on this path.
                User.IsEnabled = false;

                if (DeviceStatus.Series == ProductLine.ProArt)
                {
                    User2.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// This fuction will set HDR mode's availability.
        /// </summary>
        /// <param name="isHDREnable"> true or false</param>
        public void SetProArtHDRModeEnable(bool isHDREnable)
        {
            // In HDR mode the grid widens from 1100 to 1225. The three HDR buttons are shown in a
            // row 37 units from the top, at left offsets 0, 123 and 246, so each sits 123 units to
            // the right of the previous one.
            if (isHDREnable)
            {
                this.ScrollViewer_Grid.Width = 1225;
                HDROptimal.Visibility = Visibility.Visible;
                HDROPTClip.Visibility = Visibility.Visible;
                HDRBasic.Visibility = Visibility.Visible;
                HDROptimal.Margin = new Thickness(0, 37, 0, 0);
                HDROPTClip.Margin = new Thickness(123, 37, 0, 0);
                HDRBasic.Margin = new Thickness(246, 37, 0, 0);

                // All nine regular mode buttons are both hidden and disabled, so they can neither
                // be seen nor receive input while HDR buttons occupy the row.
                RTS.Visibility = Visibility.Hidden;
                FPS.Visibility = Visibility.Hidden;
                Cinema.Visibility = Visibility.Hidden;
                Scenery.Visibility = Visibility.Hidden;
                Racing.Visibility = Visibility.Hidden;
                SRGB.Visibility = Visibility.Hidden;
                MOBA.Visibility = Visibility.Hidden;
                User.Visibility = Visibility.Hidden;
                User2.Visibility = Visibility.Hidden;

                // Unlike SetAllSplendidModeEnable, this disables User2 without checking the device
                // series.
                RTS.IsEnabled = false;
                FPS.IsEnabled = false;
                Cinema.IsEnabled = false;
                Scenery.IsEnabled = false;
                Racing.IsEnabled = false;
                SRGB.IsEnabled = false;
                MOBA.IsEnabled = false;
                User.IsEnabled = false;
                User2.IsEnabled = false;
            }
            else
            {
                // Leaving HDR restores the 1100 width and hides the HDR buttons. Their margins are
                // not reset, so they keep the positions set on the enable path.
                this.ScrollViewer_Grid.Width = 1100;
                HDROptimal.Visibility = Visibility.Hidden;
                HDROPTClip.Visibility = Visibility.Hidden;
                HDRBasic.Visibility = Visibility.Hidden;
 
                // The nine regular mode buttons are made visible and enabled again. User and User2
                // are enabled here without the user-mode support or series checks applied in
                // SetAllSplendidModeEnable.
                RTS.Visibility = Visibility.Visible;
                FPS.Visibility = Visibility.Visible;
                Cinema.Visibility = Visibility.Visible;
                Scenery.Visibility = Visibility.Visible;
                Racing.Visibility = Visibility.Visible;
                SRGB.Visibility = Visibility.Visible;
                MOBA.Visibility = Visibility.Visible;
                User.Visibility = Visibility.Visible;
                User2.Visibility = Visibility.Visible;

                RTS.IsEnabled = true;
                FPS.IsEnabled = true;
                Cinema.IsEnabled = true;
                Scenery.IsEnabled = true;
                Racing.IsEnabled = true;
                SRGB.IsEnabled = true;
                MOBA.IsEnabled = true;
                User.IsEnabled = true;
                User2.IsEnabled = true;
            }
        }

        /// <summary>
        /// This function will set the visibility of loading indicator.
        /// </summary>
        /// <param name="isVisible"> true or false</param>
        public void SetLoadingStyle(bool isVisible)
        {
            // Each theme has its own loading indicator. The one for the current theme takes the
            // requested visibility and the other two are hidden, so at most one indicator shows at
            // a time. A theme outside the three listed changes none of them.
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
                // For the Standard theme, STDLoading is the indicator that follows the flag.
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
                // For the ProArt theme, ProArtLoading follows the flag, and the ROG and Standard
                // indicators are hidden.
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
    }
}
