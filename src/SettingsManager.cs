using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace Minecraft_Launcher
{
    /// <summary>
    /// Keeps the launcher's settings as one JSON object in settings.json, in the user's
    /// application data folder, then the company, then the product. Every value is a string and
    /// every change is written straight to the file.
    /// </summary>
    public class SettingsManager
    {
        private string settingsPath = "";
        private Dictionary<string, string> settingsDictionary;

        public SettingsManager(string companyName, string productName)
        {
            string settingsDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), companyName, productName);
            if (!Directory.Exists(settingsDirectory))
            {
                Directory.CreateDirectory(settingsDirectory);
            }

            settingsPath = Path.Combine(settingsDirectory, "settings.json");

            if (File.Exists(settingsPath))
            {
                StreamReader reader = new StreamReader(settingsPath);
                String inputString = reader.ReadToEnd();
                reader.Close();

                settingsDictionary = JsonConvert.DeserializeObject<Dictionary<string, string>>(inputString);
            }
            else
            {
                settingsDictionary = new Dictionary<string, string>();
            }
        }

        /// <summary>
        /// A setting that was never set reads as "", which is what every caller compares against.
        /// </summary>
        public string GetSetting(string settingName)
        {
            if (settingsDictionary.ContainsKey(settingName))
            {
                return settingsDictionary[settingName];
            }
            else
            {
                return "";
            }
        }

        public void SetSetting(string settingName, string settingValue)
        {
            settingsDictionary[settingName] = settingValue;

            StreamWriter writer = new StreamWriter(settingsPath);
            writer.Write(JsonConvert.SerializeObject(settingsDictionary, Formatting.Indented));
            writer.Close();
        }
    }
}
