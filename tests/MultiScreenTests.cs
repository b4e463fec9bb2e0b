/*
 * Checks the multi-screen VCP writes against one described monitor whose F3 to F6 entries start at
 * known values. It also checks KeyBoardHook's combination matching by calling HandleKey directly
 * with key-down and key-up events.
 */
using System;
using System.Windows.Forms;
using Xunit;

namespace DisplayWidgetCenter.Tests
{
    // Multi-screen below the UI: the PIP/PBP and KVM VCP values (F3-F6) against the monitor stand-in, and the KVM hotkey.
    public class MultiScreenTests
    {
        private const string Pbp = @"device=\\.\DISPLAY1;pnp=AUS27AF;model=PG27AQDM;serial=M1LMQS000001;x=0;y=0;w=2560;h=1440;"
            + "vcp=F3:0/3 F4:1/7 F5:2/FFFF F6:4/FFFF";

        private readonly VCPAPI vcpAPI = new VCPAPI();

        [Fact]
        public void PipPbpApplyWritesSourcesColourModesAndStyle()
        {
            TestSetup.Monitors(Pbp);
            IntPtr monitor = TestSetup.PhysicalMonitorAt(10, 10);

            // As MultiScreen.PIPPBPApply_Click packs them: second window in the high byte, first in the low byte.
            vcpAPI.SetPIPPBPSource(monitor, (0x11u << 8) + 0x0F);
            // Colour modes 3 and 1 pack to 0x0301 in F6, the sources 0x11 and 0x0F above to 0x110F
            // in F5, and mode 5 goes to F4.
            vcpAPI.SetPIPPBPColorSetting(monitor, (3u << 8) + 1);
            vcpAPI.SetPIPPBPMode(monitor, 5);

            Assert.Equal(0x110Fu, TestSetup.Vcp(monitor, 0xF5));
            Assert.Equal(0x0301u, TestSetup.Vcp(monitor, 0xF6));
            Assert.Equal(5u, TestSetup.Vcp(monitor, 0xF4));
        }

        [Fact]
        public void KvmModeIsWrittenAndReadBack()
        {
            TestSetup.Monitors(Pbp);
            IntPtr monitor = TestSetup.PhysicalMonitorAt(10, 10);
            uint current = 0, max = 0;

            // F3's entry is 0/3, so after writing 2 the read gives current 2 and maximum 3.
            vcpAPI.SetKVMMode(monitor, 2);

            Assert.False(vcpAPI.GetKVMMode(monitor, ref current, ref max));
            Assert.Equal(2u, current);
            Assert.Equal(3u, max);
        }

        // Each kind of key KeyBoardHook.HandleKey tells apart (Ctrl, Alt, Shift, Left), alone as its CodeGroup.
        public static TheoryData<int, Keys[]> Combinations = new TheoryData<int, Keys[]>
        {
            { 1, new[] { Keys.LControlKey } },
            { 2, new[] { Keys.LMenu } },
            { 3, new[] { Keys.LShiftKey } },
            { 4, new[] { Keys.Left } },
        };

        [Theory]
        [MemberData(nameof(Combinations))]
        public void HotkeyFiresOnceWhenItsWholeCombinationIsDown(int codeGroup, Keys[] keys)
        {
            var hook = new KeyBoardHook { CodeGroup = codeGroup };
            int fired = 0;
            hook.KeyDownEvent += (sender, e) => fired++;

            foreach (Keys key in keys)
            {
                hook.HandleKey(key, true);
            }
            // The last key goes down a second time, as a held key repeats; the event must still
            // fire only once.
            hook.HandleKey(keys[keys.Length - 1], true);

            Assert.Equal(1, fired);
        }

        [Fact]
        public void HotkeyIgnoresOtherCombinationsAndUnsetGroup()
        {
            var hook = new KeyBoardHook { CodeGroup = 5 };
            int fired = 0;
            hook.KeyDownEvent += (sender, e) => fired++;

            // Ctrl, A, Shift and Alt all go down without firing group 5. After Shift and Alt are
            // released, pressing Alt again with Ctrl and A still down fires it once.
            hook.HandleKey(Keys.LControlKey, true);
            hook.HandleKey(Keys.A, true);
            hook.HandleKey(Keys.LShiftKey, true);
            hook.HandleKey(Keys.LMenu, true);
            Assert.Equal(0, fired);

            hook.HandleKey(Keys.LShiftKey, false);
            hook.HandleKey(Keys.LMenu, false);
            hook.HandleKey(Keys.LMenu, true);
            Assert.Equal(1, fired);

            // CodeGroup 0 turns matching off: the same Alt press no longer fires.
            hook.CodeGroup = 0;
            hook.HandleKey(Keys.LMenu, false);
            hook.HandleKey(Keys.LMenu, true);
            Assert.Equal(1, fired);
        }
    }
}
