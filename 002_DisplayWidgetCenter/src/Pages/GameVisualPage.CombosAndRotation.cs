/*
 * Handles the selection changes of the page's picture-setting and rotation combo boxes. Each
 * selected index is turned into a fixed value and written through vcpAPI to the monitor held in
 * hMonitor. Every picture handler returns early while CurrentSettings.InitialFlag is set, and sets
 * UIsSettingsChanged when the new index differs from the stored setting. Rotation maps a chosen
 * index, or an orientation code read back from the monitor, to a DisplayRotate orientation. The
 * device type taken from DisplayVariables.DLMiraList decides whether displayManager or
 * RotateChoice applies that orientation. Automatic pivot is switched on and off through
 * PivotTimer, and SetAutoPivot compares the monitor's reported orientation with
 * CurrentSettings.Orient.
 */
using System;
using System.Diagnostics;
using System.Net.Http;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Screen = System.Windows.Forms.Screen;

using static DisplayWidgetCenter.UserVariables;

namespace DisplayWidgetCenter
{
    /// <summary>
    /// GameVisualPage.xaml 的互動邏輯
    /// </summary>
    public partial class GameVisualPage : BasePage
    {
        /// <summary>
        /// Maps the five gamma positions to fixed values for vcpAPI.SetGamma, rising in equal steps
        /// of 5120 from 20480 at index 0 to 40960 at index 4; for example, index 2 sends 30720. An
        /// index of -1 sends nothing. An index above 4 also sends nothing, but it still sets
        /// UIsSettingsChanged when it differs from CurrentSettings.Gamma.
        /// </summary>
        private void GammaCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Returning here while the flag is set means a selection made by code writes nothing
            // to the monitor and does not mark the settings as changed.
            if (CurrentSettings.InitialFlag)
                return;

            if (ProArtGammaCombo.SelectedIndex >= 0)
            {
                // The stored setting is compared as a combo index. This handler only ever sets the
                // change flag, so picking the stored index again does not clear it.
                if (CurrentSettings.Gamma != ProArtGammaCombo.SelectedIndex)
                    UIsSettingsChanged = true;

                switch (ProArtGammaCombo.SelectedIndex)
                {
                    case 0:
                        vcpAPI.SetGamma(hMonitor, 20480);
                        break;

                    case 1:
                        vcpAPI.SetGamma(hMonitor, 25600);
                        break;

                    case 2:
                        vcpAPI.SetGamma(hMonitor, 30720);
                        break;

                    case 3:
                        vcpAPI.SetGamma(hMonitor, 35840);
                        break;

                    case 4:
                        vcpAPI.SetGamma(hMonitor, 40960);
                        break;
                }

            }
        }

        /// <summary>
        /// Same pattern as the gamma handler, but the index is passed through unchanged: index 0
        /// sends 0 and index 1 sends 1 to vcpAPI.SetBacklight, and any other index sends nothing.
        /// </summary>
        private void BacklightCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (CurrentSettings.InitialFlag)
                return;

            if (ProArtBacklightCombo.SelectedIndex >= 0)
            {
                if (CurrentSettings.Backlight != ProArtBacklightCombo.SelectedIndex)
                    UIsSettingsChanged = true;

                switch (ProArtBacklightCombo.SelectedIndex)
                {
                    case 0:
                        vcpAPI.SetBacklight(hMonitor, 0);
                        break;

                    case 1:
                        vcpAPI.SetBacklight(hMonitor, 1);
                        break;
                }

            }
        }

        /// <summary>
        /// Indexes 0 to 4 are sent unchanged to vcpAPI.SetProArtInputRange, so index 3 sends 3. The
        /// change check is against CurrentSettings.InputRange.
        /// </summary>
        private void InputRangeCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (CurrentSettings.InitialFlag)
                return;

            if (ProArtInputRangeCombo.SelectedIndex >= 0)
            {
                if (CurrentSettings.InputRange != ProArtInputRangeCombo.SelectedIndex)
                    UIsSettingsChanged = true;

                switch (ProArtInputRangeCombo.SelectedIndex)
                {
                    case 0:
                        vcpAPI.SetProArtInputRange(hMonitor, 0);
                        break;

                    case 1:
                        vcpAPI.SetProArtInputRange(hMonitor, 1);
                        break;

                    case 2:
                        vcpAPI.SetProArtInputRange(hMonitor, 2);
                        break;

                    case 3:
                        vcpAPI.SetProArtInputRange(hMonitor, 3);
                        break;

                    case 4:
                        vcpAPI.SetProArtInputRange(hMonitor, 4);
                        break;
                }

            }
        }

        /// <summary>
        /// Indexes 0 to 3 are sent unchanged to vcpAPI.SetShadowBoost, and a higher index sends
        /// nothing.
        /// </summary>
        private void ShadowBoostCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (CurrentSettings.InitialFlag)
                return;

            if (ShadowBoostCombo.SelectedIndex >= 0)
            {
                if (CurrentSettings.ShadowBoost != ShadowBoostCombo.SelectedIndex)
                    UIsSettingsChanged = true;

                switch (ShadowBoostCombo.SelectedIndex)
                {
                    case 0:
                        vcpAPI.SetShadowBoost(hMonitor, 0);
                        break;

                    case 1:
                        vcpAPI.SetShadowBoost(hMonitor, 1);
                        break;

                    case 2:
                        vcpAPI.SetShadowBoost(hMonitor, 2);
                        break;

                    case 3:
                        vcpAPI.SetShadowBoost(hMonitor, 3);
                        break;
                }


            }
        }

        /// <summary>
        /// Picks one of three combos by DeviceStatus.Series, and each has its own index-to-value
        /// table. Index 2 sends 5 on the Gaming list and on the default list, while index 0 sends 3
        /// on Gaming, 4 on ProArt and 8 on the default list. In the Gaming and default branches
        /// only the last entry (code 11) unlocks the red, green and blue controls, and every other
        /// entry locks them. A branch whose combo has no selection returns before
        /// SetColorTempSliderBarStyle.
        /// </summary>
        private void ColorTempCombo_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (CurrentSettings.InitialFlag)
                return;

            if (DeviceStatus.Series == ProductLine.Gaming)
            {
                if (GamingColorTempCombo.SelectedIndex >= 0)
                {
                    if (CurrentSettings.ColorTemp != GamingColorTempCombo.SelectedIndex)
                        UIsSettingsChanged = true;

                    // All colour groups are locked before the switch and reopened only by the user
                    // entry. Moving from the user entry to a preset therefore leaves the RGB
                    // controls disabled and zeroed by ColorSliderStatus(false).
                    DisplayVariables.IsColorTempUser = false;
                    SetRedColorGroup(false);
                    SetGreenColorGroup(false);
                    SetBlueColorGroup(false);

                    switch (GamingColorTempCombo.SelectedIndex)
                    {
                        case 0:
                            vcpAPI.SetColorTemp(hMonitor, 3);
                            ColorSliderStatus(false);
                            break;

                        case 1:
                            vcpAPI.SetColorTemp(hMonitor, 4);
                            ColorSliderStatus(false);
                            break;

                        case 2:
                            vcpAPI.SetColorTemp(hMonitor, 5);
                            ColorSliderStatus(false);
                            break;

                        case 3:
                            vcpAPI.SetColorTemp(hMonitor, 6);
                            ColorSliderStatus(false);
                            break;

                        case 4:
                            vcpAPI.SetColorTemp(hMonitor, 7);
                            ColorSliderStatus(false);
                            break;

                        case 5:
                            vcpAPI.SetColorTemp(hMonitor, 8);
                            ColorSliderStatus(false);
                            break;

                        case 6:
                            vcpAPI.SetColorTemp(hMonitor, 9);
                            ColorSliderStatus(false);
                            break;

                        // The user entry sets IsColorTempUser back to true and enables the groups
                        // and sliders before LoadRed, LoadGreen and LoadBlue run.
                        case 7:
                            vcpAPI.SetColorTemp(hMonitor, 11);
                            DisplayVariables.IsColorTempUser = true;
                            SetRedColorGroup(true);
                            SetGreenColorGroup(true);
                            SetBlueColorGroup(true);
                            ColorSliderStatus(true);
                            LoadRed();
                            LoadGreen();
                            LoadBlue();
                            break;
                    }

                }
                else
                {
                    return;
                }
            }
            else if (DeviceStatus.Series == ProductLine.ProArt)
            {
                // The ProArt table does not rise with the index: indexes 0 to 4 send 4, 14, 5, 8
                // and 15. This branch leaves IsColorTempUser, the RGB groups and the sliders
                // untouched.
                if (ProArtColorTempCombo.SelectedIndex >= 0)
                {
                    if (CurrentSettings.ColorTemp != ProArtColorTempCombo.SelectedIndex)
                        UIsSettingsChanged = true;

                    switch (ProArtColorTempCombo.SelectedIndex)
                    {
                        case 0:
                            vcpAPI.SetColorTemp(hMonitor, 4);
                            break;

                        case 1:
                            vcpAPI.SetColorTemp(hMonitor, 14);
                            break;

                        case 2:
                            vcpAPI.SetColorTemp(hMonitor, 5);
                            break;

                        case 3:
                            vcpAPI.SetColorTemp(hMonitor, 8);
                            break;

                        case 4:
                            vcpAPI.SetColorTemp(hMonitor, 15);
                            break;
                    }
                }
                else
                {
                    return;
                }
            }
            else
            {
                if (ColorTempCombo.SelectedIndex >= 0)
                {
                    if (CurrentSettings.ColorTemp != ColorTempCombo.SelectedIndex)
                        UIsSettingsChanged = true;

                    DisplayVariables.IsColorTempUser = false;
                    SetRedColorGroup(false);
                    SetGreenColorGroup(false);
                    SetBlueColorGroup(false);

                    switch (ColorTempCombo.SelectedIndex)
                    {
                        case 0:
                            vcpAPI.SetColorTemp(hMonitor, 8);
                            ColorSliderStatus(false);
                            break;

                        case 1:
                            vcpAPI.SetColorTemp(hMonitor, 6);
                            ColorSliderStatus(false);
                            break;

                        case 2:
                            vcpAPI.SetColorTemp(hMonitor, 5);
                            ColorSliderStatus(false);
                            break;

                        // Here ColorSliderStatus(true) runs before the three groups are enabled,
                        // the reverse of the Gaming branch. Both branches then finish with the
                        // three Load calls.
                        case 3:
                            vcpAPI.SetColorTemp(hMonitor, 11);
                            DisplayVariables.IsColorTempUser = true;
                            ColorSliderStatus(true);
                            SetRedColorGroup(true);
                            SetGreenColorGroup(true);
                            SetBlueColorGroup(true);
                            LoadRed();
                            LoadGreen();
                            LoadBlue();
                            break;
                    }

                }
                else
                {
                    return;
                }

            }

            // Reached whenever the active combo's index was 0 or more, including an index outside
            // the table, for which nothing was written to the monitor.
            SetColorTempSliderBarStyle();
        }

        /// <summary>
        /// Enables or disables the R, G and B sliders and their value controls: the ProArt set for
        /// ProductLine.ProArt, the shared set otherwise. Disabling first sets the three sliders to
        /// 0 and only then disables them. Enabling leaves the slider values as they are.
        /// </summary>
        private void ColorSliderStatus(bool isEnable)
        {
            if (DeviceStatus.Series == ProductLine.ProArt)
            {
                if (isEnable)
                {
                    ProArtColorRSlider.IsEnabled = true;
                    ProArtColorGSlider.IsEnabled = true;
                    ProArtColorBSlider.IsEnabled = true;
                    ProArtColorRValue.IsEnabled = true;
                    ProArtColorGValue.IsEnabled = true;
                    ProArtColorBValue.IsEnabled = true;
                }
                else
                {
                    // CurrentSettings.NotRestoreFlag is raised only around the three assignments,
                    // so code reacting to these value changes can tell them apart from user moves.
                    // It is cleared again right after.
                    CurrentSettings.NotRestoreFlag = true;
                    ProArtColorRSlider.Value = 0;
                    ProArtColorGSlider.Value = 0;
                    ProArtColorBSlider.Value = 0;
                    CurrentSettings.NotRestoreFlag = false;

                    ProArtColorRSlider.IsEnabled = false;
                    ProArtColorGSlider.IsEnabled = false;
                    ProArtColorBSlider.IsEnabled = false;
                    ProArtColorRValue.IsEnabled = false;
                    ProArtColorGValue.IsEnabled = false;
                    ProArtColorBValue.IsEnabled = false;
                }
            }
            else
            {
                if (isEnable)
                {
                    ColorRSlider.IsEnabled = true;
                    ColorGSlider.IsEnabled = true;
                    ColorBSlider.IsEnabled = true;
                    ColorRValue.IsEnabled = true;
                    ColorGValue.IsEnabled = true;
                    ColorBValue.IsEnabled = true;
                }
                else
                {
                    CurrentSettings.NotRestoreFlag = true;
                    ColorRSlider.Value = 0;
                    ColorGSlider.Value = 0;
                    ColorBSlider.Value = 0;
                    CurrentSettings.NotRestoreFlag = false;

                    ColorRSlider.IsEnabled = false;
                    ColorGSlider.IsEnabled = false;
                    ColorBSlider.IsEnabled = false;
                    ColorRValue.IsEnabled = false;
                    ColorGValue.IsEnabled = false;
                    ColorBValue.IsEnabled = false;
                }
            }
        }

        /// <summary>
        /// Reads the orientation reported by the monitor and rotates the matching display only when
        /// it differs from CurrentSettings.Orient. Device type 0 rotates through displayManager on
        /// Screen.AllScreens, while types 1 and 2 go through RotateChoice with that type. Whatever
        /// the code, it is stored in CurrentSettings.Orient at the end, so an unmatched code is not
        /// acted on again while it stays the same.
        /// </summary>
        private void SetAutoPivot()
        {
            uint AutoPivotEnable_DeviceValue = 0, Orientation = 0;
            var DeviceIndex = 0;
            int DeviceType;

            // With no device name the display index stays 0.
            if (DeviceStatus.DeviceName != null)
            {
                var CurrentMonitorName = DeviceStatus.DeviceName;

                // Every entry whose DeviceFriendName appears in the device name overwrites
                // DeviceIndex, so with several matches the last one wins, and with none the index
                // stays 0.
                foreach (MainWindow.DeviceRotateInfo info in MainWindow.PresentMonitor.RotateList)
                {
                    if (CurrentMonitorName.Contains(info.DeviceFriendName))
                        DeviceIndex = info.DeviceIndex;
                }
            }

            DeviceType = DisplayVariables.DLMiraList[DeviceIndex];

            // Blocks the calling thread for MainWindow.PresentMonitor.Delay_Time milliseconds
            // before the orientation is read.
            Thread.Sleep(MainWindow.PresentMonitor.Delay_Time);
            vcpAPI.GetOrientation(hMonitor, ref Orientation, ref AutoPivotEnable_DeviceValue);

            if (Orientation != CurrentSettings.Orient)
            {
                Trace.WriteLine("[DisplayWidgetCenter::SetAutoPivot] Monitor Index: " + DeviceIndex);
                Trace.WriteLine("[DisplayWidgetCenter::SetAutoPivot] Device Type: " + DeviceType);
                Trace.WriteLine("[DisplayWidgetCenter::SetAutoPivot] Cuurrent Orientation: " + Orientation);

                // For example, a type 1 device reporting 3 calls RotateChoice(DeviceIndex,
                // DEGREES_CW_90, 1). A device type outside 0 to 2 rotates nothing, but its code is
                // still stored below.
                switch (DeviceType)
                {
                    // For type 0, codes 1 to 4 map to 0, 90, 180 and 270 degrees. The second set
                    // maps 241 to 0, 243 to 90, 242 to 180 and 240 to 270.
                    case 0:

                        switch (Orientation)
                        {
                            case 1:
                                displayManager.RotateDisplay(Screen.AllScreens[DeviceIndex], DisplayRotate.Orientations.DEGREES_CW_0);
                                break;

                            case 2:
                                displayManager.RotateDisplay(Screen.AllScreens[DeviceIndex], DisplayRotate.Orientations.DEGREES_CW_90);
                                break;

                            case 3:
                                displayManager.RotateDisplay(Screen.AllScreens[DeviceIndex], DisplayRotate.Orientations.DEGREES_CW_180);
                                break;

                            case 4:
                                displayManager.RotateDisplay(Screen.AllScreens[DeviceIndex], DisplayRotate.Orientations.DEGREES_CW_270);
                                break;

                            case 241:
                                displayManager.RotateDisplay(Screen.AllScreens[DeviceIndex], DisplayRotate.Orientations.DEGREES_CW_0);
                                break;

                            case 243:
                                displayManager.RotateDisplay(Screen.AllScreens[DeviceIndex], DisplayRotate.Orientations.DEGREES_CW_90);
                                break;

                            case 242:
                                displayManager.RotateDisplay(Screen.AllScreens[DeviceIndex], DisplayRotate.Orientations.DEGREES_CW_180);
                                break;

                            case 240:
                                displayManager.RotateDisplay(Screen.AllScreens[DeviceIndex], DisplayRotate.Orientations.DEGREES_CW_270);
                                break;
                        }

                        break;

                    // For types 1 and 2, codes 2 to 5 map to 0, 90, 180 and 270 degrees, 254 also
                    // maps to 0, and the 240 to 243 set maps as in type 0. Code 255 is matched on
                    // purpose and does nothing.
                    case 1:

                        switch (Orientation)
                        {
                            case 255:
                                break;

                            case 2:
                                RotateChoice(DeviceIndex, DisplayRotate.Orientations.DEGREES_CW_0, 1);
                                break;

                            case 3:
                                RotateChoice(DeviceIndex, DisplayRotate.Orientations.DEGREES_CW_90, 1);
                                break;

                            case 4:
                                RotateChoice(DeviceIndex, DisplayRotate.Orientations.DEGREES_CW_180, 1);
                                break;

                            case 5:
                                RotateChoice(DeviceIndex, DisplayRotate.Orientations.DEGREES_CW_270, 1);
                                break;

                            case 254:
                                RotateChoice(DeviceIndex, DisplayRotate.Orientations.DEGREES_CW_0, 1);
                                break;

                            case 241:
                                RotateChoice(DeviceIndex, DisplayRotate.Orientations.DEGREES_CW_0, 1);
                                break;

                            case 243:
                                RotateChoice(DeviceIndex, DisplayRotate.Orientations.DEGREES_CW_90, 1);
                                break;

                            case 242:
                                RotateChoice(DeviceIndex, DisplayRotate.Orientations.DEGREES_CW_180, 1);
                                break;

                            case 240:
                                RotateChoice(DeviceIndex, DisplayRotate.Orientations.DEGREES_CW_270, 1);
                                break;
                        }

                        break;

                    case 2:

                        switch (Orientation)
                        {
                            case 255:
                                break;

                            case 2:
                                RotateChoice(DeviceIndex, DisplayRotate.Orientations.DEGREES_CW_0, 2);
                                break;

                            case 3:
                                RotateChoice(DeviceIndex, DisplayRotate.Orientations.DEGREES_CW_90, 2);
                                break;

                            case 4:
                                RotateChoice(DeviceIndex, DisplayRotate.Orientations.DEGREES_CW_180, 2);
                                break;

                            case 5:
                                RotateChoice(DeviceIndex, DisplayRotate.Orientations.DEGREES_CW_270, 2);
                                break;

                            case 254:
                                RotateChoice(DeviceIndex, DisplayRotate.Orientations.DEGREES_CW_0, 2);
                                break;

                            case 241:
                                RotateChoice(DeviceIndex, DisplayRotate.Orientations.DEGREES_CW_0, 2);
                                break;

                            case 243:
                                RotateChoice(DeviceIndex, DisplayRotate.Orientations.DEGREES_CW_90, 2);
                                break;

                            case 242:
                                RotateChoice(DeviceIndex, DisplayRotate.Orientations.DEGREES_CW_180, 2);
                                break;

                            case 240:
                                RotateChoice(DeviceIndex, DisplayRotate.Orientations.DEGREES_CW_270, 2);
                                break;
                        }

                        break;
                }
            }

            // Stored even when no case matched or the rotation did nothing. The next poll
            // therefore compares against this reading.
            CurrentSettings.Orient = Orientation;
        }

        /// <summary>
        /// Refreshes screenCount from DisplayVariables.AllScreensList before each rotation. It then
        /// picks Rotate for type 0, Rotate_DL for type 1 and Rotate_Mira for type 2, with any other
        /// type falling back to Rotate. The display index is passed as a uint.
        /// </summary>
        private void RotateChoice(int choice, DisplayRotate.Orientations degree, int type)
        {
            screenCount = DisplayVariables.AllScreensList.Count;

            switch (type)
            {
                case 0:
                    DisplayRotate.Rotate((uint)choice, degree, screenCount);
                    break;

                case 1:
                    DisplayRotate.Rotate_DL((uint)choice, degree, screenCount);
                    break;

                case 2:
                    DisplayRotate.Rotate_Mira((uint)choice, degree, screenCount);
                    break;

                default:
                    DisplayRotate.Rotate((uint)choice, degree, screenCount);
                    break;
            }
        }

        /// <summary>
        /// Shared handler for RotationCombo and ProArtRotationCombo; the sender's Name decides
        /// which combo is read. It resolves the display index and device type the same way as
        /// SetAutoPivot. Index 4 starts automatic pivot, and indexes 0 to 3 stop it and rotate to
        /// 0, 90, 180 or 270 degrees. Afterwards the page width shrinks by one and the height is
        /// recomputed from it.
        /// </summary>
        private void Orientation_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int DeviceIndex = 0, DeviceType = 0, SelectedIndex = 0;
            object SelectedItem = null;

            // Guarded by the page's isInitial rather than CurrentSettings.InitialFlag.
            if (isInitial)
                return;

            // If the sender is not a ComboBox, or has another name, SelectedIndex stays 0 and
            // SelectedItem stays null. That path stops the timer and rotates to 0 degrees.
            ComboBox cb = sender as ComboBox;

            if (cb != null)
            {
                switch (cb.Name)
                {
                    case "RotationCombo":
                        SelectedIndex = RotationCombo.SelectedIndex;
                        SelectedItem = RotationCombo.SelectedItem;
                        break;

                    case "ProArtRotationCombo":
                        SelectedIndex = ProArtRotationCombo.SelectedIndex;
                        SelectedItem = ProArtRotationCombo.SelectedItem;
                        break;
                }
            }

            // With no device selected (SelectDevice below 0) the handler leaves before touching
            // the pivot timer or any rotation.
            if (mainWindow.SelectDevice >= 0)
            {
                if (DeviceStatus.DeviceName != null)
                {
                    var CurrentMonitorName = DeviceStatus.DeviceName;

                    foreach (MainWindow.DeviceRotateInfo info in MainWindow.PresentMonitor.RotateList)
                    {
                        if (CurrentMonitorName.Contains(info.DeviceFriendName))
                            DeviceIndex = info.DeviceIndex;
                    }
                }

                // The count check keeps DeviceType at 0 when the list is empty, so rotation then
                // goes through displayManager.
                if (DisplayVariables.DLMiraList.Count > 0)
                {
                    DeviceType = DisplayVariables.DLMiraList[DeviceIndex];
                }
                

                Trace.WriteLine("[DisplayWidgetCenter::Orientation_SelectionChanged] Monitor Index: " + DeviceIndex);
                Trace.WriteLine("[DisplayWidgetCenter::Orientation_SelectionChanged] Monitor Type: " + DeviceType);

                if (SelectedItem != null)
                {
                    Trace.WriteLine("[DisplayWidgetCenter::Orientation_SelectionChanged] Target Orientation: " + SelectedItem);
                }
            }
            else
            {
                return;
            }

            // Index 4 is the automatic entry and rotates nothing here. Every other index,
            // including -1 when the selection is cleared, stops the timer before any manual
            // rotation.
            if (SelectedIndex == 4)
            {
                AutoPivot_Start();
            }
            else
            {
                AutoPivot_Stop();
            }

            // Types 1 and 2 have no case 4, and a type outside 0 to 2 matches nothing. Both fall
            // through to the resize without rotating.
            switch (DeviceType)
            {
                case 0:

                    switch (SelectedIndex)
                    {
                        case 4:
                            break;

                        case 0:
                            displayManager.RotateDisplay(Screen.AllScreens[DeviceIndex], DisplayRotate.Orientations.DEGREES_CW_0);
                            break;

                        case 1:
                            displayManager.RotateDisplay(Screen.AllScreens[DeviceIndex], DisplayRotate.Orientations.DEGREES_CW_90);
                            break;

                        case 2:
                            displayManager.RotateDisplay(Screen.AllScreens[DeviceIndex], DisplayRotate.Orientations.DEGREES_CW_180);
                            break;

                        case 3:
                            displayManager.RotateDisplay(Screen.AllScreens[DeviceIndex], DisplayRotate.Orientations.DEGREES_CW_270);
                            break;
                    }

                    break;

                case 1:

                    switch (SelectedIndex)
                    {
                        case 0:
                            RotateChoice(DeviceIndex, DisplayRotate.Orientations.DEGREES_CW_0, 1);
                            break;

                        case 1:
                            RotateChoice(DeviceIndex, DisplayRotate.Orientations.DEGREES_CW_90, 1);
                            break;

                        case 2:
                            RotateChoice(DeviceIndex, DisplayRotate.Orientations.DEGREES_CW_180, 1);
                            break;

                        case 3:
                            RotateChoice(DeviceIndex, DisplayRotate.Orientations.DEGREES_CW_270, 1);
                            break;
                    }

                    break;

                case 2:

                    switch (SelectedIndex)
                    {
                        case 0:
                            RotateChoice(DeviceIndex, DisplayRotate.Orientations.DEGREES_CW_0, 2);
                            break;

                        case 1:
                            RotateChoice(DeviceIndex, DisplayRotate.Orientations.DEGREES_CW_90, 2);
                            break;

                        case 2:
                            RotateChoice(DeviceIndex, DisplayRotate.Orientations.DEGREES_CW_180, 2);
                            break;

                        case 3:
                            RotateChoice(DeviceIndex, DisplayRotate.Orientations.DEGREES_CW_270, 2);
                            break;
                    }

                    break;
            }

            // Runs on every path that gets this far, rotation or not. For example, a Width of 800
            // becomes 799 and Height becomes 799 × 0.639 = 510.561.
            Width -= 1;
            Height = Width * 0.639;

            Trace.WriteLine("[DisplayWidgetCenter::SetOrientation] New Width: " + Width);
            Trace.WriteLine("[DisplayWidgetCenter::SetOrientation] New Height: " + Height);
        }

        /// <summary>
        /// Calls SetAutoPivot and discards any exception it throws, such as a failed monitor read
        /// or an out-of-range display index. A failure leaves CurrentSettings.Orient unchanged for
        /// the next call.
        /// </summary>
        private void EnableAutoPivot(object sender, EventArgs e)
        {
            try
            {
                SetAutoPivot();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Called from Orientation_SelectionChanged when the automatic entry (index 4) is chosen.
        /// </summary>
        public void AutoPivot_Start()
        {
            PivotTimer.Start();
            Trace.WriteLine("[DisplayWidgetCenter::AutoPivot] AutoPivot START");
        }

        /// <summary>
        /// Called from Orientation_SelectionChanged for every non-automatic index, before the
        /// manual rotation is applied.
        /// </summary>
        public void AutoPivot_Stop()
        {
            PivotTimer.Stop();
            Trace.WriteLine("[DisplayWidgetCenter::AutoPivot] AutoPivot STOP");
        }       
    }
}
