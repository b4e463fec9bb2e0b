/*
 * Gives four hotkey check boxes theme-dependent images and text colours as the pointer enters and
 * leaves them, opens a PIP/PBP configuration window for the button that was clicked, and switches
 * the monitor's KVM mode when the keyboard hook reports a key press. The hover handlers do not
 * touch the check boxes' own images; they write BitmapImage values into the ImageSource21 to
 * ImageSource24 properties of the MainViewModel found in DataContext, and set each box's
 * Foreground directly. The button path turns a button name into an input number and hands it to
 * PIPPBPWindow along with the page, hMonitor and mainWindow's size. The key path reads the current
 * KVM mode through vcpAPI using the same hMonitor and writes back the other value of the 2/3 pair.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace DisplayWidgetCenter
{
    /// <summary>
    /// MultiScreen.xaml 的交互逻辑
    /// </summary>
    public partial class MultiScreen : BasePage
    {
        /// <summary>
        /// Pointer-enter handler shared by CtrlCB, AltCB, ShiftCB and LeftCB. It picks the check
        /// box by its Name and shows the _h image for the current DeviceStatus.DeviceTheme. It does
        /// not look at IsChecked, so a checked box and an unchecked box look the same while the
        /// pointer is over them. HotKey_Leave puts back the resting look, so any change made here
        /// needs the matching change there.
        /// </summary>
        private void HotKey_Enter(object sender, MouseEventArgs e)
        {
            // The handler can be attached to any element. If the sender is not a CheckBox, the
            // cast gives null and the method does nothing.
            CheckBox checkBox = sender as CheckBox;
            if (checkBox != null)
            {
                // The switch uses the x:Name string. If a check box is renamed in XAML, it falls
                // through to default and silently stops changing on hover.
                switch (checkBox.Name)
                {
                    // Ctrl and Alt both use the icon_1 images, and Shift and Left both use the
                    // icon_2 images. Only the view model property that receives the image differs:
                    // 21, 22, 23 or 24.
                    case "CtrlCB":
                        // The delegate builds new BitmapImage and SolidColorBrush objects on every
                        // enter. The hover colours per theme are ROG #262626, Standard #ffffff and
                        // ProArt #0f0f10. If the theme is none of these three, nothing is
                        // assigned.
                        Action func2 = delegate ()
                        {
                            // DataContext is cast with an explicit cast, not with as. If it is not
                            // a MainViewModel, an InvalidCastException is thrown inside the
                            // dispatched call. The relative "../UIContent/<theme>/" URI is
                            // resolved against the page's location.
                            if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                            {
                                ((MainViewModel)DataContext).ImageSource21 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_standard_hotkey_bg_icon_1_h@3x.png", UriKind.Relative));
                                CtrlCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#262626"));
                            }
                            else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
                            {
                                ((MainViewModel)DataContext).ImageSource21 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_hotkey_bg_icon_1_h@3x.png", UriKind.Relative));
                                CtrlCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                            }
                            else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
                            {
                                ((MainViewModel)DataContext).ImageSource21 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_hotkey_bg_icon_1_h@3x.png", UriKind.Relative));
                                CtrlCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#0f0f10"));
                            }
                        };
                        // Dispatcher.Invoke runs the delegate synchronously on the page's
                        // dispatcher thread. When the mouse event already arrives on that thread,
                        // the delegate simply runs in place before the handler returns.
                        Dispatcher.Invoke(func2);
                        break;
                    // Same as the Ctrl case, but the image goes to ImageSource22 and the colour to
                    // AltCB.
                    case "AltCB":
                        Action func3 = delegate ()
                        {
                            if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                            {
                                ((MainViewModel)DataContext).ImageSource22 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_standard_hotkey_bg_icon_1_h@3x.png", UriKind.Relative));
                                AltCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#262626"));
                            }
                            else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
                            {
                                ((MainViewModel)DataContext).ImageSource22 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_hotkey_bg_icon_1_h@3x.png", UriKind.Relative));
                                AltCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                            }
                            else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
                            {
                                ((MainViewModel)DataContext).ImageSource22 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_hotkey_bg_icon_1_h@3x.png", UriKind.Relative));
                                AltCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#0f0f10"));
                            }
                        };
                        Dispatcher.Invoke(func3);
                        break;
                    // Shift uses the icon_2 image set and writes it to ImageSource23.
                    case "ShiftCB":
                        Action func4 = delegate ()
                        {
                            if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                            {
                                ((MainViewModel)DataContext).ImageSource23 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_standard_hotkey_bg_icon_2_h@3x.png", UriKind.Relative));
                                ShiftCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#262626"));
                            }
                            else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
                            {
                                ((MainViewModel)DataContext).ImageSource23 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_hotkey_bg_icon_2_h@3x.png", UriKind.Relative));
                                ShiftCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                            }
                            else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
                            {
                                ((MainViewModel)DataContext).ImageSource23 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_hotkey_bg_icon_2_h@3x.png", UriKind.Relative));
                                ShiftCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#0f0f10"));
                            }
                        };
                        Dispatcher.Invoke(func4);
                        break;
                    // LeftCB shares Shift's icon_2 images but has its own slot, ImageSource24.
                    case "LeftCB":
                        Action func5 = delegate ()
                        {
                            if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                            {
                                ((MainViewModel)DataContext).ImageSource24 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_standard_hotkey_bg_icon_2_h@3x.png", UriKind.Relative));
                                LeftCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#262626"));
                            }
                            else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
                            {
                                ((MainViewModel)DataContext).ImageSource24 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_hotkey_bg_icon_2_h@3x.png", UriKind.Relative));
                                LeftCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                            }
                            else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
                            {
                                ((MainViewModel)DataContext).ImageSource24 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_hotkey_bg_icon_2_h@3x.png", UriKind.Relative));
                                LeftCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#0f0f10"));
                            }
                        };
                        Dispatcher.Invoke(func5);
                        break;
                    // Any other check box name wired to this handler is ignored.
                    default:
                        break;
                }

            }
        }

        /// <summary>
        /// Pointer-leave handler that reverses HotKey_Enter. For each of the four check boxes it
        /// picks the _s image when the box is checked and the _n image otherwise, and writes it to
        /// the same ImageSource2x slot that HotKey_Enter used. The foreground depends on both the
        /// theme and the checked state: ROG is white in both states; Standard is #ffffff when
        /// checked and #4d4d4d when not; ProArt is #0f0f10 when checked and #ebebeb when not. For
        /// example, leaving an unchecked AltCB under Standard gives the STD icon_1_n image and
        /// #4d4d4d text.
        /// </summary>
        private void HotKey_Leave(object sender, MouseEventArgs e)
        {
            CheckBox checkBox = sender as CheckBox;
            if (checkBox != null)
            {
                // As in HotKey_Enter, the case labels must match the XAML names exactly, or the
                // box keeps its hover look after the pointer leaves.
                switch (checkBox.Name)
                {
                    // The state is read from the named field CtrlCB rather than from the local
                    // checkBox. Both refer to the same control only because the case label matches
                    // that field's name.
                    case "CtrlCB":
                        Action func2 = delegate ()
                        {
                            if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                            {
                                // IsChecked is a nullable bool. Comparing it with true makes an
                                // indeterminate (null) box use the unchecked _n image and colour.
                                if (CtrlCB.IsChecked == true)
                                {
                                    ((MainViewModel)DataContext).ImageSource21 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_standard_hotkey_bg_icon_1_s@3x.png", UriKind.Relative));
                                    CtrlCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                                }
                                else
                                {
                                    ((MainViewModel)DataContext).ImageSource21 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_standard_hotkey_bg_icon_1_n@3x.png", UriKind.Relative));
                                    CtrlCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                                }
                            }
                            else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
                            {
                                // The Standard theme is the only one that gives checked and
                                // unchecked boxes different foregrounds where ROG does not.
                                // Checked uses white text and unchecked uses the darker #4d4d4d.
                                if (CtrlCB.IsChecked == true)
                                {
                                    ((MainViewModel)DataContext).ImageSource21 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_hotkey_bg_icon_1_s@3x.png", UriKind.Relative));
                                    CtrlCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                                }
                                else
                                {
                                    ((MainViewModel)DataContext).ImageSource21 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_hotkey_bg_icon_1_n@3x.png", UriKind.Relative));
                                    CtrlCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#4d4d4d"));
                                }
                            }
                            else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
                            {
                                // Under ProArt, a checked box keeps the same #0f0f10 text colour
                                // it had while hovered, and only the image changes. An unchecked
                                // box switches to #ebebeb.
                                if (CtrlCB.IsChecked == true)
                                {
                                    ((MainViewModel)DataContext).ImageSource21 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_hotkey_bg_icon_1_s@3x.png", UriKind.Relative));
                                    CtrlCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#0f0f10"));
                                }
                                else
                                {
                                    ((MainViewModel)DataContext).ImageSource21 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_hotkey_bg_icon_1_n@3x.png", UriKind.Relative));
                                    CtrlCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ebebeb"));
                                }
                            }
                        };
                        // Runs the restore synchronously on the UI thread, so the new image and
                        // brush are in place when the handler returns.
                        Dispatcher.Invoke(func2);
                        break;
                    // Alt uses the same icon_1 _s and _n images as Ctrl but writes them into
                    // ImageSource22.
                    case "AltCB":
                        Action func3 = delegate ()
                        {
                            if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                            {
                                if (AltCB.IsChecked == true)
                                {
                                    ((MainViewModel)DataContext).ImageSource22 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_standard_hotkey_bg_icon_1_s@3x.png", UriKind.Relative));
                                    AltCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                                }
                                else
                                {
                                    ((MainViewModel)DataContext).ImageSource22 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_standard_hotkey_bg_icon_1_n@3x.png", UriKind.Relative));
                                    AltCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                                }
                            }
                            else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
                            {
                                if (AltCB.IsChecked == true)
                                {
                                    ((MainViewModel)DataContext).ImageSource22 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_hotkey_bg_icon_1_s@3x.png", UriKind.Relative));
                                    AltCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                                }
                                else
                                {
                                    ((MainViewModel)DataContext).ImageSource22 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_hotkey_bg_icon_1_n@3x.png", UriKind.Relative));
                                    AltCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#4d4d4d"));
                                }
                            }
                            else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
                            {
                                if (AltCB.IsChecked == true)
                                {
                                    ((MainViewModel)DataContext).ImageSource22 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_hotkey_bg_icon_1_s@3x.png", UriKind.Relative));
                                    AltCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#0f0f10"));
                                }
                                else
                                {
                                    ((MainViewModel)DataContext).ImageSource22 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_hotkey_bg_icon_1_n@3x.png", UriKind.Relative));
                                    AltCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ebebeb"));
                                }
                            }
                        };
                        Dispatcher.Invoke(func3);
                        break;
                    // Shift and Left both restore from the icon_2 _s and _n images, into
                    // ImageSource23 and ImageSource24 respectively.
                    case "ShiftCB":
                        Action func4 = delegate ()
                        {
                            if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                            {
                                if (ShiftCB.IsChecked == true)
                                {
                                    ((MainViewModel)DataContext).ImageSource23 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_standard_hotkey_bg_icon_2_s@3x.png", UriKind.Relative));
                                    ShiftCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                                }
                                else
                                {
                                    ((MainViewModel)DataContext).ImageSource23 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_standard_hotkey_bg_icon_2_n@3x.png", UriKind.Relative));
                                    ShiftCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                                }
                            }
                            else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
                            {
                                if (ShiftCB.IsChecked == true)
                                {
                                    ((MainViewModel)DataContext).ImageSource23 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_hotkey_bg_icon_2_s@3x.png", UriKind.Relative));
                                    ShiftCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                                }
                                else
                                {
                                    ((MainViewModel)DataContext).ImageSource23 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_hotkey_bg_icon_2_n@3x.png", UriKind.Relative));
                                    ShiftCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#4d4d4d"));
                                }
                            }
                            else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
                            {
                                if (ShiftCB.IsChecked == true)
                                {
                                    ((MainViewModel)DataContext).ImageSource23 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_hotkey_bg_icon_2_s@3x.png", UriKind.Relative));
                                    ShiftCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#0f0f10"));
                                }
                                else
                                {
                                    ((MainViewModel)DataContext).ImageSource23 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_hotkey_bg_icon_2_n@3x.png", UriKind.Relative));
                                    ShiftCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ebebeb"));
                                }
                            }
                        };
                        Dispatcher.Invoke(func4);
                        break;
                    // The Left check box follows the same rules, keyed on LeftCB.IsChecked.
                    case "LeftCB":
                        Action func5 = delegate ()
                        {
                            if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                            {
                                if (LeftCB.IsChecked == true)
                                {
                                    ((MainViewModel)DataContext).ImageSource24 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_standard_hotkey_bg_icon_2_s@3x.png", UriKind.Relative));
                                    LeftCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                                }
                                else
                                {
                                    ((MainViewModel)DataContext).ImageSource24 = new BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_standard_hotkey_bg_icon_2_n@3x.png", UriKind.Relative));
                                    LeftCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                                }
                            }
                            else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
                            {
                                if (LeftCB.IsChecked == true)
                                {
                                    ((MainViewModel)DataContext).ImageSource24 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_hotkey_bg_icon_2_s@3x.png", UriKind.Relative));
                                    LeftCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ffffff"));
                                }
                                else
                                {
                                    ((MainViewModel)DataContext).ImageSource24 = new BitmapImage(new Uri("../UIContent/STD/briveria_dwc_standard_hotkey_bg_icon_2_n@3x.png", UriKind.Relative));
                                    LeftCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#4d4d4d"));
                                }
                            }
                            else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
                            {
                                if (LeftCB.IsChecked == true)
                                {
                                    ((MainViewModel)DataContext).ImageSource24 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_hotkey_bg_icon_2_s@3x.png", UriKind.Relative));
                                    LeftCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#0f0f10"));
                                }
                                else
                                {
                                    ((MainViewModel)DataContext).ImageSource24 = new BitmapImage(new Uri("../UIContent/ProArt/briveria_dwc_standard_hotkey_bg_icon_2_n@3x.png", UriKind.Relative));
                                    LeftCB.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#ebebeb"));
                                }
                            }
                        };
                        Dispatcher.Invoke(func5);
                        break;
                    // Any other sender name leaves the visuals untouched.
                    default:
                        break;
                }

            }
        }

        /// <summary>
        /// Maps a PIP/PBP button to an input number and opens a new configuration window for it.
        /// Show is modeless, so the method returns at once, and each further click opens another
        /// window alongside any that are already open.
        /// </summary>
        private void CallPIPPBPWindow(Button button)
        {
            // Stays 0 when the button's name matches none of the seven cases. The window is still
            // created in that case and receives 0 as its input source.
            uint inputSrc = 0;
            // The mapping follows the digit at the end of the name: PIPPBPBTN1 gives 1, and so on
            // up to PIPPBPBTN7, which gives 7.
            switch (button.Name)
            {
                case "PIPPBPBTN1":
                    inputSrc = 1;
                    break;
                case "PIPPBPBTN2":
                    inputSrc = 2;
                    break;
                case "PIPPBPBTN3":
                    inputSrc = 3;
                    break;
                case "PIPPBPBTN4":
                    inputSrc = 4;
                    break;
                case "PIPPBPBTN5":
                    inputSrc = 5;
                    break;
                case "PIPPBPBTN6":
                    inputSrc = 6;
                    break;
                case "PIPPBPBTN7":
                    inputSrc = 7;
                    break;
            }
            // The window receives this page, the monitor handle hMonitor, the chosen input number,
            // and the current Height and Width of mainWindow. Those values are read once here, so
            // resizing mainWindow later does not reach an already open window.
            PIPPBPWindow pIPPBPWindow = new PIPPBPWindow(this, hMonitor, inputSrc, mainWindow.Height, mainWindow.Width);
            // CenterOwner centres the window over whatever Owner is set to when Show runs. That is
            // why Owner has to be assigned before Show.
            pIPPBPWindow.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // The owner is Application.Current.MainWindow, not the mainWindow field whose size was
            // passed in above. Making it the owner keeps the window above that main window and
            // ties its lifetime to it.
            pIPPBPWindow.Owner = Application.Current.MainWindow;
            // Show is modeless and does not block; ShowDialog would block this handler until the
            // window closes.
            pIPPBPWindow.Show();
        }

        /// <summary>
        /// Click handler shared by the PIP/PBP buttons. It forwards the clicked Button so
        /// CallPIPPBPWindow can read its Name.
        /// </summary>
        private void PIPPBPConfigBtn_Click(object sender, RoutedEventArgs e)
        {
            Button button = sender as Button;
            // If the event comes from something other than a Button, no window is opened.
            if (button != null)
            {
                CallPIPPBPWindow(button);
            }
        }

        /// <summary>
        /// Key-down callback from the keyboard hook, which uses Windows Forms KeyEventArgs. It does
        /// not read e, so any key that reaches this handler triggers the toggle.
        /// </summary>
        private void KeyBoardHook_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Both values start at 0 and are filled in by GetKVMMode through ref. If the call
            // leaves them unchanged, CurKVMMode stays 0 and nothing is written back.
            uint CurKVMMode = 0;
            uint MaxKVMMode = 0;
            // The mode is read fresh on every key press, so the toggle follows the monitor's real
            // state even if it was changed elsewhere.
            vcpAPI.GetKVMMode(hMonitor, ref CurKVMMode, ref MaxKVMMode);
            // Only modes 2 and 3 are swapped. For example, reading 2 sends 3, and the next press
            // reads 3 and sends 2. Any other mode, including 0, is left as it is.
            switch (CurKVMMode)
            {
                // Mode 2 switches to 3.
                case 2:
                    vcpAPI.SetKVMMode(hMonitor, 3);
                    break;
                // Mode 3 switches back to 2, which completes the two-state toggle.
                case 3:
                    vcpAPI.SetKVMMode(hMonitor, 2);
                    break;
            }
        }
    }
}
