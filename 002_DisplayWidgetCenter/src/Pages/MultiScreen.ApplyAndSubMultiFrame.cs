/*
 * Handles the Apply buttons and the multi-frame style checkboxes of the multi-screen page. The
 * PIP/PBP handler packs two pairs of byte-sized selections into 16-bit values and sends source,
 * colour setting and mode to the monitor through vcpAPI in a fixed order with pauses between. The
 * KVM handler copies four modifier checkboxes into UserVariables, saves them, and then
 * SetKVMKeyGroup turns the checked combination into a CodeGroup number on keyBoardHook and a label
 * text. The multi-frame Checked and Unchecked handlers share selectCount and isOverCount to keep
 * at most three styles checked, and on the ROG theme they swap each style's icon through the
 * MainViewModel.
 */
using System;
using System.Diagnostics;
using System.Net.Http;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Effects;

namespace DisplayWidgetCenter
{
    public partial class MultiScreen : BasePage
    {
        /// <summary>
        /// Reads the page fields GVMode1/GVMode2, PIPPBPSource1/PIPPBPSource2, PIPPBPMode and
        /// Pre_PIPPBPMode, updates DisplayVariables.IsSetPBP, then writes to the monitor identified
        /// by hMonitor.
        /// </summary>
        private void PIPPBPApply_Click(object sender, RoutedEventArgs e)
        {
            int inputValue = 0;
            int inputSourceValue = 0;

            inputValue = ((((GVMode2) << 8)));

            // The second value goes in the high byte and the first in the low byte, e.g. GVMode2 =
            // 1 and GVMode1 = 2 give (1 << 8) + 2 = 258 (0x0102). A GVMode1 above 255 would carry
            // into the high byte, so both parts are expected to fit in 8 bits.
            inputValue = ((((GVMode2) << 8) + GVMode1));

            inputSourceValue = PIPPBPSource2 << 8;
            // Same packing for the two sources, e.g. PIPPBPSource2 = 3 and PIPPBPSource1 = 1 give
            // 0x0301 = 769; this is the value logged as SetPIPPBPValue and sent to
            // SetPIPPBPSource.
            inputSourceValue = ((PIPPBPSource2 << 8) + PIPPBPSource1);

            Trace.WriteLine($"[DisplayWidgetCenter::PIPPBPApply_Click] Select PIPPBPMode: {PIPPBPMode}");

            Trace.WriteLine($"[DisplayWidgetCenter::PIPPBPApply_Click] GVMode1: {GVMode1}");

            Trace.WriteLine($"[DisplayWidgetCenter::PIPPBPApply_Click] GVMode2: {GVMode2}");

            Trace.WriteLine($"[DisplayWidgetCenter::PIPPBPApply_Click] PIPPBPSource1: {PIPPBPSource1}");

            Trace.WriteLine($"[DisplayWidgetCenter::PIPPBPApply_Click] PIPPBPSource2: {PIPPBPSource2}");

            Trace.WriteLine($"[DisplayWidgetCenter::PIPPBPApply_Click] SetPIPPBPValue: {inputSourceValue}");

            // Net effect: IsSetPBP becomes true when the new mode is 5, 6 or 7, or when the
            // previous mode was one of those and the new one is not; it is false only when neither
            // the previous nor the new mode is in 5–7. For example, going from 6 to 2 gives true,
            // and going from 2 to 3 gives false.
            if (PIPPBPMode is 5 or 6 or 7)
            {
                DisplayVariables.IsSetPBP = true;
            }
            else
            {
                if (Pre_PIPPBPMode is 5 or 6 or 7)
                {
                    if (PIPPBPMode is not (5 or 6 or 7))
                    {
                        DisplayVariables.IsSetPBP = true;
                    }
                    else
                    {
                        DisplayVariables.IsSetPBP = false;
                    }
                }
                else
                {
                    DisplayVariables.IsSetPBP = false;
                }
            }

            // Stored only after the IsSetPBP decision, so the next click compares its mode with
            // this click's mode.
            Pre_PIPPBPMode = PIPPBPMode;

            // With none of the seven style boxes checked, only mode 0 is sent and the source and
            // colour values are not written at all.
            if (PIPPBPStyle1.IsChecked == false && PIPPBPStyle2.IsChecked == false && PIPPBPStyle3.IsChecked == false && PIPPBPStyle4.IsChecked == false && PIPPBPStyle5.IsChecked == false && PIPPBPStyle6.IsChecked == false && PIPPBPStyle7.IsChecked == false)
            {
                vcpAPI.SetPIPPBPMode(hMonitor, 0);
            }
            else
            {
                // Order matters here: source first, a 500 ms pause, then the colour setting, a
                // 1000 ms pause, and the mode last. Thread.Sleep runs on the thread handling the
                // click, so the page does not respond for about 1.5 seconds.
                vcpAPI.SetPIPPBPSource(hMonitor, (uint)inputSourceValue);
                Thread.Sleep(500);
                vcpAPI.SetPIPPBPColorSetting(hMonitor, (uint)inputValue);

                Thread.Sleep(1000);
                vcpAPI.SetPIPPBPMode(hMonitor, PIPPBPMode);
            }

            // Records one monthly click count for the PIP/PBP button, whichever branch was taken.
            appEvent.SendCountEvent(DateType.Month, "click", "PIPPBPButton", "PIPPBP", "", "", 1);
        }
        /// <summary>
        /// Saves the KVM modifier choice and applies it to the keyboard hook.
        /// </summary>
        private void KVMApply_Click(object sender, RoutedEventArgs e)
        {
            // All four flags are cleared first so that a box left unchecked, or with IsChecked
            // null, ends up false rather than keeping its old value.
            UserVariables.UCtrlFlag = false;
            UserVariables.UAltFlag = false;
            UserVariables.UShiftFlag = false;
            UserVariables.ULeftFlag = false;
            if (CtrlCB.IsChecked == true)
                UserVariables.UCtrlFlag = true;
            if (AltCB.IsChecked == true)
                UserVariables.UAltFlag = true;
            if (ShiftCB.IsChecked == true)
                UserVariables.UShiftFlag = true;
            if (LeftCB.IsChecked == true)
                UserVariables.ULeftFlag = true;
            // The flags are saved before SetKVMKeyGroup runs, so the stored config and the hook
            // follow the same checkbox state.
            userConfigClass.SaveUserVariablesToUserConfig();
            appEvent.SendCountEvent(DateType.Month, "click", "KVMButton", "KVM", "", "", 1);

            SetKVMKeyGroup();
        }

        /// <summary>
        /// Maps the four checkboxes (Ctrl, Alt, Shift, Left) to a CodeGroup and updates
        /// SwitchHotkeyLabel. Single keys are 1–4 in that order, pairs are 5–10, triples are 11–14,
        /// all four is 15, and none is 0.
        /// </summary>
        private void SetKVMKeyGroup()
        {
            // Reset first because every condition below tests all four boxes exactly. At most one
            // branch matches, and if any box has IsChecked null, none matches, so CodeGroup stays
            // 0 and the label keeps its previous text.
            keyBoardHook.CodeGroup = 0;
            #region 熱鍵組合 1~15   (CodeGroup 0 = 無設定)
            // Example: only Ctrl checked gives CodeGroup 1 and label "Ctrl".
            if (CtrlCB.IsChecked == true && AltCB.IsChecked == false && ShiftCB.IsChecked == false && LeftCB.IsChecked == false)
            {
                keyBoardHook.CodeGroup = 1;
                Trace.WriteLine($"[DisplayWidgetCenter::SetKVMKeyGroup] Ctrl !  keyBoardHook.CodeGroup: {keyBoardHook.CodeGroup}");
                SwitchHotkeyLabel.Content = "Switch Hotkey：Ctrl ";
            }
            if (CtrlCB.IsChecked == false && AltCB.IsChecked == true && ShiftCB.IsChecked == false && LeftCB.IsChecked == false)
            {
                keyBoardHook.CodeGroup = 2;
                Trace.WriteLine($"[DisplayWidgetCenter::SetKVMKeyGroup] Alt !  keyBoardHook.CodeGroup: {keyBoardHook.CodeGroup}");
                SwitchHotkeyLabel.Content = "Switch Hotkey：Alt ";
            }
            if (CtrlCB.IsChecked == false && AltCB.IsChecked == false && ShiftCB.IsChecked == true && LeftCB.IsChecked == false)
            {
                keyBoardHook.CodeGroup = 3;
                Trace.WriteLine($"[DisplayWidgetCenter::SetKVMKeyGroup] Shift !  keyBoardHook.CodeGroup: {keyBoardHook.CodeGroup}");
                SwitchHotkeyLabel.Content = "Switch Hotkey：Shift ";
            }
            if (CtrlCB.IsChecked == false && AltCB.IsChecked == false && ShiftCB.IsChecked == false && LeftCB.IsChecked == true)
            {
                keyBoardHook.CodeGroup = 4;
                Trace.WriteLine($"[DisplayWidgetCenter::SetKVMKeyGroup] Left !  keyBoardHook.CodeGroup: {keyBoardHook.CodeGroup}");
                SwitchHotkeyLabel.Content = "Switch Hotkey：Left ";
            }
            // Pairs start here: Ctrl + Alt is 5, Ctrl + Shift is 6, Ctrl + Left is 7, Alt + Shift
            // is 8, Alt + Left is 9, and Shift + Left is 10.
            if (CtrlCB.IsChecked == true && AltCB.IsChecked == true && ShiftCB.IsChecked == false && LeftCB.IsChecked == false)
            {
                keyBoardHook.CodeGroup = 5;
                Trace.WriteLine($"[DisplayWidgetCenter::SetKVMKeyGroup] Ctrl + Alt !  keyBoardHook.CodeGroup: {keyBoardHook.CodeGroup}");
                SwitchHotkeyLabel.Content = "Switch Hotkey：Ctrl + Alt ";
            }
            if (CtrlCB.IsChecked == true && AltCB.IsChecked == false && ShiftCB.IsChecked == true && LeftCB.IsChecked == false)
            {
                keyBoardHook.CodeGroup = 6;
                Trace.WriteLine($"[DisplayWidgetCenter::SetKVMKeyGroup] Ctrl + Shift !  keyBoardHook.CodeGroup: {keyBoardHook.CodeGroup}");
                SwitchHotkeyLabel.Content = "Switch Hotkey：Ctrl + Shift ";
            }
            if (CtrlCB.IsChecked == true && AltCB.IsChecked == false && ShiftCB.IsChecked == false && LeftCB.IsChecked == true)
            {
                keyBoardHook.CodeGroup = 7;
                Trace.WriteLine($"[DisplayWidgetCenter::SetKVMKeyGroup] Ctrl + Left !  keyBoardHook.CodeGroup: {keyBoardHook.CodeGroup}");
                SwitchHotkeyLabel.Content = "Switch Hotkey：Ctrl + Left ";
            }
            if (CtrlCB.IsChecked == false && AltCB.IsChecked == true && ShiftCB.IsChecked == true && LeftCB.IsChecked == false)
            {
                keyBoardHook.CodeGroup = 8;
                Trace.WriteLine($"[DisplayWidgetCenter::SetKVMKeyGroup] Alt + Shift !  keyBoardHook.CodeGroup: {keyBoardHook.CodeGroup}");
                SwitchHotkeyLabel.Content = "Switch Hotkey：Alt + Shift ";
            }
            if (CtrlCB.IsChecked == false && AltCB.IsChecked == true && ShiftCB.IsChecked == false && LeftCB.IsChecked == true)
            {
                keyBoardHook.CodeGroup = 9;
                Trace.WriteLine($"[DisplayWidgetCenter::SetKVMKeyGroup] Alt + Left !  keyBoardHook.CodeGroup: {keyBoardHook.CodeGroup}");
                SwitchHotkeyLabel.Content = "Switch Hotkey：Alt + Left ";
            }
            if (CtrlCB.IsChecked == false && AltCB.IsChecked == false && ShiftCB.IsChecked == true && LeftCB.IsChecked == true)
            {
                keyBoardHook.CodeGroup = 10;
                Trace.WriteLine($"[DisplayWidgetCenter::SetKVMKeyGroup] Shift + Left !  keyBoardHook.CodeGroup: {keyBoardHook.CodeGroup}");
                SwitchHotkeyLabel.Content = "Switch Hotkey：Shift + Left ";
            }
            // Triples are numbered by which key is left out, from Left (11) down to Ctrl (14).
            if (CtrlCB.IsChecked == true && AltCB.IsChecked == true && ShiftCB.IsChecked == true && LeftCB.IsChecked == false)
            {
                keyBoardHook.CodeGroup = 11;
                Trace.WriteLine($"[DisplayWidgetCenter::SetKVMKeyGroup] Ctrl + Alt + Shift !  keyBoardHook.CodeGroup: {keyBoardHook.CodeGroup}");
                SwitchHotkeyLabel.Content = "Switch Hotkey：Ctrl + Alt + Shift ";
            }
            if (CtrlCB.IsChecked == true && AltCB.IsChecked == true && ShiftCB.IsChecked == false && LeftCB.IsChecked == true)
            {
                keyBoardHook.CodeGroup = 12;
                Trace.WriteLine($"[DisplayWidgetCenter::SetKVMKeyGroup] Ctrl + Alt + Left !  keyBoardHook.CodeGroup: {keyBoardHook.CodeGroup}");
                SwitchHotkeyLabel.Content = "Switch Hotkey：Ctrl + Alt + Left ";
            }
            if (CtrlCB.IsChecked == true && AltCB.IsChecked == false && ShiftCB.IsChecked == true && LeftCB.IsChecked == true)
            {
                keyBoardHook.CodeGroup = 13;
                Trace.WriteLine($"[DisplayWidgetCenter::SetKVMKeyGroup] Ctrl + Shift + Left !  keyBoardHook.CodeGroup: {keyBoardHook.CodeGroup}");
                SwitchHotkeyLabel.Content = "Switch Hotkey：Ctrl + Shift + Left ";
            }
            if (CtrlCB.IsChecked == false && AltCB.IsChecked == true && ShiftCB.IsChecked == true && LeftCB.IsChecked == true)
            {
                keyBoardHook.CodeGroup = 14;
                Trace.WriteLine($"[DisplayWidgetCenter::SetKVMKeyGroup] Alt + Shift + Left !  keyBoardHook.CodeGroup: {keyBoardHook.CodeGroup}");
                SwitchHotkeyLabel.Content = "Switch Hotkey：Alt + Shift + Left ";
            }
            if (CtrlCB.IsChecked == true && AltCB.IsChecked == true && ShiftCB.IsChecked == true && LeftCB.IsChecked == true)
            {
                keyBoardHook.CodeGroup = 15;
                Trace.WriteLine($"[DisplayWidgetCenter::SetKVMKeyGroup] Ctrl + Alt + Shift + Left !  keyBoardHook.CodeGroup: {keyBoardHook.CodeGroup}");
                SwitchHotkeyLabel.Content = "Switch Hotkey：Ctrl + Alt + Shift + Left";
            }
            // All four unchecked explicitly restores 0 and clears the key list from the label.
            if (CtrlCB.IsChecked == false && AltCB.IsChecked == false && ShiftCB.IsChecked == false && LeftCB.IsChecked == false)
            {
                keyBoardHook.CodeGroup = 0;
                Trace.WriteLine($"[DisplayWidgetCenter::SetKVMKeyGroup] KVM OFF !  keyBoardHook.CodeGroup: {keyBoardHook.CodeGroup}");
                SwitchHotkeyLabel.Content = "Switch Hotkey: ";
            }

            #endregion
        }

        /// <summary>
        /// Called when a multi-frame style box becomes checked, and enforces the limit of three
        /// checked styles through the shared selectCount.
        /// </summary>
        private void UpdateMultiFrameCheckUI(CheckBox checkBox, ImageSource imageSource)
        {
            // A fourth check is undone at once. In WPF, setting IsChecked to false raises
            // Unchecked straight away, and isOverCount being true during that call stops
            // UpdateMultiFrameUnCheckUI from decrementing a count that was never incremented. For
            // example, with three styles checked, checking a fourth leaves selectCount at 3.
            if (selectCount >= 3)
            {
                isOverCount = true;
                checkBox.IsChecked = false;
                isOverCount = false;
                return;
            }

            isOverCount = false;
            // Counted only after the limit test passes, so selectCount never goes above 3 through
            // this path.
            selectCount++;
            // The icon swap happens only on the ROG theme. On other themes the count is still kept
            // so the limit works the same way.
            if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
            {
                UpdateImageSourceUI(checkBox, imageSource);
            }
        }

        /// <summary>
        /// Called when a style box becomes unchecked. The count goes down only for a real uncheck:
        /// not during the over-limit rollback, and never below zero.
        /// </summary>
        private void UpdateMultiFrameUnCheckUI(CheckBox checkBox, ImageSource imageSource)
        {
            if (isOverCount == false && selectCount >= 1)
            {
                selectCount--;
                if (DeviceStatus.DeviceTheme == ThemeStyle.ROG)
                {
                    UpdateImageSourceUI(checkBox, imageSource);
                }
            }
        }

        /// <summary>
        /// Routes the icon to the ImageSourceN property whose number matches the checkbox name,
        /// e.g. MultiFrameStyle4 sets ImageSource4. Names outside MultiFrameStyle1–13 change
        /// nothing. DataContext is cast directly, so it must be a MainViewModel whenever this runs.
        /// </summary>
        private void UpdateImageSourceUI(CheckBox checkBox, ImageSource imageSource)
        {
            switch (checkBox.Name)
            {
                case "MultiFrameStyle1":
                    ((MainViewModel)DataContext).ImageSource1 = imageSource;
                    break;

                case "MultiFrameStyle2":
                    ((MainViewModel)DataContext).ImageSource2 = imageSource;
                    break;

                case "MultiFrameStyle3":
                    ((MainViewModel)DataContext).ImageSource3 = imageSource;
                    break;

                case "MultiFrameStyle4":
                    ((MainViewModel)DataContext).ImageSource4 = imageSource;
                    break;

                case "MultiFrameStyle5":
                    ((MainViewModel)DataContext).ImageSource5 = imageSource;
                    break;

                case "MultiFrameStyle6":
                    ((MainViewModel)DataContext).ImageSource6 = imageSource;
                    break;

                case "MultiFrameStyle7":
                    ((MainViewModel)DataContext).ImageSource7 = imageSource;
                    break;

                case "MultiFrameStyle8":
                    ((MainViewModel)DataContext).ImageSource8 = imageSource;
                    break;

                case "MultiFrameStyle9":
                    ((MainViewModel)DataContext).ImageSource9 = imageSource;
                    break;

                case "MultiFrameStyle10":
                    ((MainViewModel)DataContext).ImageSource10 = imageSource;
                    break;

                case "MultiFrameStyle11":
                    ((MainViewModel)DataContext).ImageSource11 = imageSource;
                    break;

                case "MultiFrameStyle12":
                    ((MainViewModel)DataContext).ImageSource12 = imageSource;
                    break;

                case "MultiFrameStyle13":
                    ((MainViewModel)DataContext).ImageSource13 = imageSource;
                    break;
            }
        }

        /// <summary>
        /// Shared Checked handler for the thirteen style boxes. Each case passes its own box and
        /// the selected ("_s") icon for that style.
        /// </summary>
        private void SubMultiFrame_Checked(object sender, RoutedEventArgs e)
        {
            if (sender is CheckBox checkBox)
            {
                switch (checkBox.Name)
                {
                    case "MultiFrameStyle1":
                        // A new BitmapImage is created on every check, even when the limit is
                        // reached or the theme is not ROG and the image is never used.
                        UpdateMultiFrameCheckUI(MultiFrameStyle1, new System.Windows.Media.Imaging.BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_01_s@3x.png", UriKind.RelativeOrAbsolute)));
                        break;

                    case "MultiFrameStyle2":
                        UpdateMultiFrameCheckUI(MultiFrameStyle2, new System.Windows.Media.Imaging.BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_02_s@3x.png", UriKind.RelativeOrAbsolute)));
                        break;

                    case "MultiFrameStyle3":
                        UpdateMultiFrameCheckUI(MultiFrameStyle3, new System.Windows.Media.Imaging.BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_03_s@3x.png", UriKind.RelativeOrAbsolute)));
                        break;

                    case "MultiFrameStyle4":
                        UpdateMultiFrameCheckUI(MultiFrameStyle4, new System.Windows.Media.Imaging.BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_04_s@3x.png", UriKind.RelativeOrAbsolute)));
                        break;

                    case "MultiFrameStyle5":
                        // The icon numbers do not follow the style numbers from here on (Style5
                        // uses icon 11, Style7 uses icon 05). When adding or reordering styles,
                        // keep this table matching the one in SubMultiFrame_Unchecked.
                        UpdateMultiFrameCheckUI(MultiFrameStyle5, new System.Windows.Media.Imaging.BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_11_s@3x.png", UriKind.RelativeOrAbsolute)));
                        break;

                    case "MultiFrameStyle6":
                        UpdateMultiFrameCheckUI(MultiFrameStyle6, new System.Windows.Media.Imaging.BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_12_s@3x.png", UriKind.RelativeOrAbsolute)));
                        break;

                    case "MultiFrameStyle7":
                        UpdateMultiFrameCheckUI(MultiFrameStyle7, new System.Windows.Media.Imaging.BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_05_s@3x.png", UriKind.RelativeOrAbsolute)));
                        break;

                    case "MultiFrameStyle8":
                        UpdateMultiFrameCheckUI(MultiFrameStyle8, new System.Windows.Media.Imaging.BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_06_s@3x.png", UriKind.RelativeOrAbsolute)));
                        break;

                    case "MultiFrameStyle9":
                        UpdateMultiFrameCheckUI(MultiFrameStyle9, new System.Windows.Media.Imaging.BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_08_s@3x.png", UriKind.RelativeOrAbsolute)));
                        break;

                    case "MultiFrameStyle10":
                        UpdateMultiFrameCheckUI(MultiFrameStyle10, new System.Windows.Media.Imaging.BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_07_s@3x.png", UriKind.RelativeOrAbsolute)));
                        break;

                    case "MultiFrameStyle11":
                        UpdateMultiFrameCheckUI(MultiFrameStyle11, new System.Windows.Media.Imaging.BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_09_s@3x.png", UriKind.RelativeOrAbsolute)));
                        break;

                    case "MultiFrameStyle12":
                        UpdateMultiFrameCheckUI(MultiFrameStyle12, new System.Windows.Media.Imaging.BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_13_s@3x.png", UriKind.RelativeOrAbsolute)));
                        break;

                    case "MultiFrameStyle13":
                        UpdateMultiFrameCheckUI(MultiFrameStyle13, new System.Windows.Media.Imaging.BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_10_s@3x.png", UriKind.RelativeOrAbsolute)));
                        break;
                }
            }
        }

        /// <summary>
        /// Shared Unchecked handler. It mirrors the Checked handler with the normal ("_n") icons
        /// and the same style-to-icon numbering. It also runs during the over-limit rollback, where
        /// isOverCount keeps the count unchanged.
        /// </summary>
        private void SubMultiFrame_Unchecked(object sender, RoutedEventArgs e)
        {
            if (sender is CheckBox checkBox)
            {
                switch (checkBox.Name)
                {
                    case "MultiFrameStyle1":
                        // On the ROG theme this puts back the unselected icon for style 1, undoing
                        // the swap made when it was checked.
                        UpdateMultiFrameUnCheckUI(MultiFrameStyle1, new System.Windows.Media.Imaging.BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_01_n@3x.png", UriKind.RelativeOrAbsolute)));
                        break;

                    case "MultiFrameStyle2":
                        UpdateMultiFrameUnCheckUI(MultiFrameStyle2, new System.Windows.Media.Imaging.BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_02_n@3x.png", UriKind.RelativeOrAbsolute)));
                        break;

                    case "MultiFrameStyle3":
                        UpdateMultiFrameUnCheckUI(MultiFrameStyle3, new System.Windows.Media.Imaging.BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_03_n@3x.png", UriKind.RelativeOrAbsolute)));
                        break;

                    case "MultiFrameStyle4":
                        UpdateMultiFrameUnCheckUI(MultiFrameStyle4, new System.Windows.Media.Imaging.BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_04_n@3x.png", UriKind.RelativeOrAbsolute)));
                        break;

                    case "MultiFrameStyle5":
                        UpdateMultiFrameUnCheckUI(MultiFrameStyle5, new System.Windows.Media.Imaging.BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_11_n@3x.png", UriKind.RelativeOrAbsolute)));
                        break;

                    case "MultiFrameStyle6":
                        UpdateMultiFrameUnCheckUI(MultiFrameStyle6, new System.Windows.Media.Imaging.BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_12_n@3x.png", UriKind.RelativeOrAbsolute)));
                        break;

                    case "MultiFrameStyle7":
                        UpdateMultiFrameUnCheckUI(MultiFrameStyle7, new System.Windows.Media.Imaging.BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_05_n@3x.png", UriKind.RelativeOrAbsolute)));
                        break;

                    case "MultiFrameStyle8":
                        UpdateMultiFrameUnCheckUI(MultiFrameStyle8, new System.Windows.Media.Imaging.BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_06_n@3x.png", UriKind.RelativeOrAbsolute)));
                        break;

                    case "MultiFrameStyle9":
                        UpdateMultiFrameUnCheckUI(MultiFrameStyle9, new System.Windows.Media.Imaging.BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_08_n@3x.png", UriKind.RelativeOrAbsolute)));
                        break;

                    case "MultiFrameStyle10":
                        UpdateMultiFrameUnCheckUI(MultiFrameStyle10, new System.Windows.Media.Imaging.BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_07_n@3x.png", UriKind.RelativeOrAbsolute)));
                        break;

                    case "MultiFrameStyle11":
                        UpdateMultiFrameUnCheckUI(MultiFrameStyle11, new System.Windows.Media.Imaging.BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_09_n@3x.png", UriKind.RelativeOrAbsolute)));
                        break;

                    case "MultiFrameStyle12":
                        UpdateMultiFrameUnCheckUI(MultiFrameStyle12, new System.Windows.Media.Imaging.BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_13_n@3x.png", UriKind.RelativeOrAbsolute)));
                        break;

                    case "MultiFrameStyle13":
                        // Style13 uses icon 10, matching its entry in the Checked handler, so its
                        // selected and unselected icons stay paired.
                        UpdateMultiFrameUnCheckUI(MultiFrameStyle13, new System.Windows.Media.Imaging.BitmapImage(new Uri("../UIContent/ROG/briveria_dwc_rog_mode_style_icon_multi_frame_10_n@3x.png", UriKind.RelativeOrAbsolute)));
                        break;
                }
            }
        }
    }
}
