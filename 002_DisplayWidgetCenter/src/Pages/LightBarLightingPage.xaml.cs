/*
 * Drives a WPF page that sets up a USB light bar for one device serial number. It enumerates HID
 * devices, loads a list of preset modes from a JSON file kept per serial, and mirrors the chosen
 * mode into brightness, colour temperature, RGB and effect controls. Slider and effect changes
 * flow through handlers that snapshot the widget into PreviousSettings and push values through
 * ScreenLightBarHid, unless an over-power report holds the change back. SetPresentDevice must run
 * first, because the handlers return early until the static isInitialized flag is set. Handlers
 * are detached around updates made in code so those updates do not come back as user edits.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Resources;
using ScreenLightBar;
using static DisplayWidgetCenter.LightBarLightingPage;

namespace DisplayWidgetCenter
{
    /// <summary>
    /// Interaction logic for LightBarLightingPage.xaml
    /// </summary>
    public partial class LightBarLightingPage : BasePage
    {
        private static readonly string TAG = "LightBarEffectPage";
        /// <summary>
        /// Sends the count events raised by the save, reset and effect handlers.
        /// </summary>
        private AppEvent appEvent = new AppEvent();
        private MainWindow mainWindow;

        /// <summary>
        /// Static, so it is shared by every instance of the page. It stays false until the first
        /// SetPresentDevice finishes, and the handlers and Set*Enable helpers return early while it
        /// is false, so the radio and slider changes made during that first load do not reach their
        /// handlers.
        /// </summary>
        private static bool isInitialized = false;

        /// <summary>
        /// Serial number of the selected device; it names the JSON folder and is passed to every
        /// ScreenLightBarHid call.
        /// </summary>
        private string serialNum = "";

        // Preset mode
        private List<PresetMode> modeList;
        /// <summary>
        /// Mode whose entry in modeList the sliders edit; IsModeSettingChanged,
        /// SyncUISettingsToModeSettings and the backup helpers all look up modeList by this id.
        /// </summary>
        private PresetModeId currentModeId;
        
        /// <summary>
        /// One-shot flag set by the rollback helpers, so that the next PresetMode_Checked is used
        /// up without asking again; that event comes when LoadInitialAuraMode re-checks the old
        /// mode's radio button.
        /// </summary>
        private bool isDontAsk = false;

        // Aura effect
        private AuraEffectId currentEffectId;
        /// <summary>
        /// Effect to restore when AuraLightCB is checked again. Light_Unchecked stores it before
        /// forcing Dark, and AuraEffect_Checked only updates it while that checkbox is checked.
        /// </summary>
        private AuraEffectId previousEffectId;

        /// <summary>
        /// Set by DisableAuraSliders for both Cycle and Dark, and cleared by
        /// EnableAuraSliders(true) once lastR, lastG and lastB are back on the sliders.
        /// </summary>
        private bool lastEffectWasCycle = false;
        /// <summary>
        /// RGB slider values saved by DisableAuraSliders and put back by EnableAuraSliders(true);
        /// they are held only in memory.
        /// </summary>
        private double lastR = 0, lastG = 0, lastB = 0;

        /// <summary>
        /// Bookkeeping for IsIncreasingWhilePowerOverDrained. The flag marks that an over-power
        /// state has been seen, and the two values hold the RGB sum and the brightness at that
        /// moment.
        /// </summary>
        private bool overdrained = false;
        private double overdrainedBr = 0, overdrainedRGB = 0;

        /// <summary>
        /// CurrentSettings keeps slider values while a control group is switched off.
        /// PreviousSettings is a snapshot of the widget taken after each change. ModeSavedSettings
        /// holds the values last applied from, or synced into, the current mode.
        /// </summary>
        public UserSettings CurrentSettings = new UserSettings();
        public UserSettings PreviousSettings = new UserSettings();
        public UserSettings ModeSavedSettings = new UserSettings();

        /// <summary>
        /// The page does nothing with the device until SetPresentDevice is called with a serial
        /// number.
        /// </summary>
        public LightBarLightingPage(MainWindow mainWin)
        {
            this.mainWindow = mainWin;
            InitializeComponent();
        }
        #region HID

        /// <summary>
        /// Calls EnumDevices with two fixed ids and rebuilds the three LightBarVariables lists from
        /// the result. The lists stay index-aligned, so index i in the returned name list matches
        /// GetLightBarSN(i). For each device it also appends entries to the DisplayVariables and
        /// DeviceInfo lists; those lists are not cleared here, so they keep entries added before.
        /// With no devices found, the returned list is empty.
        /// </summary>
        public IList<string> EnumLightBarDevice()
        {
            ScreenLightBarDevice[] devArray = ScreenLightBarHid.EnumDevices(0xB05, 0x1ae8);
            LightBarVariables.HIDDevices.Clear();
            LightBarVariables.LightBarNameList.Clear();
            LightBarVariables.LightBarSNList.Clear();
            for (int i = 0; i < devArray.Length; i++)
            {
                LightBarVariables.HIDDevices.Add(devArray[i]);
                LightBarVariables.LightBarNameList.Add(devArray[i].ModelName);
                LightBarVariables.LightBarSNList.Add(devArray[i].SerialNumber);

                DisplayVariables.CrosshairTypeList.Add(false);
                DisplayVariables.SRGBTypeList.Add(false);

                // The device is recorded as USB, with IntPtr.Zero as its display handle and a null
                // screen index.
                DeviceInfo.DeviseType.Add(DeviseType.USB);
                DeviceInfo.DisplayIntptr.Add(IntPtr.Zero);
                DeviceInfo.ModelName.Add(devArray[i].ModelName);
                DeviceInfo.SerialNumber.Add(devArray[i].SerialNumber);
                DeviceInfo.ScreenIndex.Add(null);
            }
            return LightBarVariables.LightBarNameList;
        }
        /// <summary>
        /// The index must come from the list returned by EnumLightBarDevice; an index past its end
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public string GetLightBarSN(int index)
        {
            return LightBarVariables.LightBarSNList[index];
        }
        /// <summary>
        /// Binds the page to one device, and the order of steps matters. modeList must be loaded
        /// before LoadInitialAuraMode looks up the stored mode, and that call pushes the mode to
        /// the device. Only then is ModeSavedSettings filled and isInitialized set, so on the first
        /// call the handlers fired by the initial radio and slider changes return early.
        /// </summary>
        public void SetPresentDevice(string serialNumber)
        {
            this.serialNum = serialNumber;
            // Load preset modes from json
            this.modeList = PresetMode.LoadPresetModes(serialNum);

            LoadInitialAuraMode(UserVariables.UAuraMode);
            IDBackUpSavedSettings(currentModeId);
            // UPDATE Brightness vaidation
            SyncLightBarBrightness();

            isInitialized = true;
        }

        /// <summary>
        /// Linear search of modeList by id; it returns the first match, or null when the id is
        /// absent. Callers use the result directly, so modeList must hold an entry for every id
        /// they pass.
        /// </summary>
        private PresetMode GetModeSetting(PresetModeId modeId)
        {
            foreach (PresetMode mode in modeList)
            {
                if (mode.ModeId == modeId)
                {
                    return mode;
                }
            }
            return null;
        }

        private PresetMode GetModeBackupSetting(PresetModeId modeId)
        {
            // The default entries sit eight places after their modes in PresetModeId. For example,
            // Movie (3) maps to Movie_Default (11) and User2 (6) maps to User2_Default (14).
            PresetModeId backupModeId = modeId + 8;

            foreach (PresetMode mode in modeList)
            {
                if (mode.ModeId == backupModeId)
                {
                    return mode;
                }
            }
            // Maybe error
            return null;
        }

        /// <summary>
        /// Publishes the brightness slider's value to LightBarVariables; it runs on device
        /// selection and on every brightness or colour-temperature change.
        /// </summary>
        public void SyncLightBarBrightness()
        {
            LightBarVariables.LightBarBrightness = BrightnessSlider.Value;
        }

        #endregion

        #region UI

        /// <summary>
        /// Detaches the slider and effect handlers so that changes to Value and IsChecked made in
        /// code do not run them. Each call in this page is paired with StartUiEventHandlers;
        /// calling Start without a prior Stop would attach each handler a second time.
        /// </summary>
        private void StopUiEventHandlers()
        {
            BrightnessSlider.ValueChanged -= ScreenLight_ValueChanged;
            ColorTempSlider.ValueChanged -= ScreenLight_ValueChanged;

            ColorSliderR.ValueChanged -= AuraRGB_ValueChanged;
            ColorSliderG.ValueChanged -= AuraRGB_ValueChanged;
            ColorSliderB.ValueChanged -= AuraRGB_ValueChanged;

            AuraEffectStatic.Checked -= AuraEffect_Checked;
            AuraEffectBreathing.Checked -= AuraEffect_Checked;
            AuraEffectStrobing.Checked -= AuraEffect_Checked;
            AuraEffectCycle.Checked -= AuraEffect_Checked;
            AuraEffectDark.Checked -= AuraEffect_Checked;
        }

        /// <summary>
        /// Re-attaches the same handlers that StopUiEventHandlers removed.
        /// </summary>
        private void StartUiEventHandlers()
        {
            BrightnessSlider.ValueChanged += ScreenLight_ValueChanged;
            ColorTempSlider.ValueChanged += ScreenLight_ValueChanged;
            ColorSliderR.ValueChanged += AuraRGB_ValueChanged;
            ColorSliderG.ValueChanged += AuraRGB_ValueChanged;
            ColorSliderB.ValueChanged += AuraRGB_ValueChanged;

            AuraEffectStatic.Checked += AuraEffect_Checked;
            AuraEffectBreathing.Checked += AuraEffect_Checked;
            AuraEffectStrobing.Checked += AuraEffect_Checked;
            AuraEffectCycle.Checked += AuraEffect_Checked;
            AuraEffectDark.Checked += AuraEffect_Checked;

        }

        /// <summary>
        /// Enables or disables the nine preset colour buttons and the custom colour button
        /// together.
        /// </summary>
        private void EnableAuraColor(bool isEnable)
        {
            Color1.IsEnabled = isEnable;
            Color2.IsEnabled = isEnable;
            Color3.IsEnabled = isEnable;
            Color4.IsEnabled = isEnable;
            Color5.IsEnabled = isEnable;
            Color6.IsEnabled = isEnable;
            Color7.IsEnabled = isEnable;
            Color8.IsEnabled = isEnable;
            Color9.IsEnabled = isEnable;
            ColorCustom.IsEnabled = isEnable;
        }

        /// <summary>
        /// Used when the effect is Cycle or Dark. It keeps the user's RGB in lastR, lastG and lastB
        /// unless the previous effect was itself Cycle or Dark, so zeros written earlier are not
        /// taken as the colour to restore. It then zeroes and greys out the sliders with handlers
        /// detached, so the zeroing sends nothing to the device.
        /// </summary>
        private void DisableAuraSliders()
        {
            StopUiEventHandlers();

            lastEffectWasCycle = true; // Lsat color is Cycle
            if (previousEffectId != AuraEffectId.Cycle && previousEffectId != AuraEffectId.Dark)
            {
                lastR = ColorSliderR.Value;
                lastG = ColorSliderG.Value;
                lastB = ColorSliderB.Value;
            }

            ColorRLabel.IsEnabled = false;
            ColorGLabel.IsEnabled = false;
            ColorBLabel.IsEnabled = false;

            ColorRValue.IsEnabled = false;
            ColorGValue.IsEnabled = false;
            ColorBValue.IsEnabled = false;
            ColorSliderR.IsEnabled = false;
            ColorSliderG.IsEnabled = false;
            ColorSliderB.IsEnabled = false;

            ColorSliderR.Value = 0;
            ColorSliderG.Value = 0;
            ColorSliderB.Value = 0;

            // Swaps in the disabled slider style from application resources; EnableAuraSliders
            // puts back the style for each channel.
            ColorSliderR.SetValue(Slider.StyleProperty, (Style)Application.Current.Resources["SliderStyleDisable"]);
            ColorSliderG.SetValue(Slider.StyleProperty, (Style)Application.Current.Resources["SliderStyleDisable"]);
            ColorSliderB.SetValue(Slider.StyleProperty, (Style)Application.Current.Resources["SliderStyleDisable"]);

            StartUiEventHandlers();
        }

        /// <summary>
        /// When restore is true and a Cycle or Dark save is pending, puts lastR, lastG and lastB
        /// back on the sliders and clears the pending flag. ApplyPresetMode passes false because it
        /// sets the sliders from the mode right after. Handlers are detached, so the restored
        /// values reach the device only through the caller's own update.
        /// </summary>
        private void EnableAuraSliders(bool restore)
        {
            StopUiEventHandlers();
            if (lastEffectWasCycle & restore)
            {
                lastEffectWasCycle = false;
                ColorSliderR.Value = lastR;
                ColorSliderG.Value = lastG;
                ColorSliderB.Value = lastB;
            }

            ColorRLabel.IsEnabled = true;
            ColorGLabel.IsEnabled = true;
            ColorBLabel.IsEnabled = true;

            ColorRValue.IsEnabled = true;
            ColorGValue.IsEnabled = true;
            ColorBValue.IsEnabled = true;
            ColorSliderR.IsEnabled = true;
            ColorSliderG.IsEnabled = true;
            ColorSliderB.IsEnabled = true;

            ColorSliderR.SetValue(Slider.StyleProperty, (Style)Application.Current.Resources["SliderStyleRed"]);
            ColorSliderG.SetValue(Slider.StyleProperty, (Style)Application.Current.Resources["SliderStyleGreen"]);
            ColorSliderB.SetValue(Slider.StyleProperty, (Style)Application.Current.Resources["SliderStyleBlue"]);

            StartUiEventHandlers();
        }

        /// <summary>
        /// Maps a stored mode index to its radio button and PresetModeId, then applies the mode.
        /// Indexes 0 to 6 follow the PresetModeId order; anything else, including 7 for Off, falls
        /// back to Reading. Checking a radio that was not checked raises PresetMode_Checked, which
        /// returns early before initialization or while isDontAsk is set.
        /// </summary>
        private void LoadInitialAuraMode(int modeIndex)
        {
            switch (modeIndex)
            {
                case 0: // Reading
                    Reading.IsChecked = true;
                    currentModeId = PresetModeId.Reading;
                    break;
                case 1: // Gaming
                    Gaming.IsChecked = true;
                    currentModeId = PresetModeId.Gaming;
                    break;
                case 2: // Night
                    Night.IsChecked = true;
                    currentModeId = PresetModeId.Night;
                    break;
                case 3: // Movie
                    Movie.IsChecked = true;
                    currentModeId = PresetModeId.Movie;
                    break;
                case 4: // Music
                    Music.IsChecked = true;
                    currentModeId = PresetModeId.Music;
                    break;
                case 5: // User1
                    User1.IsChecked = true;
                    currentModeId = PresetModeId.User1;
                    break;
                case 6: // User2
                    User2.IsChecked = true; 
                    currentModeId = PresetModeId.User2; 
                    break;
                default: // Reading
                    Reading.IsChecked = true;
                    currentModeId = PresetModeId.Reading;
                    break;
            }

            ApplyPresetMode(currentModeId);
        }

        /// <summary>
        /// Copies the *_Default entry's values into the mode's own entry in modeList and applies
        /// it. The mode index is also written to UserVariables.UAuraMode. The change stays in
        /// memory until SavePresetModes writes the list.
        /// </summary>
        private void ResetPresetMode(PresetModeId modeId)
        {
            PresetMode mode = this.GetModeSetting(modeId);
            PresetMode modeBackup = this.GetModeBackupSetting(modeId);
            LightBarVariables.LightBarMode = modeId;
            UserVariables.UAuraMode = (int)LightBarVariables.LightBarMode;
            mode.Brightness = modeBackup.Brightness;
            mode.ColorTemp = modeBackup.ColorTemp;
            mode.AruaEffect = modeBackup.AruaEffect;
            mode.AuraR = modeBackup.AuraR;
            mode.AuraG = modeBackup.AuraG;
            mode.AuraB = modeBackup.AuraB;
            ApplyPresetMode(mode);
        }

        /// <summary>
        /// Records the mode as the active one in LightBarVariables and UserVariables.UAuraMode,
        /// then applies that mode's stored entry without changing it.
        /// </summary>
        private void ApplyPresetMode(PresetModeId modeId)
        {
            PresetMode mode = this.GetModeSetting(modeId);
            PresetMode modeBackup = this.GetModeBackupSetting(modeId);
            LightBarVariables.LightBarMode = modeId;
            UserVariables.UAuraMode = (int)LightBarVariables.LightBarMode;
            ApplyPresetMode(mode);
        }

        /// <summary>
        /// Loads a mode entry into the widget and then the device. Slider enabling is settled
        /// first. The effect radio, indicator line and slider values are then set with handlers
        /// detached, so none of them runs a handler. After the handlers are re-attached, the widget
        /// is snapshotted into PreviousSettings and both colour temperature and RGB are pushed to
        /// the device.
        /// </summary>
        private void ApplyPresetMode(PresetMode mode)
        {

            this.currentModeId = mode.ModeId;
            this.currentEffectId = mode.AruaEffect;

            // Let's start with enable aura sliders
            if (currentEffectId != AuraEffectId.Cycle && currentEffectId != AuraEffectId.Dark)
            {
                EnableAuraColor(true);
                EnableAuraSliders(false);
            }
            else
            {
                EnableAuraColor(false);
                DisableAuraSliders();
            }

            StopUiEventHandlers();
            // Restore Aura effect
            if (mode.AruaEffect == AuraEffectId.Static)
            {
                AuraEffectStatic.IsChecked = true;
            }
            else if (mode.AruaEffect == AuraEffectId.Breathing)
            {
                AuraEffectBreathing.IsChecked = true;
            }
            else if (mode.AruaEffect == AuraEffectId.Strobing)
            {
                AuraEffectStrobing.IsChecked = true;
            }
            else if (mode.AruaEffect == AuraEffectId.Cycle)
            {
                AuraEffectCycle.IsChecked = true;
            }
            else if (mode.AruaEffect == AuraEffectId.Dark)
            {
                AuraEffectDark.IsChecked = true;
            }
            // Runs after the radio is set, because it reads the radio states, not mode.AruaEffect.
            SyncRedLineByEffect();

            // Restore Aura color
            ColorSliderR.Value = mode.AuraR;
            ColorSliderG.Value = mode.AuraG;
            ColorSliderB.Value = mode.AuraB;
            // Restore Brightness and ColorTemp
            BrightnessSlider.Value = mode.Brightness;
            ColorTempSlider.Value = mode.ColorTemp;
            StartUiEventHandlers();

            // Backup current settings
            IDBackUpPreviousSettings(currentModeId);

            // Update LBar Color Temp
            UpdateColorTempHid();

            // Update Aura color
            UpdateAuraHid();
        }

        // Save user's setting as backup
        private void IDBackUpSavedSettings(PresetModeId modeId)
        {
            PresetMode mode = this.GetModeSetting(modeId);
            BackUpSavedSettings(mode);
        }

        /// <summary>
        /// Copies a mode entry into ModeSavedSettings; these are the values RollBackToSavedSettings
        /// writes back.
        /// </summary>
        private void BackUpSavedSettings(PresetMode mode)
        {
            ModeSavedSettings.Id = mode.ModeId;
            ModeSavedSettings.Brightness = mode.Brightness;
            ModeSavedSettings.ColorTemp = mode.ColorTemp;
            ModeSavedSettings.EffectId = mode.AruaEffect;
            ModeSavedSettings.ColorR = mode.AuraR;
            ModeSavedSettings.ColorG = mode.AuraG;
            ModeSavedSettings.ColorB = mode.AuraB;
        }

        /// <summary>
        /// Overwrites the entry for modeId with ModeSavedSettings, ModeId included, and sets
        /// isDontAsk so the next mode radio event is skipped. The entry is changed in place in
        /// modeList and also returned.
        /// </summary>
        private PresetMode RollBackToSavedSettings(PresetModeId modeId)
        {
            // Load backup settings
            isDontAsk = true;
            PresetMode toMode = this.GetModeSetting(modeId);
            toMode.ModeId = ModeSavedSettings.Id;
            toMode.Brightness = ModeSavedSettings.Brightness;
            toMode.ColorTemp = ModeSavedSettings.ColorTemp;
            toMode.AruaEffect = ModeSavedSettings.EffectId;
            toMode.AuraR = ModeSavedSettings.ColorR;
            toMode.AuraG = ModeSavedSettings.ColorG;
            toMode.AuraB = ModeSavedSettings.ColorB;
            return toMode;
        }
        // Save previous setting of WIDGET
        private void IDBackUpPreviousSettings(PresetModeId modeId)
        {
            PresetMode mode = this.GetModeSetting(modeId);
            BackUpPreviousSettings(mode);
        }

         /// <summary>
         /// Snapshots the widget rather than the mode entry. Only the id comes from mode;
         /// brightness, colour temperature and RGB are read from the sliders, and the effect from
         /// whichever effect radio is checked. With no effect radio checked, EffectId keeps its
         /// earlier value.
         /// </summary>
         private void BackUpPreviousSettings(PresetMode mode)
        {
            PreviousSettings.Id = mode.ModeId;

            // Backup WIDGET's current settings
            PreviousSettings.Brightness = BrightnessSlider.Value;
            PreviousSettings.ColorTemp = ColorTempSlider.Value;
            PreviousSettings.ColorR = ColorSliderR.Value;
            PreviousSettings.ColorG = ColorSliderG.Value;
            PreviousSettings.ColorB = ColorSliderB.Value;

            if (AuraEffectStatic.IsChecked == true)
            {
                PreviousSettings.EffectId = AuraEffectId.Static;
            }
            else if (AuraEffectBreathing.IsChecked == true)
            {
                PreviousSettings.EffectId = AuraEffectId.Breathing;
            }
            else if (AuraEffectStrobing.IsChecked == true)
            {
                PreviousSettings.EffectId = AuraEffectId.Strobing;
            }
            else if (AuraEffectCycle.IsChecked == true)
            {
                PreviousSettings.EffectId = AuraEffectId.Cycle;
            }
            else if (AuraEffectDark.IsChecked == true)
            {
                PreviousSettings.EffectId = AuraEffectId.Dark;
            }

        }
   
        // Roll back to previous setting and return back-up mode.
        private PresetMode RollBackToPreviousSettings(PresetModeId modeId)
        {
            // Load backup settings
            isDontAsk = true;
            // Writes PreviousSettings into the entry for modeId in place and checks the matching
            // effect radio. Handlers are attached at this point, so if that changes the checked
            // radio, AuraEffect_Checked runs: it takes a fresh PreviousSettings snapshot and
            // pushes the effect to the device.
            PresetMode toMode = this.GetModeSetting(modeId);
            toMode.ModeId = PreviousSettings.Id;
            toMode.Brightness = PreviousSettings.Brightness;
            toMode.ColorTemp = PreviousSettings.ColorTemp;
            toMode.AruaEffect = PreviousSettings.EffectId;
            toMode.AuraR = PreviousSettings.ColorR;
            toMode.AuraG = PreviousSettings.ColorG;
            toMode.AuraB = PreviousSettings.ColorB;

            if (PreviousSettings.EffectId == AuraEffectId.Static)
            {
                AuraEffectStatic.IsChecked = true;
            }
            else if (PreviousSettings.EffectId == AuraEffectId.Breathing)
            {
                AuraEffectBreathing.IsChecked = true;
            }
            else if (PreviousSettings.EffectId == AuraEffectId.Strobing)
            {
                AuraEffectStrobing.IsChecked = true;
            }
            else if (PreviousSettings.EffectId == AuraEffectId.Cycle)
            {
                AuraEffectCycle.IsChecked = true;
            }
            else if (PreviousSettings.EffectId == AuraEffectId.Dark)
            {
                AuraEffectDark.IsChecked = true;

            }

            return toMode;
        }

        /// <summary>
        /// Sends colour temperature to the device, and sends nothing while
        /// IsIncreasingWhilePowerOverDrained holds the change back. When the RGB sliders sum to
        /// more than 63.75, a quarter of 255, the RGB output is refreshed first; for example, R 40,
        /// G 30, B 0 sums to 70 and triggers the refresh. Brightness is scaled to 70 percent before
        /// ComputeCtValues, so a slider at 100 passes 70.
        /// </summary>
        private void UpdateColorTempHid()
        {
            if (IsIncreasingWhilePowerOverDrained())
            {
                return;
            }

            float brightness = 0;
            float colorTemp = 0;
            float defaultR = 1.0f;
            float defaultG = 1.0f;
            float red = 0;
            float blue = 0;
            float green = 0;


            brightness = (float)this.BrightnessSlider.Value;

            colorTemp = (float)this.ColorTempSlider.Value;

            // Update screen light bar
            byte rValue = (byte)ColorSliderR.Value;
            byte gValue = (byte)ColorSliderG.Value;
            byte bValue = (byte)ColorSliderB.Value;

            if (rValue + gValue + bValue > 0xFF * 0.25)
            {
                //turn color to be smooth.
                UpdateAuraHid();
            }

            brightness *= 0.7f;

            // ComputeCtValues fills red, green and blue by reference. Only green and blue are
            // passed to SetCtLight, each truncated to a byte.
            ScreenLightBarHid.ComputeCtValues(brightness, colorTemp, defaultR, defaultG, ref red, ref green, ref blue);
            ScreenLightBarHid.SetCtLight(serialNum, (byte)green, (byte)blue);
        }

        /// <summary>
        /// Scales the RGB sliders down, then sends them with the effect of the checked radio. With
        /// brightness 0 each channel is multiplied by notch7, otherwise by notch2, and the byte
        /// cast truncates. So 255 becomes 59 or 21, and 100 becomes 23 or 8. Cycle sends no colour
        /// and Dark sends static black, whatever the sliders hold.
        /// </summary>
        private void UpdateAuraHid()
        {
            if (IsIncreasingWhilePowerOverDrained())
            {
                return;
            }

            byte rValue = (byte)ColorSliderR.Value;
            byte gValue = (byte)ColorSliderG.Value;
            byte bValue = (byte)ColorSliderB.Value;
            const float notch2 = 0.083333336f;
            const float notch7 = 0.23333333f;

            if ((float)BrightnessSlider.Value == 0)
            {
                rValue = (byte)(notch7 * rValue);
                gValue = (byte)(notch7 * gValue);
                bValue = (byte)(notch7 * bValue);
            }
            else
            {
                rValue = (byte)(notch2 * rValue);
                gValue = (byte)(notch2 * gValue);
                bValue = (byte)(notch2 * bValue);
            }

            if (AuraEffectStatic.IsChecked == true)
            {
                ScreenLightBarHid.SetEffectStatic(serialNum, rValue, gValue, bValue);
            }
            else if (AuraEffectBreathing.IsChecked == true)
            {
                ScreenLightBarHid.SetEffectBreath(serialNum, rValue, gValue, bValue);
            }
            else if (AuraEffectStrobing.IsChecked == true)
            {
                ScreenLightBarHid.SetEffectStrobe(serialNum, rValue, gValue, bValue);
            }
            else if (AuraEffectCycle.IsChecked == true)
            {
                ScreenLightBarHid.SetEffectCycle(serialNum);
            }
            else if (AuraEffectDark.IsChecked == true)
            {
                ScreenLightBarHid.SetEffectStatic(serialNum, 0, 0, 0);
            }
        }

        /// <summary>
        /// Returns true when a change should be held back because the device reports an over-power
        /// state. The first call that sees a nonzero state records the RGB sum and brightness and
        /// holds back that change. While the state lasts, a change is held back unless it lowers
        /// the RGB sum or the brightness below the recorded values. A zero state clears the record.
        /// Example: with a recorded sum of 510 and brightness 80, moving brightness to 60 returns
        /// false, while raising R at brightness 80 returns true.
        /// </summary>
        private bool IsIncreasingWhilePowerOverDrained()
        {
            byte overState = 0;

            ScreenLightBarHid.GetOverPowerState(serialNum, out overState);
            if (overState > 0)
            {
                if (!overdrained)
                {
                    overdrained = true;
                    overdrainedRGB = ColorSliderR.Value + ColorSliderG.Value + ColorSliderB.Value;
                    overdrainedBr = BrightnessSlider.Value;
                    return true;
                }
                else
                {
                    if (ColorSliderR.Value + ColorSliderG.Value + ColorSliderB.Value >= overdrainedRGB
                    && BrightnessSlider.Value >= overdrainedBr)
                    {
                        return true;
                    }
                    return false;
                }
            }
            else
            {
                overdrained = false;
                overdrainedRGB = 0;
                overdrainedBr = 0;
            }
            return false;
        }

        /// <summary>
        /// Compares the current mode's in-memory entry with the sliders and currentEffectId, using
        /// exact double equality; any difference counts as a change. The entry reflects the last
        /// sync, reset or rollback, which is not always what the JSON file holds.
        /// </summary>
        public bool IsModeSettingChanged()
        {
            PresetMode mode = this.GetModeSetting(this.currentModeId);
            PresetMode modeBackup = this.GetModeBackupSetting(this.currentModeId);
            if (mode.AuraR != this.ColorSliderR.Value || mode.AuraG != this.ColorSliderG.Value ||
                mode.AuraB != this.ColorSliderB.Value || mode.Brightness != this.BrightnessSlider.Value ||
                mode.ColorTemp != this.ColorTempSlider.Value || mode.AruaEffect != this.currentEffectId)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Shows a modal OkCancelWindow sized from the main window and returns true only for the Ok
        /// result. Its text always comes from the English dictionary file, loaded by relative URI
        /// on each call.
        /// </summary>
        public bool GetUserConfirmed()
        {
            ResourceDictionary resourceDictionary = new ResourceDictionary
            {
                Source = new Uri("..\\MutiLang\\Dictionary_EN.xaml", UriKind.Relative)
            };
            string text = (resourceDictionary["Warning_String"] as string);
            string msg = (resourceDictionary["ApplySettings_String"] as string); ;
            string confirmBtn = (resourceDictionary["Confirm_String"] as string);

            OkCancelWindow window = new OkCancelWindow(mainWindow.Height, mainWindow.Width, OkCancelWindow.WindowId.ApplyWarning, text, msg);
            window.ButtonOk.Content = confirmBtn;
            window.ShowDialog();
            if (window.Result == OkCancelWindow.ResultType.Ok)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// True when nothing changed or the user confirms; false only when there are changes and
        /// the dialog closes without Ok.
        /// </summary>
        public bool CheckChangeAndGetConfirmed()
        {
            if (IsModeSettingChanged())
            {
                if (GetUserConfirmed())
                {
                    return true;
                }
                return false;
            }
            return true;
        }


        #endregion

        #region Event handlers

        /// <summary>
        /// Checking both light checkboxes first runs Light_Checked, which turns the controls back
        /// on before the mode's defaults are applied. The reset is then synced into the mode entry
        /// and ModeSavedSettings, but the JSON file changes only on Save.
        /// </summary>
        private void ResetButton_Click(object sender, RoutedEventArgs e)
        {
            
            if (ScreenLightCB.IsChecked == false)
            {
                ScreenLightCB.IsChecked = true;
            }
            if (AuraLightCB.IsChecked == false)
            {
                AuraLightCB.IsChecked = true;
            }
            ResetPresetMode(currentModeId);
            SyncUISettingsToModeSettings();
            appEvent.SendCountEvent(DateType.Month, "click", "ResetButton", "LightBar", "", "", 1);
        }

        /// <summary>
        /// Copies the widget into the mode entry, writes the whole modeList to this device's JSON
        /// file, then sends three count events. The two 50 ms Thread.Sleep calls block the UI
        /// thread between the events.
        /// </summary>
        private void SaveButton_Click(object sender, RoutedEventArgs e)
        {
            SyncUISettingsToModeSettings();
            PresetMode.SavePresetModes(modeList, serialNum);
            appEvent.SendCountEvent(DateType.Month, "click", "SaveButton", "LightBar", "", "", 1);

            System.Threading.Thread.Sleep(50);
            appEvent.SendCountEvent(DateType.Month, "lightbar_brightness", "Brightness", LightBarVariables.LightBarBrightness.ToString(), "", "", 1);

            System.Threading.Thread.Sleep(50);
            appEvent.SendCountEvent(DateType.Month, "lightbar_colorTemp", "ColorTemp", ColorTempSlider.Value.ToString(), "", "", 1);
        }

        /// <summary>
        /// Writes the sliders and the checked effect into the current mode's entry, then copies
        /// that entry into ModeSavedSettings. PresetMode_Checked uses ModeSavedSettings.Id as the
        /// mode to return to.
        /// </summary>
        private void SyncUISettingsToModeSettings()
        {
            PresetMode mode = this.GetModeSetting(currentModeId);
            PresetMode modeBackup = this.GetModeBackupSetting(currentModeId);

            mode.AuraR = this.ColorSliderR.Value;
            mode.AuraG = this.ColorSliderG.Value;
            mode.AuraB = this.ColorSliderB.Value;
            mode.Brightness = this.BrightnessSlider.Value;
            mode.ColorTemp = this.ColorTempSlider.Value;

            if (AuraEffectStatic.IsChecked == true)
            {
                mode.AruaEffect = AuraEffectId.Static;
            }
            else if (AuraEffectBreathing.IsChecked == true)
            {
                mode.AruaEffect = AuraEffectId.Breathing;
            }
            else if (AuraEffectStrobing.IsChecked == true)
            {
                mode.AruaEffect = AuraEffectId.Strobing;
            }
            else if (AuraEffectCycle.IsChecked == true)
            {
                mode.AruaEffect = AuraEffectId.Cycle;
            }
            else if (AuraEffectDark.IsChecked == true)
            {
                mode.AruaEffect = AuraEffectId.Dark;
            }

            BackUpSavedSettings(mode);
        }


        /// <summary>
        /// Handles a newly checked mode radio. It does nothing before initialization and uses up
        /// one pending isDontAsk. If the current mode has changes the user does not confirm,
        /// PreviousSettings is written into the last saved mode's entry and that mode is reloaded,
        /// which re-checks its radio; the isDontAsk set by the rollback makes that nested event
        /// return at once. Otherwise the radio's Name must parse as a PresetModeId, such as
        /// "Gaming", and the new mode is applied and becomes the saved baseline.
        /// </summary>
        private void PresetMode_Checked(object sender, RoutedEventArgs e)
        {
            if (!isInitialized) return;
            if (isDontAsk)
            {
                isDontAsk = false;
                return;
            }
            // Check if mode setting is changed, and then ask user whether to store changes or not.
            if (CheckChangeAndGetConfirmed() == false)
            {
                // Not to store changes, roll back to saved setting of the mode.
                RollBackToPreviousSettings(ModeSavedSettings.Id);

                // Reload preview mode settings
                LoadInitialAuraMode((int)ModeSavedSettings.Id);
                return;
            }
            // Need new mode infomation
            RadioButton btn = (sender as RadioButton);
            // When parsing fails, TryParse still writes its default, PresetModeId.Reading, into
            // currentModeId before the return.
            if (!Enum.TryParse<PresetModeId>(btn.Name, out currentModeId))
            {
                // Bad name
                return;
            }
            ApplyPresetMode(currentModeId);
            IDBackUpSavedSettings(currentModeId);
        }

 
        /// <summary>
        /// Dispatches on the checkbox Name. ScreenLightCB restores brightness and colour
        /// temperature from CurrentSettings. AuraLightCB re-enables the effect and colour controls
        /// and restores the RGB sliders from CurrentSettings. ResetEffect then re-checks the effect
        /// saved when the box was cleared, which enables or disables the sliders to match that
        /// effect.
        /// </summary>
        private void Light_Checked(object sender, RoutedEventArgs e)
        {
            CheckBox cb = sender as CheckBox;
            if (cb != null)
            {
                switch (cb.Name)
                {
                    case "ScreenLightCB":
                        SetBrightnessEnable(true);
                        SetColorTempEnable(true);
                        break;
                    case "AuraLightCB":
                        SetEffectEnable(true);
                        SetStaticColorEnable(true);

                        SetColorREnable(true);
                        SetColorGEnable(true);
                        SetColorBEnable(true);
                        ResetEffect();

                        break;
                }
            }

        }

        /// <summary>
        /// Clearing ScreenLightCB stores brightness and colour temperature in CurrentSettings and
        /// zeroes them; the attached slider handler passes the zero on to the device update.
        /// Clearing AuraLightCB saves the current effect before forcing Dark. The Dark change runs
        /// AuraEffect_Checked, which leaves previousEffectId alone while the box is unchecked. It
        /// also zeroes the RGB sliders, after copying them to lastR, lastG and lastB when the saved
        /// effect is not Cycle or Dark.
        /// </summary>
        private void Light_Unchecked(object sender, RoutedEventArgs e)
        {
            CheckBox cb = sender as CheckBox;
            if (cb != null)
            {
                switch (cb.Name)
                {
                    case "ScreenLightCB":
                        SetBrightnessEnable(false);
                        SetColorTempEnable(false);
                        break;
                    case "AuraLightCB":
                        previousEffectId = currentEffectId;

                        AuraEffectDark.IsChecked = true;

                        SetEffectEnable(false);
                        SetStaticColorEnable(false);

                        // By now the Dark change has zeroed the sliders, so CurrentSettings
                        // records 0 for each channel; any earlier colour is kept in lastR, lastG
                        // and lastB instead.
                        SetColorREnable(false);
                        SetColorGEnable(false);
                        SetColorBEnable(false);
                        break;
                }
            }

        }

        /// <summary>
        /// Re-checks the radio for previousEffectId. If that radio was not already checked, the
        /// change runs AuraEffect_Checked, which restores the sliders and updates the device.
        /// </summary>
        private void ResetEffect()
        {
            if (!isInitialized) return;
            switch(previousEffectId)
            {
                case AuraEffectId.Static:
                    AuraEffectStatic.IsChecked = true;
                    break;
                case AuraEffectId.Breathing:
                    AuraEffectBreathing.IsChecked = true;
                    break;
                case AuraEffectId.Strobing:
                    AuraEffectStrobing.IsChecked = true;
                    break;
                case AuraEffectId.Cycle:
                    AuraEffectCycle.IsChecked = true;
                    break;
                case AuraEffectId.Dark:
                    AuraEffectDark.IsChecked = true;
                    break;
            }
        }

        private void SaveSettings_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
           

        }
        #region Slider events
        /// <summary>
        /// Shared by the brightness and colour-temperature sliders. It publishes brightness,
        /// snapshots the widget and sends colour temperature, which also refreshes RGB when the
        /// colour passes the threshold in UpdateColorTempHid.
        /// </summary>
        private void ScreenLight_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (!isInitialized) return;
            SyncLightBarBrightness();

            // Backup current settings
            IDBackUpPreviousSettings(currentModeId);
            // Update LBar Color Temp
            UpdateColorTempHid();
        }

        /// <summary>
        /// Any RGB slider move selects the custom colour button and repaints it with the slider
        /// colour, then snapshots the widget and sends the RGB update. Changes made in code avoid
        /// this path because the handlers are detached around them.
        /// </summary>
        private void AuraRGB_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (!isInitialized) return;
            // Change color select to custom
            if (ColorCustom.IsChecked != true)
            {
                ColorCustom.IsChecked = true;
            }

            // Sync custom color
            SyncCustomColor();

            IDBackUpPreviousSettings(currentModeId);
            // Update Aura color
            UpdateAuraHid();
            
        }

        // Sync custom color to CustomColor radio button
        private void SyncCustomColor()
        {
            // Slider doubles are truncated to bytes, so 127.9 paints as 127.
            byte rValue = (byte)ColorSliderR.Value;
            byte gValue = (byte)ColorSliderG.Value;
            byte bValue = (byte)ColorSliderB.Value;
            System.Windows.Media.Color c = System.Windows.Media.Color.FromRgb(rValue, gValue, bValue);
            ColorCustom.Background = new System.Windows.Media.SolidColorBrush(c); ;
        }
        #endregion


        /// <summary>
        /// Reads the effect from whichever radio is checked rather than from sender, then updates
        /// the indicator line. For Cycle and Dark it greys out the colour controls; for the other
        /// effects it restores the saved colour. It then snapshots the widget and sends the effect,
        /// and the count event goes out after the device update.
        /// </summary>
        private void AuraEffect_Checked(object sender, RoutedEventArgs e)
        {
            if (!isInitialized) return;

            if (AuraEffectStatic.IsChecked == true)
            {
                currentEffectId = AuraEffectId.Static;
            }
            else if (AuraEffectBreathing.IsChecked == true)
            {
                currentEffectId = AuraEffectId.Breathing;
            }
            else if (AuraEffectStrobing.IsChecked == true)
            {
                currentEffectId = AuraEffectId.Strobing;
            }
            else if (AuraEffectCycle.IsChecked == true)
            {
                currentEffectId = AuraEffectId.Cycle;
            }
            else if (AuraEffectDark.IsChecked == true)
            {
                currentEffectId = AuraEffectId.Dark;
            }
            SyncRedLineByEffect();
            if (currentEffectId == AuraEffectId.Cycle || currentEffectId == AuraEffectId.Dark)
            {
                EnableAuraColor(false);
                DisableAuraSliders();
            }
            else
            {
                EnableAuraColor(true);
                EnableAuraSliders(true);
            }
            // Only backup Aura effect when anura is on
            if (AuraLightCB.IsChecked == true)
            {
                // Left alone while AuraLightCB is unchecked, so the forced Dark does not replace
                // the effect ResetEffect will restore.
                previousEffectId = currentEffectId;  
            }
            IDBackUpPreviousSettings(currentModeId);
            UpdateAuraHid();
            appEvent.SendCountEvent(DateType.Month, "lightbar_effect", "Effect", currentEffectId.ToString(), "", "", 1);

        }
        private void DisableAllRedLines()
        {
            StaticRedLine.Visibility = Visibility.Hidden;
            BreathingRedLine.Visibility = Visibility.Hidden;
            StrobingRedLine.Visibility = Visibility.Hidden;
            CycleRedLine.Visibility = Visibility.Hidden;
            DarkRedLine.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Hides all five indicator lines, then shows the one for the first checked effect radio;
        /// with none checked, all stay hidden.
        /// </summary>
        private void SyncRedLineByEffect()
        {
            DisableAllRedLines();
            if (AuraEffectStatic.IsChecked == true)
            {
                StaticRedLine.Visibility = Visibility.Visible;
            }
            else if (AuraEffectBreathing.IsChecked == true)
            {
                BreathingRedLine.Visibility = Visibility.Visible;
            }
            else if (AuraEffectStrobing.IsChecked == true)
            {
                StrobingRedLine.Visibility = Visibility.Visible;
            }
            else if (AuraEffectCycle.IsChecked == true)
            {
                CycleRedLine.Visibility = Visibility.Visible;
            }
            else if (AuraEffectDark.IsChecked == true)
            {
                DarkRedLine.Visibility = Visibility.Visible;
            }
        }
        #region Color selecter events
        /// <summary>
        /// Takes the colour from the sender's SolidColorBrush background, so each preset button
        /// must be a RadioButton with such a background. It does nothing while Cycle is checked.
        /// The sliders are set with handlers detached, so the custom button is not selected. The
        /// custom swatch is still repainted with the preset colour, and one RGB update is sent.
        /// </summary>
        private void AuraDefaultColor_Checked(object sender, RoutedEventArgs e)
        {
            if (!isInitialized) return;
            if (AuraEffectCycle.IsChecked == true)
            {
                return;
            }

            System.Windows.Media.Color systemColor;
            Color color = ((sender as RadioButton).Background as SolidColorBrush).Color;
            systemColor = System.Windows.Media.Color.FromRgb(color.R, color.G, color.B);
            StopUiEventHandlers();
            ColorSliderR.Value = systemColor.R;
            ColorSliderG.Value = systemColor.G;
            ColorSliderB.Value = systemColor.B;
            SyncCustomColor();
            StartUiEventHandlers();
            IDBackUpPreviousSettings(currentModeId);
            UpdateAuraHid();
        }

        /// <summary>
        /// Does nothing beyond the initialization guard; the custom swatch is painted by
        /// SyncCustomColor.
        /// </summary>
        private void AuraCustomColor_Checked(object sender, RoutedEventArgs e)
        {
            if (!isInitialized) return;
        }
        #endregion

        #endregion

        /// <summary>
        /// Sets the title font, sizes and places the Reset and Apply buttons, and shows the four
        /// GVGrid panels only in the first theme branch. The other two branches differ from each
        /// other only in title font and weight. A theme not matched by any branch leaves the layout
        /// unchanged.
        /// </summary>
        public void SetThemeStyle()
        {

            if (DeviceStatus.DeviceTheme == DisplayWidgetCenter.ThemeStyle.ROG)
            {
                GameVisualTitle.FontFamily = new FontFamily("SegoeUI");
                GameVisualTitle.FontWeight = FontWeights.Bold;

                Reset.Width = 104;
                Reset.Height = 28;
                Reset.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                Reset.VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
                Reset.Margin = new Thickness(0, 0, 0, 408);



                ImageBrush imgBrush = new ImageBrush();
                BitmapFrame frame = BitmapFrame.Create(System.Windows.Application.GetResourceStream(new Uri("UIContent/ROG/Card Background@3x.png", UriKind.Relative)).Stream);
                imgBrush.ImageSource = frame;

                GVGrid1.Visibility = Visibility.Visible;
                GVGrid2.Visibility = Visibility.Visible;
                GVGrid3.Visibility = Visibility.Visible;
                GVGrid4.Visibility = Visibility.Visible;

                ApplyBtn.Width = 136;
                ApplyBtn.Height = 32;
                ApplyBtn.Margin = new Thickness(0, 0, 36, 34);
                return;
            }
            else if (DeviceStatus.DeviceTheme == ThemeStyle.Standard)
            {
                GameVisualTitle.FontFamily = new FontFamily("SegoeUI");
                GameVisualTitle.FontWeight = FontWeights.Bold;

                Reset.Width = 96;
                Reset.Height = 24;
                Reset.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                Reset.VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
                Reset.Margin = new Thickness(0, 0, 0, 408);

                GVGrid1.Visibility = Visibility.Hidden;
                GVGrid2.Visibility = Visibility.Hidden;
                GVGrid3.Visibility = Visibility.Hidden;
                GVGrid4.Visibility = Visibility.Hidden;

                ApplyBtn.Width = 120;
                ApplyBtn.Height = 36;
                ApplyBtn.Margin = new Thickness(0, 0, 36, 36);

                return;
            }
            else if (DeviceStatus.DeviceTheme == ThemeStyle.ProArt)
            {
                GameVisualTitle.FontFamily = new FontFamily("CenturyGothicPro");
                GameVisualTitle.FontWeight = FontWeights.Normal;

                Reset.Width = 96;
                Reset.Height = 24;
                Reset.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                Reset.VerticalAlignment = System.Windows.VerticalAlignment.Bottom;
                Reset.Margin = new Thickness(0, 0, 0, 408);

                GVGrid1.Visibility = Visibility.Hidden;
                GVGrid2.Visibility = Visibility.Hidden;
                GVGrid3.Visibility = Visibility.Hidden;
                GVGrid4.Visibility = Visibility.Hidden;

                ApplyBtn.Width = 120;
                ApplyBtn.Height = 36;
                ApplyBtn.Margin = new Thickness(0, 0, 36, 36);

                return;
            }
        }

        /// <summary>
        /// Disabling stores the slider value in CurrentSettings and sets the slider to 0; enabling
        /// puts the stored value back. With handlers attached, both moves run
        /// ScreenLight_ValueChanged and reach the device. SetColorTempEnable and the three
        /// SetColor*Enable methods follow the same pattern.
        /// </summary>
        private void SetBrightnessEnable(bool isEnable)
        {
            if (!isInitialized) return;
            if (!isEnable)
            {
                CurrentSettings.Brightness = BrightnessSlider.Value;
                BrightnessSlider.Value = 0;
            }
            else
            {
                BrightnessSlider.Value = CurrentSettings.Brightness;
            }

            BrightnessLabel.IsEnabled = isEnable;
            BrightnessSlider.IsEnabled = isEnable;
            BrightnessValue.IsEnabled = isEnable;
        }

        private void SetColorTempEnable(bool isEnable)
        {
            if (!isInitialized) return;
            if (!isEnable)
            {
                CurrentSettings.ColorTemp = ColorTempSlider.Value;
                ColorTempSlider.Value = 0;
            }
            else
            {
                ColorTempSlider.Value = CurrentSettings.ColorTemp;
            }

            ColorTempLabel.IsEnabled = isEnable;
            ColorTempSlider.IsEnabled = isEnable;
            ColorTempValue.IsEnabled = isEnable;
        }

        /// <summary>
        /// Unlike the slider helpers, this stores nothing; it only enables or disables the five
        /// effect radios.
        /// </summary>
        private void SetEffectEnable(bool isEnable)
        {
            if (!isInitialized) return;
            AuraEffectStatic.IsEnabled = isEnable;
            AuraEffectBreathing.IsEnabled = isEnable;
            AuraEffectStrobing.IsEnabled = isEnable;
            AuraEffectCycle.IsEnabled = isEnable;
            AuraEffectDark.IsEnabled = isEnable;
        }

        /// <summary>
        /// Same controls as EnableAuraColor, but guarded by isInitialized.
        /// </summary>
        private void SetStaticColorEnable(bool isEnable)
        {
            if (!isInitialized) return;
            Color1.IsEnabled = isEnable;
            Color2.IsEnabled = isEnable;
            Color3.IsEnabled = isEnable;
            Color4.IsEnabled = isEnable;
            Color5.IsEnabled = isEnable;
            Color6.IsEnabled = isEnable;
            Color7.IsEnabled = isEnable;
            Color8.IsEnabled = isEnable;
            Color9.IsEnabled = isEnable;
            ColorCustom.IsEnabled = isEnable;
        }

        /// <summary>
        /// A value change here runs AuraRGB_ValueChanged, which also selects the custom colour
        /// button.
        /// </summary>
        private void SetColorREnable(bool isEnable)
        {
            if (!isInitialized) return;
            if (!isEnable)
            {
                CurrentSettings.ColorR = ColorSliderR.Value;
                ColorSliderR.Value = 0;
            }
            else
            {
                ColorSliderR.Value = CurrentSettings.ColorR;
            }

            ColorRLabel.IsEnabled = isEnable;
            ColorSliderR.IsEnabled = isEnable;
            ColorRValue.IsEnabled = isEnable;
        }

        private void SetColorGEnable(bool isEnable)
        {
            if (!isInitialized) return;
            if (!isEnable)
            {
                CurrentSettings.ColorG = ColorSliderG.Value;
                ColorSliderG.Value = 0;
            }
            else
            {
                ColorSliderG.Value = CurrentSettings.ColorG;
            }

            ColorGLabel.IsEnabled = isEnable;
            ColorSliderG.IsEnabled = isEnable;
            ColorGValue.IsEnabled = isEnable;
        }

        private void SetColorBEnable(bool isEnable)
        {
            if (!isInitialized) return;
            if (!isEnable)
            {
                CurrentSettings.ColorB = ColorSliderB.Value;
                ColorSliderB.Value = 0;
            }
            else
            {
                ColorSliderB.Value = CurrentSettings.ColorB;
            }

            ColorBLabel.IsEnabled = isEnable;
            ColorSliderB.IsEnabled = isEnable;
            ColorBValue.IsEnabled = isEnable;
        }


        /// <summary>
        /// The order matters. LoadInitialAuraMode and UserVariables.UAuraMode rely on Reading
        /// through User2 being 0 to 6, and GetModeBackupSetting relies on each *_Default being
        /// exactly eight after its mode. JsonSerializer also writes enums as numbers by default, so
        /// reordering would remap existing modes.json files.
        /// </summary>
        public enum PresetModeId
        {
            Reading,
            Gaming,
            Night,
            Movie,
            Music,
            User1,
            User2,
            Off,
            Reading_Default,
            Gaming_Default,
            Night_Default,
            Movie_Default,
            Music_Default,
            User1_Default,
            User2_Default,
            Off_Default
        }

        /// <summary>
        /// Its numeric values are stored in modes.json, so the order must stay fixed.
        /// </summary>
        public enum AuraEffectId
        {
            Static,
            Breathing,
            Strobing,
            Cycle,
            Dark
        }

        /// <summary>
        /// Plain holder for one mode's widget state; the page keeps three separate instances of it.
        /// </summary>
        public class UserSettings
        {
            public PresetModeId Id;

            public double Brightness;

            public double ColorTemp;

            public AuraEffectId EffectId;

            public double ColorR;

            public double ColorG;

            public double ColorB;
        }
        #region Color preset mode

        /// <summary>
        /// One entry of modes.json. The file made by CreatePresetModesFile holds sixteen entries: a
        /// working entry for each mode and a matching *_Default entry used by Reset. The page edits
        /// the working entries in place.
        /// </summary>
        public class PresetMode
        {
            public PresetModeId ModeId { get; set; }
            public string ModeName { get; set; }
            public double Brightness { get; set; }
            public double ColorTemp { get; set; }
            public double AuraR { get; set; }
            public double AuraG { get; set; }
            public double AuraB { get; set; }
            public AuraEffectId AruaEffect { get; set; }

            public PresetMode(PresetModeId modeId, string modeName, double brightness, double colorTemp, double auraR, double auraG, double auraB, AuraEffectId aruaEffect)
            {
                ModeId = modeId;
                ModeName = modeName;
                Brightness = brightness;
                ColorTemp = colorTemp;
                AruaEffect = aruaEffect;
                AuraR = auraR;
                AuraG = auraG;
                AuraB = auraB;
            }

            /// <summary>
            /// Builds the path as &lt;entry assembly folder&gt;\Device\&lt;serial&gt;\modes.json,
            /// giving each serial number its own file. It creates the device folder when missing,
            /// so a later write does not fail for lack of the folder.
            /// </summary>
            private static string GetPresetModesFilePath(string serialNum)
            {
                string deviceFolder = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location) + '\\' + "Device" + '\\' + serialNum;
                string jsonFile = deviceFolder + '\\' + "modes.json";

                if (!Directory.Exists(deviceFolder))
                {
                    Directory.CreateDirectory(deviceFolder);
                }
                return jsonFile;
            }

            /// <summary>
            /// Writes and returns the sixteen built-in entries: working entries for Reading through
            /// Off, then *_Default entries with the same values. SavePresetModes only logs a save
            /// error, so the list is returned even when the write fails.
            /// </summary>
            private static List<PresetMode> CreatePresetModesFile(string serialNum)
            {
                List<PresetMode> modeList = new List<PresetMode>
                {
                    new PresetMode(PresetModeId.Reading, "Reading", 10, 5000, 255, 0, 0, AuraEffectId.Static),
                    new PresetMode(PresetModeId.Gaming, "Gaming", 100, 6500, 0, 0, 0, AuraEffectId.Cycle),
                    new PresetMode(PresetModeId.Night, "Night", 10, 2700, 255, 0, 0, AuraEffectId.Static),
                    new PresetMode(PresetModeId.Movie, "Movie", 10, 6000, 0, 255, 0, AuraEffectId.Static),
                    new PresetMode(PresetModeId.Music, "Music", 10, 3500, 0, 0, 0, AuraEffectId.Cycle),
                    new PresetMode(PresetModeId.User1, "User1", 1, 5500, 255, 255, 0, AuraEffectId.Static),
                    new PresetMode(PresetModeId.User2, "User2", 10, 4500, 0, 0, 255, AuraEffectId.Static),
                    new PresetMode(PresetModeId.Off, "Off", 0, 5000, 0, 0, 0, AuraEffectId.Dark),
                    new PresetMode(PresetModeId.Reading_Default, "Reading_Default", 10, 5000, 255, 0, 0, AuraEffectId.Static),
                    new PresetMode(PresetModeId.Gaming_Default, "Gaming_Default", 100, 6500, 0, 0, 0, AuraEffectId.Cycle),
                    new PresetMode(PresetModeId.Night_Default, "Night_Default", 10, 2700, 255, 0, 0, AuraEffectId.Static),
                    new PresetMode(PresetModeId.Movie_Default, "Movie_Default", 10, 6000, 0, 255, 0, AuraEffectId.Static),
                    new PresetMode(PresetModeId.Music_Default, "Music_Default", 10, 3500, 0, 0, 0, AuraEffectId.Cycle),
                    new PresetMode(PresetModeId.User1_Default, "User1_Default", 1, 5500, 255, 255, 0, AuraEffectId.Static),
                    new PresetMode(PresetModeId.User2_Default, "User2_Default", 10, 4500, 0, 0, 255, AuraEffectId.Static),
                    new PresetMode(PresetModeId.Off_Default, "Off_Default", 0, 5000, 0, 0, 0, AuraEffectId.Dark)
                };

                SavePresetModes(modeList, serialNum);

                return modeList;
            }

            /// <summary>
            /// Creates the default file when none exists, then reads and deserializes it. Any
            /// exception on the way, such as unreadable text or malformed JSON, is written to the
            /// console. The list is then replaced by a freshly created default list, which also
            /// overwrites the file.
            /// </summary>
            public static List<PresetMode> LoadPresetModes(string serialNum)
            {
                List<PresetMode> modeList = new List<PresetMode> { };
                try
                {
                    string jsonPath = GetPresetModesFilePath(serialNum);
                    if (!File.Exists(jsonPath))
                    {
                        CreatePresetModesFile(serialNum);
                    }
                    string jsonString = File.ReadAllText(jsonPath);
                    modeList = JsonSerializer.Deserialize<List<PresetMode>>(jsonString);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                    modeList = CreatePresetModesFile(serialNum);
                }
                return modeList;
            }

            /// <summary>
            /// Serializes the whole list and overwrites the device's file. Failures are written to
            /// the console and swallowed, so callers cannot tell whether the write succeeded; the
            /// in-memory list stays as it was either way.
            /// </summary>
            public static void SavePresetModes(List<PresetMode> modeList, string serialNum)
            {
                try
                {
                    string jsonPath = GetPresetModesFilePath(serialNum);
                    string jsonString = JsonSerializer.Serialize(modeList);
                    File.WriteAllText(jsonPath, jsonString);
                    
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex);
                }
            }
        }
        #endregion
    }
}
