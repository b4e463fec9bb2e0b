/*
 * Runs the multi-screen page's three mode tabs (MultiFrame, PIP/PBP, KVM) and their on/off
 * switches by changing which grid, label, checkbox and apply button is shown and enabled. Hover
 * handling for the seven PIP/PBP style buttons stores the hovered button in PIPPBPNumber on enter,
 * then uses that field on leave to reset that one button's theme-specific image in the
 * MainViewModel. The feature switches enable the style buttons, send mode values for hMonitor
 * through vcpAPI, and start or stop keyBoardHook for KVM. The MultiFrame apply handler packs the
 * checked styles into three slots of MultiFrameValue and normalizes them, then passes them to
 * multiFrameWindow, stores them in UserVariables, sends count events and saves the user config.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using System.Net.Http;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;

namespace DisplayWidgetCenter
{
    public partial class MultiScreen : BasePage
    {
        /// <summary>
        /// Swaps one PIP/PBP style button between a hover image and a resting image for the current
        /// DeviceTheme. With isEnter true it finds the hovered button by IsMouseOver, stores its
        /// index in PIPPBPNumber and sets the matching view-model image: style N maps to
        /// ImageSource13+N, so style 1 sets ImageSource14 and style 7 sets ImageSource20. With
        /// isEnter false it reads the stored PIPPBPNumber instead of IsMouseOver, because the
        /// pointer has already left the button. If the theme is not ROG, Standard or ProArt, no
        /// image changes.
        /// </summary>
        private void CheckPIPPBPBTNEnter(bool isEnter)
        {
            if (isEnter)
            {
                // The checks run in order and stop at the first hovered button. If no button is
                // hovered, PIPPBPNumber keeps its old value and nothing changes.
                if (PIPPBPStyle1.IsMouseOver)
                {
                    // This value is stored so that the next leave call resets this same button.
                    PIPPBPNumber = 1;

                    // For ROG the hover file is the same file the leave branch loads, so the image
                    // changes visibly only for Standard and ProArt. Those two themes load the _s
                    // files here and the _n files on leave.
                    if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                    {
                        ((MainViewModel)DataContext).ImageSource14 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_pip_02_n@3x.png", UriKind.Relative));
                    }
                    else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
                    {
                        ((MainViewModel)DataContext).ImageSource14 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_mode_style_icon_pip_02_s@3x.png", UriKind.Relative));
                    }
                    else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
                    {
                        ((MainViewModel)DataContext).ImageSource14 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_mode_style_icon_pip_02_s@3x.png", UriKind.Relative));
                    }
                }
                else if (PIPPBPStyle2.IsMouseOver)
                {
                    // Style 2 sets ImageSource15 and loads the pip_01 file, while style 1 loads
                    // pip_02. The leave branch keeps the same pairing.
                    PIPPBPNumber = 2;

                    if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                    {
                        ((MainViewModel)DataContext).ImageSource15 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_pip_01_n@3x.png", UriKind.Relative));
                    }
                    else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
                    {
                        ((MainViewModel)DataContext).ImageSource15 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_mode_style_icon_pip_01_s@3x.png", UriKind.Relative));
                    }
                    else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
                    {
                        ((MainViewModel)DataContext).ImageSource15 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_mode_style_icon_pip_01_s@3x.png", UriKind.Relative));
                    }

                }
                else if (PIPPBPStyle3.IsMouseOver)
                {
                    PIPPBPNumber = 3;

                    if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                    {
                        ((MainViewModel)DataContext).ImageSource16 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_pip_03_n@3x.png", UriKind.Relative));
                    }
                    else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
                    {
                        ((MainViewModel)DataContext).ImageSource16 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_mode_style_icon_pip_03_s@3x.png", UriKind.Relative));
                    }
                    else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
                    {
                        ((MainViewModel)DataContext).ImageSource16 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_mode_style_icon_pip_03_s@3x.png", UriKind.Relative));
                    }

                }
                else if (PIPPBPStyle4.IsMouseOver)
                {
                    PIPPBPNumber = 4;

                    if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                    {
                        ((MainViewModel)DataContext).ImageSource17 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_pip_04_n@3x.png", UriKind.Relative));
                    }
                    else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
                    {
                        ((MainViewModel)DataContext).ImageSource17 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_mode_style_icon_pip_04_s@3x.png", UriKind.Relative));
                    }
                    else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
                    {
                        ((MainViewModel)DataContext).ImageSource17 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_mode_style_icon_pip_04_s@3x.png", UriKind.Relative));
                    }

                }
                else if (PIPPBPStyle5.IsMouseOver)
                {
                    // Styles 5 to 7 use the pbp image set, numbered 01 to 03, instead of the pip
                    // set.
                    PIPPBPNumber = 5;

                    if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                    {
                        ((MainViewModel)DataContext).ImageSource18 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_pbp_01_n@3x.png", UriKind.Relative));
                    }
                    else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
                    {
                        ((MainViewModel)DataContext).ImageSource18 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_mode_style_icon_pbp_01_s@3x.png", UriKind.Relative));
                    }
                    else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
                    {
                        ((MainViewModel)DataContext).ImageSource18 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_mode_style_icon_pbp_01_s@3x.png", UriKind.Relative));
                    }

                }
                else if (PIPPBPStyle6.IsMouseOver)
                {
                    PIPPBPNumber = 6;

                    if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                    {
                        ((MainViewModel)DataContext).ImageSource19 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_pbp_02_n@3x.png", UriKind.Relative));
                    }
                    else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
                    {
                        ((MainViewModel)DataContext).ImageSource19 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_mode_style_icon_pbp_02_s@3x.png", UriKind.Relative));
                    }
                    else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
                    {
                        ((MainViewModel)DataContext).ImageSource19 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_mode_style_icon_pbp_02_s@3x.png", UriKind.Relative));
                    }

                }
                else if (PIPPBPStyle7.IsMouseOver)
                {
                    PIPPBPNumber = 7;

                    if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                    {
                        ((MainViewModel)DataContext).ImageSource20 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_pbp_03_n@3x.png", UriKind.Relative));
                    }
                    else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
                    {
                        ((MainViewModel)DataContext).ImageSource20 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_mode_style_icon_pbp_03_s@3x.png", UriKind.Relative));
                    }
                    else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
                    {
                        ((MainViewModel)DataContext).ImageSource20 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_mode_style_icon_pbp_03_s@3x.png", UriKind.Relative));
                    }

                }
            }
            else
            {
                // PIPPBPNumber is not cleared here. A second leave without a new hover therefore
                // resets the last hovered button again. A value outside 1 to 7 matches no case and
                // changes nothing.
                switch (PIPPBPNumber)
                {
                    case 1:

                        // For Standard and ProArt the resting images come from the quadrant_N_n
                        // files, and the file number follows the hover pairing rather than the
                        // style index. For example, style 1 loads quadrant_2.
                        if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                        {
                            ((MainViewModel)DataContext).ImageSource14 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_pip_02_n@3x.png", UriKind.Relative));
                        }
                        else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
                        {
                            ((MainViewModel)DataContext).ImageSource14 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_mode_style_icon_pip_quadrant_2_n@3x.png", UriKind.Relative));
                        }
                        else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
                        {
                            ((MainViewModel)DataContext).ImageSource14 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_mode_style_icon_pip_quadrant_2_n@3x.png", UriKind.Relative));
                        }

                        break;

                    case 2:

                        if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                        {
                            ((MainViewModel)DataContext).ImageSource15 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_pip_01_n@3x.png", UriKind.Relative));
                        }
                        else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
                        {
                            ((MainViewModel)DataContext).ImageSource15 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_mode_style_icon_pip_quadrant_1_n@3x.png", UriKind.Relative));
                        }
                        else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
                        {
                            ((MainViewModel)DataContext).ImageSource15 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_mode_style_icon_pip_quadrant_1_n@3x.png", UriKind.Relative));
                        }

                        break;

                    case 3:

                        if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                        {
                            ((MainViewModel)DataContext).ImageSource16 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_pip_03_n@3x.png", UriKind.Relative));
                        }
                        else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
                        {
                            ((MainViewModel)DataContext).ImageSource16 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_mode_style_icon_pip_quadrant_3_n@3x.png", UriKind.Relative));
                        }
                        else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
                        {
                            ((MainViewModel)DataContext).ImageSource16 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_mode_style_icon_pip_quadrant_3_n@3x.png", UriKind.Relative));
                        }

                        break;

                    case 4:

                        if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                        {
                            ((MainViewModel)DataContext).ImageSource17 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_pip_04_n@3x.png", UriKind.Relative));
                        }
                        else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
                        {
                            ((MainViewModel)DataContext).ImageSource17 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_mode_style_icon_pip_quadrant_4_n@3x.png", UriKind.Relative));
                        }
                        else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
                        {
                            ((MainViewModel)DataContext).ImageSource17 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_mode_style_icon_pip_quadrant_4_n@3x.png", UriKind.Relative));
                        }

                        break;

                    case 5:

                        // For Standard and ProArt, styles 5 and 6 rest on the pbp_1_n and pbp_2_n
                        // files.
                        if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                        {
                            ((MainViewModel)DataContext).ImageSource18 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_pbp_01_n@3x.png", UriKind.Relative));
                        }
                        else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
                        {
                            ((MainViewModel)DataContext).ImageSource18 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_mode_style_icon_pbp_1_n@3x.png", UriKind.Relative));
                        }
                        else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
                        {
                            ((MainViewModel)DataContext).ImageSource18 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_mode_style_icon_pbp_1_n@3x.png", UriKind.Relative));
                        }
                        break;

                    case 6:

                        if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                        {
                            ((MainViewModel)DataContext).ImageSource19 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_pbp_02_n@3x.png", UriKind.Relative));
                        }
                        else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
                        {
                            ((MainViewModel)DataContext).ImageSource19 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_mode_style_icon_pbp_2_n@3x.png", UriKind.Relative));
                        }
                        else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
                        {
                            ((MainViewModel)DataContext).ImageSource19 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_mode_style_icon_pbp_2_n@3x.png", UriKind.Relative));
                        }
                        break;

                    case 7:

                        // Unlike styles 5 and 6, the Standard and ProArt resting image for style 7
                        // comes from the standard_mode pbp_03_n file.
                        if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                        {
                            ((MainViewModel)DataContext).ImageSource20 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_pbp_03_n@3x.png", UriKind.Relative));
                        }
                        else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
                        {
                            ((MainViewModel)DataContext).ImageSource20 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_mode_style_icon_pbp_03_n@3x.png", UriKind.Relative));
                        }
                        else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
                        {
                            ((MainViewModel)DataContext).ImageSource20 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_mode_style_icon_pbp_03_n@3x.png", UriKind.Relative));
                        }
                        break;

                }
            }
        }

        private void PIPPBP_Enter(object sender, MouseEventArgs e)
        {
            // The hovered style is found inside CheckPIPPBPBTNEnter through IsMouseOver, so the
            // sender is not needed to tell the buttons apart.
            CheckPIPPBPBTNEnter(true);
        }

        private void PIPPBP_Leave(object sender, MouseEventArgs e)
        {
            // The resting image is set first and CheckPIPPBPBTNSelect runs after it. Any image the
            // selection check assigns to the same button therefore replaces the reset image.
            CheckPIPPBPBTNEnter(false);
            CheckPIPPBPBTNSelect();
        }

       
        /// <summary>
        /// Shows the MultiFrame tab. Its grid is enabled and visible, the PIP/PBP and KVM grids are
        /// disabled and hidden, and only the MultiFrame label, checkbox, apply button and message
        /// label stay visible. Hidden, unlike Collapsed, keeps each element's layout space
        /// reserved.
        /// </summary>
        private void MultiFrame_Checked(object sender, RoutedEventArgs e)
        {
            MultiFrameGrid.IsEnabled = true;
            PIPPBPGrid.IsEnabled = false;
            KVMGrid.IsEnabled = false;

            MultiFrameGrid.Visibility = Visibility.Visible;
            PIPPBPGrid.Visibility = Visibility.Hidden;
            KVMGrid.Visibility = Visibility.Hidden;

            LabelMultiFrame.Visibility = Visibility.Visible;
            LabelPIPPBP.Visibility = Visibility.Hidden;
            LabelKVM.Visibility = Visibility.Hidden;

            MultiFrameCB.Visibility = Visibility.Visible;
            PIPPBPCB.Visibility = Visibility.Hidden;

            MultiFrameApplyBtn.Visibility = Visibility.Visible;
            PIPPBPApplyBtn.Visibility = Visibility.Hidden;
            KVMApplyBtn.Visibility = Visibility.Hidden;

            LabelMultiFrameMessage1.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Works like MultiFrame_Checked for the PIP/PBP tab, setting every control that handler
        /// sets with the visibilities swapped. Whichever of the three tab handlers runs last
        /// decides the whole layout.
        /// </summary>
        private void PIPPBP_Checked(object sender, RoutedEventArgs e)
        {
            MultiFrameGrid.IsEnabled = false;
            PIPPBPGrid.IsEnabled = true;
            KVMGrid.IsEnabled = false;

            MultiFrameGrid.Visibility = Visibility.Hidden;
            PIPPBPGrid.Visibility = Visibility.Visible;
            KVMGrid.Visibility = Visibility.Hidden;

            LabelMultiFrame.Visibility = Visibility.Hidden;
            LabelPIPPBP.Visibility = Visibility.Visible;
            LabelKVM.Visibility = Visibility.Hidden;

            MultiFrameCB.Visibility = Visibility.Hidden;
            PIPPBPCB.Visibility = Visibility.Visible;

            MultiFrameApplyBtn.Visibility = Visibility.Hidden;
            PIPPBPApplyBtn.Visibility = Visibility.Visible;
            KVMApplyBtn.Visibility = Visibility.Hidden;

            LabelMultiFrameMessage1.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// No KVM checkbox appears among these controls, so both MultiFrameCB and PIPPBPCB are
        /// hidden for the KVM tab.
        /// </summary>
        private void KVM_Checked(object sender, RoutedEventArgs e)
        {
            MultiFrameGrid.IsEnabled = false;
            PIPPBPGrid.IsEnabled = false;
            KVMGrid.IsEnabled = true;

            MultiFrameGrid.Visibility = Visibility.Hidden;
            PIPPBPGrid.Visibility = Visibility.Hidden;
            KVMGrid.Visibility = Visibility.Visible;

            LabelMultiFrame.Visibility = Visibility.Hidden;
            LabelPIPPBP.Visibility = Visibility.Hidden;
            LabelKVM.Visibility = Visibility.Visible;

            MultiFrameCB.Visibility = Visibility.Hidden;
            PIPPBPCB.Visibility = Visibility.Hidden;

            MultiFrameApplyBtn.Visibility = Visibility.Hidden;
            PIPPBPApplyBtn.Visibility = Visibility.Hidden;
            KVMApplyBtn.Visibility = Visibility.Visible;

            LabelMultiFrameMessage1.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Turning MultiFrame on enables all 13 style toggles and updates the switch status. It
        /// then opens a new MultiFrameWindow, passing this page, DisplayVariables.AllScreensCnt and
        /// the current MultiFrameValue array.
        /// </summary>
        private void MultiFrameFunc_Checked(object sender, RoutedEventArgs e)
        {
            MultiFrameStyle1.IsEnabled = true;
            MultiFrameStyle2.IsEnabled = true;
            MultiFrameStyle3.IsEnabled = true;
            MultiFrameStyle4.IsEnabled = true;
            MultiFrameStyle5.IsEnabled = true;
            MultiFrameStyle6.IsEnabled = true;
            MultiFrameStyle7.IsEnabled = true;
            MultiFrameStyle8.IsEnabled = true;
            MultiFrameStyle9.IsEnabled = true;
            MultiFrameStyle10.IsEnabled = true;
            MultiFrameStyle11.IsEnabled = true;
            MultiFrameStyle12.IsEnabled = true;
            MultiFrameStyle13.IsEnabled = true;
            SetMultiFrameSwitchStatus(true);

            // Every check creates a new window object that replaces the field.
            // MultiFrameApply_Click and MultiFrameFunc_Unchecked both use this field, so they act
            // on the most recently opened window.
            multiFrameWindow = new MultiFrameWindow(this, DisplayVariables.AllScreensCnt, MultiFrameValue);
            multiFrameWindow.Show();
        }

        private void MultiFrameFunc_Unchecked(object sender, RoutedEventArgs e)
        {
            MultiFrameStyle1.IsEnabled = false;
            MultiFrameStyle2.IsEnabled = false;
            MultiFrameStyle3.IsEnabled = false;
            MultiFrameStyle4.IsEnabled = false;
            MultiFrameStyle5.IsEnabled = false;
            MultiFrameStyle6.IsEnabled = false;
            MultiFrameStyle7.IsEnabled = false;
            MultiFrameStyle8.IsEnabled = false;
            MultiFrameStyle9.IsEnabled = false;
            MultiFrameStyle10.IsEnabled = false;
            MultiFrameStyle11.IsEnabled = false;
            MultiFrameStyle12.IsEnabled = false;
            MultiFrameStyle13.IsEnabled = false;
            SetMultiFrameSwitchStatus(false);

            // Closes the window assigned by MultiFrameFunc_Checked, so that handler must have set
            // multiFrameWindow before this runs.
            multiFrameWindow.Close();
        }

        /// <summary>
        /// Enables or disables all seven PIP/PBP style buttons together. Both the PIP/PBP on and
        /// off handlers use it.
        /// </summary>
        private void SetPIPPBPStyleStatus(Boolean isEnable)
        {
            PIPPBPStyle1.IsEnabled = isEnable;
            PIPPBPStyle2.IsEnabled = isEnable;
            PIPPBPStyle3.IsEnabled = isEnable;
            PIPPBPStyle4.IsEnabled = isEnable;
            PIPPBPStyle5.IsEnabled = isEnable;
            PIPPBPStyle6.IsEnabled = isEnable;
            PIPPBPStyle7.IsEnabled = isEnable;
        }

        private void PIPPBPFunc_Checked(object sender, RoutedEventArgs e)
        {
            SetPIPPBPStyleStatus(true);
            SetPIPPBPSwitchStatus(true);
            // The selection check runs after the style buttons are enabled and the switch status
            // is set. PIPPBP_Leave runs the same check after a hover reset.
            CheckPIPPBPBTNSelect();
        }

        private void PIPPBPFunc_Unchecked(object sender, RoutedEventArgs e)
        {
            SetPIPPBPStyleStatus(false);
            PIPPBPBTN1.Visibility = Visibility.Hidden;
            SetAllPIPPBPConfigBTNHide();
            SetPIPPBPSwitchStatus(false);
            // The off path also hides PIPPBPBTN1 and all config buttons, then sends mode value 0
            // for hMonitor through vcpAPI. The on path sends no mode value itself.
            vcpAPI.SetPIPPBPMode(hMonitor, 0);
        }
        
        /// <summary>
        /// Switching KVM on shows SmartKVMGrid, sends KVM mode 1 for hMonitor and stops
        /// keyBoardHook. Switching off reverses each step, sending mode 2 and restarting the hook.
        /// Within these two handlers, the hook therefore runs only while the switch is off.
        /// </summary>
        private void KVMFunc_Checked(object sender, RoutedEventArgs e)
        {
            Action action = delegate
            {
                SmartKVMGrid.Visibility = Visibility.Visible;
                SetKVMGrid.Visibility = Visibility.Hidden;
            };

            // Dispatcher.Invoke runs the grid swap synchronously on the UI thread, so the
            // visibility change is applied before the monitor command is sent.
            Dispatcher.Invoke(action);
            vcpAPI.SetKVMMode(hMonitor, 1);
            keyBoardHook.Stop();
        }

        private void KVMFunc_Unchecked(object sender, RoutedEventArgs e)
        {
            Action action = delegate
            {
                SmartKVMGrid.Visibility = Visibility.Hidden;
                SetKVMGrid.Visibility = Visibility.Visible;
            };

            Dispatcher.Invoke(action);
            vcpAPI.SetKVMMode(hMonitor, 2);
            keyBoardHook.Start();
        }

        /// <summary>
        /// Opens the support page with the shell. UseShellExecute must be true for a URL to reach
        /// the default handler on .NET Core and later. Any exception from the launch is caught and
        /// ignored, so a failed launch does nothing.
        /// </summary>
        private void SmartKVM_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string url = "https://support.example/FAQ/1050431";
                Process.Start(new ProcessStartInfo { FileName = url, UseShellExecute = true });
            }
            catch
            {

            }
        }

        /// <summary>
        /// Collects the checked MultiFrame styles into the three slots of MultiFrameValue,
        /// normalizes the result, applies it to multiFrameWindow and saves it. The slots start as
        /// [1, 2, 13], and each checked style from 1 to 12 overwrites the next slot in order.
        /// </summary>
        private void MultiFrameApply_Click(object sender, RoutedEventArgs e)
        {
            // This is the index of the next slot to fill. It advances only after a style from 1 to
            // 12 is written.
            int MultiFrameValuePoint = 0;
            MultiFrameValue[0] = 1;
            MultiFrameValue[1] = 2;
            MultiFrameValue[2] = 13;

            if (MultiFrameStyle1.IsChecked == true)
            {
                MultiFrameValue[MultiFrameValuePoint] = 1;
                MultiFrameValuePoint++;
            }

            if (MultiFrameStyle2.IsChecked == true)
            {
                MultiFrameValue[MultiFrameValuePoint] = 2;
                MultiFrameValuePoint++;
            }

            if (MultiFrameStyle3.IsChecked == true)
            {
                MultiFrameValue[MultiFrameValuePoint] = 3;
                MultiFrameValuePoint++;
            }

            if (MultiFrameStyle4.IsChecked == true)
            {
                MultiFrameValue[MultiFrameValuePoint] = 4;
                MultiFrameValuePoint++;
            }

            if (MultiFrameStyle5.IsChecked == true)
            {
                MultiFrameValue[MultiFrameValuePoint] = 5;
                MultiFrameValuePoint++;
            }

            if (MultiFrameStyle6.IsChecked == true)
            {
                MultiFrameValue[MultiFrameValuePoint] = 6;
                MultiFrameValuePoint++;
            }

            if (MultiFrameStyle7.IsChecked == true)
            {
                MultiFrameValue[MultiFrameValuePoint] = 7;
                MultiFrameValuePoint++;
            }

            if (MultiFrameStyle8.IsChecked == true)
            {
                MultiFrameValue[MultiFrameValuePoint] = 8;
                MultiFrameValuePoint++;
            }

            if (MultiFrameStyle9.IsChecked == true)
            {
                MultiFrameValue[MultiFrameValuePoint] = 9;
                MultiFrameValuePoint++;
            }

            if (MultiFrameStyle10.IsChecked == true)
            {
                MultiFrameValue[MultiFrameValuePoint] = 10;
                MultiFrameValuePoint++;
            }

            if (MultiFrameStyle11.IsChecked == true)
            {
                MultiFrameValue[MultiFrameValuePoint] = 11;
                MultiFrameValuePoint++;
            }

            if (MultiFrameStyle12.IsChecked == true)
            {
                MultiFrameValue[MultiFrameValuePoint] = 12;
                MultiFrameValuePoint++;
            }

            // Style 13 writes at the current slot but does not advance the index. For example,
            // styles 5 and 13 give [5, 13, 13].
            if (MultiFrameStyle13.IsChecked == true)
            {
                MultiFrameValue[MultiFrameValuePoint] = 13;
            }

            // Normalizes the common patterns. If only style 2 is checked, the slots read [2, 2,
            // 13], and setting the first slot to 1 gives [1, 2, 13].
            if (MultiFrameValue[0] == 2 && MultiFrameValue[1] == 2)
            {
                MultiFrameValue[0] = 1;
            }
            else if (MultiFrameValue[0] == 1 && MultiFrameValue[1] == 13 && MultiFrameValue[2] == 13)
            {
                // Styles 1 and 13 give [1, 13, 13]. The duplicate 13 is removed by restoring the
                // default [1, 2, 13].
                MultiFrameValue[0] = 1;
                MultiFrameValue[1] = 2;
                MultiFrameValue[2] = 13;
            }
            else if (MultiFrameValue[0] == 2 && MultiFrameValue[1] == 13 && MultiFrameValue[2] == 13)
            {
                // Styles 2 and 13 give [2, 13, 13], which also falls back to [1, 2, 13].
                MultiFrameValue[0] = 1;
                MultiFrameValue[1] = 2;
                MultiFrameValue[2] = 13;
            }
            else if (MultiFrameValue[0] == 13 && MultiFrameValue[2] == 13)
            {
                // If only style 13 is checked, the slots read [13, 2, 13], and setting the first
                // slot to 1 gives [1, 2, 13].
                MultiFrameValue[0] = 1;
            }
            else if (MultiFrameValue[1] == 13 && MultiFrameValue[2] == 13)
            {
                // One style from 3 to 12 plus style 13 moves into the middle slot with 1 in front:
                // styles 5 and 13 turn [5, 13, 13] into [1, 5, 13]. Combinations that match no
                // branch are kept as collected; for example, only style 3 leaves [3, 2, 13].
                MultiFrameValue[1] = MultiFrameValue[0];
                MultiFrameValue[2] = 13;
                MultiFrameValue[0] = 1;
            }

            // The normalized values go to the open window first, so multiFrameWindow must already
            // have been created by MultiFrameFunc_Checked.
            multiFrameWindow.SetControlFrameUI(MultiFrameValue);
            // The three slots are copied into UserVariables so that SaveUserVariablesToUserConfig
            // at the end of this handler writes them to the config.
            UserVariables.UMFrameValue1 = MultiFrameValue[0];
            UserVariables.UMFrameValue2 = MultiFrameValue[1];
            UserVariables.UMFrameValue3 = MultiFrameValue[2];

            // Update Cout Event (MultiFrame)
            appEvent.SendCountEvent(DateType.Month, "click", "MultiFrameButton", "MultiFrame", "", "", 1);
            // The 50 ms pauses space out the four count events: the mode name, then each of the
            // three slot values. They run on the UI thread inside the click handler, so the apply
            // click blocks for about 150 ms.
            Thread.Sleep(50);
            appEvent.SendCountEvent(DateType.Month, "click", "MultiFrameButton", MultiFrameValue[0].ToString(), "", "", 1);
            Thread.Sleep(50);
            appEvent.SendCountEvent(DateType.Month, "click", "MultiFrameButton", MultiFrameValue[1].ToString(), "", "", 1);
            Thread.Sleep(50);
            appEvent.SendCountEvent(DateType.Month, "click", "MultiFrameButton", MultiFrameValue[2].ToString(), "", "", 1);
            // Saving comes last, after the window update and the events, so the stored config
            // holds the normalized slot values.
            userConfigClass.SaveUserVariablesToUserConfig();
        }
    }
}
