/*
 * Reads and changes the Windows advanced-color (HDR) state of a monitor, which the caller picks by
 * its friendly name, through the user32 display-configuration API. Each public method follows the
 * same sequence. It asks for buffer sizes for the active paths, fills the path and mode arrays
 * with QueryDisplayConfig, then asks each path's target for its friendly name and compares that
 * name with the given one by substring in either direction. The first path with a non-empty
 * matching name decides the result, and later paths are never examined. The nested structs and
 * enums mirror native layouts, so their field order and sizes must stay as declared.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace DisplayWidgetCenter
{
    /// <summary>
    /// Holds no state between calls: each public method re-queries the current display
    /// configuration, so results follow monitor hot-plugs or mode changes made since the last call.
    /// </summary>
    public class HDRInfo
    {
        /// <summary>
        /// Reports how many path and mode entries QueryDisplayConfig will need for the given flags;
        /// the methods size their arrays from these counts.
        /// </summary>
        [DllImport("user32")]
        static extern int GetDisplayConfigBufferSizes(QDC flags, out int numPathArrayElements, out int numModeInfoArrayElements);

        [DllImport("user32")]
        static extern int QueryDisplayConfig(QDC flags, ref int numPathArrayElements, [In, Out] DISPLAYCONFIG_PATH_INFO[] pathArray, ref int numModeInfoArrayElements, [In, Out] DISPLAYCONFIG_MODE_INFO[] modeInfoArray, out DISPLAYCONFIG_TOPOLOGY_ID currentTopologyId);

        /// <summary>
        /// This overload takes the topology argument as a pointer, so the methods can pass
        /// IntPtr.Zero, which they do alongside QDC_ONLY_ACTIVE_PATHS.
        /// </summary>
        [DllImport("user32")]
        static extern int QueryDisplayConfig(QDC flags, ref int numPathArrayElements, [In, Out] DISPLAYCONFIG_PATH_INFO[] pathArray, ref int numModeInfoArrayElements, [In, Out] DISPLAYCONFIG_MODE_INFO[] modeInfoArray, IntPtr currentTopologyId);

        /// <summary>
        /// The native function reads header.type and header.size to decide which packet it was
        /// handed, so each overload marshals a different struct by ref and receives it filled in.
        /// </summary>
        [DllImport("user32")]
        static extern int DisplayConfigGetDeviceInfo(ref DISPLAYCONFIG_GET_ADVANCED_COLOR_INFO requestPacket);

        [DllImport("user32")]
        static extern int DisplayConfigGetDeviceInfo(ref DISPLAYCONFIG_SOURCE_DEVICE_NAME requestPacket);

        [DllImport("user32")]
        static extern int DisplayConfigGetDeviceInfo(ref DISPLAYCONFIG_TARGET_DEVICE_NAME requestPacket);

        /// <summary>
        /// Writes a packet to the display driver instead of reading one; only the
        /// advanced-color-state packet is declared for it here.
        /// </summary>
        [DllImport("User32.dll")]
        static extern int DisplayConfigSetDeviceInfo(ref DISPLAYCONFIG_SET_ADVANCED_COLOR_STATE requestPacket);

        /// <summary>
        /// Returns bit 0 (advancedColorSupported) of the first active target whose friendly name
        /// matches, and false when no path matches. A failed native call is only traced, and the
        /// method goes on with whatever the buffers hold.
        /// </summary>
        public bool IsDeviceHDRSupport(string name)
        {
            var apiErrorNum = GetDisplayConfigBufferSizes(QDC.QDC_ONLY_ACTIVE_PATHS, out var numPathArrayElements, out var numModeInfoArrayElements);
            if (apiErrorNum != 0)
                Trace.WriteLine("[DisplayWidgetCenter::IsDeviceHDRSupport] GetDisplayConfigBufferSizes Error =  " + apiErrorNum);

            // The arrays keep the length taken from the size query even if QueryDisplayConfig
            // lowers the counts through ref, so the loop below visits every allocated element,
            // including any left zeroed.
            var p = new DISPLAYCONFIG_PATH_INFO[numPathArrayElements];
            var d = new DISPLAYCONFIG_MODE_INFO[numModeInfoArrayElements];
            apiErrorNum = QueryDisplayConfig(QDC.QDC_ONLY_ACTIVE_PATHS, ref numPathArrayElements, p, ref numModeInfoArrayElements, d, IntPtr.Zero);
            if (apiErrorNum != 0)
                Trace.WriteLine("[DisplayWidgetCenter::IsDeviceHDRSupport] QueryDisplayConfig Error =  " + apiErrorNum);

            foreach (var path in p)
            {
                // The target-name packet must be queried first because matching is done on
                // monitorFriendlyDeviceName, and the path entries themselves carry only adapter
                // and target ids.
                var s = new DISPLAYCONFIG_TARGET_DEVICE_NAME();
                s.header.type = DISPLAYCONFIG_DEVICE_INFO_TYPE.DISPLAYCONFIG_DEVICE_INFO_GET_TARGET_NAME;
                // header.size is the marshaled size of the whole packet, not of the header, so the
                // native side can check that it received the struct it expects.
                s.header.size = Marshal.SizeOf(s);
                // adapterId and id together identify the target on this path; the same pair is
                // reused for the color query below.
                s.header.adapterId = path.targetInfo.adapterId;
                s.header.id = path.targetInfo.id;
                apiErrorNum = DisplayConfigGetDeviceInfo(ref s);
                if (apiErrorNum != 0)
                    Trace.WriteLine("[DisplayWidgetCenter::IsDeviceHDRSupport] DisplayConfigGetDeviceInfo Error =  " + apiErrorNum);

                // Matching works in both directions: for name "DELL U2720Q", a friendly name of
                // "U2720Q" matches through the first test, and for name "U2720" the second test
                // matches. A null name throws here.
                if (name.Contains(s.monitorFriendlyDeviceName) || s.monitorFriendlyDeviceName.Contains(name))
                {
                    // An empty friendly name would match any name, because every string contains
                    // "", so this check keeps unnamed or zeroed entries from deciding the result.
                    if (s.monitorFriendlyDeviceName != "")
                    {
                        // A second packet is built for the same target, this time asking for its
                        // advanced-color info bitfield.
                        var colorInfo = new DISPLAYCONFIG_GET_ADVANCED_COLOR_INFO();
                        colorInfo.header.type = DISPLAYCONFIG_DEVICE_INFO_TYPE.DISPLAYCONFIG_DEVICE_INFO_GET_ADVANCED_COLOR_INFO;
                        colorInfo.header.size = Marshal.SizeOf(colorInfo);
                        colorInfo.header.adapterId = path.targetInfo.adapterId;
                        colorInfo.header.id = path.targetInfo.id;
                        apiErrorNum = DisplayConfigGetDeviceInfo(ref colorInfo);
                        if (apiErrorNum != 0)
                            Trace.WriteLine("[DisplayWidgetCenter::IsDeviceHDRSupport] DisplayConfigGetDeviceInfo Error =  " + apiErrorNum);

                        Console.WriteLine("[DisplayWidgetCenter::IsDeviceHDRSupport] HDR Supported: " + colorInfo.advancedColorSupported);
                        if (colorInfo.advancedColorSupported)
                            return true;
                        // A matching path always ends the loop, so a later monitor with a similar
                        // name is never checked.
                        return false;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Follows the same lookup as IsDeviceHDRSupport but returns bit 1 (advancedColorEnabled)
        /// of the matched target, that is, whether HDR is currently on rather than merely
        /// available.
        /// </summary>
        public bool CheckDeviceHDRStatus(string name)
        {
            var apiErrorNum = GetDisplayConfigBufferSizes(QDC.QDC_ONLY_ACTIVE_PATHS, out var numPathArrayElements, out var numModeInfoArrayElements);
            if (apiErrorNum != 0)
                Trace.WriteLine("[DisplayWidgetCenter::CheckDeviceHDRStatus] GetDisplayConfigBufferSizes Error =  " + apiErrorNum);

            var p = new DISPLAYCONFIG_PATH_INFO[numPathArrayElements];
            var d = new DISPLAYCONFIG_MODE_INFO[numModeInfoArrayElements];
            apiErrorNum = QueryDisplayConfig(QDC.QDC_ONLY_ACTIVE_PATHS, ref numPathArrayElements, p, ref numModeInfoArrayElements, d, IntPtr.Zero);
            if (apiErrorNum != 0)
                Trace.WriteLine("[DisplayWidgetCenter::CheckDeviceHDRStatus] QueryDisplayConfig Error =  " + apiErrorNum);

            foreach (var path in p)
            {
                var s = new DISPLAYCONFIG_TARGET_DEVICE_NAME();
                s.header.type = DISPLAYCONFIG_DEVICE_INFO_TYPE.DISPLAYCONFIG_DEVICE_INFO_GET_TARGET_NAME;
                s.header.size = Marshal.SizeOf(s);
                s.header.adapterId = path.targetInfo.adapterId;
                s.header.id = path.targetInfo.id;
                apiErrorNum = DisplayConfigGetDeviceInfo(ref s);
                if (apiErrorNum != 0)
                    Trace.WriteLine("[DisplayWidgetCenter::CheckDeviceHDRStatus] DisplayConfigGetDeviceInfo Error =  " + apiErrorNum);

                // Uses the same two-way substring match, so the monitor chosen here is the same
                // one IsDeviceHDRSupport would pick for the same name and configuration.
                if (name.Contains(s.monitorFriendlyDeviceName) || s.monitorFriendlyDeviceName.Contains(name))
                {
                    if (s.monitorFriendlyDeviceName != "")
                    {
                        var colorInfo = new DISPLAYCONFIG_GET_ADVANCED_COLOR_INFO();
                        colorInfo.header.type = DISPLAYCONFIG_DEVICE_INFO_TYPE.DISPLAYCONFIG_DEVICE_INFO_GET_ADVANCED_COLOR_INFO;
                        colorInfo.header.size = Marshal.SizeOf(colorInfo);
                        colorInfo.header.adapterId = path.targetInfo.adapterId;
                        colorInfo.header.id = path.targetInfo.id;
                        apiErrorNum = DisplayConfigGetDeviceInfo(ref colorInfo);
                        if (apiErrorNum != 0)
                            Trace.WriteLine("[DisplayWidgetCenter::CheckDeviceHDRStatus] DisplayConfigGetDeviceInfo Error =  " + apiErrorNum);

                        // For value 3 both bits 0 and 1 are set and this returns true; for value 1
                        // the display supports HDR but has it off, and this returns false.
                        if (colorInfo.advancedColorEnabled)
                            return true;
                        return false;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Finds the target the same way as the two getters and writes enable into the
        /// advanced-color state. It returns true if either the first call or the single retry
        /// succeeds, and false on a second failure or when no path matches.
        /// </summary>
        public bool SetDeviceHDRStatus(uint enable, string name)
        {
            var apiErrorNum = GetDisplayConfigBufferSizes(QDC.QDC_ONLY_ACTIVE_PATHS, out var numPathArrayElements, out var numModeInfoArrayElements);
            if (apiErrorNum != 0)
                Trace.WriteLine("[DisplayWidgetCenter::SetDeviceHDRStatus] GetDisplayConfigBufferSizes Error =  " + apiErrorNum);

            var p = new DISPLAYCONFIG_PATH_INFO[numPathArrayElements];
            var d = new DISPLAYCONFIG_MODE_INFO[numModeInfoArrayElements];
            apiErrorNum = QueryDisplayConfig(QDC.QDC_ONLY_ACTIVE_PATHS, ref numPathArrayElements, p, ref numModeInfoArrayElements, d, IntPtr.Zero);
            if (apiErrorNum != 0)
                Trace.WriteLine("[DisplayWidgetCenter::SetDeviceHDRStatus] QueryDisplayConfig Error =  " + apiErrorNum);

            foreach (var path in p)
            {
                var s = new DISPLAYCONFIG_TARGET_DEVICE_NAME();
                s.header.type = DISPLAYCONFIG_DEVICE_INFO_TYPE.DISPLAYCONFIG_DEVICE_INFO_GET_TARGET_NAME;
                s.header.size = Marshal.SizeOf(s);
                s.header.adapterId = path.targetInfo.adapterId;
                s.header.id = path.targetInfo.id;
                apiErrorNum = DisplayConfigGetDeviceInfo(ref s);
                if (apiErrorNum != 0)
                    Trace.WriteLine("[DisplayWidgetCenter::SetDeviceHDRStatus] DisplayConfigGetDeviceInfo Error =  " + apiErrorNum);

                if (name.Contains(s.monitorFriendlyDeviceName) || s.monitorFriendlyDeviceName.Contains(name))
                {
                    if (s.monitorFriendlyDeviceName != "")
                    {
                        // The set packet uses its own header type; adapterId and id come from the
                        // matched path so the change applies only to that target.
                        var h = new DISPLAYCONFIG_SET_ADVANCED_COLOR_STATE();
                        h.header.type = DISPLAYCONFIG_DEVICE_INFO_TYPE.DISPLAYCONFIG_DEVICE_INFO_SET_ADVANCED_COLOR_STATE;
                        h.header.size = Marshal.SizeOf(h);
                        h.header.adapterId = path.targetInfo.adapterId;
                        h.header.id = path.targetInfo.id;
                        // enable is passed through unchanged, so callers must supply the value the
                        // set packet expects.
                        h.value = enable;

                        apiErrorNum = DisplayConfigSetDeviceInfo(ref h);
                        if (apiErrorNum != 0)
                        {
                            apiErrorNum = DisplayConfigSetDeviceInfo(ref h); // retried once on failure
                            if (apiErrorNum != 0)
                                Trace.WriteLine("[DisplayWidgetCenter::SetDeviceHDRStatus] DisplayConfigGetDeviceInfo Error =  " + apiErrorNum);
                            // After the retry the result rests only on the second call's return
                            // code.
                            return apiErrorNum == 0;
                        }
                        else
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Header followed by a fixed 32-character Unicode buffer, matching the native source-name
        /// packet.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct DISPLAYCONFIG_SOURCE_DEVICE_NAME
        {
            public DISPLAYCONFIG_DEVICE_INFO_HEADER header;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 32)]
            public string viewGdiDeviceName;
        }

        /// <summary>
        /// CharSet.Unicode makes each ByValTStr field an inline wide-character buffer of the stated
        /// length, so the 64- and 128-character sizes set the packet size that Marshal.SizeOf
        /// reports.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct DISPLAYCONFIG_TARGET_DEVICE_NAME
        {
            public DISPLAYCONFIG_DEVICE_INFO_HEADER header;
            public DISPLAYCONFIG_TARGET_DEVICE_NAME_FLAGS flags;
            public DISPLAYCONFIG_VIDEO_OUTPUT_TECHNOLOGY outputTechnology;
            public ushort edidManufactureId;
            public ushort edidProductCodeId;
            public uint connectorInstance;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 64)]
            public string monitorFriendlyDeviceName;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 128)]
            public string monitorDevicePath;
        }

        /// <summary>
        /// Wraps the native flags as a single uint so the field occupies exactly four bytes in
        /// sequence.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        struct DISPLAYCONFIG_TARGET_DEVICE_NAME_FLAGS
        {
            public uint value;
        }

        /// <summary>
        /// Common prefix of every packet passed to DisplayConfigGetDeviceInfo or
        /// DisplayConfigSetDeviceInfo, and it must come first in each struct.
        /// </summary>
        struct DISPLAYCONFIG_DEVICE_INFO_HEADER
        {
            public DISPLAYCONFIG_DEVICE_INFO_TYPE type;
            public int size;
            public LUID adapterId;
            public uint id;
        }

        struct DISPLAYCONFIG_SET_ADVANCED_COLOR_STATE
        {
            public DISPLAYCONFIG_DEVICE_INFO_HEADER header;  // type is DISPLAYCONFIG_DEVICE_INFO_SET_ADVANCED_COLOR_STATE
            public uint value; //0x00000001 = enable, 0x00000000 = disable
        }

        /// <summary>
        /// value is a bitfield decoded by the properties below; for value 5, advancedColorSupported
        /// and wideColorEnforced are true and the other two are false.
        /// </summary>
        private struct DISPLAYCONFIG_GET_ADVANCED_COLOR_INFO
        {
            public DISPLAYCONFIG_DEVICE_INFO_HEADER header;

            /// <summary>
            /// Holds the bits tested by the four properties below, so the packet layout must keep
            /// it directly after the header.
            /// </summary>
            public uint value;
            public DISPLAYCONFIG_COLOR_ENCODING colorEncoding;
            public int bitsPerColorChannel;

            public bool advancedColorSupported
            {
                get { return (this.value & 1) == 1; }
            }
            public bool advancedColorEnabled
            {
                get { return (this.value & 2) == 2; }
            }
            public bool wideColorEnforced
            {
                get { return (this.value & 4) == 4; }
            }
            public bool advancedColorForceDisabled
            {
                get { return (this.value & 8) == 8; }
            }
        }

        /// <summary>
        /// 64-bit adapter identifier split into two halves the way the native struct lays them out.
        /// </summary>
        private struct LUID
        {
            public uint LowPart;
            public int HighPart;
            public long Value
            {
                get
                {
                    // LowPart is unsigned, so the OR does not sign-extend into the high half;
                    // HighPart 1 and LowPart 5 give 4294967301.
                    return ((long)this.HighPart << 32) | this.LowPart;
                }
            }
            public override string ToString()
            {
                return this.Value.ToString();
            }
        }

        /// <summary>
        /// Frequency stored as a fraction; for example, Numerator 60000 and Denominator 1000 print
        /// as "60000 / 1000".
        /// </summary>
        private struct DISPLAYCONFIG_RATIONAL
        {
            public uint Numerator;
            public uint Denominator;
            public override string ToString()
            {
                return this.Numerator.ToString() + " / " + this.Denominator.ToString();
            }
        }

        /// <summary>
        /// Width and height in pixels, used for the active and total signal sizes.
        /// </summary>
        private struct DISPLAYCONFIG_2DREGION
        {
            public uint cx;
            public uint cy;
        }

        private enum DISPLAYCONFIG_COLOR_ENCODING : int
        {
            DISPLAYCONFIG_COLOR_ENCODING_RGB = 0,
            DISPLAYCONFIG_COLOR_ENCODING_YCBCR444 = 1,
            DISPLAYCONFIG_COLOR_ENCODING_YCBCR422 = 2,
            DISPLAYCONFIG_COLOR_ENCODING_YCBCR420 = 3,
            DISPLAYCONFIG_COLOR_ENCODING_INTENSITY = 4
        }

        private struct DISPLAYCONFIG_DESKTOP_IMAGE_INFO
        {
            public POINTL PathSourceSize;
            public RECT DesktopImageRegion;
            public RECT DesktopImageClip;
        }

        /// <summary>
        /// Values select which packet the header describes; the methods use 2 (target name), 9 (get
        /// advanced color) and 10 (set advanced color).
        /// </summary>
        private enum DISPLAYCONFIG_DEVICE_INFO_TYPE : int
        {
            DISPLAYCONFIG_DEVICE_INFO_GET_SOURCE_NAME = 1,
            DISPLAYCONFIG_DEVICE_INFO_GET_TARGET_NAME = 2,
            DISPLAYCONFIG_DEVICE_INFO_GET_TARGET_PREFERRED_MODE = 3,
            DISPLAYCONFIG_DEVICE_INFO_GET_ADAPTER_NAME = 4,
            DISPLAYCONFIG_DEVICE_INFO_SET_TARGET_PERSISTENCE = 5,
            DISPLAYCONFIG_DEVICE_INFO_GET_TARGET_BASE_TYPE = 6,
            DISPLAYCONFIG_DEVICE_INFO_GET_SUPPORT_VIRTUAL_RESOLUTION = 7,
            DISPLAYCONFIG_DEVICE_INFO_SET_SUPPORT_VIRTUAL_RESOLUTION = 8,
            DISPLAYCONFIG_DEVICE_INFO_GET_ADVANCED_COLOR_INFO = 9,
            DISPLAYCONFIG_DEVICE_INFO_SET_ADVANCED_COLOR_STATE = 10,
            DISPLAYCONFIG_DEVICE_INFO_GET_SDR_WHITE_LEVEL = 11
        }

        private enum DISPLAYCONFIG_MODE_INFO_TYPE : int
        {
            DISPLAYCONFIG_MODE_INFO_TYPE_SOURCE = 1,
            DISPLAYCONFIG_MODE_INFO_TYPE_TARGET = 2,
            DISPLAYCONFIG_MODE_INFO_TYPE_DESKTOP_IMAGE = 3
        }

        /// <summary>
        /// infoType states which member of the union in info holds valid data for this entry.
        /// </summary>
        struct DISPLAYCONFIG_MODE_INFO
        {
            public DISPLAYCONFIG_MODE_INFO_TYPE infoType;
            public uint id;
            public LUID adapterId;
            public DISPLAYCONFIG_MODE_INFO_union info;
        }

        /// <summary>
        /// All members start at offset 0, so the struct is as large as its largest member, as the
        /// native union requires, and only the member chosen by infoType is meaningful.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        struct DISPLAYCONFIG_MODE_INFO_union
        {
            [FieldOffset(0)]
            public DISPLAYCONFIG_TARGET_MODE targetMode;

            [FieldOffset(0)]
            public DISPLAYCONFIG_SOURCE_MODE sourceMode;

            [FieldOffset(0)]
            public DISPLAYCONFIG_DESKTOP_IMAGE_INFO desktopImageInfo;
        }

        private enum DISPLAYCONFIG_PATH : int
        {
            DISPLAYCONFIG_PATH_ACTIVE = 1,
            DISPLAYCONFIG_PATH_PREFERRED_UNSCALED = 4,
            DISPLAYCONFIG_PATH_SUPPORT_VIRTUAL_MODE = 8
        }

        /// <summary>
        /// One entry per source-to-target route; the methods read only targetInfo.adapterId and
        /// targetInfo.id from it.
        /// </summary>
        struct DISPLAYCONFIG_PATH_INFO
        {
            public DISPLAYCONFIG_PATH_SOURCE_INFO sourceInfo;
            public DISPLAYCONFIG_PATH_TARGET_INFO targetInfo;
            public DISPLAYCONFIG_PATH flags;
        }

        private struct DISPLAYCONFIG_PATH_SOURCE_INFO
        {
            public LUID adapterId;
            public uint id;
            public uint modeInfoIdx;
            public DISPLAYCONFIG_SOURCE_FLAGS statusFlags;
        }

        private struct DISPLAYCONFIG_PATH_TARGET_INFO
        {
            public LUID adapterId;
            public uint id;
            public uint modeInfoIdx;
            public DISPLAYCONFIG_VIDEO_OUTPUT_TECHNOLOGY outputTechnology;
            public DISPLAYCONFIG_ROTATION rotation;
            public DISPLAYCONFIG_SCALING scaling;
            public DISPLAYCONFIG_RATIONAL refreshRate;
            public DISPLAYCONFIG_SCANLINE_ORDERING scanLineOrdering;
            /// <summary>
            /// A bool field in a sequential struct marshals by default as a four-byte Win32 BOOL,
            /// which keeps the following field at its native offset.
            /// </summary>
            public bool targetAvailable;
            public DISPLAYCONFIG_TARGET_FLAGS statusFlags;
        }

        private enum DISPLAYCONFIG_PIXELFORMAT : int
        {
            DISPLAYCONFIG_PIXELFORMAT_8BPP = 1,
            DISPLAYCONFIG_PIXELFORMAT_16BPP = 2,
            DISPLAYCONFIG_PIXELFORMAT_24BPP = 3,
            DISPLAYCONFIG_PIXELFORMAT_32BPP = 4,
            DISPLAYCONFIG_PIXELFORMAT_NONGDI = 5
        }

        private enum DISPLAYCONFIG_ROTATION : int
        {
            DISPLAYCONFIG_ROTATION_IDENTITY = 1,
            DISPLAYCONFIG_ROTATION_ROTATE90 = 2,
            DISPLAYCONFIG_ROTATION_ROTATE180 = 3
        }

        private enum DISPLAYCONFIG_SCALING : int
        {
            DISPLAYCONFIG_SCALING_IDENTITY = 1,
            DISPLAYCONFIG_SCALING_CENTERED = 2,
            DISPLAYCONFIG_SCALING_STRETCHED = 3,
            DISPLAYCONFIG_SCALING_ASPECTRATIOCENTEREDMAX = 4,
            DISPLAYCONFIG_SCALING_CUSTOM = 5,
            DISPLAYCONFIG_SCALING_PREFERRED = 128
        }

        private enum DISPLAYCONFIG_SCANLINE_ORDERING : int
        {
            DISPLAYCONFIG_SCANLINE_ORDERING_UNSPECIFIED = 0,
            DISPLAYCONFIG_SCANLINE_ORDERING_PROGRESSIVE = 1,
            DISPLAYCONFIG_SCANLINE_ORDERING_INTERLACED = 2,
            /// <summary>
            /// This name shares the value 2 with the plain interlaced entry above, so Enum.ToString
            /// on 2 may yield either name.
            /// </summary>
            DISPLAYCONFIG_SCANLINE_ORDERING_INTERLACED_UPPERFIELDFIRST = 2,
            DISPLAYCONFIG_SCANLINE_ORDERING_INTERLACED_LOWERFIELDFIRST = 3,
        }

        private enum DISPLAYCONFIG_SOURCE_FLAGS : int
        {
            DISPLAYCONFIG_SOURCE_IN_USE = 1
        }

        private struct DISPLAYCONFIG_SOURCE_MODE
        {
            public uint width;
            public uint height;
            public DISPLAYCONFIG_PIXELFORMAT pixelFormat;
            public POINTL position;
        }

        private enum DISPLAYCONFIG_TARGET_FLAGS : int
        {
            DISPLAYCONFIG_TARGET_IN_USE = 1,
            DISPLAYCONFIG_TARGET_FORCIBLE = 2,
            DISPLAYCONFIG_TARGET_FORCED_AVAILABILITY_BOOT = 4,
            DISPLAYCONFIG_TARGET_FORCED_AVAILABILITY_PATH = 8,
            DISPLAYCONFIG_TARGET_FORCED_AVAILABILITY_SYSTEM = 16,
            DISPLAYCONFIG_TARGET_IS_HMD = 32
        }

        private struct DISPLAYCONFIG_TARGET_MODE
        {
            public DISPLAYCONFIG_VIDEO_SIGNAL_INFO targetVideoSignalInfo;
        }

        private enum DISPLAYCONFIG_TOPOLOGY_ID : int
        {
            DISPLAYCONFIG_TOPOLOGY_INTERNAL = 1,
            DISPLAYCONFIG_TOPOLOGY_CLONE = 2,
            DISPLAYCONFIG_TOPOLOGY_EXTEND = 4,
            DISPLAYCONFIG_TOPOLOGY_EXTERNAL = 8
        }

        private enum DISPLAYCONFIG_VIDEO_OUTPUT_TECHNOLOGY : int
        {
            DISPLAYCONFIG_OUTPUT_TECHNOLOGY_OTHER = -1,
            DISPLAYCONFIG_OUTPUT_TECHNOLOGY_HD15 = 0,
            DISPLAYCONFIG_OUTPUT_TECHNOLOGY_SVIDEO = 1,
            DISPLAYCONFIG_OUTPUT_TECHNOLOGY_COMPOSITE_VIDEO = 2,
            DISPLAYCONFIG_OUTPUT_TECHNOLOGY_COMPONENT_VIDEO = 3,
            DISPLAYCONFIG_OUTPUT_TECHNOLOGY_DVI = 4,
            DISPLAYCONFIG_OUTPUT_TECHNOLOGY_HDMI = 5,
            DISPLAYCONFIG_OUTPUT_TECHNOLOGY_LVDS = 6,
            DISPLAYCONFIG_OUTPUT_TECHNOLOGY_D_JPN = 8,
            DISPLAYCONFIG_OUTPUT_TECHNOLOGY_SDI = 9,
            DISPLAYCONFIG_OUTPUT_TECHNOLOGY_DISPLAYPORT_EXTERNAL = 10,
            DISPLAYCONFIG_OUTPUT_TECHNOLOGY_DISPLAYPORT_EMBEDDED = 11,
            DISPLAYCONFIG_OUTPUT_TECHNOLOGY_UDI_EXTERNAL = 12,
            DISPLAYCONFIG_OUTPUT_TECHNOLOGY_UDI_EMBEDDED = 13,
            DISPLAYCONFIG_OUTPUT_TECHNOLOGY_SDTVDONGLE = 14,
            DISPLAYCONFIG_OUTPUT_TECHNOLOGY_MIRACAST = 15,
            DISPLAYCONFIG_OUTPUT_TECHNOLOGY_INDIRECT_WIRED = 16,
            DISPLAYCONFIG_OUTPUT_TECHNOLOGY_INDIRECT_VIRTUAL = 17,
            /// <summary>
            /// This equals int.MinValue, the value with only the top bit set in a 32-bit int.
            /// </summary>
            DISPLAYCONFIG_OUTPUT_TECHNOLOGY_INTERNAL = -2147483648
        }

        /// <summary>
        /// Timing details of the signal sent to a target, stored inside the target member of the
        /// mode union.
        /// </summary>
        private struct DISPLAYCONFIG_VIDEO_SIGNAL_INFO
        {
            public ulong pixelRate;
            public DISPLAYCONFIG_RATIONAL hSyncFreq;
            public DISPLAYCONFIG_RATIONAL vSyncFreq;
            public DISPLAYCONFIG_2DREGION activeSize;
            public DISPLAYCONFIG_2DREGION totalSize;
            public uint videoStandard;
            public DISPLAYCONFIG_SCANLINE_ORDERING scanLineOrdering;
        }

        private struct POINTL
        {
            public int x;
            public int y;
        }

        /// <summary>
        /// Flags for the two query functions; every call here uses QDC_ONLY_ACTIVE_PATHS, so
        /// inactive or disconnected paths are never examined.
        /// </summary>
        private enum QDC : int
        {
            QDC_ALL_PATHS = 0x00000001,
            QDC_ONLY_ACTIVE_PATHS = 0x00000002,
            QDC_DATABASE_CURRENT = 0x00000004,
            QDC_VIRTUAL_MODE_AWARE = 0x00000010,
            QDC_INCLUDE_HMD = 0x00000020
        }

        /// <summary>
        /// Four signed edges in the native RECT order, used for the desktop image region and clip.
        /// </summary>
        private struct RECT
        {
            public int left;
            public int top;
            public int right;
            public int bottom;
        }
    }
}
