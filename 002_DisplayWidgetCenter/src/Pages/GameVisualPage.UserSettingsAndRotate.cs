/*
 * Holds a bag of per-user display settings and a helper that rotates a Windows display through the
 * Win32 display-settings calls. Rotate looks up the adapter name for a display index and reads
 * that display's current mode. It swaps width and height when the turn crosses between landscape
 * and portrait, sets the new orientation and writes the mode back, reporting success as a bool.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using System.Windows.Shapes;
using System.Net.Sockets;
using System.Text.Json;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Controls.Primitives;
using System.Net.Http;
using ScreenRotate;
using DisplayWidgetCenter.CalibrationReport;
using Point = System.Windows.Point;
using Path = System.IO.Path;

namespace DisplayWidgetCenter
{
    public partial class GameVisualPage : BasePage
    {
        public static readonly bool isNewCompare = true;

        /// <summary>
        /// Plain public fields grouped as initial-state flags and general picture values;
        /// continuous picture values are doubles, while mode-like settings such as colour
        /// temperature, backlight and orientation are unsigned integers.
        /// </summary>
        public class UserSettings
        {
            // Initial
            public bool InitialFlag;
            public bool ResetFlag;
            public bool NotRestoreFlag;

            // General
            public bool ASCR;
            public double Brightness;
            public double Contrast;
            public double Saturation;
            public double Sharpness;
            public double OD;
            public double Gamma;
            public double Hue;
            public double BlueFilter;
            public double RedGain;
            public double BlueGain;
            public double GreenGain;
            public double RedOffset;
            public double BlueOffset;
            public double GreenOffset;
            public double Signal;
            public uint ColorTemp;
            public uint ShadowBoost;
            public uint InputRange;
            public uint Backlight;
            public uint Orient;
            public uint PresentMode;
        }
        public partial class DisplayRotate
        {
            /// <summary>
            /// A display index that cannot be found surfaces as an exception, while failure to read
            /// or apply the mode surfaces as a false return, so callers must handle both.
            /// </summary>
            public static bool Rotate(uint DisplayNumber, Orientations Orientation, int ScreenCount)
            {
                Trace.WriteLine("[DisplayWidgetCenter::Rotate] Rotate Start ");

                // Stays false unless ChangeDisplaySettingsEx reports success.
                bool Result = false;

                ScreenRotate.DISPLAY_DEVICE Device = new ScreenRotate.DISPLAY_DEVICE();
                ScreenRotate.DEVMODE DevMode = new ScreenRotate.DEVMODE();
                // Win32 requires cb to hold the structure size before EnumDisplayDevices fills it;
                // the DeviceName it returns names the display in the later calls.
                Device.cb = Marshal.SizeOf(Device);

                // get device info, especially DEVICE_NAME
                if (!ScreenRotate.APIWrapper.EnumDisplayDevices(null, DisplayNumber, ref Device, 0))
                {
                    Trace.WriteLine("[DisplayWidgetCenter::Rotate] EnumDisplayDevices Fail");
                    throw new ArgumentOutOfRangeException("DisplayNumber", DisplayNumber, "Number is greater than connected displays.");
                }

                // get settings
                if (ScreenRotate.APIWrapper.EnumDisplaySettings(
                    Device.DeviceName, -1, ref DevMode) != 0)
                {
                    // Reached only when EnumDisplaySettings succeeded; -1 asks for the current
                    // mode. Orientation values differing by an odd amount mean a quarter turn:
                    // current 0 with a requested value of 1 gives sum 1, which is odd, so
                    // 1920×1080 becomes 1080×1920; 0 to 2 gives 2, which is even, so there is no
                    // swap.
                    if ((DevMode.dmDisplayOrientation + (int)Orientation) % 2 == 1)
                    {
                        int Temp = DevMode.dmPelsHeight;
                        DevMode.dmPelsHeight = DevMode.dmPelsWidth;
                        DevMode.dmPelsWidth = Temp;
                    }
                    // Translates the four clockwise angles into the Win32 DMDO constants stored in
                    // the mode.
                    switch (Orientation)
                    {
                        case Orientations.DEGREES_CW_0:
                            DevMode.dmDisplayOrientation = (int)ScreenRotate.DisplayOrientation.DMDO_DEFAULT;
                            break;
                        case Orientations.DEGREES_CW_90:
                            DevMode.dmDisplayOrientation = (int)ScreenRotate.DisplayOrientation.DMDO_90;
                            break;
                        case Orientations.DEGREES_CW_180:
                            DevMode.dmDisplayOrientation = (int)ScreenRotate.DisplayOrientation.DMDO_180;
                            break;
                        case Orientations.DEGREES_CW_270:
                            DevMode.dmDisplayOrientation = (int)ScreenRotate.DisplayOrientation.DMDO_270;
                            break;
                    }

                    // CDS_UPDATEREGISTRY applies the mode now and also stores it in the registry,
                    // so the rotation persists; only DISP_CHANGE.Successful counts as success.
                    Result = ScreenRotate.APIWrapper.ChangeDisplaySettingsEx(
                        Device.DeviceName, ref DevMode, IntPtr.Zero,
                         ScreenRotate.DisplaySettingsFlags.CDS_UPDATEREGISTRY, IntPtr.Zero) == ScreenRotate.DISP_CHANGE.Successful;
                }
            else
                {
                    // Only logged; Result stays false.
                    Trace.WriteLine("[DisplayWidgetCenter::Rotate] EnumDisplaySettings get dm Fail");
                }
                return Result;
            }
        }
    }
}
