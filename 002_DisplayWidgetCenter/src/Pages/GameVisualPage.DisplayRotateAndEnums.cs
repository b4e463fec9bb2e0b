/*
 * Rotates one display by finding a video device whose description contains a given text and
 * rewriting its current mode through Win32 display calls; it also defines three enums of
 * picture-mode codes. Both rotate methods take the same path: check the index, scan all devices,
 * keep the last match, read the current mode, swap width and height when the turn changes between
 * portrait and landscape, set the new orientation, then apply it. Each returns true only when the
 * change call reports success.
 */
using ScreenRotate;
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace DisplayWidgetCenter
{
    /// <summary>
    /// Interaction logic for GameVisualPage.xaml
    /// </summary>
    public partial class GameVisualPage : BasePage
    {
        #region Display rotate

        /// <summary>
        ///Display rotate
        /// </summary>
        public partial class DisplayRotate
        {
            /// <summary>
            /// Quarter turns (90 and 270) have odd values and half turns (0 and 180) even ones,
            /// which is what the parity test in the rotate methods relies on.
            /// </summary>
            public enum Orientations
            {
                DEGREES_CW_0 = 0,
                DEGREES_CW_90 = 3,
                DEGREES_CW_180 = 2,
                DEGREES_CW_270 = 1
            }

            /// <summary>
            /// Mira screen set rotate
            /// </summary>
            public static bool Rotate_Mira(uint DisplayNumber, Orientations Orientation, int ScreenCount)
            {
                // Stays false if the current settings of the chosen device cannot be read.
                bool rotateStatus = false;

                DISPLAY_DEVICE d = new DISPLAY_DEVICE();
                DEVMODE dm = new DEVMODE();
                // The Win32 enumeration call requires cb to hold the structure size before it
                // fills the structure.
                d.cb = Marshal.SizeOf(d);
                // Throws when the index is past the last device; the device read here is kept only
                // as the fallback when no description matches below.
                if (!APIWrapper.EnumDisplayDevices(null, DisplayNumber, ref d, 0))
                {
                    throw new ArgumentOutOfRangeException("DisplayNumber", DisplayNumber,
                        "Number is greater than connected displays.");
                }

                DISPLAY_DEVICE miraDev = d;
                // Enumeration stops at the first index that fails, and a later match replaces an
                // earlier one, so the last matching device is used.
                for (int i = 0; APIWrapper.EnumDisplayDevices(null, (uint)i, ref d, 0); i++)
                {
                    Trace.WriteLine("[EnumDisplayDevices]: " + i + "   " + d.DeviceName + "  &  " + d.DeviceString);
                    // ToLower makes the match ignore case, so "Miracast" and "MIRACAST" both
                    // match.
                    if (d.DeviceString.ToLower().Contains("miracast"))
                        miraDev = d;
                }

                d = miraDev;
                // An index of -1 reads the current mode rather than a stored one; a return of zero
                // skips the change and leaves the result false.
                if (APIWrapper.EnumDisplaySettings(d.DeviceName, -1, ref dm) != 0)
                {
                    // Example: current orientation 0 at 1920x1080 and target DEGREES_CW_90 (3)
                    // give (0+3)%2 = 1, so the mode becomes 1080x1920. Current 2 with target
                    // DEGREES_CW_180 (2) gives 0, and the size is kept.
                    if (((dm.dmDisplayOrientation + (int)Orientation) % 2) == 1)
                    {
                        int temp = dm.dmPelsHeight;
                        dm.dmPelsHeight = dm.dmPelsWidth;
                        dm.dmPelsWidth = temp;
                    }
                    // The enum values are not passed through directly; each case picks the
                    // matching DisplayOrientation constant.
                    switch (Orientation)
                    {
                        case Orientations.DEGREES_CW_0:
                            dm.dmDisplayOrientation = (int)DisplayOrientation.DMDO_DEFAULT;
                            break;
                        case Orientations.DEGREES_CW_90:
                            dm.dmDisplayOrientation = (int)DisplayOrientation.DMDO_90;
                            break;
                        case Orientations.DEGREES_CW_180:
                            dm.dmDisplayOrientation = (int)DisplayOrientation.DMDO_180;
                            break;
                        case Orientations.DEGREES_CW_270:
                            dm.dmDisplayOrientation = (int)DisplayOrientation.DMDO_270;
                            break;
                    }
                    // CDS_UPDATEREGISTRY applies the mode and also stores it, so it persists after
                    // the change.
                    rotateStatus = APIWrapper.ChangeDisplaySettingsEx(d.DeviceName, ref dm, IntPtr.Zero,
                                DisplaySettingsFlags.CDS_UPDATEREGISTRY, IntPtr.Zero) == DISP_CHANGE.Successful;
                }

                return rotateStatus;
            }

            /// <summary>
            /// Display screen set rotate
            /// </summary>
            public static bool Rotate_DL(uint DisplayNumber, Orientations Orientation, int ScreenCount)
            {
                // Same steps as Rotate_Mira, except that the device is chosen by the text
                // "displaylink".
                bool rotateStatus = false;

                DISPLAY_DEVICE d = new DISPLAY_DEVICE();
                DEVMODE dm = new DEVMODE();
                d.cb = Marshal.SizeOf(d);
                if (!APIWrapper.EnumDisplayDevices(null, DisplayNumber, ref d, 0))
                {
                    throw new ArgumentOutOfRangeException("DisplayNumber", DisplayNumber,
                        "Number is greater than connected displays.");
                }

                DISPLAY_DEVICE dlDev = d;
                for (int i = 0; APIWrapper.EnumDisplayDevices(null, (uint)i, ref d, 0); i++)
                {
                    Trace.WriteLine("[EnumDisplayDevices]: " + i + "   " + d.DeviceName + "  &  " + d.DeviceString);
                    // The last device whose lowercased description contains the text wins; if none
                    // matches, the device at DisplayNumber is rotated.
                    if (d.DeviceString.ToLower().Contains("displaylink"))
                        dlDev = d;
                }

                d = dlDev;
                if (APIWrapper.EnumDisplaySettings(d.DeviceName, -1, ref dm) != 0)
                {
                    // A swap happens only when the current and target orientations differ by an
                    // odd number of quarter turns.
                    if (((dm.dmDisplayOrientation + (int)Orientation) % 2) == 1)
                    {
                        int temp = dm.dmPelsHeight;
                        dm.dmPelsHeight = dm.dmPelsWidth;
                        dm.dmPelsWidth = temp;
                    }
                    switch (Orientation)
                    {
                        case Orientations.DEGREES_CW_0:
                            dm.dmDisplayOrientation = (int)DisplayOrientation.DMDO_DEFAULT;
                            break;
                        case Orientations.DEGREES_CW_90:
                            dm.dmDisplayOrientation = (int)DisplayOrientation.DMDO_90;
                            break;
                        case Orientations.DEGREES_CW_180:
                            dm.dmDisplayOrientation = (int)DisplayOrientation.DMDO_180;
                            break;
                        case Orientations.DEGREES_CW_270:
                            dm.dmDisplayOrientation = (int)DisplayOrientation.DMDO_270;
                            break;
                    }
                    // The result is true only for DISP_CHANGE.Successful; any other code returns
                    // false.
                    rotateStatus = APIWrapper.ChangeDisplaySettingsEx(d.DeviceName, ref dm, IntPtr.Zero,
                                DisplaySettingsFlags.CDS_UPDATEREGISTRY, IntPtr.Zero) == DISP_CHANGE.Successful;
                }

                return rotateStatus;
            }

        }
        #endregion

        /// <summary>
        /// Preset value
        /// </summary>
        public enum Preset
        {
            /// <summary>
            /// The codes have gaps, so casting an arbitrary number to Preset can give a value that
            /// matches no named member.
            /// </summary>
            Native = 1,
            sRGB = 5,
            AdobeRGB = 8,
            Rec2020 = 9,
            DCIP3 = 10,
            DICOM = 11,
            Rec709 = 14,
            HDRPQDCI = 15,
            HDRPQRec2020 = 16,
            HDRHLGBT2100 = 17,
            HDRHLGDCI = 18,
            HDRDolbyVision = 19,
            HDR = 20,
            UserMode1 = 22,
            UserMode2 = 23,
            HDRPQOptimized = 5120,
            HDRPQClip = 5121,
            HDRPQBasic = 5122,
        }

        /// <summary>
        /// Splendid
        /// </summary>
        public enum Splendid
        {
            /// <summary>
            /// Values run from 1 to 9 with no gaps.
            /// </summary>
            Theater = 1,
            Scenery = 2,
            sRGB = 3,
            Standard = 4,
            Game = 5,
            NightView = 6,
            Reading = 7,
            Darkroom = 8,
            NightVisionGoggles = 9
        }

        /// <summary>
        /// GameVisual
        /// </summary>
        public enum GameVisual
        {
            /// <summary>
            /// Values run from 1 to 10; several names also appear in Splendid with the same
            /// numbers, but the two enums are separate types.
            /// </summary>
            Cinema = 1,
            Scenery = 2,
            sRGB = 3,
            User = 4,
            Racing = 5,
            RTS = 6,
            FPS = 7,
            MOBA = 8,
            NightVisionGoggles = 9,
            sRGBCalibration = 10
        }
    }
}
