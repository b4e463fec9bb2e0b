/*
 * Restyles the option groups on the MultiScreen page (multi-frame layouts, PIP/PBP layouts and KVM
 * hotkey checkboxes) when each feature is switched on or off. Each public Set...SwitchStatus
 * method first passes the same flag to its matching Set...ImageSource helper, then applies
 * overrides chosen by DeviceStatus.DeviceTheme (ROG, Standard or ProArt). The overrides either
 * give a checked option's ViewModel image property a different asset path, or recolor the blank
 * placeholder panels through Opacity and Background. Because the overrides run after the helper,
 * any value the helper gave the same property is replaced. CheckPIPPBPBTNSelect separately shows
 * the button of the checked PIP/PBP style and, under ROG, gives it its own image.
 */
using System;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Windows.Interop;
using System.Windows;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using Button = System.Windows.Controls.Button;
using System.Windows.Media;
using MessageBox = System.Windows.MessageBox;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using DisplayWidgetCenter.CalibrationReport;


namespace DisplayWidgetCenter
{
    /// <summary>
    /// MultiScreen.xaml 的互動邏輯
    /// </summary>
    public partial class MultiScreen : BasePage
    {
        
        /// <summary>
        /// Applies the multi-frame enabled or disabled look: the ROG theme swaps images only on
        /// enable, while Standard and ProArt restyle the three blank panels in both states.
        /// </summary>
        public void SetMultiFrameSwitchStatus(bool isEnable)
        {
            // Runs before the theme-specific code so that the assignments below are the last ones
            // written to any ViewModel image property both touch.
            SetMultiFrameImageSource(isEnable);
            if (isEnable)
            {
                // Under ROG, only checked styles get a new image and unchecked ones keep their
                // current source. IsChecked is a nullable bool, so the == true test skips both
                // false and null.
                if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                {

                    if (MultiFrameStyle1.IsChecked == true)
                    {
                        ViewModel.ImageSource1 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_01_s@3x.png", UriKind.RelativeOrAbsolute));
                    }

                    if (MultiFrameStyle2.IsChecked == true)
                    {
                        ViewModel.ImageSource2 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_02_s@3x.png", UriKind.RelativeOrAbsolute));
                    }

                    if (MultiFrameStyle3.IsChecked == true)
                    {
                        ViewModel.ImageSource3 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_03_s@3x.png", UriKind.RelativeOrAbsolute));
                    }

                    if (MultiFrameStyle4.IsChecked == true)
                    {
                        ViewModel.ImageSource4 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_04_s@3x.png", UriKind.RelativeOrAbsolute));
                    }

                    // Style numbers do not map to asset numbers in order. Style5 loads asset 11,
                    // Style6 loads 12, Style7 loads 05, Style9 loads 08 and Style10 loads 07.
                    // Changing an index here changes which picture that option shows.
                    if (MultiFrameStyle5.IsChecked == true)
                    {
                        ViewModel.ImageSource5 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_11_s@3x.png", UriKind.RelativeOrAbsolute));
                    }

                    if (MultiFrameStyle6.IsChecked == true)
                    {
                        ViewModel.ImageSource6 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_12_s@3x.png", UriKind.RelativeOrAbsolute));
                    }

                    if (MultiFrameStyle7.IsChecked == true)
                    {
                        ViewModel.ImageSource7 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_05_s@3x.png", UriKind.RelativeOrAbsolute));
                    }

                    if (MultiFrameStyle8.IsChecked == true)
                    {
                        ViewModel.ImageSource8 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_06_s@3x.png", UriKind.RelativeOrAbsolute));
                    }

                    if (MultiFrameStyle9.IsChecked == true)
                    {
                        ViewModel.ImageSource9 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_08_s@3x.png", UriKind.RelativeOrAbsolute));
                    }

                    if (MultiFrameStyle10.IsChecked == true)
                    {
                        ViewModel.ImageSource10 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_07_s@3x.png", UriKind.RelativeOrAbsolute));
                    }
                    // Style11 loads asset 09, Style12 loads 13 and Style13 loads 10. Each style
                    // writes only its own ImageSource property, ImageSource1 to ImageSource13, so
                    // the checks are independent and several can apply at once.
                    if (MultiFrameStyle11.IsChecked == true)
                    {
                        ViewModel.ImageSource11 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_09_s@3x.png", UriKind.RelativeOrAbsolute));
                    }

                    if (MultiFrameStyle12.IsChecked == true)
                    {
                        ViewModel.ImageSource12 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_13_s@3x.png", UriKind.RelativeOrAbsolute));
                    }

                    if (MultiFrameStyle13.IsChecked == true)
                    {
                        ViewModel.ImageSource13 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_10_s@3x.png", UriKind.RelativeOrAbsolute));
                    }
                }
                else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
                {
                    // The Standard theme's enabled state shows the blank panels at half opacity
                    // over a light blue fill. Compare the disabled values further down (0.05 over
                    // black).
                    MultiFrameBlank1.Opacity = 0.5;
                    MultiFrameBlank2.Opacity = 0.5;
                    MultiFrameBlank3.Opacity = 0.5;
                    // BrushConverter parses the hex color string into a brush, and the cast to
                    // SolidColorBrush relies on a plain "#rrggbb" string producing a solid brush.
                    // A new converter and a new brush are created for each panel.
                    MultiFrameBlank1.Background = (SolidColorBrush)new BrushConverter().ConvertFrom("#cce4ff");
                    MultiFrameBlank2.Background = (SolidColorBrush)new BrushConverter().ConvertFrom("#cce4ff");
                    MultiFrameBlank3.Background = (SolidColorBrush)new BrushConverter().ConvertFrom("#cce4ff");
                }
                else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
                {
                    // The ProArt theme keeps the same dark fill in both states. Only opacity
                    // separates enabled (1) from disabled (0.8).
                    MultiFrameBlank1.Opacity = 1;
                    MultiFrameBlank2.Opacity = 1;
                    MultiFrameBlank3.Opacity = 1;
                    MultiFrameBlank1.Background = (SolidColorBrush)new BrushConverter().ConvertFrom("#17191e");
                    MultiFrameBlank2.Background = (SolidColorBrush)new BrushConverter().ConvertFrom("#17191e");
                    MultiFrameBlank3.Background = (SolidColorBrush)new BrushConverter().ConvertFrom("#17191e");
                }
            }
            else
            {
                // When disabled under ROG, nothing beyond the helper call is applied, so ROG
                // images assigned here on enable are not reverted by this method.
                if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                {

                }
                else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
                {
                    // When disabled under Standard, the panels become almost transparent black
                    // (opacity 0.05).
                    MultiFrameBlank1.Opacity = 0.05;
                    MultiFrameBlank2.Opacity = 0.05;
                    MultiFrameBlank3.Opacity = 0.05;
                    MultiFrameBlank1.Background = (SolidColorBrush)new BrushConverter().ConvertFrom("#000000");
                    MultiFrameBlank2.Background = (SolidColorBrush)new BrushConverter().ConvertFrom("#000000");
                    MultiFrameBlank3.Background = (SolidColorBrush)new BrushConverter().ConvertFrom("#000000");
                }
                else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
                {
                    // When disabled under ProArt, the fill stays at the enabled color and opacity
                    // drops to 0.8.
                    MultiFrameBlank1.Opacity = 0.8;
                    MultiFrameBlank2.Opacity = 0.8;
                    MultiFrameBlank3.Opacity = 0.8;
                    MultiFrameBlank1.Background = (SolidColorBrush)new BrushConverter().ConvertFrom("#17191e");
                    MultiFrameBlank2.Background = (SolidColorBrush)new BrushConverter().ConvertFrom("#17191e");
                    MultiFrameBlank3.Background = (SolidColorBrush)new BrushConverter().ConvertFrom("#17191e");
                }
            }
        }

        /// <summary>
        /// Applies the PIP/PBP enabled or disabled look. Unlike multi-frame, the ROG image swaps
        /// happen in the disabled branch, and only ProArt changes anything when enabled.
        /// </summary>
        public void SetPIPPBPSwitchStatus(bool isEnable)
        {
            // Called first, so the ProArt panel styling and the ROG image swaps below override
            // anything it set on the same properties.
            SetPIPPBPImageSource(isEnable);
            if (isEnable)
            {
                
                // Under ROG and Standard, the enabled state relies on the helper alone. ProArt
                // shows the two blank panels fully opaque on the dark fill.
                if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
                {
                    PIPPBPBlank1.Opacity = 1;
                    PIPPBPBlank2.Opacity = 1;
                    PIPPBPBlank1.Background = (SolidColorBrush)new BrushConverter().ConvertFrom("#17191e");
                    PIPPBPBlank2.Background = (SolidColorBrush)new BrushConverter().ConvertFrom("#17191e");
                }
                
            }
            else
            {
                // When disabled under ROG, each checked style gets a different asset while
                // unchecked styles keep their current image. Style1 maps to pip_02 and Style2 to
                // pip_01, the same reversed pairing used in CheckPIPPBPBTNSelect.
                if(DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                {
                    if (PIPPBPStyle1.IsChecked == true)
                    {
                        ViewModel.ImageSource14 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_pip_02_d_on@3x.png", UriKind.RelativeOrAbsolute));
                    }
                    if (PIPPBPStyle2.IsChecked == true)
                    {
                        ViewModel.ImageSource15 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_pip_01_d_on@3x.png", UriKind.RelativeOrAbsolute));
                    }
                    if (PIPPBPStyle3.IsChecked == true)
                    {
                        ViewModel.ImageSource16 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_pip_03_d_on@3x.png", UriKind.RelativeOrAbsolute));
                    }
                    if (PIPPBPStyle4.IsChecked == true)
                    {
                        ViewModel.ImageSource17 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_pip_04_d_on@3x.png", UriKind.RelativeOrAbsolute));
                    }
                    // Styles 5 to 7 are the PBP layouts and map in order to pbp_01 through pbp_03,
                    // written to ImageSource18 through ImageSource20.
                    if (PIPPBPStyle5.IsChecked == true)
                    {
                        ViewModel.ImageSource18 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_pbp_01_d_on@3x.png", UriKind.RelativeOrAbsolute));
                    }
                    if (PIPPBPStyle6.IsChecked == true)
                    {
                        ViewModel.ImageSource19 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_pbp_02_d_on@3x.png", UriKind.RelativeOrAbsolute));
                    }
                    if (PIPPBPStyle7.IsChecked == true)
                    {
                        ViewModel.ImageSource20 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_pbp_03_d_on@3x.png", UriKind.RelativeOrAbsolute));
                    }
                }
                else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
                {
                    
                }
                else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
                {
                    // When disabled under ProArt, the same dark fill is kept at 0.8 opacity,
                    // matching the multi-frame panels' disabled ProArt values.
                    PIPPBPBlank1.Opacity = 0.8;
                    PIPPBPBlank2.Opacity = 0.8;
                    PIPPBPBlank1.Background = (SolidColorBrush)new BrushConverter().ConvertFrom("#17191e");
                    PIPPBPBlank2.Background = (SolidColorBrush)new BrushConverter().ConvertFrom("#17191e");
                }
            }
           
        }

        /// <summary>
        /// Applies the KVM hotkey enabled or disabled look. Every enabled branch is empty, so
        /// enabling relies on the helper alone. Only Standard and ProArt add anything, and only
        /// when disabled.
        /// </summary>
        public void SetKVMSwitchStatus(bool isEnable)
        {
           SetKVMImageSource(isEnable);
            if (isEnable)
            {
                if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                {
                    
                }
                else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
                {
                   
                }
                else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
                {
                   
                }
              
            }
            else
            {
                if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                {
                    
                }
                else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
                {
                    // Each checked hotkey checkbox gets its own ImageSource21 to ImageSource24
                    // property. Ctrl and Alt share icon 1, and Shift and Left share icon 2, so two
                    // boxes can show the same picture.
                    if (CtrlCB.IsChecked == true)
                    {
                        ViewModel.ImageSource21 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_hotkey_bg_icon_1_s@3x.png", UriKind.RelativeOrAbsolute));
                    }
                    if (AltCB.IsChecked == true)
                    {
                        ViewModel.ImageSource22 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_hotkey_bg_icon_1_s@3x.png", UriKind.RelativeOrAbsolute));
                    }
                    if (ShiftCB.IsChecked == true)
                    {
                        ViewModel.ImageSource23 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_hotkey_bg_icon_2_s@3x.png", UriKind.RelativeOrAbsolute));
                    }
                    if (LeftCB.IsChecked == true)
                    {
                        ViewModel.ImageSource24 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_hotkey_bg_icon_2_s@3x.png", UriKind.RelativeOrAbsolute));
                    }

                }
                else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
                {
                    // ProArt uses the same file names as Standard, loaded from the ProArt folder
                    // instead of STD. A renamed asset has to be renamed in both folders.
                    if (CtrlCB.IsChecked == true)
                    {
                        ViewModel.ImageSource21 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_hotkey_bg_icon_1_s@3x.png", UriKind.RelativeOrAbsolute));
                    }
                    if (AltCB.IsChecked == true)
                    {
                        ViewModel.ImageSource22 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_hotkey_bg_icon_1_s@3x.png", UriKind.RelativeOrAbsolute));
                    }
                    if (ShiftCB.IsChecked == true)
                    {
                        ViewModel.ImageSource23 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_hotkey_bg_icon_2_s@3x.png", UriKind.RelativeOrAbsolute));
                    }
                    if (LeftCB.IsChecked == true)
                    {
                        ViewModel.ImageSource24 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_hotkey_bg_icon_2_s@3x.png", UriKind.RelativeOrAbsolute));
                    }
                }
            }
        }
        /// <summary>
        /// Shows the button of the checked PIP/PBP style. The else-if chain handles only the first
        /// checked style from Style1 to Style7, so if several are checked the later ones are
        /// ignored, and if none is checked nothing changes. The method only sets Visible and never
        /// hides a button, so hiding buttons that are no longer selected is up to other code.
        /// </summary>
        private void CheckPIPPBPBTNSelect()
        {
            if (PIPPBPStyle1.IsChecked == true)
            {
                PIPPBPBTN1.Visibility = Visibility.Visible;
                // Only the ROG theme changes the image here. Other themes just get the button made
                // visible.
                if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                {
                    // Uses the same pip_02 pairing for Style1 as the disabled branch of
                    // SetPIPPBPSwitchStatus, but loads the asset without the "_d_on" suffix. Both
                    // methods write ImageSource14, so whichever runs last decides what is shown.
                    ViewModel.ImageSource14 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_pip_02_s@3x.png", UriKind.RelativeOrAbsolute));
                }
            }
            else if (PIPPBPStyle2.IsChecked == true)
            {
                PIPPBPBTN2.Visibility = Visibility.Visible;
                if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                {
                    ViewModel.ImageSource15 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_pip_01_s@3x.png", UriKind.RelativeOrAbsolute));
                }
            }
            else if (PIPPBPStyle3.IsChecked == true)
            {
                PIPPBPBTN3.Visibility = Visibility.Visible;
                if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                {
                    ViewModel.ImageSource16 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_pip_03_s@3x.png", UriKind.RelativeOrAbsolute));
                }
            }
            else if (PIPPBPStyle4.IsChecked == true)
            {
                PIPPBPBTN4.Visibility = Visibility.Visible;
                if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                {
                    ViewModel.ImageSource17 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_pip_04_s@3x.png", UriKind.RelativeOrAbsolute));
                }
            }
            else if (PIPPBPStyle5.IsChecked == true)
            {
                // Styles 5 to 7 again map in order to pbp_01 through pbp_03, matching the
                // ImageSource18 to ImageSource20 properties used in SetPIPPBPSwitchStatus.
                PIPPBPBTN5.Visibility = Visibility.Visible;
                if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                {
                    ViewModel.ImageSource18 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_pbp_01_s@3x.png", UriKind.RelativeOrAbsolute));
                }
            }
            else if (PIPPBPStyle6.IsChecked == true)
            {
                PIPPBPBTN6.Visibility = Visibility.Visible;
                if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                {
                    ViewModel.ImageSource19 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_pbp_02_s@3x.png", UriKind.RelativeOrAbsolute));
                }
            }
            else if (PIPPBPStyle7.IsChecked == true)
            {
                PIPPBPBTN7.Visibility = Visibility.Visible;
                if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                {
                    ViewModel.ImageSource20 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_pbp_03_s@3x.png", UriKind.RelativeOrAbsolute));
                }
            }

            return;
        }
    }
}
