/*
 * Reads and writes the app settings as indented JSON in settings.json beside the running program,
 * and gives default settings when that file is absent.
 */
using Intelligent_standby_list_cleaner_ISLC.Models;
using Newtonsoft.Json;
using System;
using System.IO;

namespace Intelligent_standby_list_cleaner_ISLC.Methods
{
    public static class SettingsManager
    {
        private static readonly string _settingsPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "settings.json");

        public static AppSettings Load()
        {
            // A missing file gives a new AppSettings with an empty exclusion list rather than an
            // error.
            if (!File.Exists(_settingsPath))
            {
                return new AppSettings();
            }

            return JsonConvert.DeserializeObject<AppSettings>(File.ReadAllText(_settingsPath));
        }

        public static void Save(AppSettings settings)
        {
            File.WriteAllText(_settingsPath, JsonConvert.SerializeObject(settings, Formatting.Indented));
        }
    }
}
