/*
 * Finds the attached monitors over DDC/CI and writes what it learns into shared static state.
 * EnumDisplayDevice walks each WinForms screen and resolves its physical-monitor handles. It reads
 * each monitor's MCCS capabilities string through GetCapability and runs the parsing helpers on
 * it. It then appends one entry per recognized monitor to parallel lists in DisplayVariables and
 * DeviceInfo, and one entry per physical monitor to MainWindow.PresentMonitor's lists.
 * InitGlobalVariables must run first so those lists restart at index 0. The remaining methods act
 * on the selected handle in MainWindow.PresentMonitor.ptr, release collected handles, or read and
 * change a screen's display mode for rotation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using BriveriaDisplayMonitorInfoCLR;

namespace DisplayWidgetCenter
{
    class DisplayManager
    {
        /// <summary>
        /// Number of physical monitors behind the monitor under the cursor.
        /// GetTargetDisplayPhysicalMonitorsArray sets it, and it is the count to pass with that
        /// array to DestroyDisplayHandler.
        /// </summary>
        public uint cloneCount;

        /// <summary>
        /// Wraps VCP access. GetCapability uses its vendor test; CheckDisplaySupportStatus uses it
        /// for the version, firmware and power-saving reads.
        /// </summary>
        private VCPAPI vcpAPI = new VCPAPI();
        private HDRInfo getHDRInfo = new HDRInfo();

        /// <summary>
        /// Empties every per-monitor list in DeviceInfo, DisplayVariables and
        /// MainWindow.PresentMonitor. EnumDisplayDevice appends to these lists, so without this
        /// step a second enumeration would stack new entries after the old ones and shift every
        /// index.
        /// </summary>
        private void InitGlobalVariables()
        {
            DeviceInfo.DeviseType.Clear();
            DeviceInfo.DisplayIntptr.Clear();
            DeviceInfo.ModelName.Clear();
            DeviceInfo.ScreenIndex.Clear();
            MainWindow.PresentMonitor.DeviceList.Clear();
            MainWindow.PresentMonitor.RotateList.Clear();
            DisplayVariables.DisplayCursorX.Clear();
            DisplayVariables.DisplayCursorY.Clear();
            DisplayVariables.DisplayHandle.Clear();
            DisplayVariables.CrosshairTypeList.Clear();
            DisplayVariables.GamePlusPosControlList.Clear();
            DisplayVariables.SRGBTypeList.Clear();
            DisplayVariables.TargetmodeEnableList.Clear();
            DisplayVariables.IsBRIVERIADisplayList.Clear();
            DisplayVariables.InputSourceList.Clear();
            DisplayVariables.DLMiraList.Clear();
            DeviceInfo.SerialNumber.Clear();
        }
        
        /// <summary>
        /// Returns a one-entry list holding the localized searching text, to show while enumeration
        /// runs. It appends one false entry to the crosshair, game-plus and target-mode lists so
        /// index 0 can be read. It reads DeviceStatus.DeviceLanguageDictionary, which must be
        /// loaded first. It does not clear those lists, so repeated calls keep appending.
        /// </summary>
        public IList<string> DisplayMask()
        {
            string m_strSearching = DeviceStatus.DeviceLanguageDictionary["Searching_String"] as string;

            IList<string> m_listDevice = new List<string>();

            // The list was just created and is empty, so this branch runs on every call.
            if (m_listDevice.Count == 0)
            {
                m_listDevice.Add(m_strSearching);
                DisplayVariables.IsNewCrosshair = false;
                DisplayVariables.CrosshairTypeList.Add(DisplayVariables.IsNewCrosshair);
                DisplayVariables.GamePlusPosControlList.Add(false);
                DisplayVariables.TargetmodeEnableList.Add(false);
            }

            return m_listDevice;
        }

        /// <summary>
        /// Rebuilds the monitor list from scratch and returns names like "1.MODEL" for each monitor
        /// whose capabilities string yields a model name. If none do, it returns the single entry
        /// "No Support Device". DisplayVariables.DisplayList ends up referring to the same list
        /// instance that is returned.
        /// </summary>
        public IList<string> EnumDisplayDevice()
        {
            #region Variable Definition
            DDCStructures.tagPOINT pointoNext = new DDCStructures.tagPOINT();

            string tempString;
            // Counts screens, not physical monitors. It becomes DeviceIndex for every physical
            // monitor on a screen.
            int adapter_index = 0;
            // Numbers only the recognized monitors. It is the prefix of each list entry and of
            // each DeviceFriendName.
            int monitor_count = 0;

            StringBuilder SupportList = null;
            string InputSource = "";

            var m_listDevice = new List<string>();

            // Reused for every physical monitor; its fields are refilled before each Add to the
            // PresentMonitor lists.
            MainWindow.DeviceInfoToDDC deviceToDDC = new MainWindow.DeviceInfoToDDC();
            MainWindow.DeviceRotateInfo monitorInfo = new MainWindow.DeviceRotateInfo();
            #endregion
            m_listDevice.Clear();
            // Clearing happens before any probing, so a throw later in this method leaves the
            // shared lists partly filled.
            InitGlobalVariables();

            /* https://stackoverflow.com/questions/1281266/reset-system-windows-forms-screen-allscreens-dynamically */
            /* https://stackoverflow.com/questions/1281266/reset-system-windows-forms-screen-allscreens-dynamically/1281830#1281830 */
            // Clear the local variable of the "Screen" class
            typeof(Screen)
                .GetField("screens", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic)
                .SetValue(null, null);
            // After the cached screen array is nulled above, the next Screen.AllScreens access
            // builds a fresh list, so newly attached or removed screens show up here; the count is
            // read only after this one-second pause. If the private field isn't found, GetField
            // returns null and SetValue throws.
            Thread.Sleep(1000);
            Trace.WriteLine("[DisplayWidgetCenter::InitialSetupEnable] Final AllScreens Count():  " + Screen.AllScreens.Count().ToString());
            // Counts screens, which can differ from the number of physical monitors and from the
            // number of list entries.
            DisplayVariables.AllScreensCnt = (uint)Screen.AllScreens.Count();

            for (int aIndex = 0; aIndex < Screen.AllScreens.Count(); aIndex++)
            {
                // The center of the working area picks a point inside this screen. For example,
                // X=1920, Y=0, W=1920, H=1040 gives (2880, 520).
                pointoNext.x = Screen.AllScreens[aIndex].WorkingArea.X + Screen.AllScreens[aIndex].WorkingArea.Width / 2;
                pointoNext.y = Screen.AllScreens[aIndex].WorkingArea.Y + Screen.AllScreens[aIndex].WorkingArea.Height / 2;

                var m = DDCMethods.MonitorFromPoint(pointoNext, 2);
                uint physicalMonitorCount = 0;
                // The return values of these two calls are not checked. If the count stays 0, the
                // array is empty and the handle below falls back to IntPtr.Zero.
                DDCMethods.GetNumberOfPhysicalMonitorsFromHMONITOR(m, ref physicalMonitorCount);

                DDCStructures.PHYSICAL_MONITOR[] physicalMonitorArray = new DDCStructures.PHYSICAL_MONITOR[physicalMonitorCount];
                DDCMethods.GetPhysicalMonitorsFromHMONITOR(m, physicalMonitorCount, physicalMonitorArray);

                // Only the first physical monitor is probed here; any further ones behind the same
                // HMONITOR are handled in the loop at the end of this iteration.
                deviceToDDC.PhyMonitorIntptr = physicalMonitorCount > 0 ? physicalMonitorArray[0].hPhysicalMonitor : IntPtr.Zero;
                tempString = "";

                // Null when the vendor test fails or no capabilities string is read within three
                // attempts. The monitor then counts as unrecognized.
                SupportList = GetCapability(deviceToDDC.PhyMonitorIntptr);

                if (SupportList != null)
                {
                    // Each flag is reset and then set from the capabilities string. The scalar
                    // flags end up holding the last probed monitor's values, while the lists below
                    // keep one value per monitor.
                    DisplayVariables.IsNewCrosshair = false;
                    DisplayVariables.IsNewCrosshair = CheckCrosshairType(SupportList);

                    DisplayVariables.IsSRGBCalibration = false;
                    DisplayVariables.IsSRGBCalibration = CheckSRGBType(SupportList);

                    DisplayVariables.IsSupportGamePlusPosControl = false;
                    DisplayVariables.IsSupportGamePlusPosControl = IsSupportGamePlusPosition(SupportList);

                    // ASCR and OD results go into scalar flags only, with no list, so only the
                    // last probed monitor's answer remains.
                    DisplayVariables.IsSupportASCR = true;
                    if (!IsSupportASCR(SupportList))
                    {
                        DisplayVariables.IsSupportASCR = false;
                    }

                    DisplayVariables.IsSupportOD = true;
                    if (!IsSupportOD(SupportList))
                    {
                        DisplayVariables.IsSupportOD = false;
                    }

                    InputSource = GetSupportInputSource(SupportList);

                    // An empty result means the model name couldn't be parsed, and the monitor is
                    // then treated as unrecognized.
                    tempString = SupportListParser(SupportList);
                    DisplayVariables.IsBRIVERIADisplay = CheckIsBRIVERIADisplay(tempString);
                }

                // A recognized monitor gets one entry in every list below, all in the same step,
                // so index i of m_listDevice matches index i of each DisplayVariables and
                // DeviceInfo list.
                if (tempString != "")
                {
                    monitor_count++;
                    m_listDevice.Add(monitor_count.ToString() + "." + tempString);

                    // Runs before DeviceInfo.SerialNumber.Add further down, because it compares
                    // the new serial against the ones already recorded.
                    string serialNumber = FindSerialNumber(tempString, aIndex);

                    DisplayVariables.IsBRIVERIADisplayList.Add(DisplayVariables.IsBRIVERIADisplay);
                    DisplayVariables.CrosshairTypeList.Add(DisplayVariables.IsNewCrosshair);
                    DisplayVariables.SRGBTypeList.Add(DisplayVariables.IsSRGBCalibration);
                    DisplayVariables.GamePlusPosControlList.Add(DisplayVariables.IsSupportGamePlusPosControl);
                    DisplayVariables.InputSourceList.Add(InputSource);
                    DisplayVariables.TargetmodeEnableList.Add(false);

                    DisplayVariables.DisplayHandle.Add(physicalMonitorArray[0].hPhysicalMonitor);
                    // Stores the screen center minus one, for example (2879, 519) for the point
                    // (2880, 520).
                    DisplayVariables.DisplayCursorX.Add(pointoNext.x - 1);
                    DisplayVariables.DisplayCursorY.Add(pointoNext.y - 1);

                    /* For Setup Comm Usages*/
                    DeviceInfo.DeviseType.Add(DeviseType.Display);
                    DeviceInfo.DisplayIntptr.Add(deviceToDDC.PhyMonitorIntptr);
                    DeviceInfo.ModelName.Add(tempString);
                    DeviceInfo.SerialNumber.Add(serialNumber);
                    DeviceInfo.ScreenIndex.Add(Screen.AllScreens[aIndex]);
                }
                else
                {
                    // An unrecognized monitor adds entries only to DLMiraList, RotateList and
                    // DeviceList, so those lists can be longer than m_listDevice and their indices
                    // need not line up with it.
                    tempString = "Generic Pnp";
                }

                // The comparison is on the lowercased model name; DLMiraList gets 1 or 0 for every
                // physical monitor, recognized or not.
                if (tempString.ToLower().Contains("mb166b") || tempString.ToLower().Contains("mb165b"))
                {
                    DisplayVariables.DLMiraList.Add(1);
                }
                else
                {
                    DisplayVariables.DLMiraList.Add(0);
                }

                monitorInfo.DeviceFriendName = tempString;
                monitorInfo.DeviceIndex = adapter_index;
                MainWindow.PresentMonitor.RotateList.Add(monitorInfo);

                // monitor_count isn't advanced for unrecognized monitors. An unrecognized first
                // screen is named "0.Generic Pnp", and one that follows "1.ABC" is named
                // "1.Generic Pnp".
                deviceToDDC.DeviceFriendName = monitor_count.ToString() + "." + tempString;
                MainWindow.PresentMonitor.DeviceList.Add(deviceToDDC);

                // The extra physical monitors behind the same HMONITOR go through the same steps.
                // They share the screen's cursor point, Screen object, adapter_index and the
                // aIndex used for the serial lookup.
                if (physicalMonitorCount > 1)
                {
                    for (int index = 1; index < physicalMonitorCount; index++)
                    {
                        deviceToDDC.PhyMonitorIntptr = physicalMonitorArray[index].hPhysicalMonitor;
                        tempString = "";

                        SupportList = GetCapability(deviceToDDC.PhyMonitorIntptr);

                        if (SupportList != null)
                        {
                            DisplayVariables.IsNewCrosshair = false;
                            DisplayVariables.IsNewCrosshair = CheckCrosshairType(SupportList);

                            DisplayVariables.IsSRGBCalibration = false;
                            DisplayVariables.IsSRGBCalibration = CheckSRGBType(SupportList);

                            DisplayVariables.IsSupportGamePlusPosControl = false;
                            DisplayVariables.IsSupportGamePlusPosControl = IsSupportGamePlusPosition(SupportList);

                            DisplayVariables.IsSupportASCR = true;
                            if (!IsSupportASCR(SupportList))
                            {
                                DisplayVariables.IsSupportASCR = false;
                            }

                            DisplayVariables.IsSupportOD = true;
                            if (!IsSupportOD(SupportList))
                            {
                                DisplayVariables.IsSupportOD = false;
                            }

                            InputSource = GetSupportInputSource(SupportList);

                            tempString = SupportListParser(SupportList);
                            DisplayVariables.IsBRIVERIADisplay = CheckIsBRIVERIADisplay(tempString);
                        }

                        if (tempString != "")
                        {
                            monitor_count++;
                            m_listDevice.Add(monitor_count.ToString() + "." + tempString);

                            string serialNumber = FindSerialNumber(tempString, aIndex);

                            DisplayVariables.IsBRIVERIADisplayList.Add(DisplayVariables.IsBRIVERIADisplay);
                            DisplayVariables.CrosshairTypeList.Add(DisplayVariables.IsNewCrosshair);
                            DisplayVariables.SRGBTypeList.Add(DisplayVariables.IsSRGBCalibration);
                            DisplayVariables.GamePlusPosControlList.Add(DisplayVariables.IsSupportGamePlusPosControl);
                            DisplayVariables.InputSourceList.Add(InputSource);
                            DisplayVariables.TargetmodeEnableList.Add(false);

                            DisplayVariables.DisplayHandle.Add(physicalMonitorArray[index].hPhysicalMonitor);
                            DisplayVariables.DisplayCursorX.Add(pointoNext.x - 1);
                            DisplayVariables.DisplayCursorY.Add(pointoNext.y - 1);

                            /* For Setup Comm Usages*/
                            DeviceInfo.DeviseType.Add(DeviseType.Display);
                            DeviceInfo.DisplayIntptr.Add(deviceToDDC.PhyMonitorIntptr);
                            DeviceInfo.ModelName.Add(tempString);
                            DeviceInfo.SerialNumber.Add(serialNumber);
                            DeviceInfo.ScreenIndex.Add(Screen.AllScreens[aIndex]);
                        }
                        else
                        {
                            tempString = "Generic Pnp";
                        }

                        // Here the substrings have no trailing "b", so any model containing
                        // "mb166" or "mb165" gets 1.
                        if (tempString.ToLower().Contains("mb166") || tempString.ToLower().Contains("mb165"))
                        {
                            DisplayVariables.DLMiraList.Add(1);
                        }
                        else
                        {
                            DisplayVariables.DLMiraList.Add(0);
                        }

                        monitorInfo.DeviceFriendName = tempString;
                        monitorInfo.DeviceIndex = adapter_index;
                        MainWindow.PresentMonitor.RotateList.Add(monitorInfo);

                        deviceToDDC.DeviceFriendName = monitor_count.ToString() + "." + tempString;
                        MainWindow.PresentMonitor.DeviceList.Add(deviceToDDC);
                    }
                }

                // Advances once per screen, after all of that screen's physical monitors.
                adapter_index++;
            }

            // With no recognized monitor, the placeholder entry plus one entry in each flag list
            // keeps index 0 readable. The sRGB entry takes whatever IsSRGBCalibration last held;
            // InputSourceList gets nothing.
            if (m_listDevice.Count == 0)
            {
                tempString = "No Support Device";
                m_listDevice.Add(tempString);

                DeviceStatus.isBRIVERIADisplayExist = false;

                DisplayVariables.IsNewCrosshair = false;
                DisplayVariables.IsSupportGamePlusPosControl = false;

                DisplayVariables.IsBRIVERIADisplayList.Add(false);
                DisplayVariables.CrosshairTypeList.Add(DisplayVariables.IsNewCrosshair);
                DisplayVariables.SRGBTypeList.Add(DisplayVariables.IsSRGBCalibration);
                DisplayVariables.GamePlusPosControlList.Add(DisplayVariables.IsSupportGamePlusPosControl);
                DisplayVariables.TargetmodeEnableList.Add(false);
            }
            else
            {
                DeviceStatus.isBRIVERIADisplayExist = true;
            }

            DisplayVariables.DisplayList = m_listDevice;
            return m_listDevice;
        }

        /// <summary>
        /// Returns the HMONITOR under the mouse cursor and throws Win32Exception with the last
        /// Win32 error if the cursor position can't be read.
        /// </summary>
        private static IntPtr GetCurrentMonitor()
        {
            DDCStructures.tagPOINT point;
            if (!DDCMethods.GetCursorPos(out point))
                throw new Win32Exception(Marshal.GetLastWin32Error());
            return DDCMethods.MonitorFromPoint(point, 0);
        }

        /// <summary>
        /// Returns the physical-monitor handles of the monitor under the cursor and stores their
        /// count in cloneCount. The array and cloneCount are what DestroyDisplayHandler needs to
        /// release them. It throws Win32Exception if the handles can't be fetched.
        /// </summary>
        public DDCStructures.PHYSICAL_MONITOR[] GetTargetDisplayPhysicalMonitorsArray()
        {
            var currentMonitor = GetCurrentMonitor();
            uint physicalMonitorCount = 0;
            DDCMethods.GetNumberOfPhysicalMonitorsFromHMONITOR(currentMonitor, ref physicalMonitorCount);
            var physicalMonitorArray = new DDCStructures.PHYSICAL_MONITOR[physicalMonitorCount];
            if (DDCMethods.GetPhysicalMonitorsFromHMONITOR(currentMonitor, physicalMonitorCount, physicalMonitorArray) == false)
                throw new Win32Exception(Marshal.GetLastWin32Error());
            cloneCount = physicalMonitorCount;
            return physicalMonitorArray;
        }

        /// <summary>
        /// Looks up the serial for a model name, starting with the first matching entry in
        /// MonitorInfo.GetAllMonitor(). For each serial already recorded in DeviceInfo.SerialNumber
        /// that equals the current result, it moves the start index one further and searches again
        /// from there. For example, with index 1 and a duplicate found, the next search starts at
        /// list position 2. Any exception yields "".
        /// </summary>
        private string FindSerialNumber(string tempString, int index)
        {
            string SerialNumber = GetSerialNumberByDisplayName(tempString, index, false);

            try
            {
                foreach (string value in DeviceInfo.SerialNumber)
                {
                    if (SerialNumber == value)
                    {
                        index += 1;
                        SerialNumber = GetSerialNumberByDisplayName(tempString, index, true);
                    }
                }
            }
            catch
            {
                SerialNumber = "";
                Trace.WriteLine("[DisplayWidgetCenter::FindSerialNumber] Error !! ");
            }

            return SerialNumber;
        }


        /// <summary>
        /// Returns the serial of the first monitor, from position 0 or from index when isSearchNext
        /// is set, whose model name appears inside displayName, compared case-insensitively. It
        /// returns "" when none matches.
        /// </summary>
        private string GetSerialNumberByDisplayName(string displayName, int index, bool isSearchNext)
        {
            var monitorList = MonitorInfo.GetAllMonitor();

            for (int i = isSearchNext ? index : 0; i < monitorList.Count; i++)
            {
                if (displayName.ToUpper().Contains(monitorList[i].GetModelName().ToUpper()))
                {
                    return monitorList[i].GetSerialNumber();
                }
            }

            return "";
        }

        /// <summary>
        /// Takes the text between "model" and "cmds" and strips the parentheses. For
        /// "(prot(monitor)model(ABC12)cmds(01))", splitting on "model" and "cmds" leaves "(ABC12)"
        /// as the second piece, and splitting that on the parentheses gives "ABC12". Too few pieces
        /// throws inside the try and returns "".
        /// </summary>
        private string SupportListParser(StringBuilder MCCSList)
        {
            string m_MCCS_String = MCCSList.ToString();
            string tempString;

            try
            {
                string[] strTemp = m_MCCS_String.Split(new[] { "model", "cmds" }, StringSplitOptions.RemoveEmptyEntries);
                tempString = strTemp[1].Split(new[] { "(", ")" }, StringSplitOptions.RemoveEmptyEntries)[0];
            }
            catch
            {
                Trace.WriteLine("[DisplayWidgetCenter::SupportListParser] Error !");
                return "";
            }

            return tempString;
        }

        /// <summary>
        /// Returns true when the uppercased name contains any of the listed letter groups anywhere,
        /// for example "MB166B" through "MB". The order of the else-if chain doesn't change the
        /// result.
        /// </summary>
        private bool CheckIsBRIVERIADisplay(string modelName)
        {
            bool result = false;

            modelName = modelName.ToUpper();
            if (modelName.Contains("PG"))
            {
                result = true;
            }
            else if (modelName.Contains("VG"))
            {
                result = true;
            }
            else if (modelName.Contains("XG"))
            {
                result = true;
            }
            else if (modelName.Contains("MB"))
            {
                result = true;
            }
            else if (modelName.Contains("MQ"))
            {
                result = true;
            }
            else if (modelName.Contains("VX"))
            {
                result = true;
            }
            else if (modelName.Contains("VP"))
            {
                result = true;
            }
            else if (modelName.Contains("VY"))
            {
                result = true;
            }
            else if (modelName.Contains("VZ"))
            {
                result = true;
            }
            else if (modelName.Contains("VU"))
            {
                result = true;
            }
            else if (modelName.Contains("VA"))
            {
                result = true;
            }
            else if (modelName.Contains("PA"))
            {
                result = true;
            }
            else if (modelName.Contains("ALB"))
            {
                result = true;
            }

            return result;
        }
        /// <summary>
        /// Lowercases the string and takes the value list between "e3(" and ") e4". For "... e3(01
        /// 07) e4(..." the second piece is "01 07", which contains "07", so the result is true. A
        /// missing code leaves too few pieces, and the resulting exception returns false.
        /// </summary>
        private bool CheckCrosshairType(StringBuilder MCCSList)
        {
            bool result;

            string m_MCCS_String = MCCSList.ToString();
            string tempString;

            try
            {
                m_MCCS_String = m_MCCS_String.ToLower();
                string[] strTemp = m_MCCS_String.Split(new[] { "e3(", ") e4" }, StringSplitOptions.RemoveEmptyEntries);
                tempString = strTemp[1].Split(new[] { "(", ")" }, StringSplitOptions.RemoveEmptyEntries)[0];

                if (tempString.Contains("07") || tempString.Contains("0c") || tempString.Contains("0C"))
                {
                    result = true;
                }
                else
                {
                    result = false;
                }
            }
            catch
            {
                return false;
            }

            return result;
        }
        
        /// <summary>
        /// Collects the value list of every "dc(...)" group, but only the last match is kept. For
        /// "dc(00 0a 0b)" the kept text is "00 0a 0b", which contains "0a", so the result is true.
        /// No match leaves the text empty and the result false.
        /// </summary>
        private bool CheckSRGBType(StringBuilder MCCSList)
        {
            bool bSRGB = false;

            string strDsplyMode = "";
            string m_MCCS_String = MCCSList.ToString();

            try
            {
                m_MCCS_String = m_MCCS_String.ToLower();
                string pattern = "dc\\(([^)]*)\\)";
                var _Matches = Regex.Matches(m_MCCS_String, pattern);
                foreach (Match match in _Matches)
                {
                    strDsplyMode = match.Groups[1].Value;
                }
                if (strDsplyMode.Contains("0a"))
                {
                    bSRGB = true;
                }

                Trace.WriteLine("[DisplayWidgetCenter::CheckSRGBType] End: " + strDsplyMode);
                return bSRGB;
            }
            catch
            {
                Trace.WriteLine("[DisplayWidgetCenter::CheckSRGBType] Error !! ");
                return false;
            }
        }

        /// <summary>
        /// Returns the raw value list after the first "60(" up to the next ")". For "60(0F 11 12)
        /// 62" it gives "0F 11 12". The match is case-sensitive, and a missing code returns "".
        /// </summary>
        private string GetSupportInputSource(StringBuilder MCCSList)
        {
            string m_MCCS_String = MCCSList.ToString();
            string tempString;

            try
            {
                string[] strTemp = m_MCCS_String.Split(new[] { "60(" }, StringSplitOptions.RemoveEmptyEntries);
                tempString = strTemp[1].Split(new[] { ")" }, StringSplitOptions.RemoveEmptyEntries)[0];
            }
            catch
            {
                return "";
            }

            return tempString;
        }

        /// <summary>
        /// Reads the value list after the uppercase "E8(". The result is false if that list
        /// contains FE in either case, for example "E8(01 FE)", and true otherwise, for example
        /// "E8(01 02)". A missing "E8(" throws inside the try and gives false.
        /// </summary>
        private bool IsSupportGamePlusPosition(StringBuilder MCCSList)
        {
            try
            {
                string m_MCCS_String = MCCSList.ToString();

                string[] strTemp = m_MCCS_String.Split(new[] { "E8(" }, StringSplitOptions.RemoveEmptyEntries);
                string[] strSupportList = strTemp[1].Split(new[] { ")" }, StringSplitOptions.RemoveEmptyEntries);

                if (strSupportList[0].Contains("FE") || strSupportList[0].Contains("fe"))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// The greedy, case-sensitive match succeeds only when "FC" is followed later by "FD" and
        /// after that by "FF". For example, "FC(00 FD 01) FF" captures "(00 FD 01) ", so the result
        /// is true.
        /// </summary>
        private bool IsSupportASCR(StringBuilder MCCSList)
        {
            try
            {
                string inputString = MCCSList.ToString();
                // Construct the regular expression pattern to search for 'FC()' followed by 'FD' and containing 'FF'
                System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"FC(.*FD.*)FF");

                // Find matches in the input string
                System.Text.RegularExpressions.Match match = regex.Match(inputString);

                // Check if the match is successful and the resulting group is not empty
                return match.Success && match.Groups.Count > 1 && match.Groups[1].Value.Contains("FD");
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// True whenever "E0" appears somewhere before "E1". The test is case-sensitive and doesn't
        /// require the two codes to be adjacent.
        /// </summary>
        private bool IsSupportOD(StringBuilder MCCSList)
        {
            try
            {
                string inputString = MCCSList.ToString();
                // Construct the regular expression pattern to search for 'E0' followed by 'E1'
                System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"E0.*E1");
                System.Text.RegularExpressions.Match match = regex.Match(inputString);

                // Check if the match is successful
                return match.Success;
            }
            catch
            {
                return false;
            }
        }
        
        /// <summary>
        /// Makes up to three attempts to read a monitor's MCCS capabilities string, pausing
        /// Delay_Time before each DDC transaction. An attempt goes on only if the MonitorSupport
        /// VCP reply passes the vendor test, or if debug mode is on. It returns null when no
        /// attempt reaches the read.
        /// </summary>
        private StringBuilder GetCapability(IntPtr ptr)
        {
            uint MonitorTech = 0;
            uint CurrentValue = 0;
            int DeviceSupportLength = 0;
            StringBuilder DeviceSupportList = null;

            for (int count = 0; count < 3; count++)
            {
                MonitorTech = 0;

                Thread.Sleep(MainWindow.PresentMonitor.Delay_Time);
                DDCMethods.GetVCPFeatureAndVCPFeatureReply(ptr, (uint)VCPTable.MonitorSupport, 0, ref MonitorTech, ref CurrentValue);
                Trace.WriteLine("[DisplayWidgetCenter::GetCapability] MonitorPtr: " + ptr.ToString() + " SLValue: " + MonitorTech.ToString() + " Retry Count: " + count.ToString());

                // Debug mode skips the vendor test, so any monitor that answers DDC/CI is queried
                // for its capabilities.
                if ((vcpAPI.IsBRIVERIAVendor(MonitorTech)) || (MainWindow.IsDebugMode))
                {
                    DeviceSupportLength = 0;

                    Thread.Sleep(MainWindow.PresentMonitor.Delay_Time);
                    bool isSuccess = DDCMethods.DDCCIGetCapabilitiesStringLength(ptr, ref DeviceSupportLength);
                    Trace.WriteLine("[DisplayWidgetCenter::GetCapability] SupportListLength: " + DeviceSupportLength.ToString());

                    // A true return from the length call moves on to the next attempt. The string
                    // is read only when that call returns false.
                    if (isSuccess)
                    {
                        continue;
                    }
                    else
                    {
                        // The buffer capacity is the length the monitor reported.
                        StringBuilder MCCSCapability = new StringBuilder(DeviceSupportLength);

                        DDCMethods.DDCCIGetCapabilitiesString(ptr, MCCSCapability, DeviceSupportLength);
                        DeviceSupportList = MCCSCapability;
                        break;
                    }
                }
                else
                {
                    // Reset on every failing attempt, so a failed vendor test on the last attempt
                    // returns null even if earlier attempts got further.
                    DeviceSupportList = null;
                    DisplayVariables.IsNewCrosshair = false;
                }
            }

            Trace.WriteLine("[DisplayWidgetCenter::InitialSetupEnable] SLValue: " + MonitorTech.ToString() + ",  DeviceName: " + DeviceSupportList);
            return DeviceSupportList;
        }

        /// <summary>
        /// Probes the selected monitor in MainWindow.PresentMonitor.ptr. If the vendor test passes,
        /// it sets IsNewVCP from the VCP major version, sets IsPowerSavingMode from the
        /// power-saving reply and returns true. Otherwise it clears IsNewCrosshair and returns
        /// false.
        /// </summary>
        public bool CheckDisplaySupportStatus()
        {
            uint MNTech = 0;
            uint MNSupport = 0;

            uint VCPMajorVersion = 0;
            uint VCPMinorVersion = 0;

            uint major_firmware_version = 0;
            uint minor_firmware_version = 0;

            bool Status = false;

            Thread.Sleep(MainWindow.PresentMonitor.Delay_Time);
            vcpAPI.GetMonitorSupport(MainWindow.PresentMonitor.ptr, ref MNTech, ref MNSupport);
            Trace.WriteLine("[DisplayWidgetCenter::CheckDisplaySupporStatus] SLValue:  " + MNTech.ToString());
            
            if (vcpAPI.IsBRIVERIAVendor(MNTech))
            {
                Status = true;

                // Up to three version reads. A major version of 2 stops the loop early; any other
                // value sets IsNewVCP to false and reads the firmware version before retrying,
                // keeping the result only in locals.
                for (int count = 0; count < 3; count++)
                {
                    vcpAPI.GetVCPVersion(MainWindow.PresentMonitor.ptr, ref VCPMajorVersion, ref VCPMinorVersion, ref DisplayVariables.IsNewVCP);
                    if (VCPMajorVersion == 2)
                    {
                        DisplayVariables.IsNewVCP = true;
                        Trace.WriteLine("[DisplayWidgetCenter::CheckDisplaySupporStatus] Support BRIVERIA_VCP2.0 !!");
                        break;
                    }
                    else
                    {
                        DisplayVariables.IsNewVCP = false;
                        Trace.WriteLine("[DisplayWidgetCenter::CheckDisplaySupporStatus] Support BRIVERIA_VCP1.0 !!");
                    }
                    vcpAPI.GetFWVersion(MainWindow.PresentMonitor.ptr, ref major_firmware_version, ref minor_firmware_version);
                }

                // MNTech is reused here, so from this point it holds the power-saving reply, where
                // 1 means the mode is on.
                vcpAPI.GetPowerSaving(MainWindow.PresentMonitor.ptr, ref MNTech, ref MNSupport);
                if (MNTech == 1)
                {
                    DisplayVariables.IsPowerSavingMode = true;
                }
                else
                {
                    DisplayVariables.IsPowerSavingMode = false;
                }

                return Status;
            }
            else
            {
                DisplayVariables.IsNewCrosshair = false;
                Trace.WriteLine("[DisplayWidgetCenter::CheckDisplaySupporStatus] No Support ! ");
                return Status;
            }
        }

        /// <summary>
        /// Releases the given physical-monitor handles through DestroyPhysicalMonitors and returns
        /// its success result.
        /// </summary>
        public bool DestroyDisplayHandler(uint pdwNumberOfPhysicalMonitors, DDCStructures.PHYSICAL_MONITOR[] pPhysicalMonitorArray)
        {
            return DDCMethods.DestroyPhysicalMonitors(pdwNumberOfPhysicalMonitors, pPhysicalMonitorArray);
        }

        /// <summary>
        /// Releases every handle recorded in MainWindow.PresentMonitor.DeviceList, in list order,
        /// including those of unrecognized monitors. The description is fixed text; only the
        /// handles come from the list.
        /// </summary>
        public void DestroyDisplayHandlerProcess()
        {
            var pPhysicalMonitorArray = new DDCStructures.PHYSICAL_MONITOR[MainWindow.PresentMonitor.DeviceList.Count];

            for (int index = 0; index < MainWindow.PresentMonitor.DeviceList.Count; index++)
            {
                pPhysicalMonitorArray[index].hPhysicalMonitor = MainWindow.PresentMonitor.DeviceList[index].PhyMonitorIntptr;
                pPhysicalMonitorArray[index].szPhysicalMonitorDescription = "Generic PnP Monitor";
            }

            DestroyDisplayHandler((uint)pPhysicalMonitorArray.Length, pPhysicalMonitorArray);
        }

        /// <summary>
        /// Writes each screen's bounds, working area, primary flag and adapter details to the
        /// console.
        /// </summary>
        public void GetAllDisplayData()
        {
            foreach (Screen screen in Screen.AllScreens)
            {
                Console.WriteLine("Screen Device Name: " + screen.DeviceName);
                Console.WriteLine(String.Format("Screen Bounds: {0}", screen.Bounds));
                Console.WriteLine(String.Format("Screen Working Area: {0}", screen.WorkingArea));
                Console.WriteLine(String.Format("Screen Primary: {0}", screen.Primary));
                Console.WriteLine();

                ScreenRotate.DISPLAY_DEVICE device = new ScreenRotate.DISPLAY_DEVICE();
                device.cb = Marshal.SizeOf(device);

                ScreenRotate.DEVMODE dm = new ScreenRotate.DEVMODE();

                if (ScreenRotate.APIWrapper.EnumDisplayDevices(screen.DeviceName, 0, ref device, 0))
                {
                    Console.WriteLine("Display Device Name: " + device.DeviceName);
                    Console.WriteLine("Display Device String: " + device.DeviceString);
                    Console.WriteLine("Display Device ID: " + device.DeviceID);
                    Console.WriteLine("Display Device Key: " + device.DeviceKey);
                    Console.WriteLine();
                }

                // -1 asks for the mode currently in use.
                ScreenRotate.APIWrapper.EnumDisplaySettings(screen.DeviceName, -1, ref dm);
            }
        }

        /// <summary>
        /// Returns the screen's current display mode, and writes its adapter details to the console
        /// when they can be read.
        /// </summary>
        public ScreenRotate.DEVMODE GetDisplayData(Screen screen)
        {
            ScreenRotate.DISPLAY_DEVICE device = new ScreenRotate.DISPLAY_DEVICE();
            device.cb = Marshal.SizeOf(device);

            ScreenRotate.DEVMODE dm = new ScreenRotate.DEVMODE();

            if (ScreenRotate.APIWrapper.EnumDisplayDevices(screen.DeviceName, 0, ref device, 0))
            {
                Console.WriteLine("Display Device Name: " + device.DeviceName);
                Console.WriteLine("Display Device String: " + device.DeviceString);
                Console.WriteLine("Display Device ID: " + device.DeviceID);
                Console.WriteLine("Display Device Key: " + device.DeviceKey);
                Console.WriteLine();
            }

            ScreenRotate.APIWrapper.EnumDisplaySettings(screen.DeviceName, -1, ref dm);

            return dm;
        }

        /// <summary>
        /// Rotates a screen by rewriting its current mode's orientation and applying it with
        /// ChangeDisplaySettingsEx. A failed adapter lookup is only logged and the rotation still
        /// goes ahead; a failed mode read is logged and nothing is changed.
        /// </summary>
        public void RotateDisplay(Screen screen, GameVisualPage.DisplayRotate.Orientations Orientation)
        {
            ScreenRotate.DISPLAY_DEVICE device = new ScreenRotate.DISPLAY_DEVICE();
            device.cb = Marshal.SizeOf(device);

            ScreenRotate.DEVMODE dm = new ScreenRotate.DEVMODE();

            if (!ScreenRotate.APIWrapper.EnumDisplayDevices(screen.DeviceName, 0, ref device, 0))
            {
                Trace.WriteLine("[DisplayWidgetCenter::RotateDisplay] EnumDisplayDevices Fail");
            }

            if (ScreenRotate.APIWrapper.EnumDisplaySettings(screen.DeviceName, -1, ref dm) != 0)
            {
                // Width/Height need to be exchanged, if from non-90-angle rotation to 90-angle rotation or vice versa
                if ((dm.dmDisplayOrientation + (int)Orientation) % 2 == 1)
                {
                    // For example, a current orientation of 0 and an Orientation whose value is 1
                    // sum to 1, which is odd, so a 1920x1080 mode becomes 1080x1920. Going from 0
                    // to 2 keeps 1920x1080.
                    int temp = dm.dmPelsHeight;
                    dm.dmPelsHeight = dm.dmPelsWidth;
                    dm.dmPelsWidth = temp;
                }

                // An Orientation not listed here leaves dmDisplayOrientation as read, even though
                // the width and height may already have been swapped.
                switch (Orientation)
                {
                    case GameVisualPage.DisplayRotate.Orientations.DEGREES_CW_0:
                        dm.dmDisplayOrientation = (int)ScreenRotate.DisplayOrientation.DMDO_DEFAULT;
                        break;
                    case GameVisualPage.DisplayRotate.Orientations.DEGREES_CW_90:
                        dm.dmDisplayOrientation = (int)ScreenRotate.DisplayOrientation.DMDO_90;
                        break;
                    case GameVisualPage.DisplayRotate.Orientations.DEGREES_CW_180:
                        dm.dmDisplayOrientation = (int)ScreenRotate.DisplayOrientation.DMDO_180;
                        break;
                    case GameVisualPage.DisplayRotate.Orientations.DEGREES_CW_270:
                        dm.dmDisplayOrientation = (int)ScreenRotate.DisplayOrientation.DMDO_270;
                        break;
                }

                // CDS_UPDATEREGISTRY applies the mode now and also stores it in the registry.
                ScreenRotate.APIWrapper.ChangeDisplaySettingsEx(
                    screen.DeviceName,
                    ref dm,
                    IntPtr.Zero,
                    ScreenRotate.DisplaySettingsFlags.CDS_UPDATEREGISTRY,
                    IntPtr.Zero
                    );
            }
            else
            {
                Trace.WriteLine("[DisplayWidgetCenter::RotateDisplay] EnumDisplaySettings Fail");
            }
        }
    }
}
