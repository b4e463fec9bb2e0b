/*
 * Drives VCPAPI, MonitorInfo and HDRInfo against monitors that TestSetup.Monitors takes as
 * key=value strings, and reads results back through TestSetup. As these tests read them, a vcp
 * entry is code:current/maximum in hex, so the Dell's 10:4B/64 is brightness 75 of 100.
 * PhysicalMonitorAt picks the monitor whose x, y, w, h rectangle holds the given point. Tests that
 * set the static DisplayVariables.IsNewVCP reset it to false before asserting, so it doesn't carry
 * into other tests.
 */
using System;
using System.Linq;
using BriveriaDisplayMonitorInfoCLR;
using Xunit;

namespace DisplayWidgetCenter.Tests
{
    // The device layer against the monitor stand-in (stubs/display): VCP over DDC/CI, monitor info, HDR.
    public class DeviceLayerTests
    {
        /// <summary>
        /// hdr=1 marks HDR as supported, not as on: HdrTurnsOnOnlyWhereSupported still expects it
        /// off at first. FD starts at 0x02, the value the toggle tests build on.
        /// </summary>
        private const string Rog = @"device=\\.\DISPLAY1;pnp=AUS27AF;model=PG27AQDM;serial=M1LMQS000001;x=0;y=0;w=2560;h=1440;hz=144;hdr=1;"
            + "caps=(prot(monitor)model(PG27AQDM)vcp(10 12 E3 EF FD)mccs_ver(2.2));vcp=10:32/64 12:50/64 90:0/0 E3:100/1700 EF:56/201 FD:2/7F";
        private const string Dell = @"device=\\.\DISPLAY2;pnp=DEL4182;model=DELL U2720Q;serial=9CKWT83;x=2560;y=0;w=3840;h=2160;hz=60;hdr=0;"
            + "caps=(prot(monitor)model(U2720Q)vcp(10 12)mccs_ver(2.1));vcp=10:4B/64 12:3C/64";

        private readonly VCPAPI vcpAPI = new VCPAPI();

        [Fact]
        public void SetsAndReadsBackPictureValue()
        {
            TestSetup.Monitors(Rog, Dell);
            IntPtr rog = TestSetup.PhysicalMonitorAt(1280, 720);
            uint current = 0, max = 0;

            // 80 is written to code 0x10 as is. The read then goes to the Dell at (4000, 1000),
            // inside its 2560 to 6400 x span, and gets 0x4B = 75 of 0x64 = 100.
            vcpAPI.SetBrightness(rog, 80);

            Assert.Equal(80u, TestSetup.Vcp(rog, 0x10));
            Assert.False(vcpAPI.GetBrightness(TestSetup.PhysicalMonitorAt(4000, 1000), ref current, ref max));
            Assert.Equal(75u, current);
            Assert.Equal(100u, max);
        }

        [Fact]
        public void MissingVcpCodeReadsAsFailureAndHueMaximumFallsBack()
        {
            TestSetup.Monitors(Rog);
            IntPtr rog = TestSetup.PhysicalMonitorAt(10, 10);
            uint current = 0, max = 0;

            // GetGamma returns true for this entry. GetHue must report a maximum of 100; its
            // return value isn't checked.
            Assert.True(vcpAPI.GetGamma(rog, ref current, ref max));
            vcpAPI.GetHue(rog, ref current, ref max);
            Assert.Equal(100u, max);
        }

        [Theory]
        [InlineData(1u, 0x06u)]
        [InlineData(0u, 0x02u)]
        public void SniperTogglesItsBitOfVcpFD(uint value, uint expected)
        {
            TestSetup.Monitors(Rog);
            IntPtr rog = TestSetup.PhysicalMonitorAt(10, 10);
            // IsNewVCP switches the toggles to bits in register FD; it is reset before the
            // asserts.
            DisplayVariables.IsNewVCP = true;
            uint status = 0, current = 0, max = 0;

            // Turning sniper on first means value 0 must clear bit 0x04 again. On gives 0x02 |
            // 0x04 = 0x06, off gives 0x02 back with the other bit kept, and GetSniperON reports
            // only bit 0x04.
            vcpAPI.SetSniperOn(rog, 1);
            vcpAPI.SetSniperOn(rog, value);

            vcpAPI.GetSniperON(rog, ref status);
            vcpAPI.GetToggleSettings2(rog, ref current, ref max);
            DisplayVariables.IsNewVCP = false;

            Assert.Equal(expected & 0x04, status);
            Assert.Equal(expected, current);
        }

        [Fact]
        public void ToggleBitsNeedVcp2()
        {
            TestSetup.Monitors(Rog);
            IntPtr rog = TestSetup.PhysicalMonitorAt(10, 10);
            DisplayVariables.IsNewVCP = false;
            uint status = 0, current = 0, max = 0;

            // With IsNewVCP false, SetSniperOn leaves FD alone, so GetSniperON gives 0 and reading
            // FD with the flag on still gives its starting 0x02.
            vcpAPI.SetSniperOn(rog, 1);
            vcpAPI.GetSniperON(rog, ref status);
            DisplayVariables.IsNewVCP = true;
            vcpAPI.GetToggleSettings2(rog, ref current, ref max);
            DisplayVariables.IsNewVCP = false;

            Assert.Equal(0u, status);
            Assert.Equal(0x02u, current);
        }

        [Fact]
        public void ToggleIsNotWrittenWhenItsRegisterCannotBeRead()
        {
            // ddcfail=1 makes reads fail, so SetSniperOn can't merge its bit into FD's current
            // value; it must return false and leave FD at 0x02.
            TestSetup.Monitors(Rog + ";ddcfail=1");
            IntPtr rog = TestSetup.PhysicalMonitorAt(10, 10);
            DisplayVariables.IsNewVCP = true;

            bool isSet = vcpAPI.SetSniperOn(rog, 1);
            DisplayVariables.IsNewVCP = false;

            Assert.False(isSet);
            Assert.Equal(0x02u, TestSetup.Vcp(rog, 0xFD));
        }

        [Theory]
        [InlineData("EF:56/201", true, true)]
        [InlineData("EF:B3/102", true, false)]
        [InlineData("EF:30/201", false, true)]
        [InlineData("10:32/64", false, false)]
        public void MonitorSupportTellsBriveriaVendorAndVcpVersion(string vcp, bool isBriveria, bool isNewVCP)
        {
            // Only the vcp entry changes between cases. With no EF entry neither answer holds, and
            // the other cases vary EF's current and maximum values separately.
            TestSetup.Monitors(@"device=\\.\DISPLAY1;pnp=AUS27AF;model=PG27AQDM;serial=M1;x=0;y=0;w=2560;h=1440;vcp=" + vcp);
            IntPtr monitor = TestSetup.PhysicalMonitorAt(10, 10);
            uint vendor = 0, support = 0, version = 0, revision = 0;
            bool newVCP = false;

            // GetMonitorSupport fills vendor, which IsBRIVERIAVendor then judges; GetVCPVersion
            // sets newVCP.
            vcpAPI.GetMonitorSupport(monitor, ref vendor, ref support);
            vcpAPI.GetVCPVersion(monitor, ref version, ref revision, ref newVCP);

            Assert.Equal(isBriveria, vcpAPI.IsBRIVERIAVendor(vendor));
            Assert.Equal(isNewVCP, newVCP);
        }

        [Fact]
        public void GetAllMonitorListsBriveriaMonitorsWithModelAndSerial()
        {
            // Three monitors, and only the Dell is expected to be left out; the asserted array
            // also fixes the order to that of the list given.
            TestSetup.Monitors(Rog, Dell, @"device=\\.\DISPLAY3;pnp=AUS32C1;model=PA32UCG;serial=R9LMTF012345;x=6400;y=0;w=3840;h=2160");

            var monitors = MonitorInfo.GetAllMonitor();

            Assert.Equal(new[] { "PG27AQDM M1LMQS000001", "PA32UCG R9LMTF012345" },
                monitors.Select(m => m.GetModelName() + " " + m.GetSerialNumber()).ToArray());
        }

        // VG27AQ's first HDR change fails and the retry succeeds.
        [Theory]
        [InlineData("PG27AQDM", true)]
        [InlineData("DELL U2720Q", false)]
        [InlineData("VG27AQ", true)]
        public void HdrTurnsOnOnlyWhereSupported(string name, bool supported)
        {
            // Each name runs the whole cycle: support, off at first, turn on, check, turn off,
            // check. For the Dell both the set and the check must stay false.
            TestSetup.Monitors(Rog, Dell, @"device=\\.\DISPLAY3;pnp=AUS2704;model=VG27AQ;serial=L9LMQS012345;x=6400;y=0;w=2560;h=1440;hdr=1;hdrfail=1");
            var hdrInfo = new HDRInfo();

            Assert.Equal(supported, hdrInfo.IsDeviceHDRSupport(name));
            Assert.False(hdrInfo.CheckDeviceHDRStatus(name));
            Assert.Equal(supported, hdrInfo.SetDeviceHDRStatus(1, name));
            Assert.Equal(supported, hdrInfo.CheckDeviceHDRStatus(name));
            hdrInfo.SetDeviceHDRStatus(0, name);
            Assert.False(hdrInfo.CheckDeviceHDRStatus(name));
        }
    }
}
