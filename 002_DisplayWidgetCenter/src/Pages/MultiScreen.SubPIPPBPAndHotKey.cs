/*
 * Keeps two groups of checkboxes on the MultiScreen page in step with their visible state. The
 * seven PIPPBPStyle boxes act as a single-choice group. Checking one stores its number in
 * PIPPBPMode, unchecks the other six and shows only that style's PIPPBPBTN button. Unchecking a
 * box hides its button and, under the ROG theme, swaps its icon on the view model. The four hotkey
 * boxes (CtrlCB, AltCB, ShiftCB, LeftCB) take a text colour and background image that depend on
 * check state and DeviceStatus.DeviceTheme, and both hotkey handlers end by calling
 * SetHotKeySetLabel. Every image change goes through the page's DataContext cast to MainViewModel,
 * so that cast must succeed whenever these handlers run.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using System.Net.Http;
using System.Windows.Media;

namespace DisplayWidgetCenter
{
    public partial class MultiScreen : BasePage
    {

        #region PiPPbP checkbox mode

        /// <summary>
        /// Puts all seven style config buttons into the hidden state, so that DisableOtherPIPPBP
        /// can then reveal exactly one.
        /// </summary>
        private void SetAllPIPPBPConfigBTNHide()
        {
            // Hidden, unlike Collapsed, keeps each button's layout slot in WPF, so showing one of
            // them later does not shift the surrounding layout.
            PIPPBPBTN1.Visibility = Visibility.Hidden;
            PIPPBPBTN2.Visibility = Visibility.Hidden;
            PIPPBPBTN3.Visibility = Visibility.Hidden;
            PIPPBPBTN4.Visibility = Visibility.Hidden;
            PIPPBPBTN5.Visibility = Visibility.Hidden;
            PIPPBPBTN6.Visibility = Visibility.Hidden;
            PIPPBPBTN7.Visibility = Visibility.Hidden;

        }

        /// <summary>
        /// Clears every style checkbox except the one whose number matches. If number is 0, or
        /// anything above 7, all seven boxes are cleared. In WPF, setting IsChecked to false on a
        /// box that was checked raises that box's Unchecked event, so this call can trigger
        /// unchecked handling for the previously selected style.
        /// </summary>
        private void UnCheckOtherPIPPBPStyle(UInt32 number)
        {
            // Each test is independent rather than an else-if chain, because all six non-matching
            // boxes must be cleared, not just the first.
            if (number != 1)
            {
                PIPPBPStyle1.IsChecked = false;
            }

            if (number != 2)
            {
                PIPPBPStyle2.IsChecked = false;
            }

            if (number != 3)
            {
                PIPPBPStyle3.IsChecked = false;
            }

            if (number != 4)
            {
                PIPPBPStyle4.IsChecked = false;
            }

            if (number != 5)
            {
                PIPPBPStyle5.IsChecked = false;
            }

            if (number != 6)
            {
                PIPPBPStyle6.IsChecked = false;
            }

            if (number != 7)
            {
                PIPPBPStyle7.IsChecked = false;
            }
        }
        /// <summary>
        /// Enforces the one-of-seven rule for a style number. It hides all config buttons, clears
        /// the other checkboxes, then makes only the matching button visible. For example, with
        /// number 3, buttons 1 to 7 are hidden, boxes 1, 2 and 4 to 7 are unchecked, and then
        /// PIPPBPBTN3 is shown.
        /// </summary>
        private void DisableOtherPIPPBP(UInt32 number)  //One checkbox on others off
        {
            // Hiding must come before the switch. Otherwise the button of the style that was
            // previously selected would stay visible next to the new one.
            SetAllPIPPBPConfigBTNHide();
            UnCheckOtherPIPPBPStyle(number);

            // Only 1 to 7 reveal a button. Any other value leaves every button hidden and, through
            // the call above, every box unchecked.
            switch (number)
            {

                case 1:
                    PIPPBPBTN1.Visibility = Visibility.Visible;
                    break;
                case 2:
                    PIPPBPBTN2.Visibility = Visibility.Visible;
                    break;
                case 3:
                    PIPPBPBTN3.Visibility = Visibility.Visible;
                    break;
                case 4:
                    PIPPBPBTN4.Visibility = Visibility.Visible;
                    break;
                case 5:
                    PIPPBPBTN5.Visibility = Visibility.Visible;
                    break;
                case 6:
                    PIPPBPBTN6.Visibility = Visibility.Visible;
                    break;
                case 7:
                    PIPPBPBTN7.Visibility = Visibility.Visible;
                    break;
                // An unknown number falls through here, which leaves nothing visible.
                default:
                    break;
            }
        }

        /// <summary>
        /// Turns a style checkbox being checked into the shared PIPPBPMode value, then applies that
        /// mode to the whole group. Senders that are not CheckBox instances are ignored entirely.
        /// </summary>
        private void SubPIPPBP_Checked(object sender, RoutedEventArgs e) //SubPIPPBP CheckBox state Change
        {
            var c = sender as CheckBox;

            // The as-cast yields null for any non-CheckBox sender, and this test skips all work in
            // that case.
            if (c != null)    //Set PIPPBP active mode according to PIPPBP CheckBox State
            {
                // Dispatch is by the control's x:Name string, so renaming a checkbox in markup
                // without updating these cases silently breaks the mapping.
                switch (c.Name)
                {
                    case "PIPPBPStyle1":

                        PIPPBPMode = 1;
                        break;
                    case "PIPPBPStyle2":

                        PIPPBPMode = 2;
                        break;
                    case "PIPPBPStyle3":

                        PIPPBPMode = 3;
                        break;
                    case "PIPPBPStyle4":

                        PIPPBPMode = 4;
                        break;
                    case "PIPPBPStyle5":

                        PIPPBPMode = 5;
                        break;
                    case "PIPPBPStyle6":

                        PIPPBPMode = 6;
                        break;
                    case "PIPPBPStyle7":

                        PIPPBPMode = 7;
                        break;

                    // For an unmatched name, PIPPBPMode keeps whatever value it held before. The
                    // call below then re-applies that earlier selection instead of the box that
                    // was just checked.
                    default:
                        break;
                }
                // This runs after PIPPBPMode is set, so the button shown and the boxes kept
                // checked follow the stored mode, not the sender directly.
                DisableOtherPIPPBP(PIPPBPMode);

            }
        }

        /// <summary>
        /// Reacts to a style checkbox being cleared, whether the user cleared it or
        /// UnCheckOtherPIPPBPStyle did. It hides only that style's config button and leaves
        /// PIPPBPMode unchanged. Under the ROG theme it also replaces that style's view-model image
        /// with the "_n" variant.
        /// </summary>
        private void SubPIPPBP_Unchecked(object sender, RoutedEventArgs e) //SubPIPPBP CheckBox state Change
        {
            var c = sender as CheckBox;

            if (c != null)   //Active mode Uncheckbox state change to chanage other checkbox
            {
                // Each case pairs one checkbox with one config button and one view-model property.
                // PIPPBPStyle1 to PIPPBPStyle7 map to ImageSource14 to ImageSource20 in order.
                switch (c.Name)
                {
                    case "PIPPBPStyle1":
                        PIPPBPBTN1.Visibility = Visibility.Hidden;
                        // Only the ROG theme swaps the icon here. Under any other theme, only the
                        // button visibility changes. The cast throws if DataContext is not a
                        // MainViewModel.
                        if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                        {
                            ((MainViewModel)DataContext).ImageSource14 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_pip_02_n@3x.png", UriKind.RelativeOrAbsolute));
                        }
                        break;
                    case "PIPPBPStyle2":
                        PIPPBPBTN2.Visibility = Visibility.Hidden;
                        // Same pattern as the first case, for the second button and ImageSource15.
                        if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                        {
                            ((MainViewModel)DataContext).ImageSource15 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_pip_01_n@3x.png", UriKind.RelativeOrAbsolute));
                        }
                        break;
                    case "PIPPBPStyle3":
                        PIPPBPBTN3.Visibility = Visibility.Hidden;
                        // Same pattern for the third style, writing ImageSource16.
                        if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                        {
                            ((MainViewModel)DataContext).ImageSource16 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_pip_03_n@3x.png", UriKind.RelativeOrAbsolute));
                        }
                        break;
                    case "PIPPBPStyle4":
                        PIPPBPBTN4.Visibility = Visibility.Hidden;
                        // Same pattern for the fourth style, writing ImageSource17.
                        if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                        {
                            ((MainViewModel)DataContext).ImageSource17 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_pip_04_n@3x.png", UriKind.RelativeOrAbsolute));
                        }
                        break;
                    case "PIPPBPStyle5":
                        PIPPBPBTN5.Visibility = Visibility.Hidden;
                        // The fifth to seventh styles use the pbp image set instead of the pip
                        // set, writing ImageSource18 to ImageSource20.
                        if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                        {
                            ((MainViewModel)DataContext).ImageSource18 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_pbp_01_n@3x.png", UriKind.RelativeOrAbsolute));
                        }
                        break;
                    case "PIPPBPStyle6":
                        PIPPBPBTN6.Visibility = Visibility.Hidden;
                        if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                        {
                            ((MainViewModel)DataContext).ImageSource19 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_pbp_02_n@3x.png", UriKind.RelativeOrAbsolute));
                        }
                        break;
                    case "PIPPBPStyle7":
                        PIPPBPBTN7.Visibility = Visibility.Hidden;
                        if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                        {
                            ((MainViewModel)DataContext).ImageSource20 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_pbp_03_n@3x.png", UriKind.RelativeOrAbsolute));
                        }
                        break;
                    // An unknown name changes nothing.
                    default:
                        break;
                }
            }
        }
        #endregion PiPPbP checkbox mode

        #region HotKey

        /// <summary>
        /// Re-applies the checked look to each hotkey box that is currently checked and leaves
        /// unchecked boxes alone. Each block repeats the styling HotKey_Checked gives the same box,
        /// so a change to one must be mirrored in the other.
        /// </summary>
        private void ResetHotKeyCheckedColor()
        {
            // The comparison with true is needed because IsChecked is a nullable bool. A null
            // (indeterminate) state is treated like unchecked.
            if (CtrlCB.IsChecked == true)    //Change UI when checkbox changed
            {
                // Dispatcher.Invoke runs the lambda synchronously on the UI thread. When the
                // caller is already on that thread, the lambda runs inline, so this method is safe
                // to call from either.
                this.Dispatcher.Invoke(() =>
                {
                    //Font Color
                    CtrlCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                    // The foreground is first set to "#ffffff" for every theme. Only ProArt
                    // overrides it, below. A theme outside these three keeps the "#ffffff" text
                    // and gets no image change.
                    if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                    {
                        ((MainViewModel)DataContext).ImageSource21 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_standard_hotkey_bg_icon_1_s@3x.png", UriKind.RelativeOrAbsolute));
                    }
                    else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
                    {
                        ((MainViewModel)DataContext).ImageSource21 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_hotkey_bg_icon_1_s@3x.png", UriKind.RelativeOrAbsolute));
                    }
                    else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
                    {
                        // ProArt replaces the earlier "#ffffff" with "#0f0f10", so for this theme
                        // the assignment order matters.
                        CtrlCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#0f0f10"));
                        ((MainViewModel)DataContext).ImageSource21 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_hotkey_bg_icon_1_s@3x.png", UriKind.RelativeOrAbsolute));
                    }
                });

            }
            // AltCB uses the same "icon_1" background as CtrlCB, but writes to ImageSource22.
            if (AltCB.IsChecked == true)    //Change UI when checkbox changed
            {
                this.Dispatcher.Invoke(() =>
                {
                    //Font Color
                    AltCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                    if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                    {
                        ((MainViewModel)DataContext).ImageSource22 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_standard_hotkey_bg_icon_1_s@3x.png", UriKind.RelativeOrAbsolute));
                    }
                    else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
                    {
                        ((MainViewModel)DataContext).ImageSource22 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_hotkey_bg_icon_1_s@3x.png", UriKind.RelativeOrAbsolute));
                    }
                    else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
                    {
                        AltCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#0f0f10"));
                        ((MainViewModel)DataContext).ImageSource22 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_hotkey_bg_icon_1_s@3x.png", UriKind.RelativeOrAbsolute));
                    }
                });

            }

            // ShiftCB and LeftCB use the "icon_2" background, writing ImageSource23 and
            // ImageSource24 respectively.
            if (ShiftCB.IsChecked == true)    //Change UI when checkbox changed
            {
                this.Dispatcher.Invoke(() =>
                {
                    //Font Color
                    ShiftCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                    if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                    {
                        ((MainViewModel)DataContext).ImageSource23 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_standard_hotkey_bg_icon_2_s@3x.png", UriKind.RelativeOrAbsolute));
                    }
                    else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
                    {
                        ((MainViewModel)DataContext).ImageSource23 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_hotkey_bg_icon_2_s@3x.png", UriKind.RelativeOrAbsolute));
                    }
                    else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
                    {
                        ShiftCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#0f0f10"));
                        ((MainViewModel)DataContext).ImageSource23 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_hotkey_bg_icon_2_s@3x.png", UriKind.RelativeOrAbsolute));
                    }

                });
            }
            // Same pattern as the blocks above, for LeftCB and ImageSource24.
            if (LeftCB.IsChecked == true)    //Change UI when checkbox changed
            {
                this.Dispatcher.Invoke(() =>
                {

                    LeftCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                    if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                    {
                        ((MainViewModel)DataContext).ImageSource24 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_standard_hotkey_bg_icon_2_s@3x.png", UriKind.RelativeOrAbsolute));
                    }
                    else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
                    {
                        ((MainViewModel)DataContext).ImageSource24 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_hotkey_bg_icon_2_s@3x.png", UriKind.RelativeOrAbsolute));
                    }
                    else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
                    {
                        LeftCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#0f0f10"));
                        ((MainViewModel)DataContext).ImageSource24 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_hotkey_bg_icon_2_s@3x.png", UriKind.RelativeOrAbsolute));
                    }



                });
            }

        }
        /// <summary>
        /// Gives the checked hotkey box its checked look for the current theme, then refreshes the
        /// hotkey label. For example, checking AltCB under Standard sets its text to "#ffffff" and
        /// ImageSource22 to the STD "_s" image. Under ProArt the text would become "#0f0f10" with
        /// the ProArt image instead.
        /// </summary>
        private void HotKey_Checked(object sender, RoutedEventArgs e) //HotKey CheckBox state Change
        {
            var c = sender as CheckBox;

            if (c != null)
            {
                // Each case only restyles the sender. The other three boxes keep whatever look
                // they already have.
                switch (c.Name)
                {
                    // CtrlCB writes ImageSource21 and uses the "icon_1" background; each theme
                    // reads its image from its own folder.
                    case "CtrlCB":
                        this.Dispatcher.Invoke(() =>
                        {
                            //Font Color
                            CtrlCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                            if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                            {
                                ((MainViewModel)DataContext).ImageSource21 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_standard_hotkey_bg_icon_1_s@3x.png", UriKind.RelativeOrAbsolute));
                            }
                            else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
                            {
                                ((MainViewModel)DataContext).ImageSource21 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_hotkey_bg_icon_1_s@3x.png", UriKind.RelativeOrAbsolute));
                            }
                            else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
                            {
                                // As in ResetHotKeyCheckedColor, this ProArt line overrides the
                                // "#ffffff" set at the top of the lambda.
                                CtrlCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#0f0f10"));
                                ((MainViewModel)DataContext).ImageSource21 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_hotkey_bg_icon_1_s@3x.png", UriKind.RelativeOrAbsolute));
                            }

                        });
                        break;
                    // AltCB shares the "icon_1" image with CtrlCB but writes ImageSource22.
                    case "AltCB":
                        this.Dispatcher.Invoke(() =>
                        {
                            //Font Color
                            AltCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                            if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                            {
                                ((MainViewModel)DataContext).ImageSource22 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_standard_hotkey_bg_icon_1_s@3x.png", UriKind.RelativeOrAbsolute));
                            }
                            else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
                            {
                                ((MainViewModel)DataContext).ImageSource22 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_hotkey_bg_icon_1_s@3x.png", UriKind.RelativeOrAbsolute));
                            }
                            else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
                            {
                                AltCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#0f0f10"));
                                ((MainViewModel)DataContext).ImageSource22 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_hotkey_bg_icon_1_s@3x.png", UriKind.RelativeOrAbsolute));
                            }
                        });
                        break;
                    // ShiftCB writes ImageSource23 with the "icon_2" background.
                    case "ShiftCB":
                        this.Dispatcher.Invoke(() =>
                        {
                            ShiftCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                            if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                            {
                                ((MainViewModel)DataContext).ImageSource23 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_standard_hotkey_bg_icon_2_s@3x.png", UriKind.RelativeOrAbsolute));
                            }
                            else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
                            {
                                ((MainViewModel)DataContext).ImageSource23 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_hotkey_bg_icon_2_s@3x.png", UriKind.RelativeOrAbsolute));
                            }
                            else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
                            {
                                ShiftCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#0f0f10"));
                                ((MainViewModel)DataContext).ImageSource23 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_hotkey_bg_icon_2_s@3x.png", UriKind.RelativeOrAbsolute));
                            }

                        });
                        break;
                    // LeftCB writes ImageSource24 with the "icon_2" background.
                    case "LeftCB":
                        this.Dispatcher.Invoke(() =>
                        {
                            LeftCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                            if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                            {
                                ((MainViewModel)DataContext).ImageSource24 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_standard_hotkey_bg_icon_2_s@3x.png", UriKind.RelativeOrAbsolute));
                            }
                            else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
                            {
                                ((MainViewModel)DataContext).ImageSource24 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_hotkey_bg_icon_2_s@3x.png", UriKind.RelativeOrAbsolute));
                            }
                            else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
                            {
                                LeftCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#0f0f10"));
                                ((MainViewModel)DataContext).ImageSource24 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_hotkey_bg_icon_2_s@3x.png", UriKind.RelativeOrAbsolute));
                            }

                        });
                        break;
                }
                // Runs for every CheckBox sender, including one whose name matches no case. It
                // also runs only after the Dispatcher.Invoke above has finished, because that call
                // is synchronous.
                SetHotKeySetLabel();
            }
        }
        /// <summary>
        /// Gives the cleared hotkey box its unchecked look and refreshes the hotkey label. Unlike
        /// the checked path, the text colour here is set per theme: ROG "#ffffff", Standard
        /// "#4d4d4d" and ProArt "#ebebeb". Each theme also gets its "_n" image variant.
        /// </summary>
        private void HotKey_Unchecked(object sender, RoutedEventArgs e) //HotKey CheckBox state Change
        {
            var c = sender as CheckBox;

            // Non-CheckBox senders skip both the restyle and the label refresh.
            if (c != null)    //Change UI when checkbox changed
            {
                switch (c.Name)
                {
                    // CtrlCB's unchecked image goes to ImageSource21, the same property its
                    // checked image uses, so the two handlers overwrite each other.
                    case "CtrlCB":
                        this.Dispatcher.Invoke(() =>
                        {
                            // Each theme branch sets both the image and the colour. Under a theme
                            // outside these three, neither changes, and the box keeps its checked
                            // look.
                            if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                            {
                                ((MainViewModel)DataContext).ImageSource21 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_standard_hotkey_bg_icon_1_n@3x.png", UriKind.RelativeOrAbsolute));
                                CtrlCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                            }
                            else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
                            {
                                ((MainViewModel)DataContext).ImageSource21 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_hotkey_bg_icon_1_n@3x.png", UriKind.RelativeOrAbsolute));
                                // Under Standard, the text colour switches from the checked
                                // "#ffffff" to "#4d4d4d".
                                CtrlCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#4d4d4d"));
                            }
                            else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
                            {
                                ((MainViewModel)DataContext).ImageSource21 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_hotkey_bg_icon_1_n@3x.png", UriKind.RelativeOrAbsolute));
                                // Under ProArt, the colours invert relative to the checked state:
                                // "#ebebeb" when unchecked, versus "#0f0f10" when checked.
                                CtrlCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ebebeb"));
                            }
                        });
                        break;
                    // AltCB follows the same per-theme pattern with ImageSource22 and the "icon_1"
                    // image.
                    case "AltCB":
                        this.Dispatcher.Invoke(() =>
                        {
                            if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                            {
                                ((MainViewModel)DataContext).ImageSource22 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_standard_hotkey_bg_icon_1_n@3x.png", UriKind.RelativeOrAbsolute));
                                AltCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                            }
                            else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
                            {
                                ((MainViewModel)DataContext).ImageSource22 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_hotkey_bg_icon_1_n@3x.png", UriKind.RelativeOrAbsolute));
                                AltCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#4d4d4d"));
                            }
                            else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
                            {
                                ((MainViewModel)DataContext).ImageSource22 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_hotkey_bg_icon_1_n@3x.png", UriKind.RelativeOrAbsolute));
                                AltCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ebebeb"));
                            }
                        });
                        break;
                    // ShiftCB follows the same pattern with ImageSource23 and the "icon_2" image.
                    case "ShiftCB":
                        this.Dispatcher.Invoke(() =>
                        {
                            if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                            {
                                ((MainViewModel)DataContext).ImageSource23 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_standard_hotkey_bg_icon_2_n@3x.png", UriKind.RelativeOrAbsolute));
                                ShiftCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                            }
                            else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
                            {
                                ((MainViewModel)DataContext).ImageSource23 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_hotkey_bg_icon_2_n@3x.png", UriKind.RelativeOrAbsolute));
                                ShiftCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#4d4d4d"));
                            }
                            else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
                            {
                                ((MainViewModel)DataContext).ImageSource23 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_hotkey_bg_icon_2_n@3x.png", UriKind.RelativeOrAbsolute));
                                ShiftCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ebebeb"));
                            }
                        });

                        break;
                    // LeftCB follows the same pattern with ImageSource24 and the "icon_2" image.
                    case "LeftCB":
                        this.Dispatcher.Invoke(() =>
                        {
                            if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                            {
                                ((MainViewModel)DataContext).ImageSource24 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_standard_hotkey_bg_icon_2_n@3x.png", UriKind.RelativeOrAbsolute));
                                LeftCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                            }
                            else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
                            {
                                ((MainViewModel)DataContext).ImageSource24 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_hotkey_bg_icon_2_n@3x.png", UriKind.RelativeOrAbsolute));
                                LeftCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#4d4d4d"));
                            }
                            else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
                            {
                                ((MainViewModel)DataContext).ImageSource24 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_hotkey_bg_icon_2_n@3x.png", UriKind.RelativeOrAbsolute));
                                LeftCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ebebeb"));
                            }
                        });
                        break;
                }
                // As in HotKey_Checked, the label refresh follows the restyle, so it runs after
                // each uncheck of any of the four boxes.
                SetHotKeySetLabel();
            }
        }
        #endregion HotKey
    }
}
