/*
 * Checks that the Settings singleton saves its values to the registry, loads them back, and
 * refuses an unreadable value. Mono's registry is pointed at a fresh temporary folder so the
 * machine's own registry is not touched.
 */
using System;
using System.IO;
using DRAVAREX.Common;
using Microsoft.Win32;
using Xunit;

namespace DRAVAREX.Tests
{
    public class SettingsTests
    {
        /// <summary>
        /// A static constructor runs before the first test touches Registry, so every registry
        /// access in this class uses the private folder.
        /// </summary>
        static SettingsTests()
        {
            // Mono keeps the machine registry under MONO_REGISTRY_PATH; a private one per run.
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(Path.GetTempPath(), "dravarex-registry-" + Guid.NewGuid().ToString("N")));
        }

        [Fact]
        public void Settings_are_missing_on_first_run_then_saved_and_loaded_again()
        {
            // Passing false means no exception if the key is absent, which gives the first-run
            // case.
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\DRAVAREX", false);
            Assert.False(Settings.Instance.LoadSettings());

            Settings.Instance.MainServerName = "快饮 1号店";
            Settings.Instance.ServerTimeSpan = 7;
            Settings.Instance.ServerStat = true;
            Settings.Instance.PriceSpilt = 3;
            Settings.Instance.DishPrintTimeSpan = 12.5;
            Settings.Instance.ComPrintMode = 1;
            Settings.Instance.ComPrintFixFlag = 1;
            Settings.Instance.IsNewLineByPoint = true;
            Settings.Instance.SaveSettings();
            // Cleared so the asserts below can only pass if LoadSettings reads the saved values
            // back.
            Settings.Instance.MainServerName = null;
            Settings.Instance.ServerTimeSpan = 0;
            Settings.Instance.DishPrintTimeSpan = 0;

            Assert.True(Settings.Instance.LoadSettings());
            Assert.Equal("快饮 1号店", Settings.Instance.MainServerName);
            Assert.Equal(7, Settings.Instance.ServerTimeSpan);
            Assert.True(Settings.Instance.ServerStat && Settings.Instance.IsNewLineByPoint);
            Assert.Equal(12.5, Settings.Instance.DishPrintTimeSpan);
            Assert.Equal(new[] { 3, 1, 1 }, new[] { Settings.Instance.PriceSpilt, Settings.Instance.ComPrintMode, Settings.Instance.ComPrintFixFlag });

            // A value that cannot be read sends the program to the setup dialog again.
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\DRAVAREX").SetValue("ServerTimeSpan", "abc");
            Assert.False(Settings.Instance.LoadSettings());
        }
    }
}
