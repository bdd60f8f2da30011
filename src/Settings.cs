/*
 * Loads Settings.json from the assembly's folder into a string dictionary when the singleton is
 * created, so a missing file fails on first use of the class. An absent endpoint key throws
 * KeyNotFoundException.
 */
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Torritix.Services.PHome.Setting
{
    /// <summary>
    /// Settings read once from Settings.json beside the assembly
    /// </summary>
    public class Settings
    {
        private static Settings instance = new Settings();

        private Dictionary<string, string> values = JsonSerializer.Deserialize<Dictionary<string, string>>(
            File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(Settings).Assembly.Location), "Settings.json")));

        public static Settings GetInstance()
        {
            return instance;
        }

        public string GetOmeRestServiceEndPoint()
        {
            return values["OmeRestServiceEndPoint"];
        }
    }
}
