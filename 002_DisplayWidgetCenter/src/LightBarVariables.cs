/*
 * Holds static state for light-bar devices: the selected bar's serial, brightness and preset mode,
 * plus lists of names, serials and HID device objects.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace DisplayWidgetCenter
{
    static class LightBarVariables
    {
        public static string LightBarSN;
        public static double LightBarBrightness;
        public static LightBarLightingPage.PresetModeId LightBarMode;

        public static IList<string> LightBarNameList = new List<string>();
        public static IList<string> LightBarSNList = new List<string>();
        public static IList<ScreenLightBar.ScreenLightBarDevice> HIDDevices = new List<ScreenLightBar.ScreenLightBarDevice>();
    }
}
