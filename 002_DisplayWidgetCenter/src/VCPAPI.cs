/*
 * Reads and writes monitor settings over DDC/CI: each public getter or setter maps one setting to
 * a VCP code and passes it to one of two private helpers, which wait Set_Time milliseconds, call
 * DDCMethods and trace the result with the calling method's name. Several on/off settings share a
 * single VCP code as bit flags (ToggleSettings2), so they go through read-modify-write helpers
 * that change one bit and keep the rest. Behaviour branches on two pieces of static state kept
 * elsewhere: DisplayVariables.IsNewVCP picks between the newer and older code layouts, and
 * DeviceStatus.Series picks per-product-line codes and value mappings. GetVCPVersion derives a
 * new-layout flag from the version the monitor reports. The remaining methods make no monitor
 * calls and validate preset numbers or turn preset and input-source values into display strings.
 */
using System;
using System.Diagnostics;
using System.Linq;

namespace DisplayWidgetCenter
{
    /// <summary>
    /// Holds no instance state of its own; every method takes the monitor handle, and the only
    /// shared field is the static Set_Time delay, which applies to all instances at once.
    /// </summary>
    public class VCPAPI
    {
        #region Enumeration Definitions
        // OSD action options (close, show, up, down, right, left, enter, back)
        public enum OSDOperate {
            /// <summary>
            /// Values run from Close = 0 to Back = 7 in declaration order. SetOSDInstruction casts
            /// the chosen member straight to the VCP value, so reordering or inserting members
            /// changes what is sent to the monitor.
            /// </summary>
            Close = 0,
            Show,
            Up,
            Down,
            Right,
            Left,
            Enter,
            Back
        };

        /// <summary>
        /// Each member is one bit of the single VCP code VCPTable.ToggleSettings2, so several
        /// settings can be on at the same time. For example, VRR plus Sniper reads back as 0x1 |
        /// 0x4 = 0x5. Only SetToggleSettingsItem and GetToggleSettingsItem use these masks.
        /// </summary>
        [Flags]
        public enum ToggleSettings2 {
            VRR                    = 0x00000001,
            ASCR                   = 0x00000002,
            Sniper                 = 0x00000004,
            OLEDDisplaySaver       = 0x00000008,
            OLEDPixelCleaning      = 0x00000010,
            OLEDAdjustLogo         = 0x00000020,
            OLEDUniformBrightness  = 0x00000040
        };

        #endregion

        // default set delay time (ms)
        static int Set_Time = 20;


        #region VCP API Set
        // set vcp value with delay
        private bool SetVCPFeatureInternal(IntPtr hMonitor, uint dwVCPCode, uint dwNewValue) {
            // Every setter in the class ends here. The result is passed back unchanged, so callers
            // see whatever success value DDCMethods.SetVCPFeature reports.
            bool bRet = false;
            // The pause comes before the bus call, so two consecutive commands issued through
            // these helpers are always at least Set_Time (20 ms) apart, reads and writes alike.
            System.Threading.Thread.Sleep(Set_Time);
            bRet = DDCMethods.SetVCPFeature(hMonitor, dwVCPCode, dwNewValue);
            // Frame 1 is the method that called this helper. The log line is therefore tagged with
            // the public wrapper's name, or with SetToggleSettingsItem when a bit-flag setter goes
            // through it.
            string sCaller = new StackTrace().GetFrame(1).GetMethod().Name;
            Trace.WriteLine(String.Format("[DisplayWidgetCenter::{3}] Result: {0}, Code: 0x{1:X}, Value: {2}", bRet, dwVCPCode, dwNewValue, sCaller));
            return bRet;
        }

        /// <summary>
        /// Every getter in the class ends here. currentValue and maxValue are passed by ref
        /// straight into DDCMethods.DDCCIGetVCPFeature, so whatever they held before the call is
        /// overwritten only as far as that call writes them.
        /// </summary>
        private bool GetVCPFeatureInternal(IntPtr hMonitor, uint dwVCPCode, ref uint currentValue, ref uint maxValue) {
            bool bRet = false;
            System.Threading.Thread.Sleep(Set_Time);
            // The third argument is always 0 here, and no caller can change it.
            bRet = DDCMethods.DDCCIGetVCPFeature(hMonitor, dwVCPCode, 0, ref currentValue, ref maxValue);
            string sCaller = new StackTrace().GetFrame(1).GetMethod().Name;
            Trace.WriteLine(String.Format("[DisplayWidgetCenter::{4}] Result: {0}, Code: 0x{1:X}, Current: {2}, Max: {3}", bRet, dwVCPCode, currentValue, maxValue, sCaller));
            return bRet;
        }

        /// <summary>
        /// Changes one bit of a bit-flag VCP code and leaves the other bits as the monitor last
        /// reported them. It does no I/O and returns false when DisplayVariables.IsNewVCP is false.
        /// dwNewValue 0 clears the bit and 1 sets it; any other value leaves the read value
        /// unchanged but still writes it back.
        /// </summary>
        private bool SetToggleSettingsItem(IntPtr hMonitor, uint dwVCPCode, ToggleSettings2 item, uint dwNewValue)
        {
            bool bRet = false;
            uint currentValue = 0x0;
            uint maximumValue = 0x0;

            // The packed toggle code exists only in the newer layout, so older monitors skip both
            // the read and the write.
            if(DisplayVariables.IsNewVCP)
            { 
                // The write further down starts from currentValue, so this read has to come first.
                // If the write started from the initial 0x0, it would turn every other toggle off.
                bRet = GetVCPFeatureInternal(hMonitor, dwVCPCode, ref currentValue, ref maximumValue);
                if (bRet)
                {
                    // not read (DDC/CI: true is a failure): a write from zero would clear the other toggles
                    return false;
                }
                // Worked example: the read gives 0x5 (VRR and Sniper). Clearing VRR gives 0x5 &
                // ~0x1 = 0x4; setting ASCR instead gives 0x5 | 0x2 = 0x7.
                if(dwNewValue == 0)
                {
                    currentValue &= ~(uint)item;
                }
                else if(dwNewValue == 1)
                {
                    currentValue |= (uint)item;
                }
                // The whole merged word is written back in one command, so the bits that were not
                // targeted keep the values they had in the read.
                bRet = SetVCPFeatureInternal(hMonitor, dwVCPCode, currentValue);
            }
            
            return bRet;
        }

        /// <summary>
        /// Reads the shared toggle code and masks out one flag. statusValue is the masked bit
        /// itself, not shifted down to 0/1: Sniper on gives 4 and OLEDAdjustLogo on gives 0x20, so
        /// callers should test for non-zero instead of comparing with 1.
        /// </summary>
        private bool GetToggleSettingsItem(IntPtr hMonitor, uint dwVCPCode, ToggleSettings2 item, ref uint statusValue)
        {
            bool bRet = false;
            uint currentValue = 0x0;
            uint maximumValue = 0x0;
            // statusValue is reset before the layout check, so on older monitors it returns 0
            // together with false.
            statusValue = 0x0;

            if(DisplayVariables.IsNewVCP)
            {
                bRet = GetVCPFeatureInternal(hMonitor, dwVCPCode, ref currentValue, ref maximumValue);

                // The mask is applied whatever bRet is, so statusValue reflects whatever
                // currentValue holds after the read call.
                statusValue = currentValue & (uint)item;

                // Frame 1 here is the public getter (for example GetVRR), which adds a second log
                // line naming the specific toggle after the generic one written by
                // GetVCPFeatureInternal.
                string sCaller = new StackTrace().GetFrame(1).GetMethod().Name;
                Trace.WriteLine(String.Format("[DisplayWidgetCenter::{0}] Current: {1}", sCaller, statusValue));
            }
            
            return bRet;
        }

        // VCP:10  Brightness
        public bool SetBrightness(IntPtr hMonitor, uint dwNewValue) {
            // This and the other one-line setters add nothing beyond choosing the code: value
            // range checks, if any, are left to the monitor and to the caller.
            return SetVCPFeatureInternal(hMonitor, (uint)VCPTable.Brightness, dwNewValue);
        }

        // VCP:12  Contrast
        public bool SetContrast(IntPtr hMonitor, uint dwNewValue) {
            return SetVCPFeatureInternal(hMonitor, (uint)VCPTable.Contrast, dwNewValue);
        }

        // VCP:14  ColorTemp
        public bool SetColorTemp(IntPtr hMonitor, uint dwNewValue) {
            return SetVCPFeatureInternal(hMonitor, (uint)VCPTable.ColorTemp, dwNewValue);
        }

        // VCP:16  RedGain
        public bool SetRedGain(IntPtr hMonitor, uint dwNewValue) {
            return SetVCPFeatureInternal(hMonitor, (uint)VCPTable.RedGain, dwNewValue);
        }

        // VCP:18  GreenGain
        public bool SetGreenGain(IntPtr hMonitor, uint dwNewValue) {
            return SetVCPFeatureInternal(hMonitor, (uint)VCPTable.GreenGain, dwNewValue);
        }

        // VCP:1A  BlueGain
        public bool SetBlueGain(IntPtr hMonitor, uint dwNewValue) {
            return SetVCPFeatureInternal(hMonitor, (uint)VCPTable.BlueGain, dwNewValue);
        }

        // VCP:59  RedSaturation
        public bool SetRedSaturation(IntPtr hMonitor, uint dwNewValue) {
            return SetVCPFeatureInternal(hMonitor, (uint)VCPTable.RedSaturation, dwNewValue);
        }

        // VCP:5A  YellowSaturation
        public bool SetYellowSaturation(IntPtr hMonitor, uint dwNewValue) {
            return SetVCPFeatureInternal(hMonitor, (uint)VCPTable.YellowSaturation, dwNewValue);
        }

        // VCP:5B  GreenSaturation
        public bool SetGreenSaturation(IntPtr hMonitor, uint dwNewValue) {
            return SetVCPFeatureInternal(hMonitor, (uint)VCPTable.GreenSaturation, dwNewValue);
        }

        // VCP:5D  BlueSaturation
        public bool SetBlueSaturation(IntPtr hMonitor, uint dwNewValue) {
            return SetVCPFeatureInternal(hMonitor, (uint)VCPTable.BlueSaturation, dwNewValue);
        }

        // VCP:60  InputSelect
        public bool SetInputSelect(IntPtr hMonitor, uint dwNewValue) {
            return SetVCPFeatureInternal(hMonitor, (uint)VCPTable.InputSelect, dwNewValue);
        }

        // VCP:6B  Backlight
        public bool SetBacklight(IntPtr hMonitor, uint dwNewValue) {
            return SetVCPFeatureInternal(hMonitor, (uint)VCPTable.Backlight, dwNewValue);
        }

        // VCP:6C  BlackLevelRed
        public bool SetBlackLevelRed(IntPtr hMonitor, uint dwNewValue) {
            return SetVCPFeatureInternal(hMonitor, (uint)VCPTable.BlackLevelRed, dwNewValue);
        }

        // VCP:6E  BlackLevelGreen
        public bool SetBlackLevelGreen(IntPtr hMonitor, uint dwNewValue) {
            return SetVCPFeatureInternal(hMonitor, (uint)VCPTable.BlackLevelGreen, dwNewValue);
        }

        // VCP:70  BlackLevelBlue
        public bool SetBlackLevelBlue(IntPtr hMonitor, uint dwNewValue) {
            return SetVCPFeatureInternal(hMonitor, (uint)VCPTable.BlackLevelBlue, dwNewValue);
        }

        // VCP:87  Sharpness
        public bool SetSharpness(IntPtr hMonitor, uint dwNewValue) {
            return SetVCPFeatureInternal(hMonitor, (uint)VCPTable.Sharpness, dwNewValue);
        }

        // VCP:72  Gamma
        public bool SetGamma(IntPtr hMonitor, uint dwNewValue) {
            return SetVCPFeatureInternal(hMonitor, (uint)VCPTable.Gamma, dwNewValue);
        }

        // VCP:8A  Saturation
        public bool SetSaturation(IntPtr hMonitor, uint dwNewValue) {
            return SetVCPFeatureInternal(hMonitor, (uint)VCPTable.Saturation, dwNewValue);
        }

        // VCP:90  Hue
        public bool SetHue(IntPtr hMonitor, uint dwNewValue) {
            return SetVCPFeatureInternal(hMonitor, (uint)VCPTable.Hue, dwNewValue);
        }

        // VCP:AA  Orientation
        public bool SetOrientation(IntPtr hMonitor, uint dwNewValue) {
            return SetVCPFeatureInternal(hMonitor, (uint)VCPTable.Orientation, dwNewValue);
        }

        // VCP:CC  Language
        public bool SetLanguage(IntPtr hMonitor, uint dwNewValue) {
            return SetVCPFeatureInternal(hMonitor, (uint)VCPTable.Language, dwNewValue);
        }

        // VCP:DC  SplendidModes
        public bool SetSplendid(IntPtr hMonitor, uint dwNewValue) {
            // ProArt monitors keep their presets under the literal code 0xE3 instead of
            // VCPTable.SplendidMode, and use a different value encoding, so the series check comes
            // before any value mapping.
            if (DeviceStatus.Series == ProductLine.ProArt)
            {
                // for ProArt (VCP:E3)
                if (dwNewValue != 0x1400 && dwNewValue != 0x1401 && dwNewValue != 0x1402 && dwNewValue != 0x1403 && dwNewValue != 0x1404)
                {
                    // Plain preset numbers are moved into the high byte, which is the byte
                    // GetSplendidModeFromTable reads for non-HDR ProArt values. Example: 0x5
                    // becomes 0x500, and that table maps (0x500 & 0xFF00) >> 8 = 5 to "sRGB ". The
                    // five listed values are already full codes and are sent unshifted.
                    dwNewValue = dwNewValue << 8;
                }
                // No range check is made on this path, so a value already shifted by the caller
                // would be shifted a second time.
                return SetVCPFeatureInternal(hMonitor, 0xE3, dwNewValue);
            }
            else
            {
                // for old models with sRGB calibration
                // skip 100cd mode, extend to sRGB CAL mode
                if (DeviceStatus.Series == ProductLine.Gaming && DisplayVariables.IsSRGBCalibration && dwNewValue == 3)
                {
                    // On Gaming monitors with the sRGB calibration flag, preset 3 is sent as 0xA.
                    // CheckAndSetSRGBMode does the reverse mapping on read-back, so both must
                    // change together.
                    dwNewValue = 0xA;
                }
                // Series other than ProArt, and Gaming values other than 3, are sent unchanged to
                // VCPTable.SplendidMode.
                return SetVCPFeatureInternal(hMonitor, (uint)VCPTable.SplendidMode, dwNewValue);
            }
        }

        // VCP:E0  OD
        public bool SetOD(IntPtr hMonitor, uint dwNewValue) {
            return SetVCPFeatureInternal(hMonitor, (uint)VCPTable.OD, dwNewValue);
        }

        // VCP:E1  ASCR
        public bool SetASCR(IntPtr hMonitor, uint dwNewValue) {
            // ASCR lives in two places depending on the layout: bit 1 of the packed toggle code on
            // newer monitors, or its own code VCPTable.ASCR on older ones. GetASCR follows the
            // same split.
            if (DisplayVariables.IsNewVCP)
            {
                // VRR ItemBit:  Bit 0
                // ASCR bit:  Bit 1
                // Sniper bit:  Bit 2
                // OLEDDisplaySaver bit:  Bit 3
                // OLEDPixelCleaning bit:  Bit 4
                // OLEDAdjustLogo bit:  Bit 5
                // OLEDUniformBrightness bit:  Bit 6
                return SetToggleSettingsItem(hMonitor, (uint)VCPTable.ToggleSettings2, ToggleSettings2.ASCR, dwNewValue);
            }
            else
            {
                // On the older layout the caller's value is written as a whole code value, not as
                // a bit, so values other than 0/1 reach the monitor unchanged here.
                return SetVCPFeatureInternal(hMonitor, (uint)VCPTable.ASCR, dwNewValue);
            }
        }

        // VCP:E2  HDR Curve
        public bool SetHDRCurve(IntPtr hMonitor, uint dwNewValue)
        {
            bool bRet = false;
            // The newer layout uses VCPTable.HDR; older monitors use the literal code 0xF8. GetHDR
            // makes the same choice, so reads and writes stay paired.
            if (DisplayVariables.IsNewVCP)
            {
                bRet = SetVCPFeatureInternal(hMonitor, (uint)VCPTable.HDR, dwNewValue);
            }
            else
            {
                // VCP:F8 HDR Gamma on older models
                bRet = SetVCPFeatureInternal(hMonitor, 0xF8, dwNewValue);
            }
            return bRet;
        }

        // VCP:E3  Crosshair
        public bool SetCrosshair(IntPtr hMonitor, uint dwNewValue) {
            return SetVCPFeatureInternal(hMonitor, (uint)VCPTable.Crosshair, dwNewValue);
        }

        // VCP:E4  Timer
        public bool SetTimer(IntPtr hMonitor, uint dwNewValue) {
            return SetVCPFeatureInternal(hMonitor, (uint)VCPTable.Timer, dwNewValue);
        }

        // VCP:E4  ProArt Input Range
        public bool SetProArtInputRange(IntPtr hMonitor, uint dwNewValue) {
            return SetVCPFeatureInternal(hMonitor, (uint)VCPTable.ProArtInputRange, dwNewValue);
        }

        // VCP:E5  ShadowBoost
        public bool SetShadowBoost(IntPtr hMonitor, uint dwNewValue) {
            return SetVCPFeatureInternal(hMonitor, (uint)VCPTable.ShadowBoost, dwNewValue);
        }

        // VCP:E6  Blue Light Filter
        public bool SetBlueLightFilter(IntPtr hMonitor, uint dwNewValue) {
            return SetVCPFeatureInternal(hMonitor, (uint)VCPTable.BlueLightFilter, dwNewValue);
        }

        // VCP:E7  DisplayAlignment
        public bool SetDisplayAlignment(IntPtr hMonitor, uint dwNewValue) {
            return SetVCPFeatureInternal(hMonitor, (uint)VCPTable.DisplayAlignment, dwNewValue);
        }

        // VCP:E8  Game Plus Position
        public bool SetGamePlusPosition(IntPtr hMonitor, uint dwNewValue) {
            return SetVCPFeatureInternal(hMonitor, (uint)VCPTable.GamePlusPosition, dwNewValue);
        }

        // VCP:EA  FPSCounter
        public bool SetFPSCounter(IntPtr hMonitor, uint dwNewValue) {
            return SetVCPFeatureInternal(hMonitor, (uint)VCPTable.FPSCounter, dwNewValue);
        }

        // VCP:EB  OSD Instruction code
        public bool SetOSDInstruction(IntPtr hMonitor, OSDOperate behavior) {
            // The enum value is the VCP value, for example OSDOperate.Enter is sent as 6.
            return SetVCPFeatureInternal(hMonitor, (uint)VCPTable.OSDInstruction, (uint)behavior);
        }

        // VCP:EC  Reset
        public bool SetReset(IntPtr hMonitor, uint dwNewValue) {
            return SetVCPFeatureInternal(hMonitor, (uint)VCPTable.Reset, dwNewValue);
        }

        // VCP:EE  Power Saving
        public bool SetPowerSaving(IntPtr hMonitor, uint dwNewValue)
        {
            // The code depends on the layout: newer monitors are written at VCPTable.ASCR and
            // older ones at VCPTable.PowerSaving. GetPowerSaving reads from the same pair.
            if (DisplayVariables.IsNewVCP)
            {
                return SetVCPFeatureInternal(hMonitor, (uint)VCPTable.ASCR, dwNewValue);
            }
            else
            {
                return SetVCPFeatureInternal(hMonitor, (uint)VCPTable.PowerSaving, dwNewValue);
            }
        }

        // VCP:ED  Rest Reminder
        public bool SetRestReminder(IntPtr hMonitor, uint dwNewValue) {
            return SetVCPFeatureInternal(hMonitor, (uint)VCPTable.RestReminder, dwNewValue);
        }

        // VCP:F2  AuraSync
        public bool SetAuraSync(IntPtr hMonitor, uint dwNewValue) {
            return SetVCPFeatureInternal(hMonitor, (uint)VCPTable.AuraSync, dwNewValue);
        }

        // VCP:F2  BlackLevelSignal
        public bool SetBlackLevelSignal(IntPtr hMonitor, uint dwNewValue) {
            return SetVCPFeatureInternal(hMonitor, (uint)VCPTable.BlackLevelSignal, dwNewValue);
        }

        // VCP:F3  KVMMode
        public bool SetKVMMode(IntPtr hMonitor, uint dwNewValue) {
            return SetVCPFeatureInternal(hMonitor, (uint)VCPTable.KVMMode, dwNewValue);
        }

        // VCP:F4  PIPPBPMode
        public bool SetPIPPBPMode(IntPtr hMonitor, uint dwNewValue) {
            return SetVCPFeatureInternal(hMonitor, (uint)VCPTable.PIPPBPMode, dwNewValue);
        }

        // VCP:F5  PIPPBPSource
        public bool SetPIPPBPSource(IntPtr hMonitor, uint dwNewValue) {
            return SetVCPFeatureInternal(hMonitor, (uint)VCPTable.PIPPBPSource, dwNewValue);
        }

        // VCP:F6  PIPPBPColorSetting
        public bool SetPIPPBPColorSetting(IntPtr hMonitor, uint dwNewValue) {
            return SetVCPFeatureInternal(hMonitor, (uint)VCPTable.PIPPBPColorSetting, dwNewValue);
        }

        // VCP:F9  OLEDScreenMove
        public bool SetOLEDScreenMove(IntPtr hMonitor, uint dwNewValue) {
            // Screen-move control is sent only on the newer layout.
            if (DisplayVariables.IsNewVCP)
            {
                return SetVCPFeatureInternal(hMonitor, (uint)VCPTable.OLEDScreenMove, dwNewValue);
            }
            else
            {
                // On older monitors nothing is sent and false is returned, the same result a
                // caller would see from a failed write.
                return false;
            }
        }

        // VCP:F8  OLEDReminder
        public bool SetOLEDReminder(IntPtr hMonitor, uint dwNewValue)
        {
            return SetVCPFeatureInternal(hMonitor, (uint)VCPTable.OLEDReminder, dwNewValue);
        }


        // VCP:FD   VRR
        public bool SetVRR(IntPtr hMonitor, uint dwNewValue)
        {
            // VRR ItemBit:  Bit 0
            // ASCR bit:  Bit 1
            // Sniper bit:  Bit 2
            // OLEDDisplaySaver bit:  Bit 3
            // OLEDPixelCleaning bit:  Bit 4
            // OLEDAdjustLogo bit:  Bit 5
            // OLEDUniformBrightness bit:  Bit 6
            return SetToggleSettingsItem(hMonitor, (uint)VCPTable.ToggleSettings2, ToggleSettings2.VRR, dwNewValue);
        }

        // VCP:FD   HDR Preview
        public bool SetHDRPreview(IntPtr hMonitor, uint dwNewValue)
        {
            // HDR Preview shares the VRR item bit (Bit 0) of VCP:FD
            return SetToggleSettingsItem(hMonitor, (uint)VCPTable.ToggleSettings2, ToggleSettings2.VRR, dwNewValue);
        }

        // VCP:FD   Sniper
        public bool SetSniperOn(IntPtr hMonitor, uint dwNewValue)
        {
            // Goes through the read-modify-write path, so on older monitors it returns false
            // without touching the bus.
            return SetToggleSettingsItem(hMonitor, (uint)VCPTable.ToggleSettings2, ToggleSettings2.Sniper, dwNewValue);
        }

        // VCP:FD   OLED Display Saver
        public bool SetOLEDDisplaySaver(IntPtr hMonitor, uint dwNewValue)
        {
            return SetToggleSettingsItem(hMonitor, (uint)VCPTable.ToggleSettings2, ToggleSettings2.OLEDDisplaySaver, dwNewValue);
        }

        // VCP:FD   OLED Pixel Cleaning
        public bool SetOLEDPixelCleaning(IntPtr hMonitor, uint dwNewValue)
        {
            return SetToggleSettingsItem(hMonitor, (uint)VCPTable.ToggleSettings2, ToggleSettings2.OLEDPixelCleaning, dwNewValue);
        }

        // VCP:FD   OLED Adjust Logo
        public bool SetOLEDAdjustLogo(IntPtr hMonitor, uint dwNewValue)
        {
            return SetToggleSettingsItem(hMonitor, (uint)VCPTable.ToggleSettings2, ToggleSettings2.OLEDAdjustLogo, dwNewValue);
        }

        // VCP:FD   OLED Uniform Brightness
        public bool SetOLEDUniformBrightness(IntPtr hMonitor, uint dwNewValue)
        {
            return SetToggleSettingsItem(hMonitor, (uint)VCPTable.ToggleSettings2, ToggleSettings2.OLEDUniformBrightness, dwNewValue);
        }

        #endregion


        #region VCP API Get
        // VCP:10  Brightness
        public bool GetBrightness(IntPtr hMonitor, ref uint currentValue, ref uint maxValue) {
            // Like the other plain getters, this passes back the helper's result untouched; the
            // ref outputs hold whatever the read produced, with no range clamping.
            return GetVCPFeatureInternal(hMonitor, (uint)VCPTable.Brightness, ref currentValue, ref maxValue);
        }

        // VCP:12  Contrast
        public bool GetContrast(IntPtr hMonitor, ref uint currentValue, ref uint maxValue) {
            return GetVCPFeatureInternal(hMonitor, (uint)VCPTable.Contrast, ref currentValue, ref maxValue);
        }

        // VCP:14  ColorTemp
        public bool GetColorTemp(IntPtr hMonitor, ref uint currentValue, ref uint maxValue) {
            return GetVCPFeatureInternal(hMonitor, (uint)VCPTable.ColorTemp, ref currentValue, ref maxValue);
        }

        // VCP:16  RedGain
        public bool GetRedGain(IntPtr hMonitor, ref uint currentValue, ref uint maxValue) {
            return GetVCPFeatureInternal(hMonitor, (uint)VCPTable.RedGain, ref currentValue, ref maxValue);
        }

        // VCP:18  GreenGain
        public bool GetGreenGain(IntPtr hMonitor, ref uint currentValue, ref uint maxValue) {
            return GetVCPFeatureInternal(hMonitor, (uint)VCPTable.GreenGain, ref currentValue, ref maxValue);
        }

        // VCP:1A  BlueGain
        public bool GetBlueGain(IntPtr hMonitor, ref uint currentValue, ref uint maxValue) {
            return GetVCPFeatureInternal(hMonitor, (uint)VCPTable.BlueGain, ref currentValue, ref maxValue);
        }

        // VCP:59  RedSaturation
        public bool GetRedSaturation(IntPtr hMonitor, ref uint currentValue, ref uint maxValue) {
            return GetVCPFeatureInternal(hMonitor, (uint)VCPTable.RedSaturation, ref currentValue, ref maxValue);
        }

        // VCP:5A  YellowSaturation
        public bool GetYellowSaturation(IntPtr hMonitor, ref uint currentValue, ref uint maxValue) {
            return GetVCPFeatureInternal(hMonitor, (uint)VCPTable.YellowSaturation, ref currentValue, ref maxValue);
        }

        // VCP:5B  GreenSaturation
        public bool GetGreenSaturation(IntPtr hMonitor, ref uint currentValue, ref uint maxValue) {
            return GetVCPFeatureInternal(hMonitor, (uint)VCPTable.GreenSaturation, ref currentValue, ref maxValue);
        }

        // VCP:5D  BlueSaturation
        public bool GetBlueSaturation(IntPtr hMonitor, ref uint currentValue, ref uint maxValue) {
            return GetVCPFeatureInternal(hMonitor, (uint)VCPTable.BlueSaturation, ref currentValue, ref maxValue);
        }

        // VCP:60  InputSelect
        public bool GetInputSelect(IntPtr hMonitor, ref uint currentValue, ref uint maxValue) {
            return GetVCPFeatureInternal(hMonitor, (uint)VCPTable.InputSelect, ref currentValue, ref maxValue);
        }

        // VCP:6B  Backlight
        public bool GetBacklight(IntPtr hMonitor, ref uint currentValue, ref uint maxValue) {
            return GetVCPFeatureInternal(hMonitor, (uint)VCPTable.Backlight, ref currentValue, ref maxValue);
        }

        // VCP:6C  BlackLevelRed
        public bool GetBlackLevelRed(IntPtr hMonitor, ref uint currentValue, ref uint maxValue) {
            return GetVCPFeatureInternal(hMonitor, (uint)VCPTable.BlackLevelRed, ref currentValue, ref maxValue);
        }

        // VCP:6E  BlackLevelGreen
        public bool GetBlackLevelGreen(IntPtr hMonitor, ref uint currentValue, ref uint maxValue) {
            return GetVCPFeatureInternal(hMonitor, (uint)VCPTable.BlackLevelGreen, ref currentValue, ref maxValue);
        }

        // VCP:70  BlackLevelBlue
        public bool GetBlackLevelBlue(IntPtr hMonitor, ref uint currentValue, ref uint maxValue) {
            return GetVCPFeatureInternal(hMonitor, (uint)VCPTable.BlackLevelBlue, ref currentValue, ref maxValue);
        }

        // VCP:72  Gamma
        public bool GetGamma(IntPtr hMonitor, ref uint currentValue, ref uint maxValue) {
            return GetVCPFeatureInternal(hMonitor, (uint)VCPTable.Gamma, ref currentValue, ref maxValue);
        }

        // VCP:87  Sharpness
        public bool GetSharpness(IntPtr hMonitor, ref uint currentValue, ref uint maxValue) {
            return GetVCPFeatureInternal(hMonitor, (uint)VCPTable.Sharpness, ref currentValue, ref maxValue);
        }

        // VCP:8A  Saturation
        public bool GetSaturation(IntPtr hMonitor, ref uint currentValue, ref uint maxValue) {
            return GetVCPFeatureInternal(hMonitor, (uint)VCPTable.Saturation, ref currentValue, ref maxValue);
        }

        // VCP:90  Hue
        public bool GetHue(IntPtr hMonitor, ref uint currentValue, ref uint maxValue) {
            bool bRet = false;
            // The read result is kept and returned as is, even when maxValue is replaced just
            // below.
            bRet = GetVCPFeatureInternal(hMonitor, (uint)VCPTable.Hue, ref currentValue, ref maxValue);
            // A maximum of 0 would leave nothing for a slider to range over, so 100 is put in its
            // place. bRet is still returned unchanged, so callers cannot tell that this fallback
            // was used.
            if (maxValue == 0)
            {
                maxValue = 100;
                Trace.WriteLine("[DisplayWidgetCenter::GetHue] Error, Reset Hue to 100");
            }
            return bRet;
        }

        // VCP:AA  Orientation
        public bool GetOrientation(IntPtr hMonitor, ref uint currentValue, ref uint maxValue) {
            return GetVCPFeatureInternal(hMonitor, (uint)VCPTable.Orientation, ref currentValue, ref maxValue);
        }

        // VCP:E0  OD
        public bool GetOD(IntPtr hMonitor, ref uint currentValue, ref uint maxValue) {
            bool bRet = false;
            bRet = GetVCPFeatureInternal(hMonitor, (uint)VCPTable.OD, ref currentValue, ref maxValue);

            // On the older layout the reported maximum is capped at 5, for example 8 becomes 5.
            // Newer monitors keep whatever they report unless it is 0.
            if (!DisplayVariables.IsNewVCP && maxValue >= 5)
            {
                maxValue = 5;
            }
            // This applies on both layouts: a maximum of 0 becomes 5. Together with the cap above,
            // older monitors always end up with a maximum of 5.
            if (maxValue == 0)
            {
                maxValue = 5;
                Trace.WriteLine("[DisplayWidgetCenter::GetOD] Reset OD to 5");
            }
            return bRet;
        }

        // VCP:E2  HDR
        public bool GetHDR(IntPtr hMonitor, ref uint currentValue, ref uint maxValue)
        {
            // older models use VCP:F8
            bool bRet = false;
            // This must stay paired with SetHDRCurve, which writes to the same two codes under the
            // same condition.
            if (DisplayVariables.IsNewVCP)
            {
                bRet = GetVCPFeatureInternal(hMonitor, (uint)VCPTable.HDR, ref currentValue, ref maxValue);
            }
            else
            {
                bRet = GetVCPFeatureInternal(hMonitor, 0xF8, ref currentValue, ref maxValue);
            }
            return bRet;
        }

        // VCP:E3  Crosshair
        public bool GetCrosshair(IntPtr hMonitor, ref uint currentValue, ref uint maxValue) {
            return GetVCPFeatureInternal(hMonitor, (uint)VCPTable.Crosshair, ref currentValue, ref maxValue);
        }

        // VCP:E4  Timer
        public bool GetTimer(IntPtr hMonitor, ref uint currentValue, ref uint maxValue) {
            return GetVCPFeatureInternal(hMonitor, (uint)VCPTable.Timer, ref currentValue, ref maxValue);
        }

        // VCP:E4  ProArt Input Range
        public bool GetProArtInputRange(IntPtr hMonitor, ref uint currentValue, ref uint maxValue) {
            return GetVCPFeatureInternal(hMonitor, (uint)VCPTable.ProArtInputRange, ref currentValue, ref maxValue);
        }

        // VCP:E5  ShadowBoost
        public bool GetShadowBoost(IntPtr hMonitor, ref uint currentValue, ref uint maxValue) {
            return GetVCPFeatureInternal(hMonitor, (uint)VCPTable.ShadowBoost, ref currentValue, ref maxValue);
        }


        // VCP:E6  Blue Light Filter
        public bool GetBlueLightFilter(IntPtr hMonitor, ref uint currentValue, ref uint maxValue) {
            return GetVCPFeatureInternal(hMonitor, (uint)VCPTable.BlueLightFilter, ref currentValue, ref maxValue);
        }

        // VCP:E7  DisplayAlignment
        public bool GetDisplayAlignment(IntPtr hMonitor, ref uint currentValue, ref uint maxValue) {
            return GetVCPFeatureInternal(hMonitor, (uint)VCPTable.DisplayAlignment, ref currentValue, ref maxValue);
        }

        // VCP:E8  Game Plus Position
        public bool GetGamePlusPosition(IntPtr hMonitor, ref uint currentValue, ref uint maxValue) {
            return GetVCPFeatureInternal(hMonitor, (uint)VCPTable.GamePlusPosition, ref currentValue, ref maxValue);
        }

        // VCP:EA  FPSCounter
        public bool GetFPSCounter(IntPtr hMonitor, ref uint currentValue, ref uint maxValue) {
            return GetVCPFeatureInternal(hMonitor, (uint)VCPTable.FPSCounter, ref currentValue, ref maxValue);
        }


        /// <summary>
        /// Reads from the same codes SetPowerSaving writes: VCPTable.ASCR on the newer layout and
        /// VCPTable.PowerSaving otherwise.
        /// </summary>
        public bool GetPowerSaving(IntPtr hMonitor, ref uint currentValue, ref uint maxValue)
        {
            // VCP:E1  ASCR
            bool bRet = false;
            if (DisplayVariables.IsNewVCP)
            {
                bRet = GetVCPFeatureInternal(hMonitor, (uint)VCPTable.ASCR, ref currentValue, ref maxValue);
            }
            else
            {
                bRet = GetVCPFeatureInternal(hMonitor, (uint)VCPTable.PowerSaving, ref currentValue, ref maxValue);
            }
            return bRet;
        }


        public bool GetRestReminder(IntPtr hMonitor, ref uint currentValue, ref uint maxValue) {
            return GetVCPFeatureInternal(hMonitor, (uint)VCPTable.RestReminder, ref currentValue, ref maxValue);
        }

        public bool GetMonitorSupport(IntPtr hMonitor, ref uint currentValue, ref uint maxValue)
        {
            // Returns the raw value of the code that GetVCPVersion decodes into version and
            // revision.
            return GetVCPFeatureInternal(hMonitor, (uint)VCPTable.MonitorSupport, ref currentValue, ref maxValue);
        }

        /// <summary>
        /// Asks the monitor which VCP layout it supports. The version is the high byte of the
        /// reported maximum and the revision is the low byte; only version 2 counts as the newer
        /// layout. The result goes into the isNewVCP out parameter and is not stored anywhere by
        /// this method.
        /// </summary>
        public bool GetVCPVersion(IntPtr hMonitor, ref uint version, ref uint revision, ref bool isNewVCP)
        {
            uint currentValue = 0;
            uint maxValue = 0;
            bool bRet = false;

            // The monitor's answer is carried in maxValue; currentValue is read but not used.
            bRet = GetVCPFeatureInternal(hMonitor, (uint)VCPTable.MonitorSupport, ref currentValue, ref maxValue);
            // Worked example: a maxValue of 0x0201 gives version (0x0201 & 0xFF00) >> 8 = 2 and
            // revision 0x01 = 1, which makes isNewVCP true.
            version = (maxValue & 0xFF00) >> 8;
            revision = maxValue & 0xFF;
            Trace.WriteLine("[DisplayWidgetCenter::GetVCPVersion] Version: " + version.ToString() + ",  Revision: " + revision.ToString());
            // The test is for equality, so version 3 or higher is treated as the older layout as
            // well, the same as version 1.
            if(version != 2)
            {
                isNewVCP = false;
            }
            else
            {
                isNewVCP = true;
            }
            Trace.WriteLine(String.Format("[DisplayWidgetCenter::GetVCPVersion] IsNewVCP: {0}, Version: {1}, Revision: {2}", isNewVCP, version, revision));

            // isNewVCP is set even when the read fails. In that case it is derived from whatever
            // maxValue ended up holding, which is false if the read left it at 0.
            return bRet;
        }

        #region ROG Strix XG259Q specific implement
        public bool GetAuraSync(IntPtr hMonitor, ref uint currentValue, ref uint maxValue) {
            return GetVCPFeatureInternal(hMonitor, (uint)VCPTable.AuraSync, ref currentValue, ref maxValue);
        }
        #endregion

        public bool GetBlackLevelSignal(IntPtr hMonitor, ref uint currentValue, ref uint maxValue) {
            return GetVCPFeatureInternal(hMonitor, (uint)VCPTable.BlackLevelSignal, ref currentValue, ref maxValue);
        }

        /// <summary>
        /// Decodes the firmware code into two values: fwVersion is the reported maximum in full,
        /// and panelID is the low byte of the current value.
        /// </summary>
        public bool GetFWVersion(IntPtr hMonitor, ref uint fwVersion, ref uint panelID)
        {
            bool bRet = false;
            uint currentValue = 0;
            uint maxValue = 0;

            // Older monitors do no read at all; both outputs become 0 and the method returns
            // false.
            if (DisplayVariables.IsNewVCP)
            {
                bRet = GetVCPFeatureInternal(hMonitor, (uint)VCPTable.FWVersion, ref currentValue, ref maxValue);
                fwVersion = maxValue;
                // Example: a current value of 0x1234 gives panelID 0x34. The upper bits are
                // dropped.
                panelID = currentValue & 0xFF;
            }
            else
            {
                fwVersion = 0;
                panelID = 0;
            }
            Trace.WriteLine(String.Format("[DisplayWidgetCenter::GetVCPVersion] FWVersion: {0}, PanelID: {1}", fwVersion, panelID));

            return bRet;
        }

        // VCP:CC  Language
        public bool GetLanguage(IntPtr hMonitor, ref uint currentValue, ref uint maxValue) {
            return GetVCPFeatureInternal(hMonitor, (uint)VCPTable.Language, ref currentValue, ref maxValue);
        }

        // VCP:DC  SplendidModes
        public bool GetSplendid(IntPtr hMonitor, ref uint currentValue, ref uint maxValue) {
            // Must stay paired with SetSplendid. ProArt values read from 0xE3 arrive in the
            // high-byte or full-code form that GetSplendidModeFromTable expects for that series.
            if (DeviceStatus.Series == ProductLine.ProArt)
            {
                // for ProArt modes (VCP:E3)
                return GetVCPFeatureInternal(hMonitor, 0xE3, ref currentValue, ref maxValue);
            }
            else
            {
                // for other series
                return GetVCPFeatureInternal(hMonitor, (uint)VCPTable.SplendidMode, ref currentValue, ref maxValue);
            }
        }

        #region BRIVERIA MO34QCM specific command
        // VCP:F3  KVMMode
        public bool GetKVMMode(IntPtr hMonitor, ref uint currentValue, ref uint maxValue) {
            return GetVCPFeatureInternal(hMonitor, (uint)VCPTable.KVMMode, ref currentValue, ref maxValue);
        }

        // VCP:F4  PIPPBPMode
        public bool GetPIPPBPMode(IntPtr hMonitor, ref uint currentValue, ref uint maxValue) {
            return GetVCPFeatureInternal(hMonitor, (uint)VCPTable.PIPPBPMode, ref currentValue, ref maxValue);
        }

        // VCP:F5  PIPPBPSource
        public bool GetPIPPBPSource(IntPtr hMonitor, ref uint currentValue, ref uint maxValue) {
            return GetVCPFeatureInternal(hMonitor, (uint)VCPTable.PIPPBPSource, ref currentValue, ref maxValue);
        }

        // VCP:F6  PIPPBPColorSetting
        public bool GetPIPPBPColorSetting(IntPtr hMonitor, ref uint currentValue, ref uint maxValue) {
            return GetVCPFeatureInternal(hMonitor, (uint)VCPTable.PIPPBPColorSetting, ref currentValue, ref maxValue);
        }
        #endregion

        #region OLED model specific commands
        // VCP:F8  OLEDReminder
        public bool GetOLEDReminder(IntPtr hMonitor, ref uint currentValue, ref uint maxValue)
        {
            return GetVCPFeatureInternal(hMonitor, (uint)VCPTable.OLEDReminder, ref currentValue, ref maxValue);
        }

        // VCP:F9  OLEDScreenMove
        public bool GetOLEDScreenMove(IntPtr hMonitor, ref uint currentValue, ref uint maxValue)
        {
            return GetVCPFeatureInternal(hMonitor, (uint)VCPTable.OLEDScreenMove, ref currentValue, ref maxValue);
        }
        #endregion

        // VCP:FD  ToggleSettings2
        public bool GetToggleSettings2(IntPtr hMonitor, ref uint currentValue, ref uint maxValue) {
            bool bRet = false;
            // Returns the whole packed word without masking, for callers that need all the toggle
            // bits at once. On older monitors it returns false and leaves the ref arguments
            // untouched.
            if (DisplayVariables.IsNewVCP)
            {
                bRet = GetVCPFeatureInternal(hMonitor, (uint)VCPTable.ToggleSettings2, ref currentValue, ref maxValue);
            }
            return bRet;
        }

        // VCP:FD  VRR
        public bool GetVRR(IntPtr hMonitor, ref uint statusValue)
        {
            // statusValue is 1 or 0 for this flag, because VRR is bit 0. Other toggles return
            // their own bit value (for example Sniper returns 4).
            return GetToggleSettingsItem(hMonitor, (uint)VCPTable.ToggleSettings2, ToggleSettings2.VRR, ref statusValue);
        }


        // VCP:FD  HDR Preview
        public bool GetHDRPreview(IntPtr hMonitor, ref uint statusValue)
        {
            // HDR Preview shares the VRR item bit (Bit 0) of VCP:FD
            return GetToggleSettingsItem(hMonitor, (uint)VCPTable.ToggleSettings2, ToggleSettings2.VRR, ref statusValue);
        }

        // VCP:FD  ASCR
        public bool GetASCR(IntPtr hMonitor, ref uint statusValue)
        {
            // On the newer layout statusValue is the masked bit 0x2 when ASCR is on. On the older
            // layout it is the raw value of VCPTable.ASCR, so the two layouts report "on" with
            // different numbers.
            if (DisplayVariables.IsNewVCP)
            {
                return GetToggleSettingsItem(hMonitor, (uint)VCPTable.ToggleSettings2, ToggleSettings2.ASCR, ref statusValue);
            }
            else
            {
                // old command VCP:E1
                uint maxValue = 0;
                // The maximum is read into a local and thrown away, because this overload exposes
                // only the current value.
                return GetVCPFeatureInternal(hMonitor, (uint)VCPTable.ASCR, ref statusValue, ref maxValue);
            }
        }

        // VCP:FD  Sniper
        public bool GetSniperON(IntPtr hMonitor, ref uint statusValue)
        {
            // A set Sniper flag is reported as 4, not 1, because the mask is not shifted down.
            return GetToggleSettingsItem(hMonitor, (uint)VCPTable.ToggleSettings2, ToggleSettings2.Sniper, ref statusValue);
        }

        // VCP:FD   OLEDDisplaySaver
        public bool GetOLEDDisplaySaver(IntPtr hMonitor, ref uint statusValue)
        {
            return GetToggleSettingsItem(hMonitor, (uint)VCPTable.ToggleSettings2, ToggleSettings2.OLEDDisplaySaver, ref statusValue);
        }

        // VCP:FD   OLEDPixelCleaning
        public bool GetOLEDPixelCleaning(IntPtr hMonitor, ref uint statusValue)
        {
            return GetToggleSettingsItem(hMonitor, (uint)VCPTable.ToggleSettings2, ToggleSettings2.OLEDPixelCleaning, ref statusValue);
        }

        // VCP:FD   OLEDAdjustLogo
        public bool GetOLEDAdjustLogo(IntPtr hMonitor, ref uint statusValue)
        {
            return GetToggleSettingsItem(hMonitor, (uint)VCPTable.ToggleSettings2, ToggleSettings2.OLEDAdjustLogo, ref statusValue);
        }

        // VCP:FD   OLEDUniformBrightness
        public bool GetOLEDUniformBrightness(IntPtr hMonitor, ref uint statusValue)
        {
            return GetToggleSettingsItem(hMonitor, (uint)VCPTable.ToggleSettings2, ToggleSettings2.OLEDUniformBrightness, ref statusValue);
        }
        #endregion

        // check vCode is BRIVERIA private VCP Code
        public bool IsBRIVERIAVendor(uint vCode) {
            // Returns true when vCode falls inside one of several inclusive four-value ranges, for
            // example 0x55–0x58 or 0xF5–0xF8. No monitor call is made.
            bool bRet = false;

            // Code 0 is rejected before the range checks. No range includes 0, so this only
            // shortens that one case.
            if (vCode == 0)
                return bRet;

            // Worked example: 0x56 is inside 0x55–0x58 and returns true; 0x59 is in no range and
            // returns false.
            if (vCode >= 0x55 && vCode <= 0x58)
                bRet = true;
            else if (vCode >= 0x77 && vCode <= 0x7A)
                bRet = true;
            else if (vCode >= 0x88 && vCode <= 0x8B)
                bRet = true;
            else if (vCode >= 0x99 && vCode <= 0x9C)
                bRet = true;
            else if (vCode >= 0xA0 && vCode <= 0xA3)
                bRet = true;
            else if (vCode >= 0xB1 && vCode <= 0xB4)
                bRet = true;
            else if (vCode >= 0xB1 && vCode <= 0xB4)
                bRet = true;
            else if (vCode >= 0xC2 && vCode <= 0xC5)
                bRet = true;
            else if (vCode >= 0xD3 && vCode <= 0xD6)
                bRet = true;
            else if (vCode >= 0xE4 && vCode <= 0xE7)
                bRet = true;
            else if (vCode >= 0xF5 && vCode <= 0xF8)
                bRet = true;
            else
                bRet = false;
            return bRet;
        }

        // simple check for preset mode is correct within range
        public bool isSplendidValueOverRange(uint value) {
            // Returns true when the preset number is outside what the current series accepts:
            // Gaming 1–10, MainStream and Portable 1–9, ProArt anything except 0. Any other series
            // value always returns false.
            if (DeviceStatus.Series == ProductLine.Gaming)
            {
                // gaming should be from 1 to 10
                if (value < 1 || value > 10)
                {
                    return true;
                }
            }
            else if (DeviceStatus.Series == ProductLine.MainStream || DeviceStatus.Series == ProductLine.Portable)
            {
                // MainStream should be with modes between 1~9
                if (value < 1 || value > 9)
                {
                    return true;
                }
            }
            else if (DeviceStatus.Series == ProductLine.ProArt)
            {
                // ProArt modes must not be 0
                if (value < 1)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reverses the mapping done in SetSplendid: on Gaming monitors with the sRGB calibration
        /// flag, a read-back of 0xA is shown as preset 3. All other values pass through unchanged.
        /// </summary>
        public uint CheckAndSetSRGBMode(uint currentLocal)
        {
            // skip 100cd mode, extend to sRGB CAL mode
            if (DeviceStatus.Series == ProductLine.Gaming && DisplayVariables.IsSRGBCalibration && currentLocal == 0xA)
            {
                currentLocal = 0x3;
            }
            return currentLocal;
        }

        /// <summary>
        /// Turns a preset value into a display name for the given series. Unknown values, and
        /// series with no branch, return an empty string, so callers should treat "" as "no name".
        /// </summary>
        public string GetSplendidModeFromTable(uint currentLocal, ProductLine deviceType, bool isHDR)
        {
            string suffix = "";
            // support gaming, mainstream and portable mode
            if (deviceType == ProductLine.Gaming)
            {
                // Gaming values 1–10 match the range accepted by isSplendidValueOverRange, and 0xA
                // is the value SetSplendid sends for calibrated sRGB.
                switch (currentLocal)
                {
                    case 0x1:
                        suffix = "Cinema Mode";
                        break;
                    case 0x2:
                        suffix = "Scenery Mode";
                        break;
                    case 0x3:
                        suffix = "sRGB Mode";
                        break;
                    case 0x4:
                        suffix = "User Mode";
                        break;
                    case 0x5:
                        suffix = "Racing Mode";
                        break;
                    case 0x6:
                        suffix = "RTS/RPG Mode";
                        break;
                    case 0x7:
                        suffix = "FPS Mode";
                        break;
                    case 0x8:
                        suffix = "MOBA Mode";
                        break;
                    case 0x9:
                        suffix = "Night Vision Mode";
                        break;
                    case 0xA:
                        suffix = "sRGB Calibration Mode";
                        break;
                }
            }
            else if (deviceType == ProductLine.MainStream)
            {
                switch (currentLocal)
                {
                    case 0x1:
                        suffix = "Theater Mode";
                        break;
                    case 0x2:
                        suffix = "Scenery Mode";
                        break;
                    case 0x3:
                        suffix = "sRGB Mode";
                        break;
                    case 0x4:
                        suffix = "Standard Mode";
                        break;
                    case 0x5:
                        suffix = "Game Mode";
                        break;
                    case 0x6:
                        suffix = "Night View Mode";
                        break;
                    case 0x7:
                        suffix = "Reading Mode";
                        break;
                    case 0x8:
                        suffix = "Darkroom Mode";
                        break;
                    case 0x9:
                        suffix = "Night Vision Mode";
                        break;
                }
            }
            else if (deviceType == ProductLine.Portable)
            {
                switch (currentLocal)
                {
                    case 0x1:
                        suffix = "Theater Mode";
                        break;
                    case 0x2:
                        suffix = "Scenery Mode";
                        break;
                    case 0x3:
                        suffix = "sRGB Mode";
                        break;
                    case 0x4:
                        suffix = "Standard Mode";
                        break;
                    case 0x5:
                        suffix = "Game Mode";
                        break;
                    case 0x6:
                        suffix = "Night View Mode";
                        break;
                    case 0x7:
                        suffix = "Reading Mode";
                        break;
                    case 0x8:
                        suffix = "Darkroom Mode";
                        break;
                }
            }
            else if (deviceType == ProductLine.ProArt)
            {
                // ProArt values take one of two forms. With isHDR set, the full 16-bit code is
                // matched as is; otherwise only the high byte is used.
                if (isHDR)
                {
                    switch (currentLocal)
                    {
                        case 0x1400:
                            suffix = "HDR PQ Optimized";
                            break;
                        case 0x1401:
                            suffix = "HDR PQ Clip";
                            break;
                        case 0x1402:
                            suffix = "HDR PQ Basic";
                            break;
                        case 0x1403:
                            suffix = "HDR Dolby Vision Dark";
                            break;
                        case 0x1404:
                            suffix = "HDR Dolby Vision Bright";
                            break;
                    }
                }
                else
                {
                    // extract first byte (high)
                    currentLocal = (currentLocal & 0xFF00) >> 8;
                    // Worked example: 0x0800 gives high byte 0x8, which maps to "Adobe RGB ". The
                    // low byte plays no part, so 0x0801 gives the same name.
                    switch (currentLocal)
                    {
                        case 0x1:
                            suffix = "Native ";
                            break;
                        case 0x5:
                            suffix = "sRGB ";
                            break;
                        case 0x8:
                            suffix = "Adobe RGB ";
                            break;
                        case 0x9:
                            suffix = "Rec.2020 ";
                            break;
                        case 0xA:
                            suffix = "DCI-P3 ";
                            break;
                        case 0xB:
                            suffix = "DICOM ";
                            break;
                        case 0xE:
                            suffix = "Rec.709 ";
                            break;
                        case 0xF:
                            suffix = "HDR PQ DCI";
                            break;
                        case 0x10:
                            suffix = "HDR_PQ Rec.2020";
                            break;
                        case 0x11:
                            suffix = "HDR_HLG BT2100";
                            break;
                        case 0x12:
                            suffix = "HDR_HLG DCI";
                            break;
                        case 0x13:
                            suffix = "HDR Dolby Vision";
                            break;
                        case 0x16:
                            suffix = "User Mode 1";
                            break;
                        case 0x17:
                            suffix = "User Mode 2";
                            break;
                    }
                }
            }

            // The ProArt non-HDR names end in a trailing space and the other names do not, so any
            // caller that appends text depends on this exact string.
            return suffix;
        }

        /// <summary>
        /// Maps an input-source value to a label. Values with no case, such as 0 and 0x19, return
        /// an empty string.
        /// </summary>
        public string GetSourceTypeFromTable(uint currentLocal)
        {
            string suffix = "";
            switch (currentLocal)
            {
                case 0x1:
                    suffix = "Analog video (R/G/B) 1"; break;
                case 0x2:
                    suffix = "Analog video (R/G/B) 2"; break;
                case 0x3:
                    suffix = "Digital video (TMDS) 1 DVI 1"; break;
                case 0x4:
                    suffix = "Digital video (TMDS) 2 DVI 2"; break;
                case 0x5:
                    suffix = "Composite video 1"; break;
                case 0x6:
                    suffix = "Composite video 2"; break;
                case 0x7:
                    suffix = "S-video 1"; break;
                case 0x8:
                    suffix = "S-video 2"; break;
                case 0x9:
                    suffix = "Tuner 1"; break;
                case 0xa:
                    suffix = "Tuner 2"; break;
                case 0xb:
                    suffix = "Tuner 3"; break;
                case 0xc:
                    suffix = "Component video 1"; break;
                case 0xd:
                    suffix = "Component video 2"; break;
                case 0xe:
                    suffix = "Component video 3"; break;
                case 0xf:
                    suffix = "DisplayPort 1"; break;
                case 0x10:
                    suffix = "DisplayPort 2"; break;
                case 0x11:
                    suffix = "HDMI 1"; break;
                case 0x12:
                    suffix = "HDMI 2"; break;
                case 0x13:
                    suffix = "HDMI 3"; break;
                case 0x14:
                    suffix = "HDMI 4"; break;
                case 0x15:
                    suffix = "Thunderbolt 1"; break;
                case 0x16:
                    suffix = "Thunderbolt 2"; break;
                case 0x17:
                    suffix = "Thunderbolt 3"; break;
                case 0x18:
                    suffix = "Thunderbolt 4"; break;
                case 0x1a:
                    suffix = "USB Type-C 1"; break;
                case 0x1b:
                    suffix = "USB Type-C 2"; break;
                case 0x1c:
                    suffix = "USB Type-C 3"; break;
                case 0x1d:
                    suffix = "USB Type-C 4"; break;
            }

            // The label comes only from the switch above; no prefix or suffix is added.
            return suffix;
        }
    }

}
