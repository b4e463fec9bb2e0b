/*
 * Picks theme-specific icon images for the multi-screen page, and for KVM also text colours, based
 * on the current device theme and an enabled flag. Both methods read DeviceStatus.DeviceTheme and
 * branch on ROG, Standard and ProArt. They write newly built BitmapImage objects into numbered
 * ImageSource properties of the MainViewModel held in DataContext, so that view model must be
 * attached before either method is called. SetPIPPBPImageSource writes ImageSource14 to
 * ImageSource20 and SetKVMImageSource writes ImageSource21 to ImageSource24, so neither overwrites
 * the other's slots. A true flag selects files ending in _n and a false flag selects files ending
 * in _d.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace DisplayWidgetCenter
{
    /// <summary>
    /// MultiScreen.xaml 的互動邏輯
    /// </summary>
    public partial class MultiScreen : BasePage
    {
        /// <summary>
        /// Fills seven image slots: ImageSource14 to ImageSource17 get the four pip icons and
        /// ImageSource18 to ImageSource20 get the three pbp icons from the current theme's folder.
        /// Every call creates new BitmapImage instances, so calling twice with the same flag still
        /// replaces each slot. If DataContext holds something other than a MainViewModel, the cast
        /// throws InvalidCastException. If DataContext is null, the cast yields null and the
        /// property assignment throws NullReferenceException.
        /// </summary>
        public void SetPIPPBPImageSource(bool isPIPPBPEnable)
        {

            // The theme is compared against ROG, then Standard, then ProArt, and at most one
            // branch runs. A theme that matches none of them falls through with no assignment, so
            // the previously set images stay in place.
            if (ThemeStyle.ROG == DeviceStatus.DeviceTheme)
            {
                // Slots and file numbers do not match one to one: ImageSource14 gets pip_02 and
                // ImageSource15 gets pip_01, while ImageSource16 and ImageSource17 get pip_03 and
                // pip_04. For example, ROG with isPIPPBPEnable true sets ImageSource14 to the ROG
                // pip_02_n file and ImageSource18 to pbp_01_n. Passing false puts the matching _d
                // files into the same slots.
                if (isPIPPBPEnable)
                {
                    ((MainViewModel)DataContext).ImageSource14 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_pip_02_n@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource15 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_pip_01_n@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource16 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_pip_03_n@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource17 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_pip_04_n@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource18 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_pbp_01_n@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource19 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_pbp_02_n@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource20 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_pbp_03_n@3x.png", UriKind.Relative));
                }
                else
                {
                    ((MainViewModel)DataContext).ImageSource14 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_pip_02_d@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource15 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_pip_01_d@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource16 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_pip_03_d@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource17 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_pip_04_d@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource18 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_pbp_01_d@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource19 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_pbp_02_d@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource20 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_pbp_03_d@3x.png", UriKind.Relative));
                }
            }
            else if (ThemeStyle.Standard == DeviceStatus.DeviceTheme)
            {
                // In the Standard folder the enabled and disabled images use different file-name
                // patterns. The enabled pip icons are named by quadrant, with quadrant_2 going to
                // ImageSource14 and quadrant_1 to ImageSource15, while the disabled ones are named
                // pip_02 and pip_01. ImageSource20 uses the standard_mode pbp_03 name in both
                // states. Each path is hard-coded per state, so renaming an asset means editing
                // the matching string here.
                if (isPIPPBPEnable)
                {
                    ((MainViewModel)DataContext).ImageSource14 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_mode_style_icon_pip_quadrant_2_n@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource15 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_mode_style_icon_pip_quadrant_1_n@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource16 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_mode_style_icon_pip_quadrant_3_n@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource17 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_mode_style_icon_pip_quadrant_4_n@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource18 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_mode_style_icon_pbp_1_n@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource19 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_mode_style_icon_pbp_2_n@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource20 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_mode_style_icon_pbp_03_n@3x.png", UriKind.Relative));
                }
                else
                {
                    ((MainViewModel)DataContext).ImageSource14 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_mode_style_icon_pip_02_d@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource15 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_mode_style_icon_pip_01_d@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource16 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_mode_style_icon_pip_03_d@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource17 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_mode_style_icon_pip_04_d@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource18 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_mode_style_icon_pbp_01_d@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource19 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_mode_style_icon_pbp_02_d@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource20 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_mode_style_icon_pbp_03_d@3x.png", UriKind.Relative));
                }
            }
            else if (ThemeStyle.ProArt == DeviceStatus.DeviceTheme)
            {
                // ProArt uses the same file names as the Standard branch and changes only the
                // folder segment of each relative path. The slot-to-file mapping described for
                // Standard therefore applies here unchanged.
                if (isPIPPBPEnable)
                {
                    ((MainViewModel)DataContext).ImageSource14 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_mode_style_icon_pip_quadrant_2_n@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource15 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_mode_style_icon_pip_quadrant_1_n@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource16 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_mode_style_icon_pip_quadrant_3_n@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource17 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_mode_style_icon_pip_quadrant_4_n@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource18 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_mode_style_icon_pbp_1_n@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource19 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_mode_style_icon_pbp_2_n@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource20 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_mode_style_icon_pbp_03_n@3x.png", UriKind.Relative));
                }
                else
                {
                    ((MainViewModel)DataContext).ImageSource14 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_mode_style_icon_pip_02_d@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource15 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_mode_style_icon_pip_01_d@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource16 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_mode_style_icon_pip_03_d@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource17 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_mode_style_icon_pip_04_d@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource18 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_mode_style_icon_pbp_01_d@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource19 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_mode_style_icon_pbp_02_d@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource20 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_mode_style_icon_pbp_03_d@3x.png", UriKind.Relative));
                }
            }

        }

        /// <summary>
        /// Sets the KVM hotkey artwork in ImageSource21 to ImageSource24 and, only when enabled,
        /// the foreground of the CtrlCB, AltCB, ShiftCB and LeftCB controls. ImageSource21 and
        /// ImageSource22 both load the hotkey icon_1 file, and ImageSource23 and ImageSource24 both
        /// load icon_2. Each slot still gets its own BitmapImage instance. The same DataContext
        /// requirement as SetPIPPBPImageSource applies, and the four controls must be non-null when
        /// this runs.
        /// </summary>
        public void SetKVMImageSource(bool isKVMEnable)
        {

            // Uses the same three-way theme check as the PIP/PBP method, so a theme outside ROG,
            // Standard and ProArt changes neither colours nor images.
            if (ThemeStyle.ROG == DeviceStatus.DeviceTheme)
            {
                // Only the enabled path writes foreground colours. The disabled path leaves the
                // four controls with whatever brush they last had, so enabling and then disabling
                // keeps the theme colour set here. The ROG branch loads from the ROG folder but
                // uses the same standard_hotkey file names as the other themes.
                if (isKVMEnable)
                {
                    // ConvertFromString returns object, so the value must be cast to Color before
                    // the brush is built. A six-digit hex string such as #ffffff parses as fully
                    // opaque white, with alpha FF. Each control gets its own new brush rather than
                    // sharing one.
                    CtrlCB.Foreground = new SolidColorBrush((System.Windows.Media.Color)ColorConverter.ConvertFromString("#ffffff"));
                    AltCB.Foreground = new SolidColorBrush((System.Windows.Media.Color)ColorConverter.ConvertFromString("#ffffff"));
                    ShiftCB.Foreground = new SolidColorBrush((System.Windows.Media.Color)ColorConverter.ConvertFromString("#ffffff"));
                    LeftCB.Foreground = new SolidColorBrush((System.Windows.Media.Color)ColorConverter.ConvertFromString("#ffffff"));

                    ((MainViewModel)DataContext).ImageSource21 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_standard_hotkey_bg_icon_1_n@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource22 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_standard_hotkey_bg_icon_1_n@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource23 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_standard_hotkey_bg_icon_2_n@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource24 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_standard_hotkey_bg_icon_2_n@3x.png", UriKind.Relative));
                }
                else
                {
                    ((MainViewModel)DataContext).ImageSource21 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_standard_hotkey_bg_icon_1_d@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource22 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_standard_hotkey_bg_icon_1_d@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource23 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_standard_hotkey_bg_icon_2_d@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource24 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_standard_hotkey_bg_icon_2_d@3x.png", UriKind.Relative));
                }
            }
            else if (ThemeStyle.Standard == DeviceStatus.DeviceTheme)
            {
                // The Standard enabled state uses dark grey #4d4d4d, where red, green and blue are
                // each 0x4d = 77 of 255, in place of ROG's white.
                if (isKVMEnable)
                {
                    CtrlCB.Foreground = new SolidColorBrush((System.Windows.Media.Color)ColorConverter.ConvertFromString("#4d4d4d"));
                    AltCB.Foreground = new SolidColorBrush((System.Windows.Media.Color)ColorConverter.ConvertFromString("#4d4d4d"));
                    ShiftCB.Foreground = new SolidColorBrush((System.Windows.Media.Color)ColorConverter.ConvertFromString("#4d4d4d"));
                    LeftCB.Foreground = new SolidColorBrush((System.Windows.Media.Color)ColorConverter.ConvertFromString("#4d4d4d"));

                    ((MainViewModel)DataContext).ImageSource21 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_hotkey_bg_icon_1_n@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource22 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_hotkey_bg_icon_1_n@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource23 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_hotkey_bg_icon_2_n@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource24 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_hotkey_bg_icon_2_n@3x.png", UriKind.Relative));
                }
                else
                {
                    ((MainViewModel)DataContext).ImageSource21 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_hotkey_bg_icon_1_d@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource22 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_hotkey_bg_icon_1_d@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource23 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_hotkey_bg_icon_2_d@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource24 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_hotkey_bg_icon_2_d@3x.png", UriKind.Relative));
                }
            }
            else if (ThemeStyle.ProArt == DeviceStatus.DeviceTheme)
            {
                // As in the other themes, a false isKVMEnable only swaps the four images to this
                // folder's _d files and leaves the text colours untouched.
                if (isKVMEnable)
                {
                    // ProArt uses #ebebeb, where each channel is 0xeb = 235 of 255, a light grey
                    // close to ROG's #ffffff white, applied to all four controls.
                    CtrlCB.Foreground = new SolidColorBrush((System.Windows.Media.Color)ColorConverter.ConvertFromString("#ebebeb"));
                    AltCB.Foreground = new SolidColorBrush((System.Windows.Media.Color)ColorConverter.ConvertFromString("#ebebeb"));
                    ShiftCB.Foreground = new SolidColorBrush((System.Windows.Media.Color)ColorConverter.ConvertFromString("#ebebeb"));
                    LeftCB.Foreground = new SolidColorBrush((System.Windows.Media.Color)ColorConverter.ConvertFromString("#ebebeb"));

                    ((MainViewModel)DataContext).ImageSource21 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_hotkey_bg_icon_1_n@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource22 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_hotkey_bg_icon_1_n@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource23 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_hotkey_bg_icon_2_n@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource24 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_hotkey_bg_icon_2_n@3x.png", UriKind.Relative));
                }
                else
                {
                    ((MainViewModel)DataContext).ImageSource21 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_hotkey_bg_icon_1_d@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource22 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_hotkey_bg_icon_1_d@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource23 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_hotkey_bg_icon_2_d@3x.png", UriKind.Relative));
                    ((MainViewModel)DataContext).ImageSource24 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_hotkey_bg_icon_2_d@3x.png", UriKind.Relative));
                }
            }
        }

    }
}
