using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;

namespace Gardevan.Common
{
    /// <summary>
    /// Translations of the program's Polish texts. Each language is one JSON file in the locale
    /// folder beside the executable, named after its code (pl-PL.json), holding its display Name
    /// and its Strings. A text with no translation, or any text before a language is loaded, is
    /// returned unchanged.
    /// </summary>
    public static class Translate
    {
        private static string _folder = "locale";
        private static Dictionary<string, string> _strings = new Dictionary<string, string>();

        private class LanguageFile
        {
            public string Name { get; set; }
            public Dictionary<string, string> Strings { get; set; }
        }

        private static string FolderPath(string folder)
        {
            return Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), folder);
        }

        public static string T(string text)
        {
            if (text == null) return null;
            return _strings.TryGetValue(text, out string translated) ? translated : text;
        }

        /// <summary>
        /// Language code to display name, one entry per file in the folder; the folder is also the
        /// one SetLanguage reads from afterwards.
        /// </summary>
        public static Dictionary<string, string> GetLanguagesList(string folder)
        {
            _folder = folder;
            var languages = new Dictionary<string, string>();
            if (!Directory.Exists(FolderPath(folder))) return languages;
            foreach (string file in Directory.GetFiles(FolderPath(folder), "*.json"))
            {
                var language = JsonConvert.DeserializeObject<LanguageFile>(File.ReadAllText(file));
                languages.Add(Path.GetFileNameWithoutExtension(file), language?.Name ?? Path.GetFileNameWithoutExtension(file));
            }
            return languages;
        }

        /// <summary>
        /// Loads the language's strings; a null or unknown code leaves no translation.
        /// </summary>
        public static void SetLanguage(string code)
        {
            string file = code == null ? null : Path.Combine(FolderPath(_folder), code + ".json");
            if (file == null || !File.Exists(file))
            {
                _strings = new Dictionary<string, string>();
                return;
            }
            _strings = JsonConvert.DeserializeObject<LanguageFile>(File.ReadAllText(file))?.Strings ?? new Dictionary<string, string>();
        }
    }

    public static class TranslateExtensions
    {
        public static string T(this string text)
        {
            return Translate.T(text);
        }
    }
}
