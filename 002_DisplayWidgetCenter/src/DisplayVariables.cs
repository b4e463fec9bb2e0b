/*
 * Holds application-wide static state. The scalar flags describe the most recently probed or
 * currently selected monitor, and the lists hold one value per monitor as filled by
 * DisplayManager.EnumDisplayDevice. DeviceStatus keeps the language, theme and product-line
 * settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;

namespace DisplayWidgetCenter
{
    static class DisplayVariables
    {
        public static bool IsBriveriaVCP = false;
        public static bool IsNewVCP = false;
        public static bool IsBRIVERIADisplay = false;
        public static bool IsOledDevice = false;
        public static bool IsSupportUserMode = false;
        public static bool IsNewCrosshair = false;
        public static bool IsSRGBCalibration = false;
        public static bool IsSupportGamePlusPosControl = false;
        public static bool IsSupportOD = false;
        public static bool IsSupportASCR = false;
        public static bool IsPowerSavingMode = false;
        public static bool IsSetPowerModeDone = false;
        public static bool IsHDRSupport = false;
        public static bool IsHDRNative = false;
        public static bool IsSetHDRDone = false;
        public static bool IsEnableHDR = false;
        public static bool IsPowerAndHDRChanged = false;
        public static bool IsColorTempUser = false;
        public static bool IsSettingsChanged = false;

        public static uint AllScreensCnt = 0;
        /// <summary>
        /// A snapshot taken when this type is first used; it is not refreshed when
        /// EnumDisplayDevice resets the Screen cache.
        /// </summary>
        public static readonly List<Screen> AllScreensList = Screen.AllScreens.ToList();

        public static string InputSource = "";

        public static bool IsSetPBP = false;

        /// <summary>
        /// Replaced by EnumDisplayDevice with the very list instance it returns.
        /// </summary>
        public static IList<string> DisplayList = new List<string>();

        /// <summary>
        /// One entry per physical monitor, recognized or not, so its indices can run ahead of
        /// DisplayList.
        /// </summary>
        public static IList<int> DLMiraList = new List<int>();

        /// <summary>
        /// These lists, the flag lists and InputSourceList get one entry per recognized monitor, in
        /// DisplayList order.
        /// </summary>
        public static IList<int> DisplayCursorX = new List<int>();
        public static IList<int> DisplayCursorY = new List<int>();

        public static IList<bool> IsBRIVERIADisplayList = new List<bool>();

        public static IList<bool> CrosshairTypeList = new List<bool>();

        public static IList<bool> GamePlusPosControlList = new List<bool>();

        public static IList<bool> SRGBTypeList = new List<bool>();

        public static IList<bool> TargetmodeEnableList = new List<bool>();

        public static IList<string> InputSourceList = new List<string>();

        public static IList<IntPtr> DisplayHandle = new List<IntPtr>();

    }

    static class DeviceStatus
    {
        public static string DeviceName = "";
        public static uint DeviceLanguageCode = (uint)BRIVERIAMonitorControlLanguage.English;
        /// <summary>
        /// Null until a language dictionary is assigned; DisplayManager.DisplayMask reads from it.
        /// </summary>
        public static ResourceDictionary DeviceLanguageDictionary = null;
        public static ThemeStyle DeviceTheme = ThemeStyle.ROG;
        public static ProductLine Series = ProductLine.Gaming;
        public static bool isDeviceInfoWindowShow = false;
        public static bool isBRIVERIADisplayExist = false;

        /// <summary>
        /// deDE and de2DE share the value 4, so a stored 4 can't tell them apart.
        /// </summary>
        public enum LanguageCode : uint { spSP = 10, deDE = 4, de2DE = 4 }
    }
}
