using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text.Json;

namespace DisplayWidgetCenter
{
    /// <summary>
    /// Loads and saves every UserVariables member as JSON in UserConfig\UserConfig.json.
    /// </summary>
    public class UserConfigClass
    {
        #region File
        /// <summary>
        /// The path is relative to the current working directory, not the executable's folder. The
        /// folder is created even when only loading.
        /// </summary>
        private static string GetUserConfigFilePath()
        {
            string configDir = Path.Combine(Directory.GetCurrentDirectory(), "UserConfig");
            string configPath = Path.Combine(configDir, "UserConfig.json");

            if (!Directory.Exists(configDir))
            {
                Directory.CreateDirectory(configDir);
            }

            return configPath;
        }

        /// <summary>
        /// Only public static fields are included. Each field name is its JSON key, so renaming a
        /// field loses its saved value.
        /// </summary>
        private static FieldInfo[] GetUserVariables()
        {
            return typeof(UserVariables).GetFields(BindingFlags.Public | BindingFlags.Static);
        }
        #endregion

        #region Load / Save
        public void LoadUserVariablesFromUserConfig()
        {
            try
            {
                string configPath = GetUserConfigFilePath();

                // Without a file, every field keeps its default and the first-start flag is forced
                // on.
                if (!File.Exists(configPath))
                {
                    UserVariables.UIsAppFirstTimeStartUp = true;
                    Trace.WriteLine("[DisplayWidgetCenter::LoadUserVariablesFromUserConfig] No user config, first start");
                    return;
                }

                Dictionary<string, JsonElement> values = JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(configPath));
                foreach (FieldInfo field in GetUserVariables())
                {
                    if (values.TryGetValue(field.Name, out JsonElement value))
                    {
                        // Fields missing from the file keep their current values, and extra keys
                        // are ignored. A value that fails to convert ends the loop, and fields set
                        // before it keep their new values.
                        field.SetValue(null, JsonSerializer.Deserialize(value.GetRawText(), field.FieldType));
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("[DisplayWidgetCenter::LoadUserVariablesFromUserConfig] Load Fail: " + ex.Message);
            }
        }

        public void SaveUserVariablesToUserConfig()
        {
            try
            {
                Dictionary<string, object> values = new Dictionary<string, object>();
                foreach (FieldInfo field in GetUserVariables())
                {
                    values[field.Name] = field.GetValue(null);
                }

                // Each save replaces the whole file. Any error is only traced, so callers cannot
                // tell that a save failed.
                File.WriteAllText(GetUserConfigFilePath(), JsonSerializer.Serialize(values));
            }
            catch (Exception ex)
            {
                Trace.WriteLine("[DisplayWidgetCenter::SaveUserVariablesToUserConfig] Save Fail: " + ex.Message);
            }
        }
        #endregion
    }
}
