/*
 * Checks that the VCPAPI setters for GamePlus, OLED and Eye Care settings store the expected
 * values on a monitor that TestSetup describes and reads back over DDC. Each test first writes the
 * monitor list, then takes the physical monitor under desktop point (10,10), calls the setters,
 * and reads the codes back through TestSetup.Vcp or the matching getter.
 */
using System;
using Xunit;

namespace DisplayWidgetCenter.Tests
{
    // GamePlus, OLED settings and Eye Care below the UI: the VCP values the pages send.
    public class PagesTests
    {
        /// <summary>
        /// Every VCP code that these tests set or read back is listed in the vcp= part; the Eye
        /// Care test adds its own codes to the front of that part.
        /// </summary>
        private const string Oled = @"device=\\.\DISPLAY1;pnp=AUS27AF;model=PG27AQDM;serial=M1LMQS000001;x=0;y=0;w=2560;h=1440;"
            + "vcp=E3:0/C E4:0/5 E7:0/1 E8:0/5 EA:0/2 F8:0/8 F9:0/3 FD:1/7F";

        private readonly VCPAPI vcpAPI = new VCPAPI();

        [Fact]
        public void GamePlusSettingsReachTheirVcpCodes()
        {
            TestSetup.Monitors(Oled);
            IntPtr monitor = TestSetup.PhysicalMonitorAt(10, 10);

            // Each setter gets an enum member's number through Convert.ToUInt32, so renumbering
            // one of these enums changes the values asserted below.
            vcpAPI.SetCrosshair(monitor, Convert.ToUInt32(Crosshair.GreenTargetCrosshair));
            vcpAPI.SetTimer(monitor, Convert.ToUInt32(DisplayWidgetCenter.Timer.Min90));
            vcpAPI.SetFPSCounter(monitor, Convert.ToUInt32(Counter.BarGraph));
            vcpAPI.SetDisplayAlignment(monitor, Convert.ToUInt32(Align.On));
            vcpAPI.SetGamePlusPosition(monitor, Convert.ToUInt32(GamePlusPos.Left));

            Assert.Equal(12u, TestSetup.Vcp(monitor, 0xE3));
            Assert.Equal(5u, TestSetup.Vcp(monitor, 0xE4));
            Assert.Equal(2u, TestSetup.Vcp(monitor, 0xEA));
            Assert.Equal(1u, TestSetup.Vcp(monitor, 0xE7));
            Assert.Equal(5u, TestSetup.Vcp(monitor, 0xE8));
        }

        [Theory]
        [InlineData(true, 3u)]
        [InlineData(false, 0u)]
        public void OledScreenMoveNeedsVcp2ButPixelReminderDoesNot(bool isNewVCP, uint expectedScreenMove)
        {
            TestSetup.Monitors(Oled);
            IntPtr monitor = TestSetup.PhysicalMonitorAt(10, 10);
            // IsNewVCP is static and outlives the test, so each case sets it explicitly instead of
            // relying on the previous test.
            DisplayVariables.IsNewVCP = isNewVCP;

            vcpAPI.SetOLEDReminder(monitor, 8);
            // With IsNewVCP false, SetOLEDScreenMove returns false and F9 keeps its starting 0,
            // while the reminder write to F8 goes through in both cases.
            Assert.Equal(isNewVCP, vcpAPI.SetOLEDScreenMove(monitor, 3));

            Assert.Equal(8u, TestSetup.Vcp(monitor, 0xF8));
            Assert.Equal(expectedScreenMove, TestSetup.Vcp(monitor, 0xF9));
        }

        [Fact]
        public void EyeCareSettingsReachTheirVcpCodes()
        {
            // Replace inserts the four saturation codes plus E6 and ED ahead of the existing
            // entries, leaving the OLED entries in place.
            TestSetup.Monitors(Oled.Replace("vcp=", "vcp=59:32/64 5A:32/64 5B:32/64 5D:32/64 E6:0/4 ED:0/3 "));
            IntPtr monitor = TestSetup.PhysicalMonitorAt(10, 10);
            uint current = 0, max = 0;

            vcpAPI.SetBlueLightFilter(monitor, 4);
            vcpAPI.SetRestReminder(monitor, 2);
            vcpAPI.SetRedSaturation(monitor, 10);
            vcpAPI.SetYellowSaturation(monitor, 20);
            vcpAPI.SetGreenSaturation(monitor, 30);
            vcpAPI.SetBlueSaturation(monitor, 40);

            // current and max are reused across both getters, and only current is checked.
            vcpAPI.GetBlueLightFilter(monitor, ref current, ref max);
            Assert.Equal(4u, current);
            vcpAPI.GetRestReminder(monitor, ref current, ref max);
            Assert.Equal(2u, current);
            Assert.Equal(new uint[] { 10, 20, 30, 40 }, new uint[] { TestSetup.Vcp(monitor, 0x59), TestSetup.Vcp(monitor, 0x5A), TestSetup.Vcp(monitor, 0x5B), TestSetup.Vcp(monitor, 0x5D) });
        }
    }
}
