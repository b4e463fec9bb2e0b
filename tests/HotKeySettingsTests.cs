/*
 * Tests HotKeyClass's loading and saving of the hotkey list from a fresh temporary working folder
 * per test, so the settings file starts absent unless a test writes it. They cover a round trip of
 * changed keys, defaults for a missing or unparsable file, a file holding a single row, and saving
 * a null list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace DisplayWidgetCenter.Tests
{
    // HotKey page below the UI: the hotkey list in UserConfig\HotKeySettings.json (relative to the working folder).
    public class HotKeySettingsTests : IDisposable
    {
        private readonly string previousDir = Directory.GetCurrentDirectory();
        /// <summary>
        /// An N-format GUID keeps instances apart; the working directory is process-wide, so
        /// Dispose puts the previous one back before deleting.
        /// </summary>
        private readonly string workDir = Path.Combine(Path.GetTempPath(), "hotkey-" + Guid.NewGuid().ToString("N"));

        public HotKeySettingsTests()
        {
            Directory.CreateDirectory(workDir);
            Directory.SetCurrentDirectory(workDir);
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(previousDir);
            Directory.Delete(workDir, true);
        }

        /// <summary>
        /// Resolved against the current directory at each use, so it points into this test's
        /// folder.
        /// </summary>
        private static string ConfigPath => Path.Combine(Directory.GetCurrentDirectory(), "UserConfig", "HotKeySettings.json");

        [Fact]
        public void SavedHotKeysLoadBack()
        {
            // With no file yet, LoadHotKeys supplies the default list, expected to hold 11 rows;
            // the test edits one Plus combination on EZOSD and one Minus combination on
            // Brightness.
            List<HotKeyClass> hotkeyList = HotKeyClass.LoadHotKeys();
            HotKeyClass ezosd = hotkeyList.Find(item => item.HotKeyId == HotKeyGroup.EZOSD);
            ezosd.KeyEnable = true;
            ezosd.PlusCtrlStatus = true;
            ezosd.PlusAltStatus = true;
            ezosd.PlusKeyCode = 0x4F;
            ezosd.PlusKeySetString = "Ctrl + Alt + o";
            HotKeyClass brightness = hotkeyList.Find(item => item.HotKeyId == HotKeyGroup.Brightness);
            brightness.MinusShiftStatus = true;
            brightness.MinusKeyCode = 0x70;
            brightness.MinusKeySetString = "Shift + F1";

            HotKeyClass.SaveHotKeySettings(hotkeyList);
            List<HotKeyClass> loaded = HotKeyClass.LoadHotKeys();

            Assert.Equal(11, loaded.Count);
            HotKeyClass loadedEzosd = loaded.Find(item => item.HotKeyId == HotKeyGroup.EZOSD);
            Assert.True(loadedEzosd.KeyEnable);
            // Shift was never set on EZOSD's Plus side, so it must come back false.
            Assert.True(loadedEzosd.PlusCtrlStatus && loadedEzosd.PlusAltStatus && !loadedEzosd.PlusShiftStatus);
            Assert.Equal(0x4F, loadedEzosd.PlusKeyCode);
            Assert.Equal("Ctrl + Alt + o", loadedEzosd.PlusKeySetString);
            HotKeyClass loadedBrightness = loaded.Find(item => item.HotKeyId == HotKeyGroup.Brightness);
            Assert.True(loadedBrightness.MinusShiftStatus);
            Assert.Equal(0x70, loadedBrightness.MinusKeyCode);
            Assert.Equal("Shift + F1", loadedBrightness.MinusKeySetString);
        }

        [Theory]
        [InlineData(null)]
        [InlineData("not json")]
        public void EZOSDAlwaysPresent(string fileText)
        {
            // null leaves the file absent, "not json" writes one that can't be parsed; both must
            // give the default list.
            if (fileText != null)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(ConfigPath));
                File.WriteAllText(ConfigPath, fileText);
            }

            List<HotKeyClass> loaded = HotKeyClass.LoadHotKeys();

            HotKeyClass ezosd = Assert.Single(loaded, item => item.HotKeyId == HotKeyGroup.EZOSD);
            Assert.False(ezosd.KeyEnable);
            Assert.Equal("", ezosd.PlusKeySetString);
            // Every group except None must appear exactly once, None never.
            foreach (HotKeyGroup group in Enum.GetValues(typeof(HotKeyGroup)))
            {
                Assert.Equal(group == HotKeyGroup.None ? 0 : 1, loaded.FindAll(item => item.HotKeyId == group).Count);
            }
        }

        [Fact]
        public void SavedRowsKeptWhenEZOSDMissing()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(ConfigPath));
            // A file holding only HotKeyId 2, which the test expects to load as Brightness; its
            // values must survive while EZOSD is added.
            File.WriteAllText(ConfigPath, "[{\"HotKeyId\":2,\"KeyEnable\":true,\"PlusKeyCode\":65,\"PlusKeySetString\":\"Ctrl + a\"}]");

            List<HotKeyClass> loaded = HotKeyClass.LoadHotKeys();

            HotKeyClass brightness = loaded.Find(item => item.HotKeyId == HotKeyGroup.Brightness);
            Assert.True(brightness.KeyEnable);
            Assert.Equal(65, brightness.PlusKeyCode);
            Assert.Single(loaded, item => item.HotKeyId == HotKeyGroup.EZOSD);
        }

        [Fact]
        public void SavingNoListKeepsTheFile()
        {
            // The app closes before the HotKey tab was opened: the page's list is still null
            HotKeyClass.SaveHotKeySettings(HotKeyClass.LoadHotKeys());
            string saved = File.ReadAllText(ConfigPath);

            // Saving null must leave the earlier file as it was, neither emptied nor deleted.
            HotKeyClass.SaveHotKeySettings(null);

            Assert.Equal(saved, File.ReadAllText(ConfigPath));
        }
    }
}
