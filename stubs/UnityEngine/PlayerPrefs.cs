// Stand-in for Unity's PlayerPrefs: typed values kept in a JSON file in the working folder.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static string filePath = Path.Combine(Environment.CurrentDirectory, "PlayerPrefs.json");
        static Dictionary<string, object> values;

        // Setting another file reloads the values from it.
        public static string FilePath
        {
            get { return filePath; }
            set { filePath = value; values = null; }
        }

        // Ints are stored as JSON integers, floats as JSON reals (always written with a point), strings as strings.
        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, object>();
                    if (File.Exists(filePath))
                    {
                        foreach (JProperty p in JObject.Parse(File.ReadAllText(filePath)).Properties())
                        {
                            switch (p.Value.Type)
                            {
                                case JTokenType.Integer: values[p.Name] = (int)p.Value; break;
                                case JTokenType.Float: values[p.Name] = (float)p.Value; break;
                                case JTokenType.String: values[p.Name] = (string)p.Value; break;
                            }
                        }
                    }
                }
                return values;
            }
        }

        static void Set(string key, object value)
        {
            object old;
            if (!Values.TryGetValue(key, out old) || !old.Equals(value))
            {
                values[key] = value;
                // Each change is written to disk at once, while Unity keeps changes in memory
                // until Save is called or the application quits.
                Save();
            }
        }

        static T Get<T>(string key, T defaultValue)
        {
            object v;
            return Values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value);
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, value);
        }

        public static void SetString(string key, string value)
        {
            Set(key, value ?? "");
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return Get(key, defaultValue);
        }

        public static float GetFloat(string key, float defaultValue = 0)
        {
            return Get(key, defaultValue);
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return Get(key, defaultValue);
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static void DeleteKey(string key)
        {
            if (Values.Remove(key))
            {
                Save();
            }
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        public static void Save()
        {
            File.WriteAllText(filePath, JsonConvert.SerializeObject(Values, Formatting.Indented));
        }
    }
}
