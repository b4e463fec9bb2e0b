/*
 * Swaps the thirteen layout icons that the multi-screen page binds through its view model. One
 * image set is chosen by the device's current theme and another by whether multi-frame mode is
 * enabled. The page's DataContext is read as a MainViewModel, and SetMultiFrameImageSource writes
 * new BitmapImage objects into its ImageSource1 to ImageSource13 properties.
 * DeviceStatus.DeviceTheme is read again on each call, so a theme change only shows in these icons
 * once the method is called again. The method keeps no state of its own, and each call rebuilds
 * all thirteen images for the branch it matches.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;

namespace DisplayWidgetCenter
{
    /// <summary>
    /// Interaction logic for Multiscreen.xaml
    /// </summary>
    public partial class MultiScreen : BasePage
    {
        /// <summary>
        /// Replaces all thirteen ImageSource properties in one pass, so a matched theme never mixes
        /// enabled and disabled icons. Passing true loads the files whose names end in _n. Passing
        /// false loads the _d files for ThemeStyle.ROG, or the _d_off files for ThemeStyle.Standard
        /// and ThemeStyle.ProArt. A theme value with no matching case leaves every property as it
        /// was.
        /// </summary>
        public void SetMultiFrameImageSource(bool isMultiFrameEnable)
        {
            // This is a direct cast, not "as". If DataContext holds another type, it throws
            // InvalidCastException. If DataContext is null, the cast yields null and the first
            // property assignment throws NullReferenceException. The page's DataContext must
            // therefore be a MainViewModel before this method runs.
            var viewModel = (MainViewModel)this.DataContext;

            // There is no default branch. Any ThemeStyle value other than the three handled here
            // skips the switch and keeps whatever images an earlier call assigned, or none if no
            // call has matched yet.
            switch (DeviceStatus.DeviceTheme)
            {
                // The ROG assets use one numbered file per slot, and the numbers do not run in
                // slot order.
                case ThemeStyle.ROG:
                    // Both branches below fill the same thirteen slots in the same number order
                    // and differ only in the _n or _d suffix. Changing one slot therefore means
                    // changing its twin in the other branch.
                    if (isMultiFrameEnable)
                    {
                        // Slots 1 to 4 take files 01 to 04 in order.
                        viewModel.ImageSource1 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_01_n@3x.png", UriKind.Relative));
                        viewModel.ImageSource2 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_02_n@3x.png", UriKind.Relative));
                        viewModel.ImageSource3 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_03_n@3x.png", UriKind.Relative));
                        viewModel.ImageSource4 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_04_n@3x.png", UriKind.Relative));
                        // Slots 5 and 6 take files 11 and 12, not 05 and 06. The numbering then
                        // resumes, so slot 7 takes file 05.
                        viewModel.ImageSource5 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_11_n@3x.png", UriKind.Relative));
                        viewModel.ImageSource6 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_12_n@3x.png", UriKind.Relative));
                        viewModel.ImageSource7 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_05_n@3x.png", UriKind.Relative));
                        viewModel.ImageSource8 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_06_n@3x.png", UriKind.Relative));
                        // Slot 9 takes file 08 and slot 10 takes file 07, so these two numbers are
                        // swapped relative to slot order.
                        viewModel.ImageSource9 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_08_n@3x.png", UriKind.Relative));
                        viewModel.ImageSource10 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_07_n@3x.png", UriKind.Relative));
                        viewModel.ImageSource11 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_09_n@3x.png", UriKind.Relative));
                        viewModel.ImageSource12 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_13_n@3x.png", UriKind.Relative));
                        // Slot 12 takes file 13 and slot 13 takes file 10. The full slot-to-file
                        // order is 01, 02, 03, 04, 11, 12, 05, 06, 08, 07, 09, 13, 10.
                        viewModel.ImageSource13 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_10_n@3x.png", UriKind.Relative));
                    }
                    else
                    {
                        // Uses the same slot-to-file order as the enabled branch. A given slot
                        // keeps its position when the flag flips, and only its image changes.
                        viewModel.ImageSource1 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_01_d@3x.png", UriKind.Relative));
                        viewModel.ImageSource2 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_02_d@3x.png", UriKind.Relative));
                        viewModel.ImageSource3 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_03_d@3x.png", UriKind.Relative));
                        viewModel.ImageSource4 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_04_d@3x.png", UriKind.Relative));
                        viewModel.ImageSource5 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_11_d@3x.png", UriKind.Relative));
                        viewModel.ImageSource6 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_12_d@3x.png", UriKind.Relative));
                        viewModel.ImageSource7 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_05_d@3x.png", UriKind.Relative));
                        viewModel.ImageSource8 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_06_d@3x.png", UriKind.Relative));
                        viewModel.ImageSource9 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_08_d@3x.png", UriKind.Relative));
                        viewModel.ImageSource10 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_07_d@3x.png", UriKind.Relative));
                        viewModel.ImageSource11 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_09_d@3x.png", UriKind.Relative));
                        viewModel.ImageSource12 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_13_d@3x.png", UriKind.Relative));
                        viewModel.ImageSource13 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_10_d@3x.png", UriKind.Relative));
                    }
                    // Ends the ROG branch. The Standard and ProArt branches below follow the same
                    // shape of enabled set, disabled set, then break.
                    break;

                // The Standard images come from the STD folder. Its enabled set mixes
                // descriptively named files with three numbered ones, while its disabled set is
                // fully numbered with an _d_off suffix.
                case ThemeStyle.Standard:
                    // The descriptive names make the pairing across branches less obvious. Slot 1
                    // pairs horizontal_half with multi_frame_01_d_off, and slot 7 pairs
                    // quarter_half_r with multi_frame_05_d_off.
                    if (isMultiFrameEnable)
                    {
                        viewModel.ImageSource1 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_mode_style_icon_horizontal_half_n@3x.png", UriKind.Relative));
                        viewModel.ImageSource2 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_mode_style_icon_vertical_half_n@3x.png", UriKind.Relative));
                        viewModel.ImageSource3 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_mode_style_icon_vertical_one_third_r_n@3x.png", UriKind.Relative));
                        viewModel.ImageSource4 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_mode_style_icon_vertical_one_third_l_n@3x.png", UriKind.Relative));
                        // Slots 5, 6 and 12 are the only enabled Standard slots that load numbered
                        // multi_frame files, 11, 12 and 13. These are the same numbers their
                        // disabled counterparts use.
                        viewModel.ImageSource5 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_mode_style_icon_multi_frame_11_n@3x.png", UriKind.Relative));
                        viewModel.ImageSource6 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_mode_style_icon_multi_frame_12_n@3x.png", UriKind.Relative));
                        viewModel.ImageSource7 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_mode_style_icon_quarter_half_r_n@3x.png", UriKind.Relative));
                        viewModel.ImageSource8 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_mode_style_icon_quarter_half_l_n@3x.png", UriKind.Relative));
                        // Slots 9 and 10 load the quarter_half t and d files. The disabled branch
                        // pairs them with multi_frame_08 and multi_frame_07 respectively.
                        viewModel.ImageSource9 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_mode_style_icon_quarter_half_t_n@3x.png", UriKind.Relative));
                        viewModel.ImageSource10 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_mode_style_icon_quarter_half_d_n@3x.png", UriKind.Relative));
                        viewModel.ImageSource11 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_mode_style_icon_trisection_n@3x.png", UriKind.Relative));
                        viewModel.ImageSource12 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_mode_style_icon_multi_frame_13_n@3x.png", UriKind.Relative));
                        // Slot 13 loads the quarter file, which the disabled branch pairs with
                        // multi_frame_10.
                        viewModel.ImageSource13 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_mode_style_icon_quarter_n@3x.png", UriKind.Relative));
                    }
                    else
                    {
                        // The disabled set follows the same slot-to-number order as the ROG case:
                        // 01 to 04, 11, 12, 05, 06, 08, 07, 09, 13, 10. Every file here carries
                        // the standard_mode prefix and the _d_off suffix.
                        viewModel.ImageSource1 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_mode_style_icon_multi_frame_01_d_off@3x.png", UriKind.Relative));
                        viewModel.ImageSource2 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_mode_style_icon_multi_frame_02_d_off@3x.png", UriKind.Relative));
                        viewModel.ImageSource3 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_mode_style_icon_multi_frame_03_d_off@3x.png", UriKind.Relative));
                        viewModel.ImageSource4 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_mode_style_icon_multi_frame_04_d_off@3x.png", UriKind.Relative));
                        viewModel.ImageSource5 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_mode_style_icon_multi_frame_11_d_off@3x.png", UriKind.Relative));
                        viewModel.ImageSource6 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_mode_style_icon_multi_frame_12_d_off@3x.png", UriKind.Relative));
                        viewModel.ImageSource7 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_mode_style_icon_multi_frame_05_d_off@3x.png", UriKind.Relative));
                        viewModel.ImageSource8 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_mode_style_icon_multi_frame_06_d_off@3x.png", UriKind.Relative));
                        viewModel.ImageSource9 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_mode_style_icon_multi_frame_08_d_off@3x.png", UriKind.Relative));
                        viewModel.ImageSource10 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_mode_style_icon_multi_frame_07_d_off@3x.png", UriKind.Relative));
                        viewModel.ImageSource11 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_mode_style_icon_multi_frame_09_d_off@3x.png", UriKind.Relative));
                        viewModel.ImageSource12 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_mode_style_icon_multi_frame_13_d_off@3x.png", UriKind.Relative));
                        viewModel.ImageSource13 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_mode_style_icon_multi_frame_10_d_off@3x.png", UriKind.Relative));
                    }
                    // Ends the Standard branch after all thirteen slots are set.
                    break;

                // The ProArt branch repeats the Standard file names one for one but loads them
                // from the ProArt folder. A new or renamed icon must be placed in both folders and
                // updated in both branches, or one theme will point at a file that is not there.
                case ThemeStyle.ProArt:
                    // The same flag rule applies as in the other cases: true selects the _n files
                    // and false the _d_off files.
                    if (isMultiFrameEnable)
                    {
                        // The slot pairing matches the Standard enabled set. Slot 1 is
                        // horizontal_half, slot 2 vertical_half, and slots 3 and 4 are the
                        // one_third r and l files.
                        viewModel.ImageSource1 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_mode_style_icon_horizontal_half_n@3x.png", UriKind.Relative));
                        viewModel.ImageSource2 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_mode_style_icon_vertical_half_n@3x.png", UriKind.Relative));
                        viewModel.ImageSource3 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_mode_style_icon_vertical_one_third_r_n@3x.png", UriKind.Relative));
                        viewModel.ImageSource4 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_mode_style_icon_vertical_one_third_l_n@3x.png", UriKind.Relative));
                        viewModel.ImageSource5 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_mode_style_icon_multi_frame_11_n@3x.png", UriKind.Relative));
                        viewModel.ImageSource6 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_mode_style_icon_multi_frame_12_n@3x.png", UriKind.Relative));
                        viewModel.ImageSource7 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_mode_style_icon_quarter_half_r_n@3x.png", UriKind.Relative));
                        viewModel.ImageSource8 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_mode_style_icon_quarter_half_l_n@3x.png", UriKind.Relative));
                        viewModel.ImageSource9 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_mode_style_icon_quarter_half_t_n@3x.png", UriKind.Relative));
                        viewModel.ImageSource10 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_mode_style_icon_quarter_half_d_n@3x.png", UriKind.Relative));
                        // Slot 11 loads the trisection file, which the disabled branch pairs with
                        // multi_frame_09_d_off.
                        viewModel.ImageSource11 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_mode_style_icon_trisection_n@3x.png", UriKind.Relative));
                        viewModel.ImageSource12 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_mode_style_icon_multi_frame_13_n@3x.png", UriKind.Relative));
                        viewModel.ImageSource13 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_mode_style_icon_quarter_n@3x.png", UriKind.Relative));
                    }
                    else
                    {
                        // The disabled ProArt files keep the standard_mode prefix and _d_off
                        // suffix. They follow the numbered order 01 to 04, 11, 12, 05, 06, 08, 07,
                        // 09, 13, 10.
                        viewModel.ImageSource1 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_mode_style_icon_multi_frame_01_d_off@3x.png", UriKind.Relative));
                        viewModel.ImageSource2 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_mode_style_icon_multi_frame_02_d_off@3x.png", UriKind.Relative));
                        viewModel.ImageSource3 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_mode_style_icon_multi_frame_03_d_off@3x.png", UriKind.Relative));
                        viewModel.ImageSource4 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_mode_style_icon_multi_frame_04_d_off@3x.png", UriKind.Relative));
                        viewModel.ImageSource5 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_mode_style_icon_multi_frame_11_d_off@3x.png", UriKind.Relative));
                        viewModel.ImageSource6 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_mode_style_icon_multi_frame_12_d_off@3x.png", UriKind.Relative));
                        viewModel.ImageSource7 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_mode_style_icon_multi_frame_05_d_off@3x.png", UriKind.Relative));
                        viewModel.ImageSource8 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_mode_style_icon_multi_frame_06_d_off@3x.png", UriKind.Relative));
                        viewModel.ImageSource9 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_mode_style_icon_multi_frame_08_d_off@3x.png", UriKind.Relative));
                        viewModel.ImageSource10 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_mode_style_icon_multi_frame_07_d_off@3x.png", UriKind.Relative));
                        viewModel.ImageSource11 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_mode_style_icon_multi_frame_09_d_off@3x.png", UriKind.Relative));
                        viewModel.ImageSource12 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_mode_style_icon_multi_frame_13_d_off@3x.png", UriKind.Relative));
                        viewModel.ImageSource13 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_mode_style_icon_multi_frame_10_d_off@3x.png", UriKind.Relative));
                    }
                    // This is the last handled theme, and after this break the method returns.
                    // Because it returns void, a caller cannot tell whether the current theme
                    // matched a case and the images actually changed.
                    break;
            }
        }
    }
}
