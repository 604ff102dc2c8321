using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace Game
{
    /// <summary>
    /// The program's texts, read from a JSON object of keys and format strings.
    /// </summary>
    class Language
    {
        private Dictionary<string, string> texts;

        public Language(string path)
        {
            texts = JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path));
        }

        public string GetText(string key, params object[] args)
        {
            return string.Format(texts[key], args);
        }
    }
}
