/*
 * Tests that saving then loading gives back the exclusion list in the same order, and that loading
 * with no settings file gives an empty list.
 */
using Intelligent_standby_list_cleaner_ISLC.Methods;
using Intelligent_standby_list_cleaner_ISLC.Models;
using System;
using System.Collections.Generic;
using System.IO;
using Xunit;

namespace ISLC.Tests
{
    public class SettingsManagerTests
    {
        [Fact]
        public void SaveThenLoadGivesBackTheExclusionList()
        {
            SettingsManager.Save(new AppSettings { ExclusionList = new List<string> { "game.exe", "editor.exe" } });

            Assert.Equal(new[] { "game.exe", "editor.exe" }, SettingsManager.Load().ExclusionList);
        }

        [Fact]
        public void LoadWithNoSettingsFileGivesAnEmptyList()
        {
            // Both tests use the same settings.json beside the test binaries, so they share that
            // file.
            File.Delete(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "settings.json"));

            Assert.Empty(SettingsManager.Load().ExclusionList);
        }
    }
}
