/*
 * Loads key=value settings once, in the static constructor, from Mods/SyriTix/config.cfg under the
 * current working directory, and serves them with caller-supplied defaults. A missing file leaves
 * the map empty, so every lookup returns its default. The barrier and lamps read their sensing
 * radii through getIntParam.
 */
namespace SyriTix
{
    using System.Collections.Generic;
    using System.IO;

    internal class Config
    {
        private static Dictionary<string, string> configMap;

        static Config()
        {
            configMap = new Dictionary<string, string>();
            var configPath = Directory.GetCurrentDirectory() + "/Mods/SyriTix/config.cfg";

            if (File.Exists(configPath))
            {
                foreach (var line in File.ReadAllLines(configPath))
                {
                    // Lines without an equals sign, including blank ones, are skipped.
                    if (line.IndexOf('=') < 0)
                    {
                        continue;
                    }
                    // The split is at the first equals sign and nothing is trimmed. a=b=c gives
                    // key a and value b=c, and "Key =5" stores the key "Key " with a trailing
                    // space, which lookups for "Key" never match.
                    var name = line.Substring(0, line.IndexOf('='));
                    var val = line.Substring(line.IndexOf('=') + 1);
                    // A key listed twice keeps its last value.
                    configMap[name] = val;
                }
            }
        }

        public static string getParam(string name, string def) 
        {
            if (configMap.ContainsKey(name))
            {
                return configMap[name];
            }
            return def;
        }

        public static int getIntParam(string name, int def)
        {
            if(configMap.ContainsKey(name))
            {
                // Example: BarrierSensorDistance=12 returns 12, while BarrierSensorDistance=abc
                // fails the parse and returns def. Surrounding whitespace in the value is accepted
                // by int.TryParse's default style.
                if(int.TryParse(configMap[name], out var val))
                {
                    return val;
                }
            }

            return def;
        }
    }
}
