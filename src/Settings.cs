using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ShellBagsExplorer2.Forms
{
    /// <summary>The program's settings, kept as name=value lines in a plain text file.</summary>
    public class Settings
    {
        private readonly string _path;
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        public Settings(string path)
        {
            _path = path;
            if (!File.Exists(path)) return;
            foreach (var line in File.ReadAllLines(path))
            {
                var split = line.IndexOf('=');
                // Lines with no '=', or with '=' first, are skipped. The last duplicate wins. The
                // value keeps any further '='.
                if (split > 0) _values[line.Substring(0, split)] = line.Substring(split + 1);
            }
        }

        public string GetSetting(string name, string defaultValue) =>
            _values.TryGetValue(name, out var value) ? value : defaultValue;

        public void SetSetting(string name, string value)
        {
            _values[name] = value;
            // Rewrites the whole file, so lines skipped on load are dropped.
            File.WriteAllLines(_path, _values.Select(pair => pair.Key + "=" + pair.Value));
        }
    }
}
