/*
 * Holds shared static lists describing each recognized monitor. EnumDisplayDevice fills all five
 * together, so the same index refers to the same monitor in every list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DisplayWidgetCenter
{
    public static class DeviceInfo
    {
        public static IList<DeviseType> DeviseType = new List<DeviseType>();

        public static IList<string> ModelName = new List<string>();
        public static IList<string> SerialNumber = new List<string>();

        public static IList<IntPtr> DisplayIntptr = new List<IntPtr>();

        public static IList<Screen> ScreenIndex = new List<Screen>();
    }
}
